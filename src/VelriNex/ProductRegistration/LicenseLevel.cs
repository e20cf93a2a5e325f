/*
 * Ranks license levels as View = 0, Basic = 1, All = 2.
 */
namespace VelriNex.ProductRegistration
{
	public enum LicenseLevel
	{
		View, Basic, All
	}
}
