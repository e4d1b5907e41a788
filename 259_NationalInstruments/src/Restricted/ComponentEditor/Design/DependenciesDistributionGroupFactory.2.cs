/*
 * Lets MEF create the dependencies group: a shared factory exported under that group's id that
 * reports the group's id and weight and returns a fresh DependenciesDistributionGroupViewModel
 * from each CreateViewModel call.
 */
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.Design;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportDistributionGroupFactory(DependenciesDistributionGroupViewModel.UniqueId)]
    internal class DependenciesDistributionGroupFactory : DistributionGroupFactory
    {
        public override string GroupId
        {
            get { return DependenciesDistributionGroupViewModel.UniqueId; }
        }

        public override double Weight
        {
            get { return DependenciesDistributionGroupViewModel.WeightConstant; }
        }

        public override DistributionGroupViewModel CreateViewModel()
        {
            return new DependenciesDistributionGroupViewModel();
        }
    }
}
