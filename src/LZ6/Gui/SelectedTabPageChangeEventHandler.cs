/*
 * Delegate signature for handlers that receive a sender and TabPageChangeEventArgs.
 */
namespace LZ6.Gui
{
	public delegate void SelectedTabPageChangeEventHandler(object sender, TabPageChangeEventArgs e);
}
