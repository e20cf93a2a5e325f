// Stand-in, not part of the program: the simulated LZ6 unit as the C# stand-ins (HID library,
// Windows device arrival) see it. The unit is the state file that the environment variable
// LZ6_UNIT_STATE names; it is plugged while that file exists. libBulkUSB.c (stubs/) describes
// the file's layout and keeps the same unit.
using System;
using System.IO;

namespace Stubs
{
    internal static class SimulatedUnit
    {
        public const int ModeOffset = 260;
        public const int FlashOffset = 512;
        public const uint FlashStart = 0x08000000;
        public const int FlashSizeKB = 256;

        public static string StatePath
        {
            get { return Environment.GetEnvironmentVariable("LZ6_UNIT_STATE"); }
        }

        public static bool Plugged
        {
            get { return !string.IsNullOrEmpty(StatePath) && File.Exists(StatePath); }
        }

        /// <summary>
        /// length bytes of the state file from offset; a shorter file reads as zeros.
        /// </summary>
        public static byte[] Read(int offset, int length)
        {
            byte[] b = new byte[length];
            using (FileStream fs = new FileStream(StatePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                if (fs.Length > offset)
                {
                    fs.Seek(offset, SeekOrigin.Begin);
                    fs.Read(b, 0, length);
                }
            }
            return b;
        }

        /// <summary>
        /// 1 in bootloader mode, 2 in configuration mode.
        /// </summary>
        public static int Mode
        {
            get { return Read(ModeOffset, 1)[0] == 1 ? 1 : 2; }
        }
    }
}
