/*
 * A button that, after normal painting, draws a second bold red label near its bottom-left corner
 * from a designer-editable property.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RemoteControl
{
    class RButton : Button
    {
        protected override void OnPaint(PaintEventArgs pevent)
        {
            // Base painting runs first so the red label lands on top of the standard face.
            base.OnPaint(pevent);

            // The label starts 5 px from the left and 20 px above the bottom edge, so on a 30 px
            // button y is 10.
            using (Font font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold))
            using (SolidBrush brush = new SolidBrush(Color.Red))
                pevent.Graphics.DrawString(Text2, font, brush, new Point(5, this.ClientSize.Height - 20));
        }

        /// <summary>
        /// An empty-string default stops the designer from serializing an unset label.
        /// </summary>
        [Category ("Appearance")]
        [Description("Red key label painted in the bottom-left corner (e.g. \"F1\").")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Text2 { get; set; } = "";
    }
}
