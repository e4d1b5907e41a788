/*
 * Compiles a Stream Create Linked Reader node into RT stream primitives and types its reader
 * reference. DecomposeAsync always creates a reader endpoint from the configuration reference on
 * ref in. If url is wired, it chains a StreamLinkNode that receives scope, timeout and url.
 * Otherwise it chains a PublishEndpointPrimitiveWrapper that receives scope and name and always
 * allows remote writes. Unwired scope and timeout inputs are replaced with constants, and the
 * scope type is fetched asynchronously from the diagram. DoTypePropagationAsync requires name and
 * ref in, coerces ref in to a configuration reference, and sets ref out to a read endpoint
 * specialized with the configuration's element type.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.DataComms.DataTypes;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// All streams share stream_create_linked_reader. It returns a Read and a Write reference from the URL, but opens
    /// just the specified reference (Read or Write, respectively). So this portion, which only supports RT, doesn't
    /// change the behavior of shared memory.
    /// </summary>
    /// <IsOpaque>true</IsOpaque>
    [DfirPersistent]
    [DfirSafeForExportedAstNode]
    [PlatformImplementationForCSharp(ElementType = typeof(StreamCreateLinkedReaderNode), Order = 0)]
    internal class StreamCreateLinkedReaderNode : StreamBaseNode
    {
        #region Member Variables

        /// <summary>
        /// These strings must match the node's declared terminal names, because they are used both
        /// for lookup and for mapping outer terminals onto decomposed nodes.
        /// </summary>
        public const string NameTermName = "name";
        public const string UriTermName = "url";
        public const string TimeoutTermName = "timeout";
        public const string ScopeTermName = "scope";

        #endregion

        #region Constructors

        public StreamCreateLinkedReaderNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies)
        : base(parentNode, terminalInfo, dependencies)
        {
        }

        public StreamCreateLinkedReaderNode(Node parentNode, StreamCreateLinkedReaderNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        #endregion

        #region Node Copying

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new StreamCreateLinkedReaderNode(newParentNode, this, copyInfo);
        }

        #endregion

        #region Decomposition and Type Propagation

        /// <summary>
        /// The method is async only because GetScopeDataTypeAsync is awaited for the scope
        /// constants and for the publish wrapper.
        /// </summary>
        public override async Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            Terminal refOutTerm = GetTerminalByName(ReferenceOutTermName);
            Terminal refInTerm = GetTerminalByName(ReferenceInTermName);
            Terminal uriTerm = GetTerminalByName(UriTermName);
            Terminal scopeTerm = GetTerminalByName(ScopeTermName);
            Terminal timeoutTerm = GetTerminalByName(TimeoutTermName);

            // The reader endpoint takes the outer terminals' propagated types, so decomposition
            // depends on type propagation having set ref in and ref out.
            StreamCreateReaderEndpointNode createReader = StreamCreateReaderEndpointNode.Create(diagram, Dependencies);
            createReader.RefOutTerm.DataType = refOutTerm.DataType;
            createReader.RefInTerm.DataType = refInTerm.DataType;
            terminalAssociator.AssociateTerminalByIdentifier(StreamBaseNode.ReferenceInTermName, createReader.RefInTerm);

            // Each branch assigns this: in the url branch it is the link node's output, and in the
            // other branch it is the reader endpoint's output.
            Terminal resultantRefOut;
            if (uriTerm.IsConnected)
            {
                StreamLinkNode linkNode = StreamLinkNode.Create(diagram, Dependencies);
                // The chained assignment gives both link terminals the read-endpoint type that was
                // propagated to the outer ref out.
                linkNode.RefInTerm.DataType = linkNode.RefOutTerm.DataType = refOutTerm.DataType;

                WiringHelpers.WireTogether(createReader.RefOutTerm, linkNode.RefInTerm, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(createReader.ErrorOutTerm, linkNode.ErrorInTerm, SourceModelIdSource.NoSourceModelId);
                if (scopeTerm.IsConnected)
                {
                    terminalAssociator.AssociateTerminalByIdentifier(ScopeTermName, linkNode.ScopeTerm);
                }
                else
                {
                    // When scope is unwired, a UInt16 constant of 2 of the diagram's scope type is
                    // wired in; the publish branch uses the same default.
                    WiringHelpers.WireTogether(Constant.Create(diagram, (UInt16)2, await DataTypesUtilities.GetScopeDataTypeAsync(diagram)).OutputTerminal, linkNode.ScopeTerm, SourceModelIdSource.NoSourceModelId);
                }
                if (timeoutTerm.IsConnected)
                {
                    terminalAssociator.AssociateTerminalByIdentifier(TimeoutTermName, linkNode.TimeoutTerm);
                }
                else
                {
                    // When timeout is unwired, DefaultTimeoutValue (10000) is wired as a constant.
                    WiringHelpers.WireTogether(Constant.Create(diagram, DefaultTimeoutValue).OutputTerminal, linkNode.TimeoutTerm, SourceModelIdSource.NoSourceModelId);
                }

                // The url terminal is mapped only in this branch, because the branch is chosen by
                // url being connected.
                terminalAssociator.AssociateTerminalByIdentifier(UriTermName, linkNode.UrlTerm);

                resultantRefOut = linkNode.RefOutTerm;

                ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, createReader.ErrorInTerm, linkNode.ErrorOutTerm, Resources.ContextHelp_resources.StreamCreateLinkedReader_Name);
            }
            else
            {
                // The wrapper is created with the ref in type and the scope type, and its
                // RefInTerm is then retyped to the reader endpoint type because it consumes
                // createReader's output.
                PublishEndpointPrimitiveWrapper publishNode = PublishEndpointPrimitiveWrapper.Create(diagram, refInTerm.DataType, await DataTypesUtilities.GetScopeDataTypeAsync(diagram));
                publishNode.RefInTerm.DataType = refOutTerm.DataType;

                WiringHelpers.WireTogether(createReader.RefOutTerm, publishNode.RefInTerm, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(createReader.ErrorOutTerm, publishNode.ErrorInTerm, SourceModelIdSource.NoSourceModelId);
                if (scopeTerm.IsConnected)
                {
                    terminalAssociator.AssociateTerminalByIdentifier(ScopeTermName, publishNode.ScopeInTerm);
                }
                else
                {
                    WiringHelpers.WireTogether(Constant.Create(diagram, (UInt16)2, await DataTypesUtilities.GetScopeDataTypeAsync(diagram)).OutputTerminal, publishNode.ScopeInTerm, SourceModelIdSource.NoSourceModelId);
                }

                // The name terminal is mapped only in this branch; when url is wired, name stays
                // unmapped even though propagation requires it, and timeout is not consulted here.
                terminalAssociator.AssociateTerminalByIdentifier(NameTermName, publishNode.NameInTerm);

                // The publish wrapper only consumes the reference, so the outer ref out comes
                // straight from the reader endpoint.
                resultantRefOut = createReader.RefOutTerm;

                ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, createReader.ErrorInTerm, publishNode.ErrorOutTerm, Resources.ContextHelp_resources.StreamCreateLinkedReader_Name);
                // Remote writes are always enabled for the published endpoint; there is no
                // terminal that controls this.
                WiringHelpers.WireTogether(Constant.Create(diagram, true).OutputTerminal, publishNode.AllowRemoteWritesInTerm, SourceModelIdSource.NoSourceModelId);
            }

            terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTermName, resultantRefOut);
        }

        /// <summary>
        /// Task to do type propagation for a Stream Create Linked Reader node
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The cast throws if the node passed in is not a StreamCreateLinkedReaderNode.
            StreamCreateLinkedReaderNode nodeAsTarget = (StreamCreateLinkedReaderNode)node;

            Terminal refInTerm = nodeAsTarget.GetTerminalByName(StreamBaseNode.ReferenceInTermName);
            Terminal refOutTerm = nodeAsTarget.GetTerminalByName(StreamBaseNode.ReferenceOutTermName);
            Terminal nameTerm = nodeAsTarget.GetTerminalByName(NameTermName);
            Terminal scopeTerm = nodeAsTarget.GetTerminalByName(ScopeTermName);

            // Name and ref in are checked as required whether or not url is wired.
            SemanticAnalysisTools.TestRequiredTerminalConnected(nameTerm);
            SemanticAnalysisTools.TestRequiredTerminalConnected(refInTerm);
            SemanticAnalysisTools.PullInputType(refInTerm);

            // The scope terminal's type is always set from the diagram, whatever is wired to it.
            scopeTerm.DataType = await DataTypesUtilities.GetScopeDataTypeAsync(node.ParentDiagram);

            // Any input that is not a configuration reference is replaced by
            // StreamConfigurationReferenceDataType, the Int32-specialized configuration type.
            if (!StreamInterfaces.IsStreamConfigurationBaseInterface(refInTerm.DataType))
            {
                refInTerm.DataType = StreamConfigurationReferenceDataType;
            }

            // Variant remains the element type unless ref in passes
            // IsStreamConfigurationInterface, in which case the configuration's own element type
            // is used for the read endpoint.
            ValriTor elementType = PFTypes.Variant;
            if (StreamInterfaces.IsStreamConfigurationInterface(refInTerm.DataType))
            {
                elementType = refInTerm.DataType.GetReferenceElementType();
            }

            refOutTerm.DataType = ReadStreamReferenceDataType.SpecializeReferenceType(elementType);
        }

        #endregion
    }
}
