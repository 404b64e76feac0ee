// Stand-in for the missing calendar library (see README): layout and drawing of the ResourceView view.
using System.Drawing;

namespace MindFusion.Scheduling.WinForms
{
	public partial class Calendar
	{
		private void PaintResourceView(Graphics graphics, Rectangle area)
		{
		}

	}
}
