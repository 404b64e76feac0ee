/*
 * Shows a window with a resource-view calendar holding eight resources and six all-day
 * appointments, and paints parts of that calendar itself. The constructor fills the calendar and
 * puts a ColorData object in each resource's Tag. calendar_Draw later reads that Tag to paint each
 * resource header as three stacked colored bands, and it also paints the timeline ticks, weekend
 * grid lines and cell corner marks. The StringFormat fields built in the constructor are shared
 * with the draw handler. An HTML info panel opens topics of a .chm file when a link starting with
 * "help:" is clicked, and the file is found by searching upward from the executable's directory.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using MindFusion.Scheduling;
using MindFusion.Scheduling.WinForms;

using Brush = MindFusion.Drawing.Brush;
using SolidBrush = MindFusion.Drawing.SolidBrush;
using TextAlignment = MindFusion.Drawing.TextAlignment;

namespace MindFusion.Scheduling.WinForms.Samples.CS.ResourceSchedule
{
	public partial class MainForm : Form
	{
		#region Life & Death

		public MainForm()
		{
			// This must run first because it creates calendar and _lbInfo, which the rest of the
			// constructor uses.
			InitializeComponent();

			// Starting directory that Document_Click later passes to ResolveHelpPath.
			_appPath = Path.GetDirectoryName(Application.ExecutablePath);

			// load html info message
			_lbInfo.DocumentText = ResourceSchedule.Properties.Resources.Info;
			// The document body and its click event exist only after loading finishes, so styling
			// and the click hook wait for OnDocumentCompleted.
			_lbInfo.DocumentCompleted += OnDocumentCompleted;

			// used by the draw event-handler
			centered = new StringFormat();
			// centered is used for header names and rotated tick text; centeredLeft is used for
			// week labels.
			centered.Alignment = StringAlignment.Center;
			centered.LineAlignment = StringAlignment.Center;

			centeredLeft = new StringFormat();
			centeredLeft.Alignment = StringAlignment.Near;
			centeredLeft.LineAlignment = StringAlignment.Center;



            // Each name holds three parts separated by '\n'. calendar_Draw splits on that
            // character and draws one part in each header band, so every name needs at least three
            // parts.
            Resource res = new Resource();
            res.Name = "Helpdesk\nDACH-Ka\nKLMO";
            calendar.Resources.Add(res);
            // Only the colors set here differ from the ColorData defaults of black text on white.
            // The middle band keeps those defaults for every resource.
            ColorData cd = new ColorData();
            cd.HeaderBack1 = Color.FromArgb(192, 192, 192);
            cd.HeaderBack3 = Color.Yellow;
            res.Tag = cd;

            res = new Resource();
            res.Name = "Installation\nDACH-Ka\nPEDRA";
            calendar.Resources.Add(res);
            cd = new ColorData();
            cd.HeaderBack1 = Color.FromArgb(0, 255, 0);
            cd.HeaderBack3 = Color.Yellow;
            res.Tag = cd;

            res = new Resource();
            res.Name = "Intervention\nDACH-Ka\nRUSA";
            calendar.Resources.Add(res);
            cd = new ColorData();
            cd.HeaderBack1 = Color.Yellow;
            cd.HeaderBack3 = Color.Yellow;
            res.Tag = cd;

            res = new Resource();
            res.Name = "OFFICE\nDACH-Ka\nTEVOL";
            calendar.Resources.Add(res);
            cd = new ColorData();
            cd.HeaderBack1 = Color.Red;
            cd.HeaderBack3 = Color.Yellow;
            cd.HeaderFore1 = Color.White;
            res.Tag = cd;

            res = new Resource();
            res.Name = "Training\nDACH-Ka\nOLGA";
            calendar.Resources.Add(res);
            cd = new ColorData();
            cd.HeaderBack1 = Color.FromArgb(255, 0, 255);
            cd.HeaderBack3 = Color.Yellow;
            cd.HeaderFore1 = Color.White;
            res.Tag = cd;

            res = new Resource();
            res.Name = "Exhibition\nDACH-Ka\nHansen";
            calendar.Resources.Add(res);
            cd = new ColorData();
            cd.HeaderBack1 = Color.FromArgb(0, 0, 255);
            cd.HeaderBack3 = Color.FromArgb(0, 255, 255);
            cd.HeaderFore1 = Color.White;
            res.Tag = cd;

            res = new Resource();
            res.Name = "Maintenance\nDACH-Ka\nNovak";
            calendar.Resources.Add(res);
            cd = new ColorData();
            cd.HeaderBack1 = Color.FromArgb(51, 153, 102);
            cd.HeaderBack3 = Color.FromArgb(0, 255, 255);
            cd.HeaderFore1 = Color.White;
            res.Tag = cd;

            res = new Resource();
            res.Name = "Hotline\nDACH-Ka\nLindqvist";
            calendar.Resources.Add(res);
            cd = new ColorData();
            cd.HeaderBack1 = Color.Black;
            cd.HeaderBack3 = Color.FromArgb(0, 255, 255);
            cd.HeaderFore1 = Color.White;
            res.Tag = cd;

            // One five-day item on the first resource, running from 10 to 15 June 2007. This is
            // inside the Date..EndDate range that the designer sets.
            Appointment app = new Appointment();
            app.StartTime = new DateTime(2007, 6, 10);
            app.EndTime = new DateTime(2007, 6, 15);
            app.AllDayEvent = true;
            app.HeaderText = "TN014201";
            app.Resources.Add(calendar.Resources[0]);
            app.Style.HeaderBrush = new SolidBrush(Color.FromArgb(0, 255, 0));
            // SelectedStyle mirrors Style so the item looks the same when selected.
            app.SelectedStyle.HeaderBrush = new SolidBrush(Color.FromArgb(0, 255, 0));
            app.Style.HeaderTextAlignment = TextAlignment.Center;
            app.SelectedStyle.HeaderTextAlignment = TextAlignment.Center;
            calendar.Schedule.Items.Add(app);

            // Five one-day "Holiday" items on consecutive days, all on the first resource: i = 0
            // gives 15–16 June and i = 4 gives 19–20 June.
            for (int i = 0; i < 5; ++i)
            {
                app = new Appointment();
                app.StartTime = new DateTime(2007, 6, 15 + i);
                app.EndTime = new DateTime(2007, 6, 16 + i);
                app.AllDayEvent = true;
                app.HeaderText = "Holiday";
                app.Resources.Add(calendar.Resources[0]);
                app.Style.HeaderBrush = new SolidBrush(Color.FromArgb(255, 0, 0));
                app.SelectedStyle.HeaderBrush = new SolidBrush(Color.FromArgb(255, 0, 0));
                app.Style.HeaderTextColor = Color.White;
                app.SelectedStyle.HeaderTextColor = Color.White;
                app.Style.HeaderTextAlignment = TextAlignment.Center;
                app.SelectedStyle.HeaderTextAlignment = TextAlignment.Center;
                calendar.Schedule.Items.Add(app);
            }
		}

		#endregion


		#region GUI events

		private void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			if (_lbInfo.Document != null) {
				_lbInfo.Document.Click += new HtmlElementEventHandler(Document_Click);
				_lbInfo.Document.Body.Style =
					"font-family: Verdana, Arial, Helvetica, sans-serif; font-size: 7.5pt; margin: 2pt; " +
					"padding: 0pt; background-color: #ffffee; cursor: default;";
			}
		}

		// handle clicks in the WebBrowser to show help topics
		private void Document_Click(object sender, HtmlElementEventArgs e)
		{
			// A click goes through as normal unless a help topic is shown, in which case
			// ReturnValue is set to false to cancel the browser's default handling.
			e.ReturnValue = true;
			HtmlElement element = _lbInfo.Document.GetElementFromPoint(e.ClientMousePosition);
			if (element == null) {
				return;
			}
			if (element.TagName.ToLower() == "a") {
				// The href is lowercased, so the "help:" match ignores case and the topic passed
				// to ShowHelp is lowercase; for example "HELP:Intro.htm" gives the topic
				// "intro.htm".
				string href = element.GetAttribute("href").ToLower();
				if (href.StartsWith("help:")) {
					string topic = href.Substring("help:".Length);
					string helpPath = ResolveHelpPath(_appPath);
					// When no help file is found, the click keeps its default handling.
					if (File.Exists(helpPath)) {
						Help.ShowHelp(this, helpPath, HelpNavigator.Topic, topic);
						e.ReturnValue = false;
					}
				}
			}
		}

		// search for the .chm file into application's directory structure
		private static string ResolveHelpPath(string baseDir)
		{
			// Both names are tried in each directory, in this order, before moving up.
			string[] names = new string[] {
				"MindFusion.Scheduling.chm",
				"MindFusion WinForms.chm"
			};
			// Starting from C:\a\b, the checks run C:\a\b\MindFusion.Scheduling.chm, then
			// C:\a\b\MindFusion WinForms.chm, then C:\a\MindFusion.Scheduling.chm, and so on. The
			// loop ends after the root, whose Parent is null.
			DirectoryInfo dir = new DirectoryInfo(baseDir);
			int index = 0;
			while (dir != null) {
				string curPath = Path.Combine(dir.FullName, names[index]);
				if (File.Exists(curPath)) {
					return curPath;
				}
				++index;
				if (index == names.Length) {
					index = 0;
					dir = dir.Parent;
				}
			}
			return string.Empty;
		}

		private void OnAbout(object sender, EventArgs e)
		{
			// The about dialog is found by type name in the calendar's assembly through
			// reflection. If either lookup returns null, the menu item does nothing.
			Assembly asm = Assembly.GetAssembly(typeof(Calendar));
			if (asm == null) {
				return;
			}
			Type type = asm.GetType("MindFusion.Scheduling.WinForms.AboutForm");
			if (type == null) {
				return;
			}
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed
			// explicitly afterwards.
			Form dlg = (Form)Activator.CreateInstance(type);
			dlg.ShowDialog(this);
			dlg.Dispose();
		}

		private void OnExit(object sender, EventArgs e)
		{
			Close();
		}

		#endregion

		#region Draw handlers

		private void calendar_Draw(object sender, DrawEventArgs e)
		{
            // Only the elements enabled by the designer's CustomDraw flags arrive here:
            // ResourceHeader, TimelineTick, GridBackground and GridForeground.
            switch (e.Element)
            {
                // draw the resource header
                case CustomDrawElements.ResourceHeader:
                    {
                        Resource resource = e.Resource;
                        // The Tag must hold the ColorData that the constructor attached; it is
                        // dereferenced without a check.
                        ColorData cd = resource.Tag as ColorData;
                        Rectangle bounds = e.Bounds;
                        MindFusion.Drawing.IGraphics graphics = e.Graphics;

                        if (bounds.Height == 0) return;



                        // tokenize name
                        string[] names = resource.Name.Split(new char[] { '\n' });
                        // compute subregions
                        Rectangle[] rects = new Rectangle[3];
                        // The bounds split into a top quarter, a second quarter and the rest. With
                        // Height 90, integer division gives bands of 22, 22 and 46 at offsets 0,
                        // 22 and 44, so the last band absorbs the remainder.
                        rects[0] = bounds;
                        rects[0].Height = bounds.Height / 4;
                        rects[1] = bounds;
                        rects[1].Y = rects[0].Y + rects[0].Height;
                        rects[1].Height = bounds.Height / 4;
                        rects[2] = bounds;
                        rects[2].Y = rects[1].Y + rects[1].Height;
                        rects[2].Height = bounds.Bottom - rects[2].Y;
                        // The color arrays run in parallel to rects and names, so index i paints
                        // band i with names[i].
                        Color[] backColors = new Color[] { cd.HeaderBack1, cd.HeaderBack2, cd.HeaderBack3 };
                        Color[] foreColors = new Color[] { cd.HeaderFore1, cd.HeaderFore2, cd.HeaderFore3 };
                        for (int i = 0; i < 3; ++i)
                        {
                            // Small headers can produce empty bands; with Height 3, the first two
                            // bands have height 0 and are skipped.
                            if (rects[i].Height == 0) continue;
                            System.Drawing.Brush back = new System.Drawing.SolidBrush(backColors[i]);
                            System.Drawing.Brush fore = new System.Drawing.SolidBrush(foreColors[i]);
                            graphics.FillRectangle(back, rects[i]);
                            graphics.DrawString(names[i], e.Style.HeaderFont, fore, rects[i], centered);
                            // The right and bottom borders are drawn one pixel inside, so they
                            // stay within the band.
                            graphics.DrawLine(Pens.Black, rects[i].Right - 1, rects[i].Top,
                                rects[i].Right - 1, rects[i].Bottom - 1);
                            graphics.DrawLine(Pens.Black, rects[i].Left, rects[i].Bottom - 1,
                                rects[i].Right - 1, rects[i].Bottom - 1);
                            // Both brushes are created fresh for each band and disposed at the end
                            // of each pass.
                            fore.Dispose();
                            back.Dispose();
                        }
                    }
                    break;

                // draw the timeline ticks, including the week
                case CustomDrawElements.TimelineTick:
                    {
                        Rectangle bounds = e.Bounds;
                        string text = e.Text;
                        bool weekPart = false;
                        System.Globalization.CultureInfo culture = calendar.Culture;

                        // draw week number instead of "Week"
                        if (e.Text == "Week")
                        {
                            // The designer sets the middle timeline's Format to "Week", so its
                            // ticks arrive with that text. The text is replaced with the week
                            // number, counted with the FirstDay rule and the culture's first day
                            // of week, under which 1 January is always in week 1.
                            weekPart = true;
                            int week = culture.Calendar.GetWeekOfYear(e.Date,
                                System.Globalization.CalendarWeekRule.FirstDay,
                                culture.DateTimeFormat.FirstDayOfWeek);
                            text = string.Format("week {0}", week);
                        }

                        // fill the background
                        System.Drawing.Brush back = Brushes.White;
                        // Today's tick is orange, and this check wins over the weekend check.
                        // Either weekend day is silver, and all other days are white.
                        if (e.Date == DateTime.Now.Date)
                            back = Brushes.Orange;
                        else if (e.Date.DayOfWeek == calendar.FirstWeekendDay || IsSecondWeekend(e.Date))
                            back = Brushes.Silver;
                        e.Graphics.FillRectangle(back, bounds);
                        e.Graphics.DrawLine(Pens.Silver, bounds.Left, bounds.Top, bounds.Left, bounds.Bottom);

                        // write the text
                        System.Drawing.Brush brush = new System.Drawing.SolidBrush(e.Style.HeaderTextColor);
                        Rectangle rect = bounds;
                        System.Drawing.Drawing2D.GraphicsState state = null;
                        if (!weekPart)
                        {
                            // For ticks other than week ticks, the width and height are swapped
                            // and the drawing is rotated 270 degrees around a point r in from the
                            // top-left, so the text runs bottom-to-top. The state is saved so that
                            // Restore removes these transforms afterwards.
                            rect = new Rectangle(bounds.X, bounds.Y, bounds.Height, bounds.Width);
                            state = e.Graphics.Save();
                            // Both branches yield half of rect.Width. For a tick 24 wide and 75
                            // high, rect becomes 75 × 24 and r is 37.5.
                            float r = 0f;
                            if (rect.Width > rect.Height)
                                r = (Math.Max(rect.Width, rect.Height) / 2f);
                            else
                                r = (Math.Min(rect.Width, rect.Height) / 2f);
                            e.Graphics.TranslateTransform(rect.Left + r, rect.Top + r);
                            e.Graphics.RotateTransform(270);
                            e.Graphics.TranslateTransform(-rect.Left - r, -rect.Top - r);
                        }
                        e.Graphics.DrawString(text, e.Style.HeaderFont, brush, rect, weekPart ? centeredLeft : centered);
                        if (!weekPart)
                            e.Graphics.Restore(state);
                        brush.Dispose();
                    }
                    break;

                // draw grid lines for the second weekend day
                case CustomDrawElements.GridBackground:
                    {
                        // Draws a silver line at the right edge of each cell on the second weekend
                        // day.
                        if (IsSecondWeekend(e.Date))
                            e.Graphics.DrawLine(Pens.Silver, e.Bounds.Right - 1, e.Bounds.Top, e.Bounds.Right - 1, e.Bounds.Bottom);
                    }
                    break;

                // draw red marks in the upper right corner of the cell
                case CustomDrawElements.GridForeground:
                    {
                        // A red triangle with seven-pixel legs, drawn in the top-right corner of
                        // every grid cell.
                        Rectangle b = e.Bounds;
                        Point[] points = new Point[] {
				            new Point(b.Right - 8,	b.Top + 1), 
				            new Point(b.Right - 1,	b.Top + 1), 
				            new Point(b.Right - 1,	b.Top + 8)
			            };
                        e.Graphics.FillPolygon(Brushes.Red, points);
                    }
                    break;
            }
		}

		private void calendar_ItemTooltipDisplaying(object sender, ItemTooltipEventArgs e)
		{
			// Replaces the calendar's tooltip text for the item under the pointer.
			e.Tooltip = "This is a custom tooltip for item " + e.Item.HeaderText;
		}

		#endregion

		#region Helpers

        /// <summary>
        /// Finds the day after FirstWeekendDay, wrapping modulo the seven DayOfWeek values. For
        /// example, Saturday (6) gives (6 + 1) % 7 = 0, which is Sunday.
        /// </summary>
        private bool IsSecondWeekend(DateTime date)
        {
            return ((int)date.DayOfWeek == ((int)calendar.FirstWeekendDay + 1) %
                    Enum.GetValues(typeof(DayOfWeek)).Length);
        }

		#endregion

		#region Data members

		private string _appPath;
		private StringFormat centered;
		private StringFormat centeredLeft;

		#endregion
	}

	#region Custom data class for resource colors

	/// <summary>
	/// Holds three foreground/background pairs, one per resource header band from top to bottom.
	/// The constructor defaults every band to black text on white.
	/// </summary>
	internal class ColorData
	{
		public Color HeaderFore1;
		public Color HeaderBack1;
		public Color HeaderFore2;
		public Color HeaderBack2;
		public Color HeaderFore3;
		public Color HeaderBack3;

		public ColorData()
		{
			HeaderFore1 = Color.Black;
			HeaderFore2 = Color.Black;
			HeaderFore3 = Color.Black;
			HeaderBack1 = Color.White;
			HeaderBack2 = Color.White;
			HeaderBack3 = Color.White;
		}
	}

	#endregion

	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			// This has to be called before the first window is created, so it precedes
			// Application.Run.
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}
	}
}
