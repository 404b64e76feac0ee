// Stand-in for the missing calendar library (see README): lays styled text out inside a polygon
// and hands each placed word back to a drawing callback.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MindFusion.Drawing;

namespace MindFusion.Text
{
	public delegate void RenderTextCallback(string text, RectangleF bounds, DrawTextHint hint);

	public class LayoutOptions
	{
	}

	/// <summary>
	/// Carries what a drawing callback needs: the target graphics, font and brush.
	/// </summary>
	public class DrawTextHint
	{
		public DrawTextHint(IGraphics graphics, Font font, System.Drawing.Brush brush, StringFormat format, bool antiAlias)
		{
			Graphics = graphics;
			Font = font;
			Brush = brush;
			Format = format;
			AntiAlias = antiAlias;
		}

		public IGraphics Graphics { get; private set; }
		public Font Font { get; private set; }
		public System.Drawing.Brush Brush { get; private set; }
		public StringFormat Format { get; private set; }
		public bool AntiAlias { get; private set; }
	}

	/// <summary>
	/// Places words line by line: each line is as high as the font, and its words go into the
	/// parts of the polygon that the whole line band lies inside.
	/// </summary>
	public class Layout
	{
		public Layout()
		{
			_placed = new List<Placed>();
		}

		public void LayoutInPolygon(StyledText text, PointF[] polygon, LayoutOptions options, IGraphics graphics, Font font)
		{
			_placed.Clear();
			if (polygon == null || polygon.Length < 3)
				return;

			float top = float.MaxValue, bottom = float.MinValue;
			foreach (PointF p in polygon)
			{
				top = Math.Min(top, p.Y);
				bottom = Math.Max(bottom, p.Y);
			}

			var words = SplitWords(text, font);
			float lineHeight = font.GetHeight();
			float polygonWidth = PolygonWidth(polygon);
			int next = 0;
			for (float y = top; y + lineHeight <= bottom + 0.5f && next < words.Count; y += lineHeight)
			{
				foreach (var span in LineSpans(polygon, y, y + lineHeight))
				{
					float x = span.Key;
					bool first = true;
					while (next < words.Count)
					{
						// Words with no whitespace between them go together, each but the last
						// without the padding on its two sides.
						int end = next + 1;
						while (end < words.Count && words[end].Joined)
							end++;
						var advances = new float[end - next];
						for (int i = next; i < end; i++)
							advances[i - next] = graphics.MeasureString(words[i].Text, words[i].Font).Width - (i + 1 < end ?
								2 * graphics.MeasureString("x", words[i].Font).Width - graphics.MeasureString("xx", words[i].Font).Width : 0);
						float width = advances.Sum();
						float space = first ? 0 : SpaceWidth(graphics, words[next].Font);
						// A word wider than a wide line is placed anyway, or it would never be.
						bool force = first && span.Value - span.Key > polygonWidth * 0.6f;
						if (x + space + width > span.Value && !force)
							break;
						x += space;
						for (int i = next; i < end; i++)
						{
							_placed.Add(new Placed(words[i], new RectangleF(x, y, advances[i - next], lineHeight)));
							x += advances[i - next];
						}
						first = false;
						next = end;
					}
				}
			}
		}

		/// <summary>
		/// The width a space adds between two words; a lone space measures next to nothing.
		/// </summary>
		private static float SpaceWidth(IGraphics graphics, Font font)
		{
			return graphics.MeasureString("x x", font).Width - graphics.MeasureString("xx", font).Width;
		}

		private static float PolygonWidth(PointF[] polygon)
		{
			float left = float.MaxValue, right = float.MinValue;
			foreach (PointF p in polygon)
			{
				left = Math.Min(left, p.X);
				right = Math.Max(right, p.X);
			}
			return right - left;
		}

		/// <summary>
		/// Calls back once per placed word, offset by x and y, with the word's own font and brush.
		/// </summary>
		public void Draw(float x, float y, RenderTextCallback callback, DrawTextHint hint)
		{
			foreach (Placed placed in _placed)
			{
				System.Drawing.Brush brush = hint.Brush;
				bool own = !placed.Word.Color.IsEmpty;
				if (own)
					brush = new System.Drawing.SolidBrush(placed.Word.Color);
				RectangleF bounds = placed.Bounds;
				bounds.Offset(x, y);
				callback(placed.Word.Text, bounds,
					new DrawTextHint(hint.Graphics, placed.Word.Font, brush, hint.Format, hint.AntiAlias));
				if (own)
					brush.Dispose();
			}
		}

		private static List<Word> SplitWords(StyledText text, Font font)
		{
			var words = new List<Word>();
			var fonts = new Dictionary<FontStyle, Font>();
			bool ends = false;
			foreach (TextRun run in text.Runs)
			{
				Font runFont;
				if (!fonts.TryGetValue(run.Style, out runFont))
				{
					runFont = run.Style == font.Style ? font : new Font(font, run.Style);
					fonts[run.Style] = runFont;
				}
				// A run that begins right after the last one's last word goes on with that word.
				bool joined = ends && !char.IsWhiteSpace(run.Text[0]);
				foreach (string part in run.Text.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
				{
					words.Add(new Word(part, runFont, run.Color, joined));
					joined = false;
				}
				ends = !char.IsWhiteSpace(run.Text[run.Text.Length - 1]);
			}
			return words;
		}

		/// <summary>
		/// The horizontal intervals inside the polygon for the whole band from y1 to y2, found by
		/// intersecting the spans at the band's top, middle and bottom.
		/// </summary>
		private static List<KeyValuePair<float, float>> LineSpans(PointF[] polygon, float y1, float y2)
		{
			var result = Spans(polygon, y1 + 0.01f);
			foreach (float y in new[] { (y1 + y2) / 2, y2 - 0.01f })
			{
				var other = Spans(polygon, y);
				var both = new List<KeyValuePair<float, float>>();
				foreach (var a in result)
					foreach (var b in other)
					{
						float left = Math.Max(a.Key, b.Key), right = Math.Min(a.Value, b.Value);
						if (right > left)
							both.Add(new KeyValuePair<float, float>(left, right));
					}
				result = both;
			}
			return result;
		}

		private static List<KeyValuePair<float, float>> Spans(PointF[] polygon, float y)
		{
			var xs = new List<float>();
			for (int i = 0; i < polygon.Length; i++)
			{
				PointF a = polygon[i], b = polygon[(i + 1) % polygon.Length];
				if ((a.Y <= y && b.Y > y) || (b.Y <= y && a.Y > y))
					xs.Add(a.X + (y - a.Y) * (b.X - a.X) / (b.Y - a.Y));
			}
			xs.Sort();
			var spans = new List<KeyValuePair<float, float>>();
			for (int i = 0; i + 1 < xs.Count; i += 2)
				spans.Add(new KeyValuePair<float, float>(xs[i], xs[i + 1]));
			return spans;
		}

		private class Word
		{
			public Word(string text, Font font, Color color, bool joined)
			{
				Text = text;
				Font = font;
				Color = color;
				Joined = joined;
			}

			public string Text;
			public Font Font;
			public Color Color;
			// No whitespace stands between this word and the one before it.
			public bool Joined;
		}

		private class Placed
		{
			public Placed(Word word, RectangleF bounds)
			{
				Word = word;
				Bounds = bounds;
			}

			public Word Word;
			public RectangleF Bounds;
		}

		private List<Placed> _placed;
	}
}
