/*
 * Shows a modal password prompt near the top of the primary screen and reports OK or Cancel
 * through DialogResult. The caller reads the entered text afterwards with getPw.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace VelriNex.Gui
{
    public partial class CheckPw : Form
    {
        public CheckPw()
        {
            InitializeComponent();
            // Enter pressed in the password box is handled like the OK button.
            tb_Password.KeyPress += new KeyPressEventHandler(CheckKeys);
            StartPosition = FormStartPosition.Manual;
            // The form is centred horizontally at the top edge: a 1920 pixel screen and a 221
            // pixel form give x = (1920 - 221) / 2 = 849.
            DesktopLocation = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, 0);
            adjustCulture(MainGui.GetRM(), MainGui.GetCulture());
        }
        private void CheckKeys(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') {
                button1_Click(null, null);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        public string getPw()
        {
            string s = tb_Password.Text;
            // Input longer than SetPw.MaxPwLength keeps only its first MaxPwLength characters.
            if (s.Length > SetPw.MaxPwLength) s = s.Substring(0, SetPw.MaxPwLength);
            return s;
        }
        public void adjustCulture(System.Resources.ResourceManager rm, System.Globalization.CultureInfo culture){
            // Only the window title key is checked, and its presence triggers all four
            // replacements; the other three keys are read without their own check.
            if (rm.GetString("CheckPw.Text", culture) != null) {
                this.Text = rm.GetString("CheckPw.Text", culture);
                l_EnterPW.Text = rm.GetString("CheckPw.label.Text",culture);
                btn_ok.Text = rm.GetString("CheckPw.b_ok.Text", culture);
                btn_cancel.Text = rm.GetString("CheckPw.b_can.Text", culture);
            }
        }
    }
}
