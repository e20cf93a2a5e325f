/*
 * Builds and checks license keys that are tied to this machine. ComputeKeyBuffer hashes a fixed
 * product head together with keyHead, then encrypts the random part keyRandom into keyBuffer;
 * BuildKey turns that buffer into dashed text. CheckRegistration works in the other direction: it
 * reloads keyHead and keyRandom from a given key, recomputes, and requires an exact match. It then
 * decodes an expiry date, a disk- or volume-derived serial and a license level from shifted
 * character positions. The .LIC file under the common application data folder is read by
 * CheckRegistration() and GetDate and written by SaveToFile. The WMI disk list is cached
 * statically for the life of the process.
 */
using System;
using System.Security.Cryptography; 
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Collections.Generic;
using VelriNex.Gui;
using VelriNex.Konfig;
using System.Runtime.InteropServices;
using System.Management;

namespace VelriNex.ProductRegistration
{
	internal sealed class SerialCode
	{
		/// <summary>
		/// Both heads are five characters long; productPublicKey enters every hash, and
		/// userPublicKey is the starting value of keyHead.
		/// </summary>
		internal static readonly string productPublicKey = "RFDDC"; 
		internal static readonly string userPublicKey = "EMM63";
		/// <summary>
		/// This field is static, so at most one expiry message box appears per process, across all
		/// instances.
		/// </summary>
		private static bool oneNotification = true;

		/// <summary>
		/// These are shift amounts for the character decoders: date and level characters are
		/// shifted by 13 plus their position, serial characters by 7 plus their position.
		/// </summary>
		private static int DateDisPlace = 13; 
		private static int SerDisPlace = 7; 

		/// <summary>
		/// Set to 32 in the constructor, this sizes every key buffer and caps how many characters
		/// FillBytes copies.
		/// </summary>
		internal readonly int MaxPasswordStrLength;

		private readonly byte[] fillBytes; 
		/// <summary>
		/// Holds 32 characters and leaves out I, O, 0 and 1; it is used only to render keyBuffer
		/// bytes and random strings.
		/// </summary>
		private readonly char[] keyChars;

		/// <summary>
		/// Holds 35 characters and leaves out only I. The decoders index into this set, which
		/// differs from keyChars, so the same index does not name the same character in both.
		/// </summary>
		private static string _allowedChars="ABCDEFGHJKLMNOPQRSTUVWXYZ0123456789";

		private byte[] keyBuffer; 
		private byte[] spareBuffer;
		private byte[] productKeyBytes;
		private byte[] userKeyBytes;
		/// <summary>
		/// keyHead starts as userPublicKey, but CheckRegistration overwrites it with the first 30
		/// key characters; keyRandom holds the 10 characters that follow them.
		/// </summary>
		private string keyHead;
		private string keyRandom;


		/// <summary>
		/// Looks up a special folder by its CSIDL number; GetCsidlValue passes fCreate = false, so
		/// a missing folder is not created.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint = "SHGetSpecialFolderPath")]
		private static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner,
		[Out] StringBuilder lpszPath, int nFolder, bool fCreate);


