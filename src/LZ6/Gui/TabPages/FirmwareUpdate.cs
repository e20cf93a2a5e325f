/*
 * Builds the firmware-update tab page, which hosts a ControlModulFirmwareUpdate control and passes
 * language changes on to it through ICulture.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using LZ6.Gui.TabPages;
namespace LZ6.Gui.TabPages
{
    class FirmwareUpdate : TabPage
    {
        ICulture cultureTarget;
        UserControl m;
        public FirmwareUpdate(){
            BackColor = SystemColors.Control;
            // The relative path is resolved against the working directory; without Firmware.dll
            // the control is built with the true flag.
            if (System.IO.File.Exists("Firmware.dll")){
                m = new ControlModulFirmwareUpdate();
            }else{
                m = new ControlModulFirmwareUpdate(true);
            }
            this.Text = @"Firmware Update";
            if (m != null) {
                if (Text == "") Text = m.ToString();
                AutoScroll = true;
                Controls.Add(m);
                // The cast throws unless the control implements ICulture.
                cultureTarget = (ICulture)m;
            }
        }
        public void adjustCulture(ResourceManager rm, CultureInfo culture){
            // The English title stays when the resource manager has no entry for this culture.
            if (rm.GetString(@"TabPages.FirmwareUpdate.Text", culture) != null) {
                Text = rm.GetString(@"TabPages.FirmwareUpdate.Text", culture);
            }
            if (cultureTarget != null) {
                cultureTarget.adjustCulture(rm, culture);
            }
        }
        public UserControl GetControl(){
            return m;
        }
	}
}
