// Stand-in for the missing calendar library (see README): what the calendar laid out when it last
// drew its view, for hit-testing and painting.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MindFusion.Scheduling.WinForms
{
	internal class CalendarLayout
	{
		public CalendarLayout()
		{
			Cells = new List<LayoutCell>();
			Items = new List<LayoutItem>();
			Areas = new List<LayoutArea>();
			Cues = new List<LayoutCue>();
		}

		/// <summary>
		/// Cells that cover a time range and can be selected by dragging.
		/// </summary>
		public List<LayoutCell> Cells;
		/// <summary>
		/// Items in drawing order.
		/// </summary>
		public List<LayoutItem> Items;
		/// <summary>
		/// Timetable column header and info header areas, by column.
		/// </summary>
		public List<LayoutArea> Areas;
		/// <summary>
		/// More-items cues of the timetable info header.
		/// </summary>
		public List<LayoutCue> Cues;
	}

	internal class LayoutCell
	{
		public Rectangle Bounds;
		public DateTime Start;
		public DateTime End;
		public Resource Resource;
	}

	internal class LayoutItem
	{
		public Item Item;
		public Rectangle Bounds;
		public bool StartsHere;
		public bool EndsHere;
		public bool IsHorizontal;
	}

	internal class LayoutArea
	{
		public CalendarElement Element;
		public int Column;
		public Rectangle Bounds;
	}

	internal class LayoutCue
	{
		public Rectangle Bounds;
		public DateTime Date;
	}
}
