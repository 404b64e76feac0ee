using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.ExceptionServices;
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
