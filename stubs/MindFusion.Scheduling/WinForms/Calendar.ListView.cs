// Stand-in for the missing calendar library (see README): layout and drawing of the List view.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MindFusion.Scheduling.WinForms
{
	public partial class Calendar
	{
		/// <summary>
		/// Cells of CellUnits from Date to EndDate, side by side (Horizontal) or as rows (Vertical),
		/// each with its title, scrolled by _scroll cells; the items as bars across the cells they
		/// overlap.
		/// </summary>
		private void PaintList(Graphics graphics, Rectangle area)
		{
			TimeUnit units = _listViewSettings.CellUnits;
			DateTime first = TimelineStart(_date, units);
			int count = 1;
			while (count < 100000 && TimelineAdd(first, units, count) < _endDate)
				count++;

			bool horizontal = _listViewSettings.Orientation == Orientation.Horizontal;
			string format = _listViewSettings.TitleFormat ?? "";
			// A title without a time of day would repeat for cells shorter than a day.
			if (units < TimeUnit.Day && format.IndexOfAny(new[] { 'H', 'h' }) < 0)
				format += " HH:mm";
			Size title = Size.Ceiling(graphics.MeasureString(first.ToString(format, DateTimeFormat), Font));
			int headerSize = horizontal ? title.Height + 6 : Math.Max(64, title.Width + 8);
			int cellSize = horizontal ? Math.Max(64, title.Width + 8) : Math.Max(title.Height + 6, _itemSettings.Size + 4);

			int scroll = Math.Max(0, Math.Min(_scroll, count - 1));
			int extent = horizontal ? area.Width : area.Height;
			int visible = Math.Max(1, Math.Min(count - scroll, (extent + cellSize - 1) / cellSize));
			SetScroll(horizontal ? _hScrollBar : _vScrollBar, scroll, count, Math.Max(1, extent / cellSize));
			// Cell k spans starts[k] to starts[k + 1], from edges[k] to edges[k + 1].
			var starts = new DateTime[visible + 1];
			var edges = new int[visible + 1];
			for (int k = 0; k <= visible; k++)
			{
				starts[k] = TimelineAdd(first, units, scroll + k);
				edges[k] = (horizontal ? area.X : area.Y) + k * cellSize;
			}

			Style header = ElementStyle(null);
			using (var pen = new Pen(_themeColors.Line))
			{
				for (int k = 0; k < visible; k++)
				{
					Rectangle cell = horizontal ?
						new Rectangle(edges[k], area.Y, cellSize, area.Height) :
						new Rectangle(area.X, edges[k], area.Width, cellSize);
					Rectangle head = horizontal ?
						new Rectangle(cell.X, cell.Y, cell.Width, headerSize) :
						new Rectangle(cell.X, cell.Y, headerSize, cell.Height);
					FillRectangle(graphics, null, _themeColors.Cell, cell);
					if (SelectionCovers(starts[k], starts[k + 1], null))
						FillSelection(graphics, cell);
					FillRectangle(graphics, header.HeaderBrush, _themeColors.Header1, head);
					DrawText(graphics, starts[k].ToString(format, DateTimeFormat), Font, header.HeaderTextColor,
						head, StringAlignment.Center);
					graphics.DrawLine(pen, cell.Right - 1, cell.Y, cell.Right - 1, cell.Bottom - 1);
					graphics.DrawLine(pen, cell.X, cell.Bottom - 1, cell.Right - 1, cell.Bottom - 1);
					_layout.Cells.Add(new LayoutCell { Bounds = cell, Start = starts[k], End = starts[k + 1] });
				}
			}

			var bars = new List<Bar>();
			foreach (Item item in ItemsIn(starts[0], starts[visible]))
			{
				DateTime start = item.StartTime, end = item.EndTime;
				if (item.AllDayEvent)
				{
					ItemDays(item, out start, out end);
					end = end.AddDays(1);
				}
				else if (end <= start)
				{
					end = start.AddTicks(1);
				}
				int firstCell = start < starts[0] ? -1 : Array.FindLastIndex(starts, s => s <= start);
				int lastCell = end > starts[visible] ? visible : Array.FindLastIndex(starts, s => s < end);
				bars.Add(new Bar(item, firstCell, lastCell, 0, visible - 1));
			}
			AssignLanes(bars);

			int size = _itemSettings.Size;
			int lanes = 0;
			foreach (Bar bar in bars)
				lanes = Math.Max(lanes, bar.Lane + 1);
			// Vertical bars share the width beside the titles.
			int left = area.X + headerSize + 2;
			int width = lanes == 0 ? size : Math.Max(size, (area.Right - 2 - left - 2 * (lanes - 1)) / lanes);
			foreach (Bar bar in bars)
			{
				Rectangle bounds = horizontal ?
					Rectangle.FromLTRB(edges[bar.First] + 2, area.Y + headerSize + 2 + bar.Lane * (size + 2),
						edges[bar.Last + 1] - 3, area.Y + headerSize + 2 + bar.Lane * (size + 2) + size) :
					new Rectangle(left + bar.Lane * (width + 2), edges[bar.First] + 1,
						width, edges[bar.Last + 1] - edges[bar.First] - 3);
				// Bars past the area's side are left out; along the time axis they are cut at its end.
				if (horizontal ? bounds.Bottom > area.Bottom : bounds.Right > area.Right)
					continue;
				Rectangle shown = Rectangle.Intersect(bounds, area);
				PaintItem(graphics, new LayoutItem { Item = bar.Item, Bounds = shown, StartsHere = bar.StartsHere,
					EndsHere = bar.EndsHere && shown == bounds, IsHorizontal = horizontal });
			}
		}
	}
}
