using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using VelriNex.Gui;
using Xunit;

namespace VelriNex.Tests
{
    public class PrintTests
    {
        /// <summary>
        /// Datei > PDF der Anlagenkonfiguration erzeugen...: the header, the status page,
        /// System-Eigenschaften and the six motor lines are 9 pages, put 1, 2 or 4 on a sheet.
        /// </summary>
        [Theory]
        [InlineData("1", 9)]
        [InlineData("2", 5)]
        [InlineData("4", 3)]
        public void PdfHasTheConfigurationPages(string perSheet, int sheets)
        {
            string state = Unit.Plug();
            string pdf = Path.Combine(Path.GetDirectoryName(state), "Konfiguration.pdf");
            MainGui mg = Unit.Start();
            string template = TemplateWhereTheProgramLooks();
            MethodInfo handler = typeof(MainGui).GetMethod("alleAlsPDFToolStripMenuItem_Click", BindingFlags.Instance | BindingFlags.NonPublic);
            try
            {
                Dialogs.Answer(() => handler.Invoke(mg, new object[] { null, EventArgs.Empty }),
                    Dialogs.File(pdf),
                    f =>
                    {
                        Unit.Find<TextBox>(f, "UserName").Text = "Erika Muster";
                        Unit.Find<ComboBox>(f, "cb_Pages").SelectedItem = perSheet;
                        f.DialogResult = DialogResult.OK;
                    });
                // Drucker Einstellungen shows the print document's page settings after the export
                PrintDocument doc = (PrintDocument)typeof(MainGui).GetField("printDocument1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(mg);
                Assert.NotNull(doc.DefaultPageSettings);
            }
            finally
            {
                File.Delete(template);
                mg.Dispose();
            }
            Assert.Equal(sheets, PdfReader.Open(pdf, PdfDocumentOpenMode.Import).PageCount);
        }

        /// <summary>
        /// A motor line's page, whose tab is not shown, is printed with its settings.
        /// </summary>
        [Fact]
        public void PageOfAHiddenTabIsPrintedWithItsControls()
        {
            Unit.Plug();
            MainGui mg = Unit.Start();
            Control line = mg.getKompaktZentrale().GetMotorlinieEigenschaften(3);
            int dark = 0;
            using (Bitmap page = new Bitmap(650, 918))
            {
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    Rectangle r = new Rectangle(0, 0, 650, 918);
                    LZ6.Helper.FormPrinting fp = new LZ6.Helper.FormPrinting(mg);
                    fp.setcontrol(line);
                    fp.PrintPage(null, new PrintPageEventArgs(g, r, r, new PageSettings()));
                }
                for (int x = 0; x < page.Width; x++)
                    for (int y = 0; y < page.Height; y++)
                        if (page.GetPixel(x, y).GetBrightness() < 0.3)
                            dark++;
            }
            mg.Dispose();
            Assert.True(dark > 500, dark + " dark pixels");
        }

        /// <summary>
        /// The test host is not the program: Application.StartupPath, where Initprint loads the
        /// header template from, is the host's folder. The template is put there for the test.
        /// </summary>
        private static string TemplateWhereTheProgramLooks()
        {
            string resources = Path.Combine(Application.StartupPath, "resources");
            Directory.CreateDirectory(resources);
            string template = Path.Combine(resources, "template_de-DE.rtf");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resources", "template_de-DE.rtf"), template, true);
            return template;
        }
    }
}
