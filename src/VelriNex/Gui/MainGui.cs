/*
 * Runs the main window: it shows a control unit's configuration as a tree of nodes with tab pages,
 * reads and writes that configuration over USB, saves it to files, and prints it or exports it as
 * a PDF. At load it builds an offline tree with a system module and six motor lines. WndProc hands
 * window messages to USBPort, whose attach and remove events set the controller's connected flag,
 * read the unit back and enable the device menu items. A device write, a successful reset and a
 * reboot all end in rebootDevice, which reads the unit back into the tree. Printing renders a text
 * header and then a queue of property controls into fixed-size bitmaps, placed one, two or four to
 * a sheet or PDF page, while language changes reload every text from a ResourceManager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Microsoft.Win32;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using VelriNex.ProductRegistration;
using VelriNex.Konfig;

using VelriNex.Helper;

using LZ6;
using LZ6.Helper;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using LZ6.Gui;
using LZ6.Gui.TabPages;
using System.Xml.Serialization;

using log4net;
using VelriNex.Gui;


namespace VelriNex.Gui
{
	/// <summary>
	/// Single main form. The constructor stores the instance in the static mg, so other classes
	/// reach it through GetMainGui. Most handlers run on the UI thread and block it during device
	/// access and printing.
	/// </summary>
	internal class MainGui : Form
	{
		/// <summary>
		/// Marker value for totalPages while the page count is measured. While it is set, GetOneBmp
		/// shows a 'Calculating page' status and UpdatePrintStatus stays silent. At this size the
		/// footer test PageCount == totalPages * pagesonpages cannot end a run early. The product,
		/// at most 4,000,000 with four tiles per sheet, still fits an int.
		/// </summary>
		private const int PreRenderCount = 1000000;
		private static readonly ILog log = LogManager.GetLogger(typeof(MainGui));

		#region Designer

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem dateiToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem beendenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem konfigurationLadenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem konfigurationSpeichernToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem kOnfigurationSpeichernUnterToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem bearbeitenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem kopierenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem einfügenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem anlagenkonfigurationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ladenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem hilfeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem überToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem defaultEinstellungenLadenToolStripMenuItem;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton tsb_Clear;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton tsb_Save;
		private System.Windows.Forms.ToolStripButton tsb_Undo;
		private System.Windows.Forms.ToolStripMenuItem spracheToolStripMenuItem;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		/// <summary>
		/// Owner-drawn tree. nodesel casts each selected node to TN_Base and getKompaktZentrale
		/// casts the first root to TN_Zentrale, so only those node types belong here.
		/// </summary>
		private ocTreeView treeView1;
		/// <summary>
		/// Every TN_Zentrale and TN_Modul receives this control at construction, and
		/// ClearZentralePart2 clears its pages together with the tree.
		/// </summary>
		private LZ6.Gui.ocTabControl tabControl1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem druckerEinstellungenToolStripMenuItem;
		/// <summary>
		/// Printing, preview and PDF export all use this document. Each run replaces its
		/// DefaultPageSettings, and its PrintPage event is handled by printDocument1_PrintPage.
		/// </summary>
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.PrintDialog printDialog1;
		private System.Windows.Forms.ToolStripMenuItem permanentSpeichernToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem anlageNeuStartenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem benutzerToolStripMenuItem;
		private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
		private System.Windows.Forms.ToolStripMenuItem alleAnlagenkonfigurationenDruckenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem druckVorschauAlleAnlagenToolStripMenuItem;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.ToolStripMenuItem alleAlsPDFToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem neueLeereZentraleToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem passwortDerAnlageEntfernenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem passwortDerAnalgeSetzenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem wartungEntfernenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem authorisierungToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem dieSoftwareAufUpdatesPrüfenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
		/// <summary>
		/// Main status text. It holds the assembly version after construction, and the device, file
		/// and print steps overwrite it.
		/// </summary>
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		/// <summary>
		/// Connection indicator. Its image switches between the on and off resources as USB attach
		/// and remove events are handled.
		/// </summary>
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;

		/// <summary>
		/// Releases the designer-created components before the base form disposes its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: menu and tool strip at the top, a banner row with two logos, a split
		/// container with the tree on the left (195 px) and the tab control on the right, and a
		/// status strip. Several menu items start hidden. Both picture boxes share
		/// pictureBox1_Click, the Undo button calls ReloadConfigFromCM_Click, and
		/// printDocument1.PrintPage calls printDocument1_PrintPage. MainGui_Load is attached last.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainGui));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.dateiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.neueLeereZentraleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.konfigurationLadenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.konfigurationSpeichernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.kOnfigurationSpeichernUnterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.authorisierungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.wartungEntfernenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.passwortDerAnalgeSetzenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.passwortDerAnlageEntfernenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.druckerEinstellungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.druckVorschauAlleAnlagenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.alleAnlagenkonfigurationenDruckenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.alleAlsPDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.beendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bearbeitenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.kopierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.einfügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.anlagenkonfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.defaultEinstellungenLadenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.permanentSpeichernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ladenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.anlageNeuStartenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.spracheToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.hilfeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.benutzerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dieSoftwareAufUpdatesPrüfenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.überToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsb_Clear = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tsb_Save = new System.Windows.Forms.ToolStripButton();
			this.tsb_Undo = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.treeView1 = new ocTreeView();
			this.tabControl1 = new LZ6.Gui.ocTabControl();
			this.menuStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.dateiToolStripMenuItem,
				this.bearbeitenToolStripMenuItem,
				this.anlagenkonfigurationToolStripMenuItem,
				this.spracheToolStripMenuItem,
				this.hilfeToolStripMenuItem,
				this.überToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Padding = new System.Windows.Forms.Padding(4, 2, 0, 2);
			this.menuStrip1.Size = new System.Drawing.Size(831, 24);
			this.menuStrip1.TabIndex = 1;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// dateiToolStripMenuItem
			// 
			this.dateiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.neueLeereZentraleToolStripMenuItem,
				this.konfigurationLadenToolStripMenuItem,
				this.konfigurationSpeichernToolStripMenuItem,
				this.kOnfigurationSpeichernUnterToolStripMenuItem,
				this.toolStripSeparator2,
				this.authorisierungToolStripMenuItem,
				this.wartungEntfernenToolStripMenuItem,
				this.passwortDerAnalgeSetzenToolStripMenuItem,
				this.passwortDerAnlageEntfernenToolStripMenuItem,
				this.toolStripSeparator5,
				this.druckerEinstellungenToolStripMenuItem,
				this.druckVorschauAlleAnlagenToolStripMenuItem,
				this.alleAnlagenkonfigurationenDruckenToolStripMenuItem,
				this.alleAlsPDFToolStripMenuItem,
				this.toolStripSeparator1,
				this.beendenToolStripMenuItem});
			this.dateiToolStripMenuItem.Name = "dateiToolStripMenuItem";
			this.dateiToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
			this.dateiToolStripMenuItem.Text = "Datei";
			// 
			// neueLeereZentraleToolStripMenuItem
			// 
			this.neueLeereZentraleToolStripMenuItem.Name = "neueLeereZentraleToolStripMenuItem";
			this.neueLeereZentraleToolStripMenuItem.Size = new System.Drawing.Size(305, 22);
			this.neueLeereZentraleToolStripMenuItem.Text = "Zentrale zurücksetzen...";
			this.neueLeereZentraleToolStripMenuItem.Visible = false;
			this.neueLeereZentraleToolStripMenuItem.Click += new System.EventHandler(this.neueLeereZentraleToolStripMenuItem_Click);
			// 
			// konfigurationLadenToolStripMenuItem
			// 
			this.konfigurationLadenToolStripMenuItem.Name = "konfigurationLadenToolStripMenuItem";
			this.konfigurationLadenToolStripMenuItem.Size = new System.Drawing.Size(305, 22);
			this.konfigurationLadenToolStripMenuItem.Text = "Konfiguration laden...";
			this.konfigurationLadenToolStripMenuItem.Click += new System.EventHandler(this.konfigurationLadenToolStripMenuItem_Click);
			// 
			// konfigurationSpeichernToolStripMenuItem
			// 
			this.konfigurationSpeichernToolStripMenuItem.Name = "konfigurationSpeichernToolStripMenuItem";
			this.konfigurationSpeichernToolStripMenuItem.Size = new System.Drawing.Size(305, 22);
			this.konfigurationSpeichernToolStripMenuItem.Text = "Konfiguration speichern";
			this.konfigurationSpeichernToolStripMenuItem.Visible = false;
			this.konfigurationSpeichernToolStripMenuItem.Click += new System.EventHandler(this.konfigurationSpeichernToolStripMenuItem_Click);
			// 
			// kOnfigurationSpeichernUnterToolStripMenuItem
			// 
			this.kOnfigurationSpeichernUnterToolStripMenuItem.Name = "kOnfigurationSpeichernUnterToolStripMenuItem";
			this.kOnfigurationSpeichernUnterToolStripMenuItem.Size = new System.Drawing.Size(305, 22);
			this.kOnfigurationSpeichernUnterToolStripMenuItem.Text = "Konfiguration speichern unter...";
			this.kOnfigurationSpeichernUnterToolStripMenuItem.Click += new System.EventHandler(this.kOnfigurationSpeichernUnterToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(302, 6);
			// 
			// authorisierungToolStripMenuItem
			// 
			this.authorisierungToolStripMenuItem.Name = "authorisierungToolStripMenuItem";
			this.authorisierungToolStripMenuItem.Size = new System.Drawing.Size(305, 22);
			this.authorisierungToolStripMenuItem.Text = "Authorisierung...";
			this.authorisierungToolStripMenuItem.Visible = false;
			this.authorisierungToolStripMenuItem.Click += new System.EventHandler(this.authorisierungToolStripMenuItem_Click);
			// 
			// wartungEntfernenToolStripMenuItem
			// 
			this.wartungEntfernenToolStripMenuItem.Name = "wartungEntfernenToolStripMenuItem";
			this.wartungEntfernenToolStripMenuItem.Size = new System.Drawing.Size(305, 22);
			this.wartungEntfernenToolStripMenuItem.Text = "Wartung entfernen...";
			this.wartungEntfernenToolStripMenuItem.Visible = false;
			this.wartungEntfernenToolStripMenuItem.Click += new System.EventHandler(this.wartungEntfernenToolStripMenuItem_Click);
			// 
			// passwortDerAnalgeSetzenToolStripMenuItem
			// 
			this.passwortDerAnalgeSetzenToolStripMenuItem.Name = "passwortDerAnalgeSetzenToolStripMenuItem";
			this.passwortDerAnalgeSetzenToolStripMenuItem.Size = new System.Drawing.Size(305, 22);
			this.passwortDerAnalgeSetzenToolStripMenuItem.Text = "Passwort der Analge setzen...";
			this.passwortDerAnalgeSetzenToolStripMenuItem.Visible = false;
			this.passwortDerAnalgeSetzenToolStripMenuItem.Click += new System.EventHandler(this.passwortDerAnalgeSetzenToolStripMenuItem_Click);
			// 
			// passwortDerAnlageEntfernenToolStripMenuItem
			// 
			this.passwortDerAnlageEntfernenToolStripMenuItem.Name = "passwortDerAnlageEntfernenToolStripMenuItem";
			this.passwortDerAnlageEntfernenToolStripMenuItem.Size = new System.Drawing.Size(305, 22);
			this.passwortDerAnlageEntfernenToolStripMenuItem.Text = "Passwort der Anlage entfernen...";
			this.passwortDerAnlageEntfernenToolStripMenuItem.Visible = false;
			this.passwortDerAnlageEntfernenToolStripMenuItem.Click += new System.EventHandler(this.passwortDerAnlageEntfernenToolStripMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(302, 6);
			// 
			// druckerEinstellungenToolStripMenuItem
			// 
			this.druckerEinstellungenToolStripMenuItem.Name = "druckerEinstellungenToolStripMenuItem";
			this.druckerEinstellungenToolStripMenuItem.Size = new System.Drawing.Size(305, 22);
			this.druckerEinstellungenToolStripMenuItem.Text = "Drucker Einstellungen...";
			this.druckerEinstellungenToolStripMenuItem.Click += new System.EventHandler(this.druckerEinstellungenToolStripMenuItem_Click);
			// 
			// druckVorschauAlleAnlagenToolStripMenuItem
			// 
			this.druckVorschauAlleAnlagenToolStripMenuItem.Name = "druckVorschauAlleAnlagenToolStripMenuItem";
			this.druckVorschauAlleAnlagenToolStripMenuItem.Size = new System.Drawing.Size(305, 22);
			this.druckVorschauAlleAnlagenToolStripMenuItem.Text = "Druck Vorschau der Anlagenkonfiguration...";
			this.druckVorschauAlleAnlagenToolStripMenuItem.Click += new System.EventHandler(this.druckVorschauAlleAnlagenToolStripMenuItem_Click);
			// 
			// alleAnlagenkonfigurationenDruckenToolStripMenuItem
			// 
			this.alleAnlagenkonfigurationenDruckenToolStripMenuItem.Name = "alleAnlagenkonfigurationenDruckenToolStripMenuItem";
			this.alleAnlagenkonfigurationenDruckenToolStripMenuItem.Size = new System.Drawing.Size(305, 22);
			this.alleAnlagenkonfigurationenDruckenToolStripMenuItem.Text = "Anlagenkonfiguration drucken...";
			this.alleAnlagenkonfigurationenDruckenToolStripMenuItem.Click += new System.EventHandler(this.alleAnlagenkonfigurationenDruckenToolStripMenuItem_Click);
			// 
			// alleAlsPDFToolStripMenuItem
			// 
			this.alleAlsPDFToolStripMenuItem.Name = "alleAlsPDFToolStripMenuItem";
			this.alleAlsPDFToolStripMenuItem.Size = new System.Drawing.Size(305, 22);
			this.alleAlsPDFToolStripMenuItem.Text = "PDF der Anlagenkonfiguration erzeugen...";
			this.alleAlsPDFToolStripMenuItem.Click += new System.EventHandler(this.alleAlsPDFToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(302, 6);
			// 
			// beendenToolStripMenuItem
			// 
			this.beendenToolStripMenuItem.Name = "beendenToolStripMenuItem";
			this.beendenToolStripMenuItem.Size = new System.Drawing.Size(305, 22);
			this.beendenToolStripMenuItem.Text = "Beenden";
			this.beendenToolStripMenuItem.Click += new System.EventHandler(this.beendenToolStripMenuItem_Click);
			// 
			// bearbeitenToolStripMenuItem
			// 
			this.bearbeitenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.kopierenToolStripMenuItem,
				this.einfügenToolStripMenuItem});
			this.bearbeitenToolStripMenuItem.Name = "bearbeitenToolStripMenuItem";
			this.bearbeitenToolStripMenuItem.Size = new System.Drawing.Size(75, 20);
			this.bearbeitenToolStripMenuItem.Text = "Bearbeiten";
			// 
			// kopierenToolStripMenuItem
			// 
			this.kopierenToolStripMenuItem.Name = "kopierenToolStripMenuItem";
			this.kopierenToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
			this.kopierenToolStripMenuItem.Text = "Kopieren";
			this.kopierenToolStripMenuItem.Click += new System.EventHandler(this.kopierenToolStripMenuItem_Click);
			// 
			// einfügenToolStripMenuItem
			// 
			this.einfügenToolStripMenuItem.Name = "einfügenToolStripMenuItem";
			this.einfügenToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
			this.einfügenToolStripMenuItem.Text = "Einfügen";
			this.einfügenToolStripMenuItem.Click += new System.EventHandler(this.einfügenToolStripMenuItem_Click);
			// 
			// anlagenkonfigurationToolStripMenuItem
			// 
			this.anlagenkonfigurationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.defaultEinstellungenLadenToolStripMenuItem,
				this.permanentSpeichernToolStripMenuItem,
				this.ladenToolStripMenuItem,
				this.anlageNeuStartenToolStripMenuItem,
				this.testToolStripMenuItem});
			this.anlagenkonfigurationToolStripMenuItem.Name = "anlagenkonfigurationToolStripMenuItem";
			this.anlagenkonfigurationToolStripMenuItem.Size = new System.Drawing.Size(135, 20);
			this.anlagenkonfigurationToolStripMenuItem.Text = "Anlagenkonfiguration";
			// 
			// defaultEinstellungenLadenToolStripMenuItem
			// 
			this.defaultEinstellungenLadenToolStripMenuItem.Name = "defaultEinstellungenLadenToolStripMenuItem";
			this.defaultEinstellungenLadenToolStripMenuItem.Size = new System.Drawing.Size(292, 22);
			this.defaultEinstellungenLadenToolStripMenuItem.Text = "Default Konfiguration der Anlage Laden...";
			this.defaultEinstellungenLadenToolStripMenuItem.Click += new System.EventHandler(this.defaultEinstellungenLadenToolStripMenuItem_Click);
			// 
			// permanentSpeichernToolStripMenuItem
			// 
			this.permanentSpeichernToolStripMenuItem.Name = "permanentSpeichernToolStripMenuItem";
			this.permanentSpeichernToolStripMenuItem.Size = new System.Drawing.Size(292, 22);
			this.permanentSpeichernToolStripMenuItem.Text = "Konfiguration in die Anlage schreiben";
			this.permanentSpeichernToolStripMenuItem.Click += new System.EventHandler(this.permanentSpeichernToolStripMenuItem_Click);
			// 
			// ladenToolStripMenuItem
			// 
			this.ladenToolStripMenuItem.Name = "ladenToolStripMenuItem";
			this.ladenToolStripMenuItem.Size = new System.Drawing.Size(292, 22);
			this.ladenToolStripMenuItem.Text = "Konfiguration von der Anlage laden";
			this.ladenToolStripMenuItem.Click += new System.EventHandler(this.ladenToolStripMenuItem_Click);
			// 
			// anlageNeuStartenToolStripMenuItem
			// 
			this.anlageNeuStartenToolStripMenuItem.Name = "anlageNeuStartenToolStripMenuItem";
			this.anlageNeuStartenToolStripMenuItem.Size = new System.Drawing.Size(292, 22);
			this.anlageNeuStartenToolStripMenuItem.Text = "Die Anlage neu starten...";
			this.anlageNeuStartenToolStripMenuItem.Click += new System.EventHandler(this.anlageNeuStartenToolStripMenuItem_Click);
			// 
			// testToolStripMenuItem
			// 
			this.testToolStripMenuItem.Name = "testToolStripMenuItem";
			this.testToolStripMenuItem.Size = new System.Drawing.Size(292, 22);
			this.testToolStripMenuItem.Text = "Test";
			this.testToolStripMenuItem.Click += new System.EventHandler(this.testToolStripMenuItem_Click);
			// 
			// spracheToolStripMenuItem
			// 
			this.spracheToolStripMenuItem.Name = "spracheToolStripMenuItem";
			this.spracheToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
			this.spracheToolStripMenuItem.Text = "Sprache";
			// 
			// hilfeToolStripMenuItem
			// 
			this.hilfeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.benutzerToolStripMenuItem,
				this.dieSoftwareAufUpdatesPrüfenToolStripMenuItem});
			this.hilfeToolStripMenuItem.Name = "hilfeToolStripMenuItem";
			this.hilfeToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.hilfeToolStripMenuItem.Text = "Hilfe";
			// 
			// benutzerToolStripMenuItem
			// 
			this.benutzerToolStripMenuItem.Name = "benutzerToolStripMenuItem";
			this.benutzerToolStripMenuItem.Size = new System.Drawing.Size(253, 22);
			this.benutzerToolStripMenuItem.Text = "Benutzer Handbuch";
			this.benutzerToolStripMenuItem.Click += new System.EventHandler(this.hilfeToolStripMenuItem_Click);
			// 
			// dieSoftwareAufUpdatesPrüfenToolStripMenuItem
			// 
			this.dieSoftwareAufUpdatesPrüfenToolStripMenuItem.Name = "dieSoftwareAufUpdatesPrüfenToolStripMenuItem";
			this.dieSoftwareAufUpdatesPrüfenToolStripMenuItem.Size = new System.Drawing.Size(253, 22);
			this.dieSoftwareAufUpdatesPrüfenToolStripMenuItem.Text = "Die Software auf Updates prüfen...";
			this.dieSoftwareAufUpdatesPrüfenToolStripMenuItem.Visible = false;
			this.dieSoftwareAufUpdatesPrüfenToolStripMenuItem.Click += new System.EventHandler(this.dieSoftwareAufUpdatesPrüfenToolStripMenuItem_Click);
			// 
			// überToolStripMenuItem
			// 
			this.überToolStripMenuItem.Name = "überToolStripMenuItem";
			this.überToolStripMenuItem.Size = new System.Drawing.Size(53, 20);
			this.überToolStripMenuItem.Text = "Über...";
			this.überToolStripMenuItem.Click += new System.EventHandler(this.überToolStripMenuItem_Click);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tsb_Clear,
				this.toolStripSeparator3,
				this.tsb_Save,
				this.tsb_Undo,
				this.toolStripSeparator4});
			this.toolStrip1.Location = new System.Drawing.Point(0, 24);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(831, 25);
			this.toolStrip1.TabIndex = 6;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// tsb_Clear
			// 
			this.tsb_Clear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_Clear.Image = ((System.Drawing.Image)(resources.GetObject("tsb_Clear.Image")));
			this.tsb_Clear.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_Clear.Name = "tsb_Clear";
			this.tsb_Clear.Size = new System.Drawing.Size(23, 22);
			this.tsb_Clear.Text = "Clear RWA Zentralen";
			this.tsb_Clear.Visible = false;
			this.tsb_Clear.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// tsb_Save
			// 
			this.tsb_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_Save.Image = ((System.Drawing.Image)(resources.GetObject("tsb_Save.Image")));
			this.tsb_Save.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_Save.Name = "tsb_Save";
			this.tsb_Save.Size = new System.Drawing.Size(23, 22);
			this.tsb_Save.Text = "Save to CM";
			this.tsb_Save.Click += new System.EventHandler(this.toolStripButtonSaveToDevice_Click);
			// 
			// tsb_Undo
			// 
			this.tsb_Undo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_Undo.Image = ((System.Drawing.Image)(resources.GetObject("tsb_Undo.Image")));
			this.tsb_Undo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_Undo.Name = "tsb_Undo";
			this.tsb_Undo.Size = new System.Drawing.Size(23, 22);
			this.tsb_Undo.Text = "undo last changes";
			this.tsb_Undo.Click += new System.EventHandler(this.ReloadConfigFromCM_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(0, 73, 144);
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 49);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5.263158F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 94.73684F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(831, 529);
			this.tableLayoutPanel1.TabIndex = 7;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(2, 29);
			this.splitContainer1.Margin = new System.Windows.Forms.Padding(2);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.treeView1);
			this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
			this.splitContainer1.Size = new System.Drawing.Size(827, 498);
			this.splitContainer1.SplitterDistance = 195;
			this.splitContainer1.SplitterWidth = 3;
			this.splitContainer1.TabIndex = 6;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 3;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel2.Controls.Add(this.pictureBox1, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this.pictureBox2, 0, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(831, 27);
			this.tableLayoutPanel2.TabIndex = 7;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.ErrorImage = null;
			this.pictureBox1.InitialImage = null;
			this.pictureBox1.Location = new System.Drawing.Point(554, 0);
			this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(277, 27);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// pictureBox2
			// 
			this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox2.Location = new System.Drawing.Point(3, 3);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(271, 21);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox2.TabIndex = 1;
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// printDocument1
			// 
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			// 
			// printDialog1
			// 
			this.printDialog1.UseEXDialog = true;
			// 
			// pageSetupDialog1
			// 
			this.pageSetupDialog1.Document = this.printDocument1;
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
			// 
			// toolStripProgressBar1
			// 
			this.toolStripProgressBar1.Name = "toolStripProgressBar1";
			this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
			this.toolStripProgressBar1.Step = 5;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripStatusLabel2,
				this.toolStripProgressBar1,
				this.toolStripStatusLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 578);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 10, 0);
			this.statusStrip1.Size = new System.Drawing.Size(831, 22);
			this.statusStrip1.TabIndex = 3;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabel2
			// 
			this.toolStripStatusLabel2.Image = VelriNex.Properties.Resources.off;
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			this.toolStripStatusLabel2.Size = new System.Drawing.Size(16, 17);
			// 
			// treeView1
			// 
			this.treeView1.BackColor = System.Drawing.Color.FromArgb(126, 131, 139);
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
			this.treeView1.HideSelection = false;
			this.treeView1.ItemHeight = 24;
			this.treeView1.LineColor = System.Drawing.Color.FromArgb(172, 168, 153);
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Margin = new System.Windows.Forms.Padding(2);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(195, 498);
			this.treeView1.TabIndex = 2;
			// 
			// tabControl1
			// 
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 2);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(629, 498);
			this.tabControl1.TabIndex = 4;
			// 
			// MainGui
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(831, 600);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "MainGui";
			this.Text = "VALDEVIK-Kompaktzentralen Konfiguration";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.MainGui_Load);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// Static registry of worker threads, filled through AddThread. WaitForThreadsDown waits on
		/// these threads, and ClearZentralePart1 aborts the ones still running and empties the
		/// list.
		/// </summary>
		private static List<Thread> allThreads = new List<Thread>();
		/// <summary>
		/// ReloadStarter's polling loop ends once this is true. A successful ReloadMethod and
		/// MainGui_FormClosed set it; REStart and ResetLoadState clear it.
		/// </summary>
		public bool loaded = false;
		public delegate void Reload();
		/// <summary>
		/// Bound to ReloadMethod in the constructor; ReloadStarter runs it on the UI thread through
		/// Invoke.
		/// </summary>
		public Reload reloadDelegate;
		/// <summary>
		/// Current UI language. It is static so GetCulture and GetCurCulture can hand it to other
		/// classes, and its name also selects the help PDF and the print template.
		/// </summary>
		static private CultureInfo culture = CultureInfo.CurrentCulture;
		/// <summary>
		/// Language resources of this assembly. The constructor, findCultures and adjustCulture
		/// read every text from it with an explicit culture.
		/// </summary>
		private static System.Resources.ResourceManager rm = new System.Resources.ResourceManager("VelriNex.Languages.Lang", typeof(MainGui).Assembly);
		/// <summary>
		/// Shutdown flag for worker threads. It is written under Monitor on this and read through
		/// OnExit.
		/// </summary>
		private bool isgoingdown = false;
		/// <summary>
		/// Written only through setZentralenCount; the next field only through setLocalZentrale.
		/// </summary>
		private byte zentralencnt = 0;
		private byte localZentrale = 0;
		/// <summary>
		/// Header text of the current print job. Initprint rebuilds it for each pass, it is
		/// disposed after the job, and GetOneBmp prints it in pieces starting at nextHeaderChar.
		/// </summary>
		private RichTextBoxPrintCtrl richTextBox1;
		private StringReader myReader;
		private FormPrinting fp;
		/// <summary>
		/// Character index where the next header page starts. Initprint resets it to 0 and each
		/// header tile in GetOneBmp moves it on.
		/// </summary>
		private int nextHeaderChar;
		/// <summary>
		/// Last settings confirmed in the printer settings dialog, null until then. Print and
		/// preview apply them first, and PDF export restores them at the end.
		/// </summary>
		private PageSettings DefaultPageSettings;
		/// <summary>
		/// A control that did not fit on one tile. GetnextControlToPrint returns it before the
		/// queue, so it continues on the next tile.
		/// </summary>
		private Control reinjectedControl = null;
		/// <summary>
		/// Page count from the measuring pass, or PreRenderCount while that pass runs. The footer
		/// total is this value times pagesonpages.
		/// </summary>
		private int totalPages;

		/// <summary>
		/// PDF being assembled by pdfPrintPage. After saving it is closed and replaced, so the next
		/// export starts with no pages.
		/// </summary>
		PdfDocument doc = new PdfDocument();
		private List<Bitmap> lbt = new List<Bitmap>();
		/// <summary>
		/// Factor for the bitmap resolution in GetOneBmp: Dpi * 50 * printqual gives 100 dpi at
		/// quality 1.0 and 200 dpi at 2.0.
		/// </summary>
		private int Dpi = 2;
		/// <summary>
		/// True while header text remains. GetOneBmp turns it off after the last header tile, and
		/// the control tiles follow.
		/// </summary>
		private bool printhead = true;
		/// <summary>
		/// One-based number of the next tile. GetOneBmp increments it once per bitmap, so it counts
		/// tiles, not sheets.
		/// </summary>
		private int PageCount = 1;
		
		/// <summary>
		/// Returns null before construction and after Close.
		/// </summary>
		public static MainGui GetMainGui() { return mg; }
		/// <summary>
		/// GetRM and GetLangManager return the same manager; GetCulture and GetCurCulture return
		/// the same culture.
		/// </summary>
		public static System.Resources.ResourceManager GetRM() { return rm; }
		public static System.Globalization.CultureInfo GetCulture() { return culture; }
		public static System.Resources.ResourceManager GetLangManager() { return rm; }
		public static System.Globalization.CultureInfo GetCurCulture() { return culture; }
		private static UsbHidPort cm = null;

		/// <summary>
		/// License stored by the authorisation dialog. When it is set, the constructor and REStart
		/// use it instead of calling Registration.CheckLic.
		/// </summary>
		private LicContain LicBack = null;
		private LicContain l;

		/// <summary>
		/// Static list of root nodes, appended to by LoadStruct and initZentrale. ClearZentrale
		/// empties only the tree, not this list.
		/// </summary>
		private static List<TN_Zentrale> zentralen = new List<TN_Zentrale>();
		private LZ6.Helper.PowerManagement pm = new LZ6.Helper.PowerManagement();
		/// <summary>
		/// Filled by USBDeviceHandler.GetUSBDevice each time the program checks whether the ID pair
		/// below is present.
		/// </summary>
		private USB.USBDeviceHandler.DeviceProperties USBDeviceProperties;
		private USB.USBDeviceHandler USBPort = new USB.USBDeviceHandler();
		/// <summary>
		/// Vendor and product ID that GetUSBDevice looks for at load, on attach and on removal.
		/// </summary>
		private uint MyDeviceVID = 0x8765; // Vender ID
		private uint MyDevicePID = 0x1235; // Produkt ID

		/// <summary>
		/// First-in, first-out print queue filled by FillControlStack; GetnextControlToPrint takes
		/// controls from the front.
		/// </summary>
		private List<Control> controlList = new List<Control>();
		/// <summary>
		/// Absolute read offset into the configuration stream, used by the skip helpers at the end.
		/// It starts at 4 and only grows.
		/// </summary>
		private long akt_konf_pos = 4;
		/// <summary>
		/// Number of lists skipped so far, compared with konf_listscount.
		/// </summary>
		private int readlists;
		private int konf_listscount;

		/// <summary>
		/// Set in the constructor and cleared in Close.
		/// </summary>
		private static MainGui mg = null;
		public List<TN_Zentrale> GetZentralen() { return zentralen; }
		/// <summary>
		/// A thread has to be registered here to be waited for or aborted; the list is static.
		/// </summary>
		public void AddThread(Thread t) { allThreads.Add(t); }
		public void RemoveThread(Thread t) { allThreads.Remove(t); }
		/// <summary>
		/// Reads the shutdown flag without taking the lock. It is true after SetOnExit or
		/// WaitForThreadsDown, until ClearZentralePart1 resets it.
		/// </summary>
		public bool OnExit()
		{
			return isgoingdown;
		}
		public void SetOnExit()
		{
			Monitor.Enter(this);
			isgoingdown = true;
			Monitor.Exit(this);
		}

		/// <summary>
		/// ProcessWindowsMessage gets each message first; MainGui_Load registers USBPort for
		/// device-change messages. The handled flag it sets is not checked, so the base form still
		/// processes every message.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			bool handled = false;
			USBPort.ProcessWindowsMessage(m.Msg, m.WParam, m.LParam, ref handled);

			base.WndProc(ref m);
			switch (m.Msg)
			{
				// The result is set after base.WndProc, so for a suspend or standby query the deny
				// value replaces whatever the base returned, and Windows is told not to suspend.
				case 0x0218: // WM_POWERBROADCAST
						if (m.WParam == (IntPtr)0x0000 || m.WParam == (IntPtr)0x0001) // PBT_APMQUERYSUSPEND, PBT_APMQUERYSTANDBY
						{
							m.Result = new IntPtr(0x424D5144); // BROADCAST_QUERY_DENY
						}
						break;
				default:
						break;
			}
		}


		/// <summary>
		/// Tiles per sheet chosen in PrintInput. Only 1, 2 and 4 are laid out; with any other value
		/// printDocument1_PrintPage and pdfPrintPage draw nothing.
		/// </summary>
		private int pagesonpages = 1;
		/// <summary>
		/// Scale for tile size and drawing: bitmaps are 650x918 times this factor, e.g. 1300x1836
		/// at 2.0. GetScaler returns it.
		/// </summary>
		private float printqual = 1.0f;

		/// <summary>
		/// The order matters. The controls must exist before the USB notification reads Handle.
		/// findCultures fills the language menu before the configured language is ticked in it. The
		/// thread is started only after the license has set the menus.
		/// </summary>
		public MainGui()
		{
			InitializeComponent();
			USB.UsbNotification.RegisterUsbDeviceNotification(this.Handle);
			toolStrip1.Renderer = new EasyRender();
			menuStrip1.Renderer = new EasyRender();
			MainGui.mg = this;
			findCultures(spracheToolStripMenuItem);

			// Shows the assembly version until the first status message replaces it.
			toolStripStatusLabel1.Text = System.Reflection.Assembly.GetAssembly(typeof(MainGui)).GetName().Version.ToString();

			// The Test menu item stays visible only on a machine whose name ends with this suffix.
			if (!System.Environment.MachineName.EndsWith("O7381"))
				testToolStripMenuItem.Visible = false;

			tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			pictureBox1.Image = VelriNex.Properties.Resources.logo_DorsaTo;
			pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;

			// Title from the default text; adjustCulture later replaces it with the translated
			// one.
			this.Text = s_VALDEVIK8000Tex;
			FormClosed += new FormClosedEventHandler(MainGui_FormClosed);
			reloadDelegate = new Reload(this.ReloadMethod);

			// Created here but started only at the end of the constructor.
			Thread t = new Thread(new ThreadStart(USBCheck));

			treeView1.AfterSelect += new TreeViewEventHandler(nodesel);


			// culture of PDF reader not neccessary affected by selected culture - try to switch everything but
			CustomSection section = Program.GetConfig();
			// The configured language is used only if the resources give it a non-empty 'language'
			// text. An empty text, or a name that CreateSpecificCulture rejects, throws into the
			// de-DE fallback; a null result does not throw.
			if ((section != null) && (section.Language != null))
			{
				try
				{
					culture = CultureInfo.CreateSpecificCulture(section.Language);
					string s = rm.GetString("language", culture);
					if (s == "")
						throw new Exception();

					// Ticks the menu item whose Name, a culture folder name, equals the configured
					// language. If none matches, nothing is ticked.
					foreach (ToolStripMenuItem tsm in spracheToolStripMenuItem.DropDownItems)
					{
						if (tsm.Name == section.Language)
							tsm.Checked = true;
					}
				}
				catch (Exception )
				{
					culture = CultureInfo.CreateSpecificCulture("de-DE");
				}

			}
			else
				culture = CultureInfo.CreateSpecificCulture("de-DE");

			// Applies the chosen culture to the menus, the message strings and the tree before the
			// form is shown.
			adjustCulture(rm, culture);

			treeView1.ExpandAll();
			IntPtr h1 = this.Handle;
			IntPtr h2 = treeView1.Handle;
			// Reading Handle creates the window handle if it does not exist yet. The loop re-reads
			// both handles every 200 ms until neither is zero.
			while ((treeView1 == null) || (h1 == IntPtr.Zero) || (h2 == IntPtr.Zero))
			{
				h1 = this.Handle;
				h2 = treeView1.Handle;
				Thread.Sleep(200);
			}

			// F1 pressed on the form, the tabs or the tree opens the help file through KeyEvent.
			this.KeyUp += new KeyEventHandler(KeyEvent);
			tabControl1.KeyUp += new KeyEventHandler(KeyEvent);
			treeView1.KeyUp += new KeyEventHandler(KeyEvent);

			// Takes the license stored by the authorisation dialog if there is one; otherwise it
			// checks the registration again.
			if (LicBack == null)
				l = Registration.CheckLic();
			else
				l = LicBack;

			adjustLic();
			t.Start();
		}

		/// <summary>
		/// The sender's Name is a culture folder name from findCultures, e.g. "en-US". It becomes
		/// the current culture, this thread's UI culture and the Language entry of the
		/// configuration section.
		/// </summary>
		private void ToolStripMenuSprache_Click(object sender, EventArgs e)
		{
			culture = CultureInfo.CreateSpecificCulture(((ToolStripMenuItem)sender).Name);
			Thread.CurrentThread.CurrentUICulture = culture;
			CustomSection section = Program.GetConfig();
			if (section != null)
				section.Language = ((ToolStripMenuItem)sender).Name;

			// CheckOnClick toggles only the clicked item, so every item's tick is reset here to
			// leave exactly one ticked.
			foreach (ToolStripMenuItem tsm in spracheToolStripMenuItem.DropDownItems)
			{
				if (tsm.Name == ((ToolStripMenuItem)sender).Name)
					tsm.Checked = true;
				else
					tsm.Checked = false;
			}
			adjustCulture(rm, culture);
			// Clears the status text after the switch.
			setStatus("");
		}

		/// <summary>
		/// Scans the assembly's folder for subfolders whose names contain a hyphen, such as
		/// "de-DE". A folder becomes a menu item only if CreateSpecificCulture accepts its name and
		/// the resources return a 'language' text, which becomes the item text. Names that are not
		/// cultures throw and are skipped by the empty catch.
		/// </summary>
		private void findCultures(ToolStripMenuItem tsm)
		{
			// Directory part of the assembly path, cut at the last separator.
			string path = Assembly.GetAssembly(typeof(MainGui)).Location.Substring(0, Assembly.GetAssembly(typeof(MainGui)).Location.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
			DirectoryInfo di = new DirectoryInfo(path);
			DirectoryInfo[] dirs = di.GetDirectories("*-*");
			foreach (DirectoryInfo dir in dirs)
			{
				try
				{
					CultureInfo ci = CultureInfo.CreateSpecificCulture(dir.Name);
					string lang = rm.GetString("language", ci);
					if (lang != null)
					{
						ToolStripMenuItem item = new ToolStripMenuItem();
						item.CheckOnClick = true;
						item.Text = lang;
						item.Name = dir.Name;
						item.Click += new EventHandler(ToolStripMenuSprache_Click);
						tsm.DropDownItems.Add(item);
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// A trial license disables the maintenance item and both password items; any other level
		/// enables them. Called at construction, in REStart and at the start of each device load.
		/// </summary>
		private void adjustLic()
		{
			if (l.getLicLevel() == LicContain.LicLevel.Trial)
			{
				wartungEntfernenToolStripMenuItem.Enabled = false;
				passwortDerAnalgeSetzenToolStripMenuItem.Enabled = false;
				passwortDerAnlageEntfernenToolStripMenuItem.Enabled = false;
			}
			else
			{
				wartungEntfernenToolStripMenuItem.Enabled = true;
				passwortDerAnalgeSetzenToolStripMenuItem.Enabled = true;
				passwortDerAnlageEntfernenToolStripMenuItem.Enabled = true;
			}
		}

		/// <summary>
		/// Setting loaded ends any ReloadStarter loop before the application exits.
		/// </summary>
		private void MainGui_FormClosed(object sender, FormClosedEventArgs e)
		{
			loaded = true;
			Application.Exit();
		}
		private void KeyEvent(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1)
				hilfeToolStripMenuItem_Click(null, null);
		}

		/// <summary>
		/// Runs after each tree selection, and every selected node is cast to TN_Base. A firmware
		/// update node is first told, from the controller's USB state, whether flashing is
		/// possible; then show() displays the node.
		/// </summary>
		private void nodesel(object sender, EventArgs e)
		{

			IntPtr h1 = this.Handle;
			IntPtr h2 = this.treeView1.Handle;

			if ((this.treeView1 != null) && (h1 != IntPtr.Zero) && (h2 != IntPtr.Zero))
			{
				TN_Base tnb = (TN_Base)(sender as TreeView).SelectedNode;

				if (tnb is TN_FirmwareUpdate)
				{
					TN_FirmwareUpdate tn = (TN_FirmwareUpdate)tnb;
					ControlModulFirmwareUpdate c = (ControlModulFirmwareUpdate)tn.GetFirmwareUpdate();

					c.setFlashingEnabled(USB.Controller.getInstance().usbConnected);
				}

				tnb.show();

				// The controller timer runs only while a SystemBasis module is selected; any other
				// selection stops it.
				bool enable_update = false;
				if (tnb is TN_Modul)
				{
					TN_Modul modul = (TN_Modul)tnb;
					if (modul.type == VelriNexElements.SystemBasis)
						enable_update = true;
				}

				if (enable_update)
					USB.Controller.getInstance().startTimer();
				else
					USB.Controller.getInstance().stopTimer();

			}
		}

		private void USBCheck()
		{
		}

		/// <summary>
		/// ReloadStarter runs this on the UI thread. loaded becomes true only when LoadStruct built
		/// the tree, so a busy or absent device keeps the loop retrying. Exceptions are logged and
		/// leave loaded false.
		/// </summary>
		private void ReloadMethod()
		{
			try {

				if (LoadStruct())
					loaded = true;

			}
			catch (Exception ez)
			{
				log.Error(ez);
			}
		}

		public string getStatusText() {
			return this.toolStripStatusLabel1.Text;
		}

		/// <summary>
		/// Starts at uint.MaxValue.
		/// </summary>
		uint lowestfirmware = 0xFFFFFFFF;

		internal uint GetLowestCMFirmwareVersion() {
			return lowestfirmware;

		}


		/// <summary>
		/// Sets the shutdown flag, then waits for each registered thread in turn against one shared
		/// deadline 20 seconds from the start. Every 5 ms it pumps messages so the window stays
		/// responsive. Once the deadline passes it returns at once and leaves the remaining threads
		/// running. Exceptions while checking a thread are ignored.
		/// </summary>
		protected void WaitForThreadsDown()
		{
			Monitor.Enter(this);
			isgoingdown = true;
			Monitor.Exit(this);
			DateTime dt = DateTime.Now;
			dt = dt.AddSeconds(20);
			foreach (Thread t in allThreads)
			{
				try
				{
					while (t.IsAlive)
					{
						if (DateTime.Now > dt)
							return;
                        System.Windows.Forms.Application.DoEvents();
						Thread.Sleep(5);
					}
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Waits for the worker threads, clears the static instance, then releases and closes
		/// Program.instanceMutex. It does not close the form; beendenToolStripMenuItem_Click calls
		/// Application.Exit after it.
		/// </summary>
		public void Close()
		{
			WaitForThreadsDown();
			mg = null;
			Program.instanceMutex.ReleaseMutex();
			Program.instanceMutex.Close();
		}

		private void setZentralenCount(byte cnt)
		{
			zentralencnt = cnt;
		}
		public void setLocalZentrale(byte lcnr)
		{
			localZentrale = lcnr;
		}
		/// <summary>
		/// Returns the first root node as TN_Zentrale, or null when the tree is empty or that node
		/// has another type; both failures are caught.
		/// </summary>
		public TN_Zentrale getKompaktZentrale()
		{
			TN_Zentrale t = null;
			try
			{
				t = (TN_Zentrale)this.treeView1.Nodes[0];
			}
			catch
			{
				// ignore
			}

			return t;
		}
		/// <summary>
		/// Guards LoadStruct against re-entry. initZentrale and disableLoading also clear it.
		/// </summary>
		private bool loading = false;
		public void disableLoading()
		{
			loading = false;
		}
		/// <summary>
		/// Connects and rebuilds the tree from the unit's stored configuration. It returns false if
		/// a load is already running, no device answers, or opening the port throws, and each of
		/// those paths resets loading; so does an exception later in the load, which goes on to
		/// the caller. The flag matters because Application.DoEvents below pumps messages and can
		/// re-enter through menus or ReloadStarter.
		/// </summary>
		private bool LoadStruct()
		{
			if (loading == true)
				return false;


			loading = true;

			try {
				 // Any exception while getting the port or checking for the device counts as no
				 // device.
				 cm = UsbHidPort.getPortInstance();
				 if (cm.CheckDevicePresent())
				 {
				 	toolStripStatusLabel1.Text = s_ConnUSB;
					Application.DoEvents(); 
				 }
				 else {
					loading = false;
					return false;
				 }

			}
			catch {
 					loading = false;
					return false;
			}
			// Menus are set again from the current license before the tree is rebuilt.
			adjustLic();
			try {
				// The old tree is cleared before the device is queried further, so an exception
				// from here on leaves the tree empty or partly built.
				this.treeView1.Nodes.Clear();

				toolStripStatusLabel1.Text = s_connected;
				Application.DoEvents(); 

	// IF IN BOOTLOADER MODE EVERTHING BELONGING TO CM / RWA IS NOT IN THE TREE
				 CPUInfo cpui = UsbHidPort.getPortInstance().SpecifiedDevice.GetCPUInfo();
				 // In boot mode the user is told, and only the SystemBasis module is added, with
				 // normal mode off. The motor lines and the operating parameters are skipped.
				 if (cpui.Mode == CPUModes.BootMode)
					 MessageBox.Show(this.s_anounceBootloader);

				 USB.EepromData ed = new USB.EepromData();
				 toolStripStatusLabel1.Text = s_loadingConfig;
				 Application.DoEvents();
				 // Reads the unit's stored configuration into ed; the new root node takes it over
				 // through SetKonfig.
				 ed.LoadKonfig();

				 toolStripStatusLabel1.Text = s_addItems;
				 Application.DoEvents();
	
				 TN_Zentrale kompaktzentrale = new TN_Zentrale("", this.tabControl1);
				 kompaktzentrale.SetKonfig(ed, true, false);
				 this.treeView1.Nodes.Add(kompaktzentrale);

				 // The new root is also recorded in the static zentralen list.
				 zentralen.Add(kompaktzentrale);

				 bool small = false;
				 // Any product string other than "VALDEVIK 7310" counts as the small unit, which gets only
				 // Motorlinie1.
				 if (UsbHidPort.getPortInstance().SpecifiedDevice.ReturnProductString() != "VALDEVIK 7310")
					 small = true;

				 addModul(VelriNexElements.SystemBasis, kompaktzentrale, cpui.Mode != CPUModes.BootMode, small);

				 if (cpui.Mode != CPUModes.BootMode)
					 addModul(VelriNexElements.Motorlinie1, kompaktzentrale, true, small);


				 if ((cpui.Mode != CPUModes.BootMode) && (small == false))
				 {
					 addModul(VelriNexElements.Motorlinie2, kompaktzentrale, true, small);
					 addModul(VelriNexElements.Motorlinie3, kompaktzentrale, true, small);
					 addModul(VelriNexElements.Motorlinie4, kompaktzentrale, true, small);
					 addModul(VelriNexElements.Motorlinie5, kompaktzentrale, true, small);
					 addModul(VelriNexElements.Motorlinie6, kompaktzentrale, true, small);
				 }

				 if (cpui.Mode != CPUModes.BootMode)
				 {
					 // Fills the GUI from the loaded operating parameters; skipped in boot mode.
					 kompaktzentrale.loadBetriebsParameter2Gui();
				 }


				 kompaktzentrale.ExpandAll();
				 // Selects the first child of the first module. If that child is missing, the
				 // index throws and finally still clears loading.
				 treeView1.SelectedNode = kompaktzentrale.Nodes[0].Nodes[0];
				 this.Refresh();
				 toolStripStatusLabel1.Text = s_readSucess;
				 Application.DoEvents();

				 return true;
			}
			finally {
				// Runs on success and on an exception, so a failed load never leaves loading set;
				// the exception still reaches ReloadMethod.
				loading = false;
			}


		}

		public bool Loading() { return loading; }
		/// <summary>
		/// Creates a module node of the given element type on the shared tab control and appends it
		/// to the root. Does nothing if the tree or the root is missing.
		/// </summary>
		private void addModul(VelriNexElements element, TN_Zentrale zentrale, bool NormalMode, bool small)
		{
			if ((this.treeView1 != null) && (zentrale != null))
			{

				TN_Modul m = new TN_Modul(element, this.tabControl1, NormalMode, small);

				zentrale.Nodes.Add(m);
			}
		}

		#region StaticTexts
		/// <summary>
		/// German defaults for messages and print labels. They stay in effect unless adjustCulture
		/// finds the File menu key in the resources and overwrites them all.
		/// </summary>
		string s_defaultEinstellungenLadenToolStripMenuItemText = "Das Zurücksetzen wird alle Änderungen an der Anlage verwerfen, fortfahren ?";
		string s_defaultEinstellungenLadenToolStripMenuItemTextCaption = "Zurück in den Auslieferungszustand versetzen?";
		private string savingBetriebsparameter = "";
		private string ladenHinweis = "";
		private string ladenHinweisCaption = "";
		private string ReadCfgText = "Reading Configuration...";
		private string s_BootMode = "Bootloader mode...";
		private string s_UnableToConn = "Unable to connect to USB BULK device";
		private string s_SaveOpErrP1 = "Save operation endet up in this error:\n";

		private string s_SaveOpErrCap = "Save operation error!";

		private string s_OpenCfgCap = "Name für Konfiguration eingeben";
		private string s_alleDateien = "All Files";

		private string s_StartRein = "Starting reinit...";
        private string s_OpenErr = "Open operation endet up in this error:\n";
        private string s_OpenErrCap = "Open operation error!";
        private string s_ConnUSB = "Connecting USB...";

		private string s_RalnoVo = "Anlagenkonfiguration der VALDEVIK Kompaktzentrale";

		private string s_KundeTex = "Kunde\n";
		private string s_NameTex = "Name:\n";
		private string s_AddrTex = "Adresse:\n";
		private string s_LocTex = "Ort:\n";
		private string s_TelTex = "Telefon:\n";
		private string s_KNrTex = "Kundenauftragsnummer:\n";

		private string s_ErrichterTex = "Errichter\n";
		private string s_compTex = "Firma:\n";

		private string s_objTex = "Objekt\n";
		private string s_ansprTex = "Ansprechpartner:\n";

		private string s_letztServTex = "Letzter Service\n";
		private string s_DatumTex = "Datum:\n";
		private string s_ErrichterTexP2 = "Errichter:\n";

		private string s_SetPWHintTex = "Die Konfiguration muss noch in die Anlage\ngeschreiben werden um den Vorgang abzuschliessen.";

		private string s_SetPWHintCap = "Passwort setzen";

		private string s_PDFheader = "Name des PDFs eingeben";
		private string s_PDFFileName = "Konfiguration.pdf";

		string s_VALDEVIK8000Tex = "LZ6 Konfiguration";

		private string s_connected = "Verbindung hergestellt...";
		private string s_loadingConfig = "Laden der Konfiguration...";
		private string s_addItems = "Fügel elemente in die Oberfläche...";
		private string s_readSucess = "Konfiguration erfolgreich geladen.";
        private string s_readError = "Fehler beim auslesen der Zentrale";

        private string s_compressOptions = "Zusammenführen der Optionen";
		private string s_writeConfig = "schreibe Daten in die Zentrale...";
        private string s_writeSucess = "Daten erfolgreich in die Zentrale geschrieben";
        private string s_writeFailure = "Fehler beim Übertragen der Daten in die Zentrale";
		private string s_disconnect = "bereite Trennung vor...";
        private string s_Restart1 = "Neustart 1/2....";
        private string s_Restart2 = "Neustart 2/2....";
        private string s_anounceBootloader = "Gerät ist im Bootloader Mode, es kann nur geflased werden!";

		private string s_Update = "Möglicherweise ist diese Softwareverison veraltet, möchten sie jetzt nach Updates suchen?";
		private string s_UpdateCap = "Updates";


		#endregion

		/// <summary>
		/// Waits for threads and releases the instance mutex through this class's Close, then ends
		/// the application.
		/// </summary>
		private void beendenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Close();
			Application.Exit();
		}

		/// <summary>
		/// The about box receives Registration.GetExpirDate for the current culture and resources;
		/// it is disposed after it closes.
		/// </summary>
		private void überToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AboutBoxDornerel ab = new LZ6.Gui.AboutBoxDornerel(Registration.GetExpirDate(culture, rm));
			ab.ShowDialog();
			ab.Dispose();
		}

		/// <summary>
		/// All menu texts and message fields are replaced only if the resources contain the File
		/// menu key. A key missing for a single entry sets that text to null. Where two keys feed
		/// one field, as for the reset confirmation text and caption, the later assignment wins.
		/// The tree is translated in every case, and any exception is logged rather than thrown.
		/// </summary>
		private void adjustCulture(ResourceManager rm, CultureInfo culture)
		{
			try
			{
				if (rm.GetString("MainGui.dateiToolStripMenuItem", culture) != null)
				{

					this.dateiToolStripMenuItem.Text = rm.GetString("MainGui.dateiToolStripMenuItem", culture);
					this.neueLeereZentraleToolStripMenuItem.Text = rm.GetString("MainGui.neueLeereZentraleToolStripMenuItem", culture);
					this.konfigurationLadenToolStripMenuItem.Text = rm.GetString("MainGui.konfigurationLadenToolStripMenuItem", culture);
					this.konfigurationSpeichernToolStripMenuItem.Text = rm.GetString("MainGui.konfigurationSpeichernToolStripMenuItem", culture);
					this.kOnfigurationSpeichernUnterToolStripMenuItem.Text = rm.GetString("MainGui.konfigurationSpeichernUnterToolStripMenuItem", culture);
					this.authorisierungToolStripMenuItem.Text = rm.GetString("MainGui.authorisierungToolStripMenuItem", culture);
					this.wartungEntfernenToolStripMenuItem.Text = rm.GetString("MainGui.wartungEntfernenToolStripMenuItem", culture);
					this.passwortDerAnalgeSetzenToolStripMenuItem.Text = rm.GetString("MainGui.passwortDerAnalgeSetzenToolStripMenuItem", culture);
					this.passwortDerAnlageEntfernenToolStripMenuItem.Text = rm.GetString("MainGui.passwortDerAnlageEntfernenToolStripMenuItem", culture);
					this.druckerEinstellungenToolStripMenuItem.Text = rm.GetString("MainGui.druckerEinstellungenToolStripMenuItem", culture);
					this.druckVorschauAlleAnlagenToolStripMenuItem.Text = rm.GetString("MainGui.druckVorschauAlleAnlagenToolStripMenuItem", culture);
					this.alleAnlagenkonfigurationenDruckenToolStripMenuItem.Text = rm.GetString("MainGui.alleAnlagenkonfigurationenDruckenToolStripMenuItem", culture);
					this.alleAlsPDFToolStripMenuItem.Text = rm.GetString("MainGui.alleAlsPDFToolStripMenuItem", culture);
					this.beendenToolStripMenuItem.Text = rm.GetString("MainGui.beendenToolStripMenuItem", culture);
					this.bearbeitenToolStripMenuItem.Text = rm.GetString("MainGui.bearbeitenToolStripMenuItem", culture);
					this.kopierenToolStripMenuItem.Text = rm.GetString("MainGui.kopierenToolStripMenuItem", culture);
					this.einfügenToolStripMenuItem.Text = rm.GetString("MainGui.einfügenToolStripMenuItem", culture);
					this.anlagenkonfigurationToolStripMenuItem.Text = rm.GetString("MainGui.anagenkonfigurationToolStripMenuItem", culture);
					this.defaultEinstellungenLadenToolStripMenuItem.Text = rm.GetString("MainGui.defaultEinstellungenLadenToolStripMenuItem", culture);
					this.permanentSpeichernToolStripMenuItem.Text = rm.GetString("MainGui.permanentSpeichernToolStripMenuItem", culture);
					this.ladenToolStripMenuItem.Text = rm.GetString("MainGui.ladenToolStripMenuItem", culture);
					this.anlageNeuStartenToolStripMenuItem.Text = rm.GetString("MainGui.anlageNeuStartenToolStripMenuItem", culture);
					this.spracheToolStripMenuItem.Text = rm.GetString("MainGui.spracheToolStripMenuItem", culture);
					this.hilfeToolStripMenuItem.Text = rm.GetString("MainGui.hilfeToolStripMenuItem", culture);
					this.benutzerToolStripMenuItem.Text = rm.GetString("MainGui.benutzerToolStripMenuItem", culture);
					this.dieSoftwareAufUpdatesPrüfenToolStripMenuItem.Text = rm.GetString("MainGui.dieSoftwareAufUpdatesPrüfenToolStripMenuItem", culture);
					this.überToolStripMenuItem.Text = rm.GetString("MainGui.überToolStripMenuItem", culture);
					this.tsb_Clear.Text = rm.GetString("MainGui.tsb_Clear.Text", culture);
					this.tsb_Save.Text = rm.GetString("MainGui.tsb_Save.Text", culture);
					this.tsb_Undo.Text = rm.GetString("MainGui.tsb_Undo.Text", culture);
					this.s_defaultEinstellungenLadenToolStripMenuItemText = rm.GetString("MainGui.s_defaultEinstellungenLadenToolStripMenuItemText", culture);
					this.s_defaultEinstellungenLadenToolStripMenuItemTextCaption = rm.GetString("MainGui.s_defaultEinstellungenLadenToolStripMenuItemTextCaption", culture);
					
					this.s_connected = rm.GetString("MainGui.connected", culture);
					this.s_loadingConfig = rm.GetString("MainGui.loadingConfig", culture);
					this.s_addItems = rm.GetString("MainGui.addItems", culture);
					this.s_readSucess = rm.GetString("MainGui.readSucess", culture);
                    this.s_readError = rm.GetString("MainGui.readError", culture);
                    this.s_compressOptions = rm.GetString("MainGui.compressOptions", culture);
					this.s_writeConfig = rm.GetString("MainGui.writeConfig", culture);
					this.s_writeSucess = rm.GetString("MainGui.writeSucess", culture);
					this.s_writeFailure = rm.GetString("MainGui.writeFailure", culture);
					this.s_disconnect = rm.GetString("MainGui.s_disconnect", culture);
					this.s_Restart1 = rm.GetString("MainGui.s_Restart1", culture);
					this.s_Restart2 = rm.GetString("MainGui.s_Restart2", culture);
					s_anounceBootloader = rm.GetString("MainGui.anounceBootloader", culture);
					s_defaultEinstellungenLadenToolStripMenuItemText = rm.GetString("MainGui.defaultEinstellungenLadenTextBoxMessage", culture);
					s_defaultEinstellungenLadenToolStripMenuItemTextCaption = rm.GetString("MainGui.defaultEinstellungenLadenTextBoxMessageCaption", culture);

					ladenHinweis = rm.GetString("MainGui.ladenHinweis", culture);
					ladenHinweisCaption = rm.GetString("MainGui.ladenHinweisCaption", culture); 

					this.savingBetriebsparameter = rm.GetString("MainGui.savingBetriebsparameter", culture);
					ReadCfgText = rm.GetString("MainGui.ReadCfgText", culture);
					this.s_ConnUSB = rm.GetString("MainGui.s_ConnUSB", culture);
					this.s_BootMode = rm.GetString("MainGui.s_BootMode", culture);

					this.s_UnableToConn = rm.GetString("MainGui.s_UnableToConn", culture);

					this.s_SaveOpErrP1 = rm.GetString("MainGui.s_SaveOpErrP1", culture);
					this.s_SaveOpErrCap = rm.GetString("MainGui.s_SaveOpErrCap", culture);

					this.s_OpenCfgCap = rm.GetString("MainGui.s_OpenCfgCap", culture);

					this.s_alleDateien = rm.GetString("MainGui.s_alleDateien", culture);

					this.s_StartRein = rm.GetString("MainGui.s_StartRein", culture);

                    this.s_OpenErr = rm.GetString("MainGui.s_OpenErr", culture);
                    this.s_OpenErrCap = rm.GetString("MainGui.s_OpenErrCap", culture);

					this.s_RalnoVo = rm.GetString("MainGui.s_RalnoVo", culture);

					this.s_KundeTex = rm.GetString("MainGui.s_KundeTex", culture);
					this.s_NameTex = rm.GetString("MainGui.s_NameTex", culture);
					this.s_AddrTex = rm.GetString("MainGui.s_AddrTex", culture);
					this.s_LocTex = rm.GetString("MainGui.s_LocTex", culture);
					this.s_TelTex = rm.GetString("MainGui.s_TelTex", culture);
					this.s_KNrTex = rm.GetString("MainGui.s_KNrTex", culture);

					this.s_ErrichterTex = rm.GetString("MainGui.s_ErrichterTex", culture);
					this.s_compTex = rm.GetString("MainGui.s_compTex", culture);

					this.s_objTex = rm.GetString("MainGui.s_objTex", culture);
					this.s_ansprTex = rm.GetString("MainGui.s_ansprTex", culture);

					this.s_letztServTex = rm.GetString("MainGui.s_letztServTex", culture);
					this.s_DatumTex = rm.GetString("MainGui.s_DatumTex", culture);
					this.s_ErrichterTexP2 = rm.GetString("MainGui.s_ErrichterTexP2", culture);

					this.s_SetPWHintTex = rm.GetString("MainGui.s_SetPWHintTex", culture);

					this.s_SetPWHintCap = rm.GetString("MainGui.s_SetPWHintCap", culture);

					this.s_PDFheader = rm.GetString("MainGui.s_PDFheader", culture);
					this.s_PDFFileName = rm.GetString("MainGui.s_PDFFileName", culture);

					this.s_VALDEVIK8000Tex = rm.GetString("MainGui.s_VALDEVIK8000Tex", culture);

					this.s_Update = rm.GetString("MainGui.s_Update", culture);
					this.s_UpdateCap = rm.GetString("MainGui.s_UpdateCap", culture);

					// Applies the translated window title.
					this.Text = s_VALDEVIK8000Tex;


				}
				if (this.treeView1 != null)
					treeView1.adjustCulture(rm, culture);


			}
			catch (Exception excec)
			{
				LZ6.Helper.Logging.Log(excec);
			}
			return;
		}

		/// <summary>
		/// Writes the GUI state to the unit. The timer is stopped first, including _stopTimer's
		/// 5-second pause. The operating parameters are then merged into the configuration, and
		/// WriteEeprom sends it. The unit is rebooted and read back whether or not the write
		/// succeeded, and the status shows the result of the write only.
		/// </summary>
		private void SaveDataToDevice()
		{
			if (MainGui.GetMainGui().getKompaktZentrale() == null)
				return;

			toolStripStatusLabel1.Text = s_compressOptions;
			this.Refresh();
			
			_stopTimer();

			getKompaktZentrale().saveBetriebsParameterFromGui2Konfig();

			USB.EepromData evd = getKompaktZentrale().GetKonfig();
			toolStripStatusLabel1.Text = s_writeConfig;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			
			log.Debug("Schreibe EEprom-Daten in die Anlage");
			bool success = USB.Controller.getInstance().usb.WriteEeprom(evd);
			// rebootDevice reloads the tree from the unit, so after a failed write the GUI shows
			// what the device still holds.
			rebootDevice();
			log.Debug("Schreiben der EEprom-Daten in die Anlage beendet " + (success == true ? s_writeSucess : s_writeFailure));

			toolStripStatusLabel1.Text = success == true ? s_writeSucess : s_writeFailure;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}
		public void toolStripButtonSaveToDevice_Click(object sender, EventArgs e)
		{
			SaveDataToDevice();
		}

		/// <summary>
		/// Saves the root node's configuration to an .EMK file chosen in a dialog that opens in the
		/// application's documents folder. A failure in the dialog or the save is logged and shown
		/// with its message.
		/// </summary>
		private void kOnfigurationSpeichernUnterToolStripMenuItem_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			saveFileDialog1.Title = "VALDEVIK Kompakt Datei";
			saveFileDialog1.Filter = "VelriNex (*.EMK)|*.EMK";
			saveFileDialog1.Filter += "|" + s_alleDateien + " (*.*)|*.*";
			saveFileDialog1.InitialDirectory = LZ6.Helper.Path.GetMyDocumentsAppFolder();
			saveFileDialog1.DefaultExt = "EMK";

			// Without a root node the reset handler is tried first; if there is still none,
			// nothing is saved.
			if (getKompaktZentrale() == null)
			{
				
				this.neueLeereZentraleToolStripMenuItem_Click(null, null);
				if (getKompaktZentrale() == null)
					return;
			}
			try
			{
				if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					getKompaktZentrale().saveData2File(saveFileDialog1.FileName);
				}
			}
			catch (Exception ex)
			{
				LZ6.Helper.Logging.Log(ex);
				MessageBox.Show(s_SaveOpErrP1 + ex.Message, s_SaveOpErrCap, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}


		}
		/// <summary>
		/// Plain Save always goes through the Save As dialog.
		/// </summary>
		private void konfigurationSpeichernToolStripMenuItem_Click(object sender, EventArgs e)
		{
			kOnfigurationSpeichernUnterToolStripMenuItem_Click(sender, e);

		}

		#region ClearZentrale
		/// <summary>
		/// Pumps pending messages, then removes every tab page and tree node; exceptions are
		/// logged.
		/// </summary>
		public void ClearZentralePart2()
		{
			// Don't wait for threads to be down - invokation of UI stuff is blocking !
			try
			{
				Application.DoEvents();
				tabControl1.TabPages.Clear();
				treeView1.Nodes.Clear();
			}
			catch (Exception e)
			{
				LZ6.Helper.Logging.Log(e);
			}
		}
		/// <summary>
		/// After the wait of up to 20 seconds the shutdown flag goes back to false, so OnExit
		/// reports false again. The remaining threads are then aborted and the registry emptied.
		/// Exceptions are logged.
		/// </summary>
		public void ClearZentralePart1()
		{
			try
			{
				WaitForThreadsDown();
				Monitor.Enter(this);
				isgoingdown = false;
				Monitor.Exit(this);
				foreach (Thread t in allThreads)
				{
					t.Abort();
				}
				allThreads.Clear();
			}
			catch (Exception e)
			{
				LZ6.Helper.Logging.Log(e);
			}
		}
		/// <summary>
		/// Stops the threads first, then clears the tabs and the tree.
		/// </summary>
		public void ClearZentrale()
		{
			ClearZentralePart1();
			ClearZentralePart2();
		}
		#endregion

		/// <summary>
		/// Clears the tree, tabs and threads, then checks the license again, sets the menus and
		/// starts a new USBCheck thread. loaded is reset, so a running ReloadStarter loop would
		/// load again. Errors after the clear are logged.
		/// </summary>
		public void REStart()
		{
			ClearZentrale();

			try
			{
				toolStripStatusLabel1.Text = s_StartRein;

				Application.DoEvents(); 

				loaded = false;

				if (LicBack == null)
					l = Registration.CheckLic();
				else
					l = LicBack;


				adjustLic();

				Thread t = new Thread(new ThreadStart(USBCheck));
				t.Start();

				// Restartsequenz normal - ohne irgendeinen Fehler
			}
			catch (Exception e)
			{
				LZ6.Helper.Logging.Log(e);
			}
		}
		public void ResetLoadState()
		{
			loaded = false;
		}

		/// <summary>
		/// Blocks its calling thread. Every 500 ms, while loaded is false, it runs ReloadMethod on
		/// the UI thread through Invoke. The loop ends when a load succeeds, when the form closes
		/// and sets loaded, or when Invoke throws, for example after the window handle is gone.
		/// </summary>
		public void ReloadStarter()
		{
			do
			{
				Thread.Sleep(500);
				if ((loaded == false) && (this.treeView1 != null))
				{
					try
					{
						this.Invoke(reloadDelegate);
					}
					catch (Exception e)
					{
						LZ6.Helper.Logging.Log(e);
						break;
					}
				}

			} while (loaded == false);
		}
		private TN_Zentrale GetSelectedZentrale()
		{
			return null;
		}


		/// <summary>
		/// Loads an .EMK file into the root node. Without a root the reset handler is tried first,
		/// and if there is still none nothing is loaded. Any exception is logged and shown with its
		/// message.
		/// </summary>
		private void konfigurationLadenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
				openFileDialog1.Title = "VALDEVIK Kompakt Datei";
				openFileDialog1.Filter = "VelriNex (*.EMK)|*.EMK";
				openFileDialog1.Filter += "|" + s_alleDateien + " (*.*)|*.*";
				openFileDialog1.InitialDirectory = LZ6.Helper.Path.GetMyDocumentsAppFolder();
				openFileDialog1.DefaultExt = "EMK";

				if (openFileDialog1.ShowDialog() == DialogResult.OK)
				{
					TN_Zentrale zentrale = getKompaktZentrale();
					if (zentrale == null)
					{
						this.toolStripButton1_Click(null, null);
						zentrale = getKompaktZentrale();
					}

					if (zentrale == null)
						return;

					getKompaktZentrale().loadDataFromFile(openFileDialog1.FileName);
				
				}
			}
				
			catch (Exception ex) {
				LZ6.Helper.Logging.Log(ex);
				MessageBox.Show(s_OpenErr + ex.Message, s_OpenErrCap, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			

		}

		/// <summary>
		/// Adds the document title after two blank lines to the header text; called after Initprint
		/// on the same control.
		/// </summary>
		private RichTextBoxPrintCtrl preparePrint(RichTextBoxPrintCtrl richTextBox1)
		{
			richTextBox1.AppendText("\n\n" + s_RalnoVo + "\n");
			return richTextBox1;
		}
		/// <summary>
		/// Opens help\help.&lt;culture&gt;.pdf under the application's base folder with the shell,
		/// e.g. help\help.de-DE.pdf; F1 also leads here. A missing file gets a message; a failure
		/// to start a viewer shows a localized hint and is logged.
		/// </summary>
		private void hilfeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				string help = AppDomain.CurrentDomain.BaseDirectory + "help\\help." + culture.ToString() + ".pdf";

				if (File.Exists(help) == true)
					System.Diagnostics.Process.Start(help);
				else
					MessageBox.Show("Helplfile for Language " + culture.ToString() + " does not exist");
			}
			catch (Exception ec)
			{
				MessageBox.Show(USB.Tools.loc("Message.AcrobatInstalled"));
				log.Error("Please check whether Acrobat Reader is installed", ec);
			}
		}


		/// <summary>
		/// Reads the configuration from the unit after stopping the timer. The finished message
		/// appears only on success; on failure the read-error status set by
		/// RefreshSettingsfromDevice stays.
		/// </summary>
		private void ladenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			setStatus(USB.Tools.loc("Message.ReadEeprom"));
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			_stopTimer();
			if (RefreshSettingsfromDevice())
			{
				setStatus(USB.Tools.loc("Message.ReadEepromFrinished"));
			}
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

		}

		/// <summary>
		/// Reads the EEPROM through the controller and passes it to the root node with
		/// SetKonfig(evd, true, true). Without a root it returns false at once. A read or apply
		/// failure is logged, sets the read-error status and returns false, but the selection and
		/// refresh after the catch still run.
		/// </summary>
		private bool RefreshSettingsfromDevice()
		{
			bool success = true;
			log.Debug("Refresh Settings from Device");
			try
			{
				if (getKompaktZentrale() == null) return false;
				TN_Zentrale zen = getKompaktZentrale();
				USB.EepromData evd = USB.Controller.getInstance().usb.ReadEeprom();
				zen.SetKonfig(evd, true, true);
			}
			catch (Exception ex)
			{
				log.Error(ex);
				this.setStatus(s_readError);
				success = false;
			}
			// When the selection changes, this raises nodesel, which starts or stops the timer
			// according to the selected node.
			treeView1.SelectedNode = getKompaktZentrale().Nodes[0].Nodes[0];
			this.Refresh();
			return success;
		}

			

		/// <summary>
		/// Handler of the Undo button. It makes no device call here: it refills the GUI from the
		/// root node's configuration through loadBetriebsParameter2Gui, then expands and repaints
		/// the tree.
		/// </summary>
		public void ReloadConfigFromCM_Click(object sender, EventArgs e)
		{
			TN_Zentrale zen = getKompaktZentrale();
			zen.loadBetriebsParameter2Gui();
			zen.ExpandAll();
			this.Refresh();
		}

		private void toolStripButton5_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The Clear button and the file load both use the reset handler.
		/// </summary>
		private void toolStripButton1_Click(object sender, EventArgs e)
		{
			neueLeereZentraleToolStripMenuItem_Click(null, null);
		}


		/// <summary>
		/// Stops the controller timer, then blocks the calling thread for five seconds. Every
		/// caller in this class runs on the UI thread.
		/// </summary>
		private void _stopTimer()
		{
			USB.Controller.getInstance().stopTimer();
			Thread.Sleep(5000);
		}

		/// <summary>
		/// Resets the unit after the user confirms. It needs a root node and a USB connection. It
		/// stops the timer and erases the EEPROM; if the erase fails it reports that and stops.
		/// Otherwise, after a 2-second pause, the unit is rebooted and read back into the tree.
		/// </summary>
		private void defaultEinstellungenLadenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			log.Debug("Lade Default Settings");
			if (MainGui.GetMainGui().getKompaktZentrale() == null)
				return;
			if (!USB.Controller.getInstance().usbConnected)
				return;
			
			
			DialogResult dr = MessageBox.Show(s_defaultEinstellungenLadenToolStripMenuItemText, s_defaultEinstellungenLadenToolStripMenuItemTextCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);



			if (dr == DialogResult.No)
				return;

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			ChangedProgress(10, USB.Tools.loc("Message.ReadingDefaultValues"));
            _stopTimer();
            toolStripStatusLabel1.Text = USB.Tools.loc("Message.EraseEeprom");
			if (!USB.Controller.getInstance().usb.EraseEeprom())
			{
				log.Debug("Das EEProm konnte nicht gelöscht werden");
				MessageBox.Show(USB.Tools.loc("Message.EraseEepromFailure"));
				return;
			}
			ChangedProgress(10, "Defaulteinstellungen aus dem Gerät laden ... - Eeprom gelöscht");

			System.Threading.Thread.Sleep(2000);

			rebootDevice();

			// Two status texts are set one after the other; the second, fixed text is the one left
			// on screen.
			this.setStatus(USB.Tools.loc("Message.EraseEepromFinished"));
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

			this.setStatus("Defaulteinstellungen aus dem Gerät geladen");
		}

		

		private void permanentSpeichernToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveDataToDevice();
		}
		/// <summary>
		/// Refresh repaints at once, so the text appears even while the UI thread stays busy.
		/// </summary>
		public void setStatus(string s)
		{
			toolStripStatusLabel1.Text = s;
			this.Refresh();
		}


		//Reboot the device
		private bool rebootDevice()
		{
			// Reboots with true and Konfig mode, then reads the unit back. The return value comes
			// only from that read-back.
			log.Debug("Rebooting Device");
			USB.Controller.getInstance().usb.reboot(true, USB.VALDEVIKMode.VALDEVIKMode_Konfig);
			log.Debug("Reboot finished");
		
			return RefreshSettingsfromDevice();
		}

		public void anlageNeuStartenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			
			rebootDevice();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}
		/// <summary>
		/// Copies only from a node whose exact type is TN_Modul and whose properties control is a
		/// DriveModulEigenschaften. The clone goes into the clipboard field, not the system
		/// clipboard, and replaces any earlier copy.
		/// </summary>
		public void kopierenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if ((this.treeView1.SelectedNode != null) && (this.treeView1.SelectedNode.GetType() == typeof(TN_Modul)))
			{

				TN_Modul tnm = (TN_Modul)this.treeView1.SelectedNode;
				UserControl eigenschaften = tnm.GetEigenschaften();
				if (eigenschaften.GetType() == typeof(DriveModulEigenschaften))
				{
					clipboard = (UserControl)ControlFactory.CloneCtrl(eigenschaften);
				}
			}

		}
		UserControl clipboard = null;
		/// <summary>
		/// Pastes only into motor line modules 1 to 6, and only when a drive properties clone was
		/// copied. ControlFactory.setstates receives the clone and the target's properties control.
		/// </summary>
		public void einfügenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if ((this.treeView1.SelectedNode != null) && (this.treeView1.SelectedNode.GetType() == typeof(TN_Modul)) && (clipboard != null))
			{
				TN_Modul tnm = (TN_Modul)this.treeView1.SelectedNode;
				if (tnm.GetType() == VelriNexElements.Motorlinie1 ||
				tnm.GetType() == VelriNexElements.Motorlinie2 ||
				tnm.GetType() == VelriNexElements.Motorlinie3 ||
				tnm.GetType() == VelriNexElements.Motorlinie4 ||
				tnm.GetType() == VelriNexElements.Motorlinie5 ||
				tnm.GetType() == VelriNexElements.Motorlinie6)
				{
					if (clipboard.GetType() == typeof(DriveModulEigenschaften))
					{
						ControlFactory.setstates(clipboard, tnm.GetEigenschaften());
					}

				}

			}
		}
		/// <summary>
		/// PrintInput asks for header data, tiles per sheet and quality, then the printer dialog
		/// opens. After that the page settings are replaced: zero margins, 600 dpi, and paper of
		/// 650 by 918 hundredths of an inch times quality, i.e. 6.5 by 9.18 inches at 1.0. A page
		/// setup choice therefore applies only while the dialog is open.
		/// </summary>
		private void alleAnlagenkonfigurationenDruckenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (getKompaktZentrale() == null)
				return;
			PrintInput cfg = new PrintInput(true);
			

			if (cfg.ShowDialog() == DialogResult.Cancel)
				return;

			try
			{
				PrInf pri = cfg.GetPrintInfo();
				pagesonpages = cfg.GetSelectedPagecount();
				printqual = cfg.GetSelectedQuality();

				if (DefaultPageSettings != null)
					this.printDocument1.DefaultPageSettings = DefaultPageSettings;

				this.printDialog1.Document = printDocument1;

				if (printDialog1.ShowDialog() == DialogResult.OK)
				{
					// dies ist für hersteller calibration
					this.printDocument1.DefaultPageSettings = new System.Drawing.Printing.PageSettings();
					this.printDocument1.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
					printDocument1.DefaultPageSettings.PaperSize = new PaperSize("a", (int)(printqual * 650), (int)(printqual * 918));
					printDocument1.DefaultPageSettings.PrinterResolution.X = 600;
					printDocument1.DefaultPageSettings.PrinterResolution.Y = 600;
					// The header and control queue are built twice: once to measure the page count
					// and once for the real run. Rendering uses up controlList, nextHeaderChar and
					// PageCount, so pages rendered while measuring would leave them advanced.
					controlList.Clear();

					richTextBox1 = this.Initprint(pri);
					preparePrint(richTextBox1);
					FillControlStack(pri.status);


					// The marker value holds while GetPageCount runs; its result then replaces it.
					totalPages = PreRenderCount;
					totalPages = LZ6.Helper.PageCountPrintController.GetPageCount(this.printDocument1);

					// and now re-initialize!
					richTextBox1.Dispose();
					richTextBox1 = this.Initprint(pri);
					preparePrint(richTextBox1);
					FillControlStack(pri.status);
					

					printDocument1.Print();
					richTextBox1.Dispose();
					controlList.Clear();
	
				}
			}
			catch (Exception ee)
			{
				LZ6.Helper.Logging.Log(ee);
			}

			// The status is cleared whether printing ran, was cancelled in the printer dialog, or
			// failed.
			toolStripStatusLabel1.Text = "";
			Application.DoEvents();
		}

		/// <summary>
		/// Same two-pass setup as printing, shown in a PrintPreviewDialog. The stored page setup is
		/// applied and then replaced on the next line by the fixed paper settings.
		/// </summary>
		private void druckVorschauAlleAnlagenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (getKompaktZentrale() == null)
				return;
			PrintInput cfg = new PrintInput(true);
			
			if (cfg.ShowDialog() == DialogResult.Cancel)
				return;
			PrInf pri = cfg.GetPrintInfo();
			pagesonpages = cfg.GetSelectedPagecount();
			printqual = cfg.GetSelectedQuality();

			try
			{
				PrintPreviewDialog pp = new PrintPreviewDialog();
				if (DefaultPageSettings != null)
					this.printDocument1.DefaultPageSettings = DefaultPageSettings;
				// dies ist für hersteller calibration
				this.printDocument1.DefaultPageSettings = new System.Drawing.Printing.PageSettings();
				this.printDocument1.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(0, 0, 0, 0);

				printDocument1.DefaultPageSettings.PaperSize = new PaperSize("a", (int)(printqual * 650), (int)(printqual * 918));
				printDocument1.DefaultPageSettings.PrinterResolution.X = 600;
				printDocument1.DefaultPageSettings.PrinterResolution.Y = 600;

				pp.Document = printDocument1;
				
				// Now initialize print
				controlList.Clear();
				richTextBox1 = this.Initprint(pri);
				
				preparePrint(richTextBox1);
				
				FillControlStack(pri.status);
	
				totalPages = PreRenderCount;
				totalPages = LZ6.Helper.PageCountPrintController.GetPageCount(this.printDocument1);
				// and now re-initialize!
				richTextBox1.Dispose();
				richTextBox1 = this.Initprint(pri);
				preparePrint(richTextBox1);
				FillControlStack(pri.status);


				pp.ShowDialog();

				richTextBox1.Dispose();
				controlList.Clear();

			}
			catch (Exception ee)
			{
				LZ6.Helper.Logging.Log(ee);
			}

			toolStripStatusLabel1.Text = "";
			Application.DoEvents();
		}



		/// <summary>
		/// Both banner logos open section.ProdUrl in the default browser. Any failure, including a
		/// missing configuration section, is swallowed.
		/// </summary>
		private void pictureBox1_Click(object sender, EventArgs e)
		{
			string browserPath = LZ6.Helper.Path.GetDefaultBrowserPath();
			try
			{
				CustomSection section = Program.GetConfig();
				System.Diagnostics.Process.Start(browserPath, section.ProdUrl);
			}
			catch
			{
				// GetDefaultPath cannot be that safe !
			}
		}

		/// <summary>
		/// Asks for the file name first, then opens PrintInput; cancelling the second dialog leaves
		/// the PDF document untouched. After the same two-pass measuring as printing, pages are
		/// produced by calling pdfPrintPage directly until HasMorePages turns false. The
		/// PrintPageEventArgs passed in has bounds equal to the tile size.
		/// </summary>
		private void alleAlsPDFToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (getKompaktZentrale() == null)
				return;

			System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			saveFileDialog1.Title = s_PDFheader;
			saveFileDialog1.Filter = "Portable Document Format (*.PDF)|*.PDF";
			saveFileDialog1.Filter += "|" + s_alleDateien + " (*.*)|*.*";
			saveFileDialog1.InitialDirectory = LZ6.Helper.Path.GetMyDocumentsAppFolder();
			saveFileDialog1.DefaultExt = "PDF";
			saveFileDialog1.FileName = s_PDFFileName;
			try
			{
				if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					PrintInput cfg = new PrintInput(true);
					
					if (cfg.ShowDialog() == DialogResult.Cancel)
						return;

					PrInf pri = cfg.GetPrintInfo();

					int pagcnt = cfg.GetSelectedPagecount();
					pagesonpages = cfg.GetSelectedPagecount();
					printqual = cfg.GetSelectedQuality();

					// dies ist für hersteller calibration
					this.printDocument1.DefaultPageSettings = new System.Drawing.Printing.PageSettings();
					this.printDocument1.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
					printDocument1.DefaultPageSettings.PaperSize = new PaperSize("a", (int)(printqual * 650), (int)(printqual * 918));

					this.printDialog1.Document = printDocument1;
					controlList.Clear();
					richTextBox1 = this.Initprint(pri);
					preparePrint(richTextBox1);
					FillControlStack(pri.status);

					totalPages = PreRenderCount;
					totalPages = LZ6.Helper.PageCountPrintController.GetPageCount(this.printDocument1);
					// and now re-initialize!
					richTextBox1.Dispose();
					richTextBox1 = this.Initprint(pri);
					preparePrint(richTextBox1);
					FillControlStack(pri.status);
					


					// No Graphics is passed; GetOneBmp draws into its own bitmap. With a tile
					// count other than 1, 2 or 4, pdfPrintPage renders nothing, HasMorePages stays
					// false and the loop runs once.
					PrintPageEventArgs e1 = null;
					do
					{
						e1 = new PrintPageEventArgs(null, new Rectangle(0, 0, (int)(printqual * 650), (int)(printqual * 918)), new Rectangle(0, 0, (int)(printqual * 650), (int)(printqual * 918)), new PageSettings(this.printDocument1.DefaultPageSettings.PrinterSettings));
						this.pdfPrintPage(null, e1, pagcnt);

					} while (e1.HasMorePages == true);

					richTextBox1.Dispose();
					controlList.Clear();


					// The stored page setup is restored after the export; without one, the fixed
					// tile settings remain.
					if (DefaultPageSettings != null)
						printDocument1.DefaultPageSettings = this.DefaultPageSettings;
					doc.Save(saveFileDialog1.FileName);
					doc.Close();
					doc = new PdfDocument();

				}
			}
			catch (Exception ee)
			{
				LZ6.Helper.Logging.Log(ee);
			}

			toolStripStatusLabel1.Text = "";
			Application.DoEvents();

		}
		/// <summary>
		/// Builds the offline tree that MainGui_Load creates before any device is read. It has a
		/// root with SystemBasis and all six motor lines, in normal mode and not small, filled from
		/// a new empty EepromData. It then clears loading and selects the first child of the first
		/// module.
		/// </summary>
		private void initZentrale() 
		{

			TN_Zentrale newZentrale = new TN_Zentrale("LZ6", this.tabControl1);
			this.treeView1.Nodes.Add(newZentrale);

			bool small = false;

			zentralen.Add(newZentrale);
			addModul((VelriNexElements.SystemBasis), newZentrale, true, small);

			addModul((VelriNexElements.Motorlinie1), newZentrale, true, small);
			addModul((VelriNexElements.Motorlinie2), newZentrale, true, small);
			addModul((VelriNexElements.Motorlinie3), newZentrale, true, small);
			addModul((VelriNexElements.Motorlinie4), newZentrale, true, small);
			addModul((VelriNexElements.Motorlinie5), newZentrale, true, small);
			addModul((VelriNexElements.Motorlinie6), newZentrale, true, small);


			newZentrale.ExpandAll();

			USB.EepromData evd = new USB.EepromData();
			newZentrale.SetKonfig(evd, false, true);

			this.Refresh();
			loading = false;
			treeView1.SelectedNode = newZentrale.Nodes[0].Nodes[0];

		}
		/// <summary>
		/// Resets the existing root to a new empty EepromData. It creates no nodes, so with an
		/// empty tree it does nothing.
		/// </summary>
		private void neueLeereZentraleToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TN_Zentrale newZentrale = MainGui.GetMainGui().getKompaktZentrale();
			if (newZentrale == null)
				return;
			USB.EepromData evd = new USB.EepromData();
			newZentrale.SetKonfig(evd, true, true);
		}



		/// <summary>
		/// If the configuration requires a password check, the current password must be entered
		/// first; a cancelled dialog or a wrong password ends the handler. SetPW acts on
		/// GetKonfig()'s object and sends nothing to the device here; the hint that follows asks
		/// for the configuration to be written to the unit.
		/// </summary>
		private void passwortDerAnalgeSetzenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (MainGui.GetMainGui().getKompaktZentrale() == null)
				return;
			CheckPw cpw;
			if (MainGui.GetMainGui().getKompaktZentrale() != null && MainGui.GetMainGui().getKompaktZentrale().GetKonfig().isPWCheckNeeded())
			{
				cpw = new CheckPw();
				if ((cpw.ShowDialog() != DialogResult.OK) || (MainGui.GetMainGui().getKompaktZentrale().GetKonfig().CheckPW(cpw.getPw()) == false))
					return;
			}

			SetPw spw = new SetPw();

			spw.ShowDialog();
			if (spw.DialogResult == DialogResult.OK && MainGui.GetMainGui().getKompaktZentrale() != null)
			{
				MainGui.GetMainGui().getKompaktZentrale().GetKonfig().SetPW(spw.getPw());
				MessageBox.Show(s_SetPWHintTex, s_SetPWHintCap, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Same password check as setting a password; then RemovePW is called on the configuration
		/// object, and nothing is sent to the device here.
		/// </summary>
		private void passwortDerAnlageEntfernenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CheckPw cpw;
			if (MainGui.GetMainGui().getKompaktZentrale() != null && MainGui.GetMainGui().getKompaktZentrale().GetKonfig().isPWCheckNeeded())
			{
				cpw = new CheckPw();
				if ((cpw.ShowDialog() != DialogResult.OK) || (MainGui.GetMainGui().getKompaktZentrale().GetKonfig().CheckPW(cpw.getPw()) == false))
					return;
			}
			if (MainGui.GetMainGui().getKompaktZentrale() != null)
			{
				MainGui.GetMainGui().getKompaktZentrale().GetKonfig().RemovePW();
				MessageBox.Show(s_SetPWHintTex, s_SetPWHintCap, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Same password check; then RemoveWartung is called on the configuration object, again
		/// with no device access here.
		/// </summary>
		private void wartungEntfernenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CheckPw cpw;
			if (MainGui.GetMainGui().getKompaktZentrale() != null && MainGui.GetMainGui().getKompaktZentrale().GetKonfig().isPWCheckNeeded())
			{
				cpw = new CheckPw();
				if ((cpw.ShowDialog() != DialogResult.OK) || (MainGui.GetMainGui().getKompaktZentrale().GetKonfig().CheckPW(cpw.getPw()) == false))
					return;
			}
			if (MainGui.GetMainGui().getKompaktZentrale() != null)
			{
				MainGui.GetMainGui().getKompaktZentrale().GetKonfig().RemoveWartung();
				MessageBox.Show(s_SetPWHintTex, s_SetPWHintCap, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// The local l hides the field of the same name. If the dialog returns a license above the
		/// current level, the registration is checked again and stored in LicBack. REStart runs
		/// only if that level is still above the old one, and REStart then uses LicBack as the
		/// license.
		/// </summary>
		private void authorisierungToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Registration r = new Registration();
			LicContain l = null;
			if (LicBack == null)
				l = Registration.CheckLic();
			else
				l = LicBack;
			
			r.ShowDialog();

			if ((r.GetLic() != null) && (r.GetLic().getLicLevel() > l.getLicLevel()))
			{
				LicBack = r.GetLic();
				LicBack = Registration.CheckLic();

				if (LicBack.getLicLevel() > l.getLicLevel())
					REStart();
			}

			r.Dispose();
		}

		/// <summary>
		/// If building CheckUpdates with the configured URL throws, a second instance is built with
		/// false as an extra argument and the error is logged; the dialog is shown either way.
		/// Without a configuration section nothing happens.
		/// </summary>
		private void dieSoftwareAufUpdatesPrüfenToolStripMenuItem_Click(object sender, EventArgs e)
		{

			CustomSection section = Program.GetConfig();
			if (section != null)
			{
				CheckUpdates cu = null;
				Application.DoEvents();
				try
				{
					cu = new CheckUpdates(section.FriendlyUrl);
					
				}
				catch(Exception eh)
				{
					cu = new CheckUpdates(section.FriendlyUrl, false);
					log.Error("dieSoftwareAufUpdatesPrüfenToolStripMenuItem_Click", eh);
				}
				cu.ShowDialog();

				cu.Dispose();
				
				Application.DoEvents();
			}
		}



		#region Printing

		/// <summary>
		/// Also handles the USB progress event. value must lie between the bar's Minimum and
		/// Maximum (0 to 100 unless changed), or ToolStripProgressBar throws.
		/// </summary>
		private void ChangedProgress(int value, string message)
		{
			toolStripProgressBar1.Value = value;
			toolStripStatusLabel1.Text = message;
			this.Refresh();
		}
		
		/// <summary>
		/// Logging is configured from log4net.xml in the working directory, and the controller gets
		/// this form as its synchronizing object. An empty offline tree is built, so a root exists
		/// before any device read. Then the USB events are hooked and device-change notifications
		/// registered. If the device is already present, it is marked connected and read back, and
		/// the menus are set to match.
		/// </summary>
		private void MainGui_Load(object sender, EventArgs e)
		{
			log4net.Config.XmlConfigurator.Configure(new System.IO.FileInfo("log4net.xml")); 


			USB.Controller.setSynchronizingObject(this);
			
			// no device selected? That we cannot have, add one empty device
			initZentrale();

			USBDeviceProperties = new USB.USBDeviceHandler.DeviceProperties();
			USBPort.USBDeviceAttached += new USB.USBDeviceHandler.USBDeviceEventHandler(USBPort_USBDeviceAttached);
			USBPort.USBDeviceRemoved += new USB.USBDeviceHandler.USBDeviceEventHandler(USBPort_USBDeviceRemoved);
			toolStripStatusLabel1.Text = USB.Tools.loc("Message.Lz6NoDeviceConnected");
            USB.Controller.getInstance().usb.ProgessChange += new USB.ChangedProgessHandler(ChangedProgress);
            // Register USB Device handler
			USBPort.RegisterForDeviceChange(true, this.Handle);
			// See if desired USBDevice is connected.
            if (USB.USBDeviceHandler.GetUSBDevice(MyDeviceVID, MyDevicePID, ref USBDeviceProperties))
			{
				USB.Controller.getInstance().usbConnected = true;
				log.Debug("Device Is Connected - Detected on startup");
				toolStripStatusLabel2.Image = VelriNex.Properties.Resources.on;
				toolStripStatusLabel1.Text = USB.Tools.loc("Message.Lz6DeviceConnected");
				RefreshSettingsfromDevice(); //Lade Einstellungen
			}
			enableMenuAccordingToUSBStatus();
		}

		/// <summary>
		/// The four device menu items follow the controller's connection flag; call this after
		/// every change to that flag.
		/// </summary>
		private void enableMenuAccordingToUSBStatus()
		{
			bool isConnected = USB.Controller.getInstance().usbConnected;
			defaultEinstellungenLadenToolStripMenuItem.Enabled = (isConnected == true);
			permanentSpeichernToolStripMenuItem.Enabled = (isConnected == true);
			ladenToolStripMenuItem.Enabled = (isConnected == true);
			anlageNeuStartenToolStripMenuItem.Enabled = (isConnected == true);

		}
		/// <summary>
		/// Runs for any attached USB device. If not yet connected, it looks for the ID pair up to
		/// four times, 500 ms apart. On a hit it waits another 500 ms, marks the connection,
		/// reboots the unit with false and Konfig mode, reads the configuration back and enables
		/// the menus. If all four tries miss, the state stays disconnected.
		/// </summary>
		private void USBPort_USBDeviceAttached(object sender, USB.USBDeviceHandler.USBDeviceEventArgs e)
		{
			log.Debug("A new USB Device Is Detected");
			if (USB.Controller.getInstance().usbConnected == false)
			{
				for (int i = 0; i < 4; i++)
				{
					bool found = USB.USBDeviceHandler.GetUSBDevice(MyDeviceVID, MyDevicePID, ref USBDeviceProperties);
					log.Debug("b1=" + found);
					if (USB.USBDeviceHandler.GetUSBDevice(MyDeviceVID, MyDevicePID, ref USBDeviceProperties))
					{
						log.Debug("LZ6 Device Is Connected");
						toolStripStatusLabel1.Text = USB.Tools.loc("Message.Lz6DeviceConnected");
						toolStripStatusLabel2.Image = VelriNex.Properties.Resources.on;
						System.Threading.Thread.Sleep(500); // LZ6 Syncro
						USB.Controller.getInstance().usbConnected = true;
						USB.Controller.getInstance().usb.reboot(false, USB.VALDEVIKMode.VALDEVIKMode_Konfig);

						RefreshSettingsfromDevice(); //Lade Einstellungen
						enableMenuAccordingToUSBStatus();
						break;
					}
					System.Threading.Thread.Sleep(500);
				}
			}
			log.Debug("USBDeviceConnected=" + USB.Controller.getInstance().usbConnected);
		}

		/// <summary>
		/// Runs for any removed USB device, with up to four checks 500 ms apart. The first check
		/// that misses the ID pair marks the connection lost, disables the device menus and turns
		/// the indicator off. If the device is still found all four times, as when a different
		/// device was unplugged, nothing changes after about two seconds.
		/// </summary>
		private void USBPort_USBDeviceRemoved(object sender, USB.USBDeviceHandler.USBDeviceEventArgs e)
		{
			for (int i = 0; i < 4; i++)
			{
				log.Debug("A USB Device was removed");
				bool success = USB.USBDeviceHandler.GetUSBDevice(MyDeviceVID, MyDevicePID, ref USBDeviceProperties);
				log.Debug("b1=" + success);
				
				if (!success)
				{
					USB.Controller.getInstance().usbConnected = false;
					enableMenuAccordingToUSBStatus();
					// real device unplugged...
					log.Debug("Device Is Disconnected");
					toolStripStatusLabel2.Image = VelriNex.Properties.Resources.off;
					toolStripStatusLabel1.Text = USB.Tools.loc("Message.Lz6NoDeviceConnected");
					break;
				}
				else
				{
					System.Threading.Thread.Sleep(500);
				}
			}
			log.Debug("USBConnected=" + USB.Controller.getInstance().usbConnected);
		}

		private void testToolStripMenuItem_Click(object sender, EventArgs e)
		{
			VelriNex.Helper.PdfTest.test();
		}



		private void FillControlStack(bool stati)
		{
			TN_Zentrale zentrale = getKompaktZentrale();
			if (stati)
				controlList.Add(zentrale.GetControlModulStatus());
			controlList.Add(zentrale.GetControlModulSystemEigenschaften());
			for (int linie = 1; linie <= 6; linie++)
			{
				controlList.Add(zentrale.GetMotorlinieEigenschaften(linie));
			}
		}
		public float GetScaler()
		{
			return printqual;
		}
		#endregion


		/// <summary>
		/// Pads to 20 characters. The default labels end in a newline, so the padding falls at the
		/// start of the next line: "Name:\n" (6 characters) gets 14 spaces, which come before the
		/// value's own three-space indent.
		/// </summary>
		string padLabel(string s)
		{
			return s.PadRight(20);
		}

		// Preparation of part 1 of print process
		private RichTextBoxPrintCtrl Initprint(PrInf pri)
		{
			// Loads resources\template_<culture>.rtf from the startup folder, then appends the
			// customer, installer, object and last-service blocks. Each label is selected after it
			// is appended and set in bold 10 pt Courier New; values keep the template's font. A
			// missing template throws to the caller's catch.
			RichTextBoxPrintCtrl richTextBox1 = new RichTextBoxPrintCtrl();
			richTextBox1.LoadFile(Application.StartupPath + "\\resources\\template_" + culture.ToString() + ".rtf");
			string valueIndent = "\t\t\t\t\t";
			Font nf = new Font("Courier New", 10, FontStyle.Bold);

			// The tab indent set above is replaced by three spaces before it is used.
			valueIndent = "   ";

			int start = richTextBox1.Text.Length;
			richTextBox1.AppendText(padLabel(s_KundeTex) + "\n");
			int end = richTextBox1.Text.Length;
			richTextBox1.Select(start, end - start);
			richTextBox1.SelectionFont = nf;

			start = richTextBox1.Text.Length;
			richTextBox1.AppendText(padLabel(s_NameTex));
			end = richTextBox1.Text.Length;

			richTextBox1.Select(start, end - start);
			richTextBox1.SelectionFont = nf;

			richTextBox1.AppendText(valueIndent + pri.UserName + "\n");
			start = richTextBox1.Text.Length;

			richTextBox1.AppendText(padLabel(s_AddrTex));
			end = richTextBox1.Text.Length;
			richTextBox1.Select(start, end - start);
			richTextBox1.SelectionFont = nf;

			richTextBox1.AppendText(valueIndent + pri.UserAdr + "\n");
			start = richTextBox1.Text.Length;

			richTextBox1.AppendText(padLabel(s_LocTex));
			end = richTextBox1.Text.Length;
			richTextBox1.Select(start, end - start);
			richTextBox1.SelectionFont = nf;

			richTextBox1.AppendText(valueIndent + pri.UserLoc + "\n");
			start = richTextBox1.Text.Length;

			richTextBox1.AppendText(padLabel(s_TelTex));
			end = richTextBox1.Text.Length;
			richTextBox1.Select(start, end - start);
			richTextBox1.SelectionFont = nf;

			richTextBox1.AppendText(valueIndent + pri.UserTel + "\n\n");
			start = richTextBox1.Text.Length;

			richTextBox1.AppendText(padLabel(s_KNrTex));
			end = richTextBox1.Text.Length;
			richTextBox1.Select(start, end - start);
			richTextBox1.SelectionFont = nf;

			richTextBox1.AppendText(valueIndent + pri.UserAuftNr + "\n\n");

			start = richTextBox1.Text.Length;
			richTextBox1.AppendText(padLabel(s_ErrichterTex) + "\n");
			end = richTextBox1.Text.Length;
			richTextBox1.Select(start, end - start);
			richTextBox1.SelectionFont = nf;
			start = richTextBox1.Text.Length;

			richTextBox1.AppendText(padLabel(s_NameTex));
			end = richTextBox1.Text.Length;
			richTextBox1.Select(start, end - start);
			richTextBox1.SelectionFont = nf;

			richTextBox1.AppendText(valueIndent + pri.ProvName + "\n");
			start = richTextBox1.Text.Length;

			richTextBox1.AppendText(padLabel(s_compTex));
			end = richTextBox1.Text.Length;
			richTextBox1.Select(start, end - start);
			richTextBox1.SelectionFont = nf;

			richTextBox1.AppendText(valueIndent + pri.Provcomp + "\n");
			start = richTextBox1.Text.Length;

			richTextBox1.AppendText(padLabel(s_AddrTex));
			end = richTextBox1.Text.Length;
			richTextBox1.Select(start, end - start);
			richTextBox1.SelectionFont = nf;

			richTextBox1.AppendText(valueIndent + pri.ProvAdr + "\n");
			start = richTextBox1.Text.Length;

			richTextBox1.AppendText(padLabel(s_LocTex));
			end = richTextBox1.Text.Length;
			richTextBox1.Select(start, end - start);
			richTextBox1.SelectionFont = nf;

			richTextBox1.AppendText(valueIndent + pri.ProvLoc + "\n");
			start = richTextBox1.Text.Length;

			richTextBox1.AppendText(padLabel(s_TelTex));
			end = richTextBox1.Text.Length;
			richTextBox1.Select(start, end - start);
			richTextBox1.SelectionFont = nf;

			richTextBox1.AppendText(valueIndent + pri.ProvTel + "\n\n");
			start = richTextBox1.Text.Length;

			richTextBox1.AppendText(padLabel(s_objTex) + "\n");
			end = richTextBox1.Text.Length;
			richTextBox1.Select(start, end - start);
			richTextBox1.SelectionFont = nf;
			start = richTextBox1.Text.Length;

			richTextBox1.AppendText(padLabel(s_AddrTex));
			end = richTextBox1.Text.Length;
			richTextBox1.Select(start, end - start);
			richTextBox1.SelectionFont = nf;

			richTextBox1.AppendText(valueIndent + pri.ObjeAdr + "\n");
			start = richTextBox1.Text.Length;

			richTextBox1.AppendText(padLabel(s_LocTex));
			end = richTextBox1.Text.Length;
			richTextBox1.Select(start, end - start);
			richTextBox1.SelectionFont = nf;

			richTextBox1.AppendText(valueIndent + pri.ObjeLoc + "\n");
			start = richTextBox1.Text.Length;

			richTextBox1.AppendText(padLabel(s_ansprTex));
			end = richTextBox1.Text.Length;
			richTextBox1.Select(start, end - start);
			richTextBox1.SelectionFont = nf;

			richTextBox1.AppendText(valueIndent + pri.ObjeKontakt + "\n");
			start = richTextBox1.Text.Length;

			richTextBox1.AppendText(padLabel(s_TelTex));
			end = richTextBox1.Text.Length;
			richTextBox1.Select(start, end - start);
			richTextBox1.SelectionFont = nf;

			richTextBox1.AppendText(valueIndent + pri.ObjeTel + "\n\n");
			start = richTextBox1.Text.Length;

			richTextBox1.AppendText(padLabel(s_letztServTex) + "\n");
			end = richTextBox1.Text.Length;
			richTextBox1.Select(start, end - start);
			start = richTextBox1.Text.Length;
			richTextBox1.SelectionFont = nf;

			richTextBox1.AppendText(padLabel(s_DatumTex));
			end = richTextBox1.Text.Length;
			richTextBox1.Select(start, end - start);
			richTextBox1.SelectionFont = nf;

			richTextBox1.AppendText(valueIndent + pri.ServDat + "\n");
			start = richTextBox1.Text.Length;

			richTextBox1.AppendText(padLabel(s_ErrichterTexP2));
			end = richTextBox1.Text.Length;
			richTextBox1.Select(start, end - start);
			richTextBox1.SelectionFont = nf;

			richTextBox1.AppendText(valueIndent + pri.ServProv + "\n");

			// Resets the print state for a new pass: the header restarts at its first character,
			// the header phase is on, a new FormPrinting is bound to printDocument1, and tile
			// numbering restarts at 1.
			nextHeaderChar = 0;
			printhead = true;

			fp = new FormPrinting(this);



			fp.InitPrinting(ref printDocument1);
			myReader = new StringReader(richTextBox1.Text);

			PageCount = 1;
			return richTextBox1;
		}
		/// <summary>
		/// Returns a reinjected control first and clears it; otherwise removes and returns the head
		/// of the queue. Null means nothing is left.
		/// </summary>
		private Control GetnextControlToPrint()
		{
			if (reinjectedControl != null)
			{
				Control c = reinjectedControl;
				reinjectedControl = null;
				return c;
			}
			if (controlList.Count > 0)
			{
				Control c = (controlList[0]);
				controlList.RemoveAt(0);
				return c;
			}
			return null;
		}

		private void reinjectControlToPrint(Control c)
		{
			reinjectedControl = c;
		}

		/// <summary>
		/// Stores the confirmed page settings for later jobs; cancelling keeps the previous ones.
		/// </summary>
		private void druckerEinstellungenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			pageSetupDialog1.Document = printDocument1;
			if (pageSetupDialog1.ShowDialog() == DialogResult.OK)
			{
				DefaultPageSettings = pageSetupDialog1.PageSettings;
			}
		}

		/// <summary>
		/// Renders one tile into a new white bitmap of 650x918 times printqual, at Dpi*50*printqual
		/// dpi, so its physical size is 6.5 by 9.18 inches at every quality. A second
		/// PrintPageEventArgs carries the bitmap's Graphics. HasMorePages is set on both argument
		/// objects so the caller's copy sees the result. The caller owns the bitmap and disposes
		/// it.
		/// </summary>
		Bitmap GetOneBmp(object sender, PrintPageEventArgs e)
		{
			Bitmap bt = new Bitmap((int)(650 * printqual), (int)(918 * printqual), System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			bt.SetResolution((int)(Dpi * 50 * printqual), (int)(Dpi * 50 * printqual));

			Graphics gfx = Graphics.FromImage(bt);
			gfx.Clear(Color.White);
			PrintPageEventArgs eb = new PrintPageEventArgs(gfx, new Rectangle(e.MarginBounds.X, e.MarginBounds.Y, e.MarginBounds.Width, e.MarginBounds.Height), e.PageBounds, e.PageSettings);

			PrintPageEventArgs ea = e;
			e = eb; //Print Background

			SolidBrush myBrush = new SolidBrush(Color.Black);

			// Header phase: each tile continues the header text from nextHeaderChar, and the code
			// treats the value Print returns as the next start. More pages are reported either
			// way; once the header is finished printhead turns off, and the controls start on the
			// next tile.
			if (printhead == true)
			{

				nextHeaderChar = richTextBox1.Print(nextHeaderChar, richTextBox1.TextLength, e);
				// Check for more pages


				if (nextHeaderChar < richTextBox1.TextLength)
				{
					e.HasMorePages = true;
					ea.HasMorePages = true;
				}
				else //go on with all other pages
				{
					e.HasMorePages = true;
					ea.HasMorePages = true;
					printhead = false;

				}

			}
			else //Print Controls
			{

				// Control phase: drawing is scaled by printqual. If FormPrinting reports that the
				// control did not fit, it is put back to continue on the next tile. The job ends
				// when there is neither a reinjected control nor a queued one.
				Control c = GetnextControlToPrint();
				if (c != null)
				{
					GraphicsState gs = gfx.Save();
					gfx.ScaleTransform(printqual, printqual);
					fp.setcontrol(c);
					if (fp.PrintPage(sender, e) == true)
					{
						reinjectControlToPrint(c);
					}

					gfx.Restore(gs);
				}

				if (reinjectedControl == null && controlList.Count == 0)
				{
					e.HasMorePages = false;
					ea.HasMorePages = false;
				}
				else
				{
					e.HasMorePages = true;
					ea.HasMorePages = true;
				}


			}
			// Footer 'Seite n von t' at the bottom right, where t = totalPages * pagesonpages
			// tiles; e.g. 3 pages at 2 tiles per sheet give 'Seite 4 von 6' on the fourth tile. It
			// is drawn only up to t, and reaching t ends the job even if controls remain.
			StringFormat footerFormat = new StringFormat();
			footerFormat.Alignment = StringAlignment.Center;
			footerFormat.LineAlignment = StringAlignment.Center;
			if (this.PageCount <= (totalPages * pagesonpages))
			{
				string footerText = "Seite " + PageCount + " von " + (totalPages * pagesonpages);
				Font footerFont = new Font("Verdana", 10);

				SizeF siz = e.Graphics.MeasureString(footerText, footerFont);
				e.Graphics.DrawString(footerText, footerFont, myBrush, (int)(e.PageBounds.Right - siz.Width), (int)(e.PageBounds.Bottom - siz.Height), footerFormat);
				footerFont.Dispose();
			}



			if (this.PageCount == (totalPages * pagesonpages))
			{
				e.HasMorePages = false;
				ea.HasMorePages = false;
			}
			// While measuring, the status names the tile just finished.
			if (totalPages == PreRenderCount)
			{
				toolStripStatusLabel1.Text = "Calculating page " + (PageCount - 1) + " ...";
				Application.DoEvents();
			}


			// Tiles are counted here, so the status helpers called after this method report
			// PageCount - 1.
			PageCount++;
			e = ea;
			myBrush.Dispose();
			gfx.Dispose();
			return bt; //Bitmap return
		}

		private void UpdatePDFStatus()
		{
			// GetOneBmp has already advanced PageCount, so PageCount - 1 is the tile just drawn;
			// nothing is shown past the expected total.
			if ((PageCount - 1) <= (totalPages * pagesonpages))
			{
				toolStripStatusLabel1.Text = "Converting page " + (PageCount - 1) + " of " + (totalPages * pagesonpages) + " to pdf...";
				Application.DoEvents();
			}
		}

		private void UpdatePrintStatus()
		{
			// Same as UpdatePDFStatus, but silent while totalPages still holds the measuring
			// marker.
			if ((PageCount - 1) <= (totalPages * pagesonpages) && totalPages != PreRenderCount)
			{
				toolStripStatusLabel1.Text = "Printing page " + (PageCount - 1) + " of " + (totalPages * pagesonpages) + " ...";
				Application.DoEvents();
			}
		}

		/// <summary>
		/// The image for a PDF page, through a PNG stream at 72 dpi, so that one pixel is one point
		/// and the source rectangles below stay in pixels.
		/// </summary>
		private static XImage pdfImage(Image image)
		{
			Bitmap b = new Bitmap(image);
			b.SetResolution(72, 72);
			MemoryStream ms = new MemoryStream();
			b.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
			b.Dispose();
			// Rewinds the stream so XImage reads the PNG from its start; the stream is not
			// disposed here.
			ms.Position = 0;
			return XImage.FromStream(ms);
		}

		/// <summary>
		/// Copies a pixel rectangle into PDF units one to one, which matches the 72 dpi images from
		/// pdfImage.
		/// </summary>
		private static XRect pdfRect(Rectangle r)
		{
			return new XRect(r.X, r.Y, r.Width, r.Height);
		}

		/// <summary>
		/// Adds one PDF page of 650x918 points times printqual and draws the requested number of
		/// tiles on it. At quality 1.0 the margins are df = 32 on the left and d = 36 at the top,
		/// right and bottom (5 % of 650 and 4 % of 918, truncated), which leaves a 582x846 area for
		/// one tile.
		/// </summary>
		private void pdfPrintPage(object sender, PrintPageEventArgs e, int pages)
		{
			PdfPage pg = new PdfPage();
			pg.Width = (int)(650 * printqual);
			pg.Height = (int)(918 * printqual);

			switch (pages)
			{

				case 1:
					doc.Pages.Add(pg);
					XGraphics xg = XGraphics.FromPdfPage(doc.Pages[doc.PageCount - 1]);
					int df = (int)((xg.PageSize.Width / 100) * 5);
					int d = (int)((xg.PageSize.Height / 100) * 4);

					Bitmap tl = GetOneBmp(sender, e);
					UpdatePDFStatus();
					xg.DrawImage(pdfImage(tl), pdfRect(new Rectangle(df, d, (int)(xg.PageSize.Width) - df - d, (int)(xg.PageSize.Height) - d * 2)), pdfRect(new Rectangle(0, 0, tl.Width, tl.Height)), 0);

					xg.Dispose();
					tl.Dispose();
					GC.Collect();
					break;
				case 2:
					doc.Pages.Add(pg);
					XGraphics xgHalves = XGraphics.FromPdfPage(doc.Pages[doc.PageCount - 1]);
					df = (int)((xgHalves.PageSize.Width / 100) * 5);
					d = (int)((xgHalves.PageSize.Height / 100) * 4);

					// Two tiles: each is rotated 90° and fills half the area, (918 - 72) / 2 = 423
					// high at quality 1.0; the second starts at y = 36 + 423 = 459.
					double halfHeight = ((xgHalves.PageSize.Height - d - d) / 2);

					Bitmap topTile = GetOneBmp(sender, e);
					UpdatePDFStatus();
					Image topImage = RotateImage(topTile, 90);
					xgHalves.DrawImage(pdfImage(topImage), pdfRect(new Rectangle(df, d, (int)(xgHalves.PageSize.Width) - df - d, (int)halfHeight)), pdfRect(new Rectangle(0, 0, topImage.Width, topImage.Height)), 0);
					topTile.Dispose();
					topImage.Dispose();
					GC.Collect();


					Bitmap bottomTile = GetOneBmp(sender, e);
					Image bottomImage = RotateImage(bottomTile, 90);
					UpdatePDFStatus();
					xgHalves.DrawImage(pdfImage(bottomImage), pdfRect(new Rectangle(df, d + (int)(halfHeight), (int)(xgHalves.PageSize.Width) - df - d, (int)(halfHeight))), pdfRect(new Rectangle(0, 0, bottomImage.Width, bottomImage.Height)), 0);

					xgHalves.Dispose();
					bottomTile.Dispose();
					bottomImage.Dispose();
					GC.Collect();
					break;
				case 4:
					doc.Pages.Add(pg);
					XGraphics xgQuarters = XGraphics.FromPdfPage(doc.Pages[doc.PageCount - 1]);
					// Four tiles: hm = 26 on the right, mm = 32 on the left, gm = 36 at top and
					// bottom. Each quarter is fm = 296 by lm = 423 at quality 1.0, placed
					// unrotated at x 32 or 328 and y 36 or 459.
					int hm = (int)((xgQuarters.PageSize.Width / 100) * 4);
					int mm = (int)((xgQuarters.PageSize.Width / 100) * 5);
					int gm = (int)((xgQuarters.PageSize.Height / 100) * 4);
					int fm = (int)((xgQuarters.PageSize.Width - mm - hm) / 2);

					int lm = (int)((xgQuarters.PageSize.Height - gm - gm) / 2);
					Bitmap topLeft = GetOneBmp(sender, e);
					UpdatePDFStatus();
					xgQuarters.DrawImage(pdfImage(topLeft), pdfRect(new Rectangle(mm, gm, fm, lm)), pdfRect(new Rectangle(0, 0, topLeft.Width, topLeft.Height)), 0);
					topLeft.Dispose();
					GC.Collect();


					Bitmap topRight = GetOneBmp(sender, e);
					UpdatePDFStatus();
					xgQuarters.DrawImage(pdfImage(topRight), pdfRect(new Rectangle(mm + fm, gm, fm, lm)), pdfRect(new Rectangle(0, 0, topRight.Width, topRight.Height)), 0);
					topRight.Dispose();
					GC.Collect();

					Bitmap bottomLeft = GetOneBmp(sender, e);
					UpdatePDFStatus();
					xgQuarters.DrawImage(pdfImage(bottomLeft), pdfRect(new Rectangle(mm, gm + lm, fm, lm)), pdfRect(new Rectangle(0, 0, bottomLeft.Width, bottomLeft.Height)), 0);
					bottomLeft.Dispose();
					GC.Collect();

					Bitmap bottomRight = GetOneBmp(sender, e);
					UpdatePDFStatus();
					xgQuarters.DrawImage(pdfImage(bottomRight), pdfRect(new Rectangle(mm + fm, gm + lm, fm, lm)), pdfRect(new Rectangle(0, 0, bottomRight.Width, bottomRight.Height)), 0);
					bottomRight.Dispose();
					GC.Collect();
					xgQuarters.Dispose();
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Places tiles on the printer page as pdfPrintPage does, but measured from PageBounds in
		/// hundredths of an inch. With the fixed 650x918 paper the margins are again 32 and 36: one
		/// tile fills 582x846, two rotated tiles 582x423 each, four tiles 296x423 each.
		/// </summary>
		private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
		{
			switch (pagesonpages)
			{
				case 1:
					int df = (int)((e.PageBounds.Width / 100.0) * 5);
					int d = (int)((e.PageBounds.Height / 100.0) * 4);

					Bitmap bt = GetOneBmp(sender, e);
					UpdatePrintStatus();
					e.Graphics.DrawImage(bt, new Rectangle(df, d, e.PageBounds.Width - df - d, e.PageBounds.Height - d * 2), 0, 0, bt.Width, bt.Height, GraphicsUnit.Pixel);
					bt.Dispose();
					GC.Collect();
					break;
				case 2:
					df = (int)((e.PageBounds.Width / 100.0) * 5);
					d = (int)((e.PageBounds.Height / 100.0) * 4);

					// The division is done in integers before the conversion: (918 - 72) / 2 =
					// 423, and an odd remainder would be dropped.
					double halfHeight = ((e.PageBounds.Height - d - d) / 2);


					Bitmap topTile = GetOneBmp(sender, e);
					UpdatePrintStatus();
					Image topImage = RotateImage(topTile, 90);
					e.Graphics.DrawImage(topImage, new Rectangle(df, d, e.PageBounds.Width - df - d, (int)halfHeight), 0, 0, topImage.Width, topImage.Height, GraphicsUnit.Pixel);
					topTile.Dispose();
					topImage.Dispose();
					GC.Collect();

					Bitmap bottomTile = GetOneBmp(sender, e);
					UpdatePrintStatus();
					Image bottomImage = RotateImage(bottomTile, 90);
					e.Graphics.DrawImage(bottomImage, new Rectangle(df, d + (int)halfHeight, e.PageBounds.Width - df - d, (int)halfHeight), 0, 0, bottomImage.Width, bottomImage.Height, GraphicsUnit.Pixel);
					bottomTile.Dispose();
					bottomImage.Dispose();
					GC.Collect();
					break;
				case 4:
					int hm = (int)((e.PageBounds.Width / 100.0) * 4);
					int mm = (int)((e.PageBounds.Width / 100.0) * 5);
					int gm = (int)((e.PageBounds.Height / 100.0) * 4);
					int fm = (e.PageBounds.Width - mm - hm) / 2;

					int lm = (e.PageBounds.Height - gm - gm) / 2;
					Bitmap topLeft = GetOneBmp(sender, e);
					UpdatePrintStatus();
					e.Graphics.DrawImage(topLeft, new Rectangle(mm, gm, fm, lm), 0, 0, topLeft.Width, topLeft.Height, GraphicsUnit.Pixel);
					topLeft.Dispose();
					GC.Collect();

					Bitmap topRight = GetOneBmp(sender, e);
					UpdatePrintStatus();
					e.Graphics.DrawImage(topRight, new Rectangle(mm + fm, gm, fm, lm), new Rectangle(0, 0, topRight.Width, topRight.Height), GraphicsUnit.Pixel);
					topRight.Dispose();
					GC.Collect();

					Bitmap bottomLeft = GetOneBmp(sender, e);
					UpdatePrintStatus();
					e.Graphics.DrawImage(bottomLeft, new Rectangle(mm, gm + lm, fm, lm), new Rectangle(0, 0, bottomLeft.Width, bottomLeft.Height), GraphicsUnit.Pixel);
					bottomLeft.Dispose();
					GC.Collect();

					Bitmap bottomRight = GetOneBmp(sender, e);
					UpdatePrintStatus();
					e.Graphics.DrawImage(bottomRight, new Rectangle(mm + fm, gm + lm, fm, lm), new Rectangle(0, 0, bottomRight.Width, bottomRight.Height), GraphicsUnit.Pixel);
					bottomRight.Dispose();
					GC.Collect();
					break;
				default:
					break;
			}
		}


		/// <summary>
		/// Returns a new bitmap holding the image rotated clockwise by angle degrees, sized to the
		/// box around the rotated rectangle. DrawImage with three points maps the source's
		/// top-left, top-right and bottom-left corners onto them. At 90° the π/2-to-π branch
		/// applies: a 650x918 tile gives a bitmap about 918 wide and 650 high, with the top-left
		/// corner moved to (918, 0) and the bottom-left to (0, 0).
		/// </summary>
		public static Bitmap RotateImage(Image image, float angle)
		{
			if (image == null)
				throw new ArgumentNullException("image");

			const double halfPi = Math.PI / 2.0;

			double oldWidth = image.Width;
			double oldHeight = image.Height;

			// Convert degrees to radians
			double theta = angle * Math.PI / 180.0;
			// Negative angles are brought into range by adding 2π; e.g. -90° becomes 270° and
			// takes the last corner branch.
			double locked_theta = theta;

			// Ensure theta is not negative
			while (locked_theta < 0.0)
				locked_theta += 2 * Math.PI;

			double newWidth, newHeight;
			int nWidth, nHeight; // The newWidth/newHeight expressed as ints

			#region Explaination of the calculations
			/*
			 * The trig involved in calculating the new width and height
			 * is fairly simple; the hard part was remembering that when 
			 * PI/2 <= theta <= PI and 3PI/2 <= theta < 2PI the width and 
			 * height are switched.
			 * 
			 * When you rotate a rectangular image, the frame that surrounds
			 * the rotated image is not the same size as the original image, hence we need to calculate the new width and height.
			 * 
			 * Explanation of when to switch width and height:
			 *    When theta = 0, W' = W, H' = H
			 *    When theta = PI/2, W' = H, H' = W
			 *    When theta = PI, W' = W, H' = H 
			 *    When theta = 3PI/2, W' = H, H' = W.
			 */
			#endregion

			double topAdjacent, topOpposite;
			double bottomAdjacent, bottomOpposite;

			// In the first and third quadrants the cosine terms scale the width; otherwise sine
			// and cosine swap roles. The new size adds the projected parts: at 30° a 100x50 image
			// becomes about 86.6 + 25 = 111.6 wide and 50 + 43.3 = 93.3 high.
			if (locked_theta >= 0.0 && locked_theta < halfPi
				|| locked_theta >= Math.PI && locked_theta < (Math.PI + halfPi))
			{
				topAdjacent = Math.Abs(Math.Cos(locked_theta)) * oldWidth;
				topOpposite = Math.Abs(Math.Sin(locked_theta)) * oldWidth;
				bottomAdjacent = Math.Abs(Math.Cos(locked_theta)) * oldHeight;
				bottomOpposite = Math.Abs(Math.Sin(locked_theta)) * oldHeight;
			}
			else
			{
				topAdjacent = Math.Abs(Math.Sin(locked_theta)) * oldHeight;
				topOpposite = Math.Abs(Math.Cos(locked_theta)) * oldHeight;
				bottomAdjacent = Math.Abs(Math.Sin(locked_theta)) * oldWidth;
				bottomOpposite = Math.Abs(Math.Cos(locked_theta)) * oldWidth;
			}

			newWidth = topAdjacent + bottomOpposite;
			newHeight = bottomAdjacent + topOpposite;

			// Rounded up so the rotated image fits: 112 by 94 for that example.
			nWidth = (int)Math.Ceiling(newWidth);
			nHeight = (int)Math.Ceiling(newHeight);

			Bitmap rotatedBmp = new Bitmap(nWidth, nHeight);
			using (Graphics g = Graphics.FromImage(rotatedBmp))
			{

				Point[] corners;

				if (locked_theta >= 0.0 && locked_theta < halfPi)
					corners = new Point[]{new Point((int)bottomOpposite, 0),
						new Point(nWidth, (int)topOpposite), 
						new Point(0, (int)bottomAdjacent)};
				else if (locked_theta >= halfPi && locked_theta < Math.PI)
					corners = new Point[]{new Point(nWidth, (int)topOpposite), 
						new Point((int)topAdjacent, nHeight), 
						new Point((int)bottomOpposite, 0)};
				else if (locked_theta >= Math.PI && locked_theta < Math.PI + halfPi)
					corners = new Point[]{new Point((int)topAdjacent, nHeight), 
						new Point(0, (int)bottomAdjacent), 
						new Point(nWidth, (int)topOpposite)};
				else
					corners = new Point[]{new Point(0, (int)bottomAdjacent), 
						new Point((int)bottomOpposite, 0), 
						new Point((int)topAdjacent, nHeight)};
				
				g.DrawImage(image, corners);
			}

			return rotatedBmp;
		}

		#region Before Load Lists

		// Skips the configuration lists - each list carries its element count (2 byte) after a 2 byte header
		private void ReadKonfigListsAsFarAsPossible(MemoryStream mem)
		{
			// Walks from akt_konf_pos one list at a time. The count sits two bytes in, and a list
			// spans 4 + 2 * count bytes, so count 3 at offset 4 moves the offset to 14. It stops
			// when fewer than four bytes remain or readlists reaches konf_listscount; if that
			// target is zero or already passed, only the length check stops it. The stream
			// position is restored on exit.
			long basepos = mem.Position;
			while (true)
			{
				if (mem.Length < (this.akt_konf_pos + 4))
					break;
				mem.Seek(akt_konf_pos + 2, SeekOrigin.Begin);
				byte[] tb = new byte[2];
				mem.Read(tb, 0, tb.Length);
				// BitConverter reads in the machine's byte order, which is little-endian on x86
				// and x64.
				long listcount = BitConverter.ToUInt16(tb, 0);
				akt_konf_pos += ((listcount * 2) + 4);
				readlists++;
				if (readlists == konf_listscount)
					break;
			}
			mem.Seek(basepos, SeekOrigin.Begin);

		}

		// Skips a text block - 2 byte length
		private void ReadText(MemoryStream mem)
		{
			// Moves akt_konf_pos past a block whose 2-byte length sits at its start; the step is 4
			// + length, so length 10 moves it 14. Nothing happens if fewer than two bytes remain,
			// and the stream position is restored.
			long basepos = mem.Position;
			if (mem.Length < (this.akt_konf_pos + 2))
				return;
			mem.Seek(akt_konf_pos, SeekOrigin.Begin);
			byte[] tb = new byte[2];
			mem.Read(tb, 0, tb.Length);
			long length = BitConverter.ToUInt16(tb, 0);
			akt_konf_pos += 4 + length;
			mem.Seek(basepos, SeekOrigin.Begin);
		}

		// Skips additional data - 4 byte length
		private void ReadAdditionalData(MemoryStream mem)
		{
			// Same idea for a block with a 4-byte length: the step is 8 + length, so length 100
			// moves the offset 108. At least four bytes must remain.
			long basepos = mem.Position;
			if (mem.Length < (this.akt_konf_pos + 4))
				return;
			mem.Seek(akt_konf_pos, SeekOrigin.Begin);
			byte[] tb = new byte[4];
			mem.Read(tb, 0, 4);
			long length = BitConverter.ToUInt32(tb, 0);
			akt_konf_pos += (8 + length);
			mem.Seek(basepos, SeekOrigin.Begin);
		}

		// Staticdata Modulparameter (static text only)
		private void ReadAdditionalModulParams(MemoryStream mem)
		{
			// Same layout and step as ReadText: 4 plus the 2-byte length.
			long basepos = mem.Position;
			if (mem.Length < (this.akt_konf_pos + 2))
				return;
			mem.Seek(akt_konf_pos, SeekOrigin.Begin);
			byte[] tb = new byte[2];
			mem.Read(tb, 0, tb.Length);
			long length = BitConverter.ToUInt16(tb, 0);
			akt_konf_pos += 4 + length;
			mem.Seek(basepos, SeekOrigin.Begin);
		}
		
		// 2byte length possible combined with ASCII-Text
		private void ReadModuleVals(MemoryStream mem)
		{
			// Also steps 4 plus the 2-byte length. Only akt_konf_pos changes; the stream position
			// is put back.
			long basepos = mem.Position;
			// Modulparamters to follow
			if (mem.Length < (this.akt_konf_pos + 2))
				return;
			mem.Seek(akt_konf_pos, SeekOrigin.Begin);
			byte[] tb = new byte[2];
			mem.Read(tb, 0, tb.Length);
			long length = BitConverter.ToUInt16(tb, 0);
			akt_konf_pos += 4 + length;
			mem.Seek(basepos, SeekOrigin.Begin);
		}

		#endregion

	}
}
