// Our own stand-in for the missing charting library: a typed list of Shape values, as the
// design-time ShapeCollectionEditor (006) edits, copies and clones it.

using System.Collections;
using System.Collections.ObjectModel;

namespace MindFusion.Charting
{
	/// <summary>
	/// A list of Shape values.
	/// </summary>
	public class ShapeCollection : Collection<Shape>
	{
		public ShapeCollection()
		{
		}

		/// <summary>
		/// Copies the Shape values of the given list; null gives an empty collection.
		/// </summary>
		public ShapeCollection(IList list)
		{
			if (list == null)
				return;
			foreach (object shape in list)
				Add((Shape)shape);
		}

		/// <summary>
		/// Returns a new collection holding the same shapes.
		/// </summary>
		public ShapeCollection Clone()
		{
			return new ShapeCollection(this);
		}
	}
}
