using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// A helper to perform common VI inlining operations. 
    /// </summary>
    internal static class InliningHelper
    {
        /// <summary>
        /// Replaces the provided node with the inlined VI. 
        /// Uses the mapping of terminals contained in the associator which means the terminal identifiers 
        /// must be consistent between the provided node and the nodes in the provided DfirRoot.
        /// </summary>
        /// <remarks>The associator can contain terminals from the inlined VI to be associated with the 
        /// provided node's terminals and vice versa.
        /// </remarks>
        public static void ReplaceNodeWithInlinedVI(Node node, DfirRoot dfirRootToInline, DecompositionTerminalAssociator associator, bool wrapContentsInFrame)
        {
            Verifier.VerifyArgumentIsNotNull(node, "node");
            Verifier.VerifyArgumentIsNotNull(dfirRootToInline, "dfirRootToInline");
            Verifier.VerifyArgumentIsNotNull(associator, "associator");
            // Both public entry points funnel into this method; the inlining type decides whether
            // the node is removed afterwards (Replace) or kept and ordered after the inlined code
            // (Prepend).
            InlineDfirRootAssociatedWithNode(node, dfirRootToInline, associator, wrapContentsInFrame, InliningType.Replace);
        }
        
        /// <summary>
        /// Prepends the provided node with the provided DfirRoot contents. All data source terminals
        /// on the provided node will be wired into a tunnel on the newly created frame. The provided dfirRoot
        /// will be inlined into a newly created frame.
        /// </summary>
        /// <remarks>This will not work if the terminal to prepend to is ErrorIn. The error neutral consumers
        /// depend on this! In this scenario, we would need to wire the errors into the frame.</remarks>
        public static void PrependNodeWithInlinedDfir(DfirRoot dfirRootToInline, Terminal nodeTerminalToPrependTo, Terminal inputTerminalForDfirToInline)
        {
            Verifier.VerifyArgumentIsNotNull(dfirRootToInline, "dfirRootToInline");
            Verifier.VerifyArgumentIsNotNull(nodeTerminalToPrependTo, "nodeTerminalToPrependTo");
            DecompositionTerminalAssociator terminalAssociator = new DecompositionTerminalAssociator(nodeTerminalToPrependTo.ToEnumerable());
            // associate the terminal for the prepend terminal in case we want to add support for swapping the
            // result of the decomposition (e.g. for Map Find Index).
            if (inputTerminalForDfirToInline != null)
            {
                terminalAssociator.AssociateTerminalByIndex(0, inputTerminalForDfirToInline);
            }
            
            InlineDfirRootAssociatedWithNode(nodeTerminalToPrependTo.ParentNode, dfirRootToInline, terminalAssociator, true, InliningType.Prepend);
        }

        /// <summary>
        /// Order matters here: nodes are moved before wiring, dependencies are copied after the
        /// move, wiring must finish before the source root is removed, and the original node is
        /// unwired last so its terminals can still be read for order links and messages.
        /// </summary>
        private static void InlineDfirRootAssociatedWithNode(Node node, DfirRoot dfirRootToInline, DecompositionTerminalAssociator associator, bool wrapContentsInFrame, InliningType inliningType)
        {
            Verifier.Verify(inliningType, inliningType == InliningType.Replace || inliningType == InliningType.Prepend, ExceptionGenerator.ArgumentMessage, "inlingType", "Method has not implemented support for any inlining type other than replace and prepend.");
            
            // If the inlining type is not replace, the contents must be wrapped in a frame.
            if (inliningType != InliningType.Replace)
            {
                // Prepend has no node to remove, so the inlined code needs a frame to hang tunnels
                // and a single order link on; any caller value for wrapContentsInFrame is
                // overridden.
                wrapContentsInFrame = true;
            }

            List<Node> replaceWithTheseNodes = null;
            // This list is taken before MoveNodes, because after the move the inlined root's
            // diagram is empty and its nodes can no longer be found from it.
            if (!wrapContentsInFrame)
            {
                // If we are not placing the contents in a frame, we want to wire the inputs to the nodes that coming in from the
                // outside world will be associated with. This way we don't need to worry about which nodes get wired up. 
                replaceWithTheseNodes = GetAllNodesInvolvedInDecomposition(dfirRootToInline);
            }

            Diagram nodesParentDiagram = MoveNodes(dfirRootToInline.BlockDiagram, node.ParentDiagram, wrapContentsInFrame, associator);
            // make sure the function is available, because even though we will not inline any
            // nodes with a fanout, we may still require functions
            // This needs to happen after moving nodes because the RTF stripper strips the contents
            // of RTF super nodes so the test *should* pass, but RTF doesn't work!
            node.DfirRoot.CopyAppropriateDependenciesFromDfirRootForInlining(node.ParentDiagram, dfirRootToInline, element => element);

            switch (inliningType)
            {
                case InliningType.Prepend:
                    WireTerminalsForPrepend(node, associator, nodesParentDiagram, ref replaceWithTheseNodes);
                break;
                case InliningType.Replace:
                    WireTerminalsForReplacement(node, associator, wrapContentsInFrame, nodesParentDiagram, ref replaceWithTheseNodes);
                break;
            }

            // The inlined root is empty by now, since every node and data item was reparented into
            // the target graph.
            dfirRootToInline.RemoveFromGraph();

            // Use nodes from the inlined VI that are tracked by the decomposition terminal associator because the source model ids should already be set for these
            DecompositionAssociator.UpdateSourceModelIdsForAlreadyWiredDecomposition(node, replaceWithTheseNodes, SourceModelIdCopyMode.ShouldIgnoreIfAnySourceModelId);

            // Only output terminals of the original node that have associated terminals are
            // tagged; an output with no association contributes nothing.
            AutomaticErrorHandlingDecomposition.TagDecomposedOutputTerminals(node.OutputTerminals.SelectMany(t => associator.TryGetAssociatedTerminalsByIdentifier(t.Identifier)));

            IEnumerable<Node> nodesInVariableScope;
            // With a frame, the frame alone stands in for the inlined code when order links are
            // made; without one, every moved node is a candidate.
            if (wrapContentsInFrame)
            {
                nodesInVariableScope = nodesParentDiagram.ParentNode.ToEnumerable();
            }
            else
            {
                nodesInVariableScope = replaceWithTheseNodes;
            }

            switch (inliningType)
            {
                case InliningType.Prepend:
                    CreateOrderConnectionsForNonReplacementInlining(node, nodesInVariableScope, InliningType.Prepend);
                break;
                case InliningType.Replace:
                    CopyOrderConnectionsForReplacement(node, nodesInVariableScope);
                    CopyNodeMessages(node, replaceWithTheseNodes, nodesParentDiagram, associator);
                    // The original node is removed only after its order links and messages have
                    // been copied off it.
                    node.RemoveFromGraphWithUnwire();
                break;
            }
        }

        private static void WireTerminalsForPrepend(Node originalNode, DecompositionTerminalAssociator associator, Diagram nodesParentDiagram, ref List<Node> replaceWithTheseNodes)
        {
            Frame frame = nodesParentDiagram.ParentNode as Frame;
            if (frame == null)
            {
                throw new InvalidOperationException("This function only handles when the code is in a frame.");
            }
            
            // Despite the name, all terminals of the node are visited, and only connected ones
            // with associations get a tunnel; a connected terminal with no association is left as
            // is.
            foreach (Terminal inputTerminal in originalNode.Terminals)
            {
                if (inputTerminal.IsConnected)
                {
                    foreach (Terminal associatedTerminal in associator.TryGetAssociatedTerminalsByIdentifier(inputTerminal.Identifier))
                    {
                        // Note that the outer tunnel has the opposite direction from the inner tunnel
                        Tunnel tunnel = frame.CreateTunnel(Direction.Input, TunnelMode.LastValue, inputTerminal.DataType, inputTerminal.DataType);
                        WiringHelpers.WireTogether(tunnel.GetInnerTerminal(), associatedTerminal, SourceModelIdSource.NoSourceModelId);
                        // The tunnel's outer side is fed from the same source as the node's input,
                        // so the node keeps its own wire and the prepended code gets a copy of the
                        // value.
                        WiringHelpers.WireTogether(tunnel.GetOuterTerminal(), WiringHelpers.GetImmediateSourceTerminal(inputTerminal), originalNode.SourceModelIds);
                    }
                }
            }

            // The frame's own nodes are collected here because the caller passed no list when
            // wrapping in a frame.
            replaceWithTheseNodes = GetAllNodesInvolvedInDecomposition(nodesParentDiagram.ParentStructure);
        }

        private static void WireTerminalsForReplacement(Node node, DecompositionTerminalAssociator associator, bool wrapContentsInFrame, Diagram nodesParentDiagram, ref List<Node> replaceWithTheseNodes)
        {
            // Only the framed path rebuilds the node list; the unframed path keeps the list taken
            // before the move.
            if (wrapContentsInFrame)
            {
                WireTerminalsInFrame(node, nodesParentDiagram, associator);
                replaceWithTheseNodes = GetAllNodesInvolvedInDecomposition(nodesParentDiagram.ParentStructure);
            }
            else
            {
                WireTerminalsInDiagram(node, nodesParentDiagram, associator);
            }
        }
        /// <summary>
        /// Prepend makes every qualifying inlined node run before the original node; Append would
        /// run them after it.
        /// </summary>
        private static void CreateOrderConnectionsForNonReplacementInlining(Node node, IEnumerable<Node> inlinedNodes, InliningType inliningType)
        {
            Verifier.Verify(inliningType, inliningType != InliningType.Replace, ExceptionGenerator.ArgumentMessage, "inlingType", "Method cannot handle Replace inlining type, use CopyOrderConnectionsForReplacement.");
            foreach (Node nodeOrderConnectionNode in NodesNeedingOrderConnection(node, inlinedNodes))
            {
                switch (inliningType)
                {
                    case InliningType.Prepend:
                        Node.CreateOrderConnection(nodeOrderConnectionNode, node);
                        break;
                    case InliningType.Append:
                        Node.CreateOrderConnection(node, nodeOrderConnectionNode);
                        break;
                }
            }
        }
        /// <summary>
        /// Each qualifying replacement node inherits every order link of the original node, in both
        /// directions, so a node with 2 upstream and 1 downstream links gives each replacement 3
        /// links.
        /// </summary>
        private static void CopyOrderConnectionsForReplacement(Node node, IEnumerable<Node> replaceWithTheseNodes)
        {
            foreach (Node nodeOrderConnectionNode in NodesNeedingOrderConnection(node, replaceWithTheseNodes))
            {
                foreach (Node upstreamNodeToReconnect in node.OrderUpstreamNodes)
                {
                    Node.CreateOrderConnection(upstreamNodeToReconnect, nodeOrderConnectionNode);
                }
                foreach (Node downstreamNodeToReconnect in node.OrderDownstreamNodes)
                {
                    Node.CreateOrderConnection(nodeOrderConnectionNode, downstreamNodeToReconnect);
                }
            }
        }

        private static IEnumerable<Node> NodesNeedingOrderConnection(Node node, IEnumerable<Node> replaceWithTheseNodes)
        {
            Diagram nodeDiagram = node.ParentDiagram;
            // Wires, border nodes, diagrams and constants take no order links, and nodes nested in
            // inner structures are skipped because only same-diagram nodes can be linked to the
            // original node.
            return replaceWithTheseNodes.Where(n => !(n is Wire) && !(n is BorderNode) && !(n is Diagram) && !(n is Constant) && n.ParentDiagram == nodeDiagram);
        }

        private static List<Node> GetAllNodesInvolvedInDecomposition(Structure structure)
        {
            // Assumes the structure has at least one diagram and uses only the first; the list
            // holds the structure, that diagram, all nodes under it and the structure's border
            // nodes.
            Diagram inlinedVIDiagram = structure.Diagrams[0];
            List<Node> allInlinedInlineCandidateNodes = new List<Node> { structure, inlinedVIDiagram };
            allInlinedInlineCandidateNodes.AddRange(inlinedVIDiagram.GetAllNodes());
            allInlinedInlineCandidateNodes.AddRange(structure.BorderNodes);
            return allInlinedInlineCandidateNodes;
        }

        /// <summary>
        /// Move the nodes from the top level diagram of the plugin VI into the provided node parent diagram.
        /// The data type of the dataitem must match 
        /// </summary>
        private static Diagram MoveNodes(Diagram decomposeDiagram, Diagram parentDiagram, bool inFrame, DecompositionTerminalAssociator associator)
        {
            Diagram nodesParentDiagram;
            if (inFrame)
            {
                Frame frame = Frame.Create(parentDiagram);
                DecomposedNodeUtilities.SetTerminalAssociator(frame, associator);
                nodesParentDiagram = frame.Diagram;
            }
            else
            {
                nodesParentDiagram = parentDiagram;
            }

            var reparentInfo = new ReparentInfo();
            // Data items the associator already maps are reused as is, so they are neither cloned
            // nor matched by name below.
            foreach (DataItem dependency in associator.MappedDataItems)
            {
                reparentInfo.AddDataItemMapping(dependency, associator.GetAssociatedDataItem(dependency));
            }
            
            // Data items go to the parent's root even when a frame is used, because the frame
            // shares that root.
            MoveDataItems(decomposeDiagram, parentDiagram, reparentInfo);
            
            // Iterates backward because reparenting removes each node from decomposeDiagram.Nodes,
            // which would shift later indices in a forward loop; a node's associated nodes (a feedback
            // node's input and output) move with it, so the index is kept within the nodes left.
            for (int i = decomposeDiagram.Nodes.Count - 1; i > -1; i = Math.Min(i, decomposeDiagram.Nodes.Count) - 1)
            {
                decomposeDiagram.Nodes[i].ReparentNodeInto(nodesParentDiagram, reparentInfo);
            }
            return nodesParentDiagram;
        }

        private static void MoveDataItems(Diagram decomposeDiagram, Diagram parentDiagram, ReparentInfo reparentInfo)
        {
            var nodeCopyInfo = new NodeCopyInfo();
            foreach (DataItem dataItem in decomposeDiagram.DfirRoot.DataItems)
            {
                DataItem associatedDataItem;
                if (!reparentInfo.TryGetMappedDataItem(dataItem, out associatedDataItem))
                {
                    DataItem copiedDataItem = parentDiagram.DfirRoot.DataItems.FirstOrDefault(d => d.Name == dataItem.Name);
                    // A same-named data item in the parent is reused only once; if another item
                    // was already mapped to it, this item is cloned instead of being merged.
                    if (copiedDataItem != null && !nodeCopyInfo.IsNewDataItemMapped(copiedDataItem))
                    {
                        if (!copiedDataItem.DataType.Equals(dataItem.DataType))
                        {
                            // No data items with the same name and different data types can be brought into the parent diagram
                            // Just throw an exception because we know that the VI the dfir was created from will not currently
                            // compile. Also this error should have been caught so we never get to this point.
                            throw new InvalidStateException("Data items with the same name should not have different data types");
                        }

                        reparentInfo.AddDataItemMapping(dataItem, copiedDataItem);    
                    }
                    else
                    {
                        dataItem.Clone(parentDiagram.DfirRoot, nodeCopyInfo);
                        reparentInfo.AddDataItemMapping(dataItem, nodeCopyInfo.DataItemMap[dataItem]);
                    }
                }
            }
        }

        private static void WireTerminalsInFrame(Node node, Diagram nodesParentDiagram, DecompositionTerminalAssociator associator)
        {
            //Adding the NoOp for pass-through terminals needs to happen first because if both the input and output terminal at the same index
            // are connected, tunnel re-use will try to wire up a node terminal to another terminal instead of a tunnel in the frame.
            AddNoOpForPassThroughTerminals(node, nodesParentDiagram, associator);
            Frame parentFrame = nodesParentDiagram.ParentNode as Frame;
            if (parentFrame == null)
            {
                throw new InvalidOperationException("If inFrame is true then the parent node should be a frame");
            }

            Dictionary<string, Terminal> dataItemsToInnerTerminals = new Dictionary<string, Terminal>();
            foreach (Terminal terminal in node.Terminals)
            {
                Terminal connectedTerminal = terminal.ConnectedTerminal;

                if (connectedTerminal != null)
                {
                    Tunnel tunnel = parentFrame.CreateTunnel(terminal.Direction, TunnelMode.LastValue, terminal.DataType, terminal.DataType);
                    connectedTerminal.ConnectTo(tunnel.GetOuterTerminal(0));
                    // Keyed by identifier, so with duplicate identifiers the last terminal wins.
                    dataItemsToInnerTerminals[terminal.Identifier] = tunnel.GetInnerTerminal(0, 0);
                    
                    // tunnel needs its source id set to match the terminal, since tunnels interact with compiler pipeline stages.
                    tunnel.GetOuterTerminal(0).SetSourceModelIds(terminal);
                }
                else
                {
                    // Track terminals that are not connected so that constants or other no-ops can be associated below
                    dataItemsToInnerTerminals[terminal.Identifier] = null;
                }
            }

            foreach (string identifier in dataItemsToInnerTerminals.Keys)
            {
                Terminal terminalInInlinedVI = dataItemsToInnerTerminals[identifier];
                if (terminalInInlinedVI != null)
                {
                    foreach (Terminal associatedTerminal in associator.GetAssociatedTerminalsByIdentifier(identifier))
                    {
                        WiringHelpers.WireTogether(associatedTerminal, terminalInInlinedVI, SourceModelIdSource.NoSourceModelId);
                    }
                }
            }
        }
        
        private static void WireTerminalsInDiagram(Node node, Diagram nodesParentDiagram, DecompositionTerminalAssociator associator)
        {
            AddNoOpForPassThroughTerminals(node, nodesParentDiagram, associator);
            Dictionary<Terminal, Terminal> originalInputTerminalMapping = new Dictionary<Terminal, Terminal>();
            foreach (Terminal plugInConnectedInputTerminal in node.ConnectedInputs)
            {
                // The identifier is read through the node's terminal list at the same index, so it
                // matches the key the associator uses.
                string dataItemIdentifier = node.Terminals[plugInConnectedInputTerminal.Index].Identifier;
                Terminal connectedTerminal = plugInConnectedInputTerminal.ConnectedTerminal;
                IList<Terminal> collidingTerminals = associator.GetAssociatedTerminalsByIdentifier(dataItemIdentifier);
                if (collidingTerminals.Count > 0)
                {
                    // The outside wire is detached from the node once, and every associated inner
                    // terminal is then fed from that wire.
                    connectedTerminal.Disconnect();
                    originalInputTerminalMapping.Add(plugInConnectedInputTerminal, connectedTerminal);
                }

                foreach (Terminal associatedTerminal in collidingTerminals)
                {
                    Terminal terminalToConnect = connectedTerminal;
                    Wire connectedWire = (Wire)connectedTerminal.ParentNode;
                    // The first associated terminal reuses the freed wire end; each further one
                    // gets a new branch of the same wire.
                    if (connectedTerminal.IsConnected)
                    {
                        terminalToConnect = connectedWire.CreateBranch();
                    }

                    // A wire made only of reference terminals is not rewired here.
                    if (connectedWire.Terminals.Any(t => !(t.Direction == Direction.Reference)))
                    {
                        // Only copying landmark for non reference terminals. Otherwise DFIR the reference value
                        WiringHelpers.WireTogether(terminalToConnect, associatedTerminal, SourceModelIdSource.SourceParentNode);    
                    }
                }
            }

            foreach (Terminal plugInConnectedOutputTerminal in node.ConnectedOutputs)
            {
                string dataItemIdentifier = node.Terminals[plugInConnectedOutputTerminal.Index].Identifier;
                // Only the first associated terminal drives an output, since one output has one
                // source.
                Terminal inlinedVIInputTerminal = associator.GetAssociatedTerminalsByIdentifier(dataItemIdentifier).FirstOrDefault();
                if (inlinedVIInputTerminal != null)
                {
                    Terminal inputTerminalToConnect = plugInConnectedOutputTerminal.ConnectedTerminal;
                    SourceModelIdCollection sourceModelIdsToPreserve = inputTerminalToConnect.ParentNode.SourceModelIds;
                    inputTerminalToConnect.Disconnect();

                    // If the inner source already feeds a wire, a branch of it is used, so
                    // existing consumers keep their data.
                    if (inlinedVIInputTerminal.IsConnected && inlinedVIInputTerminal.ConnectedTerminal.ParentNode is Wire)
                    {
                        inlinedVIInputTerminal = ((Wire)inlinedVIInputTerminal.ConnectedTerminal.ParentNode).CreateBranch();
                    }
                    WiringHelpers.WireTogether(inlinedVIInputTerminal, inputTerminalToConnect, sourceModelIdsToPreserve);

                    // ensure that the inlined node(s) have the same source model(s) as the source
                    // no-op node.  Fixes dead code elimination bug on some mutex nodes.
                    inlinedVIInputTerminal.ConnectedTerminal.ParentNode.SetSourceModelIdsForNodeAndTerminals(sourceModelIdsToPreserve);
                }
                else
                {
                    // Only a no-op node may have a connected output with no associated inner
                    // terminal.
                    System.Diagnostics.Debug.Assert(node is NoOpNode, "PluginNode terminals were associated improperly");
                }
            }
        }

        private static void AddNoOpForPassThroughTerminals(Node node, Diagram nodesParentDiagram, DecompositionTerminalAssociator associator)
        {
            foreach (Terminal plugInOutputTerminal in node.OutputTerminals)
            {
                // For each output that passes an input straight through, a no-op node joins the
                // two so both identifiers have a real terminal to wire to.
                string inputDataItemIdentifier = associator.GetAssociatedInputFromOutputTerminalIdentifier(plugInOutputTerminal.Identifier);
                if (inputDataItemIdentifier != null)
                {
                    NoOpNode noOpNode = NoOpNode.Create(nodesParentDiagram);
                    associator.AssociateTerminalByIdentifier(inputDataItemIdentifier, noOpNode.InputTerminal);
                    associator.AssociateTerminalByIdentifier(plugInOutputTerminal.Identifier, noOpNode.OutputTerminal);
                }
            }
        }

        private static bool ShouldCopyNodeMessage(DfirMessage message)
        {
            // Empty messages and comment-level messages are dropped rather than moved.
            return !(message.Severity == MessageSeverity.NoMessage || message.Severity == MessageSeverity.Comment);
        }

        private static void CopyNodeMessages(Node node, IEnumerable<Node> replaceWithTheseNodes, Diagram nodesParentDiagram, DecompositionTerminalAssociator associator)
        {
            List<DfirMessage> untransferredMessages = null;
            foreach (Terminal terminal in node.Terminals)
            {
                IEnumerable<DfirMessage> dfirMessages = DfirMessageHelper.GetDfirMessages(terminal).Where(ShouldCopyNodeMessage);
                if (dfirMessages.Any())
                {
                    // All messages from one terminal go to the first associated terminal only.
                    IEnumerable<Terminal> associatedTerminals = associator.TryGetAssociatedTerminalsByIdentifier(terminal.Identifier);
                    if (associatedTerminals.Any())
                    {
                        Terminal targetTerminal = associatedTerminals.First();
                        foreach (DfirMessage message in dfirMessages)
                        {
                            DfirMessageHelper.SetDfirMessage(targetTerminal, message);
                        }
                    }
                    else
                    {
                        if (untransferredMessages == null)
                        {
                            untransferredMessages = new List<DfirMessage>();
                        }
                        // Only the messages of the terminal that pass the filter are collected here.
                        untransferredMessages.AddRange(dfirMessages);
                    }
                }
            }

            IEnumerable<DfirMessage> nodeMessages = DfirMessageHelper.GetDfirMessages(node).Where(ShouldCopyNodeMessage);
            if (nodeMessages.Any())
            {
                if (untransferredMessages == null)
                {
                    untransferredMessages = new List<DfirMessage>();
                }
                untransferredMessages.AddRange(nodeMessages);
            }

            if (untransferredMessages != null && untransferredMessages.Any())
            {
                // Messages with no terminal to go to land on the first node in the target diagram
                // that is not a diagram or border node.
                Node replacingNode = replaceWithTheseNodes.FirstOrDefault(n => !(n is Diagram || n is BorderNode) && n.ParentDiagram == nodesParentDiagram);
                if (replacingNode != null)
                {
                    foreach (DfirMessage message in untransferredMessages)
                    {
                        DfirMessageHelper.SetDfirMessage(replacingNode, message);
                    }
                }
                else
                {
                    // Either none of the replacement nodes are in the wanted diagram/frame or
                    // there were no replacement nodes (e.g. for a no-op node)
                    // Set these messages' target node to the DfirRoot so at least they won't be lost
                    foreach (DfirMessage message in untransferredMessages)
                    {
                        DfirMessageHelper.SetDfirMessage(node.DfirRoot, message);
                    }
                }
            }
        }

        private enum InliningType
        {
            Prepend,
            Replace,
            Append
        }
    }
}
