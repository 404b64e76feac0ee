/*
 * A design-time editor for a collection of Shape values. Editing is handed to an inner editor
 * built for ShapeCollection, and the change is wrapped in component change notifications. The
 * result is normalised to a ShapeCollection and returned as a clone. For the property grid, it
 * paints a small grey glyph of the collection's first shape.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace MindFusion.Charting.Design
{
	/// <include file='doc.xml' path='//Class[@name="ShapeCollectionEditor"]/*' />
	public class ShapeCollectionEditor : CollectionEditor
	{
		/// <summary>
		/// Inner editor typed to ShapeCollection. EditValue and GetEditStyle delegate to it, while
		/// this class supplies the item type, the selection rule and the painting.
		/// </summary>
		CollectionEditor _editor = new CollectionEditor(typeof(ShapeCollection));

		/// <include file='doc.xml' path='//Constructor[@name="ShapeCollectionEditor_Type"]/*' />
		public ShapeCollectionEditor(Type type) : base(type)
		{ 
		}

		/// <include file='doc.xml' path='//Method[@name="ShapeCollectionEditor_EditValue"]/*' />
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// A null value skips the notifications and goes straight to the base editor.
			if (value != null)
			{
				context.OnComponentChanging();
				value = _editor.EditValue(context, provider, value);
				ShapeCollection shapes = value as ShapeCollection;
				// If the inner editor hands back some other list, its items are wrapped into a
				// ShapeCollection.
				if (shapes == null)
					shapes = new ShapeCollection(value as IList);

				context.OnComponentChanged();
				// The caller gets a clone, not the instance the dialog edited.
				return shapes.Clone();
			}
			else
				return base.EditValue(context, provider, value);
		}

		/// <include file='doc.xml' path='//Method[@name="ShapeCollectionEditor_GetEditStyle"]/*' />
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
            return _editor.GetEditStyle(context);
		}

		/// <summary>Returns a value indicating whether the values in the collection supports multiple selection at design-time.</summary>
		/// <returns><c>true</c> if the items in the collection support multiple values; otherwise, <c>false</c>.</returns>
		protected override bool CanSelectMultipleInstances()
		{
			// Items can only be selected one at a time in the editor.
			return false;
		}

		/// <summary>Returns the type of the value in the collection.</summary>
		/// <returns>The type of the value in the collection.</returns>
		protected override Type CreateCollectionItemType()
		{
			return typeof(Shape);
		}

		/// <include file='doc.xml' path='//Method[@name="ShapeCollectionEditor_GetPaintValueSupported"]/*' />
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <include file='doc.xml' path='//Method[@name="ShapeCollectionEditor_PaintValue"]/*' />
		public override void PaintValue(System.Drawing.Design.PaintValueEventArgs e)
		{
			ShapeCollection shapes = e.Value as ShapeCollection;
			if (shapes == null)
				shapes = new ShapeCollection(e.Value as IList);
			// An empty collection leaves the enum's default value, which is then drawn if it
			// matches a case.
			Shape shape = default(Shape);
			if (shapes.Count > 0)
				shape = shapes[0];

			// The glyph is a square of side size, centred horizontally. For bounds Left 0, Top 0,
			// Width 20, Height 14: x=10, y=2, size=10, so it spans 5..15 across and 2..12 down.
			int x = e.Bounds.Left + e.Bounds.Width / 2;
			int y = e.Bounds.Top + 2;
			int size = e.Bounds.Size.Height - 4;
			Pen borderPen = new Pen(Color.Black);
			SolidBrush fillBrush = new SolidBrush(Color.LightGray);
            // A value matching no case draws nothing, but the pen and brush are still disposed.
            switch (shape)
            {
				case Shape.Ellipse:
					e.Graphics.FillEllipse(fillBrush, x - size / 2, y, size, size);
					e.Graphics.DrawEllipse(borderPen, x - size / 2, y, size, size);
					break;
				case Shape.Diamond:
					// The points run top, right, bottom, left.
					PointF[] diamond = new PointF[4];
					diamond[0] = new PointF(x, y);
					diamond[1] = new PointF(x + size / 2, y + size / 2);
					diamond[2] = new PointF(x, y + size);
					diamond[3] = new PointF(x - size / 2, y + size / 2);
					e.Graphics.FillPolygon(fillBrush, diamond);
					e.Graphics.DrawPolygon(borderPen, diamond);
					break;
				case Shape.Rectangle:
					e.Graphics.FillRectangle(fillBrush, x - size / 2, y, size, size);
					e.Graphics.DrawRectangle(borderPen, x - size / 2, y, size, size);
					break;
				case Shape.Triangle:
					PointF[] triangle = new PointF[3];
					triangle[0] = new PointF(x, y);
					triangle[1] = new PointF(x + size / 2, y + size);
					triangle[2] = new PointF(x - size / 2, y + size);
					e.Graphics.FillPolygon(fillBrush, triangle);
					e.Graphics.DrawPolygon(borderPen, triangle);
					break;
			}
					
			borderPen.Dispose();
			fillBrush.Dispose();
		}
	}
}
