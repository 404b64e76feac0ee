using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MindFusion.Scheduling;
using MindFusion.Scheduling.WinForms;
using Xunit;
using static Tests.Helpers;

using P003 = MindFusion.Scheduling.WinForms.Samples.CS.CustomDrawElements;
using P004 = MindFusion.Scheduling.WinForms.Samples.CS.CustomViewers;
using P008 = MindFusion.Scheduling.WinForms.Samples.CS.GoogleCalendar;
using P010 = MindFusion.Scheduling.WinForms.Samples.CS.ResourceSchedule;

namespace Tests
{
	/// <summary>
	/// The stand-in's Timetable and ResourceView drawn off screen as the parts set them up: what the
	/// parts' own Draw handlers and viewers painted.
	/// </summary>
	public class RenderingTimetableTests
	{
		#region What the parts do

		// 008: its handler paints the timeline cells ("1pm"), info headers, cells with dotted
		// hour lines, column headers and footer; today's column is highlighted.
		[Fact]
		public void GoogleCalendar_CustomDrawnTimetable()
		{
			Open(() => new P008.MainForm(), form =>
			{
				Calendar calendar = Field<Calendar>(form, "calendar1");
				List<DrawEventArgs> draws = Record(calendar);
				using (Bitmap bitmap = Draw(calendar))
				{
					foreach (CustomDrawElements element in new[] { CustomDrawElements.TimetableTimelineCell,
						CustomDrawElements.TimetableInfoHeader, CustomDrawElements.TimetableCell,
						CustomDrawElements.TimetableColumnHeader, CustomDrawElements.Footer })
						Assert.Contains(draws, e => e.Element == element && e.Bounds.Width > 0 && e.Bounds.Height > 0);

					// Timeline cells an hour long, filled by the handler
					DrawEventArgs hour = draws.First(e => e.Element == CustomDrawElements.TimetableTimelineCell);
					Assert.Equal(new DateTime(2011, 6, 25), hour.Date);
					Assert.Equal(TimeSpan.FromHours(1), hour.EndTime - hour.StartTime);
					Assert.Equal(Color.FromArgb(246, 249, 252).ToArgb(), bitmap.GetPixel(hour.Bounds.X + 2, hour.Bounds.Bottom - 3).ToArgb());

					// Column headers in its format
					Assert.Equal(calendar.TimetableSettings.Dates.Select(date => date.ToString("ddd M/d", calendar.DateTimeFormat)),
						draws.Where(e => e.Element == CustomDrawElements.TimetableColumnHeader).Select(e => e.Text));

					// A dotted line under the cell on the hour, a solid one under the half hour
					DrawEventArgs[] cells = draws.Where(e => e.Element == CustomDrawElements.TimetableCell).Take(2).ToArray();
					Assert.Equal(TimeSpan.Zero, cells[0].StartTime);
					Assert.InRange(LinePixels(bitmap, cells[0].Bounds, Color.FromArgb(221, 221, 221)), 0.2, 0.8);
					Assert.InRange(LinePixels(bitmap, cells[1].Bounds, Color.FromArgb(221, 221, 221)), 0.9, 1.0);
				}

				// Today's column: dark header, light cells
				calendar.TimetableSettings.Dates[2] = DateTime.Today;
				draws.Clear();
				using (Bitmap bitmap = Draw(calendar))
				{
					DrawEventArgs header = draws.Single(e => e.Element == CustomDrawElements.TimetableColumnHeader && e.Date == DateTime.Today);
					Assert.Equal(Color.FromArgb(250, 209, 99).ToArgb(), bitmap.GetPixel(header.Bounds.X + 1, header.Bounds.Y + 1).ToArgb());
					DrawEventArgs cell = draws.First(e => e.Element == CustomDrawElements.TimetableCell && e.Date == DateTime.Today &&
						!(e.StartTime <= DateTime.Now.TimeOfDay && DateTime.Now.TimeOfDay < e.EndTime));
					Assert.Equal(Color.FromArgb(255, 247, 215).ToArgb(), bitmap.GetPixel(cell.Bounds.X + cell.Bounds.Width / 2, cell.Bounds.Y + 3).ToArgb());
				}
			});
		}

