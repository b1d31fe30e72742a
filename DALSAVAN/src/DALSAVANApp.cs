/*
 * Keeps one user's vocabulary in an OLE DB database and runs a tray-based drill on it, reporting
 * to the UI through the events declared below. The constructor opens the shared connection, loads
 * stored parameters and the language strings, and creates any missing group or category tables.
 * After LogCheckPassword succeeds, the caller loads the user's rows with
 * ReadUsersVokabelsFormDatabase and picks a set with ReadVokabelTrainingCategorie. It then
 * alternates GiveBackQuestion or GiveBackMultipleQuestion with CheckAnswer, which moves vokabels
 * between trays in memory and writes them back through the adapter da. Daily answer counts go to
 * dtStatistik through daStat, and most public methods do nothing while progstatus is unknow.
 */
namespace DALSAVAN
{
	#region USING DIRECTIVES ................................................................................
	using System;
	using System.Data;
	using System.Collections;
	using System.Data.OleDb;
	using System.IO;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Threading;
	using System.Runtime.CompilerServices;
	using Microsoft.Win32;
	using NORRELIXTools;
	using LorsaLio;
	using DALSAVAN;
	using DALSAVAN.Data;
	using DALSAVAN.EventsArgs;
	using DALSAVAN.Vokabel;
	using DALSAVAN.Appcode;
	using DALSAVAN.RegCheck;
	#endregion .........................................
	/// <summary>
	/// One instance holds a single open connection, the current user's vokabel and statistic
	/// tables, and the in-memory training list, so every method works on that shared state.
	/// </summary>
	public class DALSAVANApp
	{
		#region TYPE DECLARATIONS ...............................................................................

		/// <summary>
		/// Each event below passes one EA argument object; the UI subscribes to these events to
		/// refresh tray counts, questions, answers, edit lists and statistics.
		/// </summary>
		public delegate void TraysInfoEventHandler(EATrays args);
		public delegate void QuestionEventHandler(EAQuestion args);
		public delegate void AnswerEventHandler(EAAnswer args);
		public delegate void EditVokabelEventHandler(EAEditVokabels args);
		public delegate void StatisticEventHandler(EAStatistic args);
		public delegate void SuccessfulLoggedEventHandler(int UserOID);
		public delegate void SetResetAppOnUIEventHandler();

		#endregion .........................................

		#region CONSTANTS .......................................................................................

		/// <summary>
		/// Subkey under HKEY_LOCAL_MACHINE that IsTraceOn opens read-only, looking for the Trace
		/// and Logfile values.
		/// </summary>
		private const string HKEY_SOFTWARE = @"Software\DrabeDex\VokabelTrainer2";

		#endregion .........................................

		#region CONSTRUCTORS ....................................................................................

