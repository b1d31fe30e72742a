using System;
using System.Windows.Forms;
using System.Threading;
using DALSAVAN;
using IXRETIA.AppClasses;
using NORRELIXTools;
using IXRETIA.CAppMessaging;
using System.Security.Principal;
using System.Security.Cryptography;

namespace IXRETIA {
  /// <summary>
  /// Summary description for frmMainVT.
  /// </summary>
  public partial class frmMainVT : System.Windows.Forms.Form {
    private void setToolTips()
    {
        try
        {
            // Every tooltip text comes from app.MultiLanguage by key; a failing lookup stops the
            // remaining assignments and goes to both error handlers.
            toolTippVT.SetToolTip(btnChancelTrained1, app.MultiLanguage["190"].ToString());
            toolTippVT.SetToolTip(btnChancelTrained2, app.MultiLanguage["191"].ToString());
            toolTippVT.SetToolTip(btnDelCategorie, app.MultiLanguage["192"].ToString());
            toolTippVT.SetToolTip(btnEditVokabelChancel, app.MultiLanguage["193"].ToString());
            toolTippVT.SetToolTip(btnEditVokabelDelete, app.MultiLanguage["194"].ToString());
            toolTippVT.SetToolTip(btnEditVokabelInsert, app.MultiLanguage["195"].ToString());
            toolTippVT.SetToolTip(btnInputVokabeln, app.MultiLanguage["196"].ToString());
            toolTippVT.SetToolTip(btnLoadCategorie, app.MultiLanguage["197"].ToString());
            toolTippVT.SetToolTip(btnNewCategorie, app.MultiLanguage["198"].ToString());
            toolTippVT.SetToolTip(btnVokabelnMultiple, app.MultiLanguage["199"].ToString());
            toolTippVT.SetToolTip(btnVokabelnUeben, app.MultiLanguage["200"].ToString());
            toolTippVT.SetToolTip(livCategories, app.MultiLanguage["201"].ToString());
            toolTippVT.SetToolTip(livVokabels, app.MultiLanguage["202"].ToString());
            toolTippVT.SetToolTip(txtShowQuestion, app.MultiLanguage["203"].ToString());
            toolTippVT.SetToolTip(txtInputAnswer, app.MultiLanguage["204"].ToString());
            toolTippVT.SetToolTip(QuestionExtraInfo, app.MultiLanguage["205"].ToString());
            toolTippVT.SetToolTip(TurnedQuestionAnswer, app.MultiLanguage["206"].ToString());
            // Both turned-question controls share key 206.
            toolTippVT.SetToolTip(TurnedQuestionAnswer_Multi, app.MultiLanguage["206"].ToString());
            toolTippVT.SetToolTip(lblQeustionMulti, app.MultiLanguage["207"].ToString());
            toolTippVT.SetToolTip(TrayInfo1, app.MultiLanguage["208"].ToString());
            toolTippVT.SetToolTip(TrayInfo2, app.MultiLanguage["209"].ToString());
            toolTippVT.SetToolTip(TrayInfo3, app.MultiLanguage["210"].ToString());
            toolTippVT.SetToolTip(TrayInfo4, app.MultiLanguage["211"].ToString());
            toolTippVT.SetToolTip(TrayInfo5, app.MultiLanguage["212"].ToString());
            toolTippVT.SetToolTip(TrayInfo6, app.MultiLanguage["213"].ToString());
            toolTippVT.SetToolTip(TrayInfo7, app.MultiLanguage["214"].ToString());
            toolTippVT.SetToolTip(lblCategorieInfo, app.MultiLanguage["215"].ToString());
            toolTippVT.SetToolTip(lblCountLoadedVokabel, app.MultiLanguage["216"].ToString());
            toolTippVT.SetToolTip(lblCountMustTrained, app.MultiLanguage["217"].ToString());
            toolTippVT.SetToolTip(txtStatistik1, app.MultiLanguage["218"].ToString());
            toolTippVT.SetToolTip(txtStatistik2, app.MultiLanguage["219"].ToString());
            toolTippVT.SetToolTip(txtStatistik3, app.MultiLanguage["220"].ToString());
            toolTippVT.SetToolTip(txtEditAnswer, app.MultiLanguage["221"].ToString());
            toolTippVT.SetToolTip(txtEditCategorie, app.MultiLanguage["222"].ToString());
            toolTippVT.SetToolTip(txtEditQuestion, app.MultiLanguage["223"].ToString());
            toolTippVT.SetToolTip(btnTraining, app.MultiLanguage["406"].ToString());
            toolTippVT.SetToolTip(btnUser, app.MultiLanguage["407"].ToString());
            toolTippVT.SetToolTip(btnGroup, app.MultiLanguage["421"].ToString());
        }
        catch (Exception ce)
        {
            ErroHandler(ce);
            app.ErrorHandler(ce);
        } // end try-catch
    }

    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main() 
    {

      // The splash wait ends when either the splash thread finishes or thirty seconds pass from
      // this moment, whichever comes first.
      DateTime d1 = DateTime.Now;
      d1 = d1.AddSeconds(30);
      // SplashTime holds the deadline as absolute ticks rather than a duration, so its Ticks are
      // compared directly with DateTime.Now.Ticks below.
      TimeSpan SplashTime = new TimeSpan(d1.Ticks);

      
      CShowSplash objShowSplash = new CShowSplash();
      Thread thSplash = new Thread(new ThreadStart(objShowSplash.Show));
      // As a background thread, the splash never keeps the process alive after Main returns.
      thSplash.IsBackground = true;
      thSplash.Start();

      // The main form is built while the splash is still showing, so its construction overlaps the
      // wait.
      frmMainVT ff = new frmMainVT();
      // Polls every 100 ms; the splash may still be running when the deadline breaks the loop.
      while (thSplash.IsAlive)
      {
          System.Threading.Thread.Sleep(100);
          if (SplashTime.Ticks < DateTime.Now.Ticks)
              break;
      }


      CLogin objLogin = new CLogin();
        // The handler is attached before Login starts so the user OID is stored before the result
        // comes back.
        objLogin.OnUserLogon += new CLogin.UserLogonDelegate(OnUserLogon);
      LoginDelegate ld = new LoginDelegate(objLogin.Login);
      IAsyncResult itfLoginAR = ld.BeginInvoke(null, null);
      // EndInvoke blocks right after BeginInvoke, so the login runs on a pool thread while Main
      // waits for it.
      int Result = ld.EndInvoke(itfLoginAR);

      // Only a result of 1 starts the main window; 2 and any other value exit without running the
      // message loop.
      if (Result == 2)
          Application.Exit();
      else if (Result == 1)
          Application.Run(ff);
      else
          Application.Exit();
    }

