// Stand-in for the missing calendar library (see README): a schedule item.
using System;
using System.IO;
using System.Xml;

namespace MindFusion.Scheduling
{
	/// <summary>
	/// Base of everything a schedule holds. Setting Recurrence makes the item the master of its
	/// occurrences.
	/// </summary>
	public abstract class Item : ICloneable
	{
		protected Item()
		{
			_style = new Style();
			_selectedStyle = new Style();
			_pointedStyle = new Style();
			_pointedSelectedStyle = new Style();
			_resources = new ResourceCollection();
			_contacts = new ContactCollection();
			AllowChangeStart = AllowChangeEnd = AllowMove = true;
			Visible = true;
		}

		public abstract object Clone();

		#region Properties

		public bool AllDayEvent { get; set; }
		public bool AllowChangeEnd { get; set; }
		public bool AllowChangeStart { get; set; }
		public bool AllowMove { get; set; }
		public string DescriptionText { get; set; }
		public DateTime EndTime { get; set; }
		public virtual string HeaderText { get; set; }
		public object Location { get; set; }
		public bool Locked { get; set; }
		public int Priority { get; set; }
		public object Reminder { get; set; }
		public DateTime StartTime { get; set; }
		public object Tag { get; set; }
		public object Task { get; set; }
		public bool Visible { get; set; }

		public Style Style { get { return _style; } set { _style = value ?? new Style(); } }
		public Style SelectedStyle { get { return _selectedStyle; } set { _selectedStyle = value ?? new Style(); } }
		public Style PointedStyle { get { return _pointedStyle; } set { _pointedStyle = value ?? new Style(); } }
		public Style PointedSelectedStyle { get { return _pointedSelectedStyle; } set { _pointedSelectedStyle = value ?? new Style(); } }

		public ResourceCollection Resources
		{
			get { return _resources; }
		}

		public ContactCollection Contacts
		{
			get { return _contacts; }
		}

		/// <summary>
		/// A master's own recurrence, or, for an occurrence, its master's.
		/// </summary>
		public Recurrence Recurrence
		{
			get { return _recurrence; }
			set
			{
				_recurrence = value;
				_recurrenceState = value == null ? RecurrenceState.None : RecurrenceState.Master;
				if (value != null)
					value.Master = this;
			}
		}

		public RecurrenceState RecurrenceState
		{
			get { return _recurrenceState; }
		}

		#endregion

		#region Recurrence

		/// <summary>
		/// Fills a new occurrence from its master; the times are set by the recurrence afterwards.
		/// </summary>
		protected virtual void CopyOccurrence(Item master)
		{
			CopyFrom(master);
		}

		/// <summary>
		/// Copies every property but the times and the recurrence; styles are copied, resources
		/// and contacts shared.
		/// </summary>
		internal void CopyFrom(Item master)
		{
			AllDayEvent = master.AllDayEvent;
			AllowChangeEnd = master.AllowChangeEnd;
			AllowChangeStart = master.AllowChangeStart;
			AllowMove = master.AllowMove;
			DescriptionText = master.DescriptionText;
			HeaderText = master.HeaderText;
			Location = master.Location;
			Locked = master.Locked;
			Priority = master.Priority;
			Reminder = master.Reminder;
			Tag = master.Tag;
			Task = master.Task;
			Visible = master.Visible;
			Style = new Style(master.Style);
			SelectedStyle = new Style(master.SelectedStyle);
			PointedStyle = new Style(master.PointedStyle);
			PointedSelectedStyle = new Style(master.PointedSelectedStyle);
			foreach (Resource resource in master.Resources)
				Resources.Add(resource);
			foreach (Contact contact in master.Contacts)
				Contacts.Add(contact);
		}

		internal static Item CreateOccurrence(Item master, DateTime start, DateTime end)
		{
			Item occurrence = (Item)Activator.CreateInstance(master.GetType(), true);
			occurrence.CopyOccurrence(master);
			occurrence.StartTime = start;
			occurrence.EndTime = end;
			occurrence._recurrence = master._recurrence;
			occurrence._recurrenceState = RecurrenceState.Occurrence;
			occurrence._occurrenceStart = start;
			return occurrence;
		}

		internal void MarkAsException()
		{
			_recurrenceState = RecurrenceState.RecurringException;
		}

		/// <summary>
		/// Where the recurrence first placed this occurrence, before any change to its times.
		/// </summary>
		internal DateTime OccurrenceStart
		{
			get { return _occurrenceStart; }
		}

		#endregion

		#region Change notification

		/// <summary>
		/// Tells the schedule that holds the item, and so the calendars that show it, to redraw.
		/// </summary>
		protected void OnVisualsChanged()
		{
			Schedule schedule = _schedule ?? (_recurrence != null && _recurrence.Master != null ? _recurrence.Master._schedule : null);
			if (schedule != null)
				schedule.OnChanged();
		}

		internal Schedule Schedule
		{
			get { return _schedule; }
			set { _schedule = value; }
		}

		#endregion

		#region Serialization

		public virtual void SaveTo(BinaryWriter writer, BinarySerializationContext context)
		{
			writer.Write(HeaderText ?? "");
			writer.Write(DescriptionText ?? "");
			writer.Write(StartTime.Ticks);
			writer.Write(EndTime.Ticks);
			writer.Write(AllDayEvent);
			writer.Write(Locked);
			writer.Write(Resources.Count);
			foreach (Resource resource in Resources)
				writer.Write(context.IndexOf(resource));
			foreach (Style style in new[] { Style, SelectedStyle })
				foreach (int color in StyleColors(style))
					writer.Write(color);
		}

