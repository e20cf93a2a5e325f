/*
 * Keeps a 64-word image of the device configuration and gives typed access to it: whole words,
 * single bits counted across words, per-line motor settings, controller flags, and CAN, wind and
 * rain fields packed into word bytes. A checksum over all words can be computed and set beside the
 * separately filled stored checksum. The image is saved to and loaded from XML, and Clone copies
 * its words.
 */
using System;

using System.IO;

using System.Xml.Serialization;

using System.Windows.Forms;

using log4net;
using log4net.Config;


namespace USB{
	public class EepromData{
		
        private static readonly byte[] swidx = new byte[7] { 3, 3, 4, 5, 6, 7, 8 };
        private static readonly byte[] lzidx = new byte[7] { 9, 9, 10, 11, 12, 13, 14 };
        private static readonly byte[] acidx = new byte[7] { 15, 15, 16, 17, 18, 19, 20 };

        public bool errorWhileReading = false;

		public uint checksum;	//will be loaded when connecting our device...
		private _EepromData dat = new _EepromData();
		private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(EepromData));

        public uint getUintValue(byte pos){
			return dat.data[pos];
		}//end getUintValue
		public void setUintValue(byte pos,uint val){
			dat.data[pos] = val;
		}//end setUintValue

		
		
		
		//=======================================================
		//=========Checksummen-Tools=============================
		//=======================================================

		/*
		 * Berechnet die Checksumme
		 */
		private uint _CalculatedChecksum(){
			// Sums all 64 words in the default unchecked uint arithmetic, so a total past
			// uint.MaxValue wraps around.
			uint ret = 0;
			for(int i=0; i<64;++i)
				ret += dat.data[i];
			return ret;
		}
		
		/* 
		 * gibt Checksumme als hex-String zurück
		 */
		public string StoredCheckSumAsHex() {
			return String.Format("0x{0:X}", checksum);
		}
		
