// Stand-in for the missing calendar library (see README): resources and contacts that items
// refer to.
using System.Collections.ObjectModel;

namespace MindFusion.Scheduling
{
	public class Resource
	{
		public string Name { get; set; }

		public object Tag { get; set; }
	}

	public class ResourceCollection : Collection<Resource>
	{
	}

	public class Contact
	{
	}

	public class ContactCollection : Collection<Contact>
	{
	}
}
