// Stand-in for the missing calendar library (see README): the enumerations of the calendar
// control, with only the values that the parts use or the stand-in needs as a default.
using System;

namespace MindFusion.Scheduling.WinForms
{
	public enum CalendarView
	{
		SingleMonth,
		MonthRange,
		WeekRange,
		Timetable,
		List,
		ResourceView
	}

	public enum ThemeType
	{
		Standard,
		Silver,
		Lila,
		Windows2003,
		Vista,
		Light,
		Black,
		Dark,
		Earth,
		Office2007,
		Office2007Blue,
		Windows7
	}

	/// <summary>
	/// The elements whose drawing the Draw event follows; the values agree with the view switch
	/// of the CustomDrawElements sample.
	/// </summary>
	[Flags]
	public enum CustomDrawElements : long
	{
		None = 0,
		BackColor = 1L,
		Footer = 1L << 9,
		TimetableColumnHeader = 1L << 11,
		TimetableInfoHeader = 1L << 12,
		ResourceHeader = 1L << 24,
		TimelineTick = 1L << 25,
		GridBackground = 1L << 26,
		GridForeground = 1L << 27,
		TimetableTimelineCell = 1L << 32,
		TimetableCell = 1L << 33,
		All = BackColor | Footer | TimetableColumnHeader | TimetableInfoHeader | ResourceHeader |
			TimelineTick | GridBackground | GridForeground | TimetableTimelineCell | TimetableCell
	}

	/// <summary>
	/// Enabled, True and Always switch a setting on; Disabled, Never and Off switch it off.
	/// </summary>
	public enum State
	{
		Enabled,
		Disabled,
		True,
		Always,
		Never,
		Off
	}

	public enum TimeUnit
	{
		ThirtyMinutes,
		Hour,
		Day,
		Week,
		Month
	}

	public enum GroupType
	{
		None,
		ByResource,
		GroupByResources
	}

	public enum LineStyle
	{
		Solid,
		Dot
	}

	public enum ResourceViewStyle
	{
		Classic,
		GroupByDate
	}

	public enum WeekRangeHeaderStyle
	{
		Title,
		None
	}

	public enum MonthWeekHeaderStyle
	{
		Full,
		OneLetter
	}

	[Flags]
	public enum ListViewHeaderStyles
	{
		None = 0,
		Resources = 1
	}

	public enum Position
	{
		Top,
		Left
	}

	public enum Orientation
	{
		Vertical,
		Horizontal
	}

	public enum ShowClocks
	{
		Always,
		Never
	}

	public enum SelectionStyle
	{
		Frame,
		Simple
	}

	public enum CalendarElement
	{
		ColumnHeaderArea,
		ColumnInfoHeaderArea
	}
}
