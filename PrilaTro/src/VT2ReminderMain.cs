/*
 * Runs the reminder on a schedule and manages its autostart shortcut. The constructor reads the
 * current Windows user's last reminder time from TPL_PARAMETERS under the key
 * "<user>-VT2Reminder". For Hourly, Daily and Weeckly it starts a one-minute timer whose handler
 * calls IsTimeForCheck, which shows the reminders once the interval has passed and writes the new
 * time back through SetValueOnDB. Each ConnectToDB(true) opens a fresh connection and is paired
 * with ConnectToDB(false). The Set methods write or remove PrilaTro.lnk in the user's Startup
 * folder.
 */
using System;
using System.IO;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Security.Principal;
using System.Windows.Forms;
using System.Timers;
using System.Threading;
using NORRELIXTools;
using NORRELIXTools.ShellLink;
using Microsoft.Win32;

namespace PrilaTro
{
	public enum enmType
	{
		Never,
		Logon,
		Hourly,
		Daily,
		Weeckly,
    Settings
	}

	public class VT2ReminderMain
	{
		private System.Timers.Timer timer=new System.Timers.Timer(60000);
		Hashtable Links=new Hashtable();
    OleDbConnection con = new OleDbConnection();
		private enmType startType = enmType.Never;
		private string appPath = string.Empty;
		/// <summary>
		/// Static, so every instance reads and updates the same time. Until a row is read it is
		/// DateTime.MinValue, which makes the first timed check due at once.
		/// </summary>
		private static DateTime lastAction;

    PrilaTro.Data.Database dbase=null;

		internal DateTime LastAction
		{
			get
			{
				return lastAction;
			}
		}

		#region construktor
		public VT2ReminderMain(enmType Type, string AppPath)
		{
			startType=Type;

			appPath = AppPath;

			// Never and Settings do no database read and start no timer. Logon reads the time but
			// starts no timer either.
			if(startType!=enmType.Never && startType!=enmType.Settings)
			{
				ConnectToDB(true);

        OleDbCommand cmd=new OleDbCommand("SELECT * FROM TPL_PARAMETERS WHERE PAR_KEY = ?",con);
        cmd.Parameters.AddWithValue("?", Environment.UserName + "-VT2Reminder");
				OleDbDataReader idr=cmd.ExecuteReader();
				while(idr.Read())
				{
					// The stored value is parsed with the current culture, which matches the
					// DateTime.Now.ToString() used when it was written.
					lastAction=Convert.ToDateTime(idr["PAR_VALUE"].ToString());
				}
				idr.Close();
				ConnectToDB(false);

				if(startType!=enmType.Logon)
				{
					timer.AutoReset=true;
					timer.Elapsed+=new ElapsedEventHandler(timer_Elapsed);
					timer.Enabled=true;
				}
			}
		}

		/// <summary>
		/// Shows reminders at once; unlike IsTimeForCheck, it stores no new last action time.
		/// </summary>
		internal void Remind()
		{

      VT2Reminder reminder = new VT2Reminder();

		}

		private void SetValueOnDB()
		{
			// Reuses a connection that is already open, and closes it at the end.
			if(con.State != System.Data.ConnectionState.Open)
			{
				ConnectToDB(true);
			}

      OleDbCommand cmd = new OleDbCommand("SELECT count(*) FROM TPL_PARAMETERS WHERE PAR_KEY = ?", con);
      cmd.Parameters.AddWithValue("?", Environment.UserName + "-VT2Reminder");
			int rowsexists=(int)cmd.ExecuteScalar();

			if(rowsexists > 0)
			{

        cmd = new OleDbCommand(@"UPDATE TPL_PARAMETERS SET PAR_VALUE = ? WHERE PAR_KEY = ?", con);
        cmd.Parameters.AddWithValue("?", DateTime.Now.ToString());
        cmd.Parameters.AddWithValue("?", Environment.UserName + "-VT2Reminder");
				cmd.ExecuteNonQuery();
			}
			else
			{
        cmd = new OleDbCommand("INSERT INTO TPL_PARAMETERS (PAR_KEY, PAR_VALUE) VALUES (?, ?)", con);
        cmd.Parameters.AddWithValue("?", Environment.UserName + "-VT2Reminder");
        cmd.Parameters.AddWithValue("?", DateTime.Now.ToString());
				cmd.ExecuteNonQuery();
			}

			ConnectToDB(false);
			lastAction = DateTime.Now;
		}

		private void IsTimeForCheck()
		{
			bool isCheck=false;
			
			// For Daily, a last action at 08:00 yesterday and a tick at 07:59 today give 0.999
			// days, so nothing happens until a tick at 08:00 or later.
			TimeSpan ts=new TimeSpan(DateTime.Now.Ticks - lastAction.Ticks);

			if(startType == enmType.Weeckly)
			{
				if(ts.TotalDays>=7)
				{
					isCheck=true;
				}
			}
			else if(startType == enmType.Daily)
			{
				if(ts.TotalDays>=1)
				{
					isCheck=true;
				}
			}
			else if(startType == enmType.Hourly)
			{
				if(ts.TotalHours>=1)
				{
					isCheck=true;
				}
			}

			if(isCheck)
			{

        // The constructor does all the work and shows modal dialogs, so the new time is stored
        // only after they are closed. The timer is disabled meanwhile, so no second check starts.
        VT2Reminder reminder = new VT2Reminder();

				SetValueOnDB();
				
				isCheck=false;
			}



		}
		#endregion

