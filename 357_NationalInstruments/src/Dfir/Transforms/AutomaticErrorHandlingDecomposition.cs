/*
 * Finds every unwired error output in a DFIR graph and attaches an automatic error handler node to
 * it. Decompose resets two terminal lists, looks up the optional tunnel tag token, and then walks
 * the root with this visitor. The Visit overrides sort the unwired error outputs into the two
 * lists, and nodes such as constants, data accessors, feedback nodes and array index nodes are
 * skipped. Handlers are created only after the walk ends, so the diagrams are not changed while
 * their nodes are being enumerated. Tracing is off for handlers on the first list and on for the
 * second.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Decomposes automatic error handling.
    /// </summary>
    public sealed class AutomaticErrorHandlingDecomposition : NodeVisitor, IDfirTransform
    {
        /// <summary>
        /// Key for tagging a tunnel that has its output being used for automatic error handling.
        /// </summary>
        /// <seealso cref="NodeVisitor.VisitMethodCall"/>
        private static readonly AttributeDescriptor _tunnelShouldHaveAutomaticErrorHandlingAttribute = new AttributeDescriptor("TerminalShouldHaveAutomaticErrorHandling", true);
        /// <summary>
        /// Stays null when the root has no tag token. In that case VisitStructure collects no
        /// tunnel outputs at all. TagDecomposedOutputTerminals fills this token.
        /// </summary>
        private SparseAttributeToken<int> _taggedTunnels;

        /// <summary>
        /// Error outputs of a method call other than its ErrorOutTerminal. Their handlers are
        /// created with tracing of error-out turned on.
        /// </summary>
        private List<Terminal> _methodParameterErrorTerminals;
        /// <summary>
        /// Main error-outs of method calls, property node error-outs, error outputs of other nodes,
        /// and tagged tunnel outputs. Their handlers are created with tracing off.
        /// </summary>
        private List<Terminal> _nonMethodParameterErrorTerminals;

        /// <inheritdoc/>
        protected override void VisitNode(Node node)
        {
            // Fallback for node kinds without a specific override: any unwired error-typed output
            // qualifies.
            foreach (Terminal terminal in node.Terminals.Where(IsCandidateErrorOutTerminal))
            {
                _nonMethodParameterErrorTerminals.Add(terminal);
            }
        }

        /// <inheritdoc/>
        protected override void VisitDiagram(Diagram diagram)
        {
            foreach (Node node in diagram.Nodes)
            {
                node.AcceptVisitor(this);
            }
        }

        /// <inheritdoc/>
        protected override void VisitFrame(Frame frame)
        {
            // Frames that carry a code procedure are not descended into, so nothing inside them
            // gets a handler.
            if (frame.GetCodeProcedure() == CodeProcedure.None)
            {
                base.VisitFrame(frame);
            }
        }

        /// <inheritdoc/>
        protected override void VisitStructure(Structure structure)
        {
            // Inner diagrams are visited first, so their candidates are listed before the
            // structure's own tunnel outputs.
            foreach (Diagram diagram in structure.Diagrams)
            {
                diagram.AcceptVisitor(this);
            }

            if (_taggedTunnels != null)
            {
                // Only tunnel outputs that were tagged earlier qualify. An untagged tunnel whose
                // error output is unwired gets no handler.
                _nonMethodParameterErrorTerminals.AddRange(structure.Tunnels
                        .SelectMany(t => t.OutputTerminals)
                        .Where(IsCandidateErrorOutTerminal)
                        .Where(_taggedTunnels.HasAttributeStorage));
            }
        }

        /// <inheritdoc/>
        protected override void VisitMethodCall(MethodCall methodCall)
        {
            // Calls whose target name ends with the general or simple error handler name are left
            // alone, since they already handle the error.
            if (IsNotErrorHandlerMethodCall(methodCall))
            {
                GatherParameterizedNodeErrorOutTerminals(methodCall, methodCall.ErrorOutTerminal);
            }
        }

        /// <inheritdoc/>
        protected override void VisitPropertyNode(PropertyNode propertyNode)
        {
            // Only the property node's ErrorOutTerminal is checked, not its other terminals.
            Terminal terminal = propertyNode.ErrorOutTerminal;

            if (IsCandidateErrorOutTerminal(terminal))
            {
                _nonMethodParameterErrorTerminals.Add(propertyNode.ErrorOutTerminal);
            }
        }

        /// <inheritdoc/>
        protected override void VisitDataAccessor(DataAccessor dataAccessor)
        {
        }

        /// <inheritdoc/>
        protected override void VisitConstant(Constant constant)
        {
        }

        /// <inheritdoc/>
        protected override void VisitFeedbackInputNode(FeedbackInputNode feedbackInputNode)
        {
        }

        /// <inheritdoc/>
        protected override void VisitFeedbackOutputNode(FeedbackOutputNode feedbackOutputNode)
        {
        }

        /// <inheritdoc/>
        protected override void VisitArrayIndexNode(ArrayIndexNode arrayIndexNode)
        {
        }

        private void GatherParameterizedNodeErrorOutTerminals(MethodCall methodCallNode, Terminal errorOutTerminal)
        {
            // Keeps unwired error outputs other than the main error-out. A null errorOutTerminal
            // excludes nothing here.
            _methodParameterErrorTerminals.AddRange(
                methodCallNode.Terminals
            .Where(IsCandidateErrorOutTerminal)
            .Where(t => t != errorOutTerminal));

            if (IsCandidateErrorOutTerminal(errorOutTerminal))
            {
                _nonMethodParameterErrorTerminals.Add(errorOutTerminal);
            }
        }

        internal static void CreateAndConnectAutomaticErrorHandlerNode(Terminal terminal, bool traceErrorOutOccurred)
        {
            // The handler is placed on the same diagram as the terminal and takes its source model
            // ids from the terminal's owning node.
            AutomaticErrorHandlerNode errorHandler = AutomaticErrorHandlerNode.Create(terminal.ParentDiagram, traceErrorOutOccurred);

            errorHandler.SetSourceModelIds(terminal.ParentNode);

            // Order connections are added before the wire, so the downstream list is taken before
            // the handler is wired in.
            AddOrderConnectionsToDownstreamNodes(terminal, errorHandler);

            WiringHelpers.WireTogether(terminal, errorHandler.ErrorInTerminal, SourceModelIdSource.SourceParentNode);
        }

        private static void AddOrderConnectionsToDownstreamNodes(Terminal terminal, AutomaticErrorHandlerNode handler)
        {
            IEnumerable<Node> downstreamNodes = terminal.ParentNode.GetDownstreamNodesSameDiagram(true);

            // Each node downstream of the terminal's owner on the same diagram is ordered after
            // the handler, so the handler runs before them.
            foreach (Node downstreamNode in downstreamNodes)
            {
                // ignore FeedbackInputNodes - we have a notion that all feedback-output nodes execute after all feedback-input nodes
                if (!(downstreamNode is FeedbackInputNode))
                {
                    Node.CreateOrderConnection(handler, downstreamNode);
                }
            }
        }

        private static bool IsNotErrorHandlerMethodCall(MethodCall methodCall)
        {
            // Matching is a suffix test on SourceName, so any target ending with either handler
            // name counts as an error handler.
            return !methodCall.TargetName.SourceName.EndsWith(StandardLibraryExports.GeneralErrorHandlerMethodName) &&
                !methodCall.TargetName.SourceName.EndsWith(StandardLibraryExports.SimpleErrorHandlerMethodName);
        }

        private static bool IsCandidateErrorOutTerminal(Terminal terminal)
        {
            // A null terminal, for example a node with no error-out, is rejected. An input, a
            // wired output or a non-error output is rejected too.
            return terminal != null
                && terminal.Direction == Direction.Output
                && !terminal.IsConnected
                && terminal.DataType.IsError();
        }

        internal void Decompose(DfirRoot dfirRoot)
        {
            // Both lists are rebuilt on each call, so one instance can process successive roots,
            // but not two roots at once.
            _nonMethodParameterErrorTerminals = new List<Terminal>();
            _methodParameterErrorTerminals = new List<Terminal>();

            // The token exists only if TagDecomposedOutputTerminals has tagged at least one tunnel
            // terminal in this root.
            _taggedTunnels = dfirRoot.HasNamedBaseAttributeToken(_tunnelShouldHaveAutomaticErrorHandlingAttribute)
                ?
                dfirRoot.GetNamedSparseAttributeToken<int>(_tunnelShouldHaveAutomaticErrorHandlingAttribute)
                : null;

            // Visit the DfirRoot
            dfirRoot.AcceptVisitor(this);

            // Main and other error-outs get handlers that do not trace error-out.
            foreach (Terminal terminal in _nonMethodParameterErrorTerminals)
            {
                CreateAndConnectAutomaticErrorHandlerNode(terminal, false);
            }

            // Extra error parameters of method calls get handlers that trace error-out.
            foreach (Terminal terminal in _methodParameterErrorTerminals)
            {
                CreateAndConnectAutomaticErrorHandlerNode(terminal, true);
            }
        }

        /// <inheritdoc/>
        void IDfirTransform.Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(dfirRoot, nameof(dfirRoot));

            Decompose(dfirRoot);
        }

        internal static void TagDecomposedOutputTerminals(IEnumerable<Terminal> outputTerminals)
        {
            // The token is created lazily on the first tunnel terminal and reused for the rest. An
            // input without any tunnel terminals creates no token.
            SparseAttributeToken<int> taggedTunnels = null;

            foreach (var terminal in outputTerminals)
            {
                if (terminal.ParentNode is Tunnel)
                {
                    if (taggedTunnels == null)
                    {
                        taggedTunnels = terminal.DfirRoot.GetOrCreateNamedSparseAttributeToken<int>(_tunnelShouldHaveAutomaticErrorHandlingAttribute);
                    }

                    // Only the presence of storage is tested later through HasAttributeStorage;
                    // the value 1 itself is never read.
                    taggedTunnels.SetAttribute(terminal, 1);
                }
            }
        }
    }
}
