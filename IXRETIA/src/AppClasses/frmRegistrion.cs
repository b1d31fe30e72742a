using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DALSAVAN;

namespace IXRETIA.AppClasses
{
	/// <summary>
	/// Shows the customer number that the registration asks for.
	/// </summary>
	public class frmRegistrion : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblInfo;
		/// <summary>
		/// The box is read-only so the number can be selected and copied but not changed.
		/// </summary>
		private System.Windows.Forms.TextBox txtCustomerNo;
		private System.Windows.Forms.Button btnOk;
		private System.ComponentModel.Container components = null;
		private DALSAVANApp app;

		/// <summary>
		/// Both Ok and Escape close with DialogResult.OK, so this dialog has no other outcome.
		/// </summary>
		public frmRegistrion(string CustomerNo, ref DALSAVANApp VTApp)
		{
			app = VTApp;
			InitializeComponent();
			SetLanguageOnControllText();
			// CustomerNo is shown as given, after the texts are set.
			txtCustomerNo.Text = CustomerNo;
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
			this.lblInfo = new System.Windows.Forms.Label();
			this.txtCustomerNo = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			this.lblInfo.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblInfo.Location = new System.Drawing.Point(16, 16);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(288, 32);
			this.lblInfo.TabIndex = 0;
			this.lblInfo.Text = "Für die Registrierung gib bitte diese Kundennummer an:";
			// 
			// txtCustomerNo
			// 
			this.txtCustomerNo.Location = new System.Drawing.Point(16, 52);
			this.txtCustomerNo.Name = "txtCustomerNo";
			this.txtCustomerNo.ReadOnly = true;
			this.txtCustomerNo.Size = new System.Drawing.Size(288, 20);
			this.txtCustomerNo.TabIndex = 1;
			this.txtCustomerNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// btnOk
			// 
			this.btnOk.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.ForeColor = System.Drawing.Color.MediumBlue;
			this.btnOk.Location = new System.Drawing.Point(112, 88);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(96, 24);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "Ok";
			// 
			// frmRegistrion
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.CancelButton = this.btnOk;
			this.ClientSize = new System.Drawing.Size(320, 126);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.txtCustomerNo);
			this.Controls.Add(this.lblInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRegistrion";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Registrieren";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		#endregion

		private void SetLanguageOnControllText()
		{
			try
			{
				this.SuspendLayout();
				this.Text = app.MultiLanguage["114"].ToString();
				this.lblInfo.Text = app.MultiLanguage["458"].ToString();
				this.btnOk.Text = app.MultiLanguage["276"].ToString();
			}
			catch (Exception ex)
			{ app.ErrorHandler(ex); }
			finally
			{ this.ResumeLayout(false); }
		}
	}
}
