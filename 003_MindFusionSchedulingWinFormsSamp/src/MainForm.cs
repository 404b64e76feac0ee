/*
 * Builds a sample window where picking an entry in a checkbox list decides which part of the
 * calendar is custom drawn. The constructor fills the list from the CustomDrawElements enum, sorts
 * it by name, configures several calendar views and adds two resources and five appointments.
 * Checking an item unchecks the others, switches the calendar to a view chosen by the element's
 * value, assigns it to CustomDraw and repaints. The processing flag keeps the unchecks made inside
 * the handler from re-entering it, and calendar_Draw paints every element the calendar reports for
 * the current CustomDraw setting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;

namespace MindFusion.Scheduling.WinForms.Samples.CS.CustomDrawElements
{
	using CustomDrawElements = MindFusion.Scheduling.WinForms.CustomDrawElements;

	public partial class MainForm : Form
	{
		public MainForm()
		{
			InitializeComponent();

			// Kept for the help-link click handler, which searches this folder and its parents for
			// a help file.
			_appPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath);

			// display info
			_lbInfo.DocumentText = Properties.Resources.Info;
			_lbInfo.DocumentCompleted +=
				new WebBrowserDocumentCompletedEventHandler(OnDocumentCompleted);



			// populate element list
			foreach (CustomDrawElements element in Enum.GetValues(typeof(CustomDrawElements)))
			{
				// All and None are left out so that each row stands for one element; None is still
				// applied when the checked row is cleared.
				if (element == CustomDrawElements.All || element == CustomDrawElements.None)
					continue;

				ListViewItem item = new ListViewItem(element.ToString());
				// The enum value rides in Tag and is read back in list_ItemCheck.
				item.Tag = element;
				list.Items.Add(item);
			}

			// Orders rows by their text, which is the enum name, using String.Compare.
			list.ListViewItemSorter = new ItemSorter();
			list.Sort();

			// Must start false, or list_ItemCheck would return at once on the first click.
			processing = false;

			// customize calendar
			calendar.MonthSettings.WeekHeaderStyle = MonthWeekHeaderStyle.OneLetter;
			calendar.ListViewSettings.CellUnits = TimeUnit.ThirtyMinutes;
			calendar.ListViewSettings.HeaderStyle |= ListViewHeaderStyles.Resources;
			calendar.ResourceViewSettings.ViewStyle = ResourceViewStyle.GroupByDate;
			calendar.ResourceViewSettings.BottomTimelineSettings.Unit = TimeUnit.Hour;
			calendar.ResourceViewSettings.BottomTimelineSettings.Format = "HH:mm";
			calendar.TimetableSettings.ShowInfoHeader = State.True;
			calendar.TimetableSettings.VisibleColumns = 3;

			// customize elements
			calendar.Draw += new EventHandler<DrawEventArgs>(calendar_Draw);

			// populate calendar
			Resource resource1 = new Resource();
			resource1.Name = "Resource #1";
			calendar.Resources.Add(resource1);

			Resource resource2 = new Resource();
			resource2.Name = "Resource #2";
			calendar.Resources.Add(resource2);

			calendar.GroupType = GroupType.ByResource;

			Appointment app = new Appointment();
			app.StartTime = new DateTime(2005, 9, 5);
			app.EndTime = new DateTime(2005, 9, 8);
			app.HeaderText = "Item #1";

			calendar.Schedule.Items.Add(app);

			app = new Appointment();
			app.StartTime = new DateTime(2005, 9, 7);
			app.EndTime = new DateTime(2005, 9, 9);
			app.HeaderText = "Item #2";

			calendar.Schedule.Items.Add(app);

			app = new Appointment();
			app.StartTime = new DateTime(2005, 9, 1, 4, 0, 0);
			app.EndTime = new DateTime(2005, 9, 1, 6, 30, 0);
			app.HeaderText = "Item #3";
			app.Resources.Add(resource1);

			calendar.Schedule.Items.Add(app);

			app = new Appointment();
			app.StartTime = new DateTime(2005, 9, 1, 6, 0, 0);
			app.EndTime = new DateTime(2005, 9, 1, 10, 0, 0);
			app.HeaderText = "Item 43";
			app.Resources.Add(resource1);

			calendar.Schedule.Items.Add(app);

			app = new Appointment();
			app.StartTime = new DateTime(2005, 9, 1);
			app.EndTime = new DateTime(2005, 9, 2);
			app.HeaderText = "Item #5";
			app.Resources.Add(resource2);

			calendar.Schedule.Items.Add(app);
		}

		void calendar_Draw(object sender, DrawEventArgs e)
		{
			// A darker border around a goldenrod fill at alpha 75 of 255, so the element's own
			// content shows through; both objects are created per call and disposed at its end.
			Pen borderPen = new Pen(Color.FromArgb(184, 134, 11));
			Brush foreBrush = new SolidBrush(Color.FromArgb(75, Color.Goldenrod));

			Rectangle rc = e.Bounds;
			// DrawRectangle covers Width+1 pixels, so a 100-pixel bound shrinks to 99 and the
			// outline stays inside the bounds.
			rc.Width -= 1;
			rc.Height -= 1;

			e.Graphics.FillRectangle(foreBrush, rc);
			e.Graphics.DrawRectangle(borderPen, rc);
			foreBrush.Dispose();
			borderPen.Dispose();
		}

		private string _appPath;
		private bool processing;

		private void list_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// Unchecking the other rows below raises ItemCheck again; without this guard those
			// nested calls would set CustomDraw to None.
			if (processing)
				return;

			processing = true;

			if (e.NewValue == CheckState.Checked)
			{
				// allow only one checked item
				foreach (ListViewItem item in this.list.Items)
				{
					// The clicked row is not yet checked when ItemCheck fires, so it is skipped by
					// reference and keeps its new state.
					if (item != this.list.Items[e.Index])
						item.Checked = false;
				}
			}

			if (e.NewValue != CheckState.Unchecked)
			{
				CustomDrawElements elem = (CustomDrawElements)list.Items[e.Index].Tag;

				// Elements that have no name here are matched by their value. Values with no case
				// keep the current view.
				switch ((long)elem)
				{
					case (long)CustomDrawElements.BackColor:
					case 2L:
					case 4L:
					case 8L:
					case 16L:
					case 32L:
					case 2147483648L:
						calendar.CurrentView = CalendarView.SingleMonth;
						break;
					case 64L:
					case 128L:
					case 256L:
					case 8388608L:
						calendar.CurrentView = CalendarView.WeekRange;
						break;
					case (long)CustomDrawElements.TimetableColumnHeader:
					case (long)CustomDrawElements.TimetableInfoHeader:
					case (long)CustomDrawElements.TimetableTimelineCell:
					case (long)CustomDrawElements.TimetableCell:
						calendar.CurrentView = CalendarView.Timetable;
						break;
					case 8192L:
					case 16384L:
					case 32768L:
					case 65536L:
					case 131072L:
					case 262144L:
					case 524288L:
					case 1048576L:
					case 4194304L:
					case 1073741824L:
						calendar.CurrentView = CalendarView.List;
						break;
					case (long)CustomDrawElements.ResourceHeader:
					case (long)CustomDrawElements.TimelineTick:
					case (long)CustomDrawElements.GridBackground:
					case (long)CustomDrawElements.GridForeground:
					case 268435456L:
					case 536870912L:
						calendar.CurrentView = CalendarView.ResourceView;
						break;
				}

				// Set after the view switch, so the chosen element is drawn in a view that shows
				// it.
				calendar.CustomDraw = elem;
			}
			else
				calendar.CustomDraw = CustomDrawElements.None;

			// Repaints so the new CustomDraw setting takes effect at once.
			calendar.Invalidate();

			processing = false;
		}


		private class ItemSorter : IComparer
		{
			public int Compare(object x, object y)
			{
				var x1 = x as ListViewItem;
				var y1 = y as ListViewItem;

				return String.Compare(x1.Text, y1.Text);
			}
		}
	}
}
