/*
 * A tray-resident reminder form that lets the user pick how often a check runs and passes each
 * choice on to a VT2ReminderMain instance. The constructor loads the translation table, builds the
 * tray icon and its context menu, then creates the App object. Depending on the start type, it
 * either runs a reminder at once or shows the form. Tray menu items, the icon double-click, the
 * Cancel button and window closing all route through HideMainFormHandler or ShowMainFormHandler.
 * That handler decides whether the application exits or keeps running in the tray. All visible
 * strings come from the Multilanguage hashtable by numeric key, so every key used must exist in
 * that table.
 */
namespace PrilaTro
{
    using System;
    using System.ComponentModel;
    using System.Collections;
    using NORRELIXTools;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Threading;

    internal partial class frmVT2Reminder : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set only by the tray exit item; once true, HideMainFormHandler always exits instead of
        /// keeping the reminder in the tray.
        /// </summary>
        private bool m_ReallyClose;
        private NotifyIcon notifyIcon;
        /// <summary>
        /// Filled by LoadNotifyIcon and attached to the tray icon as its context menu.
        /// </summary>
        private System.Windows.Forms.ContextMenu conMenu = new ContextMenu();
        /// <summary>
        /// Translation table returned by Multilanguage.GetLanguage; a missing key yields null from
        /// the Hashtable indexer, and the following ToString call then throws.
        /// </summary>
        private Hashtable Multilanguage = null;
        /// <summary>
        /// Static, so the chosen interval is shared by every instance of the form; it defaults to
        /// Never until the constructor or btnSave_Click sets it.
        /// </summary>
        private static enmType startType = enmType.Never;
 
        /// <summary>
        /// Instance wrapper over the static startType field, so reading StartType and reading
        /// startType give the same value.
        /// </summary>
        public enmType StartType
        {
            get
            {
                return frmVT2Reminder.startType;
            }
            set
            {
                frmVT2Reminder.startType = value;
            }
        }

        private VT2ReminderMain app;

        internal VT2ReminderMain App
        {
            get
            {
                return app;
                
            }
            set
            {
                app = value;
            }
        }

        #region constructor
        /// <summary>
        /// StartType is set first because it is needed to build App and to choose the startup
        /// action. Multilanguage must be loaded before LoadNotifyIcon, which reads menu texts from
        /// it.
        /// </summary>
        internal frmVT2Reminder(enmType type)
        {
            this.StartType = type;
			InitializeComponent();
            Multilanguage transObj = new Multilanguage();
            this.Multilanguage = transObj.GetLanguage();
            LoadNotifyIcon();
            this.App = new VT2ReminderMain(this.StartType, Application.StartupPath);

            // A Logon start runs a reminder immediately, and a Settings start shows the form; any
            // other type leaves the form hidden with only the tray icon.
            if (this.StartType == enmType.Logon)
            {
                this.App.Remind();
            }
            else if (this.StartType == enmType.Settings)
            {
                base.Visible = true;
            }
		}

        #endregion

        /// <summary>
        /// Disposing components also disposes the tray icon, since LoadNotifyIcon adds it to that
        /// container.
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

        /// <summary>
        /// Builds the tray menu in a fixed order: settings, separator, check, time to next check
        /// and exit. It then creates the icon from VT2R.ico in the startup folder.
        /// </summary>
        private void LoadNotifyIcon()
        {
            // Any failure here, such as a missing translation key or a missing icon file, is shown
            // in a message box with its stack trace. Construction then continues, possibly without
            // a working tray icon.
            try
            {
                MenuItem settingsItem = new MenuItem(this.Multilanguage["302"].ToString());
                settingsItem.Click += new EventHandler(this.OnSettingsItem_Click);
                this.conMenu.MenuItems.Add(settingsItem);

                // A MenuItem whose text is "-" is drawn by Windows Forms as a separator line.
                MenuItem separatorItem = new MenuItem("-");
                this.conMenu.MenuItems.Add(separatorItem);
                
                MenuItem checkItem = new MenuItem(this.Multilanguage["367"].ToString());
                checkItem.Click += new EventHandler(this.OnCheckItem_Click);
                this.conMenu.MenuItems.Add(checkItem);

                MenuItem timeItem = new MenuItem(this.Multilanguage["383"].ToString());
                timeItem.Click += new EventHandler(this.OnTimeToNextCheck_Click);
                this.conMenu.MenuItems.Add(timeItem);

                MenuItem exitItem = new MenuItem(this.Multilanguage["159"].ToString());
                exitItem.Click += new EventHandler(this.OnExitItem_Click);
                this.conMenu.MenuItems.Add(exitItem);

            
			
				this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
				// Mono's NotifyIcon(IContainer) does not add itself to the container as .NET's does.
				this.components.Add(this.notifyIcon);
				this.notifyIcon.Icon = new System.Drawing.Icon(Application.StartupPath + @"\VT2R.ico");
				this.notifyIcon.DoubleClick += new System.EventHandler(this.OnNotifyIcon_DoubleClick);
			
                this.notifyIcon.ContextMenu = conMenu;
			
				this.notifyIcon.Text = this.Multilanguage["382"].ToString();
				this.notifyIcon.Visible = true;
			}
			catch (Exception e)
			{
                MessageBox.Show(e.Message + " " + e.StackTrace);
			}
        }


