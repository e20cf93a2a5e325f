/*
 * Talks to one HID device by wrapping each write in an output report and taking replies from the
 * inherited input report field. SendData only writes, while SendDataWithAnswer writes and then
 * polls for a reply until the timeout runs out, and GetCPUInfo builds on it. A static semaphore
 * with one permit lets only one of these exchanges run at a time across all instances. It is
 * created in FindSpecifiedDevice, so that call must come before any send. Subscribers get raw
 * bytes through DataRecieved for incoming reports and DataSend after each write.
 */
using System;
using System.Threading;
using VelriNex.Konfig;
using Microsoft.Win32.SafeHandles;

namespace VelriNex.Konfig
{
    public delegate void DataRecievedEventHandler(object sender, DataRecievedEventArgs e);
    public delegate void DataSendEventHandler(object sender, DataSendEventArgs e);


    /// <summary>
    /// Carries the bytes of one received input report to DataRecieved handlers.
    /// </summary>
    public class DataRecievedEventArgs : EventArgs
    {
        public readonly byte[] data;
        public DataRecievedEventArgs(byte[] data)
        {
            this.data = data;
        }
    }

    public class DataSendEventArgs : EventArgs
    {
        public readonly byte[] data;
        public DataSendEventArgs(byte[] data)
        {
            this.data = data;
        }
    }


    public class SpecifiedDevice : HIDDevice
    {

        private DataRecievedEventHandler DataRecievedEvent;

        /// <summary>
        /// Each accessor builds the new handler list from the current one and swaps it in with
        /// CompareExchange, and retries if another thread changed the field in between, so
        /// concurrent subscriptions are not lost.
        /// </summary>
        public event DataRecievedEventHandler DataRecieved
        {
            add
            {
                DataRecievedEventHandler expected;
                DataRecievedEventHandler current = this.DataRecievedEvent;
                do
                {
                    expected = current;
                    DataRecievedEventHandler updated = (DataRecievedEventHandler)Delegate.Combine(expected, value);
                    current = Interlocked.CompareExchange<DataRecievedEventHandler>(ref this.DataRecievedEvent, updated, expected);
                }
                while ((object)current != expected);
            }
            remove
            {
                DataRecievedEventHandler expected;
                DataRecievedEventHandler current = this.DataRecievedEvent;
                do
                {
                    expected = current;
                    DataRecievedEventHandler updated = (DataRecievedEventHandler)Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange<DataRecievedEventHandler>(ref this.DataRecievedEvent, updated, expected);
                }
                while ((object)current != expected);
            }
        }

        private DataSendEventHandler DataSendEvent;

        public event DataSendEventHandler DataSend
        {
            add
            {
                DataSendEventHandler expected;
                DataSendEventHandler current = this.DataSendEvent;
                do
                {
                    expected = current;
                    DataSendEventHandler updated = (DataSendEventHandler)Delegate.Combine(expected, value);
                    current = Interlocked.CompareExchange<DataSendEventHandler>(ref this.DataSendEvent, updated, expected);
                }
                while ((object)current != expected);
            }
            remove
            {
                DataSendEventHandler expected;
                DataSendEventHandler current = this.DataSendEvent;
                do
                {
                    expected = current;
                    DataSendEventHandler updated = (DataSendEventHandler)Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange<DataSendEventHandler>(ref this.DataSendEvent, updated, expected);
                }
                while ((object)current != expected);
            }
        }



        /// <summary>
        /// HandleDataReceived relies on this override, since it casts every report it gets to
        /// SpecifiedInputReport.
        /// </summary>
        public override InputReport CreateInputReport()
        {
            return new SpecifiedInputReport(this);
        }

        /// <summary>
        /// Static, so one permit is shared by every instance. It stays null until
        /// FindSpecifiedDevice runs, and a send before then throws NullReferenceException.
        /// </summary>
        private static Semaphore _pool;
        public static SpecifiedDevice FindSpecifiedDevice(int vendor_id, int product_id, long timeout)
        {
            // The pool is made once and kept, so a thread waiting on it or holding it keeps the
            // same permit when the device is found again.
            if (_pool == null)
                _pool = new Semaphore(1, 1);
            return (SpecifiedDevice)FindDevice(vendor_id, product_id, timeout, typeof(SpecifiedDevice));
        }

