/*
 * Delegate signature for handlers that receive a sender and CharValidationFailedEventArgs.
 */
namespace LZ6.Helper
{
	public delegate void CharValidationFailedEventHandler(object sender, CharValidationFailedEventArgs e);
}
