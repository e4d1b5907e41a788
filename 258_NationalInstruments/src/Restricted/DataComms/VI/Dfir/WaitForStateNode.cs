using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Waits on a data comms endpoint, given a UInt16 state and an Int32 timeout. It outputs a
    /// UInt16 state and a Boolean timed-out flag, and decomposes to WaitForStatePrimitiveWrapper.
    /// </summary>
    internal class WaitForStateNode : DataCommsCoreBaseNode
    {

        /// <summary>
        /// The name of the state term to be used by other parts of the WaitForState VI
        /// </summary>
        public const string StateTermName = "State Terminal";

        /// <summary>
        /// The name of the input timeout term to be used by other parts of the WaitForState VI
        /// </summary>
        public const string TimeoutTermName = "Timeout Terminal";        

        /// <summary>
        /// The name of the output state term to be used by other parts of the WaitForState VI
        /// </summary>
        public const string StateOutTermName = "State Out";

        /// <summary>
        /// The name of the output timedout term to be used by other parts of the WaitForState VI
        /// </summary>
        public const string TimedOutTermName = "Timedout Terminal";

        /// <summary>
        /// Constructor for creating the DFIR node
        /// </summary>
        /// <param name="parent">Parent node</param>
        public WaitForStateNode(Node parent) : base(parent)
        {
            // Create Input Terminals
            CreateTerminal(ReferenceInTerminalName, Direction.Input, DataCommsRefnumTypes.MakeEndpoint(DefaultDataType));
            // Creation order fixes the indices. The reference input above and these five land at
            // Terminals[2] to Terminals[7], after two terminals already present from the base
            // constructor, as the accessors below expect. Reordering these calls breaks the
            // accessors.
            CreateTerminal(StateTermName, Direction.Input, PFTypes.UInt16);
            CreateTerminal(TimeoutTermName, Direction.Input, PFTypes.Int32);

            // Create Output Terminals
            CreateTerminal(ReferenceOutTerminalName, Direction.Output, DataCommsRefnumTypes.MakeEndpoint(DefaultDataType));
            CreateTerminal(StateOutTermName, Direction.Output, PFTypes.UInt16);
            CreateTerminal(TimedOutTermName, Direction.Output, PFTypes.Boolean);
        }

        /// <summary>
        /// Creates this node in a diagram
        /// </summary>
        /// <param name="diagram">Diagram to create this node in</param>
        /// <returns>Created WaitForStateNode.</returns>
        public static WaitForStateNode Create(Diagram diagram) => new WaitForStateNode(diagram);
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="parentNode">Parent node</param>
        /// <param name="nodeToCopy">WaitForState node to copy</param>
        /// <param name="nodeCopyInfo">Info about node being copied</param>
        public WaitForStateNode(
            Node parentNode,
            WaitForStateNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo
            )
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        /// <summary>
        /// Copies this node
        /// </summary>
        /// <param name="newParentNode">Parent node</param>
        /// <param name="copyInfo">Copy info</param>
        /// <returns>The new node</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy adds no terminals; the base copy carries them over.
            return new WaitForStateNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Get the input endpoint ref term
        /// </summary>
        public Terminal RefIn => Terminals[2];

        /// <summary>
        /// Get the input StateInTerm
        /// </summary>
        public Terminal StateInTerm => Terminals[3];

        /// <summary>
        /// Get the input TimeoutInTerm
        /// </summary>
        public Terminal TimeoutInTerm => Terminals[4];

        /// <summary>
        /// Get the output endpoint ref term
        /// </summary>
        public Terminal RefOut => Terminals[5];

        /// <summary>
        /// Get the output StateOutTerm
        /// </summary>
        public Terminal StateOutTerm => Terminals[6];

        /// <summary>
        /// Get the output StateTimedOutTerm
        /// </summary>
        public Terminal TimedOutTerm => Terminals[7];

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(
            Node node,
            ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            // node is expected to be a WaitForStateNode; any other type throws on this cast.
            var nodeToBeVerified = (WaitForStateNode)node;

            // Only the reference and state inputs are required; timeout may be left unwired.
            SemanticAnalysisTools.TestRequiredTerminalConnected(nodeToBeVerified.RefIn);
            SemanticAnalysisTools.TestRequiredTerminalConnected(nodeToBeVerified.StateInTerm);

            // TIPs rule - pull input type
            SemanticAnalysisTools.PullInputType(nodeToBeVerified.RefIn);
            ValriTor endpointRefnumType = nodeToBeVerified.RefIn.DataType;

            // ensure that the endpoint terminal type is an interface
            if (!endpointRefnumType.IsEndpointInterface())
            {
                // Any pulled type that is not an endpoint interface is replaced with the default
                // endpoint type, so decomposition always receives an endpoint.
                endpointRefnumType = DataCommsRefnumTypes.MakeEndpoint(DataCommsCoreBaseNode.DefaultDataType);
                nodeToBeVerified.RefIn.DataType = endpointRefnumType;
            }

            // Reference out always carries the same type as the settled reference in.
            nodeToBeVerified.RefOut.DataType = endpointRefnumType;

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(
            Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // Built with the reference type settled in DoTypePropagationAsync.
            var waitForMessage = WaitForStatePrimitiveWrapper.Create(
                diagram,
                RefIn.DataType);

            // Associate input terminals with the node
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminalName,
                waitForMessage.RefInTerm);
            terminalAssociator.AssociateTerminalByIdentifier(StateTermName,
                waitForMessage.StateTerm);
            terminalAssociator.AssociateTerminalByIdentifier(TimeoutTermName,
                waitForMessage.TimeoutTerm);

            // Associate output terminals for the node
            terminalAssociator.AssociateInputWithOutputTerminalByIdentifier(ReferenceInTerminalName,
                ReferenceOutTerminalName);
            // Reference out was associated above as a pass-through of reference in; only state out
            // and timed out come from the wrapper.
            terminalAssociator.AssociateTerminalByIdentifier(StateOutTermName,
                waitForMessage.StateOutTerm);
            terminalAssociator.AssociateTerminalByIdentifier(TimedOutTermName,
                waitForMessage.TimedOutTerm);

            // ensure that optional error in terminals have values
            DataCommsDfirExtensions.AssociateOrWireConstantWithDefaultValue(
            terminalAssociator, GetTerminalByName(ErrorInTerminalName),
            waitForMessage.ErrorInTerm, diagram);

            // associate output error
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, waitForMessage.ErrorOutTerm);

            return AsyncHelpers.CompletedTask;
        }
    }
}
