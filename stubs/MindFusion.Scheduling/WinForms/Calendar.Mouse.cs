// Stand-in for the missing calendar library (see README): mouse interaction.
namespace MindFusion.Scheduling.WinForms
{
	public partial class Calendar
	{
		/// <summary>
		/// Drops a drag under way.
		/// </summary>
		public void ResetDrag()
		{
		}
	}
}
