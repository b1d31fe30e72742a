using System;

namespace NORRELIXTools
{
	/// <summary>
	/// Versionsnummern aus der Produktversion ("Major.Minor.Build.Revision").
	/// </summary>
	public class VersionNo
	{
		/// <summary>
		/// Version mit Build, z.B. "2.0.1".
		/// </summary>
		public string Version(string productVersion)
		{
			System.Version v = new System.Version(productVersion);
			return v.ToString(3);
		}
		/// <summary>
		/// Version ohne Build für die Titelzeile, z.B. "2.0".
		/// </summary>
		public string VersionNoBuild(string productVersion)
		{
			System.Version v = new System.Version(productVersion);
			return v.ToString(2);
		}
	}
}
