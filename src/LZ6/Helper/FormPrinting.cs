using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace LZ6.Helper
{
    /// <summary>
    /// Prints a control as it looks on screen. A control taller than the page goes on over the
    /// next pages; PrintPage says whether it does.
    /// </summary>
    public class FormPrinting
    {
        private static readonly bool mono = System.Type.GetType("Mono.Runtime") != null;
        private Control control;
        private int printedHeight = 0;

        public FormPrinting(Form form)
        {
        }

        public void InitPrinting(ref PrintDocument document)
        {
            control = null;
            printedHeight = 0;
        }

        public void setcontrol(Control c)
        {
            if (c != control)
                printedHeight = 0;
            control = c;
        }

        /// <summary>
        /// Draws the next part of the control into the page's margins; true while more of it is
        /// left for the next page.
        /// </summary>
        public bool PrintPage(object sender, PrintPageEventArgs e)
        {
            Size size = control.Size;
            if (control is ScrollableControl)
            {
                Size min = ((ScrollableControl)control).DisplayRectangle.Size;
                size = new Size(System.Math.Max(size.Width, min.Width), System.Math.Max(size.Height, min.Height));
            }
            Size old = control.Size;
            control.Size = size;
            using (Bitmap bmp = new Bitmap(size.Width, size.Height))
            {
                draw(control, bmp, Point.Empty);
                control.Size = old;
                Rectangle area = e.MarginBounds;
                int height = System.Math.Min(size.Height - printedHeight, area.Height);
                int width = System.Math.Min(size.Width, area.Width);
                e.Graphics.DrawImage(bmp, new Rectangle(area.X, area.Y, width, height),
                    new Rectangle(0, printedHeight, width, height), GraphicsUnit.Pixel);
                printedHeight += height;
            }
            if (printedHeight < size.Height)
                return true;
            printedHeight = 0;
            return false;
        }

        /// <summary>
        /// Mono's DrawToBitmap paints the control alone, .NET's its children too: on Mono the
        /// visible children are drawn over it, the hindmost first.
        /// </summary>
        private static void draw(Control c, Bitmap bmp, Point at)
        {
            c.DrawToBitmap(bmp, new Rectangle(at, c.Size));
            if (!mono)
                return;
            for (int i = c.Controls.Count - 1; i >= 0; i--)
            {
                Control child = c.Controls[i];
                if (child.Visible)
                    draw(child, bmp, new Point(at.X + child.Left, at.Y + child.Top));
            }
        }
    }
}
