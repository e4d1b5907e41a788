/*
 * Supplies the label text, colors, font sizes and edge lengths that DOTGenerator writes into a
 * Graphviz graph of a VI's nodes, terminals and connections. GetNodeAnnotation builds a multi-line
 * label for each node, with extra lines for case diagrams, auto-indexed tunnels and constants.
 * GetConnectionAnnotation styles edges: order edges get a fixed gray, while data edges take the
 * next color of a fixed palette. GetOrderNodeAnnotation styles the extra record that carries a
 * structure's order ports. The members are virtual so a subclass can change the output, and the
 * palette position is the only state that changes, so data edge colors depend on the order in
 * which edges are requested.
 */
#region Namespaces

using System;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

#endregion

namespace NationalInstruments.LabVIEW.DFIR
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification="TODO")]
    internal class DOTAnnotator
    {
        /// <summary>
        /// Palette for data edges, handed out in array order and then repeated; it holds 11
        /// entries, so the 12th data edge gets aqua again.
        /// </summary>
        private static string[] _dataConnectionColorArray = new string[]{
            "#00ffff", // aqua
            "#008000", // green

            "#808000", // olive
            "#008080", // teal

            "#0000ff", // blue
            "#00ff00", // lime
            "#800080", // purple
            "#ff00ff", // fuchsia

            "#800000", // maroon
            "#ff0000", // red
            "#ffa500", // orange
        };

        private static string _orderConnectionColor = "#808080"; // gray

        /// <summary>
        /// Cached palette length used as the modulus when advancing _nextColorIndex; it stays
        /// consistent only as long as the array is not replaced.
        /// </summary>
        private static int _numberOfDataConnectionColors = (int)_dataConnectionColorArray.Length;

        /// <summary>
        /// Position in the palette for the next data edge, kept per annotator instance, so it
        /// starts at 0 for each new annotator and always stays within 0 to 10.
        /// </summary>
        private int _nextColorIndex;

        /// <summary>
        /// When true, the generator writes each terminal's data type next to its index in the node
        /// record; a subclass can override this to shorten labels.
        /// </summary>
        internal virtual bool ShowTypeInformation
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// When false, the generator writes no Wire nodes and draws each edge straight from the
        /// wire's source terminal to each terminal the wire's outputs feed.
        /// </summary>
        internal virtual bool ShowWires
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns a new annotation on every call, so callers may change it freely; only data
        /// connections move the palette position.
        /// </summary>
        internal virtual ConnectionAnnotation GetConnectionAnnotation(bool orderConnection)
        {
            ConnectionAnnotation connectionAnnotation = new ConnectionAnnotation();
            connectionAnnotation.EdgeWidth = 1;

            if (orderConnection)
            {
                // Order edges get a shorter minimum rank distance than data edges (2 against 3),
                // so Graphviz may place order-linked nodes closer together.
                connectionAnnotation.MinLength = 2;
                connectionAnnotation.Color = _orderConnectionColor;
            }
            else
            {
                connectionAnnotation.MinLength = 3;
                connectionAnnotation.Color = _dataConnectionColorArray[_nextColorIndex];
                // Advances with wrap-around: after the orange entry at index 10, (10 + 1) % 11
                // gives 0 and the next data edge is aqua again.
                _nextColorIndex = (_nextColorIndex + 1) % _numberOfDataConnectionColors;
            }

            return connectionAnnotation;
        }

        /// <summary>
        /// Builds the node label as DOT text, where the two-character sequence backslash-n breaks
        /// the line. A typical label reads type name, then "src UID" and the source id, then "#"
        /// with the unique id and "clump" with the clump id, both in uppercase hex, so an id of 255
        /// shows as FF. A null node is rejected by the Verifier check.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        internal virtual NodeAnnotation GetNodeAnnotation(Node node)
        {
            Verifier.VerifyArgumentIsNotNull(node, "node");

            NodeAnnotation nodeAnnotation = new NodeAnnotation();
            StringBuilder sb = new StringBuilder();
            sb.Append(node.GetType().Name);
            sb.Append("\\n");
            sb.Append("src UID ");
            sb.Append(node.SourceNodeId);
            sb.Append("\\n");
            sb.Append("#");
            sb.Append(node.UniqueId.ToString("X", CultureInfo.InvariantCulture));
            sb.Append(" clump ");
            sb.Append(node.ClumpId.ToString("X", CultureInfo.InvariantCulture));
            sb.Append("\\n");

            // Only diagrams that belong to a case structure get a Range line. It lists every
            // selector range mapped to this diagram's index, comma-separated, then "Default" if
            // the default case points here. For example, ranges 1..3 and 5 on this diagram, plus
            // the default, give "Range 1..3, 5, Default".
            Diagram diagram = node as Diagram;
            if (diagram != null)
	        {
	            CaseStructure caseStructure = diagram.ParentStructure as CaseStructure;
                if (caseStructure != null)
                {
                    sb.Append("Range ");
                    bool isNotFirstRange = false;
                    foreach (CaseSelectorRange selectorRange in caseStructure.Selector.Ranges)
                    {
                        if (selectorRange.DiagramIndex == diagram.Index)
                        {
                            if (isNotFirstRange)
                            {
                                sb.Append(", ");
                            }
                            // A single-value range prints only its low value; otherwise both ends
                            // are joined with "..".
                            if (selectorRange.Range.IsSingleValue)
                            {
                                sb.Append(selectorRange.Range.LowValue);
                            }
                            else
                            {
                                sb.Append(selectorRange.Range.LowValue);
                                sb.Append("..");
                                sb.Append(selectorRange.Range.HighValue);
                            }
                            isNotFirstRange = true;
                        }
                    }
                    if (caseStructure.Selector.DefaultDiagramIndex == diagram.Index)
                    {
                        if (isNotFirstRange)
                        {
                            sb.Append(", ");
                        }
                        sb.Append("Default");
                    }
                    sb.Append("\\n");
                }
            }

            // The blank line before AutoIndex sets it apart from the id lines above.
            if (node is Tunnel && ((Tunnel)node).IsAutoIndexed)
            {
                sb.Append("\\n");
                sb.Append("AutoIndex");
            }

            if (node is Constant)
            {
                object value = ((Constant)node).Value;
                sb.Append("\\n");
                // The constant's type and value are escaped because they go inside a DOT record
                // label, where braces, pipes and angle brackets have meaning; the lines built
                // above are not escaped here.
                sb.Append(DOTGenerator.DOTEscapeString(value.GetDataType().ToString()));
                sb.Append("='");
                sb.Append(DOTGenerator.DOTEscapeString(value.ToString()));
                sb.Append("'");
            }

            nodeAnnotation.Text = sb.ToString();

            // Fill colors tell the kinds apart: light gray for structures, white for diagrams, and
            // wheat for all other nodes. The Structure test comes first, so a node that is also a
            // Diagram would get the structure colors.
            if (node is Structure)
            {
                // http://www.graphviz.org/doc/info/colors.html
                nodeAnnotation.FillColor = "#f0f0f0";
                nodeAnnotation.BorderColor = "#000000";
            }
            else if (node is Diagram)
            {
                nodeAnnotation.FillColor = "#ffffff";
                nodeAnnotation.BorderColor = "#000000";
            }
            else
            {
                // http://www.graphviz.org/doc/info/colors.html
                nodeAnnotation.FillColor = "#f5deb3"; // wheat
                nodeAnnotation.BorderColor = "#000000";
            }

            return nodeAnnotation;
        }

        /// <summary>
        /// Style for the separate record that GenerateNodes writes when a structure has order
        /// links; its "Order" text is the record's visible title.
        /// </summary>
        internal virtual NodeAnnotation GetOrderNodeAnnotation()
        {
            return new NodeAnnotation {
                FontSize = 8,
                FontColor = "#808080", // gray
                Text = "Order",
                FillColor = "#d0d0d0",
                BorderColor = "#000000",
            };
        }

        /// <summary>
        /// Defaults are white fill, black border and text, font size 8 and empty text, so an
        /// annotation that is never changed still gives valid DOT attribute values.
        /// </summary>
        internal class NodeAnnotation
        {
            internal string FillColor { get; set; }
            internal string BorderColor { get; set; }
            internal int FontSize { get; set; }
            internal string FontColor { get; set; }
            internal string Text { get; set; }

            internal NodeAnnotation()
            {
                FillColor = "#ffffff";
                BorderColor = "#000000";
                FontSize = 8;
                FontColor = "#000000"; // black
                Text = String.Empty;
            }
        }

        /// <summary>
        /// By default TailText and HeadText are empty and ShowId is false, so the generator writes
        /// no head or tail labels unless a subclass sets them.
        /// </summary>
        internal class ConnectionAnnotation
        {
            internal int FontSize { get; set; }
            internal string FontColor { get; set; }
            internal string HeadText { get; set; }
            internal string TailText { get; set; }
            internal bool ShowId { get; set; }
            internal int MinLength { get; set; }
            internal int EdgeWidth { get; set; }
            internal string Color { get; set; }

            internal ConnectionAnnotation()
            {
                FontSize = 8;
                FontColor = "#202080"; // dark purple
                ShowId = false;
                MinLength = 2;
                EdgeWidth = 1;
                Color = "#000000"; // black
                HeadText = String.Empty;
                TailText = String.Empty;
            }
        }
    }
}
