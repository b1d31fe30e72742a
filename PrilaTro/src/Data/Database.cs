/*
 * Builds Jet 4.0 OLE DB connection strings with a database password. The constructor stores one
 * for Data\dbVT.dat under the given application folder, and GetConstring builds one for any file
 * path.
 */
using System.Data.OleDb;

namespace PrilaTro.Data {
	public class Database {
		private string conString;

		internal Database(string myAppPath) {
			conString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + myAppPath + "\\Data\\dbVT.dat;Jet OLEDB:Database Password=DATABASE_PASSWORD_PLACEHOLDER;";
		}

		internal string GetConstring(string MDBPath) {
			return @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MDBPath + ";Jet OLEDB:Database Password=DATABASE_PASSWORD_PLACEHOLDER;";
		}

		internal string ConString {
			get { return conString; }
		}
	}
}
