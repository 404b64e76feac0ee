using System.Windows.Forms;

namespace MindFusion.Scheduling.WinForms.Samples.CS.AdvancedItemDrawing
{
	/// <summary>
	/// In-place editor of CustomAppointment headers: the calendar places it over the item with the
	/// header as its text and takes the text back when editing ends.
	/// </summary>
	public class ItemEditorEx : TextBox
	{
	}
}
