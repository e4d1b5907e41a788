using System.Collections.Generic;
using System.Linq;
using NationalInstruments.AutoLayout.Algorithms.HierarchicalLayout;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

// Written new (no part held it; 341's system diagram runs it as the first stage of its clean-up): the hierarchical
// layouter applied cluster by cluster. The nodes a source-model layout context gives a cluster id are laid out in
// layers with the other nodes of their cluster only, each cluster keeping its top left corner; nodes with no cluster id
// stay where they are. A context that gives no cluster ids lays the whole graph out as one cluster.
namespace NationalInstruments.AutoLayout.Algorithms
{
    /// <summary>
    /// Lays each cluster of a graph out in layers from left to right, in its own place.
    /// </summary>
    public class ClusteredHierarchicalLayouter : HierarchicalLayouter
    {
        /// <summary>Gets the options (set before the layout runs).</summary>
        public new ClusteredHierarchicalLayouterOptions AlgorithmOptions => (ClusteredHierarchicalLayouterOptions)(Options ?? (Options = DefaultOptions));

        /// <inheritdoc />
        public override IAutoLayouterOptions DefaultOptions => new ClusteredHierarchicalLayouterOptions();

        /// <inheritdoc />
        protected override IAutoLayouterOptions InitializeLayouter()
        {
            return Options as ClusteredHierarchicalLayouterOptions ?? DefaultOptions;
        }

        /// <summary>
        /// Gets the clusters of a graph's nodes, in the order of their ids: the cluster id of a node is the one the
        /// source-model context gives its name (else its identifier). Without such a context all nodes are one cluster.
        /// </summary>
        /// <param name="graph">The graph.</param>
        /// <param name="context">The layout's context.</param>
        public static IList<IList<TerminalNode>> GetClusters(IGraph graph, StagingAutoLayoutContext context)
        {
            var nodes = graph.Nodes.OfType<TerminalNode>().ToList();
            var sourceModelContext = context as SourceModelDiagramAutoLayoutContext;
            if (sourceModelContext == null || !sourceModelContext.HasClusters)
            {
                return nodes.Count == 0 ? new List<IList<TerminalNode>>() : new List<IList<TerminalNode>> { nodes };
            }
            return nodes
                .Select(node => new { Node = node, Cluster = sourceModelContext.GetClusterId(node.Name ?? node.Identifier) })
                .Where(member => !string.IsNullOrEmpty(member.Cluster))
                .GroupBy(member => member.Cluster)
                .OrderBy(cluster => cluster.Key.Length).ThenBy(cluster => cluster.Key, System.StringComparer.Ordinal)
                .Select(cluster => (IList<TerminalNode>)cluster.Select(member => member.Node).ToList())
                .ToList();
        }

        /// <inheritdoc />
        public override LayoutAlgorithmResult LayoutGraph()
        {
            var graph = Graph;
            var result = LayoutAlgorithmResult.NoChange;
            try
            {
                foreach (var cluster in GetClusters(graph, AutoLayoutContext))
                {
                    var members = new HashSet<INode>(cluster);
                    var clusterGraph = new SimpleGraph();
                    foreach (var node in cluster)
                    {
                        clusterGraph.Nodes.Add(node);
                    }
                    foreach (var edge in graph.Edges.Where(e => members.Contains(e.Source) && members.Contains(e.Destination)))
                    {
                        clusterGraph.Edges.Add(edge);
                    }
                    var before = cluster.Select(n => n.Bounds).Aggregate(SMRect.Union);
                    Graph = clusterGraph;
                    var clusterResult = base.LayoutGraph();
                    if (clusterResult == LayoutAlgorithmResult.Failed)
                    {
                        return clusterResult;
                    }
                    if (AlgorithmOptions.NormalizeLayoutHeight)
                    {
                        NormalizeHeight(cluster);
                    }
                    var after = cluster.Select(n => n.Bounds).Aggregate(SMRect.Union);
                    foreach (var node in cluster)
                    {
                        var b = node.Bounds;
                        node.Bounds = new SMRect(b.X - after.X + before.X, b.Y - after.Y + before.Y, b.Width, b.Height);
                    }
                    result = LayoutAlgorithmResult.Success;
                }
            }
            finally
            {
                Graph = graph;
            }
            return result;
        }

        // The layers (the nodes that share a left edge) are centred on the height of the tallest layer.
        private static void NormalizeHeight(IList<TerminalNode> cluster)
        {
            var layers = cluster.GroupBy(n => n.Bounds.X).Select(layer => new { Nodes = layer.ToList(), Bounds = layer.Select(n => n.Bounds).Aggregate(SMRect.Union) }).ToList();
            var height = layers.Max(layer => layer.Bounds.Height);
            foreach (var layer in layers)
            {
                var shift = (height - layer.Bounds.Height) / 2;
                foreach (var node in layer.Nodes)
                {
                    var b = node.Bounds;
                    node.Bounds = new SMRect(b.X, b.Y + shift, b.Width, b.Height);
                }
            }
        }
    }

    /// <summary>
    /// The options of a <see cref="ClusteredHierarchicalLayouter"/>.
    /// </summary>
    public class ClusteredHierarchicalLayouterOptions : HierarchicalLayouterOptions
    {
        /// <summary>Gets or sets whether each cluster's layers are centred on the height of its tallest layer.</summary>
        public bool NormalizeLayoutHeight { get; set; }
    }
}
