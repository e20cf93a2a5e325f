/*
 * Internal contract requiring two parameterless members, Stopit and Continue, from implementers.
 */
namespace LZ6.Gui.TabPages
{
	internal interface ICMThread
	{
		void Stopit();
		void Continue();
	}
}
