/*
 * Copies the RIO resource name from a discovery property bag into scope content and supports no
 * deployment change mode. ApplyChangeToBag is empty, so nothing is written back to the bag.
 */
using NationalInstruments.Scope.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Scope.SystemDesign.SystemManagement
{
    internal class ScopeResourceChangeService : SystemApiResourceChangeService
    {
        internal const string RioExpertName = "ni-rio";

        protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
        {
            // Takes the item name of the highest-weighted ni-rio expert. When that is null, no
            // value is set and the content keeps whatever RioResourceName it already had.
            string rioResourceName = bag.GetItemNameForHighestWeightedExpert(RioExpertName);
            if (rioResourceName != null)
            {
                context.SetValue(content, ScopeSymbols.RioResourceName, rioResourceName);
            }
        }

        protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext context)
        {
        }

        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            return false;
        }
    }
}
