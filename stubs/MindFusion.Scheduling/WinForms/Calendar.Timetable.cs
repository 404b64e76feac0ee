// Stand-in for the missing calendar library (see README): layout and drawing of the Timetable view.
using System.Drawing;

namespace MindFusion.Scheduling.WinForms
{
	public partial class Calendar
	{
		private void PaintTimetable(Graphics graphics, Rectangle area)
		{
		}

	}
}
