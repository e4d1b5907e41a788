using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel;
namespace NationalInstruments.LabVIEW.DFIR.Transforms.Decomposition
{
    /// <summary>
    /// Replaces every plugin node with the nodes its DecomposeImplementation builds, recursing into
    /// structures, and marks the added nodes when the semantic analysis marking token exists on the
    /// VI.
    /// </summary>
    public sealed class PluginNodeDecomposition : IDFIRTransform
    {
        /// <summary>
        /// Gets or sets the modified nodes attribute token.
        /// </summary>
        /// <value>
        /// The modified nodes attribute token. This will be created as a base attribute token with the same name
        /// as DFIRTransformSemanticAnalysisNodeMarkingToken with type bool. If this is not present, then the transform should treat
        /// the ModifiedNodesAttributeToken as non-existant/unused since it will not be present if
        /// the SemanticAnalysisMarkingTransform is not being run.
        /// </value>
        internal SparseAttributeToken<bool> ModifiedNodesAttributeToken { get; set; }

        /// <summary>
        ///  Executes the transform
        /// </summary>
        /// <param name="dfirVI">the dfir representation of this VI</param>        
        public void Execute(VirtualInstrument dfirVI)
        {
            if (dfirVI.HasNamedBaseAttributeToken("DFIRTransformSemanticAnalysisNodeMarkingToken"))
            {
                ModifiedNodesAttributeToken = dfirVI.GetNamedSparseAttributeToken<bool>("DFIRTransformSemanticAnalysisNodeMarkingToken");
            }
            else
            {
                // Null turns marking off; the property must be reset on each run because the same
                // transform object may see VIs with and without the token.
                ModifiedNodesAttributeToken = null;
            }

            DecomposePluginNodes(dfirVI);
        }

        /// <summary>
        /// Decomposes all plugin nodes on the diagram and in its nested structures, and marks the nodes
        /// that were added by the decomposition.
        /// </summary>
        /// <param name="diagram">the diagram containing the nodes that will be decomposed</param>
        private void DecomposePluginNodes(Diagram diagram)
        {
            // Starts true so the diagram is scanned at least once; each pass snapshots the plugin
            // nodes, so nodes added during a pass are found only on the next pass.
            bool shouldContinueLooping = true;
            bool graphWasModified = false;
            // lift a snapshot of the nodes before starting to decompose, this way anything created by the decomposition
            // process can be told apart and marked
            HashSet<Node> existingNodes = new HashSet<Node>(diagram.Nodes);
            while (shouldContinueLooping)
            {
                shouldContinueLooping = false;
                List<PluginNode> nodes = diagram.Nodes.OfType<PluginNode>().ToList();
                // Records whether any pass decomposed something, so the marking walk is skipped
                // entirely when the diagram had no plugin nodes.
                graphWasModified |= nodes.Count > 0;
                foreach (PluginNode node in nodes)
                {
                    // A decomposition that does not synchronize at node boundaries places its nodes directly on this
                    // diagram, so the diagram has to be searched again for new plugin nodes.
                    shouldContinueLooping |= !node.DecomposeImplementation.SynchronizeAtNodeBoundaries;

                    DecomposePluginNode(node);
                }
            }

            // If nodes were added, find the new ones and mark them and all of their children.
            // Marking only happens if the ModifiedNodesAttributeToken is used.
            if (graphWasModified)
            {
                // Anything on the diagram that is not in the snapshot was created by
                // decomposition, including frames from synchronized decompositions, whose contents
                // are reached through the queue walk.
                var childNodes = from n in diagram.Nodes where !existingNodes.Contains(n) select n;
                Queue<Node> propagationQueue = new Queue<Node>(childNodes);
                MarkNodeAndChildrenAsModified(propagationQueue);
            }

            // Structures are listed after decomposition so that frames created by synchronized
            // decompositions are also searched for nested plugin nodes.
            var structs = diagram.Nodes.OfType<Structure>().ToList();
            foreach (Structure node in structs)
            {
                DecomposePluginNodes(node);
            }
        }

