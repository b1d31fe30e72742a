using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using PrilaTro;
using Xunit;

namespace VokabelTrainer.Tests
{
	// The reminder finds Data\dbVT.dat beside PrilaTro.exe from its code base, a path relative to the
	// root folder (README: started from "/"). Message boxes need a display (DISPLAY, e.g. Xvfb);
	// run with LANG=de_DE.UTF-8 MONO_IOMAP=all.
	[Collection("WinForms")]
	public class PrilaTroTests : IDisposable
	{
		static readonly string appDir = Path.GetDirectoryName(new Uri(typeof(VT2Reminder).Assembly.CodeBase).LocalPath);
		static readonly string key = Environment.UserName + "-VT2Reminder";
		readonly string db = Path.Combine(appDir, "Data", "dbVT.dat");
		readonly string cwd = Environment.CurrentDirectory;

		public PrilaTroTests()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(db));
			File.Copy(Path.Combine(appDir, "..", "..", "bin", "Data", "dbVT.dat"), db, true);
			Environment.CurrentDirectory = "/";
		}

		public void Dispose()
		{
			Environment.CurrentDirectory = cwd;
		}

		string Sql(string sql, params object[] values)
		{
			return DalInstall.Sql(db, sql, values);
		}

		void Word(int user, string categorie, int tray, int hoursAgo)
		{
			DalInstall.Word(db, user, categorie, "q", "a", tray, DateTime.Now.AddHours(-hoursAgo));
		}

		static void Call(object obj, string method)
		{
			obj.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(obj, null);
		}

		/// <summary>Runs the action, answering each reminder box (and message box) with OK as a user does; returns the reminders' texts.</summary>
		static List<string> Answer(Action action)
		{
			List<string> texts = new List<string>();
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f is NORRELIXTools.SelfMsgBox || f.GetType().DeclaringType == typeof(MessageBox))
					{
						foreach (Control c in f.Controls)
							if (c is Label) texts.Add(c.Text);
						f.Close();
						break;
					}
			};
			timer.Start();
			try { action(); }
			finally { timer.Dispose(); }
			return texts;
		}

		/// <summary>The categories of the user's message, checked for the form "A / B und C.".</summary>
		static string[] Categories(List<string> messages, string user)
		{
			string start = " Hallo " + user + ", du musst in folgenden Kategorien / Units üben: ";
			string list = messages.Find(m => m.StartsWith(start)).Substring(start.Length);
			Assert.Matches(@"^[A-Z]( / [A-Z])* und [A-Z]\.$", list);
			string[] categories = list.TrimEnd('.').Replace(" und ", " / ").Split(new[] { " / " }, StringSplitOptions.None);
			System.Array.Sort(categories);
			return categories;
		}

		/// <summary>As the timer of "-h" would: the stored time read at start, the minute timer left out.</summary>
		static VT2ReminderMain Hourly()
		{
			VT2ReminderMain main = new VT2ReminderMain(enmType.Hourly, appDir);
			((System.Timers.Timer)typeof(VT2ReminderMain).GetField("timer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main)).Enabled = false;
			return main;
		}

		[Fact]
		public void RemindsEachUserOfTheCategoriesWithDueWords()
		{
			Sql("INSERT INTO TBL_USER (USR_NAME) VALUES (?), (?)", "anna", "bert");
			Word(1, "A", 1, 0);
			Word(1, "B", 2, 25);
			Word(1, "C", 3, 72);
			Word(1, "D", 3, 71);	// 2 days 23 hours: box 3 waits 3 whole days
			Word(1, "E", 2, 20);	// box 2 waits a whole day
			Word(1, "F", 7, 9000);	// box 7 is never due
			Word(2, "X", 4, 9 * 24);
			Word(2, "Y", 6, 60 * 24);
			Word(2, "Z", 5, 20 * 24);	// box 5 waits 21 days

			List<string> messages = Answer(delegate { new VT2Reminder(); });

			Assert.Equal(2, messages.Count);
			Assert.Equal(new[] { "A", "B", "C" }, Categories(messages, "anna"));
			Assert.Equal(new[] { "X", "Y" }, Categories(messages, "bert"));
		}

		[Fact]
		public void UserNamedLikeTheSystemUserHearsOnlyOfOwnCategories()
		{
			Sql("INSERT INTO TBL_USER (USR_NAME) VALUES (?), (?)", "anna", Environment.UserName);
			Word(1, "A", 1, 0);
			Word(2, "R", 1, 0);
			Word(2, "S", 1, 0);

			List<string> messages = Answer(delegate { new VT2Reminder(); });

			Assert.Single(messages);
			Assert.Equal(new[] { "R", "S" }, Categories(messages, Environment.UserName));
		}

		[Fact]
		public void OneDueCategoryIsNamedAlone()
		{
			Sql("INSERT INTO TBL_USER (USR_NAME) VALUES (?)", "anna");
			Word(1, "A", 1, 0);
			Assert.Equal(new[] { " Hallo anna, du musst in folgenden Kategorien / Units üben: A." }, Answer(delegate { new VT2Reminder(); }));
		}

		[Fact]
		public void HourlyCheckRemindsOnlyWhenAnHourHasPassedAndStoresTheTime()
		{
			Sql("INSERT INTO TBL_USER (USR_NAME) VALUES (?)", "anna");
			Word(1, "A", 1, 0);
			Word(1, "B", 1, 0);
			string early = DateTime.Now.AddMinutes(-59).ToString();
			Sql("INSERT INTO TPL_PARAMETERS (PAR_KEY, PAR_VALUE) VALUES (?, ?)", key, early);

			VT2ReminderMain main = Hourly();
			Assert.Empty(Answer(delegate { Call(main, "IsTimeForCheck"); }));
			Assert.Equal(early, Sql("SELECT PAR_VALUE FROM TPL_PARAMETERS"));

			Sql("UPDATE TPL_PARAMETERS SET PAR_VALUE = ?", DateTime.Now.AddMinutes(-61).ToString());
			main = Hourly();
			Assert.Single(Answer(delegate { Call(main, "IsTimeForCheck"); }));
			Assert.InRange(DateTime.Now - Convert.ToDateTime(Sql("SELECT PAR_VALUE FROM TPL_PARAMETERS")), TimeSpan.Zero, TimeSpan.FromMinutes(1));
		}

		[Fact]
		public void SavingDailyWritesStartupShortcutAndTimeNeverRemovesIt()
		{
			// As btnSave_Click: the choice, then the time; the startup folder is the one this host names.
			VT2ReminderMain app = new VT2ReminderMain(enmType.Settings, appDir);
			string link = Environment.GetFolderPath(Environment.SpecialFolder.Startup) + "\\PrilaTro.lnk";
			Call(app, "SetDaily");
			Call(app, "SetLastActionValue");

			// a shell link: header size 0x4C and the shell link class id, then its strings in UTF-16
			byte[] data = File.ReadAllBytes(link);
			Assert.Equal(0x4C, BitConverter.ToInt32(data, 0));
			Assert.Equal(new Guid("00021401-0000-0000-C000-000000000046"), new Guid(data.Skip(4).Take(16).ToArray()));
			string shortcut = Encoding.Unicode.GetString(data);
			Assert.Contains("Vokabel Trainer 2 Erinnerungstool.", shortcut);
			Assert.Contains("PrilaTro.exe -d", shortcut);
			Assert.Contains("VT2R.ico", shortcut);
			Assert.InRange(DateTime.Now - Convert.ToDateTime(Sql("SELECT PAR_VALUE FROM TPL_PARAMETERS WHERE PAR_KEY = ?", key)), TimeSpan.Zero, TimeSpan.FromMinutes(1));

			Call(app, "SetNever");
			Assert.False(File.Exists(link));
		}

		[Fact]
		public void ClosingTheSettingsWindowKeepsTheReminderInTheTray()
		{
			// the tray icon's file is not beside the test host: its message box is answered
			Form frm = null;
			Answer(delegate { frm = (Form)Activator.CreateInstance(typeof(VT2Reminder).Assembly.GetType("PrilaTro.frmVT2Reminder"), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { enmType.Settings }, null); });
			frm.Close();
			Assert.False(frm.IsDisposed);
			Assert.False(frm.Visible);
			frm.Dispose();
		}
	}
}
