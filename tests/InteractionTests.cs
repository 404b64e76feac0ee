/*
 * Each test opens a sample's main window, takes its private controls by field name, and drives
 * them by clicking their buttons or menu items or by raising the calendar's protected handlers
 * with built event arguments, then checks the schedule's items, the calendar's state or pixels of
 * a drawn bitmap. Points are never fixed numbers: they come from the calendar's own layout through
 * Cells, EmptyCells, GetItemBounds or GetElementBounds, and Center turns those bounds into a
 * point. Drag, Click and DoubleClick build the mouse sequences. Where an action opens a modal
 * dialog, the Answer handler is set up before that action, because the action returns only once
 * the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MindFusion.Scheduling;
using MindFusion.Scheduling.WinForms;
using Xunit;
using static Tests.Helpers;

using P001 = MindFusion.Scheduling.WinForms.Samples.CS.AdvancedItemDrawing;
using P002 = MindFusion.Scheduling.WinForms.Samples.CS.AdvancedViewers;
using P004 = MindFusion.Scheduling.WinForms.Samples.CS.CustomViewers;
using P005 = MindFusion.Scheduling.WinForms.Samples.CS.MinApp;
using P008 = MindFusion.Scheduling.WinForms.Samples.CS.GoogleCalendar;
using P010 = MindFusion.Scheduling.WinForms.Samples.CS.ResourceSchedule;

namespace Tests
{
	/// <summary>
	/// The windows driven through their own controls: menu items, buttons and toolbar buttons
	/// clicked, and the calendar's protected mouse and drag methods called as Windows Forms calls
	/// them, on the layout the calendar drew.
	/// </summary>
	public class InteractionTests
	{
		[Fact]
		public void Part001_IconDropAddsTheImageOnlyOnAnItem()
		{
			Open(() => new P001.MainForm(), form =>
			{
				Calendar calendar = Field<Calendar>(form, "calendar");
				var target = (P001.CustomAppointment)calendar.Schedule.Items[0];
				int before = target.HeaderImages.Count;
				Image icon = Field<PictureBox>(form, "icon1").Image;

				// Drop gives the point in screen coordinates, as DragEventArgs expects; OnDragOver
				// must first set the effect to Copy before OnDragDrop adds the image.
				DragEventArgs drop = Drop(calendar, new P001.IconDragData(icon), Center(calendar.GetItemBounds(target)));
				Raise(calendar, "OnDragOver", drop);
				Assert.Equal(DragDropEffects.Copy, drop.Effect);
				Raise(calendar, "OnDragDrop", drop);
				Assert.Equal(before + 1, target.HeaderImages.Count);
				Assert.Same(icon, target.HeaderImages.Last());

				// Every item's image count is kept, so the second drop, over an empty cell, can be
				// shown to change none of them; the cast also requires every item to be a
				// CustomAppointment.
				int[] counts = calendar.Schedule.Items.Select(i => ((P001.CustomAppointment)i).HeaderImages.Count).ToArray();
				drop = Drop(calendar, new P001.IconDragData(icon), Center(EmptyCells(calendar).First().Bounds));
				Raise(calendar, "OnDragOver", drop);
				Assert.Equal(DragDropEffects.None, drop.Effect);
				Raise(calendar, "OnDragDrop", drop);
				Assert.Equal(counts, calendar.Schedule.Items.Select(i => ((P001.CustomAppointment)i).HeaderImages.Count));
			});
		}

		[Fact]
		public void Part001_DrawingOnEmptyCellsMakesACustomAppointmentFromTheTrackbars()
		{
			Open(() => new P001.MainForm(), form =>
			{
				Calendar calendar = Field<Calendar>(form, "calendar");
				// The trackbars are set before the drag, so the new item takes its values from
				// them: Radius is 3, and Transparency is 70, ten times the trackbar's 7.
				Field<TrackBar>(form, "trackRoundness").Value = 3;
				Field<TrackBar>(form, "trackTransparency").Value = 7;
				List<Cell> cells = Cells(calendar);
				// The first cell with no item at its centre; cells[row + 2] is taken as the third
				// cell of the same run, which the X check confirms is in the same column. If no
				// cell is empty, FindIndex gives -1 and the indexing throws.
				int row = cells.FindIndex(c => calendar.GetItemAt(Center(c.Bounds)) == null);
				Cell first = cells[row], last = cells[row + 2];
				Assert.Equal(first.Bounds.X, last.Bounds.X);

				Drag(calendar, Center(first.Bounds), Center(last.Bounds));
				// The sample starts with five items, so the drawn one is appended at index 5.
				Assert.Equal(6, calendar.Schedule.Items.Count);
				var created = Assert.IsType<P001.CustomAppointment>(calendar.Schedule.Items[5]);
				Assert.Equal(3, created.Radius);
				Assert.Equal(70, created.Transparency);
				// The item spans the three cells, from the first cell's start to the last cell's
				// end.
				Assert.Equal(first.Start, created.StartTime);
				Assert.Equal(last.End, created.EndTime);

				// In-place editing through the class's [ItemEditor]: Enter writes the header.
				P001.ItemEditorEx editor = calendar.Controls.OfType<P001.ItemEditorEx>().Single();
				editor.Text = "Lunch";
				Raise(editor, "OnKeyDown", new KeyEventArgs(Keys.Enter));
				Assert.Equal("Lunch", created.HeaderText);
				Assert.Empty(calendar.Controls.OfType<P001.ItemEditorEx>());
			});
		}

		[Fact]
		public void Part001_DoubleClickEditsTheItemInAppointmentForm()
		{
			Open(() => new P001.MainForm(), form =>
			{
				Calendar calendar = Field<Calendar>(form, "calendar");
				Item item = calendar.Schedule.Items[0];
				Point point = Center(calendar.GetItemBounds(item));

				// The handler is set up before DoubleClick because the dialog is modal; OK runs
				// the form's Apply, which writes the header back.
				Answer<AppointmentForm>(dialog =>
				{
					Field<TextBox>(dialog, "_header").Text = "Changed";
					dialog.AcceptButton.PerformClick();
				});
				DoubleClick(calendar, point);
				Assert.Equal("Changed", item.HeaderText);

				// The start is kept so the Cancel pass can show that neither the new header nor
				// the picker's start an hour later reaches the item, since Apply is wired only to
				// OK.
				DateTime start = item.StartTime;
				Answer<AppointmentForm>(dialog =>
				{
					Field<TextBox>(dialog, "_header").Text = "Dropped";
					Field<DateTimePicker>(dialog, "_start").Value = start.AddHours(1);
					dialog.CancelButton.PerformClick();
				});
				DoubleClick(calendar, point);
				Assert.Equal("Changed", item.HeaderText);
				Assert.Equal(start, item.StartTime);
			});
		}

		// 001: a Theme and a View menu entry switch the calendar and move the menu's check
		// to that entry.
		[Fact]
		public void Part001_ThemeAndViewMenusSwitchAndMoveTheirChecks()
		{
			Open(() => new P001.MainForm(), form =>
			{
				Calendar calendar = Field<Calendar>(form, "calendar");
				// The sample starts with Lila and Timetable checked, and exactly one entry is
				// checked in each menu.
				Assert.Equal(new[] { "menuItemLila" }, Checked(form, "menuItemTheme"));
				Assert.Equal(new[] { "menuItemTimetable" }, Checked(form, "menuItemView"));
				Field<ToolStripMenuItem>(form, "menuItemSilver").PerformClick();
				Field<ToolStripMenuItem>(form, "menuItemWeekRange").PerformClick();
				Assert.Equal(ThemeType.Silver, calendar.Theme);
				Assert.Equal(CalendarView.WeekRange, calendar.CurrentView);
				Assert.Equal(new[] { "menuItemSilver" }, Checked(form, "menuItemTheme"));
				Assert.Equal(new[] { "menuItemWeekRange" }, Checked(form, "menuItemView"));
			});
		}

		// 002: an item drawn on empty cells is a TreeAppointment that TreeViewer frames (the
		// tree's own image is blank under Mono).
		[Fact]
		public void Part002_DrawnItemIsATreeAppointmentFramedByTreeViewer()
		{
			Open(() => new P002.MainForm(), form =>
			{
				Calendar calendar = Field<Calendar>(form, "_calendar");
				List<Cell> empty = EmptyCells(calendar).ToList();
				Drag(calendar, Center(empty[0].Bounds), Center(empty[1].Bounds));
				// The sample's schedule starts empty, so the drag must add exactly one item.
				Item item = Assert.IsType<P002.TreeAppointment>(Assert.Single(calendar.Schedule.Items));
				Rectangle r = calendar.GetItemBounds(item);
				using (Bitmap bitmap = Draw(calendar))
				{
					// The middle pixels of the top, right, bottom and left edges; right and bottom
					// use -1 because Right and Bottom lie one past the last pixel.
					foreach (Point p in new[] { new Point(r.X + r.Width / 2, r.Y), new Point(r.Right - 1, r.Y + r.Height / 2),
						new Point(r.X + r.Width / 2, r.Bottom - 1), new Point(r.X, r.Y + r.Height / 2) })
						Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(p.X, p.Y).ToArgb());
				}

				// Each paint renders the tree into a bitmap of the item's size, 4 bytes a pixel, and
				// frees it: fifty paints hold on to less than half of their bitmaps' bytes.
				GC.Collect();
				GC.WaitForPendingFinalizers();
				long before = NativeMemoryInUse();
				for (int i = 0; i < 50; i++)
					calendar.Refresh();
				Assert.InRange(NativeMemoryInUse() - before, long.MinValue, 50L * r.Width * r.Height * 4 / 2);
			});
		}

		[Fact]
		public void Part004_CreateAddsAMyItemFromItemFormAndDrawingCreatesNothing()
		{
			Open(() => new P004.MainForm(), form =>
			{
				Calendar calendar = Field<Calendar>(form, "_calendar");
				List<Cell> empty = EmptyCells(calendar).ToList();
				// A drag over four empty cells leaves the count at the sample's two items.
				Drag(calendar, Center(empty[0].Bounds), Center(empty[3].Bounds));
				Assert.Equal(2, calendar.Schedule.Items.Count);

				Answer<P004.ItemForm>(dialog =>
				{
					Field<TextBox>(dialog, "_tbHeader").Text = "Dentist";
					Field<TextBox>(dialog, "_tbDescription").Text = "Check-up";
					// The picker gets 2010-01-01 9:30, yet the item is expected on 2006-05-16 at
					// 9:30: the test holds that only the picker's time of day reaches the item,
					// and that it ends five hours later.
					Field<DateTimePicker>(dialog, "_dtStart").Value = new DateTime(2010, 1, 1, 9, 30, 0);
					Field<Button>(dialog, "_btnOK").PerformClick();
				});
				Field<Button>(form, "_btnCreate").PerformClick();
				Assert.Equal(3, calendar.Schedule.Items.Count);
				Item item = calendar.Schedule.Items[2];
				Assert.Equal("MyItem", item.GetType().Name);
				Assert.Equal(new DateTime(2006, 5, 16, 9, 30, 0), item.StartTime);
				Assert.Equal(new DateTime(2006, 5, 16, 14, 30, 0), item.EndTime);
				Assert.Equal("Dentist", item.HeaderText);
				Assert.Equal("Check-up", item.DescriptionText);
				Assert.True(item.Locked);

				// Cancel must add nothing, so the count stays 3.
				Answer<P004.ItemForm>(dialog => Field<Button>(dialog, "_btnCancel").PerformClick());
				Field<Button>(form, "_btnCreate").PerformClick();
				Assert.Equal(3, calendar.Schedule.Items.Count);
			});
		}

		// 005: each toolbar button shows the view its text names.
		[Fact]
		public void Part005_ToolbarButtonsSwitchTheView()
		{
			Open(() => new P005.MainForm(), form =>
			{
				Calendar calendar = Field<Calendar>(form, "_calendar");
				// Every button but the one labelled Exit; each button's text must equal the name
				// that CalendarView.ToString gives for the view it shows.
				foreach (ToolStripButton button in Field<ToolStrip>(form, "toolBar").Items.OfType<ToolStripButton>().Where(b => b.Text != "Exit"))
				{
					button.PerformClick();
					Assert.Equal(button.Text, calendar.CurrentView.ToString());
				}
			});
		}

		[Fact]
		public void Part008_InfoHeaderDoubleClickCueOverlayAndItsGuards()
		{
			Open(() => new P008.MainForm(), form =>
			{
				Calendar calendar = Field<Calendar>(form, "calendar1");
				// The third column's date; the info header with index 2 belongs to it.
				DateTime day = calendar.TimetableSettings.Dates[2];

				// A double click in the third column's info header adds an all-day item for its date;
				// the header grows to show it; over it the tooltip is header and description, the
				// cursor a hand.
				DoubleClick(calendar, Center(calendar.GetElementBounds(CalendarElement.ColumnInfoHeaderArea, 2)));
				Item allDay = Assert.Single(calendar.Schedule.Items);
				Assert.True(allDay.AllDayEvent);
				Assert.Equal(day, allDay.StartTime);
				Assert.Equal(day.AddDays(1), allDay.EndTime);
				allDay.HeaderText = "Trip";
				allDay.DescriptionText = "by train";
				string shown = null;
				calendar.ItemTooltipDisplaying += (sender, e) => shown = e.Tooltip;
				// A move with no button over the item's centre raises ItemTooltipDisplaying; the
				// handler is attached just before so it records that tooltip.
				Raise(calendar, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, Center(calendar.GetItemBounds(allDay)).X,
					Center(calendar.GetItemBounds(allDay)).Y, 0));
				// The tooltip is the header and the description joined by a newline.
				Assert.Equal("Trip\nby train", shown);
				Assert.Equal(Cursors.Hand, calendar.Cursor);

				// A second one there no longer fits: the cue shows.
				DoubleClick(calendar, Center(calendar.GetElementBounds(CalendarElement.ColumnInfoHeaderArea, 2)));
				// The second double click still adds an item, although it no longer fits in the
				// header.
				Assert.Equal(2, calendar.Schedule.Items.Count);

				// Two items drawn on that column's cells (EnableDragCreate), below the overlay's rows;
				// the second stays selected.
				List<Cell> column = Cells(calendar).Where(c => c.Start.Date == day).OrderBy(c => c.Start).ToList();
				Item other = Create(calendar, column[8], column[9]);
				Item selected = Create(calendar, column[12], column[13]);
				Assert.Equal(4, calendar.Schedule.Items.Count);

				// The cue opens the overlay; Click, raised after HiddenItemClick, leaves it open.
				Rectangle cue = LayoutList(calendar, "Cues").Where(c => Field<DateTime>(c, "Date") == day)
					.Select(c => Field<Rectangle>(c, "Bounds")).Single();
				Click(calendar, Center(cue));
				// infoColumn holds the open overlay's column, 2 here; -1 means closed, as the last
				// check shows.
				Assert.Equal(2, Field<int>(form, "infoColumn"));

				// While it is open, clicks inside it select, move and edit nothing.
				var refused = new List<bool>();
				calendar.ItemSelecting += (sender, e) => refused.Add(!e.Confirm);
				Click(calendar, Center(calendar.GetItemBounds(other)));
				Assert.Equal(new[] { true }, refused);
				DateTime start = selected.StartTime;
				Rectangle bounds = calendar.GetItemBounds(selected);
				// The drag covers three cell heights; the item's start must not move.
				Drag(calendar, Center(bounds), Center(bounds) + new Size(0, 3 * calendar.TimetableSettings.CellSize));
				Assert.Equal(start, selected.StartTime);
				Click(calendar, Center(calendar.GetItemBounds(selected)));
				// Messages are processed past the double-click interval plus 300 ms, so anything
				// waiting on that interval has run before the check that no TextBox editor is
				// open.
				Pump(SystemInformation.DoubleClickTime + 300);
				Assert.Empty(calendar.Controls.OfType<TextBox>());
				Assert.Equal(2, Field<int>(form, "infoColumn"));

				// It draws the day's four items in rows; a click on the first says so.
				Rectangle overlay = Field<Rectangle?>(form, "currentColumnBounds").Value;
				int size = calendar.ItemSettings.Size;
				using (Bitmap bitmap = Draw(calendar))
				{
					// Rows start 2 pixels below the overlay's top and are size + 2 apart. With
					// size 20, the fourth row's middle is at Y + 2 + 66 + 10 = Y + 78 and must be
					// Goldenrod, and the fifth row's middle at Y + 100 must not be: exactly four
					// rows are drawn.
					Assert.Equal(Color.Goldenrod.ToArgb(), bitmap.GetPixel(overlay.X + 2, overlay.Y + 2 + 3 * (size + 2) + size / 2).ToArgb());
					Assert.NotEqual(Color.Goldenrod.ToArgb(), bitmap.GetPixel(overlay.X + 2, overlay.Y + 2 + 4 * (size + 2) + size / 2).ToArgb());
				}
				string said = null;
				// The message box is answered as a plain Form; its text is read through the
				// msgbox_text field before it is closed.
				Answer<Form>(dialog =>
				{
					said = Field<string>(dialog, "msgbox_text");
					dialog.Close();
				});
				// The middle of the first row, the one for "Trip".
				Click(calendar, new Point(overlay.X + overlay.Width / 2, overlay.Y + 2 + size / 2));
				Assert.Equal("Trip was clicked!", said);

				// A click outside closes it.
				Click(calendar, Center(Cells(calendar).First(c => c.Start.Date == calendar.TimetableSettings.Dates[0]).Bounds));
				Assert.Equal(-1, Field<int>(form, "infoColumn"));
			});
		}

		[Fact]
		public void Part010_TooltipShowsTheCustomText()
		{
			Open(() => new P010.MainForm(), form =>
			{
				Calendar calendar = Field<Calendar>(form, "calendar");
				// The first item laid out in the current view; the others have empty bounds.
				Item item = calendar.Schedule.Items.First(i => !calendar.GetItemBounds(i).IsEmpty);
				string shown = null;
				calendar.ItemTooltipDisplaying += (sender, e) => shown = e.Tooltip;
				Raise(calendar, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, Center(calendar.GetItemBounds(item)).X,
					Center(calendar.GetItemBounds(item)).Y, 0));
				Assert.Equal("This is a custom tooltip for item " + item.HeaderText, shown);
			});
		}

		#region Helpers

		/// <summary>
		/// The bounds and time span of one layout cell, copied out of the calendar's layout.
		/// </summary>
		class Cell
		{
			public Rectangle Bounds;
			public DateTime Start;
			public DateTime End;
		}

		/// <summary>
		/// The layout's Cells list, with Bounds, Start and End read from each entry through Field
		/// by name.
		/// </summary>
		static List<Cell> Cells(Calendar calendar)
		{
			return LayoutList(calendar, "Cells").Select(c => new Cell { Bounds = Field<Rectangle>(c, "Bounds"),
				Start = Field<DateTime>(c, "Start"), End = Field<DateTime>(c, "End") }).ToList();
		}

		/// <summary>
		/// This is lazy and is evaluated again on each enumeration, so it changes once items are
		/// added; callers that need a fixed set take ToList before they drag.
		/// </summary>
		static IEnumerable<Cell> EmptyCells(Calendar calendar)
		{
			return Cells(calendar).Where(c => calendar.GetItemAt(Center(c.Bounds)) == null);
		}

		/// <summary>
		/// An empty rectangle fails the test here instead of sending a point at the origin. Integer
		/// halves: bounds (10, 20, 31, 9) give (25, 24).
		/// </summary>
		static Point Center(Rectangle bounds)
		{
			Assert.False(bounds.IsEmpty);
			return new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
		}

		/// <summary>
		/// Clicks is 0 for moves and 1 or 2 for presses.
		/// </summary>
		static MouseEventArgs Left(int clicks, Point point)
		{
			return new MouseEventArgs(MouseButtons.Left, clicks, point.X, point.Y, 0);
		}

		/// <summary>
		/// There are four moves at quarter steps, using integer division, so the last move lands on
		/// the target before the button is released. From (0, 0) to (0, 30) the moves reach y = 7,
		/// 15, 22 and 30.
		/// </summary>
		static void Drag(Calendar calendar, Point from, Point to)
		{
			Raise(calendar, "OnMouseDown", Left(1, from));
			for (int step = 1; step <= 4; step++)
				Raise(calendar, "OnMouseMove", Left(0, from + new Size((to.X - from.X) * step / 4, (to.Y - from.Y) * step / 4)));
			Raise(calendar, "OnMouseUp", Left(1, to));
		}

		/// <summary>
		/// Down, Click and up, in Mono's order, with the cursor over the point (008 reads it).
		/// </summary>
		static void Click(Calendar calendar, Point point)
		{
			// Cursor.Position takes screen coordinates, so the client point is converted first.
			Cursor.Position = calendar.PointToScreen(point);
			Raise(calendar, "OnMouseDown", Left(1, point));
			Raise(calendar, "OnClick", Left(1, point));
			Raise(calendar, "OnMouseUp", Left(1, point));
		}

		/// <summary>
		/// A full single click comes first; the second press carries a click count of 2 and is
		/// followed by OnMouseDoubleClick, then the release.
		/// </summary>
		static void DoubleClick(Calendar calendar, Point point)
		{
			Click(calendar, point);
			Raise(calendar, "OnMouseDown", Left(2, point));
			Raise(calendar, "OnMouseDoubleClick", Left(2, point));
			Raise(calendar, "OnMouseUp", Left(2, point));
		}

		/// <summary>
		/// Draws an item over two cells; Escape closes its in-place editor.
		/// </summary>
		static Item Create(Calendar calendar, Cell first, Cell last)
		{
			// The new item is appended, so it is found at the old count; exactly one TextBox
			// editor must be open for Escape to close.
			int count = calendar.Schedule.Items.Count;
			Drag(calendar, Center(first.Bounds), Center(last.Bounds));
			Assert.Equal(count + 1, calendar.Schedule.Items.Count);
			Raise(calendar.Controls.OfType<TextBox>().Single(), "OnKeyDown", new KeyEventArgs(Keys.Escape));
			return calendar.Schedule.Items[count];
		}

		static DragEventArgs Drop(Calendar calendar, object data, Point point)
		{
			Point screen = calendar.PointToScreen(point);
			// The key state is 0 and all effects are allowed; the effect starts as None, so only a
			// handler that accepts the data changes it.
			return new DragEventArgs(new DataObject(data), 0, screen.X, screen.Y, DragDropEffects.All, DragDropEffects.None);
		}

		/// <summary>
		/// The bytes that the C heap holds (glibc), where GDI+ keeps the pixels of an image.
		/// </summary>
		static long NativeMemoryInUse()
		{
			// The counters are the bytes in mmapped blocks plus the bytes in use in the ordinary
			// heap; the sum is compared only as a difference between two calls.
			MallInfo info = mallinfo2();
			return (long)info.MmappedBytes + (long)info.AllocatedBytes;
		}

		/// <summary>
		/// This is bound to glibc, so the memory check runs only where libc provides this function.
		/// </summary>
		[DllImport("libc")]
		static extern MallInfo mallinfo2();

		/// <summary>
		/// The struct is read by position: the ten fields follow glibc's struct mallinfo2 in order,
		/// and UIntPtr matches size_t, so reordering or resizing them would read other counters.
		/// </summary>
		struct MallInfo
		{
			public UIntPtr Arena, FreeChunks, FastBins, MmappedChunks, MmappedBytes, MaxAllocated, FastBinBytes, AllocatedBytes, FreeBytes, Releasable;
		}

		static void Pump(int milliseconds)
		{
			// Messages and timers are processed every 10 ms until at least the given time has
			// passed; the loop can run up to one step over.
			var watch = Stopwatch.StartNew();
			while (watch.ElapsedMilliseconds < milliseconds)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
		}

		#endregion
	}
}
