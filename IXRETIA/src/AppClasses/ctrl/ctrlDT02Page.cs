/*
 * A setup page that lists the users found by a data transfer object for a chosen database file and
 * hands the checked ones back for transfer. The owning code sets App and Filename, then calls
 * Page_Load, which starts the transfer object. The object then raises OnDataTransfer to fill the
 * list. Later, startTransfer sends the checked rows back. Trace events from the transfer object
 * are passed on through OnFrmDT02TraceHandler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DALSAVAN;
using DALSAVAN.EventsArgs;
using NORRELIXTools;

namespace IXRETIA.AppClasses.ctrl
{
	/// <summary>
	/// Zusammenfassung für ctrlDT02Page.
	/// </summary>
	public class ctrlDT02Page : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Signature for passing trace exceptions from the transfer object on to the owning form.
		/// </summary>
		internal delegate void FrmDT02TraceHandler(EAException args);
		internal event FrmDT02TraceHandler OnFrmDT02TraceHandler;

		private DALSAVAN.DALSAVANApp app;
		/// <summary>
		/// Created with the application startup folder; its Path is set only in Page_Load.
		/// </summary>
		DALSAVAN.Appcode.NORRELIXDataTransfer dataTransfer= new DALSAVAN.Appcode.NORRELIXDataTransfer(System.Windows.Forms.Application.StartupPath);
		private string filename=String.Empty;

		private System.Windows.Forms.ListView livUsers;
		private System.Windows.Forms.ColumnHeader clHUsername;
		/// <summary>
		/// ID and password columns have width 0, so each row carries them without showing them.
		/// </summary>
		private System.Windows.Forms.ColumnHeader clHID;
		private System.Windows.Forms.ColumnHeader clHPassword;
		private System.Windows.Forms.Label lblInfoText;
		public System.Windows.Forms.ListView LIVUsers
		{
			get{return this.livUsers;}
		}

		internal string Filename
		{
			get{return this.filename;}
			set{this.filename=value;}
		}

		public DALSAVANApp App
		{
			set {this.app=value;}
		}

		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ctrlDT02Page()
		{
			// Dieser Aufruf ist für den Windows.Forms-Designer erforderlich.
			InitializeComponent();
		}

		/// <summary> 
		/// Allen verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.livUsers = new System.Windows.Forms.ListView();
			this.clHUsername = new System.Windows.Forms.ColumnHeader();
			this.clHID = new System.Windows.Forms.ColumnHeader();
			this.clHPassword = new System.Windows.Forms.ColumnHeader();
			this.lblInfoText = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// livUsers
			// 
			this.livUsers.CheckBoxes = true;
			this.livUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.clHUsername,
																					   this.clHID,
																					   this.clHPassword});
			this.livUsers.Location = new System.Drawing.Point(12, 40);
			this.livUsers.Name = "livUsers";
			this.livUsers.Size = new System.Drawing.Size(264, 96);
			this.livUsers.TabIndex = 7;
			this.livUsers.View = System.Windows.Forms.View.Details;
			// 
			// clHUsername
			// 
			this.clHUsername.Text = "Benutzer";
			this.clHUsername.Width = 260;
			// 
			// clHID
			// 
			this.clHID.Text = "ID";
			this.clHID.Width = 0;
			// 
			// clHPassword
			// 
			this.clHPassword.Text = "Passwort";
			this.clHPassword.Width = 0;
			// 
			// lblInfoText
			// 
			this.lblInfoText.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblInfoText.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblInfoText.Location = new System.Drawing.Point(14, 8);
			this.lblInfoText.Name = "lblInfoText";
			this.lblInfoText.Size = new System.Drawing.Size(259, 32);
			this.lblInfoText.TabIndex = 6;
			this.lblInfoText.Text = "Wähle die Benutzer aus, deren Daten du übernehmen möchtest.";
			this.lblInfoText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ctrlDT02Page
			// 
			this.Controls.Add(this.livUsers);
			this.Controls.Add(this.lblInfoText);
			this.Name = "ctrlDT02Page";
			this.Size = new System.Drawing.Size(288, 144);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ctrlDT02Page_HelpRequested);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Called by the owning code, not by a Load event, so Filename must already hold the
		/// database path. If Start fails, the user hears an error beep in error sound modes and
		/// sees an error box.
		/// </summary>
		internal void Page_Load()
		{
			this.SetLanguageOnControllText();

			dataTransfer.Path=this.Filename;		
			dataTransfer.OnDataTransfer+=new DALSAVAN.Appcode.NORRELIXDataTransfer.DataTransferEventHandler(this.OnDataTransfer);
			dataTransfer.OnTraceHandler+=new DALSAVAN.Appcode.NORRELIXDataTransfer.TraceHandler(this.OnDataTransfer_OnTraceHandler);
			// Start runs only while the transfer object is not yet initialized.
			if (!dataTransfer.IsInitialized)
			{
				if (!dataTransfer.Start())
				{
					if (app.SoundStatus == enmSoundStatus.OnlyError | app.SoundStatus == enmSoundStatus.PostiveError | app.SoundStatus == enmSoundStatus.NegativeError | app.SoundStatus == enmSoundStatus.AllSound)
					{
						Beeep.WindowsBeep(Beeep.BeepType.Error);
					}
					
					SelfMsgBox info=new SelfMsgBox(app.MultiLanguage["102"].ToString(),app.MultiLanguage["278"].ToString(),Buttons.OK,Icons.Error,app.MultiLanguage["275"].ToString(),app.MultiLanguage["274"].ToString(),app.MultiLanguage["273"].ToString(),app.MultiLanguage["276"].ToString());
					info.ShowDialog();
					
					return;
				}
			}
		}

		/// <summary>
		/// Each reported user becomes one row: name as the item text, then password as subitem 1
		/// and ID as subitem 2.
		/// </summary>
		private void OnDataTransfer(EADataTransfer args)
		{
			foreach (DALSAVAN.User.NORRELIXUser s in args.Users )
			{
				ListViewItem lviTmp=livUsers.Items.Add(s.UserName.ToString());
				lviTmp.SubItems.Add(s.Password);
				lviTmp.SubItems.Add(s.ID.ToString());
			}
		}

		/// <summary>
		/// Rebuilds user objects from the checked rows only, reading subitems in the order
		/// OnDataTransfer wrote them. With nothing checked, an empty collection is passed on. The
		/// result is always true.
		/// </summary>
		internal bool startTransfer()
		{
			DALSAVAN.User.NORRELIXUsers users = new DALSAVAN.User.NORRELIXUsers();

			foreach (ListViewItem lvi in livUsers.CheckedItems)
			{
				DALSAVAN.User.NORRELIXUser user=new DALSAVAN.User.NORRELIXUser();
				user.UserName=lvi.SubItems[0].Text;
				user.Password=lvi.SubItems[1].Text;
				// Convert.ToInt32 throws if the stored ID text is not numeric.
				user.ID=Convert.ToInt32(lvi.SubItems[2].Text);

				users.Add(user);
			}

			this.dataTransfer.DataTransferNow (users);

			return true;
		}

		private void ctrlDT02Page_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// Uses the same sound-mode test as Page_Load, but with an information beep.
			if (app.SoundStatus == enmSoundStatus.OnlyError | app.SoundStatus == enmSoundStatus.PostiveError | app.SoundStatus == enmSoundStatus.NegativeError | app.SoundStatus == enmSoundStatus.AllSound)
			{
				Beeep.WindowsBeep(Beeep.BeepType.Information);
			}
			
			SelfMsgBox info	= new SelfMsgBox(app.MultiLanguage["103"].ToString(),app.MultiLanguage["277"].ToString(),Buttons.OK,Icons.Information,app.MultiLanguage["275"].ToString(),app.MultiLanguage["274"].ToString(),app.MultiLanguage["273"].ToString(),app.MultiLanguage["276"].ToString());
			info.ShowDialog();
		}

		/// <summary>
		/// Forwards the trace only when the owning form has subscribed; with no subscriber it is
		/// dropped.
		/// </summary>
		private void OnDataTransfer_OnTraceHandler(EAException args)
		{
			if (this.OnFrmDT02TraceHandler!=null)
			{
				this.OnFrmDT02TraceHandler(args);
			}
		}

		/// <summary>
		/// Sets translated column and label texts; ResumeLayout in finally runs even if a lookup
		/// fails, and the error goes to app.ErrorHandler.
		/// </summary>
		private void SetLanguageOnControllText()
		{
			try
			{
				this.SuspendLayout();

				this.clHUsername.Text=app.MultiLanguage["4"].ToString();
				this.clHPassword.Text=app.MultiLanguage["41"].ToString();
				this.lblInfoText.Text=app.MultiLanguage["101"].ToString();

			}
			catch (Exception err)
			{ 
				app.ErrorHandler(err);
			}
			finally
			{
				this.ResumeLayout(false);
			}
		}
	}
}
