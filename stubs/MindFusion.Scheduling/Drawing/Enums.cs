// Stand-in for the missing calendar library (see README).
namespace MindFusion.Drawing
{
	/// <summary>
	/// Where an image sits in a rectangle. Top, Left, Right and Bottom are the middle of that
	/// side; None (-1) draws no image.
	/// </summary>
	public enum ImageAlignment
	{
		None = -1,
		TopLeft,
		TopCenter,
		TopRight,
		MiddleLeft,
		MiddleRight,
		BottomLeft,
		BottomCenter,
		BottomRight,
		Top = TopCenter,
		Left = MiddleLeft,
		Right = MiddleRight,
		Bottom = BottomCenter
	}

	/// <summary>
	/// Horizontal placement of a text line; MiddleLeft is what an unset style gives.
	/// </summary>
	public enum TextAlignment
	{
		MiddleLeft,
		Center
	}
}
