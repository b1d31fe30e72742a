/*
 * Produces a user's answer statistics as three localized texts: overall, the last seven days, and
 * since the day this object was created. It either sums TBL_STATISTIC rows with SQL on the
 * caller's connection or filters an in-memory DataTable. Both paths sum good and bad answers, ask
 * NORRELIXPitchNote for a grade, and fill multilanguage entry "356" by replacing {0}, {1} and {2}.
 * WriteStatistic adds one row per call, stamped with the current time. Errors are caught and
 * passed to OnTraceHandler with one shared EAException, so the returned texts may hold zeros after
 * a failure.
 */
using System;
using DALSAVAN.Vokabel;
using DALSAVAN.EventsArgs;
using DALSAVAN.Data;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using NORRELIXTools;

namespace DALSAVAN.Appcode
{
    /// <summary>
    /// Summary description for NORRELIXStatistic.
    /// </summary>
    public class NORRELIXStatistic
    {
        #region Events
        public delegate void TraceHandler(EAException eae);
        public event TraceHandler OnTraceHandler;
        #endregion

        #region Member variables
        /// <summary>
        /// Reused for every reported error; each failure overwrites Ex.
        /// </summary>
        private EAException eae = new EAException();
        private Database dbase;
        private OleDbConnection con;
        private Hashtable multilanguage;
        /// <summary>
        /// Fixed at construction; the Now figures count every row from the start of that day,
        /// because only month, day and year go into the filter.
        /// </summary>
        private DateTime startTime = DateTime.Now;
        #endregion

        private DALSAVANApp app;

        public NORRELIXStatistic(ref OleDbConnection Connection, string myAppPath, ref Hashtable _MultiLanguage)
        {
            multilanguage = _MultiLanguage;
            dbase = new Database(myAppPath);
            // The connection belongs to the caller; this class opens it in Statistic when needed
            // but never closes it.
            con = Connection;
        }

        public bool WriteStatistic(int UserOID, double GoodAnswerCount,
                double BadAnswerCount)
        {
            bool success = false;
            try 
            {
                // Positional ? placeholders are bound in the order the parameters are added, so
                // the Add calls must follow the column list.
                string sql = "INSERT INTO TBL_STATISTIC " +
                    "(STA_DATE, STA_GOOD_ANSWER, STA_BAD_ANSWER, STA_USR_OID) " +
                    "VALUES (?, ?, ?, ?)";
                OleDbCommand com = new OleDbCommand(sql, this.con);
                com.Parameters.Add("@STA_DATE", OleDbType.Date).Value = DateTime.Now;
                com.Parameters.Add("@STA_GOOD_ANSWER", OleDbType.Double).Value = GoodAnswerCount;
                com.Parameters.Add("@STA_BAD_ANSWER", OleDbType.Double).Value = BadAnswerCount;
                com.Parameters.Add("@STA_USR_OID", OleDbType.Integer).Value = UserOID;
                // Needs an already open connection; this method does not open one.
                com.ExecuteNonQuery();
                success = true;
            }
            catch(Exception ex)
            {
                eae.Ex = ex;
                if (OnTraceHandler != null) OnTraceHandler(eae);
            }
            return success;

        }

        public EAStatistic Statistic(int UserOID)
        {
            EAStatistic eas = new EAStatistic();
            try 
            {
                // geöffnet?
                if (con.State != ConnectionState.Open)
                    con.Open();

                // Gesamtstatistik
                string sql = "SELECT sum(STA_GOOD_ANSWER) AS GOOD, " + 
                    "sum(STA_BAD_ANSWER) AS BAD FROM " + 
                    "TBL_STATISTIC WHERE STA_USR_OID = " + UserOID.ToString();

                // For a user without rows, SUM returns null and the reader skips it, so the text
                // shows 0 and 0 with the no-answers grade from entry "355".
                eas.Overall = this.StatistikText(sql);

                // Die letzten 7 Tage
                sql = "SELECT sum(STA_GOOD_ANSWER) AS GOOD, " + 
                    "sum(STA_BAD_ANSWER) AS BAD FROM " + 
                    "TBL_STATISTIC WHERE STA_USR_OID = " + UserOID.ToString() +
                    " AND STA_DATE > #" + DateTime.Today.AddDays(-7).Month.ToString() +
                    "-" + DateTime.Today.AddDays(-7).Day.ToString() +
                    "-" + DateTime.Today.AddDays(-7).Year.ToString() + "#";

                // The literal has the form #m-d-yyyy# and means midnight seven days back; with ">"
                // any row stamped later that day still counts.
                eas.LastDays = this.StatistikText(sql);

                // Jetzt
                sql = "SELECT sum(STA_GOOD_ANSWER) AS GOOD, " + 
                    "sum(STA_BAD_ANSWER) AS BAD FROM " + 
                    "TBL_STATISTIC WHERE STA_USR_OID = " + UserOID.ToString() +
                    " AND STA_DATE >= #" + this.startTime.Month.ToString() +
                    "-" + this.startTime.Day.ToString() +
                    "-" + this.startTime.Year.ToString() + "#";


                // Uses ">=" against midnight of startTime's day, so earlier sessions from that
                // same day are included.
                eas.Now = this.StatistikText(sql);
            }
            catch(Exception ex)
            {
                this.eae.Ex = ex;
                if (this.OnTraceHandler != null) this.OnTraceHandler(eae);
            }

            return eas;
        }

