namespace PrilaTro
{
	using System.Resources;

	internal partial class frmVT2Reminder
	{
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = new System.ComponentModel.Container();
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblInfoForUser;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.GroupBox grpChecking;
		private System.Windows.Forms.RadioButton rbtnNever;
		private System.Windows.Forms.RadioButton rbtnWeekly;
		private System.Windows.Forms.RadioButton rbtnHourly;
		private System.Windows.Forms.RadioButton rbtnLogon;
		private System.Windows.Forms.RadioButton rbtnDaily;
		private System.Windows.Forms.Label lblInfoText;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;



		private void InitializeComponent()
		{
            System.Resources.ResourceManager res = new System.Resources.ResourceManager(typeof(PrilaTro.frmVT2Reminder));
			this.label1 = new System.Windows.Forms.Label();
			this.lblInfoForUser = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.grpChecking = new System.Windows.Forms.GroupBox();
			this.rbtnWeekly = new System.Windows.Forms.RadioButton();
			this.rbtnHourly = new System.Windows.Forms.RadioButton();
			this.rbtnNever = new System.Windows.Forms.RadioButton();
			this.rbtnLogon = new System.Windows.Forms.RadioButton();
			this.rbtnDaily = new System.Windows.Forms.RadioButton();
			this.lblInfoText = new System.Windows.Forms.Label();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpChecking.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.MediumBlue;
			this.label1.Location = new System.Drawing.Point(8, 264);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 32;
			this.label1.Text = "Info:";
			// 
			// lblInfoForUser
			// 
			this.lblInfoForUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblInfoForUser.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblInfoForUser.Location = new System.Drawing.Point(144, 8);
			this.lblInfoForUser.Name = "lblInfoForUser";
			this.lblInfoForUser.Size = new System.Drawing.Size(304, 88);
			this.lblInfoForUser.TabIndex = 27;
			this.lblInfoForUser.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(res.GetObject ("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(104, 96);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 26;
			this.pictureBox1.TabStop = false;
			// 
			// grpChecking
			// 
			this.grpChecking.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.rbtnNever,
																					  this.rbtnWeekly,
																					  this.rbtnHourly,
																					  this.rbtnLogon,
																					  this.rbtnDaily});
			this.grpChecking.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpChecking.ForeColor = System.Drawing.Color.MediumBlue;
			this.grpChecking.Location = new System.Drawing.Point(136, 104);
			this.grpChecking.Name = "grpChecking";
			this.grpChecking.Size = new System.Drawing.Size(312, 160);
			this.grpChecking.TabIndex = 28;
			this.grpChecking.TabStop = false;
			this.grpChecking.Text = "Prüfen";
			// 
			// rbtnNever
			// 
			this.rbtnNever.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbtnNever.ForeColor = System.Drawing.Color.MediumBlue;
			this.rbtnNever.Location = new System.Drawing.Point(8, 24);
			this.rbtnNever.Name = "rbtnNever";
			this.rbtnNever.Size = new System.Drawing.Size(280, 32);
			this.rbtnNever.TabIndex = 13;
			this.rbtnNever.Text = "Nie";
			this.rbtnNever.CheckedChanged += new System.EventHandler(this.rbtnNever_CheckedChanged);
			// 
			// rbtnWeekly
			// 
			this.rbtnWeekly.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbtnWeekly.ForeColor = System.Drawing.Color.MediumBlue;
			this.rbtnWeekly.Location = new System.Drawing.Point(8, 120);
			this.rbtnWeekly.Name = "rbtnWeekly";
			this.rbtnWeekly.Size = new System.Drawing.Size(280, 32);
			this.rbtnWeekly.TabIndex = 11;
			this.rbtnWeekly.Text = "Wöchentlich";
			this.rbtnWeekly.CheckedChanged += new System.EventHandler(this.rbtnWeekly_CheckedChanged);
			// 
			// rbtnHourly
			// 
			this.rbtnHourly.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbtnHourly.ForeColor = System.Drawing.Color.MediumBlue;
			this.rbtnHourly.Location = new System.Drawing.Point(8, 96);
			this.rbtnHourly.Name = "rbtnHourly";
			this.rbtnHourly.Size = new System.Drawing.Size(280, 32);
			this.rbtnHourly.TabIndex = 10;
			this.rbtnHourly.Text = "Stündlich";
			this.rbtnHourly.CheckedChanged += new System.EventHandler(this.rbtnHourly_CheckedChanged);
			// 
			// rbtnLogon
			// 
			this.rbtnLogon.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbtnLogon.ForeColor = System.Drawing.Color.MediumBlue;
			this.rbtnLogon.Location = new System.Drawing.Point(8, 48);
			this.rbtnLogon.Name = "rbtnLogon";
			this.rbtnLogon.Size = new System.Drawing.Size(280, 32);
			this.rbtnLogon.TabIndex = 9;
			this.rbtnLogon.Text = "Bei der Anmeldung";
			this.rbtnLogon.CheckedChanged += new System.EventHandler(this.rbtnLogon_CheckedChanged);
			// 
			// rbtnDaily
			// 
			this.rbtnDaily.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbtnDaily.ForeColor = System.Drawing.Color.MediumBlue;
			this.rbtnDaily.Location = new System.Drawing.Point(8, 72);
			this.rbtnDaily.Name = "rbtnDaily";
			this.rbtnDaily.Size = new System.Drawing.Size(280, 32);
			this.rbtnDaily.TabIndex = 8;
			this.rbtnDaily.Text = "Einmal täglich";
			this.rbtnDaily.CheckedChanged += new System.EventHandler(this.rbtnDaily_CheckedChanged);
			// 
			// lblInfoText
			// 
			this.lblInfoText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblInfoText.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblInfoText.Location = new System.Drawing.Point(8, 280);
			this.lblInfoText.Name = "lblInfoText";
			this.lblInfoText.Size = new System.Drawing.Size(280, 64);
			this.lblInfoText.TabIndex = 31;
			this.lblInfoText.Text = "...";
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSave.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSave.ForeColor = System.Drawing.Color.MediumBlue;
			this.btnSave.Image = ((System.Drawing.Image)(res.GetObject ("btnSave.Image")));
			this.btnSave.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnSave.Location = new System.Drawing.Point(376, 272);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(70, 60);
			this.btnSave.TabIndex = 29;
			this.btnSave.Text = "Speichern";
			this.btnSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.ForeColor = System.Drawing.Color.MediumBlue;
			this.btnCancel.Image = ((System.Drawing.Image)(res.GetObject ("btnCancel.Image")));
			this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnCancel.Location = new System.Drawing.Point(296, 272);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(70, 60);
			this.btnCancel.TabIndex = 30;
			this.btnCancel.Text = "Verlassen";
			this.btnCancel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmVT2Reminder
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(464, 342);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label1,
																		  this.lblInfoForUser,
																		  this.pictureBox1,
																		  this.grpChecking,
																		  this.lblInfoText,
																		  this.btnSave,
																		  this.btnCancel});
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmVT2Reminder";
			this.Text = "Vokabel Trainer 2 Erinnerung";
			this.TopMost = true;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.VT2Reminder_Closing);
			this.Load += new System.EventHandler(this.frmVT2Reminder_Load);
			this.grpChecking.ResumeLayout(false);
			this.ResumeLayout(false);
		}

	}
}
