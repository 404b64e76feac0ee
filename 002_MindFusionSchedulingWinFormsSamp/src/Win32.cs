/*
 * Native declarations for hit-testing a tree control. TVM_HITTEST is sent through SendMessage with
 * an LPTVHITTESTINFO whose pt the caller fills, and the control writes back flags and hItem. The
 * flags are bit masks tested with &, and hItem is zero when no node is hit. WM_PAINT is used by
 * TreeViewEx.GenerateImage to render into a bitmap.
 */
using System;
using System.Runtime.InteropServices;
using MindFusion.Drawing;

namespace MindFusion.Scheduling.WinForms.Samples.CS.AdvancedViewers
{
	public sealed class Win32
	{
		public const int TVM_HITTEST      = 0x1111;
		public const int TVHT_NOWHERE     = 0x0001;
		public const int TVHT_ONITEMICON  = 0x0002;
		public const int TVHT_ONITEMLABEL = 0x0004;
		public const int TVHT_ONITEMINDENT= 0x0008;
		public const int TVHT_ONITEMBUTTON= 0x0010;
		public const int TVHT_ONITEMRIGHT = 0x0020;
		public const int TVHT_ONITEMSTATEICON = 0x0040;
		/// <summary>
		/// Equals ONITEMICON | ONITEMLABEL | ONITEMSTATEICON: 0x02 | 0x04 | 0x40 = 0x46.
		/// </summary>
		public const int TVHT_ONITEM      = 0x0046;
		public const int TVHT_ABOVE       = 0x0100;
		public const int TVHT_BELOW       = 0x0200;
		public const int TVHT_TORIGHT     = 0x0400;
		public const int TVHT_TOLEFT      = 0x0800;

		public const int SRCCOPY          = 0xCC0020;

		public const int WM_PAINT         = 0x000f;


		private Win32() { /* Prevents the class from being instantiated. */ }

		// For use with Win.API TreeView HitTest functions.
		[StructLayout(LayoutKind.Sequential)]
		public struct POINT
		{
			public int x;
			public int y;
		}

		// For use with Win.API TreeView HitTest functions.
		[StructLayout(LayoutKind.Sequential)]
		public struct LPTVHITTESTINFO
		{
			/// <summary>
			/// Field order must match the native structure, because the struct is passed by
			/// reference to the control.
			/// </summary>
			public POINT pt;
			public uint  flags;
			public IntPtr hItem;
		}

	    /// <summary>
	    /// The ref struct is marshalled in and copied back, so the hit-test results appear in the
	    /// caller's variable.
	    /// </summary>
	    [DllImport("user32.dll")]
		public static extern IntPtr SendMessage(
			IntPtr hwnd, 
			uint message, 
			int wparam, 
			ref LPTVHITTESTINFO lparam);		
	}
}
