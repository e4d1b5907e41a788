/*
 * Exports the package reference view under Identifier and, for each project document, builds the
 * control for its project and returns the view model the control set as its DataContext.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ProjectExplorer.Design;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Creates the package reference management view of a project document.
    /// </summary>
    [ExportProjectDocumentView(Identifier)]
    public class PackageReferenceManagementViewFactory : IPushProjectDocumentView
    {
        /// <summary>
        /// Matched by the tool bar provider to tell whether this view is exported.
        /// </summary>
        internal const string Identifier = "NationalInstruments.MocCommon.Components.Design.PackageReferenceManagementControl";

        /// <inheritdoc />
        public IViewModel CreateView(ProjectDocument projectDocument)
        {
            return new PackageReferenceManagementControl(projectDocument.Envoy.Project).DataContext as PackageReferenceManagementControlViewModel;
        }
    }
}
