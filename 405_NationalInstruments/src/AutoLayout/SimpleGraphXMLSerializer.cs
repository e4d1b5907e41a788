using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.AutoLayout
{
	/// <summary>
	/// Serializes an AL.NET diagram graph to a specific XML format, that must be parsed by LabVIEW
	/// </summary>
    public class SimpleGraphXMLSerializer : IGraphVisitor
    {
        /// <summary>
        /// The caller owns the writer, and must write the document start and end around Serialize.
        /// </summary>
        readonly System.Xml.XmlWriter _writer;
        int _nodeIndex;
        int _edgeIndex;

        int _currentDiagramId;

        /// <summary>
        /// These mappers are null when the single-argument constructor is used, so every lookup
        /// checks for null first.
        /// </summary>
        Dictionary<INode, SerializationHelper> _nodeMapper;
        Dictionary<IEdge, SerializationHelper> _edgeMapper;
        Dictionary<ITerminal, SerializationHelper> _terminalMapper;

        //all coordinates will be relative to Origin
        Point _origin = new Point(0, 0);
        /// <summary>
        /// Stays zero unless normalizeToOrigin is set, so width and height are then written as 0.
        /// </summary>
        Size _size = new Size(0, 0);

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="writer">XML writer for writing the AL.NET data structures</param>
        public SimpleGraphXMLSerializer(System.Xml.XmlWriter writer)
        {
            _writer = writer;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="writer">XML writer for writing the AL.NET data structures</param>
        /// <param name="nodeMapper">Maps from an AL.NET node to an additional serialization helper</param>
        /// <param name="edgeMapper">Maps from an AL.NET edge to an additional serialization helper</param>
        /// <param name="terminalMapper">Maps from an AL.NET terminal to an additional serialization helper</param>
        public SimpleGraphXMLSerializer(System.Xml.XmlWriter writer,
                                        Dictionary<INode, SerializationHelper> nodeMapper,
                                        Dictionary<IEdge, SerializationHelper> edgeMapper,
                                        Dictionary<ITerminal, SerializationHelper> terminalMapper)
        {
            _writer = writer;
            _nodeMapper = nodeMapper;
            _edgeMapper = edgeMapper;
            _terminalMapper = terminalMapper;
        }

        /// <summary>
        /// Serialize an AL.NET graph
        /// </summary>
        /// <param name="graph">Graph to serialize</param>
        /// <param name="name">Serialized graph's name</param>
        /// <remarks>The caller should wrap all of this with a document start and ending tags</remarks>
        public void Serialize(IGraph graph, string name)
        {
            Serialize(graph, name, false);
        }


        /// <summary>
        /// Serialize an AL.NET graph
        /// </summary>
        /// <param name="graph">Graph to serialize</param>
        /// <param name="name">Serialized graph's name</param>
        /// <param name="normalizeToOrigin">Flag on if the positions of the elements should be changed so the the leftmost/topmost element is at Origin (0,0)</param>
        public void Serialize(IGraph graph, string name, bool normalizeToOrigin)
        {
            // The top-level diagram is written with id -1. Nested containers reset this counter
            // again before their own diagrams.
            _currentDiagramId = -1;
            if (normalizeToOrigin)
            {
                // Must run before the width and height attributes are written, because they read
                // _size.
                EvalOrigin(graph);
            }
            _writer.WriteStartElement("Graph"); // Start of a graph.
            _writer.WriteAttributeString("name", name);
            _writer.WriteAttributeString("width", _size.Width.ToString(CultureInfo.CurrentCulture));
            _writer.WriteAttributeString("height", _size.Height.ToString(CultureInfo.CurrentCulture));
            
            _writer.WriteStartElement("Diagrams"); // Start of list of diagrams.
            // The graph dispatches back to the matching Visit overload, which writes the Diagram
            // element inside this list.
            graph.AcceptVisitor(this);

            _writer.WriteEndElement(); // End of list of diagrams.
            _writer.WriteEndElement(); // End of graph.
        }

        /// <summary>
        /// Background task for serializing a basic gruph instance
        /// </summary>
        /// <param name="graph">Base graph</param>
        /// <param name="graphType">Type of graph (Simple or simple nested)</param>
        private void VisitGraph(IGraph graph, string graphType)
        {
            // Container nodes visit their nested graphs from inside the node loop, so this method
            // re-enters. The outer counters are saved here and restored at the end so the outer
            // loop keeps counting where it left off.
            int oldNodeIndex = _nodeIndex;
            int oldEdgeIndex = _edgeIndex;
            
            // Node positions restart at 0 in every diagram.
            _nodeIndex = 0;

            _writer.WriteStartElement("Diagram"); // Start of the diagram representing the existing graph.
			_writer.WriteAttributeString("id", _currentDiagramId.ToString(CultureInfo.CurrentCulture));
			_writer.WriteAttributeString("bounds", graph.Bounds.ToString());
			_writer.WriteAttributeString("type", graphType.ToString(CultureInfo.CurrentCulture));

            _writer.WriteStartElement("Nodes"); // Start of the node list.
            foreach (var node in graph.Nodes)
            {
                node.AcceptVisitor(this);
                _nodeIndex++;
            }
            _writer.WriteEndElement(); // End of the node list.

            _writer.WriteStartElement("Wires"); // Start of the edge list.
            _edgeIndex = 0;
            foreach (var edge in graph.Edges)
            {
                edge.AcceptVisitor(this);
                _edgeIndex++;
            }
            _writer.WriteEndElement(); // End of the edge list.

            _writer.WriteEndElement(); // End of the diagram.

            // Restoring the counters returns control to the enclosing diagram's loop with its own
            // position.
            _nodeIndex = oldNodeIndex;
            _edgeIndex = oldEdgeIndex;
        }

        /// <summary>
        /// Visits an AL.NET Graph instance
        /// </summary>
        /// <param name="graph">Graph to visit</param>
        public void Visit(Graph graph)
        {
            VisitGraph(graph, "Graph");
        }

        /// <summary>
        /// Visits an AL.NET basic SimpleGraph instance
        /// </summary>
        /// <param name="graph">Graph to visit</param>
        public void Visit(SimpleGraph graph)
        {
            VisitGraph(graph, "SimpleGraph");
        }

        /// <summary>
        /// Visits an AL.NET basic SimpleNestedGraph instance
        /// </summary>
        /// <param name="graph">Graph to visit</param>
        public void Visit(SimpleNestedGraph graph)
        {
            VisitGraph(graph, "SimpleNestedGraph");
        }

        /// <summary>
        /// Writes the XML head tag, that specifies what kind of node it will be
        /// </summary> 
        /// <param name="node">Node in question </param>
        /// <param name="nodeType">A node type that is identifiable by the parser</param>
        /// <param name="nodeClassType">Type name of the serialized node</param>
        private void WriteNodeStartInfo(TerminalNode node, string nodeType, string nodeClassType)
        {
            _writer.WriteStartElement("Node"); 

            _writer.WriteAttributeString("className", nodeClassType.ToString(CultureInfo.CurrentCulture));

            // Positions are shifted by the origin, but sizes are not. For example, a node at (120,
            // 80) with origin (100, 50) is written as x=20, y=30.
            _writer.WriteAttributeString("x", (node.Bounds.X  - _origin.X).ToString(CultureInfo.CurrentCulture));
            _writer.WriteAttributeString("y", (node.Bounds.Y - _origin.Y).ToString(CultureInfo.CurrentCulture));
            _writer.WriteAttributeString("width", node.Bounds.Width.ToString(CultureInfo.CurrentCulture));
            _writer.WriteAttributeString("height", node.Bounds.Height.ToString(CultureInfo.CurrentCulture));

            _writer.WriteAttributeString("name", node.Identifier.ToString(CultureInfo.CurrentCulture));
            _writer.WriteAttributeString("uniqueId", node.Identifier.ToString(CultureInfo.CurrentCulture));
            _writer.WriteAttributeString("nodeType", nodeType.ToString(CultureInfo.CurrentCulture));

            string nodeMode = "Floating";
            // Loosely on either border takes precedence. Otherwise, any border that is not
            // Floating makes the node TightlyFitted. Only a node with both borders Floating keeps
            // the first value.
            if (node.AffinityLocationHorizontalBorder == AffinityLocation.Loosely || node.AffinityLocationVerticalBorder == AffinityLocation.Loosely)
            {
                nodeMode = "LooselyFitted";
            }
            else if (node.AffinityLocationHorizontalBorder != AffinityLocation.Floating || node.AffinityLocationVerticalBorder != AffinityLocation.Floating)
            {
                nodeMode = "TightlyFitted";
            }
            _writer.WriteAttributeString("affinityBorder", node.Affinity.ToString(CultureInfo.CurrentCulture));
            _writer.WriteAttributeString("affinityMode", nodeMode.ToString(CultureInfo.CurrentCulture));

            _writer.WriteAttributeString("affinityLocationHorizontalBorder", node.AffinityLocationHorizontalBorder.ToString(CultureInfo.CurrentCulture));
            _writer.WriteAttributeString("affinityLocationVerticalBorder", node.AffinityLocationVerticalBorder.ToString(CultureInfo.CurrentCulture));

            // Border attributes are added only for border nodes and their subtypes.
            var terminalBorder = node as TerminalBorderNode;
            if (terminalBorder != null)
            {
                _writer.WriteAttributeString("isInput", terminalBorder.IsInputNode.ToString(CultureInfo.CurrentCulture));

                _writer.WriteAttributeString("borderNodeType", terminalBorder.BorderType.ToString(CultureInfo.CurrentCulture));

                //is this a sequence structure border?
                var sequenceBorder = terminalBorder as TerminalSequenceSiblingBorderNode;
                if (sequenceBorder != null)
                {
                    // Writes the DiagramId of the sequence border's first diagram.
                    _writer.WriteAttributeString("firstDiagramIndex", sequenceBorder.FirstDiagram.DiagramId.ToString(CultureInfo.CurrentCulture)); 
                }

            }
        }

        /// <summary>
        /// Writes the XML head tag, that specifies what kind of node it will be
        /// </summary> 
        /// <param name="node">Node in question </param>
        /// <param name="nodeType">A node type that is identifiable by the parser</param>
        /// <param name="nodeClassType"> type name of the serialized node</param>
        private void WriteNodeStartInfo(ContainerNode node, string nodeType, string nodeClassType)
        {
            // The cast selects the TerminalNode overload. Without it, the call would resolve to
            // this method again.
            var terminalNode = (TerminalNode)node;
            WriteNodeStartInfo(terminalNode, nodeType, nodeClassType);

            _writer.WriteAttributeString("minDimensions", node.MinimumSize.ToString(CultureInfo.CurrentCulture));
            _writer.WriteAttributeString("insetL", node.Inset.Left.ToString(CultureInfo.CurrentCulture));
            _writer.WriteAttributeString("insetR", node.Inset.Right.ToString(CultureInfo.CurrentCulture));
            _writer.WriteAttributeString("insetT", node.Inset.Top.ToString(CultureInfo.CurrentCulture));
            _writer.WriteAttributeString("insetB", node.Inset.Bottom.ToString(CultureInfo.CurrentCulture));
            _writer.WriteAttributeString("diagramOrder", node.DiagramOrder.ToString(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Writes the XML head tag, that specifies what kind of node it will be
        /// </summary> 
        /// <param name="node">Node in question </param>
        /// <param name="nodeType">A node type that is identifiable by the parser</param>
        /// <param name="nodeClassType">Type name of the serialized node</param>
        private void WriteNodeStartInfo(SequenceDiagramContainerNode node, string nodeType, string nodeClassType)
        {
            // The cast selects the ContainerNode overload, which writes the common and container
            // attributes.
            var containerNode = (ContainerNode)node;
            WriteNodeStartInfo(containerNode, nodeType, nodeClassType);
        }

        private void WriteNodeEndInfo(INode node)
        {
            // Helper output is written before the element is closed, so it becomes child content
            // of the Node.
            if (_nodeMapper != null)
            {
                SerializationHelper helper;
                if (_nodeMapper.TryGetValue(node, out helper))
                {
                    helper.ToXml(_writer);
                }
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Writes XML for any pairing info of the provided TerminalNode
        /// </summary>
        /// <param name="node">Node in question</param>
        private void WriteNodeInfo(TerminalNode node)
        {
            // The PairingInfos element is left out entirely when the node has no pairings.
            if (node.PairingInfo.Any())
            {
                _writer.WriteStartElement("PairingInfos");

                foreach (var pairInfo in node.PairingInfo)
                {
                    _writer.WriteStartElement("PairingInfo");

                    _writer.WriteAttributeString("method", pairInfo.Method.ToString(CultureInfo.CurrentCulture));
                    // Records the identifier of the node at the other end of the pairing, not this
                    // node's own identifier.
                    _writer.WriteAttributeString("pairedNodeId", pairInfo.GetTheOtherPairedNode(node).Identifier);

                    _writer.WriteEndElement();
                }        

                _writer.WriteEndElement();
            }
        }


        /// <summary>
        /// Writes the info for a block node
        /// </summary>
        /// <param name="node">Node in question</param>
        private void WriteTerminalNodeInfo(TerminalNode node)
        {
            WriteNodeInfo(node);

            _writer.WriteStartElement("Terminals");

            foreach (var terminal in node.Terminals)
            {
                // The node itself can appear in its own Terminals list and is skipped here.
                // GetTermIndex still counts that entry, so wire terminal indices are positions in
                // the full Terminals list.
                if (terminal != node)
                {
                    _writer.WriteStartElement("Term");
                    _writer.WriteAttributeString("edge", terminal.Direction.ToString(CultureInfo.CurrentCulture));
                    // Terminal offsets are written unchanged and are not shifted by the origin.
                    _writer.WriteAttributeString("x", terminal.Offset.X.ToString(CultureInfo.CurrentCulture));
                    _writer.WriteAttributeString("y", terminal.Offset.Y.ToString(CultureInfo.CurrentCulture));
                    _writer.WriteAttributeString("sense", terminal.Sense.ToString(CultureInfo.CurrentCulture));

                    SerializationHelper helper;
                    if (_terminalMapper != null && _terminalMapper.TryGetValue(terminal, out helper))
                    {
                        helper.ToXml(_writer);
                    }

                    _writer.WriteEndElement();
                }
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Returns the position of the terminal in its parent's Terminals list, or -1 if it is not
        /// there.
        /// </summary>
        private static int GetTermIndex(ITerminal terminal)
        {
            //Get the index/place of a terminal
            //first we get the parent node, that should always be a TerminalNode
            //then we go trough the terminal node for matches
            //If we do not find one, then we return -1
            int termIndex = 0;
            TerminalNode termNode = terminal.ParentNode as TerminalNode;
            // The parent node is expected to be a TerminalNode. The loop below dereferences it
            // without a further check.
            Log.Assert(0x1101CE35, termNode != null, "TerminalEdge connected to a non-Terminal Node"); //should never happen
            foreach (var t in termNode.Terminals)
            {
                if (t == terminal)
                {
                    return termIndex;
                }
                termIndex++;
            }
            return -1;
        }

        /// <summary>
        /// Visits an AL.NET basic TerminalNode instance
        /// </summary>
        /// <param name="node">Node to visit</param>
        public void Visit(TerminalNode node)
        {
            WriteNodeStartInfo(node, "TerminalNode", "Node");
            WriteTerminalNodeInfo(node);

            WriteNodeEndInfo(node);
        }

        /// <summary>
        /// Visits an AL.NET basic TerminalBorderNode instance
        /// </summary>
        /// <param name="node">Node to visit</param>
        public void Visit(TerminalBorderNode node)
        {
            // The cast selects the TerminalNode overload, because a border node has no dedicated
            // start writer.
            WriteNodeStartInfo((TerminalNode)node, "TerminalBorderNode", "BorderNode");
            WriteTerminalNodeInfo(node);

            WriteNodeEndInfo(node);
        }

        /// <summary>
        /// Writes the nested diagrams.
        /// </summary>
        /// <param name="node">Node to visit</param>
        private void WriteMultiDiagramContainerNodeInfo(ContainerNode node)
        {
            WriteNodeInfo(node);

            _writer.WriteStartElement("Diagrams");   
            // The common diagram gets id -1, and nested graphs get 0, 1, 2 and so on. With three
            // nested graphs, the ids written are -1, 0, 1, 2.
            _currentDiagramId = -1;
            node.CommonDiagramGraph.AcceptVisitor(this);
            _currentDiagramId++;
            // Every entry in NestedGraphs is cast to SimpleNestedGraph.
            foreach (SimpleNestedGraph graph in node.NestedGraphs)
            {
                graph.AcceptVisitor(this);
                _currentDiagramId++;
            }

            _writer.WriteEndElement();
        }
        /// <summary>
        /// Visits an AL.NET basic ContainerNode instance
        /// </summary>
        /// <param name="node">Node to visit</param>
        public void Visit(ContainerNode node)
        {
            WriteNodeStartInfo(node, "MultiDiagramContainerNode", "Structure");

            WriteMultiDiagramContainerNodeInfo(node);
            WriteNodeEndInfo(node);
        }

        /// <summary>
        /// Visits an AL.NET SequenceDiagramContainerNode instance
        /// </summary>
        /// <param name="node">Node to visit</param>
        public void Visit(SequenceDiagramContainerNode node)
        {
            WriteNodeStartInfo(node, "SequenceDiagramContainerNode", "SequenceStructure");

            //Write the splitters
            _writer.WriteStartElement("Splitters");
            // Splitters are shifted along the axis of the diagram order. Vertical order subtracts
            // the origin's Y value, and any other order subtracts its X value. For example, with a
            // vertical splitter at 250 and origin Y 50, the value written is 200.
            foreach (var splitter in node.Splitters.Select(splitterPos => splitterPos - (node.DiagramOrder == DiagramOrder.Vertical ? _origin.Y : _origin.X)))
            {
                _writer.WriteStartElement("Splitter");
                _writer.WriteAttributeString("pos", splitter.ToString(CultureInfo.CurrentCulture));
                _writer.WriteEndElement();
            }
            _writer.WriteEndElement();

            WriteMultiDiagramContainerNodeInfo(node);
            WriteNodeEndInfo(node);
        }

        /// <summary>
        /// Writes the XML for handling a TerminalEdge
        /// </summary>
        /// <param name="edge">Edge in question</param>
        private void VisitEdge(TerminalEdge edge)
        {
            bool normalEdge = (edge != null);

            _writer.WriteStartElement("Wire");
			_writer.WriteAttributeString("uniqueId", edge.Identifier);
			_writer.WriteAttributeString("name", edge.Identifier);
			_writer.WriteAttributeString("thickness", edge.Thickness.ToString(CultureInfo.CurrentCulture));

            // A terminal end is written as "identifier,index". For example, a wire from the third
            // terminal of node n3 is written as "n3,2".
            string source = normalEdge
                ? edge.Source.Identifier + "," + GetTermIndex(edge.SourceTerminal)
                : edge.Source.Identifier;
            string destination = normalEdge
                ? edge.Destination.Identifier + "," + GetTermIndex(edge.DestinationTerminal)
                : edge.Destination.Identifier;

            _writer.WriteStartElement("WireTerm");
            _writer.WriteAttributeString("source", source);
            _writer.WriteAttributeString("destination", destination);
            _writer.WriteEndElement();


            _writer.WriteStartElement("Bends");
			// The count is written before the points, so a reader knows how many BendPoint
			// children follow.
			_writer.WriteAttributeString("size", edge.BendPoints.Count.ToString(CultureInfo.CurrentCulture));
			foreach (var bend in edge.BendPoints)
			{
			    // Bend points use the same origin shift as node positions.
			    WriteBendPoint(bend.Location.X - _origin.X, bend.Location.Y - _origin.Y);
			}
			_writer.WriteEndElement();

            if (_edgeMapper != null)
            {
                SerializationHelper helper;
                if (_edgeMapper.TryGetValue(edge, out helper))
                {
                    helper.ToXml(_writer);
                }
            }

            _writer.WriteEndElement();
        }


        /// <summary>
        /// Write the XML for a BendPoint
        /// </summary>
        /// <param name="x">The X coordinate</param>
        /// <param name="y">The Y coordinate</param>
        private void WriteBendPoint(double x, double y)
	    {
	        _writer.WriteStartElement("BendPoint");
	        _writer.WriteAttributeString("x", x.ToString(CultureInfo.CurrentCulture));
	        _writer.WriteAttributeString("y", y.ToString(CultureInfo.CurrentCulture));
	        _writer.WriteEndElement();
	    }

        /// <summary>
        /// Selects the dimensions of the graph - the origin and the total size
        /// </summary>
        /// <param name="graph">Graph to return origin for</param>
        private void EvalOrigin(IGraph graph)
        {
            // With no nodes, the origin and size keep their current values: zero on a fresh
            // serializer, or the values from a previous normalized call.
            if (!graph.Nodes.Any())
            {
                return;
            }
            // These extreme starting values ensure that the first node's bounds replace them.
            const double minDouble = double.MinValue;
            const double maxDouble = double.MaxValue;

            double originXCoord = maxDouble;
            double originYCoord = maxDouble;
            double rightmostCoord = minDouble;
            double lowestCoord = minDouble;

            double MinLeft = maxDouble;
            double MaxRight = minDouble;
            double MinTop = maxDouble;
            double MaxBottom = minDouble;

            foreach (var node in graph.Nodes)
            {
                MinLeft = Math.Min(MinLeft, node.Bounds.Left);
                MaxRight = Math.Max(MaxRight, node.Bounds.Right);
                MinTop = Math.Min(MinTop, node.Bounds.Top);
                MaxBottom = Math.Max(MaxBottom, node.Bounds.Bottom);
            }

            // Only the bend points of TerminalEdge instances widen the extent. Other edge types
            // are ignored here.
            foreach (TerminalEdge simpleEdge in graph.Edges.OfType<TerminalEdge>())
            {
                foreach (var bend in simpleEdge.BendPoints)
                {
                    MinLeft = Math.Min(MinLeft, bend.Location.X);
                    MaxRight = Math.Max(MaxRight, bend.Location.X);
                    MinTop = Math.Min(MinTop, bend.Location.Y);
                    MaxBottom = Math.Max(MaxBottom, bend.Location.Y);
                }
            }




            originXCoord = MinLeft;
            originYCoord = MinTop;

            rightmostCoord = MaxRight;
            lowestCoord = MaxBottom;

            _origin = new Point(originXCoord, originYCoord);
            // Example: nodes spanning 100..400 in X and 50..250 in Y, plus a bend at (450, 60),
            // give origin (100, 50) and size 350 x 200.
            _size = new Size(rightmostCoord - originXCoord, lowestCoord - originYCoord); 
        }

        /// <summary>
        /// Visits an AL.NET TerminalEdge instance
        /// </summary>
        /// <param name="edge">Edge to visit</param>
        public void Visit(TerminalEdge edge)
        {
            VisitEdge(edge);
        }
    }
}
