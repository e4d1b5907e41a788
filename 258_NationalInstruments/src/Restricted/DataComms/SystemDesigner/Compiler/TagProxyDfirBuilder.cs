/*
 * Generates the initialize and dispose code for a tag proxy process, which links to a tag
 * elsewhere through a URI. Build derives one ResourceConfiguration and uses it for both frames. In
 * the Initialize frame it creates the endpoint and then, ordered after that, an asynchronous link
 * call that takes the session, URI and scope. In the Dispose frame it adds a delete call keyed by
 * the same container-qualified name. Unlike the owner, the proxy has no set-active step or export
 * step.
 */
using System;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataComms.Compiler;
using NationalInstruments.DataComms.SystemModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.Compiler;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.SystemModel;
using DFHelpers = NationalInstruments.Dfir.WiringHelpers;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.DfirBuilder;
using Diagram = NationalInstruments.Dfir.Diagram;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.Compiler
{
    /// <summary>
    /// Builds the DFIR for tag proxy project structures on the target.
    /// </summary>
    class TagProxyDfirBuilder : IProcessDfirBuilder
    {
        /// <summary>
        /// Builds the DFIR for the tag proxy structure.
        /// </summary>
        /// <param name="process">The tag proxy process.</param>
        /// <param name="target">The target, typically a LabVIEW RT resource.</param>
        /// <param name="destination">The destination frame.</param>
        public void Build(IProcess process, IProcess target, Frame destination)
        {
            // Errors found while building the configuration become frame messages, and deploy and
            // undeploy code is still generated afterwards.
            var resourceConfiguration = BuildConfiguration(process, destination);
            BuildDeployCode(destination.DfirRoot, resourceConfiguration);
            BuildUndeployCode(destination.DfirRoot, resourceConfiguration);
        }

        private ResourceConfiguration BuildConfiguration(IProcess process, Frame destination)
        {
            var configuration = DfirBuilderHelper.CreateResourceConfigurationFromProcess(process, destination);
            DfirBuilderHelper.SanitizeDataType(configuration);
            var systemConfiguration = configuration;

            // Proxy access follows SupportsRemoteWrite: true gives ReadWrite and false gives Read.
            systemConfiguration.Access = systemConfiguration.SupportsRemoteWrite ? PluginAccess.ReadWrite : PluginAccess.Read;

            // The proxy takes the linker role, which pairs with the linkee role the owner builder
            // assigns.
            configuration.LinkingRole = LinkingRoleEndpointProperty.LinkerRole;

            // A proxy must name the tag it links to. A blank or whitespace URI is reported as an
            // error, but the build goes on, and the blank URI is still wired into the link call.
            if (string.IsNullOrWhiteSpace(configuration.Uri))
            {
                destination.SetDfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic,
                    DataCommsErrorMessage.EmptyStaticTagProxyUrl);                
            }

            return configuration;
        }

        private void BuildDeployCode(DfirRoot dfirRoot, ResourceConfiguration configuration)
        {
            // First make the script for initializing, which is appended to the end of the InitializeExecution frame that we create.
            var diagram = CodeProcedureFactory.CreateFrame(dfirRoot.BlockDiagram, CodeProcedure.Initialize).Diagram;
            // The qualified name built here is the same string BuildUndeployCode passes to the
            // delete call, so disposal removes this endpoint.
            Node previousNode = DfirBuilderHelper.ScriptConfigurationAndEndpointCreation(diagram, configuration,
                new QualifiedName(new[] { configuration.ContainerName, configuration.ResourceName }).ToUserVisibleString(),
                out Terminal endpointSession);

            // The link call is ordered directly after endpoint creation. Its returned node is not
            // used.
            AsyncLinkEndpointCall(diagram, previousNode, endpointSession, configuration.Uri, configuration.Scope);          
        }

        private void BuildUndeployCode(DfirRoot dfirRoot, ResourceConfiguration configuration)
        {
            // Now build the de-initing, which is prepended to the beginning of the DisposeExecution frame.
            var diagram = CodeProcedureFactory.CreateFrame(dfirRoot.BlockDiagram, CodeProcedure.Dispose).Diagram;
            DfirBuilderHelper.ScriptDeleteStaticTagEndpointCall(diagram,
                new QualifiedName(new[] { configuration.ContainerName, configuration.ResourceName }).ToUserVisibleString());
        }

        /// <summary>
        /// Inputs are wired by position: 0 takes the refnum, 1 the URI, 2 the scope cast to UInt16,
        /// 3 the timeout, 4 the user ref and 5 the session key. Indices 3 to 5 use the overload
        /// that takes only a type, so no value is supplied for them here.
        /// </summary>
        private Node AsyncLinkEndpointCall(Diagram diagram, Node previousNode, Terminal endpointSession, string uri,
            PluginScope scope)
        {
            var asyncLinkEndpointByRefnumAndUriNode = DataCommsMethodCallHelper.LinkEndpointByRefnumAndUrlMethodCallForInitAndDispose(diagram, out var asyncLinkEndpointByRefnumAndUriVi);

            // The order connection makes the link call run after the endpoint-creation script
            // ends, not merely after the session wire is available.
            Node.CreateOrderConnection(previousNode, asyncLinkEndpointByRefnumAndUriNode);
            // Put endpoint Refnum into Linker Endpoint
            DFHelpers.WireTogether(endpointSession, DfirBuilderHelper.GetTerminalAtIndex(asyncLinkEndpointByRefnumAndUriNode, asyncLinkEndpointByRefnumAndUriVi, 0));
            // Linked Tag URI
            DfirBuilderHelper.CreateConstantAndWireToTerminal(DfirBuilderHelper.GetTerminalAtIndex(asyncLinkEndpointByRefnumAndUriNode, asyncLinkEndpointByRefnumAndUriVi, 1), uri, PFTypes.String);
            // Scope
            DfirBuilderHelper.CreateConstantAndWireToTerminal(DfirBuilderHelper.GetTerminalAtIndex(asyncLinkEndpointByRefnumAndUriNode, asyncLinkEndpointByRefnumAndUriVi, 2), (UInt16) scope, PFTypes.UInt16);
            // Timeout
            DfirBuilderHelper.CreateConstantAndWireToTerminal(DfirBuilderHelper.GetTerminalAtIndex(asyncLinkEndpointByRefnumAndUriNode, asyncLinkEndpointByRefnumAndUriVi, 3), PFTypes.Int32);
            // User Ref
            DfirBuilderHelper.CreateConstantAndWireToTerminal(DfirBuilderHelper.GetTerminalAtIndex(asyncLinkEndpointByRefnumAndUriNode, asyncLinkEndpointByRefnumAndUriVi, 4), PFTypes.UInt64);
            // Session Key
            DfirBuilderHelper.CreateConstantAndWireToTerminal(DfirBuilderHelper.GetTerminalAtIndex(asyncLinkEndpointByRefnumAndUriNode, asyncLinkEndpointByRefnumAndUriVi, 5), PFTypes.UInt64);

            return asyncLinkEndpointByRefnumAndUriNode;
        }
    }
}
