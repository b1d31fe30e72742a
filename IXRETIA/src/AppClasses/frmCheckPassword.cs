using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DALSAVAN;

namespace IXRETIA.AppClasses
{
	/// <summary>
	/// Password check. Insert: the new password is typed again, OK only when both match.
	/// Delete: the user's password is typed, OK only when TBL_USER holds it for that user.
	/// A wrong entry is cleared, as in the login dialog.
	/// </summary>
	public class frmCheckPassword : System.Windows.Forms.Form
	{
		public enum enmType
		{
			Insert,
			Delete,
		}

		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;
		private DALSAVANApp app;
		private enmType type;
		private string password = string.Empty;
		private int userOid = 0;

		public frmCheckPassword(string Password, enmType Type, ref DALSAVANApp VTApp)
		{
			password = Password;
			type = Type;
			app = VTApp;
			InitializeComponent();
			SetLanguageOnControllText();
		}

		/// <summary>
		/// With this constructor the typed text is checked against the stored password of UserOid,
		/// and the password field stays empty.
		/// </summary>
		public frmCheckPassword(int UserOid, enmType Type, ref DALSAVANApp VTApp) : this(string.Empty, Type, ref VTApp)
		{
			userOid = UserOid;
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
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblPassword
			// 
			this.lblPassword.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblPassword.Location = new System.Drawing.Point(16, 16);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(232, 16);
			this.lblPassword.TabIndex = 0;
			this.lblPassword.Text = "Passwort";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(16, 36);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(232, 20);
			this.txtPassword.TabIndex = 1;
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
			// frmCheckPassword
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(264, 110);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.lblPassword);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCheckPassword";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Passwort";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		#endregion

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			bool ok;
			if (type == enmType.Insert)
				ok = txtPassword.Text == password;
			else
				ok = app.LogCheckPassword(userOid.ToString(), txtPassword.Text);

			if (ok)
			{
				DialogResult = DialogResult.OK;
				this.Close();
				return;
			}
			// A wrong entry keeps the dialog open; Cancel is the only other way out.
			txtPassword.Text = string.Empty;
			txtPassword.Focus();
		}

		private void SetLanguageOnControllText()
		{
			try
			{
				this.SuspendLayout();
				this.lblPassword.Text = app.MultiLanguage["41"].ToString();
				this.Text = app.MultiLanguage["41"].ToString();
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
