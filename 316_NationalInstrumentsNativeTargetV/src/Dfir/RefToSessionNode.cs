using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.NativeTarget.VI.Dfir
{
    /// <summary>
    /// Converts an input refnum into an underlying session
    /// </summary>
    public class RefToSessionNode : PluginNode
    {
        /// <summary>
        /// Name used to identify the terminal on Close Reference that will be converted into a session
        /// </summary>
        public const string SessionTermName = "Session";

        /// <summary>
        /// Name used to identify the error in terminal on Close Reference
        /// </summary>
        public const string ErrorInTermName = "Error In";
        
        /// <summary>
        /// Name used to identify Session In terminal
        /// </summary>
        public const string SessionInTermName = "VI Reference In";
        
        /// <summary>
        /// Name used to identify error out terminal
        /// </summary>
        public const string ErrorOutTermName = "Error Out";
        
        /// <summary>
        /// Name used to identify the Session Out term
        /// </summary>
        public const string SessionOutTermName = "VI Reference Out";
        
        /// <summary>
        /// Set during type propagation from the type wired into the session-in terminal, and read
        /// later by DecomposeAsync. It stays unset if that terminal is missing or unwired, so
        /// decomposition depends on propagation having run first.
        /// </summary>
        internal ValriTor RefInType;

        /// <summary>
        /// Constructs a plugin node.
        /// </summary>
        /// <param name="parentNode">parent node of new plugin node</param>
        /// <param name="terminalInfo">Specifies information on how to construct the node's terminals.</param>
        public RefToSessionNode(Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Constructs a RefToSessionNode
        /// </summary>
        /// <param name="parentNode">parent node of new plugin node</param>
        /// <param name="nodeToCopy">node to copy</param>
        /// <param name="nodeCopyInfo">information about the copy location</param>
        public RefToSessionNode(
            Node parentNode,
            RefToSessionNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(
                parentNode,
                nodeToCopy,
                nodeCopyInfo)
        {
        }
        
        /// <summary>
        /// Copies the node and its contents to newParentNode.
        /// </summary>
        /// <param name="newParentNode">node that the copied node will be placed in.</param>
        /// <param name="copyInfo">Information about where the copy is occurring from/to.</param>
        /// <returns>The copied node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RefToSessionNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Returns a value indicating whether the node can be decomposed. By default, nodes will decompose only if this method returns
        /// <see cref="DecomposeStrategy.Decompose"/>. This method is not guaranteed to be called before the node's decompose method is, thus implementers
        /// should not rely on this being called before <see cref="DecomposeAsync"/>.
        /// </summary>
        /// <param name="targetInfo">an interface that contains target specific info (i.e. endianess)</param>
        /// <returns>Indication of whether the node can be decomposed. If the method returns
        /// <see cref="DecomposeStrategy.Expandable"/> the  node will be marked engageable; if it returns <see cref="DecomposeStrategy.Decompose"/> the
        /// node will be marked expanded; otherwise, the node will not engage.</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Always decomposes, whatever the target, so this node never reaches code generation
            // as itself.
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <summary>
        /// Perform the decomposition. This method is only called if <see cref="DecomposeWhen"/> returns <see cref="DecomposeStrategy.Decompose"/>.
        /// </summary>
        /// <param name="diagram">diagram to modify with new instances</param>
        /// <param name="terminalAssociator">maps terminals on this instance RefToSessionNode to terminals on new nodes</param>
        /// <param name="targetInfo">an interface that contains target specific info (i.e. endianess)</param>
        /// <param name="cancellationToken">Cancellation token that reports if the compile has been cancelled.</param>
        public override Task DecomposeAsync(
            Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // The refnum-out terminal from the frame is not associated here. Only the session, the
            // refnum input and the errors map onto this node's terminals.
            RefnumToSessionPrimitive.CreateInFrame(
                diagram,
                RefInType,
                out Terminal refnumTerminal,
                out Terminal refnumOutTerminal,
                out Terminal sessionTerminal,
                out Terminal errorInTerminal,
                out Terminal errorOutTerminal);    
            terminalAssociator.AssociateTerminalByIdentifier(SessionInTermName, refnumTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(SessionOutTermName, sessionTerminal);

            // Only a wired error in is forwarded. Otherwise a default no-error constant feeds the
            // primitive, so its error input is never left unwired.
            if (GetTerminalByName(ErrorInTermName).IsConnected)
            {
                terminalAssociator.AssociateTerminalByIdentifier(ErrorInTermName, errorInTerminal);
            }
            else
            {
                //If the error in terminal isn't wired, fill in our own no-error
                Constant emptyError = Constant.Create(diagram, PFTypes.Error.CreateDefaultValue(), PFTypes.Error);
                // TakeFromSink gives the new wire the source model id of the primitive's terminal,
                // because the constant has no model of its own.
                WiringHelpers.WireTogether(emptyError.OutputTerminal, errorInTerminal, SourceModelIdSource.TakeFromSink);
            }
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTermName, errorOutTerminal);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Propagate types through decomposed child node
        /// </summary>
        /// <param name="node">Decomposed child node.</param>
        /// <param name="typePropagationAccessor">accessor for getting at objects important to type propagation</param>
        /// <param name="cancellationToken">Cancellation token that reports if the compile has been cancelled.</param>
        public override Task DoTypePropagationAsync(
            Node node,
            ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            // Types are set on the decomposed child node passed in, not on this node's terminals.
            node.GetTerminalByName(ErrorInTermName).DataType = PFTypes.Error;
            Terminal viRefnumInTerm = node.GetTerminalByName(SessionInTermName);
            // The refnum type is captured only when the input is present and wired. Otherwise
            // RefInType keeps its earlier value.
            if (viRefnumInTerm != null && viRefnumInTerm.TestRequiredTerminalConnected())
            {
                viRefnumInTerm.PullInputType();
                RefInType = viRefnumInTerm.DataType;
            }

            return AsyncHelpers.CompletedTask;
        }
    }
}
