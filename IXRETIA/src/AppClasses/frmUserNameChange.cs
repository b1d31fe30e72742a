using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DALSAVAN;

namespace IXRETIA.AppClasses
{
	/// <summary>
	/// Renames the logged-in user (app.UserID).
	/// </summary>
	public class frmUserNameChange : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.TextBox txtUserName;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;
		private DALSAVANApp app;

		/// <summary>
		/// Only the reference is stored. Reassigning the caller's variable afterwards does not
		/// reach this form.
		/// </summary>
		public frmUserNameChange(ref DALSAVANApp VTApp)
		{
			app = VTApp;
			InitializeComponent();
			SetLanguageOnControllText();
			// The current name is filled in after the texts are translated, so the box starts with
			// the name of app.UserID.
			txtUserName.Text = app.GetUserName(app.UserID);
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
			this.lblUserName = new System.Windows.Forms.Label();
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblUserName
			// 
			this.lblUserName.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblUserName.Location = new System.Drawing.Point(16, 16);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(232, 16);
			this.lblUserName.TabIndex = 0;
			this.lblUserName.Text = "Benutzer";
			// 
			// txtUserName
			// 
			this.txtUserName.Location = new System.Drawing.Point(16, 36);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new System.Drawing.Size(232, 20);
			this.txtUserName.TabIndex = 1;
			// 
			// btnOk
			// 
			this.btnOk.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnOk.ForeColor = System.Drawing.Color.MediumBlue;
			this.btnOk.Location = new System.Drawing.Point(48, 72);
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
			this.btnCancel.Location = new System.Drawing.Point(152, 72);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(96, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Abbrechen";
			// 
			// frmUserNameChange
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(264, 110);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.txtUserName);
			this.Controls.Add(this.lblUserName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmUserNameChange";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Benutzername ändern";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// A blank or whitespace-only name is not saved; focus goes back to the box.
			if (txtUserName.Text.Trim() == string.Empty)
			{
				txtUserName.Focus();
				return;
			}
			// The trimmed name is saved. If SetUserNameNew returns false, the dialog stays open.
			if (app.SetUserNameNew(txtUserName.Text.Trim(), app.UserID))
			{
				DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		/// <summary>
		/// A failed lookup leaves the designer texts and is passed to the error handler.
		/// </summary>
		private void SetLanguageOnControllText()
		{
			try
			{
				this.SuspendLayout();
				this.Text = app.MultiLanguage["417"].ToString();
				this.lblUserName.Text = app.MultiLanguage["4"].ToString();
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
