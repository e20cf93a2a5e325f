/*
 * Shows the control module's live state on a WinForms page: caption and value label pairs for
 * analog values, relay lines, push-buttons, faults and weather, plus version and serial fields.
 * The constructor builds the controls, translates them and subscribes two handlers to the
 * Controller singleton. Each event delivers a data object whose ready-made strings are copied
 * straight into the value labels, with no parsing here. Until the first event, the labels show the
 * texts set in InitializeComponent.
 */
using log4net;
using System;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;
using ELFSharp;
using System.Resources;
using System.Text.RegularExpressions;
using USB;
using VelriNex.Gui;

namespace LZ6.Gui.TabPages
{
    /// <summary>
    /// Statusanzeige des Steuermoduls von LZ6
    /// </summary>
    internal class ControlModulStatus : StatusBase, ICMThread
    {
        private System.ComponentModel.IContainer components;

        string s_Aus = "Aus"; 
        string s_An = "An";

        public ControlModulStatus(bool small)
        {
            // InitializeComponent has to run first, because adjustCulture writes
            // gb_Analogwerte.Text and that field is null until the controls are created.
            InitializeComponent();

            adjustCulture(MainGui.GetLangManager(), MainGui.GetCurCulture());

            // Der Hintergrund soll sich den Hintergrund-Farben des Betriebssystems anpassen

            this.BackColor = SystemColors.Control;

            // The singleton Controller keeps a reference to this page through these two handlers,
            // so the page stays reachable as long as it is subscribed; Dispose removes them.
            Controller.getInstance().Changed += StatusDataChanged;
            Controller.getInstance().HWChanged += HardwareDataChanged;
        }

        /// <summary>
        /// Runs on every HWChanged event and copies the six HardwareInfo strings into the labels
        /// unchanged, so any formatting of versions, dates and serial number is done before the
        /// event is raised.
        /// </summary>
        private void HardwareDataChanged(HardwareInfo data)
        {
            log.Info("-- data changed " + data);
            v_ApplicationVersion.Text = data.sApplicationVersion;          
            v_ApplicationDate.Text = data.sApplicationDatum;
            v_KernelVersion.Text = data.sKernelVersion;
            v_KernelDate.Text = data.sKernelDatum;
            v_SerialNumber.Text = data.sSeriennummer;
            v_HardwareRevision.Text = data.sHardwareRevision;
        }

        /// <summary>
        /// Runs on every Changed event and overwrites every value label in the five group boxes
        /// from StatusData. Nothing is cached or compared, so the most recent event always
        /// determines what is shown.
        /// </summary>
        private void StatusDataChanged(StatusData data)
        {
            log.Info("-- data changed " + data);
			
            // Anzeige Analogwerte
            v_Ladestrom.Text = data.sVolt;
            // Anzeige Relais-Zustände
            v_RelaisLinie1.Text = data.sLinie1;
            v_RelaisLinie2.Text = data.sLinie2;
            v_RelaisLinie3.Text = data.sLinie3;
            v_RelaisLinie4.Text = data.sLinie4;
            v_RelaisLinie5.Text = data.sLinie5;
            v_RelaisLinie6.Text = data.sLinie6;
            // Anzeige Taster-ZUstände
            v_Taster1.Text = data.sTaster1;
            v_Taster2.Text = data.sTaster2;
            v_Taster3.Text = data.sTaster3;
            v_Taster4.Text = data.sTaster4;
            v_Taster5.Text = data.sTaster5;
            v_Taster6.Text = data.sTaster6;
            v_TasterGemeinsam.Text = data.sTasterGemeinsam;
            v_RWA_Modul.Text = data.sRWA_Modul;
            // Anzeige Störungen
            v_Sammelstoerung.Text = data.sSammelstoerung;
            v_Unterspannung.Text = data.sUnterspannung;
            v_Kommunikation_LK3.Text = data.sKommunikationLK3;
            v_Busstoerung.Text = data.sBus;
            // Anzeige Wetter-Daten
            v_WindSpeed.Text = data.sWindgeschwindigkeit;
            v_ZustandWind.Text = data.sZustandWind;
            v_ZustandRegen.Text = data.sZustandRegen;
        }

        /// <summary>
        /// Left empty because this page never polls; its data arrives only through the Controller
        /// events subscribed in the constructor.
        /// </summary>
        public void StartWork()
        {
        }

        /// <summary>
        /// Stopit sets dontmove and Continue clears it; each call simply overwrites the flag, so
        /// repeated or out-of-order calls are harmless.
        /// </summary>
        public void Stopit()
        {
            dontmove = true;
        }

        public void Continue()
        {
            dontmove = false;
        }

        /// <summary>
        /// Hier werden zur Laufzeit alle Strings in die gewählte Sprache übertragen
        /// </summary>
        public override void adjustCulture(System.Resources.ResourceManager rm, CultureInfo culture)
        {
            base.adjustCulture(rm, culture);

            /* fängt mit dem Namensraum an und arbeitet sich in die Details. 
             */
            if (rm.GetString("TabPages.ControlModulStatus.gb_Eingä.Text", culture) != null)
            {
                // The lookup above gates this whole block. If the manager has no entry for this
                // key, both this caption and the Tools.adjustLanguage call are skipped, and the
                // designer texts stay in place.
                gb_Analogwerte.Text = rm.GetString("TabPages.ControlModulStatus.gb_Eingä.Text", culture);

                String name = this.GetType().Name;
                string space = this.GetType().Namespace;
                String shortname = Regex.Replace(space, ".*\\.", "");

                Tools.adjustLanguage(this, rm, culture);
            }
        }    

        /// <summary>
        /// A single logger is shared by all instances, and both handlers log every incoming data
        /// object through it.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(ControlModulStatus));

