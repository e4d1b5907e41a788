/*
 * Supplies connectivity and port-connection services for hardware content in the system model and
 * common system model namespaces. HardwareConnectivityProcessServiceBuilder registers one
 * HardwareConnectivityService for connector kinds and a legacy connection facilitator for
 * connector ports in general. It also registers kind-matching facilitators for Ethernet, USB,
 * serial, GPIB and Thunderbolt ports. Neighbor queries follow MXI connector ports to the
 * root-level ancestors cabled to them. The legacy facilitator leaves each connection decision to
 * the ICanPhysicallyConnectService the port exposes.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemModel
{
    /// <summary>
    /// Holds no state, so the single instance created by the builder serves every connector.
    /// </summary>
    internal class HardwareConnectivityService : IConnectivityService
    {
        public IEnumerable<IProcess> GetConnectedNeighbors(IProcess content)
        {
            // Only connector content has neighbors; any other content yields an empty sequence
            // rather than null.
            if (content.IsKind<ConnectorKind>())
            {
                return GetCabledRootLevelAncestorContent(content);
            }

            return Enumerable.Empty<IProcess>();
        }

        private IEnumerable<IProcess> GetCabledRootLevelAncestorContent(IProcess cablingPoint)
        {
            // Only MXI connector ports are followed. A port cabled to several roots contributes
            // each of them, and SelectMany does not remove roots reached through more than one
            // port.
            return cablingPoint.Ports.OfKind<MxiConnectorPortKind>()
                .SelectMany(p => p.GetCabledRootLevelAncestors());
        }
    }

    [PartCreationPolicy(CreationPolicy.Shared)]                        
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel")]
    internal class HardwareConnectivityProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Building all the necessary connectivity services
        /// </summary>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // One shared instance is registered for all connector kinds.
            var service = new HardwareConnectivityService();
            helper.RegisterService<IConnectivityService, ConnectorKind>(service);
            // This is the general registration for connector ports; the five port kinds below each
            // get their own facilitator as well.
            helper.RegisterService<ExistingPortConnectionFacilitatorService, ConnectorPortKind>(new LegacyPortConnectionFacilitatorService());

            RegisterServiceForPortThatConnectsToSameKind<EthernetConnectorPortKind>(helper);
            RegisterServiceForPortThatConnectsToSameKind<UsbConnectorPortKind>(helper);
            RegisterServiceForPortThatConnectsToSameKind<SerialConnectorPortKind>(helper);
            RegisterServiceForPortThatConnectsToSameKind<GpibConnectorPortKind>(helper);
            RegisterServiceForPortThatConnectsToSameKind<ThunderboltConnectorPortKind>(helper);
        }

        /// <summary>
        /// Builds the facilitator from TKind's own kind, so that, for example, an Ethernet port is
        /// paired with the Ethernet port kind.
        /// </summary>
        private void RegisterServiceForPortThatConnectsToSameKind<TKind>(IProcessServiceBuilderHelper helper) where TKind : PortKind
        {
            var connectsToKind = helper.GetKind<TKind>();
            var service = new KindBasedPortConnectionFacilitatorService(connectsToKind);
            helper.RegisterService<ExistingPortConnectionFacilitatorService, TKind>(service);
        }

        private class LegacyPortConnectionFacilitatorService : ExistingPortConnectionFacilitatorService
        {
            public override ConnectionFacilitatorEndpoint GetFacilitatorEndpointForPort(IPort connectorPort)
            {
                // Uses the first ICanPhysicallyConnectService the port offers. A port without one
                // gets a null endpoint.
                var service = connectorPort.QueryService<ICanPhysicallyConnectService>().FirstOrDefault();
                if (service == null)
                {
                    return null;
                }

                return new LegacyPortConnectionFacilitatorEndpoint(connectorPort, service);
            }
        }

        private class LegacyPortConnectionFacilitatorEndpoint : ConnectionFacilitatorEndpoint
        {
            private readonly ICanPhysicallyConnectService _service;

            public LegacyPortConnectionFacilitatorEndpoint(IPort connectorPort, ICanPhysicallyConnectService service)
                : base(connectorPort)
            {
                _service = service;
            }

            /// <summary>
            /// Both members fall back to false when no service is held. The facilitator above only
            /// constructs endpoints with a non-null service.
            /// </summary>
            public override bool SupportsBranchedCables => _service?.CanBranch ?? false;

            public override bool CanConnect(ConnectionFacilitatorEndpoint other)
            {
                // Decides from the other endpoint's port kind alone; the other endpoint's own
                // service is not consulted.
                return _service?.CanConnect(other.ConnectorPortKind) ?? false;
            }
        }
    }
}
