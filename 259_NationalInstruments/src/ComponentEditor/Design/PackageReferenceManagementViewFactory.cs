/*
 * Exports a project document view under a fixed identifier. It builds the package reference
 * management control for a project document's project and returns that control's view model.
 * PackageReferencesCommandContentProvider looks for this same identifier among the host's exports
 * before it adds its filter toolbar.
 */
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework.SourceModel;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.SourceModel.Hosting;
using System.ComponentModel.Composition;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// The Factory class that creates Package Reference Management Control
    /// </summary>
    [ExportProjectDocumentView(Identifier)]
    [PartMetadata("RequiredFeatureToggle", "ComponentEditor.FeatureToggle.DisplayAlertForInstalledContent")]
    public class PackageReferenceManagementViewFactory : IPushProjectDocumentView
    {
        /// <summary>
        /// The identifier of the factory
        /// </summary>
        internal const string Identifier = "NationalInstruments.ComponentEditor.Design.PackageReferenceManagementControl";

        /// <inheritdoc/>
        public IViewModel CreateView(ProjectDocument projectDocument)
        {
            // The control's constructor builds the source table view model and sets its own
            // DataContext to a PackageReferenceManagementControlViewModel.
            var packageReferenceManagementControl = new PackageReferenceManagementControl(projectDocument.Envoy.Project);
            // Only the view model is returned, taken from the DataContext that the constructor
            // set.
            return packageReferenceManagementControl.DataContext as PackageReferenceManagementControlViewModel;
        }
    }
}
