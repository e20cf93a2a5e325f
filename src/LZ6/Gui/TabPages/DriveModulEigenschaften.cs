/*
 * A WinForms user control that shows and edits one drive's operating parameters held in
 * EepromData. LoadBetriebsparameter reads the MotorData slot at index (int)type into checkboxes
 * and number fields. SaveBetriebsparameter builds a new MotorData from those controls and writes
 * it to the same slot, so both depend on the type chosen at construction. The constructors
 * localize the texts through adjustCulture, and the Start button asks the USB layer to reread
 * motor data for the same drive.
 */
using VelriNex;
using VelriNex.Konfig;
using LZ6.Helper;
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using USB;
using VelriNex.Gui;

namespace LZ6.Gui.TabPages
{
    internal class DriveModulEigenschaften : UserControl, ICulture, IBetriebsParameter
    {
        /// <summary>
        /// Here type keeps its default VelriNexElements.None, and Load, Save and the reread button
        /// then use that value's integer as their index.
        /// </summary>
        public DriveModulEigenschaften()
        {
            InitializeComponent();
            Basisinit();
        }

        public DriveModulEigenschaften(VelriNex.Konfig.VelriNexElements type)
        {
            this.type = type;
            InitializeComponent();
            Basisinit();
        }

        public void SetType(VelriNex.Konfig.VelriNexElements type)
        {
        }

        ToolTip labelsToolTip = new ToolTip(new System.ComponentModel.Container());

        private void Basisinit()
        {
            adjustCulture(MainGui.GetLangManager(), MainGui.GetCurCulture());
        }

        /// <summary>
        /// This keeps a counter rather than a flag, so two enable calls need two disable calls to
        /// bring it back to zero.
        /// </summary>
        public void EnableSchrittautomatik(bool enable)
        {
            if (enable)
                bucket++;
            else
                bucket--;
        }

        public void adjustCulture(ResourceManager rm, System.Globalization.CultureInfo culture)
        {
            // A known key is looked up first as a guard. If the resource set has no entry for this
            // culture, nothing is changed and the German default strings below stay in place.
            if (rm.GetString("TabPages.DriveModulEigenschaften.gb_LueftTastfkt.Text", culture) != null)
            {
                USB.Tools.adjustLanguage(this, rm, culture);

                lizenztext = rm.GetString("lizenztext");
                s_LaufTot = rm.GetString("s_LaufTot");
                s_LaufTotCap = rm.GetString("s_LaufTotCap");
            }
        }

        bool displaying = false;
        String lizenztext = "";
        String s_LaufTot = "Es wurden eine ZU Totmann Funktion und die zugeörige AUF Laufzeitfunktion ausgewählt!\nHierbei muss sichergestellt sein, dass die Antriebe über den Taster komplett zugefahren werden,da ansonsten die AUF Laufzeit nicht eingehalten werden kann.";
        String s_LaufTotCap = "Funktionsüberschneidung!";


        private void Form1_MouseLeave(object sender, EventArgs e)
        {
            labelsToolTip.Hide(this);
            displaying = false;
        }

        private void Form1_MouseDownDrawing(object sender, MouseEventArgs e)
        {
            labelsToolTip.ShowAlways = true;
            Control c = this.GetChildAtPoint(e.Location);

            // The first press on a child control shows the tooltip. A press on empty space, or
            // while the tooltip is showing, only clears the flag, so the tooltip is actually
            // hidden only by MouseLeave.
            if (c != null && displaying == false)
            {
                // The offset is relative to c, so the tooltip anchors at its centre. For example,
                // a 116x26 control puts it at (58, 13).
                labelsToolTip.Show(lizenztext, c, c.Width / 2, c.Height / 2);
                displaying = true;
            }
            else
            {
                displaying = false;
            }
        }

        bool hsedis = false;
        private VelriNexElements type = VelriNexElements.None;

        public void EnableLon()
        {

        }

        public void DisableLon()
        {

        }

        public void adjustLicense()
        {

        }

