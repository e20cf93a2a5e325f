using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace LZ6.Gui
{
    /// <summary>
    /// A tree node that owns tab pages; show() puts them into the main window's tab control.
    /// </summary>
    internal class TN_Base : TreeNode
    {
        protected TabControl tp;
        public List<TabPage> tpl = new List<TabPage>();

        public TN_Base(string name, TabControl tp) : base(name)
        {
            this.tp = tp;
        }

        public void show()
        {
            // Mono's TabControl fails to clear its pages while one of them holds the focus.
            if (tp.ContainsFocus && TreeView != null)
                TreeView.Focus();
            tp.TabPages.Clear();
            foreach (TabPage page in tpl)
                tp.TabPages.Add(page);
        }

        public virtual void adjustCulture(ResourceManager rm, CultureInfo culture)
        {
        }
    }
}
