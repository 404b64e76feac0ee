// Stand-in for the missing calendar library (see README): layout and drawing of the Timetable view.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MindFusion.Scheduling.WinForms
{
	public partial class Calendar
	{
		/// <summary>
		/// Columns of dates (by resource where the calendar groups) under a header row and an info
		/// header row of all-day items; a timeline on the left and cells of CellTime under them.
		/// </summary>
		private void PaintTimetable(Graphics graphics, Rectangle area)
		{
			TimetableSettings settings = _timetableSettings;
			Style headerStyle = ElementStyle(settings.Style);
			Style timelineStyle = ElementStyle(settings.TimelineStyle);
			Style cellStyle = ElementStyle(settings.CellStyle);
			List<TimetableColumn> columns = TimetableColumns(area);
			int left = area.Left + TimetableTimelineWidth;
			int top = area.Top;
			int headerSize = Math.Max(0, settings.MainHeaderSize);
			int infoSize = StateOn(settings.ShowInfoHeader) ? Math.Max(0, settings.InfoHeaderSize) : 0;
			DateTime from = columns[0].Date, to = columns[0].Date;
			foreach (TimetableColumn column in columns)
			{
				if (column.Date < from) from = column.Date;
				if (column.Date > to) to = column.Date;
			}
			List<Item> items = ItemsIn(from, to.AddDays(1));
			// An info header too short for a row of all-day items grows to hold one when there are
			// any; the rows past it show the cue.
			if (infoSize > 0 && infoSize - 2 < _itemSettings.Size &&
				items.Exists(item => IsAllDayItem(item) && columns.Exists(column => InColumn(item, column) && CoversDay(item, column.Date))))
				infoSize = _itemSettings.Size + 2;
			bool grouped = columns[0].Resource != null;

			// Resource row over the date headers, one header a resource across its columns
			if (grouped)
			{
				for (int i = 0; i < columns.Count; )
				{
					int last = i;
					while (last + 1 < columns.Count && columns[last + 1].Resource == columns[i].Resource)
						last++;
					var bounds = new Rectangle(columns[i].Left, top, columns[last].Right - columns[i].Left, headerSize);
					FillRectangle(graphics, headerStyle.HeaderBrush, _themeColors.Header1, bounds);
					DrawLines(graphics, headerStyle.LineColor, bounds, false, true, true);
					DrawText(graphics, columns[i].Resource.Name, headerStyle.HeaderFont, headerStyle.HeaderTextColor, bounds, StringAlignment.Center);
					i = last + 1;
				}
				top += headerSize;
			}

			// Column headers
			for (int i = 0; i < columns.Count; i++)
			{
				TimetableColumn column = columns[i];
				var bounds = new Rectangle(column.Left, top, column.Width, headerSize);
				string text = column.Date.ToString(settings.HeaderDateFormat, DateTimeFormat);
				FillRectangle(graphics, headerStyle.HeaderBrush, _themeColors.Header1, bounds);
				DrawLines(graphics, headerStyle.LineColor, bounds, false, true, true);
				DrawText(graphics, text, headerStyle.HeaderFont, headerStyle.HeaderTextColor, bounds, StringAlignment.Center);
				_layout.Areas.Add(new LayoutArea { Element = CalendarElement.ColumnHeaderArea, Column = i, Bounds = bounds });
				RaiseDraw(graphics, CustomDrawElements.TimetableColumnHeader, bounds, args =>
				{
					args.Date = column.Date;
					args.Resource = column.Resource;
					args.Text = text;
					args.Style = headerStyle;
				});
			}
			top += headerSize;

			// The corner over the timeline
			FillRectangle(graphics, timelineStyle.HeaderBrush, _themeColors.Header1,
				new Rectangle(area.Left, area.Top, TimetableTimelineWidth, top + infoSize - area.Top));

			// Info header with the all-day items
			if (infoSize > 0)
			{
				for (int i = 0; i < columns.Count; i++)
				{
					TimetableColumn column = columns[i];
					var bounds = new Rectangle(column.Left, top, column.Width, infoSize);
					FillRectangle(graphics, settings.InfoHeaderBrush, _themeColors.Header1, bounds);
					DrawLines(graphics, headerStyle.LineColor, bounds, false, true, true);
					_layout.Areas.Add(new LayoutArea { Element = CalendarElement.ColumnInfoHeaderArea, Column = i, Bounds = bounds });
					RaiseDraw(graphics, CustomDrawElements.TimetableInfoHeader, bounds, args =>
					{
						args.Date = column.Date;
						args.Resource = column.Resource;
					});
				}
				GraphicsState state = graphics.Save();
				graphics.IntersectClip(new Rectangle(left, top, area.Right - left, infoSize));
				PaintAllDayItems(graphics, columns, items, top, infoSize);
				graphics.Restore(state);
				top += infoSize;
			}

			PaintTimetableBody(graphics, area, columns, items, top, timelineStyle, cellStyle);
		}

		/// <summary>
		/// The timeline, the cells and the timed items from 'top' down to midnight or the bottom of
		/// the area, scrolled by VScrollPos cells.
		/// </summary>
		private void PaintTimetableBody(Graphics graphics, Rectangle area, List<TimetableColumn> columns,
			List<Item> items, int top, Style timelineStyle, Style cellStyle)
		{
			TimetableSettings settings = _timetableSettings;
			long cellTicks = settings.CellTime.Ticks > 0 ? settings.CellTime.Ticks : TimeSpan.TicksPerHour / 2;
			int cellSize = Math.Max(1, settings.CellSize);
			int cellsPerDay = (int)Math.Max(1, TimeSpan.TicksPerDay / cellTicks);
			int firstRow = Math.Min(_vScrollPos, cellsPerDay - 1);
			int rows = Math.Min(cellsPerDay - firstRow, (Math.Max(0, area.Bottom - top) + cellSize - 1) / cellSize);
			SetScroll(_vScrollBar, firstRow, cellsPerDay, Math.Max(1, (area.Bottom - top) / cellSize));
			var viewStart = new TimeSpan(firstRow * cellTicks);
			var viewEnd = new TimeSpan((firstRow + rows) * cellTicks);
			int left = area.Left + TimetableTimelineWidth;

			GraphicsState state = graphics.Save();
			graphics.IntersectClip(new Rectangle(area.Left, top, area.Width, area.Bottom - top));

			// Timeline: one cell an hour (or a cell where cells are longer), labelled in the
			// culture's short time
			FillRectangle(graphics, timelineStyle.HeaderBrush, _themeColors.Header1,
				new Rectangle(area.Left, top, TimetableTimelineWidth, rows * cellSize));
			long markTicks = Math.Max(TimeSpan.TicksPerHour, cellTicks);
			for (long mark = viewStart.Ticks / markTicks * markTicks; mark < viewEnd.Ticks; mark += markTicks)
			{
				var start = new TimeSpan(mark);
				var end = new TimeSpan(Math.Min(mark + markTicks, TimeSpan.TicksPerDay));
				int y = top + (int)((mark - viewStart.Ticks) * cellSize / cellTicks);
				int bottom = top + (int)((end.Ticks - viewStart.Ticks) * cellSize / cellTicks);
				var bounds = new Rectangle(area.Left, y, TimetableTimelineWidth, bottom - y);
				DrawLines(graphics, timelineStyle.LineColor, new Rectangle(bounds.Left + 4, bounds.Top, bounds.Width - 4, 1), false, false, true);
				string text = (columns[0].Date + start).ToString(DateTimeFormat.ShortTimePattern, DateTimeFormat);
				DrawText(graphics, text, timelineStyle.HeaderFont, timelineStyle.HeaderTextColor,
					new Rectangle(bounds.Left, bounds.Top, bounds.Width - 3, Math.Min(bounds.Height, cellSize)), StringAlignment.Far);
				RaiseDraw(graphics, CustomDrawElements.TimetableTimelineCell, bounds, args =>
				{
					args.Date = columns[0].Date;
					args.StartTime = start;
					args.EndTime = end;
				});
			}

			// Cells: CellStyle's fill and borders; lines between cells in BorderBottomColor where
			// the cell style sets it, else in its LineColor
			Color lineColor = settings.CellStyle.BorderBottomColor.IsEmpty ? cellStyle.LineColor : cellStyle.BorderBottomColor;
			for (int i = 0; i < columns.Count; i++)
			{
				TimetableColumn column = columns[i];
				for (int row = 0; row < rows; row++)
				{
					var start = new TimeSpan((firstRow + row) * cellTicks);
					var end = new TimeSpan((firstRow + row + 1) * cellTicks);
					var bounds = new Rectangle(column.Left, top + row * cellSize, column.Width, cellSize);
					FillRectangle(graphics, cellStyle.Brush, _themeColors.Cell, bounds);
					if (SelectionCovers(column.Date + start, column.Date + end, column.Resource))
						FillSelection(graphics, bounds);
					DrawLines(graphics, lineColor, bounds, false, false, true);
					// Each cell draws its right border; only the first column its left one too.
					if (i == 0)
						DrawLines(graphics, cellStyle.BorderLeftColor, bounds, true, false, false);
					DrawLines(graphics, cellStyle.BorderRightColor, bounds, false, true, false);
					_layout.Cells.Add(new LayoutCell { Bounds = bounds, Start = column.Date + start, End = column.Date + end, Resource = column.Resource });
					RaiseDraw(graphics, CustomDrawElements.TimetableCell, bounds, args =>
					{
						args.Date = column.Date;
						args.Resource = column.Resource;
						args.StartTime = start;
						args.EndTime = end;
					});
				}
			}

			// Timed items by time in their columns, overlapping ones side by side
			graphics.IntersectClip(new Rectangle(left, top, area.Right - left, area.Bottom - top));
			foreach (TimetableColumn column in columns)
			{
				DateTime midnight = column.Date.AddDays(1);
				var shown = items.FindAll(item => !IsAllDayItem(item) && InColumn(item, column) &&
					item.StartTime < midnight && item.EndTime > column.Date);
				SortForLanes(shown);
				int[] lanes, laneCounts;
				OverlapLanes(shown, out lanes, out laneCounts);
				for (int i = 0; i < shown.Count; i++)
				{
					Item item = shown[i];
					DateTime start = item.StartTime, end = item.EndTime;
					bool startsHere = start >= column.Date + viewStart;
					bool endsHere = end <= column.Date + viewEnd;
					if (!startsHere) start = column.Date + viewStart;
					if (!endsHere) end = column.Date + viewEnd;
					if (end <= start)
						continue;
					int y = top + (int)((start - column.Date - viewStart).Ticks * cellSize / cellTicks);
					int bottom = top + (int)((end - column.Date - viewStart).Ticks * cellSize / cellTicks);
					// A few pixels at the right stay free, so the cells can still be clicked.
					int laneWidth = Math.Max(1, (column.Width - TimetableColumnMargin) / laneCounts[i]);
					var bounds = new Rectangle(column.Left + 1 + lanes[i] * laneWidth, y, laneWidth - 1, bottom - y);
					PaintItem(graphics, new LayoutItem { Item = item, Bounds = bounds, StartsHere = startsHere,
						EndsHere = endsHere, IsHorizontal = false });
				}
			}
			graphics.Restore(state);
		}

		/// <summary>
		/// All-day items as bars stacked in rows of ItemSettings.Size, one bar a run of adjacent
		/// columns; where rows don't fit, a cue for each column with hidden items.
		/// </summary>
		private void PaintAllDayItems(Graphics graphics, List<TimetableColumn> columns, List<Item> items, int top, int height)
		{
			var allDay = items.FindAll(IsAllDayItem);
			SortForLanes(allDay);
			var rowsUsed = new List<bool[]>();
			var rowOf = new Dictionary<Item, int>();
			var coversOf = new Dictionary<Item, bool[]>();
			foreach (Item item in allDay)
			{
				var covers = new bool[columns.Count];
				bool any = false;
				for (int i = 0; i < columns.Count; i++)
				{
					covers[i] = InColumn(item, columns[i]) && CoversDay(item, columns[i].Date);
					any |= covers[i];
				}
				if (!any)
					continue;
				int row = 0;
				while (row < rowsUsed.Count && Collides(rowsUsed[row], covers))
					row++;
				if (row == rowsUsed.Count)
					rowsUsed.Add(new bool[columns.Count]);
				for (int i = 0; i < columns.Count; i++)
					rowsUsed[row][i] |= covers[i];
				rowOf[item] = row;
				coversOf[item] = covers;
			}

			int rowSize = Math.Max(1, _itemSettings.Size);
			int rowsFit = Math.Max(0, height - 2) / rowSize;

			var hidden = new int[columns.Count];
			foreach (Item item in allDay)
			{
				if (!rowOf.ContainsKey(item))
					continue;
				int row = rowOf[item];
				bool[] covers = coversOf[item];
				for (int i = 0; i < columns.Count; i++)
				{
					if (!covers[i])
						continue;
					if (row >= rowsFit)
					{
						hidden[i]++;
						continue;
					}
					int last = i;
					while (last + 1 < columns.Count && covers[last + 1] && columns[last + 1].Resource == columns[i].Resource &&
						columns[last + 1].Date == columns[last].Date.AddDays(1))
						last++;
					var bounds = new Rectangle(columns[i].Left + 1, top + 1 + row * rowSize,
						columns[last].Right - columns[i].Left - 3, rowSize - 1);
					PaintItem(graphics, new LayoutItem { Item = item, Bounds = bounds,
						StartsHere = item.StartTime >= columns[i].Date,
						EndsHere = item.EndTime <= columns[last].Date.AddDays(1),
						IsHorizontal = true });
					i = last;
				}
			}

			if (!StateOn(_itemSettings.ShowMoreItemsCue))
				return;
			for (int i = 0; i < columns.Count; i++)
			{
				if (hidden[i] == 0)
					continue;
				// The whole info header is the cue when no row fits, else its right end.
				var cell = new Rectangle(columns[i].Left, top, columns[i].Width, height);
				var cue = rowsFit == 0 ? cell : new Rectangle(cell.Right - TimetableCueWidth - 1, top + 1, TimetableCueWidth, height - 2);
				if (rowsFit > 0)
					FillRectangle(graphics, null, _themeColors.Header2, cue);
				int size = Math.Max(2, Math.Min(8, height - 2));
				int x = cell.Right - TimetableCueWidth / 2 - 1 - size / 2;
				int y = top + (height - size / 2) / 2;
				using (var brush = new System.Drawing.SolidBrush(_themeColors.HeaderText))
					graphics.FillPolygon(brush, new[] { new Point(x, y), new Point(x + size, y), new Point(x + size / 2, y + size / 2) });
				_layout.Cues.Add(new LayoutCue { Bounds = cue, Date = columns[i].Date });
			}
		}

		/// <summary>
		/// TimetableSettings.Dates when set, else VisibleColumns days from Date; each resource's
		/// own copy of them when the calendar groups by resource.
		/// </summary>
		private List<TimetableColumn> TimetableColumns(Rectangle area)
		{
			var dates = new List<DateTime>();
			foreach (DateTime date in _timetableSettings.Dates)
				dates.Add(date.Date);
			if (dates.Count == 0)
			{
				for (int i = 0; i < Math.Max(1, _timetableSettings.VisibleColumns); i++)
					dates.Add(_date.Date.AddDays(i));
			}

			var resources = new List<Resource>();
			if (_groupType != GroupType.None)
				resources.AddRange(Resources);
			if (resources.Count == 0)
				resources.Add(null);

			var columns = new List<TimetableColumn>();
			foreach (Resource resource in resources)
				foreach (DateTime date in dates)
					columns.Add(new TimetableColumn { Date = date, Resource = resource });
			int left = area.Left + TimetableTimelineWidth;
			int width = Math.Max(0, area.Right - left);
			for (int i = 0; i < columns.Count; i++)
			{
				columns[i].Left = left + (int)((long)width * i / columns.Count);
				columns[i].Right = left + (int)((long)width * (i + 1) / columns.Count);
			}
			return columns;
		}

		private class TimetableColumn
		{
			public DateTime Date;
			public Resource Resource;
			public int Left;
			public int Right;

			public int Width
			{
				get { return Right - Left; }
			}
		}

		#region Helpers shared with the resource view

		/// <summary>
		/// Enabled, True and Always are on.
		/// </summary>
		private static bool StateOn(State state)
		{
			return state == State.Enabled || state == State.True || state == State.Always;
		}

		/// <summary>
		/// All-day items and those of a day or more go to the timetable's info header.
		/// </summary>
		private static bool IsAllDayItem(Item item)
		{
			return item.AllDayEvent || item.EndTime - item.StartTime >= TimeSpan.FromDays(1);
		}

		private static bool InColumn(Item item, TimetableColumn column)
		{
			return column.Resource == null || item.Resources.Contains(column.Resource);
		}

		/// <summary>
		/// Whether the item falls on the day; one that ends where it starts falls on its start's day.
		/// </summary>
		private static bool CoversDay(Item item, DateTime day)
		{
			if (item.EndTime <= item.StartTime)
				return item.StartTime >= day && item.StartTime < day.AddDays(1);
			return item.StartTime < day.AddDays(1) && item.EndTime > day;
		}

		private static bool Collides(bool[] used, bool[] covers)
		{
			for (int i = 0; i < used.Length; i++)
			{
				if (used[i] && covers[i])
					return true;
			}
			return false;
		}

		/// <summary>
		/// By start, the longer first where two start together.
		/// </summary>
		private static void SortForLanes(List<Item> items)
		{
			items.Sort((a, b) =>
			{
				int result = a.StartTime.CompareTo(b.StartTime);
				return result != 0 ? result : b.EndTime.CompareTo(a.EndTime);
			});
		}

		/// <summary>
		/// Gives each item (sorted by start) the first lane free at its start; the items of a group
		/// that overlap one another share the group's lane count.
		/// </summary>
		private static void OverlapLanes(List<Item> items, out int[] lanes, out int[] laneCounts)
		{
			lanes = new int[items.Count];
			laneCounts = new int[items.Count];
			var laneEnds = new List<DateTime>();
			int groupStart = 0;
			DateTime groupEnd = DateTime.MinValue;
			for (int i = 0; i <= items.Count; i++)
			{
				if (i == items.Count || i > 0 && items[i].StartTime >= groupEnd)
				{
					for (int j = groupStart; j < i; j++)
						laneCounts[j] = laneEnds.Count;
					laneEnds.Clear();
					groupStart = i;
					if (i == items.Count)
						break;
				}
				Item item = items[i];
				int lane = laneEnds.FindIndex(end => end <= item.StartTime);
				if (lane < 0)
				{
					lane = laneEnds.Count;
					laneEnds.Add(item.EndTime);
				}
				else
				{
					laneEnds[lane] = item.EndTime;
				}
				lanes[i] = lane;
				if (groupStart == i || item.EndTime > groupEnd)
					groupEnd = item.EndTime;
			}
		}

		/// <summary>
		/// Draws the chosen edges of the bounds in the colour (none when it is empty or transparent).
		/// </summary>
		private static void DrawLines(Graphics graphics, Color color, Rectangle bounds, bool left, bool right, bool bottom)
		{
			if (color.IsEmpty || color.A == 0)
				return;
			using (var pen = new Pen(color))
			{
				if (left)
					graphics.DrawLine(pen, bounds.Left, bounds.Top, bounds.Left, bounds.Bottom - 1);
				if (right)
					graphics.DrawLine(pen, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 1);
				if (bottom)
					graphics.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
			}
		}

		#endregion

		private const int TimetableTimelineWidth = 50;
		private const int TimetableColumnMargin = 6;
		private const int TimetableCueWidth = 14;
	}
}
