// Stand-in for the missing calendar library (see README): the attributes that name, for an item
// class, the viewer that draws its items and the editor that edits them in place.
using System;

namespace MindFusion.Scheduling.WinForms
{
	/// <summary>
	/// The viewer type implements IItemViewer and has a parameterless constructor.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public class ItemViewerAttribute : Attribute
	{
		public ItemViewerAttribute(Type viewerType)
		{
			ViewerType = viewerType;
		}

		public Type ViewerType { get; private set; }
	}

	/// <summary>
	/// The editor type is a Control with a parameterless constructor: the calendar places it
	/// over the item with the header as its Text, and on Enter or when it loses focus makes its
	/// Text the item's header; Escape drops the edit.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public class ItemEditorAttribute : Attribute
	{
		public ItemEditorAttribute(Type editorType)
		{
			EditorType = editorType;
		}

		public Type EditorType { get; private set; }
	}
}
