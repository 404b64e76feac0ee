// Stand-in for the missing calendar library (see README): text with inline style tags.
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using MindFusion.Drawing;

namespace MindFusion.Text
{
	/// <summary>
	/// Parses <b>, <i>, <u> and <color=#rrggbb> (each closed by its </...> tag) into runs of
	/// uniformly styled text.
	/// </summary>
	public class StyledText
	{
		public StyledText()
		{
			_runs = new List<TextRun>();
		}

		public void Setup(string text, IGraphics graphics, Font font)
		{
			_runs.Clear();
			int bold = 0, italic = 0, underline = 0;
			var colors = new Stack<Color>();
			int pos = 0;
			foreach (Match tag in TagPattern.Matches(text ?? ""))
			{
				AddRun(text.Substring(pos, tag.Index - pos), bold, italic, underline, colors);
				pos = tag.Index + tag.Length;

				bool closing = tag.Groups[1].Value == "/";
				int change = closing ? -1 : 1;
				switch (tag.Groups[2].Value.ToLowerInvariant())
				{
					case "b": bold = System.Math.Max(0, bold + change); break;
					case "i": italic = System.Math.Max(0, italic + change); break;
					case "u": underline = System.Math.Max(0, underline + change); break;
					case "color":
						if (closing)
						{
							if (colors.Count > 0)
								colors.Pop();
						}
						else
						{
							colors.Push(ParseColor(tag.Groups[3].Value));
						}
						break;
				}
			}
			AddRun(text == null ? "" : text.Substring(pos), bold, italic, underline, colors);
		}

		internal List<TextRun> Runs
		{
			get { return _runs; }
		}

		private void AddRun(string text, int bold, int italic, int underline, Stack<Color> colors)
		{
			if (text.Length == 0)
				return;
			FontStyle style = FontStyle.Regular;
			if (bold > 0) style |= FontStyle.Bold;
			if (italic > 0) style |= FontStyle.Italic;
			if (underline > 0) style |= FontStyle.Underline;
			_runs.Add(new TextRun(text, style, colors.Count > 0 ? colors.Peek() : Color.Empty));
		}

		private static Color ParseColor(string value)
		{
			value = value.Trim().TrimStart('#');
			int rgb;
			if (!int.TryParse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rgb))
				return Color.Empty;
			return Color.FromArgb(255, Color.FromArgb(rgb));
		}

		private static readonly Regex TagPattern = new Regex(
			@"<(/?)(b|i|u|color)(?:\s*=\s*([^>]*))?>", RegexOptions.IgnoreCase);

		private List<TextRun> _runs;
	}

	/// <summary>
	/// A piece of text with one style; Color is Empty where the hint's brush applies.
	/// </summary>
	internal class TextRun
	{
		public TextRun(string text, FontStyle style, Color color)
		{
			Text = text;
			Style = style;
			Color = color;
		}

		public string Text;
		public FontStyle Style;
		public Color Color;
	}
}