        /// <summary>
        /// Hides the form first in every case. It exits the application when the exit item was used
        /// or the current start type is Never.
        /// </summary>
        private void HideMainFormHandler(object sender, System.EventArgs e)
        {
            base.Visible = false;
            if (this.m_ReallyClose || this.StartType == enmType.Never)
            {
                ShowNotifyMessage(this.Multilanguage["381"].ToString());
                Application.Exit();
            }

            // Otherwise App is rebuilt from the current StartType. Even so, a checked Never button
            // exits without being saved, and any other choice keeps the app running in the tray.
            if (!this.m_ReallyClose && this.StartType != enmType.Never)
            {
                
                this.App = new VT2ReminderMain(StartType, Application.StartupPath);
                if (this.rbtnNever.Checked)
                {
                    ShowNotifyMessage(this.Multilanguage["381"].ToString());
                    Application.Exit();
                        
                }
                else
                {
                    ShowNotifyMessage(this.Multilanguage["380"].ToString());
                    // the reminder stays in the tray, so a window close is cancelled
                    if (e is CancelEventArgs)
                        ((CancelEventArgs)e).Cancel = true;
                }
            }
        }

        private void ShowMainFormHandler(object sender, System.EventArgs e)
        {
            base.Visible = true;
        }

        /// <summary>
        /// ShowBox runs on its own thread, so the caller does not wait for the notification box.
        /// </summary>
        private void ShowNotifyMessage(string message)
        {
            NotifyBox box = new NotifyBox();
            box.Message = message;
            Thread tBox = new Thread(new System.Threading.ThreadStart(box.ShowBox));
            tBox.Start();
        }

        /// <summary>
        /// Toggles the form: a visible form goes through the hide logic, which may exit the
        /// application, and a hidden one is shown.
        /// </summary>
        private void OnSettingsItem_Click(object sender, System.EventArgs e)
        {
            if (base.Visible)
                this.HideMainFormHandler(sender, e);
            else
                this.ShowMainFormHandler(sender, e);
        }

        /// <summary>
        /// Uses the current App, which the constructor or HideMainFormHandler created.
        /// </summary>
        private void OnCheckItem_Click(object sender, System.EventArgs e)
        {
            ShowNotifyMessage(this.Multilanguage["379"].ToString());
            app.Remind();
        }

        /// <summary>
        /// The flag must be set before calling HideMainFormHandler so that it takes the exit
        /// branch.
        /// </summary>
        private void OnExitItem_Click(object sender, System.EventArgs e)
        {
            this.m_ReallyClose = true;
            this.HideMainFormHandler(sender, e);
        }

        private void OnNotifyIcon_DoubleClick(object sender, System.EventArgs e)
        {
            if (base.Visible)
                this.HideMainFormHandler(sender, e);
            else
                this.ShowMainFormHandler(sender, e);
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.HideMainFormHandler(sender, e);
        }

