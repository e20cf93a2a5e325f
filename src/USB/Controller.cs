using System;
using System.ComponentModel;
using VelriNex.Gui;

namespace USB
{
	/// <summary>
	/// The one connection to the unit (device 0) and the timer that polls its status while
	/// MainGui has the module node selected. Changed and HWChanged fire only when the data differ
	/// from the last read.
	/// </summary>
	public class Controller
	{
		private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(Controller));
		private static Controller instance = null;
		private static ISynchronizeInvoke synchronizingObject = null;

		public USBConnectionBase usb = new USBConnectionBase(0);
		public bool usbConnected = false;
		public event ChangedStatusDataHandler Changed;
		public event ChangedHWInfoDataHandler HWChanged;

		private System.Timers.Timer timer = new System.Timers.Timer(1000);
		private StatusData lastStatus = null;
		private string lastHardware = null;

		private Controller()
		{
			timer.AutoReset = true;
			timer.SynchronizingObject = synchronizingObject;
			timer.Elapsed += delegate { poll(); };
		}

		public static Controller getInstance()
		{
			if (instance == null)
				instance = new Controller();
			return instance;
		}

		/// <summary>
		/// The timer's work then runs on the thread of o, as the pages it updates need.
		/// </summary>
		public static void setSynchronizingObject(ISynchronizeInvoke o)
		{
			synchronizingObject = o;
			if (instance != null)
				instance.timer.SynchronizingObject = o;
		}

		public void startTimer()
		{
			timer.Start();
		}

		public void stopTimer()
		{
			timer.Stop();
		}

		/// <summary>
		/// One reading of status and hardware info; the events get only what changed.
		/// </summary>
		public void poll()
		{
			if (!usbConnected || usb.USBOK() != USBConnectionStates.Connection_OK)
				return;
			try
			{
				StatusData status = usb.readStatusData(MainGui.GetCurCulture());
				if (status != null && !status.equals(lastStatus))
				{
					lastStatus = status;
					if (Changed != null)
						Changed(status);
				}
				HardwareInfo hardware = usb.getHardwareInfo();
				if (hardware != null && hardware.ToString() != lastHardware)
				{
					lastHardware = hardware.ToString();
					if (HWChanged != null)
						HWChanged(hardware);
				}
			}
			catch (Exception e)
			{
				log.Error("poll", e);
			}
		}
	}
}
