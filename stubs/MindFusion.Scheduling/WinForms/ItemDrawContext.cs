// Stand-in for the missing calendar library (see README): what an item viewer draws an item with.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using MindFusion.Drawing;

namespace MindFusion.Scheduling.WinForms
{
	/// <summary>
	/// Draws items; the calendar makes one viewer of each type named by [ItemViewer].
	/// </summary>
	public interface IItemViewer
	{
		void Draw(ItemDrawContext context);
	}

	/// <summary>
	/// The item, where and how to draw it, and the default drawing helpers. Every helper draws on
	/// the current Graphics, which a viewer may replace.
	/// </summary>
	public class ItemDrawContext
	{
		internal ItemDrawContext(Calendar calendar, Item item, IGraphics graphics, Rectangle bounds, Style style,
			bool startsHere, bool endsHere, bool isHorizontal, bool showHeader, bool selected,
			bool showDescription, Resource resource)
		{
			Calendar = calendar;
			Item = item;
			Graphics = graphics;
			Bounds = bounds;
			Style = style;
			StartsHere = startsHere;
			EndsHere = endsHere;
			IsHorizontal = isHorizontal;
			_showHeader = showHeader;
			_showDescription = showDescription;
		}

		public Calendar Calendar { get; private set; }
		public Item Item { get; private set; }
		public IGraphics Graphics { get; set; }
		public Rectangle Bounds { get; private set; }
		public Style Style { get; private set; }
		public bool StartsHere { get; private set; }
		public bool EndsHere { get; private set; }
		public bool IsHorizontal { get; private set; }

		/// <summary>
		/// The body in Brush (or FillColor), the header in HeaderBrush with the header text (a
		/// horizontal bar is all header; a vertical item has a HeaderSize strip on top and the
		/// description below) and the four borders.
		/// </summary>
		public void DrawDefault()
		{
			Rectangle bounds = Bounds;
			if (bounds.Width <= 0 || bounds.Height <= 0)
				return;
			Graphics gdi = ((GdiGraphics)Graphics).Graphics;
			Calendar.FillRectangle(gdi, Style.Brush, Style.FillColor, bounds);

			Rectangle header = bounds;
			if (!IsHorizontal)
				header.Height = Math.Min(bounds.Height, Calendar.ItemSettings.HeaderSize);
			if (_showHeader && header.Height > 0)
			{
				Calendar.FillRectangle(gdi, Style.HeaderBrush, Color.Empty, header);
				Rectangle text = Inside(header);
				DrawHeaderText(ref text, false, false);
			}

			if (!IsHorizontal && _showDescription && !string.IsNullOrEmpty(Item.DescriptionText))
			{
				Rectangle body = Inside(new Rectangle(bounds.X, header.Bottom, bounds.Width, bounds.Bottom - header.Bottom));
				using (var brush = new System.Drawing.SolidBrush(TextColor(Style.TextColor)))
				using (var format = new StringFormat())
				{
					format.Trimming = StringTrimming.EllipsisWord;
					Graphics.DrawString(Item.DescriptionText, Style.Font ?? Calendar.Font, brush, body, format);
				}
			}

			int right = bounds.Right - 1, bottom = bounds.Bottom - 1;
			Line(Style.BorderLeftColor, bounds.X, bounds.Y, bounds.X, bottom);
			Line(Style.BorderTopColor, bounds.X, bounds.Y, right, bounds.Y);
			Line(Style.BorderRightColor, right, bounds.Y, right, bottom);
			Line(Style.BorderBottomColor, bounds.X, bottom, right, bottom);
		}

