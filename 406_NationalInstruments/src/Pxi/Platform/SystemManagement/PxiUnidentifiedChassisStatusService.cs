/*
 * Reports connection status for PXI resources by reading each resource's property bag when asked:
 * unidentified chassis are disconnected and all other resources are left undefined.
 */
using System.Threading.Tasks;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Pxi.Platform.SystemManagement
{
    [BindsToKeyword("ni-pxi")]
    [Weight(0.5)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(ResourceStatusService<ISystemApiBackEnd>))]
    public class PxiUnidentifiedChassisStatusService : ResourceStatusService<ISystemApiBackEnd>
    {
        public override bool CanRefreshResourceStatus(ISystemApiBackEnd backEnd, IDiscoveryResource resource)
        {
            // Refresh is never offered because the status is derived from the bag on every query.
            return false;
        }

        public override ResourceConnectionStatus GetResourceConnectionStatus(ISystemApiBackEnd backEnd, IDiscoveryResource resource)
        {
            // Only unidentified chassis get a firm answer; every other resource stays Undefined for
            // other services to decide.
            return backEnd.GetBagForResource(resource).IsUnidentifiedChassis()
                ? ResourceConnectionStatus.Disconnected
                : ResourceConnectionStatus.Undefined;
        }

        public override Task RefreshResourceStatusAsync(ISystemApiBackEnd backEnd, IDiscoveryResource resource, IDiscoveryServiceContext context)
        {
            // There is no cached status to update, so the task completes at once.
            return Task.CompletedTask;
        }
    }
}
