/*
 * Callback signature that carries a single StatusData object.
 */
namespace USB
{
	public delegate void ChangedStatusDataHandler(StatusData data);
}
