using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.Compiler;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using System;
using System.Threading.Tasks;

namespace NationalInstruments.DataComms.VI.Dfir
{
    /// <summary>
    /// Dfir Node that links two endpoints.
    /// </summary>
    public class LinkEndpointNode : DataCommsCoreBaseNode
    {
        /// <summary>
        /// Terminal name for the other reference (reference to other endpoint).
        /// </summary>
        public const string OtherReferenceInTermName = "other ep in";

        /// <summary>
        /// Terminal name for the other reference output (reference to other endpoint).
        /// </summary>
        public const string OtherReferenceOutTermName = "other ep out";

        /// <summary>
        /// Terminal name for Cancel on timeout
        /// </summary>
        public const string CancelOnTimeoutTermName = "cancel on timeout";

        /// <summary>
        /// Terminal name for Timeout
        /// </summary>
        public const string TimeoutTermName = "timeout";

        /// <summary>
        /// Terminal name for the Scope terminal.
        /// </summary>
        public const string ScopeTermName = "scope";

        /// <summary>
        /// Terminal name for the timed out out terminal for passthrough scripting
        /// </summary>
        public const string TimedOutTermName = "timedout";

        /// <summary>
        /// Constructor
        /// </summary>
        public LinkEndpointNode(Node parent)
            : base(parent)
        {
            // Creation order fixes the indices used by RefIn through TimedOut, positions 2 to 9
            // after the base terminals. Reordering these calls breaks those accessors.
            CreateTerminal(ReferenceInTerminalName, Direction.Input,
                DataCommsRefnumTypes.MakeEndpoint(DataCommsCoreBaseNode.DefaultDataType));
            CreateTerminal(LinkEndpointNode.OtherReferenceInTermName, Direction.Input,
                DataCommsRefnumTypes.MakeEndpoint(DataCommsCoreBaseNode.DefaultDataType));
            CreateTerminal(ReferenceOutTerminalName, Direction.Output,
                DataCommsRefnumTypes.MakeEndpoint(DataCommsCoreBaseNode.DefaultDataType));
            CreateTerminal(LinkEndpointNode.OtherReferenceOutTermName, Direction.Output,
                DataCommsRefnumTypes.MakeEndpoint(DataCommsCoreBaseNode.DefaultDataType));
            CreateTerminal(LinkEndpointNode.CancelOnTimeoutTermName, Direction.Input, PFTypes.Boolean);
            CreateTerminal(LinkEndpointNode.TimeoutTermName, Direction.Input, PFTypes.Int32);
            CreateTerminal(LinkEndpointNode.ScopeTermName, Direction.Input, PFTypes.UInt16);
            CreateTerminal(LinkEndpointNode.TimedOutTermName, Direction.Output, PFTypes.Boolean);
        }

        /// <summary>
        /// Create the Node
        /// </summary>
        /// <param name="diagram">Diagram</param>
        /// <returns>Link Endpoint Node</returns>
        public static LinkEndpointNode Create(Diagram diagram)
        {
            return new LinkEndpointNode(diagram);
        }

