using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DALSAVAN;

namespace IXRETIA
{
	/// <summary>
	/// Small window near the mouse showing a long text (the question when it does not fit its
	/// box). It does not take the focus; the caller closes it.
	/// </summary>
	public class frmShowMultiAnswers : System.Windows.Forms.Form
	{
		public enum enmColuros
		{
			Question,
		}

		private System.Windows.Forms.Label lblText;
		private System.ComponentModel.Container components = null;
		private enmColuros coluros = enmColuros.Question;

		public enmColuros Coluros
		{
			get { return coluros; }
			set
			{
				coluros = value;
				// Only Question sets a colour, the system Info background that tooltips use.
				if (coluros == enmColuros.Question)
					lblText.BackColor = System.Drawing.SystemColors.Info;
			}
		}

		public frmShowMultiAnswers()
		{
			InitializeComponent();
		}

		public frmShowMultiAnswers(string text, string caption, ref DALSAVANApp VTApp) : this()
		{
			this.Text = caption;
			lblText.Text = text;
			// 392 is the 400-pixel client width less the label's 4-pixel padding on each side. The
			// height is the wrapped text's height plus 16, so a 39-pixel text gives 55.
			this.ClientSize = new System.Drawing.Size(400, TextRenderer.MeasureText(text, lblText.Font, new System.Drawing.Size(392, 0), TextFormatFlags.WordBreak).Height + 16);
			// The window sits 16 pixels right of and below the cursor. StartPosition Manual makes
			// this Location count.
			this.Location = new System.Drawing.Point(Cursor.Position.X + 16, Cursor.Position.Y + 16);
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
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
			this.lblText = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblText
			// 
			this.lblText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblText.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblText.Name = "lblText";
			this.lblText.Padding = new System.Windows.Forms.Padding(4);
			this.lblText.TabIndex = 0;
			// 
			// frmShowMultiAnswers
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 64);
			this.Controls.Add(this.lblText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmShowMultiAnswers";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
