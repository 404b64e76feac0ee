using System;
using System.Windows.Forms;

namespace MindFusion.Scheduling.WinForms.Samples.CS.ICalendarFormat
{
    static class Program
    {
        /// <summary>
        /// A short start for the licence dialog: it opens LicenseForm on its own.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new LicenseForm());
        }
    }
}
