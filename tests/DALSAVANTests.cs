using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DALSAVAN;
using DALSAVAN.Appcode;
using DALSAVAN.EventsArgs;
using DALSAVAN.RegCheck;
using DALSAVAN.User;
using DALSAVAN.Vokabel;
using LorsaLio;
using Microsoft.Win32;
using Xunit;

namespace System.Runtime.CompilerServices
{
	/// <summary>
	/// C# recognises the module initializer attribute by its full name, so a type declared under
	/// that name serves where the class library has none.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace VokabelTrainer.Tests
{
	/// <summary>
	/// Mono keeps the machine registry in the folder that MONO_REGISTRY_PATH names: the test process, and the
	/// support tool it starts, get a temporary one before the first registry access, so an install's trial stays.
	/// It and every other temporary file of the tests lie in Root, which goes when the tests end, as does what the
	/// program writes beside itself (Application.StartupPath, here the test host's folder).
	/// </summary>
	internal static class TestRegistry
	{
		internal static readonly string Root = Path.Combine(Path.GetTempPath(), "vt-tests-" + Guid.NewGuid().ToString("N"));

		/// <summary>
		/// This runs when the test assembly loads, ahead of any test or field initializer that
		/// reaches the registry.
		/// </summary>
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void Init()
		{
			Directory.CreateDirectory(Root);
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
			AppDomain.CurrentDomain.DomainUnload += delegate
			{
				Directory.Delete(Root, true);
				// Directory.Delete throws on a missing folder, hence the checks. File.Delete below
				// does not throw on a missing file.
				foreach (string sub in new[] { "Data", "Language", "Log" })
					if (Directory.Exists(Path.Combine(Application.StartupPath, sub)))
						Directory.Delete(Path.Combine(Application.StartupPath, sub), true);
				File.Delete(Path.Combine(Application.StartupPath, "Support.txt"));
			};
		}
	}

	/// <summary>A temporary install folder (copy of bin/Data and bin/Language); the trial is fresh in the tests' own registry.</summary>
	internal static class DalInstall
	{
		public static void FreshRegistry()
		{
			// With false, a key or value that is already absent is no error, so this also runs on
			// an empty registry.
			Registry.LocalMachine.DeleteSubKeyTree(@"Software\DrabeDex\VokabelTrainer2", false);
			Registry.LocalMachine.CreateSubKey(@"SYSTEM\Setup").DeleteValue("omeliv", false);
		}

		public static string Folder()
		{
			// bin lies two folders above the test host's base directory.
			string bin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "bin");
			// Each call makes a fresh folder, so tests never share a database file.
			string dir = Path.Combine(TestRegistry.Root, "dal-" + Guid.NewGuid().ToString("N"));
			foreach (string sub in new[] { "Data", "Language" })
			{
				Directory.CreateDirectory(Path.Combine(dir, sub));
				foreach (string f in Directory.GetFiles(Path.Combine(bin, sub)))
					File.Copy(f, Path.Combine(dir, sub, Path.GetFileName(f)));
			}
			return dir;
		}

		/// <summary>As frmMainVT after a login: UserID, the user's words, the category table.</summary>
		public static DALSAVANApp Login(string dir, string user)
		{
			DALSAVANApp app = new DALSAVANApp(dir);
			// 0 is taken as no such user, who is then created with the password pw.
			if (app.GetUserOid(user) == 0)
				app.LogNewUser(user, "pw");
			app.UserID = app.GetUserOid(user);
			app.ReadUsersVokabelsFormDatabase(app.UserID);
			app.CheckCategoriesInTable();
			return app;
		}

		public static List<NORRELIXVokabel> Words(DALSAVANApp app, string categorie)
		{
			List<NORRELIXVokabel> list = new List<NORRELIXVokabel>();
			// Words arrive through OnEditVokabel. The handler is removed again so later reads do
			// not add to this list.
			DALSAVANApp.EditVokabelEventHandler h = a => list.Add(a.Vokabel);
			app.OnEditVokabel += h;
			app.ReadAllVokabelsFromCategorie(categorie);
			app.OnEditVokabel -= h;
			return list;
		}

		/// <summary>SQL on the database file through the OLE DB stand-in, its values as ? parameters; the first value it selects.</summary>
		public static string Sql(string file, string sql, params object[] values)
		{
			OleDbConnection con = new OleDbConnection("Data Source=" + file);
			con.Open();
			OleDbCommand cmd = new OleDbCommand(sql, con);
			// Values bind in order to the ? markers.
			foreach (object value in values)
				cmd.Parameters.AddWithValue("?", value);
			object result = cmd.ExecuteScalar();
			con.Close();
			// A null result, as from an INSERT, becomes an empty string.
			return Convert.ToString(result);
		}

		/// <summary>A word as an earlier run left it: its tray and the time of its last answer.</summary>
		public static void Word(string file, int user, string categorie, string question, string answer, int tray, DateTime lastEdit)
		{
			// Both answer counts start at 0.
			Sql(file, "INSERT INTO TBL_VOKABEL (VOK_CATEGORIE, VOK_QUESTION, VOK_ANSWER, VOK_USR_OID, VOK_BAD_ANSWER, VOK_GOOD_ANSWER, VOK_LAST_EDIT, VOK_TRAY) "
				+ "VALUES (?, ?, ?, ?, 0, 0, ?, ?)", categorie, question, answer, user, lastEdit, tray);
		}
	}

