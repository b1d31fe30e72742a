/*
 * Moves users and vocables from an older database file into the application's current database.
 * The caller sets Path to the old file and calls Start, which opens that file, copies its vocable,
 * statistic and user tables into the ds data set, and raises OnDataTransfer with the users it
 * read. DataTransferNow(users) then opens the current database and loads its tables through
 * adapters that have command builders. It writes back users, vocables and per-date statistics.
 * DataTransferNow reads ds, so Start must have succeeded first; each caught failure goes to
 * OnTraceHandler through the shared args object, and the method returns false.
 */
using System;
using System.Windows.Forms;
using LorsaLio;
using NORRELIXTools;
using System.Data;
using System.Data.OleDb;
using DALSAVAN.User;
using DALSAVAN.EventsArgs;
using DALSAVAN.Vokabel;
using DALSAVAN.Data;

namespace DALSAVAN.Appcode
{
    /// <summary>
    /// Summary description for NORRELIXDataTransfer.
    /// </summary>
    public class NORRELIXDataTransfer
    {
        #region Events
        /// <summary>
        /// Raised by ReadUserData with the users found in the old database, and only when at least
        /// one user was read.
        /// </summary>
        public delegate void DataTransferEventHandler(EADataTransfer args);
        public event DataTransferEventHandler OnDataTransfer;
        /// <summary>
        /// Receives each caught exception; the same EAException instance is passed every time.
        /// </summary>
        public delegate void TraceHandler(EAException args);
        public event TraceHandler OnTraceHandler;
        #endregion

        #region Properties
        public bool IsInitialized
        {
            set
            {
                this.initialized = value;
            }
            get
            {
                return this.initialized;
            }
        }
        public string Path
        {
            set
            {
                this.path = value;
            }
            get
            {
                return this.path;
            }
        }
        #endregion

        #region Member variables
        /// <summary>
        /// Reused for every error report, so Ex holds only the latest exception, and a listener
        /// that keeps the object sees it change.
        /// </summary>
        private EAException args = new EAException();

        /// <summary>
        /// DataBase as a helper class for database infos
        /// </summary>
        private Database dbase;
        /// <summary>
        /// Connection to database
        /// </summary>
        private OleDbConnection con;

        /// <summary>
        /// Set by Start from the result of Initialized; stays false when Path is empty.
        /// </summary>
        private bool initialized = false;
        private string path = string.Empty;

        /// <summary>
        /// Each builder derives INSERT, UPDATE and DELETE commands from its adapter's SELECT *
        /// query, which is what lets the Update calls in DataTransferNow write new rows.
        /// </summary>
        private OleDbCommandBuilder cbUser;
        private OleDbCommandBuilder cbVokabeln;
        private OleDbCommandBuilder cbStatistic;

        /// <summary>
        /// Reused for each table read from the old database in CreateDataSet.
        /// </summary>
        private OleDbDataAdapter da;
        /// <summary>
        /// Set by CreateDataSetNew; daUser also carries the RowUpdated handler that writes back new
        /// user keys.
        /// </summary>
        private OleDbDataAdapter daUser;
        private OleDbDataAdapter daVokabeln;
        private OleDbDataAdapter daStatistic;
        /// <summary>
        /// Old data with the tables TBL_VOKABEL, TBL_STATISTIC and TBL_USER; filled by Initialized
        /// and read by ReadUserData and DataTransferNow.
        /// </summary>
        private DataSet ds;

        #endregion

        /// <summary>
        /// Ctor
        /// </summary>
        public NORRELIXDataTransfer(string myAppPath)
        {
            // Holds the connection string for the current database under the application path; the
            // old file's string is built later from Path.
            dbase = new Database(myAppPath);
        }

        /// <summary>
        /// Start moving the data into
        /// the new database format
        /// </summary>
        /// <returns>success</returns>
        public bool Start()
        {
            bool success = false;

            try
            {
                // With no Path set, Start returns false without opening anything or raising an
                // event.
                if (this.Path != string.Empty)
                {
                    // Initialized opens the old file, fills ds and calls ReadUserData, so
                    // OnDataTransfer can fire before Start returns.
                    this.IsInitialized = this.Initialized();

                    success = this.IsInitialized;
                }
            }
            catch (Exception err)
            {
                args.Ex = err;
                if (OnTraceHandler != null) OnTraceHandler(args);
            }

            return success;
        }