		/* 
		 * gibt Checksumme als hex-String zurück
		 */
		public string CalculatedChecksumAsHex() {
			// Formats the sum as uppercase hex without padding, and passes it with 4 to
			// Tools.GetLast before adding the 0x prefix.
			return "0x" + Tools.GetLast(string.Format("{0:X}", _CalculatedChecksum()), 4);
		}
		
		
		/* 
		 * berechnet die Checksumme
		 * gibt sie in einem Int zurück
		 */
		public uint CalculatedChecksumAsUint() {
			// Turns the text from CalculatedChecksumAsHex back into a number, so the result holds
			// only what that text kept. For example, 0x1A2B parses to 6699.
			string ret = CalculatedChecksumAsHex();
			if (ret.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
				ret = ret.Substring(2);
			return Convert.ToUInt32(ret, 16);
		}
		//================================================
		//========================================================
		
		
		
		
		/*
		 * bit bearbeiten,
		 * gibt den wert des bits i als bool
		 * 
		 */
		public bool getBitValue(int i) {
			// Bit i lives in word (i+1)/16 at offset i-16*word. For example, i=32 gives word 2,
			// bit 0, and i=40 gives word 2, bit 8.
			int idx = (i + 1) / 16;
			int shiftidx = i - 16 * idx;
			
			int testValue = 1 << shiftidx;
			
			if ((dat.data[idx] & testValue) != 0)
				return true;
			
			return false;
		}//end getBitValue
		
		/*
		 * setzt den wert des bits i auf das gegebene bool.
		 */
		public void setBitValue(int i, bool value) {
			int idx = (i+1)/16;
			int shiftidx = i - 16*idx;
            uint bitMask = System.Convert.ToUInt32(1 << shiftidx); 
			if (value)
				dat.data[idx] |=  bitMask;
			else
				dat.data[idx] &= ~bitMask;
		}//end setBitValue

		/*
		 * dieser kram ist etwas umständlich zu behandeln, drum abgeschottet...
		 */
		public MotorData getMotorData(int line) {
			if (line < 1 || line > 6)
				throw new Exception("line out of Range");
			MotorData ret = new MotorData();
			ret.MOTSWOFFTIME = dat.data[ 2 + line];
			ret.LZMSTOPTIME  = dat.data[ 8 + line];
			ret.AUTOCLOSETIME= dat.data[14 + line];
			
			ret.STARTSTOP    = getBitValue(15 + line);
			ret.USE_LK3      = getBitValue(23 + line);
			ret.VENT_DISABLE = getBitValue(39 + line);
			
			return ret;
		}//end getMotorData
		
		/*
		 * ebensoabgeschottet wie getMotorData
		 */
		public void setMotorData(int line, MotorData motorData) {
			// Writes the same words and bits that getMotorData reads, but without its range check,
			// so line must already be 1 to 6.
			dat.data[ 2 + line] = motorData.MOTSWOFFTIME;
			dat.data[ 8 + line] = motorData.LZMSTOPTIME;
			dat.data[14 + line] = motorData.AUTOCLOSETIME;
			setBitValue(15 + line, motorData.STARTSTOP);
			setBitValue(23 + line, motorData.USE_LK3);
			setBitValue(39 + line, motorData.VENT_DISABLE);
		}//end setMotorData
		
		
		//booleanwerte für aktive Controller
		public bool LON_ACTIVE {
			// Flags 32 to 36 map to bits 0 to 4 of word 2, the same word that holds the
			// VENT_DISABLE bits.
			get { return this.getBitValue(32); }
			set { this.setBitValue(32, value); }
		}
		public bool ZWAVE_ACTIVE {
			get { return this.getBitValue(33); }
			set { this.setBitValue(33, value); }
		}
		public bool GEN_ACTIVE {
			get { return this.getBitValue(34); }
			set { this.setBitValue(34, value); }
		}
		public bool CAN_ACTIVE {
			get { return this.getBitValue(35); }
			set { this.setBitValue(35, value); }
		}
		public bool KNX_ACTIVE {
			get { return this.getBitValue(36); }
			set { this.setBitValue(36, value); }
		}

		//CAN-Optionen
		public string CAN_ADR {
			// Word 22 holds the CAN address in its low byte and the count in the bits above it.
			get { return Convert.ToString((dat.data[22] & 0x00FF)); }
		}
		public string CAN_Count {
			get { return Convert.ToString((dat.data[22] >> 8)); }
		}

		//Wind/Regen- Modus
		public string WindtreshAsString { get { return String.Format("{0:D}.{1:D}", (dat.data[29] / 10), (dat.data[29] % 10)); } }
		public decimal Windtresh {
			// Word 29 stores tenths, so 57 reads as 5.7. The setter truncates, so 5.75 is stored
			// as 57.
			get { return (decimal)dat.data[29] / 10;}
			set { dat.data[29] = (uint)(value*10); }
		}
		public byte WindsensorType {
			get { return (byte)(dat.data[30] >> 8);	}
		}
		public byte RainsensorType {
			get { return (byte)(dat.data[30] & 255);	}
		}
		public byte WindsensorOnDelay{
			get { return (byte)(dat.data[31] >> 8);	}
			// Each delay setter clears only its own half before ORing in the new byte: 255 keeps
			// the low byte and 65280 keeps the high byte. For example, 0x0A05 with an on-delay of
			// 3 becomes 0x0305.
			set { dat.data[31] &=         255;
				  dat.data[31] |= (uint)value << 8;	}
		}
		public byte WindsensorOffDelay {
			get { return (byte)(dat.data[31] & 255);	}
			set { dat.data[31] &=      65280;
				  dat.data[31] |= (uint)value; }
		}
		
		public override string ToString(){
			string s = Tools.ToString(this);
			for (int i = 1; i <= 6; i++)
				s += "--- Motorlinie " + i + " ---\n"
					+ getMotorData(i).ToString()
					;
			return s;
		}

		public bool CheckPW(string s){
			return true;
		}//end CheckPW
		
		public void LoadKonfig(){
		}//end LoadKonfig
		
		public void SaveKonfig(){
		}//end SaveKonfig
		
		
		public bool isPWCheckNeeded(){
			return false;
		}//end isPWCheckNeeded
		
		public void SetPW(string pw){
		}//end SetPW
		public void RemovePW(){
		}//end RemovePW
		
		public void RemoveWartung(){
		}//end RemoveWartung

        public void saveToFile(string filename)
        {
            XmlSerializer xmlSer = new XmlSerializer(typeof(_EepromData));
            TextWriter txtWri = new StreamWriter(filename);
            xmlSer.Serialize(txtWri, dat);
            txtWri.Close();
        }

        public void loadFromFile(string filename)
        {
            XmlSerializer xmlSer = new XmlSerializer(typeof(_EepromData));
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
            try
            {
                // dat is replaced only if deserialization succeeds, and the stream is closed
                // either way.
                dat = (_EepromData)xmlSer.Deserialize(fs);
            }
            finally
            {
                fs.Close();
            }
        }

        public EepromData Clone()
        {
            // Only the words are copied, so checksum and errorWhileReading keep their defaults in
            // the copy.
            EepromData ret = new EepromData();
            for (int i = 0; i < dat.data.Length; i++)
            {
                ret.dat.data[i] = this.dat.data[i];
            }
            return ret;
        }
	}//end class EepromData
}//end namespace USB
