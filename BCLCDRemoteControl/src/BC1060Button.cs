/*
 * Button subclass that, on every paint, sets its window region to its full client rectangle before
 * the standard button drawing runs.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace BCLCDRemoteControl
{
    class BC1060Button : Button
    {
        protected override void OnPaint(PaintEventArgs pevent)
        {
            GraphicsPath grPath = new GraphicsPath();
            grPath.AddRectangle(new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height));
            // The region clips both drawing and mouse hit-testing to this rectangle.
            this.Region = new Region(grPath);
            base.OnPaint(pevent);
        }
    }
}
