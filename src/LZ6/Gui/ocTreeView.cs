using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace LZ6.Gui
{
	/// <summary>
	/// The main window's tree. The designer sets DrawMode OwnerDrawAll, so it draws its nodes:
	/// the plus/minus box of a node with children where a click toggles it, the text at the node's
	/// bounds, the selected row highlighted.
	/// </summary>
	internal class ocTreeView : TreeView
	{
		protected override void OnDrawNode(DrawTreeNodeEventArgs e)
		{
			if (e.Node.Bounds.IsEmpty)
				return;
			bool selected = (e.State & TreeNodeStates.Selected) != 0;
			using (SolidBrush back = new SolidBrush(selected ? SystemColors.Highlight : BackColor))
				e.Graphics.FillRectangle(back, e.Bounds);
			Color fore = selected ? SystemColors.HighlightText : Color.White;
			int middle = e.Bounds.Top + e.Bounds.Height / 2;
			if (ShowPlusMinus && e.Node.Nodes.Count > 0)
			{
				// The glyph sits in the indent column left of the text, where a click toggles it.
				Rectangle box = new Rectangle(e.Node.Bounds.X - 14, middle - 4, 8, 8);
				using (Pen pen = new Pen(fore))
				{
					e.Graphics.DrawRectangle(pen, box);
					e.Graphics.DrawLine(pen, box.Left + 2, middle, box.Right - 2, middle);
					if (!e.Node.IsExpanded)
						e.Graphics.DrawLine(pen, box.Left + 4, box.Top + 2, box.Left + 4, box.Bottom - 2);
				}
			}
			TextRenderer.DrawText(e.Graphics, e.Node.Text, Font, new Point(e.Node.Bounds.X, middle - Font.Height / 2), fore);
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
