using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DALSAVAN;

namespace IXRETIA.AppClasses
{
	/// <summary>
	/// Shows the comment char (the text after it in a question or answer is not checked) and
	/// stores a new one.
	/// </summary>
	public class frmCommentChar : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblCommentChar;
		private System.Windows.Forms.TextBox txtCommentChar;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;
		private DALSAVANApp app;

		public frmCommentChar(ref DALSAVANApp VTApp)
		{
			app = VTApp;
			InitializeComponent();
			SetLanguageOnControllText();
			// The stored char is shown as a one-character string.
			txtCommentChar.Text = app.GetCommentChar().ToString();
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
			this.lblCommentChar = new System.Windows.Forms.Label();
			this.txtCommentChar = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblCommentChar
			// 
			this.lblCommentChar.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblCommentChar.Location = new System.Drawing.Point(16, 20);
			this.lblCommentChar.Name = "lblCommentChar";
			this.lblCommentChar.Size = new System.Drawing.Size(176, 16);
			this.lblCommentChar.TabIndex = 0;
			this.lblCommentChar.Text = "Kommentarzeichen";
			// 
			// txtCommentChar
			// 
			this.txtCommentChar.Location = new System.Drawing.Point(200, 16);
			this.txtCommentChar.MaxLength = 1;
			this.txtCommentChar.Name = "txtCommentChar";
			this.txtCommentChar.Size = new System.Drawing.Size(48, 20);
			this.txtCommentChar.TabIndex = 1;
			this.txtCommentChar.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// btnOk
			// 
			this.btnOk.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnOk.ForeColor = System.Drawing.Color.MediumBlue;
			this.btnOk.Location = new System.Drawing.Point(48, 56);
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
			this.btnCancel.Location = new System.Drawing.Point(152, 56);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(96, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Abbrechen";
			// 
			// frmCommentChar
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(264, 94);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.txtCommentChar);
			this.Controls.Add(this.lblCommentChar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCommentChar";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Kommentarzeichen";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// One character only: the stored value is read back with Convert.ToChar.
			if (txtCommentChar.Text.Length != 1)
			{
				// MaxLength stops longer input, but an empty box gets here; the dialog stays open
				// until one character is given.
				txtCommentChar.Focus();
				return;
			}
			// Stored as a string; the comment above explains why it must be one character.
			app.SetCommentChar(txtCommentChar.Text);
			// Read back, so the app splits with the new char from now on.
			app.GetCommentChar();
			DialogResult = DialogResult.OK;
			this.Close();
		}

		private void SetLanguageOnControllText()
		{
			try
			{
				this.SuspendLayout();
				this.Text = app.MultiLanguage["386"].ToString();
				// The title and the label use the same text key.
				this.lblCommentChar.Text = app.MultiLanguage["386"].ToString();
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
