using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORRELIXTools
{
	#region Enums
	/// <summary>
	/// Welche Schaltflächen die SelfMsgBox zeigt.
	/// </summary>
	public enum Buttons
	{
		OK,
		YesNo,
		TwoButton
	}
	/// <summary>
	/// Welches Systemsymbol die SelfMsgBox zeigt.
	/// </summary>
	public enum Icons
	{
		Error,
		Exclamation,
		Information,
		Question,
		Stop,
		Warning
	}
	#endregion

	/// <summary>
	/// Eigene modale Meldungsbox mit frei wählbaren Schaltflächentexten;
	/// ShowDialog() liefert das DialogResult der gedrückten Schaltfläche (OK, Yes, No).
	/// </summary>
	public class SelfMsgBox : System.Windows.Forms.Form
	{
		#region Vars
		private PictureBox picIcon = new PictureBox();
		private Label lblText = new Label();
		#endregion

		#region Constructor
		public SelfMsgBox(string text, string caption, Buttons buttons, Icons icon)
			: this(text, caption, buttons, icon, "Abbrechen", "Nein", "Ja", "OK")
		{
		}
		public SelfMsgBox(string text, string caption, Buttons buttons, Icons icon, string cancel, string no, string yes, string ok)
		{
			this.Text = caption;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;

			this.picIcon.Image = GetIcon(icon).ToBitmap();
			this.picIcon.SizeMode = PictureBoxSizeMode.AutoSize;
			this.picIcon.Location = new Point(12, 12);
			this.Controls.Add(this.picIcon);

			this.lblText.Text = text;
			this.lblText.Location = new Point(56, 12);
			// This is the preferred size for a 400-pixel width, but a single long line can still
			// come back wider.
			this.lblText.Size = this.lblText.GetPreferredSize(new Size(400, 0));
			// A text that is too wide is clamped to 400 and gets one line per started 400 pixels,
			// so 950×13 becomes 400×39.
			if (this.lblText.Width > 400)
				this.lblText.Size = new Size(400, this.lblText.Height * (this.lblText.Width / 400 + 1));
			this.Controls.Add(this.lblText);

			// The form is at least 240 wide so Yes and No fit, with 12 pixels to the right of the
			// text.
			int width = Math.Max(this.lblText.Right + 12, 240);
			// 44 is the icon's top of 12 plus the 32-pixel system icon, so buttons never overlap
			// it. 16 pixels of gap follow.
			int top = Math.Max(this.lblText.Bottom, 44) + 16;
			if (buttons == Buttons.OK)
			{
				// 87 is the 75-pixel button plus a 12-pixel margin from the right edge.
				Button btnOk = AddButton(ok, DialogResult.OK, width - 87, top);
				this.AcceptButton = btnOk;
				// Esc also gives OK, as there is no other button.
				this.CancelButton = btnOk;
			}
			else
			{
				// YesNo and TwoButton alike show Yes and No, and Esc gives No. Yes sits 6 pixels
				// left of No, since 168 = 87 + 75 + 6.
				Button btnNo = AddButton(no, DialogResult.No, width - 87, top);
				this.AcceptButton = AddButton(yes, DialogResult.Yes, width - 168, top);
				this.CancelButton = btnNo;
			}
			// 35 is the 23-pixel button height plus a 12-pixel bottom margin.
			this.ClientSize = new Size(width, top + 35);
		}
		#endregion

		#region Methods
		private Button AddButton(string text, DialogResult result, int left, int top)
		{
			Button btn = new Button();
			btn.Text = text;
			btn.DialogResult = result;
			btn.Location = new Point(left, top);
			btn.Size = new Size(75, 23);
			this.Controls.Add(btn);
			return btn;
		}
		private static Icon GetIcon(Icons icon)
		{
			switch (icon)
			{
				case Icons.Error: return SystemIcons.Error;
				case Icons.Exclamation: return SystemIcons.Exclamation;
				case Icons.Question: return SystemIcons.Question;
				// Stop shows the Hand icon. Information and any other value show the Information
				// icon.
				case Icons.Stop: return SystemIcons.Hand;
				case Icons.Warning: return SystemIcons.Warning;
				default: return SystemIcons.Information;
			}
		}
		#endregion
	}
}
