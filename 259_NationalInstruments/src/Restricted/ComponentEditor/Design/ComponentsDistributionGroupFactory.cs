/*
 * Lets MEF create the components group: a shared factory exported under the group's id that
 * reports that group's id and weight and builds a new ComponentsDistributionGroupViewModel for
 * each CreateViewModel call.
 */
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.Design;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportDistributionGroupFactory(ComponentsDistributionGroupViewModel.UniqueId)]
    internal class ComponentsDistributionGroupFactory : DistributionGroupFactory
    {
        public override string GroupId
        {
            get { return ComponentsDistributionGroupViewModel.UniqueId; }
        }

        public override double Weight
        {
            get { return ComponentsDistributionGroupViewModel.WeightConstant; }
        }

        public override DistributionGroupViewModel CreateViewModel()
        {
            return new ComponentsDistributionGroupViewModel();
        }
    }
}
