using System;
using System.Windows.Forms;

namespace MindFusion.Scheduling.WinForms.Samples.CS.Recurrence
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Both calls must come before any window is created, so they precede constructing
			// MainForm.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}
	}
}
