// Our own stand-in for the missing charting library: only the shapes that the design-time
// ShapeCollectionEditor (006) previews.

namespace MindFusion.Charting
{
	/// <summary>
	/// The shape of a chart element.
	/// </summary>
	public enum Shape
	{
		Ellipse,
		Diamond,
		Rectangle,
		Triangle
	}
}
