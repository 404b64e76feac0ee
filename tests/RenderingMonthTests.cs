using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MindFusion.Drawing;
using MindFusion.Scheduling;
using MindFusion.Scheduling.WinForms;
using MindFusion.Text;
using Xunit;

using P001 = MindFusion.Scheduling.WinForms.Samples.CS.AdvancedItemDrawing;
using P004 = MindFusion.Scheduling.WinForms.Samples.CS.CustomViewers;
using P007 = MindFusion.Scheduling.WinForms.Samples.CS.Recurrence;

namespace Tests
{
	/// <summary>
	/// Each part's calendar drawn off screen as its form sets it up; the checks look at what the
	/// part's own drawing code (Draw handlers, viewers) put on it.
	/// </summary>
	public class RenderingMonthTests
	{
		// 007 job 1: the Draw handler outlines in red exactly the second Saturdays (from the 1st
		// of this month on) among the month's day cells.
		[Fact]
		public void Recurrence_OutlinesSecondSaturdays()
		{
			Open(() => new P007.MainForm(), "_calendar", (form, calendar) =>
			{
				var cells = new Dictionary<DateTime, Rectangle>();
				calendar.Draw += (sender, e) =>
				{
					if (e.Element == CustomDrawElements.BackColor)
						cells[e.Date] = e.Bounds;
				};
				DateTime from = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
				var outlined = new List<Rectangle>();
				using (Bitmap bitmap = Draw(calendar))
				{
					Assert.Equal(42, cells.Count);
					foreach (var cell in cells)
					{
						DateTime day = cell.Key;
						Rectangle r = cell.Value;
						if (day >= from && day.DayOfWeek == DayOfWeek.Saturday && (day.Day - 1) / 7 == 1)
						{
							outlined.Add(r);
							foreach (Point p in new[] { new Point(r.X + r.Width / 2, r.Y), new Point(r.Right - 1, r.Y + r.Height / 2),
								new Point(r.X + r.Width / 2, r.Bottom - 1), new Point(r.X, r.Y + r.Height / 2) })
								Assert.True(IsRed(bitmap.GetPixel(p.X, p.Y)), day + " not outlined at " + p);
						}
					}
					Assert.NotEmpty(outlined);
					for (int x = 0; x < bitmap.Width; x++)
						for (int y = 0; y < bitmap.Height; y++)
							if (IsRed(bitmap.GetPixel(x, y)))
								Assert.Contains(outlined, r => r.Contains(x, y) && !Rectangle.Inflate(r, -1, -1).Contains(x, y));
				}
			});
		}

		// 001 jobs 1, 2, 5: in the month view the five CustomAppointments are drawn by
		// CustomAppointmentViewer; a lower Transparency on the trackbar leaves them paler.
		[Fact]
		public void AdvancedItemDrawing_ViewerDrawsItemsAndTransparencyFades()
		{
			Open(() => new P001.MainForm(), "calendar", (form, calendar) =>
			{
				Call(form, "menuItemSingleMonth_Click");
				Assert.Equal(CalendarView.SingleMonth, calendar.CurrentView);
				long opaque = Ink(calendar);

				var viewers = Field<Dictionary<Type, IItemViewer>>(calendar, "_viewers");
				Assert.IsType<P001.CustomAppointmentViewer>(viewers[typeof(P001.CustomAppointment)]);

				Field<TrackBar>(form, "trackTransparency").Value = 3;
				Call(form, "trackTransparency_Scroll");
				long faded = Ink(calendar);
				Assert.True(faded * 2 < opaque, "faded " + faded + ", opaque " + opaque);
			});
		}

		// 004 job 1: LetterViewer draws the Letter image at each MyItem's bounds.
		[Fact]
		public void CustomViewers_LetterViewerDrawsEachItem()
		{
			Open(() => new P004.MainForm(), "_calendar", (form, calendar) =>
			{
				using (Bitmap bitmap = Draw(calendar))
				{
					Assert.Equal(2, calendar.Schedule.Items.Count);
					foreach (Item item in calendar.Schedule.Items)
					{
						Rectangle bounds = calendar.GetItemBounds(item);
						Assert.False(bounds.IsEmpty, item.HeaderText + " not laid out");
						// The placeholder letter is cream (#FDF8E8) away from its text.
						Assert.Equal(Color.FromArgb(253, 248, 232).ToArgb(), bitmap.GetPixel(bounds.X + 10, bounds.Y + 30).ToArgb());
					}
				}
			});
		}

