// Stand-in for the missing calendar library (see README): the arguments of the calendar's events.
using System;
using System.Drawing;
using System.Windows.Forms;
using MindFusion.Drawing;

namespace MindFusion.Scheduling.WinForms
{
	/// <summary>
	/// One element the calendar has just drawn, for the Draw handler to draw over.
	/// </summary>
	public class DrawEventArgs : EventArgs
	{
		internal DrawEventArgs(CustomDrawElements element, IGraphics graphics, Rectangle bounds)
		{
			Element = element;
			Graphics = graphics;
			Bounds = bounds;
		}

		public CustomDrawElements Element { get; private set; }
		public IGraphics Graphics { get; private set; }
		public Rectangle Bounds { get; private set; }
		public DateTime Date { get; internal set; }
		public TimeSpan StartTime { get; internal set; }
		public TimeSpan EndTime { get; internal set; }
		public Resource Resource { get; internal set; }
		public Style Style { get; internal set; }
		public string Text { get; internal set; }
	}

	/// <summary>
	/// X and Y are relative to the item's bounds.
	/// </summary>
	public class ItemMouseEventArgs : EventArgs
	{
		internal ItemMouseEventArgs(Item item, MouseButtons button, int clicks, int x, int y)
		{
			Item = item;
			Button = button;
			Clicks = clicks;
			X = x;
			Y = y;
		}

		public Item Item { get; private set; }
		public MouseButtons Button { get; private set; }
		public int Clicks { get; private set; }
		public int X { get; private set; }
		public int Y { get; private set; }
	}

	/// <summary>
	/// Tooltip starts as the item's header; an empty one shows nothing.
	/// </summary>
	public class ItemTooltipEventArgs : EventArgs
	{
		internal ItemTooltipEventArgs(Item item)
		{
			Item = item;
			Tooltip = item.HeaderText;
		}

		public Item Item { get; private set; }
		public string Tooltip { get; set; }
	}

	/// <summary>
	/// Setting Confirm to false stops what is about to happen to the item.
	/// </summary>
	public class ItemConfirmEventArgs : EventArgs
	{
		internal ItemConfirmEventArgs(Item item)
		{
			Item = item;
			Confirm = true;
		}

		public Item Item { get; private set; }
		public bool Confirm { get; set; }
	}

	/// <summary>
	/// Setting Confirm to false stops the move of the item.
	/// </summary>
	public class ItemModifyConfirmEventArgs : EventArgs
	{
		internal ItemModifyConfirmEventArgs(Item item)
		{
			Item = item;
			Confirm = true;
		}

		public Item Item { get; private set; }
		public bool Confirm { get; set; }
	}

	public class DateEventArgs : EventArgs
	{
		internal DateEventArgs(DateTime date)
		{
			Date = date;
		}

		public DateTime Date { get; private set; }
	}
}
