// Stand-in for the missing calendar library (see README): the about box that the parts' Help >
// About finds by name.
using System.Drawing;
using System.Windows.Forms;

namespace MindFusion.Scheduling.WinForms
{
	public class AboutForm : Form
	{
		public AboutForm()
		{
			Text = "About";
			ClientSize = new Size(320, 110);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;

			var label = new Label();
			label.Text = "Calendar control: the samples' own stand-in for the calendar library, " +
				"written from what the samples use.";
			label.SetBounds(12, 12, 296, 50);

			var ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(233, 72, 75, 25);

			Controls.Add(label);
			Controls.Add(ok);
			AcceptButton = ok;
			CancelButton = ok;
		}
	}
}
