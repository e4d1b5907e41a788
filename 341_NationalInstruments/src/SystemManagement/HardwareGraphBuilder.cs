using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    ///     Builds a bi-directional, strongly-typed graph from a collection of <see cref="ISystemModelContent" />.
    /// </summary>
    /// <remarks>
    ///     Because some processes can be cabled together, the graph can contain cycles.
    ///     For example, a chassis can be cabled into itself.
    /// </remarks>
    internal sealed class HardwareGraphBuilder
    {
        /// <summary>
        ///     Builds a graph from a collection of <see cref="ISystemModelContent" />.
        /// </summary>
        /// <param name="contents">
        ///     The contents to build graph nodes and edges for.
        /// </param>
        /// <returns>
        ///     The graph nodes containing references to the <paramref name="contents" />.
        /// </returns>
        public IReadOnlyList<IGraphMatchingNode<ISystemModelContent>> Build(IEnumerable<ISystemModelContent> contents)
        {
            // The map is reset on each call, so nodes are shared only within one Build call. A
            // second Build creates new node instances even for the same contents.
            _contentToNode = new Dictionary<ISystemModelContent, SystemModelContentNode>();
            var graphNodes = new List<IGraphMatchingNode<ISystemModelContent>>();

            foreach (var content in contents)
            {
                // A content that is only reached upstream through a cable still gets a node, but
                // it is added to the result only when it also appears in contents itself.
                var node = CreateNode(content);
                graphNodes.Add(node);
            }

            return graphNodes;
        }

        private SystemModelContentNode CreateNode(ISystemModelContent content)
        {
            var node = CreateNewOrGetExistingNode(content);

            // Edges point upstream, from each node to the root of the content at the other end of
            // each cable. Upstream nodes that are not in contents get no edges of their own.
            foreach (var cable in node.Content.GetUpstreamCablePaths())
            {
                AddEdgeToNode(node, cable);
            }

            return node;
        }

        private void AddEdgeToNode(SystemModelContentNode node, UpstreamCableConnection upstreamCableConnection)
        {
            // Reusing an existing node keeps one node per content, so a chassis cabled into itself
            // gets an edge back to its own node instead of an endless chain.
            var upstreamNode = CreateNewOrGetExistingNode(upstreamCableConnection.UpstreamRoot);

            node.AddEdge(new SystemModelContentEdge(upstreamNode, upstreamCableConnection));
        }

        private SystemModelContentNode CreateNewOrGetExistingNode(ISystemModelContent root)
        {
            if (!_contentToNode.TryGetValue(root, out var node))
            {
                node = new SystemModelContentNode(root);
                _contentToNode.Add(root, node);
            }

            return node;
        }

        public static string GetProcessPathForEdge(IGraphMatchingEdge<ISystemModelContent> edge)
        {
            // The cast throws for any edge that this builder did not create.
            var systemModelEdge = (SystemModelContentEdge)edge;
            return systemModelEdge.CabledProcessPath;
        }

        // Maps root model content to their nodes, ensures that nodes only contain a single instance to a piece of system model content
        private Dictionary<ISystemModelContent, SystemModelContentNode> _contentToNode;

        /// <summary>
        ///     A graph node that references a <see cref="ISystemModelContent" />.
        /// </summary>
        private sealed class SystemModelContentNode : IGraphMatchingNode<ISystemModelContent>, IEquatable<IGraphMatchingNode<ISystemModelContent>>
        {
            private readonly IHardwareMatchComparer _comparer;
            private readonly int _hashCode;
            private readonly List<IGraphMatchingEdge<ISystemModelContent>> _edges = new List<IGraphMatchingEdge<ISystemModelContent>>();

            /// <summary>
            ///     Constructs an instance of this class.
            /// </summary>
            /// <param name="content">
            ///     The content to reference.
            /// </param>
            public SystemModelContentNode(ISystemModelContent content)
            {
                if (content == null)
                {
                    throw new ArgumentNullException(nameof(content));
                }

                Content = content;
                // The first matching comparer service is used. First throws if the content
                // provides none, so every content put in the graph must register one.
                _comparer = Content.QueryService<IHardwareMatchComparer>().First();

                // The hash is calculated once from match criteria, not from identity, so different
                // contents that would match share a hash.
                _hashCode = _comparer.GetMatchHashCode(Content);
            }

            /// <inheritdoc />
            public ISystemModelContent Content { get; }

            /// <inheritdoc />
            public IReadOnlyCollection<IGraphMatchingEdge<ISystemModelContent>> Edges => _edges.AsReadOnly();

            /// <summary>
            ///     Adds an outbound edge from this node to another node.
            /// </summary>
            /// <param name="edge">
            ///     An edge that maps from this node to another node.
            /// </param>
            public void AddEdge(IGraphMatchingEdge<ISystemModelContent> edge)
            {
                if (edge == null)
                {
                    throw new ArgumentNullException(nameof(edge));
                }
                _edges.Add(edge);
            }

            /// <summary>
            /// Equality means a basic match by the comparer, not the same content. Together with
            /// the match hash, this makes matching nodes collide in hashed collections.
            /// </summary>
            public bool Equals(IGraphMatchingNode<ISystemModelContent> other)
            {
                if(other == null)
                {
                    return false;
                }
                if(other.Content == null)
                {
                    return Content == null;
                }
                return _comparer.MeetsBasicMatchCriteria(Content, other.Content);
            }

            /// <inheritdoc />
            public override int GetHashCode()
            {
                return _hashCode;
            }

            /// <inheritdoc />
            public HardwareCompareResult<ISystemModelContent> Compare(IGraphMatchingNode<ISystemModelContent> other)
            {
                // A differing match hash is taken to mean no match, which skips the full
                // comparison. This relies on the comparer giving equal hashes to anything it could
                // match.
                if (other == null || GetHashCode() != other.GetHashCode())
                {
                    return new HardwareCompareResult<ISystemModelContent>(Content, other?.Content, HardwareMatchType.None);
                }
                return _comparer.Compare(Content, other.Content);
            }
        }

        /// <summary>
        ///     An edge from one graph node, to another graph node (possibly itself).
        /// </summary>
        private sealed class SystemModelContentEdge : IGraphMatchingEdge<ISystemModelContent>, IEquatable<IGraphMatchingEdge<ISystemModelContent>>
        {
            private readonly int _hashCode;

            /// <summary>
            ///     Creates an instance of this class.
            /// </summary>
            /// <param name="node">
            ///     The node at the far end of the cable which owns this instance.
            /// </param>
            /// <param name="upstreamCableConnection">
            ///     Details about the cable connection and the processes they connect to.
            /// </param>
            public SystemModelContentEdge(IGraphMatchingNode<ISystemModelContent> node, UpstreamCableConnection upstreamCableConnection)
            {
                if (node == null)
                {
                    throw new ArgumentNullException(nameof(node));
                }
                if (upstreamCableConnection == null)
                {
                    throw new ArgumentNullException(nameof(upstreamCableConnection));
                }

                UpstreamNode = node;
                // The connector path becomes names joined by "/", with an index added to names
                // that are shared by siblings. For example, two sibling processes both named "Mod"
                // become "Mod0" and "Mod1", so a path can look like "Chassis/Mod1".
                CabledProcessPath = string.Join("/", upstreamCableConnection.ConnectorPath
                    .Select(GetUniqueProcessName));
                _hashCode = CabledProcessPath.GetHashCode();
            }

            private string GetUniqueProcessName(ISystemModelContent content)
            {
                string index = string.Empty;

                // Processes may not have unique names within the context of their parent processes
                // In these cases, we need to identify which of the siblings they are
                // so we don't accidentally treat two sibling processes as being equivalent
                if (content is IProcess process)
                {
                    // If there is no parent, siblings is null. ToSafeEnumerable covers the count,
                    // and then the index step is skipped.
                    var siblings = content.Parent?.Subprocesses.Where(s => s.Name == process.Name);

                    if (siblings.ToSafeEnumerable().Count() > 1)
                    {
                        index = siblings.IndexOf(process)
                            .ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                }

                // components are always unique within a process, so we can just use their name as is
                return content.Name + index;
            }

            /// <summary>
            ///     The node attached to the far end of the cable that was traversed.
            /// </summary>
            public IGraphMatchingNode<ISystemModelContent> UpstreamNode { get; }

            /// <summary>
            ///     The path in the system to the cabled process.
            /// </summary>
            /// <remarks>
            ///     This can be useful to use that associate nodes with a particular position in the system.
            ///     This does not uniquely identify the process that is cabled.
            /// </remarks>
            public string CabledProcessPath { get; }

            /// <inheritdoc />
            public override int GetHashCode() => _hashCode;

            /// <inheritdoc />
            public override bool Equals(object obj)
            {
                return Equals(obj as SystemModelContentEdge);
            }

            /// <inheritdoc />
            public bool Equals(IGraphMatchingEdge<ISystemModelContent> other)
            {
                return Equals(other as SystemModelContentEdge);
            }

            private bool Equals(SystemModelContentEdge other)
            {
                // Edges are equal when their paths match, no matter which upstream node they lead
                // to.
                return CabledProcessPath == other?.CabledProcessPath;
            }
        }
    }
}
