namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.Core;
    using NationalInstruments.SystemApi;
    using NationalInstruments.SystemApi.SystemManagement;
    using NationalInstruments.SystemManagement;
    using System.ComponentModel.Composition;
    using NationalInstruments.SourceModel;

    /// <summary> 
    /// This resource status service checks the status of a DAQ network module <see cref="IDiscoveryResource"/>. 
    /// </summary> 
    [WeightAttribute(0.5)]
    [Export(typeof(ResourceStatusService<ISystemApiBackEnd>))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [BindsToKeyword("daqmx")]
    public class DaqNetworkModuleResourceStatusService : SystemApiResourceStatusService
    {
        /// <summary>
        /// Called to get the attributes being populated by the provider from
        /// a call to GetResourceConnectionStatus.  This is used to refresh
        /// any of the version info attributes hanging off this resource.
        /// </summary>
        protected override IEnumerable<AttributeTag> RefreshStatusTagsToPopulate
        {
            get { return refreshAttributeTags; }
        }

        /// <summary>
        /// Only the presence status is refreshed; no version attributes are listed here.
        /// </summary>
        private static readonly AttributeTag[] refreshAttributeTags = new[]
        {
            AttributeTag.IsPresentStatus
        };

        /// <summary>
        /// DAQ network modules can be refreshed.
        /// </summary>
        public override bool CanRefreshResourceStatus(ISystemApiBackEnd backEnd, IDiscoveryResource resource)
        {
            //If the item we are looking at is a daq network module we can look at
            //his status
            return DaqNetworkPropertyBagHelpers.IsPossibleDaqNetworkModule(backEnd.GetBagForResource(resource));
        }

        /// <summary>
        /// Returns the connection status of a DAQ network module, taken from its parent chassis.
        /// </summary>
        public override ResourceConnectionStatus GetResourceConnectionStatus(ISystemApiBackEnd backEnd, IDiscoveryResource resource)
        {
            var resourceBag = backEnd.GetBagForResource(resource);
            // The default status is returned unchanged for resources that are not network modules,
            // or whose link parent is not a DAQ network chassis.
            ResourceConnectionStatus status = default(ResourceConnectionStatus);

            //If the bag is one used to represent a daqmx network module
            if (DaqNetworkPropertyBagHelpers.IsPossibleDaqNetworkModule(resourceBag))
            {
                //If the base status is disabled then propagate that back to the appropriate status
                if (base.GetResourceConnectionStatus(backEnd, resource) == ResourceConnectionStatus.Disabled)
                {
                    // A disabled base status wins over the chassis status, so the chassis is never
                    // consulted in this case.
                    status = ResourceConnectionStatus.Disabled;
                }
                else
                {
                    // The module's status comes from its link parent, the chassis, not from the
                    // module's own bag.
                    var linkParentResource = backEnd.GetLinkParentForResource(resource);
                    var linkParentResourceBag = backEnd.GetBagForResource(linkParentResource);
                    if (DaqNetworkPropertyBagHelpers.IsDaqNetworkChassis(linkParentResourceBag))
                    {
                        //Grab the information from the chassis
                        status = DaqNetworkPropertyBagHelpers.GetChassisBagResourceConnectionStatus(linkParentResourceBag);
                        //An unknown chassis status is reported as disabled.
                        if (status == ResourceConnectionStatus.Unknown)
                        {
                            // Unknown is folded into Disabled, so callers never see Unknown from a
                            // chassis-backed module.
                            status = ResourceConnectionStatus.Disabled;
                        }
                    }
                }
            }

            return status;
        }
    }
}
