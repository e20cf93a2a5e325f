/*
 * Callback signature that carries a single HardwareInfo object.
 */
namespace USB
{
	public delegate void ChangedHWInfoDataHandler(HardwareInfo data);
}
