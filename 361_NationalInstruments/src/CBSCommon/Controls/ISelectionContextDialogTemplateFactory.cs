using System.Collections.Generic;
using NationalInstruments.Shell;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Interface which describes how the dialog for the group should be created.
    /// </summary>
    public interface ISelectionContextDialogTemplateFactory
    {
        /// <summary>
        /// Create a configuration tempate for a <see cref="IConfigurationDialogTabDefinition"/> and set of <see cref="IConfigurationDialogTarget"/>.
        /// </summary>
        /// <param name="tabDefinition">The tab definition to use in building the template.</param>
        /// <param name="dialogTargets">The targets to use in building the template.</param>
        /// <param name="minHeight">The minimum height permitted for the template.</param>
        /// <param name="minWidth">The minimum width permitted for the template.</param>
        /// <returns></returns>
        IConfigurationTemplate CreateConfigurationTemplate(IConfigurationDialogTabDefinition tabDefinition, IReadOnlyCollection<IConfigurationDialogTarget> dialogTargets, double minHeight, double minWidth);

		/// <summary>
		/// Gets the default tab definition to show in the selection context dialog.
		/// </summary>
		IConfigurationDialogTabDefinition DefaultTabDefinition { get; }
    }
}