		// 010: eight three-band resource headers in each resource's colours, "week N" middle
		// ticks, weekend day ticks silver, red corner marks, the booking and holidays on the first row.
		[Fact]
		public void ResourceSchedule_CustomDrawnResourceView()
		{
			Open(() => new P010.MainForm(), form =>
			{
				// Tall enough for all eight rows
				form.ClientSize = new Size(1000, 800);
				Calendar calendar = Field<Calendar>(form, "calendar");
				List<DrawEventArgs> draws = Record(calendar);
				using (Bitmap bitmap = Draw(calendar))
				{
					DrawEventArgs[] headers = draws.Where(e => e.Element == CustomDrawElements.ResourceHeader).ToArray();
					Assert.Equal(calendar.Resources.Cast<Resource>(), headers.Select(e => e.Resource));
					foreach (DrawEventArgs header in headers)
					{
						object colors = header.Resource.Tag;
						Assert.Equal(Field<Color>(colors, "HeaderBack1").ToArgb(), bitmap.GetPixel(header.Bounds.X + 2, header.Bounds.Y + 2).ToArgb());
						Assert.Equal(Field<Color>(colors, "HeaderBack3").ToArgb(), bitmap.GetPixel(header.Bounds.X + 2, header.Bounds.Bottom - 3).ToArgb());
					}

					DrawEventArgs[] weeks = draws.Where(e => e.Element == CustomDrawElements.TimelineTick && e.Text == "Week").ToArray();
					Assert.True(weeks.Length >= 3);
					Assert.All(weeks, e => Assert.Equal(calendar.DateTimeFormat.FirstDayOfWeek, e.Date.DayOfWeek));
					DrawEventArgs[] days = draws.Where(e => e.Element == CustomDrawElements.TimelineTick && e.Text != "Week").ToArray();
					Assert.Equal(new DateTime(2007, 6, 1), days[0].Date);
					Assert.All(days, e => Assert.Equal(e.Date.ToString("d-MMM-yy", calendar.DateTimeFormat), e.Text));
					DrawEventArgs saturday = days.Single(e => e.Date == new DateTime(2007, 6, 2));
					DrawEventArgs monday = days.Single(e => e.Date == new DateTime(2007, 6, 4));
					Assert.Equal(Color.Silver.ToArgb(), bitmap.GetPixel(saturday.Bounds.X + 2, saturday.Bounds.Y + 2).ToArgb());
					Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(monday.Bounds.X + 2, monday.Bounds.Y + 2).ToArgb());

					DrawEventArgs mark = draws.First(e => e.Element == CustomDrawElements.GridForeground);
					Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(mark.Bounds.Right - 2, mark.Bounds.Top + 2).ToArgb());

					Rectangle firstRow = headers[0].Bounds;
					DrawEventArgs june10 = days.Single(e => e.Date == new DateTime(2007, 6, 10));
					foreach (Item item in calendar.Schedule.Items)
					{
						Rectangle bounds = calendar.GetItemBounds(item);
						Assert.False(bounds.IsEmpty);
						Assert.InRange(bounds.Top, firstRow.Top, firstRow.Bottom);
						Assert.InRange(bounds.Bottom, firstRow.Top, firstRow.Bottom);
					}
					Assert.InRange(calendar.GetItemBounds(calendar.Schedule.Items[0]).Left, june10.Bounds.Left, june10.Bounds.Left + 2);
				}
			});
		}

		// 003: ticking an element switches to its view, and its Draw handler paints the
		// goldenrod overlay on that element.
		[Theory]
		[InlineData("BackColor", CalendarView.SingleMonth)]
		[InlineData("Footer", CalendarView.SingleMonth)]
		[InlineData("TimetableColumnHeader", CalendarView.Timetable)]
		[InlineData("TimetableInfoHeader", CalendarView.Timetable)]
		[InlineData("TimetableTimelineCell", CalendarView.Timetable)]
		[InlineData("TimetableCell", CalendarView.Timetable)]
		[InlineData("ResourceHeader", CalendarView.ResourceView)]
		[InlineData("TimelineTick", CalendarView.ResourceView)]
		[InlineData("GridBackground", CalendarView.ResourceView)]
		[InlineData("GridForeground", CalendarView.ResourceView)]
		public void CustomDrawElements_TickedElementGetsTheOverlay(string name, CalendarView view)
		{
			Open(() => new P003.MainForm(), form =>
			{
				Calendar calendar = Field<Calendar>(form, "calendar");
				Field<ListView>(form, "list").Items.Cast<ListViewItem>().Single(item => item.Text == name).Checked = true;
				Assert.Equal(view, calendar.CurrentView);
				List<DrawEventArgs> draws = Record(calendar);
				using (Bitmap bitmap = Draw(calendar))
				{
					DrawEventArgs[] mine = draws.Where(e => e.Element.ToString() == name).ToArray();
					Assert.NotEmpty(mine);
					Assert.All(mine, e => Assert.False(e.Bounds.Width <= 0 || e.Bounds.Height <= 0));
					Assert.Contains(mine, e => bitmap.GetPixel(e.Bounds.X, e.Bounds.Y).ToArgb() == Color.FromArgb(184, 134, 11).ToArgb());
				}
			});
		}

		// 003: ticking an element unticks the one ticked before and switches the view;
		// unticking it clears the overlay.
		[Fact]
		public void CustomDrawElements_TickingUnticksTheOtherAndUntickingClears()
		{
			Open(() => new P003.MainForm(), form =>
			{
				Calendar calendar = Field<Calendar>(form, "calendar");
				ListViewItem[] items = Field<ListView>(form, "list").Items.Cast<ListViewItem>().ToArray();
				ListViewItem footer = items.Single(item => item.Text == "Footer");
				ListViewItem cell = items.Single(item => item.Text == "TimetableCell");
				footer.Checked = true;
				cell.Checked = true;
				Assert.False(footer.Checked);
				Assert.Equal(CalendarView.Timetable, calendar.CurrentView);
				List<DrawEventArgs> draws = Record(calendar);
				Rectangle first;
				using (Bitmap bitmap = Draw(calendar))
				{
					first = draws.First(e => e.Element == CustomDrawElements.TimetableCell).Bounds;
					Assert.Equal(Color.FromArgb(184, 134, 11), bitmap.GetPixel(first.X, first.Y));
				}

				cell.Checked = false;
				draws.Clear();
				using (Bitmap bitmap = Draw(calendar))
				{
					Assert.Empty(draws);
					Assert.NotEqual(Color.FromArgb(184, 134, 11), bitmap.GetPixel(first.X, first.Y));
				}
			});
		}

		// 003: the timetable groups by resource; the items on resources sit in their columns.
		[Fact]
		public void CustomDrawElements_TimetableGroupedByResource()
		{
			Open(() => new P003.MainForm(), form =>
			{
				Calendar calendar = Field<Calendar>(form, "calendar");
				calendar.CurrentView = CalendarView.Timetable;
				Draw(calendar).Dispose();
				// Three dates for each of the two resources
				Rectangle first = calendar.GetElementBounds(CalendarElement.ColumnHeaderArea, 0);
				Rectangle secondResource = calendar.GetElementBounds(CalendarElement.ColumnHeaderArea, 3);
				Assert.False(calendar.GetElementBounds(CalendarElement.ColumnHeaderArea, 5).IsEmpty);
				Assert.True(calendar.GetElementBounds(CalendarElement.ColumnHeaderArea, 6).IsEmpty);
				foreach (Item item in calendar.Schedule.Items.Where(item => item.Resources.Count > 0))
				{
					Rectangle column = item.Resources[0] == calendar.Resources[0] ? first : secondResource;
					Rectangle bounds = calendar.GetItemBounds(item);
					Assert.InRange(bounds.Left, column.Left, column.Right);
					Assert.InRange(bounds.Right, column.Left, column.Right);
				}
				// The day-long Item #5 is in the info header
				Item allDay = calendar.Schedule.Items.Single(item => item.HeaderText == "Item #5");
				Assert.True(calendar.GetElementBounds(CalendarElement.ColumnInfoHeaderArea, 3).Contains(calendar.GetItemBounds(allDay)));
			});
		}

		// 004: LetterViewer draws each MyItem (its Letter image at the item's corner) in
		// the timetable scrolled to 7:00.
		[Fact]
		public void CustomViewers_LetterViewerDrawsEachItem()
		{
			Open(() => new P004.MainForm(), form =>
			{
				Calendar calendar = Field<Calendar>(form, "_calendar");
				using (Bitmap bitmap = Draw(calendar))
				using (var letter = new Bitmap(P004.Resource.GetImage("Letter")))
				{
					Assert.Equal(new DateTime(2006, 5, 16, 7, 0, 0), calendar.GetFirstVisibleDate());
					foreach (Item item in calendar.Schedule.Items)
					{
						Rectangle bounds = calendar.GetItemBounds(item);
						Assert.False(bounds.IsEmpty);
						Assert.Equal(letter.GetPixel(2, 2).ToArgb(), bitmap.GetPixel(bounds.X + 2, bounds.Y + 2).ToArgb());
					}
				}
			});
		}

		#endregion

		#region Rules

		// The branch of LetterViewer for an item begun above the view: the letter stays at the
		// item's real start, so scrolled by an hour into it, the item shows what it showed below
		// its first hour.
		[Fact]
		public void CustomViewers_LetterOfAnItemBegunAboveStaysAtItsStart()
		{
			Open(() => new P004.MainForm(), form =>
			{
				Calendar calendar = Field<Calendar>(form, "_calendar");
				Item item = calendar.Schedule.Items[0];
				// An hour: two half-hour cells
				int hidden = 2 * calendar.TimetableSettings.CellSize;
				using (Bitmap before = Draw(calendar))
				{
					Rectangle whole = calendar.GetItemBounds(item);
					calendar.VScrollPos = 18;
					Assert.Equal(item.StartTime.AddHours(1), calendar.GetFirstVisibleDate());
					using (Bitmap after = Draw(calendar))
					{
						Rectangle cut = calendar.GetItemBounds(item);
						Assert.Equal(whole.X, cut.X);
						int differ = 0, height = Math.Min(cut.Height, whole.Height - hidden);
						for (int x = 0; x < cut.Width; x++)
							for (int y = 0; y < height; y++)
								if (after.GetPixel(cut.X + x, cut.Y + y) != before.GetPixel(whole.X + x, whole.Y + hidden + y))
									differ++;
						Assert.True(height > 100);
						Assert.Equal(0, differ);
					}
				}
			});
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Collects the Draw events raised after the part's own handlers.
		/// </summary>
		static List<DrawEventArgs> Record(Calendar calendar)
		{
			var draws = new List<DrawEventArgs>();
			calendar.Draw += (sender, e) => draws.Add(e);
			return draws;
		}

		/// <summary>
		/// The share of the pixels along the bottom line of the bounds that have the colour.
		/// </summary>
		static double LinePixels(Bitmap bitmap, Rectangle bounds, Color color)
		{
			int count = 0, total = 0;
			for (int x = bounds.Left + 2; x < bounds.Right - 2; x++, total++)
			{
				if (bitmap.GetPixel(x, bounds.Bottom - 1).ToArgb() == color.ToArgb())
					count++;
			}
			return count / (double)total;
		}

		#endregion
	}
}
