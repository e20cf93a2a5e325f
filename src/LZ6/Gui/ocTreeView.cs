using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace LZ6.Gui
{
	/// <summary>
	/// The main window's tree. The designer sets DrawMode OwnerDrawAll, so it draws its nodes:
	/// indented text, the selected node highlighted.
	/// </summary>
	internal class ocTreeView : TreeView
	{
		protected override void OnDrawNode(DrawTreeNodeEventArgs e)
		{
			if (e.Node.Bounds.IsEmpty)
				return;
			bool selected = (e.State & TreeNodeStates.Selected) != 0;
			e.Graphics.FillRectangle(new SolidBrush(selected ? SystemColors.Highlight : BackColor), e.Bounds);
			int x = e.Node.Level * Indent + 4;
			TextRenderer.DrawText(e.Graphics, e.Node.Text, Font, new Point(x, e.Bounds.Top + (e.Bounds.Height - Font.Height) / 2),
				selected ? SystemColors.HighlightText : Color.White);
		}

		/// <summary>
		/// Hands the culture to every node.
		/// </summary>
		public void adjustCulture(ResourceManager rm, CultureInfo culture)
		{
			adjustCulture(Nodes, rm, culture);
		}

		private void adjustCulture(TreeNodeCollection nodes, ResourceManager rm, CultureInfo culture)
		{
			foreach (TreeNode n in nodes)
			{
				if (n is TN_Base)
					((TN_Base)n).adjustCulture(rm, culture);
				adjustCulture(n.Nodes, rm, culture);
			}
		}
	}
}
