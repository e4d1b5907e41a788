using System.ComponentModel.Composition;
using NationalInstruments.Restricted.ComponentEditor.Design;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// A DistributionGroupFactory that produces DistributionGroupViewModels for the Main Document distribution builder dialog.
    /// </summary>
    [ExportDistributionGroupFactory (OtherFilesDistributionGroupViewModel.UniqueId)]
    [PartCreationPolicy (CreationPolicy.Shared)]
    public class OtherFilesDistributionGroupFactory : DistributionGroupFactory
    {
        /// <summary>
        ///  Unique Identifier of the GroupViewModel to be created
        /// </summary>
        public override string GroupId => OtherFilesDistributionGroupViewModel.UniqueId;

        /// <inheritdoc />
        public override double Weight => OtherFilesDistributionGroupViewModel.WeightConstant;
        /// <inheritdoc />
        public override DistributionGroupViewModel CreateViewModel ()
        {
            // A new view model on every call, although the factory itself is shared.
            return new OtherFilesDistributionGroupViewModel();
        }
    }
}
