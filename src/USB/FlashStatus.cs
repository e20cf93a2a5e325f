/*
 * Status values 1 through 5; default(FlashStatus) is 0, which names no member.
 */
namespace USB
{
	public enum FlashStatus
	{
		FLASH_BUSY = 1,
		FLASH_ERROR_PG = 2,
		FLASH_ERROR_WRP = 3,
		FLASH_COMPLETE = 4,
		FLASH_TIMEOUT = 5
	}
}