        /// <summary>
        /// Reads the userdata from the old database
        /// </summary>
        /// <returns>success</returns>
        public bool ReadUserData()
        {
            bool success = false;
            try
            {
                // Name, Passwort and BenutzerOID come from the old tBenutzer table; a BenutzerOID
                // that is not an int makes the cast throw, which ends the loop and is reported
                // through OnTraceHandler.
                NORRELIXUsers users = new NORRELIXUsers();
                NORRELIXUser user;
                // user data
                foreach (DataRow dr in this.ds.Tables["TBL_USER"].Rows)
                {
                    user = new NORRELIXUser();
                    user.UserName = dr["Name"].ToString();
                    user.Password = dr["Passwort"].ToString();
                    user.ID = (int)dr["BenutzerOID"];
                    users.Add(user);
                }

                // With zero users no event is raised, but the method still returns true.
                if (users.Count > 0 && OnDataTransfer != null)
                {
                    // A local event argument for the users, distinct from the shared EAException
                    // field used in the catch below.
                    EADataTransfer args = new EADataTransfer();
                    args.Users = users;
                    this.OnDataTransfer(args);
                }
                success = true;
            }
            catch (Exception err)
            {
                args.Ex = err;
                if (OnTraceHandler != null) OnTraceHandler(args);
            }
            return success;
        }

