using System;
using System.Drawing;
using System.Windows.Forms;

namespace LZ6.Helper
{
    /// <summary>
    /// A group box whose caption is a check box. With DisableChildrenIfUnchecked the other
    /// controls in the box follow the check box's state.
    /// </summary>
    public class CheckGroupBox : GroupBox
    {
        private CheckBox checkBox = new CheckBox();
        private bool disableChildrenIfUnchecked;

        public CheckGroupBox()
        {
            checkBox.AutoSize = true;
            checkBox.Location = new Point(8, 0);
            checkBox.CheckedChanged += delegate { updateChildren(); };
            Controls.Add(checkBox);
        }

        public override string Text
        {
            get { return checkBox.Text; }
            set { checkBox.Text = value; }
        }

        public bool Checked
        {
            get { return checkBox.Checked; }
            set { checkBox.Checked = value; }
        }

        public CheckState CheckState
        {
            get { return checkBox.CheckState; }
            set { checkBox.CheckState = value; }
        }

        public bool DisableChildrenIfUnchecked
        {
            get { return disableChildrenIfUnchecked; }
            set { disableChildrenIfUnchecked = value; updateChildren(); }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            updateChildren();
        }

        private void updateChildren()
        {
            if (!disableChildrenIfUnchecked)
                return;
            foreach (Control c in Controls)
            {
                if (c != checkBox)
                    c.Enabled = checkBox.Checked;
            }
        }
    }
}
