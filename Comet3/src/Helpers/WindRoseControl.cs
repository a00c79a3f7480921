using System.Drawing.Drawing2D;
using System.Globalization;
using Comet3.Properties;
using Comet3.UI;

namespace Comet3.Helpers;

/// <summary>
/// Paints a <see cref="WindRoseData"/>: one stacked bar per direction sector (speed classes from
/// the centre outward), percentage rings, compass labels and a speed legend. When the data has no
/// rose to show, the reason is painted instead.
/// </summary>
internal sealed class WindRoseControl : Control
{
    // Speed classes, light to dark, then coral for the strongest winds.
    private static readonly Color[] ClassColors =
    {
        Color.FromArgb(173, 216, 230), Color.FromArgb(110, 170, 220), Color.FromArgb(60, 109, 163),
        Color.FromArgb(44, 80, 120), Color.FromArgb(240, 160, 40), Color.FromArgb(255, 105, 82)
    };

    private const int LegendWidth = 170;
    private const int HeaderHeight = 56;

    private WindRoseData? _data;

    public WindRoseControl()
    {
        SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                 ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        BackColor = Color.White;
    }

    /// <summary>The station or file the rose is drawn for, shown in the title.</summary>
    public string SourceLabel { get; set; } = "";

    public WindRoseData? Data
    {
        get => _data;
        set
        {
            _data = value;
            Invalidate();
        }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        var data = _data;
        if (data == null || Width < 50 || Height < 50) return;

        var g = e.Graphics;
        g.SmoothingMode = SmoothingMode.AntiAlias;
        using var inkBrush = new SolidBrush(Theme.Ink);
        using var mutedBrush = new SolidBrush(Theme.MutedGray);

        // Title: {0} station; subtitle: {0} accepted rows, {1} speed header, {2} direction header,
        // {3} excluded rows.
        g.DrawString(string.Format(Resources.WindRose_Title, SourceLabel), Theme.Book(12f), inkBrush, 12, 8);
        string subtitle = data.ExcludedRows > 0 ? Resources.WindRose_SubtitleExcluded : Resources.WindRose_Subtitle;
        g.DrawString(string.Format(subtitle, data.AcceptedRows, data.Channels.SpeedHeader, data.Channels.DirectionHeader, data.ExcludedRows),
            Theme.Light(9f), mutedBrush, 12, 32);

        if (data.Status != WindRoseStatus.Ok)
        {
            string message = data.Status switch
            {
                WindRoseStatus.NoRows => Resources.WindRose_NoRows,
                WindRoseStatus.AllRejected => string.Format(Resources.WindRose_AllRejected, data.ExcludedRows),
                _ => string.Format(Resources.WindRose_AllCalm, data.CalmThreshold, data.Channels.SpeedUnitText)
            };
            using var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            g.DrawString(message, Theme.Light(11f), mutedBrush, new RectangleF(0, HeaderHeight, Width, Height - HeaderHeight), format);
            return;
        }

        var plot = new Rectangle(0, HeaderHeight, Math.Max(1, Width - LegendWidth), Height - HeaderHeight);
        float radius = Math.Min(plot.Width, plot.Height) / 2f - 28;
        if (radius < 10) return;
        var centre = new PointF(plot.X + plot.Width / 2f, plot.Y + plot.Height / 2f);

        // The outer ring is the largest sector total rounded up to a whole ring step.
        double max = Enumerable.Range(0, WindRoseData.SectorCount).Max(data.SectorPercent);
        double step = max <= 10 ? 2 : max <= 25 ? 5 : 10;
        double outer = Math.Max(step, Math.Ceiling(max / step) * step);
        float scale = (float)(radius / outer);

        using (var ringPen = new Pen(Theme.Hairline))
        {
            for (double ring = step; ring <= outer + 1e-9; ring += step)
            {
                float r = (float)ring * scale;
                g.DrawEllipse(ringPen, centre.X - r, centre.Y - r, 2 * r, 2 * r);
                g.DrawString(ring.ToString("0", CultureInfo.CurrentCulture) + "%", Theme.Light(7.5f), mutedBrush, centre.X + 2, centre.Y - r);
            }
        }

        // Each sector stacks its classes outward; painting the cumulative pies outermost first
        // leaves every class as a ring segment. Bearing 0 is north and GDI+ angle 0 is east.
        const float gap = 1.5f;
        for (int sector = 0; sector < WindRoseData.SectorCount; sector++)
        {
            float start = (float)(sector * WindRoseData.SectorWidth - WindRoseData.SectorWidth / 2 - 90) + gap;
            float sweep = (float)WindRoseData.SectorWidth - 2 * gap;
            double cumulative = data.SectorPercent(sector);
            for (int c = data.ClassCount - 1; c >= 0; c--)
            {
                float r = (float)cumulative * scale;
                if (r >= 0.5f)
                {
                    using var brush = new SolidBrush(ClassColors[Math.Min(c, ClassColors.Length - 1)]);
                    g.FillPie(brush, centre.X - r, centre.Y - r, 2 * r, 2 * r, start, sweep);
                }
                cumulative -= data.Percent[sector, c];
            }
        }

        // Compass names, N first and clockwise, comma-separated in one resource.
        var names = Resources.WindRose_Compass.Split(',');
        using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
        {
            for (int i = 0; i < names.Length; i++)
            {
                double angle = (i * 360.0 / names.Length - 90) * Math.PI / 180;
                float r = radius + 16;
                g.DrawString(names[i].Trim(), Theme.Book(8f), inkBrush,
                    centre.X + r * (float)Math.Cos(angle), centre.Y + r * (float)Math.Sin(angle), format);
            }
        }

        // Legend: heading {0} unit; one swatch per class; calm {0} threshold, {1} unit, {2} percent.
        float x = plot.Right + 8, y = plot.Y + 8;
        g.DrawString(string.Format(Resources.WindRose_LegendHeading, data.Channels.SpeedUnitText), Theme.Book(9f), inkBrush, x, y);
        y += 24;
        for (int c = 0; c < data.ClassCount; c++)
        {
            double low = c == 0 ? data.CalmThreshold : data.ClassEdges[c - 1];
            string text = c < data.ClassEdges.Length
                ? string.Format(CultureInfo.CurrentCulture, "{0:0.#} – {1:0.#}", low, data.ClassEdges[c])
                : string.Format(CultureInfo.CurrentCulture, "≥ {0:0.#}", low);
            using var brush = new SolidBrush(ClassColors[Math.Min(c, ClassColors.Length - 1)]);
            g.FillRectangle(brush, x, y + 2, 14, 14);
            g.DrawString(text, Theme.Light(9f), inkBrush, x + 20, y);
            y += 22;
        }
        g.DrawString(string.Format(Resources.WindRose_LegendCalm, data.CalmThreshold, data.Channels.SpeedUnitText, data.CalmPercent),
            Theme.Light(9f), mutedBrush, x, y + 6);
    }
}
