/*
 * Wraps the SystemEigenschaften tab page in a TN_Base node. The constructor builds the page, adds
 * it to tpl and applies the current language at once. Each later adjustCulture call retitles the
 * node and passes the same resource manager and culture on to the page.
 */
using System.Text;
using System.Windows.Forms;
using VelriNex.Gui;
using LZ6.Gui.TabPages;
using System.Resources;
using System.Globalization;

namespace LZ6.Gui
{
    class TN_SystemEigenschaften: TN_Base
    {
        SystemEigenschaften eig = null;
        public TN_SystemEigenschaften(string name, TabControl tp, bool small):base(name, tp)
        {
            eig = new LZ6.Gui.TabPages.SystemEigenschaften(small);
            tpl.Add(eig);
            adjustCulture(MainGui.GetLangManager(), MainGui.GetCurCulture());
        }

        public UserControl GetSystemEigenschaften()
        {
            return eig.GetControl();
        }
        
        public override void adjustCulture(System.Resources.ResourceManager rm, System.Globalization.CultureInfo culture)
        {
            // If the key is missing, the title keeps its previous text.
            if (rm.GetString("MainGui.TN_Module.s_SysEigen", culture) != null)
                this.Text = rm.GetString("MainGui.TN_Module.s_SysEigen", culture);
            if (this.eig != null)
                this.eig.adjustCulture(rm, culture);
        }
    }//end class TN_SystemEigenschaften


}
