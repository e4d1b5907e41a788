using System;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// A configuration dialog tab definition to be showin in a <see cref="IConfigurationDialogOwner"/> via <see cref="IConfigurationDialogOwner.GetTabDefinitionsForSettingsConfigurationDialog(NationalInstruments.Shell.DocumentEditSite, IConfigurationDialogTarget, RelayCommand)"/>.
    /// </summary>
    /// <seealso cref="IConfigurationTemplate"/>
    public interface IConfigurationDialogTabDefinition
	{
        /// <summary>
        /// Gets whether or not the tab should be enabled.
        /// </summary>
        Boolean Enabled { get; }
		/// <summary>
		/// Gets the tab name associated with the configuration dialog tab. This should match <see cref="IConfigurationTemplate.TabName"/> to be displayed.
		/// </summary>
		String Name { get; }
		/// <summary>
		/// Gets the minimum height of the dialog region.
		/// </summary>
		Double MinHeight { get; }
		/// <summary>
		/// Gets the minimum width of the dialog region.
		/// </summary>
		Double MinWidth { get; }
	}
}
