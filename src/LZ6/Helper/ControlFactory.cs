using System;
using System.Windows.Forms;

namespace LZ6.Helper
{
    /// <summary>
    /// Copies the settings shown on a page: check boxes, radio buttons, check group boxes and
    /// number fields, matched by control name.
    /// </summary>
    public static class ControlFactory
    {
        /// <summary>
        /// A new control of the same type holding the same settings.
        /// </summary>
        public static Control CloneCtrl(Control source)
        {
            Control clone = (Control)Activator.CreateInstance(source.GetType());
            setstates(source, clone);
            return clone;
        }

        /// <summary>
        /// Puts the settings of source onto the same-named controls of target.
        /// </summary>
        public static void setstates(Control source, Control target)
        {
            foreach (Control s in source.Controls)
            {
                Control t = s.Name == "" ? null : target.Controls[s.Name];
                if (t == null)
                    continue;
                if (s is CheckBox)
                    ((CheckBox)t).Checked = ((CheckBox)s).Checked;
                else if (s is RadioButton)
                    ((RadioButton)t).Checked = ((RadioButton)s).Checked;
                else if (s is CheckGroupBox)
                    ((CheckGroupBox)t).Checked = ((CheckGroupBox)s).Checked;
                else if (s is NumericUpDown)
                    ((NumericUpDown)t).Value = ((NumericUpDown)s).Value;
                setstates(s, t);
            }
        }
    }
}
