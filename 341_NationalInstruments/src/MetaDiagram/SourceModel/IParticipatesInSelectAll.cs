using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MetaDiagram.SourceModel
{
	/// <summary>
	/// This interface indicates that the implementer has a collection of IFilterSelectable objects that can be selected
	/// via the SelectAll command. SelectAll will use the SelectableContent property to determine the filter selectable objects.
	/// If the filter selectable object is content, then SelectAll command will change the DisplayStatus to Displayed.
	/// </summary>
	/// <remarks>
	/// By default the command handler for SelectAll works by finding the selected item's owner and iterating through its content.
	/// This can fail for a number of reasons such as, the owner might not be a content.
	/// </remarks>
	public interface IParticipatesInSelectAll
	{
		/// <summary>
		/// The collection of IFilterSelectable objects
		/// </summary>
		IEnumerable<Element> SelectableContent { get; }
	}
}
