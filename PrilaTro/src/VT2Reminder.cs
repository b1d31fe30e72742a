/*
 * Shows vocabulary-training reminders. Constructing VT2Reminder opens the database and reads the
 * users. For each selected user it collects the categories that hold at least one vocabulary due
 * for review, then shows one modal message box listing them. ReadVokabel turns a TBL_VOKABEL row
 * into an SRSVokabel, and CheckWillTrained decides from its tray and last edit whether it is due.
 * StartUpFolder supplies the Startup folder path used for autostart shortcuts.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Security.Principal;
using System.Windows.Forms;
using System.Timers;
using NORRELIXTools;
using NORRELIXTools.ShellLink;
using Microsoft.Win32;
using PrilaTro.Data;

namespace PrilaTro 
{
  public class StartUpFolder 
    {
    private string getFolder = string.Empty;
    private string getFolderAllUsers = string.Empty;

    /// <summary>
    /// Initializes a new StartUpFolder instance.
    /// </summary>
    public StartUpFolder() 
    {
    }
    /// <summary>
    /// Gets the GetFolder property.
    /// </summary>
    /// <returns>Returns a string value.</returns>
    internal string GetFolder 
    {
      get 
      {
        return Environment.GetFolderPath(Environment.SpecialFolder.Startup);
      }
    }
    /// <summary>
    /// Gets the GetFolderAllUsers property.
    /// </summary>
    /// <returns>Returns a string value.</returns>
    internal string GetFolderAllUsers 
    {
      get 
      {
        string GetPath = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
        // Replace swaps every occurrence of the current user name in the path, not only the folder
        // segment.
        return GetPath.Replace(Environment.UserName,"All Users");
      }
    }
  }


	public class VT2Reminder
	{
    OleDbConnection con = new OleDbConnection();

    Database dbase = null;
    #region Constructors

    /// <summary>
    /// Constructor
    /// </summary>
    public VT2Reminder()
    {
      string strPath = System.Reflection.Assembly.GetExecutingAssembly().CodeBase.Replace("/","\\");
      dbase = new Database(strPath.Substring(8, strPath.LastIndexOf("\\") - 8));
      con = new OleDbConnection(dbase.ConString);
      con.Open();

      // Maps each user name to its OID as a string; a repeated USR_NAME makes Add throw.
      Hashtable users = new Hashtable();
      bool isUserFound = false;
      OleDbCommand cmd = new OleDbCommand("SELECT * FROM TBL_USER", con);
      OleDbDataReader idr = cmd.ExecuteReader();
      while(idr.Read())
      {
        users.Add(idr["USR_NAME"].ToString(),idr["USR_OID"].ToString());
      }
      idr.Close();

      // If the Windows login name matches a stored user, only that user is reminded. Otherwise
      // every user in TBL_USER is checked and may get a dialog.
      if(users.ContainsKey(Environment.UserName))
        isUserFound = true;

      if(isUserFound)
      {
        Hashtable user = new Hashtable();
        user.Add(Environment.UserName,users[Environment.UserName].ToString());
        MessageToTrained(user);
      }
      else
      {
        MessageToTrained(users);
      }

      // The connection opened above stays open through all dialogs, because MessageToTrained
      // queries it once per user. An exception before this line leaves it open.
      con.Close();
    }

    #endregion Constructors

    #region Methoden

    private void MessageToTrained(Hashtable users)
    {
      Hashtable trained = new Hashtable();

      foreach (object userkey in users.Keys)
      {
        // message and trained are reset for each user, so categories never carry over. An empty
        // message at the end means nothing was due, and no dialog appears.
        string message = string.Empty;

        trained.Clear();

        OleDbDataAdapter da = new OleDbDataAdapter("SELECT * FROM TBL_VOKABEL WHERE VOK_USR_OID = ?", con);
        // OLE DB binds parameters by position, so the "?" name is only a placeholder. The OID
        // comes back from the string table and must parse as an integer, or Convert throws.
        da.SelectCommand.Parameters.AddWithValue("?", Convert.ToInt32(users[userkey].ToString()));
        DataSet ds = new DataSet();
        da.Fill(ds, "TBL_VOKABEL");

        foreach (DataRow row in ds.Tables["TBL_VOKABEL"].Rows)
        {
          // trained serves as a set of distinct category names, so a category is listed once
          // however many of its rows are due.
          if (CheckWillTrained(ReadVokabel(row)) && !trained.ContainsKey(row["VOK_CATEGORIE"].ToString())) trained.Add(row["VOK_CATEGORIE"].ToString(), row["VOK_CATEGORIE"].ToString());
        }

        if (trained.Count > 0)
        {
          message += " Hallo " + userkey.ToString() + ", du musst in folgenden Kategorien / Units üben: ";

          // Categories follow the Hashtable's enumeration order, which need not match the row
          // order.
          foreach (string key in trained.Keys)
            message += key + @" / ";

          // Builds the "A / B und C" style ending: with " A / B / " the trailing separator is cut
          // and a period added, giving " A / B."; "und" is then inserted before the last slash and
          // that slash removed, giving " A und B.". A single category has no slash of its own left
          // (the last one is that of "Kategorien / Units"), so it ends with " A.".
          message = message.Substring(0, message.LastIndexOf(@"/") - 1) + ".";
          if (trained.Count > 1)
          {
            message = message.Insert(message.LastIndexOf(@"/"), "und");
            message = message.Remove(message.LastIndexOf(@"/"), 1);
          }
        }

        if (message != string.Empty)
        {
          NORRELIXTools.SelfMsgBox sbox;
          sbox = new SelfMsgBox(message, "Vokabel Trainer 2.0 Reminder", Buttons.OK, Icons.Information);
          sbox.ShowDialog();
        }
      }
    }

    private Vokabel.SRSVokabel ReadVokabel(DataRow row)
    {

      Vokabel.SRSVokabel vokabel = new Vokabel.SRSVokabel();

      // Only VOK_OID is checked for DBNull. The (int) casts below need non-null Int32 columns and
      // throw otherwise, while ToString turns nulls into empty strings.
      if (row["VOK_OID"] != System.DBNull.Value) { vokabel.ID = (int)row["VOK_OID"]; }

      vokabel.Categorie = row["VOK_CATEGORIE"].ToString();
      vokabel.Question = row["VOK_QUESTION"].ToString();
      vokabel.Answer = row["VOK_ANSWER"].ToString();
      vokabel.UserID = (int)row["VOK_USR_OID"];
      vokabel.CountBadAnswers = (int)row["VOK_BAD_ANSWER"];
      vokabel.CountGoodAnswers = (int)row["VOK_GOOD_ANSWER"];
      vokabel.LastEdit = Convert.ToDateTime(row["VOK_LAST_EDIT"]);
      vokabel.Tray = (int)row["VOK_TRAY"];

      return vokabel;

    }

    /// <summary>
    /// Prüft ob eine Vokabel im Training dran ist.
    /// </summary>
    private bool CheckWillTrained(Vokabel.SRSVokabel vokabel)
    {

      bool returnvalue = false;
      // span.Days counts whole days only. A vocabulary in tray 3 last edited 2 days and 23 hours
      // ago has Days 2, so it is not yet due.
      System.TimeSpan span = DateTime.Now.Subtract(vokabel.LastEdit);

      // Tray 1 is always due, and tray 2 after one full day. Trays 3 to 6 wait 3, 9, 21 and 60
      // days. Tray 7, and any value not listed, is never due.
      switch (vokabel.Tray)
      {
        case 1:
          returnvalue = true;
          break;
        case 2:
          if (span.Days > 0) returnvalue = true;
          break;
        case 3:
          if (span.Days >= 3) returnvalue = true;
          break;
        case 4:
          if (span.Days >= 9) returnvalue = true;
          break;
        case 5:
          if (span.Days >= 21) returnvalue = true;
          break;
        case 6:
          if (span.Days >= 60) returnvalue = true;
          break;
        case 7:
          break;
      }

      return returnvalue;
    }

    #endregion Methoden
  }
}
