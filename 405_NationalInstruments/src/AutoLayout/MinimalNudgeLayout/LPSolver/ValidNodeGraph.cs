using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.AutoLayout.MinimalNudgeLayout.LPSolver
{
    /// <summary>
    /// A graph that is a subset of another graph consisting of nodes to which constraints 
    /// should be generated in this section.
    /// 
    /// In other words, if we are solving nodes and constraints for a subdiagram, then a node should
    /// be considered the following:
    /// * node should belong to that diagram
    /// * if node is a terminal sequence border node, then the border node consists of pair of two subdiagrams.
    /// Thus, the node should also be considered\ a part of the second component diagram in the pair, 
    /// for constraint generation. Border node is already a part of the first diagram because of ownership.
    /// * if node is an input terminal/output terminal belonging to a sibling border node, then the terminal will be
    /// considered in the both the diagrams the sibling border node is a a pair of
    /// </summary>
    internal class ValidNodeGraph
    {
        private readonly SimpleGraph _graph;
        private readonly SimpleNestedGraph _currentFrame;

        internal IEnumerable<INode> ValidNodes
        {
            // Filtered lazily, so every enumeration re-evaluates nodes against the current frame.
            get { return _graph.Nodes.Where(IsValidNode); }
        }

        internal SimpleGraph Graph
        {
            get { return _graph; }
        }

        /// <summary>
        /// A null currentFrame means every node is valid.
        /// </summary>
        internal ValidNodeGraph(SimpleGraph graph, SimpleNestedGraph currentFrame)
        {
            _graph = graph;
            _currentFrame = currentFrame;
        }

        /// <summary>
        /// Plain nodes, and any node when there is no frame, are always valid; border nodes count
        /// only when tied to the current frame.
        /// </summary>
        private bool IsValidNode(INode node)
        {
            var terminalSBorderNode = node as TerminalSequenceBorderNode;
            if (_currentFrame == null || terminalSBorderNode == null)
            {
                return true;
            }

            // Sibling border nodes belong to two diagrams, so they count in either one.
            var terminalSSiblingBorderNode = node as TerminalSequenceSiblingBorderNode;
            if (terminalSSiblingBorderNode != null)
            {
                return ReferenceEquals(terminalSSiblingBorderNode.FirstDiagram, _currentFrame) ||
                    ReferenceEquals(terminalSSiblingBorderNode.SecondDiagram, _currentFrame);
            }

            // Both operands compare MainDiagram, so this is true only when MainDiagram is the
            // current frame.
            return ReferenceEquals(terminalSBorderNode.MainDiagram, _currentFrame) ||
            ReferenceEquals(terminalSBorderNode.MainDiagram, _currentFrame);
        }
    }
}
