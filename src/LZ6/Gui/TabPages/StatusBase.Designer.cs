namespace LZ6.Gui.TabPages
{
    partial class StatusBase
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.v_HardwareRevision = new System.Windows.Forms.Label();
            this.v_KernelVersion = new System.Windows.Forms.Label();
            this.v_KernelDate = new System.Windows.Forms.Label();
            this.v_ApplicationDate = new System.Windows.Forms.Label();
            this.l_ApplicationDate = new System.Windows.Forms.Label();
            this.l_KernelDate = new System.Windows.Forms.Label();
            this.l_KernelVersion = new System.Windows.Forms.Label();
            this.l_HardwareRevision = new System.Windows.Forms.Label();
            this.gb_HardwareInfo = new System.Windows.Forms.GroupBox();
            this.v_SerialNumber = new System.Windows.Forms.Label();
            this.l_SerialNumber = new System.Windows.Forms.Label();
            this.v_ApplicationVersion = new System.Windows.Forms.Label();
            this.l_ApplicationVersion = new System.Windows.Forms.Label();
            this.gb_HardwareInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // v_HardwareRevision
            // 
            this.v_HardwareRevision.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_HardwareRevision.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_HardwareRevision.Location = new System.Drawing.Point(179, 24);
            this.v_HardwareRevision.MaximumSize = new System.Drawing.Size(100, 14);
            this.v_HardwareRevision.MinimumSize = new System.Drawing.Size(100, 14);
            this.v_HardwareRevision.Name = "v_HardwareRevision";
            this.v_HardwareRevision.Size = new System.Drawing.Size(100, 14);
            this.v_HardwareRevision.TabIndex = 19;
            this.v_HardwareRevision.Text = " 1";
            this.v_HardwareRevision.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // v_KernelVersion
            // 
            this.v_KernelVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_KernelVersion.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_KernelVersion.Location = new System.Drawing.Point(179, 38);
            this.v_KernelVersion.MaximumSize = new System.Drawing.Size(100, 14);
            this.v_KernelVersion.MinimumSize = new System.Drawing.Size(100, 14);
            this.v_KernelVersion.Name = "v_KernelVersion";
            this.v_KernelVersion.Size = new System.Drawing.Size(100, 14);
            this.v_KernelVersion.TabIndex = 18;
            this.v_KernelVersion.Text = " 1.1.1";
            this.v_KernelVersion.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // v_KernelDate
            // 
            this.v_KernelDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_KernelDate.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_KernelDate.Location = new System.Drawing.Point(179, 52);
            this.v_KernelDate.MaximumSize = new System.Drawing.Size(100, 14);
            this.v_KernelDate.MinimumSize = new System.Drawing.Size(100, 14);
            this.v_KernelDate.Name = "v_KernelDate";
            this.v_KernelDate.Size = new System.Drawing.Size(100, 14);
            this.v_KernelDate.TabIndex = 17;
            this.v_KernelDate.Text = "5.3.2008";
            this.v_KernelDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // v_ApplicationDate
            // 
            this.v_ApplicationDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_ApplicationDate.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_ApplicationDate.Location = new System.Drawing.Point(179, 80);
            this.v_ApplicationDate.MaximumSize = new System.Drawing.Size(100, 14);
            this.v_ApplicationDate.MinimumSize = new System.Drawing.Size(100, 14);
            this.v_ApplicationDate.Name = "v_ApplicationDate";
            this.v_ApplicationDate.Size = new System.Drawing.Size(100, 14);
            this.v_ApplicationDate.TabIndex = 16;
            this.v_ApplicationDate.Text = "5.3.2008";
            this.v_ApplicationDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // l_ApplicationDate
            // 
            this.l_ApplicationDate.AutoSize = true;
            this.l_ApplicationDate.Location = new System.Drawing.Point(20, 80);
            this.l_ApplicationDate.Name = "l_ApplicationDate";
            this.l_ApplicationDate.Size = new System.Drawing.Size(96, 13);
            this.l_ApplicationDate.TabIndex = 13;
            this.l_ApplicationDate.Text = "Applikation Datum:";
            // 
            // l_KernelDate
            // 
            this.l_KernelDate.AutoSize = true;
            this.l_KernelDate.Location = new System.Drawing.Point(20, 52);
            this.l_KernelDate.Name = "l_KernelDate";
            this.l_KernelDate.Size = new System.Drawing.Size(74, 13);
            this.l_KernelDate.TabIndex = 12;
            this.l_KernelDate.Text = "Kernel Datum:";
            // 
            // l_KernelVersion
            // 
            this.l_KernelVersion.AutoSize = true;
            this.l_KernelVersion.Location = new System.Drawing.Point(20, 38);
            this.l_KernelVersion.Name = "l_KernelVersion";
            this.l_KernelVersion.Size = new System.Drawing.Size(78, 13);
            this.l_KernelVersion.TabIndex = 11;
            this.l_KernelVersion.Text = "Kernel Version:";
            // 
            // l_HardwareRevision
            // 
            this.l_HardwareRevision.AutoSize = true;
            this.l_HardwareRevision.Location = new System.Drawing.Point(20, 24);
            this.l_HardwareRevision.Name = "l_HardwareRevision";
            this.l_HardwareRevision.Size = new System.Drawing.Size(73, 13);
            this.l_HardwareRevision.TabIndex = 10;
            this.l_HardwareRevision.Text = "HW-Revision:";
            // 
            // gb_HardwareInfo
            // 
            this.gb_HardwareInfo.BackColor = System.Drawing.SystemColors.Control;
            this.gb_HardwareInfo.Controls.Add(this.v_SerialNumber);
            this.gb_HardwareInfo.Controls.Add(this.l_SerialNumber);
            this.gb_HardwareInfo.Controls.Add(this.v_ApplicationVersion);
            this.gb_HardwareInfo.Controls.Add(this.l_ApplicationVersion);
            this.gb_HardwareInfo.Controls.Add(this.v_HardwareRevision);
            this.gb_HardwareInfo.Controls.Add(this.v_KernelVersion);
            this.gb_HardwareInfo.Controls.Add(this.v_KernelDate);
            this.gb_HardwareInfo.Controls.Add(this.v_ApplicationDate);
            this.gb_HardwareInfo.Controls.Add(this.l_ApplicationDate);
            this.gb_HardwareInfo.Controls.Add(this.l_KernelDate);
            this.gb_HardwareInfo.Controls.Add(this.l_KernelVersion);
            this.gb_HardwareInfo.Controls.Add(this.l_HardwareRevision);
            this.gb_HardwareInfo.Location = new System.Drawing.Point(300, 8);
            this.gb_HardwareInfo.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.gb_HardwareInfo.Name = "gb_HardwareInfo";
            this.gb_HardwareInfo.Padding = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.gb_HardwareInfo.Size = new System.Drawing.Size(301, 180);
            this.gb_HardwareInfo.TabIndex = 42;
            this.gb_HardwareInfo.TabStop = false;
            this.gb_HardwareInfo.Text = "Hardware-Info";
            // 
            // v_SerialNumber
            // 
            this.v_SerialNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_SerialNumber.AutoSize = true;
            this.v_SerialNumber.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_SerialNumber.Location = new System.Drawing.Point(179, 94);
            this.v_SerialNumber.MaximumSize = new System.Drawing.Size(100, 14);
            this.v_SerialNumber.MinimumSize = new System.Drawing.Size(100, 14);
            this.v_SerialNumber.Name = "v_SerialNumber";
            this.v_SerialNumber.Size = new System.Drawing.Size(100, 14);
            this.v_SerialNumber.TabIndex = 25;
            this.v_SerialNumber.Text = "0190";
            this.v_SerialNumber.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // l_SerialNumber
            // 
            this.l_SerialNumber.AutoSize = true;
            this.l_SerialNumber.Location = new System.Drawing.Point(20, 93);
            this.l_SerialNumber.Name = "l_SerialNumber";
            this.l_SerialNumber.Size = new System.Drawing.Size(53, 13);
            this.l_SerialNumber.TabIndex = 24;
            this.l_SerialNumber.Text = "Serial No:";
            // 
            // v_ApplicationVersion
            // 
            this.v_ApplicationVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_ApplicationVersion.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_ApplicationVersion.Location = new System.Drawing.Point(179, 66);
            this.v_ApplicationVersion.MaximumSize = new System.Drawing.Size(100, 14);
            this.v_ApplicationVersion.MinimumSize = new System.Drawing.Size(100, 14);
            this.v_ApplicationVersion.Name = "v_ApplicationVersion";
            this.v_ApplicationVersion.Size = new System.Drawing.Size(100, 14);
            this.v_ApplicationVersion.TabIndex = 23;
            this.v_ApplicationVersion.Text = " 1.1.1";
            this.v_ApplicationVersion.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // l_ApplicationVersion
            // 
            this.l_ApplicationVersion.AutoSize = true;
            this.l_ApplicationVersion.Location = new System.Drawing.Point(20, 66);
            this.l_ApplicationVersion.Name = "l_ApplicationVersion";
            this.l_ApplicationVersion.Size = new System.Drawing.Size(100, 13);
            this.l_ApplicationVersion.TabIndex = 22;
            this.l_ApplicationVersion.Text = "Applikation Version:";
            // 
            // StatusBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.gb_HardwareInfo);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "StatusBase";
            this.Size = new System.Drawing.Size(793, 735);
            this.gb_HardwareInfo.ResumeLayout(false);
            this.gb_HardwareInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gb_HardwareInfo;
        public System.Windows.Forms.Label v_HardwareRevision;
        public System.Windows.Forms.Label v_KernelVersion;
        public System.Windows.Forms.Label v_KernelDate;
        public System.Windows.Forms.Label v_ApplicationDate;
        public System.Windows.Forms.Label l_ApplicationDate;
        public System.Windows.Forms.Label l_KernelDate;
        public System.Windows.Forms.Label l_KernelVersion;
        public System.Windows.Forms.Label l_HardwareRevision;
        public System.Windows.Forms.Label v_SerialNumber;
        public System.Windows.Forms.Label l_SerialNumber;
        public System.Windows.Forms.Label v_ApplicationVersion;
        public System.Windows.Forms.Label l_ApplicationVersion;
    }
}
