// Written new: declared in no part; the axes the DPath parser and steps name.
namespace NationalInstruments.SourceModel
{
	/// <summary>The axis of a <see cref="DPathStep"/>: which elements, relative to the context element, it looks at.</summary>
	public enum DPathStepAxis
	{
		/// <summary>The children.</summary>
		Child,
		/// <summary>All descendants.</summary>
		Descendant,
		/// <summary>The element and all its descendants.</summary>
		DescendantOrSelf,
		/// <summary>The parent.</summary>
		Parent,
		/// <summary>All ancestors.</summary>
		Ancestor,
		/// <summary>The element and all its ancestors.</summary>
		AncestorOrSelf,
		/// <summary>The element itself.</summary>
		Self
	}
}
