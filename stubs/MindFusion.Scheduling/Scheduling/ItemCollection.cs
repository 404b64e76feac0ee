// Stand-in for the missing calendar library (see README).
using System.Collections.ObjectModel;

namespace MindFusion.Scheduling
{
	/// <summary>
	/// The items of a schedule, or the occurrences a recurrence generates. Adding to or removing
	/// from a schedule's collection redraws the calendars that show it.
	/// </summary>
	public class ItemCollection : Collection<Item>
	{
		public ItemCollection()
		{
		}

		internal ItemCollection(Schedule schedule)
		{
			_schedule = schedule;
		}

		protected override void InsertItem(int index, Item item)
		{
			base.InsertItem(index, item);
			Attach(item, _schedule);
		}

		protected override void SetItem(int index, Item item)
		{
			Attach(this[index], null);
			base.SetItem(index, item);
			Attach(item, _schedule);
		}

		protected override void RemoveItem(int index)
		{
			Attach(this[index], null);
			base.RemoveItem(index);
			if (_schedule != null)
				_schedule.OnChanged();
		}

		protected override void ClearItems()
		{
			foreach (Item item in this)
				Attach(item, null);
			base.ClearItems();
			if (_schedule != null)
				_schedule.OnChanged();
		}

		private void Attach(Item item, Schedule schedule)
		{
			if (_schedule == null || item == null)
				return;
			item.Schedule = schedule;
			if (schedule != null)
				schedule.OnChanged();
		}

		private Schedule _schedule;
	}
}
