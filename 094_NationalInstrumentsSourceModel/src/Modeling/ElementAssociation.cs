using System.Collections.Generic;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Gets or sets a element coupling to a <see cref="PropertyContext"/>.
	/// </summary>
	/// <remarks>
	/// Element associations persist the links between an <see cref="Element"/> in a <see cref="PropertyContext"/>
	/// (normally the <see cref="Element"/> would need to be persisted to restore the context and ultimately the object
	/// that is set as the <see cref="Element.ModelForProperties"/>). Both <see cref="AssociatedElements"/>
	/// and <see cref="Context"/> are required in order for an element association to be serialized and persisted.
	/// </remarks>
	public sealed class ElementAssociation
	{
		/// <summary>
		/// Gets or sets the <see cref="Element"/>s with a <see cref="PropertyContext"/>.
		/// </summary>
		public IEnumerable<Element> AssociatedElements { get; set; }

		/// <summary>
		/// Gets or sets the <see cref="PropertyContext"/>.
		/// </summary>
		public PropertyContext Context { get; set; }
	}
}