	public class DALSAVANTests
	{
		private const string User = "dal-test";
		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own install folder.
		/// </summary>
		private readonly string dir = DalInstall.Folder();

		[Fact]
		public void FreshRegistryGivesThirtyDaysSharewareOnARealVolumeSerial()
		{
			DalInstall.FreshRegistry();
			DALSAVANApp app = new DALSAVANApp(dir);
			Assert.Equal(enmProgstatus.shareware, app.Progstatus);
			Assert.Equal(30, app.RunningDays);
			Assert.NotEqual(string.Empty, app.ReadCostumerNo());
			// A second start on the fresh registry still reads shareware with 30 days.
			app = new DALSAVANApp(dir);
			Assert.Equal(enmProgstatus.shareware, app.Progstatus);
			Assert.Equal(30, app.RunningDays);
			Assert.NotEqual("0", new RCMain(dir).GetCostumer2());
		}

		private static IEnumerable<string> Users(DALSAVANApp app)
		{
			string[,] users = app.LogReadUsers();
			// Each row of oid and name becomes "oid name".
			return Enumerable.Range(0, users.GetLength(0)).Select(i => users[i, 0] + " " + users[i, 1]).ToList();
		}

		[Fact]
		public void UsersAreCreatedCheckedRenamedAndDeleted()
		{
			DALSAVANApp app = new DALSAVANApp(dir);
			Assert.True(app.LogNewUser("dal-anna", "geheim"));
			string oid = app.GetUserOid("dal-anna").ToString();
			Assert.True(app.LogCheckPassword(oid, "geheim"));
			Assert.False(app.LogCheckPassword(oid, "falsch"));
			Assert.True(app.SetUserNameNew("dal-berta", Convert.ToInt32(oid)));
			// A new DALSAVANApp reads the renamed user back from the file.
			Assert.Contains(oid + " dal-berta", Users(new DALSAVANApp(dir)));
			Assert.True(app.LogDeleteUser(oid));
			Assert.DoesNotContain(oid + " dal-berta", Users(app));
		}

		[Fact]
		public void WordsAreAddedEditedMovedAndRemovedInTheFile()
		{
			DALSAVANApp app = DalInstall.Login(dir, User);
			Assert.True(app.NewVokabel("Haus", "house", "Unit 1"));
			// The same question, answer and category a second time is refused.
			Assert.False(app.NewVokabel("Haus", "house", "Unit 1"));
			Assert.True(app.NewVokabel("Baum", "tree", "Unit 1"));
			NORRELIXVokabel haus = DalInstall.Words(app, "Unit 1").Single(v => v.Question == "Haus");
			Assert.True(haus.ID > 0);
			Assert.True(app.EditVokabel(haus.ID.ToString(), "Haus", "home"));
			app.UpdateVokabel(haus.ID, "Unit 2");
			Assert.True(app.RemoveVokabel(DalInstall.Words(app, "Unit 1").Single(v => v.Question == "Baum").ID.ToString()));

			app = DalInstall.Login(dir, User);
			Assert.Empty(DalInstall.Words(app, "Unit 1"));
			NORRELIXVokabel moved = DalInstall.Words(app, "Unit 2").Single();
			// Moved to Unit 2, the word keeps its ID and the edited answer.
			Assert.Equal(new object[] { haus.ID, "home" }, new object[] { moved.ID, moved.Answer });
		}