        int bucket = 0;


        /// <summary>
        /// Betriebsparameter aus EepromData in die zugehörigen Steuerelemente eintragen.
        /// </summary>
        /// <param name="data"></param>
        public void LoadBetriebsparameter(USB.EepromData data)
        {
            adjustLicense();

            int i = (int)type;

            MotorData md = data.getMotorData(i);
            
            cb_Lüft_Bus.Checked = md.VENT_DISABLE;
            cb_startstop.Checked = md.STARTSTOP;
            cb_PositionierbefehlperBus.Checked = md.USE_LK3;
            // NumericUpDown.Value throws ArgumentOutOfRangeException for values outside 0..600,
            // the range set in InitializeComponent.
            nu_MotorlinienAbschalt.Value = md.MOTSWOFFTIME;

            nu_Lueftungsdauer.Value = md.AUTOCLOSETIME;
            // A stored 0 means the function is off, so the check state is derived from the value
            // instead of being stored separately.
            cgb_Lueftungsdauer.Checked = md.AUTOCLOSETIME != 0;

            // The stored value is 100 times the displayed seconds, and the division truncates. For
            // example, 2550 loads as 25, and saving then writes back 2500.
            nu_Lueftungslaufzeit.Value = md.LZMSTOPTIME / 100;
            cgb_Lueftungslaufzeit.Checked = md.LZMSTOPTIME != 0;
        }
        /// <summary>
        /// Betriebsparameter aus den zugehörigen Steuerelementen in EepromData eintragen
        /// </summary>
        /// <param name="cfg"></param>
        public void SaveBetriebsparameter(EepromData cfg)
        {
            int i = (int)type;

            // Because a fresh object is used, any MotorData field not assigned below gets its
            // constructor default instead of the value that was loaded.
            MotorData md = new MotorData();

            md.VENT_DISABLE = cb_Lüft_Bus.Checked;
            md.STARTSTOP = cb_startstop.Checked;
            md.USE_LK3 = cb_PositionierbefehlperBus.Checked;
            
            md.MOTSWOFFTIME = (uint)nu_MotorlinienAbschalt.Value;

            // An unchecked group saves 0, which matches the rule in LoadBetriebsparameter that 0
            // unchecks the group on the next load.
            md.AUTOCLOSETIME = cgb_Lueftungsdauer.Checked ? (uint)nu_Lueftungsdauer.Value : 0 /* Totmann aus */;

            // This is the reverse of the load scaling: 25 shown becomes 2500 stored, and an
            // unchecked group stores 0.
            md.LZMSTOPTIME = (uint)(cgb_Lueftungslaufzeit.Checked ? (int)(uint)nu_Lueftungslaufzeit.Value * 100 : 0);
            
            cfg.setMotorData(i, md);
        }

        /// <summary>
        /// This enables both time fields and resets their texts. The two variants below set the
        /// same texts but disable the fields.
        /// </summary>
        private void rb_Mstd_CheckedChanged()
        {
            nu_Lueftungslaufzeit.Enabled = true;
            nu_Lueftungsdauer.Enabled = true;

            nu_Lueftungslaufzeit.Enabled = true;
            nu_Lueftungslaufzeit.Text = "60";
            nu_Lueftungsdauer.Enabled = true;
            nu_Lueftungsdauer.Text = "0";
        }

        private void rb_MMag_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rb_MMag_CheckedChanged()
        {

            nu_Lueftungslaufzeit.Enabled = false;
            nu_Lueftungsdauer.Enabled = false;

            nu_Lueftungslaufzeit.Enabled = false;
            nu_Lueftungslaufzeit.Text = "60";
            nu_Lueftungsdauer.Enabled = false;
            nu_Lueftungsdauer.Text = "0";
        }

