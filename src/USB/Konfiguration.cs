namespace USB
{
	/// <summary>
	/// The unit's clock: seconds since 2009-01-01, read and set over the USB commands.
	/// </summary>
	public static class Konfiguration
	{
		public static uint GetTime()
		{
			uint time;
			Controller.getInstance().usb.SendCommand(Commands.CM_GetTime, 0, out time);
			return time;
		}

		public static void SetTime(uint time)
		{
			uint dummy;
			Controller.getInstance().usb.SendCommand(Commands.CM_SetTime, time, out dummy);
		}

		public static void SetSaveTime(uint time)
		{
			uint dummy;
			Controller.getInstance().usb.SendCommand(Commands.CM_SetServTime, time, out dummy);
		}
	}
}
