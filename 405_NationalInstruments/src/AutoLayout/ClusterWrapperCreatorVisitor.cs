using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

// Written new (declared in no part; the hybrid layouter's first stage calls it): the clustered graph the hybrid layouter
// lays out in place of a diagram's graph. A node and its attached label form one cluster; every other node is a
// cluster of its own. The clusters stand as nodes of a new root graph (their members copied into each cluster's graph,
// placed from the cluster's top left), joined by the edges that join their members, and a context over that graph
// copies the clusters' places back to the members in the original graph.
namespace NationalInstruments.AutoLayout
{
    /// <summary>Makes the clustered graph of a graph for the hybrid layouter.</summary>
    public class ClusterWrapperCreatorVisitor
    {
        private readonly StagingAutoLayoutContext _originalContext;

        /// <summary>Initializes a new instance of the <see cref="ClusterWrapperCreatorVisitor"/> class.</summary>
        /// <param name="originalContext">The context of the graph to cluster.</param>
        public ClusterWrapperCreatorVisitor(StagingAutoLayoutContext originalContext)
        {
            _originalContext = originalContext ?? new StagingAutoLayoutContext();
        }

        /// <summary>Gets the graph of the clusters.</summary>
        public SimpleGraph ClusteredRootGraph { get; private set; }

        /// <summary>Gets the context of the clustered graph; its <see cref="StagingAutoLayoutContext.SyncToOriginal"/>
        /// places the original nodes where their clusters are.</summary>
        public ClusteredAutoLayoutContext MappedLirAutoLayoutContext { get; private set; }

        /// <summary>Gets the clusters.</summary>
        public List<SimpleClusterNode> ClusterNodes { get; } = new List<SimpleClusterNode>();

        /// <summary>Clusters the nodes of a graph.</summary>
        /// <param name="graph">The graph.</param>
        public void VisitGraph(SimpleGraph graph)
        {
            ClusteredRootGraph = new SimpleGraph(graph.GridSize);
            MappedLirAutoLayoutContext = new ClusteredAutoLayoutContext(_originalContext);
            var clusterOf = new Dictionary<INode, SimpleClusterNode>();
            var copyOf = new Dictionary<INode, INode>();
            foreach (var node in graph.Nodes.ToList())
            {
                if (clusterOf.ContainsKey(node) || IsLabelOfAnotherNode(node, graph))
                {
                    continue;
                }
                var members = new List<INode> { node };
                var label = (node as TerminalNode)?.AttachedLabel;
                if (label != null && graph.Nodes.Contains(label))
                {
                    members.Add(label);
                }
                var origin = members.Select(member => member.Bounds).Aggregate(SMRect.Union);
                var cluster = ClusteredRootGraph.AddSimpleClusterNode("Cluster" + node.Identifier, node.Identifier);
                foreach (var member in members)
                {
                    var copy = cluster.ClusterGraph.AddDuplicateNode(member);
                    copy.Bounds = new SMRect(member.Bounds.X - origin.X, member.Bounds.Y - origin.Y, member.Bounds.Width, member.Bounds.Height);
                    clusterOf[member] = cluster;
                    copyOf[member] = copy;
                    MappedLirAutoLayoutContext.AddMember(cluster, copy, member);
                }
                if (members.Count == 2)
                {
                    ((TerminalNode)copyOf[node]).AttachedLabel = (TerminalNode)copyOf[label];
                }
                cluster.Bounds = origin;
                ClusterNodes.Add(cluster);

                // The clustered graph's target bounds are its minimal nudge's "before the edit" bounds: a cluster whose
                // members all keep their places (they have target bounds) counts as placed there, grown from its top
                // left corner, so the other clusters, which count as unmoved, are nudged to keep their distance from it.
                SMRect bounds;
                var placed = members.All(member => _originalContext.TryGetTargetBounds(member.Identifier, out bounds));
                MappedLirAutoLayoutContext.SetTargetBounds(cluster, placed ? new SMRect(origin.X, origin.Y, 0, 0) : origin);
            }

            foreach (var edge in graph.Edges.OfType<TerminalEdge>())
            {
                SimpleClusterNode source, destination;
                if (!clusterOf.TryGetValue(edge.Source, out source) || !clusterOf.TryGetValue(edge.Destination, out destination) || source == destination)
                {
                    continue;
                }
                ClusteredRootGraph.AddEdge(
                    "Cluster" + edge.Identifier,
                    source.AddTerminal(Offset(edge.SourceTerminal, source), edge.SourceTerminal.Direction, edge.SourceTerminal.Sense),
                    destination.AddTerminal(Offset(edge.DestinationTerminal, destination), edge.DestinationTerminal.Direction, edge.DestinationTerminal.Sense));
            }
        }

