using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DALSAVAN;
using GalriNia;
using IXRETIA.AppClasses;
using Xunit;

namespace VokabelTrainer.Tests
{
	// The dialogs are driven as a user does: text typed into the box, the button clicked
	// (windows need a display). The install folder and fresh trial come from DalInstall.
	[Collection("WinForms")]
	public class IXRETIADialogTests
	{
		/// <summary>
		/// Each call gets the folder of a fresh install, so tests do not see each other's users or
		/// words.
		/// </summary>
		static DALSAVANApp NewApp(out string dir)
		{
			dir = DalInstall.Folder();
			return new DALSAVANApp(dir);
		}

		/// <summary>The text of the last message box a dialog showed.</summary>
		static string message;

		/// <summary>
		/// Shows the form, types the text, clicks the button and returns the form's DialogResult.
		/// The form is disposed afterwards, so each call needs a new instance.
		/// </summary>
		static DialogResult Enter(Form frm, string textBox, string text, string button)
		{
			// PerformClick raises Click only when the button can be selected, which needs the form
			// shown.
			frm.Show();
			frm.Controls.Find(textBox, true)[0].Text = text;
			// A message box the dialog shows is closed by the timer, as by its Ok button.
			Timer timer = new Timer();
			timer.Interval = 300;
			// The click blocks in the message box's modal loop. That loop still runs this timer,
			// which records the box's first label and closes it.
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f is NORRELIXTools.SelfMsgBox) { message = f.Controls.OfType<Label>().First().Text; f.Close(); break; }
			};
			timer.Start();
			((Button)frm.Controls.Find(button, true)[0]).PerformClick();
			timer.Stop();
			// Read before Dispose, which ends the form.
			DialogResult result = frm.DialogResult;
			frm.Dispose();
			return result;
		}

		[Fact]
		public void CheckPasswordInsertNeedsTheSamePasswordTwice()
		{
			string dir;
			DALSAVANApp app = NewApp(out dir);
			// The password handed to the constructor must be typed again exactly; a change in case
			// alone is refused.
			Assert.NotEqual(DialogResult.OK, Enter(new frmCheckPassword("geheim", frmCheckPassword.enmType.Insert, ref app), "txtPassword", "Geheim", "btnOk"));
			Assert.Equal(DialogResult.OK, Enter(new frmCheckPassword("geheim", frmCheckPassword.enmType.Insert, ref app), "txtPassword", "geheim", "btnOk"));
		}

		[Fact]
		public void CheckPasswordDeleteTakesOnlyThatUsersPassword()
		{
			string dir;
			DALSAVANApp app = NewApp(out dir);
			Assert.True(app.LogNewUser("Anna", "a1"));
			Assert.True(app.LogNewUser("Bert", "b2"));
			int anna = app.GetUserOid("Anna");
			// Another user's valid password does not pass for this user.
			Assert.NotEqual(DialogResult.OK, Enter(new frmCheckPassword(anna, frmCheckPassword.enmType.Delete, ref app), "txtPassword", "b2", "btnOk"));
			Assert.Equal(DialogResult.OK, Enter(new frmCheckPassword(anna, frmCheckPassword.enmType.Delete, ref app), "txtPassword", "a1", "btnOk"));
		}

		[Fact]
		public void InputCodeRefusesWrongCodes()
		{
			string dir;
			DALSAVANApp app = NewApp(out dir);
			// too short, no number, the right form with its check digit but another machine's serial
			foreach (string code in new string[] { "12345", "ab34567890123", "1244567890123" })
				Assert.NotEqual(DialogResult.OK, Enter(new frmInputCode(ref app), "txtCode", code, "btnOk"));
		}

		[Fact]
		public void AddedDialogsShowTheirTextsInTheChosenLanguage()
		{
			string dir;
			DALSAVANApp app = NewApp(out dir);
			app.SetLanguage("English");
			Enter(new frmInputCode(ref app), "txtCode", "12345", "btnOk");
			Assert.Equal("The code you entered is not valid.", message);
			// A file with the name of the backup folder makes saving fail, which brings up the
			// error text.
			File.WriteAllText(Path.Combine(dir, "file"), string.Empty);
			Enter(new frmSaveData(ref app), "txtPath", Path.Combine(dir, "file"), "btnOk");
			Assert.StartsWith("Your data could not be saved: ", message);
			Assert.Equal("For the registration please give this customer number:", new frmRegistrion("1", ref app).Controls.Find("lblInfo", true)[0].Text);
			Assert.StartsWith("Customer number: ", new IXRETIA.frmSupport(ref app).Controls.Find("lblCustomerNo", true)[0].Text);
			Assert.Equal("Backup folder:", new frmSaveData(ref app).Controls.Find("lblPath", true)[0].Text);
			Assert.Equal("Delete", new frmCatGroup(ref app).Controls.Find("btnRemove", true)[0].Text);
		}

		[Fact]
		public void SaveDataPacksTheDatabaseIntoTheBackupFolder()
		{
			string dir;
			DALSAVANApp app = NewApp(out dir);
			string backup = Path.Combine(dir, "Sicherung");
			Assert.Equal(DialogResult.OK, Enter(new frmSaveData(ref app), "txtPath", backup, "btnOk"));
			Assert.Equal(backup, app.GetBackupPath());
			// Only the packed file may be left in the backup folder, not the plain database.
			string packed = Path.Combine(backup, "dbVT.dat.rar");
			Assert.False(File.Exists(Path.Combine(backup, "dbVT.dat")));
			// UnZipFile writes the unpacked bytes back under the archive's own name, so the ".rar"
			// file is compared with the database.
			Assert.True(new RarLib().UnZipFile(packed));
			Assert.Equal(File.ReadAllBytes(Path.Combine(dir, "Data", "dbVT.dat")), File.ReadAllBytes(packed));
		}

		[Fact]
		public void VokabelnOrdnenListsTheDoubleClickedCategoryAndIgnoresEmptySpace()
		{
			DALSAVANApp app = DalInstall.Login(DalInstall.Folder(), "Anna");
			app.NewVokabel("house", "Haus", "Unit 1");
			frmVokabelnOrdnen frm = new frmVokabelnOrdnen(ref app);
			frm.Show();
			TreeView tree = (TreeView)frm.Controls.Find("treeView1", true)[0];
			// The handler is private and is reached by reflection. A rename makes this null and
			// the test fails on Invoke.
			System.Reflection.MethodInfo doubleClick = typeof(frmVokabelnOrdnen).GetMethod("treeView1_DoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			// no node selected yet
			tree.SelectedNode = null;
			// With no node selected the handler must return without throwing.
			doubleClick.Invoke(frm, new object[] { tree, EventArgs.Empty });
			tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Unit 1");
			tree.SelectedNode.Expand();
			doubleClick.Invoke(frm, new object[] { tree, EventArgs.Empty });
			ListView words = (ListView)frm.Controls.Find("livVokabels", true)[0];
			// Column 2 of the word list holds the question.
			Assert.Equal("house", words.Items.Cast<ListViewItem>().Single().SubItems[2].Text);
			frm.Dispose();
		}

		[Fact]
		public void CatGroupLinksCategoriesToItsGroups()
		{
			DALSAVANApp app = DalInstall.Login(DalInstall.Folder(), "Anna");
			app.NewVokabel("house", "Haus", "Unit 1");
			app.NewVokabel("dog", "Hund", "Unit 2");

			frmCatGroup frm = new frmCatGroup(ref app);
			frm.Show();
			frm.Controls.Find("txtGroup", true)[0].Text = "Englisch";
			((Button)frm.Controls.Find("btnNew", true)[0]).PerformClick();
			CheckedListBox categories = (CheckedListBox)frm.Controls.Find("clbCategories", true)[0];
			// Checking or unchecking a category stores the link at once, with no save button.
			categories.SetItemChecked(categories.Items.IndexOf("Unit 2"), true);
			int grp = app.Groupe_GetOID("Englisch");
			Assert.Equal(new object[] { "Unit 2" }, app.CategoriesChecked(grp).ToArray());
			categories.SetItemChecked(categories.Items.IndexOf("Unit 2"), false);
			Assert.Empty(app.CategoriesChecked(grp));
			categories.SetItemChecked(categories.Items.IndexOf("Unit 1"), true);
			// A category linked to a group shows up among the user's categories as the group's
			// name with " {gp}".
			Assert.Contains("Englisch {gp}", app.ReadUsersCategories(app.UserID));

			((Button)frm.Controls.Find("btnRemove", true)[0]).PerformClick();
			Assert.Empty(app.GroupsOfUser());
			Assert.Empty(app.CategoriesChecked(grp));
			frm.Dispose();
		}
	}
}
