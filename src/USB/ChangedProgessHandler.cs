/*
 * Callback signature that carries an integer value and a string message.
 */
namespace USB
{
	public delegate void ChangedProgessHandler(int value, string message);
}