		/// <summary>
		/// The steps run in a fixed order: database settings, version check, log file, connection,
		/// parameters, then table checks. The RCMain handlers are attached only for the duration of
		/// the constructor, so any days-count or install-path notification from it must arrive
		/// before the handlers are removed at the end.
		/// </summary>
		public DALSAVANApp(string myAppPath)
		{

			dbase = new Database(myAppPath);
			RunPathUI = myAppPath;
			// RCMain gets the process's current directory rather than myAppPath, so the two can
			// point to different folders when the program is started from elsewhere.
			string MyAppPath = System.IO.Directory.GetCurrentDirectory();
			RCMain rcMain = new RCMain(MyAppPath);
			rcMain.OnDaysCount  += new RCMain.DaysCountEventHandler(this.OnDaysCount);
			rcMain.OnTraceHandler += new RCMain.TraceHandler(this.rcMain_OnTraceHandler);
			rcMain.OnInstallPath += new RCMain.InstallPathEventHandler(this.OnInstallPath);
			// progstatus is set only here; while it stays unknow, the login, reading and training
			// methods return early.
			this.progstatus = rcMain.VersionTyp();
			
			// The log lives under myAppPath in a Log folder; the folder and an empty file are
			// created when missing.
			LogfilePath = myAppPath + @"\Log\Log.log";

			//Create Log directory and file
			System.IO.FileInfo info = new FileInfo(LogfilePath);
			if(info.Exists == false)
			{
				DirectoryInfo d_info = new DirectoryInfo(info.DirectoryName);
				if(d_info.Exists == false)
				{
					d_info.Create();
				}
				// FileInfo.Create returns an open stream, and closing it at once releases the file
				// for the exception handler's later writes.
				info.Create().Close();
			}

			// This must be set before CheckCleanLog or any ErrorHandler call, because both use
			// this path.
			this.exceptionHandler.Path = this.LogfilePath;

			//Clean Log FIle if too big.
			CheckCleanLog();

			// This one connection is shared by every method of the class and stays open until
			// ClosedConnection or the finalizer closes it.
			con = new OleDbConnection(dbase.ConString);
			// A newly created OleDbConnection is closed, so this block runs on every construction.
			if(con.State != ConnectionState.Open)
			{
				try
				{
					con.Open();
					// GetLanguage fills MultiLanguage first, so pitchNote and statistic receive a
					// table that already holds the strings.
					GetLanguage();
					GetCheckUpdate();
					pitchNote = new NORRELIXPitchNote(ref this.MultiLanguage);
					this.statistic = new NORRELIXStatistic(ref this.con,myAppPath,ref this.MultiLanguage);
					this.statistic.OnTraceHandler += new NORRELIXStatistic.TraceHandler(this.statistic_OnTraceHandler);
					this.GetCommentChar();
				}
				catch(Exception ex)
				{
					// When opening or reading fails, the error is only logged, and pitchNote and
					// statistic stay unassigned.
					this.ErrorHandler(ex);
				}
			}
			// This runs whether or not the block above succeeded, and it uses the same connection.
			CheckConsistenzOfTables();
			// A new delegate with the same target and method compares equal, so these lines remove
			// the handlers attached above.
			rcMain.OnDaysCount  -= new RCMain.DaysCountEventHandler(this.OnDaysCount);
			rcMain.OnTraceHandler -= new RCMain.TraceHandler(this.rcMain_OnTraceHandler);
			rcMain.OnInstallPath -= new RCMain.InstallPathEventHandler(this.OnInstallPath);
		}//DALSAVANApp
		/// <remarks>
		/// Closes the Connection to Database
		/// </remarks>
		public void ClosedConnection()
		{
			// The connection is closed only when it is not already closed; the caller then blocks
			// for 500 ms.
			if (this.con.State != ConnectionState.Closed)
			{
				this.con.Close();
				Thread.Sleep(500);
			}
		}//ClosedConnection
		/// <remarks>
		/// Synchronizes the Categories Table with the Categories of the Vokabels
		/// </remarks>
		public void CheckCategoriesInTable()
		{
			// Makes TBL_CATEGORIES match the distinct VOK_CATEGORIE names of the user in both
			// directions. For example, vokabel categories {A, B} against table rows {B, C} insert
			// A, and remove C together with its group links.
			ArrayList arrAllCategories = this.AllCategories();
			ArrayList newCategories = new ArrayList();
			ArrayList aList = new ArrayList();
			ArrayList missingCategories = new ArrayList();
			string strSql = "SELECT * FROM TBL_CATEGORIES WHERE CAT_USR_OID = " + this.UserID;
			OleDbCommand cmd = new OleDbCommand(strSql,this.con);
			OleDbDataReader reader = cmd.ExecuteReader();

			if(reader.HasRows)
			{
				while(reader.Read())
				{
					// Column 1 is CAT_NAME in the layout built by Create_Table_Categories, where
					// index 0 is CAT_OID.
					aList.Add(reader.GetValue(1).ToString());
				}
				foreach(string val in arrAllCategories)
				{
					if(this.IsInArray(val,aList) == false)
					{
						newCategories.Add(val);
					}
				}
				foreach(string val in aList)
				{
					if(this.IsInArray(val,arrAllCategories) == false)
					{
						missingCategories.Add(val);
					}
				}
			}
			else
			{
				// With no table rows for the user, every vokabel category counts as new.
				if(arrAllCategories.Count > 0)
				{
					foreach(string value in arrAllCategories)
					{
						newCategories.Add(value);
					}
				}
			}
			// The reader is closed before the inserts and deletes below reuse the same connection.
			reader.Close();

			//New Categories in Table
			try
			{
				foreach(object val in newCategories)
				{
					// Only the name is bound as a parameter; UserID is an int that is appended to
					// the SQL text.
					strSql = "INSERT INTO TBL_CATEGORIES (CAT_NAME, CAT_USR_OID) VALUES (?," + this.UserID + ")";
					cmd = new OleDbCommand(strSql,this.con);
					cmd.Parameters.AddWithValue("?", val.ToString());
					cmd.ExecuteNonQuery();
				}
				foreach(object val in missingCategories)
				{
					// The private overload also deletes the TBL_GRP_CAT links of the category.
					this.CategorieRemove(val.ToString());
				}
			}
			catch(System.Exception exp)
			{
				// An exception stops the loop, and the inserts or removals already done stay in
				// the table.
				this.ErrorHandler(exp);
			}
		}//CheckCategoriesInTable
		/// <remarks>
		/// Link a Group with Categories
		/// </remarks>
		/// <param name="args">
		/// Name of Groupe AS String
		/// Array of Categories AS String
		/// </param>
		public bool GrpCatNewLink(int GrpOID, string Categorie)
		{
			// When the name is not found, Categorie_GetOID logs the error and returns 0, and that
			// 0 is written into the link row.
			int CatOID = this.Categorie_GetOID(Categorie);
			bool boolOk = true;
			try
			{
				string strSql = "INSERT INTO TBL_GRP_CAT (GRP_OID, CAT_OID) VALUES (" + GrpOID.ToString() +"," + CatOID.ToString() + ")";
				OleDbCommand cmd = new OleDbCommand(strSql,this.con);
				cmd.ExecuteNonQuery();
			}
			catch (Exception exp)
			{
				this.ErrorHandler(exp);
				boolOk = false;
			}
			// The result is false only when the insert itself throws.
			return boolOk;
		}//GrpCatNewLink
		/// <remarks>
		/// Remove the link between Group and Categorie
		/// </remarks>
		/// <param name="args">
		/// Groupe OID as Integer
		/// Categorie Name as String
		/// </param>
		/// <returns>
		/// Succes as Bool
		/// </returns>
		public bool GrpCatDeleteLink(int GrpOID, string Categorie)
		{
			// A delete that matches no link still returns true; only an exception gives false.
			int CatOID = this.Categorie_GetOID(Categorie);
			bool boolOk = true;
			try
			{
				string strSql = "DELETE FROM TBL_GRP_CAT WHERE GRP_OID = " + GrpOID.ToString() +" AND CAT_OID =" + CatOID.ToString();
				OleDbCommand cmd = new OleDbCommand(strSql,this.con);
				cmd.ExecuteNonQuery();
			}
			catch (Exception exp)
			{
				this.ErrorHandler(exp);
				boolOk = false;
			}
			return boolOk;
		}//GrpCatDeleteLink
		/// <remarks>
		/// Returns the Categories in the Groupe where Checked is true
		/// </remarks>
		/// <param name="args">
		/// Groupe OID Integer
		/// </param>
		/// <returns>
		/// Array of Categorie Names
		/// </returns>
		public System.Collections.ArrayList CategoriesChecked(int GrpOID)
		{
			OleDbDataReader  reader = null;
			System.Collections.ArrayList arrList = new ArrayList();
			try
			{
				// The subquery collects the category OIDs linked to the group, and the outer query
				// turns them into names.
				string strSql = "SELECT CAT_NAME FROM TBL_CATEGORIES ";
				strSql = strSql + " WHERE CAT_OID IN (SELECT CAT_OID FROM TBL_GRP_CAT WHERE GRP_OID = " + GrpOID + ")";
				OleDbCommand cmd = new OleDbCommand(strSql,this.con);
				reader = cmd.ExecuteReader();
				if(reader.HasRows)
				{ 
					while(reader.Read())
					{
						arrList.Add(reader["CAT_NAME"].ToString());
					}
				}
			}
			catch(Exception exp)
			{
				// On a failure, the names collected before it are still returned.
				this.ErrorHandler(exp);
			}
			finally
			{
				if(reader != null)
					reader.Close();
			}
			return arrList;
		}//CategoriesChecked
		/// <remarks>
		/// Creat a new Groupe and returns the OID as Integer
		/// </remarks>
		/// <param name="args">
		/// Name as String
		/// </param>
		public int GroupeNew(string value)
		{
			int intReturn = 0;
			try
			{
				// The new group's OID is read back by name, so the method returns 0 when the
				// insert or that lookup fails.
				string strSql = "INSERT INTO TBL_GROUPS (GRP_NAME, GRP_USR_OID) VALUES (?," + this.UserID + ")";
				OleDbCommand cmd = new OleDbCommand(strSql,this.con);
				cmd.Parameters.AddWithValue("?", value ?? string.Empty);
				cmd.ExecuteNonQuery();
				intReturn = this.Groupe_GetOID(value);
			}
			catch(System.Exception exp)
			{
				this.ErrorHandler(exp);
			}
			return intReturn;
		}//GroupeNew
		/// <remarks>
		/// Returns the Groupe OID for a Groupname
		/// </remarks>
		/// <param name="args">
		/// Name of Group 
		/// </param>
		/// <returns>
		/// OID of Group as Integer
		/// </returns>
		public int Groupe_GetOID(string value)
		{
			int oid = 0;
			try
			{
				string strSql = "SELECT GRP_OID FROM TBL_GROUPS WHERE GRP_NAME = ? AND GRP_USR_OID = " + this.UserID;
				OleDbCommand cmd = new OleDbCommand(strSql,this.con);
				cmd.Parameters.AddWithValue("?", value ?? string.Empty);
				// ExecuteScalar returns null when no row matches; the cast then throws, the error
				// is logged, and 0 is returned.
				oid = (int) cmd.ExecuteScalar();
			}
			catch (Exception exp)
			{
				this.ErrorHandler(exp);
			}
			return oid;
		}//Groupe_GetOID
		/// <remarks>
		/// Removes the Groupe by name
		/// </remarks>
		/// <param name="args">
		/// Name as String
		/// </param>
		public void GroupeRemove(string value)
		{
			try
			{
				// The OID is read before the group row is deleted, because afterwards the name no
				// longer resolves; a missing group throws here, before anything is deleted.
				string strSql = "SELECT GRP_OID FROM TBL_GROUPS WHERE GRP_NAME = ? AND GRP_USR_OID = " + this.UserID;
				OleDbCommand cmd = new OleDbCommand(strSql,this.con);
				cmd.Parameters.AddWithValue("?", value ?? string.Empty);
				int oid = (int) cmd.ExecuteScalar();

				strSql = "DELETE FROM TBL_GROUPS WHERE GRP_NAME = ? AND GRP_USR_OID = " + this.UserID;
				cmd = new OleDbCommand(strSql,this.con);
				cmd.Parameters.AddWithValue("?", value ?? string.Empty);
				cmd.ExecuteNonQuery();
				
				// The links are removed by OID, so they go with the group even though TBL_GRP_CAT
				// holds no names.
				strSql = "DELETE FROM TBL_GRP_CAT WHERE GRP_OID = " + oid.ToString();
				cmd = new OleDbCommand(strSql,this.con);
				cmd.ExecuteNonQuery();
			}
			catch(System.Exception exp)
			{
				this.ErrorHandler(exp);
			}
		}//GroupeRemove
		/// <remarks>
		/// Returns the Groupnames of the User
		/// </remarks>
		public System.Collections.ArrayList GroupsOfUser()
		{
			OleDbDataReader  reader = null;
			System.Collections.ArrayList arrList = new ArrayList();
			try
			{
				// Names come back in database order, one entry per TBL_GROUPS row of the user.
				string strSql = "SELECT GRP_NAME FROM TBL_GROUPS WHERE GRP_USR_OID = " + this.UserID;
				OleDbCommand cmd = new OleDbCommand(strSql,this.con);
				reader = cmd.ExecuteReader();
				if(reader.HasRows)
				{ 
					while(reader.Read())
					{
						arrList.Add(reader["GRP_NAME"].ToString());
					}
				}
			}
			catch(Exception exp)
			{
				this.ErrorHandler(exp);
			}
			finally
			{
				if(reader != null)
					reader.Close();
			}
			return arrList;
		}//GroupsOfUser
		/// <remarks>
		/// Gets OOID of Categorie by name 
		/// </remarks>
		/// <param name="args">
		/// Name as String
		/// </param>
		/// <returns>
		/// OID as Integer
		/// </returns>
		public int Categorie_GetOID(string value)
		{
			int oid = 0;
			try
			{
				string strSql;
				OleDbCommand cmd;
				// As in Groupe_GetOID, an unknown name leads to a logged exception and a return of
				// 0.
				strSql = "SELECT CAT_OID FROM TBL_CATEGORIES WHERE CAT_NAME = ? AND CAT_USR_OID = " + this.UserID;
				cmd = new OleDbCommand(strSql,this.con);
				cmd.Parameters.AddWithValue("?", value ?? string.Empty);
				oid = (int) cmd.ExecuteScalar();
			}
			catch (Exception exp)
			{
				this.ErrorHandler(exp);
			}
			return oid;
		}//Categorie_GetOID
		/// <remarks>
		/// Removes Categorie by name 
		/// </remarks>
		/// <param name="args">
		/// Name as String
		/// </param>
		private void CategorieRemove(string value)
		{
			try
			{
				// Same order as GroupeRemove: resolve the OID, delete the category row, then
				// delete its group links.
				string strSql = "SELECT CAT_OID FROM TBL_CATEGORIES WHERE CAT_NAME = ? AND CAT_USR_OID = " + this.UserID;
				OleDbCommand cmd = new OleDbCommand(strSql,this.con);
				cmd.Parameters.AddWithValue("?", value ?? string.Empty);
				int oid = (int) cmd.ExecuteScalar();

				strSql = "DELETE FROM TBL_CATEGORIES WHERE CAT_NAME = ? AND CAT_USR_OID = " + this.UserID;
				cmd = new OleDbCommand(strSql,this.con);
				cmd.Parameters.AddWithValue("?", value ?? string.Empty);
				cmd.ExecuteNonQuery();

				strSql = "DELETE FROM TBL_GRP_CAT WHERE CAT_OID = " + oid.ToString();
				cmd = new OleDbCommand(strSql,this.con);
				cmd.ExecuteNonQuery();
			}
			catch (Exception exp)
			{
				this.ErrorHandler(exp);
			}
		}//CategorieRemove
		private bool IsInArray(string value, ArrayList list)
		{
			// ArrayList.Contains compares with string equality, so the match is exact and
			// case-sensitive.
			return list.Contains(value);
		}//IsInArray
		private bool IsInArray(string value,string[] list)
		{
			// The array is copied into an ArrayList so that the ArrayList overload does the
			// comparison.
			ArrayList arrList = new ArrayList();
			foreach(string item in list)
			{
				arrList.Add(item);
			}
			return this.IsInArray(value,arrList);
		}//IsInArray
		/// <remarks>
		/// Checks the Tables of vokabel.mdb has all tables
		/// </remarks>
		private void CheckConsistenzOfTables()
		{
			// Table names are compared exactly. Only the group, category and link tables are
			// created here when missing; other tables are not checked.
			SQL sql = new SQL();
			string[] names = sql.ReadTableNames(con);
			bool Groupe = false;
			bool Categories = false;
			bool GrpCat = false;
			foreach(string name in names)
			{
				switch(name)
				{
					case "TBL_GROUPS":
						Groupe = true;
						break;
					case "TBL_CATEGORIES":
						Categories = true;
						break;
					case "TBL_GRP_CAT":
						GrpCat = true;
						break;
					default:
						break;
				}
			}
			if(Groupe == false)
				Create_Table_Groupe();
			if(Categories == false)
				Create_Table_Categories();
			if(GrpCat == false)
				Create_Table_GrpCat();
		}//CheckConsistenzOfTables
		/// <remarks>
		/// Creates Table for connecting Groups and Categories
		/// </remarks>
		private void Create_Table_GrpCat()
		{
			// Two integer columns holding group and category OIDs; no primary key is set on this
			// table.
			Fields fields = new Fields();
			Field field = new Field();
			field.Index = 0;
			field.Name = "GRP_OID";
			field.Typ = enmTyp.Integer;
			fields.Add(field);
			field = new Field();
			field.Index = 1;
			field.Name = "CAT_OID";
			field.Typ = enmTyp.Integer;
			fields.Add(field);
			SQL sql = new SQL();
			sql.CreateTable("TBL_GRP_CAT",fields,this.con);
		}//Create_Table_GrpCat
		/// <remarks>
		/// Creates Table for Categories
		/// </remarks>
		private void Create_Table_Categories()
		{
			// CAT_OID is an autoincrement key at index 0 and CAT_NAME sits at index 1, which
			// CheckCategoriesInTable reads by position.
			Fields fields = new Fields();
			Field field = new Field();
			field.Index = 0;
			field.Name = "CAT_OID";
			field.Typ = enmTyp.AUTOINCREMENT;
			field.IsPrimaryKey = true;
			fields.Add(field);
			field = new Field();
			field.Index = 1;
			field.Name = "CAT_NAME";
			field.Typ = enmTyp.String;
			field.Size = 255;
			fields.Add(field);
			field = new Field();
			field.Index = 2;
			field.Name = "CAT_USR_OID";
			field.Typ = enmTyp.Integer;
			fields.Add(field);
			SQL sql = new SQL();
			sql.CreateTable("TBL_CATEGORIES",fields,this.con);
		}//Create_Table_Categories
		/// <remarks>
		/// Creates Groups Table for optiong Categories
		/// </remarks>
		private void Create_Table_Groupe()
		{
			// GRP_OID is an autoincrement primary key, so GroupeNew must read the value back by
			// name after inserting.
			Fields fields = new Fields();
			Field field = new Field();
			field.Index = 0;
			field.Name = "GRP_OID";
			field.Typ = enmTyp.AUTOINCREMENT;
			field.IsPrimaryKey = true;
			fields.Add(field);
			field = new Field();
			field.Index = 1;
			field.Name = "GRP_NAME";
			field.Typ = enmTyp.String;
			field.Size = 255;
			fields.Add(field);
			field = new Field();
			field.Index = 2;
			field.Name = "GRP_USR_OID";
			field.Typ = enmTyp.Integer;
			fields.Add(field);
			SQL sql = new SQL();
			sql.CreateTable("TBL_GROUPS",fields,this.con);
		}//Create_Table_Groupe
		/// <remarks>
		/// Reads the Character Pattern for Comments in Textfiles
		/// </remarks>
		public char GetCommentChar()
		{
			{
				string strSql;
				OleDbCommand cmd;
				char value;
				// A missing row gives a null scalar, and Convert.ToChar(null) yields the zero
				// char, so _CommentChar keeps its value, '~' by default. A stored string that is
				// not exactly one character throws to the caller, because this method has no
				// catch.
				strSql = "SELECT PAR_VALUE FROM TPL_PARAMETERS WHERE PAR_KEY = 'COMMENTCHAR'";
				cmd = new OleDbCommand(strSql,this.con);
				value =  Convert.ToChar(cmd.ExecuteScalar());
				if(value != Convert.ToChar(0))
				{
					// CheckAnswer splits questions and answers at this character and compares only
					// the part before it.
					this._CommentChar = value ;
				}
				return this._CommentChar ;
			}
		}//GetCommentChar
		/// <remarks>
		/// Sets the Character Pattern for Comments in Textfiles
		/// </remarks>
		public void SetCommentChar(string commentChar)
		{
			{
				string strSql;
				OleDbCommand cmd;
				int inExists;
				// Counts rows to choose between INSERT and UPDATE, so the key is created on its
				// first use; failures reach the caller.
				strSql = "SELECT COUNT(PAR_VALUE) FROM TPL_PARAMETERS WHERE PAR_KEY = 'COMMENTCHAR'";
				cmd = new OleDbCommand(strSql,this.con);
				inExists =  (int)cmd.ExecuteScalar();
				if(inExists == 0)
				{
					strSql = "INSERT INTO TPL_PARAMETERS (PAR_KEY, PAR_VALUE) VALUES ('COMMENTCHAR',?)";
					cmd = new OleDbCommand(strSql,this.con);
					cmd.Parameters.AddWithValue("?", commentChar ?? string.Empty);
					cmd.ExecuteNonQuery();
				}
				else
				{
					strSql = "UPDATE TPL_PARAMETERS SET PAR_VALUE = ? WHERE PAR_KEY = 'COMMENTCHAR'";
					cmd = new OleDbCommand(strSql,this.con);
					cmd.Parameters.AddWithValue("?", commentChar ?? string.Empty);
					cmd.ExecuteNonQuery();
				}
			}
		}//SetCommentChar
		/// <remarks>
		/// Gets the Value of Actual SoundStatus from DB
		/// </remarks>
		public enmSoundStatus GetSoundStatus()
		{
			{
				string strSql;
				OleDbCommand cmd;
				strSql = "SELECT PAR_VALUE FROM TPL_PARAMETERS WHERE PAR_KEY = 'SOUNDSTATUS'";
				cmd = new OleDbCommand(strSql,this.con);
				try
				{
					// The value is stored as integer text. A missing row converts to 0 and is cast
					// to the enum, while text that is not an integer falls back to NoSound.
					this.soundStatus = (enmSoundStatus) System.Convert.ToInt32(cmd.ExecuteScalar());
				}
				catch
				{
					this.soundStatus = enmSoundStatus.NoSound;
				}
				return this.soundStatus;
			}
		}//GetSoundStatus
		/// <remarks>
		/// Sets the Value of SoundStatus in DB
		/// </remarks>
		/// <param name="value">
		/// Value AS enmSoundStatus
		/// </param>
		public void SetSoundStatus(enmSoundStatus value)
		{
			{
				string strSql;
				OleDbCommand cmd;
				int inExists;
				strSql = "SELECT COUNT(PAR_VALUE) FROM TPL_PARAMETERS WHERE PAR_KEY = 'SOUNDSTATUS'";
				cmd = new OleDbCommand(strSql,this.con);
				inExists =  (int)cmd.ExecuteScalar();
				if(inExists == 0)
				{
					// Stores the enum's integer value as text, which GetSoundStatus parses back
					// with Convert.ToInt32.
					strSql = "INSERT INTO TPL_PARAMETERS (PAR_KEY, PAR_VALUE) VALUES ('SOUNDSTATUS','" 
						+ System.Convert.ToInt32(value) + "')";
					cmd = new OleDbCommand(strSql,this.con);
					cmd.ExecuteNonQuery();
				}
				else
				{
					strSql = "UPDATE TPL_PARAMETERS SET PAR_VALUE = '" 
						+ System.Convert.ToInt32(value) + "' WHERE PAR_KEY = 'SOUNDSTATUS'";
					cmd = new OleDbCommand(strSql,this.con);
					cmd.ExecuteNonQuery();
				}
			}
		}//SetSoundStatus
		/// <remarks>
		/// Sets the Value of BackupPath in DB
		/// </remarks>
		/// <param name="args">
		/// string svalue
		/// </param>
		public void SetBackUpPath(string svalue)
		{
			{
				string strSql;
				OleDbCommand cmd;
				int inExists;
				// Same upsert pattern as SetCommentChar; a null svalue throws at ToString.
				strSql = "SELECT COUNT(*) FROM TPL_PARAMETERS WHERE PAR_KEY = 'BackupPath'";
				cmd = new OleDbCommand(strSql,this.con);
				inExists =  (int)cmd.ExecuteScalar();
				if(inExists == 0)
				{
					strSql = "INSERT INTO TPL_PARAMETERS (PAR_KEY,PAR_VALUE) VALUES ('BackupPath',?)";
					cmd = new OleDbCommand(strSql,this.con);
					cmd.Parameters.AddWithValue("?", svalue.ToString());
					cmd.ExecuteNonQuery();
				}
				else
				{
					strSql = "UPDATE TPL_PARAMETERS SET PAR_VALUE = ? WHERE PAR_KEY = 'BackupPath'";
					cmd = new OleDbCommand(strSql,this.con);
					cmd.Parameters.AddWithValue("?", svalue.ToString());
					cmd.ExecuteNonQuery();
				}
			}
		}//SetBackUpPath
		/// <remarks>
		/// Gets value of BackupPath from Database
		/// </remarks>
		/// <returns>
		/// Path as string
		/// </returns>
		public string GetBackupPath()
		{
			// When no BackupPath row exists, an empty string is returned.
			string path = string.Empty;
			{
				string strSql;
				OleDbCommand cmd;
				int inExists;
				strSql = "SELECT COUNT(*) FROM TPL_PARAMETERS WHERE PAR_KEY = 'BackupPath'";
				cmd = new OleDbCommand(strSql,this.con);
				inExists =  (int)cmd.ExecuteScalar();
				if(inExists > 0)
				{
					strSql = "SELECT PAR_VALUE FROM TPL_PARAMETERS WHERE PAR_KEY = 'BackupPath'";
					cmd = new OleDbCommand(strSql,this.con);
					OleDbDataReader reader = cmd.ExecuteReader();
					reader.Read();
					path = reader[0].ToString();
					reader.Close();
				}
			}
			return path;
		}//GetBackupPath
		/// <remarks>
		/// Sets the Value of Update in DB
		/// </remarks>
		/// <param name="bvalue">
		/// bool bvalue
		/// </param>
		public void SetCheckUpdate(bool bvalue)
		{
			{
				string strSql;
				OleDbCommand cmd;
				int inExists;
				strSql = "SELECT COUNT(*) FROM TPL_PARAMETERS WHERE PAR_KEY = 'Update'";
				cmd = new OleDbCommand(strSql,this.con);
				inExists =  (int)cmd.ExecuteScalar();
				if(inExists == 0)
				{
					// bool.ToString writes "True" or "False", which GetCheckUpdate parses back
					// with Convert.ToBoolean.
					strSql = "INSERT INTO TPL_PARAMETERS (PAR_KEY,PAR_VALUE) VALUES ('Update','" 
						+ bvalue.ToString() + "')";
					cmd = new OleDbCommand(strSql,this.con);
					cmd.ExecuteNonQuery();
				}
				else
				{
					strSql = "UPDATE TPL_PARAMETERS SET PAR_VALUE = '" 
						+ bvalue.ToString() + "' WHERE PAR_KEY = 'Update'";
					cmd = new OleDbCommand(strSql,this.con);
					cmd.ExecuteNonQuery();
				}
			}
		}//SetCheckUpdate
		/// <remarks>
		/// Gets value of Update from Database
		/// </remarks>
		/// <returns>
		/// Bool
		/// </returns>
		public bool GetCheckUpdate()
		{
			{
				//check Update
				string strSql;
				OleDbCommand cmd;
				int inExists;
				strSql = "SELECT COUNT(*) FROM TPL_PARAMETERS WHERE PAR_KEY = 'Update'";
				cmd = new OleDbCommand(strSql,this.con);
				inExists =  (int)cmd.ExecuteScalar();
				if(inExists > 0)
				{
					strSql = "SELECT PAR_VALUE FROM TPL_PARAMETERS WHERE PAR_KEY = 'Update'";
					cmd = new OleDbCommand(strSql,this.con);
					OleDbDataReader reader = cmd.ExecuteReader();
					reader.Read();
					string v = reader[0].ToString();
					// Convert.ToBoolean accepts "True" and "False" regardless of case, and other
					// text throws; without a row, _update keeps its previous value, true at first.
					_update = Convert.ToBoolean(v) ;
					reader.Close();
				}
			}
			return this._update;
		}//GetCheckUpdate
		/// <remarks>
		/// Reads from Datatbase last used Language
		/// </remarks>
		/// <returns>
		/// Language as String
		/// </returns>
		public string GetLanguage()
		{
			{
				//check Language
				string strSql;
				OleDbCommand cmd;
				int inExists;
				// Without a stored Language row, the current Language value is used, "Deutsch" by
				// default, and it names the file to load.
				strSql = "SELECT COUNT(*) FROM TPL_PARAMETERS WHERE PAR_KEY = 'Language'";
				cmd = new OleDbCommand(strSql,this.con);
				inExists =  (int)cmd.ExecuteScalar();
				if(inExists > 0)
				{
					strSql = "SELECT PAR_VALUE FROM TPL_PARAMETERS WHERE PAR_KEY = 'Language'";
					cmd = new OleDbCommand(strSql,this.con);
					OleDbDataReader reader = cmd.ExecuteReader();
					reader.Read();
					this.Language = reader[0].ToString();
					reader.Close();
				}
			}
			// The table is emptied before reading, so keys from the previous language are gone
			// even when the new file cannot be read.
			this.MultiLanguage.Clear();
			try
			{
				// The file path is RunPathUI\Language\<Language>.lg2, read with the system default
				// encoding.
				System.IO.StreamReader sr = new System.IO.StreamReader(RunPathUI+ @"\Language\" + this.Language + ".lg2",System.Text.Encoding.Default);
				string sTemp = string.Empty;
				while (sr.Peek() > -1)
				{
					sTemp = sr.ReadLine();
					// Lines starting with '#' are skipped, and lines without '=' produce no entry.
					if (!sTemp.StartsWith("#"))
					{
						string[] parts = sTemp.Split('=');
						if(parts.Length == 2)
							this.MultiLanguage.Add(parts[0],parts[1]);
						else if(parts.Length > 2)
						{
							// Extra '=' parts are joined back with " = ". For example, "12=a=b"
							// gives key "12" and value "a = b".
							sTemp = parts[1];
							for(int n = 2; n < parts.Length; n++)
								sTemp = sTemp + " = " + parts[n];
							this.MultiLanguage.Add(parts[0],sTemp);
						}
					}					
				}
				sr.Close();
			}
			catch(System.Exception ex)
			{
				// A duplicate key makes Hashtable.Add throw, which ends the loop here, so later
				// lines of the file are not loaded.
				this.ErrorHandler(ex);
			}
			return this.Language; 
		}//GetLanguage
		/// <remarks>
		/// Writes actual used Language in Database
		/// </remarks>
		/// <param name="language">
		/// Language as String
		/// </param>
		public void SetLanguage(string language)
		{
			{
				//check Language
				string strSql;
				OleDbCommand cmd;
				int inExists;
				strSql = "SELECT COUNT(*) FROM TPL_PARAMETERS WHERE PAR_KEY = 'Language'";
				cmd = new OleDbCommand(strSql,this.con);
				inExists =  (int)cmd.ExecuteScalar();
				if(inExists > 0)
				{
					// Upserts the Language row, then reloads MultiLanguage from the matching file.
					strSql = "UPDATE TPL_PARAMETERS SET PAR_VALUE = ? WHERE PAR_KEY = 'Language'";
					cmd = new OleDbCommand(strSql,this.con);
				}
				else
				{
					strSql = "INSERT INTO TPL_PARAMETERS (PAR_KEY, PAR_VALUE) VALUES ('Language',?)";
					cmd = new OleDbCommand(strSql,this.con);
				}
				cmd.Parameters.AddWithValue("?", language ?? string.Empty);
				cmd.ExecuteNonQuery();
				this.GetLanguage();
			}
		}//SetLanguage
		/// <remarks>
		/// Dispose the Object and close the Connection to Database
		/// </remarks>
		~DALSAVANApp()
		{
			// Runs on the finalizer thread: it drops all-zero statistic rows and closes the
			// connection, and every failure is ignored.
			try
			{
				this.CleanUsersStatistic();
				this.statistic.OnTraceHandler -=new NORRELIXStatistic.TraceHandler(this.statistic_OnTraceHandler);
				this.statistic = null;
				if(this.con.State != ConnectionState.Closed)
				{
					this.con.Close();
				}
				this.con.Dispose();
			}
			catch(System.Exception)
			{
			}
		}//~DALSAVANApp
		/// <remarks>
		/// Checks in registration if Trace is an, then activates Logging
		/// </remarks>
		private void IsTraceOn()
		{
			// Trace must be 1 and Logfile must be present; LogfilePath then becomes installPath
			// joined with the Logfile value.
			Microsoft.Win32.RegistryKey software = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(HKEY_SOFTWARE,false);
			if(software != null)
			{
				object aWert = software.GetValue("Trace");
				if(aWert != null)
				{
					int value = Convert.ToInt32(aWert.ToString());
					if(value == 1)
					{
						object bValue = software.GetValue("Logfile");
						if(bValue != null)
						{
							LogfilePath = this.installPath + @"\" + bValue.ToString();
							this.isTraceOn = true;
						}
					}
				}
			}
		}//IsTraceOn
		/// <remarks>
		/// Moved the vokabels of Tray 7 to Tray 6 and Trigger new Questions
		/// </remarks>
		public bool ResetTray7(string Categorie,int UserOID)
		{
			bool flag = false;
			try
			{
				// Only in normal mode are the category's tray-7 rows moved back to tray 6; the
				// doubled quote keeps a name containing an apostrophe valid in the DataTable
				// filter.
				if(IsMultiple == false)
				{
					DataRow[] rows = dtVokabels.Select("VOK_TRAY = 7 AND VOK_CATEGORIE = '" + Categorie.Replace("'","''") + "' AND VOK_USR_OID = " + this.UserID);
					if(rows.Length > 0)
					{
						foreach(DataRow rowVokabel in rows)
						{
							rowVokabel["VOK_TRAY"] = 6;
						}
						// In TrainingModus the change stays in dtVokabels and is not written to
						// the database.
						if(!this.TrainingModus)
							this.da.Update(this.dtVokabels);
					}
				}

				// The flag is set even when no row was moved; the category is then reloaded so the
				// training list and tray counts reflect the change.
				flag = true;
				this.ReadVokabelTrainingCategorie(Categorie);
			}
			catch(Exception ex)
			{
				this.ErrorHandler(ex);
			}
			return flag;
		}//ResetTray7
		/// <remarks>
		/// Read the CostumerNo from the Registration
		/// </remarks>
		public string ReadCostumerNo()
		{
			// A new RCMain is built on the current directory for every call.
			string MyAppPath = System.IO.Directory.GetCurrentDirectory();
			RCMain rcMain = new RCMain(MyAppPath);
			return rcMain.RegReadCostumerNo();
		}//ReadCostumerNo
		/// <remarks>
		/// Moves a Vokabel to another Categorie
		/// </remarks>
		public void UpdateVokabel(int VOK_ID,string Categorie)
		{
			// Writes straight to TBL_VOKABEL, so dtVokabels and the training list keep the old
			// category until they are reloaded.
			string strSql = "UPDATE TBL_VOKABEL SET VOK_CATEGORIE = ? WHERE VOK_OID = " + VOK_ID;
			OleDbCommand cmd = new OleDbCommand(strSql,this.con);
			cmd.Parameters.AddWithValue("?", Categorie ?? string.Empty);
			cmd.ExecuteNonQuery();
		}//UpdateVokabel
		/// <remarks>
		/// Read the Usernames and OID from database and returned it in an array
		/// </remarks>
		public string[,] LogReadUsers()
		{
			OleDbDataReader reader = null;
			string[,] users = null;
			// Returns null while the version is unknown; exceptions are not caught here.
			if(this.progstatus == enmProgstatus.unknow)
				return users;
			try
			{
				string strSql = "SELECT COUNT(*) AS ANZ FROM TBL_USER";
				OleDbCommand cmd = new OleDbCommand(strSql,this.con);
				// The row count sizes the array first, then each row fills column 0 with the OID
				// text and column 1 with the name.
				int count = (int) cmd.ExecuteScalar();
				users = new string[count,2];

				strSql = "SELECT USR_OID, USR_NAME FROM TBL_USER";
				cmd = new OleDbCommand(strSql,this.con);
				reader = cmd.ExecuteReader();
				int i = 0;
				while(reader.Read())
				{
					users[i,0] = reader["USR_OID"].ToString();
					users[i,1] = reader["USR_NAME"].ToString();
					i++;
				}
				reader.Close();
			}
			finally
			{
				if(reader != null && reader.IsClosed == false)
					reader.Close();
			}
			return users;
		}//LogReadUsers
		/// <remarks>
		/// Check the automatic Next Question flaf
		/// </remarks>
		public bool AutoNextQuestion()
		{
			string arg = "true";
			try
			{
				// Missing row or a failed query leaves "true"; the stored text is parsed outside
				// the try, so text that is not a boolean throws to the caller.
				string strSql = @"SELECT PAR_VALUE FROM TPL_PARAMETERS WHERE PAR_KEY = 'autoNextQuestion'";
				OleDbCommand cmd = new OleDbCommand(strSql,this.con);
				arg = (string) cmd.ExecuteScalar();
				if(arg == null)
					arg = "true";
			}
			catch(Exception ex)
			{
				this.ErrorHandler(ex);
			}
			return Convert.ToBoolean(arg);
		}//AutoNextQuestion
		/// <remarks>
		/// Write the new value of automatic Next Question flag
		/// </remarks>
		public void SetAutoNextQuestion(bool setVaule)
		{
			try
			{
				string strSql = "SELECT COUNT(*) AS ANZ FROM TPL_PARAMETERS WHERE PAR_KEY = 'autoNextQuestion'";
				OleDbCommand cmd = new OleDbCommand(strSql,this.con);
				int anz = (int) cmd.ExecuteScalar();

				if(anz > 0)
				{
					// Stores "True" or "False" via bool.ToString, matching what AutoNextQuestion
					// parses.
					strSql = "UPDATE TPL_PARAMETERS SET PAR_VALUE = '" + setVaule.ToString() + "' WHERE PAR_KEY = 'autoNextQuestion'";
				}
				else
				{
					strSql = "INSERT INTO TPL_PARAMETERS (PAR_KEY, PAR_VALUE) VALUES ('autoNextQuestion','" + setVaule.ToString() + "')";
				}
				cmd = new OleDbCommand(strSql,this.con);
				cmd.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				this.ErrorHandler(ex);
			}
		}//SetAutoNextQuestion
		/// <remarks>
		/// Check if the Password for the user is OK
		/// </remarks>
		public bool LogCheckPassword(string UserOid,string Password)
		{
			//Check the version
			if(this.progstatus == enmProgstatus.unknow)
				return false;
			bool OK = false;
			// OleDb binds '?' parameters by position, so the OID must be added before the
			// password.
			string strSql = @"SELECT COUNT(*) AS ANZ FROM TBL_USER WHERE USR_OID = ? AND USR_PASSWORD = ?";
			OleDbCommand cmd = new OleDbCommand(strSql,this.con);
			cmd.Parameters.AddWithValue("?", Convert.ToInt32(UserOid));
			cmd.Parameters.AddWithValue("?", Password ?? string.Empty);
			int count = (int) cmd.ExecuteScalar();
			// Exactly one matching row counts as a login. OnLogged receives the OID, because
			// UserID is not set in this method, and then all tray counts are zeroed and sent to
			// the UI.
			if(count == 1)
			{
				if(this.OnLogged != null)
					this.OnLogged(Convert.ToInt32(UserOid));
				for(int i = 0; i < args.CountTrays.Length; i++)
				{
					args.CountTrays[i] = 0;
				}
				if(this.OnTraysInfo != null)
				{
					this.OnTraysInfo(args);
				}
				OK = true;
			}
			return OK;
		}//LogCheckPassword
		/// <remarks>
		/// Creat a new User with Password
		/// </remarks>
		public bool LogNewUser(string UserName,string Password)
		{
			//Check the version
			if(this.progstatus == enmProgstatus.unknow)
				return false;
			bool New = false;
			try
			{
				string strSql = "INSERT INTO TBL_USER (USR_NAME, USR_PASSWORD) VALUES (?,?)";
				OleDbCommand cmd = new OleDbCommand(strSql,this.con);
				cmd.Parameters.AddWithValue("?", UserName ?? string.Empty);
				cmd.Parameters.AddWithValue("?", Password ?? string.Empty);
				int n = cmd.ExecuteNonQuery();
				// ExecuteNonQuery returns the number of rows inserted, so 1 means the user was
				// created.
				if(n == 1)
					New = true;
			}
			catch(Exception ex)
			{
				this.ErrorHandler(ex);
			}
			return New;
		}//LogNewUser
		/// <remarks>
		/// Deletes a user and all his vokabels and statistics
		/// </remarks>
		/// <param name="UserOid">
		/// User OID as String
		/// </param>
		public bool LogDeleteUser(string UserOid)
		{
			//Check the version
			if(this.progstatus == enmProgstatus.unknow)
				return false;
			bool deleted = false;
			try
			{
				// A non-numeric OID throws here and is logged, and false is returned.
				int userOid = Convert.ToInt32(UserOid);
				string strSql = "DELETE FROM TBL_USER WHERE USR_OID = " + userOid;
				OleDbCommand cmd = new OleDbCommand(strSql,this.con);
				int value = cmd.ExecuteNonQuery();
				// The result reflects only the user row; the vokabel and statistic deletes below
				// run either way.
				if(value > 0)
				{
					deleted = true;
				}
				strSql = "DELETE FROM TBL_VOKABEL WHERE VOK_USR_OID = " + userOid ;
				cmd = new OleDbCommand(strSql,this.con);
				cmd.ExecuteNonQuery();

				strSql = "DELETE FROM TBL_STATISTIC WHERE STA_USR_OID = " + userOid ;
				cmd = new OleDbCommand(strSql,this.con);
				cmd.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				this.ErrorHandler(ex);
			}
			return deleted;
		}//LogDeleteUser
		/// <remarks>
		/// Reads the Vokabels and the Statistic of the User from the Database
		/// </remarks>
		public void ReadUsersVokabelsFormDatabase(int UserOid)
		{
			//Check the version
			if(this.progstatus == enmProgstatus.unknow)
				return;		
			// Today's counters are reset here; ReadUsersStatistic restores them when a statistic
			// row for today exists.
			GoodAnswerCount = 0;
			BadAnswerCount = 0;
			string strSql = @"SELECT * FROM TBL_VOKABEL WHERE VOK_USR_OID =" + UserOid.ToString();
			// The command builder derives INSERT, UPDATE and DELETE from this SELECT, so every
			// later da.Update writes dtVokabels back; da stays null until this method runs.
			this.da = new OleDbDataAdapter(strSql,this.con);
			this.cb = new OleDbCommandBuilder(this.da);
			// Clear removes the previous user's rows before Fill, so dtVokabels holds only this
			// user's vokabels.
			dtVokabels.Clear();
			this.da.Fill(dtVokabels);
			da.RowUpdated += new OleDbRowUpdatedEventHandler(
				this.On_da_RowUpdated);
			this.ReadUsersStatistic(UserOid);
		}//ReadUsersVokabelsFormDatabase
		/// <remarks>
		/// Change all Categorie Names on oldname to newName
		/// </remarks>
		public void ChangeUserCategorieName(string oldName,string newName)
		{
			//Check the version
			if(this.progstatus == enmProgstatus.unknow)
				return;		
			// Only the loaded user's rows are checked, with an exact name match, and all changes
			// go out in one Update; TBL_CATEGORIES is not touched.
			foreach(DataRow row in this.dtVokabels.Rows)
			{
				if(row["VOK_CATEGORIE"].ToString() == oldName)
				{
					row["VOK_CATEGORIE"] = newName;
				}
			}
			this.da.Update(this.dtVokabels);
		}//ChangeUserCategorieName
		/// <remarks>
		/// Print the Categories of the Specific User
		/// </remarks>
		public bool Print(string[] categories,int UserOid,bool OrderAnswer)
		{
			bool OK = false;
			NORRELIXMultiPagePrint mpp = new NORRELIXMultiPagePrint();
			mpp.OnTraceHandler  += new NORRELIXMultiPagePrint.TraceHandler(this.pagePrint_OnTraceHandler);
			// PrintingVokabels returns rows sorted by category, which Document needs for its
			// category headings.
			mpp.Doc = this.Document(this.PrintingVokabels(categories,UserOid,OrderAnswer));
			mpp.Print();
			mpp.OnTraceHandler  += new NORRELIXMultiPagePrint.TraceHandler(this.pagePrint_OnTraceHandler);
			// OK is never assigned, so the method returns false once printing has finished.
			return OK;
		}//Print
		/// <remarks>
		/// Show the Print preview of the Categories of the Specific User
		/// </remarks>
		public bool PrintShow(string[] categories,int UserOid,bool OrderAnswer)
		{
			bool OK = false;
			NORRELIXMultiPagePrint mpp = new NORRELIXMultiPagePrint();
			mpp.OnTraceHandler  += new NORRELIXMultiPagePrint.TraceHandler(this.pagePrint_OnTraceHandler);
			// Same as Print, but it opens a preview instead of printing.
			mpp.Doc = this.Document(this.PrintingVokabels(categories,UserOid,OrderAnswer));
			mpp.ShowPrint();
			mpp.OnTraceHandler  -= new NORRELIXMultiPagePrint.TraceHandler(this.pagePrint_OnTraceHandler);
			return OK;
		}//PrintShow
		/// <remarks>
		/// Export the Categories of the Specific User as a CSV file
		/// </remarks>
		public bool Export(string[] categories,int UserOid,string Filename)
		{
			string[,] vokabels = this.PrintingVokabels(categories,UserOid,false);
			// The file is overwritten, in UTF-16 (Encoding.Unicode), with one line per row:
			// Categorie;Question;Answer.
			System.IO.StreamWriter sw = new System.IO.StreamWriter(Filename,false,System.Text.Encoding.Unicode);
			// Length of a [n,3] array is 3n, so dividing by 3 gives the row count; for example, 5
			// rows give 15 / 3 = 5 lines.
			for(int i = 0 ; i < vokabels.Length / 3; i++)
			{
				sw.WriteLine(vokabels[i,0] + ";" + vokabels[i,1] + ";" + vokabels[i,2]);
			}
			sw.Close();
			return true;
		}//Export
		/// <remarks>
		/// Import the folwing Vokabels
		/// </remarks>
		public bool Import(string[] datarows,int UserOid)
		{
			foreach(string dr in datarows)
			{
				// Fields are Categorie;Question;Answer as written by Export. noCheck is true, so
				// duplicates are not checked, and a row with fewer than three fields throws out of
				// the method.
				string[] vokabels = dr.Split(';');
				this.NewVokabel(vokabels[1],vokabels[2],vokabels[0],true);
			}
			return true;
		}//Import
		/// <remarks>
		/// Reads a .csv (;) or .txt (tab) file of Categorie, Question, Answer rows; each row gets a
		/// fourth field: 0 for a Vokabel not yet in the Users Vokabels, 1 for one already there
		/// </remarks>
		public string[] ReadImportfile(int UserOid,string Filename)
		{
			// The extension test is case-sensitive, so only a name ending in ".txt" is read as
			// tab-separated; anything else uses ';'.
			string seperator = Filename.EndsWith(".txt") ? "\t" : ";";
			string[] buffer = System.IO.File.ReadAllLines(Filename,System.Text.Encoding.Default);
			int count = buffer.Length;
			// Trailing empty lines are cut off. For example, ["a;b;c", "", ""] becomes ["a;b;c"].
			while(count > 0 && buffer[count - 1] == string.Empty)
				count--;
			System.Array.Resize(ref buffer,count);
			string[] rows = new string[buffer.Length];
			for(int i = 0; i < buffer.Length; i++)
			{
				string[] values = seperator == ";" ? this.ReturnsValuesCSV(ref buffer,i) : this.ReturnsValuesTXT(ref buffer,i);
				// The flag is "1" only when the line has at least three fields and that question
				// and answer pair already exists in dtVokabels.
				rows[i] = buffer[i] + seperator + (values.Length > 2 && this.VokabelExistOnDB(values[1],values[2]) ? "1" : "0");
			}
			return rows;
		}//ReadImportfile
		private string[] ReturnsValuesCSV(ref string[] buffer,int i)
		{
			// An empty line is removed from the caller's buffer and the same index is read again.
			// Trailing empty lines were trimmed beforehand, so a non-empty line always follows and
			// the recursion ends.
			string[] splitValues = buffer[i].Split(';');
			if(buffer[i] == string.Empty)
			{
				buffer = this.array.Remove(buffer,i);
				splitValues = ReturnsValuesCSV(ref buffer,i);
			}
			return splitValues;
		}//ReturnsValuesCSV
		private string[] ReturnsValuesTXT(ref string[] buffer,int i)
		{
			// Tab-separated twin of ReturnsValuesCSV, with the same removal of empty lines.
			string[] splitValues = buffer[i].Split('\t');
			if(buffer[i] == string.Empty)
			{
				buffer = this.array.Remove(buffer,i);
				splitValues = this.ReturnsValuesTXT(ref buffer,i);
			}
			return splitValues;
		}//ReturnsValuesTXT
		/// <remarks>
		/// Builds the Print Document with a Headline for every Categorie
		/// </remarks>
		private NORRELIXDocument Document(string[,] Vokabels)
		{
			string categorie = string.Empty;
			int countCategories = 0;
			// The first pass counts category changes, which equals the number of categories
			// because the input is sorted by category.
			for(int i = 0; i < Vokabels.Length / 3; i++)
			{
				if(categorie != Vokabels[i,0])
				{
					countCategories++;
					categorie = Vokabels[i,0];
				}
			}
			// Each vokabel takes one row and each category three more (spacer, heading, spacer).
			// For example, 4 vokabels in 2 categories give 4 + 2 × 3 = 10.
			NORRELIXDocument doc = new NORRELIXDocument(Convert.ToString(Vokabels.Length / 3 + countCategories * 3));
			doc.HaederRow.Text = "Vokabel Trainer 2.0";
			doc.HaederRow.Pos = enmPos.center;
			doc.HaederRow.Type = enmType.header;
			doc.HaederRow.Font = new Font("Arial",18f);
			doc.FooterRow.Text = "gedruckt am: " + DateTime.Now;
			doc.FooterRow.Pos = enmPos.right;
			doc.FooterRow.Type = enmType.footer;
			doc.FooterRow.Font = new Font("Arial",8f);
			categorie = string.Empty;
			int row = 0;
			for(int i = 0; i < Vokabels.Length / 3; i++)
			{
				// At a category change, row advances past an empty row, a bold heading and another
				// empty row before the vokabel row; otherwise the empty row set here is
				// overwritten by the vokabel text.
				doc.TextRows[row] = this.EmptyRow();
				if(categorie != Vokabels[i,0])
				{
					row++;
					doc.TextRows[row] = this.EmptyRow();
					doc.TextRows[row].Text = Vokabels[i,0];
					doc.TextRows[row].Pos = enmPos.center;
					doc.TextRows[row].Font = new Font("Arial",12f,FontStyle.Bold);
					doc.TextRows[row].Type = enmType.textbody;
					categorie = Vokabels[i,0];
					row++;
					doc.TextRows[row] = this.EmptyRow();
					row++;
				}
				if(doc.TextRows[row] == null)
				{
					doc.TextRows[row] = this.EmptyRow();
				}
				// The question, a blank middle cell and the answer are split at '|' into three
				// columns sized 45, 10 and 45.
				doc.TextRows[row].Text = Vokabels[i,1] + "| |" + Vokabels[i,2];
				doc.TextRows[row].SpliterChar = '|';
				doc.TextRows[row].ColumnPos = ">|^|";
				doc.TextRows[row].ColumnSize = "45|10|45";
				doc.TextRows[row].Font = new Font("Arial",10f);
				doc.TextRows[row].Type = enmType.textbody;
				row++;
			}
			return doc;
		}//Document
		private NORRELIXText EmptyRow()
		{
			NORRELIXText text = new NORRELIXText();
			text.Text = string.Empty;
			text.Font = new Font("Arial",10f);
			return text;
		}//EmptyRow
		/// <remarks>
		/// Reads Categorie, Question and Answer of the chosen Categories of the User
		/// </remarks>
		private string[,] PrintingVokabels(string[] categories,int UserOid,bool OrderAnswer)
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = this.con;
			string strWhere = string.Empty;
			// "Alle" as the first entry selects all of the user's categories; otherwise one bound
			// parameter is added per name.
			if(categories[0] != "Alle")
			{
				strWhere = "(";
				foreach(string categorie in categories)
				{
					strWhere = strWhere + "VOK_CATEGORIE = ? OR ";
					command.Parameters.AddWithValue("?", categorie ?? string.Empty);
				}
				// Drops the trailing "OR ". For example, {A, B} gives "(VOK_CATEGORIE = ? OR
				// VOK_CATEGORIE = ? ) AND  (VOK_USR_OID = 7)".
				strWhere = strWhere.Remove(strWhere.Length - 3, 3);
				strWhere = strWhere + ") AND ";
			}
			strWhere = strWhere + " (VOK_USR_OID = " + UserOid.ToString() + ")";

			command.CommandText = "SELECT COUNT(*) FROM TBL_VOKABEL WHERE " + strWhere;
			// The same command object keeps its parameters, so the count and the select below use
			// the same filter.
			int count = (int) command.ExecuteScalar();
			string[,] result = new string[count,3];

			string strSql;
			// OrderAnswer swaps the answer into column 1 and sorts by it, so the printed left
			// column shows answers.
			if(OrderAnswer)
			{
				strSql = "SELECT VOK_CATEGORIE, VOK_ANSWER, VOK_QUESTION FROM TBL_VOKABEL WHERE " + strWhere + " ORDER BY VOK_CATEGORIE, VOK_ANSWER";
			}
			else
			{
				strSql = "SELECT VOK_CATEGORIE, VOK_QUESTION, VOK_ANSWER FROM TBL_VOKABEL WHERE " + strWhere + " ORDER BY VOK_CATEGORIE, VOK_QUESTION";
			}
			command.CommandText = strSql;
			OleDbDataReader reader = command.ExecuteReader();
			int i = 0;
			if(reader.HasRows)
			{
				while(reader.Read())
				{
					result[i,0] = reader["VOK_CATEGORIE"].ToString();
					result[i,1] = reader[1].ToString();
					result[i,2] = reader[2].ToString();
					i++;
				}
			}
			reader.Close();
			return result;
		}//PrintingVokabels
		#endregion .........................................

