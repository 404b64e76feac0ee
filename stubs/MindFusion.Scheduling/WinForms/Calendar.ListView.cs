// Stand-in for the missing calendar library (see README): layout and drawing of the ListView view.
using System.Drawing;

namespace MindFusion.Scheduling.WinForms
{
	public partial class Calendar
	{
		private void PaintList(Graphics graphics, Rectangle area)
		{
		}

	}
}
