using System;
using System.Windows.Forms;

namespace LZ6.Gui
{
	/// <summary>
	/// The newly selected and the previously selected tab page.
	/// </summary>
	public class TabPageChangeEventArgs : EventArgs
	{
		public readonly TabPage NewPage;
		public readonly TabPage OldPage;

		public TabPageChangeEventArgs(TabPage newPage, TabPage oldPage)
		{
			NewPage = newPage;
			OldPage = oldPage;
		}
	}
}