		[Fact]
		public void AnswersMoveWordsBetweenTraysAndWriteTheStatistic()
		{
			DALSAVANApp app = DalInstall.Login(dir, User);
			// multiple choice with no words loaded asks nothing
			Assert.False(app.GiveBackMultipleQuestion());
			app.NewVokabel("Haus", "house ~ Gebäude", "Unit");
			app.ClosedConnection();
			// Baum is written straight into the file, in tray 3 and last answered four days ago.
			// The Login below reads it in.
			DalInstall.Word(Path.Combine(dir, "Data", "dbVT.dat"), app.UserID, "Unit", "Baum", "tree", 3, DateTime.Now.AddDays(-4));
			app = DalInstall.Login(dir, User);
			List<int> trays = new List<int>();
			EAStatistic statistic = null;
			app.OnAnswer += a => trays.Add(a.Vokabel.Tray);
			app.OnStatistik += s => statistic = s;
			Assert.True(app.ReadVokabelTrainingCategorie("Unit"));
			// Sorted by question, words[0] is Baum and words[1] is Haus.
			NORRELIXVokabel[] words = DalInstall.Words(app, "Unit").OrderBy(v => v.Question).ToArray();
			app.ReadVokabelTrainingCategorie("Unit");
			// tray 1 moves up on the third right answer in a row; the comment after ~ is not asked
			for (int i = 0; i < 3; i++)
				Assert.True(app.CheckAnswer(words[1].ID.ToString(), "house"));
			Assert.Equal(new[] { 1, 1, 2 }, trays);
			// a wrong answer sends a word back to tray 1
			Assert.False(app.CheckAnswer(words[0].ID.ToString(), "baum"));
			Assert.Equal(1, trays.Last());
			// 3 right and 1 wrong is 75 %, which gives 3-.
			Assert.Equal("Richtig: 3 / Falsch: 1 / Note: 3-", statistic.Now);

			app = DalInstall.Login(dir, User);
			// After reloading, Baum is in tray 1 and Haus in tray 2, so both moves were saved.
			Assert.Equal(new[] { 1, 2 }, DalInstall.Words(app, "Unit").OrderBy(v => v.Question).Select(v => v.Tray));
			app.OnStatistik += s => statistic = s;
			app.ReadUserStatistik();
			Assert.Equal("Richtig: 3 / Falsch: 1 / Note: 3-", statistic.Overall);
		}

		[Fact]
		public void OnlyWordsWhoseTrayDaysHavePassedAreDue()
		{
			DALSAVANApp app = DalInstall.Login(dir, User);
			app.ClosedConnection();
			// Each pair is a tray and the days since the last answer. The extra minute puts each
			// age just past the whole day.
			int[,] trayDays = { { 1, 0 }, { 2, 0 }, { 2, 1 }, { 3, 2 }, { 3, 3 }, { 4, 8 }, { 4, 9 }, { 5, 20 }, { 5, 21 }, { 6, 59 }, { 6, 60 }, { 7, 400 } };
			for (int i = 0; i < trayDays.GetLength(0); i++)
				DalInstall.Word(Path.Combine(dir, "Data", "dbVT.dat"), app.UserID, "Due", "q" + i, "a", trayDays[i, 0], DateTime.Now.AddDays(-trayDays[i, 1]).AddMinutes(-1));
			app = DalInstall.Login(dir, User);
			EATrays trays = null;
			app.OnTraysInfo += t => trays = t;
			app.ReadVokabelTrainingCategorie("Due");
			// Slot [0] holds all 12 words, [1] to [7] the counts of trays 1 to 7, and [8] the 6
			// due words.
			Assert.Equal(new[] { 12, 1, 2, 2, 2, 2, 2, 1, 6 }, trays.CountTrays);
			// opening the category for editing counts its trays afresh
			DalInstall.Words(app, "Due");
			Assert.Equal(new[] { 12, 1, 2, 2, 2, 2, 2, 1, 0 }, trays.CountTrays);
			app.ReadVokabelTrainingCategorie("Due");
			app.ResetTray7("Due", app.UserID);
			// ResetTray7 moved the one tray-7 word to tray 6, so 2 + 1 = 3.
			Assert.Equal(new[] { 0, 3 }, new[] { trays.CountTray(7), trays.CountTray(6) });
		}

