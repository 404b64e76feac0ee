// Stand-in for the missing calendar library (see README): brushes that styles hold and that turn
// into GDI+ brushes for the bounds being painted.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MindFusion.Drawing
{
	/// <summary>
	/// A brush description that makes a GDI+ brush for given bounds.
	/// </summary>
	public abstract class Brush
	{
		/// <summary>
		/// The caller disposes the brush it gets.
		/// </summary>
		public abstract System.Drawing.Brush CreateGdiBrush(RectangleF bounds);

		internal abstract Brush Copy();
	}

	public class SolidBrush : Brush
	{
		public SolidBrush(Color color)
		{
			Color = color;
		}

		public Color Color { get; set; }

		public override System.Drawing.Brush CreateGdiBrush(RectangleF bounds)
		{
			return new System.Drawing.SolidBrush(Color);
		}

		internal override Brush Copy()
		{
			return new SolidBrush(Color);
		}
	}

	/// <summary>
	/// Blends LinearColors along Angle; InterpolationColors, when set, gives a multi-colour blend.
	/// </summary>
	public class LinearGradientBrush : Brush
	{
		public LinearGradientBrush(Color color1, Color color2, float angle)
		{
			LinearColors = new Color[] { color1, color2 };
			Angle = angle;
		}

		public Color[] LinearColors { get; private set; }

		public float Angle { get; set; }

		public ColorBlend InterpolationColors { get; set; }

		public override System.Drawing.Brush CreateGdiBrush(RectangleF bounds)
		{
			// GDI+ refuses an empty rectangle.
			if (bounds.Width < 1) bounds.Width = 1;
			if (bounds.Height < 1) bounds.Height = 1;
			var brush = new System.Drawing.Drawing2D.LinearGradientBrush(
				bounds, LinearColors[0], LinearColors[1], Angle);
			if (InterpolationColors != null)
				brush.InterpolationColors = InterpolationColors;
			return brush;
		}

		internal override Brush Copy()
		{
			var copy = new LinearGradientBrush(LinearColors[0], LinearColors[1], Angle);
			if (InterpolationColors != null)
			{
				copy.InterpolationColors = new ColorBlend();
				copy.InterpolationColors.Colors = (Color[])InterpolationColors.Colors.Clone();
				copy.InterpolationColors.Positions = (float[])InterpolationColors.Positions.Clone();
			}
			return copy;
		}
	}
}
