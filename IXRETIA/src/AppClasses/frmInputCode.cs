using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NORRELIXTools;
using DALSAVAN;
using DALSAVAN.RegCheck;

namespace IXRETIA.AppClasses
{
	/// <summary>
	/// Takes the registration code. OK only when RCMain.CheckSerialNo accepts it (which stores
	/// it); a wrong code is refused with a message.
	/// </summary>
	public class frmInputCode : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblCode;
		private System.Windows.Forms.TextBox txtCode;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;
		private DALSAVANApp app;

		public frmInputCode(ref DALSAVANApp VTApp)
		{
			app = VTApp;
			InitializeComponent();
			SetLanguageOnControllText();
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
			this.lblCode = new System.Windows.Forms.Label();
			this.txtCode = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblCode
			// 
			this.lblCode.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblCode.Location = new System.Drawing.Point(16, 16);
			this.lblCode.Name = "lblCode";
			this.lblCode.Size = new System.Drawing.Size(288, 16);
			this.lblCode.TabIndex = 0;
			this.lblCode.Text = "Code:";
			// 
			// txtCode
			// 
			this.txtCode.Location = new System.Drawing.Point(16, 36);
			this.txtCode.Name = "txtCode";
			this.txtCode.Size = new System.Drawing.Size(288, 20);
			this.txtCode.TabIndex = 1;
			// 
			// btnOk
			// 
			this.btnOk.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnOk.ForeColor = System.Drawing.Color.MediumBlue;
			this.btnOk.Location = new System.Drawing.Point(56, 72);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(96, 24);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ForeColor = System.Drawing.Color.MediumBlue;
			this.btnCancel.Location = new System.Drawing.Point(168, 72);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(96, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Abbrechen";
			// 
			// frmInputCode
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(320, 110);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.txtCode);
			this.Controls.Add(this.lblCode);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInputCode";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Code eingeben";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		#endregion

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			bool ok = false;
			try
			{
				// RCMain is given the process's current directory, which depends on how the
				// program was started.
				RCMain rcMain = new RCMain(System.IO.Directory.GetCurrentDirectory());
				// Surrounding spaces are trimmed before the check.
				ok = rcMain.CheckSerialNo(txtCode.Text.Trim());
			}
			catch (Exception ex)
			{
				// A code that is no number of the expected form is a wrong code.
				app.ErrorHandler(ex);
			}
			// An exception leaves ok false, so it ends in the same refusal as a wrong code.
			if (ok)
			{
				DialogResult = DialogResult.OK;
				this.Close();
				return;
			}
			// The last four arguments are the button captions, passed in the same order as in
			// frmSaveData.
			SelfMsgBox smb = new SelfMsgBox(app.MultiLanguage["454"].ToString(), app.MultiLanguage["277"].ToString(),
											Buttons.OK, Icons.Stop, app.MultiLanguage["275"].ToString(), app.MultiLanguage["274"].ToString(),
											app.MultiLanguage["273"].ToString(), app.MultiLanguage["276"].ToString());
			smb.ShowDialog();
			// Focus returns to the code box so the code can be typed again.
			txtCode.Focus();
		}

		private void SetLanguageOnControllText()
		{
			try
			{
				this.SuspendLayout();
				this.Text = app.MultiLanguage["115"].ToString();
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
