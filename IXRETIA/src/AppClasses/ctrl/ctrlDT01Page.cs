/*
 * A setup page that collects paths to dbVokabelTrainer.mdb into a list: on Load it either scans
 * every drive letter recursively or lets the user pick the file in a dialog. App and autoSearch
 * must be set before the page loads, because Load reads texts from app and branches on autoSearch.
 * The owning code reads the result through LIVPaths.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using DALSAVAN;
using NORRELIXTools;

namespace IXRETIA.AppClasses.ctrl
{
	/// <summary>
	/// Zusammenfassung für ctrlDT01Page.
	/// </summary>
	public class ctrlDT01Page : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Shared application object, used for text lookup, sound settings and error reporting;
		/// only settable through App.
		/// </summary>
		private DALSAVAN.DALSAVANApp app;
		private System.Windows.Forms.Label lblInfoPathSearch;
		/// <summary>
		/// Checked once in Load: true runs the drive scan, false shows the file dialog instead.
		/// </summary>
		public bool autoSearch=false;
		/// <summary>
		/// Drive roots for the scan, in order from C to Z; letters with no drive fail the Exists
		/// check and are skipped.
		/// </summary>
		private string[] dirChars = {"C:\\",
								 "D:\\",
								 "E:\\",
								 "F:\\",
								 "G:\\",
								 "H:\\",
								 "I:\\",
								 "J:\\",
								 "K:\\",
								 "L:\\",
								 "M:\\",
								 "N:\\",
								 "O:\\",
								 "P:\\",
								 "Q:\\",
								 "R:\\",
								 "S:\\",
								 "T:\\",
								 "U:\\",
								 "V:\\",
								 "W:\\",
								 "X:\\",
								 "Y:\\",
								 "Z:\\"};
		private System.Windows.Forms.ColumnHeader clmHFilePath;
		private System.Windows.Forms.ListView livPaths;
		/// <summary>
		/// Gives the owning code access to the found paths, one row per match.
		/// </summary>
		internal System.Windows.Forms.ListView LIVPaths
		{
			get{return this.livPaths;}
		}

		public DALSAVANApp App
		{
			set {this.app=value;}
		}

		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ctrlDT01Page()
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
			this.livPaths = new System.Windows.Forms.ListView();
			this.clmHFilePath = new System.Windows.Forms.ColumnHeader();
			this.lblInfoPathSearch = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// livPaths
			// 
			this.livPaths.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.clmHFilePath});
			this.livPaths.Location = new System.Drawing.Point(16, 8);
			this.livPaths.MultiSelect = false;
			this.livPaths.Name = "livPaths";
			this.livPaths.Size = new System.Drawing.Size(256, 112);
			this.livPaths.TabIndex = 7;
			this.livPaths.View = System.Windows.Forms.View.Details;
			this.livPaths.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.livPaths_HelpRequested);
			// 
			// clmHFilePath
			// 
			this.clmHFilePath.Text = "Pfad zur dbVokabelTrainer.mdb";
			this.clmHFilePath.Width = 252;
			// 
			// lblInfoPathSearch
			// 
			this.lblInfoPathSearch.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblInfoPathSearch.Location = new System.Drawing.Point(18, 126);
			this.lblInfoPathSearch.Name = "lblInfoPathSearch";
			this.lblInfoPathSearch.Size = new System.Drawing.Size(253, 16);
			this.lblInfoPathSearch.TabIndex = 8;
			// 
			// ctrlDT01Page
			// 
			this.Controls.Add(this.lblInfoPathSearch);
			this.Controls.Add(this.livPaths);
			this.Name = "ctrlDT01Page";
			this.Size = new System.Drawing.Size(288, 144);
			this.Load += new System.EventHandler(this.ctrlDT01Page_Load);
			this.ResumeLayout(false);

		}
		#endregion
		private void ctrlDT01Page_Load(object sender, System.EventArgs e)
		{
			this.SetLanguageOnControllText();

			// The scan blocks Load until every drive has been walked.
			if (this.autoSearch)
			{
				this.SearchDirs();
			}
			else
			{
				OpenFileDialog ofwD=new OpenFileDialog();
				ofwD.FileName="dbVokabelTrainer.mdb";
				ofwD.Filter="(*.mdb)|*.mdb";
				// The dialog title comes from the same text key as the column header.
				ofwD.Title=app.MultiLanguage["97"].ToString();
				ofwD.DefaultExt="mdb";
				ofwD.AddExtension=true;
				// Any result other than Cancel adds the chosen name to the list.
				if (ofwD.ShowDialog()!=DialogResult.Cancel)
				{
					if (ofwD.CheckFileExists)
					{
						ListViewItem lviTmp=new ListViewItem(ofwD.FileName);
						this.livPaths.Items.Add(lviTmp);
					}
				}
			}
		}

		/// <summary>
		/// Walks each root in dirChars, then clears the progress label; the result is true whatever
		/// was found.
		/// </summary>
		private bool SearchDirs()
		{
			for (int i=0;i<dirChars.Length;i++)
			{
				DirectoryInfo drif= new DirectoryInfo(dirChars[i]);
				this.SearchAllDirs(drif);
			}

			lblInfoPathSearch.Text=String.Empty;
			
			return true;
		}

		/// <summary>
		/// Depth-first search that lists the folder's match, then recurses into each subfolder. A
		/// folder that does not exist, or whose files can't be read, ends this branch without
		/// visiting its subfolders.
		/// </summary>
		private void SearchAllDirs(DirectoryInfo directoryInfo)
		{
			try
			{
				if (directoryInfo.Exists)
				{
					// Processes pending window messages so the progress label repaints during a
					// long scan.
					System.Windows.Forms.Application.DoEvents();

					// Paths shorter than 40 characters are shown whole; a 55-character path shows
					// its first 40 characters plus "...".
					if (directoryInfo.FullName.Length < 40)
					{
						lblInfoPathSearch.Text=directoryInfo.FullName;
					}
					else
					{
						lblInfoPathSearch.Text=directoryInfo.FullName.Substring(0,40) + "...";
					}

					FileInfo[] files=directoryInfo.GetFiles("dbVokabelTrainer.mdb");
			
					// Only the first match per folder is added, built from the folder path, a
					// backslash and the file name.
					if (files.Length>0)
					{
						ListViewItem lviTmp=new ListViewItem(directoryInfo.FullName+"\\"+files[0].Name);
						this.livPaths.Items.Add(lviTmp);
					}
				}
				else
				{
					return;
				}
			}
			catch 
			{
				return;	
			}


			// Subfolders are visited only after the current folder has been checked and was
			// readable; a folder whose subfolders can't be listed is skipped below.
			DirectoryInfo[] subDirectoryInfos;
			try
			{
				subDirectoryInfos = directoryInfo.GetDirectories();
			}
			catch
			{
				return;
			}
			foreach (DirectoryInfo subDirectoryInfo in subDirectoryInfos)
			{
				this.SearchAllDirs(subDirectoryInfo);
			}
		}

		private void livPaths_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		private void livPaths_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// The beep sounds only in the sound modes with error sounds.
			if (app.SoundStatus == enmSoundStatus.OnlyError | app.SoundStatus == enmSoundStatus.PostiveError | app.SoundStatus == enmSoundStatus.NegativeError | app.SoundStatus == enmSoundStatus.AllSound)
			{
				Beeep.WindowsBeep(Beeep.BeepType.Information);
			}

			SelfMsgBox info	= new SelfMsgBox(app.MultiLanguage["99"].ToString(),app.MultiLanguage["277"].ToString(),Buttons.OK,Icons.Information,app.MultiLanguage["275"].ToString(),app.MultiLanguage["274"].ToString(),app.MultiLanguage["273"].ToString(),app.MultiLanguage["276"].ToString());
			info.ShowDialog();
		}


		/// <summary>
		/// SuspendLayout is paired with ResumeLayout in finally, so layout resumes even when the
		/// text lookup throws; the error goes to app.ErrorHandler.
		/// </summary>
		private void SetLanguageOnControllText()
		{
			try
			{
				this.SuspendLayout();

				this.clmHFilePath.Text=app.MultiLanguage["97"].ToString();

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
