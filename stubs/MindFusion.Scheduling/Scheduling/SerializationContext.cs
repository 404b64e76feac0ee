// Stand-in for the missing calendar library (see README): helpers that items use to write their
// values to a schedule file and read them back.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;

namespace MindFusion.Scheduling
{
	/// <summary>
	/// An item refers to the schedule's resources by their index.
	/// </summary>
	public abstract class SerializationContext
	{
		internal SerializationContext(ResourceCollection resources)
		{
			_resources = resources;
		}

		internal int IndexOf(Resource resource)
		{
			return _resources.IndexOf(resource);
		}

		internal Resource ResourceAt(int index)
		{
			return index >= 0 && index < _resources.Count ? _resources[index] : null;
		}

		private ResourceCollection _resources;
	}

	public class BinarySerializationContext : SerializationContext
	{
		internal BinarySerializationContext(ResourceCollection resources) : base(resources)
		{
		}

		public void WriteInt(int value, BinaryWriter writer)
		{
			writer.Write(value);
		}

		public int ReadInt(BinaryReader reader)
		{
			return reader.ReadInt32();
		}

		public void WriteEnum(Enum value, BinaryWriter writer)
		{
			writer.Write(Convert.ToInt32(value));
		}

		public int ReadEnum(BinaryReader reader)
		{
			return reader.ReadInt32();
		}

		/// <summary>
		/// Writes the image as PNG bytes after their length; a null image is a length of -1.
		/// </summary>
		public void WriteImage(Image image, BinaryWriter writer)
		{
			if (image == null)
			{
				writer.Write(-1);
				return;
			}
			byte[] bytes = ImageBytes(image);
			writer.Write(bytes.Length);
			writer.Write(bytes);
		}

		public Image ReadImage(BinaryReader reader)
		{
			int length = reader.ReadInt32();
			return length < 0 ? null : ImageFrom(reader.ReadBytes(length));
		}

		internal static byte[] ImageBytes(Image image)
		{
			using (var stream = new MemoryStream())
			{
				// A copy is saved, as some images refuse to save in a format other than their own.
				using (var copy = new Bitmap(image))
					copy.Save(stream, ImageFormat.Png);
				return stream.ToArray();
			}
		}

		internal static Image ImageFrom(byte[] bytes)
		{
			using (var stream = new MemoryStream(bytes))
			using (var image = Image.FromStream(stream))
				return new Bitmap(image);
		}
	}

	/// <summary>
	/// Each value is a child element, named as given, holding the value as text.
	/// </summary>
	public class XmlSerializationContext : SerializationContext
	{
		internal XmlSerializationContext(XmlDocument document, ResourceCollection resources) : base(resources)
		{
			_document = document;
		}

		public XmlElement AddChildElement(string name, XmlElement parent)
		{
			XmlElement child = _document.CreateElement(name);
			parent.AppendChild(child);
			return child;
		}

		public void WriteInt(int value, string name, XmlElement parent)
		{
			WriteString(value.ToString(), name, parent);
		}

		public int ReadInt(string name, XmlElement parent)
		{
			return int.Parse(ReadString(name, parent));
		}

		public void WriteEnum(Enum value, string name, XmlElement parent)
		{
			WriteInt(Convert.ToInt32(value), name, parent);
		}

		public int ReadEnum(string name, XmlElement parent)
		{
			return ReadInt(name, parent);
		}

		/// <summary>
		/// PNG bytes in base64; a null image is written as no element at all.
		/// </summary>
		public void WriteImage(Image image, string name, XmlElement parent)
		{
			if (image != null)
				WriteString(Convert.ToBase64String(BinarySerializationContext.ImageBytes(image)), name, parent);
		}

		public Image ReadImage(string name, XmlElement parent)
		{
			string text = ReadString(name, parent);
			return text == null ? null : BinarySerializationContext.ImageFrom(Convert.FromBase64String(text));
		}

		internal void WriteString(string value, string name, XmlElement parent)
		{
			AddChildElement(name, parent).InnerText = value ?? "";
		}

		internal string ReadString(string name, XmlElement parent)
		{
			XmlElement child = parent.SelectSingleNode(name) as XmlElement;
			return child == null ? null : child.InnerText;
		}

		private XmlDocument _document;
	}
}
