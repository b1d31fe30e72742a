using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Text;

namespace BRALANEX
{
	public class RCMain
	{
		#region delegates and events
		public delegate void DaysCountEventHandler(int days);
		public event DaysCountEventHandler OnDaysCount;
		#endregion

		#region constants
		const String HKEY_SOFTWARE = @"Software\DrabeDex\VokabelTrainer2";
		const String HKEY_SETUP = @"SYSTEM\Setup";
		#endregion

		#region fields internals
		/// <summary>
		/// Multiplier of the previous DateDecode call; the initial 0 never matches, so the first
		/// call accepts any multiplier.
		/// </summary>
		int lastRndNo = 0;
		#endregion

		#region fields
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern bool GetVolumeInformation(
            string rootPath,
            StringBuilder volumeName,
            int volumeNameSize,
            ref int volumeSerialNumber,
            ref int maxComponentLength,
            ref int fileSystemFlags,
            StringBuilder fileSystemName,
            int fileSystemNameSize);

		string rootPath = "C:\\";
        StringBuilder volumeName = new StringBuilder(255);
        /// <summary>
        /// Base of CreateCostumerNo and CalcSerienNumber; Programm.SerialNo sets it directly.
        /// </summary>
        internal long volumeSerialNumber = 0;
		int maxComponentLength = 0;
		int fileSystemFlags = 0;
		StringBuilder fileSystemName = new StringBuilder(255);

        string regCustomerNo = String.Empty;
		string regLoadInVT2 = String.Empty;
		string regomeliv = String.Empty;
		string regVersion = String.Empty;
		string regVersionDate = String.Empty;
		string regSerialNo = String.Empty;
		#endregion

		#region constructors
		public RCMain(String RootPath)
		{
			this.rootPath = RootPath;
		}

		public RCMain()
		{
		}
		#endregion

		#region internal methods
        private Int64 CalcSerienNumber()
        {
            // The decimal text of the serial, without a leading '-', is read again as hexadecimal:
            // 1234 gives 0x1234 = 4660, and -255 gives 0x255 = 597. Seventeen or more digits throw
            // OverflowException.
            return Convert.ToInt64(volumeSerialNumber.ToString().TrimStart('-'), 16); 
        }

        public String RegReadCostumerNo()
        {
            String sRcServiceReturn = String.Empty;
            RegistryKey key = Registry.LocalMachine;
            // Empty string when the key or the CostumerNo value is missing.
            key = key.OpenSubKey(HKEY_SOFTWARE, false);
            if (key != null)
            {
                Object objValue = key.GetValue("CostumerNo");
                if (objValue != null)
                {
                    this.regCustomerNo = objValue.ToString();
                    sRcServiceReturn = regCustomerNo;
                }
            }
            return sRcServiceReturn;
        }

		public Boolean RegSetValues(String VersinoOfGUI, String InstallPath)
		{
			try
			{
				// Writes only while regVersion is empty. A SecurityException is swallowed, and
				// true is returned in every case.
				if(this.regVersion == String.Empty)
				{
					RegistryKey key = Registry.LocalMachine;
					key = key.OpenSubKey(HKEY_SOFTWARE, true);

					key.SetValue("Version", VersinoOfGUI);
					this.regVersion = VersinoOfGUI;

					key.SetValue("Logfile", InstallPath + "\\Log\\Trace.log");
				}
			}
			catch (System.Security.SecurityException) 
			{
			}
			return true;
		}

		internal Boolean RegSetValues()
		{
			Boolean bRcServiceReturn = true;
			RegistryKey key;
			try
			{
				// CreateSubKey makes sure the key exists before it is opened writable; any
				// failure, such as missing write rights on HKLM, gives false.
				key = Registry.LocalMachine.CreateSubKey(HKEY_SOFTWARE);
				key = Registry.LocalMachine;
				key = key.OpenSubKey(HKEY_SOFTWARE, true);
				key.SetValue("CostumerNo", this.CreateCostumerNo());
			}
			catch(System.Exception) 
			{
				bRcServiceReturn = false;
			}
			return bRcServiceReturn;
		}

        internal String CreateCostumerNo()
        {
            Random rnd = new Random((int)(System.DateTime.Now.Ticks));
            // Next(3, 9) gives 3 to 8. The seed is the tick count cast to int, so two calls within
            // the same tick get the same multiplier.
            int iRnd = rnd.Next(3, 9);
            Int64 iValue = volumeSerialNumber * iRnd;

            // Product, then the multiplier digit, then CreateEAN adds the check digit in front:
            // serial 2000000 with multiplier 4 gives "80000004" before the check digit.
            return CreateEAN(iValue.ToString() + iRnd.ToString());

        }

