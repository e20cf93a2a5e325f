using System;
using System.IO;
using System.Windows.Forms;
using VelriNex.Gui;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriNex.Tests
{
    /// <summary>
    /// The simulated unit's state file (layout in stubs/libBulkUSB.c) and the main window, as the
    /// tests set them up.
    /// </summary>
    internal static class Unit
    {
        public const int Mode = 260, Status = 261, Identity = 272, Reread = 296, Flash = 512;

        /// <summary>
        /// Plugs a new unit: an empty state file in a fresh folder, which also becomes HOME.
        /// </summary>
        public static string Plug()
        {
            // the status polling that an earlier test's module page started ends with that test
            USB.Controller.getInstance().stopTimer();
            string dir = Path.Combine(Path.GetTempPath(), "lz6test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("HOME", dir);
            string state = Path.Combine(dir, "unit.state");
            File.WriteAllBytes(state, new byte[0]);
            Environment.SetEnvironmentVariable("LZ6_UNIT_STATE", state);
            return state;
        }

        public static void Write(string state, int offset, byte[] bytes)
        {
            using (FileStream fs = new FileStream(state, FileMode.OpenOrCreate))
            {
                fs.Seek(offset, SeekOrigin.Begin);
                fs.Write(bytes, 0, bytes.Length);
            }
        }

        public static byte[] Read(string state, int offset, int length)
        {
            byte[] b = new byte[length];
            using (FileStream fs = new FileStream(state, FileMode.Open))
            {
                fs.Seek(offset, SeekOrigin.Begin);
                fs.Read(b, 0, length);
            }
            return b;
        }

        public static uint Word(string state, int index)
        {
            return BitConverter.ToUInt32(Read(state, index * 4, 4), 0);
        }

        /// <summary>
        /// The main window, shown and loaded as Program starts it.
        /// </summary>
        public static MainGui Start()
        {
            // the pointer rests off the windows, so no mouse event reaches a page by chance
            Cursor.Position = new System.Drawing.Point(1279, 1023);
            MainGui mg = new MainGui();
            mg.Show();
            Application.DoEvents();
            return mg;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }
    }
}
