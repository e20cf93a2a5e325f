/*
 * Six function selectors with explicit, consecutive values from 10 through 15.
 */
namespace USB
{
	/// <summary>
	/// No member has the value 0, so default(FC08Fnc) names no member.
	/// </summary>
	public enum FC08Fnc
	{
		MODBUS_FC08_LOOPBACK_CLR_CTR = 10,
		MODBUS_FC08_LOOPBACK_BUS_MSG_CTR = 11,
		MODBUS_FC08_LOOPBACK_BUS_CRC_CTR = 12,
		MODBUS_FC08_LOOPBACK_BUS_EXCEPT_CTR = 13,
		MODBUS_FC08_LOOPBACK_SLAVE_MSG_CTR = 14,
		MODBUS_FC08_LOOPBACK_SLAVE_NO_RESP_CTR = 15
	}
}