        /// <summary>
        /// Terminals come from the copied node through the base copy constructor, so the fixed
        /// indices still hold.
        /// </summary>
        public LinkEndpointNode(Node parentNode, LinkEndpointNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {

        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new LinkEndpointNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Returns the input terminal for the reference of this endpoint.
        /// </summary>
        public Terminal RefIn => Terminals[2];

        /// <summary>
        /// Returns the input terminal for the reference of the other endpoint.
        /// </summary>
        public Terminal OtherRefIn => Terminals[3];

        /// <summary>
        /// Returns the output terminal for the reference of this endpoint.
        /// </summary>
        public Terminal RefOut => Terminals[4];

        /// <summary>
        /// Returns the output terminal for the reference of the other endpoint.
        /// </summary>
        public Terminal OtherRefOut => Terminals[5];

        /// <summary>
        /// Returns the input terminal which contains the cancel on timeout flag
        /// </summary>
        public Terminal CancelOnTimeout => Terminals[6];

        /// <summary>
        /// Returns the input terminal which contains the timeout value
        /// </summary>
        public Terminal Timeout => Terminals[7];

        /// <summary>
        /// Returns the input terminal which contains the scope value
        /// </summary>
        public Terminal Scope => Terminals[8];

        /// <summary>
        /// Returns the output terminal which contains the timed out value
        /// </summary>
        public Terminal TimedOut => Terminals[9];

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            var linkEndpointNode = (LinkEndpointNode)node;
            // Both endpoints must be wired. Nothing else is required.
            SemanticAnalysisTools.TestRequiredTerminalConnected(linkEndpointNode.RefIn);
            SemanticAnalysisTools.TestRequiredTerminalConnected(linkEndpointNode.OtherRefIn);
            SemanticAnalysisTools.PullInputType(linkEndpointNode.RefIn);
            SemanticAnalysisTools.PullInputType(linkEndpointNode.OtherRefIn);

            var scope = linkEndpointNode.Scope;
            // The scope type depends on the parent diagram and replaces the UInt16 set at
            // creation.
            var scopeDataType = await DataTypesUtilities.GetScopeDataTypeAsync(node.ParentDiagram);
            scope.DataType = scopeDataType;

            // Endpoint interfaces and strings are kept as wired. Any other type is reset to the
            // default endpoint, so the wrapper never sees an unsupported type.
            if (!linkEndpointNode.RefIn.DataType.IsEndpointInterface() && !linkEndpointNode.RefIn.DataType.IsString())
            {
                linkEndpointNode.RefIn.DataType = DataCommsRefnumTypes.MakeEndpoint(DataCommsCoreBaseNode.DefaultDataType);
            }

            // Set after the coercion, so the passthrough output carries the accepted input type.
            linkEndpointNode.RefOut.DataType = linkEndpointNode.RefIn.DataType;

            if (!linkEndpointNode.OtherRefIn.DataType.IsEndpointInterface() && !linkEndpointNode.OtherRefIn.DataType.IsString())
            {
                linkEndpointNode.OtherRefIn.DataType = DataCommsRefnumTypes.MakeEndpoint(DataCommsCoreBaseNode.DefaultDataType);
            }

            linkEndpointNode.OtherRefOut.DataType = linkEndpointNode.OtherRefIn.DataType;
        }

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Desktop and real-time targets decompose during semantic analysis. All other targets
            // wait until inlining.
            if (DataCommsCompilerUtilities.IsDesktopOrRealtimeCompiler(targetInfo))
            {
                return DecomposeStrategy.DuringSemanticAnalysis;
            }
            else
            {
                return DecomposeStrategy.DuringInlining;
            }
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The wrapper is built from the propagated input types, so DoTypePropagationAsync must
            // have run first.
            var linkEndpointWrapper = LinkEndpointPrimitiveWrapper.Create(diagram, RefIn.DataType, OtherRefIn.DataType);
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminalName, linkEndpointWrapper.LinkeeRefOrUrlInTerm);
            // The reference outputs have no wrapper terminal and simply pass the matching inputs
            // through.
            terminalAssociator.AssociateInputWithOutputTerminalByIdentifier(ReferenceInTerminalName, ReferenceOutTerminalName);
            // A default-valued constant is wired when error in cannot be associated.
            DataCommsDfirExtensions.AssociateOrWireConstantWithDefaultValue(terminalAssociator, GetTerminalByName(ErrorInTerminalName), linkEndpointWrapper.ErrorInTerm, diagram);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, linkEndpointWrapper.ErrorOutTerm);
            // This node's reference is the linkee and the other endpoint is the linker.
            terminalAssociator.AssociateTerminalByIdentifier(LinkEndpointNode.OtherReferenceInTermName, linkEndpointWrapper.LinkerRefOrUrlInTerm);
            terminalAssociator.AssociateInputWithOutputTerminalByIdentifier(LinkEndpointNode.OtherReferenceInTermName, LinkEndpointNode.OtherReferenceOutTermName);
            terminalAssociator.AssociateTerminalByIdentifier(LinkEndpointNode.ScopeTermName, linkEndpointWrapper.ScopeInTerm);
            terminalAssociator.AssociateTerminalByIdentifier(LinkEndpointNode.CancelOnTimeoutTermName, linkEndpointWrapper.CancelOnTimeoutTerm);
            terminalAssociator.AssociateTerminalByIdentifier(LinkEndpointNode.TimeoutTermName, linkEndpointWrapper.TimeoutTerm);
            terminalAssociator.AssociateTerminalByIdentifier(LinkEndpointNode.TimedOutTermName, linkEndpointWrapper.IsTimedOutTerm);
            return AsyncHelpers.CompletedTask;
        }
    }
}
