using System;
using System.Collections;
using System.IO;
using System.Net;

namespace NORRELIXTools
{
	/// <summary>
	/// Prüft über die Versionsdatei im Netz, ob es eine neuere Version gibt, und lädt das Setup.
	/// </summary>
	public class UpdateVersion
	{
		/// <summary>
		/// Lädt die Versionsdatei (eine Versionsnummer, z.B. "2.0.1.0") und vergleicht sie mit version;
		/// true wenn die Datei eine neuere Version nennt, false sonst oder wenn sie nicht zu haben ist.
		/// </summary>
		public bool CheckUpdateVersion(string url, string version)
		{
			try
			{
				using (WebClient client = new WebClient())
				{
					string newVersion = client.DownloadString(url).Trim();
					return new Version(newVersion) > new Version(version);
				}
			}
			catch (Exception)
			{
				return false;
			}
		}
		/// <summary>
		/// Lädt das Setup in den Temp-Ordner und liefert dessen Pfad.
		/// </summary>
		public string DownLoadNewVersion(string url, Hashtable multiLanguageTexts)
		{
			string path = Path.Combine(Path.GetTempPath(), Path.GetFileName(new Uri(url).LocalPath));
			using (WebClient client = new WebClient())
			{
				client.DownloadFile(url, path);
			}
			return path;
		}
	}
}