        protected override void HandleDataReceived(InputReport oInRep)
        {
            // The local copy keeps a concurrent unsubscribe from turning the field null between
            // the check and the call.
            DataRecievedEventHandler handler = DataRecievedEvent;
            if (handler != null)
            {
                SpecifiedInputReport sInRep = (SpecifiedInputReport)oInRep;
                handler(this, new DataRecievedEventArgs(sInRep.Data));
            }
        }

        public void SendData(byte[] data)
        {
            // Blocks until no other exchange on any device is running.
            _pool.WaitOne();
            SpecifiedOutputReport oOutRep = new SpecifiedOutputReport(this);
            oOutRep.SendData(data);
            // Write failures are logged and swallowed, so the caller gets no sign of them, and
            // DataSend is raised only after a successful write.
            try
            {
                this.Write(oOutRep);
                if (DataSendEvent != null)
                {
                    DataSendEvent(this, new DataSendEventArgs(data));
                }
            }
            catch (HIDDeviceException hide)
            {
                System.Diagnostics.Debug.WriteLine(hide.InnerException);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
            // Reached on success and after both catches, so the permit is always returned once the
            // write has been attempted.
            _pool.Release();
        }

        public CPUInfo GetCPUInfo()
        {
            CPUInfo cpuInfo = new CPUInfo();
            // The command code goes at index 1, and the other bytes of the 38-byte report stay
            // zero.
            byte[] data = new byte[38];
            data[1] = (byte)VelriNexCommands.CPU_Info;

            byte[] buffer = SendDataWithAnswer(data);
            // Reads two bytes high byte first: 0x01 then 0x00 gives 256. The mode comes from bytes
            // 20 and 21 in the same way, and a reply shorter than 22 bytes throws
            // IndexOutOfRangeException.
            cpuInfo.FlashSize = buffer[4] << 8 | buffer[5];
            cpuInfo.Mode = buffer[20] << 8 | buffer[21];


            return cpuInfo;
        }

        public byte[] SendDataWithAnswer(byte[] data)
        {
            _pool.WaitOne();
            
            byte[] answer = null;

            // Ticks are 100 ns, so timeout is taken as milliseconds: 500 gives 5,000,000 ticks,
            // half a second.
            long deadline = DateTime.Now.Ticks + timeout * 10000;
            SpecifiedOutputReport oOutRep = new SpecifiedOutputReport(this);
            oOutRep.SendData(data);
            try
            {
                this.Write(oOutRep);
                // Polls every 5 ms: first until an input report object appears, then until its
                // buffer is filled. Both loops share one deadline, so the total wait never goes
                // past the timeout.
                while (oInRep == null && DateTime.Now.Ticks < deadline)
                {
                    Thread.Sleep(5);
                }
                while (oInRep != null && oInRep.Buffer == null && DateTime.Now.Ticks < deadline)
                {
                    Thread.Sleep(5);
                }


                if (oInRep != null)
                    answer = oInRep.Buffer;

                // Clearing the field makes the next call wait for a new report instead of reusing
                // this one.
                oInRep = null;
                // DataSend is raised even when no answer came, before the timeout exception is
                // thrown.
                if (DataSendEvent != null)
                {
                    DataSendEvent(this, new DataSendEventArgs(data));
                }
                if (answer == null)
                {
                    // Caught by the general catch below, which releases the permit and rethrows.
                    throw new Exception("USB Timeout");
                }
            }
            catch (HIDDeviceException hide)
            {
                // A device exception goes on to the caller like the others, so callers such as
                // GetCPUInfo never get a null buffer.
                System.Diagnostics.Debug.WriteLine(hide.InnerException);
                _pool.Release();
                throw hide;
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.InnerException);
                _pool.Release();
                throw e;
            }
            _pool.Release();

            return answer;
        }

        /// <summary>
        /// Release throws when the semaphore already holds its single permit, and the empty catch
        /// discards that.
        /// </summary>
        protected override void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                try
                {
                    _pool.Release();
                }
                catch { }
            }
            base.Dispose(bDisposing);
        }
    }
}
