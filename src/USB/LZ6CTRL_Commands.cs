/*
 * The first member is 1 and the rest follow implicitly, giving 1 through 8.
 */
namespace USB
{
	public enum LZ6CTRL_Commands
	{
		LZ6CTRL_POLLNKRUNS = 1,
		LZ6CTRL_SW_OPEN,
		LZ6CTRL_SW_CLOSE,
		LZ6CTRL_SW_STOP,
		LZ6CTRL_LK_SETPOS,
		LZ6CTRL_LK_GETPOS,
		LZ6CTRL_SET_POS_SPEED,
		LZ6CTRL_GET_FBREAL
	}
}
