using System;
using System.Drawing;
using System.Windows.Forms;

namespace Comet3.Helpers
{
    internal static class RichTextBoxHelper
    {
        /// <summary>
        /// Appends <paramref name="text"/> in <paramref name="color"/> and keeps the view at the end.
        /// Safe to call from a worker thread (the append is posted to the box's thread); a box that is
        /// gone by then is left alone.
        /// </summary>
        public static void AppendColoredText(RichTextBox box, string text, Color color)
        {
            if (box == null || box.IsDisposed)
            {
                return;
            }

            if (box.InvokeRequired)
            {
                box.BeginInvoke(new Action(() => AppendColoredText(box, text, color)));
                return;
            }

            box.SelectionStart = box.TextLength;
            box.SelectionLength = 0;
            box.SelectionColor = color;
            box.AppendText(text);
            box.SelectionColor = box.ForeColor;
            box.ScrollToCaret();
        }
    }
}
