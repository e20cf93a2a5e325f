/*
 * Drives the firmware page of the main window against a simulated unit whose state file the tests
 * seed and inspect. Each test plugs a fresh unit, shows the window with the firmware page
 * selected, then presses its buttons while Dialogs answers the file and message dialogs they open.
 * Elf builds the image files the update reads, with each segment's bytes placed at its address,
 * and the assertions read the flash and mode bytes back from the state file.
 */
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
        /// <summary>
        /// 64 bytes of a varying pattern, so a shifted or reversed write shows in the comparison;
        /// the first test also writes it reversed as a second segment.
        /// </summary>
        static readonly byte[] Image = Enumerable.Range(0, 64).Select(i => (byte)(i * 7 + 3)).ToArray();

        [Fact]
        public void StartWritesTheElfImageAfterTheBootloader()
        {
            string state = Unit.Plug();
            // Fills the first 0x4000 flash bytes with 0xAA, so the assertions can tell kept bytes
            // from written and erased ones.
            Unit.Write(state, Unit.Flash, Enumerable.Repeat((byte)0xAA, 0x4000).ToArray());
            string elf = Path.Combine(Path.GetDirectoryName(state), "firmware.elf");
            // the second segment holds the initial data that follows the code in flash
            File.WriteAllBytes(elf, Elf((0x08003000, Image), (0x08003040, Image.Reverse().ToArray())));
            MainGui mg = ShowFirmwarePage();

            // The search button's file dialog is answered with the ELF path, which is how the page
            // learns the file in this test.
            Dialogs.Answer(() => Unit.Find<Button>(mg, "btn_FlashSearch").PerformClick(), Dialogs.File(elf));
            Unit.Find<Button>(mg, "btn_Start").PerformClick();

            // Segment data at 0x08003000 lands at Unit.Flash + 0x3000 in the state file, and the
            // second segment directly follows the first.
            Assert.Equal(Image.Concat(Image.Reverse()), Unit.Read(state, Unit.Flash + 0x3000, 2 * Image.Length));
            // the bootloader stays, the old firmware's next page is erased
            Assert.Equal(new byte[] { 0xAA, 0xFF }, new[] { Unit.Read(state, Unit.Flash + 0x2FFF, 1)[0], Unit.Read(state, Unit.Flash + 0x3400, 1)[0] });
            Assert.NotEqual(1, Unit.Read(state, Unit.Mode, 1)[0]);
            mg.Dispose();
        }

        /// <summary>
        /// A file that is no ELF, or an image larger than the flash, stops the update; the unit
        /// stays in its bootloader and the status is read again afterwards.
        /// </summary>
        [Fact]
        public void StartStopsOnAFailedUpdateAndStatusIsReadAgain()
        {
            string state = Unit.Plug();
            string elf = Path.Combine(Path.GetDirectoryName(state), "firmware.elf");
            File.WriteAllText(elf, "no firmware");
            MainGui mg = ShowFirmwarePage();
            Unit.Find<TextBox>(mg, "txt_FlashDatei").Text = elf;
            // The text file is no ELF, so Start throws, and the hardware info can still be read
            // afterwards.
            Assert.ThrowsAny<Exception>(() => Unit.Find<Button>(mg, "btn_Start").PerformClick());
            Assert.NotNull(USB.Controller.getInstance().usb.getHardwareInfo());

            Unit.Find<TextBox>(mg, "txt_FlashDatei").Text = elf = Path.Combine(Path.GetDirectoryName(state), "big.elf");
            File.WriteAllBytes(elf, Elf((0x08003000, new byte[0x3D004])));
            // The oversized image brings up one dialog, which is answered OK, and the mode byte
            // stays 1.
            Dialogs.Answer(() => Unit.Find<Button>(mg, "btn_Start").PerformClick(), Dialogs.Result(DialogResult.OK));
            Assert.Equal(1, Unit.Read(state, Unit.Mode, 1)[0]);
            Assert.NotNull(USB.Controller.getInstance().usb.getHardwareInfo());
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
        /// A 32-bit little-endian ELF with one loadable segment per entry, holding its data at its
        /// address.
        /// </summary>
        static byte[] Elf(params (uint Address, byte[] Data)[] segments)
        {
            MemoryStream s = new MemoryStream();
            BinaryWriter w = new BinaryWriter(s);
            w.Write(new byte[] { 0x7F, (byte)'E', (byte)'L', (byte)'F', 1, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 });
            w.Write((ushort)2); w.Write((ushort)40); w.Write(1u); w.Write(segments[0].Address);   // executable, ARM, entry
            w.Write(52u); w.Write(0u); w.Write(0u);                                    // program headers, no sections
            w.Write((ushort)52); w.Write((ushort)32); w.Write((ushort)segments.Length); w.Write((ushort)40); w.Write((ushort)0); w.Write((ushort)0);
            // Program headers follow the 52-byte file header at 32 bytes each, and the data comes
            // after them: with two 64-byte segments the first data sits at 116 and the second at
            // 180.
            uint offset = 52u + 32u * (uint)segments.Length;
            foreach (var seg in segments)
            {
                w.Write(1u); w.Write(offset); w.Write(seg.Address); w.Write(seg.Address);   // PT_LOAD
                // File and memory sizes are equal, flags 5 mean read and execute, and the
                // alignment is 4.
                w.Write((uint)seg.Data.Length); w.Write((uint)seg.Data.Length); w.Write(5u); w.Write(4u);
                offset += (uint)seg.Data.Length;
            }
            foreach (var seg in segments)
                w.Write(seg.Data);
            return s.ToArray();
        }
    }
}
