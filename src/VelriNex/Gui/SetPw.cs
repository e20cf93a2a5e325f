/*
 * Fixed dialog that asks for a new password twice and closes with OK only when both boxes hold the
 * same text; otherwise it shows a localized mismatch message. After OK, getPw returns the entry
 * cut to MaxPwLength characters.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using USB;
using LZ6.Helper;

namespace VelriNex.Gui
{
    public class SetPw : Form
    {
        public const int MaxPwLength = 9; //max input? char... see in Helper.Toolsclass

        private IContainer components;

        /// <summary>
        /// Despite its name, this is the lower retype box under l_RetypePass, while tb_newPassword
        /// is the upper one.
        /// </summary>
        private TextBox tb_oldPassword;
        private Button btn_cancel;
        private Button btn_OK;
        private TextBox tb_newPassword;
        private Label l_enterPW;
        private Label l_RetypePass;

        /// <summary>
        /// These stay empty until adjustCulture finds its resources, so a mismatch message can show
        /// with no text.
        /// </summary>
        private string pwmiss = "";
        private string pwmisscap = "";

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tb_oldPassword = new TextBox();
            this.btn_cancel = new Button();
            this.btn_OK = new Button();
            this.tb_newPassword = new TextBox();
            this.l_enterPW = new Label();
            this.l_RetypePass = new Label();
            this.SuspendLayout();
            
            
            this.tb_oldPassword.Location = new System.Drawing.Point(9, 70);
            this.tb_oldPassword.Margin = new System.Windows.Forms.Padding(2);
            this.tb_oldPassword.Name = "tb_oldPassword";
            this.tb_oldPassword.PasswordChar = '*';
            this.tb_oldPassword.Size = new System.Drawing.Size(188, 20);
            this.tb_oldPassword.TabIndex = 1;
            this.btn_cancel.Location = new System.Drawing.Point(117, 93);
            this.btn_cancel.Margin = new System.Windows.Forms.Padding(2);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(80, 19);
            this.btn_cancel.TabIndex = 3;
            this.btn_cancel.Text = "cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.button2_Click);
            //
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(33, 93);
            this.btn_OK.Margin = new System.Windows.Forms.Padding(2);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(80, 19);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.button1_Click);
            //
            // tb_newPassword
            // 
            this.tb_newPassword.Location = new System.Drawing.Point(9, 27);
            this.tb_newPassword.Margin = new System.Windows.Forms.Padding(2);
            this.tb_newPassword.Name = "tb_newPassword";
            this.tb_newPassword.PasswordChar = '*';
            this.tb_newPassword.Size = new System.Drawing.Size(188, 20);
            this.tb_newPassword.TabIndex = 0;
            this.l_enterPW.AutoSize = true;
            this.l_enterPW.Location = new System.Drawing.Point(9, 8);
            this.l_enterPW.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_enterPW.Name = "l_enterPW";
            this.l_enterPW.Size = new System.Drawing.Size(107, 13);
            this.l_enterPW.TabIndex = 7;
            this.l_enterPW.Text = "Enter new Password:";
            this.l_RetypePass.AutoSize = true;
            this.l_RetypePass.Location = new System.Drawing.Point(9, 51);
            this.l_RetypePass.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_RetypePass.Name = "l_RetypePass";
            this.l_RetypePass.Size = new System.Drawing.Size(116, 13);
            this.l_RetypePass.TabIndex = 8;
            this.l_RetypePass.Text = "Retype new Password:";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(208, 117);
            this.Controls.Add(this.l_RetypePass);
            this.Controls.Add(this.l_enterPW);
            this.Controls.Add(this.tb_newPassword);
            this.Controls.Add(this.tb_oldPassword);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_OK);  
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetPw";
            this.Text = "SetPw";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public SetPw()
        {
            InitializeComponent();
            this.adjustCulture(MainGui.GetRM(),MainGui.GetCulture());
        }
        public string getPw()
        {
            // Reading only the retype box is enough, because OK requires it to equal the first
            // box. For example, 12 characters come back as the first 9.
            string s =  tb_oldPassword.Text;
            if (s.Length > MaxPwLength)
                s = s.Substring(0, MaxPwLength);
            return s;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if(tb_oldPassword.Text != tb_newPassword.Text)
            {
                MessageBox.Show(pwmiss, pwmisscap,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        public void adjustCulture(ResourceManager rm, System.Globalization.CultureInfo culture)
        {
            // All texts change only if the title key exists. The other keys are not checked, and
            // GetString returns null for a missing one.
            if (rm.GetString("SetPw.Text", culture) != null)
            {   
                this.Text = rm.GetString("SetPw.Text", culture);
                this.pwmiss = rm.GetString("SetPw.missmatch", culture);
                this.pwmisscap = rm.GetString("SetPw.missmatchcap", culture);
                this.l_enterPW.Text = rm.GetString("SetPw.l_enterPW.Text", culture);
                this.l_RetypePass.Text = rm.GetString("SetPw.l_RetypePass.Text", culture);
                this.btn_OK.Text = rm.GetString("SetPw.b_OK.Text", culture);
                this.btn_cancel.Text = rm.GetString("SetPw.b_can.Text", culture);
            }   
        }//end adjustCulture
        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
    }//end class SetPw
}
