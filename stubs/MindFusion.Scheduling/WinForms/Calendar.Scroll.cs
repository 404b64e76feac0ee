// Stand-in for the missing calendar library (see README): the scroll bars of the views that
// don't fit: the timetable's hours, the week range's weeks, the list's cells, and the resource
// view's time (horizontal) and resources (vertical).
using System;
using System.Windows.Forms;

namespace MindFusion.Scheduling.WinForms
{
	public partial class Calendar
	{
		private void CreateScrollBars()
		{
			_vScrollBar = new VScrollBar();
			_vScrollBar.Dock = DockStyle.Right;
			_vScrollBar.Scroll += (sender, e) => ScrollTo(false, e.NewValue);
			_hScrollBar = new HScrollBar();
			_hScrollBar.Dock = DockStyle.Bottom;
			_hScrollBar.Scroll += (sender, e) => ScrollTo(true, e.NewValue);
			Controls.Add(_vScrollBar);
			Controls.Add(_hScrollBar);
			ShowScrollBars();
		}

		/// <summary>
		/// Shows the bars that the current view scrolls with.
		/// </summary>
		private void ShowScrollBars()
		{
			bool list = _currentView == CalendarView.List;
			bool horizontalList = list && _listViewSettings.Orientation == Orientation.Horizontal;
			_vScrollBar.Visible = _currentView == CalendarView.Timetable || _currentView == CalendarView.WeekRange ||
				_currentView == CalendarView.ResourceView || list && !horizontalList;
			_hScrollBar.Visible = _currentView == CalendarView.ResourceView || horizontalList;
		}

		/// <summary>
		/// Called by a view as it lays out: the first of count rows or cells is value, and shown of
		/// them fit.
		/// </summary>
		internal void SetScroll(ScrollBar bar, int value, int count, int shown)
		{
			if (!bar.Visible)
				return;
			bar.Minimum = 0;
			bar.Maximum = Math.Max(0, count - 1);
			bar.LargeChange = Math.Max(1, Math.Min(shown, count));
			bar.Value = Math.Max(0, Math.Min(value, bar.Maximum));
		}

		private void ScrollTo(bool horizontal, int value)
		{
			if (_currentView == CalendarView.Timetable)
				_vScrollPos = value;
			else if (_currentView == CalendarView.ResourceView && !horizontal)
				_rowScroll = value;
			else
				_scroll = value;
			Invalidate();
		}

		private VScrollBar _vScrollBar;
		private HScrollBar _hScrollBar;
		/// <summary>
		/// The first resource row of the resource view.
		/// </summary>
		private int _rowScroll;
	}
}
