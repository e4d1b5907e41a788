using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;

// A plain stand-in for the hierarchical layouter (206's cache exports it as "HierarchicalLayouter"; the real one hands
// the graph to the native layout engine, CLV1DArray_LVWirePtr beside it, which no part holds): it lays a graph
// out in layers from left to right. A node's layer is the longest path of edges to it from a node without incoming
// edges (an edge that closes a cycle is not followed); the layers' nodes are stacked top to bottom in the order of the
// mean height of their predecessors. A node held to the left or right of the diagram takes the first or last layer.
namespace NationalInstruments.AutoLayout.Algorithms.HierarchicalLayout
{
    /// <summary>
    /// Lays a graph out in layers from left to right.
    /// </summary>
    [Export(typeof(IAutoLayouter))]
    [AutoLayouterMetadata("HierarchicalLayouter", 0, LayouterDescriptions.DiagramLayout)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class HierarchicalLayouter : AutoLayouterBase
    {
        /// <summary>Gets the options (set before the layout runs).</summary>
        public HierarchicalLayouterOptions AlgorithmOptions => (HierarchicalLayouterOptions)(Options ?? (Options = DefaultOptions));

        /// <inheritdoc />
        public override IAutoLayouterOptions DefaultOptions => new HierarchicalLayouterOptions();

        /// <inheritdoc />
        protected override IAutoLayouterOptions InitializeLayouter()
        {
            return Options as HierarchicalLayouterOptions ?? DefaultOptions;
        }

        /// <inheritdoc />
        public override LayoutAlgorithmResult LayoutGraph()
        {
            var nodes = Graph.Nodes.ToList();
            if (nodes.Count == 0)
            {
                return LayoutAlgorithmResult.NoChange;
            }
            var successors = nodes.ToDictionary(n => n, n => new List<INode>());
            var predecessors = nodes.ToDictionary(n => n, n => new List<INode>());
            foreach (var edge in Graph.Edges.Where(e => successors.ContainsKey(e.Source) && successors.ContainsKey(e.Destination) && e.Source != e.Destination))
            {
                successors[edge.Source].Add(edge.Destination);
                predecessors[edge.Destination].Add(edge.Source);
            }

            // The edges followed: those of a depth-first walk from the nodes in their order that close no cycle.
            var order = nodes.OrderBy(n => predecessors[n].Count == 0 ? 0 : 1).ThenBy(n => n.Bounds.Y).ThenBy(n => n.Bounds.X).ToList();
            var state = new Dictionary<INode, int>();
            var forward = new List<KeyValuePair<INode, INode>>();
            foreach (var root in order)
            {
                Walk(root, successors, state, forward);
            }

            // Longest-path layers over the followed edges, in topological order.
            var layer = nodes.ToDictionary(n => n, n => 0);
            var incoming = nodes.ToDictionary(n => n, n => forward.Count(e => e.Value == n));
            var ready = new Queue<INode>(order.Where(n => incoming[n] == 0));
            while (ready.Count > 0)
            {
                var node = ready.Dequeue();
                foreach (var edge in forward.Where(e => e.Key == node))
                {
                    layer[edge.Value] = System.Math.Max(layer[edge.Value], layer[node] + 1);
                    if (--incoming[edge.Value] == 0)
                    {
                        ready.Enqueue(edge.Value);
                    }
                }
            }

            // A node held to a side of the diagram takes the first or the last layer.
            var lastLayer = layer.Values.Max();
            foreach (var node in nodes.OfType<TerminalNode>().Where(n => n.DiagramPosition != DiagramPosition.None))
            {
                layer[node] = node.DiagramPosition == DiagramPosition.Left ? 0 : lastLayer;
            }

            var options = AlgorithmOptions;
            var x = 0f;
            var centers = new Dictionary<INode, float>();
            foreach (var group in nodes.GroupBy(n => layer[n]).OrderBy(g => g.Key))
            {
                var layerNodes = group
                    .OrderBy(n => predecessors[n].Where(centers.ContainsKey).Select(p => centers[p]).DefaultIfEmpty(float.MaxValue).Average())
                    .ThenBy(n => order.IndexOf(n))
                    .ToList();
                var y = 0f;
                foreach (var node in layerNodes)
                {
                    node.Bounds = new SMRect(x, y, node.Bounds.Width, node.Bounds.Height);
                    centers[node] = y + (node.Bounds.Height / 2);
                    y += node.Bounds.Height + options.NodeSpacing;
                }
                x += layerNodes.Max(n => n.Bounds.Width) + options.LayerSpacing;
            }
            return LayoutAlgorithmResult.Success;
        }

        private static void Walk(INode node, Dictionary<INode, List<INode>> successors, Dictionary<INode, int> state, List<KeyValuePair<INode, INode>> forward)
        {
            if (state.ContainsKey(node))
            {
                return;
            }
            state[node] = 1;
            foreach (var successor in successors[node])
            {
                int successorState;
                if (!state.TryGetValue(successor, out successorState) || successorState == 2)
                {
                    forward.Add(new KeyValuePair<INode, INode>(node, successor));
                    Walk(successor, successors, state, forward);
                }
            }
            state[node] = 2;
        }
    }

    /// <summary>
    /// The options of a <see cref="HierarchicalLayouter"/>.
    /// </summary>
    public class HierarchicalLayouterOptions : BaseAutoLayouterOptions
    {
        /// <summary>
        /// Gets or sets whether wires that cross the boundary of a structure keep the structure's layers strict (a flat
        /// graph has no such wires).
        /// </summary>
        public bool StrictLayoutWithCrossBoundaryWires { get; set; }

        /// <summary>Gets or sets the space between two layers.</summary>
        public float LayerSpacing { get; set; } = 35;

        /// <summary>Gets or sets the space between two nodes of a layer.</summary>
        public float NodeSpacing { get; set; } = 21;

        /// <summary>Gets or sets whether the engine keeps the leaf nodes together (the hybrid layouter asks for it in its
        /// clusters; the stand-in's layers already place each leaf after its predecessors).</summary>
        public bool GroupLeafNodes { get; set; }

        /// <inheritdoc />
        public override bool SetOption(string name, string value)
        {
            bool strict;
            if (name == nameof(StrictLayoutWithCrossBoundaryWires) && bool.TryParse(value, out strict))
            {
                StrictLayoutWithCrossBoundaryWires = strict;
                return true;
            }
            return false;
        }
    }
}
