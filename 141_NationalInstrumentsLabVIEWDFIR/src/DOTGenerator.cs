/*
 * Turns a VirtualInstrument's node graph into Graphviz DOT text. A generator holds one annotator,
 * one StringBuilder and a map from nodes to small integer ids. CreateDOTString writes the graph
 * header; GenerateNodes then walks structures, border nodes and diagrams recursively to declare
 * nested clusters and record nodes with named ports; GenerateEdges then walks the same tree again
 * to write data edges and order edges between those ports. NodeDotIndex gives both passes the same
 * id for a node, so edge endpoints name ports that were already declared. The builder and map are
 * never reset, so the static entry points build a new generator for each graph.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;

#endregion

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Generate a Graphviz file.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="DOT", Justification="TODO")]
    public sealed class DOTGenerator
    {
        /// <summary>
        /// Supplies every label, color and the ShowWires/ShowTypeInformation switches; its palette
        /// position changes as data edges are written.
        /// </summary>
        private DOTAnnotator _annotator;
        /// <summary>
        /// Next id that NodeDotIndex will hand out; it only grows.
        /// </summary>
        private int _indexCount;
        /// <summary>
        /// Maps each node to its DOT id, so a node gets the same "n&lt;id&gt;" name in node
        /// declarations and in edges. The map uses the Dictionary's default key equality.
        /// </summary>
        private Dictionary<Node, int> _pointerToIndexMap;
        /// <summary>
        /// All DOT output is appended here and read back once the walk is done.
        /// </summary>
        private StringBuilder _stringBuilder;

        /// <summary>
        /// The constructor is private, so instances exist only through the static WriteDOTFile and
        /// GetDOTString methods, each of which creates a new generator with empty state.
        /// </summary>
        private DOTGenerator(DOTAnnotator annotator)
        {
            Verifier.VerifyArgumentIsNotNull(annotator, "annotator");

            _annotator = annotator;
            _indexCount = 0;
            _pointerToIndexMap = new Dictionary<Node, int>();
            _stringBuilder = new StringBuilder();
        }

        /// <summary>
        /// Generates a Graphviz file from the virtual instrument (VI).
        /// </summary>
        ///
        /// <param name="vi">
        /// The VI to generate a Graphviz file from.
        /// </param>
        ///
        /// <param name="fileName">
        /// The file name to write the dot file to.
        /// </param>
        public void Generate(VirtualInstrument vi, string fileName)
        {
            // vi is checked inside GenerateString; only fileName is checked here.
            Verifier.VerifyArgumentIsNotNull(fileName, "fileName");

            // The file is opened, and an existing one truncated, before the text is built, so an
            // exception during generation leaves an empty file. The using block flushes and closes
            // the writer.
            using (StreamWriter sw = new StreamWriter(fileName))
            {
                sw.Write(GenerateString(vi));
            }
        }

        /// <summary>
        /// Generates the content of a Graphviz file from the given virtual instrument.
        /// </summary>
        ///
        /// <param name="vi">
        /// The virtual instrument from which we are generating the content of a Graphviz file.
        /// </param>
        ///
        /// <returns>
        /// The contents of a Graphviz file, as specified at:
        /// http://www.graphviz.org/.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "This is a logical enforcement of the VirtualInstrument type.")]
        public string GenerateString(VirtualInstrument vi)
        {
            Verifier.VerifyArgumentIsNotNull(vi, "vi");

            // The return value is not used; the result is read from the shared builder, which
            // CreateDOTString has just filled.
            CreateDOTString(vi);

            return _stringBuilder.ToString();
        }

        private string CreateDOTString(VirtualInstrument vi)
        {
            // Only the VI annotation's FontSize is used here, as the graph-wide font size.
            DOTAnnotator.NodeAnnotation vin = _annotator.GetNodeAnnotation(vi);

            _stringBuilder.AppendLine("digraph G {");
            // Left-to-right ranking matches the port sides the edges use: inputs attach on the
            // west side and outputs on the east side.
            _stringBuilder.AppendLine("\trankdir=LR;");
            _stringBuilder.AppendLine("\tranksep=0.2;");
            _stringBuilder.AppendLine("\tnodesep=0.2;");
            _stringBuilder.Append("\tfontsize=");
            _stringBuilder.Append(vin.FontSize);
            _stringBuilder.AppendLine(";");

            // Nodes are written before edges because Graphviz places a node in the subgraph where
            // it first appears; if edges came first, nodes would be created outside their
            // clusters.
            GenerateNodes(vi, "\t");
            GenerateEdges(vi, "\t");

            _stringBuilder.AppendLine("}");

            return _stringBuilder.ToString();
        }

        /// <summary>
        /// Writes every edge inside the structure, one diagram at a time. It first handles the
        /// diagram's own output terminals, then each node's output terminals and order links, and
        /// recurses into nested structures. Only output terminals start edges, so each connection
        /// is written once, from its source side.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private void GenerateEdges(Structure structure, string indentString)
        {
            Verifier.VerifyArgumentIsNotNull(structure, "structure");
            Verifier.VerifyArgumentIsNotNull(indentString, "indentString");

            foreach (Diagram diagram in structure.Diagrams)
            {
                var outputs = diagram.Terminals.Where(Terminal.IsOutput);
                foreach (Terminal terminal in outputs)
                {
                    Terminal connectedTerminal = terminal.ConnectedTerminal;
                    // Unconnected outputs produce no edge.
                    if (connectedTerminal == null)
                    {
                        continue;
                    }

                    // With wires hidden, the wire is bypassed: one edge goes from this terminal to
                    // whatever each connected wire output feeds. For example, a wire with two
                    // connected outputs into nodes A and B gives two edges, one to A and one to B,
                    // and unconnected wire outputs are dropped.
                    if (!_annotator.ShowWires && connectedTerminal.ParentNode is Wire)
                    {
                        Wire wire = (Wire)connectedTerminal.ParentNode;
                        foreach (Terminal wireTerminal in wire.Terminals.Where(Terminal.IsOutput))
                        {
                            if (wireTerminal.IsConnected)
                            {
                                GenerateEdge(terminal, wireTerminal.ConnectedTerminal, indentString);
                            }
                        }
                    }
                    else
                    {
                        GenerateEdge(terminal, connectedTerminal, indentString);
                    }
                }

                foreach (var node in diagram.Nodes)
                {
                    // Hidden wires are skipped as sources because their connections were already
                    // drawn from the upstream terminal by the bypass above.
                    if (!_annotator.ShowWires && node is Wire)
                    {
                        continue;
                    }

                    var nodeOuputs = node.Terminals.Where(Terminal.IsOutput);
                    foreach (Terminal terminal in nodeOuputs)
                    {
                        Terminal connectedTerminal = terminal.ConnectedTerminal;
                        if (connectedTerminal == null)
                        {
                            continue;
                        }

                        if (!_annotator.ShowWires && connectedTerminal.ParentNode is Wire)
                        {
                            Wire wire = (Wire)connectedTerminal.ParentNode;
                            foreach (Terminal wireTerminal in wire.Terminals.Where(Terminal.IsOutput))
                            {
                                if (wireTerminal.IsConnected)
                                {
                                    GenerateEdge(terminal, wireTerminal.ConnectedTerminal, indentString);
                                }
                            }
                        }
                        else
                        {
                            GenerateEdge(terminal, connectedTerminal, indentString);
                        }
                    }

                    // Order edges are written per node, right after its data edges, so they appear
                    // in the same walk order.
                    GenerateOrderEdges(node, indentString);

                    // Recursion writes the nested structure's diagrams after its own edges, at the
                    // same indent, since edges need no nesting in DOT.
                    if (node is Structure)
                    {
                        GenerateEdges((Structure)node, indentString);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one dashed edge for each entry in source's downstream order list, from its "oot"
        /// port to the matching "iot" port on the destination. These port names match those
        /// declared in GenerateNode and GenerateNodes.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private void GenerateOrderEdges(Node source, string indentString)
        {
            Verifier.VerifyValueIsNotNull(source, "source");
            Verifier.VerifyArgumentIsNotNull(indentString, "indentString");

            // For-loop is better than a foreach for the order edges, because we want to
            // that an edge between two nodes has the same id at its source and destination.
            for (int oootId = 0; oootId < source.OrderDownstreamNodes.Count; oootId++)
            {
                Node destination = source.OrderDownstreamNodes[oootId];
                // The head port number is the position of source in the destination's upstream
                // list, not oootId. IndexOf returns -1 when source is not listed there, and that
                // value is written as is.
                int iotId = destination.OrderUpstreamNodes.IndexOf(source);

                _stringBuilder.Append(indentString);
                _stringBuilder.Append("n");
                _stringBuilder.Append(NodeDotIndex(source));
                // A diagram source gets "oo" and a diagram destination "io" on its node id. No node
                // declaration in this file writes ids with these suffixes.
                if (source is Diagram)
                {
                    _stringBuilder.Append("oo");
                }
                // Gives an endpoint such as "n4:oot1:e", meaning port oot1 of node 4 on its east
                // side; the head end uses the west side, as data inputs do.
                _stringBuilder.Append(":oot");
                _stringBuilder.Append(oootId);
                _stringBuilder.Append(":e");
                _stringBuilder.Append("->");
                _stringBuilder.Append("n");
                _stringBuilder.Append(NodeDotIndex(destination));
                if (destination is Diagram)
                {
                    _stringBuilder.Append("io");
                }
                _stringBuilder.Append(":iot");
                _stringBuilder.Append(iotId);
                _stringBuilder.Append(":w");

                // Passing true selects the fixed gray order style, so order edges do not move the
                // data-edge palette.
                DOTAnnotator.ConnectionAnnotation edgeAnnoation = _annotator.GetConnectionAnnotation(true);
                _stringBuilder.Append(" [penwidth=\"");
                _stringBuilder.Append(edgeAnnoation.EdgeWidth);
                _stringBuilder.Append("\" minlen=\"");
                _stringBuilder.Append(edgeAnnoation.MinLength);
                _stringBuilder.Append("\" style=\"");
                _stringBuilder.Append("dashed"); // order edges are dashed
                _stringBuilder.Append("\" color=\"");
                _stringBuilder.Append(edgeAnnoation.Color);
                _stringBuilder.Append("\"");
                // Labels and their font attributes are written only when the annotation has head
                // or tail text or ShowId set. With the default annotation none of these hold, so
                // the edge carries only width, length, style and color.
                if (edgeAnnoation.TailText.Length != 0 || edgeAnnoation.ShowId)
                {
                    _stringBuilder.Append(" taillabel=\"");
                    _stringBuilder.Append(edgeAnnoation.TailText);
                    if (edgeAnnoation.ShowId)
                    {
                        _stringBuilder.Append("\\n(");
                        _stringBuilder.Append(oootId);
                        _stringBuilder.Append(") ");
                        _stringBuilder.Append("order");
                    }
                    _stringBuilder.Append("\"");
                }
                if (edgeAnnoation.HeadText.Length != 0 || edgeAnnoation.ShowId)
                {
                    _stringBuilder.Append(" headlabel=\"");
                    _stringBuilder.Append(edgeAnnoation.HeadText);
                    if (edgeAnnoation.ShowId)
                    {
                        _stringBuilder.Append("\\n(");
                        _stringBuilder.Append(iotId);
                        _stringBuilder.Append(")");
                        _stringBuilder.Append(" ");
                        _stringBuilder.Append("order");
                    }
                    _stringBuilder.Append("\"");
                }
                if (edgeAnnoation.TailText.Length != 0 ||
                    edgeAnnoation.HeadText.Length != 0 ||
                    edgeAnnoation.ShowId)
                {
                    _stringBuilder.Append(" labelfontcolor=\"");
                    _stringBuilder.Append(edgeAnnoation.FontColor);
                    _stringBuilder.Append("\" labelfontsize=\"");
                    _stringBuilder.Append(edgeAnnoation.FontSize);
                    _stringBuilder.Append("\" labelfontname=\"Helvetica\"");
                }
                // Every edge statement ends with an open arrowhead and the closing bracket and
                // semicolon.
                _stringBuilder.AppendLine(" arrowhead=\"open\"];");
            }
        }

        /// <summary>
        /// Writes one solid data edge in the form
        /// "n&lt;id&gt;:t&lt;index&gt;:&lt;side&gt;-&gt;n&lt;id&gt;:t&lt;index&gt;:&lt;side&gt;".
        /// The side is west for an input terminal and east for anything else, so an output terminal
        /// 1 on node 3 feeding input 0 on node 5 gives "n3:t1:e-&gt;n5:t0:w".
        /// </summary>
        private void GenerateEdge(Terminal terminal, Terminal connectedTerminal, string indentString)
        {
            Verifier.VerifyArgumentIsNotNull(terminal, "terminal");
            Verifier.VerifyArgumentIsNotNull(connectedTerminal, "connectedTerminal");
            Verifier.VerifyArgumentIsNotNull(indentString, "indentString");

            _stringBuilder.Append(indentString);
            _stringBuilder.Append("n");
            _stringBuilder.Append(NodeDotIndex(terminal.ParentNode));
            _stringBuilder.Append(":t");
            _stringBuilder.Append(terminal.Index);
            _stringBuilder.Append(Terminal.IsInput(terminal) ? ":w" : ":e");
            _stringBuilder.Append("->");
            _stringBuilder.Append("n");
            _stringBuilder.Append(NodeDotIndex(connectedTerminal.ParentNode));
            _stringBuilder.Append(":t");
            _stringBuilder.Append(connectedTerminal.Index);
            _stringBuilder.Append(Terminal.IsInput(connectedTerminal) ? ":w" : ":e");

            // Each call takes the next palette color, so data edge colors follow the order in
            // which GenerateEdges reaches them.
            DOTAnnotator.ConnectionAnnotation edgeAnnoation = _annotator.GetConnectionAnnotation(false);
            _stringBuilder.Append(" [penwidth=\"");
            _stringBuilder.Append(edgeAnnoation.EdgeWidth);
            _stringBuilder.Append("\" minlen=\"");
            _stringBuilder.Append(edgeAnnoation.MinLength);
            _stringBuilder.Append("\" style=\"");
            _stringBuilder.Append("solid"); // data flow dependency edges are solid
            _stringBuilder.Append("\" color=\"");
            _stringBuilder.Append(edgeAnnoation.Color);
            _stringBuilder.Append("\"");
            if (edgeAnnoation.TailText.Length != 0 || edgeAnnoation.ShowId)
            {
                _stringBuilder.Append(" taillabel=\"");
                _stringBuilder.Append(edgeAnnoation.TailText);
                if (edgeAnnoation.ShowId)
                {
                    // With ShowId the labels show each end's terminal index and data type.
                    _stringBuilder.Append("\\n(");
                    _stringBuilder.Append(terminal.Index);
                    _stringBuilder.Append(") ");
                    _stringBuilder.Append(terminal.DataType.ToString());
                }
                _stringBuilder.Append("\"");
            }
            if (edgeAnnoation.HeadText.Length != 0 || edgeAnnoation.ShowId)
            {
                _stringBuilder.Append(" headlabel=\"");
                _stringBuilder.Append(edgeAnnoation.HeadText);
                if (edgeAnnoation.ShowId)
                {
                    _stringBuilder.Append("\\n(");
                    _stringBuilder.Append(connectedTerminal.Index);
                    _stringBuilder.Append(")");
                    _stringBuilder.Append(" ");
                    _stringBuilder.Append(connectedTerminal.DataType.ToString());
                }
                _stringBuilder.Append("\"");
            }
            if (edgeAnnoation.TailText.Length != 0 ||
                edgeAnnoation.HeadText.Length != 0 ||
                edgeAnnoation.ShowId)
            {
                _stringBuilder.Append(" labelfontcolor=\"");
                _stringBuilder.Append(edgeAnnoation.FontColor);
                _stringBuilder.Append("\" labelfontsize=\"");
                _stringBuilder.Append(edgeAnnoation.FontSize);
                _stringBuilder.Append("\" labelfontname=\"Helvetica\"");
            }
            _stringBuilder.AppendLine(" arrowhead=\"open\"];");
        }

        /// <summary>
        /// Declares a node as a Graphviz Mrecord with ports. The record has an input column, the
        /// annotation text and an output column, followed when needed by rows of order ports. Each
        /// data port is named "t&lt;index&gt;", matching the endpoints GenerateEdge writes.
        /// </summary>
        private void GenerateNode(Node node, string indentString)
        {
            Verifier.VerifyArgumentIsNotNull(node, "node");
            Verifier.VerifyArgumentIsNotNull(indentString, "indentString");

            // The annotation is fetched before the wire test, so GetNodeAnnotation runs even for
            // wires that are then skipped.
            DOTAnnotator.NodeAnnotation nodeAnnotation = _annotator.GetNodeAnnotation(node);

            // Hidden wires are not declared; GenerateEdges skips them in the same case, so no edge
            // names them.
            if (!_annotator.ShowWires && node is Wire)
            {
                return;
            }

            _stringBuilder.Append(indentString);
            _stringBuilder.Append("\"n");
            _stringBuilder.Append(NodeDotIndex(node));
            _stringBuilder.Append("\" [shape=Mrecord label=\"{{{");

            // The input column and its trailing separator are written only if the node has at
            // least one input, so a node without inputs begins directly with its text.
            if (ListHelper.Find(node.Terminals, Terminal.IsInput) != null)
            // DOT supports the nested labels as shown below.
            {
                _stringBuilder.Append("{");
                bool firstTerminal = true;
                var inputs = node.Terminals.Where(Terminal.IsInput);
                foreach (Terminal terminal in inputs)
                {
                    if (firstTerminal)
                    {
                        firstTerminal = false;
                    }
                    else
                    {
                        _stringBuilder.Append("|");
                    }
                    // "<tN>" names the port and the text after it is what is shown. For example,
                    // with type info an input 0 of a type printing as Int32 shows "0:Int32".
                    _stringBuilder.Append("<t");
                    _stringBuilder.Append(terminal.Index);
                    _stringBuilder.Append(">");
                    _stringBuilder.Append(terminal.Index);
                    if (_annotator.ShowTypeInformation)
                    {
                        _stringBuilder.Append(":");
                        // Type names are escaped because record labels give braces, pipes, angle
                        // brackets and quotes special meaning.
                        _stringBuilder.Append(DOTEscapeString(terminal.DataType.ToString()));
                    }
                }
                _stringBuilder.Append("}|");
            }

            // The annotation text is inserted as given, so any record-special characters in it
            // must already be escaped by the annotator.
            _stringBuilder.Append(nodeAnnotation.Text);

            if (ListHelper.Find(node.Terminals, Terminal.IsOutput) != null)
            // DOT supports the nested labels as shown below.
            {
                _stringBuilder.Append("|{");
                bool firstTerminal = true;
                var outputs = node.Terminals.Where(Terminal.IsOutput);
                foreach (Terminal terminal in outputs)
                {
                    if (firstTerminal)
                    {
                        firstTerminal = false;
                    }
                    else
                    {
                        _stringBuilder.Append("|");
                    }
                    _stringBuilder.Append("<t");
                    _stringBuilder.Append(terminal.Index);
                    _stringBuilder.Append(">");
                    _stringBuilder.Append(terminal.Index);
                    if (_annotator.ShowTypeInformation)
                    {
                        _stringBuilder.Append(":");
                        _stringBuilder.Append(DOTEscapeString(terminal.DataType.ToString()));
                    }
                }
                _stringBuilder.Append("}");
            }

            // Closes the group holding the inputs, text and outputs; order ports, if any, form a
            // separate group after it.
            _stringBuilder.Append("}");

            // order terminals
            if (node.OrderUpstreamNodes.Count > 0 || node.OrderDownstreamNodes.Count > 0)
            {
                _stringBuilder.Append("|{");
                int iotId = 0;
                int oootId = 0;
                while (iotId < node.OrderUpstreamNodes.Count ||
                    oootId < node.OrderDownstreamNodes.Count)
                {
                    if (iotId < node.OrderUpstreamNodes.Count)
                    {
                        _stringBuilder.Append("<iot");
                        _stringBuilder.Append(iotId);
                        _stringBuilder.Append(">(");
                        _stringBuilder.Append(iotId);
                        _stringBuilder.Append(")");
                        iotId++;
                    }
                    else
                    {
                        _stringBuilder.Append("(/)");
                    }
                    _stringBuilder.Append("|");
                    if (oootId < node.OrderDownstreamNodes.Count)
                    {
                        _stringBuilder.Append("<oot");
                        _stringBuilder.Append(oootId);
                        _stringBuilder.Append(">(");
                        _stringBuilder.Append(oootId);
                        _stringBuilder.Append(")");
                        oootId++;
                    }
                    else
                    {
                        _stringBuilder.Append("(/)");
                    }
                    // The separator goes only between rows, so the last row is not followed by an
                    // empty group.
                    if (iotId < node.OrderUpstreamNodes.Count || oootId < node.OrderDownstreamNodes.Count)
                    {
                        _stringBuilder.Append("}|{");
                    }
                }
                _stringBuilder.Append("}");
            }

            // Closes the record label and adds the fill color, border color and font attributes
            // from the annotation.
            _stringBuilder.Append("}}\" margin=\"0.07,0.05\" style=filled fillcolor=\"");
            _stringBuilder.Append(nodeAnnotation.FillColor);
            _stringBuilder.Append("\" color=\"");
            _stringBuilder.Append(nodeAnnotation.BorderColor);
            _stringBuilder.Append("\"");
            _stringBuilder.Append(" fontname=\"Helvetica\" fontsize=");
            _stringBuilder.Append(nodeAnnotation.FontSize);
            _stringBuilder.AppendLine("];");
        }

        /// <summary>
        /// Writes a structure as a cluster subgraph named "cluster_n&lt;id&gt;", inside which come
        /// an optional order record, the border nodes and one nested cluster per diagram. Graphviz
        /// draws subgraphs whose names start with "cluster" as boxes, so the structure's nesting
        /// shows in the layout.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private void GenerateNodes(Structure structure, string indentString)
        {
            Verifier.VerifyArgumentIsNotNull(structure, "structure");
            Verifier.VerifyArgumentIsNotNull(indentString, "indentString");

            // The structure's annotation text becomes the cluster's label, and the same text is
            // not written inside any record.
            DOTAnnotator.NodeAnnotation structureAnnotation = _annotator.GetNodeAnnotation(structure);

            _stringBuilder.Append(indentString);
            _stringBuilder.Append("subgraph \"cluster_n");
            _stringBuilder.Append(NodeDotIndex(structure));
            _stringBuilder.AppendLine("\" {");
            _stringBuilder.Append(indentString);
            _stringBuilder.Append("\tlabel=\"");
            _stringBuilder.Append(structureAnnotation.Text);
            _stringBuilder.Append("\"; style=filled; fillcolor=\"");
            _stringBuilder.Append(structureAnnotation.FillColor);
            _stringBuilder.Append("\";");
            _stringBuilder.Append(" color=\"");
            _stringBuilder.Append(structureAnnotation.BorderColor);
            _stringBuilder.Append("\"; fontname=\"Helvetica\"; fontsize=");
            _stringBuilder.Append(structureAnnotation.FontSize);
            _stringBuilder.AppendLine(";");

            // order terminals
            if (structure.OrderUpstreamNodes.Count > 0 || structure.OrderDownstreamNodes.Count > 0)
            {
                DOTAnnotator.NodeAnnotation orderTermMinalsAnnotation = _annotator.GetOrderNodeAnnotation();
                _stringBuilder.Append(indentString);
                _stringBuilder.Append("\t\"n");
                _stringBuilder.Append(NodeDotIndex(structure));
                _stringBuilder.Append("\" [shape=Mrecord label=\"{{{");
                _stringBuilder.Append(orderTermMinalsAnnotation.Text);
                _stringBuilder.Append("}|{");
                int iotId = 0;
                int oootId = 0;
                while (iotId < structure.OrderUpstreamNodes.Count ||
                    oootId < structure.OrderDownstreamNodes.Count)
                {
                    if (iotId < structure.OrderUpstreamNodes.Count)
                    {
                        _stringBuilder.Append("<iot");
                        _stringBuilder.Append(iotId);
                        _stringBuilder.Append(">(");
                        _stringBuilder.Append(iotId);
                        _stringBuilder.Append(")");
                        iotId++;
                    }
                    else
                    {
                        _stringBuilder.Append("(/)");
                    }
                    _stringBuilder.Append("|");
                    if (oootId < structure.OrderDownstreamNodes.Count)
                    {
                        _stringBuilder.Append("<oot");
                        _stringBuilder.Append(oootId);
                        _stringBuilder.Append(">(");
                        _stringBuilder.Append(oootId);
                        _stringBuilder.Append(")");
                        oootId++;
                    }
                    else
                    {
                        _stringBuilder.Append("(/)");
                    }
                    if (iotId < structure.OrderUpstreamNodes.Count || oootId < structure.OrderDownstreamNodes.Count)
                    {
                        _stringBuilder.Append("}|{");
                    }
                }
                _stringBuilder.Append("}}}\" margin=\"0.07,0.05\" style=filled fillcolor=\"");
                _stringBuilder.Append(orderTermMinalsAnnotation.FillColor);
                _stringBuilder.Append("\" color=\"");
                _stringBuilder.Append(orderTermMinalsAnnotation.BorderColor);
                _stringBuilder.Append("\"");
                _stringBuilder.Append(" fontname=\"Helvetica\" fontsize=");
                _stringBuilder.Append(orderTermMinalsAnnotation.FontSize);
                // Unlike the other statements, this one ends with a plain newline character rather
                // than AppendLine.
                _stringBuilder.Append("];\n");
            }

            // Use first all border node ordering to have have the border nodes being displatyed in a row.
            // Directly having border nodes in the same diagram quickly rendes into a terrible looking result.
            foreach (var node in structure.BorderNodes)
            {
                // Border nodes sit one level inside the structure's cluster but outside every
                // diagram cluster.
                GenerateNode(node, indentString + "\t");
            }

            // Each diagram becomes a cluster nested in the structure's cluster, labelled and
            // colored from its own annotation, such as its case range text.
            foreach (Diagram diagram in structure.Diagrams)
            {
                DOTAnnotator.NodeAnnotation diagramAnnotation = _annotator.GetNodeAnnotation(diagram);
                _stringBuilder.Append(indentString);
                _stringBuilder.Append("\tsubgraph \"cluster_n");
                _stringBuilder.Append(NodeDotIndex(diagram));
                _stringBuilder.AppendLine("\" {");
                _stringBuilder.Append(indentString);
                _stringBuilder.Append("\t\tlabel=\"");
                _stringBuilder.Append(diagramAnnotation.Text);
                _stringBuilder.Append("\"; style=filled; fillcolor=\"");
                _stringBuilder.Append(diagramAnnotation.FillColor);
                _stringBuilder.Append("\";");
                _stringBuilder.Append(" color=\"");
                _stringBuilder.Append(diagramAnnotation.BorderColor);
                _stringBuilder.Append("\"; fontname=\"Helvetica\"; fontsize=\"");
                _stringBuilder.Append(diagramAnnotation.FontSize);
                _stringBuilder.AppendLine("\";");

                // Do not generate the border nodes nor the order terminals.
                foreach (var node in diagram.Nodes)
                {
                    // Diagram nodes get no record here. Nested structures recurse so their
                    // clusters nest inside this diagram's cluster, and every other node is
                    // declared as a record.
                    if (!(node is Diagram))
                    {
                        if (node is Structure)
                        {
                            GenerateNodes((Structure)node, indentString + "\t\t");
                        }
                        else
                        {
                            GenerateNode(node, indentString + "\t\t");
                        }
                    }
                }

                _stringBuilder.Append(indentString);
                _stringBuilder.AppendLine("\t}");
            }

            _stringBuilder.Append(indentString);
            _stringBuilder.AppendLine("}");
        }

        /// <summary>
        /// Puts a backslash before each character that is special in DOT record labels or quoted
        /// strings, so "a|b" becomes "a\|b". Other characters pass through unchanged, and a null
        /// string is rejected.
        /// </summary>
        internal static string DOTEscapeString(string s)
        {
            Verifier.VerifyArgumentIsNotNull(s, "s");

            // The initial capacity covers the largest result, in which every character is escaped.
            StringBuilder sb = new StringBuilder(s.Length * 2);
            foreach (char c in s)
            {
                switch (c)
                {
                case '\\':
                case '{':
                case '}':
                case '<':
                case '>':
                case '"':
                case '&':
                case '|':
                    sb.Append('\\');
                    break;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the node's existing id, or gives it the next id on first sight. Ids therefore
        /// follow the order of first use: the VI itself gets 0, because GenerateNodes names its
        /// cluster first.
        /// </summary>
        private int NodeDotIndex(Node node)
        {
            Verifier.VerifyArgumentIsNotNull(node, "node");

            int nodeIndex;
            if (_pointerToIndexMap.TryGetValue(node, out nodeIndex))
            {
                return nodeIndex;
            }

            nodeIndex = _indexCount;
            // The post-increment stores the current count as this node's id, then advances the
            // counter for the next new node.
            _pointerToIndexMap[node] = _indexCount++;
            return nodeIndex;
        }

        /// <summary>
        /// Writes a DOT file for the given <paramref name="vi"/>.
        /// </summary>
        ///
        /// <param name="vi">The <see cref="VirtualInstrument"/>.</param>
        /// <param name="fileName">
        /// The file name to which to write the DOT representation of <paramref name="vi"/>.
        /// </param>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="DOT", Justification="TODO")]
        public static void WriteDOTFile(VirtualInstrument vi, string fileName)
        {
            // Uses the default annotator, which shows wires and type information.
            WriteDOTFile(vi, fileName, new DOTAnnotator());
        }

        /// <summary>
        /// Gets a DOT string for the given <paramref name="vi"/>.
        /// </summary>
        ///
        /// <param name="vi">The <see cref="VirtualInstrument"/>.</param>
        ///
        /// <returns>The DOT string for <paramref name="vi"/>.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="DOT", Justification="TODO")]
        public static string GetDOTString(VirtualInstrument vi)
        {
            Verifier.VerifyArgumentIsNotNull(vi, "vi");

            // A new generator gives a fresh builder, id map and palette position, so each call
            // returns only this VI's graph.
            DOTGenerator generator = new DOTGenerator(new DOTAnnotator());
            string dot = generator.CreateDOTString(vi);
            return dot;
        }

        /// <summary>
        /// Lets internal callers pass an annotator subclass, with overridden switches or styles,
        /// while the public overload uses the default one.
        /// </summary>
        internal static void WriteDOTFile(VirtualInstrument vi, string fileName, DOTAnnotator dotAnnotator)
        {
            Verifier.VerifyArgumentIsNotNull(vi, "vi");
            Verifier.VerifyArgumentIsNotNull(fileName, "fileName");
            Verifier.VerifyArgumentIsNotNull(dotAnnotator, "dotAnnotator");

            DOTGenerator dotGenerator = new DOTGenerator(dotAnnotator);

            dotGenerator.Generate(vi, fileName);
        }
    }
}
