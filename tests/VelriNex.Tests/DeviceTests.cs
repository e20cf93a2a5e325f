/*
 * xUnit tests that drive the main window and the Controller singleton's connection against the
 * unit's state file. Unit.Plug returns that file's path, and moving the file away and back unplugs
 * and replugs the unit. Each test writes words or status bytes into the file, starts the window or
 * takes the connection directly, acts through handlers, reflection or calls, and then checks
 * controls, labels and the file's bytes. The helpers reach private members by name, collect
 * progress messages, bound possibly blocking calls with a thread timeout, and pump window messages
 * while waiting for a condition.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using USB;
using VelriNex.Gui;
using Xunit;

namespace VelriNex.Tests
{
    /// <summary>
    /// The unit's jobs over the bulk driver (device detection, live status, reading, writing,
    /// resetting and rebooting the unit, rereading motor data) and the classes beneath them. The
    /// program sleeps 5 s before each device job and 5 s per jump of a reboot, so these are slow.
    /// </summary>
    public class DeviceTests
    {
        [Fact]
        public void DetectionFollowsPlugAndUnplugAndReadsTheConfiguration()
        {
            // The unit counts as plugged while the file at this path exists.
            string state = Unit.Plug();
            SetWord(state, 3, 42);
            MainGui mg = Unit.Start();
            Assert.Equal(Tools.loc("Message.Lz6DeviceConnected"), Status(mg));
            Assert.True(Field<ToolStripMenuItem>(mg, "ladenToolStripMenuItem").Enabled);
            Assert.Equal(42, Line(mg, 1).Value);

            // Renaming the file unplugs the unit; the window only learns of it through a
            // device-change message, so the test waits for the label.
            File.Move(state, state + ".away");
            Until(() => Status(mg) == Tools.loc("Message.Lz6NoDeviceConnected"));
            Assert.False(Controller.getInstance().usbConnected);
            // Every menu item that needs the unit must be disabled while it is gone.
            foreach (string item in new[] { "defaultEinstellungenLadenToolStripMenuItem", "permanentSpeichernToolStripMenuItem", "ladenToolStripMenuItem", "anlageNeuStartenToolStripMenuItem" })
                Assert.False(Field<ToolStripMenuItem>(mg, item).Enabled);

            File.Move(state + ".away", state);
            // A new value proves that reconnecting rereads the configuration instead of keeping
            // the first one.
            SetWord(state, 3, 43);
            // This item is re-enabled once reconnecting has finished, so it serves as the signal
            // that the reread is done.
            Until(() => Field<ToolStripMenuItem>(mg, "anlageNeuStartenToolStripMenuItem").Enabled);
            Assert.Equal(Tools.loc("Message.Lz6DeviceConnected"), Status(mg));
            Assert.Equal(43, Line(mg, 1).Value);
            mg.Dispose();
        }

        [Fact]
        public void StatusPageShowsAndFollowsTheUnitWhileTheModuleNodeIsSelected()
        {
            string state = Unit.Plug();
            // 0x5F,0xF0 is 24560 mV, shown as "24.5 V"; byte 4 holds 37, shown as "3.7 m/s".
            Unit.Write(state, Unit.Status, new byte[] { 0x5F, 0xF0, 0, 0, 37, 0, 0, 0, 0, 0, 0 });
            Unit.Write(state, Unit.Identity + 20, BitConverter.GetBytes(123456u));
            MainGui mg = Unit.Start();
            try
            {
                // Selecting the module node starts the live status display; its values arrive by
                // polling, hence Until.
                Unit.Find<TreeView>(mg, "treeView1").SelectedNode = mg.getKompaktZentrale().Nodes[0];
                Until(() => Unit.Find<Label>(mg, "v_Ladestrom").Text == "24.5 V");
                Assert.Equal("3.7 m/s", Unit.Find<Label>(mg, "v_WindSpeed").Text);
                Assert.Equal("123456", Unit.Find<Label>(mg, "v_SerialNumber").Text);

                // 0x5DC0 is 24000 mV, shown as "24.0 V"; only these two bytes change.
                Unit.Write(state, Unit.Status, new byte[] { 0x5D, 0xC0 });
                Unit.Write(state, Unit.Identity + 20, BitConverter.GetBytes(654321u));
                Until(() => Unit.Find<Label>(mg, "v_Ladestrom").Text == "24.0 V");
                Until(() => Unit.Find<Label>(mg, "v_SerialNumber").Text == "654321");
            }
            finally
            {
                // The Controller is a singleton that outlives this test, so its timer is stopped
                // before the window goes away.
                Controller.getInstance().stopTimer();
                mg.Dispose();
            }
        }

        [Fact]
        public void LadenShowsTheUnitsEeprom()
        {
            string state = Unit.Plug();
            MainGui mg = Unit.Start();
            // Written after Start, so only the explicit load can bring 55 into the window.
            SetWord(state, 3, 55);
            Handler(mg, "ladenToolStripMenuItem_Click");
            Assert.Equal(55, Line(mg, 1).Value);
            Assert.Equal(Tools.loc("Message.ReadEepromFrinished"), Status(mg));
            mg.Dispose();
        }

        [Fact]
        public void SaveToCMWritesThePagesAndChecksumAndReboots()
        {
            string state = Unit.Plug();
            MainGui mg = Unit.Start();
            Line(mg, 1).Value = 99;
            List<string> progress = Progress(() => Field<ToolStripButton>(mg, "tsb_Save").PerformClick());
            uint sum = 0;
            // The checksum is the sum of words 0 to 63, of which only the low 16 bits are kept as
            // word 64.
            for (int i = 0; i < 64; i++)
                sum += Unit.Word(state, i);
            Assert.Equal(99u, Unit.Word(state, 3));
            Assert.Equal(sum & 0xFFFF, Unit.Word(state, 64));
            Assert.Contains(Tools.loc("Message.RebootingFinished"), progress);
            // Mode byte 2 means configuration mode, so the save's reboot ended there.
            Assert.Equal(2, Unit.Read(state, Unit.Mode, 1)[0]);
            mg.Dispose();
        }

        [Fact]
        public void DefaultKonfigurationErasesAndRebootsOnYesOnly()
        {
            string state = Unit.Plug();
            SetWord(state, 3, 42);
            MainGui mg = Unit.Start();
            byte[] before = File.ReadAllBytes(state);
            // Answering No must leave the state file byte for byte unchanged.
            Dialogs.Answer(() => Handler(mg, "defaultEinstellungenLadenToolStripMenuItem_Click"), Dialogs.Result(DialogResult.No));
            Assert.Equal(before, File.ReadAllBytes(state));

            List<string> progress = Progress(() => Dialogs.Answer(() => Handler(mg, "defaultEinstellungenLadenToolStripMenuItem_Click"), Dialogs.Result(DialogResult.Yes)));
            // Answering Yes erases the unit, so word 3 reads 0 both in the file and in the window.
            Assert.Equal(0u, Unit.Word(state, 3));
            Assert.Contains(Tools.loc("Message.RebootingFinished"), progress);
            Assert.Equal(0, Line(mg, 1).Value);
            mg.Dispose();
        }

        /// <summary>
        /// Starts in bootloader mode: the forced reboot must end in configuration mode.
        /// </summary>
        [Fact]
        public void NeuStartenEndsInConfigurationModeAndRereadsThePages()
        {
            string state = Unit.Plug();
            // Mode byte 1 puts the unit in bootloader mode before the window starts.
            Unit.Write(state, Unit.Mode, new byte[] { 1 });
            MainGui mg = Unit.Start();
            SetWord(state, 3, 21);
            List<string> progress = Progress(() => mg.anlageNeuStartenToolStripMenuItem_Click(null, null));
            Assert.Equal(2, Unit.Read(state, Unit.Mode, 1)[0]);
            Assert.Contains(Tools.loc("Message.RebootingFinished"), progress);
            Assert.Equal(21, Line(mg, 1).Value);
            mg.Dispose();
        }

        [Fact]
        public void MotordatenNeuEinlesenAsksTheUnitForThatLine()
        {
            string state = Unit.Plug();
            MainGui mg = Unit.Start();
            // The line of node 3 is expected to set bit 2 of the reread byte, while
            // rereadMotorData(1) further down sets bit 1.
            Unit.Find<TreeView>(mg, "treeView1").SelectedNode = mg.getKompaktZentrale().Nodes[3];
            Unit.Find<Button>(mg, "btn_Start").PerformClick();
            Assert.Equal(1 << 2, Unit.Read(state, Unit.Reread, 1)[0]);
            mg.Dispose();
        }

        /// <summary>
        /// A call that finds the unit gone fails and leaves the connection's lock free for the
        /// next call once the unit is back.
        /// </summary>
        [Fact]
        public void UnpluggedCallsFailAndLeaveTheConnectionUsable()
        {
            string state = Unit.Plug();
            USBConnectionBase usb = Controller.getInstance().usb;
            File.Move(state, state + ".away");
            // Each call must throw, and must also return within 10 s instead of waiting for a unit
            // that is gone.
            foreach (Action call in new Action[] { () => usb.rereadMotorData(0), () => usb.ReadEeprom(), () => usb.readStatusData(MainGui.GetCurCulture()), () => usb.getHardwareInfo() })
            {
                Exception failed = null;
                // The exception is caught on the worker thread, because one left uncaught there
                // would not reach this test.
                Assert.True(EndsInTime(() => { try { call(); } catch (Exception e) { failed = e; } }));
                Assert.NotNull(failed);
            }
            File.Move(state + ".away", state);
            // After the replug, the next call must not block on a lock that a failed call left
            // held.
            Assert.True(EndsInTime(() => usb.rereadMotorData(1)));
            Assert.Equal(1 << 1, Unit.Read(state, Unit.Reread, 1)[0]);
        }

        [Fact]
        public void EepromWrittenReadsBackWithTheComputedChecksum()
        {
            string state = Unit.Plug();
            USBConnectionBase usb = Controller.getInstance().usb;
            EepromData data = new EepromData();
            uint sum = 0;
            for (byte i = 0; i < 64; i++)
            {
                data.setUintValue(i, 1000u + 977u * i);
                sum += 1000u + 977u * i;
            }
            Assert.True(usb.WriteEeprom(data));
            EepromData back = usb.ReadEeprom();
            for (byte i = 0; i < 64; i++)
                Assert.Equal(data.getUintValue(i), back.getUintValue(i));
            Assert.Equal(sum & 0xFFFF, back.checksum);
            Assert.Equal(sum & 0xFFFF, Unit.Word(state, 64));
        }

        [Fact]
        public void StatusBytesAreDecoded()
        {
            string state = Unit.Plug();
            // 24560 mV; lines 0xC061: rain and wind, line 1 zu, 2 aus, 3 auf, 4 zu; 3.7 m/s;
            // button 1 nibble 9; faults 0x0105: summary, undervoltage, line 6
            Unit.Write(state, Unit.Status, new byte[] { 0x5F, 0xF0, 0xC0, 0x61, 37, 0x00, 0x09, 0, 0, 0x01, 0x05 });
            USBConnectionBase usb = Controller.getInstance().usb;
            // The connection is used here without a window, so it is reconnected by hand first.
            usb.Reconnect(0);
            StatusData s = usb.readStatusData(MainGui.GetCurCulture());
            // 24560 mV is shown as "24.5 V", cut to one decimal place rather than rounded to 24.6.
            Assert.Equal("24.5 V", s.sVolt);
            Assert.Equal(new[] { T("T_ZU"), T("T_AUS"), T("T_AUF"), T("T_ZU") }, new[] { s.sLinie1, s.sLinie2, s.sLinie3, s.sLinie4 });
            Assert.Equal(new[] { T("T_AN"), T("T_AN") }, new[] { s.sZustandRegen, s.sZustandWind });
            Assert.Equal("3.7 m/s", s.sWindgeschwindigkeit);
            Assert.Equal("X7_" + T("T_ZU") + " | X8_" + T("T_AUF"), s.sTaster1);
            Assert.Equal(new[] { T("T_AN"), T("T_AN"), T("T_AUS"), "L6" }, new[] { s.sSammelstoerung, s.sUnterspannung, s.sBus, s.sKommunikationLK3 });
        }

        /// <summary>
        /// Changed and HWChanged fire only for data that differ from the last reading; an unplugged
        /// unit is skipped and leaves the connection usable once it is back.
        /// </summary>
        [Fact]
        public void ControllerReportsOnlyChanges()
        {
            string state = Unit.Plug();
            Unit.Write(state, Unit.Status, new byte[] { 0x30, 0x39 });
            Unit.Write(state, Unit.Identity + 20, BitConverter.GetBytes(4711u));
            Controller c = Controller.getInstance();
            c.usb.Reconnect(0);
            // No window handled an arrival here, so the connected flag is set by hand.
            c.usbConnected = true;
            int changed = 0, hw = 0;
            ChangedStatusDataHandler onChanged = d => changed++;
            ChangedHWInfoDataHandler onHW = d => hw++;
            c.Changed += onChanged;
            c.HWChanged += onHW;
            try
            {
                c.poll();
                // A second poll with unchanged data must raise neither event again.
                c.poll();
                Assert.Equal(new[] { 1, 1 }, new[] { changed, hw });
                // Only the identity changes, so only HWChanged should fire.
                Unit.Write(state, Unit.Identity + 20, BitConverter.GetBytes(4712u));
                c.poll();
                Assert.Equal(new[] { 1, 2 }, new[] { changed, hw });
                Unit.Write(state, Unit.Status, new byte[] { 0x31, 0x39 });
                c.poll();
                Assert.Equal(new[] { 2, 2 }, new[] { changed, hw });

                File.Move(state, state + ".away");
                // A poll while unplugged must neither throw nor raise an event.
                c.poll();
                File.Move(state + ".away", state);
                Unit.Write(state, Unit.Status, new byte[] { 0x32, 0x39 });
                // The poll must return within 10 s, and the new status counts as the third change.
                Assert.True(EndsInTime(c.poll));
                Assert.Equal(new[] { 3, 2 }, new[] { changed, hw });
            }
            finally
            {
                // The handlers are removed because the singleton keeps its subscribers for later
                // tests.
                c.Changed -= onChanged;
                c.HWChanged -= onHW;
            }
        }

        /// <summary>
        /// A unit unplugged during a load fails that load, and the next load reads it once it is
        /// back.
        /// </summary>
        [Fact]
        public void LoadThatLosesTheUnitFailsAndTheNextLoadReadsIt()
        {
            string state = Unit.Plug();
            MainGui mg = Unit.Start();
            MethodInfo reload = typeof(MainGui).GetMethod("ReloadMethod", BindingFlags.NonPublic | BindingFlags.Instance);
            // The unit is unplugged at the first status-label change, which happens while the load
            // is running.
            EventHandler unplug = (s, e) => { if (File.Exists(state)) File.Move(state, state + ".away"); };
            Field<ToolStripStatusLabel>(mg, "toolStripStatusLabel1").TextChanged += unplug;
            reload.Invoke(mg, null);
            Field<ToolStripStatusLabel>(mg, "toolStripStatusLabel1").TextChanged -= unplug;
            Assert.False(mg.loaded);
            // The port still holds the old device, and any report to it now fails.
            Assert.Throws<VelriNex.Konfig.HIDDeviceException>(() => VelriNex.Konfig.UsbHidPort.getPortInstance().SpecifiedDevice.GetCPUInfo());
            // The test waits for the removal to be handled before replugging, so the arrival is
            // seen as a new event.
            Until(() => !Field<ToolStripMenuItem>(mg, "anlageNeuStartenToolStripMenuItem").Enabled);
            File.Move(state + ".away", state);
            Until(() => Field<ToolStripMenuItem>(mg, "anlageNeuStartenToolStripMenuItem").Enabled);
            reload.Invoke(mg, null);
            Assert.True(mg.loaded);
            mg.Dispose();
        }

        private static string T(string position)
        {
            return Tools.getLocalizedString("Tasterposition." + position);
        }

        private static void SetWord(string state, int index, uint value)
        {
            // The word's index becomes a byte offset: index 3 with value 42 writes 2A 00 00 00 at
            // bytes 12 to 15 on a little-endian machine.
            Unit.Write(state, index * 4, BitConverter.GetBytes(value));
        }

        private static NumericUpDown Line(MainGui mg, int line)
        {
            // The control is looked up inside that line's property panel by its name.
            return Unit.Find<NumericUpDown>(mg.getKompaktZentrale().GetMotorlinieEigenschaften(line), "nu_MotorlinienAbschalt");
        }

        private static T Field<T>(MainGui mg, string name)
        {
            // GetField returns null for an unknown or renamed field, so the lookup then fails with
            // NullReferenceException.
            return (T)typeof(MainGui).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mg);
        }

        private static string Status(MainGui mg)
        {
            return Field<ToolStripStatusLabel>(mg, "toolStripStatusLabel1").Text;
        }

        private static void Handler(MainGui mg, string name)
        {
            // Private click handlers are invoked with a null sender and EventArgs.Empty.
            typeof(MainGui).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mg, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// The messages that the unit's connection reports while action runs.
        /// </summary>
        private static List<string> Progress(Action action)
        {
            List<string> messages = new List<string>();
            // Only the message text is kept; the value passed with it is ignored.
            ChangedProgessHandler h = (v, m) => messages.Add(m);
            Controller.getInstance().usb.ProgessChange += h;
            try
            {
                action();
            }
            finally
            {
                // The handler is removed in finally so that later tests do not keep appending to
                // this list.
                Controller.getInstance().usb.ProgessChange -= h;
            }
            return messages;
        }

        /// <summary>
        /// Runs call on a background thread and tells whether it ended within 10 s; a call that
        /// never returns fails the test without keeping the test host alive.
        /// </summary>
        private static bool EndsInTime(ThreadStart call)
        {
            Thread t = new Thread(call) { IsBackground = true };
            t.Start();
            // Join returns false if the call is still running after 10 s, and as a background
            // thread it does not keep the process alive.
            return t.Join(10000);
        }

        /// <summary>
        /// Lets the window handle its messages until done holds, 20 s at most.
        /// </summary>
        private static void Until(Func<bool> done)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < 20000)
            {
                // DoEvents runs messages posted to the window, such as device changes and timer
                // ticks, on this thread, which owns the window.
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // After 20 s without success, this assert fails the test.
            Assert.True(done());
        }
    }
}
