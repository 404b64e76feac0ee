// Stand-in for the missing calendar library (see README).
using System;

namespace MindFusion.Scheduling
{
	/// <summary>
	/// The plain item of a schedule.
	/// </summary>
	public class Appointment : Item
	{
		public Appointment()
		{
		}

		/// <summary>
		/// An item of the same class with this one's properties and times; styles are copied,
		/// resources and contacts shared.
		/// </summary>
		public override object Clone()
		{
			Item result = (Item)Activator.CreateInstance(GetType(), true);
			result.CopyFrom(this);
			result.StartTime = StartTime;
			result.EndTime = EndTime;
			return result;
		}
	}
}
