using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Removes identical subexpressions in a <c>DfirRoot</c>.
    /// </summary>
    public sealed class CommonSubexpressionElimination : IDfirTransform
    {
        #region Private Methods

        /// <summary>
        /// Remove common subexpressions for a structure.
        /// </summary>
        /// <param name="structure">Structure to search.</param>
        /// <param name="cancellationToken">The compile cancellation token.</param>
        private static void RemoveCommonSubexpression(Structure structure, CompileCancellationToken cancellationToken)
        {
            foreach (Diagram diagram in structure.Diagrams)
            {
                // Checked per diagram so long compiles can be cancelled between diagrams as well
                // as inside the merging loop below.
                if (cancellationToken.IsCancellationRequested)
                {
                    CompileCanceledException.ThrowIt();
                }

                // The capacity is only a size hint, three quarters of the node count; the list
                // grows as needed.
                List<Node> nodes = new List<Node>(diagram.Nodes.Count * 3 / 4);
                foreach (Node node in diagram.Nodes)
                {
                    // Structures are kept regardless of behavior so they can be recursed into, but
                    // they are never merged with each other.
                    if (node is Structure)
                    {
                        nodes.Add(node);
                    }
                    else if (!(node is Wire))
                    {
                        // Only side-effect-free nodes are candidates, since merging two nodes with
                        // side effects would drop one of those effects.
                        if (RuntimeBehaviorFlagsExtensions.IsFunctional(node.RuntimeBehavior))
                        {
                            nodes.Add(node);
                        }
                    }
                }

                //// Push nodes in the appropriate order: by type name
                nodes.Sort(CompareNodeTypeNames);

                // Merging one pair can make two downstream nodes share the same source, so the
                // pass repeats until a full sweep merges nothing.
                bool repeat = true;
                while (repeat)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        CompileCanceledException.ThrowIt();
                    }

                    repeat = false;

                    for (int i = 0; i < nodes.Count; i++)
                    {
                        // Slots of nodes merged away are set to null rather than removed, so
                        // indices stay stable during the sweep.
                        if (nodes.ElementAt(i) == null)
                        {
                            continue;
                        }
                        
                        if (nodes.ElementAt(i) is Structure)
                        {
                            Structure structure1 = nodes.ElementAt(i) as Structure;
                            // Input tunnels are merged before the interior so that inner nodes fed
                            // by duplicate tunnels come to share one source and can then merge;
                            // output tunnels are merged afterwards, once the interior has been
                            // reduced.
                            EliminateCommonTunnels(structure1, Direction.Input);
                            RemoveCommonSubexpression(structure1, cancellationToken);
                            EliminateCommonTunnels(structure1, Direction.Output);
                            continue;
                        }

                        // The inner loop scans forward only within the run of nodes of the same
                        // type that sorting by type name produced.
                        for (int j = i + 1; j < nodes.Count; j++)
                        {
                            if (nodes.ElementAt(j) == null)
                            {
                                continue;
                            }

                            // Because the list is sorted by type name, the first node of a
                            // different type ends the run of possible matches for i.
                            if (!nodes.ElementAt(i).GetType().Equals(nodes.ElementAt(j).GetType()))
                            {
                                break;
                            }

                            if (NodesShareSameInputsAndTypes(nodes.ElementAt(i), nodes.ElementAt(j)))
                            {
                                // The earlier node i survives and takes over j's consumers; j is
                                // removed from the graph.
                                CombineOutputsAndRemoveNodeFromGraph(nodes.ElementAt(i), nodes.ElementAt(j));
                                nodes[j] = null;
                                // Another sweep is needed, since this merge may have made other
                                // nodes' inputs identical.
                                repeat = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Eliminate common tunnels of a direction.
        /// </summary>
        /// <param name="innerStructure">the structure containg tunnels.</param>
        /// <param name="direction">direction of the tunnels to remove.</param>
        private static void EliminateCommonTunnels(Structure innerStructure, Direction direction)
        {
            List<Tunnel> tunnelsSeenSoFar = new List<Tunnel>();

            //Collect tunnels on same direction
            tunnelsSeenSoFar.AddRange(innerStructure.BorderNodes.OfType<Tunnel>().Where(tunnel => tunnel.Direction == direction));

            int tunnelCount = tunnelsSeenSoFar.Count;

            // With zero or one tunnel there is nothing to pair.
            if (tunnelsSeenSoFar.Count <= 1)
            {
                return;
            }

            for (int i = 0; i < tunnelCount; i++)
            {
                Tunnel currentTunnel = tunnelsSeenSoFar.ElementAt(i);

                // Tunnels with runtime side effects are never merged, either as the survivor or as
                // the duplicate.
                if (currentTunnel == null || currentTunnel.RuntimeBehavior.CausesRuntimeSideEffects())
                {
                    continue;
                }

                for (int j = i + 1; j < tunnelCount; j++)
                {
                    Tunnel nextAvailable = tunnelsSeenSoFar.ElementAt(j);
                    if (nextAvailable == null || nextAvailable.RuntimeBehavior.CausesRuntimeSideEffects())
                    {
                        continue;
                    }

                    if (TunnelsShareSameInputsAndTypes(currentTunnel, nextAvailable))
                    {
                        // The earlier tunnel is kept and the later one's consumers are moved onto
                        // it.
                        CombineTunnelsAndRemove(currentTunnel, nextAvailable);
                        tunnelsSeenSoFar[j] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Combines the tunnels A and B putting child wire(s) of B's border node if it has any children.
        /// Expects inputs to be identical.
        /// </summary>
        /// <param name="tunnelA">The tunnel A.</param>
        /// <param name="tunnelB">The n.</param>
        private static void CombineTunnelsAndRemove(Tunnel tunnelA, Tunnel tunnelB)
        {
            // Save the tunnel IDs.
            SourceModelIdCollection ids = new SourceModelIdCollection(tunnelA.SourceModelIds);
            // Source model IDs of both tunnels are kept on the survivor so that either original
            // element can still be traced back to it.
            ids.MergeWithInsertingAfter(tunnelB.SourceModelIds);
            tunnelA.SetSourceModelIdsForNodeAndTerminals(ids);

            // Handle Inputs.
            if (BorderNode.IsInput(tunnelA))
            {
                // An input tunnel has an inner terminal on every diagram of the structure, so
                // consumers must be moved on each frame separately.
                int numStructureDiagrams = tunnelA.ParentStructure.Diagrams.Count;
                for (int i = 0; i < numStructureDiagrams; i++)
                {
                    // Handle Input Tunnels.
                    if (tunnelB.GetInnerTerminal(i, 0).IsConnected)
                    {
                        Wire wireB = (Wire)tunnelB.GetInnerTerminal(i, 0).ConnectedTerminal.ParentNode;
                        tunnelB.GetInnerTerminal(i, 0).Disconnect();
                        // ToList takes a snapshot, since rewiring changes the sinks of wireB while
                        // they are being read.
                        foreach (var sinkTerminalB in wireB.SinkTerminals.ToList())
                        {
                            WiringHelpers.WireTogether(tunnelA.GetInnerTerminal(i, 0),
                                sinkTerminalB.ConnectedTerminal, SourceModelIdSource.SourceTerminal);
                        }

                        ((Wire)tunnelA.GetInnerTerminal(i, 0).ConnectedTerminal.ParentNode).MergeSourceModelIdsAfter(wireB);
                        // wireB is removed only after its sinks are rewired and its IDs merged
                        // onto A's wire.
                        wireB.RemoveFromGraph();
                    }
                }
            }
            else
            {
                // Handle Output Tunnels.
                if (tunnelB.GetOuterTerminal(0).IsConnected)
                {
                    Wire wireB = (Wire)tunnelB.GetOuterTerminal(0).ConnectedTerminal.ParentNode;
                    tunnelB.GetOuterTerminal(0).Disconnect();
                    foreach (var sinkTerminalB in wireB.SinkTerminals.ToList())
                    {
                        WiringHelpers.WireTogether(tunnelA.GetOuterTerminal(0),
                            sinkTerminalB.ConnectedTerminal, SourceModelIdSource.SourceTerminal);
                    }

                    ((Wire)tunnelA.GetOuterTerminal(0).ConnectedTerminal.ParentNode).MergeSourceModelIdsAfter(wireB);
                    wireB.RemoveFromGraph();
                }
            }

            // Removal comes last so that tunnelB's terminals remain available while its consumers
            // are moved.
            tunnelB.RemoveFromGraphWithUnwire();
        }

        /// <summary>
        /// Determines if two tunnels share the same inputs and types.
        /// </summary>
        /// <param name="tunnelA">The first tunnel.</param>
        /// <param name="tunnelB">The second tunnel.</param>
        /// <returns>
        /// <c>true</c> if the two tunnels share the same inputs and types; otherwise <c>false</c>.
        /// </returns>
        private static bool TunnelsShareSameInputsAndTypes(Tunnel tunnelA, Tunnel tunnelB)
        {
            // Verify both tunnels are the same direction.
            if (tunnelA.Mode != tunnelB.Mode)
            {
                return false;
            }

            // Make sure that data types are the same.
            if (!tunnelA.GetOuterTerminal(0).DataType.Equals(tunnelB.GetOuterTerminal(0).DataType))
            {
                // The outer type is compared first; the inner terminal of every diagram must match
                // too.
                return false;
            }

            int numStructureDiagrams = tunnelA.ParentStructure.Diagrams.Count;
            for (int i = 0; i < numStructureDiagrams; i++)
            {
                if (!tunnelA.GetInnerTerminal(i, 0).DataType.Equals(tunnelB.GetInnerTerminal(i, 0).DataType))
                {
                    return false;
                }
            }

            // Get each tunnel's source terminal. The source should be the same terminal for both tunnels.
            if (BorderNode.IsInput(tunnelA))
            {
                // For input tunnels, identity means both are fed by the very same outer source
                // terminal.
                Terminal wireSourceTermA = WiringHelpers.GetImmediateSourceTerminal(tunnelA.GetOuterTerminal(0));
                Terminal wireSourceTermB = WiringHelpers.GetImmediateSourceTerminal(tunnelB.GetOuterTerminal(0));
                if (wireSourceTermA != wireSourceTermB)
                {
                    return false;
                }
            }
            else
            {
                int numStructureDiagrams2 = tunnelA.ParentStructure.Diagrams.Count;
                for (int i = 0; i < numStructureDiagrams2; i++)
                {
                    // For output tunnels, each frame must feed both tunnels from the same inner
                    // source; one differing frame keeps them apart.
                    Terminal wireSourceTermA = WiringHelpers.GetImmediateSourceTerminal(tunnelA.GetInnerTerminal(i, 0));
                    Terminal wireSourceTermB = WiringHelpers.GetImmediateSourceTerminal(tunnelB.GetInnerTerminal(i, 0));
                    if (wireSourceTermA != wireSourceTermB)
                    {
                        return false;
                    }
                }
            }
     
            return true;
        }

        /// <summary>
        /// Combines outputs of two nodes and removes the second.  Expects inputs to be idential.
        /// In the comments, first is X and second is Y
        /// </summary>
        /// <param name="first">The x.</param>
        /// <param name="second">The y.</param>
        private static void CombineOutputsAndRemoveNodeFromGraph(Node first, Node second)
        {
            IEnumerable<Terminal> x, y;
            int numTots = first.OutputTerminals.Count;
            x = first.OutputTerminals;
            y = second.OutputTerminals;
            for (int i = 0; i < numTots; i++)
            {
                // Unconnected outputs of the removed node need no rewiring; its connected outputs
                // are moved one by one.
                if (y.ElementAt(i).IsConnected)
                {
                    Wire yWire = (Wire)y.ElementAt(i).ConnectedTerminal.ParentNode;
                    Terminal yWireTerminal = y.ElementAt(i).ConnectedTerminal;
                    y.ElementAt(i).Disconnect();
                    if (!x.ElementAt(i).IsConnected)
                    {
                        // The survivor's output is unwired, so it takes over y's wire directly.
                        x.ElementAt(i).ConnectTo(yWireTerminal);
                        continue;
                    }

                    Wire xWire = (Wire)x.ElementAt(i).ConnectedTerminal.ParentNode;
                    foreach (Terminal sink in yWire.SinkTerminals)
                    {
                        Terminal connectedTerm = sink.ConnectedTerminal;
                        // Each former consumer of y becomes a new branch of x's wire, so the
                        // values it received now come from the survivor.
                        xWire.CreateBranch().ConnectTo(connectedTerm);
                    }

                    yWire.RemoveFromGraph();
                }
            }

            // The second node goes only after all its outputs are rewired.
            second.RemoveFromGraphWithUnwire();
        }

        /// <summary>
        /// Determine if two nodes share the same inputs and optionally if input types are of the same type.
        /// </summary>
        /// <param name="first">The first node.</param>
        /// <param name="second">The second node.</param>
        /// <returns>
        /// <c>true</c> if the two nodes share the same inputs and optionlly input types.; otherwise <c>false</c>.
        /// </returns>
        internal static bool NodesShareSameInputsAndTypes(Node first, Node second)
        {
            // First make sure they have the same number of terminals
            if (first.Terminals.Count != second.Terminals.Count)
            {
                return false;
            }

            // Make sure terminals have the same type
            int numTerminals = first.Terminals.Count;

            // Terminals are compared position by position, so equal counts but swapped types still
            // fail to match.
            for (int i = 0; i < numTerminals; i++)
            {
                ValriTor type = first.Terminals[i].DataType;
                if (!type.Equals(second.Terminals[i].DataType))
                {
                    return false;
                }
            }

            // Commutative nodes match their inputs in either order, so a+b and b+a merge.
            if (IsCommutative(first))
            {
                // Return whether the terminals of both nodes are connected in the correct 
                // cross order.  
                return IsCommutativeBinOpSourceSame(first, second);
            }

            // Get source terminals of input terminals
            InputTerminalEnumerator inputEnumeratorForFirst = new InputTerminalEnumerator(first);
            InputTerminalEnumerator inputEnumeratorForSecond = new InputTerminalEnumerator(second);

            // Only immediate sources are compared, so two inputs fed through different wires from
            // the same terminal do not match.
            while (inputEnumeratorForFirst.MoveNext() && inputEnumeratorForSecond.MoveNext())
            {
                // Get immediate sources only - in scatter gather, the actual sources are very
                // rarely shared.
                Terminal terminalA = WiringHelpers.GetImmediateSourceTerminal(inputEnumeratorForFirst.Current);
                Terminal terminalB = WiringHelpers.GetImmediateSourceTerminal(inputEnumeratorForSecond.Current);
                if (terminalA != terminalB)
                {
                    return false;
                }
            }
            
            // Constants have no inputs, so the input check passes trivially; their values must be
            // compared as well or every constant of a type would merge.
            if (first is Constant)
            {
                Constant first2 = first as Constant;
                Constant second2 = second as Constant;
                if (second2 == null)
                {
                    return false;
                }

                if (!object.Equals(first2.Value, second2.Value))
                {
                    return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Determine if a commutative node and its input are equivalent to a commutative node with the inputs in the reverse order.
        /// </summary>
        /// <param name="first">the commutative node.</param>
        /// <param name="second">the commutative node to match.</param>
        /// <returns>
        /// <c>true</c> if the commutative node and its input are equivalent to a commutative node with the inputs in the reverse order; otherwise <c>false</c>.
        /// </returns>
        private static bool IsCommutativeBinOpSourceSame(Node first, Node second)
        {
            // First node is in the form ax + by
            InputTerminalEnumerator termEnumForFirst = new InputTerminalEnumerator(first);

            // Exactly the first two input terminals are read, so this assumes a binary node.
            termEnumForFirst.MoveNext();
            Terminal firstInputTerminalZero = WiringHelpers.GetImmediateSourceTerminal(termEnumForFirst.Current);
            termEnumForFirst.MoveNext();
            Terminal firstInputTerminalOne = WiringHelpers.GetImmediateSourceTerminal(termEnumForFirst.Current);

            InputTerminalEnumerator termEnumForSecond = new InputTerminalEnumerator(second);

            termEnumForSecond.MoveNext();
            Terminal secondInputTerminalZero = WiringHelpers.GetImmediateSourceTerminal(termEnumForSecond.Current);
            termEnumForSecond.MoveNext();
            Terminal secondInputTerminalOne = WiringHelpers.GetImmediateSourceTerminal(termEnumForSecond.Current);

            // Return true if ax = cx and by = dy. OR if ax = dx and by = cy
            return (firstInputTerminalZero == secondInputTerminalZero && firstInputTerminalOne == secondInputTerminalOne) ||
                (firstInputTerminalOne == secondInputTerminalZero && firstInputTerminalZero == secondInputTerminalOne);
        }

        /// <summary>
        /// Check to see if a node is commutative.  Commutative meaning the order of the inputs doesn't matter.
        /// </summary>
        /// <param name="first">The first node.</param>
        /// <returns>
        /// <c>true</c> if the node is commutative; otherwise <c>false</c>.
        /// </returns>
        private static bool IsCommutative(Node first)
        {
            // Only these binary operators are treated as order-insensitive; any other node must
            // match its inputs position for position.
            return 
                first is AddPrimitive ||
                first is MultiplyPrimitive || 
                first is AndPrimitive || 
                first is NotAndPrimitive ||
                first is OrPrimitive ||
                first is NotOrPrimitive ||
                first is ExclusiveOrPrimitive ||
                first is NotExclusiveOrPrimitive;
        }

        /// <summary>
        /// Compare two nodes to sort them alphabetically by fully qualifying node name.
        /// </summary>
        /// <param name="first">First node to be compared.</param>
        /// <param name="second">Node to be compared against.</param>
        /// <returns>Returns in integer -1 if the first is alphabetically ahead of the second.
        /// <para>Return 0 if the nodes are of equal name.</para>
        /// <para>Returns 1 if the second node is alphabetically ahead of the first node.</para>
        /// </returns>
        private static int CompareNodeTypeNames(Node first, Node second)
        {
            // Ordinal comparison gives a culture-independent order, which keeps each type in one
            // contiguous run.
            return string.Compare(first.GetType().FullName, second.GetType().FullName, StringComparison.Ordinal);
        }

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// Executes the transform on the specified DFIR node.
        /// </summary>
        /// <param name="dfirRoot">The DFIR root element to transform.</param>
        /// <param name="cancellationToken">The compile cancellation token.</param>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            RemoveCommonSubexpression(dfirRoot, cancellationToken);
        }

        #endregion Public Methods

        /// <summary>
        /// Custom Enumerator to enumerate along the input terminals of a node.
        /// </summary>
        private sealed class InputTerminalEnumerator 
        {
            #region Private Fields
            
            private readonly Node _node;
            private int _currentIndex = -1;

            #endregion Private Fields

            #region Public Constructor

            /// <summary>
            /// Initializes a new instance of the <see cref="InputTerminalEnumerator"/> class.
            /// </summary>
            /// <param name="node">The node.</param>
            public InputTerminalEnumerator(Node node)
            {
                _node = node;
            }

            #endregion Public Constructor

            #region Public Properties

            /// <summary>
            /// Gets the current terminal.
            /// </summary>
            public Terminal Current
            {
                // Valid only after MoveNext has returned true; before that the index is -1.
                get { return _node.Terminals[_currentIndex]; }
            }

            #endregion Public Properties

            #region Public Methods
            /// <summary>
            /// Advances the enumerator to the next input terminal of the node.
            /// </summary>
            /// <returns>
            /// true if the enumerator was successfully advanced to the next element; false if the enumerator has passed the end of the collection.
            /// </returns>
            public bool MoveNext()
            {
                _currentIndex++;
                // Output terminals are skipped, so the enumerator yields only input terminals in
                // their declared order.
                while (_currentIndex < _node.Terminals.Count && !Current.IsInput)
                {
                    _currentIndex++;
                }

                return _currentIndex < _node.Terminals.Count;
            }

            #endregion Public Methods
        }
    }
}