		/// <summary>
		/// Draws HeaderText in the rectangle (HeaderFont, HeaderTextColor, HeaderTextAlignment) and
		/// narrows the rectangle to the part the text used.
		/// </summary>
		public void DrawHeaderText(ref Rectangle bounds, bool measureOnly, bool wordWrap)
		{
			string text = Item.HeaderText ?? "";
			Font font = Style.HeaderFont ?? Style.Font ?? Calendar.Font;
			using (var format = new StringFormat())
			{
				format.Alignment = Style.HeaderTextAlignment == TextAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
				format.LineAlignment = StringAlignment.Center;
				format.Trimming = StringTrimming.EllipsisCharacter;
				if (!wordWrap)
					format.FormatFlags = StringFormatFlags.NoWrap;

				GdiGraphics gdi = Graphics as GdiGraphics;
				SizeF size = gdi != null ? gdi.Graphics.MeasureString(text, font, Math.Max(1, bounds.Width), format) :
					Graphics.MeasureString(text, font);
				int used = Math.Min(bounds.Width, (int)Math.Ceiling(size.Width));

				if (!measureOnly && text.Length > 0 && bounds.Width > 0 && bounds.Height > 0)
				{
					using (var brush = new System.Drawing.SolidBrush(TextColor(Style.HeaderTextColor)))
						Graphics.DrawString(text, font, brush, bounds, format);
				}
				if (format.Alignment == StringAlignment.Center)
					bounds.X += (bounds.Width - used) / 2;
				bounds.Width = used;
			}
		}

		/// <summary>
		/// Draws the image at its own size at the given place in the rectangle, clipped to it.
		/// </summary>
		public void DrawImage(Image image, Rectangle bounds, ImageAlignment alignment)
		{
			if (image == null)
				return;
			int w = image.Width, h = image.Height, x, y;
			switch (alignment)
			{
				case ImageAlignment.TopLeft:
				case ImageAlignment.MiddleLeft:
				case ImageAlignment.BottomLeft: x = bounds.Left; break;
				case ImageAlignment.TopCenter:
				case ImageAlignment.BottomCenter: x = bounds.Left + bounds.Width / 2 - w / 2; break;
				case ImageAlignment.TopRight:
				case ImageAlignment.MiddleRight:
				case ImageAlignment.BottomRight: x = bounds.Right - w; break;
				default: return;
			}
			switch (alignment)
			{
				case ImageAlignment.TopLeft:
				case ImageAlignment.TopCenter:
				case ImageAlignment.TopRight: y = bounds.Top; break;
				case ImageAlignment.MiddleLeft:
				case ImageAlignment.MiddleRight: y = bounds.Top + bounds.Height / 2 - h / 2; break;
				default: y = bounds.Bottom - h; break;
			}

			Rectangle place = new Rectangle(x, y, w, h);
			Rectangle shown = Rectangle.Intersect(place, bounds);
			if (shown.Width <= 0 || shown.Height <= 0)
				return;
			Graphics.DrawImage(image, shown, shown.X - x, shown.Y - y, shown.Width, shown.Height, GraphicsUnit.Pixel, null);
		}

		/// <summary>
		/// A circular arrow in the square at the rectangle's start.
		/// </summary>
		public void DrawRecurrenceIcon(ref Rectangle bounds, bool measureOnly)
		{
			Rectangle square = Square(ref bounds);
			if (measureOnly || square.Width < 4)
				return;
			GraphicsState state = BeginGlyph();
			Color color = TextColor(Style.HeaderTextColor);
			RectangleF ring = Inset(square, 0.2f);
			float cx = ring.X + ring.Width / 2, cy = ring.Y + ring.Height / 2, r = ring.Width / 2;
			using (var pen = new Pen(color, Math.Max(1, square.Width / 8f)))
			using (var path = new GraphicsPath())
			{
				path.AddArc(ring, -60, 290);
				Graphics.DrawPath(pen, path);
			}
			// The arrow head at the arc's end (230 degrees), pointing along it.
			double end = 230 * Math.PI / 180;
			float ex = cx + r * (float)Math.Cos(end), ey = cy + r * (float)Math.Sin(end);
			float tx = -(float)Math.Sin(end), ty = (float)Math.Cos(end);
			float nx = (float)Math.Cos(end), ny = (float)Math.Sin(end);
			float s = square.Width / 5f;
			using (var brush = new System.Drawing.SolidBrush(color))
				Graphics.FillPolygon(brush, new[] {
					Pt(ex + tx * s, ey + ty * s),
					Pt(ex - nx * s, ey - ny * s),
					Pt(ex + nx * s, ey + ny * s) });
			Graphics.Restore(state);
		}

