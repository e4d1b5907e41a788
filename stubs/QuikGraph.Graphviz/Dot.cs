// Stand-in for QuikGraph.Graphviz (not served for QuikGraph 2.5): the dot attributes the multirate analysis graph sets.
using System.Collections.Generic;
using System.Text;

namespace QuikGraph.Graphviz.Dot
{
    public enum GraphvizRankDirection
    {
        TB,
        LR,
        BT,
        RL
    }

    /// <summary>
    /// QuikGraph's GraphvizVertexShape has many more shapes, such as Point, Plaintext and MRecord;
    /// this stub has only these five.
    /// </summary>
    public enum GraphvizVertexShape
    {
        Unspecified,
        Box,
        Ellipse,
        Circle,
        Record
    }

    public class GraphvizGraph
    {
        public GraphvizRankDirection RankDirection { get; set; } = GraphvizRankDirection.TB;
    }

    public class GraphvizVertex
    {
        public GraphvizVertexShape Shape { get; set; }

        public string Label { get; set; }

        internal string ToDot()
        {
            var attributes = new List<string>();
            if (Shape != GraphvizVertexShape.Unspecified)
            {
                attributes.Add("shape=" + Shape.ToString().ToLowerInvariant());
            }
            if (Label != null)
            {
                attributes.Add("label=" + DotText.Quote(Label));
            }
            return string.Join(", ", attributes);
        }
    }

    public class GraphvizEdgeLabel
    {
        public string Value { get; set; }
    }

    public class GraphvizEdge
    {
        public string HeadPort { get; set; }

        public string TailPort { get; set; }

        public GraphvizEdgeLabel Label { get; } = new GraphvizEdgeLabel();

        internal string ToDot()
        {
            var attributes = new List<string>();
            if (HeadPort != null)
            {
                attributes.Add("headport=" + DotText.Quote(HeadPort));
            }
            if (TailPort != null)
            {
                attributes.Add("tailport=" + DotText.Quote(TailPort));
            }
            if (Label.Value != null)
            {
                attributes.Add("label=" + DotText.Quote(Label.Value));
            }
            return string.Join(", ", attributes);
        }
    }

    internal static class DotText
    {
        /// <summary>
        /// A quoted dot string; quotes are escaped, and a backslash stays as written (dot reads "\n" as a line break).
        /// </summary>
        internal static string Quote(string text)
        {
            return "\"" + text.Replace("\"", "\\\"") + "\"";
        }
    }
}
