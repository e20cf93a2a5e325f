/*
 * A user control for choosing a firmware image file and handing it to the USB controller for
 * flashing. It can also dump the device flash above the bootloader into a .bin file, one 4-byte
 * word per request, and it reads version bytes out of a firmware image. Both constructors build
 * the same layout with the path box and browse button shown. `adjustCulture` then replaces the
 * default caption strings with localized ones. The start button reads the path that the browse
 * dialog put in `txt_FlashDatei`, so a file must be chosen first.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;

namespace LZ6.Gui.TabPages
{
    partial class ControlModulFirmwareUpdate : UserControl  , ICulture
    {

        private bool altmode;
        /// <summary>
        /// 0x20000 bytes is 131072, the end offset used by the flash dump loop.
        /// </summary>
        private static long CORTEX_FLASHSIZE = 0x20000; //128Kibyte
        private static long BOOTLOADERSIZE = 1024 * 8; // ersten 8Kibyte kann die Firmware nicht selber überschreiben
        private static long CORTEX_FLASHSTART = 0x08000000;
        /// <summary>
        /// Static initializers run in text order, so the two constants this sum uses must stay
        /// declared above it; the result is 0x08002000.
        /// </summary>
        private static long FLASH_START_ADDRESS = CORTEX_FLASHSTART + BOOTLOADERSIZE;
        private static long FLASHPAGESIZE = 1024;

        /// <summary>
        /// Both constructors read this flag, so it must be set before the control is created;
        /// changing it later does not affect existing instances.
        /// </summary>
        internal static bool allowbootloader = false;

        private string NoFlashCaption = "";
        private string NoFlash = "";
        private string s_ErFla = "Erasing Flash:";
        private string s_PrgFla = "Programing Flash:";
        private string s_Jumptocfg = "JumpingToKonfig:";

        public ControlModulFirmwareUpdate()
        {
            InitializeComponent();
            progressBar1.Visible = false;
            l_FlashStatus.Visible = false;
            l_FlashStatus.Text = "";
            // Field initializers, including the strings declared further down, run before this
            // body, so the localized values loaded here overwrite their defaults.
            adjustCulture(VelriNex.Gui.MainGui.GetLangManager(), VelriNex.Gui.MainGui.GetCurCulture());
            l_selfrm.Visible = false;
            comboBox1.Visible = false;
            l_PfadFlashdatei.Visible = true;
            txt_FlashDatei.Visible = true;
            btn_FlashSearch.Visible = true;
            btn_ReadFlash.Visible = allowbootloader;
        }

        /// <summary>
        /// Only the start button is toggled; browsing and the flash dump stay available.
        /// </summary>
        public void setFlashingEnabled(bool value)
        {
            btn_Start.Enabled = value;
        }

        string s_ElfCap = "Elf mit 0x08003000 Offset!!!!!";
        string s_allFiles = "All Files";


        public ControlModulFirmwareUpdate(bool val)
        {
            InitializeComponent();
            altmode = true;
            progressBar1.Visible = false;
            l_FlashStatus.Visible = false;
            l_FlashStatus.Text = "";
            adjustCulture(VelriNex.Gui.MainGui.GetLangManager(), VelriNex.Gui.MainGui.GetCurCulture());
            l_selfrm.Visible = false;
            comboBox1.Visible = false;
            l_PfadFlashdatei.Visible = true;
            txt_FlashDatei.Visible = true;
            btn_FlashSearch.Visible = true;
            btn_ReadFlash.Visible = allowbootloader;
            // This block only runs when the combo box already has items. A missing match throws on
            // purpose, so that case and any failure to query the USB port both end in the catch,
            // which lets the user pick an item by hand.
            if (comboBox1.Items.Count >0)
            {
                try
                {

                    if (iscontained(VelriNex.Konfig.UsbHidPort.getPortInstance().SpecifiedDevice.ReturnProductString()))
                    {
                        comboBox1.SelectedItem = getcontained(VelriNex.Konfig.UsbHidPort.getPortInstance().SpecifiedDevice.ReturnProductString());
                    }
                    else
                    {
                        throw new Exception("wuhu seiteneffekte");
                    }
                }
                catch
                {
                    comboBox1.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Spaces in `dev` become underscores before the substring test, so "Ab Cd" matches an item
        /// whose text contains "Ab_Cd". A null `dev` throws.
        /// </summary>
        public bool iscontained(String dev)
        {
            foreach (Object a in comboBox1.Items)
            {
                if (a.ToString().Contains(dev.Replace(' ','_')))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same match as `iscontained` and returns the first matching item's text, or ""
        /// if none matches.
        /// </summary>
        public String getcontained(String dev)
        {
            foreach (Object a in comboBox1.Items)
            {
                if (a.ToString().Contains(dev.Replace(' ', '_')))
                {
                    return a.ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// The image needs at least 488 bytes. Byte 485 gives two nibbles and byte 484 a third
        /// number, so 0x12 and 0x03 give "1.2.3". The second part takes the low five bits of byte
        /// 486, then bits 5 to 8 of the little-endian word at 486/487, then the top seven bits of
        /// byte 487 plus 2000.
        /// </summary>
        public String getAditionalInfo(byte[] image)
        {
            String info = ((image[485] & 0xf0) >> 4) + "." + (image[485] & 0x0f) + "." + image[484];
            info += "  " + (image[486] & 0x1f) + "."+ ((image[486] + (image[487] << 8)) >> 5 & 0x0f) + "." + ((( image[487]& 0xfe) >>1)+2000);
           
            return info;
        }

        /// <summary>
        /// Reads only the version part, the same as the array overload. The stream must be
        /// seekable, and its position is restored for the caller. At end of stream `ReadByte`
        /// returns -1, which the cast turns into 255.
        /// </summary>
        public String getAditionalInfo(Stream str)
        {
            long pos = str.Position;
            str.Seek(484, SeekOrigin.Begin);

            Byte a = (Byte)str.ReadByte();
            Byte aa = (Byte)str.ReadByte();
            str.ReadByte();
            str.ReadByte();
            String version = ((aa & 0xf0) >> 4) + "." + (aa & 0x0f) + "." + a;
            str.Position = pos;
            return version;
        }

        public void adjustCulture(System.Resources.ResourceManager rm, System.Globalization.CultureInfo culture)
        {
            // The path label key is a probe: if the culture lacks it, nothing is changed and every
            // caption keeps its current value.
            if (rm.GetString("TabPages.ControlModulFirmwareUpdate.l_PfadFlashdatei.Text", culture) != null)//test ob moeglich in dieser sprache anzuzeigen
            {
                USB.Tools.adjustLanguage(this, rm, culture);
                s_ErFla = rm.GetString("TabPages.ControlModulFirmwareUpdate.s_ErFla.Text", culture);
                s_PrgFla = rm.GetString("TabPages.ControlModulFirmwareUpdate.s_PrgFla.Text", culture);
                s_Jumptocfg = rm.GetString("TabPages.ControlModulFirmwareUpdate.s_Jumptocfg.Text", culture);
                NoFlashCaption = rm.GetString("TabPages.ControlModulFirmwareUpdate.NoFlashCaption", culture);
                NoFlash = rm.GetString("TabPages.ControlModulFirmwareUpdate.NoFlash", culture);
                s_ElfCap = rm.GetString("TabPages.ControlModulFirmwareUpdate.s_ElfCap.Text", culture);
                s_allFiles = rm.GetString("TabPages.ControlModulFirmwareUpdate.s_allFiles.Text", culture);
                s_ElfCap = rm.GetString("TabPages.ControlModulFirmwareUpdate.s_ElfCap.Text", culture);
                s_allFiles = rm.GetString("TabPages.ControlModulFirmwareUpdate.s_allFiles.Text", culture);
                s_InvalidFrmCap = rm.GetString("TabPages.ControlModulFirmwareUpdate.s_InvalidFrmCap.Text", culture);
                s_InvalidFrm = rm.GetString("TabPages.ControlModulFirmwareUpdate.s_InvalidFrm.Text", culture);
                s_oldfrm = rm.GetString("TabPages.ControlModulFirmwareUpdate.s_oldfrm.Text", culture);
                s_oldfrmCap = rm.GetString("TabPages.ControlModulFirmwareUpdate.s_oldfrmCap.Text", culture);
                this.l_selfrm.Text = rm.GetString("TabPages.ControlModulFirmwareUpdate.l_selfrm.Text", culture);
                s_newfrmware = rm.GetString("TabPages.ControlModulFirmwareUpdate.s_newfrmware.Text", culture);
                s_newfrmwarecap = rm.GetString("TabPages.ControlModulFirmwareUpdate.s_newfrmwarecap.Text", culture);
            }
        }

        private string s_oldfrm = "Die bereits installierte Firmware ist neuer oder gleich\nder zu installierenden, fortfahren?";
        private string s_oldfrmCap = "veraltete Firmware";
        private string s_InvalidFrmCap = "Firmware error.";
        private string s_InvalidFrm = "Invalid Firmware!";
        private string s_newfrmware = "Alle Optionen dieser Software können nur verwendet werden, wenn die Firmware der Zentrale aktualisert wird,\nSichern sie hierzu bitte ihre Einstellungen und führen sie das Update unter Firmwareupdate durch.";
        private string s_newfrmwarecap = "Neue Firmware vorhanden.";



        private Stream loadAlt()
        {
            // The returned stream is opened for reading and must be closed by the caller.
            return new FileStream(txt_FlashDatei.Text, FileMode.Open, FileAccess.Read);
        }
        private Stream loadNorm()
        {
            if (comboBox1.SelectedItem != null)
            {
                if (comboBox1.SelectedItem.ToString().Length > 3)
                {
                }
            }
            return null;
        }


        private void btn_Start_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            VelriNex.Gui.MainGui.GetMainGui().setStatus("Flashing Firmware");
            // Refresh repaints the status text before the flashing call below holds the UI thread.
            VelriNex.Gui.MainGui.GetMainGui().Refresh();
            if (!File.Exists(txt_FlashDatei.Text))
            {
                MessageBox.Show("Firmware File does not exist");
                VelriNex.Gui.MainGui.GetMainGui().setStatus("Flashing Firmware failed");
                return;
            }
            // The status line switches to "Firmware geflashed" only after this call returns; an
            // exception thrown here leaves the wait cursor and the "Flashing Firmware" status in
            // place.
            USB.Controller.getInstance().usb.flashFirmware(txt_FlashDatei.Text);
            Cursor.Current = Cursors.Default;
            VelriNex.Gui.MainGui.GetMainGui().setStatus("Firmware geflashed");
        }

        private void btn_FlashSearch_Click(object sender, EventArgs e)
        {
            OpenFileDialog odFileOpen = new OpenFileDialog();
            String savedInit = VelriNex.Properties.Settings.Default.LastFolder;
            // An empty saved folder falls back to the process's current directory.
            if (savedInit == "") { savedInit = Environment.CurrentDirectory; }

            odFileOpen.Title = s_ElfCap;
            // The .elf filter comes first, so it is the default selection, with an "all files"
            // entry added after it.
            odFileOpen.Filter = "LZ6 (*.elf)|*.elf";
            odFileOpen.Filter += "|" + s_allFiles + " (*.*)|*.*";
            odFileOpen.InitialDirectory = savedInit;
            odFileOpen.DefaultExt = "elf";
            odFileOpen.RestoreDirectory = true;
            try
            {
                
                // Any exception from the dialog or from saving settings is swallowed, leaving the
                // path box unchanged or only partly updated.
                if (odFileOpen.ShowDialog() == DialogResult.OK)
                {
                    this.txt_FlashDatei.Text = odFileOpen.FileName;
                    //speichert das letzte benutze Verzeichnis.
                    VelriNex.Properties.Settings.Default.LastFolder = System.IO.Path.GetDirectoryName(odFileOpen.FileName);
                    VelriNex.Properties.Settings.Default.Save();
                }
            }
            catch
            {
            }
        }

        private void btn_ReadFlash_Click(object sender, EventArgs e)
        {
            VelriNex.Konfig.UsbHidPort port = VelriNex.Konfig.UsbHidPort.getPortInstance();
            // Nothing happens if no device is present, not even the save dialog.
            if (port.CheckDevicePresent())
            {
                Application.DoEvents();
                SaveFileDialog saveDialog = new SaveFileDialog ();
                saveDialog.Title = "flashdump";
                saveDialog.Filter = "flashdunp (*.bin)|*.bin";
                saveDialog.Filter += "|alle Dateien (*.*)|*.*";
                saveDialog.InitialDirectory = LZ6.Helper.Path.GetMyDocumentsAppFolder();
                saveDialog.DefaultExt = "bin";
                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    Stream st = new FileStream(saveDialog.FileName, FileMode.Create, FileAccess.ReadWrite);
                    try
                    {
                        // The loop runs from 0x08002000 up to, but not including, 0x08020000 in
                        // 4-byte steps. That is 30720 requests, which write 122880 bytes.
                        for (UInt32 Addresscounter = (uint)(CORTEX_FLASHSTART + BOOTLOADERSIZE); Addresscounter < (CORTEX_FLASHSTART + CORTEX_FLASHSIZE); Addresscounter += 4)
                        {
                            Byte[] b = new byte[38];
                            // Byte 0 stays zero. Byte 1 holds the command and bytes 5 to 8 hold
                            // the address most significant byte first: 0x08002000 becomes 08 00 20
                            // 00.
                            b[1] = (byte)VelriNex.Konfig.VelriNexCommands.ReadFlash;
                            b[2] = 0;
                            b[3] = 0;
                            b[4] = 0;
                            b[5] = (byte)(Addresscounter >> 24);
                            b[6] = (byte)(Addresscounter << 8 >> 24);
                            b[7] = (byte)(Addresscounter << 16 >> 24);
                            b[8] = (byte)(Addresscounter << 24 >> 24);
                            Byte[] Data = port.SpecifiedDevice.SendDataWithAnswer(b);
                            // The four reply bytes are written in reverse order, 8 down to 5.
                            st.WriteByte(Data[8]);
                            st.WriteByte(Data[7]);
                            st.WriteByte(Data[6]);
                            st.WriteByte(Data[5]);
                            // `DoEvents` keeps the window responsive during the long loop, and the
                            // button text shows progress as seven hex digits, for example
                            // "0x8002000".
                            Application.DoEvents();
                            this.btn_ReadFlash.Text = "0x"+Addresscounter.ToString("X7");
                        }
                    }
                    finally
                    {
                        // The file is closed even if a request throws, which leaves a partial dump
                        // on disk.
                        st.Close();
                    }
                }
            }
            
        }

    }
}
