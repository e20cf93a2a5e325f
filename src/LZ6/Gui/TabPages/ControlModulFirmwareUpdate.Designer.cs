namespace LZ6.Gui.TabPages
{
    partial class ControlModulFirmwareUpdate
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.gb_Flash = new System.Windows.Forms.GroupBox();
            this.btn_ReadFlash = new System.Windows.Forms.Button();
            this.l_FlashStatus = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btn_Start = new System.Windows.Forms.Button();
            this.gb_FirmwareUpdate = new System.Windows.Forms.GroupBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.l_selfrm = new System.Windows.Forms.Label();
            this.l_PfadFlashdatei = new System.Windows.Forms.Label();
            this.txt_FlashDatei = new System.Windows.Forms.TextBox();
            this.btn_FlashSearch = new System.Windows.Forms.Button();
            this.gb_Flash.SuspendLayout();
            this.gb_FirmwareUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb_Flash
            // 
            this.gb_Flash.Controls.Add(this.btn_ReadFlash);
            this.gb_Flash.Controls.Add(this.l_FlashStatus);
            this.gb_Flash.Controls.Add(this.progressBar1);
            this.gb_Flash.Controls.Add(this.btn_Start);
            this.gb_Flash.Location = new System.Drawing.Point(26, 115);
            this.gb_Flash.Margin = new System.Windows.Forms.Padding(2);
            this.gb_Flash.Name = "gb_Flash";
            this.gb_Flash.Padding = new System.Windows.Forms.Padding(2);
            this.gb_Flash.Size = new System.Drawing.Size(527, 93);
            this.gb_Flash.TabIndex = 5;
            this.gb_Flash.TabStop = false;
            // 
            // btn_ReadFlash
            // 
            this.btn_ReadFlash.Location = new System.Drawing.Point(263, 18);
            this.btn_ReadFlash.Name = "btn_ReadFlash";
            this.btn_ReadFlash.Size = new System.Drawing.Size(75, 23);
            this.btn_ReadFlash.TabIndex = 6;
            this.btn_ReadFlash.Text = "Read Flash";
            this.btn_ReadFlash.UseVisualStyleBackColor = true;
            this.btn_ReadFlash.Visible = false;
            this.btn_ReadFlash.Click += new System.EventHandler(this.btn_ReadFlash_Click);
            // 
            // l_FlashStatus
            // 
            this.l_FlashStatus.Location = new System.Drawing.Point(15, 59);
            this.l_FlashStatus.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_FlashStatus.Name = "l_FlashStatus";
            this.l_FlashStatus.Size = new System.Drawing.Size(130, 32);
            this.l_FlashStatus.TabIndex = 7;
            this.l_FlashStatus.Text = "label1";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(149, 59);
            this.progressBar1.Margin = new System.Windows.Forms.Padding(2);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(350, 19);
            this.progressBar1.TabIndex = 6;
            // 
            // btn_Start
            // 
            this.btn_Start.Location = new System.Drawing.Point(400, 23);
            this.btn_Start.Margin = new System.Windows.Forms.Padding(2);
            this.btn_Start.Name = "btn_Start";
            this.btn_Start.Size = new System.Drawing.Size(99, 19);
            this.btn_Start.TabIndex = 6;
            this.btn_Start.Text = "Start";
            this.btn_Start.UseVisualStyleBackColor = true;
            this.btn_Start.Click += new System.EventHandler(this.btn_Start_Click);
            // 
            // gb_FirmwareUpdate
            // 
            this.gb_FirmwareUpdate.Controls.Add(this.comboBox1);
            this.gb_FirmwareUpdate.Controls.Add(this.l_selfrm);
            this.gb_FirmwareUpdate.Controls.Add(this.l_PfadFlashdatei);
            this.gb_FirmwareUpdate.Controls.Add(this.txt_FlashDatei);
            this.gb_FirmwareUpdate.Controls.Add(this.btn_FlashSearch);
            this.gb_FirmwareUpdate.Location = new System.Drawing.Point(26, 8);
            this.gb_FirmwareUpdate.Margin = new System.Windows.Forms.Padding(2);
            this.gb_FirmwareUpdate.Name = "gb_FirmwareUpdate";
            this.gb_FirmwareUpdate.Padding = new System.Windows.Forms.Padding(2);
            this.gb_FirmwareUpdate.Size = new System.Drawing.Size(527, 91);
            this.gb_FirmwareUpdate.TabIndex = 4;
            this.gb_FirmwareUpdate.TabStop = false;
            this.gb_FirmwareUpdate.Text = "Firmware-Update";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Enabled = false;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(149, 22);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(233, 21);
            this.comboBox1.TabIndex = 6;
            // 
            // l_selfrm
            // 
            this.l_selfrm.AutoSize = true;
            this.l_selfrm.Location = new System.Drawing.Point(15, 25);
            this.l_selfrm.Name = "l_selfrm";
            this.l_selfrm.Size = new System.Drawing.Size(103, 13);
            this.l_selfrm.TabIndex = 5;
            this.l_selfrm.Text = "selektierte Firmware:";
            // 
            // l_PfadFlashdatei
            // 
            this.l_PfadFlashdatei.AutoSize = true;
            this.l_PfadFlashdatei.Location = new System.Drawing.Point(15, 60);
            this.l_PfadFlashdatei.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_PfadFlashdatei.Name = "l_PfadFlashdatei";
            this.l_PfadFlashdatei.Size = new System.Drawing.Size(60, 13);
            this.l_PfadFlashdatei.TabIndex = 4;
            this.l_PfadFlashdatei.Text = "Pfad Flash:";
            this.l_PfadFlashdatei.Visible = false;
            // 
            // txt_FlashDatei
            // 
            this.txt_FlashDatei.Location = new System.Drawing.Point(149, 58);
            this.txt_FlashDatei.Margin = new System.Windows.Forms.Padding(2);
            this.txt_FlashDatei.Name = "txt_FlashDatei";
            this.txt_FlashDatei.Size = new System.Drawing.Size(233, 20);
            this.txt_FlashDatei.TabIndex = 1;
            this.txt_FlashDatei.Visible = false;
            // 
            // btn_FlashSearch
            // 
            this.btn_FlashSearch.Location = new System.Drawing.Point(400, 58);
            this.btn_FlashSearch.Margin = new System.Windows.Forms.Padding(2);
            this.btn_FlashSearch.Name = "btn_FlashSearch";
            this.btn_FlashSearch.Size = new System.Drawing.Size(99, 19);
            this.btn_FlashSearch.TabIndex = 0;
            this.btn_FlashSearch.Text = "durchsuchen ...";
            this.btn_FlashSearch.UseVisualStyleBackColor = true;
            this.btn_FlashSearch.Visible = false;
            this.btn_FlashSearch.Click += new System.EventHandler(this.btn_FlashSearch_Click);
            // 
            // ControlModulFirmwareUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gb_Flash);
            this.Controls.Add(this.gb_FirmwareUpdate);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ControlModulFirmwareUpdate";
            this.Size = new System.Drawing.Size(584, 260);
            this.gb_Flash.ResumeLayout(false);
            this.gb_FirmwareUpdate.ResumeLayout(false);
            this.gb_FirmwareUpdate.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label l_PfadFlashdatei;
        private System.Windows.Forms.TextBox txt_FlashDatei;
        private System.Windows.Forms.Button btn_FlashSearch;
        private System.Windows.Forms.GroupBox gb_FirmwareUpdate;
        private System.Windows.Forms.GroupBox gb_Flash;
        private System.Windows.Forms.Button btn_Start;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label l_FlashStatus;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label l_selfrm;
        private System.Windows.Forms.Button btn_ReadFlash;
    }
}
