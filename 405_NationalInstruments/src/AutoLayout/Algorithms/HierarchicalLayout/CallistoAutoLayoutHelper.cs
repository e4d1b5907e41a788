using NationalInstruments.Core;

// Written new (declared in no part; the hybrid layouter's second stage calls it on each cluster): the hierarchical
// layout of a cluster's members, through the hierarchical layouter, and the direction it runs in.
namespace NationalInstruments.AutoLayout.Algorithms.HierarchicalLayout
{
    /// <summary>The direction in which the layers of a hierarchical layout follow each other.</summary>
    public enum CallistoLayoutDirection
    {
        /// <summary>From left to right.</summary>
        LeftRight,

        /// <summary>From top to bottom.</summary>
        TopBottom,
    }

    /// <summary>Lays the members of a cluster out with the hierarchical layouter, from the cluster's top left.</summary>
    public class CallistoAutoLayoutHelper
    {
        private readonly SimpleClusterNode _clusterNode;
        private readonly HierarchicalLayouterOptions _options;

        /// <summary>Initializes a new instance of the <see cref="CallistoAutoLayoutHelper"/> class.</summary>
        /// <param name="clusterNode">The cluster.</param>
        /// <param name="options">The options of the hierarchical layout.</param>
        public CallistoAutoLayoutHelper(SimpleClusterNode clusterNode, HierarchicalLayouterOptions options)
        {
            _clusterNode = clusterNode;
            _options = options;
        }

        /// <summary>Lays the cluster's graph out in layers following each other in a direction.</summary>
        /// <param name="direction">The direction of the layers.</param>
        /// <returns>What the layouter did.</returns>
        public LayoutAlgorithmResult AutoLayoutDiagram(CallistoLayoutDirection direction)
        {
            var graph = _clusterNode.ClusterGraph;
            if (direction == CallistoLayoutDirection.TopBottom)
            {
                Transpose(graph);
            }
            var layouter = new HierarchicalLayouter();
            layouter.Initialize(graph, new StagingAutoLayoutContext(), _options);
            var result = layouter.LayoutGraph();
            if (direction == CallistoLayoutDirection.TopBottom)
            {
                Transpose(graph);
            }
            return result;
        }

        private static void Transpose(IGraph graph)
        {
            foreach (var node in graph.Nodes)
            {
                node.Bounds = new SMRect(node.Bounds.Y, node.Bounds.X, node.Bounds.Height, node.Bounds.Width);
            }
        }
    }
}
