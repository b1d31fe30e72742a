/*
 * A multi-step wizard dialog that uses a Next button to lead the user through a data transfer and
 * a Cancel button that closes it at any point. The private field Page records the current step,
 * and each Next click runs the branch for that step. The first click asks a yes/no question and
 * shows Page01. The second takes the path selected in Page01's list and hands it to Page02. The
 * third hides Page02, calls its startTransfer and turns the Cancel button into a closing button.
 * The shared app object supplies the sound setting, the language strings and the error handler,
 * and Page02's trace reports are passed on through this form's own event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using NORRELIXTools;
using DALSAVAN;
using DALSAVAN.EventsArgs;
using IXRETIA.AppClasses;
using IXRETIA.AppClasses.ctrl;

namespace IXRETIA.AppClasses
{
	/// <summary>
	/// Zusammenfassung für frmDatatransfer.
	/// </summary>
	public class frmDatatransfer : Form
	{
        #region Vars
        /// <summary>
        /// Signature used to pass EAException reports from Page02 on to whoever subscribes to this
        /// form.
        /// </summary>
        internal delegate void FormTraceHandler( EAException args );
        private Label lblInfoText;
        /// <summary>
        /// Starts at firstPage and is changed only in btnNext_Click, so it always names the step
        /// the next click will run.
        /// </summary>
        private enmPage Page = enmPage.firstPage;
        private Button btnNext;
        private Button btnChancel;
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Shared with Page01 and Page02 and read by every handler for the sound status,
        /// MultiLanguage texts and ErrorHandler.
        /// </summary>
        private DALSAVANApp app;
        /// <summary>
        /// Backing store for Filename, starting empty.
        /// </summary>
        private string filename = String.Empty;
        #endregion

        #region Controls
        /// <summary>
        /// Created at field initialisation so both pages exist before the constructor gives them
        /// the app and adds them to Controls.
        /// </summary>
        private ctrlDT01Page Page01 = new ctrlDT01Page();
        private ctrlDT02Page Page02 = new ctrlDT02Page();
        #endregion

        #region EventHandlers
        /// <summary>
        /// Raised only from Page02_OnFrmDT02TraceHandler.
        /// </summary>
        internal event FormTraceHandler OnFormDataTransferTraceHander;
        #endregion

        /// <summary>
        /// Ctor. von frmDatatransfer.
        /// </summary>
        /// <param name="app"></param>
        public frmDatatransfer( ref DALSAVANApp _app )
		{
            // app to temp
            this.app = _app;
            // The pages receive app before any step makes them visible.
            this.Page01.App = this.app;
            this.Page02.App = this.app;

            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            this.InitializeComponent();
            // Must follow InitializeComponent, because it writes to the label and buttons created
            // there and replaces their designer texts with MultiLanguage entries.
            SetLanguageOnControllText();

            // 
            // ctt1 (Page01)
            //
            this.Page01.Location = new Point( 0, 0 );
            // Both pages sit at the form's origin and stay hidden until a Next click shows them.
            this.Controls.Add( this.Page01 );
            this.Page01.Visible = false;

            // 
            // Page02
            //
            this.Page02.Location = new Point( 0, 0 );
            this.Controls.Add( this.Page02 );
            this.Page02.Visible = false;
            // Without this subscription, trace reports from Page02 would not reach this form's
            // subscribers.
            this.Page02.OnFrmDT02TraceHandler += new IXRETIA.AppClasses.ctrl.ctrlDT02Page.FrmDT02TraceHandler( this.Page02_OnFrmDT02TraceHandler );
        }

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is released here; the base call handles the rest of the
			// form.
			if( disposing )
			{
				if (components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmDatatransfer));
            this.lblInfoText = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnChancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInfoText
            // 
            this.lblInfoText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfoText.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblInfoText.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblInfoText.Location = new System.Drawing.Point(10, 9);
            this.lblInfoText.Name = "lblInfoText";
            this.lblInfoText.Size = new System.Drawing.Size(272, 93);
            this.lblInfoText.TabIndex = 0;
            this.lblInfoText.Text = "Dieser Assisten soll dir helfen, deine Vokabeln aus der Vorgängerversion Vokabel" +
                " Trainer 1.x zu übernehmen.";
            this.lblInfoText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnNext
            // 
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnNext.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.ForeColor = System.Drawing.Color.MediumBlue;
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNext.Location = new System.Drawing.Point(156, 139);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(115, 32);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "Weiter";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnChancel
            // 
            this.btnChancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnChancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnChancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnChancel.ForeColor = System.Drawing.Color.MediumBlue;
            this.btnChancel.Image = ((System.Drawing.Image)(resources.GetObject("btnChancel.Image")));
            this.btnChancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnChancel.Location = new System.Drawing.Point(31, 139);
            this.btnChancel.Name = "btnChancel";
            this.btnChancel.Size = new System.Drawing.Size(116, 32);
            this.btnChancel.TabIndex = 9;
            this.btnChancel.Text = "           &Abbruch";
            this.btnChancel.Click += new System.EventHandler(this.btnChancel_Click);
            // 
            // frmDatatransfer
            // 
            this.AcceptButton = this.btnNext;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnChancel;
            this.ClientSize = new System.Drawing.Size(296, 176);
            this.Controls.Add(this.btnChancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.lblInfoText);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(304, 216);
            this.Name = "frmDatatransfer";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Assistent für Datenübernahme";
            this.Load += new System.EventHandler(this.frmDatatransfer_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmDatatransfer_HelpRequested);
            this.ResumeLayout(false);
        }
		#endregion

        #region Events

        /// <summary>
        /// frm ist geladen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmDatatransfer_Load( object sender, EventArgs e )
        {
            // Makes sure the form opens with the normal cursor.
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Zur nächsten Page wecheseln.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            // The wait cursor stays for the whole step and is reset at the end or before the early
            // return.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            // The intro label is hidden on every step and shown again only with the final message.
            lblInfoText.Visible = false;

            // First step: asks the question and reveals Page01.
            if (this.Page == enmPage.firstPage)
            {
                // Beeps only for these four sound settings; any other setting stays silent.
                if (app.SoundStatus == enmSoundStatus.OnlyError || app.SoundStatus == enmSoundStatus.PostiveError || app.SoundStatus == enmSoundStatus.NegativeError || app.SoundStatus == enmSoundStatus.AllSound)
                    Beeep.WindowsBeep( Beeep.BeepType.Asterisk );
                SelfMsgBox smb = new SelfMsgBox( app.MultiLanguage["105"].ToString(),
                                                 app.MultiLanguage["106"].ToString(), 
                                                 Buttons.YesNo, 
                                                 Icons.Question,
                                                 app.MultiLanguage["275"].ToString(),
                                                 app.MultiLanguage["274"].ToString(),
                                                 app.MultiLanguage["273"].ToString(),
                                                 app.MultiLanguage["276"].ToString() );

                // Answering No sets Page01.autoSearch to true, while Yes leaves it unchanged;
                // Page01 is shown either way.
                if( DialogResult.No == smb.ShowDialog() )
                    Page01.autoSearch = true;

                Page01.Visible = true;
                this.Page = enmPage.secondPage;
            }
            else if (this.Page == enmPage.secondPage )
            {
                // Second step: with several selected items, the loop overwrites Filename each
                // time, so the last selected item wins (selecting A and B leaves B).
                if( Page01.LIVPaths.SelectedItems.Count > 0 )
                {
                    foreach( ListViewItem item in Page01.LIVPaths.SelectedItems )
                        Page02.Filename = item.Text;

                    Page01.Visible = false;
                    Page02.Visible = true;
                }
                else
                {
                    // With no selection, a warning is shown and the method returns before Page
                    // changes, so the next click retries this same step.
                    if (app.SoundStatus == enmSoundStatus.OnlyError || app.SoundStatus == enmSoundStatus.PostiveError || app.SoundStatus == enmSoundStatus.NegativeError || app.SoundStatus == enmSoundStatus.AllSound)
                        Beeep.WindowsBeep( Beeep.BeepType.Exclamation );
                    SelfMsgBox smb = new SelfMsgBox( app.MultiLanguage["107"].ToString(),
                                                     app.MultiLanguage["277"].ToString(),
                                                     Buttons.OK, 
                                                     Icons.Exclamation , 
                                                     app.MultiLanguage["275"].ToString(),
                                                     app.MultiLanguage["274"].ToString(),
                                                     app.MultiLanguage["273"].ToString(),
                                                     app.MultiLanguage["276"].ToString() );

                    smb.ShowDialog();
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    return;
                }

                // Runs after Filename has been set, so Page02 loads with the chosen path.
                Page02.Page_Load();
                this.Page = enmPage.thirdPage;
            }
            else if( this.Page == enmPage.thirdPage )
            {
                // Third step: the page is hidden before the transfer runs, then the finishing
                // message is shown.
                Page02.Visible = false;
                Page02.startTransfer();

                this.Page = enmPage.lastPage;

                // Hiding Next leaves the reworked Cancel button as the only way out, since no
                // branch handles lastPage.
                btnNext.Visible = false;
                lblInfoText.Text = app.MultiLanguage["108"].ToString();
                lblInfoText.Visible = true;

                // The icon is read from an embedded resource by its manifest name.
                btnChancel.Image = new Bitmap( Assembly.GetExecutingAssembly().GetManifestResourceStream( "IXRETIA.img.Icon.ok_small.ico" )  );
                btnChancel.Location = new Point( 96, 144 );
                btnChancel.Text = app.MultiLanguage["109"].ToString();
            }
            
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Assistent schließen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChancel_Click(object sender, System.EventArgs e)
        {
            // Also reached by the Esc key, because this button is the form's CancelButton.
            this.Close();
        }

        /// <summary>
        /// Helpsystem starten.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hlpevent"></param>
        private void frmDatatransfer_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // help
            if( app.SoundStatus == enmSoundStatus.OnlyError || app.SoundStatus == enmSoundStatus.PostiveError || app.SoundStatus == enmSoundStatus.NegativeError || app.SoundStatus == enmSoundStatus.AllSound )
                Beeep.WindowsBeep( Beeep.BeepType.Exclamation );
            // Help shows a message box built from MultiLanguage entries.
            SelfMsgBox smb = new SelfMsgBox( app.MultiLanguage["110"].ToString(),
                                             app.MultiLanguage["277"].ToString(),
                                             Buttons.OK, 
                                             Icons.Exclamation,
                                             app.MultiLanguage["275"].ToString(),
                                             app.MultiLanguage["274"].ToString(),
                                             app.MultiLanguage["273"].ToString(),
                                             app.MultiLanguage["276"].ToString() );

            smb.ShowDialog();
        }

        /// <summary>
        /// Stptmeldung empfangen -> weiterleiten!
        /// </summary>
        /// <param name="args"></param>
        private void Page02_OnFrmDT02TraceHandler(EAException args)
        {
            // Forwarding only happens when someone has subscribed, so an empty event is never
            // invoked.
            if ( this.OnFormDataTransferTraceHander != null )
                this.OnFormDataTransferTraceHander( args );
        }

        #endregion
        
        #region internals
        /// <summary>
        /// Any failed lookup goes to app.ErrorHandler, and the remaining controls keep their
        /// designer text; the layout resumes in finally whatever happens.
        /// </summary>
        private void SetLanguageOnControllText()
        {
            try
            {
                this.SuspendLayout();

                this.lblInfoText.Text = app.MultiLanguage["104"].ToString();
                this.btnNext.Text = app.MultiLanguage["96"].ToString();    
                this.btnChancel.Text = app.MultiLanguage["95"].ToString();
                this.Text = app.MultiLanguage["349"].ToString();
            }
            catch( Exception ex )
            { app.ErrorHandler( ex ); }
            finally
            { this.ResumeLayout( false ); }
        }
        #endregion

        #region Enumerations
        /// <summary>
        /// The steps in order; lastPage is set after the transfer and matches no branch in
        /// btnNext_Click.
        /// </summary>
        private enum enmPage
        {
            firstPage = 0,
            secondPage = 1,
            thirdPage = 2,
            lastPage = 3,
        }
        #endregion

        /// <summary>
        /// Reads and writes the filename field directly, with no checks.
        /// </summary>
        internal string Filename
        {
            get { return filename; }
            set { this.filename = value; }
        }
    }
}