        private static bool IsLabelOfAnotherNode(INode node, SimpleGraph graph)
        {
            return graph.Nodes.OfType<TerminalNode>().Any(other => other != node && ReferenceEquals(other.AttachedLabel, node));
        }

        private static SMPoint Offset(ITerminal terminal, SimpleClusterNode cluster)
        {
            var node = terminal.ParentNode;
            return new SMPoint(node.Bounds.X - cluster.Bounds.X + terminal.Offset.X, node.Bounds.Y - cluster.Bounds.Y + terminal.Offset.Y);
        }
    }

    /// <summary>
    /// The context of a clustered graph: each cluster's members in the original graph take the cluster's place (plus
    /// their place within the cluster) when the layout is copied back.
    /// </summary>
    public class ClusteredAutoLayoutContext : StagingAutoLayoutContext
    {
        private readonly List<KeyValuePair<SimpleClusterNode, KeyValuePair<INode, INode>>> _members = new List<KeyValuePair<SimpleClusterNode, KeyValuePair<INode, INode>>>();

        /// <summary>Initializes a new instance of the <see cref="ClusteredAutoLayoutContext"/> class.</summary>
        /// <param name="originalContext">The context of the original graph.</param>
        public ClusteredAutoLayoutContext(StagingAutoLayoutContext originalContext)
        {
            OriginalContext = originalContext;
            DebugDumpPath = originalContext.DebugDumpPath;
        }

        /// <summary>Gets the context of the original graph.</summary>
        public StagingAutoLayoutContext OriginalContext { get; }

        /// <summary>Records a member of a cluster: its copy in the cluster's graph and the original node.</summary>
        public void AddMember(SimpleClusterNode cluster, INode copy, INode original)
        {
            _members.Add(new KeyValuePair<SimpleClusterNode, KeyValuePair<INode, INode>>(cluster, new KeyValuePair<INode, INode>(copy, original)));
        }

        /// <summary>Places each original node where its copy is in its cluster, from the cluster's place.</summary>
        public override void SyncToOriginal()
        {
            foreach (var member in _members)
            {
                var cluster = member.Key.Bounds;
                var copy = member.Value.Key.Bounds;
                member.Value.Value.Bounds = new SMRect(cluster.X + copy.X, cluster.Y + copy.Y, copy.Width, copy.Height);
            }
        }
    }

    /// <summary>Scales a graph's nodes.</summary>
    public static class Scaling
    {
        /// <summary>
        /// Gives the nodes of a graph the scaled bounds of a map (the others keep theirs), and their terminals offsets
        /// scaled by <paramref name="factor"/>.
        /// </summary>
        public static void Scale(IGraph graph, float factor, IDictionary<TerminalNode, SMRect> scaledBounds)
        {
            foreach (var node in graph.Nodes.OfType<TerminalNode>())
            {
                SMRect bounds;
                if (scaledBounds.TryGetValue(node, out bounds))
                {
                    node.Bounds = bounds;
                }
                foreach (var terminal in node.Terminals)
                {
                    terminal.Offset = new SMPoint(terminal.Offset.X * factor, terminal.Offset.Y * factor);
                }
            }
        }
    }
}
