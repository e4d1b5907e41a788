using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MetaDiagram.SourceModel
{
	/// <summary>
	/// Represents a single node or edge in a diagram
	/// </summary>
	[StableApi]
	public interface ISystemDocumentContent
	{
		/// <summary>
		/// Gets a reference to the system model content corresponding with this view model.
		/// </summary>
		ISystemModelContent SystemModelContent { get; }

		/// <summary>
		/// Gets the name of the model.
		/// </summary>
		string ModelName { get; }

		/// <summary>
		/// Notification that the model content for a <see cref="ISystemDocumentContent"/> has had a dynamic property symbol added or removed.
		/// </summary>
		/// <param name="symbol">The dynamic property symbol that was either added or removed from the model content.</param>
		void OnSymbolChanged(DynamicPropertySymbol symbol);

		/// <summary>
		/// Gets or sets whether the content is visible or not.
		/// </summary>
		bool IsContentVisible { get; set; }

		// The element members the newer callers read through this interface (the content is an element).

		/// <summary>
		/// Gets the element that owns the content.
		/// </summary>
		Element Owner { get; }

		/// <summary>
		/// Gets the content's ancestors, nearest first.
		/// </summary>
		System.Collections.Generic.IEnumerable<Element> GetAncestors();
	}
}
