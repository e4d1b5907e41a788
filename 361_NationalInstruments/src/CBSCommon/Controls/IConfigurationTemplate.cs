using System;

namespace NationalInstruments.CBSCommon.Controls
{
	/// <summary>
	/// Interface which encapsulates a configuration template for usage in an <see cref="NationalInstruments.CBSCommon.Controls.IConfigurationDialogTabDefinition"/>.
	/// </summary>
	public interface IConfigurationTemplate : IVisualRecyclerOwner
    {
		/// <summary>
		/// Populates a configuration template using the current context and disabled status, and an optional function to determine if a context is readonly.
		/// </summary>
		/// <param name="context">The command visual factor context to use to create visuals.</param>
		/// <param name="showDisabled">A value specifying if the visual should be in a disabled state.</param>
		/// <param name="isSectionReadOnly">An optional delegate specifing if a certain configuration section is readonly. Can be null.</param>
		/// <returns>The visual to display.</returns>
		System.Windows.UIElement PopulateConfigurationTemplate(NationalInstruments.Shell.CommandVisualFactoryContext context, Boolean showDisabled, Func<String, String, Boolean> isSectionReadOnly);
		/// <summary>
		/// Gets or sets the tab name.
		/// </summary>
		String TabName { get; set; }
		/// <summary>
		/// Gets or sets the minimum height of the dialog region.
		/// </summary>
		Double MinHeight { get; set; }
		/// <summary>
		/// Gets the minimum height for the entire dialog based on the dialog region and the tab height.
		/// </summary>
		Double MinTabHeight { get; }

	}
}
