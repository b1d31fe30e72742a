using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORRELIXTools
{
	/// <summary>
	/// Eingabedialog: Aufforderungstext, Textfeld, OK/Abbrechen; Input hält den eingegebenen Text.
	/// </summary>
	public class Inputbox : System.Windows.Forms.Form
	{
		#region Vars
		private Label lblPrompt = new Label();
		private TextBox txtInput = new TextBox();
		#endregion

		/// <summary>
		/// Read this after ShowDialog. It holds whatever was typed, on Cancel as well.
		/// </summary>
		public string Input
		{
			get{ return this.txtInput.Text;}
		}

		public Inputbox(string caption, string prompt)
		{
			this.Text = caption;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ClientSize = new Size(320, 110);

			this.lblPrompt.Text = prompt;
			this.lblPrompt.Location = new Point(12, 12);
			this.lblPrompt.Size = new Size(296, 30);
			this.txtInput.Location = new Point(12, 45);
			this.txtInput.Size = new Size(296, 20);

			Button btnOk = new Button();
			btnOk.Text = "OK";
			btnOk.DialogResult = DialogResult.OK;
			btnOk.Location = new Point(152, 76);
			Button btnCancel = new Button();
			btnCancel.Text = "Abbrechen";
			btnCancel.DialogResult = DialogResult.Cancel;
			// Buttons are 75 pixels wide by default, so 233 + 75 = 308 leaves a 12-pixel margin in
			// the 320 client.
			btnCancel.Location = new Point(233, 76);

			this.Controls.AddRange(new Control[] { this.lblPrompt, this.txtInput, btnOk, btnCancel });
			// Enter clicks OK and Esc clicks Cancel. Each button's DialogResult closes the modal
			// dialog.
			this.AcceptButton = btnOk;
			this.CancelButton = btnCancel;
		}
	}
}
