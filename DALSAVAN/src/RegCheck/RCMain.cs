using Microsoft.Win32;

using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using DALSAVAN.EventsArgs;

namespace DALSAVAN.RegCheck
{
	public class RCMain
	{
		#region Konstanten
		private const string HKEY_SOFTWARE = @"Software\DrabeDex\VokabelTrainer2";
		private const string HKEY_SETUP = @"SYSTEM\Setup";
		#endregion

		//events
		public delegate void DaysCountEventHandler(int days);
		
		public event DaysCountEventHandler OnDaysCount;

		public delegate void InstallPathEventHandler(string path);
		
		public event InstallPathEventHandler OnInstallPath;

		public delegate void TraceHandler(DALSAVAN.EventsArgs.EAException args);

		public event TraceHandler OnTraceHandler;

		#region Variablen
		private string installPath = string.Empty;
		private int lastRndNo = 0;

		//Variablen
		private string rootPath = "C:\\";
		System.Text.StringBuilder volumeName = new System.Text.StringBuilder(255);
		int volumeSerialNumber = 0;
		int maxComponentLength = 0;
		int fileSystemFlags = 0;
		System.Text.StringBuilder fileSystemName  = new System.Text.StringBuilder(255);

		//RegVariabeln
		private string regCustomerNo = string.Empty;
		private string regLoadInVT2 = string.Empty;

		private string regomeliv = string.Empty;

		private string regVersion = string.Empty;
		private string regVersionDate = string.Empty;
		private string regSerialNo = string.Empty;

		//Eventargs
		EAException args = new EAException();
		#endregion

		#region DLL-Imports
		[DllImport("kernel32.dll", CharSet=CharSet.Auto,SetLastError=true)]
		internal static extern bool GetVolumeInformation(string rootPath, System.Text.StringBuilder volumeName, 
			int volumeNameSize, ref int volumeSerialNumber, ref int maxComponentLength , 
			ref int fileSystemFlags, System.Text.StringBuilder fileSystemName, int fileSystemNameSize);		
		#endregion


		public RCMain(string RootPath)
		{
			rootPath = RootPath;
			getVolumeInformation();
		}

		public RCMain()
		{
		}
		/// <summary>
		/// Refreshes the volume data first, then returns the derived number in decimal.
		/// </summary>
		public string GetCostumer2()
		{
			getVolumeInformation();
			return this.CalcSerienNumber().ToString();
		}
		internal enmProgstatus VersionTyp()
		{
			enmProgstatus statVersion = enmProgstatus.unknow;
			try
			{
				// No CostumerNo means a first start: the defaults are written and a full 30-day
				// trial is reported.
				if (RegCheckForCostumerNo())
				{
					this.RegReadValues();
					// Without a SerialNo the trial dates decide. With one, it must match this
					// volume.
					if (regSerialNo == string.Empty)
					{
						//shareware
						if (! CheckTheDates())
						{
							statVersion	= enmProgstatus.unknow;
						}
						else
						{
							statVersion = enmProgstatus.shareware;
						}
					}
					else
					{
						if (! this.CheckSerialNo())
						{
							statVersion	= enmProgstatus.unknow;
							
						}						
						else
						{
							//Vollversion
							statVersion	= enmProgstatus.fullversion;
						}
					}
				}
				else
				{
					RegSetValues();
					statVersion = enmProgstatus.shareware;
					if (this.OnDaysCount != null)
					{
						this.OnDaysCount(30);
					}
				}				
			}
			catch (Exception ex)
			{
				// One args object is reused for every trace event, so Ex is overwritten by the
				// next failure.
				args.Ex = ex;
				if (this.OnTraceHandler != null)
				{
					this.OnTraceHandler(args);
				}
			}
			return statVersion;
		}
		private bool CheckTheDates()
		{
				bool boolRtn = false;
			
				//Falls noch der datenkringel aus version 1.5 gesetzt ist!
				int index =0;
				// A LoadInVT2 equal to omeliv is treated as the old marker and rebuilt from
				// InstallDate. A first start writes the two with different factors, so they differ
				// there.
				while (this.regomeliv == this.regLoadInVT2 | index++ > 10)
				{
				
					this.SetLoadInVT2New();
				}
				if (this.CheckEAN(this.regomeliv) && this.CheckEAN(this.regLoadInVT2))
				{
					TimeSpan timOmueliv = DateTime.Now.Subtract(Convert.ToDateTime(DateEncode(this.regomeliv)));
					TimeSpan timLoadInVT2 = DateTime.Now.Subtract(Convert.ToDateTime(DateEncode(this.regLoadInVT2)));
			
					// Both dates must lie within the last 30 days. A date in the future gives a
					// negative age and fails.
					if ((timOmueliv.Days <= 30 && timOmueliv.Days >= 0) && (timLoadInVT2.Days <= 30 && timLoadInVT2.Days >= 0))
					{
						boolRtn = true;
					}
					if (this.OnDaysCount != null)
					{
						// Raised whenever both values are valid, even when the check fails, so the
						// count can be zero or negative.
						this.OnDaysCount(30 - timOmueliv.Days);
					}
				}
				
			return boolRtn;
		}

		
		
