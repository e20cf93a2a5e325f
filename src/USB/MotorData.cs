namespace USB
{
	/// <summary>
	/// Settings of one motor line as EepromData.getMotorData reads them from the EEPROM words and
	/// bits.
	/// </summary>
	public class MotorData
	{
		public uint MOTSWOFFTIME;
		public uint LZMSTOPTIME;
		public uint AUTOCLOSETIME;
		public bool STARTSTOP;
		public bool USE_LK3;
		public bool VENT_DISABLE;

		public override string ToString()
		{
			return Tools.ToString(this);
		}
	}
}
