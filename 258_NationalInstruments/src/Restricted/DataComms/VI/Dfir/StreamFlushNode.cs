using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Represents a polymorphic Stream Flush DataCommsNode in a DFIR Diagram.
    /// </summary>
    internal class StreamFlushNode : StreamBaseNode
    {
        /// <summary>
        /// The name of the wait condition terminal.
        /// </summary>
        public const string WaitConditionTermName = "wait condition";

        /// <summary>
        /// The name of the timeout terminal.
        /// </summary>
        public const string TimeoutTermName = "timeout";

        /// <summary>
        /// Name of the timed out terminal.
        /// </summary>
        public const string TimedOutTermName = "timed out";

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamFlushNode"/> class.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">The terminal info.</param>
        /// <param name="dependencies">The Dfir dependencies.</param>
        public StreamFlushNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies)
        : base(parentNode, terminalInfo, dependencies)
        {
        }

        /// <summary>
        /// Copy constructor for the <see cref="StreamFlushNode"/> class.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">The node copy info.</param>
        public StreamFlushNode(Node parentNode, StreamFlushNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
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
            return new StreamFlushNode(newParentNode, this, copyInfo);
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
            // The primitive is specialised on the reference-in type. Type propagation must run
            // first so that an unsuitable reference has already been replaced by the write stream
            // reference type.
            var flushPrimitive = StreamEndpointFlushPrimitiveWrapper.Create(diagram, GetTerminalByName(ReferenceInTermName).DataType);

            // An unwired wait condition gets a constant 0u. A wired one is mapped straight onto
            // the primitive, so the constant only exists when nothing is connected.
            terminalAssociator.AssociateOrWireConstantWithValue(GetTerminalByName(WaitConditionTermName), flushPrimitive.WaitConditionTerm, 0u, diagram);
            // An unwired timeout falls back to DefaultTimeoutValue, the same default the link and
            // read nodes use.
            terminalAssociator.AssociateOrWireConstantWithValue(GetTerminalByName(TimeoutTermName), flushPrimitive.TimeoutTerm, DefaultTimeoutValue, diagram);

            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTermName, flushPrimitive.ReferenceInTerm);
            // The reference output carries the same value as the reference input, so flushing
            // never produces a new reference.
            terminalAssociator.AssociateInputWithOutputTerminalByIdentifier(ReferenceInTermName, ReferenceOutTermName);

            terminalAssociator.AssociateTerminalByIdentifier(TimeoutTermName, flushPrimitive.TimeoutTerm);
            terminalAssociator.AssociateTerminalByIdentifier(TimedOutTermName, flushPrimitive.TimedOutTerm);

            // Error in and error out are routed through the primitive by the shared helper. The
            // flush name becomes the source reported in errors.
            ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, flushPrimitive.ErrorInTerm, flushPrimitive.ErrorOutTerm, Resources.ContextHelp_resources.StreamFlush_Name);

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
        public override Task DoTypePropagationAsync(Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            var streamFlushNode = (StreamFlushNode)node;

            var refInTerm = streamFlushNode.GetTerminalByName(ReferenceInTermName);
            var refOutTerm = streamFlushNode.GetTerminalByName(ReferenceOutTermName);

            // The reference is required. It is checked before its type is pulled, so a missing
            // wire is reported on this terminal.
            refInTerm.TestRequiredTerminalConnected();
            refInTerm.PullInputType();

            // The stream reference terminal can be a generic stream reference, so if it is not an appropriate
            // stream endpoint interface, use the basic stream endpoint interface.
            if(!refInTerm.DataType.IsWriteBaseInterface() || !refInTerm.DataType.IsStreamEndpointBaseInterface())
            {
                // Both tests must pass. A reference that is a write interface but not a stream
                // endpoint base interface, or the reverse, is also replaced.
                refInTerm.DataType = WriteStreamReferenceDataType;
            }

            // The output is copied only after any substitution, so both reference terminals always
            // carry the same type.
            refOutTerm.DataType = refInTerm.DataType;

            return AsyncHelpers.CompletedTask;
        }
    }
}
