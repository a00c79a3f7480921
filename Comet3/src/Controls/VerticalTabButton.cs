/*
 * Owner-drawn button for a vertical tab strip: it paints its own background, an accent on the
 * right edge, and its text turned 90° with an optional icon above the text. Mouse enter and leave
 * set _hovered and force a repaint, so OnPaint can switch to HoverColor.
 * GetPreferredVerticalHeight measures the same top-to-bottom layout that OnPaint draws, so a
 * container can size the button to fit.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Comet3.Controls {
	public class VerticalTabButton : Button {
		private const int AccentThickness = 3;

		private const int IconTopPadding = 9;

		private const int IconTextGap = 5;

		private const int TextEndPadding = 12;

		private bool _hovered;

		/// <summary>
		/// The text is drawn rotated, so its measured horizontal width becomes the height it needs.
		/// For example, with no image and a width of 40.3, the result is 9 + 41 + 12 = 62; a 16px
		/// image adds 16 + 5 for 83.
		/// </summary>
		public int GetPreferredVerticalHeight() {
			using Graphics g = CreateGraphics();
			var textWidth = g.MeasureString(Text, Font).Width;
			var textLength = (int)Math.Ceiling(textWidth);
			int iconSpace = Image is null ? IconTopPadding : IconTopPadding + Image.Height + IconTextGap;
			return iconSpace + textLength + TextEndPadding;

		}
		[DefaultValue(false)]
		public bool RotateIcon { get; set; }
		protected override void OnMouseEnter(EventArgs e) {
			_hovered = true;
			Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e) {
			_hovered = false;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnPaint(PaintEventArgs e) {
			Graphics g = e.Graphics;
			// Transparent marks each color property as unset: HoverColor falls back to BackColor,
			// StripColor to the parent's back color, and AccentColor to the background.
			Color bg = _hovered && HoverColor != Color.Transparent ? HoverColor : BackColor;
			Color stripColor = StripColor != Color.Transparent ? StripColor
				: Parent?.BackColor ?? bg;

			g.SmoothingMode = SmoothingMode.None;
			using (SolidBrush stripBrush = new SolidBrush(stripColor)) {
				g.FillRectangle(stripBrush, ClientRectangle);
			}

			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.PixelOffsetMode = PixelOffsetMode.None;
			using (GraphicsPath accentShape = UI.TabShape.RightRoundedPath(Width, Height, 5)) {
				using (SolidBrush accentBrush = new SolidBrush(AccentColor != Color.Transparent ? AccentColor : bg)) {
					g.FillPath(accentBrush, accentShape);
				}
			}
			// Filling all but the last AccentThickness pixels with the background leaves only the
			// part of the accent shape in that right-hand strip visible.
			g.SmoothingMode = SmoothingMode.None;
			using (SolidBrush bgBrush = new SolidBrush(bg)) {
				g.FillRectangle(bgBrush, 0, 0, Width - AccentThickness, Height);
			}

			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.InterpolationMode = InterpolationMode.HighQualityBicubic;
			float barCenterX = (Width - AccentThickness) / 2f;

			int iconBottom = 0;
			if (Image is not null) {
				int iw = Image.Width, ih = Image.Height;
				if (RotateIcon) {
					float centerY = IconTopPadding + ih / 2f;
					g.TranslateTransform(barCenterX, centerY);
					g.RotateTransform(90);
					g.DrawImage(Image, -iw / 2f, -ih / 2f, iw, ih);
					// The transform is reset here so the icon's rotation does not stack onto the
					// text transform below.
					g.ResetTransform();
				} else {
					g.DrawImage(Image, barCenterX - iw / 2f, IconTopPadding, iw, ih);
				}
				iconBottom = IconTopPadding + ih + IconTextGap;
			}

			using var textBrush = new SolidBrush(ForeColor);
			var hasImage = Image is not null;
			using var sf = new StringFormat {
				Alignment = hasImage ? StringAlignment.Near : StringAlignment.Center,
				LineAlignment = StringAlignment.Center
			};
			// With an icon, the text starts just below it (Near alignment along the rotated axis);
			// without one, it is centred on the button's middle.
			g.TranslateTransform(barCenterX, hasImage ? iconBottom : Height / 2f);
			g.RotateTransform(90f);
			g.DrawString(Text, Font, textBrush, 0, 0, sf);
			g.ResetTransform();
		}

		[DefaultValue(typeof(Color), "Transparent")]
		public Color AccentColor { get; set; } = Color.Transparent;
		[DefaultValue(typeof(Color), "Transparent")]
		public Color HoverColor { get; set; } = Color.Transparent;

		[DefaultValue(typeof(Color), "Transparent")]
		public Color StripColor { get; set; } = Color.Transparent;
	}
}
