/*
 * Starts the unit's main view and checks its tree: the LZ6 root with seven children, the two nodes
 * below the first child, and the last child's text. It then switches expert mode off and on
 * through the central object and checks the children of the first child each time.
 */
using System.Linq;
using System.Windows.Forms;
using LZ6.Gui;
using Xunit;

namespace VelriNex.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheTreeOfTheUnit()
        {
            Unit.Plug();
            var mg = Unit.Start();
            TreeView tree = Unit.Find<TreeView>(mg, "treeView1");
            // The first root node is the LZ6 unit, and all later checks walk down from it.
            TreeNode lz6 = tree.Nodes[0];
            Assert.Equal("LZ6", lz6.Text);
            Assert.Equal(7, lz6.Nodes.Count);
            Assert.Equal(new[] { "System-Eigenschaften", "Firmware Update" },
                new[] { lz6.Nodes[0].Nodes[0].Text, lz6.Nodes[0].Nodes[1].Text });
            // Index 6 is the last of the seven children counted above.
            Assert.Equal("Motorlinie 6", lz6.Nodes[6].Text);
            // Expert mode off takes the Firmware Update node away, on puts it back below the module.
            TN_Zentrale z = mg.getKompaktZentrale();
            z.SwitchExpertenModus(false);
            Assert.Equal(new[] { "System-Eigenschaften" }, lz6.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            z.SwitchExpertenModus(true);
            // The order is checked as well, so Firmware Update must come back second.
            Assert.Equal(new[] { "System-Eigenschaften", "Firmware Update" }, lz6.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("LZ6 Konfiguration", mg.Text);
            // Runs only if every assertion before it passes.
            mg.Dispose();
        }
    }
}
