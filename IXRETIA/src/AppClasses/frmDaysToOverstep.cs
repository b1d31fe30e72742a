/*
 * Shows a topmost dialog with three exits: open a registration dialog, open a code-entry dialog,
 * or just close. InitializeComponent sets the texts first, and then the language table of the
 * form's own DALSAVANApp instance replaces them. That same instance drives the beeps and message
 * boxes. The registration and code buttons hide this form, show their dialog modally, and make the
 * form visible again afterwards. All three buttons carry DialogResult.Cancel, so a modal caller
 * gets Cancel whichever button was used.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NORRELIXTools;
using DALSAVAN;

namespace IXRETIA.AppClasses
{
	/// <summary>
	/// Zusammenfassung für frmDaysToOverstep.
	/// </summary>
    public class frmDaysToOverstep : System.Windows.Forms.Form
    {
        #region Vars
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnRegistrie;
        private System.Windows.Forms.Button btnCodeInput;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// This form builds its own DALSAVANApp from the startup path instead of receiving one. Sound,
        /// language texts, code entry and registration all use this instance.
        /// </summary>
        private DALSAVANApp app = new DALSAVANApp( Application.StartupPath );
        #endregion
        
        /// <summary>
        /// The app field initialiser runs before this constructor body, so app and its language
        /// table are ready when SetLanguageOnControllText is called.
        /// </summary>
        public frmDaysToOverstep()
        {
            // Required designer variable.
            this.InitializeComponent();
            // This must follow InitializeComponent, since it overwrites the designer texts of the
            // labels, buttons and title.
            SetLanguageOnControllText();
        }

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// InitializeComponent never assigns components, so this branch is skipped and
				// base.Dispose releases the controls.
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmDaysToOverstep));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnRegistrie = new System.Windows.Forms.Button();
            this.btnCodeInput = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.MediumBlue;
            this.label1.Location = new System.Drawing.Point(40, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(288, 72);
            this.label1.TabIndex = 0;
            this.label1.Text = "Die Shareware-Version von NORRELIX Vokabel Trainer ist leider abgelaufen!";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.MediumBlue;
            this.label2.Location = new System.Drawing.Point(36, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(288, 72);
            this.label2.TabIndex = 1;
            this.label2.Text = "Wenn du das Programm weiterhin nutzen möchtest, laß dich bitte registrieren.";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnRegistrie
            // 
            this.btnRegistrie.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnRegistrie.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRegistrie.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnRegistrie.ForeColor = System.Drawing.Color.MediumBlue;
            this.btnRegistrie.Location = new System.Drawing.Point(120, 168);
            this.btnRegistrie.Name = "btnRegistrie";
            this.btnRegistrie.Size = new System.Drawing.Size(120, 24);
            this.btnRegistrie.TabIndex = 2;
            this.btnRegistrie.Text = "Registrieren";
            this.btnRegistrie.Click += new System.EventHandler(this.btnRegistrie_Click);
            this.btnRegistrie.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.btnRegistrie_HelpRequested);
            // 
            // btnCodeInput
            // 
            this.btnCodeInput.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnCodeInput.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCodeInput.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCodeInput.ForeColor = System.Drawing.Color.MediumBlue;
            this.btnCodeInput.Location = new System.Drawing.Point(120, 200);
            this.btnCodeInput.Name = "btnCodeInput";
            this.btnCodeInput.Size = new System.Drawing.Size(120, 24);
            this.btnCodeInput.TabIndex = 3;
            this.btnCodeInput.Text = "Code eingeben";
            this.btnCodeInput.Click += new System.EventHandler(this.btnCodeInput_Click);
            this.btnCodeInput.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.btnCodeInput_HelpRequested);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.MediumBlue;
            this.btnCancel.Location = new System.Drawing.Point(120, 232);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 24);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmDaysToOverstep
            // 
            this.AcceptButton = this.btnRegistrie;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(366, 270);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCodeInput);
            this.Controls.Add(this.btnRegistrie);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(374, 304);
            this.Name = "frmDaysToOverstep";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Shareware 30-Tage Version abgelaufen...";
            this.TopMost = true;
            this.ResumeLayout(false);

        }

		#region Events
		/// <summary>
		/// Closing through btnCancel gives the same Cancel result as the other two buttons, so a
		/// caller cannot tell the three exits apart by DialogResult.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// btnCodeInput carries DialogResult.Cancel. When this form is shown modally, it therefore
		/// closes with Cancel after this handler returns.
		/// </summary>
		private void btnCodeInput_Click(object sender, System.EventArgs e)
		{
			// app is passed by reference, so the code dialog works on the same instance this form
			// uses for texts and sound.
			frmInputCode frmIC = new frmInputCode( ref this.app );
			// The form hides while the code dialog is open and reappears afterwards, whatever that
			// dialog returned.
			this.Visible = false;
            DialogResult result = frmIC.ShowDialog();
            // Only an OK result shows the confirmation message. Any other result returns straight
            // to this form.
            if( result == DialogResult.OK )
            {
                // The beep sounds only for these four sound statuses; with any other status the
                // message box appears silently.
                if( app.SoundStatus == enmSoundStatus.OnlyError || app.SoundStatus == enmSoundStatus.PostiveError || app.SoundStatus == enmSoundStatus.NegativeError || app.SoundStatus == enmSoundStatus.AllSound )
                    Beeep.WindowsBeep( Beeep.BeepType.Exclamation );

                // Key 119 is the message body and key 277 the caption. Keys 275, 274, 273 and 276
                // fill the remaining parameters, the same as in the help handlers.
                SelfMsgBox smb = new SelfMsgBox( app.MultiLanguage["119"].ToString(),
                                            app.MultiLanguage["277"].ToString(),
                                            Buttons.OK, 
                                            Icons.Exclamation , 
                                            app.MultiLanguage["275"].ToString(),
                                            app.MultiLanguage["274"].ToString(),
                                            app.MultiLanguage["273"].ToString(),
                                            app.MultiLanguage["276"].ToString() );

                smb.ShowDialog();
            }

            this.Visible = true;
		}

		/// <summary>
		/// btnRegistrie also carries DialogResult.Cancel, so a modally shown form closes with
		/// Cancel once registration ends.
		/// </summary>
		private void btnRegistrie_Click(object sender, System.EventArgs e)
		{
            // The customer number read from app goes to the registration dialog along with this
            // form's app instance by reference.
            frmRegistrion frmR = new frmRegistrion( app.ReadCostumerNo(), ref app );
            this.Visible = false;
			// The result is not looked at. The form becomes visible again in every case.
			DialogResult result = frmR.ShowDialog();
			this.Visible = true;
		}

		private void btnRegistrie_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
            // The help text here comes from key 118. It beeps only for the four listed sound
            // statuses.
            if( app.SoundStatus == enmSoundStatus.OnlyError || app.SoundStatus == enmSoundStatus.PostiveError || app.SoundStatus == enmSoundStatus.NegativeError || app.SoundStatus == enmSoundStatus.AllSound )
                Beeep.WindowsBeep( Beeep.BeepType.Exclamation );
            // Key 277 is again the caption; only the body key differs between the two help
            // handlers.
            SelfMsgBox smb = new SelfMsgBox( app.MultiLanguage["118"].ToString(),
                                             app.MultiLanguage["277"].ToString(),
                                             Buttons.OK, 
                                             Icons.Exclamation , 
                                             app.MultiLanguage["275"].ToString(),
                                             app.MultiLanguage["274"].ToString(),
                                             app.MultiLanguage["273"].ToString(),
                                             app.MultiLanguage["276"].ToString() );

            // ShowDialog blocks until the box is dismissed, so the help request is fully handled
            // before control returns to the button.
            smb.ShowDialog();
		}

		/// <summary>
		/// Same beep rule and message-box layout as btnRegistrie_HelpRequested, with key 117 as the
		/// body.
		/// </summary>
		private void btnCodeInput_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
            if( app.SoundStatus == enmSoundStatus.OnlyError || app.SoundStatus == enmSoundStatus.PostiveError || app.SoundStatus == enmSoundStatus.NegativeError || app.SoundStatus == enmSoundStatus.AllSound )
                Beeep.WindowsBeep( Beeep.BeepType.Exclamation );
            SelfMsgBox smb = new SelfMsgBox( app.MultiLanguage["117"].ToString(),
                                             app.MultiLanguage["277"].ToString(),
                                             Buttons.OK, 
                                             Icons.Exclamation , 
                                             app.MultiLanguage["275"].ToString(),
                                             app.MultiLanguage["274"].ToString(),
                                             app.MultiLanguage["273"].ToString(),
                                             app.MultiLanguage["276"].ToString() );

            smb.ShowDialog();
		}
		#endregion
        
        /// <summary>
        /// This must run only after InitializeComponent, because it writes to labels and buttons
        /// that exist only from then on.
        /// </summary>
        private void SetLanguageOnControllText()
        {
            // A missing language key is handed to app.ErrorHandler. The remaining controls keep
            // their designer text, and ResumeLayout still runs.
            try
            {
                this.SuspendLayout();

                // The texts are assigned in order. For example, if key 113 is missing, label1 is
                // translated but label2, all three buttons and the title keep their designer text.
                this.label1.Text = app.MultiLanguage["112"].ToString();
                this.label2.Text = app.MultiLanguage["113"].ToString();
                this.btnRegistrie.Text = app.MultiLanguage["114"].ToString();
                this.btnCodeInput.Text = app.MultiLanguage["115"].ToString();
                this.btnCancel.Text = app.MultiLanguage["11"].ToString();
                // The window title comes last, so any earlier failing key leaves the designer
                // title in place.
                this.Text = app.MultiLanguage["111"].ToString();
            }
            catch( Exception ex )
            { app.ErrorHandler( ex ); }
            finally
            { this.ResumeLayout( false ); }
        }
    }
}
