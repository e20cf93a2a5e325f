using System.Drawing;
using System.Drawing.Printing;

namespace LZ6.Helper
{
    /// <summary>
    /// The counting pass: runs a document through its PrintPage handler onto a bitmap, sends
    /// nothing to a printer, and counts the pages.
    /// </summary>
    public class PageCountPrintController : PrintController
    {
        private int pages = 0;
        private Bitmap page = new Bitmap(1, 1);

        public static int GetPageCount(PrintDocument document)
        {
            PrintController old = document.PrintController;
            PageCountPrintController counter = new PageCountPrintController();
            document.PrintController = counter;
            try
            {
                document.Print();
            }
            finally
            {
                document.PrintController = old;
            }
            return counter.pages;
        }

        public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
        {
            pages++;
            return Graphics.FromImage(page);
        }
    }
}