		/// <summary>
		/// A one-shot flag: ReadUsersCategories skips the groups when it is true and then resets it
		/// to false.
		/// </summary>
		private bool changeToInputEdit = false;
		public bool ChangeToInputEdit
		{
			get{ return this.changeToInputEdit; }
			set{ this.changeToInputEdit = value; }
		}//ChangeToInputEdit
		private string chosenCategorie = string.Empty;
		public string ChosenCategorie
		{
			get { return this.chosenCategorie;}
			set { this.chosenCategorie = value; }
		}//ChosenCategorie
		/// <summary>
		/// EditVokabel reads this status to decide whether to beep before asking about the tray.
		/// </summary>
		private enmSoundStatus soundStatus = enmSoundStatus.NoSound;
		public enmSoundStatus SoundStatus
		{
			get { return this.soundStatus;}
			set { this.soundStatus = value; }
		}//SoundStatus
		private string _language = "Deutsch";
		public string Language
		{
			get{ return this._language;}
			set{ this._language = value;}
		}//Language
		private bool _update = true ;
		public bool Update
		{
			get{return this._update;}
			set{this._update = value;}
		}//Update
		private bool _trainingModus = false;
		private System.Collections.Hashtable BackupVokJetAnswerCount = new System.Collections.Hashtable();
		public bool TrainingModus
		{
			get{ return this._trainingModus;}
			// Entering training stores a shallow copy of the tray-1 streak table, and leaving
			// restores it, so streaks earned in training are discarded. Setting the same value
			// again changes nothing else.
			set
			{
				// Training leaves the right answers in a row of the tray-1 words as they were before it.
				if(this._trainingModus == false && value == true)
					this.BackupVokJetAnswerCount = (System.Collections.Hashtable)this.VokJetAnswerCount.Clone();
				else if(this._trainingModus == true && value == false)
					this.VokJetAnswerCount = this.BackupVokJetAnswerCount;
				this._trainingModus = value;
			}
		}//TrainingModus
		/// <summary>
		/// Separator for comments inside question and answer texts; GetCommentChar replaces it with
		/// a stored value when one exists.
		/// </summary>
		private char _CommentChar = '~';
		private string Installpath = string.Empty;
		private string _RunPathUI = string.Empty;
		/// <summary>
		/// Base folder for the language files read by GetLanguage.
		/// </summary>
		public string RunPathUI
		{
			get{ return this._RunPathUI;}
			set{ this._RunPathUI = value;}
		}//RunPathUI
		#region ATTRIBUTES .......................................................................................
		private Database dbase;
		/// <summary>
		/// Shared by every query in the class; CleanUsersStatistic is the only method that rebuilds
		/// it when it is null.
		/// </summary>
		private OleDbConnection con;
		private OleDbCommandBuilder cb;
		private OleDbCommandBuilder cbStat;
		private OleDbCommand cmd;
		/// <summary>
		/// Adapter over the current user's TBL_VOKABEL rows, created by
		/// ReadUsersVokabelsFormDatabase; every da.Update writes dtVokabels through it.
		/// </summary>
		private OleDbDataAdapter da;
		/// <summary>
		/// Adapter over the user's TBL_STATISTIC rows, created by ReadUsersStatistic.
		/// </summary>
		private OleDbDataAdapter daStat;
		private NORRELIXPitchNote pitchNote;
		private NORRELIXStatistic statistic;
		/// <summary>
		/// Text keys read from the language file mapped to display strings; it is passed by ref to
		/// pitchNote and statistic and filled again on each GetLanguage.
		/// </summary>
		public System.Collections.Hashtable MultiLanguage = new System.Collections.Hashtable();
		/// <summary>
		/// Maps a vokabel ID to its count of right answers in a row while it sits in tray 1. The
		/// count is not stored in the database, so this table carries it across reloads of the
		/// training list.
		/// </summary>
		private System.Collections.Hashtable VokJetAnswerCount = new System.Collections.Hashtable();

