using System;
using System.Drawing;
using System.Windows.Forms;

namespace IXRETIA.AppClasses
{
	/// <summary>
	/// Start screen: program name and version; closes by itself after a moment.
	/// </summary>
	public class frmSplash : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Timer tmrClose;
		private System.ComponentModel.IContainer components;

		public frmSplash()
		{
			InitializeComponent();
			// Both label texts come from the assembly's product attributes; the designer leaves
			// them blank.
			this.lblProduct.Text = Application.ProductName;
			this.lblVersion.Text = Application.ProductVersion;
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

		#region Vom Windows Form-Designer generierter Code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblProduct = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.tmrClose = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lblProduct
			// 
			this.lblProduct.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold);
			this.lblProduct.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblProduct.Location = new System.Drawing.Point(8, 40);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(384, 40);
			this.lblProduct.TabIndex = 0;
			this.lblProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblVersion
			// 
			this.lblVersion.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblVersion.Location = new System.Drawing.Point(8, 96);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(384, 24);
			this.lblVersion.TabIndex = 1;
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tmrClose
			// 
			this.tmrClose.Enabled = true;
			this.tmrClose.Interval = 2500;
			this.tmrClose.Tick += new System.EventHandler(this.tmrClose_Tick);
			// 
			// frmSplash
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(400, 160);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblProduct);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmSplash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs once, 2500 ms after the form is created, because the timer is enabled in the
		/// designer. Stopping it before Close keeps a later tick from closing the form a second
		/// time.
		/// </summary>
		private void tmrClose_Tick(object sender, System.EventArgs e)
		{
			this.tmrClose.Enabled = false;
			this.Close();
		}
	}
}
