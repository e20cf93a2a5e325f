/*
 * Shows a group of hardware and firmware info labels and offers helpers that turn raw 16-bit
 * readings into display strings with units. The designer-built labels are public, so code outside
 * the control can set their text. The element type passed to the constructor is stored in a field,
 * and culture adjustment is a virtual no-op that subclasses can override.
 */
using System;
using System.Windows.Forms;

using System.Globalization;
using System.Resources;


namespace LZ6.Gui.TabPages
{
    internal partial class StatusBase : UserControl, ICulture
    {
        VelriNex.Konfig.VelriNexElements type;

        public StatusBase(VelriNex.Konfig.VelriNexElements type)
        {
            InitializeComponent();
            
            Text = "dfgdg";

            this.type = type;
        }

        public StatusBase()
        {
            InitializeComponent();
        }

        public void FocusIdent()
        {
        }

        /// <summary>
        /// Each check tests for equality, so a value matching no single status (for example
        /// combined bits) yields an empty string, and a match yields the name with a leading space.
        /// </summary>
        internal string GetTasterStatus(UInt16 v)
        {
            string ret = "";
            if (v == (UInt16)VelriNex.Konfig.DMTastenStatus.Stop) ret += " " + VelriNex.Konfig.DMTastenStatus.Stop.ToString();
            if (v == (UInt16)VelriNex.Konfig.DMTastenStatus.Auf) ret += " " + VelriNex.Konfig.DMTastenStatus.Auf.ToString();
            if (v == (UInt16)VelriNex.Konfig.DMTastenStatus.Zu) ret += " " + VelriNex.Konfig.DMTastenStatus.Zu.ToString();
            return ret;
        }

        /// <summary>
        /// Readings are in thousandths: 12345 gives "12.3 V", with the current culture's decimal
        /// separator.
        /// </summary>
        public string ToVolt(UInt16 val) { return (val / 1000.0).ToString("0.0") + " V"; }
        public string ToAmper(UInt16 val) { return (val / 1000.0).ToString("0.0") + " A"; }
        public string TouAmper(UInt16 val) { return ((double)val).ToString("0.") + " uA"; }
        public string TomAmper(UInt16 val) { return ((double)val).ToString("0.") + " mA"; }
        /// <summary>
        /// Readings are in tenths: 235 gives "23.5 C".
        /// </summary>
        public string ToCelsius(UInt16 val) { return (val / 10.0).ToString("0.0") + " C"; }
        public string ToMeterSec(UInt16 val) { return (val / 10.0).ToString("0.0") + " m/s"; }


        #region > ICulture
        public virtual void adjustCulture(ResourceManager rm, CultureInfo culture)
        {
        }
       #endregion
    }
}
