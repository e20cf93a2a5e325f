using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace LZ6.Helper
{
    /// <summary>
    /// A RichTextBox that prints its text page by page. There is no EM_FORMATRANGE here, so the
    /// text is drawn with Graphics, wrapped into the page's margins in the box's font.
    /// </summary>
    public class RichTextBoxPrintCtrl : RichTextBox
    {
        /// <summary>
        /// Draws the characters from charFrom to charTo that fit on the page and returns the index
        /// of the next character to print.
        /// </summary>
        public int Print(int charFrom, int charTo, PrintPageEventArgs e)
        {
            string text = Text.Substring(charFrom, charTo - charFrom);
            RectangleF area = e.MarginBounds;
            int chars, lines;
            e.Graphics.MeasureString(text, Font, area.Size, StringFormat.GenericTypographic, out chars, out lines);
            e.Graphics.DrawString(text.Substring(0, chars), Font, Brushes.Black, area, StringFormat.GenericTypographic);
            return charFrom + chars;
        }
    }
}
