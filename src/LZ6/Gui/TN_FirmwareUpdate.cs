using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using LZ6.Gui.TabPages;
using VelriNex.Gui;

namespace LZ6.Gui
{
    internal class TN_FirmwareUpdate : TN_Base
    {
        FirmwareUpdate fw = new FirmwareUpdate();

        public TN_FirmwareUpdate(TabControl tp) : base("Firmware Update", tp)
        {
            tpl.Add(fw);
            adjustCulture(MainGui.GetLangManager(), MainGui.GetCurCulture());
        }

        public UserControl GetFirmwareUpdate()
        {
            return fw.GetControl();
        }

        public override void adjustCulture(ResourceManager rm, CultureInfo culture)
        {
            fw.adjustCulture(rm, culture);
            Text = fw.Text;
        }
    }
}
