using System;

namespace MindFusion.Scheduling.WinForms.Samples.CS.Recurrence
{
	/// <summary>
	/// The master of the form's recurrence: an item covering one whole day, so that each
	/// occurrence covers the day the recurrence falls on.
	/// </summary>
	public class RecurringDay : Appointment
	{
		public RecurringDay()
		{
			StartTime = DateTime.Today;
			EndTime = StartTime.AddDays(1);
			AllDayEvent = true;
		}
	}
}
