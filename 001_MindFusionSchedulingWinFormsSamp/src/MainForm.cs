/*
 * Builds a calendar sample whose appointments are drawn by a custom item class, and wires the
 * window's controls to it. The constructor turns off built-in item shadows and extended styles,
 * registers CustomAppointment, applies header transparency through ThemeChanged and adds five
 * sample items. The two sliders push radius and transparency into every item, header icons are
 * dragged onto items and appended to their header images, and a right-click stores the item under
 * the cursor in clickedAppointment so the context menu handlers can read and change its contents
 * image alignment. Theme and view menus refresh their check marks from the calendar each time they
 * open.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using MindFusion.Scheduling;
using MindFusion.Drawing;

using Brush = MindFusion.Drawing.Brush;
using SolidBrush = MindFusion.Drawing.SolidBrush;

namespace MindFusion.Scheduling.WinForms.Samples.CS.AdvancedItemDrawing
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Folder of the running executable; Document_Click passes it to ResolveHelpPath as the
		/// starting point of the help file search.
		/// </summary>
		string _appPath;
        /// <summary>
        /// Set on every right mouse press over the calendar (null when no CustomAppointment is
        /// under the cursor) and read by the context menu handlers; it keeps its value after the
        /// menu closes until the next right press.
        /// </summary>
        CustomAppointment clickedAppointment;
		
		public MainForm()
		{
			InitializeComponent();
			
			// store location of executable
			_appPath = Path.GetDirectoryName(Application.ExecutablePath);
			
			_lbInfo.DocumentText = Resources.Info;
			_lbInfo.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(OnDocumentCompleted);

            //Disable default appointment drawing
            calendar.ItemSettings.ShadowStyle = ShadowStyle.None;
            calendar.ItemSettings.UseExtendedStyles = State.Disabled;

            calendar.EnableOptimization = true;
			// New items the user creates in the calendar are built as CustomAppointment, which is
			// why calendar_ItemCreated can apply the slider values to them.
			calendar.InteractiveItemType = typeof(CustomAppointment);
            Schedule.RegisterItemClass(typeof(CustomAppointment), "roundapp", 1);

            // Runs once at startup so the initial theme set in the designer gets the same
            // translucent headers as themes chosen later from the menu.
            ThemeChanged();				
			
			CustomAppointment appointment = new CustomAppointment();
			// Times are offsets from midnight of calendar.Date, so this item runs 2:30 to 7:00 and
			// overlaps the items added after it.
			appointment.StartTime = calendar.Date.Date + TimeSpan.FromHours(2.5);
			appointment.EndTime = calendar.Date.Date + TimeSpan.FromHours(7);
			appointment.HeaderText = "Custom Appointment";
			appointment.DescriptionText = "<b>MindFusion.Scheduling</b> is a software component that can be "
				+ "used to present calendars and timetables to users and let them edit "
				+ "the schedule information interactively. It is implemented as a "
				+ ".NET Windows Forms control and can be easily integrated into any "
				+ "application targeting the <i>Microsoft</i> .NET platform. By providing your "
				+ "software with ready to use capabilities for visualizing and editing "
				+ "schedule data, <b>MindFusion.Scheduling</b> saves you from hundreds of hours "
				+ "of coding and debugging efforts.";
			appointment.HeaderImages.Add(Resources.Icon1);
			appointment.HeaderImages.Add(Resources.Icon3);
			appointment.HeaderImages.Add(Resources.Icon4);
			appointment.ContentsImage = Resources.CarImage;
			appointment.ContentsImageAlignment = ImageAlignment.TopLeft;
			calendar.Schedule.Items.Add(appointment);
			
			appointment = new CustomAppointment();
			appointment.StartTime = calendar.Date.Date + TimeSpan.FromHours(6);
			appointment.EndTime = calendar.Date.Date + TimeSpan.FromHours(8.5);
			appointment.HeaderText = "Month Range View";
			appointment.DescriptionText = "Set the <u><color=#0000ff>CurrentView</color></u> property of the "
				+ "<u><color=#0000ff>Calendar</color></u> class to MonthRange to select "
                + "the month range view. This view displays a range of months or "
                + "years. Each month represents a grid of day cells, which display "
                + "the day number and the schedule items set to occur on the "
                + "specific date. The month in the view can be scrolled back or "
                + "forth in time by an arbitrary interval using the navigation buttons "
				+ "in the view header.";
			appointment.HeaderImages.Add(Resources.Icon2);
			appointment.HeaderImages.Add(Resources.Icon3);
			appointment.ContentsImage = Resources.CarImage;
			appointment.ContentsImageAlignment = ImageAlignment.TopRight;
			calendar.Schedule.Items.Add(appointment);
			
			appointment = new CustomAppointment();
			appointment.StartTime = calendar.Date.Date + TimeSpan.FromHours(3);
			appointment.EndTime = calendar.Date.Date + TimeSpan.FromHours(5.5);
			appointment.HeaderText = "Custom Themes";
			appointment.DescriptionText = "Since version 4.2 <b>MindFusion.Scheduling</b> enables the creation of "
				+ "user-defined themes. The <u><color=#0000ff>Theme</color></u> class is now "
				+ "abstract and can be inherited. In order to create a custom theme, "
				+ "you have to define a new class derived from "
				+ "<u><color=#990099>Theme</color></u> and implement all abstract properties.";
			appointment.HeaderImages.Add(Resources.Icon1);
			appointment.HeaderImages.Add(Resources.Icon3);
			// Icon3 is added twice; HeaderImages accepts repeats, just as a dropped icon is
			// appended even when the item already shows it.
			appointment.HeaderImages.Add(Resources.Icon3);
			appointment.HeaderImages.Add(Resources.Icon5);
			appointment.ContentsImage = Resources.CarImage;
			appointment.ContentsImageAlignment = ImageAlignment.TopRight;
			calendar.Schedule.Items.Add(appointment);
			
			appointment = new CustomAppointment();
			appointment.StartTime = calendar.Date.Date + TimeSpan.FromHours(0.5);
			appointment.EndTime = calendar.Date.Date + TimeSpan.FromHours(2);
			appointment.HeaderText = "Recurrence";
			appointment.DescriptionText = "Schedule items can recur in time, following a specific recurrence "
				+ "pattern. For example an event could be set to occur each "
				+ "<b><i>Monday</i></b>, on the third day of each month, and so on.";
			appointment.HeaderImages.Add(Resources.Icon5);
			appointment.ContentsImage = Resources.CarImage;
			// The None menu entry sets and checks this same value.
			appointment.ContentsImageAlignment = ImageAlignment.None;
			calendar.Schedule.Items.Add(appointment);
			
			appointment = new CustomAppointment();
			// Start and end are both midnight; AllDayEvent set below is what gives this item its
			// duration in the views.
			appointment.StartTime = calendar.Date.Date;
			appointment.EndTime = calendar.Date.Date;
			appointment.AllDayEvent = true;
			appointment.HeaderText = "Advanced Item Drawing";
			appointment.DescriptionText = "";
			appointment.HeaderImages.Add(Resources.Icon4);
			appointment.HeaderImages.Add(Resources.Icon5);
			appointment.ContentsImage = Resources.CarImage;
			appointment.ContentsImageAlignment = ImageAlignment.None;
			calendar.Schedule.Items.Add(appointment);
		}

		/// <summary>
		/// DocumentText loads asynchronously, so the DOM exists only once this event fires; the
		/// click hook and body style cannot be attached in the constructor.
		/// </summary>
		private void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e) {
			if (_lbInfo.Document != null) {
				_lbInfo.Document.Click += new HtmlElementEventHandler(Document_Click);
				_lbInfo.Document.Body.Style = "font-family: Verdana, Arial, Helvetica, sans-serif; " +
					"font-size: 7.5pt; " +
					"margin: 2pt; " +
					"padding: 0pt; " +
					"background-color: #ffffee; " +
					"cursor: default;";
			}
		}

		private void Document_Click(object sender, HtmlElementEventArgs e) {
			// True lets a click act normally; it is set to false only when a help link was
			// handled, which cancels navigation.
			e.ReturnValue = true;
			HtmlElement element = _lbInfo.Document.GetElementFromPoint(e.ClientMousePosition);
			if (element == null) return;
			
			if (element.TagName.ToLower() == "a") {
				// The href is lower-cased before the prefix test, so the keyword passed to help is
				// lower-case too; for "help:Calendar" the keyword becomes "calendar" (Substring(5)
				// drops the five-character prefix).
				string uri = element.GetAttribute("href").ToLower();
				if (uri.StartsWith("help:")) {
					string keyword = uri.Substring(5);

					string path = ResolveHelpPath(_appPath);
					// ResolveHelpPath returns an empty string when nothing is found, and
					// File.Exists is false for it, so the click is ignored and the browser's
					// default handling stays in place.
					if (!File.Exists(path))
						return;
					else {
						// display online help
						Help.ShowHelp(this, path, HelpNavigator.Topic, keyword);
						
						// cancel browse
						e.ReturnValue = false;
					}
				}
			}
		}

		/// <summary>
		/// Walks from baseDir toward the root, trying both help file names in each folder before
		/// moving to its parent: starting at folder D it tests D\first, D\second, then
		/// Parent(D)\first, and so on. The loop ends when the root's Parent is null, giving an
		/// empty string when no file exists anywhere on that chain.
		/// </summary>
		static string ResolveHelpPath(string baseDir) {
			string[] helpFiles = new string[] { "MindFusion.Scheduling.chm", "MindFusion WinForms.chm" };

			DirectoryInfo dir = new DirectoryInfo(baseDir);
			int helpFile = 0;

			while (dir != null) {
				string path = Path.Combine(dir.FullName, helpFiles[helpFile]);
				if (File.Exists(path))
					return path;
				
				helpFile++;
				if (helpFile == helpFiles.Length) {
					helpFile = 0;
					dir = dir.Parent;
				}
			}

			return string.Empty;
		}

		private void OnAbout(object sender, EventArgs e)
		{
			// The About form is looked up by name in the assembly that contains Calendar; if the
			// assembly or the type is not found the menu command simply does nothing.
			Assembly asm = Assembly.GetAssembly(typeof(Calendar));
			if (asm == null) return;
			Type aboutType = asm.GetType("MindFusion.Scheduling.WinForms.AboutForm");
			if (aboutType == null) return;
			Form about = (Form)Activator.CreateInstance(aboutType);
			// ShowDialog blocks until the dialog closes, and a modal form is not disposed on
			// close, hence the explicit Dispose afterwards.
			about.ShowDialog(this);
			about.Dispose();
		}

		private void OnExit(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Items created interactively take the current slider settings so they look like the
		/// existing items; the image alignment here is fixed at TopLeft regardless of what other
		/// items use.
		/// </summary>
		private void calendar_ItemCreated(object sender, ItemEventArgs e)
		{
			if (e.Item is CustomAppointment)
			{
				CustomAppointment appointment = e.Item as CustomAppointment;
				appointment.Radius = trackRoundness.Value;
				// The track bars keep the default 0..10 range, so transparency moves in steps of
				// ten from 0 to 100; the designer default of 10 gives 100.
				appointment.Transparency = trackTransparency.Value * 10;
				appointment.ContentsImage = Resources.CarImage;
				appointment.ContentsImageAlignment = ImageAlignment.TopLeft;
			}
		}

		private void trackTransparency_Scroll(object sender, EventArgs e)
		{
			// Both slider handlers rewrite every item in the schedule, not only visible or
			// selected ones.
			foreach (CustomAppointment appointment in calendar.Schedule.Items)
				appointment.Transparency = trackTransparency.Value * 10;
		}

		private void trackRoundness_Scroll(object sender, EventArgs e)
		{
			foreach (CustomAppointment appointment in calendar.Schedule.Items)
				appointment.Radius = trackRoundness.Value;
		}

		private void menuItemTheme_DropDownOpening(object sender, EventArgs e)
		{
			// Each opening recomputes all eight check marks from the calendar's current theme, so
			// exactly the entry matching it is checked.
			menuItemLila.Checked = calendar.Theme == ThemeType.Lila;
			menuItemStandard.Checked = calendar.Theme == ThemeType.Standard;
			menuItemSilver.Checked = calendar.Theme == ThemeType.Silver;
			menuItemWindows2003.Checked = calendar.Theme == ThemeType.Windows2003;
			menuItemVista.Checked = calendar.Theme == ThemeType.Vista;
			menuItemLight.Checked = calendar.Theme == ThemeType.Light;
			menuItemBlack.Checked = calendar.Theme == ThemeType.Black;
			menuItemDark.Checked = calendar.Theme == ThemeType.Dark;
		}

		private void menuItemView_DropDownOpening(object sender, EventArgs e)
		{
			// Only these four views have menu entries; when the calendar shows any other view,
			// none is checked.
			menuItemList.Checked = calendar.CurrentView == CalendarView.List;
			menuItemSingleMonth.Checked = calendar.CurrentView == CalendarView.SingleMonth;
			menuItemTimetable.Checked = calendar.CurrentView == CalendarView.Timetable;
			menuItemWeekRange.Checked = calendar.CurrentView == CalendarView.WeekRange;
		}

		private void menuItemStandard_Click(object sender, EventArgs e)
		{
			calendar.Theme = ThemeType.Standard;
			ThemeChanged();
		}

		private void menuItemSilver_Click(object sender, EventArgs e)
		{
			calendar.Theme = ThemeType.Silver;
			ThemeChanged();
		}

		private void menuItemLila_Click(object sender, EventArgs e)
		{
			calendar.Theme = ThemeType.Lila;
			ThemeChanged();
		}

		private void menuItemWindows2003_Click(object sender, EventArgs e)
		{
			calendar.Theme = ThemeType.Windows2003;
			ThemeChanged();
		}

		private void menuItemVista_Click(object sender, EventArgs e)
		{
			calendar.Theme = ThemeType.Vista;
			ThemeChanged();
		}

		private void menuItemLight_Click(object sender, EventArgs e)
		{
			calendar.Theme = ThemeType.Light;
			ThemeChanged();
		}

		private void menuItemDark_Click(object sender, EventArgs e)
		{
			calendar.Theme = ThemeType.Dark;
			ThemeChanged();
		}

		private void menuItemBlack_Click(object sender, EventArgs e) {
			calendar.Theme = ThemeType.Black;
			ThemeChanged();
		}

		/// <summary>
		/// Rewrites the header brushes of the normal, selected, pointed and pointed-selected item
		/// styles to alpha 220 of 255, keeping each colour's RGB. Every theme click sets
		/// calendar.Theme before calling this, so the brushes read here are those of the newly
		/// chosen theme.
		/// </summary>
		void ThemeChanged()
		{
			Brush[] headerBrushes = new Brush[] {
				calendar.ItemSettings.Style.HeaderBrush,
				calendar.ItemSettings.SelectedItemStyle.HeaderBrush,
				calendar.ItemSettings.PointedItemStyle.HeaderBrush,
				calendar.ItemSettings.PointedSelectedItemStyle.HeaderBrush
			};
			
			int alpha = 220;
			foreach (Brush brush in headerBrushes)
			{
				// For gradients both end colours and any interpolation colours get the new alpha;
				// brushes that are neither gradient nor solid keep their colours.
				if (brush is LinearGradientBrush)
				{
					LinearGradientBrush lgbrush = brush as LinearGradientBrush;
					lgbrush.LinearColors[0] = Color.FromArgb(alpha, lgbrush.LinearColors[0]);
					lgbrush.LinearColors[1] = Color.FromArgb(alpha, lgbrush.LinearColors[1]);
					if (lgbrush.InterpolationColors != null)
					{
						for (int i = 0; i < lgbrush.InterpolationColors.Colors.Length; i++)
							lgbrush.InterpolationColors.Colors[i] = Color.FromArgb(alpha,
								lgbrush.InterpolationColors.Colors[i]);
					}
				}
				else if (brush is SolidBrush)
				{
					SolidBrush sbrush = brush as SolidBrush;
					sbrush.Color = Color.FromArgb(alpha, sbrush.Color);
				}
			}
			
			// Forces a repaint so the changed header colours appear at once.
			calendar.Invalidate();
		}

		private void menuItemSingleMonth_Click(object sender, EventArgs e)
		{
			calendar.CurrentView = CalendarView.SingleMonth;
		}

		private void menuItemList_Click(object sender, EventArgs e)
		{
			calendar.CurrentView = CalendarView.List;
		}

		private void menuItemTimetable_Click(object sender, EventArgs e)
		{
			calendar.CurrentView = CalendarView.Timetable;
		}

		private void menuItemWeekRange_Click(object sender, EventArgs e)
		{
			calendar.CurrentView = CalendarView.WeekRange;
		}

		private void OnIconMouseDown(object sender, MouseEventArgs e)
		{
			// The dragged PictureBox image is wrapped in IconDragData so calendar_DragOver and
			// calendar_DragDrop can recognise this drag by type.
			this.DoDragDrop(new IconDragData((sender as PictureBox).Image), DragDropEffects.Copy);
		}

		private void calendar_DragOver(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(IconDragData)))
			{
				Point point = new Point(e.X, e.Y);
				// Drag event coordinates are in screen space; PointToClient converts them so
				// GetItemAt can hit-test inside the calendar.
				Point calendarPoint = calendar.PointToClient(point);
				
				if (calendar.GetItemAt(calendarPoint) != null)
				{
					// Copy is allowed only while the pointer is over an item; everywhere else the
					// effect falls through to None, so the drop is refused.
					e.Effect = DragDropEffects.Copy;
					return;
				}
			}
			
			e.Effect = DragDropEffects.None;
		}

		private void calendar_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(IconDragData)))
			{
				Point point = new Point(e.X, e.Y);
				Point calendarPoint = calendar.PointToClient(point);
				Item item = calendar.GetItemAt(calendarPoint);
				
				if (item != null)
				{
					IconDragData dragData = e.Data.GetData(typeof(IconDragData)) as IconDragData;
					CustomAppointment appointment = item as CustomAppointment;
					// The dropped image is appended after any existing header images, and
					// UpdateVisuals redraws the item to show it.
					appointment.HeaderImages.Add(dragData.Image);
					appointment.UpdateVisuals();
				}
			}
		}

		private void calendar_ItemClick(object sender, ItemMouseEventArgs e)
		{
			// Only a left double-click opens the editor; single clicks and other buttons are left
			// to the calendar.
			if (e.Clicks == 2 && e.Button == MouseButtons.Left)
			{
				// Cancels the drag the calendar started on the first click of the double-click
				// before the modal editor opens.
				calendar.ResetDrag();
				// The editor receives both the schedule and the clicked item; it is disposed
				// explicitly because ShowDialog does not dispose it on close.
				AppointmentForm form = new AppointmentForm(calendar.Schedule);
				form.SetAppointment(e.Item as Appointment);
				form.ShowDialog(this);
				form.Dispose();
			}
		}

        private void menuItemContentsImage_DropDownOpening(object sender, EventArgs e)
        {
            // The alignment entries are enabled only when a right-click found a CustomAppointment,
            // and their check marks are refreshed only in that case.
            menuItemNone.Enabled = clickedAppointment != null;
            menuItemLeft.Enabled = clickedAppointment != null;
            menuItemTopLeft.Enabled = clickedAppointment != null;
            menuItemTop.Enabled = clickedAppointment != null;
            menuItemTopRight.Enabled = clickedAppointment != null;
            menuItemRight.Enabled = clickedAppointment != null;
            menuItemBottomRight.Enabled = clickedAppointment != null;
            menuItemBottom.Enabled = clickedAppointment != null;
            menuItemBottomLeft.Enabled = clickedAppointment != null;

			if (clickedAppointment != null) {
				menuItemNone.Checked = clickedAppointment.ContentsImageAlignment == ImageAlignment.None;
				menuItemLeft.Checked = clickedAppointment.ContentsImageAlignment == ImageAlignment.Left;
				menuItemTopLeft.Checked = clickedAppointment.ContentsImageAlignment == ImageAlignment.TopLeft;
				menuItemTop.Checked = clickedAppointment.ContentsImageAlignment == ImageAlignment.Top;
				menuItemTopRight.Checked = clickedAppointment.ContentsImageAlignment == ImageAlignment.TopRight;
				menuItemRight.Checked = clickedAppointment.ContentsImageAlignment == ImageAlignment.Right;
				menuItemBottomRight.Checked = clickedAppointment.ContentsImageAlignment == ImageAlignment.BottomRight;
				menuItemBottom.Checked = clickedAppointment.ContentsImageAlignment == ImageAlignment.Bottom;
				menuItemBottomLeft.Checked = clickedAppointment.ContentsImageAlignment == ImageAlignment.BottomLeft;
			}
        }

        private void menuItemNone_Click(object sender, EventArgs e)
        {
            // Each alignment handler changes only the item last right-clicked, and does nothing
            // when clickedAppointment is null.
            if (clickedAppointment != null)
                clickedAppointment.ContentsImageAlignment = ImageAlignment.None;
        }

        private void menuItemTopLeft_Click(object sender, EventArgs e)
        {
            if (clickedAppointment != null)
                clickedAppointment.ContentsImageAlignment = ImageAlignment.TopLeft;
        }

        private void menuItemTop_Click(object sender, EventArgs e)
        {
            if (clickedAppointment != null)
                clickedAppointment.ContentsImageAlignment = ImageAlignment.Top;
        }

        private void menuItemTopRight_Click(object sender, EventArgs e)
        {
            if (clickedAppointment != null)
                clickedAppointment.ContentsImageAlignment = ImageAlignment.TopRight;
        }

        private void menuItemRight_Click(object sender, EventArgs e)
        {
            if (clickedAppointment != null)
                clickedAppointment.ContentsImageAlignment = ImageAlignment.Right;
        }

        private void menuItemBottomRight_Click(object sender, EventArgs e)
        {
            if (clickedAppointment != null)
                clickedAppointment.ContentsImageAlignment = ImageAlignment.BottomRight;
        }

        private void menuItemBottom_Click(object sender, EventArgs e)
        {
            if (clickedAppointment != null)
                clickedAppointment.ContentsImageAlignment = ImageAlignment.Bottom;
        }

        private void menuItemBottomLeft_Click(object sender, EventArgs e)
        {
            if (clickedAppointment != null)
                clickedAppointment.ContentsImageAlignment = ImageAlignment.BottomLeft;
        }

        private void menuItemLeft_Click(object sender, EventArgs e)
        {
            if (clickedAppointment != null)
                clickedAppointment.ContentsImageAlignment = ImageAlignment.Left;
        }

        private void calendar_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Hit-tests at the mouse position; a press on empty space or on an item that is
                // not a CustomAppointment clears clickedAppointment.
                Item item = calendar.GetItemAt(e.X, e.Y);
                clickedAppointment = item as CustomAppointment;
                // The context menu is shown only over a CustomAppointment, at the click position
                // relative to the calendar.
                if (clickedAppointment != null)
                    contextMenu.Show(calendar, e.X, e.Y);
            }
        }
	}
}
