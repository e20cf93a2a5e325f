/*
 * Separates permanent from temporary licenses; SerialCode switches to permanent only after a
 * passing level check.
 */
namespace VelriNex.ProductRegistration
{
	public enum LicenseType
	{
        permanent,
		temporarily
	}
}
