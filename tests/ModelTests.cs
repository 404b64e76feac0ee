using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MindFusion.Scheduling;
using MindFusion.Scheduling.WinForms;
using MindFusion.Scheduling.WinForms.Samples.CS.AdvancedItemDrawing;
using Xunit;
using static Tests.Helpers;
using AdvancedItemDrawingForm = MindFusion.Scheduling.WinForms.Samples.CS.AdvancedItemDrawing.MainForm;
using MinAppForm = MindFusion.Scheduling.WinForms.Samples.CS.MinApp.MainForm;

namespace Tests
{
	/// <summary>
	/// The stand-in's model (schedule, items, recurrence, save and load) through the parts' own code.
	/// </summary>
	public class ModelTests
	{
		#region What the parts do

		// 005: closing saves Schedule.dat beside the exe; the next start loads it.
		[Fact]
		public void MinApp_ClosingSavesAndNextStartLoads()
		{
			string file = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Schedule.dat");
			File.Delete(file);
			DateTime start = new DateTime(2005, 8, 17, 10, 0, 0);
			try
			{
				Sta.Run(() =>
				{
					using (var form = new MinAppForm())
					{
						form.Show();
						Field<Calendar>(form, "_calendar").Schedule.Items.Add(
							new Appointment { HeaderText = "Dentist", StartTime = start, EndTime = start.AddHours(1) });
						form.Close();
					}
					Assert.True(File.Exists(file));

					using (var form = new MinAppForm())
					{
						form.Show();
						Item item = Assert.Single(Field<Calendar>(form, "_calendar").Schedule.Items);
						Assert.Equal("Dentist", item.HeaderText);
						Assert.Equal(start, item.StartTime);
						Assert.Equal(start.AddHours(1), item.EndTime);
						form.Close();
					}
				});
			}
			finally
			{
				File.Delete(file);
			}
		}

		// 001: the form's CustomAppointments ("roundapp") saved and loaded, binary and XML,
		// and cloned, keep radius, transparency, header images, contents image and alignment.
		[Theory]
		[InlineData(ContentType.Binary)]
		[InlineData(ContentType.Xml)]
		public void AdvancedItemDrawing_SaveLoadAndCloneKeepTheLook(ContentType type)
		{
			string file = Path.GetTempFileName();
			try
			{
				Sta.Run(() =>
				{
					using (var form = new AdvancedItemDrawingForm())
					{
						Schedule schedule = Field<Calendar>(form, "calendar").Schedule;
						int i = 0;
						foreach (CustomAppointment appointment in schedule.Items)
						{
							appointment.Radius = 2 + i;
							appointment.Transparency = 30 + 10 * i++;
						}
						List<string> saved = schedule.Items.Cast<CustomAppointment>().Select(Look).ToList();
						Assert.Equal(5, saved.Count);

						schedule.SaveTo(file, type);
						Assert.Contains("roundapp", File.ReadAllText(file));
						var loaded = new Schedule();
						loaded.LoadFrom(file, type);

						Assert.Equal(saved, loaded.Items.Cast<CustomAppointment>().Select(Look));
						Assert.Equal(saved, schedule.Items.Select(a => Look((CustomAppointment)a.Clone())));
					}
				});
			}
			finally
			{
				File.Delete(file);
			}
		}

		#endregion

		#region Rules

		// CopyOccurrence: each occurrence of a recurring CustomAppointment has its own header-image list.
		[Fact]
		public void Occurrence_HasItsOwnHeaderImages()
		{
			CustomAppointment master = RecurringMaster();
			var occurrence = (CustomAppointment)master.Recurrence.GenerateItems(June, June.AddDays(29))[0];

			Assert.Equal(RecurrenceState.Occurrence, occurrence.RecurrenceState);
			Assert.Equal(new DateTime(2025, 6, 14, 9, 0, 0), occurrence.StartTime);
			Assert.Equal(master.HeaderImages, occurrence.HeaderImages);
			occurrence.HeaderImages.Add(new Bitmap(8, 8));
			Assert.Single(master.HeaderImages);
		}

		// MarkException: an occurrence whose Radius is set is kept and given back as it is.
		[Fact]
		public void ChangedOccurrence_IsKeptAsException()
		{
			CustomAppointment master = RecurringMaster();
			var occurrence = (CustomAppointment)master.Recurrence.GenerateItems(June, June.AddDays(29))[0];
			occurrence.Radius = 15;

			var again = (CustomAppointment)master.Recurrence.GenerateItems(June, June.AddDays(29))[0];
			Assert.Same(occurrence, again);
			Assert.Equal(RecurrenceState.RecurringException, again.RecurrenceState);
			Assert.Equal(15, again.Radius);
			Assert.Equal(6, master.Radius);
		}

		#endregion

		#region Helpers

		private static readonly DateTime June = new DateTime(2025, 6, 1);

		/// <summary>
		/// A 9:00–10:00 CustomAppointment with one header image, recurring as 007 sets it up.
		/// </summary>
		private static CustomAppointment RecurringMaster()
		{
			var master = new CustomAppointment { StartTime = June.AddHours(9), EndTime = June.AddHours(10) };
			master.HeaderImages.Add(new Bitmap(16, 16));
			master.Recurrence = new Recurrence
			{
				Pattern = RecurrencePattern.Monthly,
				MonthlyRecurrence = MonthlyRecurrence.NthWeek,
				Occurrence = Occurrence.Second,
				Day = DayOfWeekType.Saturday,
				StartDate = June,
				RecurrenceEnd = RecurrenceEnd.NoDate
			};
			return master;
		}

		/// <summary>
		/// What 001 draws an appointment with, as text: header, radius, transparency, alignment,
		/// and each image's size and middle pixel.
		/// </summary>
		private static string Look(CustomAppointment appointment)
		{
			IEnumerable<Image> images = appointment.HeaderImages.Concat(new[] { appointment.ContentsImage });
			return string.Join("|", new object[] { appointment.HeaderText, appointment.Radius,
				appointment.Transparency, appointment.ContentsImageAlignment }
				.Concat(images.Select(image => image == null ? "none" : image.Size + " " +
					((Bitmap)image).GetPixel(image.Width / 2, image.Height / 2).ToArgb())));
		}

		#endregion
	}
}
