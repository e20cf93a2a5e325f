// Stand-in, not part of the program: the HID library under SpecifiedDevice, with the members the
// program calls. Instead of a USB HID device it exchanges reports with the simulated unit
// (SimulatedUnit.cs): CPU_Info (0xAD) answers the flash size in KB in bytes 4-5 and the mode in
// bytes 20-21, high byte first; ReadFlash (0xD5) takes the address in bytes 5-8 and answers the
// flash word in bytes 5-8, high byte first. Other reports get no answer.
using System;
using Stubs;

namespace VelriNex.Konfig
{
    public class HIDDeviceException : Exception
    {
        public HIDDeviceException(string message) : base(message)
        {
        }
    }

    public abstract class InputReport
    {
        public byte[] Buffer;

        protected InputReport(HIDDevice device)
        {
        }

        public void SetData(byte[] data)
        {
            Buffer = data;
            ProcessData();
        }

        public abstract void ProcessData();
    }

    public abstract class OutputReport
    {
        public byte[] Buffer;

        protected OutputReport(HIDDevice device)
        {
        }
    }

    public class SpecifiedInputReport : InputReport
    {
        public byte[] Data;

        public SpecifiedInputReport(HIDDevice device) : base(device)
        {
        }

        public override void ProcessData()
        {
            Data = Buffer;
        }
    }

    public class SpecifiedOutputReport : OutputReport
    {
        public SpecifiedOutputReport(HIDDevice device) : base(device)
        {
        }

        public void SendData(byte[] data)
        {
            Buffer = (byte[])data.Clone();
        }
    }

    public abstract class HIDDevice : IDisposable
    {
        /// <summary>
        /// Milliseconds an answer is waited for.
        /// </summary>
        protected long timeout;
        /// <summary>
        /// The last report that arrived.
        /// </summary>
        protected InputReport oInRep;

        public static HIDDevice FindDevice(int vendor_id, int product_id, long timeout, Type type)
        {
            if (!SimulatedUnit.Plugged)
                return null;
            HIDDevice device = (HIDDevice)Activator.CreateInstance(type);
            device.timeout = timeout;
            return device;
        }

        public abstract InputReport CreateInputReport();

        protected virtual void HandleDataReceived(InputReport oInRep)
        {
        }

        public void Write(OutputReport report)
        {
            if (!SimulatedUnit.Plugged)
                throw new HIDDeviceException("device removed");
            byte[] rq = report.Buffer;
            byte[] answer = new byte[rq.Length];
            answer[1] = rq[1];
            if (rq[1] == 0xAD)
            {
                answer[4] = SimulatedUnit.FlashSizeKB >> 8;
                answer[5] = SimulatedUnit.FlashSizeKB & 0xFF;
                answer[21] = (byte)SimulatedUnit.Mode;
            }
            else if (rq[1] == 0xD5)
            {
                uint address = (uint)(rq[5] << 24 | rq[6] << 16 | rq[7] << 8 | rq[8]);
                byte[] word = SimulatedUnit.Read(SimulatedUnit.FlashOffset + (int)(address - SimulatedUnit.FlashStart), 4);
                for (int i = 0; i < 4; i++)
                    answer[5 + i] = word[3 - i];
            }
            else
                return;
            InputReport r = CreateInputReport();
            r.SetData(answer);
            oInRep = r;
            HandleDataReceived(r);
        }

        public string ReturnProductString()
        {
            return "VALDEVIK 7310";
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool bDisposing)
        {
        }
    }
}
