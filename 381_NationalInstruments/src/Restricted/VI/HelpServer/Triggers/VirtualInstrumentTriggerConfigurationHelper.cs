using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core.IO;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.VI.HelpServer.Triggers
{
    /// <summary>
    /// Helper class added to house all the common triggerconfigration functions.
    /// </summary>
    internal static class VirtualInstrumentTriggerConfigurationHelper
    {
        /// <summary>
        /// Gets a list of VIs opened in the project for exposing as triggers.
        /// </summary>
        /// <param name="editSite">The document edit site in which the control is hosted.</param>
        /// <returns>List of VI files opened in the project</returns>
        public static IEnumerable<string> GetVIDocumentList(DocumentEditSite editSite)
        {
            // A null edit site, or one outside a project, yields an empty list rather than null.
            // Callers test emptiness only.
            if (editSite != null)
            {
                // If the user is trying to use an editor outside of the project context then we will not have a view model to return a list of VIs.
                var viewModel = ProjectExplorerViewModelUtilities.GetProjectExplorerViewModelFromEditSite(editSite);
                if (viewModel != null)
                {
                    // The ".gvi" match is case-insensitive, so "A.GVI" is included. The query is
                    // lazy and re-evaluated each time it is enumerated.
                    return viewModel.GetAllItems(item => item.FileName.OrdinalEndsWith(".gvi", ignoreCase: true)).Select(item => item.FileName);
                }
            }

            return Enumerable.Empty<string>();
        }

    }
}
