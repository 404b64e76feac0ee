// Stand-in for the missing calendar library (see README): layout and painting of the views.
using System.Drawing;
using System.Windows.Forms;

namespace MindFusion.Scheduling.WinForms
{
	public partial class Calendar
	{
		/// <summary>
		/// The layout of the last drawing; when the control has not drawn since a change, it is
		/// laid out by drawing into a bitmap.
		/// </summary>
		internal CalendarLayout CurrentLayout
		{
			get
			{
				if (_layout == null)
				{
					using (var bitmap = new Bitmap(System.Math.Max(1, Width), System.Math.Max(1, Height)))
					using (var graphics = Graphics.FromImage(bitmap))
						PaintView(graphics);
				}
				return _layout;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			PaintView(e.Graphics);
			base.OnPaint(e);
		}

		protected override void OnInvalidated(InvalidateEventArgs e)
		{
			_layout = null;
			base.OnInvalidated(e);
		}

		private void PaintView(Graphics graphics)
		{
			_layout = new CalendarLayout();
			graphics.Clear(BackColor);
		}

		private void ApplyTheme()
		{
		}

		private CalendarLayout _layout;
	}
}
