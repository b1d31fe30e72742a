/*
 * Builds a key-to-text table for the user interface language. The language name comes from the
 * 'Language' row of TPL_PARAMETERS, and stays "Deutsch" when that row is absent. The matching .lg2
 * file in the Language folder beside the assembly is then parsed into a Hashtable. Each call to
 * GetLanguage reopens the database and rebuilds the table from scratch.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;
using PrilaTro.Data;

namespace PrilaTro
{
	/// <summary>
	/// Business logic for Multilenguage.
	/// </summary>
	internal class Multilanguage
	{
    private Database dbase;
    private OleDbConnection con;
    private Hashtable MultiLanguage=new Hashtable();
		private string _language="Deutsch";

    public Hashtable GetLanguage()
    {
      string strPath = System.Reflection.Assembly.GetExecutingAssembly().CodeBase.Replace("/","\\");
      // CodeBase is a file URI. After the slashes become backslashes, Substring drops the first 8
      // characters of the scheme prefix and everything from the last backslash on, which leaves
      // the assembly's folder.
      dbase = new Database(strPath.Substring(8, strPath.LastIndexOf("\\") - 8));
      con = new OleDbConnection(dbase.ConString);
      con.Open();
      try
      {
        string strSQL = "SELECT COUNT(*) FROM TPL_PARAMETERS WHERE PAR_KEY = 'Language'";
        OleDbCommand cmd = new OleDbCommand(strSQL, con);
        int IDExists = (int)cmd.ExecuteScalar();

        if (IDExists > 0)
        {
          strSQL = "SELECT PAR_VALUE FROM TPL_PARAMETERS WHERE PAR_KEY = 'Language'";
          cmd = new OleDbCommand(strSQL, con);
          OleDbDataReader idr = cmd.ExecuteReader();
          idr.Read();
          _language = idr[0].ToString();
          idr.Close();
        }
      }
      finally
      {
        // Database errors are not caught here: the connection is closed and the exception leaves
        // the method.
        con.Close();
      }

      MultiLanguage=new Hashtable();

			// Find Language File
			StreamReader sr=null;
			try
			{
				sr=new StreamReader(strPath.Substring(8, strPath.LastIndexOf("\\") - 8) + "\\Language\\" + _language + ".lg2",Encoding.Default);
				while(sr.Peek() > -1)
				{
					string line=sr.ReadLine();
					if(!line.StartsWith("#"))
					{
						string[] sLine=line.Split('=');
						// Only lines with exactly one '=' are kept. "Title=Hallo" adds key "Title"
						// with value "Hallo", while "a=b=c" or a line without '=' is skipped.
						if(sLine.Length == 2)
						{
							// Add throws on a repeated key. The catch below then stops reading,
							// and the entries loaded so far are still returned.
							MultiLanguage.Add(sLine[0], sLine[1]);
						}
					}
				}

				sr.Close();
			}
			catch(Exception ex)
			{
				if(sr != null)
					sr.Close();
				MessageBox.Show(ex.Message + " " + ex.StackTrace);
			}

      return MultiLanguage;

    }
		
	}
}
