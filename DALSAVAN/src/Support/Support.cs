using System;
using System.IO;
using System.Text;
using Microsoft.Win32;
using DALSAVAN.RegCheck;
namespace DALSAVAN.Support
{
	/// <summary>
	/// Summary description for Support.
	/// </summary>
	public class Support
	{
		#region Registrykonstanten
		const string HKEY_SOFTWARE = @"Software\DrabeDex\VokabelTrainer2";
		const string HKEY_SETUP = @"SYSTEM\Setup";
		#endregion

		private string seperator ="------------------------------------------------------------------------------------------------------";
		public Support()
		{
		}
		public FileInfo GetSupportFile(string AppPath)
		{
			// Every section writer opens this file in append mode, so an existing Support.txt is
			// kept and each report is added to its end.
			FileInfo supportFile = new FileInfo(AppPath + @"\Support.txt");
			// Sections land in call order (user data, loaded assemblies, registry) because each
			// writer is closed before the next one opens the same file.
			this.GetUserInfos(ref supportFile);
			this.GetDllInfos(ref supportFile);
			this.GetRegInfos(ref supportFile);
			return supportFile;
		}
		private void GetRegInfos(ref FileInfo info)
		{
			// Encoding.Default decides how non-ASCII user names and paths are stored.
			StreamWriter sw = new StreamWriter(info.FullName,true,Encoding.Default);
			
			sw.WriteLine(this.seperator);
			sw.WriteLine("\tRegDate\t");
			sw.WriteLine(seperator+sw.NewLine);
			// Opened read-only; a missing key skips the whole block, and each missing value skips
			// only its own line.
			RegistryKey softwareKey = Registry.LocalMachine.OpenSubKey(HKEY_SOFTWARE,false);
			if (softwareKey != null)
			{
				object objCustomerNo = softwareKey.GetValue("CostumerNo");
				if (objCustomerNo != null)
				{
					sw.WriteLine("KundenNr.: " + objCustomerNo.ToString());
					
				}
				// Written whenever the software key exists, even if it has no customer value.
				RCMain clstemp = new RCMain();
				sw.WriteLine("2 KundenNr.: " + clstemp.GetCostumer2());
				object objLoadInVT2 = softwareKey.GetValue("LoadInVT2");
				if (objLoadInVT2 != null)
				{
					
					sw.WriteLine("LoadInVT2: " + objLoadInVT2.ToString());
				}
				object objInstallPath = softwareKey.GetValue("InstallPath");
				if (objInstallPath != null)
				{
					sw.WriteLine("InstallPath: " + objInstallPath.ToString());
				}
				object objVersion = softwareKey.GetValue("Version");
				if (objVersion != null)
				{
					sw.WriteLine("Version: " + objVersion.ToString());
				}
				object objVersionDate = softwareKey.GetValue("VersionDate");
				if (objVersionDate != null)
				{
					sw.WriteLine("VersionDate: " + objVersionDate.ToString());
				}

				object objSerialNo = softwareKey.GetValue("SerialNo");
				if (objSerialNo != null)
				{
					sw.WriteLine("SerialNo: " + objSerialNo.ToString());
				}
				softwareKey.Close();
			}
			// The variable is reused for a second key; the first one was already closed.
			softwareKey = Registry.LocalMachine.OpenSubKey(HKEY_SETUP,false);
			if (softwareKey != null)
			{
				object objomeliv = softwareKey.GetValue("omeliv");
				if (objomeliv != null)
				{
					sw.WriteLine("omeliv: " + objomeliv.ToString());
					
				}
				softwareKey.Close();
			}
			sw.WriteLine(sw.NewLine);
			sw.Close();
		}

		private void GetUserInfos(ref FileInfo info)
		{
			StreamWriter sw = new StreamWriter(info.FullName,true,Encoding.Default);
			// Leading blank lines separate this report from earlier content appended to the file.
			sw.WriteLine(sw.NewLine+sw.NewLine);
			sw.WriteLine(this.seperator);
			sw.WriteLine("\tUserdata\t");
			sw.WriteLine(seperator+sw.NewLine);
			sw.WriteLine("User:\t\t\t\t\t" + Environment.UserName.ToString());
			sw.WriteLine("Framework:\t\t\t\t" + Environment.Version.ToString());
			sw.WriteLine("WorkingSet:\t\t\t\t" + Environment.WorkingSet.ToString());
			sw.WriteLine("DomainName:\t\t\t\t" + Environment.UserDomainName.ToString());
			sw.WriteLine("SystemDirectory:\t\t" + Environment.SystemDirectory.ToString());
			sw.WriteLine("OSVersion:\t\t\t\t" + Environment.OSVersion.ToString());
			sw.WriteLine("MachineName:\t\t\t" + Environment.MachineName.ToString());
			sw.WriteLine("CurrentDirectory:\t\t" + Environment.CurrentDirectory.ToString());
			sw.WriteLine("System:\t\t\t\t\t" + Environment.GetFolderPath(Environment.SpecialFolder.System));
			sw.WriteLine("ProgamFiles:\t\t\t" + Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
			sw.WriteLine("LocalApplicationDomain:\t" + Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
			sw.WriteLine("ApllicationData:\t\t" + Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
			sw.WriteLine(sw.NewLine);
			sw.Close();
		}
		private void GetDllInfos(ref FileInfo info)
		{
			StreamWriter sw = new StreamWriter(info.FullName,true,Encoding.Default);
			sw.WriteLine(seperator);
			sw.WriteLine("\tLoaded Dll´s\t");
			sw.WriteLine(seperator+sw.NewLine);
			// Only assemblies already loaded in this AppDomain when the report is made are listed.
			foreach (System.Reflection.Assembly mem in AppDomain.CurrentDomain.GetAssemblies())
			{
				System.Reflection.AssemblyName info2 = mem.GetName();
				sw.WriteLine(info2.FullName.ToString());
				sw.WriteLine(this.seperator);
			}

			sw.WriteLine(sw.NewLine);
			sw.Close();

		}
	}
}
