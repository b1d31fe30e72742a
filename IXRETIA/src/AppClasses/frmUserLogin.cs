/*
 * Shows a login dialog that lists stored users, checks a password, lets the user create or delete
 * users, and can log in without a password when a stored name matches the Windows account. The
 * constructors build the controls, then Init hooks the app's login event and the timer, and
 * SetLanguageOnControllText swaps the designer texts for localized ones from app.MultiLanguage. On
 * Load the program status is checked, the list is filled from app.LogReadUsers and, if AppStarted
 * is set, the Windows-user match is tried. Each list item shows the name from column 1 and keeps
 * the column 0 key in SubItems[1], which the password, insert and delete calls use.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Timers;
using NORRELIXTools;
using DALSAVAN;

namespace IXRETIA.AppClasses
{
    /// <summary>
    /// Summary description for Login.
    /// </summary>
    public class frmUserLogin : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnLoadUser;
        private System.Windows.Forms.Button btnNewUser;
        private System.Windows.Forms.Button btnDeletetUser;
        private System.Windows.Forms.ListView livUsers;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.ColumnHeader clhUsers;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox Password;
        private System.Windows.Forms.TextBox User;
        private System.Windows.Forms.Label lblSharewareRunningDays;
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Carries the int that comes from app.OnLogged or from app.GetUserOid.
        /// </summary>
        public delegate void LoggedSuccessfulEventHandler(int OID);

        /// <summary>
        /// Built from the startup path; user storage, language texts, sound settings and error
        /// handling all go through this one instance.
        /// </summary>
        private DALSAVANApp app = new DALSAVANApp(Application.StartupPath);
        /// <summary>
        /// True by default, so Load tries the Windows-user login unless the caller clears
        /// AppStarted before showing the form.
        /// </summary>
        private bool appStarted = true;
        /// <summary>
        /// Written only inside the selection loop of UserCheckPassword, so an attempt with nothing
        /// selected keeps the previous result.
        /// </summary>
        private bool Logged = false;
        /// <summary>
        /// Key from column 0 of the user table that UserLogin_Load leaves out of the list.
        /// </summary>
        private string loadedUser = string.Empty;
        /// <summary>
        /// 25000 ms, so 25 seconds; it is not started here, only after a delete is confirmed, and
        /// its handler turns it off again.
        /// </summary>
        private System.Timers.Timer timer=new System.Timers.Timer(25000);

        public bool AppStarted { get { return appStarted; } set { appStarted = value; } }

        public event LoggedSuccessfulEventHandler OnSuccessfulLogged;

        /// <summary>
        /// InitializeComponent must run first, because Init and SetLanguageOnControllText touch the
        /// controls it creates.
        /// </summary>
        public frmUserLogin()
        {
            InitializeComponent();
            Init();
            SetLanguageOnControllText();
        }

        /// <summary>
        /// The comparison trims and upper-cases both sides, so "anna " matches the account name
        /// "ANNA". The first match raises OnSuccessfulLogged with app.GetUserOid, closes with OK
        /// and asks for no password.
        /// </summary>
        private void CheckForWindowsUser()
        {
            foreach (ListViewItem item in livUsers.Items)
            {
                if (item.Text.Trim().ToUpper() == Environment.UserName.Trim().ToUpper())
                {
                    if (OnSuccessfulLogged != null)
                        OnSuccessfulLogged(app.GetUserOid(item.Text));

                    DialogResult = DialogResult.OK;
                    this.Close();
                    break;
                }
            }
        }

        /// <summary>
        /// SynchronizingObject makes Elapsed run on the form's UI thread, which lets
        /// OnTimer_Elapsed change the button image.
        /// </summary>
        private void Init()
        {
            app.OnLogged += new DALSAVANApp.SuccessfulLoggedEventHandler(this.OnLogged);
            timer.Elapsed += new ElapsedEventHandler(OnTimer_Elapsed);
            timer.SynchronizingObject = this;
        }

        /// <summary>
        /// loadedUser is set before Load runs, so that user is already hidden when the list is
        /// filled.
        /// </summary>
        public frmUserLogin(string LoadedUser)
        {
            InitializeComponent();
            Init();
            loadedUser = LoadedUser;
            SetLanguageOnControllText();
        }

        ~frmUserLogin()
        {
            app.OnLogged -= new DALSAVANApp.SuccessfulLoggedEventHandler(this.OnLogged);
            timer.Elapsed -= new ElapsedEventHandler(OnTimer_Elapsed);
        }


        private void SharewareDone()
        {

        }

        /// <summary>
        /// The timer is not in components, so it is disposed separately.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                timer.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The German texts set here are overwritten by SetLanguageOnControllText. The password box
        /// masks input with 'x', and the shareware label stays hidden until Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmUserLogin));
            this.btnLoadUser = new System.Windows.Forms.Button();
            this.btnNewUser = new System.Windows.Forms.Button();
            this.btnDeletetUser = new System.Windows.Forms.Button();
            this.livUsers = new System.Windows.Forms.ListView();
            this.clhUsers = new System.Windows.Forms.ColumnHeader();
            this.Password = new System.Windows.Forms.TextBox();
            this.User = new System.Windows.Forms.TextBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblSharewareRunningDays = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnLoadUser
            // 
            this.btnLoadUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))
);
            this.btnLoadUser.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnLoadUser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLoadUser.ForeColor = System.Drawing.Color.MediumBlue;
            this.btnLoadUser.Image = ((System.Drawing.Image)(resources.GetObject("btnLoadUser.Image")));
            this.btnLoadUser.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnLoadUser.Location = new System.Drawing.Point(208, 24);
            this.btnLoadUser.Name = "btnLoadUser";
            this.btnLoadUser.Size = new System.Drawing.Size(80, 72);
            this.btnLoadUser.TabIndex = 15;
            this.btnLoadUser.Text = "Benutzer laden";
            this.btnLoadUser.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnLoadUser.Click += new System.EventHandler(this.btnLoadUser_Click);
            // 
            // btnNewUser
            // 
            this.btnNewUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))
);
            this.btnNewUser.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnNewUser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNewUser.ForeColor = System.Drawing.Color.MediumBlue;
            this.btnNewUser.Image = ((System.Drawing.Image)(resources.GetObject("btnNewUser.Image")));
            this.btnNewUser.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNewUser.Location = new System.Drawing.Point(208, 104);
            this.btnNewUser.Name = "btnNewUser";
            this.btnNewUser.Size = new System.Drawing.Size(80, 72);
            this.btnNewUser.TabIndex = 20;
            this.btnNewUser.Text = "Benutzer anlegen";
            this.btnNewUser.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnNewUser.Click += new System.EventHandler(this.btnNewUser_Click);
            // 
            // btnDeletetUser
            // 
            this.btnDeletetUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))
);
            this.btnDeletetUser.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnDeletetUser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDeletetUser.ForeColor = System.Drawing.Color.MediumBlue;
            this.btnDeletetUser.Image = ((System.Drawing.Image)(resources.GetObject("btnDeletetUser.Image")));
            this.btnDeletetUser.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDeletetUser.Location = new System.Drawing.Point(208, 184);
            this.btnDeletetUser.Name = "btnDeletetUser";
            this.btnDeletetUser.Size = new System.Drawing.Size(80, 72);
            this.btnDeletetUser.TabIndex = 25;
            this.btnDeletetUser.Text = "Benutzer löschen";
            this.btnDeletetUser.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDeletetUser.Click += new System.EventHandler(this.btnDeletetUser_Click);
            // 
            // livUsers
            // 
            this.livUsers.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.livUsers.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.livUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                        this.clhUsers});
            this.livUsers.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.livUsers.ForeColor = System.Drawing.Color.MediumBlue;
            this.livUsers.FullRowSelect = true;
            this.livUsers.Location = new System.Drawing.Point(16, 128);
            this.livUsers.MultiSelect = false;
            this.livUsers.Name = "livUsers";
            this.livUsers.Size = new System.Drawing.Size(184, 128);
            this.livUsers.TabIndex = 3;
            this.livUsers.View = System.Windows.Forms.View.Details;
            this.livUsers.DoubleClick += new System.EventHandler(this.livUsers_DoubleClick);
            // 
            // clhUsers
            // 
            this.clhUsers.Text = "Benutzer Auswahl";
            this.clhUsers.Width = 163;
            // 
            // Password
            // 
            this.Password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))
);
            this.Password.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
            this.Password.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Password.ForeColor = System.Drawing.Color.MediumBlue;
            this.Password.Location = new System.Drawing.Point(16, 88);
            this.Password.Name = "Password";
            this.Password.PasswordChar = 'x';
            this.Password.Size = new System.Drawing.Size(184, 21);
            this.Password.TabIndex = 10;
            this.Password.Text = "";
            this.Password.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Password.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Password_KeyPress);
            // 
            // User
            // 
            this.User.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))
);
            this.User.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
            this.User.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.User.ForeColor = System.Drawing.Color.MediumBlue;
            this.User.Location = new System.Drawing.Point(16, 40);
            this.User.Name = "User";
            this.User.Size = new System.Drawing.Size(184, 21);
            this.User.TabIndex = 5;
            this.User.Text = "";
            this.User.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblUser
            // 
            this.lblUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))
);
            this.lblUser.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblUser.Location = new System.Drawing.Point(16, 24);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(184, 16);
            this.lblUser.TabIndex = 6;
            this.lblUser.Text = "Benutzer";
            this.lblUser.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPassword
            // 
            this.lblPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))
);
            this.lblPassword.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblPassword.Location = new System.Drawing.Point(16, 72);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(184, 16);
            this.lblPassword.TabIndex = 7;
            this.lblPassword.Text = "Passwort";
            this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSharewareRunningDays
            // 
            this.lblSharewareRunningDays.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))
);
            this.lblSharewareRunningDays.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblSharewareRunningDays.Location = new System.Drawing.Point(0, 261);
            this.lblSharewareRunningDays.Name = "lblSharewareRunningDays";
            this.lblSharewareRunningDays.Size = new System.Drawing.Size(304, 16);
            this.lblSharewareRunningDays.TabIndex = 26;
            this.lblSharewareRunningDays.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblSharewareRunningDays.Visible = false;
            // 
            // frmUserLogin
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(304, 278);
            this.Controls.Add(this.lblSharewareRunningDays);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.User);
            this.Controls.Add(this.Password);
            this.Controls.Add(this.livUsers);
            this.Controls.Add(this.btnDeletetUser);
            this.Controls.Add(this.btnNewUser);
            this.Controls.Add(this.btnLoadUser);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(312, 312);
            this.Name = "frmUserLogin";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Benutzer laden...";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmUserLogin_Load);
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Both this button and Enter in the password box go through UserCheckPassword.
        /// </summary>
        private void btnLoadUser_Click(object sender, System.EventArgs e)
        {
            UserCheckPassword();
        }

        private void btnNewUser_Click(object sender, System.EventArgs e)
        {
            // If either field is empty, the code may beep depending on the sound status, shows a
            // stop message and returns with both fields unchanged.
            if (User.Text == string.Empty | Password.Text == string.Empty)
            {
                if (app.SoundStatus == enmSoundStatus.OnlyError | app.SoundStatus == enmSoundStatus.PostiveError | app.SoundStatus == enmSoundStatus.NegativeError | app.SoundStatus == enmSoundStatus.AllSound)
                    Beeep.WindowsBeep(Beeep.BeepType.Information);

                SelfMsgBox msgbox = new SelfMsgBox(app.MultiLanguage["415"].ToString(), app.MultiLanguage["280"].ToString(),
                                        Buttons.OK, Icons.Stop, app.MultiLanguage["275"].ToString(), app.MultiLanguage["274"].ToString(),
                                        app.MultiLanguage["273"].ToString(), app.MultiLanguage["276"].ToString());
                msgbox.ShowDialog();
                return;
            }

            // The user is stored only when the check dialog returns OK. The fields are cleared
            // afterwards either way.
            frmCheckPassword checkPasswd = new frmCheckPassword(Password.Text, frmCheckPassword.enmType.Insert, ref app);
            if (checkPasswd.ShowDialog() == DialogResult.OK)
            {
                app.LogNewUser(User.Text, Password.Text);
                UserLogin_Load();

                if (app.SoundStatus == enmSoundStatus.OnlyError | app.SoundStatus == enmSoundStatus.PostiveError | app.SoundStatus == enmSoundStatus.NegativeError | app.SoundStatus == enmSoundStatus.AllSound)
                    Beeep.WindowsBeep(Beeep.BeepType.OK);

                SelfMsgBox msgbox = new SelfMsgBox(app.MultiLanguage["354"].ToString(), app.MultiLanguage["280"].ToString(),
                                        Buttons.YesNo, Icons.Information, app.MultiLanguage["275"].ToString(), app.MultiLanguage["274"].ToString(),
                                        app.MultiLanguage["273"].ToString(), app.MultiLanguage["276"].ToString());
                msgbox.ShowDialog();

            }
            Password.Text = string.Empty;
            User.Text     = string.Empty;
        }

        /// <summary>
        /// The delete confirmation comes first. Then each selected item, at most one since
        /// MultiSelect is off, needs its own password check through the numeric key in SubItems[1].
        /// With nothing selected, nothing happens after the confirmation.
        /// </summary>
        private void btnDeletetUser_Click(object sender, System.EventArgs e)
        {
            if (app.SoundStatus == enmSoundStatus.OnlyError | app.SoundStatus == enmSoundStatus.PostiveError | app.SoundStatus == enmSoundStatus.NegativeError | app.SoundStatus == enmSoundStatus.AllSound)
                Beeep.WindowsBeep(Beeep.BeepType.OK);

            SelfMsgBox msgbox = new SelfMsgBox(app.MultiLanguage["353"].ToString(), app.MultiLanguage["280"].ToString(),
                                    Buttons.YesNo, Icons.Information, app.MultiLanguage["275"].ToString(), app.MultiLanguage["274"].ToString(),
                                    app.MultiLanguage["273"].ToString(), app.MultiLanguage["276"].ToString());
            DialogResult result = msgbox.ShowDialog();

            if (result == DialogResult.Yes)
            {
                foreach (ListViewItem item in livUsers.SelectedItems)
                {
                    frmCheckPassword checkPasswd = new frmCheckPassword(Convert.ToInt32(item.SubItems[1].Text), frmCheckPassword.enmType.Delete, ref app);
                    result = checkPasswd.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                         // The list is reloaded only when LogDeleteUser reports success. The image
                         // swap and the timer still run after any OK from the check dialog.
                         if (app.LogDeleteUser(item.SubItems[1].Text))
                        {
                            UserLogin_Load();                         
                        }
                        // The timer puts the Re7 image back 25 seconds later.
                        btnDeletetUser.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("IXRETIA.img.Icon.Re8.ico"));
                        timer.Enabled=true;
                    }
                }
            }
            
           
        }

        /// <summary>
        /// An unknown program status closes the form with Abort before the list is filled.
        /// </summary>
        private void frmUserLogin_Load(object sender, System.EventArgs e)
        {
            if (app.Progstatus == enmProgstatus.unknow)
            {
                DialogResult = DialogResult.Abort;
                Close();
                return;
            }

            if (app.Progstatus == enmProgstatus.shareware)
            {
                lblSharewareRunningDays.Visible = true;
                try
                {
                    // The {0} in text 352 is replaced by RunningDays. An error goes to
                    // app.ErrorHandler and Load goes on.
                    lblSharewareRunningDays.Text = app.MultiLanguage["352"].ToString().Replace("{0}", app.RunningDays.ToString());
                }
                catch (Exception ex)
                {
                    app.ErrorHandler(ex);
                }
            }

            UserLogin_Load();

            if (AppStarted)
            {
                CheckForWindowsUser();
            }

            Application.DoEvents();
        }

        /// <summary>
        /// Rebuilds the list from scratch and clears both fields. LogReadUsers gives a two-column
        /// array, so Length / 2 is the row count: three users give Length 6 and three rows. A null
        /// result leaves the list empty.
        /// </summary>
        private void UserLogin_Load()
        {
            livUsers.Items.Clear();
            Password.Text = string.Empty;
            User.Text = string.Empty;

            string[,] logUser = app.LogReadUsers();

            if (logUser != null)
            {
                for (int i = 0; i < logUser.Length / 2; i++)
                {
                    if (logUser[i, 0] != loadedUser)
                    {
                        ListViewItem item = livUsers.Items.Add(logUser[i, 1]);
                        item.SubItems.Add(logUser[i, 0]);
                    }
                }
            }

            // With exactly one user left, that name is filled in, so only the password is needed.
            if (livUsers.Items.Count == 1)
            {
                User.Text = livUsers.Items[0].Text;
            }

            Password.Text = string.Empty;
            Password.Focus();

        }

        /// <summary>
        /// Passes the app's login event on to this form's subscribers.
        /// </summary>
        private void OnLogged(int UserOID)
        {
            if (OnSuccessfulLogged != null)
            {
                OnSuccessfulLogged(UserOID);
            }
        }

        /// <summary>
        /// '\r' is the Enter key.
        /// </summary>
        private void Password_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                UserCheckPassword();
            }
        }

        private void UserCheckPassword()
        {
            //When nothing is selected select the typed user, or the first one when no name is typed
            if(livUsers.SelectedItems.Count == 0 && livUsers.Items.Count > 0)
            {
                // With nothing selected, an empty user name selects the first item. A typed name
                // deselects the first item and then selects every item whose text matches it
                // exactly, case included. An unknown name leaves nothing selected.
                livUsers.Items[0].Selected = User.Text.Trim() == string.Empty;
                foreach (ListViewItem item in livUsers.Items)
                    if (item.Text == User.Text.Trim())
                        item.Selected = true;
            }

            foreach (ListViewItem item in livUsers.SelectedItems)
            {
                // The password is checked against the key in SubItems[1], not against the shown
                // name.
                Logged = app.LogCheckPassword(item.SubItems[1].Text, Password.Text);
            }

            if (Logged)
            {
                DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // On failure only the password is cleared, so the name and the selection stay for
                // the next try.
                Password.Text = string.Empty;
                Password.Focus();
            }
        }

        /// <summary>
        /// Turning the timer off here makes it fire only once for each delete.
        /// </summary>
        private void OnTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            btnDeletetUser.Image =new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("IXRETIA.img.Icon.Re7.ico"));
            timer.Enabled = false;
        }

        /// <summary>
        /// A double-click only copies the name into the user box and moves focus to the password;
        /// it does not log in.
        /// </summary>
        private void livUsers_DoubleClick(object sender, System.EventArgs e)
        {
            ListView view = (ListView)sender;

            foreach (ListViewItem item in view.SelectedItems)
            {
                User.Text = item.Text;
            }
            
            Password.Focus();
        }



        /// <summary>
        /// Keys are looked up in app.MultiLanguage. If a lookup throws, the error goes to
        /// ErrorHandler and the later controls keep their designer text. ResumeLayout in finally is
        /// reached on both paths.
        /// </summary>
        private void SetLanguageOnControllText()
        {
            try
            {
                SuspendLayout();

                btnLoadUser.Text = app.MultiLanguage["15"].ToString();
                btnNewUser.Text = app.MultiLanguage["16"].ToString();
                btnDeletetUser.Text = app.MultiLanguage["17"].ToString();
                clhUsers.Text = app.MultiLanguage["145"].ToString();
                lblUser.Text = app.MultiLanguage["4"].ToString();
                lblPassword.Text = app.MultiLanguage["41"].ToString();

                this.Text = app.MultiLanguage["143"].ToString();

                toolTip.SetToolTip(btnDeletetUser, app.MultiLanguage["186"].ToString());
                toolTip.SetToolTip(btnLoadUser, app.MultiLanguage["187"].ToString());
                toolTip.SetToolTip(btnNewUser, app.MultiLanguage["188"].ToString());
            }
            catch (Exception ex)
            {
                app.ErrorHandler(ex);
            }
            finally
            {
                ResumeLayout(false);
            }
        }
    }
}
