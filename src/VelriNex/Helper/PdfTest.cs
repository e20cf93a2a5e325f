/*
 * Builds a one-page configuration report as a PDF and opens it. A dialog first collects the print
 * details, and cancelling it returns before any device is read. The device mode, hardware info,
 * EEPROM contents and status data are then read over the controller's USB connection. These are
 * drawn as text in boxes on the page, and the file is saved in the data folder under a
 * time-stamped name and opened with the program path read from the registry.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using LZ6.Gui;
using Microsoft.Win32;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using USB;

namespace VelriNex.Helper 
{
    class PdfTest
    {

        /// <summary>
        /// Used for the readable timestamp in the page title.
        /// </summary>
        public static string datePatt = "dd.MM.yyyy HH:mm";
        /// <summary>
        /// Used in the file name: digits only plus one underscore, so names sort by time and
        /// contain no colon, which Windows does not allow in file names. Reports made within the
        /// same minute get the same name.
        /// </summary>
        public static string datePatt2 = "yyyyMMdd_HHmm";

        public static void test()
        {
            PrintInput pi = new PrintInput(true);
            if (pi.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                return;
            PrInf inf = pi.GetPrintInfo();

            USBConnectionBase usb = Controller.getInstance().usb;
            // Each device read that fails is replaced by the fallback text passed to
            // Tools.ToStringOr, so the report is still produced.
            string cfg = "mode=" + usb.GetMode() + "\n" +
                Tools.ToStringOr(usb.getHardwareInfo(), "Error: Could not read Hardware info") + "\n" +
                Tools.ToStringOr(usb.ReadEeprom(), "Error: Could not read eeprom data");

            // Status data is always formatted with the German culture, whatever culture the
            // interface uses.
            string data = Tools.ToStringOr(usb.readStatusData(CultureInfo.CreateSpecificCulture("de-DE")), "Error: Could not read status data");
            String campaign = inf.getString(Gui.MainGui.GetRM(),Gui.MainGui.GetCulture());

            // Reads the default value of the key; String.Empty is returned when that value is
            // absent.
            String reader = (String)Registry.GetValue("HKEY_CLASSES_ROOT\\Software\\Adobe\\Acrobat\\Exe", String.Empty, String.Empty);

            // Create new document
            PdfDocument document = new PdfDocument();
            PdfPage page = document.AddPage();
            XGraphics gfx = XGraphics.FromPdfPage(page);
            XFont font = new XFont("Arial", 10, XFontStyleEx.Regular);
            XFont bigFont = new XFont("Arial", 15, XFontStyleEx.Regular);
            XTextFormatter tf = new XTextFormatter(gfx);
            // XRect takes x, y, width and height in points, measured from the top-left corner of
            // the page.
            XRect rect = new XRect(40, 40, 500, 40);
            gfx.DrawRectangle(XBrushes.White, rect);
            tf.DrawString("LZ6 - Konfiguration " + DateTime.Now.ToString(datePatt), bigFont, XBrushes.Black,
                rect, XStringFormats.TopLeft);

            rect = new XRect(40, 100, 270, 220);
            gfx.DrawRectangle(XBrushes.White, rect);
            tf.DrawString(campaign, font, XBrushes.Black, rect, XStringFormats.TopLeft);
            // This box starts at x=310, right of the campaign box drawn above.
            rect = new XRect(310, 100, 250, 220);
            gfx.DrawRectangle(XBrushes.White, rect);
            tf.DrawString(cfg, font, XBrushes.Black, rect, XStringFormats.TopLeft);
            // The status box sits below the two upper boxes, which end at y=320.
            rect = new XRect(40, 400, 200, 220);
            gfx.DrawRectangle(XBrushes.White, rect);
            tf.DrawString(data, font, XBrushes.Black, rect, XStringFormats.TopLeft);
            

            // The "HHmm" pattern uses the 24-hour clock, so morning and afternoon reports get
            // different names.
            string filename = Tools.getDataFolder() + "//" + DateTime.Now.ToString(datePatt2) + "_Lz6CFG.pdf";
            
            // A file that already has this name is replaced.
            document.Save(filename);
            Process.Start(reader, "\"" + filename + "\"");

        }
    }
}