		private void SetLoadInVT2New()
		{
			//hole das Installationsdatum
			RegistryKey rkSoftware = Registry.LocalMachine.OpenSubKey(HKEY_SOFTWARE,false);
			// Fallback when the key or InstallDate is missing.
			DateTime dtInstallDatum = new DateTime(1,1,1);
			if (rkSoftware != null)
			{
				object objInstallDatum = rkSoftware.GetValue("InstallDate");
				if (objInstallDatum != null)
				{
					dtInstallDatum = System.Convert.ToDateTime(objInstallDatum.ToString());
				}
			}
			
			rkSoftware = Registry.LocalMachine.OpenSubKey(HKEY_SOFTWARE,true);
			if (rkSoftware != null)
			{
				
				rkSoftware.SetValue("LoadInVT2",DateDecode(dtInstallDatum));
				
			}
			// Read back so the field holds exactly what was stored.
			rkSoftware = Registry.LocalMachine.OpenSubKey(HKEY_SOFTWARE,false);
			if (rkSoftware != null)
			{
				object objLoadInVT2 = rkSoftware.GetValue("LoadInVT2");
				if (objLoadInVT2 != null)
				{
					regLoadInVT2 = (string) objLoadInVT2.ToString();
				}
			}
		}

		private void getVolumeInformation()
		{
			// Only the drive root, the first three characters such as "C:\", is queried. The
			// result is ignored, so on failure the serial keeps its previous value.
			bool result = GetVolumeInformation(rootPath.Substring(0, 3), volumeName,
				volumeName.Capacity, ref volumeSerialNumber,
				ref maxComponentLength, ref fileSystemFlags,
				fileSystemName, fileSystemName.Capacity);
		}
		private long CalcSerienNumber()
		{
			// The decimal text of the volume serial, with its sign dropped, is read as
			// hexadecimal. Both 1234 and -1234 give 0x1234 = 4660. Every decimal digit is a valid
			// hex digit, so the format never fails to parse.
			return System.Convert.ToInt64(this.volumeSerialNumber.ToString().TrimStart('-'),16);
		}
		private bool RegCheckForCostumerNo()
		{
			bool registered = false;
			RegistryKey softwareKey = Registry.LocalMachine.OpenSubKey(HKEY_SOFTWARE,false);
			if (softwareKey != null)
			{
				object objCustomerNo = softwareKey.GetValue("CostumerNo");
				if (objCustomerNo != null)
				{
					this.regCustomerNo = (string) objCustomerNo.ToString();
					registered = true;
				}
			}
			return registered;
		}
		/// <summary>
		/// Returns an empty string when the key or the value is missing.
		/// </summary>
		public string RegReadCostumerNo()
		{
			string regCostumerNo = string.Empty;
			RegistryKey softwareKey = Registry.LocalMachine.OpenSubKey(HKEY_SOFTWARE,false);
			if (softwareKey != null)
			{
				object objCustomerNo = softwareKey.GetValue("CostumerNo");
				if (objCustomerNo != null)
				{
					this.regCustomerNo = (string) objCustomerNo.ToString();
					regCostumerNo = this.regCustomerNo;
				}
			}
			return regCostumerNo;
		}