		[Fact]
		public void CategoriesGroupsAndTheirLinks()
		{
			DALSAVANApp app = DalInstall.Login(dir, User);
			app.NewVokabel("Haus", "house", "A");
			app.NewVokabel("Baum", "tree", "B");
			app.CheckCategoriesInTable();
			int grp = app.GroupeNew("G");
			Assert.True(grp > 0);
			Assert.True(app.GrpCatNewLink(grp, "A"));
			Assert.Equal(new[] { "A" }, app.CategoriesChecked(grp).Cast<string>());
			// The list starts with Alle, then the groups marked {gp}, then the categories.
			Assert.Equal(new[] { "Alle", "G {gp}", "A", "B" }, app.ReadUsersCategories(app.UserID));
			app.ChangeUserCategorieName("B", "C");
			app.CategorieRemove("A", app.UserID);
			app.CheckCategoriesInTable();
			// Removing A also removed its link to group G.
			Assert.Empty(app.CategoriesChecked(grp));

			app = DalInstall.Login(dir, User);
			// In the file, A is gone and B is renamed C.
			Assert.Equal(new[] { "C" }, app.AllCategories().Cast<string>());
			Assert.True(app.Categorie_GetOID("C") > 0);
			app.GroupeRemove("G");
			Assert.Empty(app.GroupsOfUser());

			// a table whose fields keep the default Index 0 gets them in the order they were added
			DALSAVAN.Data.Fields fields = new DALSAVAN.Data.Fields();
			fields.Add(new DALSAVAN.Data.Field { Name = "A" });
			fields.Add(new DALSAVAN.Data.Field { Name = "B" });
			// DALSAVAN defines its own OleDbConnection, the type CreateTable takes, so it is
			// created from that assembly by reflection.
			IDisposable con = (IDisposable)Activator.CreateInstance(typeof(DALSAVAN.Data.SQL).Assembly.GetType("System.Data.OleDb.OleDbConnection"), "Data Source=" + Path.Combine(dir, "Data", "dbVT.dat"));
			Assert.True((bool)typeof(DALSAVAN.Data.SQL).GetMethod("CreateTable").Invoke(new DALSAVAN.Data.SQL(), new object[] { "TBL_TEST", fields, con }));
			con.Dispose();
			// COUNT(A + B) fails unless both columns exist. It gives 0 because nothing was
			// inserted.
			Assert.Equal("0", DalInstall.Sql(Path.Combine(dir, "Data", "dbVT.dat"), "SELECT COUNT(A + B) FROM TBL_TEST"));
		}

		[Fact]
		public void SettingsAreKeptInTplParameters()
		{
			DALSAVANApp app = new DALSAVANApp(dir);
			Assert.Equal("keine", app.MultiLanguage["355"]);
			app.SetCommentChar("#");
			app.SetSoundStatus(enmSoundStatus.AllSound);
			app.SetBackUpPath("/tmp/backup");
			app.SetCheckUpdate(false);
			app.SetAutoNextQuestion(false);
			// Each setter writes at once, and the new DALSAVANApp below reads the values back.
			app.SetLanguage("English");
			app = new DALSAVANApp(dir);
			Assert.Equal('#', app.GetCommentChar());
			Assert.Equal(enmSoundStatus.AllSound, app.GetSoundStatus());
			Assert.Equal("/tmp/backup", app.GetBackupPath());
			Assert.False(app.GetCheckUpdate());
			Assert.False(app.AutoNextQuestion());
			// Text 355 turns from keine to none, so the language texts changed too.
			Assert.Equal(new object[] { "English", "none" }, new object[] { app.Language, app.MultiLanguage["355"] });
		}

		[Fact]
		public void LanguageSwitchGivesTheRunningAppsStatisticAndGradeInTheNewLanguage()
		{
			DALSAVANApp app = DalInstall.Login(dir, "dal-english");
			EAStatistic statistic = null;
			app.OnStatistik += s => statistic = s;
			app.SetLanguage("English");
			app.ReadUserStatistik();
			// The running app answers in English without a restart.
			Assert.Equal("Right: 0 / Wrong: 0 / Grade: none", statistic.Now);
		}