        /// <summary>
        /// Transfer the old data into the modified
        /// database
        /// </summary>
        /// <param name="users">NORRELIXUsers object</param>
        /// <returns>success</returns>
        public bool DataTransferNow(NORRELIXUsers users)
        {
            bool conOpened = false;
            bool transferred = false;
            DataSet dsNew = null;
            try
            {
                // Opens the current-format database; conOpened only records that this call
                // opened the connection, so finally closes it only then.
                this.con = new OleDbConnection(this.dbase.ConString);
                if (this.con.State != ConnectionState.Open)
                {
                    this.con.Open();
                    conOpened = true;
                }

                // Get the new modified data structure
                dsNew = this.CreateDataSetNew();

                int user_oid;
                // Go through all user
                foreach (NORRELIXUser user in users)
                {
                    // Starts as the old key and is replaced below by the key of a matching or
                    // newly inserted user in the current database, so vocables and statistics are
                    // linked to that key.
                    user_oid = user.ID;

                    // is user already existing
                    DataRow[] findRow = dsNew.Tables["TBL_USER"].Select("USR_NAME = '" + EscapeFilterValue(user.UserName) +
                        "' AND USR_PASSWORD = '" + EscapeFilterValue(user.Password) + "'");
                    // A user counts as existing only when both name and password match; with
                    // several matches the first row's key is used.
                    if (findRow.Length > 0)
                    {
                        DataRow drUser = findRow[0];
                        user_oid = (int)drUser["USR_OID"];
                    }
                    else
                    {
                        // Hooks OnRowUpdated before the insert so the identity value assigned by
                        // the database is written into the new row's USR_OID, which the cast below
                        // reads.
                        this.daUser.RowUpdated += new OleDbRowUpdatedEventHandler(this.OnRowUpdated);
                        // create the new user
                        DataRow row = dsNew.Tables["TBL_USER"].NewRow();
                        row["USR_NAME"] = user.UserName;
                        row["USR_PASSWORD"] = user.Password;
                        dsNew.Tables["TBL_USER"].Rows.Add(row);

                        // Only the row just added is pending, so this sends a single INSERT
                        // through the builder-generated command.
                        this.daUser.Update(dsNew.Tables["TBL_USER"]);
                        this.daUser.RowUpdated += new OleDbRowUpdatedEventHandler(this.OnRowUpdated);

                        user_oid = (int)row["USR_OID"];
                    }


                    // get all vocables from the current user
                    findRow = ds.Tables["TBL_VOKABEL"].Select("BenutzerVokabelOID = " + user.ID.ToString());
                    // Vocables are picked by the old user key (BenutzerVokabelOID), not the new
                    // one.
                    foreach (DataRow drVok in findRow)
                    {
                        // Text markers are cleaned: "|34|" is removed here and "|39|" becomes an
                        // apostrophe below, so "don|39|t" is stored as "don't".
                        string question = drVok["Frage"].ToString().Replace("|34|", string.Empty);
                        string answer = drVok["Antwort"].ToString().Replace("|34|", string.Empty);
                        // A null bearbeitet value makes this cast throw and ends the whole
                        // transfer through the outer catch.
                        DateTime lastEdit = (DateTime)drVok["bearbeitet"];

                        DataRow row = dsNew.Tables["TBL_VOKABEL"].NewRow();
                        row["VOK_CATEGORIE"] = drVok["Kategorie"];
                        row["VOK_QUESTION"] = question.Replace("|39|", "'");
                        row["VOK_ANSWER"] = answer.Replace("|39|", "'");
                        row["VOK_USR_OID"] = user_oid;
                        // Reading bad or god throws when ds came from the fallback query in
                        // CreateDataSet, which lacks those columns; the counts then default to 0.
                        try
                        { 
                            row["VOK_BAD_ANSWER"] = drVok["bad"];
                        }
                        catch
                        {
                            row["VOK_BAD_ANSWER"] = 0; 
                        }

                        try
                        { 
                            row["VOK_GOOD_ANSWER"] = drVok["god"];
                        }
                        catch
                        {
                            row["VOK_GOOD_ANSWER"] = 0; 
                        }

                        row["VOK_LAST_EDIT"] = lastEdit;
                        row["VOK_TRAY"] = drVok["Fach"];

                        dsNew.Tables["TBL_VOKABEL"].Rows.Add(row);

                        // Statistics are grouped per edit timestamp and user: the first vocable
                        // with a given bearbeitet value creates a row, and later ones with the
                        // same value add to it, so vocables with god 3 and 2 give STA_GOOD_ANSWER
                        // 5.
                        DataRow[] statRows = dsNew.Tables["TBL_STATISTIC"].Select("STA_DATE = '" + lastEdit + 
                            "' AND STA_USR_OID = " + user_oid);
                        if (statRows.Length == 0)
                        {
                            // create the new statistic row
                            DataRow srow = dsNew.Tables["TBL_STATISTIC"].NewRow();
                            // A new row takes both counts from the vocable itself, or 0 when the
                            // column is missing.
                            srow["STA_DATE"] = lastEdit;
                            try
                            { 
                                srow["STA_GOOD_ANSWER"] = drVok["god"];
                            }
                            catch
                            {
                                srow["STA_GOOD_ANSWER"] = 0; 
                            }

                            try
                            { 
                                srow["STA_BAD_ANSWER"] = drVok["bad"];
                            }
                            catch
                            {
                                srow["STA_BAD_ANSWER"] = 0; 
                            }

                            srow["STA_USR_OID"] = user_oid;

                            dsNew.Tables["TBL_STATISTIC"].Rows.Add(srow);
                        }
                        else
                        {
                            DataRow srow = statRows[0];
                            try
                            {
                                // Adding fails when the vocable's god column is missing or null;
                                // the catch then keeps the stored total.
                                srow["STA_GOOD_ANSWER"] = Convert.ToDouble(srow["STA_GOOD_ANSWER"]) + Convert.ToDouble(drVok["god"]);
                            }
                            catch
                            {
                                srow["STA_GOOD_ANSWER"] = Convert.ToDouble(srow["STA_GOOD_ANSWER"]) + 0;
                            }
                            try
                            {
                                srow["STA_BAD_ANSWER"] = Convert.ToDouble(srow["STA_BAD_ANSWER"]) + Convert.ToDouble(drVok["bad"]);
                            }
                            catch
                            {
                                srow["STA_BAD_ANSWER"] = Convert.ToDouble(srow["STA_BAD_ANSWER"]) + 0;
                            }
                        }
                    }

                    // now synchronize the data
                    this.daVokabeln.Update(dsNew.Tables["TBL_VOKABEL"]);
                    // Both tables are written after each user, so later Update calls send only
                    // rows added since then, because Update accepts the rows it has saved.
                    this.daStatistic.Update(dsNew.Tables["TBL_STATISTIC"]);
                }
                // Reached only when every user was written; an exception part-way leaves the rows
                // of earlier users already saved.
                transferred = true;
            }
            catch (Exception err)
            {
                this.args.Ex = err;
                if (this.OnTraceHandler != null) this.OnTraceHandler(args);
            }
            finally
            {
                // Closes only a connection this call opened.
                if (conOpened)
                    this.con.Close();
            }

            // False when any step failed; the failure is reported through OnTraceHandler.
            return transferred;
        }

