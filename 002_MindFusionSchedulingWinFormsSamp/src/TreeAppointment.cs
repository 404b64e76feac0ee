/*
 * Appointment that carries its own tree control, which the ItemViewer attribute hands to
 * TreeViewer for drawing. Each instance starts with a Root node holding two children, and setting
 * HeaderText renames the first top-level node to match.
 */
using MindFusion.Drawing;
using MindFusion.Scheduling;

namespace MindFusion.Scheduling.WinForms.Samples.CS.AdvancedViewers
{
	[ItemViewer(typeof(TreeViewer))]
	public class TreeAppointment : Appointment
	{
		private TreeViewEx _view;

		public TreeAppointment() : base()
		{
			_view = new TreeViewEx();
			_view.Nodes.Add("Root");
			_view.Nodes[0].Nodes.Add("Child1");
			_view.Nodes[0].Nodes.Add("Child2");
			// Without scrollbars or a border, the tree renders as a plain block that TreeViewer
			// sizes to the item; HideSelection false keeps the selected node highlighted without
			// focus.
			_view.Scrollable = false;
			_view.BorderStyle = System.Windows.Forms.BorderStyle.None;
			_view.HideSelection = false;
		}

		public TreeViewEx View
		{
			get { return _view; }
		}

		public override string HeaderText 
		{
			get { return base.HeaderText; }
			set
			{
				base.HeaderText = value;
				_view.Nodes[0].Text = value;
			}
		}
    }
}
