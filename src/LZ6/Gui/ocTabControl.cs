using System.Windows.Forms;

namespace LZ6.Gui
{
	/// <summary>
	/// The main window's tab control; the tree's nodes put their pages into it.
	/// </summary>
	public class ocTabControl : TabControl
	{
	}
}
