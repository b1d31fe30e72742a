using System;
using System.IO;

namespace NORRELIXTools
{
	/// <summary>
	/// Schreibt eine Exception (Datum, Meldung, Stacktrace) an das Ende der Logdatei.
	/// </summary>
	public class ExceptionHandler
	{
		#region Properties
		private string path = string.Empty;
		public string Path
		{
			get{ return this.path;}
			set{ this.path = value;}
		}
		private Exception ex;
		public Exception Ex
		{
			get{ return this.ex;}
			set{ this.ex = value;}
		}
		#endregion

		#region Constructor
		public ExceptionHandler()
		{
		}
		public ExceptionHandler(string path)
		{
			this.path = path;
		}
		#endregion

		/// <summary>
		/// Ex must be set before this call. The folder is created first because StreamWriter throws
		/// on a missing directory, and append mode keeps earlier entries.
		/// </summary>
		public void LogWrite()
		{
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(this.path)));
			using (StreamWriter sw = new StreamWriter(this.path, true))
			{
				sw.WriteLine(DateTime.Now.ToString() + " " + this.ex.Message);
				sw.WriteLine(this.ex.StackTrace);
			}
		}
	}
}
