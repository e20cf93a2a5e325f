/*
 * Values 0, 1 and 255; default(USBConnectionStates) is Connection_OK.
 */
namespace USB
{
	public enum USBConnectionStates
	{
		Connection_OK,
		Connection_USB_ERROR,
		Connection_USBOK_CANERROR = 255
	}
}
