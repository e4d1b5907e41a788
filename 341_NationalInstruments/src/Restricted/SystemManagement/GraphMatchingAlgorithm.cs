using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemManagement
{
    /// <summary>
    /// Graph matching algorithm that delegates graph structure behavior to callbacks supplied by the gui.
    /// </summary>
    /// <typeparam name="T">Content type stored in the graph nodes.</typeparam>
    internal class GraphMatchingAlgorithm<T> where T : class
    {
        private readonly IDictionary<IGraphMatchingNode<T>, IList<IGraphMatchingNode<T>>> _possibleSourceMatches;
        private readonly IEnumerable<IGraphMatchingNode<T>> _otherGraph;
        private readonly GraphMatchingState<T> _matchState = new GraphMatchingState<T>();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sourceGraph">Nodes in the source graph. The gui supplies an equals implementation.</param>
        /// <param name="otherGraph">Nodes in the graph that will be matched to the source graph.</param>
        public GraphMatchingAlgorithm(IEnumerable<IGraphMatchingNode<T>> sourceGraph,
            IEnumerable<IGraphMatchingNode<T>> otherGraph)
        {
            // Source nodes that compare equal share one key, so each key lists every equal source
            // node; several entries there later become an Ambiguous match.
            _possibleSourceMatches = BuildPossibleSourceMatchDictionary(sourceGraph);
            // Copied once so the roots are enumerated in a fixed order that does not change during
            // matching.
            _otherGraph = otherGraph.ToList();
        }

        /// <summary>
        /// Runs the algorithm.
        /// </summary>
        /// <returns>Results of the graph matching.</returns>
        public IEnumerable<GraphMatchingResult<T>> MatchGraphs()
        {
            foreach (var rootNode in _otherGraph)
            {
                MatchSubgraph(rootNode);
            }

            return _matchState.GenerateResults();
        }

        /// <summary>
        /// Recursive subgraph match.
        /// </summary>
        /// <param name="otherGraphNode">Subgraph root.</param>
        /// <returns>True if the subgraph matched, false if it doesn't.</returns>
        private bool MatchSubgraph(IGraphMatchingNode<T> otherGraphNode)
        {
            var status = _matchState.GetMatchingStatus(otherGraphNode);

            // A node already visited is never matched twice; a node still NotMatched here is
            // either in progress on the current path or failed, and both count as failure.
            if (status != NodeMatchingStatus.NotVisited)
            {
                return status != NodeMatchingStatus.NotMatched;
            }

            // Marked visited before recursing so a cycle through upstream edges ends at the check
            // above instead of recursing without bound.
            _matchState.VisitNode(otherGraphNode);

            // Upstream nodes must be matched first, because EdgesMatch asks whether each upstream
            // pair is already matched.
            foreach (var edge in otherGraphNode.Edges.Select(x => x.UpstreamNode))
            {
                if (!MatchSubgraph(edge))
                {
                    // One unmatched upstream node fails the whole subgraph and leaves this node
                    // NotMatched.
                    return false;
                }
            }

            return MatchNode(otherGraphNode);
        }

        /// <summary>
        /// Attempts to match one node against the source graph by comparing its edges with the edges of each
        /// possible source graph match.
        /// </summary>
        /// <param name="otherGraphNode">Graph node that will be matched.</param>
        /// <returns>True if a match was found, false otherwise</returns>
        private bool MatchNode(IGraphMatchingNode<T> otherGraphNode)
        {
            // Candidates are the equal source nodes whose edges pair one to one with this node's
            // edges; zero left means no match, two or more means Ambiguous.
            var matchNodeList = LookupPossibleMatchesInSourceGraph(otherGraphNode)
                .Where(s => EdgesMatch(s.Edges, otherGraphNode.Edges))
                .ToList();

            return _matchState.TryMarkAsMatched(matchNodeList, otherGraphNode);
        }

        private bool EdgesMatch(IReadOnlyCollection<IGraphMatchingEdge<T>> sourceGraphEdges,
            IReadOnlyCollection<IGraphMatchingEdge<T>> otherGraphEdges)
        {
            // Differing edge counts can never pair one to one, so they fail before any pairing is
            // tried.
            if (sourceGraphEdges.Count != otherGraphEdges.Count)
            {
                return false;
            }

            var remainingSourceGraphEdges = sourceGraphEdges.ToList();
            foreach (var otherGraphEdge in otherGraphEdges)
            {
                // Each source edge may be used only once; removing it below keeps two equal
                // other-graph edges from both claiming it.
                var matchingSourceEdge = remainingSourceGraphEdges.FirstOrDefault(x => EdgesMatch(x, otherGraphEdge));
                if (matchingSourceEdge == null)
                {
                    return false;
                }

                remainingSourceGraphEdges.Remove(matchingSourceEdge);
            }

            return true;
        }

        /// <summary>
        /// An edge matches only if the edges compare equal and their upstream nodes were matched to
        /// each other.
        /// </summary>
        private bool EdgesMatch(IGraphMatchingEdge<T> sourceGraphEdge, IGraphMatchingEdge<T> otherGraphEdge)
        {
            return sourceGraphEdge.Equals(otherGraphEdge) &&
                   _matchState.AreNodesMatched(sourceGraphEdge.UpstreamNode, otherGraphEdge.UpstreamNode);
        }

        private IEnumerable<IGraphMatchingNode<T>> LookupPossibleMatchesInSourceGraph(IGraphMatchingNode<T> otherGraphNode)
        {
            IList<IGraphMatchingNode<T>> matchingNodes;
            if (!_possibleSourceMatches.TryGetValue(otherGraphNode, out matchingNodes))
            {
                // A node with no equal source node gets no candidates and so stays unmatched.
                return Enumerable.Empty<IGraphMatchingNode<T>>();
            }

            return matchingNodes;
        }

        private static IDictionary<IGraphMatchingNode<T>, IList<IGraphMatchingNode<T>>> BuildPossibleSourceMatchDictionary(IEnumerable<IGraphMatchingNode<T>> sourceGraph)
        {
            var sourceMatchDictionary = new Dictionary<IGraphMatchingNode<T>, IList<IGraphMatchingNode<T>>>();

            foreach (var node in sourceGraph)
            {
                IList<IGraphMatchingNode<T>> matchingSourceNodeList;
                if (!sourceMatchDictionary.TryGetValue(node, out matchingSourceNodeList))
                {
                    matchingSourceNodeList = new List<IGraphMatchingNode<T>>();
                    sourceMatchDictionary[node] = matchingSourceNodeList;
                }
                
                // Stores the node under the key that equals it, so every node lands in its own or
                // an earlier equal node's list.
                matchingSourceNodeList.Add(node);
            }

            return sourceMatchDictionary;
        }
    }
}
