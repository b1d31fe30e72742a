/*
 * Shows a file-import dialog. The user picks a file, its four-field rows fill a checkable preview,
 * and the checked rows go to the app for one user. The constructor stores the app and the user id,
 * builds the controls, then swaps in texts from app.MultiLanguage. Reading a file refills the list
 * and enables the import button. Importing joins the first three fields of each checked row with
 * ';', calls app.Import, and asks whether to go on. The "select all" box and four F1 help handlers
 * work on the same list and app.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DALSAVAN;
using NORRELIXTools;

namespace IXRETIA.AppClasses
{
	/// <summary>
	/// Import dialog. It reads a file into a checkable preview and hands the checked rows to the
	/// app for the user given in the constructor.
	/// </summary>
	public class frmDataImport : System.Windows.Forms.Form
	{
        /// <summary>
        /// Set once in the constructor and used by every handler for texts, the sound setting,
        /// reading and importing. The constructor takes it by ref but stores only the reference it
        /// holds at that moment, so reassigning the caller's variable later does not reach this
        /// form.
        /// </summary>
        DALSAVAN.DALSAVANApp app;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDataImport;
        private System.Windows.Forms.ColumnHeader clmCategorie;
        private System.Windows.Forms.ColumnHeader clmQuestion;
        private System.Windows.Forms.ColumnHeader clmAnswer;
        private System.Windows.Forms.ListView livImportData;
        private System.Windows.Forms.ColumnHeader clmImport;
        private System.Windows.Forms.CheckBox chkAllSelected;
        /// <summary>
        /// One ToolTip serves the list and the three buttons. The list's tip is set only after a
        /// file has been read, and the next read clears it.
        /// </summary>
        private ToolTip toolTippVT = new ToolTip();
		private System.Windows.Forms.Button btnReadImport;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Passed unchanged to both ReadImportfile and Import, so the preview and the import
        /// concern the same user.
        /// </summary>
        private int userOid;

        public frmDataImport(ref DALSAVAN.DALSAVANApp VTApp, int UserOid)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
            app = VTApp;
            // The app and user must be set before the texts are loaded. The texts must be applied
            // after InitializeComponent, because the controls need to exist first.
            this.userOid = UserOid;
			InitializeComponent();
            SetLanguageOnControllText();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmDataImport));
			this.lblTitle = new System.Windows.Forms.Label();
			this.btnDataImport = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.livImportData = new System.Windows.Forms.ListView();
			this.clmImport = new System.Windows.Forms.ColumnHeader();
			this.clmCategorie = new System.Windows.Forms.ColumnHeader();
			this.clmQuestion = new System.Windows.Forms.ColumnHeader();
			this.clmAnswer = new System.Windows.Forms.ColumnHeader();
			this.chkAllSelected = new System.Windows.Forms.CheckBox();
			this.btnReadImport = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTitle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.lblTitle.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblTitle.Location = new System.Drawing.Point(8, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(360, 32);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "Markiere die zu importierenden Kategorien / Units";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnDataImport
			// 
			this.btnDataImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDataImport.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnDataImport.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnDataImport.Enabled = false;
			this.btnDataImport.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.btnDataImport.Image = ((System.Drawing.Image)(resources.GetObject("btnDataImport.Image")));
			this.btnDataImport.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnDataImport.Location = new System.Drawing.Point(152, 200);
			this.btnDataImport.Name = "btnDataImport";
			this.btnDataImport.Size = new System.Drawing.Size(70, 60);
			this.btnDataImport.TabIndex = 4;
			this.btnDataImport.Text = "Importieren";
			this.btnDataImport.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnDataImport.Click += new System.EventHandler(this.btnDataImport_Click);
			this.btnDataImport.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.btnDataImport_HelpRequested);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
			this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnCancel.Location = new System.Drawing.Point(296, 200);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(70, 60);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Verlassen";
			this.btnCancel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// livImportData
			// 
			this.livImportData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.livImportData.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.livImportData.CheckBoxes = true;
			this.livImportData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							 this.clmImport,
																							 this.clmCategorie,
																							 this.clmQuestion,
																							 this.clmAnswer});
			this.livImportData.ForeColor = System.Drawing.Color.MediumBlue;
			this.livImportData.Location = new System.Drawing.Point(8, 32);
			this.livImportData.Name = "livImportData";
			this.livImportData.Size = new System.Drawing.Size(361, 161);
			this.livImportData.TabIndex = 6;
			this.livImportData.View = System.Windows.Forms.View.Details;
			this.livImportData.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.livImportData_HelpRequested);
			// 
			// clmImport
			// 
			this.clmImport.Text = "";
			this.clmImport.Width = 20;
			// 
			// clmCategorie
			// 
			this.clmCategorie.Text = "Kategorie";
			this.clmCategorie.Width = 115;
			// 
			// clmQuestion
			// 
			this.clmQuestion.Text = "Frage";
			this.clmQuestion.Width = 118;
			// 
			// clmAnswer
			// 
			this.clmAnswer.Text = "Antwort";
			this.clmAnswer.Width = 103;
			// 
			// chkAllSelected
			// 
			this.chkAllSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkAllSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.chkAllSelected.ForeColor = System.Drawing.Color.MediumBlue;
			this.chkAllSelected.Location = new System.Drawing.Point(15, 201);
			this.chkAllSelected.Name = "chkAllSelected";
			this.chkAllSelected.Size = new System.Drawing.Size(113, 16);
			this.chkAllSelected.TabIndex = 7;
			this.chkAllSelected.Text = "Alle auswählen";
			this.chkAllSelected.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.chkAllSelected_HelpRequested);
			this.chkAllSelected.CheckedChanged += new System.EventHandler(this.chkAllSelected_CheckedChanged);
			// 
			// btnReadImport
			// 
			this.btnReadImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnReadImport.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnReadImport.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnReadImport.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.btnReadImport.Image = ((System.Drawing.Image)(resources.GetObject("btnReadImport.Image")));
			this.btnReadImport.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnReadImport.Location = new System.Drawing.Point(224, 200);
			this.btnReadImport.Name = "btnReadImport";
			this.btnReadImport.Size = new System.Drawing.Size(70, 60);
			this.btnReadImport.TabIndex = 8;
			this.btnReadImport.Text = "Suchen";
			this.btnReadImport.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnReadImport.Click += new System.EventHandler(this.btnReadImport_Click);
			this.btnReadImport.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.btnReadImport_HelpRequested);
			// 
			// frmDataImport
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(377, 262);
			this.Controls.Add(this.btnReadImport);
			this.Controls.Add(this.chkAllSelected);
			this.Controls.Add(this.livImportData);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnDataImport);
			this.Controls.Add(this.lblTitle);
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(385, 296);
			this.Name = "frmDataImport";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Importieren...";
			this.Load += new System.EventHandler(this.frmDataImport_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Escape also lands here, because this button is the form's CancelButton.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Empty, but InitializeComponent subscribes it to Load. Removing the method means removing
		/// that subscription too.
		/// </summary>
		private void frmDataImport_Load(object sender, System.EventArgs e)
		{

		}

		private void btnDataImport_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			NORRELIXTools.Array listImport = new NORRELIXTools.Array();
			// The first pass counts the checked rows so the array can be sized exactly. The second
			// pass fills it.
			int j = 0;
			foreach (ListViewItem lvi in this.livImportData.Items)
			{
				if (lvi.Checked)
					j++;
			}
			string[] sa = new string[j];
			j = 0;
            
			// Example: a checked row "Verbs", "go", "gehen", "1" becomes "Verbs;go;gehen". The
			// fourth field only chose the starting check state and is not passed on.
			foreach (ListViewItem lvi in this.livImportData.Items)
			{
				if (lvi.Checked)
					sa[j++] = lvi.SubItems[1].Text + ";" + lvi.SubItems[2].Text + ";" + lvi.SubItems[3].Text;
			}

			// The import runs only when at least one row is checked. With nothing checked, only
			// the check-box reset and cursor reset below happen.
			if (sa.Length > 0 && sa[0] != string.Empty)
			{
				// The rows are always joined with ';', whatever separator the file used.
				app.Import(sa, userOid);
                // The beep sounds only for these four sound settings.
                if (app.SoundStatus == enmSoundStatus.OnlyError || app.SoundStatus == enmSoundStatus.PostiveError || 
                    app.SoundStatus == enmSoundStatus.NegativeError || app.SoundStatus == enmSoundStatus.AllSound)
                    NORRELIXTools.Beeep.WindowsBeep(Beeep.BeepType.Question);
			
                // All texts come from app.MultiLanguage by key. The four keys after the icon are
                // the same set that every help box in this form uses.
                NORRELIXTools.SelfMsgBox msgbox = new SelfMsgBox(app.MultiLanguage["85"].ToString(),
                    app.MultiLanguage["348"].ToString(),
                    NORRELIXTools.Buttons.YesNo, NORRELIXTools.Icons.Question,
                    app.MultiLanguage["275"].ToString(), app.MultiLanguage["274"].ToString(), app.MultiLanguage["273"].ToString(),
                    app.MultiLanguage["276"].ToString());

                // Answering No closes the dialog with OK. Any other answer clears the list and
                // disables the import button until another file is read.
                if (msgbox.ShowDialog() == DialogResult.No)
				{
					// OK tells the caller that at least one import ran. On a modal form, setting
					// DialogResult already ends the dialog.
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
				else
				{
					// With the list emptied, another click on the import button would find no
					// checked rows, so it is disabled as well.
					this.livImportData.Items.Clear();
					this.btnDataImport.Enabled = false;
				}
			}
			// When the box was checked, unchecking it fires CheckedChanged, which also unchecks
			// every remaining row.
			this.chkAllSelected.Checked = false;
			this.Cursor = Cursors.Default;
		}

		private void btnReadImport_Click(object sender, System.EventArgs e)
		{
			// The list and its tooltip are cleared first. A cancelled file dialog therefore leaves
			// an empty list and a disabled import button.
			this.livImportData.Items.Clear();
			// Clearing the tip here means a cancelled dialog leaves no stale hint over the empty
			// list.
			toolTippVT.SetToolTip(this.livImportData, string.Empty);
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Title="Import - Vokabel Trainer 2.0";
			// The filter offers only *.csv, but the split below also handles a ".txt" name typed
			// by the user.
			ofd.Filter = "durch Strichpunkt getrennte Werte (*.csv)|*.csv";
            ofd.FileName = "VokabelTrainer.csv";
			ofd.DefaultExt = "csv";
			ofd.AddExtension=true;
			// CheckFileExists is the dialog's option flag, which is true by default, not a result.
			// While it is set, the dialog itself refuses names of files that don't exist, so in
			// effect only the dialog result decides this branch.
			if (ofd.ShowDialog() != DialogResult.Cancel && ofd.CheckFileExists)
			{
                this.Cursor = Cursors.WaitCursor;
                // The returned array may hold null entries. They are skipped below.
                string[] sa = app.ReadImportfile(userOid, ofd.FileName);
                ListViewItem lvi;
                foreach (string s in sa)
                {
                    if (s != null)
                    {
                        string[] sa1 = null;
                        if (ofd.FileName.EndsWith(".csv"))
                            sa1 = s.Split(';');
                        else if (ofd.FileName.EndsWith(".txt"))
                            sa1 = s.Split('\t');
                        // Rows with any field count other than four are dropped without notice. So
                        // are files whose name ends in neither ".csv" nor ".txt"; that match is
                        // case-sensitive.
                        if (sa1 != null && sa1.Length == 4)
                        {
                            // A new ListViewItem already holds one empty subitem for the check-box
                            // column, so the four fields land at SubItems[1] to [4]. The import
                            // click reads only [1] to [3].
                            lvi = new ListViewItem();
                            // Example: "Verbs;go;gehen;0" gives the subitems "", "Verbs", "go",
                            // "gehen", "0". The row starts checked because the last field is "0".
                            foreach (string ss in sa1)
                            {
                                lvi.SubItems.Add(ss);
                            }
                            // A row starts checked only when its fourth field is exactly "0". All
                            // other rows stay unchecked until the user ticks them.
                            if (sa1[3] == "0")
                                lvi.Checked = true;
                            this.livImportData.Items.Add(lvi);
                        }
                    }
                }
				// The button is enabled even when no row passed the field check. Importing an
				// empty list then does nothing.
				this.btnDataImport.Enabled = true;
				// This tip is set only after the dialog returned a file, so it appears only over a
				// filled or attempted preview.
				this.toolTippVT.SetToolTip(this.livImportData, app.MultiLanguage["81"].ToString());
			}
			else
				this.btnDataImport.Enabled = false;
            // Runs on both branches, so a cancelled dialog also restores the cursor, which it
            // never changed.
            this.Cursor = Cursors.Default;
			ofd.Dispose();
		}

		/// <summary>
		/// This also fires when code sets Checked, as btnDataImport_Click does. Unchecking the box
		/// clears every row, including rows the user ticked by hand or that started checked from a
		/// "0" field.
		/// </summary>
		private void chkAllSelected_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.chkAllSelected.Checked)
			{
				foreach (ListViewItem lvi in livImportData.Items)
				{
					lvi.Checked = true;
				}
			}
			else
			{
				foreach (ListViewItem lvi in livImportData.Items)
				{
					lvi.Checked = false;
				}
			}
		}

		/// <summary>
		/// Runs when the user presses F1 or uses the help button over the list. Each control shows
		/// its own help text under the same caption.
		/// </summary>
		private void livImportData_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
            // The same four sound settings that allow the beep after an import allow it here, but
            // with the information sound.
            if (app.SoundStatus == enmSoundStatus.OnlyError || app.SoundStatus == enmSoundStatus.PostiveError || 
                app.SoundStatus == enmSoundStatus.NegativeError || app.SoundStatus == enmSoundStatus.AllSound)
                NORRELIXTools.Beeep.WindowsBeep(Beeep.BeepType.Information);
			NORRELIXTools.SelfMsgBox msgbox = new SelfMsgBox(app.MultiLanguage["90"].ToString(),
                app.MultiLanguage["277"].ToString(),
				NORRELIXTools.Buttons.OK, NORRELIXTools.Icons.Information,
                app.MultiLanguage["275"].ToString(), app.MultiLanguage["274"].ToString(), app.MultiLanguage["273"].ToString(),
                app.MultiLanguage["276"].ToString());
			msgbox.ShowDialog();		
		}

		/// <summary>
		/// Works like livImportData_HelpRequested. Only the message key differs; the caption and
		/// button keys are the same.
		/// </summary>
		private void btnReadImport_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
            if (app.SoundStatus == enmSoundStatus.OnlyError || app.SoundStatus == enmSoundStatus.PostiveError ||
                app.SoundStatus == enmSoundStatus.NegativeError || app.SoundStatus == enmSoundStatus.AllSound)
                NORRELIXTools.Beeep.WindowsBeep(Beeep.BeepType.Information);
			NORRELIXTools.SelfMsgBox msgbox = new SelfMsgBox(app.MultiLanguage["89"].ToString(),
                app.MultiLanguage["277"].ToString(),
				NORRELIXTools.Buttons.OK, NORRELIXTools.Icons.Information,
                app.MultiLanguage["275"].ToString(), app.MultiLanguage["274"].ToString(), app.MultiLanguage["273"].ToString(),
                app.MultiLanguage["276"].ToString());
			msgbox.ShowDialog();		
		}

		/// <summary>
		/// Same pattern as the other help handlers, with its own message key.
		/// </summary>
		private void btnDataImport_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
            if (app.SoundStatus == enmSoundStatus.OnlyError || app.SoundStatus == enmSoundStatus.PostiveError ||
                app.SoundStatus == enmSoundStatus.NegativeError || app.SoundStatus == enmSoundStatus.AllSound)
                NORRELIXTools.Beeep.WindowsBeep(Beeep.BeepType.Information);
			NORRELIXTools.SelfMsgBox msgbox = new SelfMsgBox(app.MultiLanguage["91"].ToString(),
                app.MultiLanguage["277"].ToString(),
				NORRELIXTools.Buttons.OK, NORRELIXTools.Icons.Information,
                app.MultiLanguage["275"].ToString(), app.MultiLanguage["274"].ToString(), app.MultiLanguage["273"].ToString(),
                app.MultiLanguage["276"].ToString());
			msgbox.ShowDialog();		
		}

		/// <summary>
		/// Same pattern as the other help handlers, with its own message key.
		/// </summary>
		private void chkAllSelected_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
            if (app.SoundStatus == enmSoundStatus.OnlyError || app.SoundStatus == enmSoundStatus.PostiveError ||
                app.SoundStatus == enmSoundStatus.NegativeError || app.SoundStatus == enmSoundStatus.AllSound)
                NORRELIXTools.Beeep.WindowsBeep(Beeep.BeepType.Information);
			NORRELIXTools.SelfMsgBox msgbox = new SelfMsgBox(app.MultiLanguage["92"].ToString(),
                app.MultiLanguage["277"].ToString(),
				NORRELIXTools.Buttons.OK, NORRELIXTools.Icons.Information,
                app.MultiLanguage["275"].ToString(), app.MultiLanguage["274"].ToString(), app.MultiLanguage["273"].ToString(),
                app.MultiLanguage["276"].ToString());
			msgbox.ShowDialog();		
		}

        /// <summary>
        /// Called once, from the constructor, after the controls exist. The empty check-box column
        /// header is not translated, and the list's tooltip is left to btnReadImport_Click. A
        /// failed lookup goes to app.ErrorHandler, so it does not escape from the constructor.
        /// </summary>
        private void SetLanguageOnControllText()
        {
            try
            {
                this.SuspendLayout();

                // Each key overwrites the German designer text. A missing key throws at this
                // point, and the texts after it keep their defaults.
                this.lblTitle.Text = app.MultiLanguage["73"].ToString();
                this.btnDataImport.Text = app.MultiLanguage["75"].ToString();
                this.btnCancel.Text = app.MultiLanguage["77"].ToString();
                this.clmCategorie.Text = app.MultiLanguage["78"].ToString();
                this.clmQuestion.Text = app.MultiLanguage["79"].ToString();
                this.clmAnswer.Text = app.MultiLanguage["80"].ToString();
                this.chkAllSelected.Text = app.MultiLanguage["74"].ToString();
                this.btnReadImport.Text = app.MultiLanguage["76"].ToString();

                this.Text = app.MultiLanguage["72"].ToString();

                // Only the three buttons get tooltips here.
                this.toolTippVT.SetToolTip(this.btnCancel, app.MultiLanguage["82"].ToString());
                this.toolTippVT.SetToolTip(this.btnDataImport, app.MultiLanguage["83"].ToString());
                this.toolTippVT.SetToolTip(this.btnReadImport, app.MultiLanguage["84"].ToString());
            }
            catch (Exception error)
            {
                app.ErrorHandler(error);
            }
            finally
            {
                // Layout is resumed even when a text lookup throws. Texts set before the failure
                // stay; the rest keep their designer defaults.
                this.ResumeLayout(false);
            }
        }
	}
}
