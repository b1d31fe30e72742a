using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using NORRELIXTools;
using Xunit;

namespace VokabelTrainer.Tests
{
	public class NORRELIXToolsTests
	{
		[Fact]
		public void UpdateVersionChecksAndDownloadsFromServer()
		{
			UpdateVersion up = new UpdateVersion();
			// Port 1 has no listener, so an unreachable server must yield false rather than throw.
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
					// Stopping the listener in the finally block makes GetContext throw, which
					// ends this loop.
					try { ctx = listener.GetContext(); }
					catch (Exception) { return; }
					// The trailing CRLF checks that the version text is trimmed before comparing.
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
				// Versions compare per numeric part: 2.10 outranks 2.1.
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
	}
}
