/*
 * Wraps a status control in a tab page: the constructor creates the control, starts its work and
 * keeps it as the culture target, and adjustCulture passes each culture change to it before
 * relabelling the tab.
 */
using System.Globalization;
using System.Windows.Forms;
using VelriNex.Gui;
using VelriNex.Konfig;

namespace LZ6.Gui.TabPages
{
    class Status : TabPage
    {
        ICulture cultureTarget;
        UserControl m;

        internal Status(bool small)
        {
            Text = "Status";

            ControlModulStatus cms = new ControlModulStatus(small);
            cms.StartWork();
            m = cms;
            

            if (m != null)
            {
                this.Controls.Clear();
                if (Text == "")
                    Text = m.ToString();
                m.Text = Text;
                AutoScroll = true;
                this.Controls.Add(m);
                // The cast throws InvalidCastException if the hosted control does not implement
                // ICulture.
                cultureTarget = (ICulture)m;
            }
        }

        public void adjustCulture(System.Resources.ResourceManager rm, CultureInfo culture)
        {
            if (cultureTarget != null)
                cultureTarget.adjustCulture(rm, culture);
            // The tab text changes only when the resource manager has this key for the culture, so
            // otherwise the previous label stays.
            if (rm.GetString("TabPages.Status.Text", culture) != null)
                this.Text = rm.GetString("TabPages.Status.Text", culture);
        }
    }
}