		// DrawImage places the image at its own size at each alignment, clipped to the
		// rectangle; Top is TopCenter; None draws nothing.
		[Fact]
		public void DrawImage_PlacesImageAtAlignment()
		{
			Sta.Run(() =>
			{
				using (var calendar = new Calendar())
				using (var image = new Bitmap(10, 10))
				using (var big = new Bitmap(100, 100))
				using (var canvas = new Bitmap(100, 80))
				using (Graphics g = Graphics.FromImage(canvas))
				{
					using (Graphics i = Graphics.FromImage(image))
						i.Clear(Color.Red);
					using (Graphics i = Graphics.FromImage(big))
						i.Clear(Color.Red);
					var rect = new Rectangle(20, 20, 60, 40);
					ItemDrawContext context = Context(calendar, g, rect);

					g.Clear(Color.White);
					context.DrawImage(image, rect, ImageAlignment.BottomRight);
					Assert.True(IsRed(canvas.GetPixel(79, 59)) && IsRed(canvas.GetPixel(70, 50)));
					Assert.False(IsRed(canvas.GetPixel(69, 59)) || IsRed(canvas.GetPixel(79, 49)) || IsRed(canvas.GetPixel(20, 20)));

					g.Clear(Color.White);
					context.DrawImage(image, rect, ImageAlignment.Top);
					Assert.True(IsRed(canvas.GetPixel(45, 20)) && IsRed(canvas.GetPixel(54, 29)));
					Assert.False(IsRed(canvas.GetPixel(44, 20)) || IsRed(canvas.GetPixel(45, 30)));

					g.Clear(Color.White);
					context.DrawImage(image, rect, ImageAlignment.None);
					for (int x = 0; x < canvas.Width; x++)
						for (int y = 0; y < canvas.Height; y++)
							Assert.False(IsRed(canvas.GetPixel(x, y)));

					context.DrawImage(big, rect, ImageAlignment.TopLeft);
					Assert.True(IsRed(canvas.GetPixel(79, 59)));
					Assert.False(IsRed(canvas.GetPixel(80, 40)) || IsRed(canvas.GetPixel(40, 60)) || IsRed(canvas.GetPixel(19, 19)));
				}
			});
		}

		// The description layout (001's viewer) keeps every word out of the contents image's
		// notch and inside the content rectangle.
		[Fact]
		public void TextLayout_KeepsWordsOutOfImageNotch()
		{
			using (var canvas = new Bitmap(10, 10))
			using (Graphics g = Graphics.FromImage(canvas))
			using (var font = new Font(FontFamily.GenericSansSerif, 8))
			{
				var graphics = new GdiGraphics(g);
				// As 001 builds it for ImageAlignment.TopLeft: a 60x40 image in a 200x150 box.
				PointF[] polygon = {
					new PointF(60, 0), new PointF(200, 0), new PointF(200, 150),
					new PointF(0, 150), new PointF(0, 40), new PointF(60, 40) };
				var text = new StyledText();
				text.Setup(string.Concat(Enumerable.Repeat("some <b>bold</b> and <i>plain</i> words ", 20)), graphics, font);
				var layout = new Layout();
				layout.LayoutInPolygon(text, polygon, new LayoutOptions(), graphics, font);

				var placed = new List<RectangleF>();
				layout.Draw(0, 0, (s, bounds, hint) => placed.Add(bounds),
					new DrawTextHint(graphics, font, Brushes.Black, StringFormat.GenericDefault, true));
				Assert.True(placed.Count > 20);
				Assert.Contains(placed, r => r.Top < 40);
				foreach (RectangleF r in placed)
				{
					Assert.False(r.IntersectsWith(new RectangleF(0, 0, 60, 40)), "word at " + r);
					Assert.True(r.Left >= 0 && r.Right <= 200.5f && r.Bottom <= 150.5f, "word at " + r);
				}
			}
		}

		#region Helpers

		/// <summary>
		/// Builds the form on an STA thread as its start does, shows it and hands over its calendar.
		/// </summary>
		private static void Open(Func<Form> start, string calendarField, Action<Form, Calendar> check)
		{
			Sta.Run(() =>
			{
				using (Form form = start())
				{
					form.Show();
					Application.DoEvents();
					check(form, Field<Calendar>(form, calendarField));
				}
			});
		}

		private static Bitmap Draw(Calendar calendar)
		{
			var bitmap = new Bitmap(calendar.Width, calendar.Height);
			calendar.DrawToBitmap(bitmap, new Rectangle(0, 0, calendar.Width, calendar.Height));
			return bitmap;
		}

		/// <summary>
		/// How far the items' pixels are from white, summed over all the items' bounds.
		/// </summary>
		private static long Ink(Calendar calendar)
		{
			long ink = 0;
			using (Bitmap bitmap = Draw(calendar))
			{
				Assert.Equal(5, calendar.Schedule.Items.Count);
				foreach (Item item in calendar.Schedule.Items)
				{
					Rectangle bounds = calendar.GetItemBounds(item);
					Assert.False(bounds.IsEmpty, item.HeaderText + " not drawn");
					for (int x = bounds.Left; x < bounds.Right; x++)
						for (int y = bounds.Top; y < bounds.Bottom; y++)
						{
							Color c = bitmap.GetPixel(x, y);
							ink += 765 - c.R - c.G - c.B;
						}
				}
			}
			return ink;
		}

		/// <summary>
		/// An ItemDrawContext made as 008 makes one, through its only constructor.
		/// </summary>
		private static ItemDrawContext Context(Calendar calendar, Graphics graphics, Rectangle bounds)
		{
			ConstructorInfo constructor = typeof(ItemDrawContext).GetConstructors(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)[0];
			return (ItemDrawContext)constructor.Invoke(new object[] { calendar, new Appointment(), new GdiGraphics(graphics),
				bounds, new Style(), true, true, true, true, false, false, null });
		}

		private static bool IsRed(Color c)
		{
			return c.R > 200 && c.G < 60 && c.B < 60;
		}

		private static void Call(object owner, string method)
		{
			owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { owner, EventArgs.Empty });
		}

		private static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
		}

		#endregion
	}
}