        /// <summary>
        /// Decompose a plugin node
        /// </summary>
        /// <param name="pluginNode"></param>
        /// <returns>The diagram that is the result of the decomposition</returns>
        public static Diagram DecomposePluginNode(PluginNode pluginNode)
        {
            // Condition 1: If the node specifies that its decomposition wants node synchronization,
            // then the decomposition is placed in a new frame.
            // Condition 2: Otherwise the decomposition is placed directly on the parent diagram.
            Diagram resultDiagram;
            // Synchronized decompositions are isolated in a frame so the replacement runs as one
            // unit at the old node's boundary; otherwise the new nodes mix freely with the parent
            // diagram.
            bool synchronizeAtNodeBoundaries = pluginNode.DecomposeImplementation.SynchronizeAtNodeBoundaries;

            if (synchronizeAtNodeBoundaries)
            {
                // This is condition 1
                Frame structure = Frame.Create(pluginNode.ParentDiagram);
                resultDiagram = structure.Diagram;

                PluginNodeTerminalAssociator associator = pluginNode.GetTerminalAssociator();
                pluginNode.DecomposeImplementation.Decompose(resultDiagram, associator);

                #region Make corresponding tunnels
                // Maps each plugin terminal name to the inner tunnel terminal standing in for it,
                // or to null when the terminal was unwired, so the wiring pass can skip it.
                var terminalMap = new Dictionary<string, Terminal>();
                foreach (Terminal terminal in pluginNode.Terminals)
                {
                    var connection = terminal.ConnectedTerminal;
                    if (connection != null)
                    {
                        Tunnel tunnel = structure.CreateTunnel(terminal.Direction, TunnelIndexingMode.NonIndexing, terminal.DataType, terminal.DataType);
                        // The tunnel's outer terminal takes over the external connection that the
                        // plugin terminal had.
                        connection.ConnectTo(tunnel.GetOuterTerminal(0));

                        // return the counterpart to our terminal
                        terminalMap[pluginNode.GetTerminalNameByIndex(terminal.Index)] = tunnel.GetInnerTerminal(0, 0);
                    }
                    else
                    {
                        terminalMap[pluginNode.GetTerminalNameByIndex(terminal.Index)] = null;
                    }
                }
                #endregion

                #region Wire corresponding tunnels
                foreach (string terminalName in terminalMap.Keys)
                {
                    var terminal = terminalMap[terminalName];
                    if (terminal != null)
                    {
                        var associatedTerminals = associator.GetAssociatedTerminalsByName(terminalName);
                        foreach (var associatedTerminal in associatedTerminals)
                        {
                            associatedTerminal.WireTo(terminal);
                        }

                        // If this is an input terminal, we need to take care of downstream terminals, too.
                        if (Terminal.IsInput(terminal))
                        {
                            // For an inout pair the associator names the partner terminal; wiring
                            // it to the same tunnel passes the value straight through inside the
                            // frame.
                            string downstreamTerminalName = associator.GetAssociatedInputFromOutputTerminalName(terminalName);
                            if (downstreamTerminalName != null)
                            {
                                Terminal downstreamTerminal = terminalMap[downstreamTerminalName];
                                if (downstreamTerminal != null)
                                {
                                    downstreamTerminal.WireTo(terminal);
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            else
            {
                // This is condition 2.
                resultDiagram = pluginNode.ParentDiagram;
                PluginNodeTerminalAssociator associator = pluginNode.GetTerminalAssociator();
                pluginNode.DecomposeImplementation.Decompose(resultDiagram, associator);

                #region Rewire the inputs and remember disconnected inputs.
                // Keeps the original outside source of each input that was moved onto the
                // decomposition, so a paired output can still find it after the disconnect.
                var inputConnections = new Dictionary<Terminal, Terminal>();
                foreach (Terminal terminal in pluginNode.Terminals.Where(Terminal.IsConnectedInput))
                {
                    string name = pluginNode.GetTerminalNameByIndex(terminal.Index);
                    Terminal connection = terminal.ConnectedTerminal;
                    IList<Terminal> associations = associator.GetAssociatedTerminalsByName(name);
                    // An input with no associated terminals stays connected to the plugin node and
                    // is dropped when the node is destroyed.
                    if (associations.Count > 0)
                    {
                        connection.Disconnect();
                        inputConnections.Add(terminal, connection);
                    }

                    foreach (Terminal associatedTerminal in associations)
                    {
                        connection.WireTo(associatedTerminal);
                    }
                }
                #endregion

                #region Use the disconnected inputs to connect the respective outputs.
                foreach (Terminal terminal in pluginNode.Terminals.Where(Terminal.IsConnectedOutput))
                {
                    string terminalName = pluginNode.GetTerminalNameByIndex(terminal.Index);
                    string inputName = associator.GetAssociatedInputFromOutputTerminalName(terminalName);

                    Terminal counterpart;
                    if (inputName != null)
                    {
                        Terminal correspondingInput = pluginNode.GetTerminalByName(inputName);
                        counterpart = correspondingInput.ConnectedTerminal;
                        // When the input was already disconnected above, its remembered source is
                        // used instead.
                        if (counterpart == null)
                        {
                            inputConnections.TryGetValue(correspondingInput, out counterpart);
                        }

                        if (counterpart == null)
                        {
                            // An inout output whose input has no source at all is fed from a void
                            // constant, so the downstream wire still has a source.
                            IDataType dt = BuiltinDataType.Void;

                            // Create a terminal for storing the input-output mapping on an InOut terminal
                            // Create the constant. Feed its value with an object that isn't live on the client,
                            // but exists in the transform's domain only.
                            Constant cns = Constant.Create(resultDiagram, new object(), dt);
                            counterpart = cns.OutputTerminal;
                        }
                    }
                    else
                    {
                        // Element 0 is as good as any
                        counterpart = associator.GetAssociatedTerminalsByName(terminalName).FirstOrDefault();
                    }

                    // An output with no counterpart keeps its connection until the node is
                    // destroyed.
                    if (counterpart != null)
                    {
                        Terminal connection = terminal.ConnectedTerminal;
                        connection.Disconnect();
                        counterpart.WireTo(connection);
                    }
                }
                #endregion
            }

            /* This concludes both decomposition conditions. */
            /* The old node is removed in favor of the new node. */
            pluginNode.UnwireAndDestroy();

            // In the synchronized case this is the new frame's diagram; otherwise it is the parent
            // diagram.
            return resultDiagram;
        }

        /// <summary>
        /// This method marks every node in nodesToMark and then queues and marks
        /// each of the node's children.
        /// </summary>
        /// <param name="nodesToMark">queue containing nodes that should be marked by this function
        /// and their contained nodes, if any</param>
        private void MarkNodeAndChildrenAsModified(Queue<Node> nodesToMark)
        {
            if (ModifiedNodesAttributeToken != null)
            {
                // Breadth-first walk: diagrams queue their nodes and structures queue their
                // diagrams and border nodes, so everything nested under a new node gets marked.
                while (nodesToMark.Count > 0)
                {
                    Node node = nodesToMark.Dequeue();
                    node.SetAttribute(ModifiedNodesAttributeToken, true);
                    // check if this nodes is a diagram, if it is, place its children on the queue
                    if (node is Diagram)
                    {
                        Diagram diagramNode = node as Diagram;
                        foreach (Node child in diagramNode.Nodes)
                        {
                            nodesToMark.Enqueue(child);
                        }
                    }
                    else if (node is Structure)
                    {
                        Structure structureNode = node as Structure;
                        foreach (Diagram diagramNode in structureNode.Diagrams)
                        {
                            nodesToMark.Enqueue(diagramNode);
                        }
                        foreach (BorderNode borderNode in structureNode.BorderNodes)
                        {
                            nodesToMark.Enqueue(borderNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decomposes the plugin nodes on every diagram of the structure.
        /// </summary>
        /// <param name="structure">the structure containing the diagrams whose nodes will be decomposed</param>
        private void DecomposePluginNodes(Structure structure)
        {
            foreach (Diagram diagram in structure.Diagrams)
            {
                DecomposePluginNodes(diagram);
            }
        }
    }
}
