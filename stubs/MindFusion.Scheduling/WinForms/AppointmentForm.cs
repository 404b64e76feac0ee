// Stand-in for the missing calendar library (see README): the dialog that edits an appointment's
// header, description, start, end and all-day flag. OK writes them back; Cancel leaves the item.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MindFusion.Scheduling.WinForms
{
	public class AppointmentForm : Form
	{
		public AppointmentForm(Schedule schedule)
		{
			_schedule = schedule;

			Text = "Appointment";
			ClientSize = new Size(360, 226);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;

			_header = new TextBox();
			_description = new TextBox();
			_description.Multiline = true;
			_description.ScrollBars = ScrollBars.Vertical;
			_start = DatePicker();
			_end = DatePicker();
			_allDay = new CheckBox();
			_allDay.Text = "All-day event";

			AddRow("Subject:", _header, 12, 20);
			AddRow("Description:", _description, 40, 70);
			AddRow("Start:", _start, 118, 20);
			AddRow("End:", _end, 146, 20);
			_allDay.SetBounds(92, 172, 200, 20);
			Controls.Add(_allDay);

			var ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(192, 194, 75, 25);
			ok.Click += (sender, e) => Apply();
			var cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(273, 194, 75, 25);
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>
		/// The appointment the dialog shows and, on OK, changes.
		/// </summary>
		public void SetAppointment(Appointment appointment)
		{
			_appointment = appointment;
			if (appointment == null)
				return;
			_header.Text = appointment.HeaderText ?? "";
			_description.Text = appointment.DescriptionText ?? "";
			_start.Value = Clamp(appointment.StartTime);
			_end.Value = Clamp(appointment.EndTime);
			_allDay.Checked = appointment.AllDayEvent;
		}

		private void Apply()
		{
			if (_appointment == null)
				return;
			_appointment.HeaderText = _header.Text;
			_appointment.DescriptionText = _description.Text;
			_appointment.StartTime = _start.Value;
			_appointment.EndTime = _end.Value < _start.Value ? _start.Value : _end.Value;
			_appointment.AllDayEvent = _allDay.Checked;
			// A changed occurrence is kept in place of the one its recurrence makes.
			if (_appointment.RecurrenceState == RecurrenceState.Occurrence)
				_appointment.Recurrence.MarkException(_appointment, false);
			if (_schedule != null)
				_schedule.OnChanged();
		}

		private void AddRow(string text, Control control, int y, int height)
		{
			var label = new Label();
			label.Text = text;
			label.SetBounds(12, y + 3, 78, 16);
			control.SetBounds(92, y, 256, height);
			Controls.Add(label);
			Controls.Add(control);
		}

		private static DateTimePicker DatePicker()
		{
			var picker = new DateTimePicker();
			picker.Format = DateTimePickerFormat.Custom;
			picker.CustomFormat = "dd MMM yyyy  HH:mm";
			return picker;
		}

		private static DateTime Clamp(DateTime value)
		{
			if (value < DateTimePicker.MinimumDateTime)
				return DateTimePicker.MinimumDateTime;
			if (value > DateTimePicker.MaximumDateTime)
				return DateTimePicker.MaximumDateTime;
			return value;
		}

		private Schedule _schedule;
		private Appointment _appointment;
		private TextBox _header;
		private TextBox _description;
		private DateTimePicker _start;
		private DateTimePicker _end;
		private CheckBox _allDay;
	}
}
