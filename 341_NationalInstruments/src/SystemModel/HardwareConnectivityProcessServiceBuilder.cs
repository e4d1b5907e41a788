/*
 * Registers connectivity and port-connection services with the process service helper for the
 * system model namespaces. Build registers one HardwareConnectivityService for connector kinds and
 * a general facilitator for connector port kinds that relies on each port's own
 * ICanPhysicallyConnectService. It then registers, for each of five concrete port kinds, a
 * kind-based facilitator built from that kind alone. The nested endpoint wraps the service found
 * on a port and answers branching and connection questions by asking it.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    [ProcessServiceBuilder(SystemModelNamespaceSchema.ParsableNamespaceName, CommonSystemModelNamespaceSchema.ParsableNamespaceName)]
    internal sealed class HardwareConnectivityProcessServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            var connectivityService = new HardwareConnectivityService();
            helper.RegisterService<IConnectivityService, ConnectorKind>(connectivityService);
            helper.RegisterService<ExistingPortConnectionFacilitatorService, ConnectorPortKind>(new LegacyPortConnectionFacilitatorService());

            RegisterServiceForPortThatConnectsToSameKind<EthernetConnectorPortKind>(helper);
            RegisterServiceForPortThatConnectsToSameKind<UsbConnectorPortKind>(helper);
            RegisterServiceForPortThatConnectsToSameKind<SerialConnectorPortKind>(helper);
            RegisterServiceForPortThatConnectsToSameKind<GpibConnectorPortKind>(helper);
            RegisterServiceForPortThatConnectsToSameKind<ThunderboltConnectorPortKind>(helper);
        }

        /// <summary>
        /// Resolves the kind instance for TKind through the helper, builds a facilitator from an
        /// array holding only that kind, and registers it under TKind.
        /// </summary>
        private void RegisterServiceForPortThatConnectsToSameKind<TKind>(IProcessServiceBuilderHelper helper)
            where TKind : PortKind
        {
            var portKind = helper.GetKind<TKind>();
            var service = new KindBasedPortConnectionFacilitatorService(new KindInfo[] { portKind });
            helper.RegisterService<ExistingPortConnectionFacilitatorService, TKind>(service);
        }

        /// <summary>
        /// Handles connecting on instances of ICanPhysicallyConnectService.
        /// </summary>
        private sealed class LegacyPortConnectionFacilitatorService : ExistingPortConnectionFacilitatorService
        {
            public override ConnectionFacilitatorEndpoint GetFacilitatorEndpointForPort(IPort connectorPort)
            {
                // Only the first ICanPhysicallyConnectService on the port is used; a port exposing
                // none gets no endpoint, and null is returned to the caller.
                var service = connectorPort.QueryService<ICanPhysicallyConnectService>().FirstOrDefault();
                if (service is null)
                {
                    return null;
                }

                return new LegacyPortConnectionFacilitatorEndpoint(connectorPort, service);
            }
        }

        /// <summary>
        /// Supports connecting on instances of ICanPhysicallyConnectService.
        /// </summary>
        private sealed class LegacyPortConnectionFacilitatorEndpoint : ConnectionFacilitatorEndpoint
        {
            private readonly ICanPhysicallyConnectService _service;

            public LegacyPortConnectionFacilitatorEndpoint(IPort connectorPort, ICanPhysicallyConnectService service)
                : base(connectorPort)
            {
                _service = service;
            }

            public override bool SupportsBranchedCables
            {
                // The null-conditional makes a missing service report no branching support rather
                // than throw.
                get { return _service?.CanBranch ?? false; }
            }

            public override bool CanConnect(ConnectionFacilitatorEndpoint other)
            {
                // The decision rests on the other endpoint's port kind as judged by this port's
                // service; a missing service yields false.
                return _service?.CanConnect(other.ConnectorPortKind) ?? false;
            }
        }
    }
}
