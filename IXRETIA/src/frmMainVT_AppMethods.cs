/*
 * Application methods of the main window: Main shows a splash on a background thread, builds the
 * form once the splash has painted, and starts the message loop only if the login returns 1. The
 * other methods fill the window's texts and lists and drive the exercise, sharing VOK_OID,
 * nextAction, inProgress, Multiple and turned. NextQuestion asks the app for a question, and
 * OnQuestion shows it and arms nextAction for CheckTheAnswer. OnAnswer then shows the result and,
 * after a right answer with automatic next question on, enables the rightAnswer timer, whose
 * handler calls NextQuestion again.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using DALSAVAN;
using DALSAVAN.EventsArgs;
using IXRETIA.AppClasses;
using NORRELIXTools;
using System.Security.Principal;
using System.Security.Cryptography;

namespace IXRETIA {
  /// <summary>
  /// Summary description for frmMainVT.
  /// </summary>
  public partial class frmMainVT : System.Windows.Forms.Form {
    /// <summary>
    /// Sets each tooltip from a text of app.MultiLanguage, looked up by a numeric key.
    /// TurnedQuestionAnswer and its multiple-choice twin share key 206.
    /// </summary>
    private void setToolTips()
    {
        try
        {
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
            // The first failing lookup ends the method, so the tooltips after it stay unset; the
            // error goes to both the form's and the app's handler.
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

      // The splash deadline is 30 seconds from now. SplashTime holds that moment's tick count, so
      // the loop below compares it with DateTime.Now.Ticks.
      DateTime splashEnd = DateTime.Now;
      splashEnd = splashEnd.AddSeconds(30);
      TimeSpan SplashTime = new TimeSpan(splashEnd.Ticks);

      
      CShowSplash objShowSplash = new CShowSplash();
      // The splash runs on a background thread, so it does not keep the process alive once Main
      // ends.
      Thread thSplash = new Thread(new ThreadStart(objShowSplash.Show));
      thSplash.IsBackground = true;
      thSplash.Start();
      // libgdiplus (pango) is not thread-safe: the main form is built once the splash is drawn.
      objShowSplash.Painted.WaitOne(5000, false);

      // The form is built on the main thread after the splash has painted or after at most 5
      // seconds.
      frmMainVT mainForm = new frmMainVT();
      // Waits in 100 ms steps until the splash thread ends, but no longer than the 30-second
      // deadline.
      while (thSplash.IsAlive)
      {
          System.Threading.Thread.Sleep(100);
          if (SplashTime.Ticks < DateTime.Now.Ticks)
              break;
      }


      CLogin objLogin = new CLogin();
        // Subscribed before the login starts, so the static userOID already holds the logged-on
        // user when the form runs.
        objLogin.OnUserLogon += new CLogin.UserLogonDelegate(OnUserLogon);
      LoginDelegate ld = new LoginDelegate(objLogin.Login);
      // BeginInvoke is followed at once by EndInvoke, so Main blocks until Login returns its
      // result.
      IAsyncResult itfLoginAR = ld.BeginInvoke(null, null);
      int Result = ld.EndInvoke(itfLoginAR);

      // Only a result of 1 runs the main form. A result of 2, or any other value, leaves without
      // it.
      if (Result == 2)
          Application.Exit();
      else if (Result == 1)
          Application.Run(mainForm);
      else
          Application.Exit();
    }

    #region application Methods

    #region daysToOverstep
    /// <summary>
    /// Shows the days dialog modally, with an exclamation beep first when SoundError is set, and
    /// disposes it once closed.
    /// </summary>
    private void daysToOverstep()
    {
        IXRETIA.AppClasses.frmDaysToOverstep f = new IXRETIA.AppClasses.frmDaysToOverstep();
        Application.DoEvents();
        if (SoundError)
            Beeep.WindowsBeep(Beeep.BeepType.Exclamation);

        f.ShowDialog();
        f.Dispose();
    }
    #endregion

    #region userLogin
    private DialogResult userLogin()
    {
        frmUserLogin f = new frmUserLogin();
        DialogResult dr = new DialogResult();
        // The handler is attached only while the dialog is open. A new delegate on the same static
        // method equals the first one, so the removal below detaches it.
        f.OnSuccessfulLogged += new frmUserLogin.LoggedSuccessfulEventHandler(OnSuccessfulLogged);
        Application.DoEvents();
        // The default DialogResult is replaced by what ShowDialog returns.
        dr = f.ShowDialog();
        f.OnSuccessfulLogged -= new frmUserLogin.LoggedSuccessfulEventHandler(OnSuccessfulLogged);
        f.Dispose();
        return dr;
    }
    #endregion

    #region showSplash
    void showSplash()
    {
        // Shows the splash form modally, so the calling thread waits until it is closed.
        IXRETIA.AppClasses.frmSplash f = new IXRETIA.AppClasses.frmSplash();
        Application.DoEvents();
        f.ShowDialog();
    }
    #endregion
    #region OnSuccessfulLogged
    /// <summary>
    /// Both login paths write the same static userOID.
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

    #region FillListCategorie
    /// <summary>
    /// "Alle", the groups ({gp}) and the categories of the user; in the input mode without the
    /// groups, as a word belongs to a category only.
    /// </summary>
    private void FillListCategorie()
    {
        // The mode flag is stored in the app before the categories are read.
        app.ChangeToInputEdit = panVokabelInput.Visible;
        // The list is cleared first, so a null result leaves it empty.
        livCategories.Items.Clear();
        string[] categories = app.ReadUsersCategories(this.UserOID);
        if (categories == null)
            return;
        foreach (string categorie in categories)
        {
            livCategories.Items.Add(categorie);
        }
    }

    /// <summary>
    /// The checked categories as one string separated by '\', the groups replaced by their
    /// categories; empty when nothing is checked.
    /// </summary>
    private string CheckedCategories()
    {
        string categorie = string.Empty;
        foreach (ListViewItem item in livCategories.CheckedItems)
        {
            // A group entry is named with the suffix " {gp}". The bare name gives the group's OID,
            // and its categories are added in its place.
            if (item.Text.EndsWith(" {gp}"))
            {
                foreach (string cat in app.CategoriesChecked(app.Groupe_GetOID(item.Text.Replace(" {gp}", string.Empty))))
                {
                    // Every category gets a leading backslash. For example, "Verbs" and a group
                    // with A and B build "\Verbs\A\B", which the trim at the end turns into
                    // "Verbs\A\B". A category that is checked and also in a checked group appears
                    // twice.
                    categorie = categorie + "\\" + cat;
                }
            }
            else
            {
                categorie = categorie + "\\" + item.Text;
            }
        }
        return categorie.TrimStart('\\');
    }

    private void ClearCheckOnListViewCategorie()
    {
        foreach (ListViewItem item in livCategories.Items)
        {
            item.Checked = false;
        }
    }
    #endregion

    #region Buttons and panels
    /// <summary>
    /// Practice is the mode the window opens in; its button is shown as the chosen one.
    /// </summary>
    private void setBtnVokabelnUeben()
    {
        btnVokabelnUeben.Enabled = false;
        panVokabelInput.Visible = false;
        panVokabelnTrained.Visible = true;
        grbMultiple.Visible = false;
        grbTrained.Visible = true;
        Multiple = false;
        app.IsMultiple = false;
    }

    private void ResetButtons()
    {
        btnVokabelnUeben.Enabled = true;
        btnVokabelnMultiple.Enabled = true;
        btnInputVokabeln.Enabled = true;
        btnUser.Enabled = true;
    }

    /// <summary>
    /// Stacks the command buttons at the left edge; registration and code input are left out in
    /// the full version.
    /// </summary>
    private void MoveButtonToLeft()
    {
        // Buttons start 8 pixels from the top with a 4-pixel gap. With 30-pixel buttons the tops
        // are 8, 42, 76 and so on.
        int top = 8;
        foreach (Button button in new Button[] { btnVokabelnUeben, btnVokabelnMultiple, btnInputVokabeln, btnTraining, btnUser, btnGroup, btnSupport, btnHelp, btnCodeInput, btnRegistrie, btnExit })
        {
            // Skipped buttons take no slot, so the buttons below them move up, while the skipped
            // ones keep their old location.
            if ((button == btnCodeInput || button == btnRegistrie) && app.Progstatus == enmProgstatus.fullversion)
                continue;
            button.Location = new System.Drawing.Point(8, top);
            top = top + button.Height + 4;
        }
    }

    private void ResetTxtBoxes()
    {
        // With VOK_OID at 0, CheckTheAnswer ignores input even though nextAction is CheckAnswer,
        // until OnQuestion sets a word.
        VOK_OID = 0;
        nextAction = enmNextAction.CheckAnswer;
        txtShowQuestion.Text = app.MultiLanguage["57"].ToString();
        txtInputAnswer.Text = app.MultiLanguage["56"].ToString();
        lblSuccessInfo.Text = app.MultiLanguage["29"].ToString();
        lblSuccessInfo.ForeColor = System.Drawing.SystemColors.ControlText;
        lblSuccessfulMulti.Text = app.MultiLanguage["29"].ToString();
        lblSuccessfulMulti.ForeColor = System.Drawing.SystemColors.ControlText;
        ShowAnswerCounts(0, 0);
        lblQeustionMulti.Text = string.Empty;
        // All three answer choices are cleared, so no text of an earlier multiple-choice question
        // remains.
        foreach (RadioButton answer in new RadioButton[] { Answer1, Answer2, Answer3 })
        {
            answer.Checked = false;
            answer.Text = string.Empty;
        }
    }

    /// <summary>
    /// How often the word was answered right and wrong.
    /// </summary>
    private void ShowAnswerCounts(int good, int bad)
    {
        // The template's {0} takes the right count and {1} the wrong count. Good 3 and bad 1 turn
        // "{0} / {1}" into "3 / 1".
        QuestionExtraInfo.Text = app.MultiLanguage["32"].ToString().Replace("{0}", good.ToString()).Replace("{1}", bad.ToString());
    }

    /// <summary>
    /// Back to the start of the current mode: nothing loaded, no category checked.
    /// </summary>
    private void SetResetApp()
    {
        // The timer is stopped first, so a pending automatic next question cannot come after the
        // reset. With inProgress false, NextQuestion also returns at once.
        rightAnswer.Enabled = false;
        inProgress = false;
        app.ChosenCategorie = string.Empty;
        app.ClearVokabels();
        ClearCheckOnListViewCategorie();
        ResetTxtBoxes();
        panCategorie.Visible = true;
    }
    #endregion

    #region Exercise
    /// <summary>
    /// Loads the words of app.ChosenCategorie (all of them for multiple choice, the due ones for
    /// practice) and asks the first question.
    /// </summary>
    private void startExercise()
    {
        // Without a chosen category nothing changes, not even the text boxes.
        if (app.ChosenCategorie == string.Empty)
            return;
        rightAnswer.Enabled = false;
        ResetTxtBoxes();
        // The app's mode flag is taken from the form before the words are read.
        app.IsMultiple = Multiple;
        panStatistik.Visible = StatistikVisible;
        // The read result decides the mode: true asks the first question, and false ends at once
        // with the no-question message.
        inProgress = app.ReadVokabelTrainingCategorie(app.ChosenCategorie);
        if (inProgress)
        {
            NextQuestion();
        }
        else
        {
            NoQuestion();
        }
    }

    private void NextQuestion()
    {
        // Stops the automatic next question timer, so it cannot fire again while the new question
        // is being asked.
        rightAnswer.Enabled = false;
        if (inProgress == false)
            return;
        // Cleared until OnQuestion sets the new word's OID, so an answer typed in between is
        // ignored.
        VOK_OID = 0;
        if (Multiple == false && TurnedQuestionAnswerRandom.Checked)
        {
            // Next(2) returns 0 or 1, so in practice mode the direction flips with an even chance
            // on each question.
            TurnedQuestionAnswer.Checked = new Random().Next(2) == 1;
        }
        bool asked;
        if (Multiple)
        {
            // Multiple choice passes the direction to the app. The practice call takes none.
            asked = app.GiveBackMultipleQuestion(turned);
        }
        else
        {
            asked = app.GiveBackQuestion();
        }
        if (asked == false)
        {
            // When the app has no further question, the exercise ends here through NoQuestion.
            NoQuestion();
        }
    }

    private void NoQuestion()
    {
        // Ends the exercise before the reset and the message, so later NextQuestion calls return
        // without asking.
        inProgress = false;
        ResetTxtBoxes();
        if (SoundError)
            Beeep.WindowsBeep(Beeep.BeepType.Information);
        SelfMsgBox msgbox = new SelfMsgBox(app.MultiLanguage["44"].ToString(), app.MultiLanguage["277"].ToString(), Buttons.OK, Icons.Information, app.MultiLanguage["275"].ToString(), app.MultiLanguage["274"].ToString(), app.MultiLanguage["273"].ToString(), app.MultiLanguage["276"].ToString());
        msgbox.ShowDialog();
    }

    private void CheckTheAnswer(string answer)
    {
        // Only an answer to a shown, not yet checked word is passed on.
        if (VOK_OID == 0 || nextAction != enmNextAction.CheckAnswer)
            return;
        // Set before the call, so a second submit of the same word is ignored.
        nextAction = enmNextAction.NextQuestion;
        app.CheckAnswer(VOK_OID.ToString(), answer, turned);
    }
    #endregion

    #region DALSAVANApp events
    private void OnQuestion(EAQuestion args)
    {
        VOK_OID = args.Vokabel.ID;
        nextAction = enmNextAction.CheckAnswer;
        // When turned, the answer side is asked and the question side is what must be given.
        string question = turned ? args.Vokabel.Answer : args.Vokabel.Question;
        ShowAnswerCounts(args.Vokabel.CountGoodAnswers, args.Vokabel.CountBadAnswers);
        if (Multiple)
        {
            lblQeustionMulti.Text = question;
            RadioButton[] answers = new RadioButton[] { Answer1, Answer2, Answer3 };
            // Fills exactly three choices from QuestionSuggestion, which must hold at least three
            // entries.
            for (int i = 0; i < answers.Length; i++)
            {
                answers[i].Checked = false;
                answers[i].Text = args.QuestionSuggestion[i];
            }
            lblSuccessfulMulti.Text = app.MultiLanguage["29"].ToString();
            lblSuccessfulMulti.ForeColor = System.Drawing.SystemColors.ControlText;
        }
        else
        {
            txtShowQuestion.Text = question;
            txtInputAnswer.Text = string.Empty;
            lblSuccessInfo.Text = app.MultiLanguage["29"].ToString();
            lblSuccessInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            // The focus goes to the answer box, so the user can type at once.
            txtInputAnswer.Focus();
        }
    }

    private void OnAnswer(EAAnswer args)
    {
        string text;
        System.Drawing.Color color;
        if (args.IsRight)
        {
            text = app.MultiLanguage["42"].ToString();
            color = System.Drawing.Color.Green;
            if (SoundPositive)
                Beeep.WindowsBeep(Beeep.BeepType.OK);
        }
        else
        {
            // A wrong answer shows the expected side: the question when turned, otherwise the
            // answer.
            text = app.MultiLanguage["43"].ToString().Replace("{0}", turned ? args.Vokabel.Question : args.Vokabel.Answer);
            color = System.Drawing.Color.Red;
            if (SoundNegative)
                Beeep.WindowsBeep(Beeep.BeepType.Asterisk);
        }
        // The result goes to the label of the current mode, multiple choice or practice.
        Label success = Multiple ? lblSuccessfulMulti : lblSuccessInfo;
        success.Text = text;
        success.ForeColor = color;
        ShowAnswerCounts(args.Vokabel.CountGoodAnswers, args.Vokabel.CountBadAnswers);
        nextAction = enmNextAction.NextQuestion;
        // Only a right answer with the automatic option starts the timer. Otherwise the user asks
        // for the next question.
        if (args.IsRight && autoNextQuestion)
        {
            rightAnswer.Enabled = true;
        }
    }

    private void OnTraysInfo(EATrays args)
    {
        // CheckAnswer reports the counts without a category name: the shown one stays.
        if (args.Categorie != string.Empty)
            lblCategorieInfo.Text = args.Categorie;
        // Index 0 gives the loaded count and index 8 the count still to be trained.
        lblCountLoadedVokabel.Text = app.MultiLanguage["25"].ToString().Replace("{0}", args.CountTray(0).ToString());
        lblCountMustTrained.Text = app.MultiLanguage["26"].ToString().Replace("{0}", args.CountTray(8).ToString());
        Label[] trays = new Label[] { TrayInfo1, TrayInfo2, TrayInfo3, TrayInfo4, TrayInfo5, TrayInfo6, TrayInfo7 };
        // Trays 1 to 7 fill TrayInfo1 to TrayInfo7, each with language key 33 + i. For example, i
        // = 0 uses key "33" and CountTray(1).
        for (int i = 0; i < trays.Length; i++)
        {
            trays[i].Text = app.MultiLanguage[(33 + i).ToString()].ToString().Replace("{0}", args.CountTray(i + 1).ToString());
        }
        // Tray 7 is the last one, and its reset button is enabled only while it holds words.
        TrashIsFull = args.CountTray(7);
        btnResetTray7.Enabled = TrashIsFull > 0;
    }

    private void OnStatistik(EAStatistic args)
    {
        // The three statistic texts are shown exactly as the app passes them.
        txtStatistik1.Text = args.Now;
        txtStatistik2.Text = args.LastDays;
        txtStatistik3.Text = args.Overall;
    }

    private void OnEditVokabel(EAEditVokabels args)
    {
        DALSAVAN.Vokabel.NORRELIXVokabel vokabel = args.Vokabel;
        // Appends one row per word with the columns ID, tray, question, answer, mark and category.
        // Nothing is cleared here, so repeated calls add to the list.
        livVokabels.Items.Add(new ListViewItem(new string[] { vokabel.ID.ToString(), vokabel.Tray.ToString(), vokabel.Question, vokabel.Answer, vokabel.Mark, vokabel.Categorie }));
    }
    #endregion

    #region Timers
    private void OnEyesTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
        // Before the window exists the timer runs on a pool thread (no SynchronizingObject yet).
        if (this.IsHandleCreated == false)
            return;
        // Each tick toggles Eye1's visibility, so it blinks at the timer's interval.
        Eye1.Visible = !Eye1.Visible;
    }

    /// <summary>
    /// A moment after a right answer the next question comes (automatic next question).
    /// </summary>
    private void OnRightAnswer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
        // Disabled first, so the timer fires once per right answer.
        rightAnswer.Enabled = false;
        // If the user has already moved on and OnQuestion has set CheckAnswer again, no extra
        // question is asked.
        if (nextAction == enmNextAction.NextQuestion)
            NextQuestion();
    }
    #endregion


    #endregion
  }
}
