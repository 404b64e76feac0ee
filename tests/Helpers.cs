using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// GDI+ and the text layout under Mono are not safe to use from two threads at once: the tests
// run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Windows Forms wants a single-threaded apartment: runs a test body on its own STA thread and
	/// rethrows what it threw.
	/// </summary>
	static class Sta
	{
		public static void Run(Action body)
		{
			WaitForDisplay();
			Exception error = null;
			Thread thread = new Thread(() =>
			{
				try
				{
					body();
				}
				catch (Exception e)
				{
					error = e;
				}
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}

		/// <summary>
		/// Mono's Windows Forms gives up for the whole run when its first connection to the X
		/// display fails: a display that doesn't accept at once (a fresh Xvfb) is waited for, up to
		/// ten seconds. The connection is kept, so the server doesn't reset when it closes.
		/// </summary>
		static void WaitForDisplay()
		{
			if (_display != IntPtr.Zero || Environment.OSVersion.Platform != PlatformID.Unix)
				return;
			for (int i = 0; i < 50 && _display == IntPtr.Zero; i++)
			{
				_display = XOpenDisplay(IntPtr.Zero);
				if (_display == IntPtr.Zero)
					Thread.Sleep(200);
			}
		}

		[DllImport("libX11.so.6")]
		static extern IntPtr XOpenDisplay(IntPtr name);

		static IntPtr _display;
	}

	static class Helpers
	{
		/// <summary>
		/// Builds the window on an STA thread as its start does, shows it, lets it paint, checks it
		/// and disposes it.
		/// </summary>
		public static void Open(Func<Form> start, Action<Form> check)
		{
			Sta.Run(() =>
			{
				using (Form form = start())
				{
					form.Show();
					Application.DoEvents();
					check(form);
				}
			});
		}

		/// <summary>
		/// A field of the object or of one of its base classes, public or not.
		/// </summary>
		public static T Field<T>(object owner, string name)
		{
			for (Type type = owner.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (field != null)
					return (T)field.GetValue(owner);
			}
			throw new MissingFieldException(owner.GetType().Name, name);
		}

		/// <summary>
		/// Calls a control's (or menu item's) protected On... method, as its window messages would.
		/// </summary>
		public static void Raise(object owner, string method, EventArgs e)
		{
			owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { e });
		}

		/// <summary>
		/// The entries that a menu, opened, checks.
		/// </summary>
		public static IEnumerable<string> Checked(Form form, string menu)
		{
			var item = Field<ToolStripMenuItem>(form, menu);
			Raise(item, "OnDropDownShow", EventArgs.Empty);
			return item.DropDownItems.OfType<ToolStripMenuItem>().Where(i => i.Checked).Select(i => i.Name);
		}

		/// <summary>
		/// Answers the next modal dialog of type T, once it shows, from a timer.
		/// </summary>
		public static void Answer<T>(Action<T> answer) where T : Form
		{
			var timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (sender, e) =>
			{
				T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
				if (dialog == null)
					return;
				timer.Dispose();
				answer(dialog);
			};
			timer.Start();
		}

		/// <summary>
		/// A list of the layout the calendar last drew (Cells, Items, Areas, Cues).
		/// </summary>
		public static List<object> LayoutList(Control calendar, string name)
		{
			object layout = calendar.GetType().GetProperty("CurrentLayout", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(calendar);
			return ((IEnumerable)layout.GetType().GetField(name).GetValue(layout)).Cast<object>().ToList();
		}

		/// <summary>
		/// The control drawn off screen.
		/// </summary>
		public static Bitmap Draw(Control control)
		{
			var bitmap = new Bitmap(control.Width, control.Height);
			control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
			return bitmap;
		}
	}
}
