// Stand-in, not part of the program: Windows device arrival. On Windows the system sends
// WM_DEVICECHANGE to the window registered here; this stand-in watches the simulated unit
// (SimulatedUnit.cs) and, when it is plugged or unplugged, delivers WM_DEVICECHANGE with
// DBT_DEVICEARRIVAL or DBT_DEVICEREMOVECOMPLETE to that window's WndProc on its own thread.
// GetUSBDevice tells whether the simulated unit (VID 0x8765, PID 0x1235) is plugged.
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Stubs;

namespace USB
{
    public class USBDeviceHandler
    {
        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;

        public class DeviceProperties
        {
        }

        public class USBDeviceEventArgs : EventArgs
        {
        }

        public delegate void USBDeviceEventHandler(object sender, USBDeviceEventArgs e);

        public event USBDeviceEventHandler USBDeviceAttached;
        public event USBDeviceEventHandler USBDeviceRemoved;

        private bool registered = false;

        public static bool GetUSBDevice(uint vid, uint pid, ref DeviceProperties properties)
        {
            return vid == 0x8765 && pid == 0x1235 && SimulatedUnit.Plugged;
        }

        /// <summary>
        /// Starts or stops the notifications to the window with handle windowHandle.
        /// </summary>
        public void RegisterForDeviceChange(bool register, IntPtr windowHandle)
        {
            registered = register;
            if (!register)
                return;
            Control window = Control.FromHandle(windowHandle);
            Thread watcher = new Thread(delegate()
            {
                bool plugged = SimulatedUnit.Plugged;
                while (registered && !window.IsDisposed)
                {
                    Thread.Sleep(250);
                    if (plugged == SimulatedUnit.Plugged)
                        continue;
                    plugged = !plugged;
                    int change = plugged ? DBT_DEVICEARRIVAL : DBT_DEVICEREMOVECOMPLETE;
                    try
                    {
                        window.BeginInvoke(new MethodInvoker(delegate()
                        {
                            object[] args = { Message.Create(windowHandle, WM_DEVICECHANGE, (IntPtr)change, IntPtr.Zero) };
                            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, args);
                        }));
                    }
                    catch (InvalidOperationException)
                    {
                        return;
                    }
                }
            });
            watcher.IsBackground = true;
            watcher.Start();
        }

        public IntPtr ProcessWindowsMessage(int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_DEVICECHANGE && registered)
            {
                if ((int)wParam == DBT_DEVICEARRIVAL && USBDeviceAttached != null)
                    USBDeviceAttached(this, new USBDeviceEventArgs());
                if ((int)wParam == DBT_DEVICEREMOVECOMPLETE && USBDeviceRemoved != null)
                    USBDeviceRemoved(this, new USBDeviceEventArgs());
            }
            return IntPtr.Zero;
        }
    }

    public static class UsbNotification
    {
        /// <summary>
        /// Windows registers the window for USB device interface notifications here; the
        /// stand-in's notifications start with USBDeviceHandler.RegisterForDeviceChange.
        /// </summary>
        public static IntPtr RegisterUsbDeviceNotification(IntPtr windowHandle)
        {
            return IntPtr.Zero;
        }
    }
}
