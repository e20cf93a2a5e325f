/*
 * Shows a window that compares the installed versions of the main application and its updater
 * against an XML inventory fetched from a server, and can download newer components and start the
 * updater. Either constructor loads the inventory into a DataSet through a local schema, fills the
 * version labels, and collects download URLs in CompThatNeddUpdate; the update button is disabled
 * when that list stays empty. The update handler downloads each URL in turn, pumping the message
 * loop while a FileDownloader runs asynchronously, and the shared done and canceled flags end the
 * wait. After all downloads it swaps in Updater.dat if present, launches Updater.exe, elevated if
 * needed, with the install folder as argument, and exits the application.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Diagnostics;  

using log4net;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Microsoft.Win32;

using System.Security.Principal;

using System.Data;
using System.Globalization;
using System.Resources;
using System.Security.Permissions;

using VelriNex.Networking;
using VelriNex.Helper; 
using VelriNex.ProductRegistration;

namespace VelriNex.Gui
{
    /// <summary>
    /// Search for updates
    /// </summary>
    public class CheckUpdates : System.Windows.Forms.Form
    {
        #region Code -> Designer
        /// <summary>
        /// Win32 SendMessage, used only by AddShieldToButton to put the elevation shield icon on a
        /// button.
        /// </summary>
        [DllImport("user32", EntryPoint = "SendMessage")]
        extern public static uint SendMessage(
                                          IntPtr hWnd,
                                          uint msg,
                                          uint wParam,
                                          uint lParam
                                         );
        internal const int BCM_FIRST = 0x1600; //Normal button
        /// <summary>
        /// Button message in the BCM range that shows or hides the shield icon, depending on
        /// lParam.
        /// </summary>
        internal const int BCM_SETSHIELD = (BCM_FIRST + 0x000C); //Elevated button


        /// <summary>
        /// Components are disposed only on an explicit Dispose call, not from the finalizer path.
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
        /// Builds the fixed layout: the progress group starts hidden and is shown only while
        /// button1_Click_1 downloads; b_ok closes the form, b_update starts the update and
        /// b_downabrbr cancels the running download.
        /// </summary>
        private void InitializeComponent()
        {
            this.b_ok = new System.Windows.Forms.Button();
            this.l_instSoft = new System.Windows.Forms.Label();
            this.l_AktVer = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.l_cnc1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.l_cnc2 = new System.Windows.Forms.Label();
            this.b_update = new System.Windows.Forms.Button();
            this.gb_fortschritt = new System.Windows.Forms.GroupBox();
            this.b_downabrbr = new System.Windows.Forms.Button();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.l_progThis = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.l_progGes = new System.Windows.Forms.Label();
            this.l_cnc3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.gb_fortschritt.SuspendLayout();
            this.SuspendLayout();
            // 
            // b_ok
            // 
            this.b_ok.Location = new System.Drawing.Point(298, 289);
            this.b_ok.Margin = new System.Windows.Forms.Padding(2);
            this.b_ok.Name = "b_ok";
            this.b_ok.Size = new System.Drawing.Size(78, 33);
            this.b_ok.TabIndex = 29;
            this.b_ok.Text = "OK";
            this.b_ok.UseVisualStyleBackColor = true;
            this.b_ok.Click += new System.EventHandler(this.button1_Click);
            // 
            // l_instSoft
            // 
            this.l_instSoft.AutoSize = true;
            this.l_instSoft.Location = new System.Drawing.Point(9, 20);
            this.l_instSoft.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_instSoft.Name = "l_instSoft";
            this.l_instSoft.Size = new System.Drawing.Size(99, 13);
            this.l_instSoft.TabIndex = 1;
            this.l_instSoft.Text = "Installierte Software";
            // 
            // l_AktVer
            // 
            this.l_AktVer.AutoSize = true;
            this.l_AktVer.Location = new System.Drawing.Point(197, 20);
            this.l_AktVer.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_AktVer.Name = "l_AktVer";
            this.l_AktVer.Size = new System.Drawing.Size(83, 13);
            this.l_AktVer.TabIndex = 2;
            this.l_AktVer.Text = "Aktuelle Version";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 65);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "label3";
            // 
            // l_cnc1
            // 
            this.l_cnc1.AutoSize = true;
            this.l_cnc1.Location = new System.Drawing.Point(197, 65);
            this.l_cnc1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_cnc1.Name = "l_cnc1";
            this.l_cnc1.Size = new System.Drawing.Size(137, 13);
            this.l_cnc1.TabIndex = 4;
            this.l_cnc1.Text = "could not connect to server";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 98);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "label5";
            // 
            // l_cnc2
            // 
            this.l_cnc2.AutoSize = true;
            this.l_cnc2.Location = new System.Drawing.Point(197, 98);
            this.l_cnc2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_cnc2.Name = "l_cnc2";
            this.l_cnc2.Size = new System.Drawing.Size(137, 13);
            this.l_cnc2.TabIndex = 6;
            this.l_cnc2.Text = "could not connect to server";
            // 
            // b_update
            // 
            this.b_update.Location = new System.Drawing.Point(214, 289);
            this.b_update.Name = "b_update";
            this.b_update.Size = new System.Drawing.Size(79, 33);
            this.b_update.TabIndex = 0;
            this.b_update.Text = "update";
            this.b_update.UseVisualStyleBackColor = true;
            this.b_update.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // gb_fortschritt
            // 
            this.gb_fortschritt.Controls.Add(this.b_downabrbr);
            this.gb_fortschritt.Controls.Add(this.progressBar2);
            this.gb_fortschritt.Controls.Add(this.l_progThis);
            this.gb_fortschritt.Controls.Add(this.progressBar1);
            this.gb_fortschritt.Controls.Add(this.l_progGes);
            this.gb_fortschritt.Location = new System.Drawing.Point(12, 161);
            this.gb_fortschritt.Name = "gb_fortschritt";
            this.gb_fortschritt.Size = new System.Drawing.Size(364, 123);
            this.gb_fortschritt.TabIndex = 30;
            this.gb_fortschritt.TabStop = false;
            this.gb_fortschritt.Text = "Download Fortschritt";
            this.gb_fortschritt.Visible = false;
            // 
            // b_downabrbr
            // 
            this.b_downabrbr.Location = new System.Drawing.Point(207, 94);
            this.b_downabrbr.Name = "b_downabrbr";
            this.b_downabrbr.Size = new System.Drawing.Size(151, 23);
            this.b_downabrbr.TabIndex = 4;
            this.b_downabrbr.Text = "Download abbrechen";
            this.b_downabrbr.UseVisualStyleBackColor = true;
            this.b_downabrbr.Click += new System.EventHandler(this.button2_Click);
            // 
            // progressBar2
            // 
            this.progressBar2.Location = new System.Drawing.Point(112, 45);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(246, 23);
            this.progressBar2.TabIndex = 3;
            // 
            // l_progThis
            // 
            this.l_progThis.AutoSize = true;
            this.l_progThis.Location = new System.Drawing.Point(6, 55);
            this.l_progThis.Name = "l_progThis";
            this.l_progThis.Size = new System.Drawing.Size(56, 13);
            this.l_progThis.TabIndex = 2;
            this.l_progThis.Text = "Fortschritt:";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(112, 16);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(246, 23);
            this.progressBar1.TabIndex = 1;
            // 
            // l_progGes
            // 
            this.l_progGes.AutoSize = true;
            this.l_progGes.Location = new System.Drawing.Point(5, 26);
            this.l_progGes.Name = "l_progGes";
            this.l_progGes.Size = new System.Drawing.Size(93, 13);
            this.l_progGes.TabIndex = 0;
            this.l_progGes.Text = "Fortschritt gesamt:";
            // 
            // l_cnc3
            // 
            this.l_cnc3.AutoSize = true;
            this.l_cnc3.Location = new System.Drawing.Point(197, 131);
            this.l_cnc3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_cnc3.Name = "l_cnc3";
            this.l_cnc3.Size = new System.Drawing.Size(137, 13);
            this.l_cnc3.TabIndex = 32;
            this.l_cnc3.Text = "could not connect to server";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 131);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 13);
            this.label6.TabIndex = 31;
            this.label6.Text = "label6";
            // 
            // CheckUpdates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(395, 331);
            this.Controls.Add(this.l_cnc3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.gb_fortschritt);
            this.Controls.Add(this.b_update);
            this.Controls.Add(this.l_cnc2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.l_cnc1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.l_AktVer);
            this.Controls.Add(this.l_instSoft);
            this.Controls.Add(this.b_ok);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckUpdates";
            this.Text = "Check for Updates";
            this.gb_fortschritt.ResumeLayout(false);
            this.gb_fortschritt.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Common programm code
        /// <summary>
        /// Static, so each new instance replaces the inventory of any earlier one; both
        /// constructors assign it before querying tables.
        /// </summary>
        static System.Data.DataSet dsInventory =  null;
        private static readonly ILog log = LogManager.GetLogger(typeof(CheckUpdates));
        /// <summary>
        /// Gate checked by linkLabel1_LinkClicked before a browser is opened; it starts true and no
        /// shown code changes it.
        /// </summary>
        private bool isaum=true;
        /// <summary>
        /// Prefix for label3; adjustCulture may replace it, which is why the constructors localize
        /// before building label3's text.
        /// </summary>
        string s_TheApp = "Diese Applikation - ";
        /// <summary>
        /// Download URLs for button1_Click_1, queued in the order main app, updater, then (second
        /// constructor only) the firmware pack.
        /// </summary>
        List<string> CompThatNeddUpdate = new List<string>();

        /// <summary>
        /// Checks the main application and the updater; the firmware pack version is only displayed
        /// and never queued.
        /// </summary>
        internal CheckUpdates(string url)
        {
            InitializeComponent();
            // AddShieldToButton reads b.Handle, which creates the button's window handle, so this
            // works before the form is shown.
            AddShieldToButton(b_update);
            // Must run before label3 is set because it can replace s_TheApp; it also resets the
            // l_cnc labels to the localized text, which server versions overwrite later.
            adjustCulture(MainGui.GetLangManager(), MainGui.GetCurCulture());
            {
                label3.Text = s_TheApp + System.Reflection.Assembly.GetAssembly(typeof(MainGui)).GetName().Version.ToString();
            }
            try
            {
                // Reads the version from the assembly metadata of Updater.exe in the app data
                // folder, under a subfolder named after the main assembly; any failure, such as a
                // missing file, shows NA.
                label5.Text = "Updater " + System.Reflection.AssemblyName.GetAssemblyName(
                     SerialCode.GetMyAppDataFolder() + "\\" + System.Reflection.Assembly.GetAssembly(typeof(MainGui)).GetName().Name + "\\Updater.exe").Version.ToString();
            }
            catch
            {
                label5.Text = "Updater: NA";
            }
            try
            {
                // auslesen der xml vom server
                using (System.Net.WebClient web1 = new System.Net.WebClient())
                {
                    // Bypassing the cache and appending the current tick count make every request
                    // fetch the inventory anew instead of a cached copy.
                    web1.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.BypassCache);   
                    using (System.IO.Stream strr = web1.OpenRead(new System.Uri(url + "?FudgeCache=" + DateTime.Now.Ticks.ToString())))
                    {
                        dsInventory = new System.Data.DataSet("Program");
                        // The lookups below expect the Komponente and Plugin tables with ID,
                        // Version and Url columns from this schema; if the schema file cannot be
                        // read the outer catch logs and nothing is queued.
                        dsInventory.ReadXmlSchema(Application.StartupPath + "\\VersionSchema.xml");
                        System.Xml.XmlDataDocument xmldoc = new XmlDataDocument(dsInventory);
                        // A null resolver keeps the loader from fetching external DTDs or entities
                        // named in the downloaded XML.
                        xmldoc.XmlResolver = null;
                        // Loading through an XmlDataDocument bound to dsInventory fills the
                        // DataSet's tables from the stream.
                        xmldoc.Load(strr);
                    }
                }
                // Each lookup has its own try, so a missing table or row only skips that
                // component; foundrows[0] throws when Select finds nothing.
                try
                {
                    // searching fo the entry in the DataSet
                    System.Data.DataRow[] foundrows;
                    foundrows = dsInventory.Tables["Komponente"].Select("ID = 'MainApp'");
                    string v = (string)foundrows[0]["Version"];
                    l_cnc1.Text = v;
                    if (isSmaler(System.Reflection.Assembly.GetAssembly(typeof(MainGui)).GetName().Version.ToString(), v))
                    {
                        CompThatNeddUpdate.Add((string)foundrows[0]["Url"]);
                    }
                }
                catch
                {
                }
                // checking Updater
                try
                {
                    System.Data.DataRow[] foundrows;
                    foundrows = dsInventory.Tables["Komponente"].Select("ID = 'Updater'");
                    string v = (string)foundrows[0]["Version"];
                    l_cnc2.Text = v;

                    // If Updater.exe cannot be read or its version cannot be compared, the catch
                    // queues the updater anyway, so a missing updater is downloaded whenever the
                    // server lists it.
                    try
                    {
                        if (isSmaler(
                         System.Reflection.AssemblyName.GetAssemblyName(
                           SerialCode.GetMyAppDataFolder() + "\\" + System.Reflection.Assembly.GetAssembly(typeof(MainGui)).GetName().Name + "\\Updater.exe").Version.ToString(),
                         v))
                        {
                            CompThatNeddUpdate.Add((string)foundrows[0]["Url"]);
                        }
                    }
                    catch
                    {
                        CompThatNeddUpdate.Add((string)foundrows[0]["Url"]);
                    }
                }
                catch
                {
                }
                // searching fo the entry in the DataSet
                try
                {
                    System.Data.DataRow[] foundrows;
                    // The firmware pack version is only shown here; its Url is not queued by this
                    // constructor.
                    foundrows = dsInventory.Tables["Plugin"].Select("ID = 'VelriNex Firmwaren'");
                    string v = (string)foundrows[0]["Version"];
                    l_cnc3.Text = v;
                }
                catch
                {
                }
            }
            catch (Exception e)
            {
                // Network, schema and parse failures end here; the labels keep their localized
                // text and the list stays empty, which disables the update button.
                log.Error("CheckUpdates", e);
            }
            if (CompThatNeddUpdate.Count == 0)
            {
                b_update.Enabled = false;
            }            
        }

        /// <summary>
        /// Same flow as the url-only constructor, except that label6 gets a fixed firmware text and
        /// the firmware pack's Url is queued whenever the server lists it, without any version
        /// comparison; somevar is not read.
        /// </summary>
        internal CheckUpdates(string url, bool somevar)
        {
            InitializeComponent();
            AddShieldToButton(b_update);
            adjustCulture(MainGui.GetLangManager(), MainGui.GetCurCulture());
            {
                label3.Text = s_TheApp + System.Reflection.Assembly.GetAssembly(typeof(MainGui)).GetName().Version.ToString();
            }
            try
            {
                label5.Text = "Updater " + System.Reflection.AssemblyName.GetAssemblyName(
                     SerialCode.GetMyAppDataFolder() + "\\" + System.Reflection.Assembly.GetAssembly(typeof(MainGui)).GetName().Name + "\\Updater.exe").Version.ToString();
            }
            catch
            {
                label5.Text = "Updater: NA";
            }
            // Set before the download and not changed later, so it reads NA even when the server
            // lists a firmware version.
            label6.Text = "Firmwarepack: NA";
            try
            {
                // auslesen der xml vom server
                using (System.Net.WebClient web1 = new System.Net.WebClient())
                {
                    web1.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.BypassCache);   
                    using (System.IO.Stream strr = web1.OpenRead(new System.Uri(url + "?FudgeCache=" + DateTime.Now.Ticks.ToString())))
                    {
                        dsInventory = new System.Data.DataSet("Program");                
                        dsInventory.ReadXmlSchema(Application.StartupPath + "\\VersionSchema.xml");
                        System.Xml.XmlDataDocument xmldoc = new XmlDataDocument(dsInventory);
                        xmldoc.XmlResolver = null;
                        xmldoc.Load(strr);
                    }
                }

                // searching fo the entry in the DataSet
                try
                {
                    System.Data.DataRow[] foundrows;
                    foundrows = dsInventory.Tables["Komponente"].Select("ID = 'MainApp'");
                    string v = (string)foundrows[0]["Version"];
                    l_cnc1.Text = v;
                    if (isSmaler(System.Reflection.Assembly.GetAssembly(typeof(MainGui)).GetName().Version.ToString(), v))
                    {
                        CompThatNeddUpdate.Add((string)foundrows[0]["Url"]);
                    }
                }
                catch
                {
                }
                // checking Updater
                try
                {
                    System.Data.DataRow[] foundrows;
                    foundrows = dsInventory.Tables["Komponente"].Select("ID = 'Updater'");
                    string v = (string)foundrows[0]["Version"];
                    l_cnc2.Text = v;

                    try
                    {
                        if (isSmaler(
                         System.Reflection.AssemblyName.GetAssemblyName(
                           SerialCode.GetMyAppDataFolder() + "\\" + System.Reflection.Assembly.GetAssembly(typeof(MainGui)).GetName().Name + "\\Updater.exe").Version.ToString(),                         
                         v))
                        {                            
                            CompThatNeddUpdate.Add((string)foundrows[0]["Url"]);
                        }                        
                    }
                    catch
                    {
                        CompThatNeddUpdate.Add((string)foundrows[0]["Url"]);
                    }
                }
                catch
                {
                }
                
                // searching fo the entry in the DataSet
                try
                {
                    System.Data.DataRow[] foundrows;
                    foundrows = dsInventory.Tables["Plugin"].Select("ID = 'VelriNex Firmwaren'");
                    string v = (string)foundrows[0]["Version"];
                    l_cnc3.Text = v;
                    // Queued unconditionally, so with this constructor the update button stays
                    // enabled whenever the server lists the firmware pack.
                    CompThatNeddUpdate.Add((string)foundrows[0]["Url"]);
                    
                }
                catch
                {
                }
            }
            catch (Exception e)
            {
                log.Error("CheckUpdates", e);
            }
            if (CompThatNeddUpdate.Count == 0)
            {
                b_update.Enabled = false;
            }
        }
        #endregion
        #region Code -> Designer

        private System.ComponentModel.IContainer components;
        private Button b_ok;
        private Label l_instSoft;
        private Label l_AktVer;
        private Label label3;
        private Label l_cnc1;   
        private Label label5;
        private Label l_cnc2;
        private Button b_update;
        private GroupBox gb_fortschritt;
        private ProgressBar progressBar1;
        private Label l_progGes;
        private ProgressBar progressBar2;
        private Label l_progThis;
        private Button b_downabrbr;
        #endregion
        /// <summary>
        /// Alle Variablen dieser form auf die jeweilige Sprache setzen
        /// </summary>
        /// <param name="rm">Der ResourceManager der aktuellen Culture</param>
        /// <param name="culture">Die Culture die gesetzt werden soll</param>
        public virtual void adjustCulture(ResourceManager rm,CultureInfo culture)
        {
            // The l_instSoft key works as a probe: if the culture lacks it nothing changes and the
            // designer texts stay; otherwise every text, including s_TheApp, comes from the
            // resource manager.
            if(rm.GetString("CheckUpdates.l_instSoft.Text", culture) != null)
            {
                this.Text = rm.GetString("CheckUpdates.Text", culture);
                this.l_instSoft.Text = rm.GetString("CheckUpdates.l_instSoft.Text",culture);
                this.l_AktVer.Text = rm.GetString("CheckUpdates.l_AktVer.Text", culture);
                this.b_ok.Text = rm.GetString("CheckUpdates.b_ok.Text", culture);
                // All three server labels share one key, so they show the same text until a server
                // version replaces it.
                this.l_cnc1.Text = rm.GetString("CheckUpdates.cnc.Text", culture);
                this.l_cnc2.Text = rm.GetString("CheckUpdates.cnc.Text", culture);
                this.l_cnc3.Text = rm.GetString("CheckUpdates.cnc.Text", culture);
                this.s_TheApp = rm.GetString("CheckUpdates.s_TheApp", culture);
                this.gb_fortschritt.Text = rm.GetString("CheckUpdates.gb_fortschritt.Text", culture);
                this.b_update.Text = rm.GetString("CheckUpdates.b_update.Text", culture);
                this.l_progGes.Text = rm.GetString("CheckUpdates.l_progGes.Text", culture);
                this.l_progThis.Text = rm.GetString("CheckUpdates.l_progThis.Text", culture);
                this.b_downabrbr.Text = rm.GetString("CheckUpdates.b_downabrbr.Text", culture);
            }            
        }
        private Label l_cnc3;
        private Label label6;
        /// <summary>
        /// determines if string one os smaler then string two
        /// </summary>
        /// <param name="one"></param>
        /// <param name="two"></param>
        /// <returns></returns>
        public static bool isSmaler(string one,string two)
        {
            // Compares dot-separated numeric versions part by part, and the first differing part
            // decides; a different number of parts counts as smaller with no comparison, e.g.
            // "1.0" vs "1.0.0" is true, and equal versions give false.
            char[] sep = new char[]{'.'};            
            string[] o = one.Split(sep,StringSplitOptions.RemoveEmptyEntries);
            string[] t = two.Split(sep,StringSplitOptions.RemoveEmptyEntries);
            if(o.Length != t.Length)
            {
                return true;
            }
            for(int i=0; i<o.Length;i++)
            {
                // int.Parse throws on a non-numeric part such as "1.0b"; in the constructors that
                // skips the main app but, through its inner catch, queues the updater.
                if(int.Parse(o[i])<int.Parse(t[i]))
                {
                    return true;
                }
                else if(int.Parse(o[i])>int.Parse(t[i]))
                {
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// determines if string one os smaler or equal then string two
        /// </summary>
        /// <param name="one"></param>
        /// <param name="two"></param>
        /// <returns></returns>
        public static bool isSmalerOrEqual(string one,string two)
        {
            // Same algorithm as isSmaler except that equal versions fall through the loop and
            // return true; differing part counts still return true.
            char[] sep = new char[]{'.'};            
            string[] o = one.Split(sep,StringSplitOptions.RemoveEmptyEntries);
            string[] t = two.Split(sep,StringSplitOptions.RemoveEmptyEntries);
            if(o.Length != t.Length)
            {
                return true;
            }
            for(int i=0; i<o.Length;i++)
            {
                if(int.Parse(o[i])<int.Parse(t[i]))
                {
                    return true;
                }
                else if(int.Parse(o[i])>int.Parse(t[i]))
                {
                    return false;
                }
            }
            // Reached only when every part is equal, e.g. "1.2.3" vs "1.2.3".
            return true;
        }
        /// <summary>
        /// Close button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Getting the installed browser path
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultBrowserPath()
        {
            // Reads the command registered for opening HTML files and returns the text between its
            // first two double quotes, e.g. "\"C:\\b\\b.exe\" -- \"%1\"" yields C:\b\b.exe; a
            // command without quotes makes index 1 throw.
            string key = @"htmlfile\shell\open\command";
            RegistryKey registrykey = Registry.ClassesRoot.OpenSubKey(key, false);
            // get default browser path    
            return ((string)registrykey.GetValue(null, null)).Split('"')[1];
        }

        /// <summary>
        /// Show the 'elevation' button
        /// </summary>
        /// <param name="b"></param>
        internal static void AddShieldToButton(Button b)
        {
            // The shield is drawn only on system-styled buttons; the nonzero lParam switches it
            // on.
            b.FlatStyle = FlatStyle.System;
            SendMessage(b.Handle, BCM_SETSHIELD, 0, 0xFFFFFFFF);
        }

        /// <summary>
        /// Open an url
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The browser path lookup runs outside the try, so registry failures are not caught by
            // the message box below.
            if(isaum)
            {
                string strDefaultBrowserPath = GetDefaultBrowserPath();
                try
                {
                    // Launch default browser with the link text
                    Process.Start(strDefaultBrowserPath, ((LinkLabel)sender).Text);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Blocking download of one file: starts FileDownloader asynchronously into the app data
        /// subfolder named after the main assembly, keeping the URL's file name, and waits until
        /// done is set.
        /// </summary>
        private void DownloadFile(string url,ProgressBar progresbar)
        {
            fileProgressBar = progresbar;
            // done must be cleared before starting; the completion handler or button2_Click sets
            // it.
            done = false;
            downloader = new VelriNex.Networking.FileDownloader();
            downloader.DownloadCompleted += new EventHandler<FileDownloadCompletedEventArgs>(downloader_DownloadCompleted);
            downloader.DownloadProgressChanged += new EventHandler<FileDownloadProgressChangedEventArgs>(downloader_DownloadProgressChanged);
            downloader.DownloadStatusChanged += new EventHandler<FileDownloadStatusChangedEventArgs>(downloader_DownloadStatusChanged);
            downloader.DownloadAsync(
                new Uri(url + "?FudgeCache=" + DateTime.Now.ToString()),
                SerialCode.GetMyAppDataFolder() + "\\" + System.Reflection.Assembly.GetAssembly(typeof(VelriNex.Gui.MainGui)).GetName().Name + "//" + System.IO.Path.GetFileName(url));
            // Sleeping briefly and calling DoEvents keeps the form responsive, letting the cancel
            // button and progress events run on this thread while waiting.
            while (!done)
            {
                System.Threading.Thread.Sleep(50);
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Shared with the event handlers: done ends DownloadFile's wait, canceled stops the update
        /// loop.
        /// </summary>
        bool done = false;
        bool canceled = false;
        /// <summary>
        /// Latest downloader created by DownloadFile; button2_Click cancels through this field.
        /// </summary>
        VelriNex.Networking.FileDownloader downloader;
        private void downloader_DownloadStatusChanged(object sender, FileDownloadStatusChangedEventArgs e)
        {
        }

        private void downloader_DownloadCompleted(object sender, FileDownloadCompletedEventArgs e)
        {
            // Set for every completion event, which ends DownloadFile's wait loop.
            done = true;            
        }

        private void downloader_DownloadProgressChanged(object sender, FileDownloadProgressChangedEventArgs e)
        {
            if (fileProgressBar != null)
            {
                // ProgressBar keeps its default 0 to 100 range, matching a percentage.
                fileProgressBar.Value = e.ProgressPercentage;
            }
        }
        ProgressBar fileProgressBar = null;
        /// <summary>
        /// Downloads the queued components one after another, then hands over to Updater.exe and
        /// exits the application.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            gb_fortschritt.Visible = true;
            progressBar1.Value = 0;
            // progressBar1 counts finished files: with three URLs its maximum is 3 and it shows 0,
            // 1, 2 before each download, not reaching 3 after the last.
            progressBar1.Maximum = CompThatNeddUpdate.Count;
            int i = 0;
            canceled = false;
            foreach (string u in CompThatNeddUpdate)
            {
                progressBar1.Value = i;
                Application.DoEvents();
                DownloadFile(u, progressBar2);
                // Cancel aborts the whole update: no later file is fetched and the updater is not
                // started; files already downloaded stay where they are.
                if (canceled)
                {
                    gb_fortschritt.Visible = false;
                    return;
                }
                i++;
            }
            {
                // Prepare the process to run
                ProcessStartInfo start = new ProcessStartInfo();
                start.UseShellExecute = true;
                start.WorkingDirectory = SerialCode.GetMyAppDataFolder() + "\\" + System.Reflection.Assembly.GetAssembly(typeof(VelriNex.Gui.MainGui)).GetName().Name;
                start.FileName = start.WorkingDirectory + "\\" + "Updater.exe";
                // The updater's only argument is the quoted folder of the running main assembly,
                // so a path with spaces stays one argument.
                start.Arguments = "\"" + System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetAssembly(typeof(VelriNex.Gui.MainGui)).Location) + "\"";
                {
                    // If Updater.dat exists it becomes Updater.exe before launch; File.Move fails
                    // when the target exists, hence the delete first.
                    if (System.IO.File.Exists(start.WorkingDirectory + "\\" + "Updater.dat"))
                    {
                        if (System.IO.File.Exists(start.FileName))
                        {
                            System.IO.File.Delete(start.FileName);
                        }
                        System.IO.File.Move(start.WorkingDirectory + "\\" + "Updater.dat", start.FileName);
                    }
                }
                // Asks for elevation only on OS major version above 5 and only when this process
                // is not already elevated.
                if (IsVistaOrHigher() && !IsProcessElevated())
                    start.Verb = "runas";
                
                try
                {
                    // Win32Exception covers, among others, a declined elevation prompt; then the
                    // progress group is hidden and the application keeps running.
                    Process.Start(start);
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    gb_fortschritt.Visible = false;
                    return;
                }
                gb_fortschritt.Visible = false;
                // Only after the updater has started does the application close its main window
                // and exit.
                MainGui.GetMainGui().Close();
                Application.Exit();
            }
        }
        #region vista fun
        internal static bool IsAdmin()
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            // Membership in the built-in Administrators role for the current Windows identity.
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        internal static bool IsVistaOrHigher()
        {
            OperatingSystem OSInfo = Environment.OSVersion;
            // Major version 6 and above covers Vista and later; 5 covers XP and Server 2003.
            return (OSInfo.Version.Major > 5);
        }

        /// <summary>
        /// Queries the TokenElevation information of this process's token; any failing native call
        /// throws Win32Exception, and the finally block closes the token and frees the buffer in
        /// every case.
        /// </summary>
        internal bool IsProcessElevated()
        {
            bool fIsElevated = false;
            SafeTokenHandle hToken = null;
            int cbTokenElevation = 0;
            IntPtr pTokenElevation = IntPtr.Zero;

            try
            {
                // Open the access token of the current process with TOKEN_QUERY.
                if (!VelriNex.Helper.NativeMethod.OpenProcessToken(Process.GetCurrentProcess().Handle, (uint)TokenAccessLevels.Query, out hToken))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }

                // Allocate a buffer for the elevation information.
                cbTokenElevation = Marshal.SizeOf(typeof(TOKEN_ELEVATION));
                pTokenElevation = Marshal.AllocHGlobal(cbTokenElevation);
                if (pTokenElevation == IntPtr.Zero)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }        
                // Retrieve token elevation information.
                if (!VelriNex.Helper.NativeMethod.GetTokenInformation(hToken,TOKEN_INFORMATION_CLASS.TokenElevation, pTokenElevation, cbTokenElevation, out cbTokenElevation))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
                // Copies the native buffer into TOKEN_ELEVATION; a nonzero TokenIsElevated means
                // the process runs elevated.
                fIsElevated = ((TOKEN_ELEVATION)Marshal.PtrToStructure(pTokenElevation, typeof(TOKEN_ELEVATION)))
                    .TokenIsElevated != 0;
            }
            finally
            {
                // Centralized cleanup for all allocated resources.
                if (null != hToken)
                {
                    hToken.Close();
                    hToken = null;
                }
                if (IntPtr.Zero != pTokenElevation)
                {
                    Marshal.FreeHGlobal(pTokenElevation);
                    pTokenElevation = IntPtr.Zero;
                    cbTokenElevation = 0;
                }
            }
            return fIsElevated;
        }
        #endregion

        /// <summary>
        /// Sets done so DownloadFile's loop exits at once and canceled so button1_Click_1 stops
        /// before the next file, then asks the downloader to stop.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            done = true;
            canceled = true;
            downloader.DownloadAsyncCancel();            
        }
    }
}
