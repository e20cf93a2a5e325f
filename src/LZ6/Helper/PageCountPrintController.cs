using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;

namespace LZ6.Helper
{
    /// <summary>
    /// The counting pass: runs a document's PrintPage handler onto a bitmap, page after page,
    /// and counts the pages. It does not go through PrintDocument.Print, nor read the page's
    /// margins: both ask for an installed printer (Mono throws InvalidPrinterException without
    /// one), and the PDF export counts its pages on a machine without a printer too. The margin
    /// bounds are the page, as MainGui prints without margins and passes its PDF pages so.
    /// </summary>
    public static class PageCountPrintController
    {
        public static int GetPageCount(PrintDocument document)
        {
            MethodInfo onPrintPage = typeof(PrintDocument).GetMethod("OnPrintPage", BindingFlags.Instance | BindingFlags.NonPublic);
            PageSettings settings = document.DefaultPageSettings;
            Rectangle bounds = settings.Bounds;
            int pages = 0;
            using (Bitmap page = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(page))
            {
                PrintPageEventArgs e;
                do
                {
                    e = new PrintPageEventArgs(g, bounds, bounds, settings);
                    onPrintPage.Invoke(document, new object[] { e });
                    pages++;
                } while (e.HasMorePages && !e.Cancel);
            }
            return pages;
        }
    }
}
