/*
 * Lists the file names of the .gvi items in the project explorer reached from an edit site. Both
 * the Abort VI pane command and the configuration UI combo box fill their choices from it.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.VI.HelpServer.Triggers
{
    internal static class VirtualInstrumentTriggerConfigurationHelper
    {
        /// <summary>
        /// Gets the VI list from the given editSite.
        /// </summary>
        /// <param name="editSite">The edit site.</param>
        /// <returns>VI list information.</returns>
        public static IEnumerable<string> GetVIDocumentList(DocumentEditSite editSite)
        {
            // A null edit site, or one with no project explorer view model, yields an empty
            // sequence rather than null, so callers can test the result with IsEmpty.
            if (editSite != null)
            {
                ProjectExplorerViewModel projectExplorerModelView = editSite.GetProjectExplorerViewModelFromEditSite();
                if (projectExplorerModelView != null)
                {
                    // The projection to FileName is deferred, so it runs each time the result is
                    // enumerated.
                    return projectExplorerModelView.GetAllItems(item => item.FileName.OrdinalEndsWith(".gvi", true)).Select(item => item.FileName);
                }
            }

            return Enumerable.Empty<string>();
        }
    }
}
