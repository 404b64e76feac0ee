// Stand-in for the missing calendar library (see README): the look of an item or a calendar
// element. A property that was never set stays unset, so the style under it shows through.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using MindFusion.Drawing;
using Brush = MindFusion.Drawing.Brush;

namespace MindFusion.Scheduling
{
	[TypeConverter(typeof(StyleConverter))]
	public class Style : ICloneable
	{
		public Style()
		{
		}

		/// <summary>
		/// Copies every property of the given style; its brushes are copied too.
		/// </summary>
		public Style(Style style)
		{
			if (style == null)
				return;
			_borderBottomColor = style._borderBottomColor;
			_borderLeftColor = style._borderLeftColor;
			_borderRightColor = style._borderRightColor;
			_borderTopColor = style._borderTopColor;
			_brush = style._brush == null ? null : style._brush.Copy();
			_fillColor = style._fillColor;
			_font = style._font;
			_headerBrush = style._headerBrush == null ? null : style._headerBrush.Copy();
			_headerFont = style._headerFont;
			_headerTextAlignment = style._headerTextAlignment;
			_headerTextColor = style._headerTextColor;
			_lineColor = style._lineColor;
			_textBottomMargin = style._textBottomMargin;
			_textColor = style._textColor;
			_textLeftMargin = style._textLeftMargin;
			_textRightMargin = style._textRightMargin;
			_textTopMargin = style._textTopMargin;
		}

		public object Clone()
		{
			return new Style(this);
		}

		/// <summary>
		/// A new style with this style's set properties, and the fallback's where this one has
		/// none.
		/// </summary>
		internal Style Over(Style fallback)
		{
			if (fallback == null)
				return new Style(this);
			var result = new Style(fallback);
			if (!_borderBottomColor.IsEmpty) result._borderBottomColor = _borderBottomColor;
			if (!_borderLeftColor.IsEmpty) result._borderLeftColor = _borderLeftColor;
			if (!_borderRightColor.IsEmpty) result._borderRightColor = _borderRightColor;
			if (!_borderTopColor.IsEmpty) result._borderTopColor = _borderTopColor;
			if (_brush != null) result._brush = _brush;
			if (!_fillColor.IsEmpty) result._fillColor = _fillColor;
			if (_font != null) result._font = _font;
			if (_headerBrush != null) result._headerBrush = _headerBrush;
			if (_headerFont != null) result._headerFont = _headerFont;
			if (_headerTextAlignment.HasValue) result._headerTextAlignment = _headerTextAlignment;
			if (!_headerTextColor.IsEmpty) result._headerTextColor = _headerTextColor;
			if (!_lineColor.IsEmpty) result._lineColor = _lineColor;
			if (_textBottomMargin.HasValue) result._textBottomMargin = _textBottomMargin;
			if (!_textColor.IsEmpty) result._textColor = _textColor;
			if (_textLeftMargin.HasValue) result._textLeftMargin = _textLeftMargin;
			if (_textRightMargin.HasValue) result._textRightMargin = _textRightMargin;
			if (_textTopMargin.HasValue) result._textTopMargin = _textTopMargin;
			return result;
		}

		public Color BorderBottomColor { get { return _borderBottomColor; } set { _borderBottomColor = value; } }
		public Color BorderLeftColor { get { return _borderLeftColor; } set { _borderLeftColor = value; } }
		public Color BorderRightColor { get { return _borderRightColor; } set { _borderRightColor = value; } }
		public Color BorderTopColor { get { return _borderTopColor; } set { _borderTopColor = value; } }
		public Brush Brush { get { return _brush; } set { _brush = value; } }
		/// <summary>
		/// Fills where no Brush is set.
		/// </summary>
		public Color FillColor { get { return _fillColor; } set { _fillColor = value; } }
		public Font Font { get { return _font; } set { _font = value; } }
		public Brush HeaderBrush { get { return _headerBrush; } set { _headerBrush = value; } }
		public Font HeaderFont { get { return _headerFont; } set { _headerFont = value; } }
		public TextAlignment HeaderTextAlignment
		{
			get { return _headerTextAlignment ?? TextAlignment.MiddleLeft; }
			set { _headerTextAlignment = value; }
		}
		public Color HeaderTextColor { get { return _headerTextColor; } set { _headerTextColor = value; } }
		public Color LineColor { get { return _lineColor; } set { _lineColor = value; } }
		public int TextBottomMargin { get { return _textBottomMargin ?? 0; } set { _textBottomMargin = value; } }
		public Color TextColor { get { return _textColor; } set { _textColor = value; } }
		public int TextLeftMargin { get { return _textLeftMargin ?? 0; } set { _textLeftMargin = value; } }
		public int TextRightMargin { get { return _textRightMargin ?? 0; } set { _textRightMargin = value; } }
		public int TextTopMargin { get { return _textTopMargin ?? 0; } set { _textTopMargin = value; } }

		private Color _borderBottomColor;
		private Color _borderLeftColor;
		private Color _borderRightColor;
		private Color _borderTopColor;
		private Brush _brush;
		private Color _fillColor;
		private Font _font;
		private Brush _headerBrush;
		private Font _headerFont;
		private TextAlignment? _headerTextAlignment;
		private Color _headerTextColor;
		private Color _lineColor;
		private int? _textBottomMargin;
		private Color _textColor;
		private int? _textLeftMargin;
		private int? _textRightMargin;
		private int? _textTopMargin;
	}

	/// <summary>
	/// Reads a style from resource text; the designer's resources hold empty text, which gives a
	/// default style.
	/// </summary>
	public class StyleConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
				return new Style();
			return base.ConvertFrom(context, culture, value);
		}
	}
}
