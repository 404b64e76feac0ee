// Stand-in for the missing calendar library (see README): layout and drawing of the ResourceView view.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MindFusion.Scheduling.WinForms
{
	public partial class Calendar
	{
		/// <summary>
		/// A row of LaneSize a resource with its header on the left, under the middle and bottom
		/// timelines; a grid cell a bottom unit and resource, TimelineScale px wide, from Date
		/// (scrolled by _scroll units) to EndDate; items as bars on their resources' rows.
		/// </summary>
		private void PaintResourceView(Graphics graphics, Rectangle area)
		{
			ResourceViewSettings settings = _resourceViewSettings;
			TimelineSettings middle = settings.MiddleTimelineSettings;
			TimelineSettings bottom = settings.BottomTimelineSettings;
			Style style = ElementStyle(settings.Style);
			Style middleStyle = ElementStyle(middle.Style);
			Style bottomStyle = ElementStyle(bottom.Style);
			int scale = Math.Max(1, settings.TimelineScale);
			int laneSize = Math.Max(1, settings.LaneSize);
			int left = area.Left + ResourceHeaderWidth;
			int middleTop = area.Top;
			int bottomTop = middleTop + Math.Max(0, middle.TickSize);
			int rowsTop = bottomTop + Math.Max(0, bottom.Size);

			// The bottom units shown: from Date's unit on, scrolled, up to EndDate or the right edge
			DateTime viewStart = TimelineAdd(TimelineStart(_date, bottom.Unit), bottom.Unit, Math.Max(0, _scroll));
			var ticks = new List<DateTime>();
			for (DateTime tick = viewStart; tick < _endDate && left + ticks.Count * scale < area.Right; tick = TimelineAdd(tick, bottom.Unit, 1))
				ticks.Add(tick);
			DateTime viewEnd = ticks.Count > 0 ? TimelineAdd(ticks[ticks.Count - 1], bottom.Unit, 1) : viewStart;
			Func<DateTime, int> xOf = time => left + (int)Math.Round((time - viewStart).Ticks * (double)scale / TimelineTicks(bottom.Unit));

			// The corner over the resource headers
			FillRectangle(graphics, style.HeaderBrush, _themeColors.Header1,
				new Rectangle(area.Left, area.Top, ResourceHeaderWidth, rowsTop - area.Top));

			// Timelines
			GraphicsState state = graphics.Save();
			var timelines = new Rectangle(left, area.Top, area.Right - left, rowsTop - area.Top);
			graphics.IntersectClip(timelines);
			for (DateTime tick = TimelineStart(viewStart, middle.Unit); tick < viewEnd; tick = TimelineAdd(tick, middle.Unit, 1))
			{
				var bounds = Rectangle.FromLTRB(xOf(tick), middleTop, xOf(TimelineAdd(tick, middle.Unit, 1)), bottomTop);
				bounds.Intersect(timelines);
				PaintTimelineTick(graphics, tick, bounds, middle, middleStyle);
			}
			for (int i = 0; i < ticks.Count; i++)
				PaintTimelineTick(graphics, ticks[i], new Rectangle(left + i * scale, bottomTop, scale, rowsTop - bottomTop), bottom, bottomStyle);
			graphics.Restore(state);

			state = graphics.Save();
			graphics.IntersectClip(new Rectangle(area.Left, rowsTop, area.Width, area.Bottom - rowsTop));
			// The resource rows, from the first scrolled to
			int firstResource = Math.Max(0, Math.Min(_rowScroll, Resources.Count - 1));
			var rows = new List<Rectangle>();
			var rowResources = new List<Resource>();
			for (int r = firstResource; r < Resources.Count && rowsTop + rows.Count * laneSize < area.Bottom; r++)
			{
				rows.Add(new Rectangle(area.Left, rowsTop + rows.Count * laneSize, area.Width, laneSize));
				rowResources.Add(Resources[r]);
			}
			int unitCount = 0;
			for (DateTime tick = TimelineStart(_date, bottom.Unit); tick < _endDate && unitCount < 100000; tick = TimelineAdd(tick, bottom.Unit, 1))
				unitCount++;
			SetScroll(_hScrollBar, _scroll, unitCount, (area.Right - left) / scale);
			SetScroll(_vScrollBar, firstResource, Resources.Count, Math.Max(1, (area.Bottom - rowsTop) / laneSize));

			// Resource headers, then the grid cells
			for (int r = 0; r < rows.Count; r++)
			{
				Resource resource = rowResources[r];
				var bounds = new Rectangle(area.Left, rows[r].Top, ResourceHeaderWidth, laneSize);
				FillRectangle(graphics, style.HeaderBrush, _themeColors.Header1, bounds);
				DrawLines(graphics, style.LineColor, bounds, false, true, true);
				DrawText(graphics, resource.Name, style.HeaderFont, style.HeaderTextColor, bounds, StringAlignment.Center);
				RaiseDraw(graphics, CustomDrawElements.ResourceHeader, bounds, args =>
				{
					args.Resource = resource;
					args.Style = style;
				});
			}
			graphics.IntersectClip(new Rectangle(left, rowsTop, area.Right - left, area.Bottom - rowsTop));
			for (int r = 0; r < rows.Count; r++)
			{
				Resource resource = rowResources[r];
				for (int i = 0; i < ticks.Count; i++)
				{
					DateTime start = ticks[i];
					var bounds = new Rectangle(left + i * scale, rows[r].Top, scale, laneSize);
					FillRectangle(graphics, style.Brush, _themeColors.Cell, bounds);
					if (SelectionCovers(start, TimelineAdd(start, bottom.Unit, 1), resource))
						FillSelection(graphics, bounds);
					using (var pen = new Pen(style.LineColor))
					{
						if (settings.GridStyle == LineStyle.Dot)
							pen.DashStyle = DashStyle.Dot;
						graphics.DrawLine(pen, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 1);
						graphics.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
					}
					_layout.Cells.Add(new LayoutCell { Bounds = bounds, Start = start, End = TimelineAdd(start, bottom.Unit, 1), Resource = resource });
					RaiseDraw(graphics, CustomDrawElements.GridBackground, bounds, args =>
					{
						args.Date = start;
						args.Resource = resource;
					});
				}
			}

			// Items on their resources' rows, stacked in lanes where they overlap
			List<Item> items = ItemsIn(viewStart, viewEnd);
			int itemSize = Math.Max(1, _itemSettings.Size);
			for (int r = 0; r < rows.Count; r++)
			{
				Resource resource = rowResources[r];
				var shown = items.FindAll(item => item.Resources.Contains(resource));
				SortForLanes(shown);
				int[] lanes, laneCounts;
				OverlapLanes(shown, out lanes, out laneCounts);
				for (int i = 0; i < shown.Count; i++)
				{
					Item item = shown[i];
					int top = rows[r].Top + 2 + lanes[i] * (itemSize + 1);
					if (top >= rows[r].Bottom)
						continue;
					bool startsHere = item.StartTime >= viewStart;
					bool endsHere = item.EndTime <= viewEnd;
					int x = xOf(startsHere ? item.StartTime : viewStart);
					int right = xOf(endsHere ? item.EndTime : viewEnd);
					var bounds = new Rectangle(x + 1, top, right - x - 2, itemSize);
					PaintItem(graphics, new LayoutItem { Item = item, Bounds = bounds, StartsHere = startsHere,
						EndsHere = endsHere, IsHorizontal = true });
				}
			}

			for (int r = 0; r < rows.Count; r++)
			{
				Resource resource = rowResources[r];
				for (int i = 0; i < ticks.Count; i++)
				{
					DateTime start = ticks[i];
					RaiseDraw(graphics, CustomDrawElements.GridForeground, new Rectangle(left + i * scale, rows[r].Top, scale, laneSize), args =>
					{
						args.Date = start;
						args.Resource = resource;
					});
				}
			}
			graphics.Restore(state);
		}

		/// <summary>
		/// One tick of a timeline: the timeline style's header fill, a line at its left, the tick's
		/// date in the timeline's Format; then Draw.
		/// </summary>
		private void PaintTimelineTick(Graphics graphics, DateTime date, Rectangle bounds, TimelineSettings timeline, Style style)
		{
			string text = date.ToString(timeline.Format, DateTimeFormat);
			FillRectangle(graphics, style.HeaderBrush, _themeColors.Header1, bounds);
			DrawLines(graphics, style.LineColor, bounds, false, true, true);
			DrawText(graphics, text, style.HeaderFont, style.HeaderTextColor, bounds, StringAlignment.Center);
			RaiseDraw(graphics, CustomDrawElements.TimelineTick, bounds, args =>
			{
				args.Date = date;
				args.Text = text;
				args.Style = style;
			});
		}

		/// <summary>
		/// The start of the unit that holds the time; weeks start on the culture's first day.
		/// </summary>
		private DateTime TimelineStart(DateTime time, TimeUnit unit)
		{
			switch (unit)
			{
				case TimeUnit.ThirtyMinutes: return time.Date.AddMinutes(time.TimeOfDay.Minutes >= 30 ? time.Hour * 60 + 30 : time.Hour * 60);
				case TimeUnit.Hour: return time.Date.AddHours(time.Hour);
				case TimeUnit.Week: return WeekStart(time);
				case TimeUnit.Month: return new DateTime(time.Year, time.Month, 1);
				default: return time.Date;
			}
		}

		private static DateTime TimelineAdd(DateTime time, TimeUnit unit, int count)
		{
			switch (unit)
			{
				case TimeUnit.ThirtyMinutes: return time.AddMinutes(30 * count);
				case TimeUnit.Hour: return time.AddHours(count);
				case TimeUnit.Week: return time.AddDays(7 * count);
				case TimeUnit.Month: return time.AddMonths(count);
				default: return time.AddDays(count);
			}
		}

		/// <summary>
		/// The length of a unit; a month counts as 30 days in placing items.
		/// </summary>
		private static long TimelineTicks(TimeUnit unit)
		{
			switch (unit)
			{
				case TimeUnit.ThirtyMinutes: return TimeSpan.TicksPerHour / 2;
				case TimeUnit.Hour: return TimeSpan.TicksPerHour;
				case TimeUnit.Week: return TimeSpan.TicksPerDay * 7;
				case TimeUnit.Month: return TimeSpan.TicksPerDay * 30;
				default: return TimeSpan.TicksPerDay;
			}
		}

		private const int ResourceHeaderWidth = 120;
	}
}
