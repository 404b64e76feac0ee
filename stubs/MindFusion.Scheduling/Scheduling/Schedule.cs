// Stand-in for the missing calendar library (see README): the items and resources a calendar
// shows, and their saving and loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace MindFusion.Scheduling
{
	public class Schedule
	{
		static Schedule()
		{
			RegisterItemClass(typeof(Appointment), "app", 1);
		}

		public Schedule()
		{
			_items = new ItemCollection(this);
			_resources = new ResourceCollection();
		}

		public ItemCollection Items
		{
			get { return _items; }
		}

		public ResourceCollection Resources
		{
			get { return _resources; }
		}

		/// <summary>
		/// Raised when items are added, removed or change their look.
		/// </summary>
		public event EventHandler Changed;

		internal void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		/// <summary>
		/// The items that overlap the range from 'from' up to 'to', recurring ones as their
		/// occurrences; an item with no length counts when it starts in the range.
		/// </summary>
		public List<Item> GetAllItems(DateTime from, DateTime to)
		{
			var result = new List<Item>();
			foreach (Item item in _items)
			{
				if (item.Recurrence != null && item.RecurrenceState == RecurrenceState.Master)
				{
					foreach (Item occurrence in item.Recurrence.GenerateItems(from, to))
						if (Overlaps(occurrence, from, to))
							result.Add(occurrence);
				}
				else if (Overlaps(item, from, to))
				{
					result.Add(item);
				}
			}
			result.Sort((a, b) => a.StartTime.CompareTo(b.StartTime));
			return result;
		}

		internal static bool Overlaps(Item item, DateTime from, DateTime to)
		{
			if (item.EndTime <= item.StartTime)
				return item.StartTime >= from && item.StartTime < to;
			return item.StartTime < to && item.EndTime > from;
		}

		#region Save and load

		/// <summary>
		/// Names an item class in saved files, so that loading creates an item of that class.
		/// </summary>
		public static void RegisterItemClass(Type type, string id, int version)
		{
			_classIds[type] = id;
			_classTypes[id] = type;
		}

		public void SaveTo(string path, ContentType type)
		{
			if (type == ContentType.Binary)
			{
				using (var writer = new BinaryWriter(File.Create(path)))
				{
					var context = new BinarySerializationContext(_resources);
					writer.Write(FileTag);
					writer.Write(_resources.Count);
					foreach (Resource resource in _resources)
						writer.Write(resource.Name ?? "");
					writer.Write(_items.Count);
					foreach (Item item in _items)
					{
						writer.Write(ClassId(item));
						item.SaveTo(writer, context);
					}
				}
			}
			else
			{
				var document = new XmlDocument();
				var context = new XmlSerializationContext(document, _resources);
				XmlElement root = document.CreateElement("schedule");
				document.AppendChild(root);
				XmlElement resources = context.AddChildElement("resources", root);
				foreach (Resource resource in _resources)
					context.WriteString(resource.Name, "resource", resources);
				XmlElement items = context.AddChildElement("items", root);
				foreach (Item item in _items)
				{
					XmlElement element = context.AddChildElement("item", items);
					element.SetAttribute("class", ClassId(item));
					item.SaveTo(element, context);
				}
				document.Save(path);
			}
		}

		/// <summary>
		/// Replaces the items and resources with those in the file.
		/// </summary>
		public void LoadFrom(string path, ContentType type)
		{
			_items.Clear();
			_resources.Clear();
			if (type == ContentType.Binary)
			{
				using (var reader = new BinaryReader(File.OpenRead(path)))
				{
					if (reader.ReadString() != FileTag)
						throw new InvalidDataException("Not a schedule file: " + path);
					int count = reader.ReadInt32();
					for (int i = 0; i < count; i++)
						_resources.Add(new Resource { Name = reader.ReadString() });
					var context = new BinarySerializationContext(_resources);
					count = reader.ReadInt32();
					for (int i = 0; i < count; i++)
					{
						Item item = CreateItem(reader.ReadString());
						item.LoadFrom(reader, context);
						_items.Add(item);
					}
				}
			}
			else
			{
				var document = new XmlDocument();
				document.Load(path);
				var context = new XmlSerializationContext(document, _resources);
				XmlElement root = document.DocumentElement;
				foreach (XmlElement resource in root.SelectNodes("resources/resource"))
					_resources.Add(new Resource { Name = resource.InnerText });
				foreach (XmlElement element in root.SelectNodes("items/item"))
				{
					Item item = CreateItem(element.GetAttribute("class"));
					item.LoadFrom(element, context);
					_items.Add(item);
				}
			}
		}

		/// <summary>
		/// The registered id, or for a class never registered its assembly-qualified name.
		/// </summary>
		private static string ClassId(Item item)
		{
			string id;
			return _classIds.TryGetValue(item.GetType(), out id) ? id : item.GetType().AssemblyQualifiedName;
		}

		private static Item CreateItem(string id)
		{
			Type type;
			if (!_classTypes.TryGetValue(id, out type))
				type = Type.GetType(id, true);
			return (Item)Activator.CreateInstance(type, true);
		}

		private const string FileTag = "schedule/1";

		private static Dictionary<Type, string> _classIds = new Dictionary<Type, string>();
		private static Dictionary<string, Type> _classTypes = new Dictionary<string, Type>();

		#endregion

		private ItemCollection _items;
		private ResourceCollection _resources;
	}
}
