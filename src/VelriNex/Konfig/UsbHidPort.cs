namespace VelriNex.Konfig
{
    /// <summary>
    /// The unit's HID port: one per program. SpecifiedDevice is null until CheckDevicePresent
    /// found the unit.
    /// </summary>
    public class UsbHidPort
    {
        private const int VendorId = 0x8765;
        private const int ProductId = 0x1235;
        private const long Timeout = 500;
        private static UsbHidPort instance = null;

        public SpecifiedDevice SpecifiedDevice = null;

        public static UsbHidPort getPortInstance()
        {
            if (instance == null)
                instance = new UsbHidPort();
            return instance;
        }

        public bool CheckDevicePresent()
        {
            SpecifiedDevice = SpecifiedDevice.FindSpecifiedDevice(VendorId, ProductId, Timeout);
            return SpecifiedDevice != null;
        }
    }

    /// <summary>
    /// What the unit's CPU_Info report tells: flash size in KB and the mode (CPUModes).
    /// </summary>
    public class CPUInfo
    {
        public int FlashSize;
        public int Mode;
    }

    /// <summary>
    /// The modes CPUInfo.Mode can hold, as WhichMode answers them.
    /// </summary>
    public static class CPUModes
    {
        public const int BootMode = 1;
        public const int KonfigMode = 2;
    }
}
