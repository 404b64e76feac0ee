// Stand-in for the missing calendar library (see README): the repeating of a master item.
using System;
using System.Collections.Generic;

namespace MindFusion.Scheduling
{
	/// <summary>
	/// Monthly, on the Occurrence-th Day of each month, from StartDate on. Each occurrence has
	/// the master's time of day and length.
	/// </summary>
	public class Recurrence
	{
		public Recurrence()
		{
			_exceptions = new Dictionary<DateTime, Item>();
		}

		public RecurrencePattern Pattern { get; set; }
		public MonthlyRecurrence MonthlyRecurrence { get; set; }
		public Occurrence Occurrence { get; set; }
		public DayOfWeekType Day { get; set; }
		public DateTime StartDate { get; set; }
		public RecurrenceEnd RecurrenceEnd { get; set; }

		internal Item Master { get; set; }

		/// <summary>
		/// The occurrences that touch the range from 'from' to 'to', both ends included, as new
		/// items of the master's class; an occurrence kept by MarkException is given in place of
		/// the one generated for its date.
		/// </summary>
		public ItemCollection GenerateItems(DateTime from, DateTime to)
		{
			var result = new ItemCollection();
			if (Master == null)
				return result;

			TimeSpan timeOfDay = Master.StartTime.TimeOfDay;
			TimeSpan length = Master.EndTime - Master.StartTime;
			if (length < TimeSpan.Zero)
				length = TimeSpan.Zero;

			// Starts a month early, so an occurrence that began before 'from' still counts.
			DateTime month = new DateTime(StartDate.Year, StartDate.Month, 1);
			DateTime first = from.AddDays(-length.TotalDays - 31);
			if (month < first)
				month = new DateTime(first.Year, first.Month, 1);

			for (; month <= to; month = month.AddMonths(1))
			{
				DateTime? day = DayInMonth(month);
				if (day == null || day.Value < StartDate.Date)
					continue;
				DateTime start = day.Value + timeOfDay;
				DateTime end = start + length;
				if (start > to || end < from)
					continue;

				Item exception;
				if (_exceptions.TryGetValue(start, out exception))
				{
					if (exception != null)
						result.Add(exception);
				}
				else
				{
					result.Add(Item.CreateOccurrence(Master, start, end));
				}
			}
			return result;
		}

		/// <summary>
		/// Keeps a changed occurrence as an exception, given from then on in place of the
		/// generated one; with remove, that date has no occurrence at all. A master or an item
		/// of another recurrence is left alone.
		/// </summary>
		public void MarkException(Item item, bool remove)
		{
			if (item.Recurrence != this || item.RecurrenceState == RecurrenceState.Master ||
				item.RecurrenceState == RecurrenceState.None)
				return;
			item.MarkAsException();
			_exceptions[item.OccurrenceStart] = remove ? null : item;
		}

		/// <summary>
		/// The Occurrence-th Day of the month, or null when the month has fewer.
		/// </summary>
		private DateTime? DayInMonth(DateTime month)
		{
			int offset = ((int)Day - (int)month.DayOfWeek + 7) % 7;
			DateTime day = month.AddDays(offset + 7 * ((int)Occurrence - 1));
			return day.Month == month.Month ? day : (DateTime?)null;
		}

		private Dictionary<DateTime, Item> _exceptions;
	}
}
