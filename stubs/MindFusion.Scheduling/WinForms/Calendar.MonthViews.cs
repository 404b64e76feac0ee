// Stand-in for the missing calendar library (see README): layout and drawing of the SingleMonth,
// WeekRange and MonthRange views, and the day-cell and item-bar helpers the List view shares.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MindFusion.Scheduling.WinForms
{
	public partial class Calendar
	{
		/// <summary>
		/// The month of Date: a title, a week-day header row and six weeks of day cells.
		/// </summary>
		private void PaintSingleMonth(Graphics graphics, Rectangle area)
		{
			DateTime month = new DateTime(_date.Year, _date.Month, 1);
			Style header = ElementStyle(null);
			int line = Font.Height + 4;

			Rectangle title = new Rectangle(area.X, area.Y, area.Width, line + 2);
			FillRectangle(graphics, header.HeaderBrush, _themeColors.Header1, title);
			DrawText(graphics, month.ToString("MMMM yyyy", DateTimeFormat), Font, header.HeaderTextColor, title, StringAlignment.Center);

			Rectangle days = new Rectangle(area.X, title.Bottom, area.Width, line);
			PaintWeekDayNames(graphics, days, _monthSettings.WeekHeaderStyle == MonthWeekHeaderStyle.OneLetter);

			DateTime first = WeekStart(month);
			var weeks = new List<Bar>[6];
			var needs = new int[6];
			for (int week = 0; week < 6; week++)
				needs[week] = RowNeed(weeks[week] = WeekBars(first.AddDays(7 * week)));

			// Rows that need more than an equal share get it while the others keep what they need.
			int available = area.Bottom - days.Bottom, share = available / 6, more = 0, rest = available;
			foreach (int need in needs)
				if (need > share)
				{
					more++;
					rest -= need;
				}
			rest = more < 6 ? rest / (6 - more) : -1;
			foreach (int need in needs)
				if (need <= share && need > rest)
					rest = -1;

			int top = days.Bottom;
			for (int week = 0; week < 6; week++)
			{
				int height = rest < 0 ? share : needs[week] > share ? needs[week] : rest;
				int bottom = week == 5 ? area.Bottom : top + height;
				Rectangle row = new Rectangle(area.X, top, area.Width, bottom - top);
				PaintWeekRow(graphics, row, first.AddDays(7 * week), weeks[week], day => day.Month == month.Month, true);
				top = bottom;
			}
		}

		/// <summary>
		/// A row a week from the week of Date to that of EndDate, scrolled by _scroll weeks.
		/// </summary>
		private void PaintWeekRange(Graphics graphics, Rectangle area)
		{
			DateTime first = WeekStart(_date.Date);
			DateTime end = _endDate.Date;
			int weeks = Math.Max(1, ((end - first).Days + 7) / 7);
			int line = Font.Height + 4;

			int top = area.Y;
			if (_weekRangeSettings.HeaderStyle != WeekRangeHeaderStyle.None)
			{
				Style header = ElementStyle(null);
				Rectangle title = new Rectangle(area.X, area.Y, area.Width, line + 2);
				FillRectangle(graphics, header.HeaderBrush, _themeColors.Header1, title);
				string text = _date.ToString("d MMMM yyyy", DateTimeFormat) + " - " + end.ToString("d MMMM yyyy", DateTimeFormat);
				DrawText(graphics, text, Font, header.HeaderTextColor, title, StringAlignment.Center);
				top = title.Bottom;
			}

			// Rows share the height, each at least as tall as its items need.
			int share = (area.Bottom - top) / weeks;
			int scroll = Math.Max(0, Math.Min(_scroll, weeks - 1));
			int shown = 0;
			for (int week = scroll; week < weeks && top < area.Bottom; week++)
			{
				List<Bar> bars = WeekBars(first.AddDays(7 * week));
				Rectangle row = new Rectangle(area.X, top, area.Width, Math.Max(share, RowNeed(bars)));
				PaintWeekRow(graphics, row, first.AddDays(7 * week), bars, day => day >= _date.Date && day <= end, false);
				top = row.Bottom;
				if (top <= area.Bottom)
					shown++;
			}
			SetScroll(_vScrollBar, scroll, weeks, Math.Max(1, shown));
		}

		/// <summary>
		/// The months from Date to EndDate as small month grids, four to a row; the days that
		/// hold items are filled with the first item's header brush.
		/// </summary>
		private void PaintMonthRange(Graphics graphics, Rectangle area)
		{
			DateTime month = new DateTime(_date.Year, _date.Month, 1);
			int count = Math.Max(1, (_endDate.Year - month.Year) * 12 + _endDate.Month - month.Month + 1);
			int columns = Math.Min(count, 4);
			int rows = (count + columns - 1) / columns;
			Style header = ElementStyle(null);
			int line = Font.Height + 2;

			for (int i = 0; i < count; i++, month = month.AddMonths(1))
			{
				int left = area.X + area.Width * (i % columns) / columns;
				int right = area.X + area.Width * (i % columns + 1) / columns;
				int top = area.Y + area.Height * (i / columns) / rows;
				int bottom = area.Y + area.Height * (i / columns + 1) / rows;
				Rectangle bounds = Rectangle.FromLTRB(left + 2, top + 2, right - 2, bottom - 2);

				Rectangle title = new Rectangle(bounds.X, bounds.Y, bounds.Width, line);
				FillRectangle(graphics, header.HeaderBrush, _themeColors.Header1, title);
				DrawText(graphics, month.ToString("MMMM yyyy", DateTimeFormat), Font, header.HeaderTextColor, title, StringAlignment.Center);
				Rectangle names = new Rectangle(bounds.X, title.Bottom, bounds.Width, line);
				PaintWeekDayNames(graphics, names, true);

				DateTime next = month.AddMonths(1);
				var marks = new Dictionary<DateTime, Item>();
				foreach (Item item in ItemsIn(month, next))
				{
					DateTime firstDay, lastDay;
					ItemDays(item, out firstDay, out lastDay);
					for (DateTime day = firstDay; day <= lastDay; day = day.AddDays(1))
						if (!marks.ContainsKey(day))
							marks[day] = item;
				}

				DateTime first = WeekStart(month);
				int gridTop = names.Bottom;
				for (int d = 0; d < 42; d++)
				{
					DateTime day = first.AddDays(d);
					if (day.Month != month.Month)
						continue;
					Rectangle cell = Rectangle.FromLTRB(
						bounds.X + bounds.Width * (d % 7) / 7, gridTop + (bounds.Bottom - gridTop) * (d / 7) / 6,
						bounds.X + bounds.Width * (d % 7 + 1) / 7, gridTop + (bounds.Bottom - gridTop) * (d / 7 + 1) / 6);
					Item marked;
					if (marks.TryGetValue(day, out marked))
						FillRectangle(graphics, ItemStyle(marked, false).HeaderBrush, _themeColors.ItemHeader1, cell);
					if (SelectionCovers(day, day.AddDays(1), null))
						FillSelection(graphics, cell);
					DrawText(graphics, day.Day.ToString(DateTimeFormat), Font, header.HeaderTextColor, cell, StringAlignment.Center);
					_layout.Cells.Add(new LayoutCell { Bounds = cell, Start = day, End = day.AddDays(1) });
				}
				using (var pen = new Pen(_themeColors.Line))
					graphics.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
			}
		}

		#region Day cells and item bars

		/// <summary>
		/// The week-day names in seven columns, from the culture's first day of the week.
		/// </summary>
		private void PaintWeekDayNames(Graphics graphics, Rectangle bounds, bool oneLetter)
		{
			Style header = ElementStyle(null);
			FillRectangle(graphics, null, _themeColors.Header2, bounds);
			int firstDay = (int)DateTimeFormat.FirstDayOfWeek;
			for (int i = 0; i < 7; i++)
			{
				string name = DateTimeFormat.AbbreviatedDayNames[(firstDay + i) % 7];
				if (oneLetter && name.Length > 1)
					name = name.Substring(0, 1);
				Rectangle cell = Rectangle.FromLTRB(bounds.X + bounds.Width * i / 7, bounds.Y,
					bounds.X + bounds.Width * (i + 1) / 7, bounds.Bottom);
				DrawText(graphics, name, Font, header.HeaderTextColor, cell, StringAlignment.Center);
			}
		}

		/// <summary>
		/// Seven day cells from 'first', each with its day header, then the items of that week as
		/// bars across their days. Days not in range get the alternate cell colour.
		/// </summary>
		private void PaintWeekRow(Graphics graphics, Rectangle row, DateTime first, List<Bar> bars,
			Func<DateTime, bool> inRange, bool drawBackColor)
		{
			Style header = ElementStyle(null);
			int headerSize = _monthSettings.DaySettings.HeaderSize;
			int[] x = new int[8];
			for (int i = 0; i <= 7; i++)
				x[i] = row.X + row.Width * i / 7;

			using (var pen = new Pen(_themeColors.Line))
			{
				for (int i = 0; i < 7; i++)
				{
					DateTime day = first.AddDays(i);
					Rectangle cell = new Rectangle(x[i], row.Y, x[i + 1] - x[i], row.Height);
					FillRectangle(graphics, null, inRange(day) ? _themeColors.Cell : _themeColors.CellAlt, cell);
					if (SelectionCovers(day, day.AddDays(1), null))
						FillSelection(graphics, cell);

					string number = day.Day == 1 || i == 0 && !drawBackColor ?
						day.ToString("d MMM", DateTimeFormat) : day.Day.ToString(DateTimeFormat);
					Rectangle dayHeader = new Rectangle(cell.X, cell.Y, cell.Width - 3, DayHeaderSize);
					if (headerSize > 0)
						FillRectangle(graphics, header.HeaderBrush, _themeColors.Header1, new Rectangle(cell.X, cell.Y, cell.Width, headerSize));
					DrawText(graphics, number, Font, header.HeaderTextColor, dayHeader, StringAlignment.Far);

					graphics.DrawLine(pen, cell.Right - 1, cell.Y, cell.Right - 1, cell.Bottom - 1);
					graphics.DrawLine(pen, cell.X, cell.Bottom - 1, cell.Right - 1, cell.Bottom - 1);
					_layout.Cells.Add(new LayoutCell { Bounds = cell, Start = day, End = day.AddDays(1) });
					if (drawBackColor)
						RaiseDraw(graphics, CustomDrawElements.BackColor, cell, args => args.Date = day);
				}
			}

			int top = row.Y + DayHeaderSize + 2;
			int size = _itemSettings.Size;
			foreach (Bar bar in bars)
			{
				Rectangle bounds = Rectangle.FromLTRB(x[bar.First] + 2, top + bar.Lane * (size + 2),
					x[bar.Last + 1] - 3, top + bar.Lane * (size + 2) + size);
				if (bounds.Bottom > row.Bottom - 1)
					continue;
				PaintItem(graphics, new LayoutItem { Item = bar.Item, Bounds = bounds, StartsHere = bar.StartsHere,
					EndsHere = bar.EndsHere, IsHorizontal = true });
			}
		}

		/// <summary>
		/// The items of the week from 'first' as bars across their days, on lanes.
		/// </summary>
		private List<Bar> WeekBars(DateTime first)
		{
			var bars = new List<Bar>();
			foreach (Item item in ItemsIn(first, first.AddDays(7)))
			{
				DateTime firstDay, lastDay;
				ItemDays(item, out firstDay, out lastDay);
				bars.Add(new Bar(item, (firstDay - first).Days, (lastDay - first).Days, 0, 6));
			}
			AssignLanes(bars);
			return bars;
		}

		/// <summary>
		/// The height of a week row that shows all its bars under the day headers.
		/// </summary>
		private int RowNeed(List<Bar> bars)
		{
			int lanes = 0;
			foreach (Bar bar in bars)
				lanes = Math.Max(lanes, bar.Lane + 1);
			return DayHeaderSize + 3 + lanes * (_itemSettings.Size + 2);
		}

		/// <summary>
		/// The day header's height; with no header the day number still takes a line.
		/// </summary>
		private int DayHeaderSize
		{
			get { return Math.Max(_monthSettings.DaySettings.HeaderSize, Font.Height); }
		}

		/// <summary>
		/// An item shown across the cells First to Last of a row or column, on its lane.
		/// </summary>
		private class Bar
		{
			/// <summary>
			/// The item spans the cells 'first' to 'last', cut to those from 'min' to 'max'.
			/// </summary>
			public Bar(Item item, int first, int last, int min, int max)
			{
				Item = item;
				First = Math.Max(first, min);
				Last = Math.Min(last, max);
				StartsHere = first >= min;
				EndsHere = last <= max;
			}

			public Item Item;
			public int First, Last, Lane;
			public bool StartsHere, EndsHere;
		}

		/// <summary>
		/// Gives each bar the first lane that is free over its cells; earlier and longer bars first.
		/// </summary>
		private static void AssignLanes(List<Bar> bars)
		{
			bars.Sort((a, b) => a.First != b.First ? a.First.CompareTo(b.First) : b.Last.CompareTo(a.Last));
			var laneEnds = new List<int>();
			foreach (Bar bar in bars)
			{
				int lane = laneEnds.FindIndex(end => end < bar.First);
				if (lane < 0)
				{
					lane = laneEnds.Count;
					laneEnds.Add(0);
				}
				laneEnds[lane] = bar.Last;
				bar.Lane = lane;
			}
		}

		/// <summary>
		/// The first and last day the item covers; an end at midnight belongs to the day before.
		/// </summary>
		private static void ItemDays(Item item, out DateTime first, out DateTime last)
		{
			first = item.StartTime.Date;
			last = item.EndTime > item.StartTime && item.EndTime.TimeOfDay == TimeSpan.Zero ?
				item.EndTime.Date.AddDays(-1) : item.EndTime.Date;
			if (last < first)
				last = first;
		}

		/// <summary>
		/// The first day of the culture's week that holds the date.
		/// </summary>
		private DateTime WeekStart(DateTime date)
		{
			int back = ((int)date.DayOfWeek - (int)DateTimeFormat.FirstDayOfWeek + 7) % 7;
			return date.Date.AddDays(-back);
		}

		#endregion
	}
}