		[Fact]
		public void ExportImportAndPrintDocument()
		{
			DALSAVANApp app = DalInstall.Login(dir, User);
			app.NewVokabel("Haus", "house", "Unit");
			string csv = Path.Combine(dir, "export.csv");
			Assert.True(app.Export(new[] { "Unit" }, app.UserID, csv));
			Assert.Equal(new[] { "Unit;Haus;house" }, File.ReadAllLines(csv));
			// empty lines are dropped; the fourth field marks words already there
			File.WriteAllLines(csv, new[] { "Unit;Haus;house", "", "Unit;Baum;tree", "", "" });
			string[] rows = app.ReadImportfile(app.UserID, csv);
			// Five lines give two rows and a closing null. Haus is marked 1 because it already
			// exists, and Baum is marked 0.
			Assert.Equal(new[] { "Unit;Haus;house;1", "Unit;Baum;tree;0", null }, rows);
			File.WriteAllText(Path.Combine(dir, "import.txt"), "Unit\tHaus\thouse\n");
			// A tab-separated file keeps its tabs in the returned row.
			Assert.Equal(new[] { "Unit\tHaus\thouse\t1" }, app.ReadImportfile(app.UserID, Path.Combine(dir, "import.txt")));
			Assert.True(app.Import(new[] { "Unit;Baum;tree" }, app.UserID));
			app = DalInstall.Login(dir, User);
			Assert.Equal(2, DalInstall.Words(app, "Unit").Count);

			app.PrintShow(new[] { "Alle" }, app.UserID, false);
			PrintPreviewDialog preview = Application.OpenForms.OfType<PrintPreviewDialog>().Last();
			NORRELIXDocument doc = (NORRELIXDocument)preview.Document;
			preview.Close();
			Assert.Equal("Vokabel Trainer 2.0", doc.HaederRow.Text);
			// With null rows skipped, the order is an empty row, the category heading, an empty
			// row, then the words by question as question| |answer.
			Assert.Equal(new[] { "", "Unit", "", "Baum| |tree", "Haus| |house" }, doc.TextRows.Where(t => t != null).Select(t => t.Text));
		}

		[Fact]
		public void DataTransferFromAnOldVersionDatabase()
		{
			string old = Path.Combine(dir, "old.mdb");
			// OleDbConnection.Open needs the file to exist, and SQLite takes an empty file as an
			// empty database.
			File.WriteAllBytes(old, new byte[0]);
			DalInstall.Sql(old, "CREATE TABLE tBenutzer (BenutzerOID INTEGER PRIMARY KEY, Name TEXT, Passwort TEXT);"
				+ "CREATE TABLE tVokabel (VokabelOID INTEGER, Kategorie TEXT, Frage TEXT, Antwort TEXT, BenutzerVokabelOID INTEGER, bad INTEGER, god INTEGER);"
				+ "CREATE TABLE tLernkasten (VokabelLernkastenOID INTEGER, BenutzerLernkastenOID INTEGER, bearbeitet DATETIME, Fach INTEGER);"
				+ "CREATE TABLE tStatistik (Datum DATETIME, AnzahlRichtig INTEGER, AnzahlFalsch INTEGER, BenutzerStatistikOID INTEGER);");
			DateTime edited = new DateTime(2020, 1, 2, 10, 0, 0);
			DalInstall.Sql(old, "INSERT INTO tBenutzer VALUES (?, ?, ?)", 7, "dal-opa", "alt");
			DalInstall.Sql(old, "INSERT INTO tVokabel VALUES (?, ?, ?, ?, ?, ?, ?), (?, ?, ?, ?, ?, ?, ?)", 1, "Alt", "|34|Tür|34|", "door", 7, 1, 4, 2, "Alt", "it|39|s", "es ist", 7, 0, 2);
			DalInstall.Sql(old, "INSERT INTO tLernkasten VALUES (?, ?, ?, ?), (?, ?, ?, ?)", 1, 7, edited, 3, 2, 7, edited, 2);
			DalInstall.Sql(old, "INSERT INTO tStatistik VALUES (?, ?, ?, ?)", edited, 6, 1, 7);
			NORRELIXDataTransfer transfer = new NORRELIXDataTransfer(dir);
			NORRELIXUsers users = null;
			transfer.OnDataTransfer += a => users = a.Users;
			// Any trace that carries an exception fails the test.
			transfer.OnTraceHandler += a => Assert.Null(a.Ex);
			transfer.Path = old;
			Assert.True(transfer.Start());
			Assert.Equal("dal-opa", users[0].UserName);
			Assert.True(transfer.DataTransferNow(users));

			DALSAVANApp app = DalInstall.Login(dir, "dal-opa");
			Assert.True(app.LogCheckPassword(app.UserID.ToString(), "alt"));
			// The tray comes from tLernkasten.Fach and the bad and good counts from tVokabel,
			// giving Tür 3 1 4 and it's 2 0 2.
			Assert.Equal(new[] { "Tür 3 1 4", "it's 2 0 2" }, DalInstall.Words(app, "Alt").Select(v => v.Question + " " + v.Tray + " " + v.CountBadAnswers + " " + v.CountGoodAnswers));
			EAStatistic statistic = null;
			app.OnStatistik += s => statistic = s;
			app.ReadUserStatistik();
			// 6 right and 1 wrong is about 86 %, which gives 3+.
			Assert.Equal("Richtig: 6 / Falsch: 1 / Note: 3+", statistic.Overall);

			// a word without a date stops the transfer, which then says so
			DalInstall.Sql(old, "INSERT INTO tVokabel VALUES (?, ?, ?, ?, ?, ?, ?)", 3, "Alt", "neu", "new", 7, 0, 0);
			DalInstall.Sql(old, "INSERT INTO tLernkasten VALUES (?, ?, NULL, ?)", 3, 7, 1);
			transfer = new NORRELIXDataTransfer(dir);
			transfer.Path = old;
			Assert.True(transfer.Start());
			Assert.False(transfer.DataTransferNow(users));
		}

