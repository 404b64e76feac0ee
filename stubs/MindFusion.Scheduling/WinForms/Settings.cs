// Stand-in for the missing calendar library (see README): the groups of calendar settings. The
// views read what they lay out by; the rest are kept as set.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using MindFusion.Drawing;
using Brush = MindFusion.Drawing.Brush;

namespace MindFusion.Scheduling.WinForms
{
	public class ItemSettings
	{
		internal ItemSettings()
		{
			Style = new Style();
			SelectedItemStyle = new Style();
			PointedItemStyle = new Style();
			PointedSelectedItemStyle = new Style();
			HeaderSize = 18;
			Size = 20;
			MoveBandSize = 5;
			ResizeBandSize = 5;
			ShowMoreItemsCue = State.Always;
		}

		/// <summary>
		/// Height of the header strip of a timetable item.
		/// </summary>
		public int HeaderSize { get; set; }
		public int MoveBandSize { get; set; }
		public int Padding { get; set; }
		public int ResizeBandSize { get; set; }
		public Color ShadowColor { get; set; }
		public int ShadowOffset { get; set; }
		public ShadowStyle ShadowStyle { get; set; }
		public ShowClocks ShowClocks { get; set; }
		public State ShowMoreItemsCue { get; set; }
		/// <summary>
		/// Height of an item drawn as a bar (all-day items, month and list cells, resource rows).
		/// </summary>
		public int Size { get; set; }
		public State UseExtendedStyles { get; set; }
		public Style Style { get; set; }
		public Style SelectedItemStyle { get; set; }
		public Style PointedItemStyle { get; set; }
		public Style PointedSelectedItemStyle { get; set; }
	}

	public class TimetableSettings
	{
		internal TimetableSettings()
		{
			Dates = new DateCollection();
			Style = new Style();
			CellStyle = new Style();
			TimelineStyle = new Style();
			CellTime = TimeSpan.FromMinutes(30);
			CellSize = 20;
			VisibleColumns = 1;
			MainHeaderSize = 20;
			InfoHeaderSize = 20;
			HeaderDateFormat = "ddd, d MMM";
		}

		/// <summary>
		/// When not empty, the columns show these dates in place of VisibleColumns days from Date.
		/// </summary>
		public DateCollection Dates { get; private set; }
		public TimeSpan CellTime { get; set; }
		public int CellSize { get; set; }
		public int VisibleColumns { get; set; }
		public int MainHeaderSize { get; set; }
		public int InfoHeaderSize { get; set; }
		public string HeaderDateFormat { get; set; }
		public Brush InfoHeaderBrush { get; set; }
		public int ColumnBandSize { get; set; }
		public State ShowDayHeader { get; set; }
		public State ShowInfoHeader { get; set; }
		public State ShowItemSpans { get; set; }
		public State ShowWorkTime { get; set; }
		public Style Style { get; private set; }
		public Style CellStyle { get; private set; }
		public Style TimelineStyle { get; private set; }
	}

	public class DateCollection : Collection<DateTime>
	{
	}

	public class ListViewSettings
	{
		internal ListViewSettings()
		{
			CellSettings = new ListViewCellSettings();
			CellUnits = TimeUnit.Day;
			TitleFormat = "ddd, d MMM";
		}

		public ListViewCellSettings CellSettings { get; private set; }
		public int CellSpacing { get; set; }
		public TimeUnit CellUnits { get; set; }
		public State EnableSnapping { get; set; }
		public State FreeDrag { get; set; }
		public ListViewHeaderStyles HeaderStyle { get; set; }
		public Orientation Orientation { get; set; }
		public State RotateHeaderTexts { get; set; }
		public string TitleFormat { get; set; }
	}

	public class ListViewCellSettings
	{
		public Position HeaderPosition { get; set; }
	}

	public class MonthSettings
	{
		internal MonthSettings()
		{
			DaySettings = new DaySettings();
		}

		public DaySettings DaySettings { get; private set; }
		public MonthWeekHeaderStyle WeekHeaderStyle { get; set; }
	}

	public class DaySettings
	{
		internal DaySettings()
		{
			HeaderSize = 16;
		}

		public int HeaderSize { get; set; }
	}

	public class WeekRangeSettings
	{
		public WeekRangeHeaderStyle HeaderStyle { get; set; }
	}

	public class ResourceViewSettings
	{
		internal ResourceViewSettings()
		{
			MiddleTimelineSettings = new TimelineSettings(TimeUnit.Month, "MMMM yyyy", 20);
			BottomTimelineSettings = new TimelineSettings(TimeUnit.Day, "dd", 20);
			Style = new Style();
			LaneSize = 40;
			TimelineScale = 40;
		}

		public TimelineSettings MiddleTimelineSettings { get; private set; }
		public TimelineSettings BottomTimelineSettings { get; private set; }
		public State ExpandableRows { get; set; }
		public LineStyle GridStyle { get; set; }
		public LineStyle InnerGridStyle { get; set; }
		/// <summary>
		/// Height of a resource row.
		/// </summary>
		public int LaneSize { get; set; }
		public Style Style { get; set; }
		/// <summary>
		/// Width of one bottom-timeline unit.
		/// </summary>
		public int TimelineScale { get; set; }
		public ResourceViewStyle ViewStyle { get; set; }
	}

	/// <summary>
	/// One timeline band: a tick per Unit, labelled in Format. The middle band is TickSize high,
	/// the bottom band Size high.
	/// </summary>
	public class TimelineSettings
	{
		internal TimelineSettings(TimeUnit unit, string format, int size)
		{
			Unit = unit;
			Format = format;
			Size = size;
			TickSize = size;
			Style = new Style();
		}

		public TimeUnit Unit { get; set; }
		public string Format { get; set; }
		public int Size { get; set; }
		public int TickSize { get; set; }
		public Style Style { get; set; }
	}

	public class SelectionSettings
	{
		internal SelectionSettings()
		{
			Enabled = State.Enabled;
			SelectedElementsStyle = new Style();
		}

		/// <summary>
		/// Never, Disabled or Off stop cells from being selected.
		/// </summary>
		public State Enabled { get; set; }
		public Style SelectedElementsStyle { get; set; }
		public SelectionStyle Style { get; set; }
	}
}
