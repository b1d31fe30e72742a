using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DALSAVAN;
using IXRETIA;
using IXRETIA.AppClasses;
using Microsoft.Win32;
using Xunit;

namespace VokabelTrainer.Tests
{
	// The main window as a user drives it: controls set, its handlers invoked (they are private),
	// a message box answered with Yes. The window opens its database beside the program,
	// so the test folder gets the install's data and language files first.
	[Collection("WinForms")]
	public class IXRETIAMainTests
	{
		/// <summary>
		/// Copies run once per test class with overwrite, so the window starts from the install's
		/// database even where an earlier run left one.
		/// </summary>
		static IXRETIAMainTests()
		{
			string dir = DalInstall.Folder();
			foreach (string sub in new[] { "Data", "Language" })
			{
				Directory.CreateDirectory(Path.Combine(Application.StartupPath, sub));
				foreach (string f in Directory.GetFiles(Path.Combine(dir, sub)))
					File.Copy(f, Path.Combine(Application.StartupPath, sub, Path.GetFileName(f)), true);
			}
		}

		/// <summary>
		/// Reads a private field of the window by name. A renamed field makes GetField return null
		/// and the call throw.
		/// </summary>
		static T Get<T>(Form frm, string name)
		{
			return (T)typeof(frmMainVT).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
		}

		static void Click(Form frm, string handler)
		{
			Call(frm, handler, frm, EventArgs.Empty);
		}

