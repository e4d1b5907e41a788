using System;

namespace NationalInstruments.Restricted
{
	// Marker attributes that the element classes carry (written new: declared nowhere in the tree; nothing reads
	// them at run time).

	/// <summary>Marks a member that is public only for the maker's other assemblies.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	internal sealed class NIRESTRICTEDAPIAttribute : Attribute
	{
	}

	/// <summary>Marks a field that the element's Clone copies.</summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
	internal sealed class ValidateCloneAttribute : Attribute
	{
	}

	/// <summary>Marks an element class as serializable, with the identifier of its serialized form.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	internal sealed class NIUISerializableAttribute : Attribute
	{
		private readonly int id;

		public NIUISerializableAttribute(int id)
		{
			this.id = id;
		}

		public int Id
		{
			get { return id; }
		}
	}
}
