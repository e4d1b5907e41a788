/*
 * Exports the Dependencies group factory as a shared part keyed by the view model's UniqueId.
 * GroupId and Weight read that view model's constants, so the weight 0.3 places it after the Files
 * group at 0.1.
 */
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.Design;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    /// <summary>
    /// The factory for the dependencies distribution group.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportDistributionGroupFactory(DependenciesDistributionGroupViewModel.UniqueId)]
    internal class DependenciesDistributionGroupFactory : DistributionGroupFactory
    {
        /// <inheritdoc />
        public override string GroupId => DependenciesDistributionGroupViewModel.UniqueId;

        /// <inheritdoc />
        public override double Weight => DependenciesDistributionGroupViewModel.WeightConstant;

        /// <inheritdoc />
        public override DistributionGroupViewModel CreateViewModel()
        {
            // A new view model is returned on each call, and it subscribes to events only when
            // Initialize runs.
            return new DependenciesDistributionGroupViewModel();
        }
    }
}
