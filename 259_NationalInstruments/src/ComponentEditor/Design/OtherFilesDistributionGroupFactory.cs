/*
 * A shared MEF-exported factory that supplies the Other Files group to the distribution editor.
 * Its group id and weight are the view model's own constants, so the factory and the view model it
 * creates always agree. It also carries part metadata that names a feature toggle under the key
 * ExcludedIfFeatureToggle.
 */
using System.ComponentModel.Composition;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// OtherFilesDistributionGroupFactory provides <see cref="OtherFilesDistributionGroupViewModel" />
    /// for the distribution editor.
    /// </summary>
    [ExportDistributionGroupFactory(OtherFilesDistributionGroupViewModel.UniqueId)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExcludedIfFeatureToggle", "ComponentEditor.FeatureToggle.DistributionDocumentUxImprovements")]
    public class OtherFilesDistributionGroupFactory : DistributionGroupFactory
    {
        /// <inheritdoc />
        public override string GroupId => OtherFilesDistributionGroupViewModel.UniqueId;

        /// <inheritdoc />
        public override double Weight => OtherFilesDistributionGroupViewModel.WeightConstant;

        /// <inheritdoc />
        public override DistributionGroupViewModel CreateViewModel()
        {
            // The part is shared, but each call returns a new view model.
            return new OtherFilesDistributionGroupViewModel();
        }
    }
}
