using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    ///     Groups <see cref="IEnumerable{T}" /> of <see cref="IGraphMatchingNode{T}" /> based on the selected key.
    /// </summary>
    /// <remarks>
    ///     This stateful algorithm attempts to recursively group graph nodes up until the top-most node
    ///     that an active ancestor (can follow to the top node) satisfies the <see cref="_keySelector" />.
    /// </remarks>
    internal sealed class HardwareGroupingAlgorithm<T>
        where T : class
    {
        /// <summary>
        ///     Constructs a grouping algorithm that produces a <see cref="GraphGroupingResult{T}" /> based on the specified key selector.
        /// </summary>
        /// <param name="keySelector">
        ///     Returns a key for the content of a node.
        ///     Each node is grouped by the value of its selected key.
        /// </param>
        public HardwareGroupingAlgorithm(Func<T, T> keySelector)
        {
            // The key selector may return null. Such roots go to the keyless groups instead of
            // being keyed.
            _keySelector = keySelector;
        }

        private readonly Func<T, T> _keySelector;

        /// <summary>
        ///     Error message for keys that do not come from most-upstream nodes.
        /// </summary>
        public const string InvalidKeyErrorMessage = "This grouping algorithm only supports keys that come from most-upstream nodes.";

        /// <summary>
        ///     Provides a means of storing cabled groups by the key of their most-upstream node.
        /// </summary>
        private readonly Dictionary<T, IEnumerable<IGraphMatchingNode<T>>> _keyedGroups = new Dictionary<T, IEnumerable<IGraphMatchingNode<T>>>();

        /// <summary>
        ///     Provides a means of storing cabled groups without a key.
        /// </summary>
        private readonly List<ISet<IGraphMatchingNode<T>>> _keylessGroups = new List<ISet<IGraphMatchingNode<T>>>();

        /// <summary>
        /// This holds the visit state for each content. An empty array means a visit is in
        /// progress, and a list holds the finished groups. The state is never cleared, so each
        /// instance is meant for one Group pass.
        /// </summary>
        private readonly Dictionary<T, IList<ISet<IGraphMatchingNode<T>>>> _nodeStates = new Dictionary<T, IList<ISet<IGraphMatchingNode<T>>>>();

        /// <summary>
        /// The dictionaries passed to the result are the live ones, so calling Group again on the
        /// same instance adds to a result that was already returned.
        /// </summary>
        public GraphGroupingResult<T> Group(IEnumerable<IGraphMatchingNode<T>> graph)
        {
            foreach (var node in graph)
            {
                Group(node);
            }

            return new GraphGroupingResult<T>(_keyedGroups, _keylessGroups);
        }

        /// <summary>
        ///     Populates all groups that node is a member of recursively.
        /// </summary>
        /// <param name="node">
        ///     The node that needs to be added to a group.
        /// </param>
        /// <returns>
        ///     Returns all groups that the node is a member of.
        /// </returns>
        private IEnumerable<ISet<IGraphMatchingNode<T>>> Group(IGraphMatchingNode<T> node)
        {
            // This node has already been visited
            if (_nodeStates.TryGetValue(node.Content, out var groups))
            {
                // A node that is still being visited returns the empty array here, so a cycle back
                // to it adds no groups for that path.
                return groups;
            }

            // Mark this node as visited, so we don't end up in an infinite loop
            _nodeStates.Add(node.Content, Array.Empty<ISet<IGraphMatchingNode<T>>>());

            // Create a new set of groups this node's descendents decide to join
            groups = new List<ISet<IGraphMatchingNode<T>>>();

            // If we're here, we aren't yet sure if we're in a root-most group
            // Since we still have an edge to traverse to
            foreach (var edgeToAdd in node.Edges)
            {
                // Upstream nodes are grouped first, so each node joins every group that any of its
                // upstream paths ends in. A node can therefore belong to more than one group.
                var groupsEdgeBelongsTo = Group(edgeToAdd.UpstreamNode);

                // This will add all elements to the groups this node belongs to
                groups.AddRange(groupsEdgeBelongsTo);
            }

            // If we were unable to add this node to any groups
            // This node is a root-most node
            if (!groups.Any())
            {
                // A node with no edges, or whose edges reach only nodes still in progress, becomes
                // the root of a new group.
                return HandleBaseCase(node);
            }

            // If we are here, we are a still a child of some 'root' node

            // If we're a child of root node(s), we can add ourselves to the groups
            // we were unambiguously added to by our ancestors
            foreach (var group in groups)
            {
                group.Add(node);
            }

            // This replaces the in-progress marker with the final groups, so later visits reuse
            // them instead of walking the graph again.
            _nodeStates[node.Content] = groups;
            return groups;
        }

        /// <summary>
        ///     Handles the case where a node has no descendants that are in a group.
        /// </summary>
        /// <param name="node">
        ///     The description of the process.
        /// </param>
        /// <returns>
        ///     The group that added the node (or no groups if no group was created).
        /// </returns>
        private IEnumerable<ISet<IGraphMatchingNode<T>>> HandleBaseCase(IGraphMatchingNode<T> node)
        {
            var key = _keySelector(node.Content);
            // Members are compared by content rather than by node equality, which is a match test,
            // so nodes that match but are different still both join the group.
            var group = new HashSet<IGraphMatchingNode<T>>(NodeContentComparer.Instance) { node };

            // Get some sort of identifier describing this node and the group, so we can reuse groups
            if (key != null)
            {
                // Dictionary.Add throws if two roots select the same key, which is why keys must
                // come from most-upstream nodes.
                _keyedGroups.Add(key, group);
            }
            else
            {
                _keylessGroups.Add(group);
            }

            // We are a root node, but have no descendants
            // We should create a group to reflect this!
            var groups = new List<ISet<IGraphMatchingNode<T>>> { group };
            _nodeStates[node.Content] = groups;
            return groups;
        }

        private sealed class NodeContentComparer : IEqualityComparer<IGraphMatchingNode<T>>
        {
            public static readonly NodeContentComparer Instance = new NodeContentComparer();

            public bool Equals(IGraphMatchingNode<T> x, IGraphMatchingNode<T> y)
            {
                return EqualityComparer<T>.Default.Equals(x.Content, y.Content);
            }

            public int GetHashCode(IGraphMatchingNode<T> obj)
            {
                return EqualityComparer<T>.Default.GetHashCode(obj.Content);
            }
        }
    }
}