    #region appication Methods

    #region daysToOverstep
    private void daysToOverstep()
    {
        IXRETIA.AppClasses.frmDaysToOverstep f = new IXRETIA.AppClasses.frmDaysToOverstep();
        // Pending window messages are processed before the modal dialog opens.
        Application.DoEvents();
        if (SoundError)
            Beeep.WindowsBeep(Beeep.BeepType.Exclamation);

        f.ShowDialog();
    }
    #endregion

    #region userLogin
    private DialogResult userLogin()
    {
        frmUserLogin f = new frmUserLogin();
        DialogResult dr = new DialogResult();
        // The handler is removed after the dialog closes; removal with a new delegate over the
        // same static method matches the one added.
        f.OnSuccessfulLogged += new frmUserLogin.LoggedSuccessfulEventHandler(OnSuccessfulLogged);
        Application.DoEvents();
        dr = f.ShowDialog();
        f.OnSuccessfulLogged -= new frmUserLogin.LoggedSuccessfulEventHandler(OnSuccessfulLogged);
        return dr;
    }
    #endregion

    #region showSplash
    void showSplash()
    {
        IXRETIA.AppClasses.frmSplash f = new IXRETIA.AppClasses.frmSplash();
        Application.DoEvents();
        f.ShowDialog();
    }
    #endregion
    #region OnSuccessfulLogged
    /// <summary>
    /// Both login paths write the same static userOID, so whichever event fires last wins.
    /// </summary>
    static void OnSuccessfulLogged(int OID)
    {
        userOID = OID;
    }
    #endregion
    #region OnUserLogon
    private static void OnUserLogon(int UserOid)
    {
        userOID = UserOid;
    }
    #endregion

    #endregion
  }
}
