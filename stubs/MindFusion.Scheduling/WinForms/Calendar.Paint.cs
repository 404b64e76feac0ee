// Stand-in for the missing calendar library (see README): drawing of the calendar. Each view lays
// itself out into a CalendarLayout while it draws; items are drawn by their viewers and elements
// in CustomDraw are handed to the Draw event after the calendar has drawn them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MindFusion.Drawing;

namespace MindFusion.Scheduling.WinForms
{
	public partial class Calendar
	{
		/// <summary>
		/// The layout of the last drawing; when the control has not drawn since a change, it is
		/// laid out by drawing into a bitmap.
		/// </summary>
		internal CalendarLayout CurrentLayout
		{
			get
			{
				if (_layout == null)
				{
					using (var bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
					using (var graphics = Graphics.FromImage(bitmap))
						PaintView(graphics);
				}
				return _layout;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			PaintView(e.Graphics);
			base.OnPaint(e);
		}

		protected override void OnInvalidated(InvalidateEventArgs e)
		{
			_layout = null;
			base.OnInvalidated(e);
		}

		private void PaintView(Graphics graphics)
		{
			_layout = new CalendarLayout();
			graphics.TextRenderingHint = TextRendering;
			graphics.Clear(_themeColors.Back);

			Rectangle area = ClientRectangle;
			if (_vScrollBar.Visible)
				area.Width -= _vScrollBar.Width;
			if (_hScrollBar.Visible)
				area.Height -= _hScrollBar.Height;
			Rectangle footer = new Rectangle(area.X, area.Bottom - FooterSize, area.Width, FooterSize);
			area.Height -= FooterSize;

			GraphicsState state = graphics.Save();
			graphics.SetClip(area);
			switch (_currentView)
			{
				case CalendarView.Timetable: PaintTimetable(graphics, area); break;
				case CalendarView.SingleMonth: PaintSingleMonth(graphics, area); break;
				case CalendarView.MonthRange: PaintMonthRange(graphics, area); break;
				case CalendarView.WeekRange: PaintWeekRange(graphics, area); break;
				case CalendarView.List: PaintList(graphics, area); break;
				case CalendarView.ResourceView: PaintResourceView(graphics, area); break;
			}
			graphics.Restore(state);

			using (var brush = new System.Drawing.SolidBrush(_themeColors.Header2))
				graphics.FillRectangle(brush, footer);
			RaiseDraw(graphics, CustomDrawElements.Footer, footer, null);
		}

		#region Helpers for the views

		/// <summary>
		/// Raises Draw for an element in CustomDraw; fill sets the element's own arguments.
		/// </summary>
		internal void RaiseDraw(Graphics graphics, CustomDrawElements element, Rectangle bounds, Action<DrawEventArgs> fill)
		{
			if ((_customDraw & element) == 0 || bounds.Width <= 0 || bounds.Height <= 0)
				return;
			var args = new DrawEventArgs(element, new GdiGraphics(graphics), bounds);
			if (fill != null)
				fill(args);
			GraphicsState state = graphics.Save();
			OnDraw(args);
			graphics.Restore(state);
		}

		/// <summary>
		/// Adds the item to the layout and draws it through the viewer its class names, else the
		/// default drawing.
		/// </summary>
		internal void PaintItem(Graphics graphics, LayoutItem box)
		{
			_layout.Items.Add(box);
			if (box.Bounds.Width <= 0 || box.Bounds.Height <= 0)
				return;
			bool selected = box.Item == _selectedItem;
			var context = new ItemDrawContext(this, box.Item, new GdiGraphics(graphics), box.Bounds,
				ItemStyle(box.Item, selected), box.StartsHere, box.EndsHere, box.IsHorizontal, true,
				selected, !box.IsHorizontal, null);
			GraphicsState state = graphics.Save();
			graphics.IntersectClip(box.Bounds);
			IItemViewer viewer = ViewerFor(box.Item.GetType());
			if (viewer != null)
				viewer.Draw(context);
			else
				context.DrawDefault();
			graphics.Restore(state);
		}

		/// <summary>
		/// The item's own style over ItemSettings.Style over the theme's; when selected, the
		/// selected styles (the item's, ItemSettings', the theme's) over that.
		/// </summary>
		internal Style ItemStyle(Item item, bool selected)
		{
			Style style = item.Style.Over(_itemSettings.Style.Over(_themeItemStyle));
			if (selected)
				style = item.SelectedStyle.Over(_itemSettings.SelectedItemStyle.Over(_themeSelectedItemStyle.Over(style)));
			return style;
		}

		/// <summary>
		/// A view element's style over the theme's header style.
		/// </summary>
		internal Style ElementStyle(Style style)
		{
			return (style ?? new Style()).Over(_themeElementStyle);
		}

		/// <summary>
		/// The items to show from 'from' up to 'to', occurrences of recurring items included.
		/// </summary>
		internal List<Item> ItemsIn(DateTime from, DateTime to)
		{
			var items = _schedule.GetAllItems(from, to);
			items.RemoveAll(item => !item.Visible);
			return items;
		}

		internal void FillRectangle(Graphics graphics, MindFusion.Drawing.Brush brush, Color fallback, Rectangle bounds)
		{
			if (bounds.Width <= 0 || bounds.Height <= 0)
				return;
			using (System.Drawing.Brush gdi = brush != null ? brush.CreateGdiBrush(bounds) : new System.Drawing.SolidBrush(fallback))
				graphics.FillRectangle(gdi, bounds);
		}

		internal void DrawText(Graphics graphics, string text, Font font, Color color, Rectangle bounds, StringAlignment alignment)
		{
			using (var brush = new System.Drawing.SolidBrush(color))
			using (var format = new StringFormat())
			{
				format.Alignment = alignment;
				format.LineAlignment = StringAlignment.Center;
				format.Trimming = StringTrimming.EllipsisCharacter;
				format.FormatFlags = StringFormatFlags.NoWrap;
				graphics.DrawString(text, font, brush, bounds, format);
			}
		}

		/// <summary>
		/// Whether the cell lies in the selected cells (of the selected resource where the view has
		/// resources).
		/// </summary>
		private bool SelectionCovers(DateTime start, DateTime end, Resource resource)
		{
			if (_selectionStart == null || resource != _selectionResource)
				return false;
			DateTime from = _selectionStart.Value, to = _selectionEnd;
			if (to < from)
			{
				DateTime swap = from;
				from = to;
				to = swap;
			}
			// A selection of one point selects the cell holding it.
			return start < to && end > from || start <= from && from < end;
		}

		private void FillSelection(Graphics graphics, Rectangle bounds)
		{
			Style style = _selection.SelectedElementsStyle;
			FillRectangle(graphics, style != null ? style.Brush : null, Color.FromArgb(60, _themeColors.ItemBorder), bounds);
		}

		private IItemViewer ViewerFor(Type itemType)
		{
			IItemViewer viewer;
			if (_viewers.TryGetValue(itemType, out viewer))
				return viewer;
			var attribute = (ItemViewerAttribute)Attribute.GetCustomAttribute(itemType, typeof(ItemViewerAttribute), true);
			if (attribute != null)
			{
				foreach (IItemViewer made in _viewers.Values)
				{
					if (made != null && made.GetType() == attribute.ViewerType)
						viewer = made;
				}
				if (viewer == null)
					viewer = (IItemViewer)Activator.CreateInstance(attribute.ViewerType, true);
			}
			_viewers[itemType] = viewer;
			return viewer;
		}

		#endregion

		#region Theme

		private void ApplyTheme()
		{
			_themeColors = ThemeColors.For(_theme);
			foreach (Style style in new[] { _itemSettings.Style, _itemSettings.SelectedItemStyle,
				_itemSettings.PointedItemStyle, _itemSettings.PointedSelectedItemStyle })
			{
				if (style != null)
					style.HeaderBrush = _themeColors.ItemHeaderBrush();
			}

			Font font = Font;
			_themeItemStyle = new Style();
			_themeItemStyle.Font = font;
			_themeItemStyle.HeaderFont = font;
			_themeItemStyle.Brush = new MindFusion.Drawing.SolidBrush(_themeColors.ItemFill);
			_themeItemStyle.HeaderBrush = _themeColors.ItemHeaderBrush();
			_themeItemStyle.BorderBottomColor = _themeItemStyle.BorderLeftColor =
				_themeItemStyle.BorderRightColor = _themeItemStyle.BorderTopColor = _themeColors.ItemBorder;
			_themeItemStyle.LineColor = _themeColors.ItemBorder;
			_themeItemStyle.HeaderTextColor = _themeColors.ItemText;
			_themeItemStyle.TextColor = _themeColors.ItemText;
			_themeItemStyle.TextLeftMargin = _themeItemStyle.TextRightMargin = 2;
			_themeItemStyle.TextTopMargin = _themeItemStyle.TextBottomMargin = 2;

			// A selected item takes the light header colour and a border in the text colour.
			_themeSelectedItemStyle = new Style();
			_themeSelectedItemStyle.Brush = new MindFusion.Drawing.SolidBrush(_themeColors.ItemHeader1);
			_themeSelectedItemStyle.BorderBottomColor = _themeSelectedItemStyle.BorderLeftColor =
				_themeSelectedItemStyle.BorderRightColor = _themeSelectedItemStyle.BorderTopColor = _themeColors.ItemText;

			_themeElementStyle = new Style();
			_themeElementStyle.Font = font;
			_themeElementStyle.HeaderFont = font;
			_themeElementStyle.Brush = new MindFusion.Drawing.SolidBrush(_themeColors.Cell);
			_themeElementStyle.HeaderBrush = new MindFusion.Drawing.LinearGradientBrush(_themeColors.Header1, _themeColors.Header2, 90);
			_themeElementStyle.BorderBottomColor = _themeElementStyle.BorderLeftColor =
				_themeElementStyle.BorderRightColor = _themeElementStyle.BorderTopColor = _themeColors.Line;
			_themeElementStyle.LineColor = _themeColors.Line;
			_themeElementStyle.HeaderTextColor = _themeColors.HeaderText;
			_themeElementStyle.TextColor = _themeColors.HeaderText;
		}

		/// <summary>
		/// The colours of a theme: the control's, and the header brush its item styles get.
		/// </summary>
		internal class ThemeColors
		{
			public Color Back, Header1, Header2, HeaderText, Line, Cell, CellAlt;
			public Color ItemHeader1, ItemHeader2, ItemFill, ItemBorder, ItemText;

			/// <summary>
			/// A solid brush where both header colours agree, else a vertical gradient.
			/// </summary>
			public MindFusion.Drawing.Brush ItemHeaderBrush()
			{
				if (ItemHeader1 == ItemHeader2)
					return new MindFusion.Drawing.SolidBrush(ItemHeader1);
				return new MindFusion.Drawing.LinearGradientBrush(ItemHeader1, ItemHeader2, 90);
			}

			public static ThemeColors For(ThemeType theme)
			{
				switch (theme)
				{
					case ThemeType.Silver: return Make(0xFFFFFF, 0xF4F4F6, 0xC8C8D0, 0x000000, 0xA0A0A8, 0xFFFFFF, 0xF0F0F2, 0xE8E8EE, 0xA8A8B8, 0xFFFFFF, 0x808090, 0x000000);
					case ThemeType.Lila: return Make(0xFFFFFF, 0xEEE8FA, 0xC8B8F0, 0x302050, 0xA898C8, 0xFFFFFF, 0xF4F0FC, 0xE0D0FA, 0x9070D8, 0xFBF8FF, 0x7050B0, 0x000000);
					case ThemeType.Windows2003: return Make(0xFFFFFF, 0xE3EFFF, 0xAFD2FF, 0x000040, 0x6E8CC0, 0xFFFFFF, 0xEEF4FF, 0xC4DAFA, 0x4A79C8, 0xFFFFFF, 0x3060A8, 0x000000);
					case ThemeType.Vista: return Make(0xFFFFFF, 0xFAFAFA, 0xDCE6F4, 0x1E395B, 0xA0B4CC, 0xFFFFFF, 0xF2F6FB, 0xE8F2FE, 0x7DA2CE, 0xFFFFFF, 0x5B7FAE, 0x000000);
					case ThemeType.Light: return Make(0xFFFFFF, 0xF8F8F8, 0xF8F8F8, 0x404040, 0xD0D0D0, 0xFFFFFF, 0xFAFAFA, 0xB0D0F0, 0xB0D0F0, 0xFFFFFF, 0x90B0D0, 0x000000);
					case ThemeType.Black: return Make(0x202020, 0x505050, 0x202020, 0xFFFFFF, 0x606060, 0x303030, 0x282828, 0x707070, 0x101010, 0x404040, 0x000000, 0xFFFFFF);
					case ThemeType.Dark: return Make(0x404040, 0x606878, 0x404858, 0xF0F0F0, 0x707880, 0x505560, 0x484C55, 0x5070A0, 0x5070A0, 0x606570, 0x303848, 0xFFFFFF);
					case ThemeType.Earth: return Make(0xFFFFFF, 0xF0E6D0, 0xC8B088, 0x403018, 0xB0A080, 0xFFFDF8, 0xF6F0E4, 0xA08050, 0xA08050, 0xFFFBF2, 0x806030, 0x000000);
					case ThemeType.Office2007:
					case ThemeType.Office2007Blue: return Make(0xFFFFFF, 0xE4ECF7, 0xC2D5F2, 0x15428B, 0x8DAED9, 0xFFFFFF, 0xE6EDF7, 0xDDE8FA, 0x9DBAE8, 0xFFFFFF, 0x5D8CC9, 0x000000);
					case ThemeType.Windows7: return Make(0xFFFFFF, 0xF5F9FD, 0xDAE6F4, 0x1E395B, 0xB4C8DE, 0xFFFFFF, 0xF3F7FB, 0xE3F0FB, 0xA8CCEE, 0xFFFFFF, 0x7EA6D2, 0x000000);
					default: return Make(0xFFFFFF, 0xECE9D8, 0xD8D2BD, 0x000000, 0x808080, 0xFFFFFF, 0xF5F5F5, 0xA0C0F0, 0x6080D0, 0xFFFFFF, 0x4060A0, 0x000000);
				}
			}

			private static ThemeColors Make(int back, int header1, int header2, int headerText, int line,
				int cell, int cellAlt, int itemHeader1, int itemHeader2, int itemFill, int itemBorder, int itemText)
			{
				var colors = new ThemeColors();
				colors.Back = Rgb(back);
				colors.Header1 = Rgb(header1);
				colors.Header2 = Rgb(header2);
				colors.HeaderText = Rgb(headerText);
				colors.Line = Rgb(line);
				colors.Cell = Rgb(cell);
				colors.CellAlt = Rgb(cellAlt);
				colors.ItemHeader1 = Rgb(itemHeader1);
				colors.ItemHeader2 = Rgb(itemHeader2);
				colors.ItemFill = Rgb(itemFill);
				colors.ItemBorder = Rgb(itemBorder);
				colors.ItemText = Rgb(itemText);
				return colors;
			}

			private static Color Rgb(int rgb)
			{
				return Color.FromArgb(255, Color.FromArgb(rgb));
			}
		}

		#endregion

		/// <summary>
		/// Height of the footer strip under every view.
		/// </summary>
		internal const int FooterSize = 8;

		private CalendarLayout _layout;
		private ThemeColors _themeColors;
		private Style _themeItemStyle;
		private Style _themeSelectedItemStyle;
		private Style _themeElementStyle;
		private Dictionary<Type, IItemViewer> _viewers = new Dictionary<Type, IItemViewer>();
	}
}
