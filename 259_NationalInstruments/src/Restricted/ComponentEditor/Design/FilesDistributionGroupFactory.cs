/*
 * Exports the Files group factory as a shared part, taking its ID and weight from the view model's
 * constants. CreateViewModel builds a new view model on each call, and that constructor sets up
 * the files table data source.
 */
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.PlatformAgnosticVisualFactories;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    /// <summary>
    /// The factory for the files distribution group.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportDistributionGroupFactory(FilesDistributionGroupViewModel.UniqueId)]
    internal class FilesDistributionGroupFactory : DistributionGroupFactory
    {
        /// <inheritdoc />
        public override string GroupId => FilesDistributionGroupViewModel.UniqueId;

        /// <inheritdoc />
        public override double Weight => FilesDistributionGroupViewModel.WeightConstant;

        /// <inheritdoc />
        public override DistributionGroupViewModel CreateViewModel()
        {
            return new FilesDistributionGroupViewModel();
        }

        /// <summary>
        /// Chooses the visual that lists the group's items; the edit site is passed on only on the
        /// default path.
        /// </summary>
        public override PlatformVisual CreateItemsVisual(DocumentEditSite editSite)
        {
            // With UX improvements on, items show in a DistributionFilesTable, which matches the
            // TableViewModel the view model builds.
            if (ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled)
            {
                return new DistributionFilesTable();
            }
            return base.CreateItemsVisual(editSite);
        }
    }
}