		private bool isTraceOn = false;
		private string _LogfilePath = string.Empty;
		public string LogfilePath
		{
			get{ return this._LogfilePath;}
			set{ this._LogfilePath = value;}
		}//LogfilePath
		/// <summary>
		/// Writes each logged exception to LogfilePath; ErrorHandler locks around its use.
		/// </summary>
		private NORRELIXTools.ExceptionHandler exceptionHandler = new ExceptionHandler();
		public string Version{set{this.version = value;}}
		public string InstallPath{set{this.installPath = value;}}
		private string version = string.Empty;
		private string installPath = string.Empty;
		/// <summary>
		/// Helper used to remove empty lines from an import buffer.
		/// </summary>
		private NORRELIXTools.Array array = new NORRELIXTools.Array();
		/// <summary>
		/// In-memory copy of the current user's TBL_VOKABEL rows; all tray and category selections
		/// run against it.
		/// </summary>
		private DataTable dtVokabels = new DataTable("dtVokabels");
		/// <summary>
		/// The user's statistic rows, newest first after loading; WriteUserStatistik updates the
		/// first of them.
		/// </summary>
		private DataTable dtStatistik = new DataTable("dtStatistik");
		/// <summary>
		/// After ReadVokabelTrainingCategorie this refers to the same array as args.CountTrays, so
		/// CheckAnswer changes the counts the UI was sent. Index 0 counts all loaded vokabels, 1 to
		/// 7 the trays, and 8 the vokabels still to ask.
		/// </summary>
		private int[] TrayCounts = new int[8];
		private int userID = 0;
		public int UserID
		{
			get{ return this.userID;}
			set{ this.userID = value;}
		}//UserID
		/// <summary>
		/// The current training or edit list; CheckAnswer removes each vokabel from it once it is
		/// promoted.
		/// </summary>
		private DALSAVAN.Vokabel.NORRELIXVokabels vokabels = new DALSAVAN.Vokabel.NORRELIXVokabels();
		/// <summary>
		/// Today's running totals of right and wrong answers, written into the statistic row for
		/// today.
		/// </summary>
		private double GoodAnswerCount = 0;
		private double BadAnswerCount = 0;
		private double BackupGoodAnswerCount = 0;
		private double BackupBadAnswerCount = 0;
		private bool isMultiple = false;
		public bool IsMultiple
		{
			get{return this.isMultiple;}
			// Entering multiple-choice mode stores the answer counts, and leaving restores them,
			// so multiple-choice answers leave the daily statistic as it was.
			set
			{
				if(this.IsMultiple == false
					&& this.IsMultiple != value)
				{
					this.BackupBadAnswerCount = this.BadAnswerCount;
					this.BackupGoodAnswerCount = this.GoodAnswerCount;
				}
				else if(this.IsMultiple == true
					&& this.IsMultiple != value)
				{
					this.BadAnswerCount = this.BackupBadAnswerCount;
					this.GoodAnswerCount = this.BackupGoodAnswerCount;
				}
				this.isMultiple = value;
			}
		}
		/// <summary>
		/// A single EATrays reused for the tray-info events of the load and clear methods.
		/// </summary>
		private EATrays args = new EATrays();
		private enmProgstatus progstatus = enmProgstatus.unknow;
		public enmProgstatus Progstatus
		{
			get{return this.progstatus;}
		}

