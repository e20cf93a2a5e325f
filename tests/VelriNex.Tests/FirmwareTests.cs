using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LZ6.Gui.TabPages;
using VelriNex.Gui;
using Xunit;

namespace VelriNex.Tests
{
    public class FirmwareTests
    {
        static readonly byte[] Image = Enumerable.Range(0, 64).Select(i => (byte)(i * 7 + 3)).ToArray();

        [Fact]
        public void StartWritesTheElfImageAfterTheBootloader()
        {
            string state = Unit.Plug();
            Unit.Write(state, Unit.Flash, Enumerable.Repeat((byte)0xAA, 0x4000).ToArray());
            string elf = Path.Combine(Path.GetDirectoryName(state), "firmware.elf");
            File.WriteAllBytes(elf, Elf(0x08003000, Image));
            MainGui mg = ShowFirmwarePage();

            Dialogs.Answer(() => Unit.Find<Button>(mg, "btn_FlashSearch").PerformClick(), Dialogs.File(elf));
            Unit.Find<Button>(mg, "btn_Start").PerformClick();

            Assert.Equal(Image, Unit.Read(state, Unit.Flash + 0x3000, Image.Length));
            // the bootloader stays, the old firmware's next page is erased
            Assert.Equal(new byte[] { 0xAA, 0xFF }, new[] { Unit.Read(state, Unit.Flash + 0x2FFF, 1)[0], Unit.Read(state, Unit.Flash + 0x3400, 1)[0] });
            Assert.NotEqual(1, Unit.Read(state, Unit.Mode, 1)[0]);
            mg.Dispose();
        }

        [Fact]
        public void ReadFlashDumpsTheFlashAfterTheBootloader()
        {
            string state = Unit.Plug();
            Unit.Write(state, Unit.Flash + 0x3000, Image);
            string dump = Path.Combine(Path.GetDirectoryName(state), "flash.bin");
            ControlModulFirmwareUpdate.allowbootloader = true;   // started with -f, as Program does
            MainGui mg = ShowFirmwarePage();

            Dialogs.Answer(() => Unit.Find<Button>(mg, "btn_ReadFlash").PerformClick(), Dialogs.File(dump));

            byte[] d = File.ReadAllBytes(dump);
            Assert.Equal(0x1E000, d.Length);
            Assert.Equal(Image, d.Skip(0x1000).Take(Image.Length));
            mg.Dispose();
        }

        static MainGui ShowFirmwarePage()
        {
            MainGui mg = Unit.Start();
            TreeView tree = Unit.Find<TreeView>(mg, "treeView1");
            tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[1];
            return mg;
        }

        /// <summary>
        /// A 32-bit little-endian ELF with one loadable segment holding data at address.
        /// </summary>
        static byte[] Elf(uint address, byte[] data)
        {
            MemoryStream s = new MemoryStream();
            BinaryWriter w = new BinaryWriter(s);
            w.Write(new byte[] { 0x7F, (byte)'E', (byte)'L', (byte)'F', 1, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 });
            w.Write((ushort)2); w.Write((ushort)40); w.Write(1u); w.Write(address);   // executable, ARM, entry
            w.Write(52u); w.Write(0u); w.Write(0u);                                    // program headers, no sections
            w.Write((ushort)52); w.Write((ushort)32); w.Write((ushort)1); w.Write((ushort)40); w.Write((ushort)0); w.Write((ushort)0);
            w.Write(1u); w.Write(84u); w.Write(address); w.Write(address);              // PT_LOAD at file offset 84
            w.Write((uint)data.Length); w.Write((uint)data.Length); w.Write(5u); w.Write(4u);
            w.Write(data);
            return s.ToArray();
        }
    }
}
