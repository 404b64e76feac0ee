/*
 * Main window of the sample: a calendar in timetable view showing MyItem appointments, an HTML
 * info strip above it, and a menu. The constructor loads the info HTML and adds two sample items.
 * Once the page has loaded, clicks on help: links open a compiled help file found by searching
 * upward from the executable's folder. The Create button opens ItemForm and turns its values into
 * a new five-hour item on the sample date.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MindFusion.Scheduling.WinForms.Samples.CS.CustomViewers.Properties;

namespace MindFusion.Scheduling.WinForms.Samples.CS.CustomViewers
{
	/// <summary>
	/// Displays a calendar with appointments custom outlooks.
	/// </summary>
	public class MainForm
		: System.Windows.Forms.Form
	{
		string _appPath;

		#region Construction

		/// <summary>
		/// Default constructor.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();

			// Starting folder for the help-file search in Document_Click.
			_appPath = Path.GetDirectoryName(Application.ExecutablePath);

			_lbInfo.DocumentText = Resources.Info;
			_lbInfo.DocumentCompleted +=
				new WebBrowserDocumentCompletedEventHandler(OnDocumentCompleted);

			MyItem itm = new MyItem();
			itm.StartTime = new DateTime(2006, 5, 16, 8, 0, 0);
			itm.EndTime = new DateTime(2006, 5, 16, 13, 0, 0);
			itm.HeaderText = "Gotta go to da doctor";
			itm.DescriptionText = "My head is givin' me this terrible feeling every time I start thinkin'.";
			itm.Locked = true;
			_calendar.Schedule.Items.Add(itm);

			itm = new MyItem();
			itm.StartTime = new DateTime(2006, 5, 16, 9, 0, 0);
			itm.EndTime = new DateTime(2006, 5, 16, 14, 0, 0);
			itm.HeaderText = "Should visit me ma";
			itm.DescriptionText = "She said to go to pay her a visit after da doctor.";
			itm.Locked = true;
			_calendar.Schedule.Items.Add(itm);

			_calendar.VScrollPos = 14;
		}

		#endregion

		#region Private stuff

		/// <summary>
		/// Document is only usable once the HTML from Resources.Info has loaded, so the click hook
		/// and body style are attached here rather than in the constructor.
		/// </summary>
		void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			if (_lbInfo.Document != null)
			{
				_lbInfo.Document.Click +=
					new HtmlElementEventHandler(Document_Click);
				_lbInfo.Document.Body.Style =
					"font-family: Verdana, Arial, Helvetica, sans-serif; font-size: 7.5pt; " +
					"margin: 2pt; padding: 0pt; background-color: #ffffee; cursor: default;";
			}
		}

		void Document_Click(object sender, HtmlElementEventArgs e)
		{
			// Lets the click keep its default handling unless a help topic is actually opened
			// below.
			e.ReturnValue = true;

			HtmlElement element = _lbInfo.Document.GetElementFromPoint(e.ClientMousePosition);
			if (element == null)
				return;

			if (element.TagName.ToLower() == "a")
			{
				// Lower-casing makes the prefix test case-insensitive, but it also lower-cases the
				// topic passed to the help viewer.
				string href = element.GetAttribute("href").ToLower();
				if (href.StartsWith("help:"))
				{
					// Drops the five-character "help:" prefix, e.g. "help:intro.htm" gives
					// "intro.htm".
					string topic = href.Substring(5);
					string path = ResolveHelpPath(_appPath);
					// ResolveHelpPath returns an empty string when nothing is found; File.Exists
					// is false for it, so the link does nothing.
					if (File.Exists(path))
					{
						Help.ShowHelp(this, path, HelpNavigator.Topic, topic);
						// Cancels the default action once help has been shown.
						e.ReturnValue = false;
					}
				}
			}
		}

		/// <summary>
		/// Tries each file name in a folder, then moves to the parent, until the root's parent is
		/// null. For baseDir C:\a\b the order is C:\a\b\name0, C:\a\b\name1, C:\a\name0,
		/// C:\a\name1, C:\name0, C:\name1.
		/// </summary>
		private static string ResolveHelpPath(string baseDir)
		{
			string[] names = { "MindFusion.Scheduling.chm", "MindFusion WinForms.chm" };
			DirectoryInfo di = new DirectoryInfo(baseDir);

			int n = 0;
			while (di != null)
			{
				string path = Path.Combine(di.FullName, names[n]);
				if (File.Exists(path))
					return path;

				n++;
				// Only after both names have failed in a folder does the search climb one level
				// and restart at the first name.
				if (n == names.Length)
				{
					n = 0;
					di = di.Parent;
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Finds the about box by name in the calendar's assembly through reflection and returns
		/// silently if the assembly or type cannot be found.
		/// </summary>
		void OnAbout(object sender, EventArgs e)
		{
			// Get the assembly that holds the Calendar control
			Assembly dll = Assembly.GetAssembly(typeof(Calendar));
			if (dll == null) return;

			// Get the about form type
			Type tp = dll.GetType("MindFusion.Scheduling.WinForms.AboutForm");
			if (tp == null) return;

			// Create and show the about box modally
			Form aboutBox = (Form)Activator.CreateInstance(tp);
			aboutBox.ShowDialog(this);
			// Forms shown with ShowDialog are not disposed when they close, so it is done here.
			aboutBox.Dispose();
		}

		void OnExit(object sender, EventArgs e)
		{
			Close();
		}

		private void _btnCreate_Click(object sender, System.EventArgs e)
		{
			ItemForm dlg = new ItemForm();
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				string header = dlg.ItemHeader;
				string description = dlg.ItemDescription;
				// Keeps only the chosen time of day and puts it on the fixed sample date, e.g.
				// 3:30 PM gives 2006-05-16 15:30 and an end of 20:30.
				DateTime st = new DateTime(2006,5,16) + dlg.ItemStartTime.TimeOfDay;
				DateTime ed = st + TimeSpan.FromHours(5);

				MyItem itm = new MyItem();
				itm.StartTime = st;
				itm.EndTime = ed;
				itm.HeaderText = header;
				itm.DescriptionText = description;
				itm.Locked = true;
				_calendar.Schedule.Items.Add(itm);
			}
			dlg.Dispose();
		}

		#endregion

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;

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

		private MindFusion.Scheduling.WinForms.Calendar _calendar;
		private System.Windows.Forms.Panel _panel;
		private System.Windows.Forms.Button _btnCreate;
		private System.Windows.Forms.Label line;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this._pnlInfo = new System.Windows.Forms.Panel();
            this._lbInfo = new System.Windows.Forms.WebBrowser();
            this._pnlMain = new System.Windows.Forms.Panel();
            this._calendar = new MindFusion.Scheduling.WinForms.Calendar();
            this.line = new System.Windows.Forms.Label();
            this._panel = new System.Windows.Forms.Panel();
            this._btnCreate = new System.Windows.Forms.Button();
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
            this._panel.SuspendLayout();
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
            this._pnlInfo.Size = new System.Drawing.Size(472, 64);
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
            this._lbInfo.Size = new System.Drawing.Size(470, 62);
            this._lbInfo.TabIndex = 1;
            // 
            // _pnlMain
            // 
            this._pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._pnlMain.Controls.Add(this._calendar);
            this._pnlMain.Controls.Add(this.line);
            this._pnlMain.Controls.Add(this._panel);
            this._pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlMain.Location = new System.Drawing.Point(0, 92);
            this._pnlMain.Name = "_pnlMain";
            this._pnlMain.Size = new System.Drawing.Size(472, 498);
            this._pnlMain.TabIndex = 7;
            // 
            // _calendar
            // 
            this._calendar.AllowInplaceCreate = false;
            this._calendar.AllowInplaceEdit = false;
            this._calendar.CurrentTime = new System.DateTime(2008, 2, 29, 15, 53, 17, 511);
            this._calendar.CurrentView = MindFusion.Scheduling.WinForms.CalendarView.Timetable;
            this._calendar.Date = new System.DateTime(2006, 5, 16, 0, 0, 0, 0);
            this._calendar.DateTimeFormat = null;
            this._calendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this._calendar.EndDate = new System.DateTime(2006, 6, 15, 0, 0, 0, 0);
            this._calendar.ItemSettings.MoveBandSize = 0;
            this._calendar.ItemSettings.ResizeBandSize = 0;
            this._calendar.ItemSettings.ShadowStyle = MindFusion.Scheduling.ShadowStyle.None;
            this._calendar.Location = new System.Drawing.Point(0, 0);
            this._calendar.Name = "_calendar";
            this._calendar.Size = new System.Drawing.Size(468, 463);
            this._calendar.TabIndex = 0;
            this._calendar.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this._calendar.Theme = MindFusion.Scheduling.WinForms.ThemeType.Windows7;
            this._calendar.TimetableSettings.VisibleColumns = 2;
            this._calendar.ItemCloneKey = System.Windows.Forms.Keys.None;
            // 
            // line
            // 
            this.line.BackColor = System.Drawing.SystemColors.ControlDark;
            this.line.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.line.Location = new System.Drawing.Point(0, 463);
            this.line.Name = "line";
            this.line.Size = new System.Drawing.Size(468, 1);
            this.line.TabIndex = 2;
            // 
            // _panel
            // 
            this._panel.Controls.Add(this._btnCreate);
            this._panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._panel.Location = new System.Drawing.Point(0, 464);
            this._panel.Name = "_panel";
            this._panel.Size = new System.Drawing.Size(468, 30);
            this._panel.TabIndex = 1;
            // 
            // _btnCreate
            // 
            this._btnCreate.Location = new System.Drawing.Point(3, 3);
            this._btnCreate.Name = "_btnCreate";
            this._btnCreate.Size = new System.Drawing.Size(96, 24);
            this._btnCreate.TabIndex = 0;
            this._btnCreate.Text = "Create...";
            this._btnCreate.UseVisualStyleBackColor = true;
            this._btnCreate.Click += new System.EventHandler(this._btnCreate_Click);
            // 
            // statusBar
            // 
            this._statusBar.Location = new System.Drawing.Point(0, 590);
            this._statusBar.Name = "_statusBar";
            this._statusBar.Size = new System.Drawing.Size(472, 22);
            this._statusBar.TabIndex = 11;
            // 
            // _pnlSeparator
            // 
            this._pnlSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlSeparator.Location = new System.Drawing.Point(0, 88);
            this._pnlSeparator.Name = "_pnlSeparator";
            this._pnlSeparator.Size = new System.Drawing.Size(472, 4);
            this._pnlSeparator.TabIndex = 8;
            // 
            // _mainMenu
            // 
            this._mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuFile,
            this._menuHelp});
            this._mainMenu.Location = new System.Drawing.Point(0, 0);
            this._mainMenu.Name = "_mainMenu";
            this._mainMenu.Size = new System.Drawing.Size(472, 24);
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
            this.ClientSize = new System.Drawing.Size(472, 612);
            this.Controls.Add(this._pnlMain);
            this.Controls.Add(this._pnlSeparator);
            this.Controls.Add(this._pnlInfo);
            this.Controls.Add(this._mainMenu);
            this.Controls.Add(this._statusBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "MindFusion.Scheduling Sample: Custom Viewers";
            this._pnlInfo.ResumeLayout(false);
            this._pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._calendar)).EndInit();
            this._panel.ResumeLayout(false);
            this._mainMenu.ResumeLayout(false);
            this._mainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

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

		#endregion
	}
}