		/// <summary>
		/// Invokes a private handler. Any message box it opens is answered Yes, since setting
		/// DialogResult closes a modal form. An exception in the handler arrives wrapped in
		/// TargetInvocationException.
		/// </summary>
		static object Call(Form frm, string name, params object[] args)
		{
			Timer timer = new Timer();
			timer.Interval = 300;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f is NORRELIXTools.SelfMsgBox) { f.DialogResult = DialogResult.Yes; break; }
			};
			timer.Start();
			object result = typeof(frmMainVT).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, args);
			timer.Stop();
			return result;
		}

		/// <summary>A new user with the words ("category|question|answer"), logged in, the window shown.</summary>
		static frmMainVT Window(params string[] words)
		{
			frmMainVT frm = new frmMainVT();
			DALSAVANApp app = Get<DALSAVANApp>(frm, "app");
			// A new user per window keeps the shared database's words of other tests out of its
			// lists.
			string user = Guid.NewGuid().ToString("N");
			app.LogNewUser(user, "pw");
			app.UserID = app.GetUserOid(user);
			app.ReadUsersVokabelsFormDatabase(app.UserID);
			app.SetCheckUpdate(false);
			foreach (string word in words)
			{
				string[] w = word.Split('|');
				// NewVokabel takes question, answer, category, while the strings list the category
				// first.
				app.NewVokabel(w[1], w[2], w[0]);
			}
			frm.UserOID = app.UserID;
			frm.Show();
			return frm;
		}

		static void Check(Form frm, string categorie)
		{
			// Leaves exactly the named category checked and all others unchecked.
			foreach (ListViewItem item in Get<ListView>(frm, "livCategories").Items)
				item.Checked = item.Text == categorie;
		}

		static void Answer(Form frm, string text)
		{
			Get<TextBox>(frm, "txtInputAnswer").Text = text;
			// '\r' is the Enter key.
			Call(frm, "txtInputAnswer_KeyPress", frm, new KeyPressEventArgs('\r'));
		}

		[Fact]
		public void PracticeChecksTheAnswerWithEnterAndTheNextEnterAsksAgain()
		{
			frmMainVT frm = Window("Englisch|house|Haus", "Englisch|dog|Hund", "Franz|chat|Katze");
			Check(frm, "Englisch");
			Click(frm, "btnLoadCategorie_Click");
			TextBox question = Get<TextBox>(frm, "txtShowQuestion");
			Label success = Get<Label>(frm, "lblSuccessInfo");
			Assert.Contains(question.Text, new[] { "house", "dog" });
			Answer(frm, question.Text == "house" ? "Haus" : "Hund");
			Assert.Equal(Color.Green, success.ForeColor);
			// The Enter after a checked answer asks the next question, whatever was typed, and
			// empties the answer box.
			Answer(frm, "Haus");
			Assert.Equal(string.Empty, Get<TextBox>(frm, "txtInputAnswer").Text);
			// Turned: an open question is asked the other way round; a wrong answer names the question.
			Get<CheckBox>(frm, "TurnedQuestionAnswer").Checked = true;
			Assert.Contains(question.Text, new[] { "Haus", "Hund" });
			string asked = question.Text == "Haus" ? "house" : "dog";
			// "Katze" is wrong for both open words, so the message names the word asked.
			Answer(frm, "Katze");
			Assert.Equal(Color.Red, success.ForeColor);
			Assert.Contains(asked, success.Text);
			Assert.Equal("Englisch", Get<Label>(frm, "lblCategorieInfo").Text);
			frm.Dispose();
		}

		[Fact]
		public void MultipleChoiceComparesTheSuggestionWithoutItsComment()
		{
			// Text after "~" is the answer's comment; the suggestions carry it too.
			frmMainVT frm = Window("E|house|Haus ~ das", "E|dog|Hund ~ der", "E|cat|Katze ~ die", "E|tree|Baum ~ der");
			Click(frm, "btnVokabelnMultiple_Click");
			Check(frm, "E");
			Click(frm, "btnLoadCategorie_Click");
			string question = Get<Label>(frm, "lblQeustionMulti").Text;
			// Maps the question to its answer by its index in both arrays.
			string right = new[] { "Haus ~ das", "Hund ~ der", "Katze ~ die", "Baum ~ der" }[Array.IndexOf(new[] { "house", "dog", "cat", "tree" }, question)];
			foreach (string name in new[] { "Answer1", "Answer2", "Answer3" })
				if (Get<RadioButton>(frm, name).Text == right)
					Get<RadioButton>(frm, name).Checked = true;
			Assert.Equal(Color.Green, Get<Label>(frm, "lblSuccessfulMulti").ForeColor);
			frm.Dispose();
		}

		[Fact]
		public void MultipleChoiceOnThreeWordsEndsWithTheMessageAndNothingLoaded()
		{
			// Three words are too few here, while four load in the test above. Loading stops with
			// a message, unchecks the categories and asks nothing.
			frmMainVT frm = Window("F|chien|Hund", "F|chat|Katze", "F|oiseau|Vogel");
			Click(frm, "btnVokabelnMultiple_Click");
			Check(frm, "F");
			Click(frm, "btnLoadCategorie_Click");
			Assert.Equal(0, Get<ListView>(frm, "livCategories").CheckedItems.Count);
			Assert.Equal(string.Empty, Get<Label>(frm, "lblQeustionMulti").Text);
			Assert.False(Get<bool>(frm, "inProgress"));
			frm.Dispose();
		}

		[Fact]
		public void InputInsertsEditsAndDeletesWordsAndSortsTheList()
		{
			frmMainVT frm = Window();
			Click(frm, "btnInputVokabeln_Click");
			ListView list = Get<ListView>(frm, "livVokabels");
			Get<TextBox>(frm, "txtEditCategorie").Text = "Franz";
			foreach (string[] w in new[] { new[] { "chien", "Hund" }, new[] { "arbre", "Baum" }, new[] { "chat", "Katze" } })
			{
				Get<TextBox>(frm, "txtEditQuestion").Text = w[0];
				Get<TextBox>(frm, "txtEditAnswer").Text = w[1];
				Click(frm, "btnEditVokabelInsert_Click");
			}
			Assert.Equal(3, list.Items.Count);
			// The new category is the second entry; after it is deleted one entry is left.
			Assert.Equal("Franz", Get<ListView>(frm, "livCategories").Items[1].Text);

			// Column 2 is the question. The first click sorts ascending and marks the header "▲":
			// arbre, chat, chien. The second click sorts descending and marks it "▼".
			Call(frm, "livVokabels_ColumnClick", frm, new ColumnClickEventArgs(2));
			Assert.Equal("arbre", list.Items[0].SubItems[2].Text);
			Assert.EndsWith(" ▲", list.Columns[2].Text);
			Call(frm, "livVokabels_ColumnClick", frm, new ColumnClickEventArgs(2));
			Assert.Equal("chien", list.Items[0].SubItems[2].Text);
			Assert.EndsWith(" ▼", list.Columns[2].Text);

			// Selecting a row fills the edit boxes. Insert with a row selected changes that word
			// instead of adding one, so the count stays 3.
			list.Items[0].Selected = true;
			Assert.Equal("Hund", Get<TextBox>(frm, "txtEditAnswer").Text);
			Get<TextBox>(frm, "txtEditAnswer").Text = "Hündin";
			Click(frm, "btnEditVokabelInsert_Click");
			Assert.Equal(3, list.Items.Count);
			Assert.Contains(list.Items.Cast<ListViewItem>(), i => i.SubItems[3].Text == "Hündin");

			foreach (ListViewItem item in list.Items)
				item.Selected = item.SubItems[2].Text == "chat";
			Click(frm, "btnEditVokabelDelete_Click");
			Assert.Equal(2, list.Items.Count);

			Check(frm, "Franz");
			// Deletes the checked category with its words, answering the confirmation with Yes.
			Click(frm, "btnDelCategorie_Click");
			Assert.Equal(1, Get<ListView>(frm, "livCategories").Items.Count);
			frm.Dispose();
		}

		[Fact]
		public void SoundStatusShownInTheMenuComesBackAsTheSameStatus()
		{
			frmMainVT frm = Window();
			foreach (enmSoundStatus status in Enum.GetValues(typeof(enmSoundStatus)))
			{
				// Each status shown in the menu must be read back as that status.
				Call(frm, "SetSoundStatusOnUI", status);
				Assert.Equal(status, Call(frm, "SoundStatusEstablish"));
			}
			// The menu keeps the enum's last value from the loop; the asserts expect that to check
			// only the "all" item.
			Assert.True(Get<MenuItem>(frm, "mnuSoundAll").Checked);
			Assert.False(Get<MenuItem>(frm, "mnuSoundError").Checked);
			frm.Dispose();
		}

		[Fact]
		public void SupportWritesTheFileWithTheCustomerNumberAndAfterThreeCallsANotice()
		{
			frmMainVT frm = Window();
			List<string> shown = new List<string>();
			Timer timer = new Timer();
			timer.Interval = 300;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f is frmSupport || f is NORRELIXTools.SelfMsgBox)
					{
						shown.Add(f is frmSupport ? f.Controls.Find("lblCustomerNo", true)[0].Text : f.GetType().Name);
						f.Close();
						break;
					}
			};
			timer.Start();
			// The first three clicks open the support window; the fourth shows a message box
			// instead.
			for (int i = 0; i < 4; i++)
				typeof(frmMainVT).GetMethod("btnSupport_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { frm, EventArgs.Empty });
			timer.Stop();
			Assert.Equal(4, shown.Count);
			Assert.Equal("SelfMsgBox", shown[3]);
			// "Kundennummer: <number>    (<file>)"
			string number = Get<DALSAVANApp>(frm, "app").ReadCostumerNo();
			Assert.StartsWith("Kundennummer: " + number + " ", shown[0]);
			// The label ends with the written file's path in parentheses.
			string file = shown[0].Substring(shown[0].IndexOf('(') + 1).TrimEnd(')');
			// The file says "KundenNr.:" where the label says "Kundennummer:".
			Assert.Contains("KundenNr.: " + number, File.ReadAllText(file, System.Text.Encoding.Default));
			frm.Dispose();
		}

		static string Db()
		{
			return Path.Combine(Application.StartupPath, "Data", "dbVT.dat");
		}

		[Fact]
		public void ExpiredTrialEndsTheLoginWithTheExpiryDialog()
		{
			// The install's trial (fresh on a first start), then dates that no longer hold make the version unknow.
			new DALSAVANApp(Application.StartupPath);
			RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\DrabeDex\VokabelTrainer2");
			// The old value is put back in the finally block, so the machine's trial state
			// outlives the test.
			object loadIn = key.GetValue("LoadInVT2");
			key.SetValue("LoadInVT2", "0");
			bool shown = false;
			// A thread-pool timer runs while Login blocks in its dialog. It closes that dialog
			// through Invoke on the UI thread.
			System.Threading.Timer closer = new System.Threading.Timer(delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f is frmDaysToOverstep) { shown = true; f.Invoke((MethodInvoker)f.Close); break; }
			}, null, 500, 500);
			try
			{
				// CLogin is not public, so it is created with nonPublic true.
				object login = Activator.CreateInstance(typeof(frmMainVT).Assembly.GetType("IXRETIA.CLogin"), true);
				// Login returns 2 when it ends through the expiry dialog.
				Assert.Equal(2, login.GetType().GetMethod("Login", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(login, null));
				Assert.True(shown);
			}
			finally
			{
				closer.Dispose();
				key.SetValue("LoadInVT2", loadIn);
			}
		}

		[Fact]
		public void UserSwitchStartsTheNextUserWithNothingLoadedAndTrainingOff()
		{
			frmMainVT frm = Window("E|house|Haus");
			DALSAVANApp app = Get<DALSAVANApp>(frm, "app");
			app.LogNewUser(Guid.NewGuid().ToString("N"), "pw");
			string next = Guid.NewGuid().ToString("N");
			app.LogNewUser(next, "pw");
			// Stored straight into the database for the next user, in tray 1.
			DalInstall.Word(Db(), app.GetUserOid(next), "F", "chat", "Katze", 1, DateTime.Now);
			Check(frm, "E");
			Click(frm, "btnLoadCategorie_Click");
			TextBox question = Get<TextBox>(frm, "txtShowQuestion");
			Assert.Equal("house", question.Text);
			Click(frm, "btnTraining_Click");
			// the next user types the name instead of choosing it from the list
			int tries = 0;
			Timer timer = new Timer();
			timer.Interval = 300;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f is frmUserLogin)
					{
						// The first appearance of the login dialog logs the next user in; any
						// later appearance is closed unanswered.
						if (tries++ > 0)
						{
							f.Close();
							break;
						}
						f.Controls.Find("User", true)[0].Text = next;
						f.Controls.Find("Password", true)[0].Text = "pw";
						((Button)f.Controls.Find("btnLoadUser", true)[0]).PerformClick();
						break;
					}
			};
			timer.Start();
			Click(frm, "btnUser_Click");
			timer.Stop();
			Assert.Equal(app.GetUserOid(next), frm.UserOID);
			// After the switch the question box shows language string "57", and no word is
			// current.
			Assert.Equal(app.MultiLanguage["57"], question.Text);
			Assert.Equal(0, Get<int>(frm, "VOK_OID"));
			// the next user's answers are stored
			Check(frm, "F");
			Click(frm, "btnLoadCategorie_Click");
			Answer(frm, "Hund");
			// Training is off for the next user, so the wrong answer is counted in the database.
			Assert.Equal("1", DalInstall.Sql(Db(), "SELECT VOK_BAD_ANSWER FROM TBL_VOKABEL WHERE VOK_USR_OID = ?", frm.UserOID));
			frm.Dispose();
		}

		[Fact]
		public void TrainingOnTwoCategoriesAsksTheirWordsAndWritesNothing()
		{
			frmMainVT frm = Window("A|house|Haus", "B|dog|Hund");
			DALSAVANApp app = Get<DALSAVANApp>(frm, "app");
			foreach (ListViewItem item in Get<ListView>(frm, "livCategories").Items)
				item.Checked = item.Text == "A" || item.Text == "B";
			Click(frm, "btnLoadCategorie_Click");
			Click(frm, "btnTraining_Click");
			// Both checked categories are loaded: language string "25" with {0} as 2.
			Assert.Equal(app.MultiLanguage["25"].ToString().Replace("{0}", "2"), Get<Label>(frm, "lblCountLoadedVokabel").Text);
			string trained = Get<TextBox>(frm, "txtShowQuestion").Text;
			Answer(frm, trained == "house" ? "Haus" : "Hund");
			// The second click turns training off again.
			Click(frm, "btnTraining_Click");
			// a normal answer afterwards writes its own word and answer only
			Check(frm, trained == "house" ? "B" : "A");
			Click(frm, "btnLoadCategorie_Click");
			Answer(frm, trained == "house" ? "Hund" : "Haus");
			// The answer given in training left the word's count at 0. Only the normal answer
			// reaches the statistics.
			Assert.Equal("0", DalInstall.Sql(Db(), "SELECT VOK_GOOD_ANSWER FROM TBL_VOKABEL WHERE VOK_USR_OID = ? AND VOK_QUESTION = ?", frm.UserOID, trained));
			Assert.Equal("1", DalInstall.Sql(Db(), "SELECT SUM(STA_GOOD_ANSWER) FROM TBL_STATISTIC WHERE STA_USR_OID = ?", frm.UserOID));
			frm.Dispose();
		}

		[Fact]
		public void TrainingLeavesANewWordNeedingThreeRightAnswers()
		{
			frmMainVT frm = Window("H|dog|Hund");
			Check(frm, "H");
			Click(frm, "btnLoadCategorie_Click");
			Click(frm, "btnTraining_Click");
			Answer(frm, "Hund");
			Answer(frm, string.Empty);
			Answer(frm, "Hund");
			Click(frm, "btnTraining_Click");
			Check(frm, "H");
			Click(frm, "btnLoadCategorie_Click");
			Answer(frm, "Hund");
			// Training moved nothing: after one normal right answer the word is in tray 1.
			Assert.Equal("1", DalInstall.Sql(Db(), "SELECT VOK_TRAY FROM TBL_VOKABEL WHERE VOK_USR_OID = ?", frm.UserOID));
			frm.Dispose();
		}

		[Fact]
		public void ResetTray7StoresTheMoveToTray6()
		{
			frmMainVT frm = Window("S|moon|Mond");
			DALSAVANApp app = Get<DALSAVANApp>(frm, "app");
			DalInstall.Word(Db(), frm.UserOID, "S", "sun", "Sonne", 7, DateTime.Now);
			// The app keeps the words in memory, so the word written to the database is read
			// again.
			app.ReadUsersVokabelsFormDatabase(frm.UserOID);
			Check(frm, "S");
			Click(frm, "btnLoadCategorie_Click");
			Click(frm, "btnResetTray7_Click");
			Assert.Equal("6", DalInstall.Sql(Db(), "SELECT VOK_TRAY FROM TBL_VOKABEL WHERE VOK_USR_OID = ? AND VOK_QUESTION = ?", frm.UserOID, "sun"));
			frm.Dispose();
		}

		[Fact]
		public void BothTurnedBoxesShowTheOneSetting()
		{
			frmMainVT frm = Window();
			// Checking either box sets the one setting, which both boxes show.
			Get<CheckBox>(frm, "TurnedQuestionAnswer_Multi").Checked = true;
			Assert.True(Get<CheckBox>(frm, "TurnedQuestionAnswer").Checked);
			Get<CheckBox>(frm, "TurnedQuestionAnswer").Checked = false;
			Assert.False(Get<CheckBox>(frm, "TurnedQuestionAnswer_Multi").Checked);
			frm.Dispose();
		}
	}
}