        public delegate void UPDate(byte[] b);
        public UPDate update;
        bool dontmove;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Without these unsubscriptions, the singleton would keep the disposed page alive and
            // go on calling its handlers.
            if (disposing)
            {
                Controller.getInstance().Changed -= StatusDataChanged;
                Controller.getInstance().HWChanged -= HardwareDataChanged;
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds five group boxes, each with caption labels (l_) on the left and fixed-height,
        /// right-aligned value labels (v_) anchored top-right. Layout stays suspended while the
        /// properties are set. Each SetChildIndex(…, 0) call at the end moves one box to the front,
        /// so gb_Taster, handled last, ends up first in the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            this.gb_Relais = new System.Windows.Forms.GroupBox();
            this.v_RelaisLinie6 = new System.Windows.Forms.Label();
            this.l_RelaisLinie6 = new System.Windows.Forms.Label();
            this.v_RelaisLinie5 = new System.Windows.Forms.Label();
            this.l_RelaisLinie5 = new System.Windows.Forms.Label();
            this.v_RelaisLinie4 = new System.Windows.Forms.Label();
            this.l_RelaisLinie4 = new System.Windows.Forms.Label();
            this.v_RelaisLinie3 = new System.Windows.Forms.Label();
            this.l_RelaisLinie3 = new System.Windows.Forms.Label();
            this.v_RelaisLinie2 = new System.Windows.Forms.Label();
            this.v_RelaisLinie1 = new System.Windows.Forms.Label();
            this.l_RelaisLinie1 = new System.Windows.Forms.Label();
            this.l_RelaisLinie2 = new System.Windows.Forms.Label();
            this.gb_Stoerungen = new System.Windows.Forms.GroupBox();
            this.v_Sammelstoerung = new System.Windows.Forms.Label();
            this.v_Busstoerung = new System.Windows.Forms.Label();
            this.v_Kommunikation_LK3 = new System.Windows.Forms.Label();
            this.v_Unterspannung = new System.Windows.Forms.Label();
            this.l_Kommunikation_LK3 = new System.Windows.Forms.Label();
            this.l_Unterspannung = new System.Windows.Forms.Label();
            this.l_Sammelstoerung = new System.Windows.Forms.Label();
            this.l_Busstoerung = new System.Windows.Forms.Label();
            this.gb_Analogwerte = new System.Windows.Forms.GroupBox();
            this.v_Ladestrom = new System.Windows.Forms.Label();
            this.l_Ladestrom = new System.Windows.Forms.Label();
            this.gb_Wetter = new System.Windows.Forms.GroupBox();
            this.v_ZustandRegen = new System.Windows.Forms.Label();
            this.v_ZustandWind = new System.Windows.Forms.Label();
            this.v_WindSpeed = new System.Windows.Forms.Label();
            this.l_WindSpeed = new System.Windows.Forms.Label();
            this.l_ZustandWind = new System.Windows.Forms.Label();
            this.l_ZustandRegen = new System.Windows.Forms.Label();
            this.gb_Taster = new System.Windows.Forms.GroupBox();
            this.v_RWA_Modul = new System.Windows.Forms.Label();
            this.l_RWA_Modul = new System.Windows.Forms.Label();
            this.v_TasterGemeinsam = new System.Windows.Forms.Label();
            this.l_TasterGemeinsam = new System.Windows.Forms.Label();
            this.v_Taster6 = new System.Windows.Forms.Label();
            this.l_Taster6 = new System.Windows.Forms.Label();
            this.v_Taster5 = new System.Windows.Forms.Label();
            this.l_Taster5 = new System.Windows.Forms.Label();
            this.v_Taster4 = new System.Windows.Forms.Label();
            this.l_Taster4 = new System.Windows.Forms.Label();
            this.v_Taster3 = new System.Windows.Forms.Label();
            this.l_Taster3 = new System.Windows.Forms.Label();
            this.v_Taster2 = new System.Windows.Forms.Label();
            this.v_Taster1 = new System.Windows.Forms.Label();
            this.l_Taster1 = new System.Windows.Forms.Label();
            this.l_Taster2 = new System.Windows.Forms.Label();
            this.gb_Relais.SuspendLayout();
            this.gb_Stoerungen.SuspendLayout();
            this.gb_Analogwerte.SuspendLayout();
            this.gb_Wetter.SuspendLayout();
            this.gb_Taster.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb_Relais
            // 
            this.gb_Relais.BackColor = System.Drawing.SystemColors.Control;
            this.gb_Relais.Controls.Add(this.v_RelaisLinie6);
            this.gb_Relais.Controls.Add(this.l_RelaisLinie6);
            this.gb_Relais.Controls.Add(this.v_RelaisLinie5);
            this.gb_Relais.Controls.Add(this.l_RelaisLinie5);
            this.gb_Relais.Controls.Add(this.v_RelaisLinie4);
            this.gb_Relais.Controls.Add(this.l_RelaisLinie4);
            this.gb_Relais.Controls.Add(this.v_RelaisLinie3);
            this.gb_Relais.Controls.Add(this.l_RelaisLinie3);
            this.gb_Relais.Controls.Add(this.v_RelaisLinie2);
            this.gb_Relais.Controls.Add(this.v_RelaisLinie1);
            this.gb_Relais.Controls.Add(this.l_RelaisLinie1);
            this.gb_Relais.Controls.Add(this.l_RelaisLinie2);
            this.gb_Relais.Location = new System.Drawing.Point(26, 74);
            this.gb_Relais.Margin = new System.Windows.Forms.Padding(2);
            this.gb_Relais.Name = "gb_Relais";
            this.gb_Relais.Padding = new System.Windows.Forms.Padding(2);
            this.gb_Relais.Size = new System.Drawing.Size(231, 140);
            this.gb_Relais.TabIndex = 45;
            this.gb_Relais.TabStop = false;
            this.gb_Relais.Text = "Relais-Zustände";
            // 
            // v_RelaisLinie6
            // 
            this.v_RelaisLinie6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_RelaisLinie6.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_RelaisLinie6.Location = new System.Drawing.Point(124, 94);
            this.v_RelaisLinie6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.v_RelaisLinie6.MaximumSize = new System.Drawing.Size(100, 14);
            this.v_RelaisLinie6.MinimumSize = new System.Drawing.Size(75, 14);
            this.v_RelaisLinie6.Name = "v_RelaisLinie6";
            this.v_RelaisLinie6.Size = new System.Drawing.Size(90, 14);
            this.v_RelaisLinie6.TabIndex = 54;
            this.v_RelaisLinie6.Text = "Stop";
            this.v_RelaisLinie6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // l_RelaisLinie6
            // 
            this.l_RelaisLinie6.AutoSize = true;
            this.l_RelaisLinie6.Location = new System.Drawing.Point(14, 94);
            this.l_RelaisLinie6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_RelaisLinie6.Name = "l_RelaisLinie6";
            this.l_RelaisLinie6.Size = new System.Drawing.Size(41, 13);
            this.l_RelaisLinie6.TabIndex = 53;
            this.l_RelaisLinie6.Text = "Linie 6:";
            // 
            // v_RelaisLinie5
            // 
            this.v_RelaisLinie5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_RelaisLinie5.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_RelaisLinie5.Location = new System.Drawing.Point(124, 81);
            this.v_RelaisLinie5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.v_RelaisLinie5.MaximumSize = new System.Drawing.Size(100, 14);
            this.v_RelaisLinie5.MinimumSize = new System.Drawing.Size(75, 14);
            this.v_RelaisLinie5.Name = "v_RelaisLinie5";
            this.v_RelaisLinie5.Size = new System.Drawing.Size(90, 14);
            this.v_RelaisLinie5.TabIndex = 52;
            this.v_RelaisLinie5.Text = "Stop";
            this.v_RelaisLinie5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // l_RelaisLinie5
            // 
            this.l_RelaisLinie5.AutoSize = true;
            this.l_RelaisLinie5.Location = new System.Drawing.Point(14, 81);
            this.l_RelaisLinie5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_RelaisLinie5.Name = "l_RelaisLinie5";
            this.l_RelaisLinie5.Size = new System.Drawing.Size(41, 13);
            this.l_RelaisLinie5.TabIndex = 51;
            this.l_RelaisLinie5.Text = "Linie 5:";
            // 
            // v_RelaisLinie4
            // 
            this.v_RelaisLinie4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_RelaisLinie4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_RelaisLinie4.Location = new System.Drawing.Point(124, 68);
            this.v_RelaisLinie4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.v_RelaisLinie4.MaximumSize = new System.Drawing.Size(100, 14);
            this.v_RelaisLinie4.MinimumSize = new System.Drawing.Size(75, 14);
            this.v_RelaisLinie4.Name = "v_RelaisLinie4";
            this.v_RelaisLinie4.Size = new System.Drawing.Size(90, 14);
            this.v_RelaisLinie4.TabIndex = 50;
            this.v_RelaisLinie4.Text = "Stop";
            this.v_RelaisLinie4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // l_RelaisLinie4
            // 
            this.l_RelaisLinie4.AutoSize = true;
            this.l_RelaisLinie4.Location = new System.Drawing.Point(14, 68);
            this.l_RelaisLinie4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_RelaisLinie4.Name = "l_RelaisLinie4";
            this.l_RelaisLinie4.Size = new System.Drawing.Size(41, 13);
            this.l_RelaisLinie4.TabIndex = 49;
            this.l_RelaisLinie4.Text = "Linie 4:";
            // 
            // v_RelaisLinie3
            // 
            this.v_RelaisLinie3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_RelaisLinie3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_RelaisLinie3.Location = new System.Drawing.Point(124, 55);
            this.v_RelaisLinie3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.v_RelaisLinie3.MaximumSize = new System.Drawing.Size(100, 14);
            this.v_RelaisLinie3.MinimumSize = new System.Drawing.Size(75, 14);
            this.v_RelaisLinie3.Name = "v_RelaisLinie3";
            this.v_RelaisLinie3.Size = new System.Drawing.Size(90, 14);
            this.v_RelaisLinie3.TabIndex = 48;
            this.v_RelaisLinie3.Text = "Stop";
            this.v_RelaisLinie3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // l_RelaisLinie3
            // 
            this.l_RelaisLinie3.AutoSize = true;
            this.l_RelaisLinie3.Location = new System.Drawing.Point(14, 55);
            this.l_RelaisLinie3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_RelaisLinie3.Name = "l_RelaisLinie3";
            this.l_RelaisLinie3.Size = new System.Drawing.Size(41, 13);
            this.l_RelaisLinie3.TabIndex = 47;
            this.l_RelaisLinie3.Text = "Linie 3:";
            // 
            // v_RelaisLinie2
            // 
            this.v_RelaisLinie2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_RelaisLinie2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_RelaisLinie2.Location = new System.Drawing.Point(124, 42);
            this.v_RelaisLinie2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.v_RelaisLinie2.MaximumSize = new System.Drawing.Size(100, 14);
            this.v_RelaisLinie2.MinimumSize = new System.Drawing.Size(75, 14);
            this.v_RelaisLinie2.Name = "v_RelaisLinie2";
            this.v_RelaisLinie2.Size = new System.Drawing.Size(90, 14);
            this.v_RelaisLinie2.TabIndex = 46;
            this.v_RelaisLinie2.Text = "Stop";
            this.v_RelaisLinie2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // v_RelaisLinie1
            // 
            this.v_RelaisLinie1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_RelaisLinie1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_RelaisLinie1.Location = new System.Drawing.Point(124, 28);
            this.v_RelaisLinie1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.v_RelaisLinie1.MaximumSize = new System.Drawing.Size(100, 14);
            this.v_RelaisLinie1.MinimumSize = new System.Drawing.Size(75, 14);
            this.v_RelaisLinie1.Name = "v_RelaisLinie1";
            this.v_RelaisLinie1.Size = new System.Drawing.Size(90, 14);
            this.v_RelaisLinie1.TabIndex = 45;
            this.v_RelaisLinie1.Text = "Stop";
            this.v_RelaisLinie1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // l_RelaisLinie1
            // 
            this.l_RelaisLinie1.AutoSize = true;
            this.l_RelaisLinie1.Location = new System.Drawing.Point(14, 28);
            this.l_RelaisLinie1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_RelaisLinie1.Name = "l_RelaisLinie1";
            this.l_RelaisLinie1.Size = new System.Drawing.Size(41, 13);
            this.l_RelaisLinie1.TabIndex = 27;
            this.l_RelaisLinie1.Text = "Linie 1:";
            // 
            // l_RelaisLinie2
            // 
            this.l_RelaisLinie2.AutoSize = true;
            this.l_RelaisLinie2.Location = new System.Drawing.Point(14, 42);
            this.l_RelaisLinie2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_RelaisLinie2.Name = "l_RelaisLinie2";
            this.l_RelaisLinie2.Size = new System.Drawing.Size(41, 13);
            this.l_RelaisLinie2.TabIndex = 28;
            this.l_RelaisLinie2.Text = "Linie 2:";
            // 
            // gb_Stoerungen
            // 
            this.gb_Stoerungen.BackColor = System.Drawing.SystemColors.Control;
            this.gb_Stoerungen.Controls.Add(this.v_Sammelstoerung);
            this.gb_Stoerungen.Controls.Add(this.v_Busstoerung);
            this.gb_Stoerungen.Controls.Add(this.v_Kommunikation_LK3);
            this.gb_Stoerungen.Controls.Add(this.v_Unterspannung);
            this.gb_Stoerungen.Controls.Add(this.l_Kommunikation_LK3);
            this.gb_Stoerungen.Controls.Add(this.l_Unterspannung);
            this.gb_Stoerungen.Controls.Add(this.l_Sammelstoerung);
            this.gb_Stoerungen.Controls.Add(this.l_Busstoerung);
            this.gb_Stoerungen.Location = new System.Drawing.Point(300, 192);
            this.gb_Stoerungen.Margin = new System.Windows.Forms.Padding(2);
            this.gb_Stoerungen.Name = "gb_Stoerungen";
            this.gb_Stoerungen.Padding = new System.Windows.Forms.Padding(2);
            this.gb_Stoerungen.Size = new System.Drawing.Size(301, 104);
            this.gb_Stoerungen.TabIndex = 42;
            this.gb_Stoerungen.TabStop = false;
            this.gb_Stoerungen.Text = "Störungen";
            // 
            // v_Sammelstoerung
            // 
            this.v_Sammelstoerung.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_Sammelstoerung.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_Sammelstoerung.Location = new System.Drawing.Point(194, 24);
            this.v_Sammelstoerung.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.v_Sammelstoerung.MaximumSize = new System.Drawing.Size(100, 14);
            this.v_Sammelstoerung.MinimumSize = new System.Drawing.Size(75, 14);
            this.v_Sammelstoerung.Name = "v_Sammelstoerung";
            this.v_Sammelstoerung.Size = new System.Drawing.Size(90, 14);
            this.v_Sammelstoerung.TabIndex = 40;
            this.v_Sammelstoerung.Text = "Aus";
            this.v_Sammelstoerung.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // v_Busstoerung
            // 
            this.v_Busstoerung.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_Busstoerung.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_Busstoerung.Location = new System.Drawing.Point(194, 66);
            this.v_Busstoerung.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.v_Busstoerung.MaximumSize = new System.Drawing.Size(100, 14);
            this.v_Busstoerung.MinimumSize = new System.Drawing.Size(75, 14);
            this.v_Busstoerung.Name = "v_Busstoerung";
            this.v_Busstoerung.Size = new System.Drawing.Size(90, 14);
            this.v_Busstoerung.TabIndex = 39;
            this.v_Busstoerung.Text = "Aus";
            this.v_Busstoerung.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // v_Kommunikation_LK3
            // 
            this.v_Kommunikation_LK3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_Kommunikation_LK3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_Kommunikation_LK3.Location = new System.Drawing.Point(194, 52);
            this.v_Kommunikation_LK3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.v_Kommunikation_LK3.MaximumSize = new System.Drawing.Size(100, 14);
            this.v_Kommunikation_LK3.MinimumSize = new System.Drawing.Size(75, 14);
            this.v_Kommunikation_LK3.Name = "v_Kommunikation_LK3";
            this.v_Kommunikation_LK3.Size = new System.Drawing.Size(90, 14);
            this.v_Kommunikation_LK3.TabIndex = 38;
            this.v_Kommunikation_LK3.Text = "Aus";
            this.v_Kommunikation_LK3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // v_Unterspannung
            // 
            this.v_Unterspannung.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_Unterspannung.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_Unterspannung.Location = new System.Drawing.Point(194, 38);
            this.v_Unterspannung.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.v_Unterspannung.MaximumSize = new System.Drawing.Size(100, 14);
            this.v_Unterspannung.MinimumSize = new System.Drawing.Size(75, 14);
            this.v_Unterspannung.Name = "v_Unterspannung";
            this.v_Unterspannung.Size = new System.Drawing.Size(90, 14);
            this.v_Unterspannung.TabIndex = 37;
            this.v_Unterspannung.Text = "Aus";
            this.v_Unterspannung.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // l_Kommunikation_LK3
            // 
            this.l_Kommunikation_LK3.AutoSize = true;
            this.l_Kommunikation_LK3.Location = new System.Drawing.Point(15, 52);
            this.l_Kommunikation_LK3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Kommunikation_LK3.Name = "l_Kommunikation_LK3";
            this.l_Kommunikation_LK3.Size = new System.Drawing.Size(101, 13);
            this.l_Kommunikation_LK3.TabIndex = 10;
            this.l_Kommunikation_LK3.Text = "Kommunikation LK3";
            // 
            // l_Unterspannung
            // 
            this.l_Unterspannung.AutoSize = true;
            this.l_Unterspannung.Location = new System.Drawing.Point(15, 38);
            this.l_Unterspannung.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Unterspannung.Name = "l_Unterspannung";
            this.l_Unterspannung.Size = new System.Drawing.Size(83, 13);
            this.l_Unterspannung.TabIndex = 9;
            this.l_Unterspannung.Text = "Unterspannung:";
            // 
            // l_Sammelstoerung
            // 
            this.l_Sammelstoerung.AutoSize = true;
            this.l_Sammelstoerung.Location = new System.Drawing.Point(15, 24);
            this.l_Sammelstoerung.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Sammelstoerung.Name = "l_Sammelstoerung";
            this.l_Sammelstoerung.Size = new System.Drawing.Size(82, 13);
            this.l_Sammelstoerung.TabIndex = 8;
            this.l_Sammelstoerung.Text = "Sammelstörung:";
            // 
            // l_Busstoerung
            // 
            this.l_Busstoerung.AutoSize = true;
            this.l_Busstoerung.Location = new System.Drawing.Point(15, 66);
            this.l_Busstoerung.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Busstoerung.Name = "l_Busstoerung";
            this.l_Busstoerung.Size = new System.Drawing.Size(63, 13);
            this.l_Busstoerung.TabIndex = 3;
            this.l_Busstoerung.Text = "Busstörung:";
            // 
            // gb_Analogwerte
            // 
            this.gb_Analogwerte.BackColor = System.Drawing.SystemColors.Control;
            this.gb_Analogwerte.Controls.Add(this.v_Ladestrom);
            this.gb_Analogwerte.Controls.Add(this.l_Ladestrom);
            this.gb_Analogwerte.Location = new System.Drawing.Point(26, 8);
            this.gb_Analogwerte.Margin = new System.Windows.Forms.Padding(2);
            this.gb_Analogwerte.Name = "gb_Analogwerte";
            this.gb_Analogwerte.Padding = new System.Windows.Forms.Padding(2);
            this.gb_Analogwerte.Size = new System.Drawing.Size(231, 52);
            this.gb_Analogwerte.TabIndex = 45;
            this.gb_Analogwerte.TabStop = false;
            this.gb_Analogwerte.Text = "Analogwerte";
            // 
            // v_Ladestrom
            // 
            this.v_Ladestrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_Ladestrom.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_Ladestrom.Location = new System.Drawing.Point(138, 25);
            this.v_Ladestrom.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.v_Ladestrom.MaximumSize = new System.Drawing.Size(75, 14);
            this.v_Ladestrom.MinimumSize = new System.Drawing.Size(75, 14);
            this.v_Ladestrom.Name = "v_Ladestrom";
            this.v_Ladestrom.Size = new System.Drawing.Size(75, 14);
            this.v_Ladestrom.TabIndex = 48;
            this.v_Ladestrom.Text = "0 mA";
            this.v_Ladestrom.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // l_Ladestrom
            // 
            this.l_Ladestrom.AutoSize = true;
            this.l_Ladestrom.Location = new System.Drawing.Point(14, 25);
            this.l_Ladestrom.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Ladestrom.Name = "l_Ladestrom";
            this.l_Ladestrom.Size = new System.Drawing.Size(79, 13);
            this.l_Ladestrom.TabIndex = 25;
            this.l_Ladestrom.Text = "Netzspannung:";
            // 
            // gb_Wetter
            // 
            this.gb_Wetter.BackColor = System.Drawing.SystemColors.Control;
            this.gb_Wetter.Controls.Add(this.v_ZustandRegen);
            this.gb_Wetter.Controls.Add(this.v_ZustandWind);
            this.gb_Wetter.Controls.Add(this.v_WindSpeed);
            this.gb_Wetter.Controls.Add(this.l_WindSpeed);
            this.gb_Wetter.Controls.Add(this.l_ZustandWind);
            this.gb_Wetter.Controls.Add(this.l_ZustandRegen);
            this.gb_Wetter.Location = new System.Drawing.Point(300, 318);
            this.gb_Wetter.Margin = new System.Windows.Forms.Padding(2);
            this.gb_Wetter.Name = "gb_Wetter";
            this.gb_Wetter.Padding = new System.Windows.Forms.Padding(2);
            this.gb_Wetter.Size = new System.Drawing.Size(301, 75);
            this.gb_Wetter.TabIndex = 49;
            this.gb_Wetter.TabStop = false;
            this.gb_Wetter.Text = "Wetterstatus";
            // 
            // v_ZustandRegen
            // 
            this.v_ZustandRegen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_ZustandRegen.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_ZustandRegen.Location = new System.Drawing.Point(194, 52);
            this.v_ZustandRegen.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.v_ZustandRegen.MaximumSize = new System.Drawing.Size(100, 14);
            this.v_ZustandRegen.MinimumSize = new System.Drawing.Size(75, 14);
            this.v_ZustandRegen.Name = "v_ZustandRegen";
            this.v_ZustandRegen.Size = new System.Drawing.Size(90, 14);
            this.v_ZustandRegen.TabIndex = 48;
            this.v_ZustandRegen.Text = "Aus";
            this.v_ZustandRegen.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // v_ZustandWind
            // 
            this.v_ZustandWind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_ZustandWind.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_ZustandWind.Location = new System.Drawing.Point(194, 38);
            this.v_ZustandWind.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.v_ZustandWind.MaximumSize = new System.Drawing.Size(100, 14);
            this.v_ZustandWind.MinimumSize = new System.Drawing.Size(75, 14);
            this.v_ZustandWind.Name = "v_ZustandWind";
            this.v_ZustandWind.Size = new System.Drawing.Size(90, 14);
            this.v_ZustandWind.TabIndex = 46;
            this.v_ZustandWind.Text = "Aus";
            this.v_ZustandWind.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // v_WindSpeed
            // 
            this.v_WindSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_WindSpeed.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_WindSpeed.Location = new System.Drawing.Point(194, 24);
            this.v_WindSpeed.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.v_WindSpeed.MaximumSize = new System.Drawing.Size(100, 14);
            this.v_WindSpeed.MinimumSize = new System.Drawing.Size(75, 14);
            this.v_WindSpeed.Name = "v_WindSpeed";
            this.v_WindSpeed.Size = new System.Drawing.Size(90, 14);
            this.v_WindSpeed.TabIndex = 45;
            this.v_WindSpeed.Text = "0.0 m/s";
            this.v_WindSpeed.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // l_WindSpeed
            // 
            this.l_WindSpeed.AutoSize = true;
            this.l_WindSpeed.Location = new System.Drawing.Point(15, 24);
            this.l_WindSpeed.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_WindSpeed.Name = "l_WindSpeed";
            this.l_WindSpeed.Size = new System.Drawing.Size(111, 13);
            this.l_WindSpeed.TabIndex = 27;
            this.l_WindSpeed.Text = "Windgeschwindigkeit:";
            // 
            // l_ZustandWind
            // 
            this.l_ZustandWind.AutoSize = true;
            this.l_ZustandWind.Location = new System.Drawing.Point(15, 38);
            this.l_ZustandWind.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_ZustandWind.Name = "l_ZustandWind";
            this.l_ZustandWind.Size = new System.Drawing.Size(77, 13);
            this.l_ZustandWind.TabIndex = 28;
            this.l_ZustandWind.Text = "Zustand Wind:";
            // 
            // l_ZustandRegen
            // 
            this.l_ZustandRegen.AutoSize = true;
            this.l_ZustandRegen.Location = new System.Drawing.Point(15, 52);
            this.l_ZustandRegen.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_ZustandRegen.Name = "l_ZustandRegen";
            this.l_ZustandRegen.Size = new System.Drawing.Size(84, 13);
            this.l_ZustandRegen.TabIndex = 29;
            this.l_ZustandRegen.Text = "Zustand Regen:";
            // 
            // gb_Taster
            // 
            this.gb_Taster.BackColor = System.Drawing.SystemColors.Control;
            this.gb_Taster.Controls.Add(this.v_RWA_Modul);
            this.gb_Taster.Controls.Add(this.l_RWA_Modul);
            this.gb_Taster.Controls.Add(this.v_TasterGemeinsam);
            this.gb_Taster.Controls.Add(this.l_TasterGemeinsam);
            this.gb_Taster.Controls.Add(this.v_Taster6);
            this.gb_Taster.Controls.Add(this.l_Taster6);
            this.gb_Taster.Controls.Add(this.v_Taster5);
            this.gb_Taster.Controls.Add(this.l_Taster5);
            this.gb_Taster.Controls.Add(this.v_Taster4);
            this.gb_Taster.Controls.Add(this.l_Taster4);
            this.gb_Taster.Controls.Add(this.v_Taster3);
            this.gb_Taster.Controls.Add(this.l_Taster3);
            this.gb_Taster.Controls.Add(this.v_Taster2);
            this.gb_Taster.Controls.Add(this.v_Taster1);
            this.gb_Taster.Controls.Add(this.l_Taster1);
            this.gb_Taster.Controls.Add(this.l_Taster2);
            this.gb_Taster.Location = new System.Drawing.Point(26, 238);
            this.gb_Taster.Margin = new System.Windows.Forms.Padding(2);
            this.gb_Taster.Name = "gb_Taster";
            this.gb_Taster.Padding = new System.Windows.Forms.Padding(2);
            this.gb_Taster.Size = new System.Drawing.Size(231, 155);
            this.gb_Taster.TabIndex = 50;
            this.gb_Taster.TabStop = false;
            this.gb_Taster.Text = "Taster-Zustände";
            // 
            // v_RWA_Modul
            // 
            this.v_RWA_Modul.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_RWA_Modul.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_RWA_Modul.Location = new System.Drawing.Point(93, 119);
            this.v_RWA_Modul.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.v_RWA_Modul.MaximumSize = new System.Drawing.Size(120, 14);
            this.v_RWA_Modul.MinimumSize = new System.Drawing.Size(120, 14);
            this.v_RWA_Modul.Name = "v_RWA_Modul";
            this.v_RWA_Modul.Size = new System.Drawing.Size(120, 14);
            this.v_RWA_Modul.TabIndex = 58;
            this.v_RWA_Modul.Text = "Stop";
            this.v_RWA_Modul.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // l_RWA_Modul
            // 
            this.l_RWA_Modul.AutoSize = true;
            this.l_RWA_Modul.Location = new System.Drawing.Point(14, 120);
            this.l_RWA_Modul.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_RWA_Modul.Name = "l_RWA_Modul";
            this.l_RWA_Modul.Size = new System.Drawing.Size(68, 13);
            this.l_RWA_Modul.TabIndex = 57;
            this.l_RWA_Modul.Text = "RWA Modul:";
            // 
            // v_TasterGemeinsam
            // 
            this.v_TasterGemeinsam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_TasterGemeinsam.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_TasterGemeinsam.Location = new System.Drawing.Point(93, 106);
            this.v_TasterGemeinsam.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.v_TasterGemeinsam.MaximumSize = new System.Drawing.Size(120, 14);
            this.v_TasterGemeinsam.MinimumSize = new System.Drawing.Size(120, 14);
            this.v_TasterGemeinsam.Name = "v_TasterGemeinsam";
            this.v_TasterGemeinsam.Size = new System.Drawing.Size(120, 14);
            this.v_TasterGemeinsam.TabIndex = 56;
            this.v_TasterGemeinsam.Text = "Stop";
            this.v_TasterGemeinsam.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // l_TasterGemeinsam
            // 
            this.l_TasterGemeinsam.AutoSize = true;
            this.l_TasterGemeinsam.Location = new System.Drawing.Point(14, 107);
            this.l_TasterGemeinsam.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_TasterGemeinsam.Name = "l_TasterGemeinsam";
            this.l_TasterGemeinsam.Size = new System.Drawing.Size(65, 13);
            this.l_TasterGemeinsam.TabIndex = 55;
            this.l_TasterGemeinsam.Text = "Gemeinsam:";
            // 
            // v_Taster6
            // 
            this.v_Taster6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_Taster6.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_Taster6.Location = new System.Drawing.Point(93, 93);
            this.v_Taster6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.v_Taster6.MaximumSize = new System.Drawing.Size(120, 14);
            this.v_Taster6.MinimumSize = new System.Drawing.Size(120, 14);
            this.v_Taster6.Name = "v_Taster6";
            this.v_Taster6.Size = new System.Drawing.Size(120, 14);
            this.v_Taster6.TabIndex = 54;
            this.v_Taster6.Text = "Stop";
            this.v_Taster6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // l_Taster6
            // 
            this.l_Taster6.AutoSize = true;
            this.l_Taster6.Location = new System.Drawing.Point(14, 94);
            this.l_Taster6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Taster6.Name = "l_Taster6";
            this.l_Taster6.Size = new System.Drawing.Size(49, 13);
            this.l_Taster6.TabIndex = 53;
            this.l_Taster6.Text = "Taster 6:";
            // 
            // v_Taster5
            // 
            this.v_Taster5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_Taster5.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_Taster5.Location = new System.Drawing.Point(93, 80);
            this.v_Taster5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.v_Taster5.MaximumSize = new System.Drawing.Size(120, 14);
            this.v_Taster5.MinimumSize = new System.Drawing.Size(120, 14);
            this.v_Taster5.Name = "v_Taster5";
            this.v_Taster5.Size = new System.Drawing.Size(120, 14);
            this.v_Taster5.TabIndex = 52;
            this.v_Taster5.Text = "Stop";
            this.v_Taster5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // l_Taster5
            // 
            this.l_Taster5.AutoSize = true;
            this.l_Taster5.Location = new System.Drawing.Point(14, 81);
            this.l_Taster5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Taster5.Name = "l_Taster5";
            this.l_Taster5.Size = new System.Drawing.Size(49, 13);
            this.l_Taster5.TabIndex = 51;
            this.l_Taster5.Text = "Taster 5:";
            // 
            // v_Taster4
            // 
            this.v_Taster4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_Taster4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_Taster4.Location = new System.Drawing.Point(93, 67);
            this.v_Taster4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.v_Taster4.MaximumSize = new System.Drawing.Size(120, 14);
            this.v_Taster4.MinimumSize = new System.Drawing.Size(120, 14);
            this.v_Taster4.Name = "v_Taster4";
            this.v_Taster4.Size = new System.Drawing.Size(120, 14);
            this.v_Taster4.TabIndex = 50;
            this.v_Taster4.Text = "Stop";
            this.v_Taster4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // l_Taster4
            // 
            this.l_Taster4.AutoSize = true;
            this.l_Taster4.Location = new System.Drawing.Point(14, 68);
            this.l_Taster4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Taster4.Name = "l_Taster4";
            this.l_Taster4.Size = new System.Drawing.Size(49, 13);
            this.l_Taster4.TabIndex = 49;
            this.l_Taster4.Text = "Taster 4:";
            // 
            // v_Taster3
            // 
            this.v_Taster3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_Taster3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_Taster3.Location = new System.Drawing.Point(93, 54);
            this.v_Taster3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.v_Taster3.MaximumSize = new System.Drawing.Size(120, 14);
            this.v_Taster3.MinimumSize = new System.Drawing.Size(120, 14);
            this.v_Taster3.Name = "v_Taster3";
            this.v_Taster3.Size = new System.Drawing.Size(120, 14);
            this.v_Taster3.TabIndex = 48;
            this.v_Taster3.Text = "Stop";
            this.v_Taster3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // l_Taster3
            // 
            this.l_Taster3.AutoSize = true;
            this.l_Taster3.Location = new System.Drawing.Point(14, 55);
            this.l_Taster3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Taster3.Name = "l_Taster3";
            this.l_Taster3.Size = new System.Drawing.Size(49, 13);
            this.l_Taster3.TabIndex = 47;
            this.l_Taster3.Text = "Taster 3:";
            // 
            // v_Taster2
            // 
            this.v_Taster2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_Taster2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_Taster2.Location = new System.Drawing.Point(93, 41);
            this.v_Taster2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.v_Taster2.MaximumSize = new System.Drawing.Size(120, 14);
            this.v_Taster2.MinimumSize = new System.Drawing.Size(120, 14);
            this.v_Taster2.Name = "v_Taster2";
            this.v_Taster2.Size = new System.Drawing.Size(120, 14);
            this.v_Taster2.TabIndex = 46;
            this.v_Taster2.Text = "Stop";
            this.v_Taster2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // v_Taster1
            // 
            this.v_Taster1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.v_Taster1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.v_Taster1.Location = new System.Drawing.Point(93, 27);
            this.v_Taster1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.v_Taster1.MaximumSize = new System.Drawing.Size(120, 14);
            this.v_Taster1.MinimumSize = new System.Drawing.Size(120, 14);
            this.v_Taster1.Name = "v_Taster1";
            this.v_Taster1.Size = new System.Drawing.Size(120, 14);
            this.v_Taster1.TabIndex = 45;
            this.v_Taster1.Text = "Stop";
            this.v_Taster1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // l_Taster1
            // 
            this.l_Taster1.AutoSize = true;
            this.l_Taster1.Location = new System.Drawing.Point(14, 28);
            this.l_Taster1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Taster1.Name = "l_Taster1";
            this.l_Taster1.Size = new System.Drawing.Size(49, 13);
            this.l_Taster1.TabIndex = 27;
            this.l_Taster1.Text = "Taster 1:";
            // 
            // l_Taster2
            // 
            this.l_Taster2.AutoSize = true;
            this.l_Taster2.Location = new System.Drawing.Point(14, 42);
            this.l_Taster2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Taster2.Name = "l_Taster2";
            this.l_Taster2.Size = new System.Drawing.Size(49, 13);
            this.l_Taster2.TabIndex = 28;
            this.l_Taster2.Text = "Taster 2:";
            // 
            // ControlModulStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gb_Taster);
            this.Controls.Add(this.gb_Wetter);
            this.Controls.Add(this.gb_Analogwerte);
            this.Controls.Add(this.gb_Stoerungen);
            this.Controls.Add(this.gb_Relais);
            this.Margin = new System.Windows.Forms.Padding(3);
            this.Name = "ControlModulStatus";
            this.Size = new System.Drawing.Size(616, 421);
            this.Controls.SetChildIndex(this.gb_Relais, 0);
            this.Controls.SetChildIndex(this.gb_Stoerungen, 0);
            this.Controls.SetChildIndex(this.gb_Analogwerte, 0);
            this.Controls.SetChildIndex(this.gb_Wetter, 0);
            this.Controls.SetChildIndex(this.gb_Taster, 0);
            this.gb_Relais.ResumeLayout(false);
            this.gb_Relais.PerformLayout();
            this.gb_Stoerungen.ResumeLayout(false);
            this.gb_Stoerungen.PerformLayout();
            this.gb_Analogwerte.ResumeLayout(false);
            this.gb_Analogwerte.PerformLayout();
            this.gb_Wetter.ResumeLayout(false);
            this.gb_Wetter.PerformLayout();
            this.gb_Taster.ResumeLayout(false);
            this.gb_Taster.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The v_ labels receive strings from the two event handlers, the l_ labels keep their
        /// captions, and the gb_ boxes group them as laid out in InitializeComponent.
        /// </summary>
        System.Windows.Forms.GroupBox gb_Relais;
        System.Windows.Forms.Label l_RelaisLinie1;
        System.Windows.Forms.Label l_RelaisLinie2;
        
        // Störungen
        System.Windows.Forms.GroupBox gb_Stoerungen;
        System.Windows.Forms.Label v_Kommunikation_LK3;
        System.Windows.Forms.Label v_Unterspannung;
        System.Windows.Forms.Label l_Kommunikation_LK3;
        System.Windows.Forms.Label l_Unterspannung;
        System.Windows.Forms.Label l_Sammelstoerung;
        System.Windows.Forms.Label l_Busstoerung;
        System.Windows.Forms.GroupBox gb_Analogwerte;
        System.Windows.Forms.Label v_Ladestrom;
        System.Windows.Forms.Label l_Ladestrom;
        System.Windows.Forms.Label v_Sammelstoerung;
        System.Windows.Forms.Label v_Busstoerung;
        System.Windows.Forms.Label v_RelaisLinie2;
        System.Windows.Forms.Label v_RelaisLinie1;
        System.Windows.Forms.GroupBox gb_Wetter;
        System.Windows.Forms.Label v_ZustandRegen;
        System.Windows.Forms.Label v_ZustandWind;
        System.Windows.Forms.Label v_WindSpeed;
        System.Windows.Forms.Label l_WindSpeed;
        System.Windows.Forms.Label l_ZustandWind;
        System.Windows.Forms.Label l_ZustandRegen;
        System.Windows.Forms.Label v_RelaisLinie3;
        System.Windows.Forms.Label l_RelaisLinie3;
        System.Windows.Forms.Label v_RelaisLinie6;
        System.Windows.Forms.Label l_RelaisLinie6;
        System.Windows.Forms.Label v_RelaisLinie5;
        System.Windows.Forms.Label l_RelaisLinie5;
        System.Windows.Forms.Label v_RelaisLinie4;
        System.Windows.Forms.Label l_RelaisLinie4;
        System.Windows.Forms.GroupBox gb_Taster;
        System.Windows.Forms.Label v_RWA_Modul;
        System.Windows.Forms.Label l_RWA_Modul;
        System.Windows.Forms.Label v_TasterGemeinsam;
        System.Windows.Forms.Label l_TasterGemeinsam;
        System.Windows.Forms.Label v_Taster6;
        System.Windows.Forms.Label l_Taster6;
        System.Windows.Forms.Label v_Taster5;
        System.Windows.Forms.Label l_Taster5;
        System.Windows.Forms.Label v_Taster4;
        System.Windows.Forms.Label l_Taster4;
        System.Windows.Forms.Label v_Taster3;
        System.Windows.Forms.Label l_Taster3;
        System.Windows.Forms.Label v_Taster2;
        System.Windows.Forms.Label v_Taster1;
        System.Windows.Forms.Label l_Taster1;
        System.Windows.Forms.Label l_Taster2;
    }
}
