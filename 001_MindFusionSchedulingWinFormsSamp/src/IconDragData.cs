/*
 * Holds one Image given at construction and exposes it read-only.
 */
using System.Drawing;

namespace MindFusion.Scheduling.WinForms.Samples.CS.AdvancedItemDrawing
{
	public class IconDragData
	{
		public IconDragData(Image image)
		{
			this.image = image;
		}

		public Image Image { get { return image; } }

		private Image image;
	}
}
