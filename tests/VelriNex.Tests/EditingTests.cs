/*
 * Drives the main window the way a user would, once per test, against a freshly plugged simulated
 * unit: a test plugs it, starts the window, and then clicks tree nodes, sets controls or runs menu
 * handlers. Results are checked by comparing text snapshots taken by Values before and after a
 * save, a load, a reload or a paste. Edit gives each motor line its own distinct settings from a
 * seed, so a value that ends up on the wrong line or is lost changes the snapshot. File dialogs
 * opened by handlers are answered through Dialogs.Answer.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LZ6.Gui;
using LZ6.Gui.TabPages;
using CheckGroupBox = LZ6.Helper.CheckGroupBox;
using VelriNex.Gui;
using Xunit;

namespace VelriNex.Tests
{
    /// <summary>
    /// Browsing the tree and editing the configuration: loading and saving .EMK files, copy and
    /// paste of a motor line, undoing the last changes.
    /// </summary>
    public class EditingTests
    {
        [Fact]
        public void EachNodeShowsItsPages()
        {
            // Plug runs before Start so the window loads against an empty state file in a fresh
            // folder.
            Unit.Plug();
            var mg = Unit.Start();
            TreeView tree = Unit.Find<TreeView>(mg, "treeView1");
            TabControl tabs = Unit.Find<TabControl>(mg, "tabControl1");
            TreeNode lz6 = tree.Nodes[0], modul = lz6.Nodes[0];

            // The root node shows no tab page at all; modul's first two children are the system
            // page and the firmware page.
            Assert.Empty(Select(tree, tabs, lz6));
            Assert.IsType<Status>(Select(tree, tabs, modul).Single());
            Assert.IsType<FirmwareUpdate>(Select(tree, tabs, modul.Nodes[1]).Single());
            for (int line = 1; line <= 6; line++)
            {
                TabPage page = Select(tree, tabs, lz6.Nodes[line]).Single();
                // The page must hold the node's own properties control, not a copy, so edits made
                // through it reach the node.
                Assert.Same(((TN_Modul)lz6.Nodes[line]).GetEigenschaften(), page.Controls[0]);
                Assert.Equal(lz6.Nodes[line].Text, page.Text);
            }
            // Shown last, so the page goes with the window: a detached one can take a mouse move
            // later, and its licence hint then throws (no top-level form) and ends the test host's UI.
            TabPage system = Select(tree, tabs, modul.Nodes[0]).Single();
            Assert.IsType<ControlModulSystemEigenschaften>(system.Controls[0]);
            // Without a licence key the network and wind-delay groups stay locked.
            Assert.False(Unit.Find<GroupBox>(system, "gb_Network").Enabled);
            Assert.False(Unit.Find<GroupBox>(system, "gb_Wind_Einschaltverzoegerung").Enabled);
            mg.Dispose();
        }

        [Fact]
        public void SavedFileLoadsBackAndUndoReturnsToIt()
        {
            // The state file's folder is also where the saved .EMK goes, so each run writes its
            // own file.
            string dir = Path.GetDirectoryName(Unit.Plug());
            var mg = Unit.Start();
            TN_Zentrale z = mg.getKompaktZentrale();
            Control system = z.GetControlModulSystemEigenschaften();
            Unit.Find<RadioButton>(system, "rb_CanModul").Checked = true;
            Unit.Find<NumericUpDown>(system, "nu_Schwellwert").Value = 12.5m;
            Unit.Find<NumericUpDown>(system, "nu_windEinVerz").Value = 42;
            Unit.Find<NumericUpDown>(system, "nu_windAusVerz").Value = 7;
            for (int line = 1; line <= 6; line++)
                Edit(z.GetMotorlinieEigenschaften(line), line);
            // The snapshot covers the system page and all six lines, each value marked when it is
            // locked.
            string edited = Values(mg);

            string file = Path.Combine(dir, "anlage.EMK");
            Dialogs.Answer(() => Menu(mg, "kOnfigurationSpeichernUnterToolStripMenuItem_Click"), Dialogs.File(file));
            // Word 5 holds line 3's switch-off time, word 29 the wind threshold in tenths.
            string xml = File.ReadAllText(file);
            // 239 is Edit's 80 * 3 - 1 for seed 3; 125 is the threshold 12.5 in tenths.
            Assert.Contains("<unsignedInt>239</unsignedInt>", xml);
            Assert.Contains("<unsignedInt>125</unsignedInt>", xml);

            Unit.Find<RadioButton>(system, "rb_NA").Checked = true;
            // Seeds 2 to 7 change every line, so an equal snapshot after the load proves the file
            // was applied to each line.
            for (int line = 1; line <= 6; line++)
                Edit(z.GetMotorlinieEigenschaften(line), line + 1);
            Dialogs.Answer(() => Menu(mg, "konfigurationLadenToolStripMenuItem_Click"), Dialogs.File(file));
            Assert.Equal(edited, Values(mg));
            // Line 1's run time is switched on by the load, line 2's off: its field follows.
            Assert.True(Unit.Find<NumericUpDown>(z.GetMotorlinieEigenschaften(1), "nu_Lueftungslaufzeit").Enabled);
            Assert.False(Unit.Find<NumericUpDown>(z.GetMotorlinieEigenschaften(2), "nu_Lueftungslaufzeit").Enabled);

            // After the load, both edits must be discarded by the reload handler and the loaded
            // values restored.
            Unit.Find<NumericUpDown>(system, "nu_Schwellwert").Value = 3;
            Edit(z.GetMotorlinieEigenschaften(4), 2);
            mg.ReloadConfigFromCM_Click(null, EventArgs.Empty);
            Assert.Equal(edited, Values(mg));
            mg.Dispose();
        }

        [Fact]
        public void PasteGivesAnotherLineTheCopiedSettings()
        {
            Unit.Plug();
            var mg = Unit.Start();
            TreeView tree = Unit.Find<TreeView>(mg, "treeView1");
            TN_Zentrale z = mg.getKompaktZentrale();
            Edit(z.GetMotorlinieEigenschaften(2), 2);
            string copied = Values(z.GetMotorlinieEigenschaften(2));

            tree.SelectedNode = z.Nodes[2];
            mg.kopierenToolStripMenuItem_Click(null, EventArgs.Empty);
            Edit(z.GetMotorlinieEigenschaften(2), 3);
            tree.SelectedNode = z.Nodes[5];
            mg.einfügenToolStripMenuItem_Click(null, EventArgs.Empty);

            Assert.Equal(copied, Values(z.GetMotorlinieEigenschaften(5)));
            // The paste must not write the clipboard back into the source line.
            Assert.NotEqual(copied, Values(z.GetMotorlinieEigenschaften(2)));
            mg.Dispose();
        }

        private static TabPage[] Select(TreeView tree, TabControl tabs, TreeNode node)
        {
            // Setting SelectedNode is expected to rebuild the tab pages before it returns, so they
            // can be read right away.
            tree.SelectedNode = node;
            return tabs.TabPages.Cast<TabPage>().ToArray();
        }

        /// <summary>
        /// Distinct settings for seed 1..7 on a motor line page; seeds 2 and 4 switch one timed
        /// function off, which keeps its time as 0.
        /// </summary>
        private static void Edit(Control line, int seed)
        {
            Unit.Find<CheckBox>(line, "cb_Lüft_Bus").Checked = seed % 2 == 1;
            Unit.Find<CheckBox>(line, "cb_startstop").Checked = seed % 3 == 0;
            Unit.Find<CheckBox>(line, "cb_PositionierbefehlperBus").Checked = seed > 3;
            // Each field follows its seed; for example, seed 5 gives bus on, start/stop off,
            // positioning by bus on, switch-off 399, run time 51 and duration 1005.
            Unit.Find<NumericUpDown>(line, "nu_MotorlinienAbschalt").Value = 80 * seed - 1;
            Unit.Find<CheckGroupBox>(line, "cgb_Lueftungslaufzeit").Checked = seed != 2;
            Unit.Find<NumericUpDown>(line, "nu_Lueftungslaufzeit").Value = seed != 2 ? 10 * seed + 1 : 0;
            Unit.Find<CheckGroupBox>(line, "cgb_Lueftungsdauer").Checked = seed != 4;
            Unit.Find<NumericUpDown>(line, "nu_Lueftungsdauer").Value = seed != 4 ? 1000 + seed : 0;
        }

        /// <summary>
        /// Every setting shown below c, with whether it can be edited.
        /// </summary>
        private static string Values(Control c)
        {
            if (c is MainGui)
            {
                TN_Zentrale z = ((MainGui)c).getKompaktZentrale();
                return Values(z.GetControlModulSystemEigenschaften()) + string.Concat(
                    Enumerable.Range(1, 6).Select(line => Values(z.GetMotorlinieEigenschaften(line))));
            }
            // Dialogs.All walks the controls depth first, so snapshots of the same page list their
            // controls in the same order. This is why they can be compared as strings. Controls
            // that hold no setting give an empty string and are dropped.
            return string.Concat(Dialogs.All(c).Select(x =>
                x is CheckBox ? x.Name + "=" + ((CheckBox)x).Checked :
                x is RadioButton ? x.Name + "=" + ((RadioButton)x).Checked :
                x is CheckGroupBox ? x.Name + "=" + ((CheckGroupBox)x).Checked :
                x is NumericUpDown ? x.Name + "=" + ((NumericUpDown)x).Value + (x.Enabled ? "" : "/locked") :
                "").Where(s => s != "").Select(s => s + " "));
        }

        private static void Menu(MainGui mg, string handler)
        {
            // Menu handlers are private, so they are called by reflection with a null sender. An
            // exception a handler throws reaches the test wrapped in a TargetInvocationException.
            typeof(MainGui).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(mg, new object[] { null, EventArgs.Empty });
        }
    }
}
