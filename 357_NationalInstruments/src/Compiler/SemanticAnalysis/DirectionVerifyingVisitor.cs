using System.Linq;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Verifies the directions of a graph's data flow before type propagation. A wire takes the opposite direction of
    /// each terminal it connects, so its inputs are its sources: a wire needs exactly one source (a wire of only
    /// bidirectional terminals has its first one), each of its terminals connected to a terminal of the opposite
    /// direction, and no loose end. A node terminal left in conflict is a direction problem of its node. The direction
    /// messages of the previous verification are cleared first.
    /// </summary>
    internal sealed class DirectionVerifyingVisitor : NodeVisitor
    {
        /// <summary>
        /// Initializes a verification for <paramref name="semanticAnalyzer"/>'s graph.
        /// </summary>
        /// <param name="semanticAnalyzer">The semantic analyzer.</param>
        public DirectionVerifyingVisitor(SemanticAnalyzer semanticAnalyzer)
        {
            CallingSemanticAnalyzer = semanticAnalyzer;
        }

        /// <summary>Gets the semantic analyzer whose graph is verified.</summary>
        public SemanticAnalyzer CallingSemanticAnalyzer { get; }

        /// <summary>Verifies the structure, its border nodes and the nodes of its diagrams.</summary>
        /// <param name="structure">The structure.</param>
        protected override void VisitStructure(Structure structure)
        {
            VisitNode(structure);
            foreach (var borderNode in structure.BorderNodes.ToList())
            {
                borderNode.AcceptVisitor(this);
            }
            foreach (var diagram in structure.Diagrams.ToList())
            {
                diagram.AcceptVisitor(this);
            }
        }

        /// <summary>Verifies the nodes of a diagram.</summary>
        /// <param name="diagram">The diagram.</param>
        protected override void VisitDiagram(Diagram diagram)
        {
            foreach (var node in diagram.Nodes.ToList())
            {
                node.AcceptVisitor(this);
            }
        }

        /// <summary>Verifies a node's terminals: one left in conflict is a direction problem of the node.</summary>
        /// <param name="node">The node.</param>
        protected override void VisitNode(Node node)
        {
            ClearDirectionMessages(node);
            if (node.Terminals.Any(terminal => terminal.Direction == Direction.Conflict))
            {
                node.SetDfirMessage(CommonNodeUserMessages.UnexpectedDirectionProblem);
            }
        }

        /// <summary>Verifies a wire's sources and ends.</summary>
        /// <param name="wire">The wire.</param>
        protected override void VisitWire(Wire wire)
        {
            ClearDirectionMessages(wire);
            if (wire.Terminals.Count == 0)
            {
                return;
            }

            var sources = wire.GetAllWireSources();
            if (sources.Count > 1)
            {
                wire.SetDfirMessage(WireSpecificUserMessages.TooManySources);
            }
            else if (!wire.TryGetSourceTerminal(out _))
            {
                wire.SetDfirMessage(WireSpecificUserMessages.NoSource);
            }

            foreach (var terminal in wire.Terminals)
            {
                if (!terminal.IsConnected)
                {
                    wire.SetDfirMessage(WireSpecificUserMessages.LooseEnds);
                    continue;
                }
                var direction = terminal.Direction;
                var connectedDirection = terminal.ConnectedTerminal.Direction;
                bool conflicting = direction == Direction.Conflict
                    || connectedDirection == Direction.Conflict
                    || ((direction == Direction.Input || direction == Direction.Output) && connectedDirection == direction);
                if (conflicting)
                {
                    wire.SetDfirMessage(WireSpecificUserMessages.DirectionConflictError);
                }
            }
        }

        private static void ClearDirectionMessages(Node node)
        {
            node.ClearDfirMessages(SemanticAnalysisMessageCategories.Direction);
            foreach (var terminal in node.Terminals)
            {
                terminal.ClearDfirMessages(SemanticAnalysisMessageCategories.Direction);
            }
        }
    }
}
