using System.Collections.Generic;

namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// IRibbonSelectionChanged provides notification that the selection has changed to the
	/// ribbon content generated from IProvideRibbonContent.
	/// </summary>
	public interface IRibbonSelectionChanged
	{
		/// <summary>
		/// Notifies the ribbon content of a change in the selection and provides the new selection.
		/// </summary>
		/// <param name="selectedItems">New selection</param>
		void SelectionChanged(IEnumerable<IDesignerItem> selectedItems);

		/// <summary>
		/// Performs cleanup and unhooks event handlers.
		/// </summary>
		void Detach();
	}
}
