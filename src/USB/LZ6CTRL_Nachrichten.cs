namespace USB
{
	public enum LZ6CTRL_Nachrichten
	{
		/// <summary>
		/// Message type byte of the LZ6 control frames that the lz6_* helpers send.
		/// </summary>
		LZ6CTRL_NCH = 1
	}
}
