/*
 * Extends Appointment with a corner radius, an opacity percentage, a list of header images and a
 * contents image with its alignment, which CustomAppointmentViewer reads when drawing. Clone and
 * CopyOccurrence carry these fields to copies and to recurrence occurrences. Binary and XML
 * persistence write them after the base data and read them back in the same order. Each setter
 * ignores an unchanged value; otherwise it raises OnVisualsChanged and, for an item in a
 * recurrence, calls Recurrence.MarkException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using MindFusion.Drawing;
using System.Drawing;
using MindFusion.Scheduling;

namespace MindFusion.Scheduling.WinForms.Samples.CS.AdvancedItemDrawing
{
	[ItemViewer(typeof(CustomAppointmentViewer))]
	[ItemEditor(typeof(ItemEditorEx))]
	public class CustomAppointment : Appointment
	{
		public CustomAppointment() : base()
		{
			// Transparency 100 draws fully opaque, since the viewer divides it by 100 to scale
			// alpha. Radius 6 gives 12-pixel corner arcs unless the item is smaller than that.
			radius = 6;
			transparency = 100;
			headerImages = new List<Image>();
			contentsImage = null;
			contentsImageAlignment = ImageAlignment.TopLeft;
		}

		#region CloneSaveLoad

		/// <summary>
		/// Base properties are assigned across and the four styles go through Clone(). Resources,
		/// contacts and header images are added as the same object references, so both items share
		/// those objects.
		/// </summary>
		public override object Clone()
        {
			CustomAppointment result = new CustomAppointment();

			result.AllDayEvent = AllDayEvent;
			result.AllowChangeEnd = AllowChangeEnd;
			result.AllowChangeStart = AllowChangeStart;
			result.AllowMove = AllowMove;
			result.DescriptionText = DescriptionText;
			result.EndTime = EndTime;
			result.HeaderText = HeaderText;
			result.Location = Location;
			result.Locked = Locked;
			result.PointedSelectedStyle = PointedSelectedStyle.Clone() as Style;
			result.PointedStyle = PointedStyle.Clone() as Style;
			result.Priority = Priority;
			result.Reminder = Reminder;
			result.SelectedStyle = SelectedStyle.Clone() as Style;
			result.StartTime = StartTime;
			result.Style = Style.Clone() as Style;
			result.Tag = Tag;
			result.Task = Task;
			result.Visible = Visible;

			foreach(Resource resource in Resources)
				result.Resources.Add(resource);

			foreach(Contact contact in Contacts)
				result.Contacts.Add(contact);

			result.Radius = this.Radius;
			result.Transparency = this.Transparency;

			foreach(Image image in HeaderImages)
			{
				result.HeaderImages.Add(image);
			}

			result.ContentsImage = this.ContentsImage;
			result.ContentsImageAlignment = this.ContentsImageAlignment;

            return result;
        }

		/// <summary>
		/// Copies the master's custom fields before the base copy runs. The master must be a
		/// CustomAppointment; otherwise the as-cast yields null and the field access throws.
		/// </summary>
		protected override void CopyOccurrence(Item master)
		{
			radius = (master as CustomAppointment).radius;
			transparency = (master as CustomAppointment).transparency;
			
			// A fresh list stops the occurrence from sharing the master's list object, but the
			// images in it are still shared.
			headerImages = new List<Image>();
			headerImages.AddRange((master as CustomAppointment).headerImages);

			contentsImage = (master as CustomAppointment).contentsImage;
			contentsImageAlignment = (master as CustomAppointment).contentsImageAlignment;

			base.CopyOccurrence(master);
		}

		/// <summary>
		/// Custom fields follow the base data in a fixed order: radius, transparency, image count,
		/// each header image, contents image, alignment. The binary LoadFrom reads this same order,
		/// so the two methods must change together.
		/// </summary>
		public override void SaveTo(BinaryWriter writer, BinarySerializationContext context)
		{
			base.SaveTo(writer, context);

			context.WriteInt(radius, writer);
			context.WriteInt(transparency, writer);
			context.WriteInt(headerImages.Count, writer);
			foreach(Image image in headerImages)
			{
				context.WriteImage(image, writer);
			}
			context.WriteImage(contentsImage, writer);
			context.WriteEnum(contentsImageAlignment, writer);
		}

		public override void LoadFrom(BinaryReader reader, BinarySerializationContext context)
		{
			base.LoadFrom(reader, context);

			radius = context.ReadInt(reader);
			transparency = context.ReadInt(reader);
			int count = context.ReadInt(reader);
			// Clearing first makes loading replace the list rather than append to images already
			// present.
			headerImages.Clear();
			for(int i = 0; i < count; i++)
			{
				headerImages.Add(context.ReadImage(reader));
			}
			contentsImage = context.ReadImage(reader);
			contentsImageAlignment = (ImageAlignment)context.ReadEnum(reader);
		}

		/// <summary>
		/// Header images go in a headerImages child element, with one image element per picture
		/// holding its data under value.
		/// </summary>
		public override void SaveTo(XmlElement element, XmlSerializationContext context)
		{
			base.SaveTo(element, context);

			context.WriteInt(radius, "radius", element);
			context.WriteInt(transparency, "transparency", element);
			XmlElement list = context.AddChildElement("headerImages", element);
			foreach(Image header in headerImages)
			{
				XmlElement image = context.AddChildElement("image", list);
				context.WriteImage(header, "value", image);
			}
			context.WriteImage(contentsImage, "contentsImage", element);
			context.WriteEnum(contentsImageAlignment, "contentsImageAlignment", element);
		}

		public override void LoadFrom(XmlElement element, XmlSerializationContext context)
		{
			base.LoadFrom(element, context);

			radius = context.ReadInt("radius", element);
			transparency = context.ReadInt("transparency", element);
			XmlElement list = element.SelectSingleNode("headerImages") as XmlElement;
			headerImages.Clear();
			// A missing headerImages element leaves the list empty instead of failing.
			if(list != null)
			{
				foreach(XmlElement image in list.SelectNodes("image"))
				{
					headerImages.Add(context.ReadImage("value", image));
				}
			}
			contentsImage = context.ReadImage("contentsImage", element);
			contentsImageAlignment = (ImageAlignment)context.ReadEnum("contentsImageAlignment", element);
		}

		#endregion

		#region Properties

		public int Radius
		{
			get { return radius; }
			set
			{
				// An equal value returns early, which skips both the redraw and the MarkException
				// call.
				if(radius == value)
					return;

				radius = value;
				OnVisualsChanged();
				if(Recurrence != null)
					Recurrence.MarkException(this, false);
			}
		}

		public int Transparency
		{
			get { return transparency; }
			set
			{
				if(transparency == value)
					return;

				transparency = value;
				OnVisualsChanged();
				if(Recurrence != null)
					Recurrence.MarkException(this, false);
			}
		}

		/// <summary>
		/// Exposes the live list without a setter. Adding or removing images through it raises no
		/// notification, so UpdateVisuals is the way to raise OnVisualsChanged afterwards.
		/// </summary>
		public List<Image> HeaderImages
		{
			get { return headerImages; }
		}

		public Image ContentsImage
		{
			get { return contentsImage; }
			set
			{
				if(contentsImage == value)
					return;

				contentsImage = value;
				OnVisualsChanged();
				if(Recurrence != null)
					Recurrence.MarkException(this, false);
			}
		}

		public ImageAlignment ContentsImageAlignment
		{
			get { return contentsImageAlignment; }
			set
			{
				if(contentsImageAlignment == value)
					return ;

				contentsImageAlignment = value;
				OnVisualsChanged();

				if(Recurrence != null)
					Recurrence.MarkException(this, false);
			}
		}

		#endregion

		#region Internal methods

		public void UpdateVisuals()
		{
			OnVisualsChanged();
		}

		#endregion

		#region Fields

		private int radius;
		private int transparency;
		private List<Image> headerImages;
		private Image contentsImage;
		private MindFusion.Drawing.ImageAlignment contentsImageAlignment;

		#endregion
	}
}
