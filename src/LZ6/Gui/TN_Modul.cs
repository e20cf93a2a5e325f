using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using LZ6.Gui.TabPages;
using VelriNex.Gui;
using VelriNex.Konfig;

namespace LZ6.Gui
{
    /// <summary>
    /// The control module (SystemBasis, with the status page) or one motor line (with its
    /// DriveModulEigenschaften). The module node has the System-Eigenschaften child in normal mode
    /// and always the Firmware Update child.
    /// </summary>
    internal class TN_Modul : TN_Base
    {
        public VelriNexElements type;
        UserControl eigenschaften;

        public TN_Modul(VelriNexElements type, TabControl tp, bool NormalMode, bool small)
            : base(type.ToString(), tp)
        {
            this.type = type;
            if (type == VelriNexElements.SystemBasis)
            {
                Status status = new Status(small);
                eigenschaften = (UserControl)status.Controls[0];
                tpl.Add(status);
                if (NormalMode)
                    Nodes.Add(new TN_SystemEigenschaften("System-Eigenschaften", tp, small));
                Nodes.Add(new TN_FirmwareUpdate(tp));
            }
            else
            {
                TabPage page = new TabPage();
                page.AutoScroll = true;
                eigenschaften = new DriveModulEigenschaften(type);
                page.Controls.Add(eigenschaften);
                tpl.Add(page);
            }
            adjustCulture(MainGui.GetLangManager(), MainGui.GetCurCulture());
        }

        /// <summary>
        /// The element this node stands for, which the paste handler compares with the motor lines.
        /// </summary>
        public new VelriNexElements GetType()
        {
            return type;
        }

        public UserControl GetEigenschaften()
        {
            return eigenschaften;
        }

        public override void adjustCulture(ResourceManager rm, CultureInfo culture)
        {
            string s;
            if (type == VelriNexElements.SystemBasis)
            {
                s = rm.GetString("MainGui.TN_Module.s_BasisEigen", culture);
                ((Status)tpl[0]).adjustCulture(rm, culture);
            }
            else
            {
                s = rm.GetString("MainGui.TN_Module.s_Motorlinie", culture);
                if (s != null)
                    s += " " + (int)type;
                ((DriveModulEigenschaften)eigenschaften).adjustCulture(rm, culture);
            }
            if (s != null)
                Text = s;
            if (type != VelriNexElements.SystemBasis)
                tpl[0].Text = Text;
        }
    }
}
