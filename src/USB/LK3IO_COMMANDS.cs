/*
 * Members take implicit values 0 to 4, in declaration order.
 */
namespace USB
{
	public enum LK3IO_COMMANDS
	{
		LK3IO_READRAWDS,
		LK3IO_POLLNKRUNS,
		LK3IO_REQUESTNK,
		LK3IO_WRITENK,
		LK3IO_GETNKDATA
	}
}