        public EAStatistic Statistic(int UserOID, DataTable dtStatistik)
        {
            EAStatistic eas = new EAStatistic();
            try 
            {
                // Gesamtstatistik
                string sql = "STA_USR_OID = " + UserOID.ToString();

                // Applies the same three ranges as the SQL overload, but as filter expressions
                // evaluated in memory on the given table.
                eas.Overall = this.StatistikText(dtStatistik.Select(sql));

                // Die letzten 7 Tage
                sql = "STA_USR_OID = " + UserOID.ToString() +
                    " AND STA_DATE > #" + DateTime.Today.AddDays(-7).Month.ToString() +
                    "-" + DateTime.Today.AddDays(-7).Day.ToString() +
                    "-" + DateTime.Today.AddDays(-7).Year.ToString() + "#";

                eas.LastDays = this.StatistikText(dtStatistik.Select(sql));

                // Jetzt
                sql = "STA_USR_OID = " + UserOID.ToString() +
                    " AND STA_DATE >= #" + this.startTime.Month.ToString() +
                    "-" + this.startTime.Day.ToString() +
                    "-" + this.startTime.Year.ToString() + "#";


                eas.Now = this.StatistikText(dtStatistik.Select(sql));
            }
            catch(Exception ex)
            {
                this.eae.Ex = ex;
                if (this.OnTraceHandler != null) this.OnTraceHandler(eae);
            }

            return eas;
        }

        private string StatistikText(DataRow[] rows)
        {
            // The final String
            string statistic = string.Empty;

            // Return variable
            double good = 0;
            double bad = 0;
            string pitchNote = string.Empty;

            foreach (DataRow dr in rows)
            {
                good += Convert.ToDouble(dr["STA_GOOD_ANSWER"]);
                bad += Convert.ToDouble(dr["STA_BAD_ANSWER"]);
            }

            NORRELIXPitchNote pn = new NORRELIXPitchNote(ref this.multilanguage);
            pitchNote = pn.PitchNote(good, bad);

            statistic = this.multilanguage["356"].ToString().Replace("{0}", good.ToString()).Replace("{1}", bad.ToString()).Replace("{2}", pitchNote);

            return statistic;
        }

        private string StatistikText(string sql)
        {
            // The OleDbDataReader object
            OleDbDataReader dr = null;

            // The final String
            string statistic = string.Empty;

            // Return variable
            double good = 0;
            double bad = 0;
            string pitchNote = string.Empty;

            try 
            {

                OleDbCommand com = new OleDbCommand(sql, this.con);

                dr = com.ExecuteReader();
                // The aggregate query yields one row; a null sum leaves the value at 0.
                while(dr.Read())
                {
                    if (dr["GOOD"] != DBNull.Value)
                        good = Convert.ToDouble(dr["GOOD"]);
                    if (dr["BAD"] != DBNull.Value)
                        bad = Convert.ToDouble(dr["BAD"]);
                }

                // get the PitchNote
                NORRELIXPitchNote pn = new NORRELIXPitchNote(ref this.multilanguage);
                // If an exception occurs before this line, pitchNote stays empty and {2} is
                // replaced by nothing.
                pitchNote = pn.PitchNote(good, bad);

                dr.Close();

            }
            catch(Exception ex)
            {
                this.eae.Ex = ex;
                if (this.OnTraceHandler != null) this.OnTraceHandler(eae);
            }

            finally
            {
                if (dr != null && !dr.IsClosed) dr.Close();
            }

            // Built even after an error, so callers always get a text and learn of failures only
            // through OnTraceHandler.
            statistic = this.multilanguage["356"].ToString().Replace("{0}", good.ToString()).Replace("{1}", bad.ToString()).Replace("{2}", pitchNote);

            return statistic;
        }
    }
}
