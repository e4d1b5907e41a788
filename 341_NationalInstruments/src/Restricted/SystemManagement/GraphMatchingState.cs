using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemManagement
{
    /// <summary>
    /// Handles graph matching state for the GraphMatchingAlgorithm. 
    /// </summary>
    internal class GraphMatchingState<T> where T : class
    {
        /// <summary>
        /// Gets the matching status of the given graph node.
        /// </summary>
        /// <param name="otherGraphNode">Node to get the status for.</param>
        /// <returns>NotVisited if the node has not yet been visited, otherwise its current status.</returns>
        public NodeMatchingStatus GetMatchingStatus(IGraphMatchingNode<T> otherGraphNode)
        {
            NodeMatchingState state;
            // State is keyed by node content, so two nodes with equal content share one state
            // entry.
            if (!_visitedNodes.TryGetValue(otherGraphNode.Content, out state))
            {
                return NodeMatchingStatus.NotVisited;
            }
            
            return state.Status;
        }

        /// <summary>
        /// Returns whether or not a pair of nodes has been matched. 
        /// </summary>
        /// <param name="sourceGraphNode">Source graph node.</param>
        /// <param name="otherGraphNode">Node in another graph.</param>
        /// <returns>True if nodes are matched, false if the nodes aren't matched or they have differing 
        /// matching status.</returns>
        public bool AreNodesMatched(IGraphMatchingNode<T> sourceGraphNode, IGraphMatchingNode<T> otherGraphNode)
        {
            NodeMatchingState state;
            // The source node is compared by reference, so an equal but distinct source node does
            // not count as matched.
            return _visitedNodes.TryGetValue(otherGraphNode.Content, out state) &&
                   state.Status != NodeMatchingStatus.NotMatched &&
                   (ReferenceEquals(state.SourceGraphNode, sourceGraphNode));
        }

        /// <summary>
        /// Marks the graph node Matched/Ambiguous depending on the number/content of source graph nodes.
        /// </summary>
        /// <param name="sourceGraphNodes">All source graph nodes that matched the given node. More than one means Ambiguous.</param>
        /// <param name="otherGraphNode">Other graph node.</param>
        /// <returns>True if the node could be matched, false if no more potential matches remained.</returns>
        public bool TryMarkAsMatched(IReadOnlyCollection<IGraphMatchingNode<T>> sourceGraphNodes, IGraphMatchingNode<T> otherGraphNode)
        {
            NodeMatchingState state;

            // This branch is taken only when the node was never visited, so a state is created to
            // keep the later steps valid.
            if (!_visitedNodes.TryGetValue(otherGraphNode.Content, out state)) //All nodes in the other graph should have been visited.
            {
                state = new NodeMatchingState(otherGraphNode);
                _visitedNodes.Add(otherGraphNode.Content, state);
            }
            
            switch (sourceGraphNodes.Count)
            {
                case 0:
                    // The state stays NotMatched, so the node is left out of the results.
                    return false;
                case 1:
                    state.Status = NodeMatchingStatus.Matched;
                    state.SourceGraphNode = sourceGraphNodes.First();
                    return true;
                default:
                    state.Status = NodeMatchingStatus.Ambiguous;
                    // For an ambiguous match each source content is handed out at most once, first
                    // come first served in visit order; with 2 candidates, the third equal node
                    // finds none.
                    var ambiguousMatch =
                        sourceGraphNodes.FirstOrDefault(x => !_matchedAmbiguousSourceNodes.Contains(x.Content));
                    if (ambiguousMatch == null)
                    {
                        // The status stays Ambiguous with no source node, so the result is still
                        // emitted with match type None.
                        return false;
                    }
                    state.SourceGraphNode = ambiguousMatch;
                    _matchedAmbiguousSourceNodes.Add(ambiguousMatch.Content);
                    return true;
            }
        }

        /// <summary>
        /// Visit a node.
        /// </summary>
        /// <param name="otherGraphNode">Node to visit.</param>
        public void VisitNode(IGraphMatchingNode<T> otherGraphNode)
        {
            // Add throws if this content was already visited; callers must check GetMatchingStatus
            // first.
            _visitedNodes.Add(otherGraphNode.Content, new NodeMatchingState(otherGraphNode));
        }

        /// <summary>
        /// Returns results of the matchmaking. Call after the graphs have been matched.
        /// </summary>
        /// <returns>Matched graphs.</returns>
        public IEnumerable<GraphMatchingResult<T>> GenerateResults()
        {
            // Only Matched and Ambiguous nodes produce results; NotMatched and nodes still in
            // progress are dropped.
            return _visitedNodes.Values
                .Where(m => m.Status == NodeMatchingStatus.Matched || m.Status == NodeMatchingStatus.Ambiguous)
                .Select(m => m.GenerateGraphMatchingResult());
        }

        private class NodeMatchingState
        {
            public NodeMatchingState(IGraphMatchingNode<T> otherGraphNode)
            {
                Verifier.VerifyArgumentIsNotNull(otherGraphNode, nameof(otherGraphNode));

                OtherGraphNode = otherGraphNode;
                Status = NodeMatchingStatus.NotMatched;
            }

            public IGraphMatchingNode<T> SourceGraphNode { get; set; }
            public IGraphMatchingNode<T> OtherGraphNode { get; }
            public NodeMatchingStatus Status { get; set; }

            public GraphMatchingResult<T> GenerateGraphMatchingResult()
            {
                var ambiguous = Status == NodeMatchingStatus.Ambiguous;

                // we have no idea if this is an exact or partial match, so the gui should determine it.
                var compareResult = SourceGraphNode?.Compare(OtherGraphNode);
                // A null compare result or a missing source node gives a result with default
                // content and match type None, keeping the ambiguous flag.
                return compareResult != null
                    ? new GraphMatchingResult<T>(compareResult, ambiguous)
                    : new GraphMatchingResult<T>(default(T), OtherGraphNode.Content, HardwareMatchType.None, ambiguous);
            }
        }

        private readonly Dictionary<T, NodeMatchingState> _visitedNodes = new Dictionary<T, NodeMatchingState>();
        private readonly HashSet<T> _matchedAmbiguousSourceNodes = new HashSet<T>();
    }
}
