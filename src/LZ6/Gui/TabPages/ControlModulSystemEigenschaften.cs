/*
 * Shows and edits the unit's network interface choice and its wind evaluation settings (threshold,
 * switch-on delay, switch-off delay). LoadBetriebsparameter copies an EepromData into the radio
 * buttons and number fields, and SaveBetriebsparameter writes them back, so a load/save pair
 * round-trips the shown values. Each load first runs adjustLicense, which may lock groups and wire
 * tooltip handlers that show the license text. Cycle is a polling loop that reads the unit's clock
 * about every 500 ms and hands it to updtmrDelegate on the UI thread; Stopit and Continue pause
 * and resume it through a shared flag. Unit times are seconds counted from a fixed epoch set in
 * code.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Globalization;
using System.Resources;
using USB;
using VelriNex.Gui;
using VelriNex.Konfig;

namespace LZ6.Gui.TabPages
{
    internal partial class ControlModulSystemEigenschaften : UserControl, ICulture, IBetriebsParameter, ICMThread
    {
        /// <summary>
        /// Used by button1_Click to record a failed clock write.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger( typeof( ControlModulSystemEigenschaften ) );

        /// <summary>
        /// These German defaults stay in use unless adjustCulture finds localized resources and
        /// replaces them.
        /// </summary>
        private string s_SyncAlertCaption = "Achtung: Zeitabweichung";
        private string s_SyncAlertText1 = "Systemzeit der Anlage weicht stark von der Systemzeit des Computers ab!";
        private string s_SyncAlertText11 = "Sofern ein Passwort vergeben wurde wird dieses hierzu benötigt.";
        private string s_SyncAlertText2 = "Soll die Systemzeit der Anlage angepasst werden?";
        /// <summary>
        /// Stays empty until adjustCulture loads it, so the license tooltip shows nothing before
        /// then.
        /// </summary>
        private String lizenztext = "";
        ToolTip labelsToolTip = new ToolTip( new Container( ) );

        /// <summary>
        /// Set by Stopit and cleared by Continue; while true, Cycle skips clock reads but keeps
        /// looping.
        /// </summary>
        private bool dontmove;
        /// <summary>
        /// True while the license tooltip is up, so that mouse moves do not reshow it on every
        /// event.
        /// </summary>
        private bool displaying;

        public ControlModulSystemEigenschaften( bool small )
        {
            // The designer controls must exist before adjustCulture writes their Text properties.
            InitializeComponent( );
            adjustCulture( MainGui.GetLangManager( ), MainGui.GetCurCulture( ) );
        }

        public void Stopit( )
        {
            dontmove = true;
        }

        public void Continue( )
        {
            dontmove = false;
        }

        
        /// <summary>
        /// Shows the license text at the centre of the child control under the pointer. A move over
        /// a child while the tip is up only clears the flag, so the following move shows it again;
        /// a move over empty area also clears it.
        /// </summary>
        private void Form1_MouseDownDrawing( object sender, MouseEventArgs e )
        {
            Control con = GetChildAtPoint( e.Location );
            if ( con != null && !displaying )
            {
                labelsToolTip.Show( lizenztext, con, con.Width / 2, con.Height / 2 );
                displaying = true;
            }
            else displaying = false;
        }

        /// <summary>
        /// Hides the tip and clears the flag so the next move over a child shows it again.
        /// </summary>
        private void Form1_MouseLeave( object s, EventArgs ev )
        {
            labelsToolTip.Hide( this );
            displaying = false;
        }


        public void adjustCulture( ResourceManager rm, CultureInfo culture )
        {
            // All texts are replaced only when the network group key resolves for this culture;
            // otherwise the designer texts and German defaults remain.
            if ( rm.GetString( "TabPages.ControlModulSystemEigenschaften.gb_Network.Text", culture ) != null )
            {
                gb_Network.Text = rm.GetString( "TabPages.ControlModulSystemEigenschaften.gb_Network.Text", culture );
                rb_NA.Text = rm.GetString( "TabPages.ControlModulSystemEigenschaften.rb_NA.Text", culture );
                rb_LonModul.Text = rm.GetString( "TabPages.ControlModulSystemEigenschaften.rb_LonModul.Text", culture );
                rb_CanModul.Text = rm.GetString( "TabPages.ControlModulSystemEigenschaften.rb_CanModul.Text", culture );
                rb_ZwaveModul.Text = rm.GetString( "TabPages.ControlModulSystemEigenschaften.rb_ZwaveModul.Text", culture );
                rb_KnxModul.Text = rm.GetString( "TabPages.ControlModulSystemEigenschaften.rb_KnxModul.Text", culture );
                rb_ModBus.Text = rm.GetString( "TabPages.ControlModulSystemEigenschaften.rb_ModBus.Text", culture );
                gb_WindAusw.Text = rm.GetString( "TabPages.ControlModulSystemEigenschaften.gb_WindAusw.Text", culture );
                gb_Schwellwert.Text = rm.GetString( "TabPages.ControlModulSystemEigenschaften.gb_Schwellwert.Text", culture );
                gb_Wind_Einschaltverzoegerung.Text = rm.GetString( "TabPages.ControlModulSystemEigenschaften.gb_Wind_Einschaltverzoegerung.Text", culture );
                gb_Wind_Ausschaltverzoegerung.Text = rm.GetString( "TabPages.ControlModulSystemEigenschaften.gb_Wind_Ausschaltverzoegerung.Text", culture );

                s_SyncAlertText1 = rm.GetString( "TabPages.ControlModulSystemEigenschaften.s_SyncAlertText1", culture );
                s_SyncAlertText11 = rm.GetString( "TabPages.ControlModulSystemEigenschaften.s_SyncAlertText11", culture );
                s_SyncAlertText2 = rm.GetString( "TabPages.ControlModulSystemEigenschaften.s_SyncAlertText2", culture );
                s_SyncAlertCaption = rm.GetString( "TabPages.ControlModulSystemEigenschaften.s_SyncAlertCaption", culture );
                // No culture is passed here, so the resource manager resolves this key for the
                // thread's current UI culture.
                lizenztext = rm.GetString( "lizenztext" );
            }
        }

        public void SetEinfacheStörungsauswertung(int val)
        {
        }

        public int GetEinfacheStörungsauswertung()
        {
            return 0;
        }

        public void StartWork( )
        {
        }

        /// <summary>
        /// Cycle calls this through Invoke with each clock reading; an exception there is caught
        /// and only adds a wait.
        /// </summary>
        public delegate void UPDTmr( DateTime tmr );
        public UPDTmr updtmrDelegate;


        /// <summary>
        /// Runs until the main GUI is gone or reports that it is exiting.
        /// </summary>
        private void Cycle( )
        {
            while ( MainGui.GetMainGui( ) != null && !MainGui.GetMainGui( ).OnExit( ) )
            {
                // Skips reading while the control has no parent or is paused by Stopit.
                if ( this.Parent != null && !dontmove )
                {
                    try
                    {
                        DateTime tmr = getTime( );
                        Invoke( updtmrDelegate, new object[] { tmr } );
                    }
                    catch
                    {
                        // After a failure this adds to the normal 500 ms wait, so retries come
                        // about once a second.
                        System.Threading.Thread.Sleep( 500 );
                    }
                }
                System.Threading.Thread.Sleep( 500 );
            }
            System.Threading.Thread.CurrentThread.Abort( );
        }

        /// <summary>
        /// Reads the unit's clock and turns its seconds count into a DateTime. A failed read throws,
        /// so callers do not take it for the unit's time.
        /// </summary>
        private DateTime getTime()
        {
            // Example: a raw value of 86400 yields the epoch plus one day.
            UInt32 tmsp = Konfiguration.GetTime();
            long t = tmsp;
            t = t * TimeSpan.TicksPerSecond;

            DateTime start = new DateTime(2009, 1, 1, 0, 0, 0);
            return new DateTime(start.Ticks + t);
        }

        /// <summary>
        /// Works out the local computer time as whole seconds since the epoch, writes it to both
        /// the live and the saved time fields, then triggers the main window's save-to-device.
        /// Example: 3600 seconds after the epoch sends 3600.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
           
            DateTime start=new DateTime(2009,1,1,0,0,0);
            DateTime cur = new DateTime(System.DateTime.Now.Ticks - start.Ticks);
            long sec = cur.Ticks;
            sec = sec / TimeSpan.TicksPerSecond;
            try
            {
                // The unit clock is read first; if this throws, the catch skips both writes and
                // the save.
                DateTime start2 = getTime();

                Konfiguration.SetTime((uint)(sec));
                Konfiguration.SetSaveTime((uint)(sec));
                MainGui.GetMainGui().toolStripButtonSaveToDevice_Click(null, null);
            }
            catch (Exception ex)
            {
               log.Error("button1_Click", ex);
            }
        }

        public void adjustLicense()
        {
            VelriNex.ProductRegistration.LicContain cont = VelriNex.ProductRegistration.Registration.CheckLic();
            // Below level 1 the network and both delay groups are disabled, while the threshold
            // group stays editable.
            if ( (int)cont.getLicLevel()  < 1 )
            {
                gb_Network.Enabled = false;
                gb_Wind_Einschaltverzoegerung.Enabled = false;
                gb_Wind_Ausschaltverzoegerung.Enabled = false;
                
                // Lets the tip show even when the control's form is not the active window.
                labelsToolTip.ShowAlways = true;
                MouseMove += Form1_MouseDownDrawing;
                MouseLeave += Form1_MouseLeave;
                gb_Wind_Ausschaltverzoegerung.MouseMove += Form1_MouseDownDrawing;
                gb_Wind_Ausschaltverzoegerung.MouseLeave += Form1_MouseLeave;
                gb_Wind_Einschaltverzoegerung.MouseMove += Form1_MouseDownDrawing;
                gb_Wind_Einschaltverzoegerung.MouseLeave += Form1_MouseLeave;
                gb_WindAusw.MouseMove += Form1_MouseDownDrawing;
                gb_WindAusw.MouseLeave += Form1_MouseLeave;
                
            }
            else
            {
                // Removing a handler that was never added has no effect, so this branch works on
                // any prior state.
                MouseMove -= Form1_MouseDownDrawing;
                MouseLeave -= Form1_MouseLeave;
                gb_Wind_Ausschaltverzoegerung.MouseMove -= Form1_MouseDownDrawing;
                gb_Wind_Ausschaltverzoegerung.MouseLeave -= Form1_MouseLeave;
                gb_Wind_Einschaltverzoegerung.MouseMove -= Form1_MouseDownDrawing;
                gb_Wind_Einschaltverzoegerung.MouseLeave -= Form1_MouseLeave;
                gb_WindAusw.MouseMove -= Form1_MouseDownDrawing;
                gb_WindAusw.MouseLeave -= Form1_MouseLeave;
            }
        }

        #region IBetriebsParameter Members
        public void LoadBetriebsparameter( EepromData cfg )
        {
            // License state is applied before the values are filled in.
            adjustLicense();
            rb_ModBus.Checked = cfg.GEN_ACTIVE;
            rb_LonModul.Checked = cfg.LON_ACTIVE;
            rb_ZwaveModul.Checked = cfg.ZWAVE_ACTIVE;
            rb_CanModul.Checked = cfg.CAN_ACTIVE;
            rb_KnxModul.Checked = cfg.KNX_ACTIVE;
            // Setting a radio button checked unchecks its siblings, so if several flags are true
            // the last one set wins. Example: GEN and CAN both true ends with only CAN checked,
            // and "not active" is then left unchecked.
            rb_NA.Checked = !rb_ModBus.Checked && !rb_LonModul.Checked && !rb_ZwaveModul.Checked && !rb_CanModul.Checked && !rb_KnxModul.Checked;

            Tools.setNumericUpDownValue( nu_Schwellwert, cfg.Windtresh );
            Tools.setNumericUpDownValue( nu_windEinVerz, cfg.WindsensorOnDelay );
            Tools.setNumericUpDownValue( nu_windAusVerz, cfg.WindsensorOffDelay );
        }

        /// <summary>
        /// Checks the box only when every bit of the mask is set. Example: val 0x06 with mask 0x04
        /// checks it; with mask 0x05 it does not.
        /// </summary>
        private void SetCBox( byte val, byte bitmask, CheckBox cb )
        {
            if ( ( val & bitmask ) == bitmask )
                cb.Checked = true;
            else
                cb.Checked = false;
        }

        /// <summary>
        /// Inverse of SetCBox: all mask bits set leaves the box unchecked.
        /// </summary>
        private void SetCBoxI( byte val, byte bitmask, CheckBox cb )
        {
            if ( ( val & bitmask ) == bitmask )
                cb.Checked = false;
            else
                cb.Checked = true;
        }

        /// <summary>
        /// Because the radio buttons exclude each other, at most one of the five flags is written
        /// true; "not active" has no field of its own and shows up as all five false.
        /// </summary>
        public void SaveBetriebsparameter( EepromData cfg )
        {
            cfg.GEN_ACTIVE = rb_ModBus.Checked;
            cfg.LON_ACTIVE = rb_LonModul.Checked;
            cfg.ZWAVE_ACTIVE = rb_ZwaveModul.Checked;
            cfg.CAN_ACTIVE = rb_CanModul.Checked;
            cfg.KNX_ACTIVE = rb_KnxModul.Checked;
            cfg.Windtresh = nu_Schwellwert.Value;
            cfg.WindsensorOnDelay =(byte)nu_windEinVerz.Value;
            cfg.WindsensorOffDelay = (byte)nu_windAusVerz.Value;
        }

        private void cB_einfacheStoerAusw_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void SetSMStörLedsTo(bool val)
        {
        }

        private void cB_einfacheStoerRelaisMit_CheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion

        private void rb_NA_CheckedChanged(object sender, EventArgs e)
        {
        }

    }
}
