// Stand-in for the missing calendar library (see README): the dialog that edits an appointment.
using System.Windows.Forms;

namespace MindFusion.Scheduling.WinForms
{
	public class AppointmentForm : Form
	{
		public AppointmentForm(Schedule schedule)
		{
			_schedule = schedule;
		}

		public void SetAppointment(Appointment appointment)
		{
			_appointment = appointment;
		}

		private Schedule _schedule;
		private Appointment _appointment;
	}
}
