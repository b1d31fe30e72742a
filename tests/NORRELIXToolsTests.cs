using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using NORRELIXTools;
using NORRELIXTools.ShellLink;
using Xunit;

namespace VokabelTrainer.Tests
{
	public class NORRELIXToolsTests
	{
		[Fact]
		public void ShellShortcutSaveWritesLnkAndRemoveDeletesIt()
		{
			string lnk = Path.Combine(Path.GetTempPath(), "tools-test-" + Guid.NewGuid() + ".lnk");
			ShellShortcut shell = new ShellShortcut(lnk);
			shell.Description = "Vokabel Trainer 2 Erinnerungstool.";
			shell.WorkingDirectory = @"C:\VT2";
			shell.Path = @"C:\VT2\PrilaTro.exe";
			shell.Arguments = @"C:\VT2\PrilaTro.exe -d";
			shell.IconPath = @"C:\VT2\VT2R.ico";
			shell.IconIndex = 0;
			shell.Save();

			byte[] data = File.ReadAllBytes(lnk);
			Assert.Equal(0x4C, BitConverter.ToInt32(data, 0));
			Assert.Equal(new Guid("00021401-0000-0000-C000-000000000046"), new Guid(data.Skip(4).Take(16).ToArray()));
			Assert.Equal(0xFC, BitConverter.ToInt32(data, 20));
			// StringData: Länge (2 Bytes) und UTF-16-Text, in der Reihenfolge des Formats
			int pos = 76;
			foreach (string s in new string[] { shell.Description, shell.Path, shell.WorkingDirectory, shell.Arguments, shell.IconPath })
			{
				int count = BitConverter.ToUInt16(data, pos);
				Assert.Equal(s, Encoding.Unicode.GetString(data, pos + 2, count * 2));
				pos += 2 + count * 2;
			}
			Assert.Equal(0, BitConverter.ToInt32(data, pos));
			Assert.Equal(data.Length, pos + 4);

			shell.Remove();
			Assert.False(File.Exists(lnk));
			shell.Remove();
		}

		[Fact]
		public void ArrayRemoveDropsTheIndex()
		{
			NORRELIXTools.Array array = new NORRELIXTools.Array();
			string[] buffer = new string[] { "a", "", "c", "d" };
			Assert.Equal(new string[] { "a", "c", "d" }, array.Remove(buffer, 1));
			Assert.Equal(new string[] { "", "c", "d" }, array.Remove(buffer, 0));
			Assert.Equal(new string[] { "a", "", "c" }, array.Remove(buffer, 3));
		}

		[Fact]
		public void ExceptionHandlerLogWriteAppendsMessageAndStackTrace()
		{
			string log = Path.Combine(Path.GetTempPath(), "tools-test-" + Guid.NewGuid(), "Log.log");
			ExceptionHandler handler = new ExceptionHandler(log);
			foreach (string message in new string[] { "erster Fehler", "zweiter Fehler" })
			{
				try
				{
					throw new InvalidOperationException(message);
				}
				catch (Exception ex)
				{
					handler.Ex = ex;
					handler.LogWrite();
				}
			}
			string text = File.ReadAllText(log);
			Assert.Contains(DateTime.Now.ToShortDateString(), text);
			Assert.True(text.IndexOf("erster Fehler") < text.IndexOf("zweiter Fehler"));
			Assert.Contains("ExceptionHandlerLogWriteAppendsMessageAndStackTrace", text);
			Directory.Delete(Path.GetDirectoryName(log), true);
		}

		[Fact]
		public void UpdateVersionChecksAndDownloadsFromServer()
		{
			UpdateVersion up = new UpdateVersion();
			Assert.False(up.CheckUpdateVersion("http://127.0.0.1:1/Download/vt2.ver", "1.0.0.0"));

			int port = new Random().Next(20000, 40000);
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Thread server = new Thread(delegate()
			{
				while (true)
				{
					HttpListenerContext ctx;
					try { ctx = listener.GetContext(); }
					catch (Exception) { return; }
					byte[] body = Encoding.ASCII.GetBytes(ctx.Request.Url.AbsolutePath.EndsWith(".ver") ? "2.1.0.0\r\n" : "SETUP");
					ctx.Response.OutputStream.Write(body, 0, body.Length);
					ctx.Response.Close();
				}
			});
			server.IsBackground = true;
			server.Start();
			try
			{
				string url = "http://127.0.0.1:" + port + "/Download/";
				Assert.True(up.CheckUpdateVersion(url + "vt2.ver", "2.0.9.0"));
				Assert.False(up.CheckUpdateVersion(url + "vt2.ver", "2.1.0.0"));
				Assert.False(up.CheckUpdateVersion(url + "vt2.ver", "2.10.0.0"));
				string path = up.DownLoadNewVersion(url + "VT2_Setup.exe", new System.Collections.Hashtable());
				Assert.Equal(Path.Combine(Path.GetTempPath(), "VT2_Setup.exe"), path);
				Assert.Equal("SETUP", File.ReadAllText(path));
				File.Delete(path);
			}
			finally
			{
				listener.Stop();
			}
		}

		[Fact]
		public void VersionNoFormatsProductVersion()
		{
			VersionNo versionNo = new VersionNo();
			Assert.Equal("2.0.1", versionNo.Version("2.0.1.17"));
			Assert.Equal("2.0", versionNo.VersionNoBuild("2.0.1.17"));
		}
	}
}
