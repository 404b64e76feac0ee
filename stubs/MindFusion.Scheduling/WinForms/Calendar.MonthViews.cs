// Stand-in for the missing calendar library (see README): layout and drawing of the MonthViews view.
using System.Drawing;

namespace MindFusion.Scheduling.WinForms
{
	public partial class Calendar
	{
		private void PaintSingleMonth(Graphics graphics, Rectangle area)
		{
		}

		private void PaintMonthRange(Graphics graphics, Rectangle area)
		{
		}

		private void PaintWeekRange(Graphics graphics, Rectangle area)
		{
		}

	}
}