		/// <summary>
		/// A bell in the square at the rectangle's start.
		/// </summary>
		public void DrawReminderIcon(ref Rectangle bounds, bool measureOnly)
		{
			Rectangle square = Square(ref bounds);
			if (measureOnly || square.Width < 4)
				return;
			GraphicsState state = BeginGlyph();
			float[] shape = { 0.5f, 0.14f, 0.68f, 0.22f, 0.74f, 0.42f, 0.77f, 0.62f, 0.9f, 0.76f,
				0.1f, 0.76f, 0.23f, 0.62f, 0.26f, 0.42f, 0.32f, 0.22f };
			var points = new Point[shape.Length / 2];
			for (int i = 0; i < points.Length; i++)
				points[i] = Pt(square.X + shape[2 * i] * square.Width, square.Y + shape[2 * i + 1] * square.Height);
			using (var brush = new System.Drawing.SolidBrush(TextColor(Style.HeaderTextColor)))
			{
				Graphics.FillPolygon(brush, points);
				int d = Math.Max(2, square.Width / 5);
				Graphics.FillEllipse(brush, new Rectangle(square.X + square.Width / 2 - d / 2, square.Y + square.Height * 4 / 5 - d / 3, d, d));
				Graphics.FillEllipse(brush, new Rectangle(square.X + square.Width / 2 - d / 3, square.Y + square.Height / 20, d * 2 / 3, d * 2 / 3));
			}
			Graphics.Restore(state);
		}

		/// <summary>
		/// A clock face with its hands at the item's start time, in the square at the rectangle's
		/// start.
		/// </summary>
		public void DrawStartClock(ref Rectangle bounds, bool measureOnly)
		{
			Rectangle square = Square(ref bounds);
			if (measureOnly || square.Width < 4)
				return;
			GraphicsState state = BeginGlyph();
			Rectangle face = new Rectangle(square.X + 1, square.Y + 1, square.Width - 2, square.Height - 2);
			// Dark hands on the white face, whatever the header's colours.
			using (var pen = new Pen(Color.Black, 1))
			{
				Graphics.FillEllipse(Brushes.White, face);
				Graphics.DrawEllipse(pen, face);
				float cx = face.X + face.Width / 2f, cy = face.Y + face.Height / 2f, r = face.Width / 2f;
				DateTime start = Item.StartTime;
				Hand(pen, cx, cy, r * 0.5f, (start.Hour % 12 + start.Minute / 60.0) * 30);
				Hand(pen, cx, cy, r * 0.8f, start.Minute * 6);
			}
			Graphics.Restore(state);
		}

		#region Helpers

		private void Line(Color color, int x1, int y1, int x2, int y2)
		{
			if (color.IsEmpty)
				return;
			using (var pen = new Pen(color))
				Graphics.DrawLine(pen, x1, y1, x2, y2);
		}

		/// <summary>
		/// The rectangle less the style's text margins.
		/// </summary>
		private Rectangle Inside(Rectangle bounds)
		{
			return new Rectangle(bounds.X + Style.TextLeftMargin, bounds.Y + Style.TextTopMargin,
				bounds.Width - Style.TextLeftMargin - Style.TextRightMargin,
				bounds.Height - Style.TextTopMargin - Style.TextBottomMargin);
		}

		private Color TextColor(Color color)
		{
			if (!color.IsEmpty)
				return color;
			return Style.TextColor.IsEmpty ? Color.Black : Style.TextColor;
		}

		/// <summary>
		/// Narrows the rectangle to a square at its start and gives that square.
		/// </summary>
		private static Rectangle Square(ref Rectangle bounds)
		{
			int size = Math.Max(0, Math.Min(bounds.Width, bounds.Height));
			bounds.Width = bounds.Height = size;
			return bounds;
		}

		private GraphicsState BeginGlyph()
		{
			GraphicsState state = Graphics.Save();
			Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			return state;
		}

		private void Hand(Pen pen, float cx, float cy, float length, double degrees)
		{
			double angle = degrees * Math.PI / 180;
			Point tip = Pt(cx + length * (float)Math.Sin(angle), cy - length * (float)Math.Cos(angle));
			Graphics.DrawLine(pen, (int)Math.Round(cx), (int)Math.Round(cy), tip.X, tip.Y);
		}

		private static RectangleF Inset(Rectangle bounds, float part)
		{
			float d = bounds.Width * part;
			return new RectangleF(bounds.X + d, bounds.Y + d, bounds.Width - 2 * d, bounds.Height - 2 * d);
		}

		private static Point Pt(float x, float y)
		{
			return new Point((int)Math.Round(x), (int)Math.Round(y));
		}

		#endregion

		private bool _showHeader;
		private bool _showDescription;
	}
}