		[Fact]
		public void GradeBoundaries()
		{
			Hashtable texts = new Hashtable();
			texts["355"] = "keine";
			NORRELIXPitchNote note = new NORRELIXPitchNote(ref texts);
			// The grade follows the share of right answers: 98 % is 1, 97 % is 1-, 93 % is 2+, 50
			// % is 4-, 49 % and 30 % are 5, and 29 % is 6. No answers at all give text 355.
			Assert.Equal(new[] { "keine", "1", "1-", "2+", "4-", "5", "5", "6" },
				new[] { note.PitchNote(0, 0), note.PitchNote(98, 2), note.PitchNote(97, 3), note.PitchNote(93, 7),
					note.PitchNote(50, 50), note.PitchNote(49, 51), note.PitchNote(30, 70), note.PitchNote(29, 71) });
		}

		[Fact]
		public void OldStatisticDaysAreSummedIntoOneRow()
		{
			DALSAVANApp app = DalInstall.Login(dir, User);
			app.ClosedConnection();
			DalInstall.Sql(Path.Combine(dir, "Data", "dbVT.dat"), "INSERT INTO TBL_STATISTIC (STA_DATE, STA_GOOD_ANSWER, STA_BAD_ANSWER, STA_USR_OID) VALUES (?, ?, ?, ?), (?, ?, ?, ?), (?, ?, ?, ?)",
				DateTime.Now.AddDays(-12), 5, 1, app.UserID, DateTime.Now.AddDays(-10), 4, 2, app.UserID, DateTime.Now.AddDays(-2), 1, 1, app.UserID);
			app = DalInstall.Login(dir, User);
			EAStatistic statistic = null;
			app.OnStatistik += s => statistic = s;
			app.ReadUserStatistik();
			// All three days count: 5+4+1 = 10 right and 1+2+1 = 4 wrong, about 71 %, which gives
			// 4+.
			Assert.Equal("Richtig: 10 / Falsch: 4 / Note: 4+", statistic.Overall);
			// Only the row from two days ago falls in the last days: 1 right and 1 wrong is 50 %,
			// which gives 4-.
			Assert.Equal("Richtig: 1 / Falsch: 1 / Note: 4-", statistic.LastDays);
			// today, two days ago and the sum of the days before the last week
			Assert.Equal("3", DalInstall.Sql(Path.Combine(dir, "Data", "dbVT.dat"), "SELECT COUNT(*) FROM TBL_STATISTIC WHERE STA_USR_OID = ?", app.UserID));
		}
	}
}
