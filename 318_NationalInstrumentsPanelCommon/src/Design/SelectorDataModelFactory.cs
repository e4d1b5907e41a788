using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.PanelCommon.Design
{
	/// <summary>
	/// SelectorDataModelFactory for creating a <see cref="SelectorItemsEditControlDataModel" />.
	/// </summary>
	public class SelectorDataModelFactory
	{
		/// <summary>
		/// Creates a data model with the given arguments.
		/// </summary>
		/// <param name="selectedItems"> The optional list of selected item. </param>
		/// <returns> DataContext object. </returns>
		public virtual SelectorItemsEditControlDataModel CreateDataContext(
			IEnumerable<IViewModel> selectedItems)
		{
			// Only the first selected item is used, and the cast throws if it is not an
			// ISelectorEditItemsViewModel. An empty selection passes null to the data model.
			return new SelectorItemsEditControlDataModel(selectedItems.Select(vm => (ISelectorEditItemsViewModel)vm)
				.FirstOrDefault());
		}
	}
}
