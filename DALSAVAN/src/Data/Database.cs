/*
 * Builds Jet OLE DB connection strings: ConString points at Data\dbVT.dat under the application
 * path given to the constructor, while GetConstring targets whatever database file path it is
 * passed, such as the old file NORRELIXDataTransfer imports.
 */
using System.Data.OleDb;

namespace DALSAVAN.Data
{
    public class Database
    {
        private string conString;

        internal Database(string myAppPath)
        {
            conString = "Provider=Microsoft.Jet.OLEDB.4.0" +
                ";Data Source=" + myAppPath + @"\Data\dbVT.dat;" +
                "Jet OLEDB:Database Password=DATABASE_PASSWORD_PLACEHOLDER;";
        }

        internal string GetConstring(string MDBPath)
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0" +
                ";Data Source=" + MDBPath + ";" +
                "Jet OLEDB:Database Password=DATABASE_PASSWORD_PLACEHOLDER;";
        }

        /// <summary>
        /// connection string
        /// </summary>
        internal string ConString
        {
            get
            {
                return this.conString;
            }
        }
    }
}
