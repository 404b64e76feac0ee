using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MindFusion.Charting;
using MindFusion.Charting.Design;
using MindFusion.Charting.Design.Example;
using MindFusion.Scheduling;
using MindFusion.Scheduling.WinForms;
using Xunit;
using static Tests.Helpers;

using P001 = MindFusion.Scheduling.WinForms.Samples.CS.AdvancedItemDrawing;
using P002 = MindFusion.Scheduling.WinForms.Samples.CS.AdvancedViewers;
using P003 = MindFusion.Scheduling.WinForms.Samples.CS.CustomDrawElements;
using P004 = MindFusion.Scheduling.WinForms.Samples.CS.CustomViewers;
using P005 = MindFusion.Scheduling.WinForms.Samples.CS.MinApp;
using P007 = MindFusion.Scheduling.WinForms.Samples.CS.Recurrence;
using P008 = MindFusion.Scheduling.WinForms.Samples.CS.GoogleCalendar;
using P009 = MindFusion.Scheduling.WinForms.Samples.CS.ICalendarFormat;
using P010 = MindFusion.Scheduling.WinForms.Samples.CS.ResourceSchedule;

namespace Tests
{
	/// <summary>
	/// Each part's window, built as its start builds it and shown, holds the calendar its code sets up.
	/// </summary>
	public class StartTests
	{
		[Fact]
		public void Part001_AdvancedItemDrawing()
		{
			Open(() => new P001.MainForm(), form =>
			{
				Calendar calendar = Field<Calendar>(form, "calendar");
				Assert.Equal(new DateTime(2008, 2, 21), calendar.Date);
				Assert.Equal(5, calendar.Schedule.Items.Count);
				foreach (Item item in calendar.Schedule.Items)
					Assert.NotNull(Assert.IsType<P001.CustomAppointment>(item).ContentsImage);
			});
		}

		[Fact]
		public void Part002_AdvancedViewers()
		{
			Open(() => new P002.MainForm(), form =>
			{
				Calendar calendar = Field<Calendar>(form, "_calendar");
				Assert.Equal(typeof(P002.TreeAppointment), calendar.InteractiveItemType);
				Assert.Equal(new DateTime(2006, 11, 6), calendar.Date);
			});
		}

		[Fact]
		public void Part003_CustomDrawElements()
		{
			Open(() => new P003.MainForm(), form =>
			{
				Assert.Equal(10, Field<ListView>(form, "list").Items.Count);
				Calendar calendar = Field<Calendar>(form, "calendar");
				Assert.Equal(2, calendar.Resources.Count);
				Assert.Equal(5, calendar.Schedule.Items.Count);
			});
		}

		[Fact]
		public void Part004_CustomViewers()
		{
			Open(() => new P004.MainForm(), form =>
			{
				Calendar calendar = Field<Calendar>(form, "_calendar");
				Assert.Equal(14, calendar.VScrollPos);
				Assert.Equal(2, calendar.Schedule.Items.Count);
				foreach (Item item in calendar.Schedule.Items)
					Assert.Equal("MyItem", item.GetType().Name);
				// LetterViewer loads the "Letter" image once, in its static constructor.
				Type viewer = typeof(P004.MainForm).Assembly.GetType(typeof(P004.MainForm).Namespace + ".LetterViewer");
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(viewer.TypeHandle);
				Assert.NotNull(viewer.GetField("Image", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
			});
		}

		[Fact]
		public void Part005_MinApp()
		{
			string dataFile = null;
			try
			{
				Open(() => new P005.MainForm(), form =>
				{
					dataFile = Field<string>(form, "_dataFile");
					Assert.Equal(CalendarView.WeekRange, Field<Calendar>(form, "_calendar").CurrentView);
					Assert.NotNull(Field<ToolStripButton>(form, "btnMonthly").Image);
					// Closing saves the schedule beside the executable.
					form.Close();
					Assert.True(File.Exists(dataFile));
				});
			}
			finally
			{
				if (dataFile != null)
					File.Delete(dataFile);
			}
		}

		[Fact]
		public void Part006_ChartingDesignExample()
		{
			Open(() => new ExampleForm(), form =>
			{
				ShapeHolder holder = (ShapeHolder)Field<PropertyGrid>(form, "_grid").SelectedObject;
				Assert.Equal(2, holder.Shapes.Count);
				Assert.Equal(Shape.Diamond, holder.Shapes[1]);
				object editor = TypeDescriptor.GetProperties(holder)["Shapes"].GetEditor(typeof(UITypeEditor));
				Assert.IsType<ShapeCollectionEditor>(editor);
			});
		}

		[Fact]
		public void Part007_Recurrence()
		{
			Open(() => new P007.MainForm(), form =>
			{
				Calendar calendar = Field<Calendar>(form, "_calendar");
				Assert.Equal(CalendarView.SingleMonth, calendar.CurrentView);
				Assert.Equal(DateTime.Today, calendar.Date);
				Assert.NotNull(Field<object>(form, "_worker"));
			});
		}

		[Fact]
		public void Part008_GoogleCalendar()
		{
			Open(() => new P008.MainForm(), form =>
			{
				Calendar calendar = Field<Calendar>(form, "calendar1");
				Assert.True(calendar.EnableDragCreate);
				Assert.Equal(5, calendar.TimetableSettings.Dates.Count);
				Assert.Equal(new DateTime(2011, 6, 25), calendar.TimetableSettings.Dates[0]);
				Assert.True((calendar.CustomDraw & CustomDrawElements.TimetableCell) != 0);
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

		[Fact]
		public void Part010_ResourceSchedule()
		{
			Open(() => new P010.MainForm(), form =>
			{
				Calendar calendar = Field<Calendar>(form, "calendar");
				Assert.Equal(CalendarView.ResourceView, calendar.CurrentView);
				Assert.Equal(8, calendar.Resources.Count);
				Assert.Equal(6, calendar.Schedule.Items.Count);
			});
		}

	}
}
