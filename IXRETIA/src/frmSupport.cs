using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DALSAVAN;

namespace IXRETIA
{
	/// <summary>
	/// Writes the support file (DALSAVAN.Support, Support.txt in the program folder) and shows it
	/// with the customer number.
	/// </summary>
	public class frmSupport : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblCustomerNo;
		private System.Windows.Forms.TextBox txtSupport;
		private System.Windows.Forms.Button btnOk;
		private System.ComponentModel.Container components = null;
		private DALSAVANApp app;

		public frmSupport(ref DALSAVANApp VTApp)
		{
			app = VTApp;
			InitializeComponent();
			// This must come after InitializeComponent so the language texts replace the
			// designer's.
			SetLanguageOnControllText();
			FileInfo supportFile = new DALSAVAN.Support.Support().GetSupportFile(app.RunPathUI);
			// Text 457 labels the customer number, and the path tells the user where the file
			// lies.
			lblCustomerNo.Text = app.MultiLanguage["457"].ToString() + " " + app.ReadCostumerNo() + "    (" + supportFile.FullName + ")";
			txtSupport.Text = File.ReadAllText(supportFile.FullName, Encoding.Default);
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
			this.lblCustomerNo = new System.Windows.Forms.Label();
			this.txtSupport = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblCustomerNo
			// 
			this.lblCustomerNo.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblCustomerNo.Location = new System.Drawing.Point(16, 16);
			this.lblCustomerNo.Name = "lblCustomerNo";
			this.lblCustomerNo.Size = new System.Drawing.Size(560, 16);
			this.lblCustomerNo.TabIndex = 0;
			this.lblCustomerNo.Text = "Kundennummer:";
			// 
			// txtSupport
			// 
			this.txtSupport.Location = new System.Drawing.Point(16, 40);
			this.txtSupport.Multiline = true;
			this.txtSupport.Name = "txtSupport";
			this.txtSupport.ReadOnly = true;
			this.txtSupport.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtSupport.Size = new System.Drawing.Size(560, 320);
			this.txtSupport.TabIndex = 1;
			this.txtSupport.WordWrap = false;
			// 
			// btnOk
			// 
			this.btnOk.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.ForeColor = System.Drawing.Color.MediumBlue;
			this.btnOk.Location = new System.Drawing.Point(248, 372);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(96, 24);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "Ok";
			// 
			// frmSupport
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.CancelButton = this.btnOk;
			this.ClientSize = new System.Drawing.Size(592, 408);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.txtSupport);
			this.Controls.Add(this.lblCustomerNo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSupport";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Support";
			this.ResumeLayout(false);
		}
		#endregion

		private void SetLanguageOnControllText()
		{
			// A missing text goes to app.ErrorHandler and leaves the designer text, so the form
			// still opens.
			try
			{
				this.SuspendLayout();
				this.Text = app.MultiLanguage["442"].ToString();
				this.btnOk.Text = app.MultiLanguage["276"].ToString();
			}
			catch (Exception ex)
			{ app.ErrorHandler(ex); }
			finally
			{ this.ResumeLayout(false); }
		}
	}
}
