using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace MindFusion.Charting.Design.Example
{
	/// <summary>
	/// The object the grid shows: its Shapes property is edited with ShapeCollectionEditor.
	/// </summary>
	public class ShapeHolder
	{
		ShapeCollection _shapes = new ShapeCollection(new Shape[] { Shape.Ellipse, Shape.Diamond });

		[Editor(typeof(ShapeCollectionEditor), typeof(UITypeEditor))]
		public ShapeCollection Shapes
		{
			get { return _shapes; }
			set { _shapes = value; }
		}
	}

	/// <summary>
	/// A PropertyGrid on a ShapeHolder: the grid paints the first shape beside Shapes, and its
	/// "..." button opens the collection editor.
	/// </summary>
	public class ExampleForm : Form
	{
		PropertyGrid _grid;

		public ExampleForm()
		{
			_grid = new PropertyGrid();
			_grid.Dock = DockStyle.Fill;
			_grid.SelectedObject = new ShapeHolder();
			Controls.Add(_grid);
			ClientSize = new Size(320, 240);
			Text = "ShapeCollectionEditor";
		}
	}

	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new ExampleForm());
		}
	}
}
