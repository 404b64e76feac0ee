// Stand-in for the missing calendar library (see README): the drawing surface that viewers and
// Draw handlers paint on, and its GDI+ implementation.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace MindFusion.Drawing
{
	public interface IGraphics
	{
		Region Clip { get; set; }
		SmoothingMode SmoothingMode { get; set; }
		TextRenderingHint TextRenderingHint { get; set; }

		void DrawImage(Image image, Point point);
		void DrawImage(Image image, int x, int y);
		void DrawImage(Image image, Rectangle dest, int srcX, int srcY, int srcWidth, int srcHeight, GraphicsUnit unit, ImageAttributes attributes);
		void DrawLine(Pen pen, int x1, int y1, int x2, int y2);
		void DrawPath(Pen pen, GraphicsPath path);
		void DrawRectangle(Pen pen, Rectangle rect);
		void DrawRectangle(Pen pen, int x, int y, int width, int height);
		void DrawEllipse(Pen pen, Rectangle rect);
		void FillEllipse(System.Drawing.Brush brush, Rectangle rect);
		void DrawString(string text, Font font, System.Drawing.Brush brush, PointF point);
		void DrawString(string text, Font font, System.Drawing.Brush brush, float x, float y);
		void DrawString(string text, Font font, System.Drawing.Brush brush, RectangleF rect, StringFormat format);
		void FillPolygon(System.Drawing.Brush brush, Point[] points);
		void FillRectangle(System.Drawing.Brush brush, Rectangle rect);
		void FillRectangle(System.Drawing.Brush brush, int x, int y, int width, int height);
		SizeF MeasureString(string text, Font font);
		GraphicsState Save();
		void Restore(GraphicsState state);
		void RotateTransform(float angle);
		void TranslateTransform(float dx, float dy);
	}

	/// <summary>
	/// Forwards every call to a System.Drawing.Graphics.
	/// </summary>
	public class GdiGraphics : IGraphics
	{
		public GdiGraphics(Graphics graphics)
		{
			_graphics = graphics;
		}

		public Graphics Graphics
		{
			get { return _graphics; }
		}

		public Region Clip
		{
			get { return _graphics.Clip; }
			// A null clip is turned into a new infinite Region, which removes clipping;
			// System.Drawing.Graphics.Clip itself throws on null, so this setter does other than
			// plain forwarding.
			set { _graphics.Clip = value ?? new Region(); }
		}

		public SmoothingMode SmoothingMode
		{
			get { return _graphics.SmoothingMode; }
			set { _graphics.SmoothingMode = value; }
		}

		public TextRenderingHint TextRenderingHint
		{
			get { return _graphics.TextRenderingHint; }
			set { _graphics.TextRenderingHint = value; }
		}

		/// <summary>
		/// Passing the image's Width and Height draws it at its pixel size, whereas
		/// Graphics.DrawImage(Image, Point) scales it by the image's resolution; the overload with
		/// x and y below does the same.
		/// </summary>
		public void DrawImage(Image image, Point point)
		{
			_graphics.DrawImage(image, point.X, point.Y, image.Width, image.Height);
		}

		public void DrawImage(Image image, int x, int y)
		{
			_graphics.DrawImage(image, x, y, image.Width, image.Height);
		}

		public void DrawImage(Image image, Rectangle dest, int srcX, int srcY, int srcWidth, int srcHeight, GraphicsUnit unit, ImageAttributes attributes)
		{
			_graphics.DrawImage(image, dest, srcX, srcY, srcWidth, srcHeight, unit, attributes);
		}

		public void DrawLine(Pen pen, int x1, int y1, int x2, int y2)
		{
			_graphics.DrawLine(pen, x1, y1, x2, y2);
		}

		public void DrawPath(Pen pen, GraphicsPath path)
		{
			_graphics.DrawPath(pen, path);
		}

		public void DrawRectangle(Pen pen, Rectangle rect)
		{
			_graphics.DrawRectangle(pen, rect);
		}

		public void DrawRectangle(Pen pen, int x, int y, int width, int height)
		{
			_graphics.DrawRectangle(pen, x, y, width, height);
		}

		public void DrawEllipse(Pen pen, Rectangle rect)
		{
			_graphics.DrawEllipse(pen, rect);
		}

		public void FillEllipse(System.Drawing.Brush brush, Rectangle rect)
		{
			_graphics.FillEllipse(brush, rect);
		}

		public void DrawString(string text, Font font, System.Drawing.Brush brush, PointF point)
		{
			_graphics.DrawString(text, font, brush, point);
		}

		public void DrawString(string text, Font font, System.Drawing.Brush brush, float x, float y)
		{
			_graphics.DrawString(text, font, brush, x, y);
		}

		public void DrawString(string text, Font font, System.Drawing.Brush brush, RectangleF rect, StringFormat format)
		{
			_graphics.DrawString(text, font, brush, rect, format);
		}

		public void FillPolygon(System.Drawing.Brush brush, Point[] points)
		{
			_graphics.FillPolygon(brush, points);
		}

		public void FillRectangle(System.Drawing.Brush brush, Rectangle rect)
		{
			_graphics.FillRectangle(brush, rect);
		}

		public void FillRectangle(System.Drawing.Brush brush, int x, int y, int width, int height)
		{
			_graphics.FillRectangle(brush, x, y, width, height);
		}

		public SizeF MeasureString(string text, Font font)
		{
			return _graphics.MeasureString(text, font);
		}

		public GraphicsState Save()
		{
			return _graphics.Save();
		}

		public void Restore(GraphicsState state)
		{
			_graphics.Restore(state);
		}

		public void RotateTransform(float angle)
		{
			_graphics.RotateTransform(angle);
		}

		public void TranslateTransform(float dx, float dy)
		{
			_graphics.TranslateTransform(dx, dy);
		}

		private Graphics _graphics;
	}
}