        private Boolean CheckSerialNo()
        {
            Boolean bRcServiceReturn = false;
            String sEan = String.Empty;

            // Works on regSerialNo as RegReadValues fills it; an empty value throws
            // ArgumentOutOfRangeException here.
            sEan = regSerialNo.Substring(0, 2);
            String a = regSerialNo.Substring(2, regSerialNo.Length - 2);
            Int64 wert = Convert.ToInt64(regSerialNo.Substring(2, regSerialNo.Length - 2))/ Convert.ToInt32(regSerialNo.Substring(0, 2));

            if (this.CheckEAN(regSerialNo.Substring(2, regSerialNo.Length - 2)))
            {
                Int64 WertCode = Convert.ToInt64(regSerialNo.Substring(3, regSerialNo.Length - 3)) / Convert.ToInt64(regSerialNo.Substring(0, 2));

                if (WertCode == CalcSerienNumber())
                {
                    return true;
                }
            }

            return bRcServiceReturn;
        }
		
		public Boolean CheckSerialNo(String RegNo)
		{
			Boolean bRcServiceReturn = false;

			// Layout: two-digit divisor, check digit, payload. Length > 9 keeps every Substring in
			// range. The payload from index 3, divided by the prefix with integer division, must
			// equal CalcSerienNumber: prefix 12 with payload 000024 yields 2. A "00" prefix throws
			// DivideByZeroException. Only a match is written to SerialNo.
			if(RegNo.Length > 9 && this.CheckEAN(RegNo.Substring(2, RegNo.Length - 2)))
			{
                Int64 WertCode = Convert.ToInt64(RegNo.Substring(3, RegNo.Length - 3)) / Convert.ToInt32(RegNo.Substring(0, 2));
				if(WertCode.ToString() == this.CalcSerienNumber().ToString())
				{
					RegistryKey key;
					key = Registry.LocalMachine.CreateSubKey(HKEY_SOFTWARE);
					key = Registry.LocalMachine;
					key = key.OpenSubKey(HKEY_SOFTWARE, true);
					key.SetValue("SerialNo", RegNo);

					bRcServiceReturn = true;
				}
			}
			return bRcServiceReturn;
		}

		private Boolean RegReadValues()
		{
			Boolean bRcServiceReturn = true;
			try
			{
				RegistryKey key = Registry.LocalMachine;
				key = key.OpenSubKey(HKEY_SOFTWARE, false);

				// A missing value leaves its field unchanged; any exception gives false and keeps
				// the fields read so far.
				if(key != null)
				{
					Object objValue = key.GetValue("CostumerNo");
					if(objValue != null)
					{
						this.regCustomerNo = objValue.ToString();
					}

					objValue = key.GetValue("LoadInVT2");
					if(objValue != null)
					{
						this.regLoadInVT2 = objValue.ToString();
					}

					objValue = key.GetValue("Version");
					if(objValue != null)
					{
						this.regVersion = objValue.ToString();
					}

					objValue = key.GetValue("VersionDate");
					if(objValue != null)
					{
						this.regVersionDate = objValue.ToString();
					}

					objValue = key.GetValue("SerialNo");
					if(objValue != null)
					{
						this.regSerialNo = objValue.ToString();
					}
				}

				key = Registry.LocalMachine;
				key = key.OpenSubKey(HKEY_SETUP, false);
				if(key != null)
				{
					Object objValue = key.GetValue("omeliv");
					if(objValue != null)
					{
						this.regomeliv = objValue.ToString();
					}
				}
			}
			catch(System.Exception ) 
			{
				bRcServiceReturn = false;
			}
			return bRcServiceReturn;
		}

		private Boolean Checkomeliv()
		{
			Boolean bRcServiceReturn = false;
			RegistryKey key = Registry.LocalMachine;
			key = key.OpenSubKey(HKEY_SETUP, false);
			if(key != null)
			{
				// Only the presence of omeliv counts, not its content.
				Object objValue = key.GetValue("omeliv");
				if(objValue != null)
				{
					bRcServiceReturn = true;
				}
			}
			return bRcServiceReturn;
		}

		private Boolean CheckIsNumeric(String sValue)
		{
			// An empty string counts as numeric. int.Parse on a single character accepts nothing
			// but a digit.
			Boolean bRcServiceReturn = true;
			try
			{
				for(int i = 0; i < sValue.Length - 1; i++)
				{
					int.Parse(sValue.Substring(i,1));
				}
			}
			catch
			{
				bRcServiceReturn = false;
			}
			return bRcServiceReturn;
		}

