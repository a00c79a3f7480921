// Stands in for CartesianChart of the LiveChartsCore.SkiaSharpView.WinForms package (not served
// here): a WinForms control with the members the program sets, drawn by the served
// LiveChartsCore.SkiaSharpView SKCartesianChart into an image copied to the control in OnPaint.
// It has no pointer interaction (no pan, zoom or tooltips).
using System.Drawing.Imaging;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.Measure;
using LiveChartsCore.SkiaSharpView.SKCharts;
using SkiaSharp;

namespace LiveChartsCore.SkiaSharpView.WinForms;

public class CartesianChart : Control
{
    private readonly SKCartesianChart _chart = new();

    public CartesianChart()
    {
        SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                 ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
    }

    public IEnumerable<ISeries> Series
    {
        get => _chart.Series;
        set { _chart.Series = value; Invalidate(); }
    }

    public IEnumerable<ICartesianAxis> XAxes
    {
        get => _chart.XAxes;
        set { _chart.XAxes = value; Invalidate(); }
    }

    public IEnumerable<ICartesianAxis> YAxes
    {
        get => _chart.YAxes;
        set { _chart.YAxes = value; Invalidate(); }
    }

    public ZoomAndPanMode ZoomMode
    {
        get => _chart.ZoomMode;
        set => _chart.ZoomMode = value;
    }

    public TooltipPosition TooltipPosition
    {
        get => _chart.TooltipPosition;
        set => _chart.TooltipPosition = value;
    }

    public LegendPosition LegendPosition
    {
        get => _chart.LegendPosition;
        set { _chart.LegendPosition = value; Invalidate(); }
    }

    public TimeSpan AnimationsSpeed
    {
        get => _chart.AnimationsSpeed;
        set => _chart.AnimationsSpeed = value;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        int w = ClientSize.Width, h = ClientSize.Height;
        if (w < 1 || h < 1) return;

        _chart.Width = w;
        _chart.Height = h;
        _chart.Background = new SKColor(BackColor.R, BackColor.G, BackColor.B, BackColor.A);
        using var image = _chart.GetImage();
        using var bitmap = new Bitmap(w, h, PixelFormat.Format32bppPArgb);
        var bits = bitmap.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppPArgb);
        try
        {
            // GDI+ 32bpp PArgb is BGRA premultiplied in memory, the layout asked of Skia here.
            image.ReadPixels(new SKImageInfo(w, h, SKColorType.Bgra8888, SKAlphaType.Premul), bits.Scan0, bits.Stride, 0, 0);
        }
        finally
        {
            bitmap.UnlockBits(bits);
        }
        e.Graphics.DrawImageUnscaled(bitmap, 0, 0);
    }
}
