/*
 * Generates the initialize and dispose code for a tag owner process. Build first derives one
 * ResourceConfiguration, which both later steps use. In the Initialize frame it chains endpoint
 * creation, a call that sets the endpoint state to active, and, when the Uri is not blank, an
 * export call. Each node is sequenced after the previous one by an order connection, and all of
 * them share the endpoint session terminal. The Dispose frame gets a delete call keyed by the same
 * container-qualified name, so disposal targets the endpoint created at initialization.
 */
using System;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Core;
using NationalInstruments.DataComms.Compiler;
using NationalInstruments.DataComms.SystemModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.Compiler;
using NationalInstruments.Restricted.DataComms.SystemModel;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.DfirBuilder;
using Diagram = NationalInstruments.Dfir.Diagram;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.Compiler
{
    /// <summary>
    /// Builds the DFIR for tag root structures on the target
    /// </summary>
    class TagOwnerDfirBuilder : IProcessDfirBuilder
    {
        /// <summary>
        /// Builds the DFIR for the tag structure
        /// </summary>
        /// <param name="process">The tag process</param>
        /// <param name="target">The target, typically a LabVIEW RT resource</param>
        /// <param name="destination">The destination frame</param>
        public void Build(IProcess process, IProcess target, Frame destination)
        {
            // Configuration errors are attached to the destination frame as messages, not thrown,
            // so code generation still runs after an error is reported.
            var resourceConfiguration = BuildConfiguration(process, destination);
            BuildDeployCode(destination.DfirRoot, resourceConfiguration);
            BuildUndeployCode(destination.DfirRoot, resourceConfiguration);
        }

        private ResourceConfiguration BuildConfiguration(IProcess process, Frame destination)
        {
            var configuration = DfirBuilderHelper.CreateResourceConfigurationFromProcess(process, destination);
            DfirBuilderHelper.SanitizeDataType(configuration);

            // The owner is the linkee side and always gets read-write access, whatever the process
            // settings say. The proxy builder, by contrast, derives its access from
            // SupportsRemoteWrite.
            configuration.Access = PluginAccess.ReadWrite;
            configuration.LinkingRole = LinkingRoleEndpointProperty.LinkeeRole;

            if (process.GetValue<bool>(DataCommsResourceSymbols.IsExported))
            {
                // Check to see if export name has been customized and empty string.
                if (process.GetValueOrProvidedSymbolDefault(DataCommsResourceSymbols.IsCustomExportName))
                {
                    // A custom name that is blank or whitespace is reported as an error but does
                    // not stop the build. BuildDeployCode then skips the export call, because it
                    // exports only a non-blank Uri.
                    if (string.IsNullOrWhiteSpace(configuration.Uri))
                    {
                        destination.SetDfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic,
                            DataCommsErrorMessage.EmptyStaticTagName);
                    }
                }
                else
                {
                    // Without a custom name, the published name is derived from the process,
                    // overwriting any Uri the helper copied in.
                    configuration.Uri = DfirBuilderHelper.CreateDefaultPublishName(process);
                }
            }

            return configuration;
        }

        private void BuildDeployCode(DfirRoot dfirRoot, ResourceConfiguration configuration)
        {
            // First make the script for initializing, which is appended to the end of the InitializeExecution frame that we create.
            var diagram = CodeProcedureFactory.CreateFrame(dfirRoot.BlockDiagram, CodeProcedure.Initialize).Diagram;
            // Returns the last node of the creation script and outputs the endpoint session
            // terminal. Every later call wires that terminal in and chains its order connection
            // from the returned node.
            Node previousNode = DfirBuilderHelper.ScriptConfigurationAndEndpointCreation(diagram, configuration,
                new QualifiedName(new[] { configuration.ContainerName, configuration.ResourceName }).ToUserVisibleString(),
                out Terminal endpointSession);

            // Both the state call and the export call only branch off the session wire. The order
            // connection is what makes the export run after the endpoint is set active.
            previousNode = SetEndpointActiveStateCall(diagram, previousNode, endpointSession);

            // If we are exporting, add the export endpoint call
            if (!string.IsNullOrWhiteSpace(configuration.Uri))
            {
                ExportEndpointCall(diagram, previousNode, endpointSession, configuration.Uri, configuration.Scope, configuration.SupportsRemoteWrite);
            }
        }

        private void BuildUndeployCode(DfirRoot dfirRoot, ResourceConfiguration configuration)
        {
            // Now build the de-initing, which is prepended to the beginning of the DisposeExecution frame.
            var diagram = CodeProcedureFactory.CreateFrame(dfirRoot.BlockDiagram, CodeProcedure.Dispose).Diagram;
            DfirBuilderHelper.ScriptDeleteStaticTagEndpointCall(diagram,
                new QualifiedName(new[] { configuration.ContainerName, configuration.ResourceName }).ToUserVisibleString());
        }

        /// <summary>
        /// Input index 0 receives the endpoint refnum and index 1 receives the state. These indices
        /// must match the connector layout of the method the helper creates.
        /// </summary>
        private Node SetEndpointActiveStateCall(Diagram diagram, Node previousNode, Terminal endpointSession)
        {
            var setEndpointActiveStateNode = DataCommsMethodCallHelper.SetEndpointStateMethodCallForInitDispose(diagram, out var setEndpointActiveStateVi);
            Node.CreateOrderConnection(previousNode, setEndpointActiveStateNode);
            // Put endpoint Refnum into Set Endpoint State.Active
            WiringHelpers.WireTogether(endpointSession, DfirBuilderHelper.GetTerminalAtIndex(setEndpointActiveStateNode, setEndpointActiveStateVi, 0));
            // Set the State to 1 ("Active").
            DfirBuilderHelper.CreateConstantAndWireToTerminal(DfirBuilderHelper.GetTerminalAtIndex(setEndpointActiveStateNode, setEndpointActiveStateVi, 1), (UInt16)1, PFTypes.UInt16);

            return setEndpointActiveStateNode;
        }

        /// <summary>
        /// Inputs are wired by position: 0 takes the refnum, 1 the export name, 2 the scope cast to
        /// UInt16, and 3 the remote-write flag as a UInt8. For example, a SupportsRemoteWrite of
        /// true becomes byte 1 and false becomes byte 0. The returned node is not used by the
        /// caller.
        /// </summary>
        private Node ExportEndpointCall(Diagram diagram, Node previousNode, Terminal endpointSession, string name,
PluginScope scope, bool allowRemoveWrites)
        {
            var exportEndpointNode = DataCommsMethodCallHelper.PublishEndpointMethodCallForInitDispose(diagram, out var exportEndpointVI);

            Node.CreateOrderConnection(previousNode, exportEndpointNode);
            // Put endpoint Refnum into Export.Publisher Endpoint
            WiringHelpers.WireTogether(endpointSession, DfirBuilderHelper.GetTerminalAtIndex(exportEndpointNode, exportEndpointVI, 0));
            // Export Name
            DfirBuilderHelper.CreateConstantAndWireToTerminal(DfirBuilderHelper.GetTerminalAtIndex(exportEndpointNode, exportEndpointVI, 1), name, PFTypes.String);
            // Scope
            DfirBuilderHelper.CreateConstantAndWireToTerminal(DfirBuilderHelper.GetTerminalAtIndex(exportEndpointNode, exportEndpointVI, 2), (UInt16)scope, PFTypes.UInt16);
            // Publish Allow Remove [bool] Write
            DfirBuilderHelper.CreateConstantAndWireToTerminal(DfirBuilderHelper.GetTerminalAtIndex(exportEndpointNode, exportEndpointVI, 3), (allowRemoveWrites ? (Byte)1 : (Byte)0), PFTypes.UInt8);

            return exportEndpointNode;
        }
    }
}
