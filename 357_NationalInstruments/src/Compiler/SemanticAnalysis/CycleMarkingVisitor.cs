using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Marks the data cycles of a graph, diagram by diagram (nested diagrams first): a depth first search along the
    /// data flow orders each diagram's nodes by finish time, then a search of the transposed flow in that order finds the
    /// strongly connected nodes. The nodes and terminals of a cycle get the cycle messages, and the wire through which a
    /// search came back to the node it started from is marked a back edge (<see cref="CycleBackEdgeTokenName"/>), where
    /// type propagation and execution ordering break the cycle. The cycle messages and back edges of the previous
    /// marking are cleared first.
    /// </summary>
    internal sealed class CycleMarkingVisitor : NodeVisitor
    {
        /// <summary>The name of the sparse attribute that marks a wire as the back edge of a cycle.</summary>
        public static readonly AttributeDescriptor CycleBackEdgeTokenName =
            new AttributeDescriptor("NationalInstruments.Compiler.SemanticAnalysis.CycleBackEdge", false);

        private readonly SparseAttributeToken<bool> _cycleBackEdgeToken;

        /// <summary>
        /// Depth first search state of a node: unvisited, on the current search path (gray), finished (black).
        /// </summary>
        private enum CycleNodeColor
        {
            White = 0,
            Gray = 1,
            Black = 2,
        }

        private readonly Dictionary<Node, int> _nodeTimes = new Dictionary<Node, int>();

        /// <summary>
        /// Initializes a marking of the cycles of <paramref name="graphRoot"/>.
        /// </summary>
        /// <param name="graphRoot">The graph.</param>
        public CycleMarkingVisitor(DfirRoot graphRoot)
        {
            Verifier.VerifyArgumentIsNotNull(graphRoot, nameof(graphRoot));
            _cycleBackEdgeToken = graphRoot.GetOrCreateNamedSparseAttributeToken<bool>(CycleBackEdgeTokenName);
        }

        /// <summary>Visits each diagram of the structure.</summary>
        /// <param name="structure">The structure.</param>
        protected override void VisitStructure(Structure structure)
        {
            VisitNode(structure);
            foreach (Diagram diagram in structure.Diagrams)
            {
                diagram.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// Marks the cycles of a diagram: its nested structures first, then the two searches over its nodes.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        protected override void VisitDiagram(Diagram diagram)
        {
            var nodes = diagram.Nodes.ToList();
            foreach (Node node in nodes)
            {
                node.AcceptVisitor(this);
                if (node is Wire wire && _cycleBackEdgeToken.HasAttributeStorage(wire))
                {
                    _cycleBackEdgeToken.ClearAttribute(wire);
                }
            }

            _nodeTimes.Clear();
            uint currentTime = 1;
            foreach (Node node in nodes)
            {
                VisitDepthFirstSearch(node, false, currentTime, ref currentTime);
            }

            // Decreasing finish time is data flow order; the transposed search runs in it.
            var sortedNodes = nodes.OrderByDescending(node => GetNodeTime(node)).ToList();
            _nodeTimes.Clear();
            currentTime = 1;
            foreach (Node node in sortedNodes)
            {
                VisitDepthFirstSearch(node, true, currentTime, ref currentTime);
            }
            _nodeTimes.Clear();
        }

        /// <summary>Clears the cycle messages of a node and of its terminals.</summary>
        /// <param name="node">The node.</param>
        protected override void VisitNode(Node node)
        {
            node.ClearDfirMessages(SemanticAnalysisMessageCategories.Cycle);
            foreach (Terminal terminal in node.Terminals)
            {
                terminal.ClearDfirMessages(SemanticAnalysisMessageCategories.Cycle);
            }
        }

        private CycleNodeColor GetNodeColor(Node node)
        {
            _nodeTimes.TryGetValue(node, out int time);
            return time == 0 ? CycleNodeColor.White : (time < 0 ? CycleNodeColor.Gray : CycleNodeColor.Black);
        }

        private uint GetNodeTime(Node node)
        {
            _nodeTimes.TryGetValue(node, out int time);
            return (uint)Math.Abs(time);
        }

        private void SetNodeTimeAndColor(Node node, CycleNodeColor color, uint time)
        {
            // Gray nodes keep their start time negated, black nodes their finish time.
            _nodeTimes[node] = color == CycleNodeColor.White ? 0 : (color == CycleNodeColor.Black ? (int)time : -(int)time);
        }

        private bool VisitDepthFirstSearch(Node node, bool transposePhase, uint startTime, ref uint currentTime)
        {
            if (node is BorderNode borderNode)
            {
                // A border node continues into its structure only when it faces the followed direction.
                var directionToFollow = transposePhase ? Direction.Input : Direction.Output;
                return borderNode.Direction == directionToFollow
                    && borderNode.ParentStructure != null
                    && VisitDepthFirstSearch(borderNode.ParentStructure, transposePhase, startTime, ref currentTime);
            }

            // An already visited node closes a cycle only in the transposed search: when it is still on the path, or
            // was reached after this search began.
            if (GetNodeColor(node) != CycleNodeColor.White)
            {
                return transposePhase && (GetNodeColor(node) == CycleNodeColor.Gray || GetNodeTime(node) > startTime);
            }
            SetNodeTimeAndColor(node, CycleNodeColor.Gray, currentTime++);

            bool cycleDetected = false;
            var orderedNodes = transposePhase ? node.OrderUpstreamNodes.ToList() : node.OrderDownstreamNodes.ToList();
            foreach (Node orderedNode in orderedNodes)
            {
                if (VisitDepthFirstSearch(orderedNode, transposePhase, startTime, ref currentTime))
                {
                    cycleDetected = true;
                }
            }

            foreach (Terminal terminal in node.Terminals.ToList())
            {
                if (VisitDepthFirstSearch(terminal, transposePhase, startTime, ref currentTime))
                {
                    cycleDetected = true;
                    // The wire through which the search came back to the node it started from is the back edge.
                    if (GetNodeTime(node) == startTime && terminal.ConnectedTerminal?.ParentNode is Wire wire)
                    {
                        _cycleBackEdgeToken.SetAttribute(wire, true);
                    }
                }
            }

            SetNodeTimeAndColor(node, CycleNodeColor.Black, currentTime++);
            if (cycleDetected && transposePhase)
            {
                node.SetDfirMessage(CommonNodeUserMessages.MemberOfDataCycle);
            }
            return cycleDetected;
        }

        private bool VisitDepthFirstSearch(Terminal terminal, bool transposePhase, uint startTime, ref uint currentTime)
        {
            var directionToFollow = transposePhase ? Direction.Output : Direction.Input;
            var connectedTerminal = terminal.ConnectedTerminal;
            if (connectedTerminal != null
                && terminal.Direction == directionToFollow
                && connectedTerminal.Direction == directionToFollow.GetOppositeDirection()
                && VisitDepthFirstSearch(connectedTerminal.ParentNode, transposePhase, startTime, ref currentTime))
            {
                if (transposePhase)
                {
                    terminal.SetDfirMessage(TerminalUserMessages.MemberOfCycle);
                    connectedTerminal.SetDfirMessage(TerminalUserMessages.MemberOfCycle);
                }
                return true;
            }
            return false;
        }
    }
}
