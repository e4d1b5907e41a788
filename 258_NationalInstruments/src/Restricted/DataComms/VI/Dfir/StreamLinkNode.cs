using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Represents a polymorphic Stream Link DataCommsNode in a DFIR Diagram.
    /// </summary>
    internal class StreamLinkNode : StreamBaseNode
    {
        /// <summary>
        /// Name of the URL terminal.
        /// </summary>
        public const string UrlTermName = "url";

        /// <summary>
        /// Name of the timeout terminal.
        /// </summary>
        public const string TimeoutTermName = "timeout";

        /// <summary>
        /// Name of the timed out terminal.
        /// </summary>
        public const string TimedOutTermName = "timed out";

        /// <summary>
        /// Name of the scope terminal.
        /// </summary>
        public const string ScopeTermName = "scope";

        /// <summary>
        /// Gets the stream reference input terminal.
        /// </summary>
        /// <value>
        /// The stream reference input terminal.
        /// </value>
        public Terminal RefInTerm
        {
            get
            {
                // The accessors read terminals by position. Their indices must match the order of
                // the list built in Create: ref in 0, url 1, scope 2, timeout 3, error in 4, ref
                // out 5, timed out 6, error out 7.
                return this.Terminals[0];
            }
        }

        /// <summary>
        /// Gets the URL terminal.
        /// </summary>
        /// <value>
        /// The URL terminal.
        /// </value>
        public Terminal UrlTerm
        {
            get
            {
                // Index 1 holds only while the URL entry is second in Create's list. Inserting a
                // terminal earlier shifts every accessor after it.
                return this.Terminals[1];
            }
        }

        /// <summary>
        /// Gets the scope terminal.
        /// </summary>
        /// <value>
        /// The scope terminal.
        /// </value>
        public Terminal ScopeTerm
        {
            get
            {
                // Index 2 is the scope terminal. Its declared UInt16 type is replaced during type
                // propagation by the scope type from the parent diagram.
                return this.Terminals[2];
            }
        }

        /// <summary>
        /// Gets the timeout input terminal.
        /// </summary>
        /// <value>
        /// The timeout input terminal.
        /// </value>
        public Terminal TimeoutTerm
        {
            get
            {
                return this.Terminals[3];
            }
        }

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public Terminal ErrorInTerm
        {
            get
            {
                return this.Terminals[4];
            }
        }

        /// <summary>
        /// Gets the stream reference output terminal.
        /// </summary>
        /// <value>
        /// The stream reference output terminal.
        /// </value>
        public Terminal RefOutTerm
        {
            get
            {
                return this.Terminals[5];
            }
        }

        /// <summary>
        /// Gets the timed out terminal.
        /// </summary>
        /// <value>
        /// The timed out terminal.
        /// </value>
        public Terminal TimedOutTerm
        {
            get
            {
                return this.Terminals[6];
            }
        }

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public Terminal ErrorOutTerm
        {
            get
            {
                return this.Terminals[7];
            }
        }

        /// <summary>
        /// Returns StreamLinkNode instance.
        /// </summary>
        /// <param name="diagram">The parent diagram for this node.</param>
        /// <param name="dependencies">The Dfir dependencies.</param>
        /// <returns>The Stream.Link VI.</returns>
        public static StreamLinkNode Create(Diagram diagram, IEnumerable<DfirDependency> dependencies)
        {
            // All inputs come before all outputs, and this order is the contract the index-based
            // accessors depend on. The reference output is declared as a read stream reference,
            // but type propagation later overwrites it with the input's type.
            IList<CommonPluginNodeTerminalInfo> terminalInfo = new List<CommonPluginNodeTerminalInfo>
            {
                new CommonPluginNodeTerminalInfo
                {
                    Name = ReferenceInTermName,
                    Direction = Direction.Input,
                    DataType = StreamReferenceDataType
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = UrlTermName,
                    Direction = Direction.Input,
                    DataType = PFTypes.String
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = ScopeTermName,
                    Direction = Direction.Input,
                    DataType = PFTypes.UInt16
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = TimeoutTermName,
                    Direction = Direction.Input,
                    DataType = PFTypes.Int32
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = ErrorInTermName,
                    Direction = Direction.Input,
                    DataType = PFTypes.Error
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = ReferenceOutTermName,
                    Direction = Direction.Output,
                    DataType = ReadStreamReferenceDataType
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = TimedOutTermName,
                    Direction = Direction.Output,
                    DataType = PFTypes.Boolean
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = ErrorOutTermName,
                    Direction = Direction.Output,
                    DataType = PFTypes.Error
                }
            };

            return new StreamLinkNode(diagram, new PluginNodeTerminalInfo(terminalInfo), dependencies);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamLinkNode"/> class.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">The terminal info.</param>
        /// <param name="dependencies">The Dfir dependencies.</param>
        public StreamLinkNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies)
        : base(parentNode, terminalInfo, dependencies)
        {
        }

        /// <summary>
        /// Copy constructor for the <see cref="StreamLinkNode"/> class.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">The node copy info.</param>
        public StreamLinkNode(Node parentNode, StreamLinkNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// This is the copy function. Must be implemented in order to support diagram extraction.
        /// </summary>
        /// <param name="newParentNode">The new parent for the copied node. Will usually be a diagram.</param>
        /// <param name="copyInfo">Information about other nodes that may need to be copied if they are referenced by this node or one of its children. A copy
        /// needs to know what parts to copy along with any node belonging to the node being copied like a constant attached to an output terminal.</param>
        /// <returns>A new Node is returned that represents the copy, if copy is not supported, an InvalidOperationException must be thrown.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new StreamLinkNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Decompose this node into lower level (closer to target independent) nodes.
        /// </summary>
        /// <param name="diagram">Diagram to decompose this node into.</param>
        /// <param name="terminalAssociator">Contains a mapping from the clone of this node to the decomposed version.</param>
        /// <param name="targetInfo">Info about the device this diagram will be compiled for.</param>
        /// <param name="cancellationToken">Cancellation information on this task.</param>
        /// <returns>Await-able Task.</returns>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, NationalInstruments.Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The link primitive is specialised on both the reference type and the URL type, so
            // both must already be propagated when decomposition runs.
            LinkEndpointPrimitiveWrapper linkPrimitive = LinkEndpointPrimitiveWrapper.Create(diagram, GetTerminalByName(ReferenceInTermName).DataType, GetTerminalByName(UrlTermName).DataType);

            // The node's reference feeds the linkee side and its URL feeds the linker side.
            // Swapping these two associations reverses which endpoint is the linkee.
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTermName, linkPrimitive.LinkeeRefOrUrlInTerm);
            // The reference output is the same value as the reference input, not a new endpoint.
            terminalAssociator.AssociateInputWithOutputTerminalByIdentifier(ReferenceInTermName, ReferenceOutTermName);
            terminalAssociator.AssociateTerminalByIdentifier(UrlTermName, linkPrimitive.LinkerRefOrUrlInTerm);

            // An unwired scope gets the constant 2. The ushort cast keeps the constant unsigned
            // 16-bit, matching the declared scope type, instead of a plain int.
            terminalAssociator.AssociateOrWireConstantWithValue(GetTerminalByName(ScopeTermName), linkPrimitive.ScopeInTerm, (ushort)2, diagram);
            // An unwired timeout falls back to DefaultTimeoutValue.
            terminalAssociator.AssociateOrWireConstantWithValue(GetTerminalByName(TimeoutTermName), linkPrimitive.TimeoutTerm, DefaultTimeoutValue, diagram);

            // Error in and error out are routed through the primitive, with the link name as the
            // reported error source.
            ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, linkPrimitive.ErrorInTerm, linkPrimitive.ErrorOutTerm, Resources.ContextHelp_resources.StreamLink_Name);

            // The implementation is a stateless node. As a result, it only ever uses the blocking semantic depending on the
            // state of the input = false.
            Constant.Create(diagram, false).OutputTerminal.WireTogether(linkPrimitive.CancelOnTimeoutTerm, default(SourceModelIdSource));

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Do type propagation for this node.
        /// </summary>
        /// <param name="node">The node to perform type propagation on.</param>
        /// <param name="typePropagationAccessor">The type propagation accessor.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>
        /// An async task.
        /// </returns>
        public override async Task DoTypePropagationAsync(Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            var linkStreamNode = (StreamLinkNode)node;

            var scopeTerm = linkStreamNode.ScopeTerm;
            // The scope type depends on the parent diagram, so it is awaited and assigned before
            // any other terminal is checked. It replaces the UInt16 declared in Create.
            var localHostTargetScope = await DataTypesUtilities.GetScopeDataTypeAsync(node.ParentDiagram);
            scopeTerm.DataType = localHostTargetScope;

            // Only the URL and the reference are required. Scope and timeout get constants during
            // decomposition when unwired.
            linkStreamNode.UrlTerm.TestRequiredTerminalConnected();
            linkStreamNode.UrlTerm.PullInputType();
            // The linker is a URL or a stream endpoint; any other wired type keeps the string.
            if (!linkStreamNode.UrlTerm.DataType.IsStreamEndpointBaseInterface() && !linkStreamNode.UrlTerm.DataType.IsString())
            {
                linkStreamNode.UrlTerm.DataType = PFTypes.String;
            }
            linkStreamNode.RefInTerm.TestRequiredTerminalConnected();
            linkStreamNode.RefInTerm.PullInputType();

            var rwStreamEndpointDataType = linkStreamNode.RefInTerm.DataType;

            // The stream reference terminal can be a generic stream reference, so if it is not an appropriate
            // stream endpoint interface, use the basic stream endpoint interface.
            if (!rwStreamEndpointDataType.IsStreamEndpointBaseInterface())
            {
                // Unlike flush and read, only the stream endpoint base test applies here, so both
                // read and write endpoints pass through unchanged. Anything else becomes the
                // generic stream reference type.
                rwStreamEndpointDataType = StreamReferenceDataType;
                linkStreamNode.RefInTerm.DataType = rwStreamEndpointDataType;
            }

            // The output mirrors the possibly substituted input, so the
            // ReadStreamReferenceDataType declared in Create only lasts until propagation.
            linkStreamNode.RefOutTerm.DataType = rwStreamEndpointDataType;
        }
    }
}
