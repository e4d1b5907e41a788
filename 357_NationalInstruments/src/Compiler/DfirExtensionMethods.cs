using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// A collection of functions that extend the Dfir Model.
    /// </summary>
    public static class DfirExtensionMethods
    {
#pragma warning disable SA1310 // Field names must not contain underscore
        #region DataUtilities

        /// <summary>AttributeDescriptor for the DfirTransformForInlinableIntoCaller token.</summary>
        private static readonly AttributeDescriptor _inlinableIntoCallerTokenName = new AttributeDescriptor("DfirTransformForInlinableIntoCaller", false);
        #endregion

        /// <summary>
        /// Delegate definition for a terminal mapping callback.
        /// </summary>
        /// <param name="terminal">The terminal to map.</param>
        /// <returns>The mapped terminal, or null if there is none.</returns>
        public delegate Terminal TerminalMappingCallback(Terminal terminal);

        /// <summary>
        /// Class extension method for Node to support DiagramIndexAwareReplace, which is a node replace method that respects node index via <see cref="Diagram.GetNodeIndex(Node)"/> on parent diagram.
        /// See <see cref="DiagramIndexAwareSwap"/> below for more documentation concerning callback.
        /// </summary>
        /// <returns>nothing.</returns>
        public static void DiagramIndexAwareReplace(this Node replaceTarget, Node replacement, TerminalMappingCallback mappingCallback)
        {
            // Replacing a node with itself would unwire and then remove it, so it returns early.
            if (replaceTarget == replacement)
            {
                return;
            }

            var diagram = replaceTarget.ParentDiagram;

            // The index swap below works only on a node held directly by a diagram, not nested
            // inside another node.
            if (replaceTarget.ParentNode != diagram)
            {
                throw new ArgumentException("replaceTarget must be a child of a diagram, not of some other node.");
            }

            // The replacement must be on the same diagram before its index can be swapped with the
            // target.
            replacement.ReparentNodeInto(diagram);

            //The SkipRewiringSwapTarget1 flag should only be true during the inline transform (InlineToCallerSubroutine).
            //The reason is that we know the swapTarget1 is going away. rewiring only swapTarget1 will suffice.
            DiagramIndexAwareSwapCore(replaceTarget, replacement, mappingCallback, true);

            // Removal comes last, after the replacement has taken the target's index and
            // connections.
            replaceTarget.RemoveFromGraphWithUnwire();
        }
        #region FrameworkExtensions

        /// <summary>
        /// Class extension method for Node to support DiagramIndexAwareReplace, which is a node swap method that respects node index via <see cref="Diagram.GetNodeIndex(Node)"/> on parent diagram.
        /// This will wire up the terminals of swapTarget1 and swapTarget2 to swapTarget2 and swapTarget1's terminals respectively.
        /// </summary>
        /// <param name="swapTarget1">First of two target nodes which we want the terminals to be swapped.</param>
        /// <param name="swapTarget2">Second of two target nodes which we want the terminals to be swapped.</param>
        /// <param name="mappingCallback">Callback used to create connection between a terminal in swapTarget1 to a terminal in swapTarget2.</param>
        /// <returns>Nothing.</returns>
        public static void DiagramIndexAwareSwap(this Node swapTarget1, Node swapTarget2, TerminalMappingCallback mappingCallback)
        {
            // Both nodes must be on the same diagram.
            if (swapTarget1 == swapTarget2)
            {
                return;
            }

            // SwapNodeIndexes works inside one diagram, so nodes on different diagrams are
            // rejected.
            if (swapTarget1.ParentDiagram != swapTarget2.ParentDiagram)
            {
                throw new ArgumentException("Currently unable to DiagramIndexAwareSwap two nodes on different diagrams.");
            }

            DiagramIndexAwareSwapCore(swapTarget1, swapTarget2, mappingCallback, false);
        }

        /// <summary>
        /// Shared implementation of DiagramIndexAwareSwap and DiagramIndexAwareReplace.
        /// </summary>
        /// <param name="swapTarget1">First of two target nodes which we want the terminals to be swapped.</param>
        /// <param name="swapTarget2">Second of two target nodes which we want the terminals to be swapped.</param>
        /// <param name="mappingCallback">Callback used to create connection between a terminal in swapTarget1 to a terminal in swapTarget2.</param>
        /// <param name="skipRewiringSwapTarget1">When this flag is true, we don't rewire swapTarget1 to connect to swapTarget2. This should only be used in the inline transform case.</param>
        private static void DiagramIndexAwareSwapCore(this Node swapTarget1, Node swapTarget2, TerminalMappingCallback mappingCallback, bool skipRewiringSwapTarget1)
        {
            var diagram = swapTarget1.ParentDiagram;

            // Terminals leaving swapTarget1 must map onto swapTarget2 or one of its descendants;
            // any other result throws, and null means the wire is dropped.
            TerminalMappingCallback mappingCallbackModifiedForSwap1 = (terminal) =>
            {
                var mappedTerminal = mappingCallback(terminal);

                if (mappedTerminal == null)
                {
                    return null;
                }

                // Callback function should only map terminals owned by swapTarget1 or swapTarget2
                var parent = mappedTerminal.ParentNode;
                // Walks up the owner chain so terminals on nested nodes inside swapTarget2 count
                // as owned by it.
                while (parent != null)
                {
                    if (parent == swapTarget2)
                    {
                        return mappedTerminal;
                    }
                    else
                    {
                        parent = parent.ParentNode;
                    }
                }

                throw new ArgumentException("Provided mapping delegate should only return terminals owned by swapTarget1 or swapTarget2");
            };

            // Unwiring also records each former partner, because after Disconnect the partner can
            // no longer be read from the terminal.
            var hasMappings1 = DiagramIndexAwareSwap_UnwireNodeAndMakePostSwapRewireList(swapTarget1, mappingCallbackModifiedForSwap1);

            List<Tuple<Terminal, Terminal>> hasMappings2 = null;
            if (!skipRewiringSwapTarget1)
            {
                // The mirror check: terminals leaving swapTarget2 must map into swapTarget1.
                TerminalMappingCallback mappingCallbackModifiedForSwap2 = (terminal) =>
                {
                    var mappedTerminal = mappingCallback(terminal);

                    if (mappedTerminal == null)
                    {
                        return null;
                    }

                    // Callback function should only map terminals owned by swapTarget1 or swapTarget2
                    var parent = mappedTerminal.ParentNode;
                    while (parent != null)
                    {
                        if (parent == swapTarget1)
                        {
                            return mappedTerminal;
                        }
                        else
                        {
                            parent = parent.ParentNode;
                        }
                    }

                    throw new ArgumentException("Provided mapping delegate should only return terminals owned by swapTarget1 or swapTarget2");
                };

                hasMappings2 = DiagramIndexAwareSwap_UnwireNodeAndMakePostSwapRewireList(swapTarget2, mappingCallbackModifiedForSwap2);
            }
            else
            {
                // we need to drop all connections on swapTarget2, which will soon be added to the diagram at swapTarget1's position in DiagramIndexAwareReplace.
                // we can't do this when processing swapTarget1 because if swapTarget2 has any terminals connected to tunnels, removing those connections would change
                // swapTarget2's index within the diagram, which would mess up our call to SwapNodeIndexes
                foreach (var terminal in swapTarget2.Terminals)
                {
                    terminal.Disconnect();
                }
            }

            // Indexes are swapped only after both nodes are unwired, while the recorded partners
            // still stand outside them.
            diagram.SwapNodeIndexes(swapTarget1, swapTarget2);

            // Rewiring after the swap connects each old partner to its mapped terminal on the
            // other node.
            DiagramIndexAwareSwap_RewireNodeByPostSwapRewireMap(hasMappings1);

            if (!skipRewiringSwapTarget1)
            {
                DiagramIndexAwareSwap_RewireNodeByPostSwapRewireMap(hasMappings2);
            }
        }

        /// <summary>
        /// Helper function to walk through all terminals in a node and disconnect any terminals connected to something else.
        /// While walking through through the node, we will also collect a rewire list which is a flat structure containing
        /// pairs of (originalConnectionForTerminal, terminalToConnectToAfterSwap).
        /// </summary>
        /// <param name="nodeToUnwire">The node to unwire.</param>
        /// <param name="mappingCallback">The callback function to find the terminal on the node to connect to when rewiring is done.</param>
        /// <returns>a collection of pairs OriginalConnectionForSomeTerminalInNodeToUnwire, TerminalToConnectToAfterSwap</returns>
        private static List<Tuple<Terminal, Terminal>> DiagramIndexAwareSwap_UnwireNodeAndMakePostSwapRewireList(Node nodeToUnwire, TerminalMappingCallback mappingCallback)
        {
            var postSwapRewireCollection = new List<Tuple<Terminal, Terminal>>();

            foreach (var terminal in nodeToUnwire.Terminals)
            {
                // Only connected terminals are recorded; unconnected ones have nothing to move.
                if (terminal.ConnectedTerminal != null)
                {
                    var rewireConnection = mappingCallback(terminal);

                    // A null mapping drops the connection: the terminal is still disconnected but
                    // not rewired.
                    if (rewireConnection != null)
                    {
                        postSwapRewireCollection.Add(new Tuple<Terminal, Terminal>(terminal.ConnectedTerminal, rewireConnection));
                    }

                    terminal.Disconnect();
                }
            }

            return postSwapRewireCollection;
        }

        /// <summary>
        /// Helper function to take a node and a rewire map and connects the terminals back.
        /// </summary>
        /// <param name="rewireList">The tuple list obtained at DiagramIndexAwareSwap_UnwireNodeAndMakePostSwapRewireList.</param>
        private static void DiagramIndexAwareSwap_RewireNodeByPostSwapRewireMap(IEnumerable<Tuple<Terminal, Terminal>> rewireList)
        {
            foreach (var rewireListEntry in rewireList)
            {
                rewireListEntry.Item1.ConnectTo(rewireListEntry.Item2);
            }
        }

        /// <summary>
        /// Class extension method for Node to support WrapInFrame, which wraps the node in a frame and rewires its connected terminals through the frame.
        /// Function also wraps incoming and outgoing Order pins.
        /// </summary>
        /// <param name="node">node to wrap in a frame.</param>
        /// <returns>The Frame representing the node. </returns>
        public static Frame WrapInFrame(this Node node)
        {
            // The frame is created on the node's current diagram before the node is moved into the
            // frame's own diagram.
            Frame frame = Frame.Create(node.ParentDiagram);
            // Both frame and its diagram take the node's source ids so messages on them trace back
            // to the node.
            frame.SetSourceModelIds(node);
            frame.Diagram.SetSourceModelIds(node);
            node.ReparentNodeInto(frame.Diagram);
            foreach (var terminal in node.Terminals)
            {
                if (terminal.IsConnected)
                {
                    // The partner is saved before disconnecting, since Disconnect clears
                    // ConnectedTerminal.
                    Terminal saveOtherStartOfWire = terminal.ConnectedTerminal;
                    terminal.Disconnect();
                    // Rewiring across the frame boundary lets WireTogether add whatever is needed
                    // to cross the frame, keeping the terminal's source ids.
                    WiringHelpers.WireTogether(terminal, saveOtherStartOfWire, terminal.SourceModelIds);
                }
            }

            // Loops until empty instead of using foreach because each removal changes the
            // collection; taking Last works from the end.
            while (node.OrderUpstreamNodes.Any())
            {
                var upstream = node.OrderUpstreamNodes.Last();
                Node.RemoveOrderConnection(upstream, node);
                Node.CreateOrderConnection(upstream, frame);
            }

            // Downstream order links move to the frame the same way, so the frame keeps the node's
            // execution order.
            while (node.OrderDownstreamNodes.Any())
            {
                var downstream = node.OrderDownstreamNodes.Last();
                Node.RemoveOrderConnection(node, downstream);
                Node.CreateOrderConnection(frame, downstream);
            }

            return frame;
        }

        /// <summary>
        /// Class extension method for data accessors to find if accessor is an indicator as opposed to a control (indicator has direction output, control has direction input)
        /// </summary>
        /// <param name="dataAccessor">Input data accessor.</param>
        /// <returns>true if indicator, false otherwise.</returns>
        public static bool IsIndicator(this DataAccessor dataAccessor)
        {
            return dataAccessor.Terminal.Direction == NationalInstruments.Dfir.Direction.Output;
        }

        /// <summary>
        /// Class extension method for data accessors to find if accessor is a control as opposed to a indicator (indicator has direction output, control has direction input)
        /// </summary>
        /// <param name="dataAccessor">Input data accessor.</param>
        /// <returns>true if control, false otherwise.</returns>
        public static bool IsControl(this DataAccessor dataAccessor)
        {
            return dataAccessor.Terminal.Direction == NationalInstruments.Dfir.Direction.Input;
        }

        /// <summary>
        /// Checks to determine if a DFIR node is a control through it's data accessors, if it has one.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>True if the node is a data accessor and its data accessors return true for isControl, else false.</returns>
        public static bool IsControl(this Node node)
        {
            return node is DataAccessor dataAccessor && dataAccessor.IsControl();
        }

        /// <summary>
        /// Checks to determine if a DFIR node is an indicator through it's data accessors, if it has one.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>True if the node is a data accessor and its data accessors return true for isIndicator, else false.</returns>
        public static bool IsIndicator(this Node node)
        {
            return node is DataAccessor dataAccessor && dataAccessor.IsIndicator();
        }

        /// <summary>
        /// Copies everything in the Diagram (Nodes, DataItems, Wires, etc) and pastes it all into another Diagram.
        /// </summary>
        /// <param name="sourceDiagram">The diagram we are copying from.</param>
        /// <param name="targetDiagram">The diagram where we are putting the copied nodes.</param>
        /// <param name="copyInfo">Provides info about how to copy parts of the Diagram, such as the deep copy
        /// flags for certain types of Nodes.</param>
        /// <returns>A mapping between DataItems copied with DataItem.CreateCopy() and
        /// the new DataItems or wires that get created when a wire is pasted.
        /// <see cref="WiringHelpers.ConnectCopiedDataItemsToMatchSourceWires"/></returns>
        /// <exception cref="InvalidOperationException">If you attempt to copy into a Diagram that is a child
        /// of the source Diagram.</exception>
        public static CopiedDiagramResults CopyIntoAnotherDiagram(
            this Diagram sourceDiagram,
            Diagram targetDiagram,
            NodeCopyInfo copyInfo)
        {
            Verifier.VerifyArgumentIsNotNull(sourceDiagram, "sourceDiagram");
            Verifier.VerifyArgumentIsNotNull(targetDiagram, "targetDiagram");

            // Make sure that the target doesn't have the source as a parent diagram in any of its nodes
            Node parentDiagram = targetDiagram;
            // Walks from the target up through its ancestors; finding the source means copying
            // into its own subtree, which would copy the copy.
            while (parentDiagram != null)
            {
                parentDiagram = parentDiagram.ParentNode;

                if (parentDiagram == sourceDiagram)
                {
                    throw new InvalidOperationException("You can't copy a diagram to a diagram that is a child of the original diagram.");
                }
            }

            CopiedDiagramResults result = new CopiedDiagramResults();

            // Contents go into a new frame inside the target, not straight into the target
            // diagram.
            Frame parent = Frame.Create(targetDiagram);
            Diagram newDiagram = parent.Diagram;

            // Copy all of the nodes and other terminals.
            newDiagram.CopyContents(sourceDiagram, copyInfo);

            foreach (var sourceNode in sourceDiagram.Nodes)
            {
                foreach (var sourceTerminal in sourceNode.Terminals)
                {
                    var copiedTerminal = copyInfo.GetMappingFor(sourceTerminal);

                    // Connected in the source but not in the copy means the wire was not copied;
                    // its copied terminal must then belong to a wire.
                    if (sourceTerminal.IsConnected && !copiedTerminal.IsConnected)
                    {
                        // The terminal is connected in the source diagram but disconnected in the copy,
                        // so record which terminals the copied wire should be associated with.
                        var source = copiedTerminal.ParentNode as Wire;
                        if (source == null)
                        {
                            throw new InvalidOperationException("Something besides a wire was disconnected during the copy operation.");
                        }

                        foreach (var otherInputTerminal in source.ConnectedInputs)
                        {
                            // Sinks are looked up through all tunnels, so the association points
                            // at final consumers rather than intermediate tunnel terminals.
                            var ultimateSinkTerminals = WiringHelpers.GetUltimateSinkTerminalsThroughAllTunnels(sourceTerminal);
                            foreach (var ultimateSinkTerminal in ultimateSinkTerminals)
                            {
                                result.AssociatePreviouslyConnectedTerminalToCopiedTerminal(
                                    ultimateSinkTerminal,
                                    otherInputTerminal.ConnectedTerminal);
                            }
                        }

                        foreach (var otherOutputTerminal in source.ConnectedOutputs)
                        {
                            var ultimateSourceTerminal = WiringHelpers.GetUltimateSourceTerminal(sourceTerminal);
                            result.AssociatePreviouslyConnectedTerminalToCopiedTerminal(
                                ultimateSourceTerminal,
                                otherOutputTerminal.ConnectedTerminal);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns whether or not an <see cref="DfirRoot"/> should be inlined into its callers.
        /// </summary>
        /// <param name="subroutine">The <see cref="DfirRoot"/> that the transform should be applied to.</param>
        /// <param name="caller">The caller.</param>
        /// <returns>True if the subroutine can be inlined into the caller, false otherwise.</returns>
        public static bool IsInlinable(this DfirRoot subroutine, DfirRoot caller)
        {
            // A null subroutine or a non-reentrant one is never inlined.
            if (subroutine == null || subroutine.Reentrancy == Reentrancy.None)
            {
                return false;
            }

            // Matching compile specifications mean the caller would inline itself.
            if (subroutine.CompileSpecification == caller.CompileSpecification)
            {
                // A DfirRoot is never inlined into itself.
                return false;
            }

            // The result is cached on the subroutine, so its nodes are scanned once per
            // subroutine, not once per caller.
            var attribute = subroutine.GetOrCreateNamedSparseAttributeToken<bool>(_inlinableIntoCallerTokenName);

            if (!subroutine.HasAttributeStorage(attribute))
            {
                // Temporarily set the attribute to true to avoid infinite recursion.
                subroutine.SetAttribute(attribute, true);

                if (subroutine.BlockDiagram.GetAllNodes().Any(node => !IsInlinable(node)))
                {
                    // Override the attribute to false
                    subroutine.SetAttribute(attribute, false);
                    return false;
                }
            }

            // A stored value is returned as is, true or false; this is also where a successful
            // first scan returns true.
            return subroutine.GetAttribute(attribute);
        }

        /// <summary>
        /// Gets whether or not a given node is inlinable.
        /// </summary>
        /// <param name="node">The node in question</param>
        /// <returns>True if the node can be inlined, false otherwise.</returns>
        public static bool IsInlinable(this Node node)
        {
            if (node is MethodCall methodCall)
            {
                // Calls to the parent method cannot be inlined.
                if (methodCall.IsCallParentMethod)
                {
                    return false;
                }

                // A call to the definition it sits in, with the same build spec and name, is
                // recursive and blocks inlining.
                if (object.Equals(methodCall.MethodName.BuildSpec, methodCall.DfirRoot.BuildSpec) &&
                    methodCall.TargetName == methodCall.DfirRoot.Name)
                {
                    return false;
                }
            }
            else if (node is EventStructure)
            {
                return false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Determines whether the owner of an element is enabled
        /// </summary>
        /// <param name="dfirElement">A DfirElement</param>
        /// <returns>Returns true if every disable structure diagram containing the element is the
        /// active frame of its disable structure.</returns>
        public static bool IsEnabled(this DfirElement dfirElement)
        {
            if (dfirElement is Terminal terminal)
            {
                // A terminal counts as enabled when its owning node is.
                dfirElement = terminal.ParentNode;
            }

            // Data items and non-diagram nodes are not inside disable diagrams, so they always
            // count as enabled.
            if (dfirElement is DataItem || dfirElement is NonDiagramNode)
            {
                return true;
            }

            var node = dfirElement as Node;
            Verifier.VerifyValueIsNotNull(node, "node");

            var disableDiagrams = node.DfirRoot.GetContainingDisableDiagrams(node);

            // A null result is treated as no containing disable diagrams, so the node is enabled.
            return (disableDiagrams ?? Enumerable.Empty<Diagram>())
                    .All(IsDisableStructureDiagramEnabled);
        }

        /// <summary>
        /// Returns whether a disable diagram is enabled.
        /// </summary>
        /// <param name="diagram">A diagram that is parented on a disable structure.</param>
        /// <returns>True if the diagram is enabled.</returns>
        private static bool IsDisableStructureDiagramEnabled(Diagram diagram)
        {
            DisableStructure disableStructure = diagram.ParentStructure as DisableStructure;
            DisableFrame activeFrame = disableStructure?.ActiveFrame;
            // The diagram is enabled only when its structure is a disable structure whose active
            // frame has this diagram's index; any other parent counts as disabled.
            return activeFrame != null && activeFrame.FrameIndex == diagram.Index;
        }

        /// <summary>
        /// Determines whether a structure has more than one diagram.
        /// </summary>
        /// <param name="structure">The <see cref="Structure"/> to query.</param>
        /// <returns>True if the structure has more than one diagram.</returns>
        public static bool IsMultiDiagramStructure(this Structure structure)
        {
            return structure.Diagrams.Count > 1;
        }

        /// <summary>
        /// Gets a definition's target scope name.
        /// </summary>
        /// <returns>The name of the target scope, if there is one. Otherwise, returns empty name.</returns>
        public static QualifiedName GetTargetScopeName(this DfirRoot dfirRoot)
        {
            // Relative source names have no target scope and give the empty name.
            if (!dfirRoot.Name.SourceName.IsAbsolute)
            {
                return QualifiedName.Empty;
            }

            var compileResolver = ResolveUtilities.FindResolver(dfirRoot.BlockDiagram);
            if (compileResolver == null)
            {
                return QualifiedName.Empty;
            }

            // The cast assumes the resolver's target scope service implements
            // IQualifiedScopeService; any other type throws here.
            return NationalInstruments.SourceModel.QualifiedNameHelpers.MakeAbsoluteQualifiedName(((IQualifiedScopeService)compileResolver.TargetScopeService).Scope);
        }
    }
}
