using System;
using System.IO;
using System.Text;

namespace NORRELIXTools.ShellLink
{
	/// <summary>
	/// Windows-Verknüpfung (.lnk, Format MS-SHLLINK): Kopf mit LinkCLSID, danach die StringData
	/// (Beschreibung, Ziel als RelativePath, Arbeitsverzeichnis, Argumente, Symbol) in Unicode.
	/// </summary>
	public class ShellShortcut
	{
		#region Vars
		private static readonly Guid LinkCLSID = new Guid("00021401-0000-0000-C000-000000000046");
		private const int HasName = 0x04, HasRelativePath = 0x08, HasWorkingDir = 0x10, HasArguments = 0x20, HasIconLocation = 0x40, IsUnicode = 0x80;
		private const int SW_SHOWNORMAL = 1;
		private string linkPath;
		#endregion

		#region Properties
		private string description = string.Empty;
		public string Description
		{
			get{ return this.description;}
			set{ this.description = value;}
		}
		private string workingDirectory = string.Empty;
		public string WorkingDirectory
		{
			get{ return this.workingDirectory;}
			set{ this.workingDirectory = value;}
		}
		private string path = string.Empty;
		public string Path
		{
			get{ return this.path;}
			set{ this.path = value;}
		}
		private string arguments = string.Empty;
		public string Arguments
		{
			get{ return this.arguments;}
			set{ this.arguments = value;}
		}
		private string iconPath = string.Empty;
		public string IconPath
		{
			get{ return this.iconPath;}
			set{ this.iconPath = value;}
		}
		private int iconIndex = 0;
		public int IconIndex
		{
			get{ return this.iconIndex;}
			set{ this.iconIndex = value;}
		}
		#endregion

		public ShellShortcut(string linkPath)
		{
			this.linkPath = linkPath;
		}

		#region Methods
		/// <summary>
		/// Schreibt die Verknüpfungsdatei.
		/// </summary>
		public void Save()
		{
			// FileMode.Create overwrites an existing link. The header opens with its size, 0x4C =
			// 76 bytes: 4+16+4+4+3×8+4+4+4+2+2+4+4.
			using (BinaryWriter bw = new BinaryWriter(new FileStream(this.linkPath, FileMode.Create, FileAccess.Write)))
			{
				// ShellLinkHeader (76 Bytes)
				bw.Write(0x4C);
				bw.Write(LinkCLSID.ToByteArray());
				// The flags are 0xFC. There is no IDList or LinkInfo flag, so the target is known
				// only by its RelativePath string. The strings below must follow the flag order:
				// name, relative path, working directory, arguments, icon location.
				bw.Write(HasName | HasRelativePath | HasWorkingDir | HasArguments | HasIconLocation | IsUnicode);
				bw.Write(0);			// FileAttributes
				bw.Write(0L);			// CreationTime
				bw.Write(0L);			// AccessTime
				bw.Write(0L);			// WriteTime
				bw.Write(0);			// FileSize
				// IconIndex comes first, then ShowCommand.
				bw.Write(this.iconIndex);
				bw.Write(SW_SHOWNORMAL);
				bw.Write((short)0);		// HotKey
				bw.Write((short)0);		// Reserved1
				bw.Write(0);			// Reserved2
				bw.Write(0);			// Reserved3
				// StringData
				WriteString(bw, this.description);
				WriteString(bw, this.path);
				WriteString(bw, this.workingDirectory);
				WriteString(bw, this.arguments);
				WriteString(bw, this.iconPath);
				// TerminalBlock
				bw.Write(0);
			}
		}
		/// <summary>
		/// Löscht die Verknüpfungsdatei.
		/// </summary>
		public void Remove()
		{
			if (File.Exists(this.linkPath))
				File.Delete(this.linkPath);
		}
		private static void WriteString(BinaryWriter bw, string text)
		{
			// The length counts UTF-16 characters and no terminator is written. Empty strings are
			// still written, since every flag is set.
			bw.Write((ushort)text.Length);
			bw.Write(Encoding.Unicode.GetBytes(text));
		}
		#endregion
	}
}
