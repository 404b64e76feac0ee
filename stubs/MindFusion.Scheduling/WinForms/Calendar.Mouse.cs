// Stand-in for the missing calendar library (see README): mouse interaction. Items are selected,
// clicked and moved, empty cells selected and new items drawn on them, headers edited in place,
// more-items cues clicked, tooltips shown and views scrolled, all on the layout last drawn.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MindFusion.Scheduling.WinForms
{
	public partial class Calendar
	{
		/// <summary>
		/// Drops a drag under way: an item stays where it was moved to, selected cells stay
		/// selected, and nothing is created or edited by the mouse button's release.
		/// </summary>
		public void ResetDrag()
		{
			_dragMode = DragMode.None;
			_dragItem = null;
			_dragMoved = false;
			_editOnClick = false;
		}

		#region Mouse

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Mono goes on counting clicks when a dialog took the button's last release: a
			// second click counts only where and when it follows the first closely.
			int now = Environment.TickCount;
			Size near = SystemInformation.DoubleClickSize;
			if (e.Clicks > 1 && ((uint)(now - _downTime) > (uint)SystemInformation.DoubleClickTime ||
				Math.Abs(e.X - _downPoint.X) > near.Width || Math.Abs(e.Y - _downPoint.Y) > near.Height))
				e = new MouseEventArgs(e.Button, 1, e.X, e.Y, e.Delta);
			_downTime = now;

			EndInplaceEdit(true);
			StopEditTimer();
			ResetDrag();
			_downPoint = e.Location;

			CalendarLayout layout = CurrentLayout;
			LayoutCue cue = layout.Cues.Find(c => c.Bounds.Contains(e.Location));
			Item item = GetItemAt(e.Location);
			LayoutCell cell = CellAt(e.Location);
			base.OnMouseDown(e);

			if (cue != null)
			{
				if (e.Button == MouseButtons.Left)
					OnHiddenItemClick(new DateEventArgs(cue.Date));
			}
			else if (item != null)
			{
				MouseDownOnItem(item, cell, e);
			}
			else
			{
				if (_selectedItem != null)
				{
					_selectedItem = null;
					Invalidate();
				}
				if (cell != null && e.Button == MouseButtons.Left && SelectionEnabled)
				{
					_dragMode = DragMode.Selecting;
					_anchorCell = cell;
					SelectCells(cell, cell);
				}
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			if (_dragMode == DragMode.None)
			{
				UpdateTooltip(e.Location);
				return;
			}

			HideTooltip();
			if (!_dragMoved && Math.Abs(e.X - _downPoint.X) <= DragThreshold && Math.Abs(e.Y - _downPoint.Y) <= DragThreshold)
				return;

			if (_dragMode == DragMode.Item && !_dragMoved)
			{
				// Items with no cell under them (info-header bars) and locked ones stay put.
				if (_anchorCell == null || _dragItem.Locked || !_dragItem.AllowMove)
				{
					ResetDrag();
					return;
				}
				var args = new ItemModifyConfirmEventArgs(_dragItem);
				OnItemModifying(args);
				if (!args.Confirm || _dragMode != DragMode.Item)
				{
					ResetDrag();
					return;
				}
				// A moved occurrence is kept in place of the one its recurrence makes.
				if (_dragItem.RecurrenceState == RecurrenceState.Occurrence)
					_dragItem.Recurrence.MarkException(_dragItem, false);
			}
			_dragMoved = true;
			_editOnClick = false;

			LayoutCell cell = CellAt(e.Location);
			if (cell == null)
				return;
			if (_dragMode == DragMode.Item)
			{
				TimeSpan offset = cell.Start - _anchorCell.Start;
				_dragItem.StartTime = _dragItemStart + offset;
				_dragItem.EndTime = _dragItemEnd + offset;
				Invalidate();
			}
			else if (_dragMode == DragMode.Selecting)
			{
				SelectCells(_anchorCell, cell);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			DragMode mode = _dragMode;
			bool moved = _dragMoved;
			Item item = _dragItem;
			bool edit = _editOnClick;
			ResetDrag();

			if (mode == DragMode.Selecting && moved && (AllowInplaceCreate || EnableDragCreate))
				CreateItem();
			else if (mode == DragMode.Item && !moved && edit && AllowInplaceEdit)
				StartEditTimer(item);

			base.OnMouseUp(e);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			StopEditTimer();
			base.OnMouseDoubleClick(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			HideTooltip();
			base.OnMouseLeave(e);
		}

		/// <summary>
		/// The timetable scrolls by cells, the list, week-range and resource views by rows or
		/// cells.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			int steps = -e.Delta / 120;
			if (_currentView == CalendarView.Timetable)
			{
				// Down to where the last cell of the day reaches the bottom.
				int cells = (int)(TimeSpan.TicksPerDay / Math.Max(1, _timetableSettings.CellTime.Ticks));
				CalendarLayout layout = CurrentLayout;
				int top = layout.Cells.Count > 0 ? layout.Cells[0].Bounds.Top : 0;
				int shown = (ClientSize.Height - FooterSize - top) / Math.Max(1, _timetableSettings.CellSize);
				int last = Math.Max(0, Math.Max(_vScrollPos, cells - shown));
				VScrollPos = Math.Min(last, _vScrollPos + steps * SystemInformation.MouseWheelScrollLines);
			}
			else if (_currentView == CalendarView.List || _currentView == CalendarView.WeekRange ||
				_currentView == CalendarView.ResourceView)
			{
				_scroll = Math.Max(0, _scroll + steps);
				Invalidate();
			}
			base.OnMouseWheel(e);
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			StopEditTimer();
			if (_toolTip != null)
			{
				_toolTip.Dispose();
				_toolTip = null;
			}
			base.OnHandleDestroyed(e);
		}

		/// <summary>
		/// ItemSelecting, then the item is selected and ItemClick raised; a left button may then
		/// drag it, or, when it was selected already, a click edits it in place.
		/// </summary>
		private void MouseDownOnItem(Item item, LayoutCell cell, MouseEventArgs e)
		{
			bool wasSelected = item == _selectedItem;
			if (!wasSelected)
			{
				var args = new ItemConfirmEventArgs(item);
				OnItemSelecting(args);
				if (!args.Confirm)
					return;
				_selectedItem = item;
				_selectionStart = null;
				Invalidate();
			}

			if (e.Button == MouseButtons.Left)
			{
				// ItemClick may drop this through ResetDrag.
				_dragMode = DragMode.Item;
				_dragItem = item;
				_dragItemStart = item.StartTime;
				_dragItemEnd = item.EndTime;
				_anchorCell = cell;
				_editOnClick = wasSelected && e.Clicks == 1 && !item.Locked;
			}

			Rectangle bounds = GetItemBounds(item);
			OnItemClick(new ItemMouseEventArgs(item, e.Button, e.Clicks, e.X - bounds.X, e.Y - bounds.Y));
		}

		#endregion

		#region Cells and creation

		private bool SelectionEnabled
		{
			get
			{
				State state = _selection.Enabled;
				return state != State.Never && state != State.Disabled && state != State.Off;
			}
		}

		private LayoutCell CellAt(Point point)
		{
			return CurrentLayout.Cells.Find(c => c.Bounds.Contains(point));
		}

		/// <summary>
		/// Selects the time from the earlier of two cells to the end of the later, on the first
		/// one's resource.
		/// </summary>
		private void SelectCells(LayoutCell anchor, LayoutCell cell)
		{
			_selectionStart = cell.Start < anchor.Start ? cell.Start : anchor.Start;
			_selectionEnd = cell.End > anchor.End ? cell.End : anchor.End;
			_selectionResource = anchor.Resource;
			Invalidate();
		}

		/// <summary>
		/// Makes an item of InteractiveItemType over the selected time, then edits it in place.
		/// </summary>
		private void CreateItem()
		{
			if (_selectionStart == null)
				return;
			Item item = (Item)Activator.CreateInstance(InteractiveItemType ?? typeof(Appointment), true);
			item.StartTime = _selectionStart.Value;
			item.EndTime = _selectionEnd;
			if (_selectionResource != null)
				item.Resources.Add(_selectionResource);
			_selectionStart = null;
			_schedule.Items.Add(item);
			_selectedItem = item;
			Invalidate();
			OnItemCreated(new ItemEventArgs(item));
			if (AllowInplaceEdit)
				StartInplaceEdit(item);
		}

		#endregion

		#region In-place editing

		/// <summary>
		/// A click on a selected item edits it once the double-click time has passed, so that
		/// a double click does not.
		/// </summary>
		private void StartEditTimer(Item item)
		{
			StopEditTimer();
			_editTimer = new Timer();
			_editTimer.Interval = Math.Max(1, SystemInformation.DoubleClickTime);
			_editTimer.Tick += (sender, e) =>
			{
				StopEditTimer();
				if (item == _selectedItem)
					StartInplaceEdit(item);
			};
			_editTimer.Start();
		}

		private void StopEditTimer()
		{
			if (_editTimer == null)
				return;
			_editTimer.Dispose();
			_editTimer = null;
		}

		/// <summary>
		/// After ItemInplaceEditStarting, places the editor that the item class's [ItemEditor]
		/// names, else a TextBox, over the item with its header (see ItemEditorAttribute).
		/// </summary>
		private void StartInplaceEdit(Item item)
		{
			EndInplaceEdit(true);
			var args = new ItemConfirmEventArgs(item);
			OnItemInplaceEditStarting(args);
			if (!args.Confirm)
				return;
			Rectangle bounds = GetItemBounds(item);
			if (bounds.Width <= 0 || bounds.Height <= 0)
				return;

			var attribute = (ItemEditorAttribute)Attribute.GetCustomAttribute(item.GetType(), typeof(ItemEditorAttribute), true);
			Type type = attribute != null ? attribute.EditorType : typeof(TextBox);
			Control editor = (Control)Activator.CreateInstance(type, true);
			editor.Bounds = bounds;
			editor.Text = item.HeaderText ?? "";
			editor.PreviewKeyDown += (sender, e) =>
			{
				if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
					e.IsInputKey = true;
			};
			editor.KeyDown += (sender, e) =>
			{
				if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
				{
					e.Handled = e.SuppressKeyPress = true;
					EndInplaceEdit(e.KeyCode == Keys.Enter);
					Focus();
				}
			};
			editor.LostFocus += (sender, e) => EndInplaceEdit(true);

			_editor = editor;
			_editItem = item;
			Controls.Add(editor);
			editor.Focus();
			var textBox = editor as TextBoxBase;
			if (textBox != null)
				textBox.SelectAll();
		}

		/// <summary>
		/// Removes the editor, first making its text the item's header when commit is set.
		/// </summary>
		private void EndInplaceEdit(bool commit)
		{
			Control editor = _editor;
			Item item = _editItem;
			if (editor == null)
				return;
			_editor = null;
			_editItem = null;

			if (commit)
			{
				item.HeaderText = editor.Text;
				if (item.RecurrenceState == RecurrenceState.Occurrence)
					item.Recurrence.MarkException(item, false);
			}
			Controls.Remove(editor);
			// The editor may be in one of its own event handlers.
			if (IsHandleCreated)
				BeginInvoke(new MethodInvoker(editor.Dispose));
			else
				editor.Dispose();
			Invalidate();
		}

		#endregion

		#region Tooltips

		/// <summary>
		/// On entering an item, ItemTooltipDisplaying, then its Tooltip shown when not empty.
		/// </summary>
		private void UpdateTooltip(Point point)
		{
			if (!ShowToolTips)
				return;
			Item item = GetItemAt(point);
			if (item == _tooltipItem)
				return;
			HideTooltip();
			_tooltipItem = item;
			if (item == null)
				return;

			var args = new ItemTooltipEventArgs(item);
			OnItemTooltipDisplaying(args);
			if (string.IsNullOrEmpty(args.Tooltip))
				return;
			if (_toolTip == null)
				_toolTip = new ToolTip();
			_toolTip.Show(args.Tooltip, this, point.X + 12, point.Y + 18, TooltipDuration);
		}

		private void HideTooltip()
		{
			_tooltipItem = null;
			if (_toolTip != null)
				_toolTip.Hide(this);
		}

		#endregion

		#region Fields

		private enum DragMode
		{
			None,
			Item,
			Selecting
		}

		/// <summary>
		/// Pixels the mouse moves with a button down before a drag begins.
		/// </summary>
		private const int DragThreshold = 4;
		private const int TooltipDuration = 5000;

		private DragMode _dragMode;
		private bool _dragMoved;
		private Point _downPoint;
		private int _downTime;
		/// <summary>
		/// The cell under the mouse-down point: where a cell selection or an item move is
		/// measured from.
		/// </summary>
		private LayoutCell _anchorCell;
		private Item _dragItem;
		private DateTime _dragItemStart;
		private DateTime _dragItemEnd;
		private bool _editOnClick;
		private Timer _editTimer;
		private Control _editor;
		private Item _editItem;
		private ToolTip _toolTip;
		private Item _tooltipItem;

		#endregion
	}
}
