using System;

namespace NORRELIXTools
{
	/// <summary>
	/// Name des laufenden Betriebssystems, z.B. "Windows 98".
	/// </summary>
	public class OperatingSystem
	{
		public string Info()
		{
			System.OperatingSystem os = Environment.OSVersion;
			Version v = os.Version;
			switch (os.Platform)
			{
				case PlatformID.Win32Windows:
					// On Win32Windows, minor 0 is 95, 10 is 98, and every other minor is reported
					// as Me.
					if (v.Minor == 0) return "Windows 95";
					if (v.Minor == 10) return "Windows 98";
					return "Windows Me";
				case PlatformID.Win32NT:
					if (v.Major <= 4) return "Windows NT";
					if (v.Major == 5) return v.Minor == 0 ? "Windows 2000" : "Windows XP";
					if (v.Major == 6 && v.Minor == 0) return "Windows Vista";
					if (v.Major == 6 && v.Minor == 1) return "Windows 7";
					// NT 6.2 and later, like other platforms, fall through to VersionString.
					break;
			}
			return os.VersionString;
		}
	}
}
