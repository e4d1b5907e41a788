using System.Collections.Generic;

namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// Simple interface that expresses the acts of a selection manager.
	/// </summary>
	public interface ISelectionManager
	{
		/// <summary>
		/// Gets the selected items for the authoring system.
		/// </summary>
		/// <returns>A collection of the selection system.</returns>
		IEnumerable<IDesignerItem> SelectedItems { get; }
	}
}
