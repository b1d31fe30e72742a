using System;
using System.Diagnostics;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using CyriMex;
using GalriNia;
using LorsaLio;
using Xunit;

namespace VokabelTrainer.Tests
{
	public class LibraryTests
	{
		[Fact]
		public void MultilingualStringByIdInBothLanguages()
		{
			Multilingual.Multilingual ml = new Multilingual.Multilingual(Multilingual.enmLanguage.german);
			Assert.Equal("Abbrechen", ml.GetLanguageString("3"));
			ml.Language = Multilingual.enmLanguage.english;
			Assert.Equal("Cancel", ml.GetLanguageString("3"));
			// An unknown id gives an empty string, not an exception.
			Assert.Equal(string.Empty, ml.GetLanguageString("999"));
		}

		/// <summary>
		/// A local SMTP server on port 25 (the library's port): refuses the first `refusals` DATA commands with 451,
		/// then accepts; returns the received messages' text.
		/// </summary>
		private static StringBuilder SmtpServer(int refusals, out TcpListener listener, out Func<int> sessions)
		{
			TcpListener server = listener = new TcpListener(IPAddress.Loopback, 25);
			server.Start();
			StringBuilder received = new StringBuilder();
			int count = 0;
			sessions = () => count;
			new Thread(() =>
			{
				try
				{
				// Each accepted connection is one session. Stopping the listener makes
				// AcceptTcpClient throw SocketException, which ends the thread.
				while (true)
				{
					using (TcpClient c = server.AcceptTcpClient())
					{
						count++;
						StreamReader r = new StreamReader(c.GetStream());
						StreamWriter w = new StreamWriter(c.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
						w.WriteLine("220 test");
						string line;
						while ((line = r.ReadLine()) != null)
						{
							string cmd = line.ToUpper();
							if (cmd.StartsWith("EHLO")) w.WriteLine("250 test");
							else if (cmd.StartsWith("DATA") && refusals-- > 0) w.WriteLine("451 try again");
							else if (cmd.StartsWith("DATA"))
							{
								w.WriteLine("354 go");
								while ((line = r.ReadLine()) != ".") received.AppendLine(line);
								w.WriteLine("250 ok");
							}
							else if (cmd.StartsWith("QUIT")) { w.WriteLine("221 bye"); break; }
							else w.WriteLine("250 ok");
						}
					}
				}
				}
				catch (SocketException) { }
			}) { IsBackground = true }.Start();
			return received;
		}

		[Fact]
		public void CyriMexSendsAndRetriesTransientReplies()
		{
			string file = Path.Combine(TestRegistry.Root, "list.csv");
			File.WriteAllText(file, "Anhang");
			TcpListener listener; Func<int> sessions;
			StringBuilder received = SmtpServer(2, out listener, out sessions);
			SsmMail mail = new SsmMail();
			mail.SmtpServer = "127.0.0.1";
			mail.FromAddress = "from@example.org";
			mail.FromName = "From";
			mail.Subject = "Betreff";
			mail.Body = new SsmMailBody("Hallo Welt");
			mail.Receivers = new SsmMailAddress[] { new SsmMailAddress("To", "to@example.org", CyriMex.AddressType.to) };
			mail.AddAttachment(new SsmMailAttachment(file, AttachmentType.file));
			Assert.True(mail.sendMail());
			// Two refusals, then acceptance: each retry opens its own connection, three in all.
			Assert.Equal(3, sessions());
			Assert.Contains("Subject: Betreff", received.ToString());
			Assert.Contains("Hallo Welt", received.ToString());

			// a server that refuses every time: five attempts, then false
			listener.Stop();
			received = SmtpServer(100, out listener, out sessions);
			Assert.False(mail.sendMail());
			// Five attempts at most, then sendMail gives up.
			Assert.Equal(5, sessions());
			listener.Stop();
		}

		[Fact]
		public void GalriNiaZipsWithPasswordAndUnzipsInPlace()
		{
			string file = Path.Combine(TestRegistry.Root, "dbVT.dat");
			File.WriteAllText(file, "Vokabeln Vokabeln Vokabeln");
			RarLib rar = new RarLib();
			rar.Password = "geheim";
			rar.RarLevel = RarLib.enmRarLevel.gut;
			// The archive is written beside the file with ".rar" added.
			string zip = rar.ZipFile(file);
			Assert.Equal(file + ".rar", zip);
			Assert.NotEqual("Vokabeln Vokabeln Vokabeln", File.ReadAllText(zip));

			Assert.True(rar.UnZipFile(zip));
			Assert.Equal("Vokabeln Vokabeln Vokabeln", File.ReadAllText(zip));

			// a wrong password fails and keeps the archive, which the right one still unpacks
			zip = rar.ZipFile(file);
			RarLib wrong = new RarLib();
			wrong.Password = "falsch";
			Assert.False(wrong.UnZipFile(zip));
			// A failed unpack leaves no temporary file beside the archive.
			Assert.False(File.Exists(zip + ".tmp"));
			Assert.True(rar.UnZipFile(zip));
			Assert.Equal("Vokabeln Vokabeln Vokabeln", File.ReadAllText(zip));
		}

		[Fact]
		public void LorsaLioPrintsHeaderColumnRowsFooterOnSeveralPages()
		{
			NORRELIXDocument doc = new NORRELIXDocument("150");
			doc.HaederRow.Text = "Vokabeln";
			doc.HaederRow.Font = new Font("Arial", 12);
			doc.HaederRow.Pos = enmPos.center;
			doc.FooterRow.Text = "Vokabel Trainer";
			doc.FooterRow.Font = new Font("Arial", 8);
			for (int i = 0; i < doc.TextRows.Length; i++)
			{
				doc.TextRows[i] = new NORRELIXText();
				doc.TextRows[i].Text = "Frage " + i + "|Antwort " + i;
				doc.TextRows[i].ColumnSize = "5|5";
				doc.TextRows[i].ColumnPos = "|";
				doc.TextRows[i].Font = new Font("Arial", 10);
			}
			NORRELIXMultiPagePrint print = new NORRELIXMultiPagePrint();
			Exception error = null;
			print.OnTraceHandler += a => error = a.Ex;
			print.Doc = doc;
			// ShowPrint opens a preview dialog; it stays open until closed through OpenForms.
			print.ShowPrint();
			PreviewPrintController preview = new PreviewPrintController();
			doc.PrintController = preview;
			doc.Print();
			Assert.Null(error);
			Assert.Equal(3, preview.GetPreviewPageInfo().Length);
			// the counters start again for the next preview
			preview = new PreviewPrintController();
			doc.PrintController = preview;
			doc.Print();
			Assert.Equal(3, preview.GetPreviewPageInfo().Length);
			// a preview the user closed is shown again
			System.Windows.Forms.Application.OpenForms.OfType<System.Windows.Forms.PrintPreviewDialog>().Single().Close();
			print.ShowPrint();
			Assert.Null(error);
			System.Windows.Forms.Application.OpenForms.OfType<System.Windows.Forms.PrintPreviewDialog>().Single().Close();
		}

		[Fact]
		public void LorsaLioWrapsWideRowsAndColumnsInAnyCultureAndPrintsThemAgainTheSame()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// The culture is set for the test and restored in finally even when an assert fails.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			try
			{
				string wide = "Zeile" + string.Concat(Enumerable.Repeat(" Wort", 40));
				NORRELIXDocument doc = new NORRELIXDocument("5");
				doc.HaederRow.Text = wide;
				doc.FooterRow.Text = wide;
				// The last two rows get two columns split at "|"; the first three are single rows
				// of different font sizes.
				string[] texts = { wide, "Groß", "klein", "|Antwort", "kurz|ab " + new string('x', 55) };
				float[] sizes = { 10, 28, 8, 10, 10 };
				for (int i = 0; i < texts.Length; i++)
				{
					doc.TextRows[i] = new NORRELIXText();
					doc.TextRows[i].Text = texts[i];
					doc.TextRows[i].Font = new Font("Arial", sizes[i]);
					if (i > 2)
					{
						doc.TextRows[i].ColumnSize = "5|5";
						doc.TextRows[i].ColumnPos = "|";
					}
				}
				NORRELIXMultiPagePrint print = new NORRELIXMultiPagePrint();
				Exception error = null;
				print.OnTraceHandler += a => error = a.Ex;
				print.Doc = doc;
				print.ShowPrint();
				for (int pass = 0; pass < 2; pass++)
				{
					PreviewPrintController preview = new PreviewPrintController();
					doc.PrintController = preview;
					doc.Print();
					Assert.Null(error);
					Bitmap page = (Bitmap)preview.GetPreviewPageInfo().Single().Image;
					// left half: three lines of the wide row, the large and the small row apart, "kurz";
					// right half: the wide row's two full lines, then from the middle "Antwort", "ab" and
					// the long word on two lines
					Assert.Equal(new[] { 6, 6 }, new[] { InkLines(page, 100, 413), InkLines(page, 414, 727) });
					// Wrapping must not change the rows' texts, or the second pass would print
					// something else.
					Assert.Equal(new[] { wide, wide, wide }, new[] { doc.HaederRow.Text, doc.TextRows[0].Text, doc.FooterRow.Text });
				}
				System.Windows.Forms.Application.OpenForms.OfType<System.Windows.Forms.PrintPreviewDialog>().Single().Close();
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		/// <summary>The lines of ink between two x positions of an A4 preview page, within its margins.</summary>
		private static int InkLines(Bitmap page, int left, int right)
		{
			int lines = 0;
			bool ink = false;
			for (int y = 100; y < 1069; y++)
			{
				bool row = false;
				for (int x = left; x < right && !row; x++)
					row = page.GetPixel(x, y).GetBrightness() < 0.5;
				if (row && !ink)
					lines++;
				ink = row;
			}
			return lines;
		}

		[Fact]
		public void BralanexWritesTheCustomerNumberMadeFromTheSerialUnderTheMainProgramsKey()
		{
			string bin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "bin");
			// The match starts after the umlaut, so it does not depend on how that character comes
			// through.
			Assert.Contains("ltiger Aufruf!", Run(bin, "", ""));

			Assert.Contains("Ihre eMail", Run(bin, "1234567890", "J\nkunde@example.org\n"));
			// check digit, serial × factor (3 to 8), factor
			string no = CostumerNo();
			int factor = no[no.Length - 1] - '0';
			Assert.InRange(factor, 3, 8);
			// For factor 3: 1234567890 × 3 = 3703703670, then "3" makes "37037036703".
			Assert.Equal((1234567890L * factor).ToString() + factor, no.Substring(1));
			// The check digit weights digits 1 to 8 by 3, 1, 3, 1… For "37037036…" that is
			// 9+7+0+3+21+0+9+6 = 55, so the check digit is (10 − 5) % 10 = 5.
			int sum = Enumerable.Range(0, 8).Sum(i => (no[i + 1] - '0') * (i % 2 == 0 ? 3 : 1));
			Assert.Equal((10 - sum % 10) % 10, no[0] - '0');

			// Answering N ends the tool and leaves the stored number as it was.
			Assert.Contains("Tool wird beendet!", Run(bin, "987654321", "N\n"));
			Assert.Equal(no, CostumerNo());
		}

		/// <summary>The tool's registry, a folder of its own: this process keeps the keys it has read in memory.</summary>
		private static readonly string registry = Path.Combine(TestRegistry.Root, "tool-registry");

		/// <summary>The value under the main program's key (DALSAVAN.RegCheck.RCMain), as Mono stores it.</summary>
		private static string CostumerNo()
		{
			string file = Path.Combine(registry, "LocalMachine", "software", "drabedex", "vokabeltrainer2", "values.xml");
			return XElement.Load(file).Elements("value").Single(v => (string)v.Attribute("name") == "CostumerNo").Value;
		}

		private static string Run(string bin, string args, string input)
		{
			ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "BRALANEX.exe") + "\" " + args);
			psi.UseShellExecute = false;
			psi.RedirectStandardInput = true;
			psi.RedirectStandardOutput = true;
			psi.RedirectStandardError = true;
			psi.StandardOutputEncoding = Encoding.UTF8;
			// Mono keeps its registry in files under this folder, so the tool does not write to
			// the machine's registry.
			psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
			Process p = Process.Start(psi);
			p.StandardInput.Write(input);
			// Closing input lets the tool's reads end after the given answers instead of waiting.
			p.StandardInput.Close();
			string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
			p.WaitForExit();
			return output;
		}
	}
}
