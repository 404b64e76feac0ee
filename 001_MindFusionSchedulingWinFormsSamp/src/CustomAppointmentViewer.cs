/*
 * Paints a CustomAppointment into an offscreen bitmap the size of its bounds, then copies that
 * bitmap onto the calendar's surface with its alpha scaled by the item's Transparency. Draw swaps
 * context.Graphics for a GDI wrapper over the bitmap, so the context's own helpers for icons,
 * header text and images paint there too; the original is put back at the end. Inside the bitmap
 * it clips to a rounded outline from CreateRoundRect and fills the header row. It then fills the
 * body, flows the description around the contents image, and strokes each border side in its own
 * color. Each of the four Add helpers traces one side plus the corner that follows it clockwise,
 * so chaining them yields a closed outline.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MindFusion.Drawing;
using MindFusion.Scheduling;
using System.Drawing.Imaging;
using MindFusion.Text;

using Brush = System.Drawing.Brush;
using SolidBrush = System.Drawing.SolidBrush;

namespace MindFusion.Scheduling.WinForms.Samples.CS.AdvancedItemDrawing
{
	public class CustomAppointmentViewer : IItemViewer
	{
		public CustomAppointmentViewer()
		{
		}

		#region Drawing

		public void Draw(ItemDrawContext context)
		{
			// Only GDI surfaces are handled, because the bitmap round-trip needs a
			// System.Drawing.Graphics; any other surface gets nothing drawn.
			if(!(context.Graphics is GdiGraphics))
				return;

			GdiGraphics extGraphics = context.Graphics as GdiGraphics;
			// The bitmap is created from the target Graphics so that it takes that surface's
			// resolution.
			Bitmap itemLocalBitmap = new Bitmap(context.Bounds.Width, context.Bounds.Height, extGraphics.Graphics);
			System.Drawing.Graphics localBitmapCanvas = System.Drawing.Graphics.FromImage(itemLocalBitmap);
			// The translation lets the drawing code keep using calendar coordinates: with bounds
			// at (120, 40), the point (120, 40) lands on bitmap pixel (0, 0).
			localBitmapCanvas.TranslateTransform(-context.Bounds.X, -context.Bounds.Y);

			// The caller's surface is kept so it can receive the finished bitmap and be restored
			// into the context at the end.
			IGraphics itemLocalGraphics = context.Graphics;
			context.Graphics = new GdiGraphics(localBitmapCanvas);

			CustomAppointment item = context.Item as CustomAppointment;
			int r = item.Radius;
			bool leftTop = true, rightTop = true;
			bool leftBottom = true, rightBottom = true;

			// A part that does not start or end in this cell gets square corners on that side.
			// Horizontal layouts cut the left or right corners; vertical layouts cut the top or
			// bottom ones.
			if(context.IsHorizontal)
			{
				if(!context.StartsHere)
				{
					// clip item
					leftTop = leftBottom = false;
				}
				if(!context.EndsHere)
				{
					// clip item
					rightTop = rightBottom = false;
				}
			}
			else
			{
				if(!context.StartsHere)
				{
					// clip item
					leftTop = rightTop = false;
				}
				if(!context.EndsHere)
				{
					// clip item
					leftBottom = rightBottom = false;
				}
			}

			IGraphics g = context.Graphics;
			Rectangle rect = context.Bounds;
			// Shrinking by one pixel keeps strokes on the right and bottom edges inside the
			// bitmap. A 100-pixel-wide bitmap has columns 0 to 99, so an edge at X + Width would
			// fall outside it.
			rect.Width -= 1;
			rect.Height -= 1;

			// The saved state, including smoothing and clip, is restored before the bitmap is
			// composited.
			GraphicsState state = g.Save();
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

			// Round edges for the item.
			GraphicsPath roundEdges = CreateRoundRect(
				rect.X, rect.Y, rect.Width, rect.Height, r,
				leftTop, rightTop, leftBottom, rightBottom);
		
			// Clip the graphics to the item bounds.
			Region clip = g.Clip;

			// Intersecting with the current clip keeps drawing inside both the rounded outline and
			// whatever clip the canvas already had.
			Region rr = new Region(roundEdges);
			if(clip != null)
				rr.Intersect(clip);
			g.Clip = rr;

			// Draw the item header.
			int headerSize = context.Calendar.ItemSettings.HeaderSize;
			if(headerSize > 0)
			{
				Rectangle r2 = rect;
				r2.Height = headerSize;

				Region cl = g.Clip;
				// The header strip is clipped to the top headerSize pixels of the rounded outline,
				// so the header brush follows the top corners.
				Region r1 = new Region(r2);
				if(cl != null)
					r1.Intersect(cl);
				g.Clip = r1;

				Brush headerBrush = context.Style.HeaderBrush.CreateGdiBrush(r2);
				g.FillRectangle(headerBrush, r2);
				headerBrush.Dispose();

				// Draw header contents.
				Rectangle headerRect = r2;
				// When the item began earlier, a small left-pointing triangle 4 to 8 pixels from
				// the edge marks the cut, and the remaining header area moves right by 6 pixels.
				if(!context.StartsHere)
				{
					// clipped - draw marker
					Point[] marker = new Point[]{
												new Point(headerRect.Left + 4, headerRect.Y + headerRect.Height / 2),
												new Point(headerRect.Left + 8, headerRect.Y + headerRect.Height / 2 - 4),
												new Point(headerRect.Left + 8, headerRect.Y + headerRect.Height / 2 + 4)};
					g.FillPolygon(Brushes.Black, marker);
					r2.X += 6; r2.Width -= 6;
				}

				headerRect = r2;
				// The right marker mirrors this for an item that continues later, and takes 8
				// pixels off the width.
				if(!context.EndsHere)
				{
					Point[] marker = new Point[]{
													new Point(headerRect.Right - 4 - 0, headerRect.Y + headerRect.Height / 2),
													new Point(headerRect.Right - 4 - 4, headerRect.Y + headerRect.Height / 2 - 4),
													new Point(headerRect.Right - 4 - 4, headerRect.Y + headerRect.Height / 2 + 4)};
					g.FillPolygon(Brushes.Black, marker);
					r2.Width -= 8;
				}

				// Icons are 16-pixel squares centred vertically. For a 20-pixel header at y 0,
				// inflating gives y 2 and height 16, then y = 2 + 8 - 8 = 2. Each icon drawn
				// consumes 18 pixels from the left of r2.
				int itemSize = 16;
				if(context.Item.RecurrenceState == RecurrenceState.Occurrence ||
					context.Item.RecurrenceState == RecurrenceState.RecurringException)
				{
					headerRect = r2;
					headerRect.Inflate(-2, -2);
					headerRect.Width = itemSize;
					headerRect.Y = headerRect.Y + headerRect.Height / 2 - itemSize / 2;
					headerRect.Height = itemSize;
					context.DrawRecurrenceIcon(ref headerRect, false);
					r2.X += itemSize + 2; r2.Width -= itemSize + 2;
				}

				if(context.Item.Reminder != null)
				{
					headerRect = r2;
					headerRect.Inflate(-2, -2);
					headerRect.Width = itemSize;
					headerRect.Y = headerRect.Y + headerRect.Height / 2 - itemSize / 2;
					headerRect.Height = itemSize;
					context.DrawReminderIcon(ref headerRect, false);
					r2.X += itemSize + 2; r2.Width -= itemSize + 2;
				}

				// The start time, in 24-hour form, is measured so a white bordered box of exactly
				// its size can sit at the right end of the remaining header. The header then
				// shrinks by that width plus 2.
				string startTime = item.StartTime.ToString("HH:mm");
				SizeF startTimeSize = g.MeasureString(startTime, context.Style.Font);

				headerRect = r2;
				headerRect.Inflate(-2, -2);
				headerRect.X = headerRect.Right - (int)startTimeSize.Width;
				headerRect.Width = (int)startTimeSize.Width;
				headerRect.Y = headerRect.Y + headerRect.Height / 2 - (int)startTimeSize.Height / 2;
				headerRect.Height = (int)startTimeSize.Height;
				g.FillRectangle(Brushes.White, headerRect);
				Pen strokePen = new Pen(context.Style.LineColor, 0);
				g.DrawRectangle(strokePen, headerRect);
				strokePen.Dispose();

				g.DrawString(startTime, context.Style.Font, Brushes.Gray, headerRect.X, headerRect.Y);
				r2.Width -= (int)startTimeSize.Width + 2;
				
				// The clock icon goes at the right of what remains, just left of the time box.
				headerRect = r2;
				headerRect.Inflate(-2, -2);
				headerRect.X = headerRect.Right - itemSize;
				headerRect.Width = itemSize;
				headerRect.Y = headerRect.Y + headerRect.Height / 2 - itemSize / 2;
				headerRect.Height = itemSize;
				context.DrawStartClock(ref headerRect, false);
				r2.Width -= itemSize + 2; 

				// generically, draw header images from left to right
				foreach(Image image in item.HeaderImages)
				{
					headerRect = r2;
					headerRect.Inflate(-2, -2);
					headerRect.Width = image.Width;
					headerRect.Y = headerRect.Y + headerRect.Height / 2 - image.Height / 2;
					headerRect.Height = image.Height;
					headerRect.Offset(2, 2);
					g.DrawImage(image, headerRect.Location);
					r2.X += image.Width + 2; r2.Width -= image.Width + 2;
				}

				// Whatever width is left after the icons, time, clock and images is given to the
				// header text.
				headerRect = r2;
				context.DrawHeaderText(ref headerRect, false, false);

				// The rounded clip is put back before the header region is disposed, so the canvas
				// is left clipped to the outline rather than the header strip.
				g.Clip = cl;
				r1.Dispose();
			}

			// Draw the item body.
			Rectangle bodyRect = rect;
			// The body is what remains below the header. With a header as tall as the item or
			// taller, its height is not positive and the body is skipped.
			bodyRect.Y += headerSize;
			bodyRect.Height -= headerSize;
			if(bodyRect.Width > 0 && bodyRect.Height > 0)
			{
				Brush brush = context.Style.Brush.CreateGdiBrush(new RectangleF(bodyRect.X, bodyRect.Y, bodyRect.Width, bodyRect.Height));
				g.FillRectangle(brush, bodyRect);
				brush.Dispose();

				// Clip the content to the margins.
				Rectangle contentRect = bodyRect;
				contentRect.X += context.Style.TextLeftMargin;
				contentRect.Width -= context.Style.TextLeftMargin + context.Style.TextRightMargin;
				contentRect.Y += context.Style.TextTopMargin;
				contentRect.Height -= context.Style.TextTopMargin + context.Style.TextBottomMargin;

				// The content clip limits the contents image to the margins. It is dropped again
				// before the text is drawn, and the layout polygon bounds the text instead.
				Region cl = g.Clip;
				Region r1 = new Region(contentRect);
				if(cl != null)
					r1.Intersect(cl);
				g.Clip = r1;

				// This polygon is the part of the content area the description may fill. When an
				// image is drawn, it is the content rectangle minus a notch where the image sits.
				PointF[] intersectionPolygon = null;

				// Draw contents image alignments
				if(item.ContentsImage != null && item.ContentsImageAlignment != ImageAlignment.None)
				{
					ImageAlignment imageAlign = item.ContentsImageAlignment;
					context.DrawImage(item.ContentsImage, contentRect, imageAlign);
					// The image size is clamped to the content area so the notch never exceeds it:
					// a 64-pixel-wide image in 50-pixel content gives w = 50.
					int w = item.ContentsImage.Width;
					if(w > contentRect.Width) w = contentRect.Width;
					int h = item.ContentsImage.Height;
					if(h > contentRect.Height) h = contentRect.Height;
						
					if(imageAlign == ImageAlignment.TopLeft)
					{
						// An L-shape traced from the image's top-right corner. With content (0, 0,
						// 100, 60) and a 20 by 10 image, the points are (20,0), (100,0), (100,60),
						// (0,60), (0,10), (20,10).
						intersectionPolygon = new PointF[] {
							new PointF(contentRect.Left + w, contentRect.Top),
							new PointF(contentRect.Right, contentRect.Top),
							new PointF(contentRect.Right, contentRect.Bottom),
							new PointF(contentRect.Left, contentRect.Bottom),
							new PointF(contentRect.Left, contentRect.Top + h),
							new PointF(contentRect.Left + w, contentRect.Top + h)
						};
					}
					else if(imageAlign == ImageAlignment.TopCenter)
					{
						// The notch is centred: with content width 100 and w 20, it spans x 40 to
						// 60 and reaches down to h.
						intersectionPolygon = new PointF[] {
							new PointF(contentRect.Left, contentRect.Top),
							new PointF(contentRect.Left + contentRect.Width / 2 - w / 2, contentRect.Top),
							new PointF(contentRect.Left + contentRect.Width / 2 - w / 2, contentRect.Top + h),
							new PointF(contentRect.Left + contentRect.Width / 2 + w / 2, contentRect.Top + h),
							new PointF(contentRect.Left + contentRect.Width / 2 + w / 2, contentRect.Top),
							new PointF(contentRect.Right, contentRect.Top),
							new PointF(contentRect.Right, contentRect.Bottom),
							new PointF(contentRect.Left, contentRect.Bottom)
						};
					}
					else if(imageAlign == ImageAlignment.TopRight)
					{
						intersectionPolygon = new PointF[] {
							new PointF(contentRect.Left, contentRect.Top),
							new PointF(contentRect.Right - w, contentRect.Top),
							new PointF(contentRect.Right - w, contentRect.Top + h),
							new PointF(contentRect.Right, contentRect.Top + h),
							new PointF(contentRect.Right, contentRect.Bottom),
							new PointF(contentRect.Left, contentRect.Bottom)
						};
					}
					else if(imageAlign == ImageAlignment.MiddleRight)
					{
						intersectionPolygon = new PointF[] {
							new PointF(contentRect.Left, contentRect.Top),
							new PointF(contentRect.Right, contentRect.Top),
							new PointF(contentRect.Right, contentRect.Top + contentRect.Height / 2 - h / 2),
							new PointF(contentRect.Right - w, contentRect.Top + contentRect.Height / 2 - h / 2),
							new PointF(contentRect.Right - w, contentRect.Top + contentRect.Height / 2 + h / 2),
							new PointF(contentRect.Right, contentRect.Top + contentRect.Height / 2 + h / 2),
							new PointF(contentRect.Right, contentRect.Bottom),
							new PointF(contentRect.Left, contentRect.Bottom)
						};
					}
					else if(imageAlign == ImageAlignment.BottomRight)
					{
						intersectionPolygon = new PointF[] {
							new PointF(contentRect.Left, contentRect.Top),
							new PointF(contentRect.Right, contentRect.Top),
							new PointF(contentRect.Right, contentRect.Bottom - h),
							new PointF(contentRect.Right - w, contentRect.Bottom - h),
							new PointF(contentRect.Right - w, contentRect.Bottom),
							new PointF(contentRect.Left, contentRect.Bottom)
						};
					}
					else if(imageAlign == ImageAlignment.BottomCenter)
					{
						intersectionPolygon = new PointF[] {
							new PointF(contentRect.Left, contentRect.Top),
							new PointF(contentRect.Right, contentRect.Top),
							new PointF(contentRect.Right, contentRect.Bottom),
							new PointF(contentRect.Left + contentRect.Width / 2 + w / 2, contentRect.Bottom),
							new PointF(contentRect.Left + contentRect.Width / 2 + w / 2, contentRect.Bottom - h),
							new PointF(contentRect.Left + contentRect.Width / 2 - w / 2, contentRect.Bottom - h),
							new PointF(contentRect.Left + contentRect.Width / 2 - w / 2, contentRect.Bottom),
							new PointF(contentRect.Left, contentRect.Bottom)
						};
					}
					else if(imageAlign == ImageAlignment.BottomLeft)
					{
						intersectionPolygon = new PointF[] {
							new PointF(contentRect.Left, contentRect.Top),
							new PointF(contentRect.Right, contentRect.Top),
							new PointF(contentRect.Right, contentRect.Bottom),
							new PointF(contentRect.Left + w, contentRect.Bottom),
							new PointF(contentRect.Left + w, contentRect.Bottom - h),
							new PointF(contentRect.Left, contentRect.Bottom - h)
						};
					}
					else if(imageAlign == ImageAlignment.MiddleLeft)
					{
						intersectionPolygon = new PointF[] {
							new PointF(contentRect.Left, contentRect.Top),
							new PointF(contentRect.Right, contentRect.Top),
							new PointF(contentRect.Right, contentRect.Bottom),
							new PointF(contentRect.Left, contentRect.Bottom),
							new PointF(contentRect.Left, contentRect.Top + contentRect.Height / 2 + h / 2),
							new PointF(contentRect.Left + w, contentRect.Top + contentRect.Height / 2 + h / 2),
							new PointF(contentRect.Left + w, contentRect.Top + contentRect.Height / 2 - h / 2),
							new PointF(contentRect.Left, contentRect.Top + contentRect.Height / 2 - h / 2)
						};
					}
				}
				else
				{
					// Without an image to avoid, the text may fill the whole content rectangle.
					intersectionPolygon = new PointF[] {
						new PointF(contentRect.Left, contentRect.Top),
						new PointF(contentRect.Right, contentRect.Top),
						new PointF(contentRect.Right, contentRect.Bottom),
						new PointF(contentRect.Left, contentRect.Bottom)
					};
				}

				g.Clip = cl;
				r1.Dispose();

				// Text is laid out only when a polygon exists and the description is neither empty
				// nor null.
				if(intersectionPolygon != null && item.DescriptionText != "" && item.DescriptionText != null)
				{
					MindFusion.Text.StyledText text = new MindFusion.Text.StyledText();
					text.Setup(item.DescriptionText, g, context.Style.Font);

					LayoutOptions options = new LayoutOptions();

					Layout layout = new Layout();
					layout.LayoutInPolygon(text, intersectionPolygon, options, g, context.Style.Font);
					Brush br = new SolidBrush(context.Style.TextColor);
					// DrawText is passed as the drawing callback, and it reads the graphics, font
					// and brush back from the hint.
					layout.Draw(0, 0, DrawText, new DrawTextHint(g, context.Style.Font, br, StringFormat.GenericDefault, true));
					br.Dispose();
				}

				// Draw header bottom line.
				Pen pen = new Pen(context.Style.LineColor, 0);
				// A line along the body's top edge separates the body from the header.
				g.DrawLine(pen, bodyRect.Left, bodyRect.Top, bodyRect.Right, bodyRect.Top);
				pen.Dispose();
			}

			// restore clip
			g.Clip = clip;
			rr.Dispose();

			// draw item borders
			Pen borderLeftColor = new Pen(context.Style.BorderLeftColor, 0);
			GraphicsPath leftPath = new GraphicsPath();
			AddLeft(
				rect.X, rect.Y, rect.Width, rect.Height, r,
				leftTop, rightTop, leftBottom, rightBottom, leftPath);
			g.DrawPath(borderLeftColor, leftPath);
			leftPath.Dispose();
			borderLeftColor.Dispose();

			Pen borderTopColor = new Pen(context.Style.BorderTopColor, 0);
			GraphicsPath topPath = new GraphicsPath();
			AddTop(
				rect.X, rect.Y, rect.Width, rect.Height, r,
				leftTop, rightTop, leftBottom, rightBottom, topPath);
			g.DrawPath(borderTopColor, topPath);
			topPath.Dispose();
			borderTopColor.Dispose();

			Pen borderRightColor = new Pen(context.Style.BorderRightColor, 0);
			GraphicsPath rightPath = new GraphicsPath();
			AddRight(
				rect.X, rect.Y, rect.Width, rect.Height, r,
				leftTop, rightTop, leftBottom, rightBottom, rightPath);
			g.DrawPath(borderRightColor, rightPath);
			rightPath.Dispose();
			borderRightColor.Dispose();

			Pen borderBottomColor = new Pen(context.Style.BorderBottomColor, 0);
			GraphicsPath bottomPath = new GraphicsPath();
			AddBottom(
				rect.X, rect.Y, rect.Width, rect.Height, r,
				leftTop, rightTop, leftBottom, rightBottom, bottomPath);
			g.DrawPath(borderBottomColor, bottomPath);
			bottomPath.Dispose();
			borderBottomColor.Dispose();

			roundEdges.Dispose();
			g.Restore(state);

			ImageAttributes itemAttributes = new ImageAttributes();
			ColorMatrix itemMatrix = new ColorMatrix();
			// Matrix33 scales alpha. Transparency 100 gives a factor of 1.0, which is opaque; 40
			// gives 0.4, so higher values are less see-through.
			itemMatrix.Matrix33 = item.Transparency / 100.0f;
			itemAttributes.SetColorMatrix(itemMatrix);

			// The bitmap is drawn back one to one at the item's bounds on the original surface.
			itemLocalGraphics.DrawImage(
				itemLocalBitmap, 
				new Rectangle(context.Bounds.X, context.Bounds.Y, itemLocalBitmap.Width, itemLocalBitmap.Height), 
				0, 0, itemLocalBitmap.Width, itemLocalBitmap.Height,
				GraphicsUnit.Pixel,
				itemAttributes);
			itemAttributes.Dispose();

			localBitmapCanvas.Dispose();
			itemLocalBitmap.Dispose();

			// Putting the original surface back keeps later drawing from targeting the disposed
			// bitmap canvas.
			context.Graphics = itemLocalGraphics;
		}

		/// <summary>
		/// Callback for Layout.Draw that draws each text piece at the top-left of its rectangle.
		/// </summary>
		private void DrawText(string text, RectangleF rect, DrawTextHint hint)
		{
			hint.Graphics.DrawString(text, hint.Font, hint.Brush, rect.Location);
		}

		#region Rounded Rect Path Building

		/// <summary>
		/// Adds the top edge and then the top-right corner. The corner is either an arc or, when
		/// cut, two straight lines meeting at a square corner.
		/// </summary>
		private static void AddTop(
			float x, float y, float width, float height, float r,
			bool leftTop, bool rightTop, bool leftBottom, bool rightBottom,
			GraphicsPath gp)
		{
			// The corner diameter is clamped to the rectangle's smaller side. Radius 6 on a 100 by
			// 8 item gives tr = 8 and r = 4, so the corner arcs cannot overlap.
			float tr = Math.Min(2 * r, Math.Min(width, height));
			r = tr / 2;
			// When the diameter equals the whole width, no straight segment is left between the
			// corners.
			if(tr < width)
				gp.AddLine(x + r, y, x + width - r, y);
			// A zero radius adds no corner, so the straight edge alone runs the full side.
			if(r > 0)
			{
				if(rightTop)
					gp.AddArc(x + width - tr, y, tr, tr, 270, 90);
				else
				{
					gp.AddLine(x + width - r, y, x + width, y);
					gp.AddLine(x + width, y, x + width, y + r);
				}
			}
		}

		/// <summary>
		/// Adds the right edge downwards, then the bottom-right corner, with the same clamping as
		/// AddTop.
		/// </summary>
		private static void AddRight(
			float x, float y, float width, float height, float r,
			bool leftTop, bool rightTop, bool leftBottom, bool rightBottom,
			GraphicsPath gp)
		{
			float tr = Math.Min(2 * r, Math.Min(width, height));
			r = tr / 2;
			if(tr < height)
				gp.AddLine(x + width, y + r, x + width, y + height - r);
			if(r > 0)
			{
				if(rightBottom)
					gp.AddArc(x + width - tr, y + height - tr, tr, tr, 0, 90);
				else
				{
					gp.AddLine(x + width, y + height - r, x + width, y + height);
					gp.AddLine(x + width, y + height, x + width - r, y + height);
				}
			}
		}

		/// <summary>
		/// Adds the bottom edge from right to left, then the bottom-left corner.
		/// </summary>
		private static void AddBottom(
			float x, float y, float width, float height, float r,
			bool leftTop, bool rightTop, bool leftBottom, bool rightBottom,
			GraphicsPath gp)
		{
			float tr = Math.Min(2 * r, Math.Min(width, height));
			r = tr / 2;
			if(tr < width)
				gp.AddLine(x + width - r, y + height, x + r, y + height);
			if(r > 0)
			{
				if(leftBottom)
					gp.AddArc(x, y + height - tr, tr, tr, 90, 90);
				else
				{
					gp.AddLine(x + r, y + height, x, y + height);
					gp.AddLine(x, y + height, x, y + height - r);
				}
			}
		}

		/// <summary>
		/// Adds the left edge upwards, then the top-left corner, which ends where AddTop began.
		/// </summary>
		private static void AddLeft(
			float x, float y, float width, float height, float r,
			bool leftTop, bool rightTop, bool leftBottom, bool rightBottom,
			GraphicsPath gp)
		{
			float tr = Math.Min(2 * r, Math.Min(width, height));
			r = tr / 2;
			if(tr < height)
				gp.AddLine(x, y + height - r, x, y + r);
			if(r > 0)
			{
				if(leftTop)
					gp.AddArc(x, y, tr, tr, 180, 90);
				else
				{
					gp.AddLine(x, y + r, x, y);
					gp.AddLine(x, y, x + r, y);
				}
			}
		}

		/// <summary>
		/// Chains the four sides clockwise into one path. The order matters because each helper
		/// starts where the previous one ended, and CloseFigure joins the last point to the first.
		/// </summary>
		private static GraphicsPath CreateRoundRect(
			float x, float y, float width, float height, float r,
			bool leftTop, bool rightTop, bool leftBottom, bool rightBottom)
		{
			GraphicsPath gp = new GraphicsPath();

            try
            {
            AddTop(
				x, y, width, height, r,
				leftTop, rightTop, leftBottom, rightBottom, gp);

			AddRight(
				x, y, width, height, r,
				leftTop, rightTop, leftBottom, rightBottom, gp);

			AddBottom(
				x, y, width, height, r,
				leftTop, rightTop, leftBottom, rightBottom, gp);

			AddLeft(
				x, y, width, height, r,
				leftTop, rightTop, leftBottom, rightBottom, gp);
			gp.CloseFigure();
            }
            catch (Exception ) 
            { 
                // the rounded rect may be invalid in certain cases,
                // and an exception may be triggered. We simply create
                // a simple rect then. 
                gp.AddRectangle(new RectangleF(x, y, width, height));
            }

			return gp;
		}

		#endregion

		#endregion
	}
}
