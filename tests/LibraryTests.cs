using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using MindFusion.Charting;
using MindFusion.Charting.Design.Example;
using Xunit;
using static Tests.Helpers;

using P009 = MindFusion.Scheduling.WinForms.Samples.CS.ICalendarFormat;

namespace Tests
{
	/// <summary>
	/// The two libraries as their hosts use them: 006's editor on the example's PropertyGrid and
	/// 009's dialog.
	/// </summary>
	public class LibraryTests
	{
		// 006: the editor of the Shapes property paints the first shape, and hands back a new
		// ShapeCollection from the collection editor, between Changing and Changed.
		[Fact]
		public void Part006_ShapeCollectionEditorPaintsAndHandsBackACopy()
		{
			Open(() => new ExampleForm(), form =>
			{
				var holder = (ShapeHolder)Field<PropertyGrid>(form, "_grid").SelectedObject;
				PropertyDescriptor property = TypeDescriptor.GetProperties(holder)["Shapes"];
				var editor = (UITypeEditor)property.GetEditor(typeof(UITypeEditor));
				Assert.True(editor.GetPaintValueSupported(null));
				Assert.NotEqual(Paint(editor, holder.Shapes), Paint(editor, new ShapeCollection(new[] { Shape.Diamond, Shape.Ellipse })));

				var context = new Context { Instance = holder, PropertyDescriptor = property };
				Answer<Form>(dialog => dialog.AcceptButton.PerformClick());
				var edited = Assert.IsType<ShapeCollection>(editor.EditValue(context, context, holder.Shapes));
				Assert.NotSame(holder.Shapes, edited);
				Assert.Equal("Ellipse Diamond", string.Join(" ", edited));
				Assert.Equal("Changing Dialog Changed", string.Join(" ", context.Calls));
			});
		}

		[Fact]
		public void Part009_ICalendarFormat()
		{
			Open(() => new P009.LicenseForm(), form =>
			{
				Assert.True(form.IsHandleCreated);
				Assert.Equal("DDay.iCal License", form.Text);
			});
		}

		#region Helpers

		/// <summary>
		/// The preview's pixels, as the grid has it painted in a 40x20 box.
		/// </summary>
		static int[] Paint(UITypeEditor editor, ShapeCollection shapes)
		{
			using (var bitmap = new Bitmap(40, 20))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
					editor.PaintValue(new PaintValueEventArgs(null, shapes, graphics, new Rectangle(0, 0, 40, 20)));
				return Enumerable.Range(0, 800).Select(i => bitmap.GetPixel(i % 40, i / 40).ToArgb()).ToArray();
			}
		}

		/// <summary>
		/// The designer's side: records the change notifications and shows the editor's dialog.
		/// </summary>
		class Context : ITypeDescriptorContext, IWindowsFormsEditorService
		{
			public List<string> Calls = new List<string>();

			public IContainer Container { get { return null; } }
			public object Instance { get; set; }
			public PropertyDescriptor PropertyDescriptor { get; set; }

			public bool OnComponentChanging()
			{
				Calls.Add("Changing");
				return true;
			}

			public void OnComponentChanged()
			{
				Calls.Add("Changed");
			}

			public object GetService(Type type)
			{
				return type == typeof(IWindowsFormsEditorService) ? this : null;
			}

			public DialogResult ShowDialog(Form dialog)
			{
				Calls.Add("Dialog");
				return dialog.ShowDialog();
			}

			public void DropDownControl(Control control)
			{
			}

			public void CloseDropDown()
			{
			}
		}

		#endregion
	}
}
