// Stand-in for the missing calendar library (see README): what an item viewer draws an item with.
using System.Drawing;
using MindFusion.Drawing;

namespace MindFusion.Scheduling.WinForms
{
	/// <summary>
	/// Draws items; the calendar makes one viewer of each type named by [ItemViewer].
	/// </summary>
	public interface IItemViewer
	{
		void Draw(ItemDrawContext context);
	}

	public class ItemDrawContext
	{
		internal ItemDrawContext(Calendar calendar, Item item, IGraphics graphics, Rectangle bounds, Style style,
			bool startsHere, bool endsHere, bool isHorizontal, bool showHeader, bool selected,
			bool showDescription, Resource resource)
		{
			Calendar = calendar;
			Item = item;
			Graphics = graphics;
			Bounds = bounds;
			Style = style;
			StartsHere = startsHere;
			EndsHere = endsHere;
			IsHorizontal = isHorizontal;
			_showHeader = showHeader;
			_selected = selected;
			_showDescription = showDescription;
			_resource = resource;
		}

		public Calendar Calendar { get; private set; }
		public Item Item { get; private set; }
		public IGraphics Graphics { get; set; }
		public Rectangle Bounds { get; private set; }
		public Style Style { get; private set; }
		public bool StartsHere { get; private set; }
		public bool EndsHere { get; private set; }
		public bool IsHorizontal { get; private set; }

		public void DrawDefault()
		{
		}

		public void DrawHeaderText(ref Rectangle bounds, bool measureOnly, bool wordWrap)
		{
		}

		public void DrawImage(Image image, Rectangle bounds, ImageAlignment alignment)
		{
		}

		public void DrawRecurrenceIcon(ref Rectangle bounds, bool measureOnly)
		{
		}

		public void DrawReminderIcon(ref Rectangle bounds, bool measureOnly)
		{
		}

		public void DrawStartClock(ref Rectangle bounds, bool measureOnly)
		{
		}

		private bool _showHeader;
		private bool _selected;
		private bool _showDescription;
		private Resource _resource;
	}
}
