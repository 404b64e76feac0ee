// Stand-in for the missing calendar library (see README).
using System;

namespace MindFusion.Scheduling
{
	public class ItemEventArgs : EventArgs
	{
		public ItemEventArgs(Item item)
		{
			Item = item;
		}

		public Item Item { get; private set; }
	}
}
