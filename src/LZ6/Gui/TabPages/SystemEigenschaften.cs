using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace LZ6.Gui.TabPages
{
    /// <summary>
    /// The tab page around ControlModulSystemEigenschaften, as Status and FirmwareUpdate are
    /// around theirs.
    /// </summary>
    class SystemEigenschaften : TabPage
    {
        ControlModulSystemEigenschaften m;

        public SystemEigenschaften(bool small)
        {
            BackColor = SystemColors.Control;
            Text = "System-Eigenschaften";
            AutoScroll = true;
            m = new ControlModulSystemEigenschaften(small);
            Controls.Add(m);
        }

        public UserControl GetControl()
        {
            return m;
        }

        public void adjustCulture(ResourceManager rm, CultureInfo culture)
        {
            if (rm.GetString("TabPages.SystemEigenschaften.Text", culture) != null)
                Text = rm.GetString("TabPages.SystemEigenschaften.Text", culture);
            m.adjustCulture(rm, culture);
        }
    }
}
