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
        public int UserOID
        {
            get { return userOID; }
            set { userOID = value; }
        }
        private bool StatistikVisible = true;
        private bool SoundPositive = false;
        private bool SoundNegative = false;
        private bool SoundError = false;
        
        
        private bool autoNextQuestion = true;

        private bool turned = false;
        private DALSAVANApp app = new DALSAVANApp(System.Windows.Forms.Application.StartupPath);
        private int VOK_OID = 0;
        private bool inProgress = false;
        private int TrashIsFull = 0;
        private bool Multiple = false;
        private ExceptionHandler ExceptionHandler = new ExceptionHandler(Application.StartupPath + "\\Log\\Log.log");
        private MenuItem mnuVokabelNewSort;
        private Process DisplayKeyboard = new Process();
        private string DisplayKeyboardProcessName = string.Empty;
        private int DisplayKeyboardProcessId = 0;
        private VersionNo versionNo = new VersionNo();
        private System.Timers.Timer eyesTimer = new System.Timers.Timer(1500.00);
        private System.Timers.Timer rightAnswer = new System.Timers.Timer(1500.00);
        private int supportCount = 0;

        private int sortColumn = -1;
        private string[] columnValue = new string[] { "Id", "im Fach", "Frage", "Antwort", "Note", "Kategorie" };
        private string arrowUp = " ▲";
        private string arrowDown = " ▼";
        private frmShowMultiAnswers showText = new frmShowMultiAnswers();

        private  enmNextAction nextAction = enmNextAction.CheckAnswer;

        public frmMainVT()
        {
            try
            {
               
                System.Windows.Forms.Application.DoEvents();
                //
                // Erforderlich für die Windows Form-Designerunterstützung
                //
               
                InitializeComponent();
                this.Icon = new Icon(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("IXRETIA.img.Icon.VokabelTrainer.ico"));
                app.Version = this.versionNo.Version(Application.ProductVersion);
               
                this.Text = Application.ProductName + " " + versionNo.VersionNoBuild(Application.ProductVersion);
                if (app.Progstatus == enmProgstatus.Shareware)
                {
                    try
                    {
                        this.Text = this.Text + app.MultiLanguage["309"].ToString().Replace("{0}", app.RunningDays.ToString());
                    }
                    catch
                    {
                        this.Text = this.Text + " [Shareware - Version ...noch " + app.RunningDays.ToString() + " Tage zum testen übrig.]";
                    }
                }
                app.InstallPath = Application.StartupPath;
                eyesTimer.Elapsed += new ElapsedEventHandler(OnEyesTimer_Elapsed);
                eyesTimer.Enabled = true;
                rightAnswer.Elapsed += new ElapsedEventHandler(OnRightAnswer_Elapsed);
                    
                autoNextQuestion = app.AutoNextQuestion();
                mnuAutomaticalNextQuestion.Checked = autoNextQuestion;
               
                app.OnAnswer +=new DALSAVANApp.AnswerEventHandler(OnAnswer);
                app.OnEditVokabel +=new DALSAVANApp.EditVokabelEventHandler(OnEditVokabel);
                app.OnQuestion +=new DALSAVANApp.QuestionEventHandler(OnQuestion);
                app.OnTraysInfo +=new DALSAVANApp.TraysInfoEventHandler(OnTraysInfo);
                app.OnStatistik +=new DALSAVANApp.StatisticEventHandler(OnStatistik);
                app.OnResetAppOnUI += new DALSAVANApp.SetResetAppOnUIEventHandler(OnResetAppOnUI);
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
          
            app.OnAnswer -= new DALSAVANApp.AnswerEventHandler(OnAnswer);
            app.OnEditVokabel -= new DALSAVANApp.EditVokabelEventHandler(OnEditVokabel);
            app.OnQuestion -= new DALSAVANApp.QuestionEventHandler(OnQuestion);
            app.OnTraysInfo -= new DALSAVANApp.TraysInfoEventHandler(OnTraysInfo);
            app.OnStatistik -= new DALSAVANApp.StatisticEventHandler(OnStatistik);
            app.OnResetAppOnUI -= new DALSAVANApp.SetResetAppOnUIEventHandler(OnResetAppOnUI);
            rightAnswer.Elapsed -= new ElapsedEventHandler(OnRightAnswer_Elapsed);
            eyesTimer.Elapsed -= new ElapsedEventHandler(OnEyesTimer_Elapsed);
        }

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
            this.grbMultiple.Location = new System.Drawing.Point(8, 200);
            app.UserID = this.UserOID;
            app.SetVersion();
            FillListCategorie();
            app.ReadUsersVokabelsFormDatabase(this.UserOID);
           
            if (app.Progstatus == enmProgstatus.Full)
            {
                this.btnCodeInput.Visible = false;
                this.btnRegistrie.Visible = false;
            }
            myhelp.SetHelpNavigator(this.btnHelp, HelpNavigator.KeywordIndex);
            myhelp.SetHelpKeyword(this.btnHelp, "Hilfe");
            myhelp.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            if (app.OSInfo == "Windows 98")
            {
                this.mnuKeyboardlayoutChanged.Visible = false;
                this.mnuShowDisplayKeybord.Visible = false;
                
            }
            LoadLanguage();
            SetLanguageOnControllText();
            MoveButtonToLeft();
            BindHelpFiles();
            
            this.TopMost = true;
            this.Cursor = Cursors.Default;
            this.TopMost = false;
            if (app.GetCheckUpdate())
            {
                this.mnuCheckOfUpdate.Checked = true;
                CheckUpdateVersion();
            }
            SetSoundStatusOnUI(app.GetSoundStatus());
            app.CheckCategoriesInTable();
            app.ReadUserStatistik();
        }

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

        private void SetLanguageOnControllText()
        {
            try
            {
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
                this.columnValue[1] = app.MultiLanguage["152"].ToString();
                this.columnValue[2] = app.MultiLanguage["79"].ToString();
                this.columnValue[3] = app.MultiLanguage["80"].ToString();
                this.columnValue[4] = app.MultiLanguage["149"].ToString();
                this.columnValue[5] = app.MultiLanguage["78"].ToString();
                this.setToolTips();
            }
            catch (Exception ex)
            {
                this.ErroHandler(ex);
                this.app.ErrorHandler(ex);
            }
           
        }

        private void CheckUpdateVersion()
        {
            UpdateVersion up = new UpdateVersion();
            if ((bool)up.CheckUpdateVersion("http://www.vt-download.example/Download/vt2.ver", Application.ProductVersion.ToString()))
            {
                try
                {
                    if (SoundError)
                        Beeep.WindowsBeep(Beeep.BeepType.Exclamation);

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
                        language.Click += new EventHandler(Languag_Click);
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

        private void Languag_Click(object sender, EventArgs e)
        {
            MenuItem myLanguage = (MenuItem)sender;
            app.SetLanguage(myLanguage.Text);
            foreach (MenuItem setLanguage in this.mnuLanguage.MenuItems)
            {
                setLanguage.Checked = false;
            }
            BindHelpFiles();
            this.SuspendLayout();
            SetLanguageOnControllText();
            this.ResumeLayout();
            myLanguage.Checked = true;
        }

        private void btnUser_Click(object sender, System.EventArgs e)
        {
            MoveButtonToLeft();
            this.ResetButtons();
            btnUser.Enabled = false;
            frmUserLogin inLogon = new frmUserLogin(this.UserOID.ToString());
            inLogon.AppStarted = false;
            inLogon.OnSuccessfulLogged += new frmUserLogin.LoggedSuccessfulEventHandler(OnSuccessfulLogged);
            inLogon.ShowDialog();
            inLogon.OnSuccessfulLogged -= new frmUserLogin.LoggedSuccessfulEventHandler(OnSuccessfulLogged);
            app.UserID = this.UserOID;
            Application.DoEvents();
            FillListCategorie();
            app.ReadUsersVokabelsFormDatabase(this.UserOID);
            this.ResetButtons();
            this.setBtnVokabelnUeben();
            this.panVokabelnTrained.Visible = true;
            if (this.StatistikVisible)
            {
                this.panStatistik.Visible = true;
            }
            else
            {
                this.panCategorie.Visible = true;
            }
            app.CheckCategoriesInTable();
            app.ReadUserStatistik();
        }
		#region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		#endregion
    }
}