        private void rb_MGas_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rb_MGas_CheckedChanged()
        {

            nu_Lueftungslaufzeit.Enabled = false;
            nu_Lueftungsdauer.Enabled = false;

            nu_Lueftungslaufzeit.Enabled = false;
            nu_Lueftungslaufzeit.Enabled = false;
            nu_Lueftungslaufzeit.Text = "60";
            nu_Lueftungsdauer.Enabled = false;
            nu_Lueftungsdauer.Text = "0";
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // The reread call takes an index one below the EepromData slot. If the cast gives 0,
            // the byte wraps to 255 before the call.
            byte i = (byte)type;
            i--;
            Controller.getInstance().usb.rereadMotorData(i);
        }
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(DriveModulEigenschaften));

        private System.ComponentModel.IContainer components = null;
        private Label l_LaufZinAufR;
        private NumericUpDown nu_Lueftungslaufzeit;
        private GroupBox gb_Laufzeit;
        private Label label1;
        private Label label5;
        private Label l_AntriebSchlNach;
        private GroupBox gb_mlpoweroff;
        private Label label10;
        private NumericUpDown nu_MotorlinienAbschalt;
        private CheckGroupBox cgb_Lueftungslaufzeit;
        private CheckGroupBox cgb_Lueftungsdauer;
        private GroupBox gb_Lon;
        private CheckBox cb_Lüft_Bus;
        private NumericUpDown nu_Lueftungsdauer;
        private CheckBox cb_PositionierbefehlperBus;
        private GroupBox gb_BeiS12Antrieben;
        private Button btn_Start;
        private GroupBox gb_rereadMotordaten;
        private GroupBox groupBox1;
        private CheckBox cb_startstop;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both time fields and their labels start disabled inside unchecked CheckGroupBoxes, which
        /// matches the off state that a stored 0 represents.
        /// </summary>
        private void InitializeComponent()
        {
            this.gb_Laufzeit = new System.Windows.Forms.GroupBox();
            this.gb_mlpoweroff = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.nu_MotorlinienAbschalt = new System.Windows.Forms.NumericUpDown();
            this.gb_Lon = new System.Windows.Forms.GroupBox();
            this.cb_Lüft_Bus = new System.Windows.Forms.CheckBox();
            this.cb_PositionierbefehlperBus = new System.Windows.Forms.CheckBox();
            this.gb_BeiS12Antrieben = new System.Windows.Forms.GroupBox();
            this.gb_rereadMotordaten = new System.Windows.Forms.GroupBox();
            this.btn_Start = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cb_startstop = new System.Windows.Forms.CheckBox();
            this.cgb_Lueftungsdauer = new LZ6.Helper.CheckGroupBox();
            this.l_AntriebSchlNach = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.nu_Lueftungsdauer = new System.Windows.Forms.NumericUpDown();
            this.cgb_Lueftungslaufzeit = new LZ6.Helper.CheckGroupBox();
            this.l_LaufZinAufR = new System.Windows.Forms.Label();
            this.nu_Lueftungslaufzeit = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.gb_Laufzeit.SuspendLayout();
            this.gb_mlpoweroff.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nu_MotorlinienAbschalt)).BeginInit();
            this.gb_Lon.SuspendLayout();
            this.gb_BeiS12Antrieben.SuspendLayout();
            this.gb_rereadMotordaten.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.cgb_Lueftungsdauer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nu_Lueftungsdauer)).BeginInit();
            this.cgb_Lueftungslaufzeit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nu_Lueftungslaufzeit)).BeginInit();
            this.SuspendLayout();
            // 
            // gb_Laufzeit
            // 
            this.gb_Laufzeit.Controls.Add(this.cgb_Lueftungsdauer);
            this.gb_Laufzeit.Controls.Add(this.cgb_Lueftungslaufzeit);
            this.gb_Laufzeit.Location = new System.Drawing.Point(27, 211);
            this.gb_Laufzeit.Margin = new System.Windows.Forms.Padding(2);
            this.gb_Laufzeit.Name = "gb_Laufzeit";
            this.gb_Laufzeit.Padding = new System.Windows.Forms.Padding(2);
            this.gb_Laufzeit.Size = new System.Drawing.Size(318, 148);
            this.gb_Laufzeit.TabIndex = 19;
            this.gb_Laufzeit.TabStop = false;
            this.gb_Laufzeit.Text = "Laufzeitmodus";
            // 
            // gb_mlpoweroff
            // 
            this.gb_mlpoweroff.Controls.Add(this.label10);
            this.gb_mlpoweroff.Controls.Add(this.nu_MotorlinienAbschalt);
            this.gb_mlpoweroff.Location = new System.Drawing.Point(267, 29);
            this.gb_mlpoweroff.Margin = new System.Windows.Forms.Padding(2);
            this.gb_mlpoweroff.Name = "gb_mlpoweroff";
            this.gb_mlpoweroff.Padding = new System.Windows.Forms.Padding(2);
            this.gb_mlpoweroff.Size = new System.Drawing.Size(216, 87);
            this.gb_mlpoweroff.TabIndex = 20;
            this.gb_mlpoweroff.TabStop = false;
            this.gb_mlpoweroff.Text = "Motorlinien-Abschalt-Zeit";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(147, 40);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(24, 13);
            this.label10.TabIndex = 10;
            this.label10.Text = "sec";
            // 
            // nu_MotorlinienAbschalt
            // 
            this.nu_MotorlinienAbschalt.Location = new System.Drawing.Point(15, 38);
            this.nu_MotorlinienAbschalt.Margin = new System.Windows.Forms.Padding(2);
            this.nu_MotorlinienAbschalt.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.nu_MotorlinienAbschalt.Name = "nu_MotorlinienAbschalt";
            this.nu_MotorlinienAbschalt.Size = new System.Drawing.Size(128, 20);
            this.nu_MotorlinienAbschalt.TabIndex = 9;
            this.nu_MotorlinienAbschalt.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // gb_Lon
            // 
            this.gb_Lon.Controls.Add(this.cb_Lüft_Bus);
            this.gb_Lon.Location = new System.Drawing.Point(27, 29);
            this.gb_Lon.Name = "gb_Lon";
            this.gb_Lon.Size = new System.Drawing.Size(214, 41);
            this.gb_Lon.TabIndex = 21;
            this.gb_Lon.TabStop = false;
            this.gb_Lon.Text = "Kopplung Tasterlinie-Antriebslinie";
            // 
            // cb_Lüft_Bus
            // 
            this.cb_Lüft_Bus.AutoSize = true;
            this.cb_Lüft_Bus.Location = new System.Drawing.Point(10, 19);
            this.cb_Lüft_Bus.Name = "cb_Lüft_Bus";
            this.cb_Lüft_Bus.Size = new System.Drawing.Size(119, 17);
            this.cb_Lüft_Bus.TabIndex = 0;
            this.cb_Lüft_Bus.Text = "Lüftung nur per Bus";
            this.cb_Lüft_Bus.UseVisualStyleBackColor = true;
            // 
            // cb_PositionierbefehlperBus
            // 
            this.cb_PositionierbefehlperBus.AutoSize = true;
            this.cb_PositionierbefehlperBus.Location = new System.Drawing.Point(10, 36);
            this.cb_PositionierbefehlperBus.Name = "cb_PositionierbefehlperBus";
            this.cb_PositionierbefehlperBus.Size = new System.Drawing.Size(142, 17);
            this.cb_PositionierbefehlperBus.TabIndex = 1;
            this.cb_PositionierbefehlperBus.Text = "Positionierbefehl per Bus";
            this.cb_PositionierbefehlperBus.UseVisualStyleBackColor = true;
            // 
            // gb_BeiS12Antrieben
            // 
            this.gb_BeiS12Antrieben.Controls.Add(this.gb_rereadMotordaten);
            this.gb_BeiS12Antrieben.Controls.Add(this.cb_PositionierbefehlperBus);
            this.gb_BeiS12Antrieben.Location = new System.Drawing.Point(27, 122);
            this.gb_BeiS12Antrieben.Name = "gb_BeiS12Antrieben";
            this.gb_BeiS12Antrieben.Size = new System.Drawing.Size(456, 68);
            this.gb_BeiS12Antrieben.TabIndex = 22;
            this.gb_BeiS12Antrieben.TabStop = false;
            this.gb_BeiS12Antrieben.Text = "Kopplung Tasterlinie-Antriebslinie";
            // 
            // gb_rereadMotordaten
            // 
            this.gb_rereadMotordaten.Controls.Add(this.btn_Start);
            this.gb_rereadMotordaten.Location = new System.Drawing.Point(240, 13);
            this.gb_rereadMotordaten.Name = "gb_rereadMotordaten";
            this.gb_rereadMotordaten.Size = new System.Drawing.Size(201, 49);
            this.gb_rereadMotordaten.TabIndex = 24;
            this.gb_rereadMotordaten.TabStop = false;
            this.gb_rereadMotordaten.Text = "Motordaten neu einlesen";
            // 
            // btn_Start
            // 
            this.btn_Start.Location = new System.Drawing.Point(44, 17);
            this.btn_Start.Name = "btn_Start";
            this.btn_Start.Size = new System.Drawing.Size(116, 26);
            this.btn_Start.TabIndex = 23;
            this.btn_Start.Text = "Start";
            this.btn_Start.UseVisualStyleBackColor = true;
            this.btn_Start.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cb_startstop);
            this.groupBox1.Location = new System.Drawing.Point(27, 76);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(214, 40);
            this.groupBox1.TabIndex = 23;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Bei Selbsthaltung";
            // 
            // cb_startstop
            // 
            this.cb_startstop.AutoSize = true;
            this.cb_startstop.Location = new System.Drawing.Point(10, 17);
            this.cb_startstop.Name = "cb_startstop";
            this.cb_startstop.Size = new System.Drawing.Size(123, 17);
            this.cb_startstop.TabIndex = 24;
            this.cb_startstop.Text = "Start-Stopp-Funktion";
            this.cb_startstop.UseVisualStyleBackColor = true;
            // 
            // cgb_Lueftungsdauer
            // 
            this.cgb_Lueftungsdauer.Checked = false;
            this.cgb_Lueftungsdauer.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.cgb_Lueftungsdauer.Controls.Add(this.l_AntriebSchlNach);
            this.cgb_Lueftungsdauer.Controls.Add(this.label5);
            this.cgb_Lueftungsdauer.Controls.Add(this.nu_Lueftungsdauer);
            this.cgb_Lueftungsdauer.DisableChildrenIfUnchecked = true;
            this.cgb_Lueftungsdauer.Location = new System.Drawing.Point(19, 83);
            this.cgb_Lueftungsdauer.Name = "cgb_Lueftungsdauer";
            this.cgb_Lueftungsdauer.Size = new System.Drawing.Size(294, 50);
            this.cgb_Lueftungsdauer.TabIndex = 22;
            this.cgb_Lueftungsdauer.TabStop = false;
            this.cgb_Lueftungsdauer.Text = "Lüftungsdauer";
            // 
            // l_AntriebSchlNach
            // 
            this.l_AntriebSchlNach.Enabled = false;
            this.l_AntriebSchlNach.Location = new System.Drawing.Point(19, 20);
            this.l_AntriebSchlNach.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_AntriebSchlNach.Name = "l_AntriebSchlNach";
            this.l_AntriebSchlNach.Size = new System.Drawing.Size(131, 13);
            this.l_AntriebSchlNach.TabIndex = 9;
            this.l_AntriebSchlNach.Text = "Antriebe schließen nach:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Enabled = false;
            this.label5.Location = new System.Drawing.Point(262, 20);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(24, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "sec";
            // 
            // nu_Lueftungsdauer
            // 
            this.nu_Lueftungsdauer.Enabled = false;
            this.nu_Lueftungsdauer.Location = new System.Drawing.Point(199, 18);
            this.nu_Lueftungsdauer.Margin = new System.Windows.Forms.Padding(2);
            this.nu_Lueftungsdauer.Maximum = new decimal(new int[] {
            6500,
            0,
            0,
            0});
            this.nu_Lueftungsdauer.Name = "nu_Lueftungsdauer";
            this.nu_Lueftungsdauer.Size = new System.Drawing.Size(59, 20);
            this.nu_Lueftungsdauer.TabIndex = 11;
            // 
            // cgb_Lueftungslaufzeit
            // 
            this.cgb_Lueftungslaufzeit.Checked = false;
            this.cgb_Lueftungslaufzeit.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.cgb_Lueftungslaufzeit.Controls.Add(this.l_LaufZinAufR);
            this.cgb_Lueftungslaufzeit.Controls.Add(this.nu_Lueftungslaufzeit);
            this.cgb_Lueftungslaufzeit.Controls.Add(this.label1);
            this.cgb_Lueftungslaufzeit.DisableChildrenIfUnchecked = true;
            this.cgb_Lueftungslaufzeit.Location = new System.Drawing.Point(19, 18);
            this.cgb_Lueftungslaufzeit.Name = "cgb_Lueftungslaufzeit";
            this.cgb_Lueftungslaufzeit.Size = new System.Drawing.Size(294, 50);
            this.cgb_Lueftungslaufzeit.TabIndex = 21;
            this.cgb_Lueftungslaufzeit.TabStop = false;
            this.cgb_Lueftungslaufzeit.Text = "Lüftungs-Laufzeit";
            // 
            // l_LaufZinAufR
            // 
            this.l_LaufZinAufR.Enabled = false;
            this.l_LaufZinAufR.Location = new System.Drawing.Point(22, 18);
            this.l_LaufZinAufR.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_LaufZinAufR.Name = "l_LaufZinAufR";
            this.l_LaufZinAufR.Size = new System.Drawing.Size(173, 13);
            this.l_LaufZinAufR.TabIndex = 4;
            this.l_LaufZinAufR.Text = "Lüftungs-Laufzeit in AUF-Richtung:";
            // 
            // nu_Lueftungslaufzeit
            // 
            this.nu_Lueftungslaufzeit.Enabled = false;
            this.nu_Lueftungslaufzeit.Location = new System.Drawing.Point(199, 18);
            this.nu_Lueftungslaufzeit.Margin = new System.Windows.Forms.Padding(2);
            this.nu_Lueftungslaufzeit.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this.nu_Lueftungslaufzeit.Name = "nu_Lueftungslaufzeit";
            this.nu_Lueftungslaufzeit.Size = new System.Drawing.Size(59, 20);
            this.nu_Lueftungslaufzeit.TabIndex = 3;
            this.nu_Lueftungslaufzeit.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Enabled = false;
            this.label1.Location = new System.Drawing.Point(263, 20);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "sec";
            // 
            // DriveModulEigenschaften
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gb_BeiS12Antrieben);
            this.Controls.Add(this.gb_Lon);
            this.Controls.Add(this.gb_mlpoweroff);
            this.Controls.Add(this.gb_Laufzeit);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "DriveModulEigenschaften";
            this.Size = new System.Drawing.Size(600, 474);
            this.gb_Laufzeit.ResumeLayout(false);
            this.gb_mlpoweroff.ResumeLayout(false);
            this.gb_mlpoweroff.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nu_MotorlinienAbschalt)).EndInit();
            this.gb_Lon.ResumeLayout(false);
            this.gb_Lon.PerformLayout();
            this.gb_BeiS12Antrieben.ResumeLayout(false);
            this.gb_BeiS12Antrieben.PerformLayout();
            this.gb_rereadMotordaten.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.cgb_Lueftungsdauer.ResumeLayout(false);
            this.cgb_Lueftungsdauer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nu_Lueftungsdauer)).EndInit();
            this.cgb_Lueftungslaufzeit.ResumeLayout(false);
            this.cgb_Lueftungslaufzeit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nu_Lueftungslaufzeit)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
