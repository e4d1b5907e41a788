using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// Provides a way to supply content for the ribbon.
	/// </summary>
	public interface IProvideRibbonContent
	{
		/// <summary>
		/// Creates the content for the ribbon based on a selection set.
		/// </summary>
		/// <param name="selection">Currently selected item.</param>
		/// <returns>IEnumerable`Control containing the ribbon content.</returns>
		IEnumerable<Control> CreateRibbonContent(IEnumerable<IDesignerItem> selection);

		/// <summary>
		/// Gets the editing contexts.
		/// </summary>
		/// <param name="selection">The selection.</param>
		/// <returns>List of editing contexts to display.</returns>
		IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> selection);
	}
}
