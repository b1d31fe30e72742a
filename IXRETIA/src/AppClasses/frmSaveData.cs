using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NORRELIXTools;
using DALSAVAN;
using GalriNia;

namespace IXRETIA.AppClasses
{
	/// <summary>
	/// Saves the database file packed (GalriNia.RarLib) into the backup folder; the folder is
	/// kept in TPL_PARAMETERS (BackupPath).
	/// </summary>
	public class frmSaveData : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblPath;
		private System.Windows.Forms.TextBox txtPath;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;
		private DALSAVANApp app;

		public frmSaveData(ref DALSAVANApp VTApp)
		{
			app = VTApp;
			InitializeComponent();
			SetLanguageOnControllText();
			txtPath.Text = app.GetBackupPath();
		}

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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblPath = new System.Windows.Forms.Label();
			this.txtPath = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblPath
			// 
			this.lblPath.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblPath.Location = new System.Drawing.Point(16, 16);
			this.lblPath.Name = "lblPath";
			this.lblPath.Size = new System.Drawing.Size(328, 16);
			this.lblPath.TabIndex = 0;
			this.lblPath.Text = "Sicherungsordner:";
			// 
			// txtPath
			// 
			this.txtPath.Location = new System.Drawing.Point(16, 36);
			this.txtPath.Name = "txtPath";
			this.txtPath.Size = new System.Drawing.Size(296, 20);
			this.txtPath.TabIndex = 1;
			// 
			// btnBrowse
			// 
			this.btnBrowse.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnBrowse.ForeColor = System.Drawing.Color.MediumBlue;
			this.btnBrowse.Location = new System.Drawing.Point(316, 34);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(28, 24);
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.Text = "...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// btnOk
			// 
			this.btnOk.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnOk.ForeColor = System.Drawing.Color.MediumBlue;
			this.btnOk.Location = new System.Drawing.Point(88, 72);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(96, 24);
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ForeColor = System.Drawing.Color.MediumBlue;
			this.btnCancel.Location = new System.Drawing.Point(192, 72);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(96, 24);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Abbrechen";
			// 
			// frmSaveData
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(360, 110);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.txtPath);
			this.Controls.Add(this.lblPath);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSaveData";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Meine Daten sichern";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			// The browser opens at the folder now in the box.
			fbd.SelectedPath = txtPath.Text;
			if (fbd.ShowDialog() == DialogResult.OK)
				txtPath.Text = fbd.SelectedPath;
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// A blank path is refused before anything is stored.
			if (txtPath.Text.Trim() == string.Empty)
			{
				txtPath.Focus();
				return;
			}
			string text;
			bool saved = false;
			try
			{
				// The path is stored before the copy, so it stays saved even when the backup
				// fails.
				app.SetBackUpPath(txtPath.Text.Trim());
				// This does nothing when the folder already exists.
				Directory.CreateDirectory(txtPath.Text.Trim());
				// The database is copied into the backup folder, packed there and the copy removed.
				string copy = txtPath.Text.Trim() + @"\dbVT.dat";
				// Overwrite is on, so an earlier copy left in the folder is replaced.
				File.Copy(app.RunPathUI + @"\Data\dbVT.dat", copy, true);
				RarLib rar = new RarLib();
				// The user is shown whatever ZipFile returns, after the text of key 455.
				text = app.MultiLanguage["455"].ToString() + " " + rar.ZipFile(copy);
				// If packing throws, this is skipped and the unpacked copy stays in the folder.
				File.Delete(copy);
				saved = true;
			}
			catch (Exception ex)
			{
				app.ErrorHandler(ex);
				text = app.MultiLanguage["456"].ToString() + " " + ex.Message;
			}
			SelfMsgBox msgbox = new SelfMsgBox(text, app.MultiLanguage["280"].ToString(), Buttons.OK, Icons.Information,
									app.MultiLanguage["275"].ToString(), app.MultiLanguage["274"].ToString(),
									app.MultiLanguage["273"].ToString(), app.MultiLanguage["276"].ToString());
			msgbox.ShowDialog();
			// After a failure the dialog stays open so that another folder can be tried.
			if (saved)
			{
				DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void SetLanguageOnControllText()
		{
			try
			{
				this.SuspendLayout();
				this.Text = app.MultiLanguage["412"].ToString();
				this.lblPath.Text = app.MultiLanguage["459"].ToString();
				this.btnOk.Text = app.MultiLanguage["276"].ToString();
				this.btnCancel.Text = app.MultiLanguage["275"].ToString();
			}
			catch (Exception ex)
			{ app.ErrorHandler(ex); }
			finally
			{ this.ResumeLayout(false); }
		}
	}
}
