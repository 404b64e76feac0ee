/*
 * Sets up a scheduling Calendar as a five-day timetable and paints most of its parts itself in
 * OnDraw, using the colors and fonts held in the fields. Clicking a day's hidden-items cue opens
 * an overlay over that column that lists every item of the day. The overlay's state lives in
 * infoColumn, currentColumnBounds, allItems and ignoreNextClick: HiddenItemClick sets it, Paint
 * draws from it, Click hit-tests or clears it, and SizeChanged clears it. While the overlay is
 * open, the confirm handlers refuse selecting, in-place editing and modifying. A WebBrowser pane
 * shows HTML from resources, and its "help:" links open a CHM topic from a file found by walking
 * up from the executable's folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using MindFusion.Scheduling;
using MindFusion.Scheduling.WinForms;
using MindFusion.Scheduling.WinForms.Samples.CS.GoogleCalendar.Properties;

namespace MindFusion.Scheduling.WinForms.Samples.CS.GoogleCalendar
{
	/// <summary>
	/// This sample demonstrates the use of CustomDraw settings on
	/// Calendar. Set CustomDraw to the elements that should be
	/// drawn by the application and handle the Draw event.
	/// 
	/// The Calendar is set up to display a Timetable with 5 columns.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel _pnlInfo;
		private System.Windows.Forms.Panel _pnlMain;
		private System.Windows.Forms.Panel _pnlSeparator;
		private System.Windows.Forms.WebBrowser _lbInfo;
		private System.Windows.Forms.StatusStrip _statusBar;

		private Calendar calendar1;
		/// <summary>
		/// Gray used for cell side borders, cell grid lines, the top line of timeline cells and the
		/// right edge of info headers.
		/// </summary>
		private Color lineColor = Color.FromArgb(221, 221, 221);
		private Color timelineTextColor = Color.FromArgb(102, 102, 102);
		private Color timelineFillColor = Color.FromArgb(246, 249, 252);
		/// <summary>
		/// The size is in pixels, so the timeline text stays 11 px high whatever the font DPI.
		/// </summary>
		private Font timelineFont = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Pixel);
		private Color headerTextColor = Color.FromArgb(34, 0, 204);
		private Font headerFont = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Pixel);
		private Color headerFillColor = Color.FromArgb(227, 233, 255);
		/// <summary>
		/// Fills today's column header and draws the dark left edges of the today and tomorrow
		/// columns.
		/// </summary>
		private Color todayDarkColor = Color.FromArgb(250, 209, 99);
		private Color todayLightColor = Color.FromArgb(255, 247, 215);
		/// <summary>
		/// Color of the current-time marker line and its two arrowheads.
		/// </summary>
		private Color nowColor = Color.FromArgb(255, 127, 110);
		/// <summary>
		/// Draws the footer's bottom line and the line above the timeline cell that holds the first
		/// visible time.
		/// </summary>
		private Color frameColor = Color.FromArgb(187, 204, 255);
		private System.Windows.Forms.MenuStrip _mainMenu;
		private System.Windows.Forms.ToolStripMenuItem _menuFile;
		private System.Windows.Forms.ToolStripMenuItem _menuExit;
		private System.Windows.Forms.ToolStripMenuItem _menuHelp;
		private System.Windows.Forms.ToolStripMenuItem _menuAbout;
		#region Form Designer
		private System.ComponentModel.IContainer components;

		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Add any constructor code after InitializeComponent call
			//
			_appPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath);

			// The document loads asynchronously, so styling and the click hook wait for
			// DocumentCompleted, when Document exists.
			_lbInfo.DocumentText = Resources.Info;
			_lbInfo.DocumentCompleted += new
				WebBrowserDocumentCompletedEventHandler(OnDocumentCompleted);

			// Drag-create new items
			calendar1.EnableDragCreate = true;

			// Style the header
			calendar1.TimetableSettings.TimelineStyle.HeaderBrush = new MindFusion.Drawing.SolidBrush(headerFillColor);
			// The built-in timeline text and lines are made transparent because OnDraw paints the
			// timeline cells itself.
			calendar1.TimetableSettings.TimelineStyle.HeaderTextColor = Color.Transparent;

			calendar1.TimetableSettings.TimelineStyle.LineColor = Color.Transparent;
			calendar1.TimetableSettings.TimelineStyle.TextColor = Color.Transparent;

			calendar1.TimetableSettings.Style.HeaderTextColor = headerTextColor;
			calendar1.TimetableSettings.Style.HeaderFont = headerFont;
			calendar1.TimetableSettings.Style.HeaderBrush = new MindFusion.Drawing.SolidBrush(headerFillColor);

			// Style the cells
			calendar1.TimetableSettings.CellStyle.BorderLeftColor = lineColor;
			// Top and bottom cell borders are hidden because OnDraw draws the horizontal lines,
			// dotted or solid by slot.
			calendar1.TimetableSettings.CellStyle.BorderTopColor = Color.Transparent;
			calendar1.TimetableSettings.CellStyle.BorderRightColor = lineColor;
			calendar1.TimetableSettings.CellStyle.BorderBottomColor = Color.Transparent;
			calendar1.TimetableSettings.CellStyle.LineColor = lineColor;

			//
			// Set the TimetableSettings
			//
			calendar1.TimetableSettings.HeaderDateFormat = "ddd M/d";
			calendar1.TimetableSettings.MainHeaderSize = 18;
			calendar1.TimetableSettings.InfoHeaderSize = 7;
			calendar1.TimetableSettings.InfoHeaderBrush = new MindFusion.Drawing.SolidBrush(headerFillColor);
			calendar1.TimetableSettings.ShowWorkTime = State.Never;
			calendar1.TimetableSettings.ShowDayHeader = State.Always;
			calendar1.TimetableSettings.ShowInfoHeader = State.Always;
			// A band size of 0 gives the column no reservation strip.
			calendar1.TimetableSettings.ColumnBandSize = 0; // no reservation band

			//
			// Enable custom drawing of the timetable elements
			//
			calendar1.CustomDraw =
				CustomDrawElements.TimetableTimelineCell |
				CustomDrawElements.TimetableInfoHeader |
				CustomDrawElements.Footer |
				CustomDrawElements.TimetableCell |
				CustomDrawElements.TimetableColumnHeader;

			//
			// Handle Draw event
			//
			calendar1.Draw += new System.EventHandler<DrawEventArgs>(OnDraw);
			calendar1.ItemSettings.ShowClocks = ShowClocks.Never;

			// These four handlers, together with Paint, open, draw, hit-test and close the per-day
			// overlay.
			calendar1.HiddenItemClick += new EventHandler<DateEventArgs>(calendar1_HiddenItemClick);
			calendar1.Paint += new PaintEventHandler(calendar1_Paint);
			calendar1.SizeChanged += new EventHandler(calendar1_SizeChanged);
			calendar1.Click += new EventHandler(calendar1_Click);
			calendar1.MouseDoubleClick += new MouseEventHandler(calendar1_MouseDoubleClick);

			// Configure item display
			MindFusion.Scheduling.Style style = new MindFusion.Scheduling.Style();
			style.TextColor = Color.FromArgb(255, 128, 128, 128); // same as #808080
			style.BorderTopColor = Color.Goldenrod;
			style.BorderLeftColor = Color.Goldenrod;
			style.BorderBottomColor = Color.Goldenrod;
			style.BorderRightColor = Color.Goldenrod;
			style.LineColor = Color.Goldenrod;
			style.FillColor = Color.FromArgb(250, 200, 100);
			style.Brush = new MindFusion.Drawing.LinearGradientBrush(Color.White, Color.PaleGoldenrod, 90);
			style.HeaderTextColor = Color.DarkGoldenrod;

			calendar1.ItemSettings.Style = style;
			// Selected items use the same style, so selecting an item does not change how it
			// looks.
			calendar1.ItemSettings.SelectedItemStyle = style;

			//
			// Disable item modify
			//
			calendar1.ItemModifying += new EventHandler<ItemModifyConfirmEventArgs>(calendar1_ItemModifying);
			calendar1.ItemInplaceEditStarting += new EventHandler<ItemConfirmEventArgs>(calendar1_ItemInplaceEditStarting);
			calendar1.ItemSelecting += new EventHandler<ItemConfirmEventArgs>(calendar1_ItemSelecting);

			calendar1.ShowToolTips = true;
			// The handler gives all-day items header plus description as tooltip text and sets
			// empty text for other items.
			calendar1.ItemTooltipDisplaying += new EventHandler<ItemTooltipEventArgs>(calendar1_ItemTooltipDisplaying);
			calendar1.MouseMove += new MouseEventHandler(calendar1_MouseMove);

			// Hide move bands
			calendar1.ItemSettings.MoveBandSize = 0;
			// With both band sizes 0, items show no strip for dragging or resizing.
			calendar1.ItemSettings.ResizeBandSize = 0;

			calendar1.Selection.Style = SelectionStyle.Simple;
			// Alpha 20 of 255 gives selected cells a faint dark shading.
			calendar1.Selection.SelectedElementsStyle.Brush = new MindFusion.Drawing.SolidBrush(Color.FromArgb(20, Color.Black));
		}

		/// <summary>
		/// Adds the click hook and applies the body's CSS once the info HTML has loaded.
		/// </summary>
		void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			if (_lbInfo.Document != null)
			{
				_lbInfo.Document.Click += new HtmlElementEventHandler(Document_Click);
                _lbInfo.Document.Body.Style =
                    "font-family: Verdana, Arial, Helvetica, sans-serif; font-size: 7.5pt; " +
                    "margin: 2pt; padding: 0pt; background-color: #ffffee; cursor: default;";
            }
		}

        private string _appPath;

        /// <summary>
        /// Lets the browser handle a click by default and cancels it only after a help topic is
        /// actually shown.
        /// </summary>
        void Document_Click(object sender, HtmlElementEventArgs e)
        {
            e.ReturnValue = true;

            HtmlElement element = _lbInfo.Document.GetElementFromPoint(e.ClientMousePosition);
            if (element == null)
                return;

            // The tag name and the href are lowercased, so the topic passed to the help viewer is
            // lowercase too.
            if (element.TagName.ToLower() == "a")
            {
                string href = element.GetAttribute("href").ToLower();
                if (href.StartsWith("help:"))
                {
                    // Drops the five-character "help:" prefix, e.g. "help:views.htm" gives
                    // "views.htm".
                    string topic = href.Substring(5);
                    // An empty path from ResolveHelpPath fails File.Exists, so no help opens and
                    // the click stays unhandled.
                    string filePath = ResolveHelpPath(_appPath);
                    if (File.Exists(filePath))
                    {
                        Help.ShowHelp(this, filePath, HelpNavigator.Topic, topic);
                        e.ReturnValue = false;
                    }
                }
            }
        }

        /// <summary>
        /// Tries each help file name in baseDir, then in its parent and so on up to the root. For
        /// app/bin it checks app/bin with the first name, app/bin with the second, then app with
        /// the first. It returns the first hit, or an empty string if none exists.
        /// </summary>
        private static string ResolveHelpPath(string baseDir)
        {
            string[] paths = new string[]
            {
                "MindFusion.Scheduling.chm",
                "MindFusion WinForms.chm"
            };

            DirectoryInfo dir = new DirectoryInfo(baseDir);
            int i = 0;
            while (dir != null)
            {
                string s = Path.Combine(dir.FullName, paths[i]);
                if (File.Exists(s))
                    return s;

                // i cycles through the names, and the search moves up one directory only after
                // every name has been tried at the current level.
                i++;
                if (i == paths.Length)
                {
                    i = 0;
                    // The root's Parent is null, which ends the loop.
                    dir = dir.Parent;
                }
            }

            return string.Empty;
        }

		/// <summary>
		/// Finds the about dialog by type name in the Calendar's assembly and returns silently if
		/// the assembly or type is not found.
		/// </summary>
		private void OnAbout(object sender, System.EventArgs e)
		{
			Assembly asm = Assembly.GetAssembly(typeof(Calendar));
			if (asm == null)
				return;

			Type frmAbout = asm.GetType("MindFusion.Scheduling.WinForms.AboutForm");
			if (frmAbout == null)
				return;

			Form dlgAbout = (Form)Activator.CreateInstance(frmAbout);
			dlgAbout.ShowDialog(this);
			// ShowDialog does not dispose the form on close, so it is disposed here.
			dlgAbout.Dispose();
		}

		private void OnExit(object sender, System.EventArgs e)
		{
            Close();
		}
		#endregion

		#region Implementation

		/// <summary>
		/// Shows a hand cursor only while the pointer is over an item.
		/// </summary>
		private void calendar1_MouseMove(object sender, MouseEventArgs e)
		{
			Item item = calendar1.GetItemAt(e.X, e.Y);
			if (item != null)
			{
				calendar1.Cursor = Cursors.Hand;
			}
			else
			{
				calendar1.Cursor = Cursors.Default;
			}
		}

		void calendar1_ItemTooltipDisplaying(object sender, ItemTooltipEventArgs e)
		{
			if (e.Item.AllDayEvent)
				e.Tooltip = e.Item.HeaderText + "\n" + e.Item.DescriptionText;
			else
				e.Tooltip = "";
		}

		private void calendar1_ItemSelecting(object sender, ItemConfirmEventArgs e)
		{
			if (infoColumn != -1) e.Confirm = false;
		}

		private void calendar1_ItemInplaceEditStarting(object sender, ItemConfirmEventArgs e)
		{
			if (infoColumn != -1) e.Confirm = false;
		}

		private void calendar1_ItemModifying(object sender, ItemModifyConfirmEventArgs e)
		{
			if (infoColumn != -1) e.Confirm = false;
		}

		/// <summary>
		/// Each date column whose info header contains the point gets a new all-day appointment
		/// from its date to the same time the next day; with the midnight dates set in
		/// InitializeComponent, that is one whole day.
		/// </summary>
		void calendar1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			Point pt = new Point(e.X, e.Y);
			for (int k = 0; k < calendar1.TimetableSettings.Dates.Count; k++)
			{
				if (calendar1.GetElementBounds(CalendarElement.ColumnInfoHeaderArea, k).Contains(pt))
				{
					Appointment appointment = new Appointment();
					appointment.StartTime = calendar1.TimetableSettings.Dates[k];
					appointment.EndTime = calendar1.TimetableSettings.Dates[k].AddDays(1);
					appointment.AllDayEvent = true;
					calendar1.Schedule.Items.Add(appointment);
				}
			}
		}

		/// <summary>
		/// -1 means no overlay is open; otherwise this is the index in TimetableSettings.Dates of
		/// the column it covers.
		/// </summary>
		int infoColumn = -1;
        /// <summary>
        /// Overlay rectangle in calendar client coordinates, shared by Paint and Click; null while
        /// no overlay is shown.
        /// </summary>
        Rectangle? currentColumnBounds = null;
		/// <summary>
		/// Items of the overlay's day, captured when the overlay opens and not refreshed while it
		/// stays open.
		/// </summary>
		System.Collections.Generic.List<MindFusion.Scheduling.Item> allItems;
		/// <summary>
		/// Set when the overlay opens, so the next Click is skipped instead of clearing the state
		/// just set.
		/// </summary>
		bool ignoreNextClick;

		/// <summary>
		/// Finds the column index of the clicked date by matching it against Dates.
		/// </summary>
		private void calendar1_HiddenItemClick(object sender, DateEventArgs e)
		{
			int k = 0;
			foreach (DateTime item in calendar1.TimetableSettings.Dates)
			{
				if (item == e.Date)				
					break;
				k++;
			}

			// Clicking the cue of the column that is already open changes nothing.
			if (infoColumn == k)
				return;			
			
			// Example: header area at Y 0, calendar Height 459, MainHeaderSize 18 gives Height
			// 457, then Y 18 and Height 439, so the overlay starts below the main header and stops
			// 2 px above the bottom.
			Rectangle r = calendar1.GetElementBounds(CalendarElement.ColumnHeaderArea, k);
			r.Height = calendar1.Height - r.Y - 2 /* margin in code */;

			r.Y += calendar1.TimetableSettings.MainHeaderSize;
			r.Height -= calendar1.TimetableSettings.MainHeaderSize;

			currentColumnBounds = r;
			infoColumn = k;
			// Selection and the more-items cue stay off while the overlay is open; Click and
			// SizeChanged turn them back on.
			calendar1.Selection.Enabled = State.Never;
			calendar1.ItemSettings.ShowMoreItemsCue = State.Never;
			// Takes every item from midnight of the clicked date to the next midnight.
			allItems = calendar1.Schedule.GetAllItems(e.Date, e.Date.AddDays(1));
			// The repaint raises Paint, which draws the overlay.
			calendar1.Invalidate();

			ignoreNextClick = true;
		}

		/// <summary>
		/// Paint runs after the calendar has drawn itself, so the overlay is drawn on top. A style
		/// copy with the item colors is rebuilt on each paint.
		/// </summary>
		private void calendar1_Paint(object sender, PaintEventArgs e)
		{
			MindFusion.Scheduling.Style style = new MindFusion.Scheduling.Style(calendar1.ItemSettings.Style);

			style.TextColor = Color.FromArgb(255, 128, 128, 128); // same as #808080
			style.BorderTopColor = Color.Goldenrod;
			style.BorderLeftColor = Color.Goldenrod;
			style.BorderBottomColor = Color.Goldenrod;
			style.BorderRightColor = Color.Goldenrod;
			style.LineColor = Color.Goldenrod;
			style.FillColor = Color.FromArgb(250, 200, 100);
			style.Brush = new MindFusion.Drawing.LinearGradientBrush(Color.White, Color.PaleGoldenrod, 90);
			style.HeaderTextColor = Color.DarkGoldenrod;

            if (currentColumnBounds != null)
            {
                // White at alpha 225 covers most of the timetable under the overlay.
                using (Brush brush = new SolidBrush(Color.FromArgb(225, Color.White)))
                    e.Graphics.FillRectangle(brush, currentColumnBounds.Value);

                e.Graphics.DrawRectangle(Pens.LightSteelBlue, currentColumnBounds.Value);

                // Items are stacked from the overlay's top-left corner, each in a slot
                // ItemSettings.Size high, inset 2 px, with 2 px between slots.
                Point pt = new Point(currentColumnBounds.Value.X, currentColumnBounds.Value.Y);
                foreach (MindFusion.Scheduling.Item item in allItems)
                {
                    // ItemDrawContext is built by reflection from the first constructor
                    // GetConstructors returns, with the calendar, item, graphics wrapper, slot
                    // bounds, style and the flags below as arguments.
                    ConstructorInfo[] ci = typeof(ItemDrawContext).GetConstructors(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);

                    int offset = 2;
                    ItemDrawContext ctx = ci[0].Invoke(
                        new object[] {
			                calendar1,
			                item, 
			                new MindFusion.Drawing.GdiGraphics(e.Graphics), 
			                new Rectangle(pt.X + offset, pt.Y + offset, currentColumnBounds.Value.Width - 2 * offset, calendar1.ItemSettings.Size),
			                style,
			                true,
			                true,
			                true,
			                true,
			                false,
			                false,
			                null
		                }) as ItemDrawContext;

                    // The as-cast yields null for any other type, and that item is then skipped
                    // without drawing.
                    if (ctx != null) 
                        ctx.DrawDefault();

                    // Example: Size 20 and top 18 put the first slot at Y 20 and the second at Y
                    // 42.
                    pt.Y += calendar1.ItemSettings.Size + offset;
                }
            }
        }

		/// <summary>
		/// The overlay rectangle was measured for the old size, so a resize closes the overlay and
		/// restores selection and the cue.
		/// </summary>
		private void calendar1_SizeChanged(object sender, EventArgs e)
		{
			currentColumnBounds = null;
			infoColumn = -1;
			calendar1.Selection.Enabled = State.Always;
			calendar1.ItemSettings.ShowMoreItemsCue = State.Always;
		}

		/// <summary>
		/// Skips the click that opened the overlay. A click inside the overlay is tested against
		/// the stacked slots and keeps it open; any other click closes it and restores normal
		/// behavior.
		/// </summary>
		private void calendar1_Click(object sender, EventArgs e)
		{
			if (ignoreNextClick)
			{
				ignoreNextClick = false;
				return;
			}

            if (currentColumnBounds != null)
            {
                // Cursor.Position is in screen coordinates, so it is converted to the calendar's
                // client coordinates used by currentColumnBounds.
                Point pt = calendar1.PointToClient(Cursor.Position);
                if (currentColumnBounds.Value.Contains(pt))
                {
                    Point ipt = new Point(currentColumnBounds.Value.X, currentColumnBounds.Value.Y);
                    foreach (MindFusion.Scheduling.Item item in allItems)
                    {
                        int offset = 2;
                        // Same slot geometry as in calendar1_Paint; the two must change together
                        // or clicks will miss the drawn items.
                        Rectangle itemBounds = new Rectangle(
                            ipt.X + offset, ipt.Y + offset,
                            currentColumnBounds.Value.Width - 2 * offset, 
                            calendar1.ItemSettings.Size);

                            // A click in a 2 px gap between slots matches no item.
                            if (itemBounds.Contains(pt))
                                MessageBox.Show(item.HeaderText + " was clicked!");

                        ipt.Y += calendar1.ItemSettings.Size + offset;
                    }
                    return;
                }
            }

			currentColumnBounds = null;
			infoColumn = -1;
			calendar1.Selection.Enabled = State.Always;
			calendar1.ItemSettings.ShowMoreItemsCue = State.Always;
			calendar1.Invalidate();
		}

		/// <summary>
		/// Handles only the five element kinds enabled through CustomDraw in the constructor and
		/// branches on e.Element.
		/// </summary>
		void OnDraw(object sender, DrawEventArgs e)
		{
			if (e.Element == CustomDrawElements.TimetableTimelineCell)
			{
				Rectangle r = e.Bounds;
				using (Brush brush = new SolidBrush(timelineFillColor))
					e.Graphics.FillRectangle(brush, r);

				// Shrinking by one pixel keeps the right-aligned text inside the right and bottom
				// edges.
				r.Width -= 1;
				r.Height -= 1;
				using (Pen pen = new Pen(lineColor))
					e.Graphics.DrawLine(pen, e.Bounds.Left, e.Bounds.Top, e.Bounds.Right - 1, e.Bounds.Top);

				// Adds the slot's time offsets to the column date to get the slot's absolute start
				// and end.
				DateTime start = e.Date.Add(e.StartTime);
				DateTime end = e.Date.Add(e.EndTime);

				using (Brush brush = new SolidBrush(timelineTextColor))
				{
					using (StringFormat f = new StringFormat(StringFormat.GenericTypographic))
					{
						f.LineAlignment = StringAlignment.Near;
						f.Alignment = StringAlignment.Far;
						// A format string made of only "h" would be read as a standard format and
						// fail, so "h " is used and trimmed; 13:00 gives "1pm", 9:00 gives "9am".
						string text = string.Format("{0}{1}",
							start.ToString("h ").Trim(), 
							start.Hour >= 12 ? "pm" : "am");
						e.Graphics.DrawString(text, timelineFont, brush, r, f);
					}
				}

				TimeSpan firstVisibleTime = this.calendar1.GetFirstVisibleDate().TimeOfDay;
				// The slot whose time range holds the first visible time of day gets a
				// frame-colored line one pixel above its top.
				if (start.TimeOfDay <= firstVisibleTime && firstVisibleTime < end.TimeOfDay)
				{
					using (Pen pen = new Pen(frameColor))
						e.Graphics.DrawLine(pen, e.Bounds.Left, e.Bounds.Top - 1, e.Bounds.Right - 1, e.Bounds.Top - 1);
				}
			}
			else if (e.Element == CustomDrawElements.TimetableInfoHeader)
			{
				bool isToday = e.Date == DateTime.Today;
				// Tomorrow's left edge lies on today's right edge, so drawing the left edge of
				// both columns frames today on both sides.
				bool isTomorrow = e.Date.AddDays(-1) == DateTime.Today;

				using (Pen pen = new Pen(lineColor))
					e.Graphics.DrawLine(pen, e.Bounds.Right - 1, e.Bounds.Top, e.Bounds.Right - 1, e.Bounds.Bottom);

				if (isToday || isTomorrow)
				{
					if (isToday)
					{
						using (Brush brush = new SolidBrush(todayLightColor))
							e.Graphics.FillRectangle(brush, e.Bounds);
					}

					using (Pen pen = new Pen(todayDarkColor))
						e.Graphics.DrawLine(pen, e.Bounds.Left - 1, e.Bounds.Top, e.Bounds.Left - 1, e.Bounds.Bottom - 1);
				}
			}
			else if (e.Element == CustomDrawElements.Footer)
			{
				using (Pen pen = new Pen(frameColor))
					e.Graphics.DrawLine(pen, e.Bounds.Left, e.Bounds.Bottom - 1, e.Bounds.Right - 1, e.Bounds.Bottom - 1);
			}
			else if (e.Element == CustomDrawElements.TimetableCell)
			{
				DateTime start = e.Date.Add(e.StartTime);
				DateTime end = e.Date.Add(e.EndTime);
				
				bool isToday = e.Date == DateTime.Today;
				bool isTomorrow = e.Date.AddDays(-1) == DateTime.Today;

				Pen linePen = new Pen(lineColor);
				Pen todayPen = new Pen(todayDarkColor);
				// A slot starting on the hour gets a dotted bottom line and any other slot a solid
				// one; with 30-minute slots the half-hour lines are dotted and the hour lines
				// solid.
				if (start.Minute == 0)
					linePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
				else
					linePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

				if (isToday)
				{
					using (Brush brush = new SolidBrush(todayLightColor))
						e.Graphics.FillRectangle(brush, e.Bounds.X + 1, e.Bounds.Y + 1, e.Bounds.Width - 1, e.Bounds.Height - 1);
				}

				e.Graphics.DrawLine(linePen, e.Bounds.Left, e.Bounds.Bottom - 1, e.Bounds.Right - 1, e.Bounds.Bottom - 1);
				// The midnight slot also gets a solid top line, closing the day's grid at the top.
				if (start.Hour == 0 && start.Minute == 0)
				{
					linePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
					e.Graphics.DrawLine(linePen, e.Bounds.Left, e.Bounds.Top, e.Bounds.Right - 1, e.Bounds.Top);
				}

				// Left edge in the dark today color for the today and tomorrow columns, giving
				// today's column its framed look.
				if (isToday || isTomorrow)
					e.Graphics.DrawLine(todayPen, e.Bounds.Left, e.Bounds.Top, e.Bounds.Left, e.Bounds.Bottom - 1);

				linePen.Dispose();
				todayPen.Dispose();

				// draw marker line for current time in the week
				DateTime now = DateTime.Now;
				// Only the cell whose absolute interval holds the current moment gets the marker,
				// so at most one cell in today's column is marked.
				if (start <= now && now < end)
				{
					// elapsed is the fraction of the slot already gone. For a 10:00–10:30 cell 20 px
					// high at 10:15, elapsed = 0.5 and lineY = Top + 10.
					double elapsed = (now.Ticks - start.Ticks) / (double)(end.Ticks - start.Ticks);
					int lineY = e.Bounds.Top + (int)(e.Bounds.Height * elapsed);

                    using (Pen nowPen = new Pen(nowColor, 2))
                    {
                        // The line is inset 3 px from each side, and arrowheads 4 px deep point
                        // inward from both edges.
                        e.Graphics.DrawLine(nowPen, e.Bounds.Left + 3, lineY, e.Bounds.Right - 3, lineY);

                        Point[] pts1 = new Point[]
					    {
						    new Point(e.Bounds.Left + 1, lineY - 4),
						    new Point(e.Bounds.Left + 1, lineY + 4),
						    new Point(e.Bounds.Left + 4 + 1, lineY)
					    };

                        Point[] pts2 = new Point[]
					    {
						    new Point(e.Bounds.Right - 1, lineY - 4),
						    new Point(e.Bounds.Right - 1, lineY + 4),
						    new Point(e.Bounds.Right - 4 - 1, lineY)
					    };

                        using (Brush nowBrush = new SolidBrush(nowColor))
                        {
                            e.Graphics.FillPolygon(nowBrush, pts1);
                            e.Graphics.FillPolygon(nowBrush, pts2);
                        }
                    }
				}
			}
			else if (e.Element == CustomDrawElements.TimetableColumnHeader)
			{
				// Only today's header is painted here, with the dark fill and centered header
				// text; other dates get nothing from this branch.
				if (e.Date == DateTime.Today)
				{
					using (Brush brush = new SolidBrush(todayDarkColor))
						e.Graphics.FillRectangle(brush, e.Bounds);

					using (Pen pen = new Pen(todayDarkColor))
						e.Graphics.DrawLine(pen, e.Bounds.Left - 1, e.Bounds.Top, e.Bounds.Left - 1, e.Bounds.Bottom - 1);

					using (Brush brush = new SolidBrush(e.Style.HeaderTextColor))
					{
						using (StringFormat f = new StringFormat(StringFormat.GenericTypographic))
						{
							f.LineAlignment = StringAlignment.Center;
							f.Alignment = StringAlignment.Center;
							e.Graphics.DrawString(e.Text, e.Style.HeaderFont, brush, e.Bounds, f);
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Disposes the designer's component container when called from Dispose.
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
            this.calendar1 = new MindFusion.Scheduling.WinForms.Calendar();
            this._statusBar = new System.Windows.Forms.StatusStrip();
            this._pnlSeparator = new System.Windows.Forms.Panel();
            this._mainMenu = new System.Windows.Forms.MenuStrip();
            this._menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this._menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this._menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this._menuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this._pnlInfo.SuspendLayout();
            this._pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calendar1)).BeginInit();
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
            this._lbInfo.Size = new System.Drawing.Size(630, 126);
            this._lbInfo.TabIndex = 1;
            // 
            // _pnlMain
            // 
            this._pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._pnlMain.Controls.Add(this.calendar1);
            this._pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlMain.Location = new System.Drawing.Point(0, 156);
            this._pnlMain.Name = "_pnlMain";
            this._pnlMain.Size = new System.Drawing.Size(632, 535);
            this._pnlMain.TabIndex = 7;
            // 
            // calendar1
            // 
            this.calendar1.CurrentView = MindFusion.Scheduling.WinForms.CalendarView.Timetable;
            this.calendar1.Date = new System.DateTime(2011, 6, 6, 0, 0, 0, 0);
            this.calendar1.DateTimeFormat = ((System.Globalization.DateTimeFormatInfo)(resources.GetObject("calendar1.DateTimeFormat")));
            this.calendar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calendar1.EndDate = new System.DateTime(2011, 7, 6, 0, 0, 0, 0);
            this.calendar1.Location = new System.Drawing.Point(0, 0);
            this.calendar1.Name = "calendar1";
            this.calendar1.Size = new System.Drawing.Size(690, 459);
            this.calendar1.TabIndex = 0;
            this.calendar1.TimetableSettings.Dates.Add(new System.DateTime(2011, 6, 25, 0, 0, 0, 0));
            this.calendar1.TimetableSettings.Dates.Add(new System.DateTime(2011, 6, 26, 0, 0, 0, 0));
            this.calendar1.TimetableSettings.Dates.Add(new System.DateTime(2011, 6, 27, 0, 0, 0, 0));
            this.calendar1.TimetableSettings.Dates.Add(new System.DateTime(2011, 6, 28, 0, 0, 0, 0));
            this.calendar1.TimetableSettings.Dates.Add(new System.DateTime(2011, 6, 29, 0, 0, 0, 0));
            this.calendar1.TimetableSettings.VisibleColumns = 5;
            // 
            // _statusBar
            // 
            this._statusBar.Location = new System.Drawing.Point(0, 691);
            this._statusBar.Name = "_statusBar";
            this._statusBar.Size = new System.Drawing.Size(632, 22);
            this._statusBar.TabIndex = 11;
            // 
            // _pnlSeparator
            // 
            this._pnlSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlSeparator.Location = new System.Drawing.Point(0, 152);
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
            this._mainMenu.Name = "mainMenu";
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
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(690, 459);
            this.Controls.Add(this._pnlMain);
            this.Controls.Add(this._pnlSeparator);
            this.Controls.Add(this._pnlInfo);
            this.Controls.Add(this._mainMenu);
            this.Controls.Add(this._statusBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "MindFusion.Scheduling Sample: Google-themed Calendar";
            this._pnlInfo.ResumeLayout(false);
            this._pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.calendar1)).EndInit();
            this._mainMenu.ResumeLayout(false);
            this._mainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
