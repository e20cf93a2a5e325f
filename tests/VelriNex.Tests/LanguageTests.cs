/*
 * Checks the language menu of the main window and that the choice is kept in an ini file for the
 * next start. Each test points Program's private static customSection at a VelriNex.ini in the
 * fresh HOME folder by reflection, and sets it back to null in finally so that later tests don't
 * see it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VelriNex.Gui;
using Xunit;

namespace VelriNex.Tests
{
    public class LanguageTests
    {
        private static ToolStripMenuItem Sprache(MainGui mg)
        {
            // The menu item is private, so it is read by reflection.
            return (ToolStripMenuItem)typeof(MainGui).GetField("spracheToolStripMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mg);
        }

        [Fact]
        public void SpracheSwitchesTheTextsAndTheNextStartKeepsTheChoice()
        {
            Unit.Plug();
            string ini = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "VelriNex.ini");
            FieldInfo config = typeof(Program).GetField("customSection", BindingFlags.NonPublic | BindingFlags.Static);
            config.SetValue(null, new CustomSection(ini));
            try
            {
                MainGui mg = Unit.Start();
                ToolStripMenuItem sprache = Sprache(mg);
                Assert.Equal(new[] { "Deutsch", "English" }, sprache.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).OrderBy(t => t));
                // Items are keyed by culture name, and clicking en-US switches the texts of the
                // open window at once.
                sprache.DropDownItems["en-US"].PerformClick();
                Assert.Equal("Language", sprache.Text);
                Assert.Equal("Motor line 6", Unit.Find<TreeView>(mg, "treeView1").Nodes[0].Nodes[6].Text);
                mg.Dispose();

                // A new CustomSection on the same path reads back what the click stored, as the
                // next program start would.
                config.SetValue(null, new CustomSection(ini));
                mg = Unit.Start();
                Assert.Equal("Language", Sprache(mg).Text);
                Sprache(mg).DropDownItems["de-DE"].PerformClick();
                Assert.Equal("Sprache", Sprache(mg).Text);
                mg.Dispose();
            }
            finally
            {
                config.SetValue(null, null);
            }
        }

        [Fact]
        public void AnIniLanguageThatIsNoCultureStartsInGerman()
        {
            Unit.Plug();
            string ini = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "VelriNex.ini");
            // Deutsch is a display name, not a culture name, and the window still comes up in
            // German.
            File.WriteAllText(ini, "Language=Deutsch\n");
            FieldInfo config = typeof(Program).GetField("customSection", BindingFlags.NonPublic | BindingFlags.Static);
            config.SetValue(null, new CustomSection(ini));
            try
            {
                MainGui mg = Unit.Start();
                Assert.Equal("Sprache", Sprache(mg).Text);
                mg.Dispose();
            }
            finally
            {
                config.SetValue(null, null);
            }
        }
    }
}
