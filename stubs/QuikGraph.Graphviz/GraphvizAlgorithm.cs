// Stand-in for QuikGraph.Graphviz (not served for QuikGraph 2.5): writes a graph as Graphviz dot text, with only the members the
// multirate analysis graph calls (the rank direction, a common vertex shape, and per-vertex/per-edge formatting events).
using System;
using System.Globalization;
using System.Text;
using QuikGraph.Graphviz.Dot;

namespace QuikGraph.Graphviz
{
    public delegate void FormatVertexEventHandler<TVertex>(object sender, FormatVertexEventArgs<TVertex> args);

    public delegate void FormatEdgeEventHandler<TVertex, TEdge>(object sender, FormatEdgeEventArgs<TVertex, TEdge> args)
        where TEdge : IEdge<TVertex>;

    public class FormatVertexEventArgs<TVertex> : EventArgs
    {
        public FormatVertexEventArgs(TVertex vertex, GraphvizVertex vertexFormatter)
        {
            Vertex = vertex;
            VertexFormatter = vertexFormatter;
        }

        public TVertex Vertex { get; }

        public GraphvizVertex VertexFormatter { get; }
    }

    public class FormatEdgeEventArgs<TVertex, TEdge> : EventArgs
        where TEdge : IEdge<TVertex>
    {
        public FormatEdgeEventArgs(TEdge edge, GraphvizEdge edgeFormatter)
        {
            Edge = edge;
            EdgeFormatter = edgeFormatter;
        }

        public TEdge Edge { get; }

        public GraphvizEdge EdgeFormatter { get; }
    }

    /// <summary>
    /// QuikGraph's GraphvizAlgorithm also offers CommonEdgeFormat, cluster formatting and a
    /// Generate overload that runs a dot engine to write an output file; this stub has none of
    /// these and only returns the dot text.
    /// </summary>
    public class GraphvizAlgorithm<TVertex, TEdge>
        where TEdge : IEdge<TVertex>
    {
        private readonly IEdgeListGraph<TVertex, TEdge> _graph;

        public GraphvizAlgorithm(IEdgeListGraph<TVertex, TEdge> graph)
        {
            _graph = graph ?? throw new ArgumentNullException(nameof(graph));
        }

        public GraphvizGraph GraphFormat { get; } = new GraphvizGraph();

        public GraphvizVertex CommonVertexFormat { get; } = new GraphvizVertex();

        public event FormatVertexEventHandler<TVertex> FormatVertex;

        public event FormatEdgeEventHandler<TVertex, TEdge> FormatEdge;

        /// <summary>
        /// Returns the dot text of the graph: the graph and common vertex attributes, then each vertex (numbered in enumeration
        /// order) and each edge with the attributes its formatting event set.
        /// </summary>
        public string Generate()
        {
            var output = new StringBuilder();
            var ids = new System.Collections.Generic.Dictionary<TVertex, int>();
            output.Append(_graph.IsDirected ? "digraph G {" : "graph G {").AppendLine();
            output.Append("rankdir=").Append(GraphFormat.RankDirection).Append(';').AppendLine();
            string common = CommonVertexFormat.ToDot();
            if (common.Length > 0)
            {
                output.Append("node [").Append(common).Append("];").AppendLine();
            }
            foreach (TVertex vertex in _graph.Vertices)
            {
                int id = ids.Count;
                ids.Add(vertex, id);
                var format = new GraphvizVertex();
                FormatVertex?.Invoke(this, new FormatVertexEventArgs<TVertex>(vertex, format));
                output.Append(id.ToString(CultureInfo.InvariantCulture));
                string attributes = format.ToDot();
                if (attributes.Length > 0)
                {
                    output.Append(" [").Append(attributes).Append(']');
                }
                output.Append(';').AppendLine();
            }
            string arrow = _graph.IsDirected ? " -> " : " -- ";
            foreach (TEdge edge in _graph.Edges)
            {
                var format = new GraphvizEdge();
                FormatEdge?.Invoke(this, new FormatEdgeEventArgs<TVertex, TEdge>(edge, format));
                output.Append(ids[edge.Source].ToString(CultureInfo.InvariantCulture)).Append(arrow)
                    .Append(ids[edge.Target].ToString(CultureInfo.InvariantCulture));
                string attributes = format.ToDot();
                if (attributes.Length > 0)
                {
                    output.Append(" [").Append(attributes).Append(']');
                }
                output.Append(';').AppendLine();
            }
            output.Append('}').AppendLine();
            return output.ToString();
        }
    }
}
