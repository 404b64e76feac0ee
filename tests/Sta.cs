using System;
using System.Runtime.ExceptionServices;
using System.Threading;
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
}