		#region Win32 Version
		public string OSInfo
		{
			get
			{
				// A new helper is created on every read.
				NORRELIXTools.OperatingSystem os = new NORRELIXTools.OperatingSystem();
				return os.Info();
			}
		}
		#endregion
		private int runningDays = 0;
		public int RunningDays
		{
			// Set only through the OnDaysCount notification received during construction.
			get{return runningDays;}
		}
		#endregion .........................................

		#region EVENTS ..........................................................................................
		public event TraysInfoEventHandler OnTraysInfo;
		public event QuestionEventHandler OnQuestion;
		public event AnswerEventHandler OnAnswer;
		public event EditVokabelEventHandler OnEditVokabel;
		public event StatisticEventHandler OnStatistik;
		public event SuccessfulLoggedEventHandler OnLogged;
		public event SetResetAppOnUIEventHandler OnResetAppOnUI;
		#endregion .........................................
		#region ACCESSORS .......................................................................................
		/// <summary>
		/// Static, so every instance shares this position; it walks through the list for
		/// multiple-choice questions and wraps to 0 at the end.
		/// </summary>
		private static int pos = 0;
		/// <remarks>
		/// Reads the Vokabels of the Categorie which will be trained
		/// </remarks>
		public bool ReadVokabelTrainingCategorie(string categorie)
		{
			bool isOK = false;
			//Check the version
			if(this.progstatus == enmProgstatus.unknow)
				return false;		
			bool IsMultiCategorie = false;
			// Several categories arrive joined by '\\'. For example, "A\B" gives {A, B}, the
			// display text "A, B" and the filter "VOK_CATEGORIE = 'A' OR VOK_CATEGORIE = 'B'".
			string[] cat  = categorie.Split('\\');
			if(cat.Length > 1)
			{
				IsMultiCategorie = true;
			}
			
			if(IsMultiCategorie)
			{
				this.args.Categorie = categorie.Replace("\\",", ");
			}
			else
			{
				this.args.Categorie = categorie;
			}
			for(int i = 0; i <= 8; i++)
			{
				this.args.CountTrays[i] = 0;
			}
			if(this.vokabels != null)
				this.vokabels.Clear();
			DataRow[] drConfiremed;
			// "Alle" anywhere in the list selects every row of the user. The name filters below
			// need no user condition, because dtVokabels holds only the loaded user's rows.
			if(System.Array.IndexOf(cat, "Alle") > -1)
			{
				drConfiremed = this.dtVokabels.Select("VOK_USR_OID = " + this.UserID);
			}
			else
			{
				if(IsMultiCategorie)
				{
					//Multiple select
					string selectCat = "VOK_CATEGORIE = '" + cat[0].Replace("'","''") + "'";
					for(int i = 1; i < cat.Length; i++)
						selectCat = selectCat + " OR VOK_CATEGORIE = '" + cat[i].Replace("'","''") + "'";
					drConfiremed = this.dtVokabels.Select(selectCat);
				}
				else
				{
					drConfiremed = this.dtVokabels.Select("VOK_CATEGORIE ='" + categorie.Replace("'","''") + "'");
				}
			}
			// When nothing matches, the list stays cleared, so index 8 becomes 0 and the method
			// returns false.
			if(drConfiremed.Length > 0)
			{
				this.vokabels = new NORRELIXVokabels();
				foreach(DataRow row in drConfiremed)
				{
					NORRELIXVokabel vokabel = this.ReadVokabel(row);
					// Vokabels in tray 1 get a streak entry starting at 0 if they have none;
					// vokabels in other trays lose theirs.
					if(vokabel.Tray == 1)
					{
						if(VokJetAnswerCount.ContainsKey(vokabel.ID) == false)
						{
							VokJetAnswerCount.Add(vokabel.ID,0);
						}
					}
					else
					{
						if(VokJetAnswerCount.ContainsKey(vokabel.ID) == true)
						{
							VokJetAnswerCount.Remove(vokabel.ID);
						}
					}
					this.args.AddCountTray(vokabel.Tray);
					this.args.AddCountTray(0);
					// In multiple-choice or training mode every selected vokabel is asked;
					// otherwise only those that CheckWillTrained finds due, and these get their
					// stored streak back.
					if(IsMultiple || TrainingModus)
					{
						this.vokabels.Add(vokabel);
					}
					else
					{
						if(this.CheckWillTrained(vokabel))
						{
							this.vokabels.Add(vokabel);
							if(VokJetAnswerCount.ContainsKey(vokabel.ID) == true)
							{
								vokabel.CountJetAnswer = (int) VokJetAnswerCount[vokabel.ID];
							}
						}
					}
				}
				if(vokabels.Count > 0)
				{
					isOK = true;
				}

			}
			this.args.CountTrays[8] = this.vokabels.Count;
			// Sharing the array lets CheckAnswer update the same counts the UI was just sent.
			TrayCounts = this.args.CountTrays;
			if(OnTraysInfo != null)
			{
				this.OnTraysInfo(this.args);
			}
			return isOK;
		}//ReadVokabelTrainingCategorie
		/// <remarks>
		/// Returns All Categories of the User
		/// </remarks>
		/// <returns>
		/// Array of categories as Strings
		/// </returns>
		public System.Collections.ArrayList AllCategories()
		{
			OleDbDataReader  reader = null;
			System.Collections.ArrayList arrList = new ArrayList();
			try
			{
				// Reads the distinct categories from the database, not from dtVokabels, so changes
				// not yet written by da.Update are not seen.
				string strSql = "SELECT DISTINCT VOK_CATEGORIE FROM TBL_VOKABEL WHERE VOK_USR_OID = " + this.UserID ;
				OleDbCommand cmd = new OleDbCommand(strSql,this.con);
				reader = cmd.ExecuteReader();
				if(reader.HasRows)
				{ 
					while(reader.Read())
					{
						arrList.Add(reader.GetString(0));
					}
				}
			}
			catch(Exception exp)
			{
				this.ErrorHandler(exp);
			}
			finally
			{
				if(reader != null)
				{
					if(reader.IsClosed == false)
						reader.Close();
				}
			}
			return arrList;
		}//AllCategories
		public string GetUserName(int UserOID)
		{
			string strUserName = "Error";
			try
			{
				string strSql = "SELECT USR_NAME FROM TBL_USER WHERE USR_OID = " + UserOID;
				OleDbCommand cmd = new OleDbCommand(strSql,this.con);
				// An unknown OID returns null, because casting a null scalar to string does not
				// throw; "Error" is returned only when the query fails.
				strUserName = (string) cmd.ExecuteScalar();
			}
			catch(Exception exp)
			{
				this.ErrorHandler(exp);
			}
			return strUserName;
		}//GetUserName
		public bool SetUserNameNew(string UserName,int UserOID)
		{
			bool success = true;
			try
			{
				string strSql = "UPDATE TBL_USER SET USR_NAME = ? WHERE USR_OID = " + UserOID;
				OleDbCommand cmd = new OleDbCommand(strSql,this.con);
				cmd.Parameters.AddWithValue("?", UserName ?? string.Empty);
				// Returns true even when no user has that OID; only an exception gives false.
				cmd.ExecuteNonQuery();
			}
			catch(Exception exp)
			{
				this.ErrorHandler(exp);
				success = false;
			}
			return success;
		}//SetUserNameNew
		public int GetUserOid(string UserName)
		{
			int OID = 0;
			try
			{
				string strSql = "SELECT USR_OID FROM TBL_USER WHERE USR_NAME = ?";
				OleDbCommand cmd = new OleDbCommand(strSql,this.con);
				cmd.Parameters.AddWithValue("?", UserName ?? string.Empty);
				// An unknown name makes the cast of the null scalar throw; the error is logged and
				// 0 is returned.
				OID = (int) cmd.ExecuteScalar();
			}
			catch(Exception exp)
			{
				this.ErrorHandler(exp);
			}
			return OID;
		}//GetUserOid
		/// <remarks>
		/// give back a random Question 
		/// </remarks>
		public bool GiveBackQuestion()
		{
			//Check the version
			if(this.progstatus == enmProgstatus.unknow)
				return false;
			if(vokabels.Count == 0)
			{
				return false;
			}
			bool flag = false;
			try
			{
				// The seed is the tick count cut to an int. The picked vokabel stays in the list,
				// so it can be asked again until it is answered right.
				Random rd = new Random((int)DateTime.Now.Ticks);
				EAQuestion args = new EAQuestion();
				args.Vokabel = this.vokabels[rd.Next(vokabels.Count)];
				if(this.OnQuestion != null)
				{
					this.OnQuestion(args);
				}
				flag = true;
			}
			catch(Exception ex)
			{
				this.ErrorHandler(ex);
			}
			return flag;
		}//GiveBackQuestion
		private int GetVokabelsCountOfCategorie(string Categorie)
		{
			// Counts in the database, not in the loaded list, so it includes vokabels that are not
			// due.
			string strSql = "SELECT COUNT(*) FROM TBL_VOKABEL WHERE VOK_CATEGORIE = ? AND VOK_USR_OID = " + this.UserID;
			OleDbCommand cmd = new OleDbCommand(strSql,this.con);
			cmd.Parameters.AddWithValue("?", Categorie ?? string.Empty);
			return (int) cmd.ExecuteScalar();
		}//GetVokabelsCountOfCategorie
		/// <remarks>
		/// give back a Question with three Suggestions
		/// </remarks>
		public bool GiveBackMultipleQuestion(bool turned)
		{
			//Check the version
			if(this.progstatus == enmProgstatus.unknow)
				return false;

			// A category with three or fewer vokabels cannot supply three distinct suggestions. In
			// that case a message box is shown, the UI is told to reset, and true is returned
			// without asking a question.
			if(vokabels.Count > 0 && GetVokabelsCountOfCategorie(vokabels[0].Categorie) <= 3)
			{
				SelfMsgBox msg = new SelfMsgBox("Um diese Funktion zu nutzen, müssen in der Kategorie / Unit mehr als 3 Vokabeln sein!","Hinweis",Buttons.OK,Icons.Warning,
					MultiLanguage["275"].ToString(), MultiLanguage["274"].ToString(), MultiLanguage["273"].ToString(), MultiLanguage["276"].ToString());
				msg.ShowDialog();
				if(OnResetAppOnUI != null)
				{
					this.OnResetAppOnUI();
				}
				return true;
			}
			if(vokabels.Count <= 3)
			{
				return false;
			}
			bool flag = false;
			try
			{
				// Outside multiple-choice mode nothing is asked and false is returned, yet pos
				// still advances in the finally block.
				if(IsMultiple)
				{
					if(pos >= vokabels.Count)
					{
						pos = 0;
					}
					Random rd = new Random((int)DateTime.Now.Ticks);

					EAQuestion args = new EAQuestion();
					args.Vokabel = this.vokabels[pos];
					// The correct text goes into a random slot from 0 to 2. With turned set,
					// questions are offered instead of answers.
					int SelDisplayed = rd.Next(3);

					if(turned == false)
					{ 
						args.QuestionSuggestion[SelDisplayed] = args.Vokabel.Answer;
					}
					else
					{
						args.QuestionSuggestion[SelDisplayed] = args.Vokabel.Question;
					}

					// n counts filled slots, starting at 1 for the correct one. At most Count
					// random draws are made, and each draw fills the first slot still equal to
					// string.Empty, provided its text is not yet offered. Repeated texts can
					// therefore leave a slot empty.
					int n = 1;//Es gibt bereits einen eintrag daher zu 1
					for(int i = 0; i < this.vokabels.Count; i++)
					{
						NORRELIXVokabel vok = vokabels[rd.Next(vokabels.Count)] ;

						if(turned == false)
						{
							if(args.QuestionSuggestion[0] != vok.Answer
								&& args.QuestionSuggestion[1] != vok.Answer
								&& args.QuestionSuggestion[2] != vok.Answer)
							{
								if(args.QuestionSuggestion[0] == string.Empty)
								{
									args.QuestionSuggestion[0] = vok.Answer;
								}
								else if(args.QuestionSuggestion[1] == string.Empty)
								{
									args.QuestionSuggestion[1] = vok.Answer;
								}
								else if(args.QuestionSuggestion[2] == string.Empty)
								{
									args.QuestionSuggestion[2] = vok.Answer;
								}
								n++;
								if(n >= 3)
								{
									break;
								}
							}
						}
						else
						{
							if(args.QuestionSuggestion[0] != vok.Question
								&& args.QuestionSuggestion[1] != vok.Question
								&& args.QuestionSuggestion[2] != vok.Question)
							{
								if(args.QuestionSuggestion[0] == string.Empty)
								{
									args.QuestionSuggestion[0] = vok.Question;
								}
								else if(args.QuestionSuggestion[1] == string.Empty)
								{
									args.QuestionSuggestion[1] = vok.Question;
								}
								else if(args.QuestionSuggestion[2] == string.Empty)
								{
									args.QuestionSuggestion[2] = vok.Question;
								}
								n++;
								if(n >= 3)
								{
									break;
								}
							}
						}
					}
					if(this.OnQuestion != null)
					{
						this.OnQuestion(args);
					}
					flag = true;
				}
			}
			catch(Exception ex)
			{
				this.ErrorHandler(ex);
			}
			finally
			{
				pos++;
			}
			return flag;
		}//GiveBackMultipleQuestion
		/// <remarks>
		/// give back a Question with three Suggestions
		/// </remarks>
		public bool GiveBackMultipleQuestion()
		{
			// Offers answers as the choices, not questions.
			return this.GiveBackMultipleQuestion(false);
		}//GiveBackMultipleQuestion
		/// <remarks>
		/// Hit the Answer
		/// </remarks>
		public bool CheckAnswer(string oid, string answer)
		{
			//Check the version
			if(this.progstatus == enmProgstatus.unknow)
				return false;
			return this.CheckAnswer(oid,answer,false);
		}//CheckAnswer
		/// <remarks>
		/// Checks the Answer and moves the Vokabel to the next or the first Tray
		/// </remarks>
		public bool CheckAnswer(string oid, string answer,bool turned)
		{
			//Check the version
			if(this.progstatus == enmProgstatus.unknow)
				return false;		
			bool answered = false;
			// Only vokabels in the current list can be checked; an unknown ID returns false before
			// anything changes.
			NORRELIXVokabel vokabel = this.vokabels.GetByNORRELIXVokabelID(Convert.ToInt32(oid));
			if(vokabel == null)
				return answered;
			EATrays args = new EATrays();
			// The new EATrays shares TrayCounts, so the Sub and Add calls below change the counts
			// held by the class.
			args.CountTrays = this.TrayCounts;
			EAAnswer answerArgs = new EAAnswer();
			// Only the text before the comment character counts, trimmed. For example, with '~',
			// "house ~ noun" compares as "house", so the input "house " is right. The match is
			// case-sensitive.
			string[] splitted = vokabel.Question.Split(this._CommentChar);
			string checkQuestion = splitted[0].Trim();
			splitted = vokabel.Answer.Split(this._CommentChar);
			string checkAnswer = splitted[0].Trim();
			if((turned == true && checkQuestion == answer.Trim())
				|| (turned == false && checkAnswer == answer.Trim()))
			{
				//Right Answer
				if(vokabel.Tray > 1
					||(vokabel.Tray == 1
					&& vokabel.CountJetAnswer >= 2))
				{
					//now remove, last Answer was in Tray 1 with 2 times
					if(vokabel.Tray < 7)
					{
						args.SubCountTray(vokabel.Tray);
						vokabel.Tray ++;
						args.AddCountTray(vokabel.Tray);
					}
					if(VokJetAnswerCount.ContainsKey(vokabel.ID) == true)
					{
						VokJetAnswerCount.Remove(vokabel.ID);
					}
					// A promoted vokabel leaves this session's list, and index 8 is updated to the
					// number still to ask.
					vokabels.Remove(vokabel);
					args.CountTrays[8] = vokabels.Count;
				}
				else//vokabel.Tray == 1
				{
					// The streak is stored again in VokJetAnswerCount so that it survives a reload
					// of the training list.
					vokabel.CountJetAnswer += 1;
					if(vokabel.Tray == 1)
					{
						if(VokJetAnswerCount.ContainsKey(vokabel.ID) == true)
						{
							VokJetAnswerCount.Remove(vokabel.ID);
						}
						this.VokJetAnswerCount.Add(vokabel.ID,vokabel.CountJetAnswer);
					}
				}
				if(OnTraysInfo != null)
				{
					this.OnTraysInfo(args);
				}
				vokabel.LastEdit = DateTime.Now;
				GoodAnswerCount += 1;
				vokabel.CountGoodAnswers += 1;
				answerArgs.Vokabel = vokabel;
				answerArgs.IsRight = true;
				answered = true;
			}
			else
			{
				//Not right Answer
				if(vokabel.Tray > 1)
				{
					//argo one Answer don't can jet the answerd
					args.SubCountTray(vokabel.Tray);
					// A wrong answer sends the vokabel back to tray 1 with a new streak entry of
					// 0; Hashtable.Add requires that no entry exists yet. The vokabel stays in the
					// list, so it can be asked again.
					vokabel.Tray = 1;
					this.VokJetAnswerCount.Add(vokabel.ID, 0);
					args.AddCountTray(vokabel.Tray);
				}
				vokabel.CountJetAnswer = 0;
				vokabel.LastEdit = DateTime.Now;
				BadAnswerCount += 1;
				vokabel.CountBadAnswers += 1;
				if(OnTraysInfo != null)
				{
					this.OnTraysInfo(args);
				}
				answerArgs.Vokabel = vokabel;
			}
			// Writes the running totals, not increments; in multiple-choice mode the row change is
			// not written.
			this.WriteUserStatistik(UserID);
			if(this.IsMultiple == false)
				SetRowValues(vokabel);
			if(this.OnAnswer != null)
			{
				this.OnAnswer(answerArgs);
			}
			// The mark is recomputed after OnAnswer fires, so handlers of that event see the mark
			// from before this answer.
			vokabel.Mark = this.pitchNote.PitchNote(vokabel.CountGoodAnswers,vokabel.CountBadAnswers);
			if(OnStatistik != null)
			{
				this.OnStatistik(this.statistic.Statistic(UserID,this.dtStatistik));
			}
			return answered;
		}//CheckAnswer
		#endregion .........................................
		#region PROTECTED METHODS ...............................................................................
		/// <remarks>
		/// give out the Statistic and the Results
		/// </remarks>
		public void ReadUserStatistik()
		{
			// Sends the statistic computed from the loaded dtStatistik without reading the
			// database again.
			if(OnStatistik != null)
			{
				this.OnStatistik(this.statistic.Statistic(UserID,this.dtStatistik));
			}
		}//ReadUserStatistik
		/// <remarks>
		/// Write all Vokabels to the Database when an Update is needed
		/// </remarks>
		public bool WriteAllVokabels()
		{
			//Check the version
			if(this.progstatus == enmProgstatus.unknow)
				return false;
			bool x = false;
			// Every listed vokabel is written into its row. Vokabels marked Removed have their row
			// deleted afterwards, and DataRow.Delete only marks the row until the next da.Update.
			// x is never changed, so false is returned.
			foreach(NORRELIXVokabel vokabel in this.vokabels)
			{
				DataRow row = this.SetRowValues(vokabel);
				if(vokabel.Removed == true)
				{
					row.Delete();
				}
			}
			return x;
		}//WriteAllVokabels
		/// <remarks>
		/// Write a Vokabel to the Database
		/// </remarks>
		private DataRow SetRowValues(NORRELIXVokabel vokabel)
		{ 
			bool add = false;
			DataRow row = null;
			try
			{
				// A positive ID updates its existing row. When that row is not in dtVokabels, the
				// assignments below throw, the error is logged, and null is returned. Any other ID
				// takes the insert path.
				if(vokabel.ID > 0)
				{
					DataRow[] seltedRows = this.dtVokabels.Select("VOK_OID = " + vokabel.ID);
					if(seltedRows.Length > 0)
					{
						row = seltedRows[0];
					}
				}
				else
				{
					row = this.dtVokabels.NewRow();
					add = true;
				}
				
				
				row["VOK_CATEGORIE"] = vokabel.Categorie;
				row["VOK_QUESTION"] = vokabel.Question;
				row["VOK_ANSWER"] = vokabel.Answer;
				row["VOK_USR_OID"] = vokabel.UserID;
				row["VOK_BAD_ANSWER"] = vokabel.CountBadAnswers;
				row["VOK_GOOD_ANSWER"] = vokabel.CountGoodAnswers;
				row["VOK_LAST_EDIT"] = vokabel.LastEdit;
				row["VOK_TRAY"] = vokabel.Tray;
				if(add)
				{
					if(this.vokabels.Contains(vokabel) == false)
					{
						// For the insert only, OnRowUpdated is attached so that the generated
						// VOK_OID is copied into the new row, and it is detached again afterwards.
						da.RowUpdated += new OleDbRowUpdatedEventHandler(OnRowUpdated);
						this.dtVokabels.Rows.Add(row);
						this.vokabels.Add(vokabel);
						if(!this.TrainingModus)
						this.da.Update(this.dtVokabels);
						da.RowUpdated -= new OleDbRowUpdatedEventHandler(OnRowUpdated);
					}
				}
				else
				{
					// In TrainingModus the changes stay in dtVokabels and do not reach the
					// database.
					if(!this.TrainingModus)this.da.Update(this.dtVokabels);
				}
			}
			catch(Exception ex)
			{
				this.ErrorHandler(ex);
			}
			return row;
		}//SetRowValues
		/// <remarks>
		/// Read all Vokable form a specific Categorie from the Database
		/// </remarks>
		public bool ReadAllVokabelsFromCategorie(string categorie)
		{
			//Check the version
			if(this.progstatus == enmProgstatus.unknow)
				return false;		
			bool isOK = false;			
			if(this.vokabels != null)
				this.vokabels.Clear();
			for(int i = 0; i <= 8; i++)
			{
				this.args.CountTrays[i] = 0;
			}
			DataRow[] rows;
			if(categorie == "Alle")
			{
				rows = this.dtVokabels.Select("VOK_USR_OID = " + this.UserID);
			}
			else
			{
				// Backslashes are removed from the name. For example, "A\B" searches for "AB",
				// unlike ReadVokabelTrainingCategorie, which splits at them.
				rows = dtVokabels.Select("VOK_CATEGORIE ='" + categorie.Replace("'","''").Replace("\\","") + "'");
			}
			if(rows.Length > 0)
			{
				this.vokabels = new NORRELIXVokabels();
				foreach(DataRow row in rows)
				{
					// Every row is listed whether or not it is due; OnEditVokabel fires once per
					// vokabel and OnTraysInfo once at the end.
					NORRELIXVokabel vokabel = this.ReadVokabel(row) ;
					this.args.AddCountTray(vokabel.Tray);
					vokabels.Add(vokabel);
					//Zum lauf bereit
					this.args.AddCountTray(0);
					EAEditVokabels argsEditVok = new EAEditVokabels();
					argsEditVok.Vokabel = vokabel;
					if(OnEditVokabel != null)
					{
						OnEditVokabel(argsEditVok);
					}
				}
				if(OnTraysInfo != null)
				{
					this.OnTraysInfo(this.args);
				}
				isOK = true;
			}
			return isOK;
		}//ReadAllVokabelsFromCategorie
		/// <remarks>
		/// Read a SRSVokabel from a DataRow
		/// </remarks>
		private NORRELIXVokabel ReadVokabel(DataRow row)
		{
			NORRELIXVokabel vokabel = new NORRELIXVokabel();
			// A row still without a key, such as one not yet inserted, leaves ID unset. The direct
			// casts below require integer columns and throw otherwise.
			if(row["VOK_OID"] != DBNull.Value)
			{
				vokabel.ID = (int) row["VOK_OID"];
			}
			vokabel.Categorie = row["VOK_CATEGORIE"].ToString();
			vokabel.Question = row["VOK_QUESTION"].ToString();
			vokabel.Answer = row["VOK_ANSWER"].ToString();
			vokabel.UserID = (int) row["VOK_USR_OID"];
			vokabel.CountBadAnswers = (int) row["VOK_BAD_ANSWER"];
			vokabel.CountGoodAnswers = (int) row["VOK_GOOD_ANSWER"];
			vokabel.LastEdit = Convert.ToDateTime(row["VOK_LAST_EDIT"]);
			vokabel.Tray = (int) row["VOK_TRAY"];
			//CountJetAnswer wird nicht aus der DB Tabelle Genommen
			vokabel.Mark = this.pitchNote.PitchNote(vokabel.CountGoodAnswers,vokabel.CountBadAnswers);
			return vokabel;
		}//ReadVokabel
		/// <remarks>
		/// Edid one Vokabels
		/// </remarks>
		public bool EditVokabel(string oid, string question, string answer)
		{
			//Check the version
			if(this.progstatus == enmProgstatus.unknow)
				return false;
			bool isOk = false;
			try
			{
				// An unknown OID gives a null vokabel; the access below then throws, the error is
				// logged, and false is returned.
				NORRELIXVokabel vokabel = this.vokabels.GetByNORRELIXVokabelID(Convert.ToInt32(oid));
				// A vokabel past tray 1 triggers a yes/no prompt; "yes" moves it back to tray 1.
				// The beep sounds only for the four listed sound statuses.
				if(vokabel.Tray > 1)
				{
					if(this.soundStatus == enmSoundStatus.NegativeError
						|| this.soundStatus == enmSoundStatus.OnlyError
						|| this.soundStatus == enmSoundStatus.PostiveError
						|| this.soundStatus == enmSoundStatus.AllSound)
					{
						Beeep.WindowsBeep(Beeep.BeepType.OK);
					}
					SelfMsgBox msg = new SelfMsgBox(MultiLanguage["392"].ToString(),MultiLanguage["393"].ToString(),Buttons.YesNo,Icons.Question);
					if(DialogResult.Yes == msg.ShowDialog())
					{
						vokabel.Tray = 1;
					}
				}
				vokabel.Question = question;
				vokabel.Answer = answer;
				// SetRowValues writes the change at once unless TrainingModus is on.
				this.SetRowValues(vokabel);
				isOk = true;
			}
			catch(Exception ex)
			{
				this.ErrorHandler(ex);
			}
			return isOk;
		}//EditVokabel
		/// <remarks>
		/// Creat a new Vokabel in a Categorie
		/// </remarks>
		public bool NewVokabel(string question,string answer,string categorie, bool noCheck)
		{
			//Check the version
			if(this.progstatus == enmProgstatus.unknow)
				return false;
			bool isOk = false;
			try
			{
				DataRow[] row = new DataRow[0];
				// With the check on, an identical question and answer already in dtVokabels makes
				// the method return false without adding anything.
				if(noCheck == false)
					row = this.CheckVokabelOnDB(row,question,answer);
				if(row.Length == 0)
				{
					NORRELIXVokabel vokabel = new NORRELIXVokabel();
					vokabel.Question = question;
					vokabel.Answer = answer;
					vokabel.Categorie = categorie;
					vokabel.UserID = UserID;

					// SetRowValues adds the row, appends the vokabel to the list and inserts it
					// when its ID is not above zero.
					this.SetRowValues(vokabel);
					isOk = true;
				}
			}
			catch(Exception ex)
			{
				this.ErrorHandler(ex);
			}
			return isOk;
		}//NewVokabel
		private DataRow[] CheckVokabelOnDB(DataRow[] rows,string question,string answer)
		{
			try
			{
				// Searches the loaded dtVokabels, not the database, with an exact match; on a
				// filter error the rows passed in are returned unchanged.
				rows = this.dtVokabels.Select("VOK_ANSWER = '" + answer.Replace("'","''") + "' AND VOK_QUESTION = '" + question.Replace("'","''") + "' AND VOK_USR_OID = " + UserID);
			}
			catch(Exception exc)
			{
				this.ErrorHandler(exc);
			}
			return rows;
		}//CheckVokabelOnDB
		private DataRow[] CheckVokabelOnDB(DataRow[] rows,string question)
		{
			try
			{
				// Matches on the question alone, so any answer counts.
				rows = this.dtVokabels.Select("VOK_QUESTION = '" + question.Replace("'","''") + "' AND VOK_USR_OID = " + UserID);
			}
			catch(Exception exc)
			{
				this.ErrorHandler(exc);
			}
			return rows;
		}//CheckVokabelOnDB
		public bool VokabelExistOnDB(string question)
		{
			bool exist = false;
			DataRow[] rows = new DataRow[0];
			rows = this.CheckVokabelOnDB(rows,question);
			if(rows.Length > 0)
			{
				exist = true;
			}
			return exist;
		}//VokabelExistOnDB
		public bool VokabelExistOnDB(string question, string answer)
		{
			bool exist = false;
			DataRow[] rows = new DataRow[0];
			rows = this.CheckVokabelOnDB(rows,question,answer);
			if(rows.Length > 0)
			{
				exist = true;
			}
			return exist;
		}//VokabelExistOnDB
		public bool NewVokabel(string question,string answer,string categorie)
		{
			//Check the version
			if(this.progstatus == enmProgstatus.unknow)
				return false;
			return this.NewVokabel(question,answer,categorie,false);
		}//NewVokabel
		/// <remarks>
		/// Remove a Categorei with its Vokabels
		/// </remarks>
		public bool CategorieRemove(string categorie,int userOid)
		{
			//Check the version
			if(this.progstatus == enmProgstatus.unknow)
				return false;
			bool empty = false;
			try
			{
				// A vokabel not in the current list causes the whole category to be loaded into
				// the list (which raises the edit events) before it is removed from it.
				DataRow[] rows = this.dtVokabels.Select("VOK_CATEGORIE = '" + categorie.Replace("'","''") + "' AND VOK_USR_OID = " + UserID);
				foreach(DataRow row in rows)
				{
					NORRELIXVokabel vokabel = vokabels.GetByNORRELIXVokabelID((int)row["VOK_OID"]);
					if(vokabel == null)
					{
						ReadAllVokabelsFromCategorie(categorie);
						vokabel = vokabels.GetByNORRELIXVokabelID((int)row["VOK_OID"]);
					}
					vokabels.Remove(vokabel);
					row.Delete();
				}
				// One Update sends every deletion; then the private overload removes the
				// category's TBL_CATEGORIES row and its group links. The empty flag is never set,
				// so false is returned.
				this.da.Update(this.dtVokabels);
				CategorieRemove(categorie);

			}
			catch(Exception ex)
			{
				this.ErrorHandler(ex);
			}
			return empty;
		}//CategorieRemove
		/// <remarks>
		/// Remove one Vokabels from the List
		/// </remarks>
		public bool RemoveVokabel(string oid)
		{
			//Check the version
			if(this.progstatus == enmProgstatus.unknow)
				return false;
			bool isOk = false;
			try
			{
				// The row is deleted in the database even in TrainingModus; an unknown OID throws,
				// and false is returned.
				NORRELIXVokabel vokabel = vokabels.GetByNORRELIXVokabelID(Convert.ToInt32(oid));
				vokabel.Removed = true;
				DataRow[] rows = this.dtVokabels.Select("VOK_OID = " + oid);
				rows[0].Delete();
				this.da.Update(this.dtVokabels);
				vokabels.Remove(vokabel);
				isOk = true;
			}
			catch(Exception ex)
			{
				this.ErrorHandler(ex);
			}
			return isOk;
		}//RemoveVokabel
		/// <remarks>
		/// first check, if the Vokabels will be trained, retruns true if it will
		/// </remarks>
		private bool CheckWillTrained(NORRELIXVokabel vokabel)
		{
			//Check the version
			if(this.progstatus == enmProgstatus.unknow)
				return false;			
			bool willTrained = false;
			// Due intervals in whole days since the last edit: tray 1 always, 2 after 1 day, 3
			// after 3, 4 after 9, 5 after 21, 6 after 60, and tray 7 never. For example, tray 4
			// edited 8 days and 23 hours ago has Days = 8 and is not due.
			TimeSpan diff = DateTime.Now.Subtract(vokabel.LastEdit);
			switch(vokabel.Tray)
			{
				case 1: willTrained = true;
					break;
				case 2: if(diff.Days > 0)
							willTrained = true;
					break;
				case 3: if(diff.Days >= 3)
							willTrained = true;
					break;
				case 4: if(diff.Days >= 9)
							willTrained = true;
					break;
				case 5: if(diff.Days >= 21)
							willTrained = true;
					break;
				case 6: if(diff.Days >= 60)
							willTrained = true;
					break;
				case 7: 
					break;
			}
			return willTrained;
		}//CheckWillTrained
		/// <remarks>
		/// Clear the List with all Vokabels
		/// </remarks>
		public bool ClearVokabels()
		{
			//Check the version
			if(this.progstatus == enmProgstatus.unknow)
				return false;		
			// Empties the list, zeroes every count and sends a placeholder category text to the
			// UI.
			this.vokabels.RemoveAll();
			for(int i = 0; i <= 8; i++)
			{
				this.args.CountTrays[i] = 0;
			}
			this.args.Categorie = "Keine Kategorie / Unit geladen.";
			if(this.OnTraysInfo != null)
			{
				this.OnTraysInfo(this.args);
			}
			return true;
		}//ClearVokabels
		/// <remarks>
		/// Set the Version in the regiestraion
		/// </remarks>
		public bool SetVersion()
		{
			RCMain r = new RCMain();
			// Writes the values given through the Version and InstallPath setters or
			// OnInstallPath; fields never set pass empty strings.
			r.RegSetValues(this.version,this.installPath);
			return true;
		}
		#endregion .........................................

