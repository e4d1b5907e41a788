/*
 * Expands a stream "create linked writer" node into simpler nodes, and works out its terminal
 * types before that. DecomposeAsync first creates a writer endpoint. If the url terminal is wired,
 * it then feeds that endpoint into a link node; otherwise it feeds it into a publish node. In both
 * branches the reference and error outputs flow from the writer endpoint into the second node, and
 * one error-source span covers the pair. DoTypePropagationAsync checks the required inputs and
 * derives the write-stream reference type that decomposition later copies onto the inner nodes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class StreamCreateLinkedWriterNode : StreamBaseNode
    {
        /// <summary>
        /// Terminal names used in both phases to look up this node's terminals and to map them onto
        /// the matching terminals of the decomposed nodes.
        /// </summary>
        public const string NameTermName = "name";
        public const string UriTermName = "url";
        public const string TimeoutTermName = "timeout";
        public const string ScopeTermName = "scope";

        /// <summary> Constructor of the node with terminals</summary>
        public StreamCreateLinkedWriterNode(Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies)
            : base(parentNode, terminalInfo, dependencies)
        {
        }

        /// <summary> The node constructor used for node copying. Do not use this constructor directly. </summary>
        /// <remarks> This constructor must be implemented for DIR code. </remarks>
        /// <param name="parentNode">Owning diagram the node will be copied to.</param>
        /// <param name="nodeToCopy">Node object we are copying.</param>
        /// <param name="nodeCopyInfo">Collection of information about copied nodes.</param>
        public StreamCreateLinkedWriterNode(
            Node parentNode,
            StreamCreateLinkedWriterNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary> Derived classes need to implement this function to create copies of themselves. </summary>
        /// <remarks> This implementation must be provided by the node designer. </remarks>
        /// <param name="newParentNode">New node to copy into.</param>
        /// <param name="copyInfo">Node copy info which might be used for nodes created and used with in node implementation.</param>
        /// <returns>New copy of node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new StreamCreateLinkedWriterNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        public override async Task DecomposeAsync(
            Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // Reads the already-propagated terminals, so DoTypePropagationAsync must have run
            // before decomposition for these data types to be meaningful.
            Terminal referenceOutputTerminal = GetTerminalByName(ReferenceOutTermName);
            Terminal referenceInputTerminal = GetTerminalByName(ReferenceInTermName);
            Terminal urlTerm = GetTerminalByName(UriTermName);
            Terminal scopeTerm = GetTerminalByName(ScopeTermName);
            Terminal timeoutTerm = GetTerminalByName(TimeoutTermName);

            // The writer endpoint is the head of the error chain. The outer reference input is
            // mapped straight onto it, whichever branch runs below.
            StreamCreateWriterEndpointNode createWriter = StreamCreateWriterEndpointNode.Create(diagram, Dependencies);
            createWriter.RefOutTerm.DataType = referenceOutputTerminal.DataType;
            createWriter.RefInTerm.DataType = referenceInputTerminal.DataType;
            terminalAssociator.AssociateTerminalByIdentifier(StreamBaseNode.ReferenceInTermName, createWriter.RefInTerm);
            Terminal refOutputTerm;
            // The branch is chosen only by whether url is wired. The name terminal is mapped only
            // in the publish branch, and url only in the link branch.
            if (urlTerm.IsConnected)
            {
                var linkNode = StreamLinkNode.Create(diagram, Dependencies);
                // Both link reference terminals take the outer output's write-reference type, so
                // the reference passes through the link unchanged in type.
                linkNode.RefInTerm.DataType = linkNode.RefOutTerm.DataType = referenceOutputTerminal.DataType;
                WiringHelpers.WireTogether(createWriter.RefOutTerm, linkNode.RefInTerm);
                WiringHelpers.WireTogether(createWriter.ErrorOutTerm, linkNode.ErrorInTerm);

                if (scopeTerm.IsConnected)
                {
                    terminalAssociator.AssociateTerminalByIdentifier(ScopeTermName, linkNode.ScopeTerm);
                }
                else
                {
                    // An unwired scope gets a fixed constant of 2, typed with the diagram's scope
                    // data type, instead of being left open.
                    WiringHelpers.WireTogether(Constant.Create(diagram, (ushort)2, await DataTypesUtilities.GetScopeDataTypeAsync(diagram)).OutputTerminal, linkNode.ScopeTerm);
                }

                if (timeoutTerm.IsConnected)
                {
                    terminalAssociator.AssociateTerminalByIdentifier(TimeoutTermName, linkNode.TimeoutTerm);
                }
                else
                {
                    // An unwired timeout falls back to the base class default timeout.
                    WiringHelpers.WireTogether(Constant.Create(diagram, DefaultTimeoutValue).OutputTerminal, linkNode.TimeoutTerm);
                }

                terminalAssociator.AssociateTerminalByIdentifier(UriTermName, linkNode.UrlTerm);
                // In this branch the link node's reference output becomes the outer output, so
                // consumers see the reference only after linking.
                refOutputTerm = linkNode.RefOutTerm;

                // Spans the error chain from the writer's error input to the link's error output,
                // attributing errors to this node's name.
                ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, createWriter.ErrorInTerm, linkNode.ErrorOutTerm, ContextHelp_resources.StreamCreateLinkedWriter_Name);
            }
            else
            {
                var publishNode = PublishEndpointPrimitiveWrapper.Create(diagram, referenceInputTerminal.DataType, await DataTypesUtilities.GetScopeDataTypeAsync(diagram));
                // The publish node is built from the input's type, and its reference input is then
                // retyped to the output's write-reference type to match what the writer endpoint
                // emits.
                publishNode.RefInTerm.DataType = referenceOutputTerminal.DataType;
                WiringHelpers.WireTogether(createWriter.RefOutTerm, publishNode.RefInTerm);
                WiringHelpers.WireTogether(createWriter.ErrorOutTerm, publishNode.ErrorInTerm);

                if (scopeTerm.IsConnected)
                {
                    terminalAssociator.AssociateTerminalByIdentifier(ScopeTermName, publishNode.ScopeInTerm);
                }
                else
                {
                    WiringHelpers.WireTogether(Constant.Create(diagram, (ushort)2, await DataTypesUtilities.GetScopeDataTypeAsync(diagram)).OutputTerminal, publishNode.ScopeInTerm);
                }

                terminalAssociator.AssociateTerminalByIdentifier(NameTermName, publishNode.NameInTerm);
                // The publish node has no reference output here, so the outer output is taken
                // directly from the writer endpoint.
                refOutputTerm = createWriter.RefOutTerm;

                ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, createWriter.ErrorInTerm, publishNode.ErrorOutTerm, ContextHelp_resources.StreamCreateLinkedWriter_Name);

                // A constant true is wired to allow remote writes on the published endpoint.
                WiringHelpers.WireTogether(Constant.Create(diagram, true).OutputTerminal, publishNode.AllowRemoteWritesInTerm);
            }

            // Done after the branch so that the output maps to whichever node the branch selected.
            terminalAssociator.AssociateTerminalByIdentifier(StreamBaseNode.ReferenceOutTermName, refOutputTerm);
        }

        /// <inheritdoc/>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            StreamCreateLinkedWriterNode typedNode = (StreamCreateLinkedWriterNode)node;

            Terminal refInTerm = typedNode.GetTerminalByName(ReferenceInTermName);
            Terminal refOutTerm = typedNode.GetTerminalByName(ReferenceOutTermName);

            // Both name and reference input are checked as required, whether or not url is wired.
            SemanticAnalysisTools.TestRequiredTerminalConnected(typedNode.GetTerminalByName(NameTermName));
            SemanticAnalysisTools.TestRequiredTerminalConnected(refInTerm);

            // These are static polymorphic VIs but pulling input types on writer endpoints does not cause problems.
            SemanticAnalysisTools.PullInputType(refInTerm);

            var scopeTerm = typedNode.GetTerminalByName(ScopeTermName);
            // Scope is typed unconditionally, so an unwired scope still has the type that the
            // decomposition constant uses.
            scopeTerm.DataType = await NationalInstruments.DataComms.DataTypes.DataTypesUtilities.GetScopeDataTypeAsync(node.ParentDiagram);

            // Any input that is not a stream configuration type is replaced by the generic
            // configuration reference, which keeps the lookups below valid.
            if (!StreamInterfaces.IsStreamConfigurationBaseInterface(refInTerm.DataType))
            {
                refInTerm.DataType = StreamConfigurationReferenceDataType;
            }

            // Variant is the element type when the configuration does not name one. For example,
            // an unspecific configuration yields a Variant write reference, while a configuration
            // whose element type is integer yields an integer write reference.
            var streamDataType = PFTypes.Variant;
            if (StreamInterfaces.IsStreamConfigurationInterface(refInTerm.DataType))
            {
                streamDataType = ReferencesTypeUtilities.GetReferenceElementType(refInTerm.DataType);
            }

            refOutTerm.DataType = ReferencesTypeUtilities.SpecializeReferenceType(WriteStreamReferenceDataType, streamDataType);
        }
    }
}