        /// <summary>
        /// Escapes quotes for use inside a DataTable filter expression
        /// </summary>
        /// <param name="value">value</param>
        /// <returns>escaped value</returns>
        private static string EscapeFilterValue(string value)
        {
            // Null passes through unchanged. Doubling quotes keeps a value from ending the filter
            // literal: a password a'b becomes a''b inside the Select filter.
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Initialized the Datatransfer class and
        /// reads the importent data from the old
        /// database
        /// </summary>
        /// <returns>success</returns>
        private bool Initialized()
        {
            bool success = false;
            try
            {
                // Builds the connection from Path and replaces con; DataTransferNow later replaces
                // it again with its own connection.
                this.con = new OleDbConnection(this.dbase.GetConstring(this.Path));
                if (this.con.State != ConnectionState.Open)
                {
                    this.con.Open();
                }
                // ReadUserData only reads ds and reports its own errors, so the result here
                // reflects opening the file and filling ds.
                this.ds = CreateDataSet();
                this.ReadUserData();
                success = true;
            }
            catch(Exception err)
            {
                args.Ex = err;
                if (OnTraceHandler != null) OnTraceHandler(args);
            }
            finally
            {
                // Closes the connection even when filling failed, so the old file is not left
                // open.
                if (this.con.State != ConnectionState.Closed)
                    this.con.Close();
            }
            return success;
        }

        /// <summary>
        /// Create the dataset for the old data
        /// </summary>
        /// <returns>dataset</returns>
        private DataSet CreateDataSet()
        {
            // The TBL_* table names match the new schema, so DataTransferNow uses the same names
            // for both data sets.
            DataSet ds = new DataSet("OldVersion");

            // Vokabeln mit den statistischen Daten
            string sql = "SELECT tVokabel.Kategorie, tVokabel.Frage, tVokabel.Antwort, ";
            // Joins each tVokabel row to its tLernkasten row on both the user key and the vocable
            // key, adding the last edit time (bearbeitet) and the tray (Fach).
            sql += "tVokabel.BenutzerVokabelOID, tVokabel.bad, tVokabel.god, tLernkasten.bearbeitet, ";
            sql += "tLernkasten.Fach ";
            sql += "FROM tVokabel INNER JOIN tLernkasten ON (tLernkasten.BenutzerLernkastenOID ";
            sql += "= tVokabel.BenutzerVokabelOID) AND (tVokabel.VokabelOID = ";
            sql += "tLernkasten.VokabelLernkastenOID);";


            // Vokabel mit Statistik
            DataTable vokabel = new DataTable("TBL_VOKABEL");
            this.da = new OleDbDataAdapter(sql, this.con);
            try
            {
                // Fails when the old file has no bad or god columns; the catch then repeats the
                // query without them, and DataTransferNow defaults both counts to 0.
                this.da.Fill(vokabel);
            }
            catch
            {
                // Vokabel ohne Statistik
                sql = "SELECT tVokabel.Kategorie, tVokabel.Frage, tVokabel.Antwort, ";
                sql += "tVokabel.BenutzerVokabelOID, tLernkasten.bearbeitet, ";
                sql += "tLernkasten.Fach ";
                sql += "FROM tVokabel INNER JOIN tLernkasten ON (tLernkasten.BenutzerLernkastenOID ";
                sql += "= tVokabel.BenutzerVokabelOID) AND (tVokabel.VokabelOID = ";
                sql += "tLernkasten.VokabelLernkastenOID);";
                vokabel = new DataTable("TBL_VOKABEL");
                this.da = new OleDbDataAdapter(sql, this.con);
                // If this fallback also fails, the exception leaves CreateDataSet and Initialized
                // reports it.
                this.da.Fill(vokabel);
            }

            ds.Tables.Add(vokabel);


            // Statistik
            sql = "SELECT tStatistik.Datum, tStatistik.AnzahlRichtig, ";
            sql += "tStatistik.AnzahlFalsch, tStatistik.BenutzerStatistikOID ";
            sql += "FROM tStatistik;";

            DataTable statistik = new DataTable("TBL_STATISTIC");
            this.da = new OleDbDataAdapter(sql, this.con);
            this.da.Fill(statistik);
            ds.Tables.Add(statistik);


            // user
            DataTable user = new DataTable("TBL_USER");
            // All user columns are read; ReadUserData uses Name, Passwort and BenutzerOID.
            sql = "SELECT * FROM tBenutzer";

            this.da = new OleDbDataAdapter(sql, this.con);
            this.da.Fill(user);
            ds.Tables.Add(user);

            return ds;
        }

        /// <summary>
        /// Loads the current database's vocable, statistic and user tables through adapters kept in
        /// fields, each with a command builder, so DataTransferNow can add rows to these tables and
        /// save them with Update.
        /// </summary>
        private DataSet CreateDataSetNew()
        {
            DataSet ds = new DataSet("NewVersion");

            string sql = "SELECT * FROM TBL_VOKABEL";
            DataTable tblVokabel = new DataTable("TBL_VOKABEL");
            this.daVokabeln = new OleDbDataAdapter(sql, this.con);
            this.cbVokabeln = new OleDbCommandBuilder(this.daVokabeln);
            this.daVokabeln.Fill(tblVokabel);
            ds.Tables.Add(tblVokabel);


            sql = "SELECT * FROM TBL_STATISTIC";
            DataTable tblStatistic = new DataTable("TBL_STATISTIC");
            this.daStatistic = new OleDbDataAdapter(sql, this.con);
            this.cbStatistic = new OleDbCommandBuilder(this.daStatistic);
            this.daStatistic.Fill(tblStatistic);
            ds.Tables.Add(tblStatistic);

            // user
            DataTable user = new DataTable("TBL_USER");
            sql = "SELECT * FROM TBL_USER";

            this.daUser = new OleDbDataAdapter(sql, this.con);
            this.cbUser = new OleDbCommandBuilder(this.daUser);
            this.daUser.Fill(user);
            ds.Tables.Add(user);


            return ds;
        }

        private void OnRowUpdated(object sender, OleDbRowUpdatedEventArgs e)
        {
            if (e.StatementType == StatementType.Insert)
            {
                bool wasConOpened = false;

                try
                {
                    // In DataTransferNow the connection is already open, so this handler normally
                    // leaves it open.
                    if (this.con.State != ConnectionState.Open)
                    {
                        this.con.Open();
                        wasConOpened = true;
                    }

                    // Retrieve the auto incremented ID by accessing the value
                    // of ExecuteScalar
                    OleDbCommand idCMD = new OleDbCommand("SELECT @@IDENTITY", this.con);

                    // Retrieve the ID
                    int id = Convert.ToInt32(idCMD.ExecuteScalar());

                    // Changes the in-memory row only; the database already holds this key.
                    e.Row["USR_OID"] = id;
                }
                catch (Exception err)
                {
                    args.Ex = err;
                    if (OnTraceHandler != null) OnTraceHandler(args);
                }
                finally
                {
                    // Close the connection if this method opened the connection
                    if (this.con.State != ConnectionState.Closed)
                    {
                        // Closes only when this handler opened the connection.
                        if (wasConOpened == true)
                        {
                            this.con.Close();
                        }
                    }
                }
            }
        }
    }
}
