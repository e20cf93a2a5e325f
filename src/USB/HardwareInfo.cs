namespace USB
{
	/// <summary>
	/// Identity of the unit as getHardwareInfo formats it from the FC17 answer; like StatusData,
	/// every member is display text.
	/// </summary>
	public class HardwareInfo
	{
		public string sHardwareRevision { get; set; }
		public string sKernelVersion { get; set; }
		public string sKernelDatum { get; set; }
		public string sApplicationVersion { get; set; }
		public string sApplicationDatum { get; set; }
		public string sSeriennummer { get; set; }

		public override string ToString()
		{
			return Tools.ToString(this);
		}
	}
}
