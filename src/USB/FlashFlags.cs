/*
 * Holds a single named flag, whose value is 4.
 */
namespace USB
{
	public enum FlashFlags
	{
		FLASH_FLAG_PGERR = 4
	}
}