        /// <summary>
        /// When the form is visible, the hide logic cancels the close unless the app is exiting.
        /// When it is hidden, the form is shown and the close is left uncancelled.
        /// </summary>
        private void VT2Reminder_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (base.Visible)
                this.HideMainFormHandler(sender, e);
            else
                this.ShowMainFormHandler(sender, e);
        }

        /// <summary>
        /// LoadLanguageText runs first to reset every radio button text, so the marker from key 384
        /// is appended to exactly one button. Without the reset, repeated saves would stack
        /// markers.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            this.LoadLanguageText();
            if (this.rbtnNever.Checked)
            {
                app.SetNever();
                StartType = enmType.Never;
                this.rbtnNever.Text += " " + Multilanguage["384"].ToString();

            }
            else if (this.rbtnLogon.Checked)
            {
                app.SetLogon();
                StartType = enmType.Logon;
                this.rbtnLogon.Text += " " + Multilanguage["384"].ToString();
            }
            else if (this.rbtnDaily.Checked)
            {
                app.SetDaily();
                StartType = enmType.Daily;
                this.rbtnDaily.Text += " " + Multilanguage["384"].ToString();
            }
            else if (this.rbtnHourly.Checked)
            {
                app.SetHourly();
                StartType = enmType.Hourly;
                this.rbtnHourly.Text += " " + Multilanguage["384"].ToString();
            }
            else if (this.rbtnWeekly.Checked)
            {
                app.SetWeekly();
                // The enum member is spelled Weeckly, and it must stay spelled that way to match
                // OnTimeToNextCheck_Click.
                StartType = enmType.Weeckly;
                this.rbtnWeekly.Text += " " + Multilanguage["384"].ToString();
            }

            // Runs after the interval setter for any choice, including when no button is checked.
            app.SetLastActionValue();

            SelfMsgBox messageBox = new SelfMsgBox(this.Multilanguage["378"].ToString(), this.Multilanguage["280"].ToString(), Buttons.OK, Icons.Information, this.Multilanguage["275"].ToString(), this.Multilanguage["274"].ToString(), this.Multilanguage["273"].ToString(), this.Multilanguage["276"].ToString());
            messageBox.ShowDialog();
        }

        /// <summary>
        /// Each CheckedChanged fires for both the button being cleared and the one being set; the
        /// Checked test keeps only the newly selected button's text.
        /// </summary>
        private void rbtnHourly_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            if (rb.Checked)
            {
                this.lblInfoText.Text = this.Multilanguage["377"].ToString();
            }
        }

        private void rbtnDaily_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            if (rb.Checked)
            {
                this.lblInfoText.Text = this.Multilanguage["376"].ToString();
 
            }
        }

        private void rbtnLogon_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            if (rb.Checked)
            {
                this.lblInfoText.Text = this.Multilanguage["375"].ToString();
            }
        }

        private void rbtnNever_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            if (rb.Checked)
            {
                this.lblInfoText.Text = this.Multilanguage["374"].ToString();
            }
           
        }

        private void rbtnWeekly_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            if (rb.Checked)
            {
                this.lblInfoText.Text = this.Multilanguage["373"].ToString();
            }
        }

        private void frmVT2Reminder_Load(object sender, System.EventArgs e)
        {
            this.LoadLanguageText();
        }

        /// <summary>
        /// Called on Load and again by btnSave_Click; key 361 gets {0} replaced by the Windows user
        /// name.
        /// </summary>
        private void LoadLanguageText()
        {
            this.lblInfoForUser.Text = this.Multilanguage["361"].ToString().Replace("{0}", Environment.UserName);
            this.label1.Text = this.Multilanguage["277"].ToString();

            this.rbtnNever.Text = this.Multilanguage["362"].ToString();
            this.rbtnDaily.Text = this.Multilanguage["364"].ToString();
            this.rbtnHourly.Text = this.Multilanguage["365"].ToString();
            this.rbtnLogon.Text = this.Multilanguage["363"].ToString();
            this.rbtnWeekly.Text = this.Multilanguage["366"].ToString();
            this.grpChecking.Text = this.Multilanguage["367"].ToString();

            this.btnCancel.Text = this.Multilanguage["77"].ToString();
            this.btnSave.Text = this.Multilanguage["40"].ToString();
        }

        /// <summary>
        /// Adds one hour, one day or seven days to App.LastAction for Hourly, Daily and Weekly. For
        /// example, Daily with LastAction Monday 08:00 and now Monday 20:30 gives Tuesday 08:00.
        /// </summary>
        private void OnTimeToNextCheck_Click(object sender, System.EventArgs e)
        {
            DateTime nextCheck = new DateTime();
            if (frmVT2Reminder.startType == enmType.Hourly)
            {
                nextCheck = (this.app.LastAction).AddHours(1);
            }
            else if (frmVT2Reminder.startType == enmType.Daily)
            {
                nextCheck = (this.app.LastAction).AddDays(1);
            }
            else if (frmVT2Reminder.startType == enmType.Weeckly)
            {
                nextCheck = (this.app.LastAction).AddDays(7);
            }
            else if(this.StartType == enmType.Logon)
            {
                ShowNotifyMessage(this.Multilanguage["368"].ToString());
                return;
            }
            else
            {
                ShowNotifyMessage(this.Multilanguage["369"].ToString());
                return;
            }
            // Continuing the example, the remaining span is 11 h 30 min: days is 0 and hours is
            // 11, so key 371 is filled with 11 and 30.
            TimeSpan ts = new TimeSpan(nextCheck.Ticks - System.DateTime.Now.Ticks);
            double days = ts.Days;
            double hours = ts.Hours;
            string show = string.Empty;
            // Key 370 is used when at least one whole day remains, 371 when at least one hour
            // remains, and 372 with minutes only otherwise. For example, Hourly with 40 minutes
            // left uses key 372 with 40.
            if (days >= 1)
            {
                show = Multilanguage["370"].ToString().Replace("{0}", ts.Days.ToString("0")).Replace("{1}", ts.Hours.ToString("0")).Replace("{2}", ts.Minutes.ToString("0"));
            }
            else
            {
                if(hours >= 1)
                {
                    show = Multilanguage["371"].ToString().Replace("{0}", ts.Hours.ToString("0")).Replace("{1}", ts.Minutes.ToString("0"));
                }
                else
                {
                    show = Multilanguage["372"].ToString().Replace("{0}", ts.Minutes.ToString("0"));
                }
            }
            ShowNotifyMessage(show);
        }
    }
}