		public bool RegSetValues(string VersinoOfGUI, string InstallPath)
		{
			try
			{
				// Writes only while no Version is known, so a version read from the registry or
				// stored earlier by this instance is not overwritten.
				if (regVersion == string.Empty)
				{
					RegistryKey softwareKey = Registry.LocalMachine.OpenSubKey(HKEY_SOFTWARE,true);
					softwareKey.SetValue("Version",VersinoOfGUI);
					regVersion = VersinoOfGUI;
					softwareKey.SetValue("Logfile",InstallPath + @"\Log\Trace.log");
				}
			}
			catch (System.Security.SecurityException)
			{
			// fange keine Fehler ab weil wird  bei Prozessstart sowieso geprüft!
			}
			// Access denials are swallowed, and the result is true either way.
			return true;		
		}
		private bool RegSetValues()
		{
			bool blnSet = true;
			try
			{
				// CreateSubKey makes sure the key exists, and it is then reopened for writing.
				RegistryKey softwareKey = Registry.LocalMachine.CreateSubKey(HKEY_SOFTWARE);
				softwareKey = Registry.LocalMachine.OpenSubKey(HKEY_SOFTWARE,true);
				softwareKey.SetValue("CostumerNo",CreateCostumerNo());
				softwareKey.SetValue("LoadInVT2",DateDecode());
				softwareKey.SetValue("Version",string.Empty);
				softwareKey.SetValue("InstallDate",DateTime.Now);
				softwareKey.SetValue("Trace","0");
				// A relative path here; the public overload later stores it under the install
				// path.
				softwareKey.SetValue("Logfile", @"\Log\Trace.log");
				
				//HKEY_SETUP
				softwareKey = Registry.LocalMachine.CreateSubKey(HKEY_SETUP);
				softwareKey = Registry.LocalMachine.OpenSubKey(HKEY_SETUP,true);
				// omeliv is written only if absent, so an existing start date survives a rewrite
				// of the software key.
				if (! Checkomeliv())
				{
					softwareKey.SetValue("omeliv",DateDecode());
				}
			}
			catch (Exception ex)
			{
				args.Ex = ex;
				if (this.OnTraceHandler != null)
				{
					this.OnTraceHandler(args);
				}
				blnSet = false;
			}
			return blnSet;
		}
		#region CreateCostumerNo
		internal string CreateCostumerNo()
		{
			Random r = new Random((int)DateTime.Now.Ticks);
			// The upper bound of Next is exclusive, so the factor is 3 to 8 and fits in the single
			// trailing digit.
			int zufall = r.Next(3,9);
			long iVal = CalcSerienNumber()*zufall;
			// Layout: check digit, the volume-derived number times the factor, then the factor
			// digit.
			return CreateEAN(iVal.ToString() + zufall.ToString());
		}
		#endregion
		#region CheckSerial
		//Überprüft Seriennr. = ZufallszahlIncl.ZufallszahlExcl
		//						 2.Stelle	Rest
		private bool CheckSerialNo()
		{
			bool boolIsReg = false;
			long LocRegNoDec =System.Convert.ToInt64(this.regSerialNo.Substring(2,this.regSerialNo.Length -2));
			int LocRegNoEnc =System.Convert.ToInt32(this.regSerialNo.Substring(0,2));
			// The first two digits are the divisor. From the third character on comes an EAN, and
			// its payload after the check digit, divided by the divisor, must equal the number
			// derived from this volume.
			if (CheckEAN(this.regSerialNo.Substring(2,this.regSerialNo.Length -2)))
			{
				long iVal = Convert.ToInt64(this.regSerialNo.Substring(3,this.regSerialNo.Length - 3))/Convert.ToInt64(this.regSerialNo.Substring(0,2));				
				if (iVal == CalcSerienNumber())
				{
					return true;
				}
			}
			return boolIsReg;
		}
		/// <summary>
		/// Accepts a serial only if it is longer than nine characters and matches this volume. Only
		/// then is it written to SerialNo.
		/// </summary>
		public bool CheckSerialNo(string RegNo)
		{
			bool boolIsRight = false;
			//Zufallszahl Encoded
			//1.Stelle TestZahl
			// Zufällige Zahl größer 3
			
			if (RegNo.Length > 9)
			{
				if (CheckEAN(RegNo.Substring(2,RegNo.Length -2)))
				{
					long iVal = Convert.ToInt64(RegNo.Substring(3,RegNo.Length - 3))/Convert.ToInt32(RegNo.Substring(0,2));
					if (iVal.ToString() == CalcSerienNumber().ToString())
					{
						RegistryKey softwareKey = Registry.LocalMachine.CreateSubKey(HKEY_SOFTWARE);
						softwareKey = Registry.LocalMachine.OpenSubKey(HKEY_SOFTWARE,true);
						softwareKey.SetValue("SerialNo", RegNo);
						//Serial schreiben!
						boolIsRight = true;
					}
				}
			}
			return boolIsRight;
		}
		#endregion

