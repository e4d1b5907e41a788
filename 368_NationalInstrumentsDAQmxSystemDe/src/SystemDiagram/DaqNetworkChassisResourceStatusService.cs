/*
 * Reports and refreshes connection status for DAQ network chassis resources, and keeps a list of
 * expected keys that ExpectAddition adds and that RemoveExpectedAddition or a refresh removes. A
 * resource is handled only when its property bag is recognized as a DAQ network chassis. While its
 * DriverUserAlias0 value is in the expected list, any status other than Online is reported as
 * Offline instead of the bag's own value. The first refresh of such a resource removes its key,
 * writes a requested reservation status and deploys that change, and only then runs the base
 * refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments.Core;
using NationalInstruments.DAQmx.SysAPI.Internal;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Represents the DAQmx DAQ Network IO Chassis Status server.
    /// </summary>
    [Export(typeof(ResourceStatusService<ISystemApiBackEnd>)),
    Export(typeof(DaqNetworkChassisResourceStatusService)),
    Weight(0.5),
    PartCreationPolicy(CreationPolicy.Shared),
    BindsToKeyword("daqmx")]
    public class DaqNetworkChassisResourceStatusService : NetworkResourceStatusService
    {
        /// <summary>
        /// Keys compared against each resource's DriverUserAlias0 value; because this is a list, a
        /// key added twice needs two removals before it stops counting as expected.
        /// </summary>
        private readonly IList<string> _expected = new List<string>();

        private static readonly AttributeTag[] _refreshAttributeTags = new[]
        {
            DAQSysAPITags.LastReservationStatus
        };

        #region ResourceStatusService<ISystemApiBackEnd> overrides

        /// <inheritdoc/>
        protected override IEnumerable<AttributeTag> RefreshStatusTagsToPopulate
        {
            get
            {
                // Adds the last reservation status to the base tags, so every refresh also
                // populates that attribute.
                return _refreshAttributeTags.Concat(base.RefreshStatusTagsToPopulate);
            }
        }

        /// <inheritdoc/>
        public override bool CanRefreshResourceStatus(ISystemApiBackEnd backEnd, IDiscoveryResource resource)
        {
            var bagForResource = backEnd.GetBagForResource(resource);

            return DaqNetworkPropertyBagHelpers.IsDaqNetworkChassis(bagForResource);
        }

        /// <inheritdoc/>
        public override ResourceConnectionStatus GetResourceConnectionStatus(ISystemApiBackEnd backEnd, IDiscoveryResource resource)
        {
            // A Reserved result from the base class wins over anything the chassis bag reports.
            if (base.GetResourceConnectionStatus(backEnd, resource) == ResourceConnectionStatus.Reserved)
            {
                return ResourceConnectionStatus.Reserved;
            }

            var bagForResource = backEnd.GetBagForResource(resource);
            var status = ResourceConnectionStatus.Unknown;

            if (DaqNetworkPropertyBagHelpers.IsDaqNetworkChassis(bagForResource))
            {
                // We didn't report reserved, so allow the bag to compute its own connection status:
                status = DaqNetworkPropertyBagHelpers.GetChassisBagResourceConnectionStatus(bagForResource);

                var key = (string)bagForResource.GetProperty(AttributeTag.DriverUserAlias0);
                // Example: the bag reports Unknown and the key is expected, so the result becomes
                // Offline; an Online status from the bag is kept as it is.
                if (status != ResourceConnectionStatus.Online && _expected.Contains(key))
                {
                    status = ResourceConnectionStatus.Offline;
                }
            }

            return status;
        }

        /// <returns>Task that is completed when the attributes have been refreshed.</returns>
        /// <inheritdoc/>
        public override async System.Threading.Tasks.Task RefreshResourceStatusAsync(ISystemApiBackEnd backEnd, IDiscoveryResource resource, IDiscoveryServiceContext context)
        {
            var key = (string)backEnd.GetBagForResource(resource).GetProperty(AttributeTag.DriverUserAlias0);
            // The key is removed before any await, so later refreshes of the same key skip this
            // block.
            if (_expected.Contains(key))
            {
                _expected.Remove(key);

                // The back end must also implement IDiscoveryBackEnd, or this cast throws.
                var discoveryBackEnd = (IDiscoveryBackEnd)backEnd;
                var editableResource = discoveryBackEnd.PrepareTemporaryResourceForChange(
                    ResourceChangeMode.SystemView,
                    resource,
                    ResourceDependencyMode.Dependents);

            backEnd.GetWritableBagForResource(editableResource)
                .SetProperty(
                    DAQSysAPITags.RequestedReservationStatus,
                    (SysProperty)2u,
                    true);

                // The reservation change is deployed before the base refresh, so the refreshed
                // attributes reflect it.
                await discoveryBackEnd.DeployResourceChangesAsync();
            }

            await base.RefreshResourceStatusAsync(backEnd, resource, context);
        }

        #endregion

        internal void ExpectAddition(string networkConnectionAddress)
        {
            _expected.Add(networkConnectionAddress);
        }

        internal void RemoveExpectedAddition(string networkConnectionAddress)
        {
            _expected.Remove(networkConnectionAddress);
        }
    }
}
