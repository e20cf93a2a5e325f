/*
 * Two modes valued 1 and 2; default(VALDEVIKMode) is 0, which names no member.
 */
namespace USB
{
	public enum VALDEVIKMode
	{
		VALDEVIKMode_Bootloader = 1,
		VALDEVIKMode_Konfig = 2
	}
}
