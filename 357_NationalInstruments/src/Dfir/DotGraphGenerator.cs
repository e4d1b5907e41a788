using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Generates a Graphviz dot representation of a DFIR graph.
    /// 1) If a node wants to generate something special, the annotator decides what text is produced for it.
    /// 
    /// 2) The node annotation strings are provided by one annotator.
    /// 
    /// 3) The generator keeps track of which terminal is the head or tail of a connection so that
    ///    the graphviz algorithms can create a more pleasing connection.
    ///
    ///  This algorithm is not in the context of the DFIR graph, it is purely a representation based on what
    ///  nodes look like in the DFIR graph. For example, we have complex representations for structures 
    ///  and feedback nodes. We also do not display connections for structure layout information. 
    /// </summary>
    public sealed class DotGraphGenerator
    {
        private const string GlobalPreferenceKey = "GlobalEnableDotGenerator";

        private readonly DotGraphAnnotator _annotator;
        private int _indexCount;
        private readonly Dictionary<Node, int> _pointerToIndexMap;
        private readonly StringBuilder _stringBuilder;

        /// <summary>
        /// Specifies whether the DotGraphGenerator is enabled globally
        /// </summary>
        public static bool GlobalEnableDotGenerator
        {
            get
            {
                // The profile file check runs once per process and is cached; creating or deleting
                // the file later has no effect until restart. The cache flags are set without
                // locking.
                if (!_checkedForGlobalOverrideFile)
                {
                    _globalOverrideFileFound = LongPathFile.Exists(LongPath.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "forcePrintDot"));
                    _checkedForGlobalOverrideFile = true;
                }
                // The marker file turns generation on whatever the preference says; the preference
                // is read again on each call.
                return (_globalOverrideFileFound) ||
                    PreferencesHelper.GetPreference(typeof(DotGraphGenerator), GlobalPreferenceKey, false);
            }
            private set
            {
                PreferencesHelper.SetPreference(typeof(DotGraphGenerator), GlobalPreferenceKey, value);
            }
        }

        /// <summary>
        /// Constructor that takes a DotGraphAnnotator.
        /// </summary>
        /// <param name="annotator">This annotates the graph</param>
        private DotGraphGenerator(DotGraphAnnotator annotator)
        {
            Verifier.VerifyArgumentIsNotNull(annotator, "annotator");
            _annotator = annotator;
            _indexCount = 0;
            _pointerToIndexMap = new Dictionary<Node, int>();
            _stringBuilder = new StringBuilder();
        }

        /// <summary>
        /// Generate a dot file
        /// </summary>
        /// <param name="dfirRoot">Root node to generate from</param>
        /// <param name="fileName">Output dot file name</param>
        public void Generate(DfirRoot dfirRoot, string fileName)
        {
            Verifier.VerifyArgumentIsNotNull(fileName, "fileName");

            // Relative names are resolved against the "dotfiles" folder in the user profile, which
            // is created if missing.
            if (!LongPath.IsPathRooted(fileName))
            {
                try
                {
                    var dotGenPath = LongPath.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "dotfiles");
                    // If not rooted we need to add it to the dot folder.
                    if (!LongPathDirectory.Exists(dotGenPath))
                    {
                        LongPathDirectory.CreateDirectory(dotGenPath);
                    }
                    fileName = LongPath.Combine(dotGenPath, fileName);
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e)) // This is just for logging. If it fails don't worry about it.
                {
                }
            }

            // There are places in this code that may throw an exception. Just ignore it.
            try
            {
                // StreamWriter overwrites any file already at that path.
                using (StreamWriter streamWriter = new StreamWriter(fileName))
                {
                    streamWriter.Write(GenerateString(dfirRoot));
                }
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
            }
        }

        /// <summary>
        /// Generates a dot string
        /// </summary>
        /// <param name="dfirRoot">Root node to generate from</param>
        /// <returns>Dot string</returns>
        public string GenerateString(DfirRoot dfirRoot)
        {
            Verifier.VerifyArgumentIsNotNull(dfirRoot, "dfirRoot");
            return CreateDotString(dfirRoot);
        }

        /// <summary>
        /// The builder is never cleared, so a second call on the same generator would append to the
        /// first graph; the static helpers make a new generator each time.
        /// </summary>
        private string CreateDotString(DfirRoot dfirRoot)
        {
            // The root's annotation provides the graph-wide font size only.
            NodeAnnotation nodeAnnotation = _annotator.GetNodeAnnotation(dfirRoot); // this will get the text of the node for which the graph was generated

            _stringBuilder.AppendLine("digraph G {");
            _stringBuilder.AppendLine("\trankdir=LR;");
            _stringBuilder.AppendLine("\tranksep=0.2;");
            _stringBuilder.AppendLine("\tnodesep=0.2;");
            _stringBuilder.Append("\tfontsize=");
            _stringBuilder.Append(nodeAnnotation.FontSize);
            _stringBuilder.AppendLine(";");

            // All nodes must be written before edges; edges use the ids that NodeDotIndex gave out
            // while nodes were written.
            GenerateNodes(dfirRoot, "\t");
            GenerateEdges(dfirRoot, "\t");
            _stringBuilder.AppendLine("}");

            return _stringBuilder.ToString();
        }

        private void GenerateEdgeTerminals(string indentString, ISet<Terminal> visitedTerminalSet, IEnumerable<Terminal> terminals)
        {
            foreach (Terminal terminal in terminals)
            {
                Terminal connectedTerminal = terminal.ConnectedTerminal;
                // Unconnected terminals produce no edge.
                if (connectedTerminal == null)
                {
                    continue;
                }

                // The text is written into the DOT output so the broken terminal can be seen in
                // the rendered file; it may make the file fail to parse.
                if (connectedTerminal == terminal) // should never happen but check anyway
                {
                    _stringBuilder.Append("\n***** Terminal and its connected terminal should never be the same terminal. Something is VERY wrong with this terminal: ")
                                    .Append(terminal)
                                    .Append(" on this node: ")
                                    .Append(NodeDotIndex(terminal.ParentNode))
                                    .Append("\n");
                }
                else if (_annotator.ShowWires) // If we show wires then we show all the connections
                {
                    // Each connection is seen from both ends; marking both terminals makes sure
                    // one edge is written per connection, because dot would draw a second,
                    // separate edge otherwise.
                    if (!visitedTerminalSet.Contains(terminal)) // Dot will create two edges otherwise
                    {
                        // This is important, some terminals are connected in both directions and we do not want
                        // dot to create two independent connections. So we mark then as already created
                        visitedTerminalSet.Add(terminal);
                        visitedTerminalSet.Add(connectedTerminal);

                        GenerateEdge(terminal, connectedTerminal, indentString);
                    }
                }
                else // if we do not, pull the Wire out from the connectivity.
                {
                    // If the terminal is an output and the connected terminal's parent is a wire
                    // we can assume this is an output connected to a wire. Then create connections
                    // from this terminal to all the output connected terminals
                    if (terminal.IsOutput && connectedTerminal.ParentNode is Wire)
                    {
                        // Without shown wires, the wire is bypassed: one edge goes from the
                        // driving output straight to every terminal the wire feeds. This happens
                        // only from the output side, so each edge is written once.
                        foreach (Terminal wireTerminal in connectedTerminal.ParentNode.Terminals)
                        {
                            // Unconnected wire outputs lead nowhere and are skipped, so that
                            // ConnectedTerminal is never dereferenced while null.
                            if (wireTerminal.IsOutput && wireTerminal.IsConnected)
                            {
                                GenerateEdge(terminal, wireTerminal.ConnectedTerminal, indentString);
                            }
                        }
                    }

                    // Now wires have no visible connectivity associated with them
                }
            }
        }

        private void GenerateEdges(Structure structure, string indentString)
        {
            Verifier.VerifyArgumentIsNotNull(structure, "structure");
            Verifier.VerifyArgumentIsNotNull(indentString, "indentString");
            // NOTE! This function intentionally does not DOWN CAST all nodes to their most derived types and instead
            // uses the node specific virtual functions to create any additional strings needed for the writer annotation.

            foreach (Diagram diagram in structure.Diagrams)
            {
                // We use this set to track which terminals we have already created edges for.
                // There is no way to tell which terminals are source and which terminals are sink
                // in DFIR terminals. That information is found on the Node. I didn't want to 
                // create a edge connection twice, because then dot will just create indepedent 
                // connections. Also I used a hashset instead of dictionary because I am not 
                // tracking any extra state on the connection.
                HashSet<Terminal> visitedTerminalSet = new HashSet<Terminal>();

                // Diagram terminals are handled before the nodes and share the same visited set,
                // so a link between a diagram terminal and a node is written only once.
                GenerateEdgeTerminals(indentString, visitedTerminalSet, diagram.Terminals);

                foreach (Node node in diagram.Nodes)
                {
                    // Hidden nodes (wires when wires are not shown, filtered constants, wires fed
                    // by filtered constants) also lose their edges, so no edge points at a DOT
                    // node that was never emitted.
                    if (ShouldPrintThisNodeConnection(node))
                    {
                        GenerateEdgeTerminals(indentString, visitedTerminalSet, node.Terminals);
                        GenerateOrderEdges(node, indentString);

                        if (node is Structure)
                        {
                            // Recurses into nested structures only for structures that are
                            // printed.
                            GenerateEdges((Structure)node, indentString);
                        }
                    }
                }
            }
        }

        private bool ShouldEmitThisNodeConnection(Node node)
        {
            if (node is Wire)
            {
                Terminal sourceTerminal;
                // A wire whose source is a constant that the annotator hides is hidden as well,
                // which keeps it from hanging without an endpoint.
                if (((Wire)node).TryGetSourceTerminal(out sourceTerminal) && sourceTerminal.IsConnected &&
                    (sourceTerminal.ConnectedTerminal.ParentNode is Constant))
                {
                    if (!_annotator.ShouldPrintConstant((Constant)sourceTerminal.ConnectedTerminal.ParentNode))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private bool ShouldPrintThisNodeConnection(Node node)
        {
            // Wires are dropped only when wires are hidden; in that case GenerateEdgeTerminals
            // links through them directly.
            if (!_annotator.ShowWires && (node is Wire))
            {
                return false;
            }
            else if (node is Constant)
            {
                if (!_annotator.ShouldPrintConstant(node as Constant))
                {
                    return false;
                }
            }
            return ShouldEmitThisNodeConnection(node);
        }

        private void GenerateOrderEdgesSimple(Node source, string indentString)
        {
            GenerateOrderEdgesComplex(source, source, indentString, source.OrderDownstreamNodes, 0);
        }

        private void GenerateOrderEdgesComplex(Node source, Node actualSource, string indentString,
            EnumerableView<Node> orderDownstreamNodes, int sourceConnectionIndexStart)
        {
            for (int index = 0; index < orderDownstreamNodes.Count; ++index)
            {
                // An order source node can be a node or feedback node (depending on annotation to combine or not feedback nodes)
                Node orderConnection = orderDownstreamNodes[index];

                // Must account for feedback node or we will risk going off wrong (nested) connection indexes
                FeedbackOutputNode feedbackOutputNode = orderConnection as FeedbackOutputNode;
                // The source port is offset by sourceConnectionIndexStart so a combined feedback
                // node's output-node links follow the input node's own ports; for an input node
                // with 3 downstream links, the output node's first link uses oot3.
                int sourceFragmentIndex = sourceConnectionIndexStart + index;
                // The sink port is this source's position in the sink's upstream list, which
                // matches the iot port numbering written by AddOrderConnectionTerminals for that
                // sink.
                int sinkFragmentIndex = orderConnection.OrderUpstreamNodes.IndexOf(actualSource);

                // Use input node if feedback node and if combining it into one node.
                // Because the nodes are combined the lable need to be arranged according
                // to combined upstream list (combined outputnode att the end of input node)
                if (feedbackOutputNode != null && _annotator.CombineFeedbackNodes)
                {
                    // The combined node is emitted under the input node's index, so the edge has
                    // to target the input node rather than the output node, which has no DOT node
                    // of its own.
                    orderConnection = feedbackOutputNode.InputNode;
                    // Now (because it's combined) the output node connection arrangement needs to be compliant with combined node list
                    sinkFragmentIndex = sinkFragmentIndex + orderConnection.OrderUpstreamNodes.Count; // number output node of nodes appended
                } // else nothing here, normal connection to a structure will be normal, as will feedback nodes

                GenerateNonDataEdge(source, sourceFragmentIndex, orderConnection, sinkFragmentIndex, indentString);
            }
        }

        private void GenerateOrderEdges(Node source, string indentString)
        {
            Verifier.VerifyValueIsNotNull(source, "source");
            Verifier.VerifyArgumentIsNotNull(indentString, "indentString");

            FeedbackInputNode feedbackInputNode = source as FeedbackInputNode;

            // Generates despite not needing to becuase not combining
            if (!_annotator.CombineFeedbackNodes)
            {
                GenerateOrderEdgesSimple(source, indentString);

                // Order control flow connection between output and input node.
                if (feedbackInputNode != null)
                {
                    FeedbackOutputNode outputNode = feedbackInputNode.OutputNode;
                    // When nodes are shown separately, this extra link uses the index one past
                    // each side's last order port, so it is drawn after the real order links.
                    GenerateNonDataEdge(feedbackInputNode, feedbackInputNode.OrderDownstreamNodes.Count,
                        outputNode, outputNode.OrderUpstreamNodes.Count, indentString);
                }
            }
            else // Generate connections to combined nodes
            {
                // Do nothing if outputnode because its a lone node and we combine from input node index
                if (source is FeedbackOutputNode)
                {
                    // With combining enabled, an output node's order links are emitted through its
                    // input node in the branch below, so handling them here would duplicate them.
                    return;
                }

                if (feedbackInputNode == null)  // If its not a feedback node it will work normally
                {
                    GenerateOrderEdgesSimple(source, indentString);
                    return;
                }

                FeedbackOutputNode outputNode = feedbackInputNode.OutputNode;

                GenerateOrderEdgesSimple(feedbackInputNode, indentString);
                // Output-node downstream links are numbered after the input node's own links,
                // matching the combined downstream list built in GenerateNode, where the output
                // node's entries are appended last.
                GenerateOrderEdgesComplex(feedbackInputNode, outputNode, indentString, outputNode.OrderDownstreamNodes, feedbackInputNode.OrderDownstreamNodes.Count);
            }
        }

        //order edges
        private void GenerateNonDataEdge(Node source, int sourceConnectionIndex, Node sink, int sinkConnectionIndex,
            string indentString)
        {
            // n124:oot1:e -> n128:iot0:w // control flow connection between siblings
            _stringBuilder.Append('n');
            _stringBuilder.Append(NodeDotIndex(source));

            // Diagram sources get the "oo" suffix on their DOT node id.
            if (source is Diagram)
            {
                _stringBuilder.Append("oo");
            }

            _stringBuilder.Append(":oot");
            _stringBuilder.Append(sourceConnectionIndex);
            _stringBuilder.Append(":e");
            _stringBuilder.Append("->");
            _stringBuilder.Append('n');
            _stringBuilder.Append(NodeDotIndex(sink));

            // Diagram sinks get the "io" suffix on their DOT node id.
            if (sink is Diagram)
            {
                _stringBuilder.Append("io");
            }

            _stringBuilder.Append(":iot");
            _stringBuilder.Append(sinkConnectionIndex);
            _stringBuilder.Append(":w");

            ConnectionAnnotation connAnnotation = _annotator.GetConnectionAnnotation(true);
            _stringBuilder.Append(" [penwidth=\"");
            _stringBuilder.Append(connAnnotation.EdgeWidth);
            _stringBuilder.Append("\" minlen=\"");
            _stringBuilder.Append(connAnnotation.MinLength);
            _stringBuilder.Append("\" style=\"dashed");
            _stringBuilder.Append("\" color=\"");
            _stringBuilder.Append(connAnnotation.Color);
            _stringBuilder.Append('\"');

            // A tail label is added only when there is text or ids are shown, so empty label
            // attributes are not written.
            if ((connAnnotation.TailText.Length != 0) || (connAnnotation.ShowId))
            {
                _stringBuilder.Append(" taillabel=\"");
                _stringBuilder.Append(connAnnotation.TailText);
                if (connAnnotation.ShowId)
                {
                    _stringBuilder.Append("\\n(");
                    _stringBuilder.Append(sourceConnectionIndex);
                    _stringBuilder.Append(") ");
                    _stringBuilder.Append("order");
                }
                _stringBuilder.Append('\"');
            }

            if ((connAnnotation.HeadText.Length != 0) || (connAnnotation.ShowId))
            {
                _stringBuilder.Append(" headlabel=\"");
                _stringBuilder.Append(connAnnotation.HeadText);
                if (connAnnotation.ShowId)
                {
                    _stringBuilder.Append("\\n(");
                    _stringBuilder.Append(sinkConnectionIndex);
                    _stringBuilder.Append(')');
                    _stringBuilder.Append(' ');
                    _stringBuilder.Append("order");
                }
                _stringBuilder.Append('\"');
            }

            // Label font attributes are added only if some label was written.
            if ((connAnnotation.TailText.Length != 0) || (connAnnotation.HeadText.Length != 0) || (connAnnotation.ShowId))
            {
                _stringBuilder.Append(" labelfontcolor=\"");
                _stringBuilder.Append(connAnnotation.FontColor);
                _stringBuilder.Append("\" labelfontsize=\"");
                _stringBuilder.Append(connAnnotation.FontSize);
                _stringBuilder.Append("\" labelfontname=\"Helvetica\"");
            }

            _stringBuilder.AppendLine(" arrowhead=\"open\"];");
        }

        private void GenerateEdge(Terminal terminal, Terminal connectedTerminal, string indentString)
        {
            Verifier.VerifyArgumentIsNotNull(terminal, "terminal");
            Verifier.VerifyArgumentIsNotNull(connectedTerminal, "connectedTerminal");
            Verifier.VerifyArgumentIsNotNull(indentString, "indentString");
            // NOTE! This function intentionally does not DOWN CAST nodes to their most derived types and instead
            // uses the node specific virtual functions to create any additional strings needed for the writer annotation.

            // The connection direction in the dot file is from OUT to IN. So we need to intelligently look at
            // the Direction property of the terminal and its connected terminal and make sure we set the 
            // source and sink terminals appropriately.
            if (terminal.Direction != connectedTerminal.Direction)
            {
                // Only a clear Input/Output pair is reordered so the source comes first, because
                // DOT edges run from out to in; other direction combinations keep the order they
                // came in.
                if (terminal.Direction == Direction.Input || terminal.Direction == Direction.Output)
                {
                    if (connectedTerminal.Direction == Direction.Input || connectedTerminal.Direction == Direction.Output)
                    {
                        Terminal.SwapSourceFirst(ref terminal, ref connectedTerminal);
                    }
                }
            }

            GetNodeAndTerminalIndex(terminal, out Node node, out int terminalIndex);
            GetNodeAndTerminalIndex(connectedTerminal, out Node connectedNode, out int connectedTerminalIndex);

            _stringBuilder.Append(indentString);
            _stringBuilder.Append('n');
            _stringBuilder.Append(NodeDotIndex(node));
            _stringBuilder.Append(":t");
            _stringBuilder.Append(terminalIndex);
            // Inputs attach on the west side and outputs on the east, which fits rankdir=LR.
            _stringBuilder.Append(terminal.IsInput ? ":w" : ":e");
            _stringBuilder.Append("->");
            _stringBuilder.Append('n');
            _stringBuilder.Append(NodeDotIndex(connectedNode));
            _stringBuilder.Append(":t");
            _stringBuilder.Append(connectedTerminalIndex);
            _stringBuilder.Append(connectedTerminal.IsInput ? ":w" : ":e");

            ConnectionAnnotation connectionAnnotation = _annotator.GetConnectionAnnotation(false);
            _stringBuilder.Append(" [penwidth=\"");
            _stringBuilder.Append(connectionAnnotation.EdgeWidth);
            _stringBuilder.Append("\" minlen=\"");
            _stringBuilder.Append(connectionAnnotation.MinLength);
            _stringBuilder.Append("\" style=\"solid");
            _stringBuilder.Append("\" color=\"");
            _stringBuilder.Append(connectionAnnotation.Color);
            _stringBuilder.Append('\"');

            if ((connectionAnnotation.TailText.Length != 0) || (connectionAnnotation.ShowId))
            {
                _stringBuilder.Append(" taillabel=\"");
                _stringBuilder.Append(connectionAnnotation.TailText);
                if (connectionAnnotation.ShowId)
                {
                    _stringBuilder.Append("\\n(");
                    _stringBuilder.Append(terminal.Index);
                    _stringBuilder.Append(") ");
                    _stringBuilder.Append(terminal.DataType.ToString());
                }

                _stringBuilder.Append('\"');
            }

            if ((connectionAnnotation.HeadText.Length != 0) || (connectionAnnotation.ShowId))
            {
                _stringBuilder.Append(" headlabel=\"");
                _stringBuilder.Append(connectionAnnotation.HeadText);
                if (connectionAnnotation.ShowId)
                {
                    _stringBuilder.Append("\\n(");
                    _stringBuilder.Append(connectedTerminal.Index);
                    _stringBuilder.Append(')');
                    _stringBuilder.Append(' ');
                    _stringBuilder.Append(connectedTerminal.DataType.ToString());
                }
                _stringBuilder.Append('\"');
            }

            if ((connectionAnnotation.TailText.Length != 0) || (connectionAnnotation.HeadText.Length != 0) ||
                (connectionAnnotation.ShowId))
            {
                _stringBuilder.Append(" labelfontcolor=\"");
                _stringBuilder.Append(connectionAnnotation.FontColor);
                _stringBuilder.Append("\" labelfontsize=\"");
                _stringBuilder.Append(connectionAnnotation.FontSize);
                _stringBuilder.Append("\" labelfontname=\"Helvetica\"");
            }

            _stringBuilder.AppendLine(" arrowhead=\"open\"];");
        }

        private void GetNodeAndTerminalIndex(Terminal terminal, out Node node, out int index)
        {
            node = terminal.ParentNode;
            FeedbackOutputNode outputNode = node as FeedbackOutputNode;

            if (outputNode == null || !_annotator.CombineFeedbackNodes)
            {
                index = terminal.Index;
            }
            else
            {
                // Combined feedback nodes list the output node's terminals after all the input
                // node's terminals, so an output terminal 0 on an input node with 2 terminals
                // becomes port t2 on the input node.
                index = outputNode.InputNode.Terminals.Count + terminal.Index;
                node = outputNode.InputNode;
            }
        }

        private void AddTerminals(IEnumerable<Terminal> terminals, int terminalIndexOffset, ref bool firstTerminal)
        {
            foreach (var terminal in terminals)
            {
                if (firstTerminal)
                {
                    firstTerminal = false;
                }
                else
                {
                    _stringBuilder.Append('|');
                }
                _stringBuilder.Append(_annotator.GetTerminalStringNonVirtual(terminal, terminal.Index + terminalIndexOffset)
                    .Replace("\\nDesiredType", "DesiredType")); // Hack to make clear that this is desired type not current type
            }
        }

        private void GenerateNode(Node node, string indentString)
        {
            Verifier.VerifyArgumentIsNotNull(node, "node");
            Verifier.VerifyArgumentIsNotNull(indentString, "indentString");

            NodeAnnotation nodeAnnotation = _annotator.GetNodeAnnotation(node);

            // For combining input and output nodes, the input node was used for annotation
            // And output node skipped.
            if (!_annotator.ShowWires && node is Wire)
            {
                return;
            }
            if (node is FeedbackOutputNode && _annotator.CombineFeedbackNodes)
            {
                return;
            }
            if (node is Constant)
            {
                if (!_annotator.ShouldPrintConstant(node as Constant))
                {
                    return;
                }
            }

            if (!ShouldEmitThisNodeConnection(node))
            {
                return;
            }

            _stringBuilder.Append(indentString);
            _stringBuilder.Append('\"');
            _stringBuilder.Append('n');
            _stringBuilder.Append(NodeDotIndex(node));
            // Mrecord labels nest in braces: the outer braces plus the inner ones hold terminals
            // and text as one column, and the order-port section joins later as another row before
            // "}}" closes it.
            _stringBuilder.Append("\" [shape=Mrecord label=\"{{{");

            FeedbackInputNode feedbackNode = node as FeedbackInputNode;
            if (feedbackNode != null && _annotator.CombineFeedbackNodes)
            {
                FeedbackOutputNode outputNode = feedbackNode.OutputNode;
                int numOfInputTerminals = feedbackNode.Terminals.Count;

                // Setup inputs
                _stringBuilder.Append('{');
                bool isFirst = true;
                AddTerminals(feedbackNode.InputTerminals, 0, ref isFirst);
                // The offset equals the input node's full terminal count, so these port names
                // agree with GetNodeAndTerminalIndex, which uses the same offset for edges.
                AddTerminals(outputNode.InputTerminals, numOfInputTerminals, ref isFirst);

                // Setup text area
                _stringBuilder.Append("}|");
                // Annotation text goes into the record label as it is; any DOT record characters
                // in it must already be escaped, for example with Escape.
                _stringBuilder.Append(nodeAnnotation.Text);

                // To avoid this in the annotater we do it here.
                // This it visualize there is some strange linking connection to the ouput node
                string outputNodeID = "\\nOutput node id: " + outputNode.UniqueId.ToString();
                _stringBuilder.Append(outputNodeID);

                // Setup output terminals
                _stringBuilder.Append("|{");
                isFirst = true;
                AddTerminals(feedbackNode.OutputTerminals, 0, ref isFirst);
                // The same offset is used for outputs as for inputs, since port numbers come from
                // the terminal's Index over all terminals, not from its position among outputs.
                AddTerminals(outputNode.OutputTerminals, numOfInputTerminals, ref isFirst);
                _stringBuilder.Append('}');

                _stringBuilder.Append('}');

                // setup order terminals
                List<Node> orderUpstreamNodes = new List<Node>(feedbackNode.OrderUpstreamNodes);
                List<Node> orderDownstreamNodes = new List<Node>(feedbackNode.OrderDownstreamNodes);
                // Output-node entries go after the input node's, which is the order
                // GenerateOrderEdgesComplex assumes when it offsets indexes.
                orderUpstreamNodes.AddRange(outputNode.OrderUpstreamNodes);
                orderDownstreamNodes.AddRange(outputNode.OrderDownstreamNodes);

                AddOrderConnectionTerminals(orderUpstreamNodes.AsReadOnly(), orderDownstreamNodes.AsReadOnly());
            } else // Normal connections
            {
                // The input column is left out when there are no inputs, so the record has no
                // empty field.
                if (node.InputTerminals.Any())
                {
                    _stringBuilder.Append('{');
                    bool isFirst = true;
                    AddTerminals(node.InputTerminals, 0, ref isFirst);
                    _stringBuilder.Append("}|");
                }

                _stringBuilder.Append(nodeAnnotation.Text);

                if (node.OutputTerminals.Any())
                {
                    _stringBuilder.Append("|{");
                    bool isFirst = true;
                    AddTerminals(node.OutputTerminals, 0, ref isFirst);
                    _stringBuilder.Append('}');
                }

                _stringBuilder.Append('}');

                AddOrderConnectionTerminals(node.OrderUpstreamNodes, node.OrderDownstreamNodes);
            }

            _stringBuilder.Append("}}\" margin=\"0.07,0.05\" style=filled fillcolor=\"");
            _stringBuilder.Append(nodeAnnotation.FillColor);
            _stringBuilder.Append("\" color=\"");
            _stringBuilder.Append(nodeAnnotation.BorderColor);
            _stringBuilder.Append("\"");
            _stringBuilder.Append(" fontname=\"Helvetica\" fontsize=");
            _stringBuilder.Append(nodeAnnotation.FontSize);
            _stringBuilder.AppendLine("];");

        }

        private void AddOrderConnectionTerminals<T>(IReadOnlyList<T> orderUpstreamNodes, IReadOnlyList<T> orderDownstreamNodes)
        {
            // With no order links the order section is left out entirely, so the record has no
            // empty row.
            if (orderUpstreamNodes.Count == 0 && orderDownstreamNodes.Count == 0)
            {
                return;
            }

            _stringBuilder.Append("|{");
            // Each row pairs an upstream port on the left with a downstream port on the right;
            // when one list is shorter its cells are filled with "(/)" so the record columns stay
            // aligned. With 2 upstream and 1 downstream entries the rows are (iot0|oot0) and
            // (iot1|(/)).
            for (int i = 0, j =  0; i < orderUpstreamNodes.Count || j < orderDownstreamNodes.Count;)
            {
                if (i < orderUpstreamNodes.Count)
                {
                    _stringBuilder.Append("<iot");
                    _stringBuilder.Append(i);
                    _stringBuilder.Append(">(");
                    _stringBuilder.Append(i);
                    _stringBuilder.Append(')');
                    i++;
                }
                else
                {
                    _stringBuilder.Append("(/)");
                }
                _stringBuilder.Append('|');
                if (j < orderDownstreamNodes.Count)
                {
                    _stringBuilder.Append("<oot");
                    _stringBuilder.Append(j);
                    _stringBuilder.Append(">(");
                    _stringBuilder.Append(j);
                    _stringBuilder.Append(')');
                    j++;
                }
                else
                {
                    _stringBuilder.Append("(/)");
                }
                // The row separator is only written while entries remain, so no empty trailing row
                // is left before the closing brace.
                if (i < orderUpstreamNodes.Count || j < orderDownstreamNodes.Count)
                {
                    _stringBuilder.Append("}|{");
                }
            }
            _stringBuilder.Append('}'); //end terminal row
        }

        private void GenerateNodes(Structure structure, string indentString)
        {
            Verifier.VerifyArgumentIsNotNull(structure, "structure");
            Verifier.VerifyArgumentIsNotNull(indentString, "indentString");
            // NOTE! This function intentionally does not DOWN CAST all nodes
            // to their most derived types. It uses the node annotation to decide
            // what kind of nodes need custom text based stuff must be printed.
            // (such as in the example of a wire node.) The down casting is left for
            // the annotator.

            NodeAnnotation nodeAnnotation = _annotator.GetNodeAnnotation(structure);

            // start cluster subgraph for structure
            _stringBuilder.Append(indentString);
            _stringBuilder.Append("subgraph \"cluster_n");
            _stringBuilder.Append(NodeDotIndex(structure));
            _stringBuilder.AppendLine("\" {");
            _stringBuilder.Append(indentString);
            _stringBuilder.Append("\tlabel=\"");
            _stringBuilder.Append(nodeAnnotation.Text);
            _stringBuilder.Append("\"; style=filled; fillcolor=\"");
            _stringBuilder.Append(nodeAnnotation.FillColor);
            _stringBuilder.Append("\";");
            _stringBuilder.Append(" color=\"");
            _stringBuilder.Append(nodeAnnotation.BorderColor);
            _stringBuilder.Append("\"; fontname=\"Helvetica\"; fontsize=");
            _stringBuilder.Append(nodeAnnotation.FontSize);
            _stringBuilder.AppendLine(";");

            // Say that we only print out order connectnions if the source/sink of a connection has a
            // control flow connection... eg, src/dst is BorderNode
            if (structure.OrderUpstreamNodes.Count > 0 || structure.OrderDownstreamNodes.Count > 0)
            {
                NodeAnnotation orderNodeAnnotation = _annotator.OrderNodeAnnotation;
                _stringBuilder.Append(indentString);
                _stringBuilder.Append("\t\"n");
                _stringBuilder.Append(NodeDotIndex(structure));
                _stringBuilder.Append("\" [shape=Mrecord label=\"{{{");
                _stringBuilder.Append(orderNodeAnnotation.Text);
                _stringBuilder.Append("}|{");

                // Setup order nodes
                for (int i = 0, j = 0;
                    i < structure.OrderUpstreamNodes.Count || j < structure.OrderDownstreamNodes.Count;)
                {
                    if (i < structure.OrderUpstreamNodes.Count)
                    {
                        _stringBuilder.Append("<iot");
                        _stringBuilder.Append(i);
                        _stringBuilder.Append(">(");
                        _stringBuilder.Append(i);
                        _stringBuilder.Append(')');
                        i++;
                    }
                    else
                    {
                        _stringBuilder.Append("(/)");
                    }
                    _stringBuilder.Append('|');
                    if (j < structure.OrderDownstreamNodes.Count)
                    {
                        _stringBuilder.Append("<oot");
                        _stringBuilder.Append(j);
                        _stringBuilder.Append(">(");
                        _stringBuilder.Append(j);
                        _stringBuilder.Append(')');
                        j++;
                    }
                    else
                    {
                        _stringBuilder.Append("(/)");
                    }
                    if (i < structure.OrderUpstreamNodes.Count || j < structure.OrderDownstreamNodes.Count)
                    {
                        _stringBuilder.Append("}|{");
                    }
                }

                // Three closing braces end the row group, the column and the label opened by
                // "{{{".
                _stringBuilder.Append("}}}\" margin=\"0.07,0.05\" style=filled fillcolor=\"");
                _stringBuilder.Append(orderNodeAnnotation.FillColor);
                _stringBuilder.Append("\" color=\"");
                _stringBuilder.Append(orderNodeAnnotation.BorderColor);
                _stringBuilder.Append('\"');
                _stringBuilder.Append(" fontname=\"Helvetica\" fontsize=");
                _stringBuilder.Append(orderNodeAnnotation.FontSize);
                _stringBuilder.Append("];\n");
            }
            //BorderNodes are Terminal owners, and just like all other Terminal owners, they need to be printed so
            //that we can properly terminate connections.
            foreach (BorderNode borderNode in structure.BorderNodes)
            {
                // Border nodes go inside the structure cluster but outside any diagram cluster,
                // and they must exist as DOT nodes so edges can end on them.
                GenerateNode(borderNode, indentString + '\t');
            }
            foreach (Diagram diagram in structure.Diagrams)
            {
                NodeAnnotation diagramNodeAnnotation = _annotator.GetNodeAnnotation(diagram);
                //start cluster subgraph for diagram terminals
                _stringBuilder.Append(indentString);
                _stringBuilder.Append("\tsubgraph \"cluster_n");
                _stringBuilder.Append(NodeDotIndex(diagram));
                _stringBuilder.AppendLine("\" {");
                _stringBuilder.Append(indentString);
                _stringBuilder.Append("\t\tlabel=\"");
                _stringBuilder.Append(diagramNodeAnnotation.Text);
                _stringBuilder.Append("\"; style=filled; fillcolor=\"");
                _stringBuilder.Append(diagramNodeAnnotation.FillColor);
                _stringBuilder.Append("\";");
                _stringBuilder.Append(" color=\"");
                _stringBuilder.Append(diagramNodeAnnotation.BorderColor);
                _stringBuilder.Append("\"; fontname=\"Helvetica\"; fontsize=\"");
                _stringBuilder.Append(diagramNodeAnnotation.FontSize);
                _stringBuilder.AppendLine("\";");

                // Sort the nodes by type name to get a nicer view for navigating DFIR.
                foreach (Node node in diagram.Nodes.OrderBy(n => n.GetType().ToString()))
                {
                    // Diagrams get their own clusters through the structure's Diagrams, so they
                    // are skipped here.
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

                // end cluster subgraph for diagram
                _stringBuilder.Append(indentString);
                _stringBuilder.AppendLine("\t}");
            }
            // end cluster subgraph for structure
            _stringBuilder.Append(indentString);
            _stringBuilder.AppendLine("}");
        }

        /// <summary>
        /// All external programs have special semantics for enclosing symbols, so we need to be
        /// sure that we escape all of our serialized strings so that they safely cross process boundaries.
        /// </summary>
        public static string Escape(string needsEscape)
        {
            Verifier.VerifyArgumentIsNotNull(needsEscape, "needsEscape");

            // Platform newlines become '\n' first, so a CRLF turns into one "\n" escape and not
            // "\r\n".
            needsEscape = needsEscape.Replace(Environment.NewLine, "\n");

            // Preallocate for escape chars
            StringBuilder builder = new StringBuilder(needsEscape.Length * 2);
            foreach (char c in needsEscape)
            {
                switch (c)
                {
                    case '\r':
                        builder.Append(@"\r");
                        break;
                    case '\n':
                        builder.Append(@"\n");
                        break;
                    case '\\':
                    case '<':
                    case '>':
                    case '&':
                    case '\"':
                    case '{':
                    case '}':
                    case '|':
                        // These characters carry meaning in DOT quoted strings and record labels,
                        // so a backslash is put before each.
                        builder.Append('\\');
                        builder.Append(c);
                        break;
                    default:
                        builder.Append(c);
                        break;
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Returns the unique index of the node. If the node does not have an index
        /// already it will generate one on the fly and cache it.
        /// </summary>
        private int NodeDotIndex(Node node)
        {
            Verifier.VerifyArgumentIsNotNull(node, "node");

            int returnVal;
            // Ids are handed out in the order nodes are first reached, from 0, so one node keeps
            // the same id in node and edge output within a single generator.
            if (_pointerToIndexMap.TryGetValue(node, out returnVal))
            {
                return returnVal;
            }
            returnVal = _indexCount;
            // The counter only grows, so every node gets a distinct id.
            _pointerToIndexMap[node] = _indexCount++;
            return returnVal;
        }

        /// <summary>
        /// Helper function to generate a dot file. Relative file names are placed in the dotfiles folder of the user profile.
        /// </summary>
        /// <param name="dfirRoot">DFIR Root to generate the graph</param>
        /// <param name="fileName">the name of the file that will be generated</param>
        public static void WriteDotFile(DfirRoot dfirRoot, string fileName)
        {
            WriteDotFile(dfirRoot, fileName, new DotGraphAnnotator());
        }

        /// <summary>
        /// Helper function to return a string dot representation of the dfir tree
        /// </summary>
        /// <param name="dfirRoot">DFIR Root to render as a string</param>
        /// <returns>Dot string</returns>
        public static string GetDotString(DfirRoot dfirRoot)
        {
            return GetDotString(dfirRoot, new DotGraphAnnotator());
        }

        /// <summary>
        /// Helper function to return a string dot representation of the dfir tree
        /// </summary>
        /// <param name="dfirRoot">DFIR Root</param>
        /// <param name="annotator">Annotator</param>
        /// <returns>Dot string</returns>
        public static string GetDotString(DfirRoot dfirRoot, DotGraphAnnotator annotator)
        {
            Verifier.VerifyArgumentIsNotNull(dfirRoot, "dfirRoot");
            // The annotator is checked for null in the constructor, which throws before any output
            // is produced.
            DotGraphGenerator dotGraphGenerator = new DotGraphGenerator(annotator);
            return dotGraphGenerator.CreateDotString(dfirRoot);
        }

        #region Helpers for Dot File Generation


        /// <summary>
        /// Helper function to generate a dot file but specifying the annotator. Relative file names are placed in the dotfiles folder of the user profile.
        /// </summary>
        /// <param name="dfirRoot">DFIR Root to generate the graph</param>
        /// <param name="fileName">the name of the file that will be generated</param>
        /// <param name="dotAnnotator">Annotator</param>
        public static void WriteDotFile(DfirRoot dfirRoot, string fileName, DotGraphAnnotator dotAnnotator)
        {
            Verifier.VerifyArgumentIsNotNull(dfirRoot, "dfirRoot");
            Verifier.VerifyArgumentIsNotNull(fileName, "fileName");
            Verifier.VerifyArgumentIsNotNull(dotAnnotator, "dotAnnotator");

            // Should never get triggered by customer, but just in case
            if (!GlobalEnableDotGenerator)
            {
                return;
            }

            // Replace invalid file name characters with a valid char.
            try
            {
                StringBuilder filename = new StringBuilder(fileName.Length);

                // instead of testing if we are at the 0 index just keep a char index
                int index = -1;
                foreach (char c in fileName)
                {
                    index++;
                    // Backslashes are kept so directory separators still work; other invalid
                    // file-name characters, forward slash included, become '_'.
                    if (c != '\\' && _invalidFileChars.Contains(c))
                    {
                        // Keep the drive letter separator
                        if (c == ':' && index == 1)
                        {
                            filename.Append(c);
                        }
                        else
                        {
                            filename.Append('_');
                        }
                        continue;
                    }
                    filename.Append(c);
                }

                DotGraphGenerator generator = new DotGraphGenerator(dotAnnotator);
                generator.Generate(dfirRoot, filename.ToString());
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // Ignore, this method is for debugging only. Just skip it and continue.
            }
        }

        private static bool _checkedForGlobalOverrideFile;
        private static bool _globalOverrideFileFound;
        private static readonly HashSet<char> _invalidFileChars = new HashSet<char>(LongPath.GetInvalidFileNameChars());

        #endregion
    }
}
