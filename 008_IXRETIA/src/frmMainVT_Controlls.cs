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

		private enum enmNextAction : int
		{
			CheckAnswer = 0,
			NextQuestion = 1,
		}
		#endregion Variables

		#region [Text]
		private void txtShowQuestion_MouseHover(object sender, System.EventArgs e)
		{
			// The popup is shown only for questions longer than 80 characters. MouseLeave closes
			// it again and clears the reference.
			if (txtShowQuestion.Text.Length > 80)
			{
				showText = new frmShowMultiAnswers(txtShowQuestion.Text, app.MultiLanguage["244"].ToString(), ref app);
				showText.Coluros = frmShowMultiAnswers.enmColuros.Question;
				showText.Show();
			}
		}

		private void txtShowQuestion_MouseLeave(object sender, System.EventArgs e)
		{
			if (showText != null)
			{
				showText.Close();
				showText = null;
			}
		}

		/// <summary>
		/// Any change in visibility, whether showing or hiding, clears the loaded words, the
		/// category checks and the text boxes.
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
			txtInputAnswer.Focus();
		}

		private void txtEditQuestion_Leave(object sender, System.EventArgs e)
		{
			// If the word is already in the database, the user is warned. Answering No clears the
			// field and keeps focus on it. Answering Yes keeps the duplicate.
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
		#endregion Text

		#region [Menu]
		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			AppClasses.frmCommentChar frm = new AppClasses.frmCommentChar(ref app);
			frm.ShowDialog();
		}

		private void mnuCheckOfUpdate_Click(object sender, System.EventArgs e)
		{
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
			// Here a checked item means the statistics are hidden. Clicking flips the checkmark
			// and sets StatistikVisible to the opposite of the new check state.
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
			FillListCategorie();
		}

		private void mnuSupportQuestion_Click(object sender, System.EventArgs e)
		{
			ShowSupport();
		}

		private void mnuVokabelNewSort_Click(object sender, System.EventArgs e)
		{
			AppClasses.frmVokabelnOrdnen frm = new AppClasses.frmVokabelnOrdnen(ref app);
			// The OnEditVokabel handler is detached while the sort dialog is open, so edits made
			// there do not reach this form one by one. Once the dialog closes, the handler is
			// attached again. Then the vocabulary, the category list and the exercise are reloaded
			// in one pass.
			app.OnEditVokabel -= new DALSAVANApp.EditVokabelEventHandler(OnEditVokabel);
			frm.ShowDialog();
			app.OnEditVokabel += new DALSAVANApp.EditVokabelEventHandler(OnEditVokabel);
			app.ReadUsersVokabelsFormDatabase(app.UserID);
			FillListCategorie();
			startExercise();
		}
		#endregion Menu

		#region [Buttons]
		private void btnTraining_Click(object sender, System.EventArgs e)
		{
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
			// The counter goes up on every call, including the calls that show the notice. The
			// support dialog appears on the first three calls only (counts 0, 1 and 2). After
			// that, the notice message is shown instead.
			if (supportCount++ < 3)
			{
				frmSupport support = new frmSupport(ref app);
				support.ShowDialog();
				return;
			}
			SelfMsgBox msgbox = new SelfMsgBox(app.MultiLanguage["443"].ToString(), app.MultiLanguage["280"].ToString(), Buttons.OK, Icons.Information, app.MultiLanguage["275"].ToString(), app.MultiLanguage["274"].ToString(), app.MultiLanguage["273"].ToString(), app.MultiLanguage["276"].ToString());
			msgbox.ShowDialog();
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
			SetResetApp();
		}

		private void TrainingON()
		{
			// TrainingModus is set before the category is loaded. The category name is taken from
			// the text of lblCategorieInfo.
			app.TrainingModus = true;
			btnTraining.Image = LoadImage("F-I31-on.ico");
			string categorie = lblCategorieInfo.Text;
			app.ChosenCategorie = categorie;
			app.ReadVokabelTrainingCategorie(app.ChosenCategorie);
			startExercise();
		}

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
			mnuSoundAll.Checked = false;
			SoundError = false;
			mnuSoundError.Checked = false;
			SoundNegative = false;
			mnuSoundNegative.Checked = false;
			SoundPositive = false;
			mnuSoundPositive.Checked = false;
			SoundStatusEstablish();
		}

		/// <summary>
		/// The three flags are set to true, but their single menu items are left unchecked. While
		/// "all" is on, only mnuSoundAll shows a check.
		/// </summary>
		private void SetSoundAllOn()
		{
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

		/// <summary>
		/// If "all" is checked, it is cleared first so that only the chosen flag keeps its value.
		/// The other two flags end up off. This way the "all" checkmark is never shown next to a
		/// partial set.
		/// </summary>
		private void SetSoundPositive(bool value)
		{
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

		/// <summary>
		/// Each case clears every sound flag first and then turns on only the flags it needs.
		/// Nothing from an earlier status carries over. Any value that does not match a case ends
		/// with all sound off.
		/// </summary>
		private void SetSoundStatusOnUI(enmSoundStatus value)
		{
			switch (value)
			{
				case enmSoundStatus.None:
					SetSoundAllOff();
					return;
				case enmSoundStatus.Positive:
					SetSoundAllOff();
					SetSoundPositive(true);
					return;
				case enmSoundStatus.Negative:
					SetSoundAllOff();
					SetSoundNegative(true);
					return;
				case enmSoundStatus.PositiveNegative:
					SetSoundAllOff();
					SetSoundPositive(true);
					SetSoundNegative(true);
					return;
				case enmSoundStatus.Error:
					SetSoundAllOff();
					SetSoundError(true);
					return;
				case enmSoundStatus.PositiveError:
					SetSoundAllOff();
					SetSoundPositive(true);
					SetSoundError(true);
					return;
				case enmSoundStatus.NegativeError:
					SetSoundAllOff();
					SetSoundNegative(true);
					SetSoundError(true);
					return;
				case enmSoundStatus.All:
					SetSoundAllOff();
					SetSoundAllOn();
					return;
				default:
					SetSoundAllOff();
					return;
			}
		}

		/// <summary>
		/// Packs the three flags into one value as bits: positive = 1, negative = 2, error = 4. For
		/// example, positive plus error gives 1 + 4 = 5. The cast assumes enmSoundStatus uses those
		/// same numbers. The status is stored through app and also returned.
		/// </summary>
		private enmSoundStatus SoundStatusEstablish()
		{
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
				// Matching is a case-insensitive prefix check on subitem 2. The first match is
				// scrolled into view and the loop stops. An empty question matches the first item.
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
			// The single column is kept 5 pixels narrower than the list.
			list.Columns[0].Width = list.Width - 5;
		}

		private void livCategories_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ListView list = (ListView)sender;
			ListView.SelectedListViewItemCollection selected = list.SelectedItems;
			if (selected.Count > 0)
			{
				// The tooltip shows the text of the first selected category. When nothing is
				// selected, the previous tooltip stays.
				toolTippVT.SetToolTip(livCategories, selected[0].Text);
			}
		}
		#endregion [livVokabel]
	}

	internal class CShowSplash
	{
		internal void Show()
		{
			AppClasses.frmSplash splash = new AppClasses.frmSplash();
			splash.ShowDialog();
		}

		public CShowSplash()
		{
		}
	}

	internal class CLogin
	{
		internal delegate void UserLogonDelegate(int UserOid);

		internal event UserLogonDelegate OnUserLogon;

		internal int Login()
		{
			int result = 0;
			AppClasses.frmUserLogin login = new AppClasses.frmUserLogin();
			// The handler is attached only while the modal login dialog is open, and removed as
			// soon as it closes. This passes the user's OID to OnUserLogon subscribers.
			login.OnSuccessfulLogged += new AppClasses.frmUserLogin.LoggedSuccessfulEventHandler(f_OnSuccessfulLogged);
			DialogResult dlgRes = login.ShowDialog();
			login.OnSuccessfulLogged -= new AppClasses.frmUserLogin.LoggedSuccessfulEventHandler(f_OnSuccessfulLogged);
			// DialogResult.Retry returns 2, but only after the remaining-days dialog has been
			// shown. EndInvoke blocks until that dialog closes. DialogResult.OK returns 1. Any
			// other result returns 0.
			if (dlgRes == DialogResult.Retry)
			{
				CDaysToOverstep days = new CDaysToOverstep();
				DaysToOverserstep daysDelegate = new DaysToOverserstep(days.DaysToOverstep);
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
			// Any subscriber is optional. When there is none, the OID is dropped.
			if (OnUserLogon != null)
			{
				OnUserLogon(OID);
			}
		}

		public CLogin()
		{
		}
	}

	internal class CDaysToOverstep
	{
		internal void DaysToOverstep()
		{
			AppClasses.frmDaysToOverstep days = new AppClasses.frmDaysToOverstep();
			days.ShowDialog();
		}

		public CDaysToOverstep()
		{
		}
	}
}

public class Sorter : System.Collections.IComparer
{
	private System.Windows.Forms.SortOrder sortOrder;
	private int col;

	public Sorter()
	{
		col = 0;
	}

	public Sorter(System.Windows.Forms.SortOrder so, int column)
	{
		sortOrder = so;
		col = column;
	}

	/// <summary>
	/// For a descending sort, x and y are swapped before the comparison. This reverses the order
	/// without negating the result. Any failure, such as a column index out of range or an item
	/// that is not a ListViewItem, makes the two items count as equal (0).
	/// </summary>
	public int Compare(object x, object y)
	{
		try
		{
			if (sortOrder == System.Windows.Forms.SortOrder.Descending)
			{
				object temp = x;
				x = y;
				y = temp;
			}
			// This compares the text of column col as plain strings, so "10" sorts before "9".
			int result = string.Compare(((System.Windows.Forms.ListViewItem)x).SubItems[col].Text, ((System.Windows.Forms.ListViewItem)y).SubItems[col].Text);
			return result;
		}
		catch (System.Exception)
		{
			return 0;
		}
	}
}
