/*
 * Pairs a dragged tree node with the appointment whose tree held it, so the calendar's drop
 * handler can detach the node from that tree.
 */
using System.Windows.Forms;

namespace MindFusion.Scheduling.WinForms.Samples.CS.AdvancedViewers
{
	public class TreeDragData
	{
		private TreeAppointment _item;
		private TreeNode _node;

		public TreeDragData(TreeAppointment item, TreeNode node)
		{
			_item = item;
			_node = node;
		}

		public TreeAppointment Item
		{
			get { return _item; }
		}

		public TreeNode Node
		{
			get { return _node; }
		}
	}
}
