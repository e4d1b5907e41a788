using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    /// <summary>
    /// Implementation of Path Based Strong Component Algorithm
    /// </summary>
    /// <typeparam name="T">Graph Node type</typeparam>
    internal class PathBasedStrongComponentAlgorithm<T> where T : class
    {
        /// <summary>
        /// Marks nodes not yet visited; real preorder numbers start at zero.
        /// </summary>
        private const int UnassignedPreorderNumber = -1;

        private readonly IEnumerable<T> _graphNodes;
        private readonly Func<T, IEnumerable<T>> _nodeDependencies;
        private readonly Dictionary<T, int> _preorderNumbers = new Dictionary<T, int>();
        private readonly Stack<T> _connectedComponentStack = new Stack<T>();
        private readonly Stack<T> _preorderTraversalStack = new Stack<T>();
        private readonly List<T[]> _stronglyConnectedComponents = new List<T[]>();
        private int _vertexCount;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="graphNodes">All candidate graph nodes to check strong component</param>
        /// <param name="nodeDependencies">
        /// A function to get dependent nodes for each graph node.
        /// Note: This API is intentionally not using dependencies or consumers for any particular use case
        /// </param>
        public PathBasedStrongComponentAlgorithm(IEnumerable<T> graphNodes, Func<T, IEnumerable<T>> nodeDependencies)
        {
            _graphNodes = graphNodes;
            _nodeDependencies = nodeDependencies;
            // Every node must be listed here: a dependency outside graphNodes throws on lookup in
            // the traversal.
            graphNodes.SafeForEach(c =>
            {
                _preorderNumbers[c] = UnassignedPreorderNumber;
            });
        }

        /// <summary>
        /// Find all strongly connected components
        /// </summary>
        /// <returns>
        /// List of strongly connected components
        /// </returns>
        public List<T[]> FindStronglyConnectedComponents()
        {
            foreach (T node in _graphNodes)
            {
                // Nodes already placed by an earlier traversal are skipped, so each node ends up
                // in exactly one component.
                if (_preorderNumbers[node] == UnassignedPreorderNumber)
                {
                    TraverseDepthFirst(node);
                }
            }

            return _stronglyConnectedComponents;
        }

        /// <summary>
        /// Recursive DFS traversal on the node
        ///
        /// Pseudo code for this step
        /// <see><cref>https://en.wikipedia.org/wiki/Path-based_strong_component_algorithm</cref></see>
        /// </summary>
        /// <param name="graphNode">The node to traverse</param>
        private void TraverseDepthFirst(T graphNode)
        {
            // Preorder numbers increase across all traversals, so earlier nodes always have
            // smaller numbers.
            _preorderNumbers[graphNode] = _vertexCount++;
            _connectedComponentStack.Push(graphNode);
            _preorderTraversalStack.Push(graphNode);
            foreach (var neighbor in _nodeDependencies(graphNode))
            {
                var neighborPreorderIndex = _preorderNumbers[neighbor];
                if (neighborPreorderIndex == UnassignedPreorderNumber)
                {
                    // The recursion depth grows with the longest dependency chain, so very deep
                    // graphs can overflow the stack.
                    TraverseDepthFirst(neighbor);
                }
                else
                {
                    // Edges into finished components cannot form a cycle with the current path and
                    // are ignored; this scan is linear in nodes seen.
                    bool isInExistingSCC = _stronglyConnectedComponents.Any(scc => scc.Contains(neighbor));
                    if (!isInExistingSCC)
                    {
                        // Popping the roots discovered after the neighbor merges them into one
                        // candidate component with it.
                        while (_preorderNumbers[_preorderTraversalStack.Peek()] > neighborPreorderIndex)
                        {
                            _preorderTraversalStack.Pop();
                        }
                    }
                }
            }

            // The node is still the top root only if no edge from its subtree reached back above
            // it, so it closes a component.
            if (_preorderTraversalStack.Peek() == graphNode)
            {
                T node;
                List<T> newSCC = new List<T>();
                do
                {
                    // Pops down to and including this node; for an acyclic node that gives a
                    // single-node component.
                    node = _connectedComponentStack.Pop();
                    newSCC.Add(node);
                }
                while (node != graphNode);
                _preorderTraversalStack.Pop();
                _stronglyConnectedComponents.Add(newSCC.ToArray());
            }
        }
    }
}
