// Stand-in for the missing calendar library (see README): the calendar control. A plain renderer:
// it lays out and draws the current view from its settings and its Schedule, and drives the
// parts' code through viewers, Draw events, hit-testing and item events.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.Windows.Forms;

namespace MindFusion.Scheduling.WinForms
{
	public partial class Calendar : Control, ISupportInitialize
	{
		public Calendar()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);

			_schedule = new Schedule();
			_schedule.Changed += (sender, e) => Invalidate();
			_itemSettings = new ItemSettings();
			_timetableSettings = new TimetableSettings();
			_listViewSettings = new ListViewSettings();
			_monthSettings = new MonthSettings();
			_weekRangeSettings = new WeekRangeSettings();
			_resourceViewSettings = new ResourceViewSettings();
			_selection = new SelectionSettings();
			_date = DateTime.Today;
			_endDate = _date.AddMonths(1);
			_currentTime = DateTime.Now;
			AllowInplaceCreate = true;
			AllowInplaceEdit = true;
			FirstWeekendDay = DayOfWeek.Saturday;
			Theme = ThemeType.Standard;
			CreateScrollBars();
		}

		#region ISupportInitialize

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			Invalidate();
		}

		#endregion

		#region Properties

		public bool AllowInplaceCreate { get; set; }
		public bool AllowInplaceEdit { get; set; }
		public bool EnableDragCreate { get; set; }
		public bool EnableOptimization { get; set; }
		public Keys ItemCloneKey { get; set; }
		public bool ShowToolTips { get; set; }
		public TextRenderingHint TextRendering { get; set; }
		public DayOfWeek FirstWeekendDay { get; set; }

		/// <summary>
		/// The class of the items made by drawing on empty cells; Appointment when unset.
		/// </summary>
		public Type InteractiveItemType { get; set; }

		public CultureInfo Culture
		{
			get { return CultureInfo.CurrentCulture; }
		}

		/// <summary>
		/// Null means the culture's format.
		/// </summary>
		public DateTimeFormatInfo DateTimeFormat
		{
			get { return _dateTimeFormat ?? Culture.DateTimeFormat; }
			set { _dateTimeFormat = value; Invalidate(); }
		}

		public DateTime CurrentTime
		{
			get { return _currentTime; }
			set { _currentTime = value; Invalidate(); }
		}

		public CalendarView CurrentView
		{
			get { return _currentView; }
			set { _currentView = value; _scroll = 0; ShowScrollBars(); Invalidate(); }
		}

		public CustomDrawElements CustomDraw
		{
			get { return _customDraw; }
			set { _customDraw = value; Invalidate(); }
		}

		public DateTime Date
		{
			get { return _date; }
			set { _date = value; Invalidate(); }
		}

		public DateTime EndDate
		{
			get { return _endDate; }
			set { _endDate = value; Invalidate(); }
		}

		public GroupType GroupType
		{
			get { return _groupType; }
			set { _groupType = value; Invalidate(); }
		}

		public ThemeType Theme
		{
			get { return _theme; }
			set { _theme = value; ApplyTheme(); Invalidate(); }
		}

		/// <summary>
		/// The first timetable cell shown, counted from midnight.
		/// </summary>
		public int VScrollPos
		{
			get { return _vScrollPos; }
			set { _vScrollPos = Math.Max(0, value); Invalidate(); }
		}

		public Schedule Schedule
		{
			get { return _schedule; }
		}

		/// <summary>
		/// The schedule's resources.
		/// </summary>
		public ResourceCollection Resources
		{
			get { return _schedule.Resources; }
		}

		public ItemSettings ItemSettings { get { return _itemSettings; } }
		public TimetableSettings TimetableSettings { get { return _timetableSettings; } }
		public ListViewSettings ListViewSettings { get { return _listViewSettings; } }
		public MonthSettings MonthSettings { get { return _monthSettings; } }
		public WeekRangeSettings WeekRangeSettings { get { return _weekRangeSettings; } }
		public ResourceViewSettings ResourceViewSettings { get { return _resourceViewSettings; } }
		public SelectionSettings Selection { get { return _selection; } }

		#endregion

		#region Events

		public event EventHandler<DrawEventArgs> Draw;
		public event EventHandler<DateEventArgs> HiddenItemClick;
		public event EventHandler<ItemMouseEventArgs> ItemClick;
		public event EventHandler<ItemEventArgs> ItemCreated;
		public event EventHandler<ItemConfirmEventArgs> ItemInplaceEditStarting;
		public event EventHandler<ItemModifyConfirmEventArgs> ItemModifying;
		public event EventHandler<ItemConfirmEventArgs> ItemSelecting;
		public event EventHandler<ItemTooltipEventArgs> ItemTooltipDisplaying;

		protected virtual void OnDraw(DrawEventArgs e)
		{
			if (Draw != null)
				Draw(this, e);
		}

		protected virtual void OnHiddenItemClick(DateEventArgs e)
		{
			if (HiddenItemClick != null)
				HiddenItemClick(this, e);
		}

		protected virtual void OnItemClick(ItemMouseEventArgs e)
		{
			if (ItemClick != null)
				ItemClick(this, e);
		}

		protected virtual void OnItemCreated(ItemEventArgs e)
		{
			if (ItemCreated != null)
				ItemCreated(this, e);
		}

		protected virtual void OnItemInplaceEditStarting(ItemConfirmEventArgs e)
		{
			if (ItemInplaceEditStarting != null)
				ItemInplaceEditStarting(this, e);
		}

		protected virtual void OnItemModifying(ItemModifyConfirmEventArgs e)
		{
			if (ItemModifying != null)
				ItemModifying(this, e);
		}

		protected virtual void OnItemSelecting(ItemConfirmEventArgs e)
		{
			if (ItemSelecting != null)
				ItemSelecting(this, e);
		}

		protected virtual void OnItemTooltipDisplaying(ItemTooltipEventArgs e)
		{
			if (ItemTooltipDisplaying != null)
				ItemTooltipDisplaying(this, e);
		}

		#endregion

		#region Hit-testing

		/// <summary>
		/// The item drawn at the point (the topmost where items overlap), or null.
		/// </summary>
		public Item GetItemAt(Point point)
		{
			CalendarLayout layout = CurrentLayout;
			for (int i = layout.Items.Count - 1; i >= 0; i--)
			{
				if (layout.Items[i].Bounds.Contains(point))
					return layout.Items[i].Item;
			}
			return null;
		}

		public Item GetItemAt(int x, int y)
		{
			return GetItemAt(new Point(x, y));
		}

		/// <summary>
		/// Where the item is drawn, or an empty rectangle when it is not shown.
		/// </summary>
		public Rectangle GetItemBounds(Item item)
		{
			foreach (LayoutItem box in CurrentLayout.Items)
			{
				if (box.Item == item)
					return box.Bounds;
			}
			return Rectangle.Empty;
		}

		/// <summary>
		/// The bounds of a timetable column's header or info header area.
		/// </summary>
		public Rectangle GetElementBounds(CalendarElement element, int column)
		{
			foreach (LayoutArea area in CurrentLayout.Areas)
			{
				if (area.Element == element && area.Column == column)
					return area.Bounds;
			}
			return Rectangle.Empty;
		}

		/// <summary>
		/// The first column's date plus the time at the top of the scrolled timetable.
		/// </summary>
		public DateTime GetFirstVisibleDate()
		{
			DateTime first = _timetableSettings.Dates.Count > 0 ? _timetableSettings.Dates[0] : _date;
			return first.Date + TimeSpan.FromTicks(_timetableSettings.CellTime.Ticks * _vScrollPos);
		}

		#endregion

		#region Fields

		private Schedule _schedule;
		private ItemSettings _itemSettings;
		private TimetableSettings _timetableSettings;
		private ListViewSettings _listViewSettings;
		private MonthSettings _monthSettings;
		private WeekRangeSettings _weekRangeSettings;
		private ResourceViewSettings _resourceViewSettings;
		private SelectionSettings _selection;
		private DateTimeFormatInfo _dateTimeFormat;
		private DateTime _currentTime;
		private CalendarView _currentView;
		private CustomDrawElements _customDraw;
		private DateTime _date;
		private DateTime _endDate;
		private GroupType _groupType;
		private ThemeType _theme;
		private int _vScrollPos;
		/// <summary>
		/// How far the list, week-range and resource views are scrolled, in cells or rows.
		/// </summary>
		private int _scroll;

		/// <summary>
		/// The selected item, drawn with the selected styles.
		/// </summary>
		internal Item _selectedItem;
		/// <summary>
		/// The selected cells: those from _selectionStart to _selectionEnd, of _selectionResource
		/// where the view has resources; no selection while _selectionStart is null.
		/// </summary>
		internal DateTime? _selectionStart;
		internal DateTime _selectionEnd;
		internal Resource _selectionResource;

		#endregion
	}
}
