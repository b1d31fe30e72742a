/*
 * Main window of a vocabulary trainer: it builds the controls, hands the current user id to a
 * DALSAVANApp instance and reacts to that object's events for questions, answers, tray counts,
 * statistics and UI resets. The constructor sets the title, starts the eye timer and subscribes to
 * the app events. The Load handler must follow it: it passes UserOID to the app, reads that user's
 * categories and vocabulary, builds the language menu from the .lg2 files, applies the texts and
 * help file, and may run an update check. A language change or a user switch from the login dialog
 * re-runs parts of that sequence against the same shared app object.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Data.OleDb;
using System.Media;
using System.Timers;
using NORRELIXTools;
using DALSAVAN;
using IXRETIA.AppClasses;

namespace IXRETIA
{
	public partial class frmMainVT : System.Windows.Forms.Form
	{
        private SelfMsgBox MsgBox;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuFileExit;
        private GroupBox panVokabelnTrained;
        private Label QuestionExtraInfo;
        private CheckBox TurnedQuestionAnswer;
        private PictureBox Eye1;
        private TextBox txtInputAnswer;
        private TextBox txtShowQuestion;
        private Label lblSuccessInfo;
        private Label lblAnswerInfo;
        private GroupBox groupBox3;
        private Label lblCountMustTrained;
        private Label lblCountLoadedVokabel;
        private Label lblCategorieInfo;
        private GroupBox groupBox1;
        private Label TrayInfo6;
        private Label TrayInfo5;
        private Label TrayInfo4;
        private Label TrayInfo3;
        private Label TrayInfo2;
        private Label TrayInfo1;
        private GroupBox panStatistik;
        private GroupBox groupBox7;
        private GroupBox groupBox6;
        private GroupBox groupBox5;
        private Button btnExit;
        private Button btnVokabelnUeben;
        private IContainer components;
		private System.Windows.Forms.MainMenu MenuVT;
        private GroupBox panCategorie;
        private ListView livCategories;
        private ColumnHeader clHTitel;
        private Button btnDelCategorie;
        private Button btnLoadCategorie;
        private Label lblQuestionInfo;
        private GroupBox grbTrained;
        private Button btnVokabelnMultiple;
        private GroupBox grbMultiple;
        private Label lblQeustionMulti;
        private Label lblQuestionMultiInfo;
        private Label lblSuccessfulMulti;
        private RadioButton Answer3;
        private RadioButton Answer2;
        private RadioButton Answer1;
        private Label txtStatistik1;
        private Label txtStatistik2;
        private Label txtStatistik3;
        private Button btnChancelTrained2;
        private Button btnChancelTrained1;
        private Button btnInputVokabeln;
        private GroupBox panVokabelInput;
        private ColumnHeader clHID;
        private ColumnHeader clHTrays;
        private ColumnHeader clHQuestion;
        private ColumnHeader clHAnswer;
        private ColumnHeader clHMark;
        private GroupBox groupBox2;
        private GroupBox groupBox4;
        private Label lblTitelQuestion;
        private Label lblTitelAnswer;
        private TextBox txtEditQuestion;
        private TextBox txtEditAnswer;
        private Label lblohne01;
        private ListView livVokabels;
        private ColumnHeader clHCategorie;
        private Label lblEditVokOID;
        private Button btnEditVokabelChancel;
        private Button btnEditVokabelInsert;
        private Button btnEditVokabelDelete;
        private TextBox txtEditCategorie;
        private Button btnNewCategorie;
        private ToolTip toolTippVT;
        private Label lblAnswerTitel3;
        private Label lblAnswerTitel2;
        private Label lblAnswerTitel1;
        private MenuItem mnuHelpRange;
        private MenuItem mnuAbout;
        private MenuItem mnuExtra;
        private MenuItem mnuDataTransfer;
        private Button btnUser;
        private MenuItem menuItem1;
        private MenuItem mnuCategorieNameChange;
        private MenuItem mnuShowDisplayKeybord;
        private Button btnHelp;
        private Button btnCodeInput;
        private Button btnRegistrie;
        private MenuItem mnuFilePrint;
        private MenuItem menuItem3;
        private MenuItem mnuFileExport;
        private MenuItem mnuFileImport;
        private Label TrayInfo7;
        private Button btnResetTray7;
        internal HelpProvider myhelp;
        private MenuItem mnuHelpCall;
        private MenuItem menuItem2;
        private MenuItem mnuReminder;
        private CheckBox TurnedQuestionAnswerRandom;
        private Button btnNext;
        private MenuItem mnuOptions;
        private MenuItem menuItem4;
        private MenuItem mnuAutomaticalNextQuestion;
        private MenuItem mnuLanguage;
        private CheckBox TurnedQuestionAnswer_Multi;
        private MenuItem mnuCommentChar;
        private MenuItem mnuCheckOfUpdate;
        private MenuItem mnuSaveMyData;
        private Button btnTraining;
        private MenuItem menuItem5;
        private MenuItem menuItem6;
        private MenuItem mnuSoundAktive;
        private MenuItem menuItem8;
        private MenuItem mnuSoundAll;
        private MenuItem mnuSoundPositive;
        private MenuItem mnuSoundNegative;
        private MenuItem mnuSoundError;
        private MenuItem mnuStatistikVisible;
        private MenuItem mnuUserNameChange;
        private Button btnTest;
        private MenuItem mnuGroupCats;
        private Button btnGroup;
        private MenuItem mnuSupportQuestion;
        private Button btnSupport;
        private MenuItem mnuKeyboardlayoutChanged;
        /// <summary>
        /// The user id the form works for; frmMainVT_Load and btnUser_Click copy it into app.UserID
        /// and use it to read that user's vocabulary, so it has to hold the right id before the
        /// form loads and again when the login dialog closes.
        /// </summary>
        public int UserOID
        {
            get { return userOID; }
            set { userOID = value; }
        }
        /// <summary>
        /// Decides which side panel btnUser_Click shows after a user switch: the statistics panel
        /// when true, otherwise the category panel.
        /// </summary>
        private bool StatistikVisible = true;
        private bool SoundPositive = false;
        private bool SoundNegative = false;
        /// <summary>
        /// Gates the exclamation beep in CheckUpdateVersion; the beep sounds only when this is
        /// true.
        /// </summary>
        private bool SoundError = false;
        
        
        /// <summary>
        /// Overwritten in the constructor from the app's stored setting and mirrored in the menu
        /// check mark, so the initial true only lasts if that lookup is skipped by an exception.
        /// </summary>
        private bool autoNextQuestion = true;

        private bool turned = false;
        /// <summary>
        /// Central application object, created with the program's start folder; the form writes
        /// UserID, Version and InstallPath into it and receives its events.
        /// </summary>
        private DALSAVANApp app = new DALSAVANApp(System.Windows.Forms.Application.StartupPath);
        private int VOK_OID = 0;
        private bool inProgress = false;
        private int TrashIsFull = 0;
        private bool Multiple = false;
        /// <summary>
        /// Writes to Log\Log.log under the start folder; ErroHandler feeds every caught exception
        /// of this form into it.
        /// </summary>
        private ExceptionHandler ExceptionHandler = new ExceptionHandler(Application.StartupPath + "\\Log\\Log.log");
        private MenuItem mnuVokabelNewSort;
        private Process DisplayKeyboard = new Process();
        private string DisplayKeyboardProcessName = string.Empty;
        private int DisplayKeyboardProcessId = 0;
        private VersionNo versionNo = new VersionNo();
        /// <summary>
        /// Both timers fire after 1500 ms; InitializeComponent sets their SynchronizingObject to
        /// this form, so their Elapsed handlers run on the UI thread and may touch controls.
        /// </summary>
        private System.Timers.Timer eyesTimer = new System.Timers.Timer(1500.00);
        /// <summary>
        /// Only subscribed in the constructor and never enabled there, so it fires only once some
        /// other handler starts it.
        /// </summary>
        private System.Timers.Timer rightAnswer = new System.Timers.Timer(1500.00);
        private int supportCount = 0;

        /// <summary>
        /// Starts at -1, a value no column index takes, so the first column click meets no current
        /// sort column.
        /// </summary>
        private int sortColumn = -1;
        /// <summary>
        /// Header texts for the vocabulary list. SetLanguageOnControllText overwrites entries 1 to
        /// 5 with the current language; entry 0 always stays "Id".
        /// </summary>
        private string[] columnValue = new string[] { "Id", "im Fach", "Frage", "Antwort", "Note", "Kategorie" };
        /// <summary>
        /// Suffixes added to a column header to show the sort direction.
        /// </summary>
        private string arrowUp = " ▲";
        private string arrowDown = " ▼";
        private frmShowMultiAnswers showText = new frmShowMultiAnswers();

        /// <summary>
        /// The step the next user action leads to; a session starts by checking an answer.
        /// </summary>
        private  enmNextAction nextAction = enmNextAction.CheckAnswer;

        public frmMainVT()
        {
            // Any exception in here is only logged, and every step after the failing one is
            // skipped, including the event subscriptions, so the form would then get no app
            // events.
            try
            {
               
                System.Windows.Forms.Application.DoEvents();
                //
                // Erforderlich für die Windows Form-Designerunterstützung
                //
               
                InitializeComponent();
                // The icon comes from an embedded resource stream; if no resource has this name
                // the stream is null, the Icon constructor throws and the catch below takes over.
                this.Icon = new Icon(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("IXRETIA.img.Icon.VokabelTrainer.ico"));
                // The version has to reach the app before the shareware check below reads
                // app.Progstatus and app.RunningDays.
                app.Version = this.versionNo.Version(Application.ProductVersion);
               
                // The title is the product name plus the build form of the version that VersionNo
                // produces.
                this.Text = Application.ProductName + " " + versionNo.VersionNoBuild(Application.ProductVersion);
                if (app.Progstatus == enmProgstatus.shareware)
                {
                    try
                    {
                        // Text entry 309 carries a {0} placeholder that receives the remaining
                        // test days; if the lookup throws, the German text below is appended
                        // instead, so the title always shows the day count.
                        this.Text = this.Text + app.MultiLanguage["309"].ToString().Replace("{0}", app.RunningDays.ToString());
                    }
                    catch
                    {
                        this.Text = this.Text + " [Shareware - Version ...noch " + app.RunningDays.ToString() + " Tage zum testen übrig.]";
                    }
                }
                app.InstallPath = Application.StartupPath;
                // The eye timer runs from construction on; rightAnswer only gets its handler here.
                eyesTimer.Elapsed += new ElapsedEventHandler(OnEyesTimer_Elapsed);
                eyesTimer.Enabled = true;
                rightAnswer.Elapsed += new ElapsedEventHandler(OnRightAnswer_Elapsed);
                    
                autoNextQuestion = app.AutoNextQuestion();
                // Keeps the menu check mark in step with the flag the answer handling uses.
                mnuAutomaticalNextQuestion.Checked = autoNextQuestion;
               
                // From here on the app object drives the form: every question, answer, tray count,
                // statistic and reset reaches the UI through these six handlers.
                app.OnAnswer +=new DALSAVANApp.AnswerEventHandler(OnAnswer);
                app.OnEditVokabel +=new DALSAVANApp.EditVokabelEventHandler(OnEditVokabel);
                app.OnQuestion +=new DALSAVANApp.QuestionEventHandler(OnQuestion);
                app.OnTraysInfo +=new DALSAVANApp.TraysInfoEventHandler(OnTraysInfo);
                app.OnStatistik +=new DALSAVANApp.StatisticEventHandler(OnStatistik);
                app.OnResetAppOnUI += new DALSAVANApp.SetResetAppOnUIEventHandler(OnResetAppOnUI);
                // Runs before any text is applied, so button state is set even if the language
                // lookups later fail.
                setBtnVokabelnUeben();
                setToolTips();
                
               
            }
            catch(Exception e)
            {
                ErroHandler(e);
            }
        }

        // hier als destruktor hinzugefügt
        ~frmMainVT()
        {
          
            // Each "-=" builds a new delegate, yet delegates with the same target and method
            // compare equal, so this removes the subscriptions the constructor added.
            app.OnAnswer -= new DALSAVANApp.AnswerEventHandler(OnAnswer);
            app.OnEditVokabel -= new DALSAVANApp.EditVokabelEventHandler(OnEditVokabel);
            app.OnQuestion -= new DALSAVANApp.QuestionEventHandler(OnQuestion);
            app.OnTraysInfo -= new DALSAVANApp.TraysInfoEventHandler(OnTraysInfo);
            app.OnStatistik -= new DALSAVANApp.StatisticEventHandler(OnStatistik);
            app.OnResetAppOnUI -= new DALSAVANApp.SetResetAppOnUIEventHandler(OnResetAppOnUI);
            // Timer handlers are removed as well, so a late Elapsed cannot call back into this
            // form.
            rightAnswer.Elapsed -= new ElapsedEventHandler(OnRightAnswer_Elapsed);
            eyesTimer.Elapsed -= new ElapsedEventHandler(OnEyesTimer_Elapsed);
        }

        /// <summary>
        /// Ex is set first and LogWrite reads it afterwards; the lock keeps each pair together, so
        /// two callers cannot mix up each other's exception.
        /// </summary>
        private void ErroHandler(Exception ex)
        {
            lock (this)
            {
                ExceptionHandler.Ex = ex;
                ExceptionHandler.LogWrite();
            }
        }

        private void frmMainVT_Load(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;
            // Puts the multiple-choice box on the same spot as grbTrained, so the two sessions
            // share one area and only their visibility decides which one shows.
            this.grbMultiple.Location = new System.Drawing.Point(8, 200);
            // The user id has to reach the app before the vocabulary read below, which also
            // receives it directly.
            app.UserID = this.UserOID;
            app.SetVersion();
            FillListCategorie();
            app.ReadUsersVokabelsFormDatabase(this.UserOID);
           
            // In the full version the code entry and registration buttons disappear; every other
            // status keeps them.
            if (app.Progstatus == enmProgstatus.fullversion)
            {
                this.btnCodeInput.Visible = false;
                this.btnRegistrie.Visible = false;
            }
            // Both the help button and the form itself open the help file's keyword index; the
            // button starts at the keyword "Hilfe".
            myhelp.SetHelpNavigator(this.btnHelp, HelpNavigator.KeywordIndex);
            myhelp.SetHelpKeyword(this.btnHelp, "Hilfe");
            myhelp.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            // On Windows 98 the on-screen keyboard and keyboard layout menu entries are hidden.
            if (app.OSInfo == "Windows 98")
            {
                this.mnuKeyboardlayoutChanged.Visible = false;
                this.mnuShowDisplayKeybord.Visible = false;
                
            }
            // The language menu is built first; the texts then come from the active language, and
            // the button layout and help file follow.
            LoadLanguage();
            SetLanguageOnControllText();
            MoveButtonToLeft();
            BindHelpFiles();
            
            // Setting TopMost to true and straight back to false brings the window to the front
            // without leaving it on top of other windows.
            this.TopMost = true;
            this.Cursor = Cursors.Default;
            this.TopMost = false;
            // The update check only runs when the user has switched it on, and the check mark
            // mirrors that setting.
            if (app.GetCheckUpdate())
            {
                this.mnuCheckOfUpdate.Checked = true;
                CheckUpdateVersion();
            }
            // The stored sound setting is applied to the menu and the sound flags.
            SetSoundStatusOnUI(app.GetSoundStatus());
            app.CheckCategoriesInTable();
            app.ReadUserStatistik();
        }

        /// <summary>
        /// Picks the compiled help file for the current language: "Deutsch" gets the German file,
        /// every other value, for example "Français", gets the English one. If anything throws, the
        /// English file is used as well.
        /// </summary>
        private void BindHelpFiles()
        {
            try
            {
                if (app.Language != "Deutsch" && app.Language != "English")
                {
                    myhelp.HelpNamespace = "VokabelTrainerHelp-EN.chm";
                }
                else if (app.Language == "English")
                {
                    myhelp.HelpNamespace = "VokabelTrainerHelp-EN.chm";
                }
                else if (app.Language == "Deutsch")
                {
                    myhelp.HelpNamespace = "VokabelTrainerHelp.chm";
                }

            }
            catch (Exception ex)
            {
                this.ErroHandler(ex);
                myhelp.HelpNamespace = "VokabelTrainerHelp-EN.chm";
            }
        }

        /// <summary>
        /// Sets every caption, menu entry and column header from app.MultiLanguage by key. Several
        /// texts hold {0} or {1} placeholders that are set to "0" as starting counts until the
        /// app's events supply real values. When a key is missing, ToString throws on the first
        /// such line; every later control keeps its previous text, and the exception goes to both
        /// the form's log and the app's handler.
        /// </summary>
        private void SetLanguageOnControllText()
        {
            try
            {
                // The same key may serve more than one control; for example 442 names both the
                // support button and the support menu entry.
                this.mnuVokabelNewSort.Text = app.MultiLanguage["452"].ToString();
                this.btnGroup.Text = app.MultiLanguage["420"].ToString();
                this.mnuUserNameChange.Text = app.MultiLanguage["417"].ToString();
                this.mnuSaveMyData.Text = app.MultiLanguage["412"].ToString();
                this.mnuCheckOfUpdate.Text = app.MultiLanguage["413"].ToString();
                this.btnTraining.Text = app.MultiLanguage["403"].ToString();
                this.btnSupport.Text = app.MultiLanguage["442"].ToString();
                this.mnuSupportQuestion.Text = app.MultiLanguage["442"].ToString();

                this.mnuFile.Text = app.MultiLanguage["158"].ToString();
                this.mnuFileImport.Text = app.MultiLanguage["161"].ToString();
                this.mnuFileExport.Text = app.MultiLanguage["160"].ToString();
                this.mnuFilePrint.Text = app.MultiLanguage["162"].ToString();
                this.mnuFileExit.Text = app.MultiLanguage["159"].ToString();
                this.mnuOptions.Text = app.MultiLanguage["302"].ToString();
                this.mnuKeyboardlayoutChanged.Text = app.MultiLanguage["167"].ToString();
                this.mnuShowDisplayKeybord.Text = app.MultiLanguage["171"].ToString();
                this.mnuAutomaticalNextQuestion.Text = app.MultiLanguage["303"].ToString();
                this.mnuExtra.Text = app.MultiLanguage["156"].ToString();
                this.mnuDataTransfer.Text = app.MultiLanguage["155"].ToString();
                this.mnuCategorieNameChange.Text = app.MultiLanguage["154"].ToString();
                this.mnuReminder.Text = app.MultiLanguage["157"].ToString();
                this.mnuAbout.Text = app.MultiLanguage["153"].ToString();
                this.mnuHelpCall.Text = app.MultiLanguage["7"].ToString();
                this.mnuCommentChar.Text = app.MultiLanguage["386"].ToString();
                this.panVokabelnTrained.Text = app.MultiLanguage["50"].ToString();
                this.lblAnswerTitel3.Text = app.MultiLanguage["23"].ToString();
                this.lblAnswerTitel2.Text = app.MultiLanguage["22"].ToString();
                this.lblAnswerTitel1.Text = app.MultiLanguage["21"].ToString();
                this.btnChancelTrained2.Text = app.MultiLanguage["11"].ToString();
                this.lblSuccessfulMulti.Text = app.MultiLanguage["29"].ToString();
                this.lblQuestionMultiInfo.Text = app.MultiLanguage["28"].ToString();
                this.groupBox3.Text = app.MultiLanguage["60"].ToString();
                this.btnResetTray7.Text = app.MultiLanguage["304"].ToString();
                // Tray 7 gets its own label and reset button; like trays 1 to 6 it starts at "0".
                this.TrayInfo7.Text = app.MultiLanguage["39"].ToString().Replace("{0}", "0");

                this.btnLoadCategorie.Text = app.MultiLanguage["305"].ToString();
                this.lblCountMustTrained.Text = app.MultiLanguage["26"].ToString().Replace("{0}", "0");
                this.lblCountLoadedVokabel.Text = app.MultiLanguage["25"].ToString().Replace("{0}", "0"); 
                this.lblCategorieInfo.Text = app.MultiLanguage["24"].ToString();
                this.groupBox1.Text = app.MultiLanguage["58"].ToString();
                this.TrayInfo6.Text = app.MultiLanguage["38"].ToString().Replace("{0}", "0");
                this.TrayInfo5.Text = app.MultiLanguage["37"].ToString().Replace("{0}", "0");
                this.TrayInfo4.Text = app.MultiLanguage["36"].ToString().Replace("{0}", "0");
                this.TrayInfo3.Text = app.MultiLanguage["35"].ToString().Replace("{0}", "0");
                this.TrayInfo2.Text = app.MultiLanguage["34"].ToString().Replace("{0}", "0");
                this.TrayInfo1.Text = app.MultiLanguage["33"].ToString().Replace("{0}", "0");
                this.btnNext.Text = app.MultiLanguage["306"].ToString();
                this.TurnedQuestionAnswerRandom.Text = app.MultiLanguage["307"].ToString();
                this.btnChancelTrained1.Text = app.MultiLanguage["11"].ToString();
                // This text holds two placeholders, and both start at "0".
                this.QuestionExtraInfo.Text = app.MultiLanguage["32"].ToString().Replace("{0}", "0").Replace("{1}", "0");
                this.TurnedQuestionAnswer.Text = app.MultiLanguage["51"].ToString();
                this.TurnedQuestionAnswer_Multi.Text = app.MultiLanguage["51"].ToString();
                this.txtInputAnswer.Text = app.MultiLanguage["56"].ToString();
                this.txtShowQuestion.Text = app.MultiLanguage["57"].ToString();
                this.lblSuccessInfo.Text = app.MultiLanguage["29"].ToString() ;
                this.lblAnswerInfo.Text = app.MultiLanguage["20"].ToString();
                this.lblQuestionInfo.Text = app.MultiLanguage["27"].ToString();
                this.panStatistik.Text = app.MultiLanguage["48"].ToString();
                this.groupBox7.Text = app.MultiLanguage["64"].ToString();
                this.groupBox6.Text = app.MultiLanguage["63"].ToString();
                this.groupBox5.Text = app.MultiLanguage["62"].ToString();
                this.btnExit.Text = app.MultiLanguage["8"].ToString();
                this.btnVokabelnUeben.Text = app.MultiLanguage["1"].ToString();
                this.panCategorie.Text = app.MultiLanguage["47"].ToString();
                this.btnNewCategorie.Text = app.MultiLanguage["12"].ToString();
                this.btnDelCategorie.Text = app.MultiLanguage["13"].ToString();
                this.clHTitel.Text = app.MultiLanguage["59"].ToString();
                this.btnVokabelnMultiple.Text = app.MultiLanguage["2"].ToString();
                this.btnInputVokabeln.Text = app.MultiLanguage["3"].ToString();
                this.panVokabelInput.Text = app.MultiLanguage["49"].ToString();
                this.btnEditVokabelDelete.Text = app.MultiLanguage["13"].ToString();
                this.btnEditVokabelInsert.Text = app.MultiLanguage["14"].ToString();
                this.btnEditVokabelChancel.Text = app.MultiLanguage["11"].ToString();
                this.groupBox2.Text = app.MultiLanguage["59"].ToString();
                this.txtEditCategorie.Text = app.MultiLanguage["55"].ToString();
                this.clHID.Text = app.MultiLanguage["148"].ToString();
                this.clHTrays.Text = app.MultiLanguage["152"].ToString();
                this.clHQuestion.Text = app.MultiLanguage["79"].ToString();
                this.clHAnswer.Text = app.MultiLanguage["80"].ToString();
                this.clHMark.Text = app.MultiLanguage["149"].ToString();
                this.clHCategorie.Text = app.MultiLanguage["78"].ToString();
                this.groupBox4.Text = app.MultiLanguage["61"].ToString();
                this.lblTitelAnswer.Text = app.MultiLanguage["30"].ToString();
                this.lblTitelQuestion.Text = app.MultiLanguage["31"].ToString();
                this.btnUser.Text = app.MultiLanguage["4"].ToString();
                this.btnHelp.Text = app.MultiLanguage["7"].ToString();
                this.btnCodeInput.Text = app.MultiLanguage["308"].ToString();
                this.btnRegistrie.Text = app.MultiLanguage["5"].ToString();
                this.mnuLanguage.Text = app.MultiLanguage["168"].ToString();
                // The sort header texts follow the language too, so clicked column headers keep
                // the current language next to the arrow marks.
                this.columnValue[1] = app.MultiLanguage["152"].ToString();
                this.columnValue[2] = app.MultiLanguage["79"].ToString();
                this.columnValue[3] = app.MultiLanguage["80"].ToString();
                this.columnValue[4] = app.MultiLanguage["149"].ToString();
                this.columnValue[5] = app.MultiLanguage["78"].ToString();
                // Tooltips are rebuilt last, so they pick up the new language as well.
                this.setToolTips();
            }
            catch (Exception ex)
            {
                this.ErroHandler(ex);
                this.app.ErrorHandler(ex);
            }
           
        }

        /// <summary>
        /// Asks UpdateVersion whether the version file on the server is newer than ProductVersion.
        /// If so, a first Yes downloads the installer and returns its local path, and a second Yes
        /// starts that installer and ends this thread's message loop, which closes the program. A
        /// No at either step leaves the program running. The version check itself is outside the
        /// try, so an exception from it reaches the caller.
        /// </summary>
        private void CheckUpdateVersion()
        {
            UpdateVersion up = new UpdateVersion();
            if (up.CheckUpdateVersion("http://www.vt-download.example/Download/vt2.ver", Application.ProductVersion))
            {
                try
                {
                    if (SoundError)
                        Beeep.WindowsBeep(Beeep.BeepType.Exclamation);

                    // A two-button message box; the four text entries after the icon supply its
                    // button captions.
                    SelfMsgBox msgBox = new SelfMsgBox(app.MultiLanguage["394"].ToString(), app.MultiLanguage["395"].ToString(), Buttons.TwoButton, Icons.Information, app.MultiLanguage["275"].ToString(), app.MultiLanguage["274"].ToString(),app.MultiLanguage["273"].ToString(), app.MultiLanguage["276"].ToString());
                    DialogResult result = msgBox.ShowDialog();

                    if (result == DialogResult.Yes)
                    {
                        string path=up.DownLoadNewVersion("http://www.vt-download.example/Download/VT2_Setup.exe",app.MultiLanguage);
                        if (SoundError)
                            Beeep.WindowsBeep(Beeep.BeepType.Exclamation);

                        msgBox = new SelfMsgBox(app.MultiLanguage["396"].ToString(), app.MultiLanguage["397"].ToString(), Buttons.TwoButton, Icons.Information, app.MultiLanguage["275"].ToString(), app.MultiLanguage["274"].ToString(), app.MultiLanguage["273"].ToString(), app.MultiLanguage["276"].ToString());
                        result = msgBox.ShowDialog();
                        if (result == DialogResult.Yes)
                        {
                            Process.Start(path);
                            // ExitThread ends this thread's message loop, so the installer runs
                            // while the trainer closes.
                            Application.ExitThread();
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.ErroHandler(ex);
                }
            }
        }

        /// <summary>
        /// Adds one menu item per .lg2 file in the Language folder, named by the file name without
        /// its last extension, so "English.lg2" becomes "English"; the item matching the stored
        /// language is checked. The extension test is case-sensitive, so ".LG2" files are left out.
        /// If the folder does not exist, the exception is logged and the menu stays empty.
        /// </summary>
        private void LoadLanguage()
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(Application.StartupPath + "\\Language");
                foreach (FileInfo fi in di.GetFiles())
                {
                    if (fi.Extension == ".lg2")
                    {
                        MenuItem language = new MenuItem(fi.Name.Substring(0, fi.Name.LastIndexOf(".")));
                        language.Click += new EventHandler(Language_Click);
                        this.mnuLanguage.MenuItems.Add(language);
                        if (app.GetLanguage() == language.Text)
                        {
                            language.Checked = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.ErroHandler(ex);
            }
        }

        /// <summary>
        /// Saves the chosen language, moves the check mark to the clicked item and applies the new
        /// help file and texts.
        /// </summary>
        private void Language_Click(object sender, EventArgs e)
        {
            MenuItem myLanguage = (MenuItem)sender;
            app.SetLanguage(myLanguage.Text);
            foreach (MenuItem setLanguage in this.mnuLanguage.MenuItems)
            {
                setLanguage.Checked = false;
            }
            BindHelpFiles();
            // Suspending layout while many captions change avoids a relayout after every single
            // assignment.
            this.SuspendLayout();
            SetLanguageOnControllText();
            this.ResumeLayout();
            myLanguage.Checked = true;
        }

        private void btnUser_Click(object sender, System.EventArgs e)
        {
            // A user switch ends the training, as the next user starts like after the first login.
            if (app.TrainingModus)
                TrainingOFF();
            // The buttons are put back to their starting state before the dialog, and the user
            // button stays disabled while the dialog is open.
            MoveButtonToLeft();
            this.ResetButtons();
            btnUser.Enabled = false;
            // The dialog gets the current id as text; AppStarted false marks a switch during a
            // running session rather than the first login at start-up.
            frmUserLogin inLogon = new frmUserLogin(this.UserOID.ToString());
            inLogon.AppStarted = false;
            // The handler is only attached while the dialog is open and removed right after it
            // closes, so a later login dialog cannot call into this form twice.
            inLogon.OnSuccessfulLogged += new frmUserLogin.LoggedSuccessfulEventHandler(OnSuccessfulLogged);
            inLogon.ShowDialog();
            inLogon.OnSuccessfulLogged -= new frmUserLogin.LoggedSuccessfulEventHandler(OnSuccessfulLogged);
            inLogon.Dispose();
            // Whatever id UserOID holds after the dialog is pushed to the app, and that user's
            // categories and vocabulary are read again.
            app.UserID = this.UserOID;
            // Lets pending messages, such as repainting the area under the closed dialog, run
            // before the lists are refilled.
            Application.DoEvents();
            FillListCategorie();
            app.ReadUsersVokabelsFormDatabase(this.UserOID);
            // Nothing of the previous user's exercise stays loaded.
            SetResetApp();
            // Buttons are reset a second time because the data reload and SetResetApp run between
            // the two calls.
            this.ResetButtons();
            this.setBtnVokabelnUeben();
            this.panVokabelnTrained.Visible = true;
            // Only one of the two side panels is set visible here, picked by StatistikVisible.
            if (this.StatistikVisible)
            {
                this.panStatistik.Visible = true;
            }
            else
            {
                this.panCategorie.Visible = true;
            }
            // The categories are checked and the statistics read for the new user, as in
            // frmMainVT_Load.
            app.CheckCategoriesInTable();
            app.ReadUserStatistik();
        }
		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnVokabelnUeben = new System.Windows.Forms.Button();
			this.btnVokabelnMultiple = new System.Windows.Forms.Button();
			this.btnInputVokabeln = new System.Windows.Forms.Button();
			this.btnTraining = new System.Windows.Forms.Button();
			this.btnUser = new System.Windows.Forms.Button();
			this.btnGroup = new System.Windows.Forms.Button();
			this.btnSupport = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.btnCodeInput = new System.Windows.Forms.Button();
			this.btnRegistrie = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.btnTest = new System.Windows.Forms.Button();
			this.panVokabelnTrained = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.lblCategorieInfo = new System.Windows.Forms.Label();
			this.lblCountLoadedVokabel = new System.Windows.Forms.Label();
			this.lblCountMustTrained = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.TrayInfo1 = new System.Windows.Forms.Label();
			this.TrayInfo2 = new System.Windows.Forms.Label();
			this.TrayInfo3 = new System.Windows.Forms.Label();
			this.TrayInfo4 = new System.Windows.Forms.Label();
			this.TrayInfo5 = new System.Windows.Forms.Label();
			this.TrayInfo6 = new System.Windows.Forms.Label();
			this.TrayInfo7 = new System.Windows.Forms.Label();
			this.btnResetTray7 = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.Eye1 = new System.Windows.Forms.PictureBox();
			this.grbTrained = new System.Windows.Forms.GroupBox();
			this.lblQuestionInfo = new System.Windows.Forms.Label();
			this.txtShowQuestion = new System.Windows.Forms.TextBox();
			this.lblAnswerInfo = new System.Windows.Forms.Label();
			this.txtInputAnswer = new System.Windows.Forms.TextBox();
			this.lblSuccessInfo = new System.Windows.Forms.Label();
			this.QuestionExtraInfo = new System.Windows.Forms.Label();
			this.TurnedQuestionAnswer = new System.Windows.Forms.CheckBox();
			this.TurnedQuestionAnswerRandom = new System.Windows.Forms.CheckBox();
			this.btnChancelTrained1 = new System.Windows.Forms.Button();
			this.grbMultiple = new System.Windows.Forms.GroupBox();
			this.lblQuestionMultiInfo = new System.Windows.Forms.Label();
			this.lblQeustionMulti = new System.Windows.Forms.Label();
			this.lblAnswerTitel1 = new System.Windows.Forms.Label();
			this.Answer1 = new System.Windows.Forms.RadioButton();
			this.lblAnswerTitel2 = new System.Windows.Forms.Label();
			this.Answer2 = new System.Windows.Forms.RadioButton();
			this.lblAnswerTitel3 = new System.Windows.Forms.Label();
			this.Answer3 = new System.Windows.Forms.RadioButton();
			this.lblSuccessfulMulti = new System.Windows.Forms.Label();
			this.TurnedQuestionAnswer_Multi = new System.Windows.Forms.CheckBox();
			this.btnChancelTrained2 = new System.Windows.Forms.Button();
			this.panVokabelInput = new System.Windows.Forms.GroupBox();
			this.livVokabels = new System.Windows.Forms.ListView();
			this.clHID = new System.Windows.Forms.ColumnHeader();
			this.clHTrays = new System.Windows.Forms.ColumnHeader();
			this.clHQuestion = new System.Windows.Forms.ColumnHeader();
			this.clHAnswer = new System.Windows.Forms.ColumnHeader();
			this.clHMark = new System.Windows.Forms.ColumnHeader();
			this.clHCategorie = new System.Windows.Forms.ColumnHeader();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.txtEditCategorie = new System.Windows.Forms.TextBox();
			this.btnNewCategorie = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.lblTitelQuestion = new System.Windows.Forms.Label();
			this.txtEditQuestion = new System.Windows.Forms.TextBox();
			this.lblTitelAnswer = new System.Windows.Forms.Label();
			this.txtEditAnswer = new System.Windows.Forms.TextBox();
			this.lblohne01 = new System.Windows.Forms.Label();
			this.lblEditVokOID = new System.Windows.Forms.Label();
			this.btnEditVokabelInsert = new System.Windows.Forms.Button();
			this.btnEditVokabelDelete = new System.Windows.Forms.Button();
			this.btnEditVokabelChancel = new System.Windows.Forms.Button();
			this.panCategorie = new System.Windows.Forms.GroupBox();
			this.livCategories = new System.Windows.Forms.ListView();
			this.clHTitel = new System.Windows.Forms.ColumnHeader();
			this.btnLoadCategorie = new System.Windows.Forms.Button();
			this.btnDelCategorie = new System.Windows.Forms.Button();
			this.panStatistik = new System.Windows.Forms.GroupBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.txtStatistik1 = new System.Windows.Forms.Label();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.txtStatistik2 = new System.Windows.Forms.Label();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.txtStatistik3 = new System.Windows.Forms.Label();
			this.toolTippVT = new System.Windows.Forms.ToolTip(this.components);
			this.myhelp = new System.Windows.Forms.HelpProvider();
			this.MenuVT = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuFileImport = new System.Windows.Forms.MenuItem();
			this.mnuFileExport = new System.Windows.Forms.MenuItem();
			this.mnuFilePrint = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuFileExit = new System.Windows.Forms.MenuItem();
			this.mnuExtra = new System.Windows.Forms.MenuItem();
			this.mnuDataTransfer = new System.Windows.Forms.MenuItem();
			this.mnuCategorieNameChange = new System.Windows.Forms.MenuItem();
			this.mnuVokabelNewSort = new System.Windows.Forms.MenuItem();
			this.mnuGroupCats = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuReminder = new System.Windows.Forms.MenuItem();
			this.mnuUserNameChange = new System.Windows.Forms.MenuItem();
			this.mnuOptions = new System.Windows.Forms.MenuItem();
			this.mnuLanguage = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnuCommentChar = new System.Windows.Forms.MenuItem();
			this.mnuSoundAktive = new System.Windows.Forms.MenuItem();
			this.mnuSoundAll = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.mnuSoundPositive = new System.Windows.Forms.MenuItem();
			this.mnuSoundNegative = new System.Windows.Forms.MenuItem();
			this.mnuSoundError = new System.Windows.Forms.MenuItem();
			this.mnuAutomaticalNextQuestion = new System.Windows.Forms.MenuItem();
			this.mnuStatistikVisible = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mnuCheckOfUpdate = new System.Windows.Forms.MenuItem();
			this.mnuSaveMyData = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.mnuShowDisplayKeybord = new System.Windows.Forms.MenuItem();
			this.mnuKeyboardlayoutChanged = new System.Windows.Forms.MenuItem();
			this.mnuHelpRange = new System.Windows.Forms.MenuItem();
			this.mnuHelpCall = new System.Windows.Forms.MenuItem();
			this.mnuSupportQuestion = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuAbout = new System.Windows.Forms.MenuItem();
			this.panVokabelnTrained.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.grbTrained.SuspendLayout();
			this.grbMultiple.SuspendLayout();
			this.panVokabelInput.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.panCategorie.SuspendLayout();
			this.panStatistik.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.SuspendLayout();
			// 
			// MenuVT
			// 
			this.MenuVT.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuFile,
				this.mnuExtra,
				this.mnuOptions,
				this.mnuHelpRange});
			// 
			// mnuFile
			// 
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuFileImport,
				this.mnuFileExport,
				this.mnuFilePrint,
				this.menuItem3,
				this.mnuFileExit});
			this.mnuFile.Text = "Datei";
			// 
			// mnuFileImport
			// 
			this.mnuFileImport.Index = 0;
			this.mnuFileImport.Text = "Importieren...";
			this.mnuFileImport.Click += new System.EventHandler(this.mnuFileImport_Click);
			// 
			// mnuFileExport
			// 
			this.mnuFileExport.Index = 1;
			this.mnuFileExport.Text = "Exportieren...";
			this.mnuFileExport.Click += new System.EventHandler(this.mnuFileExport_Click);
			// 
			// mnuFilePrint
			// 
			this.mnuFilePrint.Index = 2;
			this.mnuFilePrint.Text = "Drucken...";
			this.mnuFilePrint.Click += new System.EventHandler(this.mnuFilePrint_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 3;
			this.menuItem3.Text = "-";
			// 
			// mnuFileExit
			// 
			this.mnuFileExit.Index = 4;
			this.mnuFileExit.Text = "Beenden";
			this.mnuFileExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// mnuExtra
			// 
			this.mnuExtra.Index = 1;
			this.mnuExtra.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuDataTransfer,
				this.mnuCategorieNameChange,
				this.mnuVokabelNewSort,
				this.mnuGroupCats,
				this.menuItem1,
				this.mnuReminder,
				this.mnuUserNameChange});
			this.mnuExtra.Text = "Extras";
			// 
			// mnuDataTransfer
			// 
			this.mnuDataTransfer.Index = 0;
			this.mnuDataTransfer.Text = "Datenübernahme...";
			this.mnuDataTransfer.Click += new System.EventHandler(this.mnuDataTransfer_Click);
			// 
			// mnuCategorieNameChange
			// 
			this.mnuCategorieNameChange.Index = 1;
			this.mnuCategorieNameChange.Text = "Kategorie umbenennen...";
			this.mnuCategorieNameChange.Click += new System.EventHandler(this.mnuCategorieNameChange_Click);
			// 
			// mnuVokabelNewSort
			// 
			this.mnuVokabelNewSort.Index = 2;
			this.mnuVokabelNewSort.Text = "Vokabeln neu ordnen...";
			this.mnuVokabelNewSort.Click += new System.EventHandler(this.mnuVokabelNewSort_Click);
			// 
			// mnuGroupCats
			// 
			this.mnuGroupCats.Index = 3;
			this.mnuGroupCats.Text = "Gruppen...";
			this.mnuGroupCats.Click += new System.EventHandler(this.mnuGroupCats_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 4;
			this.menuItem1.Text = "-";
			// 
			// mnuReminder
			// 
			this.mnuReminder.Index = 5;
			this.mnuReminder.Text = "Erinnerung...";
			this.mnuReminder.Click += new System.EventHandler(this.mnuReminder_Click);
			// 
			// mnuUserNameChange
			// 
			this.mnuUserNameChange.Index = 6;
			this.mnuUserNameChange.Text = "Benutzername ändern...";
			this.mnuUserNameChange.Click += new System.EventHandler(this.mnuUserNameChange_Click);
			// 
			// mnuOptions
			// 
			this.mnuOptions.Index = 2;
			this.mnuOptions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuLanguage,
				this.menuItem4,
				this.mnuCommentChar,
				this.mnuSoundAktive,
				this.mnuAutomaticalNextQuestion,
				this.mnuStatistikVisible,
				this.menuItem5,
				this.mnuCheckOfUpdate,
				this.mnuSaveMyData,
				this.menuItem6,
				this.mnuShowDisplayKeybord,
				this.mnuKeyboardlayoutChanged});
			this.mnuOptions.Text = "Optionen";
			// 
			// mnuLanguage
			// 
			this.mnuLanguage.Index = 0;
			this.mnuLanguage.Text = "Sprache";
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 1;
			this.menuItem4.Text = "-";
			// 
			// mnuCommentChar
			// 
			this.mnuCommentChar.Index = 2;
			this.mnuCommentChar.Text = "Kommentarzeichen...";
			this.mnuCommentChar.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// mnuSoundAktive
			// 
			this.mnuSoundAktive.Index = 3;
			this.mnuSoundAktive.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuSoundAll,
				this.menuItem8,
				this.mnuSoundPositive,
				this.mnuSoundNegative,
				this.mnuSoundError});
			this.mnuSoundAktive.Text = "Töne";
			// 
			// mnuSoundAll
			// 
			this.mnuSoundAll.Index = 0;
			this.mnuSoundAll.Text = "Alle Töne";
			this.mnuSoundAll.Click += new System.EventHandler(this.mnuSoundAll_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 1;
			this.menuItem8.Text = "-";
			// 
			// mnuSoundPositive
			// 
			this.mnuSoundPositive.Index = 2;
			this.mnuSoundPositive.Text = "Richtige Antwort";
			this.mnuSoundPositive.Click += new System.EventHandler(this.mnuSoundPositive_Click);
			// 
			// mnuSoundNegative
			// 
			this.mnuSoundNegative.Index = 3;
			this.mnuSoundNegative.Text = "Falsche Antwort";
			this.mnuSoundNegative.Click += new System.EventHandler(this.mnuSoundNegative_Click);
			// 
			// mnuSoundError
			// 
			this.mnuSoundError.Index = 4;
			this.mnuSoundError.Text = "Hinweise und Fehler";
			this.mnuSoundError.Click += new System.EventHandler(this.mnuSoundError_Click);
			// 
			// mnuAutomaticalNextQuestion
			// 
			this.mnuAutomaticalNextQuestion.Index = 4;
			this.mnuAutomaticalNextQuestion.Text = "Automatisch nächste Frage";
			this.mnuAutomaticalNextQuestion.Checked = true;
			this.mnuAutomaticalNextQuestion.Click += new System.EventHandler(this.mnuAutomaticalNextQuestion_Click);
			// 
			// mnuStatistikVisible
			// 
			this.mnuStatistikVisible.Index = 5;
			this.mnuStatistikVisible.Text = "Statistik ausblenden";
			this.mnuStatistikVisible.Click += new System.EventHandler(this.mnuStatistikVisible_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 6;
			this.menuItem5.Text = "-";
			// 
			// mnuCheckOfUpdate
			// 
			this.mnuCheckOfUpdate.Index = 7;
			this.mnuCheckOfUpdate.Text = "Beim Start nach Updates suchen";
			this.mnuCheckOfUpdate.Click += new System.EventHandler(this.mnuCheckOfUpdate_Click);
			// 
			// mnuSaveMyData
			// 
			this.mnuSaveMyData.Index = 8;
			this.mnuSaveMyData.Text = "Meine Daten sichern...";
			this.mnuSaveMyData.Click += new System.EventHandler(this.mnuSaveMyData_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 9;
			this.menuItem6.Text = "-";
			// 
			// mnuShowDisplayKeybord
			// 
			this.mnuShowDisplayKeybord.Index = 10;
			this.mnuShowDisplayKeybord.Text = "Bildschirmtastatur";
			this.mnuShowDisplayKeybord.Click += new System.EventHandler(this.mnuShowDisplayKeybord_Click);
			// 
			// mnuKeyboardlayoutChanged
			// 
			this.mnuKeyboardlayoutChanged.Index = 11;
			this.mnuKeyboardlayoutChanged.Text = "Tastaturlayout wechseln";
			this.mnuKeyboardlayoutChanged.Click += new System.EventHandler(this.mnuKeyboardlayoutChanged_Click);
			// 
			// mnuHelpRange
			// 
			this.mnuHelpRange.Index = 3;
			this.mnuHelpRange.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuHelpCall,
				this.mnuSupportQuestion,
				this.menuItem2,
				this.mnuAbout});
			this.mnuHelpRange.Text = "?";
			// 
			// mnuHelpCall
			// 
			this.mnuHelpCall.Index = 0;
			this.mnuHelpCall.Text = "Hilfe";
			this.mnuHelpCall.Click += new System.EventHandler(this.mnuHelpCall_Click);
			// 
			// mnuSupportQuestion
			// 
			this.mnuSupportQuestion.Index = 1;
			this.mnuSupportQuestion.Text = "Support...";
			this.mnuSupportQuestion.Click += new System.EventHandler(this.mnuSupportQuestion_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
			this.menuItem2.Text = "-";
			// 
			// mnuAbout
			// 
			this.mnuAbout.Index = 3;
			this.mnuAbout.Text = "Über...";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// btnVokabelnUeben
			// 
			this.btnVokabelnUeben.Location = new System.Drawing.Point(8, 8);
			this.btnVokabelnUeben.Name = "btnVokabelnUeben";
			this.btnVokabelnUeben.Size = new System.Drawing.Size(88, 40);
			this.btnVokabelnUeben.TabIndex = 0;
			this.btnVokabelnUeben.Text = "Vokabeln üben";
			this.btnVokabelnUeben.Click += new System.EventHandler(this.btnVokabelnUeben_Click);
			// 
			// btnVokabelnMultiple
			// 
			this.btnVokabelnMultiple.Location = new System.Drawing.Point(8, 52);
			this.btnVokabelnMultiple.Name = "btnVokabelnMultiple";
			this.btnVokabelnMultiple.Size = new System.Drawing.Size(88, 40);
			this.btnVokabelnMultiple.TabIndex = 1;
			this.btnVokabelnMultiple.Text = "Multiple Choice";
			this.btnVokabelnMultiple.Click += new System.EventHandler(this.btnVokabelnMultiple_Click);
			// 
			// btnInputVokabeln
			// 
			this.btnInputVokabeln.Location = new System.Drawing.Point(8, 96);
			this.btnInputVokabeln.Name = "btnInputVokabeln";
			this.btnInputVokabeln.Size = new System.Drawing.Size(88, 40);
			this.btnInputVokabeln.TabIndex = 2;
			this.btnInputVokabeln.Text = "Vokabeln eingeben";
			this.btnInputVokabeln.Click += new System.EventHandler(this.btnInputVokabeln_Click);
			// 
			// btnTraining
			// 
			this.btnTraining.Location = new System.Drawing.Point(8, 140);
			this.btnTraining.Name = "btnTraining";
			this.btnTraining.Size = new System.Drawing.Size(88, 40);
			this.btnTraining.TabIndex = 3;
			this.btnTraining.Text = "Training";
			this.btnTraining.Click += new System.EventHandler(this.btnTraining_Click);
			// 
			// btnUser
			// 
			this.btnUser.Location = new System.Drawing.Point(8, 184);
			this.btnUser.Name = "btnUser";
			this.btnUser.Size = new System.Drawing.Size(88, 40);
			this.btnUser.TabIndex = 4;
			this.btnUser.Text = "Benutzer";
			this.btnUser.Click += new System.EventHandler(this.btnUser_Click);
			// 
			// btnGroup
			// 
			this.btnGroup.Location = new System.Drawing.Point(8, 228);
			this.btnGroup.Name = "btnGroup";
			this.btnGroup.Size = new System.Drawing.Size(88, 40);
			this.btnGroup.TabIndex = 5;
			this.btnGroup.Text = "Gruppen";
			this.btnGroup.Click += new System.EventHandler(this.btnGroup_Click);
			// 
			// btnSupport
			// 
			this.btnSupport.Location = new System.Drawing.Point(8, 272);
			this.btnSupport.Name = "btnSupport";
			this.btnSupport.Size = new System.Drawing.Size(88, 40);
			this.btnSupport.TabIndex = 6;
			this.btnSupport.Text = "Support";
			this.btnSupport.Click += new System.EventHandler(this.btnSupport_Click);
			// 
			// btnHelp
			// 
			this.btnHelp.Location = new System.Drawing.Point(8, 316);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(88, 40);
			this.btnHelp.TabIndex = 7;
			this.btnHelp.Text = "Hilfe";
			this.btnHelp.Click += new System.EventHandler(this.mnuHelpCall_Click);
			// 
			// btnCodeInput
			// 
			this.btnCodeInput.Location = new System.Drawing.Point(8, 360);
			this.btnCodeInput.Name = "btnCodeInput";
			this.btnCodeInput.Size = new System.Drawing.Size(88, 40);
			this.btnCodeInput.TabIndex = 8;
			this.btnCodeInput.Text = "Code eingeben";
			this.btnCodeInput.Click += new System.EventHandler(this.btnCodeInput_Click);
			// 
			// btnRegistrie
			// 
			this.btnRegistrie.Location = new System.Drawing.Point(8, 404);
			this.btnRegistrie.Name = "btnRegistrie";
			this.btnRegistrie.Size = new System.Drawing.Size(88, 40);
			this.btnRegistrie.TabIndex = 9;
			this.btnRegistrie.Text = "Registrieren";
			this.btnRegistrie.Click += new System.EventHandler(this.btnRegistrie_Click);
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(8, 448);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(88, 40);
			this.btnExit.TabIndex = 10;
			this.btnExit.Text = "Beenden";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// btnTest
			// 
			this.btnTest.Location = new System.Drawing.Point(8, 492);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new System.Drawing.Size(88, 40);
			this.btnTest.TabIndex = 11;
			this.btnTest.Text = "Test";
			this.btnTest.Visible = false;
			this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
			// 
			// panVokabelnTrained
			// 
			this.panVokabelnTrained.Controls.Add(this.grbMultiple);
			this.panVokabelnTrained.Controls.Add(this.grbTrained);
			this.panVokabelnTrained.Controls.Add(this.Eye1);
			this.panVokabelnTrained.Controls.Add(this.btnNext);
			this.panVokabelnTrained.Controls.Add(this.groupBox1);
			this.panVokabelnTrained.Controls.Add(this.groupBox3);
			this.panVokabelnTrained.Location = new System.Drawing.Point(104, 8);
			this.panVokabelnTrained.Name = "panVokabelnTrained";
			this.panVokabelnTrained.Size = new System.Drawing.Size(440, 484);
			this.panVokabelnTrained.TabIndex = 12;
			this.panVokabelnTrained.Text = "Vokabeln üben";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.lblCountMustTrained);
			this.groupBox3.Controls.Add(this.lblCountLoadedVokabel);
			this.groupBox3.Controls.Add(this.lblCategorieInfo);
			this.groupBox3.Location = new System.Drawing.Point(8, 16);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(424, 64);
			this.groupBox3.TabIndex = 13;
			this.groupBox3.Text = "Geladene Kategorie / Unit";
			// 
			// lblCategorieInfo
			// 
			this.lblCategorieInfo.Location = new System.Drawing.Point(8, 16);
			this.lblCategorieInfo.Name = "lblCategorieInfo";
			this.lblCategorieInfo.Size = new System.Drawing.Size(408, 20);
			this.lblCategorieInfo.TabIndex = 14;
			this.lblCategorieInfo.Text = "";
			// 
			// lblCountLoadedVokabel
			// 
			this.lblCountLoadedVokabel.Location = new System.Drawing.Point(8, 38);
			this.lblCountLoadedVokabel.Name = "lblCountLoadedVokabel";
			this.lblCountLoadedVokabel.Size = new System.Drawing.Size(200, 20);
			this.lblCountLoadedVokabel.TabIndex = 15;
			this.lblCountLoadedVokabel.Text = "";
			// 
			// lblCountMustTrained
			// 
			this.lblCountMustTrained.Location = new System.Drawing.Point(216, 38);
			this.lblCountMustTrained.Name = "lblCountMustTrained";
			this.lblCountMustTrained.Size = new System.Drawing.Size(200, 20);
			this.lblCountMustTrained.TabIndex = 16;
			this.lblCountMustTrained.Text = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnResetTray7);
			this.groupBox1.Controls.Add(this.TrayInfo7);
			this.groupBox1.Controls.Add(this.TrayInfo6);
			this.groupBox1.Controls.Add(this.TrayInfo5);
			this.groupBox1.Controls.Add(this.TrayInfo4);
			this.groupBox1.Controls.Add(this.TrayInfo3);
			this.groupBox1.Controls.Add(this.TrayInfo2);
			this.groupBox1.Controls.Add(this.TrayInfo1);
			this.groupBox1.Location = new System.Drawing.Point(8, 84);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(300, 112);
			this.groupBox1.TabIndex = 17;
			this.groupBox1.Text = "Lernkartei";
			// 
			// TrayInfo1
			// 
			this.TrayInfo1.Location = new System.Drawing.Point(8, 16);
			this.TrayInfo1.Name = "TrayInfo1";
			this.TrayInfo1.Size = new System.Drawing.Size(140, 20);
			this.TrayInfo1.TabIndex = 18;
			this.TrayInfo1.Text = "";
			// 
			// TrayInfo2
			// 
			this.TrayInfo2.Location = new System.Drawing.Point(8, 38);
			this.TrayInfo2.Name = "TrayInfo2";
			this.TrayInfo2.Size = new System.Drawing.Size(140, 20);
			this.TrayInfo2.TabIndex = 19;
			this.TrayInfo2.Text = "";
			// 
			// TrayInfo3
			// 
			this.TrayInfo3.Location = new System.Drawing.Point(8, 60);
			this.TrayInfo3.Name = "TrayInfo3";
			this.TrayInfo3.Size = new System.Drawing.Size(140, 20);
			this.TrayInfo3.TabIndex = 20;
			this.TrayInfo3.Text = "";
			// 
			// TrayInfo4
			// 
			this.TrayInfo4.Location = new System.Drawing.Point(8, 82);
			this.TrayInfo4.Name = "TrayInfo4";
			this.TrayInfo4.Size = new System.Drawing.Size(140, 20);
			this.TrayInfo4.TabIndex = 21;
			this.TrayInfo4.Text = "";
			// 
			// TrayInfo5
			// 
			this.TrayInfo5.Location = new System.Drawing.Point(152, 16);
			this.TrayInfo5.Name = "TrayInfo5";
			this.TrayInfo5.Size = new System.Drawing.Size(140, 20);
			this.TrayInfo5.TabIndex = 22;
			this.TrayInfo5.Text = "";
			// 
			// TrayInfo6
			// 
			this.TrayInfo6.Location = new System.Drawing.Point(152, 38);
			this.TrayInfo6.Name = "TrayInfo6";
			this.TrayInfo6.Size = new System.Drawing.Size(140, 20);
			this.TrayInfo6.TabIndex = 23;
			this.TrayInfo6.Text = "";
			// 
			// TrayInfo7
			// 
			this.TrayInfo7.Location = new System.Drawing.Point(152, 60);
			this.TrayInfo7.Name = "TrayInfo7";
			this.TrayInfo7.Size = new System.Drawing.Size(140, 20);
			this.TrayInfo7.TabIndex = 24;
			this.TrayInfo7.Text = "";
			// 
			// btnResetTray7
			// 
			this.btnResetTray7.Location = new System.Drawing.Point(152, 82);
			this.btnResetTray7.Name = "btnResetTray7";
			this.btnResetTray7.Size = new System.Drawing.Size(140, 24);
			this.btnResetTray7.TabIndex = 25;
			this.btnResetTray7.Text = "Fach 7 zurücksetzen";
			this.btnResetTray7.Click += new System.EventHandler(this.btnResetTray7_Click);
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(316, 92);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(116, 40);
			this.btnNext.TabIndex = 26;
			this.btnNext.Text = "Nächste Frage";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// Eye1
			// 
			this.Eye1.Location = new System.Drawing.Point(316, 144);
			this.Eye1.Name = "Eye1";
			this.Eye1.Size = new System.Drawing.Size(32, 32);
			this.Eye1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.Eye1.TabStop = false;
			// 
			// grbTrained
			// 
			this.grbTrained.Controls.Add(this.btnChancelTrained1);
			this.grbTrained.Controls.Add(this.TurnedQuestionAnswerRandom);
			this.grbTrained.Controls.Add(this.TurnedQuestionAnswer);
			this.grbTrained.Controls.Add(this.QuestionExtraInfo);
			this.grbTrained.Controls.Add(this.lblSuccessInfo);
			this.grbTrained.Controls.Add(this.txtInputAnswer);
			this.grbTrained.Controls.Add(this.lblAnswerInfo);
			this.grbTrained.Controls.Add(this.txtShowQuestion);
			this.grbTrained.Controls.Add(this.lblQuestionInfo);
			this.grbTrained.Location = new System.Drawing.Point(8, 200);
			this.grbTrained.Name = "grbTrained";
			this.grbTrained.Size = new System.Drawing.Size(424, 276);
			this.grbTrained.TabIndex = 27;
			this.grbTrained.Text = "";
			// 
			// lblQuestionInfo
			// 
			this.lblQuestionInfo.Location = new System.Drawing.Point(8, 16);
			this.lblQuestionInfo.Name = "lblQuestionInfo";
			this.lblQuestionInfo.Size = new System.Drawing.Size(408, 16);
			this.lblQuestionInfo.TabIndex = 28;
			this.lblQuestionInfo.Text = "Frage:";
			// 
			// txtShowQuestion
			// 
			this.txtShowQuestion.Location = new System.Drawing.Point(8, 34);
			this.txtShowQuestion.Name = "txtShowQuestion";
			this.txtShowQuestion.Size = new System.Drawing.Size(408, 48);
			this.txtShowQuestion.TabIndex = 29;
			this.txtShowQuestion.Text = "";
			this.txtShowQuestion.Multiline = true;
			this.txtShowQuestion.ReadOnly = true;
			this.txtShowQuestion.MouseHover += new System.EventHandler(this.txtShowQuestion_MouseHover);
			this.txtShowQuestion.MouseLeave += new System.EventHandler(this.txtShowQuestion_MouseLeave);
			// 
			// lblAnswerInfo
			// 
			this.lblAnswerInfo.Location = new System.Drawing.Point(8, 88);
			this.lblAnswerInfo.Name = "lblAnswerInfo";
			this.lblAnswerInfo.Size = new System.Drawing.Size(408, 16);
			this.lblAnswerInfo.TabIndex = 30;
			this.lblAnswerInfo.Text = "Deine Antwort:";
			// 
			// txtInputAnswer
			// 
			this.txtInputAnswer.Location = new System.Drawing.Point(8, 106);
			this.txtInputAnswer.Name = "txtInputAnswer";
			this.txtInputAnswer.Size = new System.Drawing.Size(408, 20);
			this.txtInputAnswer.TabIndex = 31;
			this.txtInputAnswer.Text = "";
			this.txtInputAnswer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInputAnswer_KeyPress);
			// 
			// lblSuccessInfo
			// 
			this.lblSuccessInfo.Location = new System.Drawing.Point(8, 132);
			this.lblSuccessInfo.Name = "lblSuccessInfo";
			this.lblSuccessInfo.Size = new System.Drawing.Size(408, 36);
			this.lblSuccessInfo.TabIndex = 32;
			this.lblSuccessInfo.Text = "";
			// 
			// QuestionExtraInfo
			// 
			this.QuestionExtraInfo.Location = new System.Drawing.Point(8, 172);
			this.QuestionExtraInfo.Name = "QuestionExtraInfo";
			this.QuestionExtraInfo.Size = new System.Drawing.Size(408, 16);
			this.QuestionExtraInfo.TabIndex = 33;
			this.QuestionExtraInfo.Text = "";
			// 
			// TurnedQuestionAnswer
			// 
			this.TurnedQuestionAnswer.Location = new System.Drawing.Point(8, 194);
			this.TurnedQuestionAnswer.Name = "TurnedQuestionAnswer";
			this.TurnedQuestionAnswer.Size = new System.Drawing.Size(200, 20);
			this.TurnedQuestionAnswer.TabIndex = 34;
			this.TurnedQuestionAnswer.Text = "Frage und Antwort tauschen";
			this.TurnedQuestionAnswer.CheckedChanged += new System.EventHandler(this.TurnedQuestionAnswer_CheckedChanged);
			// 
			// TurnedQuestionAnswerRandom
			// 
			this.TurnedQuestionAnswerRandom.Location = new System.Drawing.Point(216, 194);
			this.TurnedQuestionAnswerRandom.Name = "TurnedQuestionAnswerRandom";
			this.TurnedQuestionAnswerRandom.Size = new System.Drawing.Size(200, 20);
			this.TurnedQuestionAnswerRandom.TabIndex = 35;
			this.TurnedQuestionAnswerRandom.Text = "zufällig tauschen";
			// 
			// btnChancelTrained1
			// 
			this.btnChancelTrained1.Location = new System.Drawing.Point(300, 226);
			this.btnChancelTrained1.Name = "btnChancelTrained1";
			this.btnChancelTrained1.Size = new System.Drawing.Size(116, 40);
			this.btnChancelTrained1.TabIndex = 36;
			this.btnChancelTrained1.Text = "Abbrechen";
			this.btnChancelTrained1.Click += new System.EventHandler(this.btnChancelTrained_Click);
			// 
			// grbMultiple
			// 
			this.grbMultiple.Controls.Add(this.btnChancelTrained2);
			this.grbMultiple.Controls.Add(this.TurnedQuestionAnswer_Multi);
			this.grbMultiple.Controls.Add(this.lblSuccessfulMulti);
			this.grbMultiple.Controls.Add(this.Answer3);
			this.grbMultiple.Controls.Add(this.lblAnswerTitel3);
			this.grbMultiple.Controls.Add(this.Answer2);
			this.grbMultiple.Controls.Add(this.lblAnswerTitel2);
			this.grbMultiple.Controls.Add(this.Answer1);
			this.grbMultiple.Controls.Add(this.lblAnswerTitel1);
			this.grbMultiple.Controls.Add(this.lblQeustionMulti);
			this.grbMultiple.Controls.Add(this.lblQuestionMultiInfo);
			this.grbMultiple.Location = new System.Drawing.Point(8, 200);
			this.grbMultiple.Name = "grbMultiple";
			this.grbMultiple.Size = new System.Drawing.Size(424, 276);
			this.grbMultiple.TabIndex = 37;
			this.grbMultiple.Text = "";
			this.grbMultiple.Visible = false;
			this.grbMultiple.VisibleChanged += new System.EventHandler(this.grbMultiple_VisibleChanged);
			// 
			// lblQuestionMultiInfo
			// 
			this.lblQuestionMultiInfo.Location = new System.Drawing.Point(8, 16);
			this.lblQuestionMultiInfo.Name = "lblQuestionMultiInfo";
			this.lblQuestionMultiInfo.Size = new System.Drawing.Size(408, 16);
			this.lblQuestionMultiInfo.TabIndex = 38;
			this.lblQuestionMultiInfo.Text = "";
			// 
			// lblQeustionMulti
			// 
			this.lblQeustionMulti.Location = new System.Drawing.Point(8, 34);
			this.lblQeustionMulti.Name = "lblQeustionMulti";
			this.lblQeustionMulti.Size = new System.Drawing.Size(408, 40);
			this.lblQeustionMulti.TabIndex = 39;
			this.lblQeustionMulti.Text = "";
			// 
			// lblAnswerTitel1
			// 
			this.lblAnswerTitel1.Location = new System.Drawing.Point(8, 82);
			this.lblAnswerTitel1.Name = "lblAnswerTitel1";
			this.lblAnswerTitel1.Size = new System.Drawing.Size(70, 20);
			this.lblAnswerTitel1.TabIndex = 40;
			this.lblAnswerTitel1.Text = "Antwort 1:";
			// 
			// Answer1
			// 
			this.Answer1.Location = new System.Drawing.Point(80, 80);
			this.Answer1.Name = "Answer1";
			this.Answer1.Size = new System.Drawing.Size(336, 22);
			this.Answer1.TabIndex = 41;
			this.Answer1.Text = "";
			this.Answer1.CheckedChanged += new System.EventHandler(this.Answer_CheckedChanged);
			// 
			// lblAnswerTitel2
			// 
			this.lblAnswerTitel2.Location = new System.Drawing.Point(8, 108);
			this.lblAnswerTitel2.Name = "lblAnswerTitel2";
			this.lblAnswerTitel2.Size = new System.Drawing.Size(70, 20);
			this.lblAnswerTitel2.TabIndex = 42;
			this.lblAnswerTitel2.Text = "Antwort 2:";
			// 
			// Answer2
			// 
			this.Answer2.Location = new System.Drawing.Point(80, 106);
			this.Answer2.Name = "Answer2";
			this.Answer2.Size = new System.Drawing.Size(336, 22);
			this.Answer2.TabIndex = 43;
			this.Answer2.Text = "";
			this.Answer2.CheckedChanged += new System.EventHandler(this.Answer_CheckedChanged);
			// 
			// lblAnswerTitel3
			// 
			this.lblAnswerTitel3.Location = new System.Drawing.Point(8, 134);
			this.lblAnswerTitel3.Name = "lblAnswerTitel3";
			this.lblAnswerTitel3.Size = new System.Drawing.Size(70, 20);
			this.lblAnswerTitel3.TabIndex = 44;
			this.lblAnswerTitel3.Text = "Antwort 3:";
			// 
			// Answer3
			// 
			this.Answer3.Location = new System.Drawing.Point(80, 132);
			this.Answer3.Name = "Answer3";
			this.Answer3.Size = new System.Drawing.Size(336, 22);
			this.Answer3.TabIndex = 45;
			this.Answer3.Text = "";
			this.Answer3.CheckedChanged += new System.EventHandler(this.Answer_CheckedChanged);
			// 
			// lblSuccessfulMulti
			// 
			this.lblSuccessfulMulti.Location = new System.Drawing.Point(8, 162);
			this.lblSuccessfulMulti.Name = "lblSuccessfulMulti";
			this.lblSuccessfulMulti.Size = new System.Drawing.Size(408, 36);
			this.lblSuccessfulMulti.TabIndex = 46;
			this.lblSuccessfulMulti.Text = "";
			// 
			// TurnedQuestionAnswer_Multi
			// 
			this.TurnedQuestionAnswer_Multi.Location = new System.Drawing.Point(8, 204);
			this.TurnedQuestionAnswer_Multi.Name = "TurnedQuestionAnswer_Multi";
			this.TurnedQuestionAnswer_Multi.Size = new System.Drawing.Size(250, 20);
			this.TurnedQuestionAnswer_Multi.TabIndex = 47;
			this.TurnedQuestionAnswer_Multi.Text = "Frage und Antwort tauschen";
			this.TurnedQuestionAnswer_Multi.CheckedChanged += new System.EventHandler(this.TurnedQuestionAnswer_CheckedChanged);
			// 
			// btnChancelTrained2
			// 
			this.btnChancelTrained2.Location = new System.Drawing.Point(300, 226);
			this.btnChancelTrained2.Name = "btnChancelTrained2";
			this.btnChancelTrained2.Size = new System.Drawing.Size(116, 40);
			this.btnChancelTrained2.TabIndex = 48;
			this.btnChancelTrained2.Text = "Abbrechen";
			this.btnChancelTrained2.Click += new System.EventHandler(this.btnChancelTrained_Click);
			// 
			// panVokabelInput
			// 
			this.panVokabelInput.Controls.Add(this.groupBox4);
			this.panVokabelInput.Controls.Add(this.groupBox2);
			this.panVokabelInput.Controls.Add(this.livVokabels);
			this.panVokabelInput.Location = new System.Drawing.Point(104, 8);
			this.panVokabelInput.Name = "panVokabelInput";
			this.panVokabelInput.Size = new System.Drawing.Size(440, 484);
			this.panVokabelInput.TabIndex = 49;
			this.panVokabelInput.Text = "Vokabeln eingeben";
			this.panVokabelInput.Visible = false;
			// 
			// livVokabels
			// 
			this.livVokabels.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.clHID,
				this.clHTrays,
				this.clHQuestion,
				this.clHAnswer,
				this.clHMark,
				this.clHCategorie});
			this.livVokabels.FullRowSelect = true;
			this.livVokabels.HideSelection = false;
			this.livVokabels.MultiSelect = false;
			this.livVokabels.Location = new System.Drawing.Point(8, 16);
			this.livVokabels.Name = "livVokabels";
			this.livVokabels.Size = new System.Drawing.Size(424, 248);
			this.livVokabels.TabIndex = 50;
			this.livVokabels.View = System.Windows.Forms.View.Details;
			this.livVokabels.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.livVokabels_ColumnClick);
			this.livVokabels.SelectedIndexChanged += new System.EventHandler(this.livVokabels_SelectedIndexChanged);
			// 
			// clHID
			// 
			this.clHID.Text = "Id";
			this.clHID.Width = 40;
			// 
			// clHTrays
			// 
			this.clHTrays.Text = "im Fach";
			this.clHTrays.Width = 50;
			// 
			// clHQuestion
			// 
			this.clHQuestion.Text = "Frage";
			this.clHQuestion.Width = 110;
			// 
			// clHAnswer
			// 
			this.clHAnswer.Text = "Antwort";
			this.clHAnswer.Width = 110;
			// 
			// clHMark
			// 
			this.clHMark.Text = "Note";
			this.clHMark.Width = 60;
			// 
			// clHCategorie
			// 
			this.clHCategorie.Text = "Kategorie";
			this.clHCategorie.Width = 90;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.btnNewCategorie);
			this.groupBox2.Controls.Add(this.txtEditCategorie);
			this.groupBox2.Location = new System.Drawing.Point(8, 268);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(424, 52);
			this.groupBox2.TabIndex = 51;
			this.groupBox2.Text = "Kategorie / Unit";
			// 
			// txtEditCategorie
			// 
			this.txtEditCategorie.Location = new System.Drawing.Point(8, 20);
			this.txtEditCategorie.Name = "txtEditCategorie";
			this.txtEditCategorie.Size = new System.Drawing.Size(296, 20);
			this.txtEditCategorie.TabIndex = 52;
			this.txtEditCategorie.Text = "";
			// 
			// btnNewCategorie
			// 
			this.btnNewCategorie.Location = new System.Drawing.Point(312, 14);
			this.btnNewCategorie.Name = "btnNewCategorie";
			this.btnNewCategorie.Size = new System.Drawing.Size(104, 30);
			this.btnNewCategorie.TabIndex = 53;
			this.btnNewCategorie.Text = "Neu";
			this.btnNewCategorie.Click += new System.EventHandler(this.btnNewCategorie_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.btnEditVokabelChancel);
			this.groupBox4.Controls.Add(this.btnEditVokabelDelete);
			this.groupBox4.Controls.Add(this.btnEditVokabelInsert);
			this.groupBox4.Controls.Add(this.lblEditVokOID);
			this.groupBox4.Controls.Add(this.lblohne01);
			this.groupBox4.Controls.Add(this.txtEditAnswer);
			this.groupBox4.Controls.Add(this.lblTitelAnswer);
			this.groupBox4.Controls.Add(this.txtEditQuestion);
			this.groupBox4.Controls.Add(this.lblTitelQuestion);
			this.groupBox4.Location = new System.Drawing.Point(8, 324);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(424, 152);
			this.groupBox4.TabIndex = 54;
			this.groupBox4.Text = "Vokabel";
			// 
			// lblTitelQuestion
			// 
			this.lblTitelQuestion.Location = new System.Drawing.Point(8, 22);
			this.lblTitelQuestion.Name = "lblTitelQuestion";
			this.lblTitelQuestion.Size = new System.Drawing.Size(80, 16);
			this.lblTitelQuestion.TabIndex = 55;
			this.lblTitelQuestion.Text = "Frage:";
			// 
			// txtEditQuestion
			// 
			this.txtEditQuestion.Location = new System.Drawing.Point(96, 20);
			this.txtEditQuestion.Name = "txtEditQuestion";
			this.txtEditQuestion.Size = new System.Drawing.Size(320, 20);
			this.txtEditQuestion.TabIndex = 56;
			this.txtEditQuestion.Text = "";
			this.txtEditQuestion.Leave += new System.EventHandler(this.txtEditQuestion_Leave);
			this.txtEditQuestion.TextChanged += new System.EventHandler(this.txtEditQuestion_TextChanged);
			// 
			// lblTitelAnswer
			// 
			this.lblTitelAnswer.Location = new System.Drawing.Point(8, 48);
			this.lblTitelAnswer.Name = "lblTitelAnswer";
			this.lblTitelAnswer.Size = new System.Drawing.Size(80, 16);
			this.lblTitelAnswer.TabIndex = 57;
			this.lblTitelAnswer.Text = "Antwort:";
			// 
			// txtEditAnswer
			// 
			this.txtEditAnswer.Location = new System.Drawing.Point(96, 46);
			this.txtEditAnswer.Name = "txtEditAnswer";
			this.txtEditAnswer.Size = new System.Drawing.Size(320, 20);
			this.txtEditAnswer.TabIndex = 58;
			this.txtEditAnswer.Text = "";
			// 
			// lblohne01
			// 
			this.lblohne01.Location = new System.Drawing.Point(8, 74);
			this.lblohne01.Name = "lblohne01";
			this.lblohne01.Size = new System.Drawing.Size(80, 16);
			this.lblohne01.TabIndex = 59;
			this.lblohne01.Text = "Id:";
			// 
			// lblEditVokOID
			// 
			this.lblEditVokOID.Location = new System.Drawing.Point(96, 74);
			this.lblEditVokOID.Name = "lblEditVokOID";
			this.lblEditVokOID.Size = new System.Drawing.Size(80, 16);
			this.lblEditVokOID.TabIndex = 60;
			this.lblEditVokOID.Text = "";
			// 
			// btnEditVokabelInsert
			// 
			this.btnEditVokabelInsert.Location = new System.Drawing.Point(96, 100);
			this.btnEditVokabelInsert.Name = "btnEditVokabelInsert";
			this.btnEditVokabelInsert.Size = new System.Drawing.Size(104, 40);
			this.btnEditVokabelInsert.TabIndex = 61;
			this.btnEditVokabelInsert.Text = "Speichern";
			this.btnEditVokabelInsert.Click += new System.EventHandler(this.btnEditVokabelInsert_Click);
			// 
			// btnEditVokabelDelete
			// 
			this.btnEditVokabelDelete.Location = new System.Drawing.Point(204, 100);
			this.btnEditVokabelDelete.Name = "btnEditVokabelDelete";
			this.btnEditVokabelDelete.Size = new System.Drawing.Size(104, 40);
			this.btnEditVokabelDelete.TabIndex = 62;
			this.btnEditVokabelDelete.Text = "Löschen";
			this.btnEditVokabelDelete.Click += new System.EventHandler(this.btnEditVokabelDelete_Click);
			// 
			// btnEditVokabelChancel
			// 
			this.btnEditVokabelChancel.Location = new System.Drawing.Point(312, 100);
			this.btnEditVokabelChancel.Name = "btnEditVokabelChancel";
			this.btnEditVokabelChancel.Size = new System.Drawing.Size(104, 40);
			this.btnEditVokabelChancel.TabIndex = 63;
			this.btnEditVokabelChancel.Text = "Abbrechen";
			this.btnEditVokabelChancel.Click += new System.EventHandler(this.btnEditVokabelChancel_Click);
			// 
			// panCategorie
			// 
			this.panCategorie.Controls.Add(this.btnDelCategorie);
			this.panCategorie.Controls.Add(this.btnLoadCategorie);
			this.panCategorie.Controls.Add(this.livCategories);
			this.panCategorie.Location = new System.Drawing.Point(552, 8);
			this.panCategorie.Name = "panCategorie";
			this.panCategorie.Size = new System.Drawing.Size(240, 300);
			this.panCategorie.TabIndex = 64;
			this.panCategorie.Text = "Kategorien / Units";
			// 
			// livCategories
			// 
			this.livCategories.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.clHTitel});
			this.livCategories.CheckBoxes = true;
			this.livCategories.FullRowSelect = true;
			this.livCategories.HideSelection = false;
			this.livCategories.Location = new System.Drawing.Point(8, 16);
			this.livCategories.Name = "livCategories";
			this.livCategories.Size = new System.Drawing.Size(224, 236);
			this.livCategories.TabIndex = 65;
			this.livCategories.View = System.Windows.Forms.View.Details;
			this.livCategories.SelectedIndexChanged += new System.EventHandler(this.livCategories_SelectedIndexChanged);
			this.livCategories.Resize += new System.EventHandler(this.livCategories_Resize);
			// 
			// clHTitel
			// 
			this.clHTitel.Text = "Kategorie / Unit";
			this.clHTitel.Width = 200;
			// 
			// btnLoadCategorie
			// 
			this.btnLoadCategorie.Location = new System.Drawing.Point(8, 256);
			this.btnLoadCategorie.Name = "btnLoadCategorie";
			this.btnLoadCategorie.Size = new System.Drawing.Size(108, 36);
			this.btnLoadCategorie.TabIndex = 66;
			this.btnLoadCategorie.Text = "Laden";
			this.btnLoadCategorie.Click += new System.EventHandler(this.btnLoadCategorie_Click);
			// 
			// btnDelCategorie
			// 
			this.btnDelCategorie.Location = new System.Drawing.Point(124, 256);
			this.btnDelCategorie.Name = "btnDelCategorie";
			this.btnDelCategorie.Size = new System.Drawing.Size(108, 36);
			this.btnDelCategorie.TabIndex = 67;
			this.btnDelCategorie.Text = "Löschen";
			this.btnDelCategorie.Click += new System.EventHandler(this.btnDelCategorie_Click);
			// 
			// panStatistik
			// 
			this.panStatistik.Controls.Add(this.groupBox7);
			this.panStatistik.Controls.Add(this.groupBox6);
			this.panStatistik.Controls.Add(this.groupBox5);
			this.panStatistik.Location = new System.Drawing.Point(552, 312);
			this.panStatistik.Name = "panStatistik";
			this.panStatistik.Size = new System.Drawing.Size(240, 180);
			this.panStatistik.TabIndex = 68;
			this.panStatistik.Text = "Statistik";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.txtStatistik1);
			this.groupBox5.Location = new System.Drawing.Point(8, 16);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(224, 52);
			this.groupBox5.TabIndex = 69;
			this.groupBox5.Text = "Heute";
			// 
			// txtStatistik1
			// 
			this.txtStatistik1.Location = new System.Drawing.Point(6, 16);
			this.txtStatistik1.Name = "txtStatistik1";
			this.txtStatistik1.Size = new System.Drawing.Size(212, 32);
			this.txtStatistik1.TabIndex = 70;
			this.txtStatistik1.Text = "";
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.txtStatistik2);
			this.groupBox6.Location = new System.Drawing.Point(8, 70);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(224, 52);
			this.groupBox6.TabIndex = 71;
			this.groupBox6.Text = "Letzte 7 Tage";
			// 
			// txtStatistik2
			// 
			this.txtStatistik2.Location = new System.Drawing.Point(6, 16);
			this.txtStatistik2.Name = "txtStatistik2";
			this.txtStatistik2.Size = new System.Drawing.Size(212, 32);
			this.txtStatistik2.TabIndex = 72;
			this.txtStatistik2.Text = "";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.txtStatistik3);
			this.groupBox7.Location = new System.Drawing.Point(8, 124);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(224, 52);
			this.groupBox7.TabIndex = 73;
			this.groupBox7.Text = "Gesamt";
			// 
			// txtStatistik3
			// 
			this.txtStatistik3.Location = new System.Drawing.Point(6, 16);
			this.txtStatistik3.Name = "txtStatistik3";
			this.txtStatistik3.Size = new System.Drawing.Size(212, 32);
			this.txtStatistik3.TabIndex = 74;
			this.txtStatistik3.Text = "";
			// 
			// frmMainVT
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(800, 500);
			this.Controls.Add(this.panStatistik);
			this.Controls.Add(this.panCategorie);
			this.Controls.Add(this.panVokabelInput);
			this.Controls.Add(this.panVokabelnTrained);
			this.Controls.Add(this.btnTest);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.btnRegistrie);
			this.Controls.Add(this.btnCodeInput);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnSupport);
			this.Controls.Add(this.btnGroup);
			this.Controls.Add(this.btnUser);
			this.Controls.Add(this.btnTraining);
			this.Controls.Add(this.btnInputVokabeln);
			this.Controls.Add(this.btnVokabelnMultiple);
			this.Controls.Add(this.btnVokabelnUeben);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Menu = this.MenuVT;
			this.Name = "frmMainVT";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Vokabel Trainer";
			this.Load += new System.EventHandler(this.frmMainVT_Load);
			this.eyesTimer.SynchronizingObject = this;
			this.rightAnswer.SynchronizingObject = this;
			this.panVokabelnTrained.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.grbTrained.ResumeLayout(false);
			this.grbMultiple.ResumeLayout(false);
			this.panVokabelInput.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.panCategorie.ResumeLayout(false);
			this.panStatistik.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.ResumeLayout(false);

		}

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed parts are released only when Dispose is called explicitly, not from the
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // The two timers are plain fields and not in the components container, so they are
                // disposed here by hand.
                eyesTimer.Dispose();
                rightAnswer.Dispose();
            }
            // The base Form releases the window handle and its child controls.
            base.Dispose(disposing);
        }
		#endregion
    }
}