		#region EVENT_HANDLERS ..................................................................................
		/// <remarks>
		/// After a OleDB update Command the Identity will be read
		/// </remarks>
		private void OnRowUpdated(object sender,OleDbRowUpdatedEventArgs e)
		{
			// @@IDENTITY returns the last autoincrement value created on this same connection,
			// which is why the query runs on con. The connection is opened only if it was closed,
			// and closed again only in that case.
			if(e.StatementType == StatementType.Insert)
			{
				bool openIt = false;
				try
				{
					if(this.con.State != ConnectionState.Open)
					{
						this.con.Open();
						openIt = true;
					}
					OleDbCommand command = new OleDbCommand("SELECT @@IDENTITY",this.con);
					int oid = Convert.ToInt32(command.ExecuteScalar());
					e.Row["VOK_OID"] = oid;
				}
				catch(Exception ex)
				{
					this.ErrorHandler(ex);
				}
				finally
				{
					if(this.con.State != ConnectionState.Closed)
					{
						if(openIt)
						{
							this.con.Close();
						}
					}
				}
			}
		}//OnRowUpdated
		/// <remarks>
		/// After a OleDB update Command the Identity of the Statistic will be read
		/// </remarks>
		private void OnDaStat_RowUpdated(object sender,OleDbRowUpdatedEventArgs e)
		{
			// Same identity read as OnRowUpdated, but it fills STA_OID for new statistic rows.
			if(e.StatementType == StatementType.Insert)
			{
				bool openIt = false;
				try
				{
					if(this.con.State != ConnectionState.Open)
					{
						this.con.Open();
						openIt = true;
					}
					OleDbCommand command = new OleDbCommand("SELECT @@IDENTITY",this.con);
					int oid = Convert.ToInt32(command.ExecuteScalar());
					e.Row["STA_OID"] = oid;
				}
				catch(Exception ex)
				{
					this.ErrorHandler(ex);
				}
				finally
				{
					if(this.con.State != ConnectionState.Closed)
					{
						if(openIt)
						{
							this.con.Close();
						}
					}
				}
			}
		}//OnDaStat_RowUpdated
		private void OnDaysCount(int days)
		{
			this.runningDays = days;
		}//OnDaysCount
		private void On_da_RowUpdated(object sender,OleDbRowUpdatedEventArgs e)
		{
		}//On_da_RowUpdated
		private void rcMain_OnTraceHandler(EAException args)
		{
			this.ErrorHandler(args.Ex);
		}//rcMain_OnTraceHandler
		private void statistic_OnTraceHandler(EAException args)
		{
			this.ErrorHandler(args.Ex);
		}//statistic_OnTraceHandler
		private void pagePrint_OnTraceHandler(ExceptionArgs args)
		{
			this.ErrorHandler(args.Ex);
		}//pagePrint_OnTraceHandler
		private void DALSAVANApp_OnTraceHandler(EAException args)
		{
			this.ErrorHandler(args.Ex);
		}//DALSAVANApp_OnTraceHandler
		/// <remarks>
		/// Write the Exception
		/// </remarks>
		public void ErrorHandler(System.Exception ex)
		{
			// The lock keeps two threads, such as the finalizer and the UI, from writing the log
			// at the same time.
			lock(this)
			{
				this.exceptionHandler.Ex = ex;
				this.exceptionHandler.LogWrite();
				this.CheckCleanLog();
			}
		}//ErrorHandler
		/// <remarks>
		/// If Log File is too big, then Clean it
		/// </remarks>
		private void CheckCleanLog()
		{
			System.IO.FileInfo info = new System.IO.FileInfo(this.LogfilePath);
			// Files above 2,000,000 bytes are deleted and recreated empty. For example, a
			// 2,000,001-byte log is cleared after the next logged error.
			if(info.Exists && info.Length > 2000000)//About 2 MB can delete the File
			{
				info.Delete();
				info.Create().Close();
			}
		}//CheckCleanLog
		/// <remarks>
		/// Read the InstallPath of the version
		/// </remarks>
		private void OnInstallPath(string path)
		{
			this.installPath = path;
		}//OnInstallPath
		#region PRIVATE METHODS .................................................................................
		/// <remarks>
		/// Deletes the empty Statistic rows
		/// </remarks>
		private void CleanUsersStatistic()
		{
			// Drops the loaded rows and then deletes every statistic row with zero right and zero
			// wrong answers, for all users.
			if(this.dtStatistik.Rows.Count > 0)
				this.dtStatistik.Rows.Clear();
			string strSql;
			strSql = "DELETE FROM TBL_STATISTIC ";
			strSql = strSql +  "WHERE STA_GOOD_ANSWER = 0 ";
			strSql = strSql + "AND STA_BAD_ANSWER = 0 ";

			bool openIt = false;
			bool makeNULL = false;
			// When the connection is missing or closed, it is opened only for this delete and
			// closed or disposed again afterwards; every exception is ignored.
			if(this.con == null)
			{
				this.con = new OleDbConnection(this.dbase.ConString);
				makeNULL = true;
			}
			if(this.con.State != ConnectionState.Open)
			{
				this.con.Open();
				openIt = true;
			}
			try
			{
				OleDbCommand cmd = new OleDbCommand(strSql,this.con);
				cmd.ExecuteNonQuery();
				if(openIt == true)
				{
					this.con.Close();
				}
				if(makeNULL == true)
				{
					this.con.Dispose();
					this.con = null;
				}
			}
			catch(Exception)
			{
			}
		}//CleanUsersStatistic
		/// <remarks>
		/// read the User Statistic
		/// </remarks>
		private void ReadUsersStatistic(int UserOid)
		{
			if(this.dtStatistik.Rows.Count > 0)
				this.dtStatistik.Rows.Clear();
			string strSql = @"SELECT * FROM TBL_STATISTIC WHERE STA_USR_OID =" + UserOid.ToString() + @" ORDER BY STA_DATE DESC" ;
			daStat = new OleDbDataAdapter(strSql,this.con);
			cbStat = new OleDbCommandBuilder(daStat);
			daStat.Fill(this.dtStatistik);
			// Rows dated before eight days ago are summed into a single row dated one day earlier.
			// For example, on the 20th weekAgo is the 12th, and all rows before the 12th collapse
			// into one row dated the 11th.
			DateTime weekAgo = DateTime.Today.AddDays(-8);
			// The date is written as #M-D-YYYY# for the DataTable filter syntax.
			strSql = "STA_USR_OID = " + UserOid.ToString() + " AND STA_DATE < #" + weekAgo.Month + "-" + weekAgo.Day + "-" + weekAgo.Year + "#" ;
			DataRow[] rows = this.dtStatistik.Select(strSql);
			if(rows.Length > 0)
			{
				DataRow newRow = this.dtStatistik.NewRow();
				int sumGood = 0;
				int sumBad = 0;
				foreach(DataRow row in rows)
				{
					sumGood = sumGood + (int)row["STA_GOOD_ANSWER"];
					sumBad = sumBad + (int)row["STA_BAD_ANSWER"];
					row.Delete();
				}
				newRow["STA_DATE"] = weekAgo.AddDays(-1);
				newRow["STA_GOOD_ANSWER"] = sumGood;
				newRow["STA_BAD_ANSWER"] = sumBad;
				newRow["STA_USR_OID"] = UserOid;
				this.dtStatistik.Rows.Add(newRow);
				this.daStat.Update(this.dtStatistik);
			}
			bool newStatistik = false;
			if(this.dtStatistik.Rows.Count > 0)
			{
				// Row 0 is the newest row because of the DESC order. If it is dated today, the
				// counters continue from its totals.
				DataRow rowDate = this.dtStatistik.Rows[0];
				DateTime dateDS = Convert.ToDateTime(rowDate["STA_DATE"].ToString());
				if(dateDS.Day == DateTime.Now.Day 
					&& dateDS.Month == DateTime.Now.Month
					&& dateDS.Year == DateTime.Now.Year)
				{
					GoodAnswerCount = Convert.ToDouble(rowDate["STA_GOOD_ANSWER"]);
					BadAnswerCount = Convert.ToDouble(rowDate["STA_BAD_ANSWER"]);
				}
				else
				{
					// A row dated in the future is moved to now, and a new row is still added
					// below.
					if(dateDS >= DateTime.Now)
					{
						rowDate["STA_DATE"] = DateTime.Now;
						newStatistik = true;
					}
					else
					{
						newStatistik = true;
					}
				}
			}
			// A row for today is added with the current counters and inserted to get its STA_OID.
			// The reload then finds that row as the newest and returns, which ends the recursion.
			if(this.dtStatistik.Rows.Count == 0 || newStatistik == true)
			{
				DataRow newRow = this.dtStatistik.NewRow();
				newRow["STA_DATE"] = DateTime.Now;
				newRow["STA_USR_OID"] = UserOid;
				newRow["STA_GOOD_ANSWER"] = GoodAnswerCount;
				newRow["STA_BAD_ANSWER"] = BadAnswerCount;
				this.dtStatistik.Rows.Add(newRow);
				daStat.RowUpdated  += new OleDbRowUpdatedEventHandler(
					this.OnDaStat_RowUpdated);
				this.daStat.Update(this.dtStatistik);
				daStat.RowUpdated -= new OleDbRowUpdatedEventHandler(
					this.OnDaStat_RowUpdated);
				this.ReadUsersStatistic(UserOid);
			}

		}//ReadUsersStatistic
		/// <remarks>
		/// Writes the Counts of the Answers in the Statistic
		/// </remarks>
		private void WriteUserStatistik(int UserOid)
		{
			try
			{
				// rows[0] is taken as today's row, which holds because ReadUsersStatistic loads
				// the newest row first; the totals overwrite its counts.
				DataRow[] rows = this.dtStatistik.Select("STA_USR_OID = " + UserOid );
				if(rows.Length >= 1)
				{
					DataRow uRow = rows[0];
					uRow["STA_GOOD_ANSWER"] = GoodAnswerCount;
					uRow["STA_BAD_ANSWER"] = BadAnswerCount;
				}
				else
				{
					DataRow newRow = this.dtStatistik.NewRow();
					newRow["STA_DATE"] = DateTime.Now;
					newRow["STA_USR_OID"] = UserOid;
					newRow["STA_GOOD_ANSWER"] = GoodAnswerCount;
					newRow["STA_BAD_ANSWER"] = BadAnswerCount;
					this.dtStatistik.Rows.Add(newRow);
				}
				// Multiple-choice and training answers change the table only and are not written
				// to the database.
				if(this.IsMultiple == false && this.TrainingModus == false)
				{
					this.daStat.Update(this.dtStatistik);
				}
			}
			catch(Exception ex)
			{
				this.ErrorHandler(ex);
			}
		}//WriteUserStatistik
		/// <remarks>
		/// Read the Categories of the User from the Database
		/// </remarks>
		public string[] ReadUsersCategories(int UserOid)
		{
			string[] cat = null;
			//Check the version
			if(this.progstatus == enmProgstatus.unknow)
				return cat;			
			System.Collections.ArrayList grp = new ArrayList();
			// Groups are included only when ChangeToInputEdit is false, and the flag is reset to
			// false on every call.
			if(this.changeToInputEdit == false)
			{
				grp = this.GroupsOfUser() ;
			}
			this.changeToInputEdit = false;

			OleDbDataReader reader = null;
			try
			{
				string strSql = "SELECT DISTINCT VOK_CATEGORIE AS Cate FROM TBL_VOKABEL "
					+ " WHERE VOK_USR_OID = " + this.UserID.ToString()
					+" ORDER BY VOK_CATEGORIE" ;
				cmd = new OleDbCommand(strSql,this.con);
				reader = cmd.ExecuteReader();
				int i = 0;
				// The first reader pass only counts the categories to size the array, and the
				// second fills it.
				while (reader.Read())
				{
					i++;
				}
				reader.Close();
				// The layout is "Alle", then the groups with " {gp}", then the sorted categories.
				// For example, group G1 with categories A and B gives {"Alle", "G1 {gp}", "A",
				// "B"}.
				cat = new string[i + 1 + grp.Count];			
				reader = cmd.ExecuteReader();
				i = 1 + grp.Count;
				cat[0] = "Alle";
				while (reader.Read())
				{
					cat[i] = reader["Cate"].ToString();
					i++;
				}
				reader.Close();
			}
			catch(Exception ex)
			{
				this.ErrorHandler(ex);
			}
			finally
			{
				if(reader != null && reader.IsClosed == false)
					reader.Close();
			}
			// On a failed query, cat can be null or partly filled; the null test stops the group
			// loop in that case.
			for(int i = 0; cat != null && i < grp.Count; i++)
			{
				cat[i + 1] = grp[i].ToString() + " {gp}";
			}
			return cat;
		}//ReadUsersCategories
		#endregion .........................................
		#endregion .........................................
	}//DALSAVANApp
}//namespace DALSAVAN
