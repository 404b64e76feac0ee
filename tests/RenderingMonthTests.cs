using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MindFusion.Drawing;
using MindFusion.Scheduling;
using MindFusion.Scheduling.WinForms;
using Xunit;
using static Tests.Helpers;

using P001 = MindFusion.Scheduling.WinForms.Samples.CS.AdvancedItemDrawing;
using P007 = MindFusion.Scheduling.WinForms.Samples.CS.Recurrence;

namespace Tests
{
	/// <summary>
	/// Each part's calendar drawn off screen as its form sets it up; the checks look at what the
	/// part's own drawing code (Draw handlers, viewers) put on it.
	/// </summary>
	public class RenderingMonthTests
	{
		// 007: the Draw handler outlines in red exactly the second Saturdays (from the 1st
		// of this month on) among the month's day cells; also in a month whose 1st is a Saturday.
		[Theory]
		[InlineData(null)]
		[InlineData("2025-02-01")]
		public void Recurrence_OutlinesSecondSaturdays(string month)
		{
			Open(() => new P007.MainForm(), "_calendar", (form, calendar) =>
			{
				DateTime from = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
				if (month != null)
				{
					// Set up as the form sets up this month.
					from = DateTime.ParseExact(month, "yyyy-MM-dd", null);
					calendar.Date = from;
					Field<Recurrence>(form, "_recurrence").StartDate = from;
				}
				var cells = new Dictionary<DateTime, Rectangle>();
				calendar.Draw += (sender, e) =>
				{
					if (e.Element == CustomDrawElements.BackColor)
						cells[e.Date] = e.Bounds;
				};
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

		// 001: CustomAppointmentViewer draws the five items; the Roundness trackbar
		// sets every item's corner radius, and a lower Transparency leaves them paler.
		[Fact]
		public void AdvancedItemDrawing_TrackbarsRoundAndFadeEveryItem()
		{
			Open(() => new P001.MainForm(), "calendar", (form, calendar) =>
			{
				long opaque = Ink(calendar);
				foreach (string name in new[] { "trackRoundness", "trackTransparency" })
				{
					var track = Field<TrackBar>(form, name);
					track.Value = 3;
					Raise(track, "OnScroll", EventArgs.Empty);
				}
				foreach (P001.CustomAppointment item in calendar.Schedule.Items)
				{
					Assert.Equal(3, item.Radius);
					Assert.Equal(30, item.Transparency);
				}
				long faded = Ink(calendar);
				Assert.True(faded * 2 < opaque, "faded " + faded + ", opaque " + opaque);
			});
		}

		// 001: after a right-click on an appointment, Contents Image checks its
		// alignment; Bottom-Right moves the check and the image to the bottom-right of the item's
		// body, and the description text flows around it and never over it.
		[Fact]
		public void AdvancedItemDrawing_ContentsImageMovesAndTextFlowsAroundIt()
		{
			Open(() => new P001.MainForm(), "calendar", (form, calendar) =>
			{
				var item = calendar.Schedule.Items.Cast<P001.CustomAppointment>().First(a => a.HeaderText == "Custom Appointment");
				Rectangle bounds = calendar.GetItemBounds(item);
				// Left unselected: how a selected item looks is not this test's business.
				calendar.ItemSelecting += (sender, e) => e.Confirm = false;
				Raise(calendar, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, bounds.X + 20, bounds.Y + 40, 0));
				Field<ContextMenuStrip>(form, "contextMenu").Close();
				Assert.Equal(new[] { "menuItemTopLeft" }, Checked(form, "menuItemContentsImage"));
				Field<ToolStripMenuItem>(form, "menuItemBottomRight").PerformClick();
				Assert.Equal(ImageAlignment.BottomRight, item.ContentsImageAlignment);
				Assert.Equal(new[] { "menuItemBottomRight" }, Checked(form, "menuItemContentsImage"));

				Size size = item.ContentsImage.Size;
				using (Bitmap bitmap = Draw(calendar))
				{
					// The body ends one pixel in, less the bottom and right text margins of 2.
					var image = new Rectangle(bounds.Right - 3 - size.Width, bounds.Bottom - 3 - size.Height, size.Width, size.Height);
					var topLeft = new Rectangle(bounds.X + 3, bounds.Y + 27, size.Width, size.Height);
					Assert.True(Share(bitmap, image, IsImage) > 0.8, "image not at the bottom-right");
					Assert.True(Share(bitmap, topLeft, IsImage) < 0.1, "image still at the top-left");
					Assert.Equal(0, Share(bitmap, Rectangle.Inflate(image, -1, -1), IsText));
					var beside = new Rectangle(bounds.X + 3, image.Y, image.X - bounds.X - 6, size.Height);
					Assert.True(Share(bitmap, beside, IsText) > 0.01, "no text beside the image");
					Assert.True(Share(bitmap, topLeft, IsText) > 0.01, "no text where the image was");
				}
			});
		}

		#region Helpers

		/// <summary>
		/// Builds the form on an STA thread as its start does, shows it and hands over its calendar.
		/// </summary>
		private static void Open(Func<Form> start, string calendarField, Action<Form, Calendar> check)
		{
			Helpers.Open(start, form => check(form, Field<Calendar>(form, calendarField)));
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
		/// The share of the pixels in the bounds for which the test holds.
		/// </summary>
		private static double Share(Bitmap bitmap, Rectangle bounds, Func<Color, bool> test)
		{
			int count = 0;
			for (int x = bounds.Left; x < bounds.Right; x++)
				for (int y = bounds.Top; y < bounds.Bottom; y++)
					if (test(bitmap.GetPixel(x, y)))
						count++;
			return count / (double)(bounds.Width * bounds.Height);
		}

		/// <summary>
		/// The pale blue-grey of 001's car placeholder.
		/// </summary>
		private static bool IsImage(Color c)
		{
			return c.B > 225 && c.B - c.R > 10 && c.G > 220;
		}

		private static bool IsText(Color c)
		{
			return c.R + c.G + c.B < 300;
		}

		private static bool IsRed(Color c)
		{
			return c.R > 200 && c.G < 60 && c.B < 60;
		}

		#endregion
	}
}