		private bool RegReadValues()
		{
			bool blnRead = true;
			try 
			{
				RegistryKey softwareKey = Registry.LocalMachine.OpenSubKey(HKEY_SOFTWARE,false);
				if (softwareKey != null)
				{
					object objCustomerNo = softwareKey.GetValue("CostumerNo");
					if (objCustomerNo != null)
					{
						this.regCustomerNo = (string) objCustomerNo.ToString();
					}
					object objLoadInVT2 = softwareKey.GetValue("LoadInVT2");
					if (objLoadInVT2 != null)
					{
						this.regLoadInVT2 = (string) objLoadInVT2.ToString();
					}
					object objInstallPath = softwareKey.GetValue("InstallPath");
					// InstallPath is kept in no field; it only reaches subscribers of
					// OnInstallPath.
					if (objInstallPath != null && (this.OnInstallPath != null))
					{
						this.OnInstallPath(objInstallPath.ToString());
					}
					object objVersion = softwareKey.GetValue("Version");
					if (objVersion != null)
					{
						this.regVersion = objVersion.ToString();
					}
					object objVersionDate = softwareKey.GetValue("VersionDate");
					if (objVersionDate != null)
					{
						this.regVersionDate = objVersionDate.ToString();
					}

					object objSerialNo = softwareKey.GetValue("SerialNo");
					if (objSerialNo != null)
					{
						this.regSerialNo = objSerialNo.ToString();
					}

				}
				softwareKey = Registry.LocalMachine.OpenSubKey(HKEY_SETUP,false);
				if (softwareKey != null)
				{
					object objomeliv = softwareKey.GetValue("omeliv");
					if (objomeliv != null)
					{
						this.regomeliv = (string) objomeliv.ToString();
					}
				}
			}
			catch (Exception ex)
			{
				args.Ex = ex;
				if (this.OnTraceHandler != null)
				{
					this.OnTraceHandler(args);
				}
				blnRead = false;
			}
			return blnRead;
		}
		private bool Checkomeliv()
		{
			bool boolIsomeliv = false;
			RegistryKey softwareKey = Registry.LocalMachine.OpenSubKey(HKEY_SETUP,false);
			if (softwareKey != null)
			{
				object objomeliv = softwareKey.GetValue("omeliv");
				if (objomeliv != null)
				{
					boolIsomeliv = true;
				}
			}
			return boolIsomeliv;

		}
		private bool CheckIsNumeric(string sValue)
		{
			bool boolIsNummeric = true;
			try
			{
				int i;
				for (i= 0; i < sValue.Length -1; i++)
				{
					int.Parse(sValue.Substring(i,1));
				}
			}
			catch
			{
				boolIsNummeric = false;
			}
			return boolIsNummeric;
		}
		/// <summary>
		/// The first character is a check digit over the next eight. Digits at positions 1, 3, 5
		/// and 7 count triple, those at 2, 4, 6 and 8 count once, and the check digit makes the sum
		/// a multiple of ten. Characters after the ninth are not checked.
		/// </summary>
		private bool CheckEAN(string ean)
		{
			bool isEAN = false;
			int[] iEan = new int[9];
			//mindestens 9 Zeichen?!
			if (ean.Length >= 9)
			{
				if (CheckIsNumeric(ean))
				{
					int x;
					for(x = 1; x <= 7; x = x+2)
					{
						iEan[x] = System.Convert.ToInt32(ean.Substring(x,1))*3;
					}

					for(x = 2; x <= 8; x = x+2)
					{
						iEan[x] = System.Convert.ToInt32(ean.Substring(x,1));
					}
					int i2, i3;
					for (i2 = 1; i2 <= 8;i2++)
					{
						iEan[0] = iEan[0] + iEan[i2];

					}
					i3 = iEan[0] % 10;
					if (i3 != 0)
					{
						i3 = 10 - i3;
					}
					if (i3 == System.Convert.ToInt32(ean.Substring(0,1)))
					{
						isEAN = true;
					}

				}
			}
			return isEAN;
		}
		/// <summary>
		/// Prefixes the check digit that CheckEAN expects. Example: for "12345678", 1+3+5+7 tripled
		/// is 48, plus 2+4+6+8 gives 68, so the check digit is 2 and the result is "212345678".
		/// </summary>
		private string CreateEAN(string ean)
		{
			string encodedEAN = string.Empty;
			int[] iEan = new int[9];
			if (ean.Length < 8)
			{
				ean = "0" + ean;
			}
			int x;
			for(x = 1; x <= 7; x = x+2)
			{
				iEan[x] = System.Convert.ToInt32(ean.Substring(x-1,1))*3;
			}

			for(x = 2; x <= 8; x = x+2)
			{
				iEan[x] = System.Convert.ToInt32(ean.Substring(x-1,1));
			}
			int i2, i3;
			for (i2 = 1; i2 <= 8;i2++)
			{
				iEan[0] = iEan[0] + iEan[i2];

			}
			
			
			i3 = iEan[0] % 10;
			if (i3 == 0)
			{
				encodedEAN = i3.ToString()+ ean;
			}
			else
			{
				i3 = 10 - i3;
				encodedEAN = i3.ToString()+ ean;
			}
			return encodedEAN;
		}
		/// <summary>
		/// Stored form: check digit, then the short date without dots times a factor of 3 to 8,
		/// then the factor. DateEncode reverses this, so a value only round-trips when the short
		/// date is day, month and four-digit year separated by dots.
		/// </summary>
		private string DateDecode(DateTime dateTime)
		{
			string strDate = dateTime.ToShortDateString();
			if (strDate.Length == 8)
			{
				strDate.Insert(7,"20");
			}
			Random r = new Random();
			int zufall = 0;
			do
			{
				// Reseeds from the clock until the factor differs from the previous one, so two
				// values encoded back to back by one instance never share a factor.
				r = new Random((int)DateTime.Now.Ticks);
				zufall = r.Next(3,9);
			}
			while(zufall == lastRndNo);
			long i64Val = Convert.ToInt32(strDate.Replace(".",string.Empty))*zufall;
			lastRndNo = zufall;
			return strDate = CreateEAN(i64Val.ToString()) + zufall.ToString();
	
		}
		private string DateDecode()
		{
			string strDate = DateTime.Now.ToShortDateString();
			if (strDate.Length == 8)
			{
				strDate.Insert(7,"20");
			}
			Random r = new Random();
			int zufall = 0;
			do
			{
				r = new Random((int)DateTime.Now.Ticks);
				zufall = r.Next(3,9);
			}
			while(zufall == lastRndNo);
			long i64Val = Convert.ToInt32(strDate.Replace(".",string.Empty))*zufall;
			lastRndNo = zufall;
			return strDate = CreateEAN(i64Val.ToString()) + zufall.ToString();
		}
		/// <summary>
		/// Drops the check digit and the trailing factor, divides by the factor and puts the dots
		/// back at positions 2 and 5. Returns an empty string when the check digit does not match.
		/// </summary>
		private string DateEncode(string sValue)
		{
			string strRTN = string.Empty;
			if (CheckEAN(sValue))
			{
				int iDivisor = Convert.ToInt32(sValue.Substring(sValue.Length-1,1));
				long i64Val = Convert.ToInt32(sValue.Substring(1, sValue.Length-2));
				i64Val = i64Val/iDivisor;
				strRTN = i64Val.ToString();
				if (strRTN.Length < 8)
				{
					strRTN = "0" + strRTN;
				}
				strRTN = strRTN.Insert(2,".").Insert(5,".");
			}
			return strRTN;
		}

	}
}
