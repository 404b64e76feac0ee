/*
 * Shows a single-month calendar and outlines in red each day on which a monthly recurrence, the
 * second Saturday of every month with no end date, has an occurrence. The constructor builds that
 * recurrence once, and the calendar's Draw handler asks it for items on each drawn date. An HTML
 * info panel is loaded from resources. Once it has loaded, clicking a link whose href starts with
 * "help:" opens that topic in a help file found by searching upward from the executable's folder.
 * The menu closes the form or shows an about form found by reflection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

using MindFusion.Scheduling;
using WinForms = MindFusion.Scheduling.WinForms;

namespace MindFusion.Scheduling.WinForms.Samples.CS.Recurrence
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel _pnlInfo;
		private System.Windows.Forms.Panel _pnlMain;
		private System.Windows.Forms.Panel _pnlSeparator;
		private System.Windows.Forms.WebBrowser _lbInfo;
		private System.Windows.Forms.StatusStrip _statusBar;
		private System.Windows.Forms.MenuStrip _mainMenu;
		private System.Windows.Forms.ToolStripMenuItem _menuFile;
		private System.Windows.Forms.ToolStripMenuItem _menuExit;
		private System.Windows.Forms.ToolStripMenuItem _menuHelp;
		private System.Windows.Forms.ToolStripMenuItem _menuAbout;

		/// <summary>
		/// Folder of the running executable, where the help file search starts.
		/// </summary>
		private string _appPath;

		/// <summary>
		/// Shared with the Draw handler, which generates this recurrence's occurrences again for
		/// every cell it paints.
		/// </summary>
		private Scheduling.Recurrence _recurrence;
		private RecurringDay _worker;

		private System.ComponentModel.IContainer components;

		private Calendar _calendar;

		public MainForm()
		{
			InitializeComponent();

			_appPath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

			_lbInfo.DocumentText = Properties.Resources.Info;
			// Click hooking and body styling wait for DocumentCompleted, because the HTML document
			// is not ready until the text has loaded.
			_lbInfo.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(OnDocumentCompleted);

			DateTime today = DateTime.Today;
			// Replaces the date set in InitializeComponent, so the calendar opens on the current
			// month.
			_calendar.Date = today;

			_recurrence = new Scheduling.Recurrence();
			_recurrence.Pattern = RecurrencePattern.Monthly;
			_recurrence.MonthlyRecurrence = MonthlyRecurrence.NthWeek;
			_recurrence.Occurrence = Occurrence.Second;
			_recurrence.Day = DayOfWeekType.Saturday;
			// Starting on the first of the current month makes this month's second Saturday the
			// first occurrence.
			_recurrence.StartDate = new DateTime(today.Year, today.Month, 1);
			_recurrence.RecurrenceEnd = RecurrenceEnd.NoDate;

			_worker = new RecurringDay();
			_worker.Recurrence = _recurrence;
		}

		private void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			if (_lbInfo.Document != null)
			{
				_lbInfo.Document.Click += new System.Windows.Forms.HtmlElementEventHandler(Document_Click);
				_lbInfo.Document.Body.Style = "font-family: Verdana, Arial, Helvetica, sans-serif; font-size: 7.5pt; " +
					"margin: 2pt; padding: 0pt; background-color: #ffffee; cursor: default;";
			}
		}

		private void Document_Click(object sender, System.Windows.Forms.HtmlElementEventArgs e)
		{
			// The browser handles the click by default. This is set to false below only after help
			// was shown, which cancels the link's own action.
			e.ReturnValue = true;
			HtmlElement elem = _lbInfo.Document.GetElementFromPoint(e.ClientMousePosition);
			if (elem == null)
				return;

			if (elem.TagName.ToLower() == "a")
			{
				// The href is lowercased, so the topic is lowercase too: "help:Intro.htm" gives
				// "intro.htm".
				string href = elem.GetAttribute("href").ToLower();
				if (href.StartsWith("help:"))
				{
					string topic = href.Substring("help:".Length);

					// An unresolved path comes back empty, and File.Exists rejects it, so the
					// click goes to the browser.
					string helpPath = ResolveHelpPath(_appPath);
					if (File.Exists(helpPath))
					{
						Help.ShowHelp(this, helpPath,
							System.Windows.Forms.HelpNavigator.Topic, topic);
						e.ReturnValue = false;
					}
				}
			}
		}

		/// <summary>
		/// Tries every file name in one folder before moving to its parent, and stops once the
		/// root's parent is null.
		/// </summary>
		private static string ResolveHelpPath(string baseDir)
		{
			string[] file = { "MindFusion.Scheduling.chm",
							  "MindFusion WinForms.chm" };

			DirectoryInfo dir = new DirectoryInfo(baseDir);
			int index = 0;
			while (dir != null)
			{
				string fullPath = Path.Combine(dir.FullName, file[index]);
				if (File.Exists(fullPath))
					return fullPath;

				index++;
				if (index == file.Length)
				{
					index = 0;
					dir = dir.Parent;
				}
			}

			return string.Empty;
		}

		private void OnAbout(object sender, System.EventArgs e)
		{			
			// The about form is looked up by name in the calendar's assembly, and nothing happens
			// if it is missing.
			Assembly assembly = Assembly.GetAssembly(typeof(Scheduling.WinForms.Calendar));
			if (assembly == null)
				return;
			Type t = assembly.GetType("MindFusion.Scheduling.WinForms.AboutForm");
			if (t == null)
				return;
	
			Form form = (Form)Activator.CreateInstance(t);
			form.ShowDialog(this);
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			form.Dispose();
		}

		private void OnExit(object sender, System.EventArgs e)
		{
			Close();
		}

		private void _calendar_Draw(object sender, DrawEventArgs e)
		{
			// BackColor is the only custom-draw element enabled in InitializeComponent.
			if (e.Element == CustomDrawElements.BackColor)
			{
				DateTime date = e.Date;
				// Items are requested for a one-day range, but the loop still checks each start
				// date, so only an occurrence that starts on this date marks the cell.
				ItemCollection instances = _recurrence.GenerateItems(date, date);
				bool found = false;
				foreach (Scheduling.Item item in instances)
				{
					if (item.StartTime.Date == date)
					{
						found = true;
						break;
					}
				}

				if (found)
				{
					Rectangle r = e.Bounds;
					// DrawRectangle paints one pixel past width and height, so shrinking by one
					// keeps the outline inside the cell.
					r.Width -= 1;
					r.Height -= 1;
					e.Graphics.DrawRectangle(Pens.Red, r);
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this._pnlInfo = new System.Windows.Forms.Panel();
			this._lbInfo = new System.Windows.Forms.WebBrowser();
			this._pnlMain = new System.Windows.Forms.Panel();
			this._calendar = new MindFusion.Scheduling.WinForms.Calendar();
			this._statusBar = new System.Windows.Forms.StatusStrip();
			this._pnlSeparator = new System.Windows.Forms.Panel();
			this._mainMenu = new System.Windows.Forms.MenuStrip();
			this._menuFile = new System.Windows.Forms.ToolStripMenuItem();
			this._menuExit = new System.Windows.Forms.ToolStripMenuItem();
			this._menuHelp = new System.Windows.Forms.ToolStripMenuItem();
			this._menuAbout = new System.Windows.Forms.ToolStripMenuItem();
			this._pnlInfo.SuspendLayout();
			this._pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._calendar)).BeginInit();
			this._mainMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// _pnlInfo
			// 
			this._pnlInfo.BackColor = System.Drawing.Color.Goldenrod;
			this._pnlInfo.Controls.Add(this._lbInfo);
			this._pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this._pnlInfo.Location = new System.Drawing.Point(0, 24);
			this._pnlInfo.Name = "_pnlInfo";
			this._pnlInfo.Padding = new System.Windows.Forms.Padding(1);
			this._pnlInfo.Size = new System.Drawing.Size(632, 64);
			this._pnlInfo.TabIndex = 2;
			// 
			// _lbInfo
			// 
			this._lbInfo.AllowNavigation = false;
			this._lbInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this._lbInfo.IsWebBrowserContextMenuEnabled = false;
			this._lbInfo.Location = new System.Drawing.Point(1, 1);
			this._lbInfo.MinimumSize = new System.Drawing.Size(20, 20);
			this._lbInfo.Name = "_lbInfo";
			this._lbInfo.ScriptErrorsSuppressed = true;
			this._lbInfo.Size = new System.Drawing.Size(630, 62);
			this._lbInfo.TabIndex = 1;
			// 
			// _pnlMain
			// 
			this._pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this._pnlMain.Controls.Add(this._calendar);
			this._pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this._pnlMain.Location = new System.Drawing.Point(0, 92);
			this._pnlMain.Name = "_pnlMain";
			this._pnlMain.Size = new System.Drawing.Size(632, 499);
			this._pnlMain.TabIndex = 7;
			// 
			// _calendar
			// 
			this._calendar.CurrentTime = new System.DateTime(2008, 3, 4, 14, 39, 28, 310);
			this._calendar.CurrentView = MindFusion.Scheduling.WinForms.CalendarView.SingleMonth;
            this._calendar.CustomDraw = MindFusion.Scheduling.WinForms.CustomDrawElements.BackColor;
			this._calendar.Date = new System.DateTime(2005, 9, 1, 0, 0, 0, 0);
			this._calendar.DateTimeFormat = ((System.Globalization.DateTimeFormatInfo)(resources.GetObject("_calendar.DateTimeFormat")));
			this._calendar.Dock = System.Windows.Forms.DockStyle.Fill;
			this._calendar.EndDate = new System.DateTime(2005, 10, 1, 0, 0, 0, 0);
			this._calendar.Location = new System.Drawing.Point(0, 0);
			this._calendar.MonthSettings.DaySettings.HeaderSize = 0;
			this._calendar.Name = "_calendar";
			this._calendar.Size = new System.Drawing.Size(628, 495);
			this._calendar.TabIndex = 0;
			this._calendar.WeekRangeSettings.HeaderStyle = MindFusion.Scheduling.WinForms.WeekRangeHeaderStyle.None;
			this._calendar.Draw += new System.EventHandler<MindFusion.Scheduling.WinForms.DrawEventArgs>(this._calendar_Draw);
			// 
			// _statusBar
			// 
			this._statusBar.Location = new System.Drawing.Point(0, 591);
			this._statusBar.Name = "_statusBar";
			this._statusBar.Size = new System.Drawing.Size(632, 22);
			this._statusBar.TabIndex = 11;
			// 
			// _pnlSeparator
			// 
			this._pnlSeparator.Dock = System.Windows.Forms.DockStyle.Top;
			this._pnlSeparator.Location = new System.Drawing.Point(0, 88);
			this._pnlSeparator.Name = "_pnlSeparator";
			this._pnlSeparator.Size = new System.Drawing.Size(632, 4);
			this._pnlSeparator.TabIndex = 8;
			// 
			// _mainMenu
			// 
			this._mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuFile,
            this._menuHelp});
			this._mainMenu.Location = new System.Drawing.Point(0, 0);
			this._mainMenu.Name = "_mainMenu";
			this._mainMenu.Size = new System.Drawing.Size(632, 24);
			this._mainMenu.TabIndex = 14;
			// 
			// _menuFile
			// 
			this._menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuExit});
			this._menuFile.Name = "_menuFile";
			this._menuFile.Size = new System.Drawing.Size(37, 20);
			this._menuFile.Text = "&File";
			// 
			// _menuExit
			// 
			this._menuExit.Name = "_menuExit";
			this._menuExit.Size = new System.Drawing.Size(92, 22);
			this._menuExit.Text = "E&xit";
			this._menuExit.Click += new System.EventHandler(this.OnExit);
			// 
			// _menuHelp
			// 
			this._menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuAbout});
			this._menuHelp.Name = "_menuHelp";
			this._menuHelp.Size = new System.Drawing.Size(44, 20);
			this._menuHelp.Text = "&Help";
			// 
			// _menuAbout
			// 
			this._menuAbout.Name = "_menuAbout";
			this._menuAbout.Size = new System.Drawing.Size(116, 22);
			this._menuAbout.Text = "&About...";
			this._menuAbout.Click += new System.EventHandler(this.OnAbout);
			// 
			// MainForm
			// 
			this.ClientSize = new System.Drawing.Size(632, 613);
			this.Controls.Add(this._pnlMain);
			this.Controls.Add(this._pnlSeparator);
			this.Controls.Add(this._pnlInfo);
			this.Controls.Add(this._mainMenu);
			this.Controls.Add(this._statusBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MainForm";
			this.Text = "MindFusion.Scheduling Sample: Recurrence";
			this._pnlInfo.ResumeLayout(false);
			this._pnlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._calendar)).EndInit();
			this._mainMenu.ResumeLayout(false);
			this._mainMenu.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
