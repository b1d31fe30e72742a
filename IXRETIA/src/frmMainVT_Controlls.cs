/*
 * Connects the main form's controls to the application object app. Text box, menu, button and list
 * events read the form's fields and controls, call app to read or change words, categories and
 * settings, and then refill the category list or restart the exercise. An answer reaches
 * CheckTheAnswer from txtInputAnswer or from a chosen radio button, and the shared nextAction
 * field decides whether the next Enter checks that answer or moves on. The sound menu items and
 * the SoundPositive, SoundNegative and SoundError flags are set together and packed into one
 * status number that is passed to app. Helper classes show the splash screen, run the login dialog
 * and its trial-days follow-up, and sort the word list by a clicked column.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using NORRELIXTools;
using DALSAVAN;

namespace IXRETIA
{
	public partial class frmMainVT : System.Windows.Forms.Form
	{
		#region Variables
		private static int userOID = 0;
		private static int timeCounter = 0;

		/// <summary>
		/// Kept in nextAction; it decides whether the next Enter in the answer box checks the typed
		/// answer or asks the next question.
		/// </summary>
		private enum enmNextAction : int
		{
			CheckAnswer = 0,
			NextQuestion = 1,
		}
		#endregion Variables

		#region [Text]
		private void txtShowQuestion_MouseHover(object sender, System.EventArgs e)
		{
			// Only questions longer than 80 characters open the popup. It is kept in showText so
			// that MouseLeave can close it.
			if (txtShowQuestion.Text.Length > 80)
			{
				showText = new frmShowMultiAnswers(txtShowQuestion.Text, app.MultiLanguage["244"].ToString(), ref app);
				showText.Coluros = frmShowMultiAnswers.enmColuros.Question;
				showText.Show();
			}
		}

		private void txtShowQuestion_MouseLeave(object sender, System.EventArgs e)
		{
			// showText is null after a close or when the question was short, so leaving the box
			// without a popup does nothing.
			if (showText != null)
			{
				showText.Close();
				showText = null;
			}
		}

		/// <summary>
		/// Runs whenever the multiple-choice group is shown or hidden. In both cases the loaded
		/// words, the category checks and the text boxes are cleared, so the mode starts empty.
		/// </summary>
		private void grbMultiple_VisibleChanged(object sender, System.EventArgs e)
		{
			app.ClearVokabels();
			ClearCheckOnListViewCategorie();
			ResetTxtBoxes();
		}

		private void OnNewCategorieName(string s)
		{
			txtEditCategorie.Text = s;
			txtEditQuestion.Focus();
		}

		private void txtEditQuestion_Leave(object sender, System.EventArgs e)
		{
			// Runs when the focus leaves a question that is already stored. No empties the box and
			// keeps the focus in it; Yes keeps the duplicate text.
			if (app.VokabelExistOnDB(txtEditQuestion.Text))
			{
				if (SoundError)
				{
					Beeep.WindowsBeep(Beeep.BeepType.Question);
				}
				SelfMsgBox msgbox = new SelfMsgBox(app.MultiLanguage["414"].ToString().Replace("{0}", txtEditQuestion.Text), app.MultiLanguage["281"].ToString(), Buttons.YesNo, Icons.Warning, app.MultiLanguage["275"].ToString(), app.MultiLanguage["274"].ToString(), app.MultiLanguage["273"].ToString(), app.MultiLanguage["276"].ToString());
				DialogResult dlgRes = msgbox.ShowDialog();
				if (dlgRes == DialogResult.No)
				{
					txtEditQuestion.Text = string.Empty;
					txtEditQuestion.Focus();
				}
			}
		}

		private void txtInputAnswer_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter checks the answer; the next Enter asks the next question.
			if (e.KeyChar == '\r')
			{
				// Handled keeps the Enter key from reaching the text box itself.
				e.Handled = true;
				if (nextAction == enmNextAction.CheckAnswer)
				{
					CheckTheAnswer(txtInputAnswer.Text);
					return;
				}
				NextQuestion();
			}
		}

		private void txtEditQuestion_TextChanged(object sender, System.EventArgs e)
		{
			// Each keystroke scrolls the word list to the first question that starts with the
			// typed text. The order of the list is not changed.
			SortTheList();
		}

		/// <summary>
		/// A question still open is asked again the new way round (practice and multiple choice).
		/// </summary>
		private void TurnedQuestionAnswer_CheckedChanged(object sender, System.EventArgs e)
		{
			turned = ((CheckBox)sender).Checked;
			// Both boxes show the one setting; the other box's change comes back here once.
			foreach (CheckBox box in new CheckBox[] { TurnedQuestionAnswer, TurnedQuestionAnswer_Multi })
			{
				if (box.Checked != turned)
				{
					box.Checked = turned;
					return;
				}
			}
			// Only the nested call, where both boxes already agree, gets this far, so the question
			// is replaced once per toggle. Nothing is replaced unless a question is open:
			// nextAction is CheckAnswer and VOK_OID is not 0.
			if (nextAction == enmNextAction.CheckAnswer && VOK_OID != 0)
				NextQuestion();
		}

		private void Answer_CheckedChanged(object sender, System.EventArgs e)
		{
			RadioButton answer = (RadioButton)sender;
			// Unchecking the previous choice raises this event too; only the newly checked button
			// goes on to the check.
			if (answer.Checked == false)
			{
				return;
			}
			// The suggestion shows the whole text; like a typed answer, only the part before the
			// comment char is compared.
			CheckTheAnswer(answer.Text.Split(app.GetCommentChar())[0].Trim());
		}
		#endregion Text

		#region [Menu]
		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			AppClasses.frmCommentChar frm = new AppClasses.frmCommentChar(ref app);
			frm.ShowDialog();
		}

		private void mnuCheckOfUpdate_Click(object sender, System.EventArgs e)
		{
			// Flips the menu check and stores the new value with app, so the check always matches
			// the saved setting.
			MenuItem item = (MenuItem)sender;
			if (item.Checked)
			{
				item.Checked = false;
				app.SetCheckUpdate(item.Checked);
				return;
			}
			item.Checked = true;
			app.SetCheckUpdate(item.Checked);
		}

		private void mnuSaveMyData_Click(object sender, System.EventArgs e)
		{
			AppClasses.frmSaveData frm = new AppClasses.frmSaveData(ref app);
			frm.ShowDialog();
		}

		private void mnuStatistikVisible_Click(object sender, System.EventArgs e)
		{
			// The item's check and StatistikVisible end up opposite: a checked item sets
			// StatistikVisible true and unchecks itself.
			MenuItem item = (MenuItem)sender;
			if (item.Checked)
			{
				StatistikVisible = true;
				item.Checked = false;
				return;
			}
			StatistikVisible = false;
			item.Checked = true;
		}

		private void mnuUserNameChange_Click(object sender, System.EventArgs e)
		{
			AppClasses.frmUserNameChange frm = new AppClasses.frmUserNameChange(ref app);
			frm.ShowDialog();
		}

		private void mnuGroupCats_Click(object sender, System.EventArgs e)
		{
			AppClasses.frmCatGroup frm = new AppClasses.frmCatGroup(ref app);
			frm.ShowDialog();
			// The group dialog may change what the list shows, so the categories are refilled
			// after it closes.
			FillListCategorie();
		}

		private void mnuSupportQuestion_Click(object sender, System.EventArgs e)
		{
			ShowSupport();
		}

		private void mnuVokabelNewSort_Click(object sender, System.EventArgs e)
		{
			AppClasses.frmVokabelnOrdnen frm = new AppClasses.frmVokabelnOrdnen(ref app);
			// While the sort dialog runs, the OnEditVokabel handler is detached, so any edit event
			// raised in that time is not handled by this form. Afterwards the user's words are
			// reread, the list is refilled and the exercise restarts.
			app.OnEditVokabel -= new DALSAVANApp.EditVokabelEventHandler(OnEditVokabel);
			frm.ShowDialog();
			app.OnEditVokabel += new DALSAVANApp.EditVokabelEventHandler(OnEditVokabel);
			app.ReadUsersVokabelsFormDatabase(app.UserID);
			FillListCategorie();
			startExercise();
		}

		private void mnuFileImport_Click(object sender, System.EventArgs e)
		{
			AppClasses.frmDataImport frm = new AppClasses.frmDataImport(ref app, this.UserOID);
			frm.ShowDialog();
			// After an import the categories are checked against the table before the list is
			// rebuilt.
			app.CheckCategoriesInTable();
			FillListCategorie();
		}

		private void mnuFileExport_Click(object sender, System.EventArgs e)
		{
			// The checked categories come back as one string, which is split at each '\\' into the
			// array app takes. An empty string means nothing is checked.
			string categorie = CheckedCategories();
			if (categorie == string.Empty)
			{
				ShowNoCategorieChecked();
				return;
			}
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "CSV (*.csv)|*.csv";
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// A failure in Export goes to ErroHandler and does not end the program.
				try
				{
					app.Export(categorie.Split('\\'), this.UserOID, dlg.FileName);
				}
				catch (Exception ex)
				{
					ErroHandler(ex);
				}
			}
		}

		private void mnuFilePrint_Click(object sender, System.EventArgs e)
		{
			string categorie = CheckedCategories();
			if (categorie == string.Empty)
			{
				ShowNoCategorieChecked();
				return;
			}
			// Yes to the first question sets orderAnswer. Yes to the second uses PrintShow, any
			// other answer uses Print; both get the same categories and order.
			SelfMsgBox msgbox = new SelfMsgBox(app.MultiLanguage["46"].ToString(), app.MultiLanguage["162"].ToString(), Buttons.YesNo, Icons.Question, app.MultiLanguage["275"].ToString(), app.MultiLanguage["274"].ToString(), app.MultiLanguage["273"].ToString(), app.MultiLanguage["276"].ToString());
			bool orderAnswer = msgbox.ShowDialog() == DialogResult.Yes;
			msgbox = new SelfMsgBox(app.MultiLanguage["53"].ToString(), app.MultiLanguage["162"].ToString(), Buttons.YesNo, Icons.Question, app.MultiLanguage["275"].ToString(), app.MultiLanguage["274"].ToString(), app.MultiLanguage["273"].ToString(), app.MultiLanguage["276"].ToString());
			if (msgbox.ShowDialog() == DialogResult.Yes)
			{
				app.PrintShow(categorie.Split('\\'), this.UserOID, orderAnswer);
				return;
			}
			app.Print(categorie.Split('\\'), this.UserOID, orderAnswer);
		}

		private void mnuDataTransfer_Click(object sender, System.EventArgs e)
		{
			AppClasses.frmDatatransfer frm = new AppClasses.frmDatatransfer(ref app);
			frm.ShowDialog();
			app.ReadUsersVokabelsFormDatabase(this.UserOID);
			app.CheckCategoriesInTable();
			FillListCategorie();
		}

		private void mnuCategorieNameChange_Click(object sender, System.EventArgs e)
		{
			if (livCategories.CheckedItems.Count == 0)
			{
				ShowNoCategorieChecked();
				return;
			}
			// Only the first checked category is renamed, even when several are checked. A
			// cancelled or blank input changes nothing.
			string oldName = livCategories.CheckedItems[0].Text;
			Inputbox ibox = new Inputbox(app.MultiLanguage["154"].ToString(), oldName);
			if (ibox.ShowDialog() == DialogResult.OK && ibox.Input.Trim() != string.Empty)
			{
				app.ChangeUserCategorieName(oldName, ibox.Input.Trim());
				app.CheckCategoriesInTable();
				FillListCategorie();
			}
		}

		private void mnuReminder_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The reminder finds its folder from its code base below the root of the drive.
				System.Diagnostics.ProcessStartInfo reminder = new System.Diagnostics.ProcessStartInfo(System.IO.Path.Combine(Application.StartupPath, "PrilaTro.exe"));
				reminder.WorkingDirectory = System.IO.Path.GetPathRoot(Application.StartupPath);
				System.Diagnostics.Process.Start(reminder);
			}
			catch (Exception ex)
			{
				ErroHandler(ex);
			}
		}

		private void mnuAutomaticalNextQuestion_Click(object sender, System.EventArgs e)
		{
			// Toggles the field, shows it in the menu check and stores it with app.
			autoNextQuestion = !autoNextQuestion;
			mnuAutomaticalNextQuestion.Checked = autoNextQuestion;
			app.SetAutoNextQuestion(autoNextQuestion);
		}

		private void mnuShowDisplayKeybord_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The started process, its name and its id are kept in form fields.
				DisplayKeyboard = System.Diagnostics.Process.Start("osk.exe");
				DisplayKeyboardProcessName = DisplayKeyboard.ProcessName;
				DisplayKeyboardProcessId = DisplayKeyboard.Id;
			}
			catch (Exception ex)
			{
				ErroHandler(ex);
			}
		}

		private void mnuKeyboardlayoutChanged_Click(object sender, System.EventArgs e)
		{
			try
			{
				// 1 = HKL_NEXT, the next installed layout; 0 comes back when the call fails.
				if (Win32.ActivateKeyboardLayout(1, 0) == 0)
				{
					ErroHandler(new Exception("ActivateKeyboardLayout failed"));
				}
			}
			catch (Exception ex)
			{
				ErroHandler(ex);
			}
		}

		private void mnuHelpCall_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Building the help object with the startup folder and myhelp.HelpNamespace is the
				// whole action; its constructor does the work.
				new AppClasses.MyHelp(Application.StartupPath + "\\" + myhelp.HelpNamespace);
			}
			catch (Exception ex)
			{
				ErroHandler(ex);
			}
		}

		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			SelfMsgBox msgbox = new SelfMsgBox(Application.ProductName + " " + versionNo.Version(Application.ProductVersion), app.MultiLanguage["153"].ToString(), Buttons.OK, Icons.Information, app.MultiLanguage["275"].ToString(), app.MultiLanguage["274"].ToString(), app.MultiLanguage["273"].ToString(), app.MultiLanguage["276"].ToString());
			msgbox.ShowDialog();
		}
		#endregion Menu

		#region [Buttons]
		private void btnTraining_Click(object sender, System.EventArgs e)
		{
			// The one button toggles: app.TrainingModus decides whether training is turned off or
			// on.
			if (app.TrainingModus)
			{
				TrainingOFF();
				return;
			}
			TrainingON();
		}

		private void btnTest_Click(object sender, System.EventArgs e)
		{
		}

		private void btnGroup_Click(object sender, System.EventArgs e)
		{
			AppClasses.frmCatGroup frm = new AppClasses.frmCatGroup(ref app);
			frm.ShowDialog();
			FillListCategorie();
		}

		private void btnSupport_Click(object sender, System.EventArgs e)
		{
			ShowSupport();
		}

		private void ShowSupport()
		{
			// The count is compared before it is incremented. Starting from 0, the first three
			// calls open frmSupport, and from the fourth call on only the message box appears.
			if (supportCount++ < 3)
			{
				frmSupport support = new frmSupport(ref app);
				support.ShowDialog();
				return;
			}
			SelfMsgBox msgbox = new SelfMsgBox(app.MultiLanguage["443"].ToString(), app.MultiLanguage["280"].ToString(), Buttons.OK, Icons.Information, app.MultiLanguage["275"].ToString(), app.MultiLanguage["274"].ToString(), app.MultiLanguage["273"].ToString(), app.MultiLanguage["276"].ToString());
			msgbox.ShowDialog();
		}

		private void btnVokabelnUeben_Click(object sender, System.EventArgs e)
		{
			ResetButtons();
			setBtnVokabelnUeben();
			FillListCategorie();
			SetResetApp();
		}

		private void btnVokabelnMultiple_Click(object sender, System.EventArgs e)
		{
			ResetButtons();
			// The disabled button marks the active mode. Multiple and app.IsMultiple are set
			// together so that the form and app agree.
			btnVokabelnMultiple.Enabled = false;
			panVokabelInput.Visible = false;
			panVokabelnTrained.Visible = true;
			grbTrained.Visible = false;
			grbMultiple.Visible = true;
			Multiple = true;
			app.IsMultiple = true;
			FillListCategorie();
			SetResetApp();
		}

		private void btnInputVokabeln_Click(object sender, System.EventArgs e)
		{
			ResetButtons();
			btnInputVokabeln.Enabled = false;
			panVokabelnTrained.Visible = false;
			panVokabelInput.Visible = true;
			Multiple = false;
			app.IsMultiple = false;
			SetResetApp();
			FillListCategorie();
			livVokabels.Items.Clear();
			// Reuses the cancel handler to empty the edit fields and lblEditVokOID, so the next
			// insert makes a new word rather than editing one.
			btnEditVokabelChancel_Click(sender, e);
		}

		private void btnLoadCategorie_Click(object sender, System.EventArgs e)
		{
			string categorie = CheckedCategories();
			if (categorie == string.Empty)
			{
				ShowNoCategorieChecked();
				return;
			}
			// In input mode only the first checked category is listed for editing. In the practice
			// modes all checked categories become app.ChosenCategorie and the exercise restarts.
			if (panVokabelInput.Visible)
			{
				// Input: the words of the first checked category into the list.
				ShowVokabelsOfCategorie(livCategories.CheckedItems[0].Text);
				return;
			}
			app.ChosenCategorie = categorie;
			startExercise();
		}

		private void btnDelCategorie_Click(object sender, System.EventArgs e)
		{
			if (livCategories.CheckedItems.Count == 0)
			{
				ShowNoCategorieChecked();
				return;
			}
			ArrayList categories = new ArrayList();
			foreach (ListViewItem item in livCategories.CheckedItems)
			{
				// "Alle" and group entries (names ending in " {gp}") are never deleted. Each other
				// checked name gets its own Yes/No confirmation, and only Yes removes it.
				if (item.Text != "Alle" && item.Text.EndsWith(" {gp}") == false)
					categories.Add(item.Text);
			}
			foreach (string categorie in categories)
			{
				if (SoundError)
					Beeep.WindowsBeep(Beeep.BeepType.Question);
				SelfMsgBox msgbox = new SelfMsgBox(app.MultiLanguage["45"].ToString().Replace("{0}", categorie), app.MultiLanguage["281"].ToString(), Buttons.YesNo, Icons.Warning, app.MultiLanguage["275"].ToString(), app.MultiLanguage["274"].ToString(), app.MultiLanguage["273"].ToString(), app.MultiLanguage["276"].ToString());
				if (msgbox.ShowDialog() == DialogResult.Yes)
				{
					app.CategorieRemove(categorie, this.UserOID);
				}
			}
			// The app and the lists are rebuilt once after all confirmations, whatever was
			// answered.
			SetResetApp();
			FillListCategorie();
			livVokabels.Items.Clear();
		}

		private void ShowNoCategorieChecked()
		{
			if (SoundError)
				Beeep.WindowsBeep(Beeep.BeepType.Information);
			SelfMsgBox msgbox = new SelfMsgBox(app.MultiLanguage["57"].ToString(), app.MultiLanguage["277"].ToString(), Buttons.OK, Icons.Information, app.MultiLanguage["275"].ToString(), app.MultiLanguage["274"].ToString(), app.MultiLanguage["273"].ToString(), app.MultiLanguage["276"].ToString());
			msgbox.ShowDialog();
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			NextQuestion();
		}

		private void btnChancelTrained_Click(object sender, System.EventArgs e)
		{
			SetResetApp();
		}

		private void btnResetTray7_Click(object sender, System.EventArgs e)
		{
			// Resets tray 7 for the chosen categories, then restarts the exercise with them.
			app.ResetTray7(app.ChosenCategorie, this.UserOID);
			startExercise();
		}

		private void btnNewCategorie_Click(object sender, System.EventArgs e)
		{
			// Nothing is stored here. The name only goes into txtEditCategorie and is used when
			// the next word is inserted with it.
			Inputbox ibox = new Inputbox(app.MultiLanguage["410"].ToString(), app.MultiLanguage["447"].ToString());
			if (ibox.ShowDialog() == DialogResult.OK && ibox.Input.Trim() != string.Empty)
			{
				livVokabels.Items.Clear();
				OnNewCategorieName(ibox.Input.Trim());
			}
		}

		private void btnEditVokabelInsert_Click(object sender, System.EventArgs e)
		{
			string categorie = txtEditCategorie.Text.Trim();
			// Both question and answer must be non-blank. An empty lblEditVokOID means a new word
			// in the typed category; otherwise the word with that OID is edited and no category is
			// passed.
			if (txtEditQuestion.Text.Trim() == string.Empty || txtEditAnswer.Text.Trim() == string.Empty)
			{
				return;
			}
			if (lblEditVokOID.Text == string.Empty)
			{
				app.NewVokabel(txtEditQuestion.Text.Trim(), txtEditAnswer.Text.Trim(), categorie);
			}
			else
			{
				app.EditVokabel(lblEditVokOID.Text, txtEditQuestion.Text.Trim(), txtEditAnswer.Text.Trim());
			}
			FillListCategorie();
			ShowVokabelsOfCategorie(categorie);
			btnEditVokabelChancel_Click(sender, e);
		}

		private void btnEditVokabelDelete_Click(object sender, System.EventArgs e)
		{
			// Delete needs the OID of a selected word; without one nothing happens.
			if (lblEditVokOID.Text == string.Empty)
			{
				return;
			}
			string categorie = txtEditCategorie.Text.Trim();
			app.RemoveVokabel(lblEditVokOID.Text);
			FillListCategorie();
			ShowVokabelsOfCategorie(categorie);
			btnEditVokabelChancel_Click(sender, e);
		}

		private void btnEditVokabelChancel_Click(object sender, System.EventArgs e)
		{
			// Clearing lblEditVokOID makes the next insert a new word.
			lblEditVokOID.Text = string.Empty;
			txtEditQuestion.Text = string.Empty;
			txtEditAnswer.Text = string.Empty;
			txtEditQuestion.Focus();
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnCodeInput_Click(object sender, System.EventArgs e)
		{
			AppClasses.frmInputCode frm = new AppClasses.frmInputCode(ref app);
			frm.ShowDialog();
		}

		private void btnRegistrie_Click(object sender, System.EventArgs e)
		{
			AppClasses.frmRegistrion frm = new AppClasses.frmRegistrion(app.ReadCostumerNo(), ref app);
			frm.ShowDialog();
		}
		#endregion Buttons

		#region [TrainingControlls]
		private void TrainingOFF()
		{
			// The images are read from embedded resources named "IXRETIA.img.Icon." followed by
			// the given name.
			btnTraining.Image = LoadImage("F-I31.ico");
			MoveButtonToLeft();
			app.TrainingModus = false;
			// Training wrote nothing: the words and the statistic come back as the database holds them.
			app.ReadUsersVokabelsFormDatabase(this.UserOID);
			app.ReadUserStatistik();
			SetResetApp();
		}

		private void TrainingON()
		{
			// TrainingModus is set before the category is loaded. The categories are those the
			// practice loaded (app.ChosenCategorie).
			app.TrainingModus = true;
			btnTraining.Image = LoadImage("F-I31-on.ico");
			app.ReadVokabelTrainingCategorie(app.ChosenCategorie);
			startExercise();
		}

		/// <summary>
		/// If no resource has that name, GetManifestResourceStream returns null and the Bitmap
		/// constructor throws.
		/// </summary>
		public System.Drawing.Image LoadImage(string name)
		{
			return new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("IXRETIA.img.Icon." + name));
		}

		private void OnResetAppOnUI()
		{
			SetResetApp();
		}
		#endregion TrainingControlls

		#region [Sound]
		private void mnuSoundAll_Click(object sender, System.EventArgs e)
		{
			// A checked item turns every sound off; an unchecked item turns them all on.
			MenuItem item = (MenuItem)sender;
			if (item.Checked)
			{
				SetSoundAllOff();
				return;
			}
			SetSoundAllOn();
		}

		private void SetSoundAllOff()
		{
			// Clears each flag together with its menu check, then sends status 0 to app.
			mnuSoundAll.Checked = false;
			SoundError = false;
			mnuSoundError.Checked = false;
			SoundNegative = false;
			mnuSoundNegative.Checked = false;
			SoundPositive = false;
			mnuSoundPositive.Checked = false;
			SoundStatusEstablish();
		}

		private void SetSoundAllOn()
		{
			// Sets all three flags and the All check, then sends status 7 (1 + 2 + 4) to app.
			mnuSoundAll.Checked = true;
			SoundError = true;
			mnuSoundError.Checked = false;
			SoundNegative = true;
			mnuSoundNegative.Checked = false;
			SoundPositive = true;
			mnuSoundPositive.Checked = false;
			SoundStatusEstablish();
		}

		private void mnuSoundPositive_Click(object sender, System.EventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			if (item.Checked)
			{
				SetSoundPositive(false);
				return;
			}
			SetSoundPositive(true);
		}

		private void SetSoundPositive(bool value)
		{
			// A single choice first ends the All setting, so every flag goes off before this one
			// is set. For example, with All on, a click on Positive leaves only the positive
			// sound, status 1.
			if (mnuSoundAll.Checked)
			{
				SetSoundAllOff();
			}
			mnuSoundPositive.Checked = value;
			SoundPositive = value;
			SoundStatusEstablish();
		}

		private void mnuSoundNegative_Click(object sender, System.EventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			if (item.Checked)
			{
				SetSoundNegative(false);
				return;
			}
			SetSoundNegative(true);
		}

		private void SetSoundNegative(bool value)
		{
			if (mnuSoundAll.Checked)
			{
				SetSoundAllOff();
			}
			mnuSoundNegative.Checked = value;
			SoundNegative = value;
			SoundStatusEstablish();
		}

		private void mnuSoundError_Click(object sender, System.EventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			if (item.Checked)
			{
				SetSoundError(false);
				return;
			}
			SetSoundError(true);
		}

		private void SetSoundError(bool value)
		{
			if (mnuSoundAll.Checked)
			{
				SetSoundAllOff();
			}
			mnuSoundError.Checked = value;
			SoundError = value;
			SoundStatusEstablish();
		}

		private void SetSoundStatusOnUI(enmSoundStatus value)
		{
			// Rebuilds the menu from a stored status. Each case first clears everything, then
			// turns its sounds on one at a time. Each setter sends the status again, so the last
			// send is the one that holds. Any unknown value ends with no sound.
			switch (value)
			{
				case enmSoundStatus.NoSound:
					SetSoundAllOff();
					return;
				case enmSoundStatus.OnlyPositive:
					SetSoundAllOff();
					SetSoundPositive(true);
					return;
				case enmSoundStatus.OnlyNegative:
					SetSoundAllOff();
					SetSoundNegative(true);
					return;
				case enmSoundStatus.PositveNegative:
					SetSoundAllOff();
					SetSoundPositive(true);
					SetSoundNegative(true);
					return;
				case enmSoundStatus.OnlyError:
					SetSoundAllOff();
					SetSoundError(true);
					return;
				case enmSoundStatus.PostiveError:
					SetSoundAllOff();
					SetSoundPositive(true);
					SetSoundError(true);
					return;
				case enmSoundStatus.NegativeError:
					SetSoundAllOff();
					SetSoundNegative(true);
					SetSoundError(true);
					return;
				case enmSoundStatus.AllSound:
					SetSoundAllOff();
					SetSoundAllOn();
					return;
				default:
					SetSoundAllOff();
					return;
			}
		}

		private enmSoundStatus SoundStatusEstablish()
		{
			// Packs the flags into bits: positive 1, negative 2, error 4. For example, positive
			// plus error gives 5, which is cast to enmSoundStatus as it stands.
			int status = 0;
			if (SoundPositive)
			{
				status++;
			}
			if (SoundNegative)
			{
				status += 2;
			}
			if (SoundError)
			{
				status += 4;
			}
			app.SetSoundStatus((enmSoundStatus)status);
			return (enmSoundStatus)status;
		}
		#endregion Sound

		#region [livVokabel]
		private void SortTheList()
		{
			foreach (ListViewItem item in livVokabels.Items)
			{
				// SubItems[2] is the question column, the same one that fills txtEditQuestion.
				// Comparing upper-case text ignores case. Only the first match is scrolled into
				// view, and an empty box matches the first item.
				if (item.SubItems[2].Text.ToUpper().StartsWith(txtEditQuestion.Text.ToUpper()))
				{
					livVokabels.EnsureVisible(item.Index);
					break;
				}
			}
		}

		private void livCategories_Resize(object sender, System.EventArgs e)
		{
			ListView list = (ListView)sender;
			// Keeps the single column 5 pixels narrower than the list.
			list.Columns[0].Width = list.Width - 5;
		}

		private void livCategories_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ListView list = (ListView)sender;
			ListView.SelectedListViewItemCollection selected = list.SelectedItems;
			if (selected.Count > 0)
			{
				// The tooltip shows the full name of the first selected category.
				toolTippVT.SetToolTip(livCategories, selected[0].Text);
			}
		}

		private void ShowVokabelsOfCategorie(string categorie)
		{
			// The list is emptied here and the read goes through app. "Alle" is not copied into
			// txtEditCategorie, so new words keep the category already typed there.
			livVokabels.Items.Clear();
			app.ReadAllVokabelsFromCategorie(categorie);
			if (categorie != "Alle")
			{
				txtEditCategorie.Text = categorie;
			}
		}

		private void livVokabels_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (livVokabels.SelectedItems.Count == 0)
			{
				return;
			}
			ListViewItem item = livVokabels.SelectedItems[0];
			// The columns used here are 0 for the OID, 2 for the question, 3 for the answer and 5
			// for the category. Filling lblEditVokOID makes the next insert an edit.
			lblEditVokOID.Text = item.SubItems[0].Text;
			txtEditQuestion.Text = item.SubItems[2].Text;
			txtEditAnswer.Text = item.SubItems[3].Text;
			txtEditCategorie.Text = item.SubItems[5].Text;
		}

		/// <summary>
		/// A click on a column sorts by it, a second click on the same column the other way round;
		/// the arrow behind the title shows the direction.
		/// </summary>
		private void livVokabels_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			SortOrder order = SortOrder.Ascending;
			// The order is descending only when the same column is clicked again and its title
			// still ends with arrowUp. Any other column, or a column already sorted descending,
			// goes back to ascending.
			if (e.Column == sortColumn && livVokabels.Columns[e.Column].Text.EndsWith(arrowUp))
			{
				order = SortOrder.Descending;
			}
			sortColumn = e.Column;
			// All titles are reset from columnValue so that only the sorted column carries an
			// arrow.
			for (int i = 0; i < livVokabels.Columns.Count; i++)
			{
				livVokabels.Columns[i].Text = columnValue[i];
			}
			livVokabels.Columns[e.Column].Text = columnValue[e.Column] + (order == SortOrder.Ascending ? arrowUp : arrowDown);
			livVokabels.ListViewItemSorter = new Sorter(order, e.Column);
			livVokabels.Sort();
		}
		#endregion [livVokabel]
	}

	/// <summary>
	/// Shows the splash form modally and sets Painted so that another thread can wait until the
	/// splash is drawn.
	/// </summary>
	internal class CShowSplash
	{
		/// <summary>
		/// Set once the splash is drawn: libgdiplus (pango) draws text on one thread at a time.
		/// </summary>
		internal System.Threading.ManualResetEvent Painted = new System.Threading.ManualResetEvent(false);

		internal void Show()
		{
			AppClasses.frmSplash splash = new AppClasses.frmSplash();
			splash.Shown += new EventHandler(OnSplashShown);
			splash.ShowDialog();
			// Set again after the dialog closes, so a waiting thread is released even if Shown
			// never fired.
			Painted.Set();
		}

		private void OnSplashShown(object sender, EventArgs e)
		{
			((Form)sender).Refresh();
			Application.DoEvents();
			Painted.Set();
		}

		public CShowSplash()
		{
		}
	}

	/// <summary>
	/// Runs the login dialog and passes its successful-logon event on as OnUserLogon, together with
	/// the user's OID.
	/// </summary>
	internal class CLogin
	{
		internal delegate void UserLogonDelegate(int UserOid);

		internal event UserLogonDelegate OnUserLogon;

		internal int Login()
		{
			int result = 0;
			AppClasses.frmUserLogin login = new AppClasses.frmUserLogin();
			login.OnSuccessfulLogged += new AppClasses.frmUserLogin.LoggedSuccessfulEventHandler(f_OnSuccessfulLogged);
			DialogResult dlgRes = login.ShowDialog();
			// Detached once the dialog returns, so later events from the login form no longer
			// reach this object.
			login.OnSuccessfulLogged -= new AppClasses.frmUserLogin.LoggedSuccessfulEventHandler(f_OnSuccessfulLogged);
			// The dialog ran on a pool thread: its WinForms context must not stay behind there for
			// later pool work (the web client of the update check would wait on it for ever).
			System.Threading.SynchronizationContext.SetSynchronizationContext(null);
			// DialogResult.Abort (the trial is over) returns 2, but only after the remaining-days
			// dialog has been shown. EndInvoke blocks until that dialog closes. DialogResult.OK
			// returns 1. Any other result returns 0.
			if (dlgRes == DialogResult.Abort)
			{
				CDaysToOverstep days = new CDaysToOverstep();
				DaysToOverserstep daysDelegate = new DaysToOverserstep(days.DaysToOverstep);
				// BeginInvoke runs DaysToOverstep on a pool thread, and this thread waits for it.
				IAsyncResult asyncResult = daysDelegate.BeginInvoke(null, null);
				daysDelegate.EndInvoke(asyncResult);
				result = 2;
			}
			else if (dlgRes == DialogResult.OK)
			{
				result = 1;
			}
			return result;
		}

		private void f_OnSuccessfulLogged(int OID)
		{
			// With no subscriber the OID is not passed anywhere.
			if (OnUserLogon != null)
			{
				OnUserLogon(OID);
			}
		}

		public CLogin()
		{
		}
	}

	/// <summary>
	/// Shows the remaining-days dialog modally; CLogin.Login calls it through a delegate.
	/// </summary>
	internal class CDaysToOverstep
	{
		internal void DaysToOverstep()
		{
			AppClasses.frmDaysToOverstep days = new AppClasses.frmDaysToOverstep();
			days.ShowDialog();
			// This runs on a pool thread too (CLogin.Login): its WinForms context goes with the dialog.
			System.Threading.SynchronizationContext.SetSynchronizationContext(null);
		}

		public CDaysToOverstep()
		{
		}
	}
}

/// <summary>
/// Compares two ListViewItems by the text of one column with string.Compare, which is
/// culture-sensitive. For a descending order the two arguments are swapped.
/// </summary>
public class Sorter : System.Collections.IComparer
{
	private System.Windows.Forms.SortOrder sortOrder;
	private int col;

	/// <summary>
	/// sortOrder stays at its default value, which is not Descending, so the comparison is
	/// ascending on column 0.
	/// </summary>
	public Sorter()
	{
		col = 0;
	}

	public Sorter(System.Windows.Forms.SortOrder so, int column)
	{
		sortOrder = so;
		col = column;
	}

	public int Compare(object x, object y)
	{
		try
		{
			// Swapping the arguments reverses the sign of the result; for example, "a" against "b"
			// gives a negative number ascending and a positive one descending.
			if (sortOrder == System.Windows.Forms.SortOrder.Descending)
			{
				object temp = x;
				x = y;
				y = temp;
			}
			int result = string.Compare(((System.Windows.Forms.ListViewItem)x).SubItems[col].Text, ((System.Windows.Forms.ListViewItem)y).SubItems[col].Text);
			return result;
		}
		catch (System.Exception)
		{
			return 0;
		}
	}
}
