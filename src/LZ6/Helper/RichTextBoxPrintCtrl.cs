using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace LZ6.Helper
{
    /// <summary>
    /// A RichTextBox that prints its text page by page. There is no EM_FORMATRANGE here, so the
    /// text is drawn with Graphics, each character in its own font, line by line, wrapped at the
    /// page's margins.
    /// </summary>
    public class RichTextBoxPrintCtrl : RichTextBox
    {
        /// <summary>
        /// Draws the lines from charFrom on that fit on the page, up to charTo, and returns the
        /// index of the next character to print.
        /// </summary>
        public int Print(int charFrom, int charTo, PrintPageEventArgs e)
        {
            string text = Text;
            // in pixels at the page's resolution: libgdiplus draws point sizes at 96 dpi whatever
            // the bitmap's resolution
            float dpi = e.Graphics.DpiY;
            Font last = null;
            Font[] fonts = new Font[charTo - charFrom];
            for (int k = 0; k < fonts.Length; k++)
            {
                Select(charFrom + k, 1);
                Font f = SelectionFont ?? Font;
                fonts[k] = k > 0 && f.Equals(last) ? fonts[k - 1] : new Font(f.FontFamily, f.SizeInPoints * dpi / 72, f.Style, GraphicsUnit.Pixel);
                last = f;
            }
            // the padding spaces of the labels count
            StringFormat sf = new StringFormat(StringFormat.GenericTypographic);
            sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            RectangleF area = e.MarginBounds;
            float y = area.Top;
            int next = charFrom;
            while (next < charTo)
            {
                // one line: runs of one font up to the line break or the right margin
                List<string> parts = new List<string>();
                List<Font> partFonts = new List<Font>();
                List<float> xs = new List<float>();
                float x = area.Left;
                float height = fonts[next - charFrom].GetHeight(e.Graphics);
                int i = next;
                bool wrapped = false;
                while (i < charTo && text[i] != '\n' && !wrapped)
                {
                    Font f = fonts[i - charFrom];
                    int end = i;
                    while (end < charTo && text[end] != '\n' && fonts[end - charFrom].Equals(f))
                        end++;
                    string s = text.Substring(i, end - i);
                    int chars, lines;
                    // libgdiplus' line can be taller than the font's height: the box is one of its lines
                    float lineHeight = e.Graphics.MeasureString(s, f, PointF.Empty, sf).Height;
                    e.Graphics.MeasureString(s, f, new SizeF(area.Right - x, lineHeight), sf, out chars, out lines);
                    if (chars < s.Length)
                    {
                        wrapped = true;
                        if (chars == 0 && x == area.Left)
                            chars = 1;
                        s = s.Substring(0, chars);
                    }
                    if (s.Length > 0)
                    {
                        parts.Add(s);
                        partFonts.Add(f);
                        xs.Add(x);
                        x += e.Graphics.MeasureString(s, f, PointF.Empty, sf).Width;
                        height = System.Math.Max(height, f.GetHeight(e.Graphics));
                    }
                    i += s.Length;
                }
                if (y + height > area.Bottom && y > area.Top)
                    break;
                for (int p = 0; p < parts.Count; p++)
                    e.Graphics.DrawString(parts[p], partFonts[p], Brushes.Black, xs[p], y, sf);
                y += height;
                // past the line break, or the space the line was wrapped at
                if (i < charTo && (!wrapped || text[i] == ' '))
                    i++;
                next = i;
            }
            return next;
        }
    }
}
