/*
 * Draws a TreeAppointment by resizing its tree to the item bounds, painting the tree's bitmap one
 * pixel in, and then outlining the bounds.
 */
using System.Drawing;
using System.Windows.Forms;
using MindFusion.Drawing;
using MindFusion.Scheduling;

namespace MindFusion.Scheduling.WinForms.Samples.CS.AdvancedViewers
{
	public class TreeViewer : IItemViewer
	{
		public virtual void Draw(ItemDrawContext context)
		{
			Rectangle bounds = context.Bounds;
			IGraphics g = context.Graphics;
			TreeAppointment item = context.Item as TreeAppointment;

			item.View.Width = bounds.Width;
			item.View.Height = bounds.Height;
			Image image = item.View.GenerateImage();
			if (image == null)
				return;

			g.DrawImage(image, bounds.Left + 1, bounds.Top + 1);
			image.Dispose();

			// A one-pixel rectangle covers Width + 1 pixels, so bounds 100 wide are outlined from
			// x to x + 99 and stay inside the item.
			bounds.Width -= 1;
			bounds.Height -= 1;
			g.DrawRectangle(Pens.Black, bounds.Left, bounds.Top, bounds.Width, bounds.Height);
		}
	}
}
