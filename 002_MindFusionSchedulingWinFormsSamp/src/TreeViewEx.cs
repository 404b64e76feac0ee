/*
 * Tree control with two helpers that the calendar code needs: rendering itself into a bitmap for
 * item drawing, and mapping a native item handle from a hit test back to its TreeNode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MindFusion.Drawing;

namespace MindFusion.Scheduling.WinForms.Samples.CS.AdvancedViewers
{
	public class TreeViewEx : TreeView
	{
		public Image GenerateImage()
		{
			Graphics g = CreateGraphics();
			Bitmap bitmap = new Bitmap(ClientRectangle.Width, ClientRectangle.Height, g);
			g.Dispose();

			Graphics gi = Graphics.FromImage(bitmap);
			// WM_PAINT with a device context in WParam makes the native control paint into that
			// context, here the bitmap's, instead of the screen; the caller owns and disposes the
			// returned bitmap.
			IntPtr hDC = gi.GetHdc();

			Message m = new Message();
			m.Msg = Win32.WM_PAINT;
			m.HWnd = Handle;
			m.WParam = hDC;
			m.LParam = IntPtr.Zero;
			DefWndProc(ref m);
			
			gi.ReleaseHdc(hDC);
			gi.Dispose();
			return bitmap;
		}

		public TreeNode NodeFromHandle(IntPtr nodeHandle)
		{
			return NodeFromHandle(Nodes, nodeHandle);
		}

		/// <summary>
		/// Depth-first, pre-order search over every node; returns null when no node has the handle.
		/// </summary>
		private static TreeNode NodeFromHandle(TreeNodeCollection nodes, IntPtr nodeHandle)
		{
			foreach(TreeNode node in nodes)
			{
				if (node.Handle == nodeHandle)
					return node;

				TreeNode result = NodeFromHandle(node.Nodes, nodeHandle);
				if (result != null)
					return result;
			}
			return null;
		}
	}
}
