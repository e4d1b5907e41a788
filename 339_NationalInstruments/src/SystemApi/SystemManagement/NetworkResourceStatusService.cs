/*
 * Refreshes presence and network attributes only for resources whose bag reports a LAN bus type.
 * The refresh fills the address count, the first IP address, the primary hostname and the present
 * status, and the base status service performs the actual update.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// Provides presence updates (and additional attributes) for resources on an
    /// ethernet (or wireless) connection.
    /// </summary>
    [Export(typeof(ResourceStatusService<ISystemApiBackEnd>))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Weight(0.25)]
    public class NetworkResourceStatusService : SystemApiResourceStatusService
    {
        /// <summary>
        /// Shared static array that is returned as-is for every refresh.
        /// </summary>
        private static readonly AttributeTag[] _attributeTags = new []
        {
            AttributeTag.TcpNumberOfAddr,
            AttributeTag.TcpAddrIP0,
            AttributeTag.TcpPrimaryHostname,
            AttributeTag.IsPresentStatus,
        };

        /// <inheritdoc/>
        protected override IEnumerable<AttributeTag> RefreshStatusTagsToPopulate { get => _attributeTags; }

        /// <inheritdoc/>
        public override bool CanRefreshResourceStatus(ISystemApiBackEnd backEnd, IDiscoveryResource resource)
        {
            // Any other bus type, such as a local one, is left to other status services.
            return backEnd.GetBagForResource(resource).GetConnectsToBusType() == AttrBusType.Lan;
        }
    }
}
