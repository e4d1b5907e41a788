/*
 * Registers the connection rules, validators, icons and replacement policy used by MXI connectors
 * and ports with the process service builder, each keyed by the kind it applies to. Build makes
 * all registrations in one pass, and each call pairs a service interface with a kind so the
 * framework can look up the service for content of that kind. Physical connection rules list, for
 * each connector port kind, the port kinds it may be cabled to. The Shared creation policy means
 * one builder instance is created and reused by the composition container.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Mxi.Resources;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.Mxi.SystemModel
{
    /// <summary>
    /// This process contains behavior that allows us to skip hooking these pieces of functionality up in core OM.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/Mxi.Framework.LabVIEW.Extensions/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel")]
    internal class MxiConnectivityProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // A G1 X1 copper port lists only its own kind, so it can be cabled only to another X1
            // port; the same single-kind pattern is used for X16, CX4 fiber, LC duplex fiber and
            // SFF-8644 below.
            helper.RegisterService<ICanPhysicallyConnectService, CopperG1X1ConnectorPortKind>(
                new CanPhysicallyConnectService(new[]
                {
                    helper.GetKind<CopperG1X1ConnectorPortKind>(),
                }, false));

            // An X4 port accepts X4 ports and combined X4X8 ports, so a cable from an X4 connector
            // to a dual-width connector is allowed.
            helper.RegisterService<ICanPhysicallyConnectService, CopperG1X4ConnectorPortKind>(
                new CanPhysicallyConnectService(new[]
                {
                    helper.GetKind<CopperG1X4ConnectorPortKind>(),
                    helper.GetKind<CopperG1X4X8ConnectorPortKind>(),
                }, false));

            // An X8 port mirrors the X4 rule: it accepts X8 ports and combined X4X8 ports.
            helper.RegisterService<ICanPhysicallyConnectService, CopperG1X8ConnectorPortKind>(
                new CanPhysicallyConnectService(new[]
                {
                    helper.GetKind<CopperG1X8ConnectorPortKind>(),
                    helper.GetKind<CopperG1X4X8ConnectorPortKind>(),
                }, false));

            // The combined X4X8 port accepts X4 and X8 ports, matching the two entries above, so
            // the pairing is accepted whichever end of the cable is checked.
            helper.RegisterService<ICanPhysicallyConnectService, CopperG1X4X8ConnectorPortKind>(
                new CanPhysicallyConnectService(new[]
                {
                    helper.GetKind<CopperG1X4ConnectorPortKind>(),
                    helper.GetKind<CopperG1X8ConnectorPortKind>(),
                }, false));

            helper.RegisterService<ICanPhysicallyConnectService, CopperG1X16ConnectorPortKind>(
                new CanPhysicallyConnectService(new[]
                {
                    helper.GetKind<CopperG1X16ConnectorPortKind>(),
                }, false));

            helper.RegisterService<ICanPhysicallyConnectService, FiberCX4ConnectorPortKind>(
                new CanPhysicallyConnectService(new[]
                {
                    helper.GetKind<FiberCX4ConnectorPortKind>(),
                }, false));

            helper.RegisterService<ICanPhysicallyConnectService, FiberLCDuplexConnectorPortKind>(
                new CanPhysicallyConnectService(new[]
                {
                    helper.GetKind<FiberLCDuplexConnectorPortKind>(),
                }, false));

            helper.RegisterService<ICanPhysicallyConnectService, Sff8644ConnectorPortKind>(
                new CanPhysicallyConnectService(new[]
                {
                    helper.GetKind<Sff8644ConnectorPortKind>(),
                }, false));

            // For every MXI connector, direction validity is checked through the error detector
            // service, and the diagram icon is chosen by direction.
            helper.RegisterService<ErrorDetector, MxiConnectorKind>(new CableConnectorDirectionValidityChecker());
            helper.RegisterService<SystemDiagramIconService, MxiConnectorKind>(new ConnectorDirectionIconService());

            // Reconfigurable connectors get their own icon service, which draws width and offset
            // within the bank. Their parent replacement policy reparents them only to the
            // replacing parent during a replacement.
            helper.RegisterService<SystemDiagramIconService, ReconfigurableMxiConnectorKind>(new ReconfigurableMxiConnectorIconService());
            helper.RegisterService<IParentReplacementPolicyService, ReconfigurableMxiConnectorKind>(
                new ParentReplacementPolicyService(ParentReplacementAdoptionPolicy.ReparentOnlyToReplacement));

            // Ports on reconfigurable connectors use a custom facilitator, so connection endpoints
            // for them are built by the nested class below.
            helper.RegisterService<ExistingPortConnectionFacilitatorService, ReconfigurableMxiConnectorPortKind>(new ReconfigurableMxiConnectorPortConnectionFacilitatorService());
        }

        /// <summary>
        /// The connection facilitation service for reconfigurable connectors
        /// </summary>
        private class ReconfigurableMxiConnectorPortConnectionFacilitatorService : ExistingPortConnectionFacilitatorService
        {
            /// <inheritdoc />
            public override ConnectionFacilitatorEndpoint GetFacilitatorEndpointForPort(IPort connectorPort)
            {
                // Each request wraps the given port in a new reconfigurable endpoint; no endpoint
                // is cached or reused.
                return new ReconfigurableMxiConnectionFacilitatorEndpoint(connectorPort);
            }
        }
    }
}