		/// <summary>
		/// Checks the layout CreateEAN produces: check digit at position 0, weighted digits at
		/// positions 1 to 8, so "212345678" passes. Fewer than nine characters give false.
		/// </summary>
		private Boolean CheckEAN(String ean)
		{
            Boolean bRcServiceret = false;
            int[] iTemp = new int[9];

            if (ean.Length >= 9 && this.CheckIsNumeric(ean))
            {
                for (int i = 1; i <= 7; i += 2)
                {
                    iTemp[i] = Convert.ToInt32(ean.Substring(i, 1)) * 3;
                }

                for (int i = 2; i <= 8; i += 2)
                {
                    iTemp[i] = Convert.ToInt32(ean.Substring(i, 1));
                }

                for (int i = 1; i <= 8; i++)
                {
                    iTemp[0] = iTemp[0] + iTemp[i];
                }

                int iTmp = iTemp[0] % 10;

                if (iTmp != 0)
                {
                    iTmp = 10 - iTmp;
                }

                if (iTmp == Convert.ToInt32(ean.Substring(0, 1)))
                {
                    bRcServiceret = true;
                }
            }

			return bRcServiceret;
		}

		/// <summary>
		/// Puts a check digit in front, computed over the first eight characters: positions 0, 2, 4
		/// and 6 weigh 3, positions 1, 3, 5 and 7 weigh 1, and the digit is (10 - sum % 10) % 10.
		/// "12345678" sums to 48 + 20 = 68 and gives "212345678". Characters after the eighth are
		/// copied but not covered by the digit.
		/// </summary>
		private String CreateEAN(String ean)
		{
			String sRcServiceReturn = String.Empty;
            int[] iTemp = new int[9];
            int iUpdate;
            
            // Only one zero is added, so the input needs at least seven characters; shorter input
            // throws ArgumentOutOfRangeException.
            if (ean.Length < 8)
            {
                ean = "0" + ean;
            }

            for (int i = 1; i <= 7; i += 2)
            {
                iTemp[i] = Convert.ToInt32(ean.Substring(i - 1, 1)) * 3;
            }

            for (int i = 2; i <= 8; i += 2)
            {
                iTemp[i] = Convert.ToInt32(ean.Substring(i - 1, 1));
            }

            for (int i = 1; i <= 8; i++)
            {
                iTemp[0] = iTemp[0] + iTemp[i];
            }

            iUpdate = iTemp[0] % 10;

            if (iUpdate == 0)
            {
                sRcServiceReturn = iUpdate.ToString() + ean;
            }
            else
            {
                iUpdate = 10 - iUpdate;
                sRcServiceReturn = iUpdate.ToString() + ean;
            }

			return sRcServiceReturn;
		}

		private String DateDecode(DateTime dateTime)
		{
			String sRcServiceReturn = dateTime.ToShortDateString();
			// The date becomes a number by dropping the dots, so this relies on a dotted short
			// date format; other separators make Convert.ToInt32 throw.
			if(sRcServiceReturn.Length == 8)
			{
				sRcServiceReturn.Insert(7, "20");
			}

			Random rnd = new Random();
			int iRnd = 0;
			// Reseeds from the tick count until the multiplier differs from the previous call's,
			// so two codes in a row never share a multiplier.
			do
			{
				rnd = new Random((int) (System.DateTime.Now.Ticks));
				iRnd = rnd.Next(3, 9);
			}while (iRnd == lastRndNo);

			long ltemp = Convert.ToInt32(sRcServiceReturn.Replace(".","")) * iRnd;
			lastRndNo = iRnd;

			return sRcServiceReturn = (CreateEAN(ltemp.ToString()) + iRnd.ToString());
		}

		private String DateDecode()
		{
			String sRcServiceReturn = DateTime.Now.ToShortDateString();
			if(sRcServiceReturn.Length == 8)
			{
				sRcServiceReturn.Insert(7, "20");
			}

			Random rnd = new Random();
			int iRnd = 0;
			do
			{
				rnd = new Random((int) (System.DateTime.Now.Ticks));
				iRnd = rnd.Next(3, 9);
			}while (iRnd == lastRndNo);

			long ltemp = Convert.ToInt32(sRcServiceReturn.Replace(".","")) * iRnd;
			lastRndNo = iRnd;

			return sRcServiceReturn = (CreateEAN(ltemp.ToString()) + iRnd.ToString());
		}
		
		/// <summary>
		/// Reverses DateDecode: the last digit is the multiplier, the digits between the check
		/// digit and it are divided by it, padded to eight digits and dotted as dd.MM.yyyy.
		/// </summary>
		private String DateEncode(String sValue)
		{
			String sRcServiceReturn = String.Empty;
            int iTemp;
            long lTemp;
            
            if (CheckEAN(sValue))
            {
                iTemp = Convert.ToInt32(sValue.Substring(sValue.Length - 1, 1));
                lTemp = Convert.ToInt32(sValue.Substring(1, sValue.Length - 2));
                lTemp = lTemp / iTemp;
                sRcServiceReturn = lTemp.ToString();

                if (sRcServiceReturn.Length < 8)
                {
                    sRcServiceReturn = "0" + sRcServiceReturn;
                }

                sRcServiceReturn = sRcServiceReturn.Insert(2, ".").Insert(5, ".");
            }
			
			return sRcServiceReturn;
		}
		#endregion
	}
}