		public virtual void LoadFrom(BinaryReader reader, BinarySerializationContext context)
		{
			HeaderText = reader.ReadString();
			DescriptionText = reader.ReadString();
			StartTime = new DateTime(reader.ReadInt64());
			EndTime = new DateTime(reader.ReadInt64());
			AllDayEvent = reader.ReadBoolean();
			Locked = reader.ReadBoolean();
			Resources.Clear();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				Resource resource = context.ResourceAt(reader.ReadInt32());
				if (resource != null)
					Resources.Add(resource);
			}
			foreach (Style style in new[] { Style, SelectedStyle })
			{
				var colors = new int[ColorCount];
				for (int i = 0; i < ColorCount; i++)
					colors[i] = reader.ReadInt32();
				SetStyleColors(style, colors);
			}
		}

		public virtual void SaveTo(XmlElement element, XmlSerializationContext context)
		{
			context.WriteString(HeaderText, "header", element);
			context.WriteString(DescriptionText, "description", element);
			context.WriteString(StartTime.Ticks.ToString(), "start", element);
			context.WriteString(EndTime.Ticks.ToString(), "end", element);
			context.WriteString(AllDayEvent.ToString(), "allDay", element);
			context.WriteString(Locked.ToString(), "locked", element);
			XmlElement resources = context.AddChildElement("resources", element);
			foreach (Resource resource in Resources)
				context.WriteInt(context.IndexOf(resource), "resource", resources);
			foreach (string name in new[] { "style", "selectedStyle" })
			{
				Style style = name == "style" ? Style : SelectedStyle;
				XmlElement colors = context.AddChildElement(name, element);
				foreach (int color in StyleColors(style))
					context.WriteInt(color, "color", colors);
			}
		}

		public virtual void LoadFrom(XmlElement element, XmlSerializationContext context)
		{
			HeaderText = context.ReadString("header", element);
			DescriptionText = context.ReadString("description", element);
			StartTime = new DateTime(long.Parse(context.ReadString("start", element)));
			EndTime = new DateTime(long.Parse(context.ReadString("end", element)));
			AllDayEvent = bool.Parse(context.ReadString("allDay", element));
			Locked = bool.Parse(context.ReadString("locked", element));
			Resources.Clear();
			XmlElement resources = element.SelectSingleNode("resources") as XmlElement;
			if (resources != null)
				foreach (XmlElement index in resources.SelectNodes("resource"))
				{
					Resource resource = context.ResourceAt(int.Parse(index.InnerText));
					if (resource != null)
						Resources.Add(resource);
				}
			foreach (string name in new[] { "style", "selectedStyle" })
			{
				XmlElement colors = element.SelectSingleNode(name) as XmlElement;
				if (colors == null)
					continue;
				var values = new int[ColorCount];
				int i = 0;
				foreach (XmlElement color in colors.SelectNodes("color"))
					if (i < ColorCount)
						values[i++] = int.Parse(color.InnerText);
				SetStyleColors(name == "style" ? Style : SelectedStyle, values);
			}
		}

		/// <summary>
		/// The colours a style holds, and the colour of its solid brushes, in a fixed order;
		/// 0 stands for unset.
		/// </summary>
		private static int[] StyleColors(Style style)
		{
			return new int[] {
				style.BorderBottomColor.ToArgb(), style.BorderLeftColor.ToArgb(),
				style.BorderRightColor.ToArgb(), style.BorderTopColor.ToArgb(),
				style.FillColor.ToArgb(), style.HeaderTextColor.ToArgb(), style.LineColor.ToArgb(),
				style.TextColor.ToArgb(), BrushColor(style.Brush), BrushColor(style.HeaderBrush)
			};
		}

		private static void SetStyleColors(Style style, int[] colors)
		{
			style.BorderBottomColor = ColorOf(colors[0]);
			style.BorderLeftColor = ColorOf(colors[1]);
			style.BorderRightColor = ColorOf(colors[2]);
			style.BorderTopColor = ColorOf(colors[3]);
			style.FillColor = ColorOf(colors[4]);
			style.HeaderTextColor = ColorOf(colors[5]);
			style.LineColor = ColorOf(colors[6]);
			style.TextColor = ColorOf(colors[7]);
			if (colors[8] != 0)
				style.Brush = new MindFusion.Drawing.SolidBrush(ColorOf(colors[8]));
			if (colors[9] != 0)
				style.HeaderBrush = new MindFusion.Drawing.SolidBrush(ColorOf(colors[9]));
		}

		private static int BrushColor(MindFusion.Drawing.Brush brush)
		{
			var solid = brush as MindFusion.Drawing.SolidBrush;
			return solid == null ? 0 : solid.Color.ToArgb();
		}

		private static System.Drawing.Color ColorOf(int argb)
		{
			return argb == 0 ? System.Drawing.Color.Empty : System.Drawing.Color.FromArgb(argb);
		}

		private const int ColorCount = 10;

		#endregion

		#region Fields

		private Style _style;
		private Style _selectedStyle;
		private Style _pointedStyle;
		private Style _pointedSelectedStyle;
		private ResourceCollection _resources;
		private ContactCollection _contacts;
		private Recurrence _recurrence;
		private RecurrenceState _recurrenceState;
		private DateTime _occurrenceStart;
		private Schedule _schedule;

		#endregion
	}
}