		#region AutoRun
		/// <summary>
		/// Deletes PrilaTro.lnk from the current user's Startup folder, so the reminder no longer
		/// starts at logon.
		/// </summary>
		internal void SetNever()
		{

			ConnectToDB(true);

			StartUpFolder sup = new StartUpFolder();

			string GetPath = sup.GetFolder;
      string GetPathLink = GetPath + "\\PrilaTro.lnk";

			NORRELIXTools.ShellLink.ShellShortcut shell = new ShellShortcut(GetPathLink);
			shell.Remove();

			ConnectToDB(false);
		}

		internal void SetLogon()
		{
			SetLinkFile("-q");
		}

		internal void SetDaily()
		{
			SetLinkFile("-d");
		}

		internal void SetHourly()
		{
			SetLinkFile("-h");
		}

		internal void SetWeekly()
		{
			SetLinkFile("-w");
		}

		/// <summary>
		/// Parameters is the start flag (-q, -d, -h or -w) that the shortcut passes to
		/// PrilaTro.exe.
		/// </summary>
		private void SetLinkFile(string Parameters)
		{

			StartUpFolder sup = new StartUpFolder();

			string GetPath = sup.GetFolder;
      string GetPathLink = GetPath + "\\PrilaTro.lnk";


      string IconPath = appPath + "\\VT2R.ico";

      string ExePath = System.IO.Path.Combine(appPath, "PrilaTro.exe");
      // Path.Combine here yields "<appPath>\PrilaTro.exe -d", so the exe path is part of the
      // arguments too.
      string Arguments = System.IO.Path.Combine(appPath, "PrilaTro.exe " + Parameters);

      NORRELIXTools.ShellLink.ShellShortcut shell = new ShellShortcut(GetPathLink);
			shell.Description="Vokabel Trainer 2 Erinnerungstool.";
			shell.WorkingDirectory=appPath;
			shell.Path=ExePath;
			shell.Arguments=Arguments;
			shell.IconPath=IconPath;
			shell.IconIndex=0;

			// Any exception from Save is discarded, so a failed write leaves no shortcut and shows
			// no message.
			try
			{
				shell.Save();
			}
			catch (Exception)
			{
			}
		}
		#endregion AutoRun

		#region Action
		/// <summary>
		/// Same insert-or-update as SetValueOnDB, but this one always opens a new connection first.
		/// </summary>
		internal void SetLastActionValue()
		{
			ConnectToDB(true);

      OleDbCommand cmd = new OleDbCommand("SELECT count(*) FROM TPL_PARAMETERS WHERE PAR_KEY = ?", con);
      cmd.Parameters.AddWithValue("?", Environment.UserName + "-VT2Reminder");
			int rowsexists=(int)cmd.ExecuteScalar();

			if(rowsexists > 0)
			{
        cmd = new OleDbCommand(@"UPDATE TPL_PARAMETERS SET PAR_VALUE = ? WHERE PAR_KEY = ?", con);
        cmd.Parameters.AddWithValue("?", DateTime.Now.ToString());
        cmd.Parameters.AddWithValue("?", Environment.UserName + "-VT2Reminder");
				cmd.ExecuteNonQuery();
			}
			else
			{
        cmd = new OleDbCommand("INSERT INTO TPL_PARAMETERS (PAR_KEY, PAR_VALUE) VALUES (?, ?)", con);
        cmd.Parameters.AddWithValue("?", Environment.UserName + "-VT2Reminder");
        cmd.Parameters.AddWithValue("?", DateTime.Now.ToString());
				cmd.ExecuteNonQuery();
			}

			lastAction = DateTime.Now;

			ConnectToDB(false);
		}
		#endregion Action

    #region Database

    /// <summary>
    /// true replaces con with a new open connection to the database in appPath; false closes the
    /// current one. Commands need a true call before them.
    /// </summary>
    private void ConnectToDB(bool OpenClose)
    {
      if(OpenClose)
      {
        dbase = new PrilaTro.Data.Database(appPath);
        con = new OleDbConnection(dbase.ConString);
        con.Open();
      }
      else
      {
        con.Close();
      }
    }

    #endregion Database


		#region Events
		private void timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// System.Timers.Timer raises Elapsed on a pool thread. A tick that arrives while a
			// check is still running finds the timer disabled and returns.
			if(timer.Enabled==false)
				return;

			timer.Enabled=false;
			try
			{
				IsTimeForCheck();
			}
			finally
			{
				timer.Enabled=true;
			}
    }
		#endregion
	}
}