		/// <summary>
		/// Reads the logical disk's VolumeSerialNumber through WMI as hexadecimal and prints it as
		/// ten decimal digits, so hex 1A becomes "0000000026". A null or empty drive letter falls
		/// back to C.
		/// </summary>
		public string GetVolumeSerialo(string strDriveLetter)
		{
			if(strDriveLetter=="" || strDriveLetter == null)
				strDriveLetter = "C";
			ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + strDriveLetter + ":\"");
			disk.Get();
			return String.Format("{0:0000000000}",Convert.ToUInt32(disk["VolumeSerialNumber"].ToString(), 16));
		}

		/// <summary>
		/// Pairs the Win32_PhysicalMedia entry at index i with the Win32_DiskDrive entry at the
		/// same index, so it relies on both queries listing drives in the same order and count.
		/// </summary>
		private List<VelriNex.ProductRegistration.HardDrive> GetHDS()
		{
			List<VelriNex.ProductRegistration.HardDrive> result = new List<VelriNex.ProductRegistration.HardDrive> ();

			ManagementObjectSearcher searcher = new ManagementObjectSearcher ("SELECT * FROM Win32_DiskDrive");

			foreach(ManagementObject drive in searcher.Get())
			{
				VelriNex.ProductRegistration.HardDrive hdd = new VelriNex.ProductRegistration.HardDrive();
				hdd.Model = drive ["Model"].ToString();
				hdd.Type = drive ["InterfaceType"].ToString();
				result.Add (hdd);
			}

			searcher = new ManagementObjectSearcher ("SELECT * FROM Win32_PhysicalMedia");

			int i = 0;
			foreach(ManagementObject drive in searcher.Get())
			{
				HardDrive hdd = result[i];
				// A missing serial is stored as "None", and GetVolumeSerial later detects that
				// text and falls back to the volume serial.
				if(drive["SerialNumber"] == null)
					hdd.SerialNo = "None";
				else
					hdd.SerialNo = drive["SerialNumber"].ToString().Trim();
				i++;
			}
			return result;
		}

		/// <summary>
		/// Shared by both caching methods and only assigned while it is null, so it is never
		/// refreshed; a disk attached later stays unseen until the process restarts.
		/// </summary>
		static List<VelriNex.ProductRegistration.HardDrive> HDListCache = null;
		/// <summary>
		/// Behaves like GetHDSFast, except that physical-media entries beyond the drive count are
		/// ignored instead of emptying the cache.
		/// </summary>
		private List<VelriNex.ProductRegistration.HardDrive> GetHDSFastGoodNotUsed()
		{
			if (HDListCache == null) {
				List<VelriNex.ProductRegistration.HardDrive> result = new List<VelriNex.ProductRegistration.HardDrive> ();

				ManagementObjectSearcher searcher = new ManagementObjectSearcher ("SELECT * FROM Win32_DiskDrive");

				foreach (ManagementObject drive in searcher.Get()) {
					VelriNex.ProductRegistration.HardDrive hdd = new VelriNex.ProductRegistration.HardDrive ();
					hdd.Model = drive ["Model"].ToString ();
					hdd.Type = drive ["InterfaceType"].ToString ();
					result.Add (hdd);
				}

				searcher = new ManagementObjectSearcher ("SELECT * FROM Win32_PhysicalMedia");

				int i = 0;
				foreach (ManagementObject drive in searcher.Get()) {
					if (i >= result.Count)
						break;
					HardDrive hdd = result [i];
					if (drive ["SerialNumber"] == null)
						hdd.SerialNo = "None";
					else
						hdd.SerialNo = drive ["SerialNumber"].ToString ().Trim ();
					i++;
				}
				HDListCache = result;
			}
			return HDListCache;
		}

		/// <summary>
		/// Builds the disk list once and caches it. If WMI reports more physical media than disk
		/// drives, an empty list is cached instead, which sends every later GetVolumeSerial call to
		/// the volume serial.
		/// </summary>
		private List<VelriNex.ProductRegistration.HardDrive> GetHDSFast()
		{
			if (HDListCache == null) {
				List<VelriNex.ProductRegistration.HardDrive> result = new List<VelriNex.ProductRegistration.HardDrive> ();

				ManagementObjectSearcher searcher = new ManagementObjectSearcher ("SELECT * FROM Win32_DiskDrive");

				foreach (ManagementObject drive in searcher.Get()) {
					VelriNex.ProductRegistration.HardDrive hdd = new VelriNex.ProductRegistration.HardDrive ();
					hdd.Model = drive ["Model"].ToString ();
					hdd.Type = drive ["InterfaceType"].ToString ();
					result.Add (hdd);
				}

				searcher = new ManagementObjectSearcher ("SELECT * FROM Win32_PhysicalMedia");

				int i = 0;
				foreach (ManagementObject drive in searcher.Get()) {
					if (i >= result.Count) {
						HDListCache = new List<HardDrive> ();
						return HDListCache;
					}
					HardDrive hdd = result [i];
					if (drive ["SerialNumber"] == null)
						hdd.SerialNo = "None";
					else
						hdd.SerialNo = drive ["SerialNumber"].ToString ().Trim ();
					i++;
				}
				HDListCache = result;
			}
			return HDListCache;
		}

		/// <summary>
		/// Returns nine characters that identify the machine: the last nine of the first disk's
		/// upper-cased serial, left-padded with zeros. For example, "ab12" becomes "00000AB12", and
		/// "XYZ1234567890" becomes "234567890".
		/// </summary>
		public string GetVolumeSerial(string strDriveLetter)
		{
			try {
				if (GetHDSFast ().Count == 0)
					return GetVolumeSerialo (strDriveLetter);

				VelriNex.ProductRegistration.HardDrive hd = GetHDSFast () [0];

				int k = 0;
				int h = hd.SerialNo.Length;
				// k and h select the last nine characters; a shorter serial is kept whole and
				// padded below.
				if (hd.SerialNo.Length > 9) {
					k = hd.SerialNo.Length - 9;
					h = 9;
				}
						
				string s = hd.SerialNo.ToUpper().Substring(k, h);
				// Auffüllen auf neun Stellen
				s = String.Format("{0,9}", s).Replace(" ","0");
				
				// A serial recorded as "None" throws into the catch, which switches to the volume
				// serial.
				if (s.Substring(s.Length - 9, 9).ToLower().Contains("none"))
					throw new Exception ("Shitty BIOS");

				// Ersetzung ähnlicher Zeichen
				s = s.Replace("i", "j");
				s = s.Replace("I", "J");

				return s.Substring(s.Length - 9, 9);
			} catch {
				// Any WMI or parsing failure lands here and returns the ten-digit volume serial
				// instead; CheckSerial compares only its first nine digits.
				string s = GetVolumeSerialo (strDriveLetter);
				s = s.Replace ("i", "j");
				s = s.Replace ("I", "J");
				return s;
			}
		}

		/// <summary>
		/// Returns the MAC of the first IP-enabled adapter with its colons removed, or an empty
		/// string if there is none. Every adapter object is disposed, including those after a
		/// match.
		/// </summary>
		public string GetMACAddress()
		{
			ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
			ManagementObjectCollection moc = mc.GetInstances();
			string MACAddress = String.Empty;
			foreach (ManagementObject mo in moc)
			{
				if (MACAddress == String.Empty)  // only return MAC Address from first card 
				{
					if ((bool)mo["IPEnabled"] == true) MACAddress = mo["MacAddress"].ToString();
				}
				mo.Dispose();
			}
			MACAddress = MACAddress.Replace(":", "");
			return MACAddress;
		}

		/// <summary>
		/// Returns the ProcessorId of the first processor that WMI lists, or an empty string if
		/// none is listed.
		/// </summary>
		public string GetCPUId()
		{
			string cpuInfo = String.Empty;
			ManagementClass mc = new ManagementClass("Win32_Processor");
			ManagementObjectCollection moc = mc.GetInstances();
			foreach (ManagementObject mo in moc)
			{
				if (cpuInfo == String.Empty)
				{// only return cpuInfo from first CPU
					cpuInfo = mo.Properties["ProcessorId"].Value.ToString();
				}
			}
			return cpuInfo;
		}
	    
	    /// <summary>
	    /// The buffer holds 260 characters; the native call's Boolean result is ignored, so the
	    /// method returns whatever the buffer holds after the call.
	    /// </summary>
	    public static string GetCsidlValue(SpecialFolder csidl)
	    {
	        var buffer = new StringBuilder(260);
	        SHGetSpecialFolderPath(IntPtr.Zero, buffer, (int)csidl, false);
	        return buffer.ToString();
	    }
	    
	    
	    /// <summary>
	    /// Folder that is used to save application data shared by all users. For example, settings.
	    /// </summary>
	    /// <returns>App Data Folder Path</returns>
		public static string GetMyAppDataFolder()
		{
			return GetCsidlValue(SpecialFolder.CommonApplicationData);
		}
	
		/// <summary>
	    /// Return the Documents folder path.
	    /// </summary>
		/// <returns>Documents Folder path</returns>
		public static string GetMyDocumentsAppFolder()
		{
			return GetCsidlValue(SpecialFolder.MyDocuments);
		}
	    
		/// <summary>
		/// Pads keyHead with leading zeros to five characters, then appends keyRandom and ten
		/// characters taken from keyBuffer. Each byte maps to keyChars[b % 31], because
		/// GetUpperBound(0) is 31; byte 200 gives 200 % 31 = 14, which is 'Q'. Dashes are inserted
		/// at 5, 11, 17 and 23, so 25 characters become five dashed groups of five.
		/// </summary>
		internal string UserKey
		{
            get
            {
                string str1 = keyHead;
				
                while (str1.Length < 5)
                    str1 = "0" + str1;
                str1 = str1 + keyRandom;
                for (int i1 = 0; i1 < 10; i1++)
                    str1 = str1 + Convert.ToString(keyChars[keyBuffer[i1] % keyChars.GetUpperBound(0)]);
 
                StringBuilder builder = new StringBuilder(str1);
                for (int i1 = 1; i1 < 5; i1++)
                    builder.Insert(i1 * 5 + i1 - 1, '-');
                    
                return builder.ToString();
            }
		}
		/// <summary>
		/// Builds the same text as UserKey but inserts up to nine dashes. It expects the
		/// 50-character body that exists after CheckRegistration has loaded a 30-character keyHead:
		/// 30 + 10 + 10 characters, printed as ten groups of five.
		/// </summary>
		internal string BuildKey()
		{
            string str1 = keyHead;
			
            while (str1.Length < 5)
                str1 = "0" + str1;
            str1 = str1 + keyRandom;
            for (int i1 = 0; i1 < 10; i1++)
                str1 = str1 + Convert.ToString(keyChars[keyBuffer[i1] % keyChars.GetUpperBound(0)]);
            
            StringBuilder builder=new StringBuilder(str1);
            for(int i1 = 1; i1 < 10; i1++)
                builder.Insert(i1 * 5 + i1 - 1, '-');
                
            return builder.ToString();
		}

		internal string CCKey
		{
			get
			{
				return this.BuildKey();
			}
		}

		/// <summary>
		/// Whether the key in the .LIC file passed CheckRegistration.
		/// </summary>
		internal bool valid = false;
		/// <summary>
		/// These start as temporarily and All; only CheckLicense changes them.
		/// </summary>
		private LicenseType licType = LicenseType.temporarily;
		private LicenseLevel licLevel = LicenseLevel.All;

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="VelriNex.ProductRegistration.SerialCode"/> Klasse.
		/// </summary>
		internal SerialCode()
		{
			// Allocates every 32-byte buffer, sets keyHead to the user head and draws a new
			// ten-character keyRandom, so each new instance starts with its own random part until
			// CheckRegistration replaces it.
			this.MaxPasswordStrLength = 32;
			// The fixed padding that FillBytes appends after short text, so the same text always
			// yields the same 32-byte block.
			this.fillBytes = new byte[] {0x28, 0xbf, 0x4e, 0x5e, 0x4e, 0x75, 0x8a, 0x41, 0x64, 0, 0x4e, 0x56, 0xff, 0xfa, 0x1, 8, 0x2e, 0x2e, 0, 0xb6, 0xd0, 0x68, 0x3e, 0x80, 0x2f, 0xc, 0xa9, 0xfe, 100, 0x53, 0x69, 0x7a};
            this.keyChars = new char[] { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'J', 'K', 'L', 'M',
                'N','P','Q','R','S','T','U','V','W','X','Y','Z','2','3','4','5','6','7','8','9' };
			
			this.keyBuffer = new byte[MaxPasswordStrLength];
			this.spareBuffer = new byte[MaxPasswordStrLength];
			this.productKeyBytes = new byte[MaxPasswordStrLength];
			this.userKeyBytes = new byte[MaxPasswordStrLength];
			this.keyHead = SerialCode.userPublicKey;
			this.keyRandom = this.CreateRandomString(10);
		}

		/// <summary>
		/// Copies up to 32 ASCII bytes of s into dest and fills the rest from the start of
		/// fillBytes; a five-character head, for example, gets 5 text bytes followed by
		/// fillBytes[0..26]. dest must hold at least 32 bytes.
		/// </summary>
		private void FillBytes(string s, byte[] dest)
		{
			int length;
			length = s.Length;

			if(length > MaxPasswordStrLength)
				length = MaxPasswordStrLength;

			// copy public/private Key
			ASCIIEncoding enc;
			enc = new ASCIIEncoding(); 
			enc.GetBytes(s, 0, length, dest, 0);

			// fill rest with unused data
			Array.Copy(fillBytes, 0, dest, length, MaxPasswordStrLength - length);
		}

		/// <summary>
		/// The first loop draws between 10 and 998 throwaway values, and only the last one survives
		/// as num2. Each output character is keyChars[num2 + 1]: the first comes from Next(30) and
		/// the rest from Next(31), so the indices fall in 1..31 and 'A' never appears.
		/// </summary>
		private string CreateRandomString(int length)
		{
			// generate public key used to build serial numbers

			string str1 = "";
			int num2 = 0;
			Random random1 = new Random();
		
			int num1 = random1.Next(10, 999);
			for(int i=0; i<num1; i++)
			{
				num2 = random1.Next(this.keyChars.Length - 2);
			}

			for (int i = 0; i < length; i++) 
			{
				str1 = str1 + this.keyChars[(num2 + 1)];
				num2 = random1.Next(this.keyChars.Length - 1);
			}

			return str1;
		}

		/// <summary>
		/// Hashes the 32-byte product and user blocks, then rehashes the digest 50 more times, and
		/// uses the result as the key that encrypts the padded keyRandom block into keyBuffer.
		/// keyHead and keyRandom alone determine the outcome, so recomputing from a parsed key
		/// reproduces its check characters.
		/// </summary>
		internal void ComputeKeyBuffer()
		{
			byte[] buffer1=new byte[32];

			this.FillBytes(SerialCode.productPublicKey.ToUpper(), this.productKeyBytes);
			this.FillBytes(this.keyHead.ToUpper(), this.userKeyBytes);

			// Upper-casing here and on both heads makes keyBuffer independent of the letter case
			// of the key.
			this.FillBytes(this.keyRandom.ToUpper(), buffer1);

			SerialMath math1 = new SerialMath();
			math1.Update(this.productKeyBytes, this.productKeyBytes.Length);
			math1.Update(this.userKeyBytes, this.userKeyBytes.Length);

			byte[] buffer2;
			buffer2 = math1.ComputeHash();
            
			for(int i = 1; i <= 50; i++)
			{
				math1 = new SerialMath();
				math1.Update(buffer2, buffer2.Length);
				buffer2 = math1.ComputeHash();
			}

			Encryption encryption1 = new Encryption();
			encryption1.Init(buffer2, buffer2.Length);
			// Encrypts all 32 bytes into keyBuffer; BuildKey and UserKey read only the first ten.
			encryption1.Crypt(buffer1, this.keyBuffer, buffer1.Length);
		}

		/// <summary>
		/// Dashes and spaces are removed first, and the key must then have at least 50 characters:
		/// 0–29 become keyHead and 30–39 become keyRandom. The recomputed BuildKey must equal the
		/// whole upper-cased text, so a body longer than 50 never matches. The date, serial and
		/// level checks follow in that order and stop at the first failure. keyHead and keyRandom
		/// stay overwritten even when the method returns false.
		/// </summary>
		internal bool CheckRegistration(string userKey)
		{
			if(userKey.Length == 0) 
				return false;

			string str1 = userKey.Replace("-","");
			str1 = str1.Replace(" ","");
			
			if(str1.Length < 50) // 5 + 10 + 10 + 25
				return false;
            
            this.keyHead = new string(str1.ToCharArray(0,30));
			this.keyRandom = new string(str1.ToCharArray(30,10));
			
			this.ComputeKeyBuffer();
			
			if(str1.ToUpper() != this.BuildKey().Replace("-",""))
				return false;
				
			if(!CheckDate(userKey))
				return false;
           
            if(!CheckSerial(userKey))
                return false;
                
            if (!CheckLicense(userKey))
                return false;

			return true;
		}
        
        /// <summary>
        /// Decodes compacted positions 25–29: each character's index in _allowedChars is reduced by
        /// its position i and by 13, and adds 35 if the result goes negative. At i = 0, a stored
        /// 'A' (0) gives -13, which wraps to 22, 'X'. Only the fourth decoded character counts: 'T'
        /// means Basic, and anything else means View.
        /// </summary>
        internal LicenseLevel GetLicense(string str2)
        {
            // Lizenzstufe extrahieren
            string str1="";
            str2 = str2.Replace("-","");
            for (int i = 0; i < 5; i++)
            {
                // Position des untersuchten Zeichens in der verfügbaren
                // Zeichenmenge bestimmen
                int index = SerialCode._allowedChars.IndexOf(str2[i + 8 + 17]);
                // Verschiebe Zeichen auf Basis der aktuellen Zeichenposition
                index = index - i - SerialCode.DateDisPlace;
                // Wenn das Ergebnis negativ ist,
                // bestimme den entgegengesetzten "Zeiger"
                if (index < 0)
                    index = SerialCode._allowedChars.Length + index;
	            // Hänge das neue Zeichen an die Ergebniszeichenfolge an
	            str1 = str1 + SerialCode._allowedChars[index];
            }
            
            if (str1[3] == 'T')
                return LicenseLevel.Basic;
            else
                return LicenseLevel.View;
        }

        /// <summary>
        /// Runs the same decode as GetLicense but also records the result: 'T' sets Basic and
        /// permanent and returns true; otherwise the level stays View and the key is rejected.
        /// </summary>
        internal bool CheckLicense(string str2)
        {
            string str1="";
            str2 = str2.Replace("-","");
            for (int i = 0; i < 5; i++)
            {
                int index = SerialCode._allowedChars.IndexOf(str2[i + 8 + 17]);
                index = index - i - SerialCode.DateDisPlace;
                if (index < 0)
                    index = SerialCode._allowedChars.Length + index;
                str1 = str1 + SerialCode._allowedChars[index];
            }

            licLevel = LicenseLevel.View;
            if (str1[3] == 'T')
            {
                licLevel = LicenseLevel.Basic;
                licType = LicenseType.permanent;
            }
            else
                return false;
            
            return true;
        }

        public LicenseLevel getLicLevel()
        {
            return licLevel;
        }

        public LicenseType getLicType()
        {
            return licType;
        }

		/// <summary>
		/// Decodes compacted positions 0–7 with the same shift of 13 plus the position, reads the
		/// eight result characters as a hexadecimal count of seconds, and converts that to ticks
		/// (×10,000,000) added to the fixed base date. For example, "00015180" is 86400 seconds,
		/// one day after the base. A decoded character outside 0–9 and A–F makes Int64.Parse throw.
		/// </summary>
		internal DateTime GetDate(string str2)
        {
            // Datum extrahieren
            string str1="";
            str2 = str2.Replace("-","");
            for (int i = 0; i < 8; i++)
            {
                // Position des untersuchten Zeichens in der verfügbaren
                // Zeichenmenge bestimmen
                int index = SerialCode._allowedChars.IndexOf(str2[i]);
                // Verschiebe Zeichen auf Basis der aktuellen Zeichenposition
                index = index - i - SerialCode.DateDisPlace;
                // Wenn das Ergebnis negativ ist,
                // bestimme den entgegengesetzten "Zeiger"
                if (index < 0)
                    index = SerialCode._allowedChars.Length + index;
	            // Hänge das neue Zeichen an die Ergebniszeichenfolge an
	            str1 = str1 + SerialCode._allowedChars[index];
            }
            
            // Erzeuge Datum auf Basis des extrahierten Datums
            long lngDatum = Int64.Parse(str1, System.Globalization.NumberStyles.AllowHexSpecifier);
			lngDatum = lngDatum * 10000000;
            DateTime serdate = new DateTime(2009, 1, 1, 0, 0, 0);
            DateTime outDate = new DateTime(serdate.Ticks + lngDatum);
            
            return outDate;
        }

		/// <summary>
		/// Compares the expiry with the local current time. An expired key returns false; a key
		/// expiring within 28 days only warns and still passes. Because the flag is shared, at most
		/// one of the two messages appears per process.
		/// </summary>
		internal bool CheckDate(string str2)
		{
            DateTime compDate = GetDate(str2);
            // Lizenz abgelaufen
            if (compDate < DateTime.Now)
            {
                if (SerialCode.oneNotification)
                {
                    SerialCode.oneNotification = false;
                    MessageBox.Show("Die Lizenz ist am " + compDate.ToShortDateString() +
                                    " abgelaufen.\n" +
                                    "Das Programm wird im View Level ausgeführt.", "Lizenz abgelaufen", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                }
                return false;
            }

            // Lizenz läuft innerhalb der nächsten 28 Tage ab
            if (compDate < DateTime.Now.AddDays(28) && SerialCode.oneNotification)
            {
                SerialCode.oneNotification = false;
                MessageBox.Show("Die Lizenz wird am " + compDate.ToShortDateString() +
                                " ablaufen.\n" +
                                "Bitte die Lizenz aktualisieren.", "Lizenz läuft ab", MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }

			return true;
		}

		/// <summary>
		/// Decodes compacted positions 8–17 using a shift of 7 plus the position, then compares the
		/// first nine decoded characters with the first nine of GetVolumeSerial("C"). The tenth
		/// decoded character is never compared.
		/// </summary>
		internal bool CheckSerial(string str2)
		{
            // Seriennummer extrahieren
            string str1="";
            str2 = str2.Replace("-","");
            for (int i = 0; i < 10; i++)
            {
                // Position des untersuchten Zeichens in der verfügbaren
                // Zeichenmenge bestimmen
                int index = SerialCode._allowedChars.IndexOf(str2[i + 8]);
                // Verschiebe Zeichen auf Basis der aktuellen Zeichenposition
                index = index - i - SerialCode.SerDisPlace;
                // Wenn das Ergebnis negativ ist,
                // bestimme den entgegengesetzten "Zeiger"
                if (index < 0)
                    index = SerialCode._allowedChars.Length + index;
	            // Hänge das neue Zeichen an die Ergebniszeichenfolge an
	            str1 = str1 + SerialCode._allowedChars[index];
            }
            
			if(str1.Substring(0,9) == this.GetVolumeSerial("C").Substring(0,9))
                return true;
            else
				return false;
		}
		/// <summary>
		/// Builds the license line for the About box from the .LIC file without validating the key.
		/// If the file is missing, or has fewer than 50 characters once line breaks, dashes and
		/// spaces are removed, the line reports View with no expiry. Otherwise it reports the
		/// decoded level and date. Texts come from rm for cult, with German fallbacks when a
		/// resource is missing.
		/// </summary>
		internal string GetDate(CultureInfo cult, ResourceManager rm)
		{
			string path = GetMyAppDataFolder() + "//" + Assembly.GetAssembly (typeof(MainGui)).GetName ().Name + "//" + Assembly.GetAssembly (typeof(MainGui)).GetName ().Name;
			path = System.IO.Path.ChangeExtension (path, ".LIC");
			if (File.Exists (path)) {
				string s = "";
				// This FileStream is only opened and then closed in finally; the text is actually
				// read by a separate StreamReader on the same path.
				FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
				try{
					System.IO.StreamReader reader = new System.IO.StreamReader(path);
					char[] mybuf = new char[(uint)reader.BaseStream.Length];
					reader.Read(mybuf, 0, mybuf.Length);
					s = new string(mybuf);
					s = s.Replace ("\r", "");
					s = s.Replace ("\n", "");
					reader.Close ();
					reader = null;
				} finally {
					fs.Close ();
					fs = null;
				}
				string s2 = s.Replace ("-", "");
				s2 = s2.Replace (" ", "");
				if (s2.Length < 50) { // Anz Zeichenketten ([A-Z][0-9]) 5 + 10 + 10 + 25
					if (rm.GetString ("AboutBox.LicNever", cult) != null)
						return (LicenseLevel.View).ToString() + " " + rm.GetString ("AboutBox.LicNever", cult);
					else
						return (LicenseLevel.View).ToString() + " Lizenz l\u00e4uft niemals ab.";
				} else {
					if (rm.GetString ("AboutBox.LicExpiresAt", cult) != null)
						return (GetLicense(s)).ToString() + " " + rm.GetString ("AboutBox.LicExpiresAt", cult) + " " + GetDate (s).ToShortDateString ();
					else
						return (GetLicense(s)).ToString() + " Lizenz l\u00e4uft ab am " + GetDate (s).ToShortDateString ();
				}
			} else {
				if (rm.GetString ("AboutBox.LicNever", cult) != null)
					return (LicenseLevel.View).ToString() + " " + rm.GetString ("AboutBox.LicNever", cult);
				else
					return (LicenseLevel.View).ToString() + " Lizenz l\u00e4uft niemals ab.";
			}
		}

		/// <summary>
		/// Always returns true and leaves the outcome in valid; a missing file leaves valid
		/// unchanged. A file whose write time is more than a minute in the future is deleted
		/// without a check. Otherwise valid receives the key check, and the write time is reset to
		/// now, so a clock later set back makes the file look future-dated.
		/// </summary>
		internal bool CheckRegistration()
		{
			/* Prüfe Lizenz-Datei, wenn vorhanden, lese Lizenzschlüssel und prüfe ihn.
			 * Danach wird das Datum der Datei auf das aktuelle Datum gesetzt.
			 */
			
			// Lese aus Datei
			string path = GetMyAppDataFolder() + "//" + Assembly.GetAssembly (typeof(MainGui)).GetName ().Name + "//" + Assembly.GetAssembly (typeof(MainGui)).GetName ().Name;
			path = System.IO.Path.ChangeExtension (path, ".LIC");
			if (File.Exists (path)) {
				string s = "";
				FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
				try{
					System.IO.StreamReader reader = new System.IO.StreamReader(path);
					char[] mybuf = new char[(uint)reader.BaseStream.Length];
					reader.Read(mybuf, 0, mybuf.Length);
					s = new string(mybuf);
				    s = s.Replace ("\r", "");
				    s = s.Replace ("\n", "");
					reader.Close ();
					reader = null;
				} finally {
					fs.Close ();
					fs = null;
				}
				
                if (DateTime.Now.AddMinutes(1) < File.GetLastWriteTime(path))
                {
                    // Datum inkorrekt, Datei löschen
                    File.Delete(path);
                    return true;
                }
				valid = this.CheckRegistration (s);
				this.getLicType();
				// Datum der Datei aktualisieren, um Änderungen der Systemzeit erkennen zu können
				try{
					File.SetLastWriteTime (path, DateTime.Now);
				}catch{
					// Fehler beim Setzen wird ignoriert
				}
			}
			return true;
		}

		/// <summary>
		/// An empty name selects the default .LIC path. An existing file is replaced by the ASCII
		/// bytes of BuildKey, so the written key reflects the current keyHead and keyRandom.
		/// </summary>
		internal void SaveToFile(string fileName)
		{
			if( fileName.Length == 0 )
				fileName = LZ6.Helper.Path.GetMyAppDataFolder() + "//" + Assembly.GetAssembly (typeof(MainGui)).GetName ().Name + "//" + Assembly.GetAssembly (typeof(MainGui)).GetName ().Name + ".LIC";
			if(File.Exists(fileName))
				File.Delete(fileName);

			FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
			try{
				ASCIIEncoding enc = new ASCIIEncoding ();
				byte[] bytes = enc.GetBytes (BuildKey ());
				fs.Write (bytes, 0, bytes.Length);
			}finally{
				fs.Close ();
				fs = null;
			}
		}
	}
}
