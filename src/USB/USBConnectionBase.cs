/*
 * Wraps the native "BulkUSB" driver for a controller and its modules, and builds EEPROM, status,
 * module-info and firmware-update operations on top of it. Most device calls follow one pattern:
 * wait on a static one-slot semaphore, reopen the device if USBBULK_Status does not report OK,
 * call the native export, then read the status again and turn a CAN-error or failed status into a
 * retry or an exception. Results come back through out values, caller-sized byte arrays or
 * unmanaged buffers marshalled into structs, and are decoded into strings or data objects.
 * flashFirmware chains get_cminfo, reboot, a page erase loop, word-by-word writes and a final jump
 * command. During that sequence a _deviceBusy flag makes readStatusData and getHardwareInfo return
 * without touching the device.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ELFSharp.ELF;
using ELFSharp.ELF.Sections;
using ELFSharp.ELF.Segments;

namespace USB
{
    /// <summary>
    /// Each instance holds its own device number, timeouts and retry counter. The semaphore, the
    /// DataTable cache and the usb reference are static, so every instance in the process shares
    /// them.
    /// </summary>
    public class USBConnectionBase
    {
        // Maximum Anzahl antriebe im Hardware! 
        private const uint ANZMOT = 6;
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(USBConnectionBase));
        /// <summary>
        /// TRACELOG_ENTRYSIZE sets the 11-byte buffer that readStatusData passes to
        /// _read_status_info, and its decoding reads exactly bytes 0 to 10. TRACELOG_SIZE works out
        /// to 5 * 11 = 55 bytes.
        /// </summary>
        private const int TRACELOG_ENTRIES = 5;
        private const int TRACELOG_ENTRYSIZE = 11;
        private const int TRACELOG_SIZE = (TRACELOG_ENTRIES * TRACELOG_ENTRYSIZE);

        /// <summary>
        /// Cast to byte wherever it is sent, so only its low 8 bits reach the device. The LZ6
        /// frames, the status read and the motor reread all use it as the CAN id.
        /// </summary>
        private uint m_canid;
        /// <summary>
        /// Set by flashFirmware and reboot. While it is true, readStatusData returns lastStatus and
        /// getHardwareInfo returns null.
        /// </summary>
        private bool _deviceBusy = false;

        /// <summary>
        /// Filled only at the end of a completed readStatusData. A busy check before the first such
        /// read therefore returns null.
        /// </summary>
        private StatusData lastStatus;
        /// <summary>
        /// Flash layout used by flashFirmware. FLASH_START_ADDRESS is 0x08000000 + 12 * 1024 =
        /// 0x08003000, so erasing and writing both begin above the bootloader region. The end comes
        /// from the flash size the device reports, not from CORTEX_FLASHSIZE.
        /// </summary>
        private static uint CORTEX_FLASHSIZE = 0x40000; // von stellantrieb
        private static uint CORTEX_FLASHSTART = 0x08000000; // von st
        private static uint BOOTLOADERSIZE = 12 * 1024;
        private static uint FLASH_START_ADDRESS = CORTEX_FLASHSTART + BOOTLOADERSIZE;
        /// <summary>
        /// Step of the erase loop: each EraseFlash command advances the erase pointer by 1024
        /// bytes.
        /// </summary>
        private static uint FLASHPAGESIZE = 1024; // 1K start
        private static uint ReadPMotlink = 131;

        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint USBBULK_Close();

        /// <summary>
        /// USBOK maps the result: 1 is OK, 255 is USB OK with a CAN error, and 0 or anything else
        /// is a USB error. The retry loops treat both 0 and 255 as a failed attempt.
        /// </summary>
        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int USBBULK_Status();

        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint USBBULK_CloseEx(uint DevNr);

        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr USBBULK_Open();

        /// <summary>
        /// Returns a handle that Reconnect and internalReconnect test against zero. A zero handle
        /// makes both throw.
        /// </summary>
        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr USBBULK_OpenEx(uint DevNr);

        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern void USBBULK_SetTimeoutEx(uint Id, int Timeout);

        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int _SendReceive1(uint DeviceId, byte DataTx);

        /// <summary>
        /// The driver writes the command's data word into retval. The uint return value is what
        /// every SendCommand overload hands back, and callers such as EraseEeprom treat 0 as
        /// success.
        /// </summary>
        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _SendCommand(uint DeviceId, byte com, uint address, [MarshalAs(UnmanagedType.U4)] out uint retval);

        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _MBM_FC04(uint DeviceId, byte com, int address); // ee read

        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _MBM_FC06(uint DeviceId, byte com, uint address, ushort val); // ee write

        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _MBM_FC07(uint DeviceId, byte com);

        /// <summary>
        /// The IntPtr must point to caller-allocated memory large enough for the struct that the
        /// caller later reads back with PtrToStructure.
        /// </summary>
        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _MBM_FC17(uint DeviceId, int address, IntPtr str);

        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _ModulInfo(uint DeviceId, int address, IntPtr str);

        /// <summary>
        /// Returns a BSTR that ReadString converts and then frees with Marshal.FreeBSTR, plus a
        /// timestamp through the ref argument. A zero pointer means there is no message.
        /// </summary>
        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr _ReadString(uint DeviceId, ref uint tstamp);

        /// <summary>
        /// The version arrives packed as decimal digit pairs, which ShowDriverInfo splits apart.
        /// </summary>
        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _ShowDriverInfo();

        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _ReadEeprom(uint DeviceId, byte cmd, uint adr, [MarshalAs(UnmanagedType.U4)] out uint retval);

        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _WriteEeprom(uint DeviceId, uint value, uint adr, byte cmd);

        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _ModbusThread(byte canId, byte cmd);

        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern void _foo(byte[] b, [MarshalAs(UnmanagedType.LPStr)]StringBuilder s);

        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern void _foo2(byte[] b);

        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _open_bulk();

        /* Close device */
        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _close_bulk();

        /* Set communication timeout 100us steps */
        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _set_com_timeout(uint timeout);

        /* LZ6 Bootloader functions */
        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _blcommand(byte cmd, uint address, [MarshalAs(UnmanagedType.U4)] out uint dat, byte canid);

        /// <summary>
        /// MBM_FC17 passes DeviceNr truncated to a byte as the first argument and the module id as
        /// canid.
        /// </summary>
        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _get_FC17_info(byte id, IntPtr iomi, byte canid);

        /* read 4 Byte record */
        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _readfile_FC20(byte sladr, byte sltype, ushort recnum, byte[] data, byte canid);

        /* write 4 Byte record */
        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _writefile_FC21(byte sladr, byte sltype, ushort recnum, byte[] data, byte canid);

        /*
	 * ModBUS Stuff
	 */
        /* Control ModBUS MSI Thread */
        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _modbus_thread(byte cmd, byte canid);

        /* ModBUS diagnostic function */
        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _diag_FC08(byte sladr, byte sub, [MarshalAs(UnmanagedType.U2)] out ushort res, byte canid);

        /* ModBUS read Hoding Register */
        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _readreg_FC04(byte sladr, ushort pdua, [MarshalAs(UnmanagedType.U2)] out ushort res, byte canid);

        /* ModBUS Write holding register */
        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _writemb_FC06(byte sladr, ushort pdua, ushort val, byte canid);

        /* ModBUS read remanenz eeprom variable */
        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _readee_FC03(byte sladr, ushort pdua, [MarshalAs(UnmanagedType.U2)] out ushort res, byte canid);


        /* commands for cortex based modules */
        /* fetch 16-bit value from rem EE */
        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _read_cmee([MarshalAs(UnmanagedType.U2)] out ushort rval, ushort adr, byte canid, byte cmd);

        /* store 16-bit value into rem EE */
        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _write_cmee(ushort wval, ushort adr, byte canid, byte cmd);

        /// <summary>
        /// Fills a caller-owned array. flashFirmware passes 21 bytes and reads bytes 3 and 4 from
        /// it as the flash size in KiB.
        /// </summary>
        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _get_cminfo(byte[] dat, byte canid);

        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _read_cmee_l(byte[] rval, ushort adr, byte canid);

        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _write_cmee_l(byte[] wval, ushort adr, byte canid);

        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _lk3_rawio(byte[] data, byte idx, byte cmd, byte canid);

        /* read generic motor information from guard register */
        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _read_nk_generic(byte idx, byte adr, byte len, byte canid);

        /* cause controller to reread motor info from modules */
        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _reread_motinfo(byte idx, byte canid);

        /* generic communication function */
        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _gencommand(byte[] tx, byte txcnt, byte[] rx, byte rxcnt);

        /// <summary>
        /// Fills the 11-byte status record that readStatusData decodes field by field.
        /// </summary>
        [DllImport("BulkUSB", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint _read_status_info(byte[] dat, byte canid);

        public struct CMINFO
        {
            public Byte CortexRevision;
            public Byte CortexVariante;
            public UInt16 FlashSize;
            public UInt16 RAMSize;
            public UInt16 UniqueID0;
            public UInt16 UniqueID1;
            public UInt16 UniqueID2;
            public UInt16 UniqueID3;
            public UInt16 UniqueID4;
            public UInt16 UniqueID5;
            public UInt16 OSVersion;
        }

        /// <summary>
        /// CM_GetModulInfo marshals this through an unmanaged buffer. C# structs default to
        /// sequential layout, so the three bytes keep their declared order.
        /// </summary>
        public struct IOM_DATA
        {
            public Byte id;
            public Byte IomTyp;  // testgrund, weil manchmal FC7 kommt
            public Byte fc7;
        }
        
        public enum ReadStringSubCommands
        {
            LatestEntry = 1,
            TrailingEntry = 2
        }

        // own events
        public event ChangedProgessHandler ProgessChange;
        // ein element pro modul und ein element für die zentrale Summe
        public static DataTable[][] MyTables = new DataTable[64][];
        // DataSet mit einzelnen modulen gruppiert in tarnsferieren gruppierten motoren
        public static DataSet dsInventory = null;

        // Gesamt inventurdatenmenge und auch nutzreserve
        // Die sind nicht frei konfigurierbar, sondern eine Funktion aus der Anzahl der Motoren
        // Für mehr Speicher im RAM muss der Stellantrieb geändert werden.
        public static int LargeTransferSize = 128;

        // Semaphore for thread safety ability
        private static System.Threading.Semaphore _pool = new System.Threading.Semaphore(1, 1);

        private static void setLock()
        {
            _pool.WaitOne();
        }

        private static void releaseLock()
        {
            // Every setLock must be matched by exactly one release on every path, including error
            // paths. Releasing an already free semaphore raises SemaphoreFullException.
            _pool.Release();
        }

        // generic class for connecting usb
        private static USBConnectionBase usb = null;

        /// <summary>
        /// Runs before the first use of the class, so each MyTables slot already holds an array
        /// when it is first accessed.
        /// </summary>
        static USBConnectionBase()
        {
            Tableinit();
        }

        /// <summary>
        /// The DeviceID argument is not stored, so DeviceNr stays 0 until Reconnect or
        /// internalReconnect assigns it.
        /// </summary>
        public USBConnectionBase(uint DeviceID)
        {
        }

        /// <summary>
        /// Replaces every slot with a new array of 66 null entries. Calling it again discards any
        /// tables stored through SetDataTables.
        /// </summary>
        public static void Tableinit()
        {
            for (int i = 0 ; i < MyTables.Length; i ++)
            {
                MyTables[i] = new DataTable[66];
            }

        }


        public void SaveModuleVals(NFO[] zentrale, byte CanId)
        {
        }

        /// <summary>
        /// Returns at once only when the same device is requested, an instance is recorded and the
        /// driver status is OK. Otherwise it closes, reopens under the lock and records this
        /// instance.
        /// </summary>
        public void Reconnect(uint DeviceID)
        {
            if (DeviceNr == DeviceID && usb != null && USBConnectionStates.Connection_OK == USBOK())
                return; // connection ok

            // Close runs before DeviceNr is reassigned, so it closes the previously used device
            // number.
            Close();
            
            DeviceNr = DeviceID;
            setLock();
            IntPtr handle = USBBULK_OpenEx(DeviceID);
            releaseLock();
            if (handle == IntPtr.Zero || (int)handle == 0)
            {
                log.Error("Reconnect - Unable to connect to USB BULK device");
                // Close has already cleared usb, so after this exception the next Reconnect with
                // the same id does not take the early return.
                throw new Exception("Unable to connect to USB BULK device");
            }

            USBBULK_SetTimeoutEx(0, DefTimeout);       // und timeout wieder gemacht
            // alles ok ..
            usb = this; // hier unbedingt noch aufbewahren ..
            // darüber kann man die verbindung behalten.
        }

        /// <summary>
        /// Takes no lock, so callers that already hold the semaphore can use it. The callers
        /// outside a locked section (WriteEeprom, reboot, flashFirmware, _jumpToBootLoader) run it
        /// without the lock.
        /// </summary>
        private void internalReconnect(uint DeviceID)
        {
            // internal reconnect ..
            // dont check if anything is open, just do it.
            DeviceNr = DeviceID;
            usb = null;
            // close before. in case the old one wasnt closed properly
            USBBULK_CloseEx(DeviceNr);

            IntPtr handle = USBBULK_OpenEx(DeviceID);
            if (handle == IntPtr.Zero || (int)handle == 0)
            {
                // usb was cleared above, so a failed reopen leaves no instance recorded.
                throw new Exception("Unable to connect to USB BULK device");
            }

            USBBULK_SetTimeoutEx(0, DefTimeout);       // und timeout wieder gemacht
            // alles ok ..
            usb = this; // hier unbedingt noch aufbewahren ..
        }

        /// <summary>
        /// CanID can be 0 to 255 but the array has 64 slots. An index of 64 or more raises
        /// IndexOutOfRangeException, which the catch turns into null.
        /// </summary>
        public static DataTable[] GetDataTables(byte CanID)
        {
            try
            {
                return MyTables[CanID];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// There is no range guard here, unlike GetDataTables, so a CanID of 64 or more throws.
        /// </summary>
        public static void SetDataTables(byte CanID, DataTable[] tables)
        {
            MyTables[CanID] = tables;
        }

        /// <summary>
        /// Queries the driver without taking the lock. It is called both inside and outside locked
        /// sections.
        /// </summary>
        public USBConnectionStates USBOK()
        {
            int retval = USBBULK_Status();

            switch (retval)
            {
                case 0:
                    return USBConnectionStates.Connection_USB_ERROR;
                case 1:
                    return USBConnectionStates.Connection_OK;
                case 255:
                    return USBConnectionStates.Connection_USBOK_CANERROR;
                default:
                    return USBConnectionStates.Connection_USB_ERROR;
            }
        }

        /// <summary>
        /// Clears the recorded instance before closing, so a later Reconnect always reopens.
        /// </summary>
        public void ForcedClose()
        {
            usb = null;
            setLock();
            USBBULK_CloseEx(DeviceNr);
            releaseLock();
        }

        public void Close()
        {
            usb = null;
            setLock();
            USBBULK_CloseEx(DeviceNr);
            releaseLock();
        }

        public void SetTimeout(int TimeOut)
        {
            setLock();
            USBBULK_SetTimeoutEx(DeviceNr, TimeOut);
            releaseLock();
        }

        ~USBConnectionBase()
        {
            // Do not close in destructor, causes concurrency issues when using connection across multiple threads
        }

        public int DefTimeout = 3600000; // in ~0.1 ms --> 360 s
        public int DefTimeout_Large = (20000); // in ~0.1 ms --> 2 s

        public uint DeviceNr = 0; // Id of device

        /// <summary>
        /// Splits the packed version by decimal digits. For example, 10203 gives 10203/10000 = 1,
        /// (10203/100)%100 = 2 and 10203%100 = 3, so the text is "USB BULK driver version: 1.2.3a".
        /// </summary>
        public string ShowDriverInfo()
        {
            setLock();
            uint retval = _ShowDriverInfo();
            releaseLock();
            return "USB BULK driver version: " + (retval / 10000) + "." + ((retval / 100) % 100) + "." + (retval % 100) + "a";
        }

        /// <summary>
        /// Sends address 0 and discards the data word, keeping only the driver's return value.
        /// </summary>
        public uint SendCommand(Commands com)
        {
            uint dummy = 0;
            return SendCommand(com, 0, out dummy);
        }

        public uint SendCommand(Commands com, uint address, out uint DataTx)
        {
            return SendCommand(com, address, out DataTx, 3);
        }
        /// <summary>
        /// Holds the lock across all attempts. An attempt succeeds when the status after the call
        /// is neither 0 nor 255, and the loop stops at the first success or after tries attempts.
        /// With tries 3 and status 255 every time, the command is sent three times and then "Try
        /// counts maxxed out" is thrown. At least one attempt is made even when tries is 0 or less.
        /// </summary>
        public uint SendCommand(Commands com, uint address, out uint DataTx, int tries)
        {

            int status = 0;
            uint retval = 0;
            log.Debug("SendCommand " + com);
            setLock();
            // trycount is an instance field that MBM_FC06 also uses. It is reset only while the
            // lock is held.
            trycount = 0;
            while (true)
            {
                try
                {
                    if (USBConnectionStates.Connection_OK != USBOK())
                    {
                        internalReconnect(DeviceNr);
                    }
                    retval = _SendCommand(DeviceNr, (byte)com, address, out DataTx);

                    status = USBBULK_Status();
                    trycount++;

                }
                catch (Exception e)
                {
                    releaseLock();
                    // Rethrowing as a plain Exception keeps only the message. Callers lose the
                    // original exception type and stack trace.
                    throw new Exception(e.Message);
                }

                if ((status != 0) && (status != 255))
                    break;

                if (trycount >= tries)
                    break;
            }
            // Only the status of the last attempt decides the outcome, so a success on the final
            // allowed try still returns normally.
            if (trycount >= tries && ((status == 0) || (status == 255)))
            {
                releaseLock();
                throw new Exception("Try counts maxxed out");
            }

            releaseLock();
            return retval;
        }

        /// <summary>
        /// Keeps the low two bits of the data word as the mode. For example, a data word of 6
        /// becomes 6 &amp; 3 = 2.
        /// </summary>
        public VALDEVIKMode GetMode()
        {
            VALDEVIKMode mode;
            uint dattx = 0;
            SendCommand(Commands.WhichMode, 0, out dattx);
            dattx &= 3;
            mode = (VALDEVIKMode)dattx;
            log.Debug("GetMode() - Returns: " + mode.ToString());

            return mode;
        }

        public VALDEVIKMode GetModeQuick(){
            VALDEVIKMode mode;
            uint dattx = 0;
            uint res;
            res =SendCommand(Commands.WhichMode, 0, out dattx, 3);
            res &= 3;
            mode = (VALDEVIKMode)res;
            return mode;
        }

        /// <summary>
        /// Makes a single attempt with no retry loop. Only status 255 raises an error; any other
        /// status returns the native result truncated to 16 bits.
        /// </summary>
        public ushort MBM_FC04(byte IomId, int address)
        {
            setLock();
            uint val;
            try
            {
                if (USBConnectionStates.Connection_OK != USBOK())
                {
                    internalReconnect(DeviceNr);
                }
                val = _MBM_FC04(DeviceNr, IomId, address);
            }
            catch (Exception e)
            {
                releaseLock();
                // Rethrowing with throw e resets the stack trace to this method.
                throw e;
            }

            int status = USBBULK_Status();
            if (status == 255)
            {
                releaseLock();
                throw new Exception("CanError-Timeout1");
            }

            releaseLock();
            return (ushort)val;
        }

        /// <summary>
        /// Does not check USBBULK_Status afterwards, so a CAN error here passes silently and only
        /// the truncated result is returned.
        /// </summary>
        public ushort MBM_FC07(byte IomId)
        {
            setLock();
            uint val;
            try
            {
                if (USBConnectionStates.Connection_OK != USBOK())
                {
                    internalReconnect(DeviceNr);
                }
                val = _MBM_FC07(DeviceNr, IomId);
            }
            catch (Exception e)
            {
                releaseLock();
                throw e;
            }

            releaseLock();
            return (ushort)val;
        }

        /// <summary>
        /// Uses the same retry rule as SendCommand, but the limit comes from maxtrycount, which is
        /// 10, instead of a parameter.
        /// </summary>
        public ushort MBM_FC06(byte IomId, ushort address, ushort val)
        {
            int status = 0;
            uint retval;
            setLock();
            trycount = 0;
            while (true)
            {
                try
                {
                    if (USBConnectionStates.Connection_OK != USBOK())
                    {
                        internalReconnect(DeviceNr);
                    }
                    retval = _MBM_FC06(DeviceNr, IomId, address, val);
                    status = USBBULK_Status();
                    trycount++;
                }
                catch (Exception e)
                {
                    releaseLock();
                    throw new Exception(e.Message);
                }

                if ((status != 0) && (status != 255))
                    break;

                if (trycount >= maxtrycount)
                    break;
            }
            if (trycount >= maxtrycount && ((status == 0) || (status == 255)))
            {
                releaseLock();
                throw new Exception("Try counts maxxed out");
            }

            releaseLock();
            return (ushort)retval;
        }

        private int trycount = 0;
        private int maxtrycount = 10;

        /// <summary>
        /// Copies a default NFO into an unmanaged buffer so every field starts at zero, lets the
        /// driver fill it, copies it back and frees the buffer. The status is checked only after
        /// the copy back.
        /// </summary>
        public NFO MBM_FC17(byte IomId)
        {
            setLock();
            NFO myNFO;
            int status = 0;
            try
            {
                if (USBConnectionStates.Connection_OK != USBOK())
                {
                    internalReconnect(DeviceNr);
                }
                // Marshal.SizeOf counts the padding that sequential layout inserts in NFO, so the
                // buffer size matches the marshalled struct rather than the sum of its field
                // sizes.
                int mysize = Marshal.SizeOf(typeof(NFO));
                IntPtr ptr = Marshal.AllocHGlobal(mysize);
                myNFO = new NFO();
                Marshal.StructureToPtr(myNFO, ptr, false);
                _get_FC17_info((byte)DeviceNr, ptr, IomId);

                myNFO = (USB.USBConnectionBase.NFO)Marshal.PtrToStructure(ptr, typeof(USB.USBConnectionBase.NFO));
                Marshal.FreeHGlobal(ptr);
                status = USBBULK_Status();
            }
            catch (Exception ex)
            {
                releaseLock();
                throw ex;
            }

            if (status == 255)
            {
                releaseLock();
                throw new Exception("CanError-Timeout");
            }

            releaseLock();
            return myNFO;
        }

        /// <summary>
        /// Returns null, with the lock already released, when the driver has no string ready.
        /// Otherwise it wraps the text and the driver timestamp in a VALDEVIKMessage.
        /// </summary>
        public VALDEVIKMessage ReadString()
        {
            setLock();
            try
            {
                if (USBConnectionStates.Connection_OK != USBOK())
                {
                    internalReconnect(DeviceNr);
                }
                uint myTimestamp = 0;
                IntPtr ptrMem = _ReadString(DeviceNr, ref myTimestamp);

                if (ptrMem == IntPtr.Zero)
                {   
                    releaseLock();
                    return null;
                }

                // The BSTR is copied into a managed string before FreeBSTR runs, so the returned
                // text does not depend on driver memory.
                string val = Marshal.PtrToStringBSTR(ptrMem);
                Marshal.FreeBSTR(ptrMem);
                // Converts each LF into CRLF, so "a\nb" becomes "a\r\nb".
                val = val.Replace("\n", "\r\n");
                VALDEVIKMessage retVal = new VALDEVIKMessage(val, myTimestamp);
                releaseLock();
                return retVal;
            }
            catch (Exception e)
            {
                releaseLock();
                throw e;
            }
        }

        /// <summary>
        /// Reads words 0 to 63 into the EepromData in order. Each value is stored before its result
        /// is checked, so the value from a failing read is kept and reading stops there.
        /// </summary>
        public EepromData ReadEeprom()
        {
            log.Debug("readEeprom");
            EepromData data = new EepromData();

            setLock();
            try
            {
                if (USBConnectionStates.Connection_OK != USBOK())
                {
                    internalReconnect(DeviceNr);
                }
                byte i;

                for (i = 0; i < 64; i++)
                {
                    uint val;
                    uint result = _ReadEeprom(DeviceNr, (byte)Commands.CM_ReadEE, i, out val);
                    data.setUintValue(i, val);

                    if (result != 0)
                    {
                        data.errorWhileReading = true;
                        break;
                    }
                }

                // i is the index after the loop: 64 after a full read, or the failing index after
                // an early stop. For example, a failure at word 10 makes this checksum read use
                // address 10.
                _ReadEeprom(DeviceNr, (byte)Commands.CM_ReadEE, i, out data.checksum);
            }
            catch (Exception e)
            {
                releaseLock();
                throw e;
            }

            releaseLock();
            log.Debug("ReadEeprom returns: " + data);
            return data;
        }

        /// <summary>
        /// Success means the command returned 0. The 5 ms pause gives the erase time to complete
        /// before the next call.
        /// </summary>
        public bool EraseEeprom()
        {
            uint result = SendCommand(Commands.CM_EraseEE);
            log.Debug("EraseEeprom  returns " + result);
            Thread.Sleep(5);        // 5 ms
            return result == 0;
        }

        /// <summary>
        /// Erases first and then writes words 0 to 63 with a 1 ms pause after each one. Any failure
        /// shows a message box and returns false.
        /// </summary>
        public bool WriteEeprom(EepromData edata)
        {

            if (USBConnectionStates.Connection_OK != USBOK())
            {
                internalReconnect(DeviceNr);
            }
            log.Debug("writeEeprom");
            SendCommand(Commands.CM_EraseEE);
            if (!EraseEeprom())
            {
                MessageBox.Show("Eeprom couldn't be erased");
                return false;
            }
            setLock();
            try
            {
                byte i;
                for (i = 0; i < 64; i++)
                {
                    if (_WriteEeprom(DeviceNr, edata.getUintValue(i), i, (byte)Commands.CM_WriteEE) != 0)
                    {
                        releaseLock();
                        MessageBox.Show("Eeprom couldn't be written");
                        log.Debug("Eeprom couldn't be written");
                        return false;
                    }
                    Thread.Sleep(1);
                }
                // i is 64 here, so the checksum goes into word 64, the address ReadEeprom reads it
                // from after a full read.
                _WriteEeprom(DeviceNr, edata.CalculatedChecksumAsUint(), i, (byte)Commands.CM_WriteEE);
            }
            catch (Exception e)
            {
                releaseLock();
                throw e;
            }

            releaseLock();
            log.Debug("writeEeprom finished successfully");
            return true;
        }

        /// <summary>
        /// Always returns 0 and never looks at USBBULK_Status. A caller learns nothing about
        /// success beyond the contents of dat.
        /// </summary>
        public uint get_cminfo(byte[] dat, byte canid)
        {
            setLock();
            try
            {
                if (USBConnectionStates.Connection_OK != USBOK())
                {
                    internalReconnect(DeviceNr);
                }
                _get_cminfo(dat, canid);
            }
            catch (Exception e)
            {
                releaseLock();
                throw e;
            }

            releaseLock();
            return 0;
        }

        /// <summary>
        /// Follows the same unmanaged-buffer pattern as MBM_FC17, but passes DeviceNr unchanged as
        /// the device id and the module id as the address.
        /// </summary>
        public IOM_DATA CM_GetModulInfo(int IomId)
        {
            setLock();
            IOM_DATA my_data;
            try
            {
                if (USBConnectionStates.Connection_OK != USBOK())
                {
                    internalReconnect(DeviceNr);
                }
                int mysize = Marshal.SizeOf(typeof(IOM_DATA));
                IntPtr ptr = Marshal.AllocHGlobal(mysize);
                my_data = new IOM_DATA();
                Marshal.StructureToPtr(my_data, ptr, false);
                _ModulInfo(DeviceNr, IomId, ptr);
                my_data = (IOM_DATA)Marshal.PtrToStructure(ptr, typeof(IOM_DATA));
                Marshal.FreeHGlobal(ptr);
            }
            catch (Exception e)
            {
                releaseLock();
                throw e;
            }

            releaseLock();
            return my_data;
        }


        /// <summary>
        /// Splits the low nibble of val into two button positions: bits 0 and 1 become p1, and bits
        /// 2 and 3 become p2.
        /// </summary>
        private Taster getTaster(byte val)
        {
            Taster t = new Taster();
            t.p1 = getTasterPosition(val, true);
            t.p2 = getTasterPosition(val, false);
            return t;
        }

        /// <summary>
        /// For the first pair, 1 maps to ZU, 2 to AUF, 3 to STOP and 0 to AUS. The second pair uses
        /// the same order shifted left by two bits: 4, 8 and 12. For example, 0x09 gives ZU for the
        /// first pair and AUF for the second.
        /// </summary>
        private TasterPosition getTasterPosition(byte val, Boolean first)
        {
            TasterPosition position = TasterPosition.T_AUS;
            if (first)
            {
                switch (val & 0x03)
                {
                    case 3:
                        position = TasterPosition.T_STOP;
                        break;
                    case 2:
                        position = TasterPosition.T_AUF;
                        break;
                    case 1:
                        position = TasterPosition.T_ZU;
                        break;
                    default:
                        position = TasterPosition.T_AUS;
                        break;
                }
            }
            else
            {
                switch (val & 0x0c)
                {
                    case 8:
                        position = TasterPosition.T_AUF;
                        break;
                    case 4:
                        position = TasterPosition.T_ZU;
                        break;
                    case 12:
                        position = TasterPosition.T_STOP;
                        break;
                    default:
                        position = TasterPosition.T_AUS;
                        break;
                }
            }
            return position;
        }

        private String getSimpleTasterString(byte val, Boolean first, System.Globalization.CultureInfo culture)
        {
            return getTasterPositionString(this.getTasterPosition(val, first), culture);
        }

        /// <summary>
        /// getTasterPositionString does not read the Description attributes. It builds a lookup key
        /// from the member name, such as "Tasterposition.T_AUF".
        /// </summary>
        public enum TasterPosition
        {
            [System.ComponentModel.Description("ein")]
            T_AN = 0,
            [System.ComponentModel.Description("auf")]
            T_AUF = 1,

            [System.ComponentModel.Description("zu")]
            T_ZU = 2,

            [System.ComponentModel.Description("aus")]
            T_AUS = 3,

            [System.ComponentModel.Description("stop")]
            T_STOP = 4
        };

        private class Taster
        {
            public TasterPosition p1 = TasterPosition.T_AUS;
            public TasterPosition p2 = TasterPosition.T_AUS;
        };

        /// <summary>
        /// The localized text depends only on the enum name in the key. The lookup does not receive
        /// the culture argument.
        /// </summary>
        private string getTasterPositionString(TasterPosition position, System.Globalization.CultureInfo culture)
        {
                return Tools.getLocalizedString("Tasterposition." + position);
        }

        /// <summary>
        /// For terminals "7" and "8" the result has the form "X7_&lt;first position&gt; |
        /// X8_&lt;second position&gt;".
        /// </summary>
        private String getTasterString(Taster taster, String terminal1, String terminal2, System.Globalization.CultureInfo culture)
        {
            return "X" + terminal1 + "_" + getTasterPositionString(taster.p1, culture) + " | X" + terminal2 + "_" + getTasterPositionString(taster.p2, culture);
        }

        private String getTasterString(byte val, String terminal1, String terminal2, System.Globalization.CultureInfo culture)
        {
            Taster taster = getTaster(val);
            return getTasterString(taster, terminal1, terminal2, culture);
        }

        public void rereadMotorData(byte line)
        {
            setLock();
            try
            {
                if (USBConnectionStates.Connection_OK != USBOK())
                {
                    internalReconnect(DeviceNr);
                }
                _reread_motinfo(line, (byte)m_canid);
            }
            catch (Exception e)
            {
                releaseLock();
                throw e;
            }

            releaseLock();
        }

        /// <summary>
        /// Takes the lock only for the native read and decodes the 11-byte record afterwards. While
        /// the device is busy it returns the cached status, which is null if no read has finished
        /// yet.
        /// </summary>
        public StatusData readStatusData(System.Globalization.CultureInfo culture)
        {
            if (_deviceBusy) {
                return lastStatus;
            }
            StatusData r = new StatusData();
            byte[] data = new byte[TRACELOG_ENTRYSIZE];
            setLock();
            try
            {
                if (USBConnectionStates.Connection_OK != USBOK())
                {
                    internalReconnect(DeviceNr);
                }
                _read_status_info(data, (byte)m_canid);
            }
            catch (Exception e)
            {
                releaseLock();
                throw e;
            }
            releaseLock();
            // Bytes 0 and 1 form a big-endian value that is shown as volts with one decimal. For
            // example, 0x30 0x39 gives 12345, which becomes 12345/1000 = 12 and (12345%1000)/100 =
            // 3, so "12.3 V".
            UInt16 val = (UInt16)(data[0] << 8);

            val |= data[1];
            r.sVolt = string.Format("{0:d}.{1:d} V", val / 1000, (val % 1000) / 100);

            // Bytes 2 and 3 hold three nibbles, each split into two line states, plus flag bits 14
            // and 15 for rain and wind.
            val = (UInt16)(data[2] << 8);
            val |= data[3];

            r.sLinie1 = getSimpleTasterString((byte)(val & 0x0f), true, culture);
            r.sLinie2 = getSimpleTasterString((byte)(val & 0x0f), false, culture);
            r.sLinie3 = getSimpleTasterString((byte)((val & 0xf0) >> 4), true, culture);
            r.sLinie4 = getSimpleTasterString((byte)((val & 0xf0) >> 4), false, culture);
            r.sLinie5 = getSimpleTasterString((byte)((val & 0xf00) >> 8), true, culture);
            r.sLinie6 = getSimpleTasterString((byte)((val & 0xf00) >> 8), false, culture);
            r.sZustandRegen = getTasterPositionString((val & 0x4000) != 0 ? TasterPosition.T_AN : TasterPosition.T_AUS, culture);
            r.sZustandWind = getTasterPositionString((val & 0x8000) != 0 ? TasterPosition.T_AN : TasterPosition.T_AUS, culture);

            // Byte 4 holds tenths of a metre per second. For example, 57 is shown as "5.7 m/s".
            r.sWindgeschwindigkeit = string.Format("{0:d}.{1:d} m/s", data[4] / 10, data[4] % 10);

            // Bytes 5 and 6 hold four button nibbles, paired with terminals 7/8, 9/10, 11/12 and
            // 13/14 in order from low to high.
            val = (UInt16)(data[5] << 8);
            val |= data[6];

            r.sTaster1 = getTasterString((byte)(val & 0x0F), "7", "8", culture);
            r.sTaster2 = getTasterString((byte)((val & 0xF0) >> 4), "9", "10", culture);
            r.sTaster3 = getTasterString((byte)((val & 0xF00) >> 8), "11", "12", culture);
            r.sTaster4 = getTasterString((byte)((val & 0xF000) >> 12), "13", "14", culture);

            // Bytes 7 and 8 give buttons 5 and 6 from the two low nibbles. The two bit pairs of
            // the third nibble feed the common button and the RWA module.
            val = (UInt16)(data[7] << 8);
            val |= data[8];
            r.sTaster5 = getTasterString((byte)(val & 0x0F), "15", "16", culture);
            r.sTaster6 = getTasterString((byte)((val & 0xF0) >> 4), "17", "18", culture);

            r.sTasterGemeinsam = "X11" + getSimpleTasterString((byte)((val & 0xF00) >> 8), true, culture);
            r.sRWA_Modul = "RWA_" + getSimpleTasterString((byte)((val & 0xF00) >> 8), false, culture);

            val = (UInt16)(data[9] << 8);
            val |= data[10];
            r.sSammelstoerung = getTasterPositionString((val & 0x01) != 0 ? TasterPosition.T_AN : TasterPosition.T_AUS, culture);
            r.sUnterspannung = getTasterPositionString((val & 0x04) != 0 ? TasterPosition.T_AN : TasterPosition.T_AUS, culture);
            r.sBus = getTasterPositionString((val & 0x02) != 0 ? TasterPosition.T_AN : TasterPosition.T_AUS, culture);
            String linien = "";
            // The mask 0x01F8 covers bits 3 to 8. For example, 0x0028 sets bits 3 and 5, which
            // gives "L1 L3 ".
            if ((val & 0x01F8) != 0)
            { // es kommen busstoerungen vor
                if ((val & 0x0008) != 0) linien += "L1 ";
                if ((val & 0x0010) != 0) linien += "L2 ";
                if ((val & 0x0020) != 0) linien += "L3 ";
                if ((val & 0x0040) != 0) linien += "L4 ";
                if ((val & 0x0080) != 0) linien += "L5 ";
                if ((val & 0x0100) != 0) linien += "L6";
            }
            else
            {
                linien = getTasterPositionString(TasterPosition.T_AUS, culture);
            }
            r.sKommunikationLK3 = linien;
            log.Debug("readStatusData returns:" + r.ToString());
            // Caching the result lets calls made while the device is busy show the last known
            // state.
            lastStatus = r;
            return r;
        }

        /// <summary>
        /// Returns null while the device is busy. Exceptions from MBM_FC17, including a CAN
        /// timeout, pass through to the caller.
        /// </summary>
        public HardwareInfo getHardwareInfo()
        {
            if (_deviceBusy) {
                return null;
            }
            HardwareInfo r = new HardwareInfo();
            NFO nfo = MBM_FC17(0);
            r.sHardwareRevision = string.Format("{0:D2}", nfo.HwVer);
            // D2 pads to two digits and D1 does not pad. For example, kernel version 1, 2, 3 is
            // shown as "01.02.3".
            r.sKernelVersion = string.Format("{0:D2}.{1:D2}.{2:D1}", nfo.KernelMainVersion, nfo.KernelSubVersion1, nfo.KernelSubVersion2);
            r.sKernelDatum = string.Format("{0:D2}.{1:D2}.{2:D1}", nfo.KernelDay, nfo.KernelMonth, nfo.KernelYear);
            r.sApplicationVersion = string.Format("{0:D}.{1:D}.{2:D}", nfo.AppMainVersion, nfo.AppSubVersion1, nfo.AppSubVersion2);
            r.sApplicationDatum = string.Format("{0:D}.{1:D}.{2:D}", nfo.AppDay, nfo.AppMonth, nfo.AppYear);
            r.sSeriennummer = string.Format("{0:D}", nfo.SerNo);
            log.Debug("getHardwareInfo returns:" + r.ToString());
            return r;
        }

        /// <summary>
        /// With default sequential layout, padding follows KernelMonth and AppMonth so the shorts
        /// land on even offsets, and two more bytes align SerNo to 4. That places KernelYear at
        /// offset 8, AppYear at 16 and SerNo at 20, for 24 bytes in all, and the driver must fill
        /// it with the same layout.
        /// </summary>
        public struct NFO
        {
            public byte HwVer;
            public byte IomTyp;
            public byte KernelMainVersion;
            public byte KernelSubVersion1;
            public byte KernelSubVersion2;
            public byte KernelDay;
            public byte KernelMonth;
            public short KernelYear;
            public byte AppMainVersion;
            public byte AppSubVersion1;
            public byte AppSubVersion2;
            public byte AppDay;
            public byte AppMonth;
            public short AppYear;
            public uint SerNo;
        };


        /// <summary>
        /// Passes an ASCII byte array with a 255-character buffer to _foo and an 8-byte array to
        /// _foo2, then shows whatever the driver wrote back in message boxes.
        /// </summary>
        public static void test()
        {
            StringBuilder myString = new StringBuilder(255);
            byte[] myB = Encoding.ASCII.GetBytes("12313123123");
            _foo(myB, myString);
            MessageBox.Show(myString.ToString());
            byte[] myarr = new byte[8];
            myarr[0] = 0x01;
            myarr[1] = 0x02;
            myarr[2] = 0x03;
            _foo2(myarr);
            MessageBox.Show(myarr[0] + ":" + myarr[1] + ":" + myarr[2] + ":" + myarr[3]);


        }

        private UInt32 lz6_stop(byte idx)
        {
            return lz6_switch_it(idx, LZ6CTRL_Commands.LZ6CTRL_SW_STOP);
        }

        private UInt32 lz6_open(byte idx)
        {
            return lz6_switch_it(idx, LZ6CTRL_Commands.LZ6CTRL_SW_OPEN);
        }

        private UInt32 lz6_close(byte idx)
        {
            return lz6_switch_it(idx, LZ6CTRL_Commands.LZ6CTRL_SW_CLOSE);
        }

        /// <summary>
        /// Builds a 9-byte frame: CAN id, message type, command, motor index, then 0x00 and 0x01,
        /// with the remaining bytes zero. The 8-byte reply is not inspected; only the return code
        /// is passed back. No lock is taken.
        /// </summary>
        private uint lz6_switch_it(byte idx, LZ6CTRL_Commands cmd)
        {
            byte[] tx = new byte[9];
            byte[] rx = new byte[8];

            tx[0] = (byte)m_canid;
            tx[1] = (byte)LZ6CTRL_Nachrichten.LZ6CTRL_NCH;
            tx[2] = (byte)cmd;
            tx[3] = idx;
            tx[4] = 0x00;
            tx[5] = 0x01;
            return _gencommand(tx, 9, rx, 8);
        }

        /// <summary>
        /// Uses the same frame layout as lz6_switch_it, with stroke and speed placed in bytes 4 and
        /// 5.
        /// </summary>
        private uint lz6_pos_it(byte idx, byte stroke, byte speed)
        {
            byte[] tx = new byte[9];
            byte[] rx = new byte[8];

            tx[0] = (byte)m_canid;
            tx[1] = (byte)LZ6CTRL_Nachrichten.LZ6CTRL_NCH;
            tx[2] = (byte)LZ6CTRL_Commands.LZ6CTRL_SET_POS_SPEED;
            tx[3] = idx;
            tx[4] = stroke;
            tx[5] = speed;
            return _gencommand(tx, 9, rx, 8);
        }

        /// <summary>
        /// Only when the result is 0 are reply bytes 1 to 6 formatted as percentages. Bytes 0 and 7
        /// are ignored, and any other result leaves the fb strings as LZ6Data sets them.
        /// </summary>
        private LZ6Data lz6ReadData()
        {
            byte[] tx = new byte[9];
            byte[] rx = new byte[8];
            LZ6Data rval = new LZ6Data();

            tx[0] = (byte)m_canid;
            tx[1] = (byte)LZ6CTRL_Nachrichten.LZ6CTRL_NCH;
            tx[2] = (byte)LZ6CTRL_Commands.LZ6CTRL_GET_FBREAL;
            tx[3] = 0x00;
            rval.result = _gencommand(tx, 9, rx, 8);

            if (rval.result == 0)
            {
                rval.fb1 = String.Format("{0:D} %", rx[1]);
                rval.fb2 = String.Format("{0:D} %", rx[2]);
                rval.fb3 = String.Format("{0:D} %", rx[3]);
                rval.fb4 = String.Format("{0:D} %", rx[4]);
                rval.fb5 = String.Format("{0:D} %", rx[5]);
                rval.fb6 = String.Format("{0:D} %", rx[6]);
            }

            return rval;
        }

        /// <summary>
        /// Sends command 0 to the native thread control, and Modbus_Start sends 1. Neither takes
        /// the lock.
        /// </summary>
        private void Modbus_Stop()
        {
            _ModbusThread((byte)m_canid, 0);
        }

        private void Modbus_Start()
        {
            _ModbusThread((byte)m_canid, 1);
        }




        public void flashFirmware(string filename)
        {
            // While _deviceBusy is true, readStatusData returns the cached status and getHardwareInfo
            // returns null, so polling does not hit the device during the update. It is set back
            // to false when the method ends, also when it fails.
            _deviceBusy = true;
            try
            {
                // Loading the 32-bit ELF file comes first, so a missing or invalid file throws
                // before any command reaches the device.
                ELF<uint> elf = ELFSharp.ELF.ELFReader.Load<uint>(filename);
                List<Segment<uint>> seglist = new List<Segment<uint>>();

                log.Debug("Going into Bootloder Mode");
                if (ProgessChange != null)
                    ProgessChange(10, Tools.loc("Message.FlashingFirmware"));
                byte[] dat = new byte[21];

                // Reads module info with CAN id 0 while the device is still in its current mode.
                // Later, bootloader-mode calls depend on the flash size read here.
                get_cminfo(dat, 0);
                // Bytes 3 and 4 form a big-endian size in KiB. For example, 0x01 0x00 gives 256
                // KiB = 262144 bytes, so the stop address is 0x08040000.
                uint flashSize = ((uint)dat[3] << 8) + (uint)dat[4];
                flashSize *= 1024; // StellantriebFlashSize

                uint flash_stop_addr = flashSize + CORTEX_FLASHSTART;

                // Passing false means no reboot happens when the device already reports bootloader
                // mode.
                reboot(false, VALDEVIKMode.VALDEVIKMode_Bootloader);
            
                if (ProgessChange != null)
                    ProgessChange(20, Tools.loc("Message.FlashingFirmware"));
                // Switches the connection to device number 0, which all later commands in this
                // method use.
                internalReconnect(0);
                log.Debug("Erasing Firmware");

                uint firmware_writeptr = FLASH_START_ADDRESS;
                uint myFlashAddress;
                uint result;
                // Erases one 1024-byte page per command from FLASH_START_ADDRESS up to the stop
                // address. For 256 KiB of flash that is (0x40000 - 0x3000) / 0x400 = 244 commands.
                while (firmware_writeptr < flash_stop_addr)
                {   
                    log.Debug("Erasing Firmware: " + firmware_writeptr + "/" + flash_stop_addr);
                    myFlashAddress = firmware_writeptr;
                    result = SendCommand(Commands.EraseFlash, 0x00, out myFlashAddress);

                    // A failed erase is only logged, and the loop goes on with the next page.
                    if (result > 0)
                    {
                        log.Error("Erasing Firmware: " + firmware_writeptr + "/" + flash_stop_addr + "failed");
                    }

                    firmware_writeptr = firmware_writeptr + FLASHPAGESIZE;
                }

                log.Debug("Flashing Firmware");
                if (ProgessChange != null)
                    ProgessChange(30, Tools.loc("Message.FlashingFirmware"));
                var firstMapping = elf.Segments.FirstOrDefault(x => x.PhysicalAddress != FLASH_START_ADDRESS && x.PhysicalAddress <= CORTEX_FLASHSIZE);
               // add segments which correspond to flashstart or inside
                var loadSegments = elf.Segments.Where(x => x.Type == SegmentType.Load && x.PhysicalAddress >= FLASH_START_ADDRESS && x.PhysicalAddress < flash_stop_addr);
                // Takes every loadable segment whose physical address lies in the flash from
                // FLASH_START_ADDRESS up to the stop address.
                seglist.AddRange(loadSegments);

            
                UInt32 wrptr = 0;
                UInt32 shiftedByte = 0;
                UInt32 word = 0;
                // Words are written contiguously from FLASH_START_ADDRESS in the order of the
                // selected segments. myAddress only grows by 4, so it does not follow each
                // segment's physical address.
                UInt32 myAddress = FLASH_START_ADDRESS;
                UInt32 wordBytes = 0;
                byte[] contents;
                foreach (var segment in seglist)
                {
                    contents = segment.GetFileContents();
                    for (int i = 0; i < segment.FileSize; i++)
                    {
                        // Each byte enters the top 8 bits and the word shifts right after each of
                        // the first three bytes, which assembles it little-endian. For example,
                        // bytes 0x11, 0x22, 0x33, 0x44 build 0x44332211.
                        shiftedByte = (UInt32)(contents[i] << 24);
                        word |= shiftedByte;
                        // progress, sometimes the memory section is > 1Mb.
                        // just be lazy about the percentage. doesnt matter.

                        if (segment.FileSize >= 10 && (i % (segment.FileSize / (10))) == 0) // startet mit 10
                        {
                            if (ProgessChange != null)
                                ProgessChange((int)(40 + ((((double)i) / ((double)segment.FileSize)) * 45)), Tools.loc("Message.FlashingFirmware"));
                        }

                        // A word is sent only after four bytes. wordBytes and word are not reset per segment,
                        // so bytes left over from a segment whose size is not a multiple of 4 are
                        // joined with the first bytes of the next segment.
                        if (++wordBytes == 4)
                        {
                            wordBytes = 0;
                            log.Debug("Flashing " + i + "/" + segment.FileSize + ":" + myAddress + ":" + word);
                            // A non-zero result ends the method after a message box. The jump
                            // command is then never sent, and only the finally block runs.
                            if (SendCommand(Commands.WriteFlash, myAddress, out word) > 0)
                            {
                                log.Error("Flashing " + i + "/" + segment.FileSize + " failed");
                                MessageBox.Show("Exception while flashing Firmware");
                                // bad exit ..
                                return;
                            }
                            // word was handed to SendCommand as an out argument, so it must be cleared
                            // before the next word is assembled.
                            word = 0;
                            myAddress += 4;
                        }
                        else
                        {
                            word = word >> 8;
                        }
                        wrptr++;
                    }
                }

                // Once all words are written, the jump command restarts the device. The helper
                // also waits and reconnects to device 0.
                _jumpToBootLoader();
                if (ProgessChange != null){
                    ProgessChange(100, Tools.loc("Message.FlashingFirmware"));
                }
                System.Threading.Thread.Sleep(1000);
                if (ProgessChange != null){
                    ProgessChange(0, Tools.loc("Message.FlashingFinished"));
                }
            }
            finally
            {
                _deviceBusy = false;
            }
        }

        /// <summary>
        /// Sends JumpToLoader, closes under the lock, waits 200 * 25 = 5000 ms and reopens device
        /// 0. The GetMode calls before and after only feed the log, and each one is a full retried
        /// SendCommand.
        /// </summary>
        private uint _jumpToBootLoader()
        {
            log.Debug("_jumpToBootLoader: mode before is " + GetMode());
            uint r = SendCommand(Commands.JumpToLoader);
            Close();
            System.Threading.Thread.Sleep(200 * 25);
            internalReconnect(0);
            log.Debug("_jumpToBootLoader: mode after is " + GetMode());
            return r;
        }

        /// <summary>
        /// Returns at once when the device already reports finalmode and forcereboot is false.
        /// Otherwise it stops the Modbus thread, sends a jump, and then checks the mode up to five
        /// times. After each failed check it sends another jump and waits one second. If all five
        /// checks fail it returns without an error.
        /// </summary>
        public void reboot(bool forcereboot, VALDEVIKMode finalmode)
        {
            VALDEVIKMode mode = GetMode();

            if (mode == finalmode && !forcereboot)
                return;

            if (ProgessChange != null)
                ProgessChange(10, Tools.loc("Message.StartingReboot"));
            // Saves _deviceBusy so that a reboot started from flashFirmware keeps it true on every
            // return path here.
            bool wasBusy = _deviceBusy;
            // _deviceBusy stays true during the reboot, so status polling from other threads does
            // not reach the device. Every return path below restores the saved value.
            _deviceBusy = true;

            if (USBConnectionStates.Connection_OK != USBOK())
            {
                internalReconnect(DeviceNr);
            }

            // The status is checked again after the reconnect attempt. Only if it is still not OK
            // does the method show a message and give up.
            if (USBConnectionStates.Connection_OK != USBOK())
            {
                MessageBox.Show("No Connection");
                _deviceBusy = wasBusy;
                return;// did not work ..
            }
            if (ProgessChange != null)
                ProgessChange(20, Tools.loc("Message.Rebooting"));
            Modbus_Stop();      // stop modbus to get more bandwidth
            _jumpToBootLoader();
            if (ProgessChange != null)
                ProgessChange(40, Tools.loc("Message.Rebooting"));

            // The loop counter starts at 1 so the log reports how many checks it took to see the
            // target mode.
            for (int i = 1; i < 6; ++i)
            {
                if (GetMode() == finalmode)
                {
                    if (ProgessChange != null)
                        ProgessChange(0, Tools.loc("Message.RebootingFinished"));
                    log.Debug("Rebooting finished after " + i + "loops");
                    _deviceBusy = wasBusy;
                    return;
                } // have to wait for controller to set mode
                _jumpToBootLoader();
                System.Threading.Thread.Sleep(1000);
            }
            _deviceBusy = wasBusy;
        }

        /// <summary>
        /// Looks for any Plug and Play entity whose caption starts with "LZ6" and returns true on
        /// the first match. A ManagementException shows a message box and yields false. Any other
        /// exception passes to the caller.
        /// </summary>
        public static bool DeviceIsConnected()
        {
            log.Debug("DeviceIsConnected() - start");
            try
            {
                System.Management.ManagementObjectSearcher searcher =
                    new System.Management.ManagementObjectSearcher("root\\CIMV2",
                     "SELECT * FROM Win32_PnPEntity WHERE Caption like 'LZ6%' ");

                foreach (System.Management.ManagementObject queryObj in searcher.Get())
                {
                    log.Debug("DeviceIsConnected() - returns true");
                    return true;
                }

            }
            catch (System.Management.ManagementException e)
            {
                MessageBox.Show("An error occurred while querying for WMI data: " + e.Message);
            }

            log.Debug("DeviceIsConnected() - returns false");
            return false;
        }
    }
    

}
