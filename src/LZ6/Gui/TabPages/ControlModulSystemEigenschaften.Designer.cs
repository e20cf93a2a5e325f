namespace LZ6.Gui.TabPages
{
    internal partial class ControlModulSystemEigenschaften
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        private void InitializeComponent( )
        {
            this.label94 = new System.Windows.Forms.Label( );
            this.gb_WindAusw = new System.Windows.Forms.GroupBox( );
            this.gb_Wind_Ausschaltverzoegerung = new System.Windows.Forms.GroupBox( );
            this.nu_windAusVerz = new System.Windows.Forms.NumericUpDown( );
            this.label6 = new System.Windows.Forms.Label( );
            this.gb_Wind_Einschaltverzoegerung = new System.Windows.Forms.GroupBox( );
            this.nu_windEinVerz = new System.Windows.Forms.NumericUpDown( );
            this.label7 = new System.Windows.Forms.Label( );
            this.gb_Schwellwert = new System.Windows.Forms.GroupBox( );
            this.nu_Schwellwert = new System.Windows.Forms.NumericUpDown( );
            this.label2 = new System.Windows.Forms.Label( );
            this.gb_Network = new System.Windows.Forms.GroupBox( );
            this.rb_ModBus = new System.Windows.Forms.RadioButton( );
            this.rb_KnxModul = new System.Windows.Forms.RadioButton( );
            this.rb_ZwaveModul = new System.Windows.Forms.RadioButton( );
            this.rb_CanModul = new System.Windows.Forms.RadioButton( );
            this.rb_LonModul = new System.Windows.Forms.RadioButton( );
            this.rb_NA = new System.Windows.Forms.RadioButton( );
            this.gb_WindAusw.SuspendLayout( );
            this.gb_Wind_Ausschaltverzoegerung.SuspendLayout( );
            ( (System.ComponentModel.ISupportInitialize)( this.nu_windAusVerz ) ).BeginInit( );
            this.gb_Wind_Einschaltverzoegerung.SuspendLayout( );
            ( (System.ComponentModel.ISupportInitialize)( this.nu_windEinVerz ) ).BeginInit( );
            this.gb_Schwellwert.SuspendLayout( );
            ( (System.ComponentModel.ISupportInitialize)( this.nu_Schwellwert ) ).BeginInit( );
            this.gb_Network.SuspendLayout( );
            this.SuspendLayout( );
            // 
            // label94
            // 
            this.label94.Location = new System.Drawing.Point( 0, 0 );
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size( 100, 23 );
            this.label94.TabIndex = 0;
            // 
            // gb_WindAusw
            // 
            this.gb_WindAusw.Controls.Add( this.gb_Wind_Ausschaltverzoegerung );
            this.gb_WindAusw.Controls.Add( this.gb_Wind_Einschaltverzoegerung );
            this.gb_WindAusw.Controls.Add( this.gb_Schwellwert );
            this.gb_WindAusw.Location = new System.Drawing.Point( 26, 80 );
            this.gb_WindAusw.Name = "gb_WindAusw";
            this.gb_WindAusw.Size = new System.Drawing.Size( 327, 201 );
            this.gb_WindAusw.TabIndex = 20;
            this.gb_WindAusw.TabStop = false;
            this.gb_WindAusw.Text = "Windauswertung ( nur bei vorhandenem WM )";
            // 
            // gb_Wind_Ausschaltverzoegerung
            // 
            this.gb_Wind_Ausschaltverzoegerung.Controls.Add( this.nu_windAusVerz );
            this.gb_Wind_Ausschaltverzoegerung.Controls.Add( this.label6 );
            this.gb_Wind_Ausschaltverzoegerung.Location = new System.Drawing.Point( 14, 135 );
            this.gb_Wind_Ausschaltverzoegerung.Name = "gb_Wind_Ausschaltverzoegerung";
            this.gb_Wind_Ausschaltverzoegerung.Size = new System.Drawing.Size( 210, 45 );
            this.gb_Wind_Ausschaltverzoegerung.TabIndex = 29;
            this.gb_Wind_Ausschaltverzoegerung.TabStop = false;
            this.gb_Wind_Ausschaltverzoegerung.Text = "Wind-Ausschaltverzögerung";
            // 
            // nu_windAusVerz
            // 
            this.nu_windAusVerz.Location = new System.Drawing.Point( 5, 18 );
            this.nu_windAusVerz.Margin = new System.Windows.Forms.Padding( 2 );
            this.nu_windAusVerz.Maximum = new decimal( new int[] { 200, 0, 0, 0 } );
            this.nu_windAusVerz.Minimum = new decimal( new int[] { 1, 0, 0, 0 } );
            this.nu_windAusVerz.Name = "nu_windAusVerz";
            this.nu_windAusVerz.Size = new System.Drawing.Size( 75, 20 );
            this.nu_windAusVerz.TabIndex = 20;
            this.nu_windAusVerz.Value = new decimal( new int[] { 1, 0, 0, 0 } );
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point( 84, 20 );
            this.label6.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size( 23, 13 );
            this.label6.TabIndex = 21;
            this.label6.Text = "min";
            // 
            // gb_Wind_Einschaltverzoegerung
            // 
            this.gb_Wind_Einschaltverzoegerung.Controls.Add( this.nu_windEinVerz );
            this.gb_Wind_Einschaltverzoegerung.Controls.Add( this.label7 );
            this.gb_Wind_Einschaltverzoegerung.Location = new System.Drawing.Point( 13, 84 );
            this.gb_Wind_Einschaltverzoegerung.Name = "gb_Wind_Einschaltverzoegerung";
            this.gb_Wind_Einschaltverzoegerung.Size = new System.Drawing.Size( 210, 45 );
            this.gb_Wind_Einschaltverzoegerung.TabIndex = 28;
            this.gb_Wind_Einschaltverzoegerung.TabStop = false;
            this.gb_Wind_Einschaltverzoegerung.Text = "Wind-Einschaltverzögerung";
            // 
            // nu_windEinVerz
            // 
            this.nu_windEinVerz.Location = new System.Drawing.Point( 5, 18 );
            this.nu_windEinVerz.Margin = new System.Windows.Forms.Padding( 2 );
            this.nu_windEinVerz.Maximum = new decimal( new int[] { 300, 0, 0, 0 } );
            this.nu_windEinVerz.Minimum = new decimal( new int[] { 10, 0, 0, 0 } );
            this.nu_windEinVerz.Name = "nu_windEinVerz";
            this.nu_windEinVerz.Size = new System.Drawing.Size( 75, 20 );
            this.nu_windEinVerz.TabIndex = 18;
            this.nu_windEinVerz.Value = new decimal( new int[] { 10, 0, 0, 0 } );
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point( 84, 20 );
            this.label7.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size( 12, 13 );
            this.label7.TabIndex = 19;
            this.label7.Text = "s";
            // 
            // gb_Schwellwert
            // 
            this.gb_Schwellwert.Controls.Add( this.nu_Schwellwert );
            this.gb_Schwellwert.Controls.Add( this.label2 );
            this.gb_Schwellwert.Location = new System.Drawing.Point( 14, 33 );
            this.gb_Schwellwert.Name = "gb_Schwellwert";
            this.gb_Schwellwert.Size = new System.Drawing.Size( 210, 45 );
            this.gb_Schwellwert.TabIndex = 27;
            this.gb_Schwellwert.TabStop = false;
            this.gb_Schwellwert.Text = "Schwellwert";
            // 
            // nu_Schwellwert
            // 
            this.nu_Schwellwert.DecimalPlaces = 1;
            this.nu_Schwellwert.Increment = new decimal( new int[] { 1, 0, 0, 65536 } );
            this.nu_Schwellwert.Location = new System.Drawing.Point( 5, 18 );
            this.nu_Schwellwert.Margin = new System.Windows.Forms.Padding( 2 );
            this.nu_Schwellwert.Maximum = new decimal( new int[] { 20, 0, 0, 0 } );
            this.nu_Schwellwert.Minimum = new decimal( new int[] { 1, 0, 0, 0 } );
            this.nu_Schwellwert.Name = "nu_Schwellwert";
            this.nu_Schwellwert.Size = new System.Drawing.Size( 75, 20 );
            this.nu_Schwellwert.TabIndex = 24;
            this.nu_Schwellwert.Value = new decimal( new int[] { 1, 0, 0, 0 } );
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point( 84, 20 );
            this.label2.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 25, 13 );
            this.label2.TabIndex = 25;
            this.label2.Text = "m/s";
            // 
            // gb_Network
            // 
            this.gb_Network.Controls.Add( this.rb_ModBus );
            this.gb_Network.Controls.Add( this.rb_KnxModul );
            this.gb_Network.Controls.Add( this.rb_ZwaveModul );
            this.gb_Network.Controls.Add( this.rb_CanModul );
            this.gb_Network.Controls.Add( this.rb_LonModul );
            this.gb_Network.Controls.Add( this.rb_NA );
            this.gb_Network.Location = new System.Drawing.Point( 26, 12 );
            this.gb_Network.Name = "gb_Network";
            this.gb_Network.Size = new System.Drawing.Size( 527, 49 );
            this.gb_Network.TabIndex = 25;
            this.gb_Network.TabStop = false;
            this.gb_Network.Text = "Netzwerkschnittstelle";
            // 
            // rb_ModBus
            // 
            this.rb_ModBus.AutoSize = true;
            this.rb_ModBus.Location = new System.Drawing.Point( 429, 19 );
            this.rb_ModBus.Name = "rb_ModBus";
            this.rb_ModBus.Size = new System.Drawing.Size( 71, 17 );
            this.rb_ModBus.TabIndex = 5;
            this.rb_ModBus.TabStop = true;
            this.rb_ModBus.Text = "generisch";
            this.rb_ModBus.UseVisualStyleBackColor = true;
            // 
            // rb_KnxModul
            // 
            this.rb_KnxModul.AutoSize = true;
            this.rb_KnxModul.Location = new System.Drawing.Point( 346, 19 );
            this.rb_KnxModul.Name = "rb_KnxModul";
            this.rb_KnxModul.Size = new System.Drawing.Size( 47, 17 );
            this.rb_KnxModul.TabIndex = 4;
            this.rb_KnxModul.Text = "KNX";
            this.rb_KnxModul.UseVisualStyleBackColor = true;
            // 
            // rb_ZwaveModul
            // 
            this.rb_ZwaveModul.AutoSize = true;
            this.rb_ZwaveModul.Location = new System.Drawing.Point( 263, 19 );
            this.rb_ZwaveModul.Name = "rb_ZwaveModul";
            this.rb_ZwaveModul.Size = new System.Drawing.Size( 64, 17 );
            this.rb_ZwaveModul.TabIndex = 3;
            this.rb_ZwaveModul.Text = "ZWAVE";
            this.rb_ZwaveModul.UseVisualStyleBackColor = true;
            this.rb_ZwaveModul.CheckedChanged += new System.EventHandler( this.rb_NA_CheckedChanged );
            // 
            // rb_CanModul
            // 
            this.rb_CanModul.AutoSize = true;
            this.rb_CanModul.Location = new System.Drawing.Point( 169, 19 );
            this.rb_CanModul.Name = "rb_CanModul";
            this.rb_CanModul.Size = new System.Drawing.Size( 47, 17 );
            this.rb_CanModul.TabIndex = 2;
            this.rb_CanModul.Text = "CAN";
            this.rb_CanModul.UseVisualStyleBackColor = true;
            this.rb_CanModul.CheckedChanged += new System.EventHandler( this.rb_NA_CheckedChanged );
            // 
            // rb_LonModul
            // 
            this.rb_LonModul.AutoSize = true;
            this.rb_LonModul.Location = new System.Drawing.Point( 97, 19 );
            this.rb_LonModul.Name = "rb_LonModul";
            this.rb_LonModul.Size = new System.Drawing.Size( 47, 17 );
            this.rb_LonModul.TabIndex = 1;
            this.rb_LonModul.Text = "LON";
            this.rb_LonModul.UseVisualStyleBackColor = true;
            this.rb_LonModul.CheckedChanged += new System.EventHandler( this.rb_NA_CheckedChanged );
            // 
            // rb_NA
            // 
            this.rb_NA.AutoSize = true;
            this.rb_NA.Checked = true;
            this.rb_NA.Location = new System.Drawing.Point( 14, 19 );
            this.rb_NA.Name = "rb_NA";
            this.rb_NA.Size = new System.Drawing.Size( 75, 17 );
            this.rb_NA.TabIndex = 0;
            this.rb_NA.TabStop = true;
            this.rb_NA.Text = "nicht Aktiv";
            this.rb_NA.UseVisualStyleBackColor = true;
            this.rb_NA.CheckedChanged += new System.EventHandler( this.rb_NA_CheckedChanged );
            // 
            // ControlModulSystemEigenschaften
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add( this.gb_Network );
            this.Controls.Add( this.gb_WindAusw );
            this.Margin = new System.Windows.Forms.Padding( 2 );
            this.Name = "ControlModulSystemEigenschaften";
            this.Size = new System.Drawing.Size( 566, 443 );
            this.gb_WindAusw.ResumeLayout( false );
            this.gb_Wind_Ausschaltverzoegerung.ResumeLayout( false );
            this.gb_Wind_Ausschaltverzoegerung.PerformLayout( );
            ( (System.ComponentModel.ISupportInitialize)( this.nu_windAusVerz ) ).EndInit( );
            this.gb_Wind_Einschaltverzoegerung.ResumeLayout( false );
            this.gb_Wind_Einschaltverzoegerung.PerformLayout( );
            ( (System.ComponentModel.ISupportInitialize)( this.nu_windEinVerz ) ).EndInit( );
            this.gb_Schwellwert.ResumeLayout( false );
            this.gb_Schwellwert.PerformLayout( );
            ( (System.ComponentModel.ISupportInitialize)( this.nu_Schwellwert ) ).EndInit( );
            this.gb_Network.ResumeLayout( false );
            this.gb_Network.PerformLayout( );
            this.ResumeLayout( false );
        }

        #endregion

        private System.Windows.Forms.Label label94;
        private System.Windows.Forms.GroupBox gb_WindAusw;
        private System.Windows.Forms.NumericUpDown nu_Schwellwert;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nu_windEinVerz;
        private System.Windows.Forms.NumericUpDown nu_windAusVerz;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox gb_Schwellwert;
        private System.Windows.Forms.GroupBox gb_Wind_Ausschaltverzoegerung;
        private System.Windows.Forms.GroupBox gb_Wind_Einschaltverzoegerung;
        private System.Windows.Forms.GroupBox gb_Network;
        private System.Windows.Forms.RadioButton rb_ZwaveModul;
        private System.Windows.Forms.RadioButton rb_CanModul;
        private System.Windows.Forms.RadioButton rb_LonModul;
        private System.Windows.Forms.RadioButton rb_NA;
        private System.Windows.Forms.RadioButton rb_KnxModul;
        private System.Windows.Forms.RadioButton rb_ModBus;
    }
}
