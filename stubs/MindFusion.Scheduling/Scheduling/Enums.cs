// Stand-in for the missing calendar library (see README).
namespace MindFusion.Scheduling
{
	public enum ContentType
	{
		Binary,
		Xml
	}

	/// <summary>
	/// None: a plain item; Master: the item that owns a Recurrence; Occurrence: generated from a
	/// master; RecurringException: an occurrence that was changed and is kept.
	/// </summary>
	public enum RecurrenceState
	{
		None,
		Master,
		Occurrence,
		RecurringException
	}

	public enum RecurrencePattern
	{
		Monthly
	}

	public enum MonthlyRecurrence
	{
		NthWeek
	}

	/// <summary>
	/// Which of the month's matching days: the value is the ordinal.
	/// </summary>
	public enum Occurrence
	{
		Second = 2
	}

	/// <summary>
	/// Valued as System.DayOfWeek.
	/// </summary>
	public enum DayOfWeekType
	{
		Saturday = 6
	}

	public enum RecurrenceEnd
	{
		NoDate
	}

	public enum ShadowStyle
	{
		None
	}
}
