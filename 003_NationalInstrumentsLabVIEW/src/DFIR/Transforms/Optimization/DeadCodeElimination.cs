/*
 * Removes side-effect-free nodes, tunnels and shift-register pairs whose outputs reach nothing
 * live, recursing into nested structures. Each node's status is cached by UniqueId in
 * IsNodePotentialDeadCodeMap. The status starts as "has no runtime or VI-invariant side effects"
 * and is lowered to false once any sink of the node's outputs is found live. A node is removed
 * only when it has no connected output. Removing nodes, input tunnels and pairs passes the lost
 * ordering on as order connections from their predecessors. The private EliminateDeadCode checks
 * output borders first, then sweeps inner nodes and input borders until a sweep changes nothing.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.LabVIEW.DFIR.Transforms.Optimization
{
    /// <summary>
    /// Optimization transform to identify and remove dead code eliminatable segements in the DfirGraph.
    /// </summary>
    public sealed class DeadCodeElimination : IDFIRTransform
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeadCodeElimination"/> class.
        /// </summary>
        public DeadCodeElimination()
        {
            this.IsNodePotentialDeadCodeMap = new Dictionary<int, bool>();
        }

        /// <summary>
        /// Gets or sets the IsNodePotentialDeadCode map
        /// </summary>
        private Dictionary<int, bool> IsNodePotentialDeadCodeMap { get; set; }

        #region IDFIRTransform Members

        /// <summary>
        /// Executes the ADCE transform in the DFIR builder chain
        /// </summary>
        /// <param name="dfirVI"> The DFIRVI to be operated upon.</param>
        void IDFIRTransform.Execute(VirtualInstrument dfirVI)
        {
            EliminateDeadCode(dfirVI);
        }

        #endregion

        /// <summary>
        /// Keeps the ordering a deleted node enforced: every order predecessor, and the node
        /// feeding each connected input, becomes an order predecessor of sinkNode.
        /// </summary>
        private static void CreateNecessaryOrderConnections(Node nodeBeingDeleted, Node sinkNode)
        {
            foreach (var upstreamNode in nodeBeingDeleted.OrderUpstreamNodes)
            {
                Node.CreateOrderConnection(upstreamNode, sinkNode);
            }

            foreach (Terminal terminal in nodeBeingDeleted.Terminals.Where(Terminal.IsConnectedInput))
            {
                Terminal sourceTerminal = Terminal.GetImmediateSourceTerminal(terminal);
                if (sourceTerminal != null)
                {
                    Node sourceTerminalNode = sourceTerminal.ParentNode;

                    //
                    // For input tunnels, 
                    // we want to create order connections between the source terminal and the sink node. 
                    // However, if the sink node and the input node lie in the same structure,
                    // it would result in a redundant order connection. 
                    // To eliminate this case, we explicitly ignore the source node as required.
                    //
                    BorderNode borderNode = sourceTerminalNode as BorderNode;
                    if (borderNode != null)
                    {
                        if (borderNode.ParentStructure == sinkNode.ParentDiagram.ParentStructure)
                        {
                            continue;
                        }

                        // A border node belongs to its structure, so the order connection is
                        // attached to the structure itself.
                        sourceTerminalNode = borderNode.ParentStructure;
                    }

                    Node.CreateOrderConnection(sourceTerminalNode, sinkNode);
                }
            }
        }

        /// <summary>
        /// Only a left shift register has a pair, its right shift register. Any other input border
        /// node yields null, and a right shift register is rejected by the Verifier check.
        /// </summary>
        private static BorderNode GetOutputPairedBorderNode(BorderNode borderNode)
        {
            Verifier.Verify(borderNode, !(borderNode is RightShiftRegister), ExceptionGenerator.Argument, "borderNode");

            LeftShiftRegister leftShiftRegister = borderNode as LeftShiftRegister;
            if (leftShiftRegister != null)
            {
                return leftShiftRegister.AssociatedRightShiftRegister;
            }

            // This function is not expected to be called for SRC and LSR cases, because 
            // we do not want to try dead code elimination on shift registers separately,
            // rather only on the Pair as a whole.
            return null;
        }

        private static bool HasAnyConnectedOutput(Node node)
        {
            return node.Terminals.Any(Terminal.IsConnectedOutput);
        }

        /// <summary>
        /// Auto-indexed input tunnels on a ForLoop are never eliminable. Other tunnels and both
        /// shift-register kinds follow IsEliminatableNode, and every other border node kind is
        /// kept.
        /// </summary>
        private static bool IsEliminatableBorderNode(BorderNode borderNode)
        {
            Tunnel tunnel = borderNode as Tunnel;
            if (tunnel != null)
            {
                if (BorderNode.IsInput(tunnel))
                {
                    if ((borderNode.ParentStructure is ForLoop) && tunnel.IsAutoIndexed)
                    {
                        return false;
                    }
                }

                return IsEliminatableNode(borderNode);
            }

            return (borderNode is LeftShiftRegister || borderNode is RightShiftRegister) && IsEliminatableNode(borderNode);
        }

        /// <summary>
        /// Potential dead code means no runtime and no VI-invariant side effects; whether the
        /// outputs are used is decided separately.
        /// </summary>
        private static bool IsEliminatableNode(Node node)
        {
            return !(node.CausesRuntimeSideEffects || node.CausesVIInvariantSideEffects);
        }

        #region DeadCode Elimination

        /// <summary>
        /// Eliminates dead code present in the structure being passed.
        /// </summary>
        /// <param name="structure">The structure having dead code</param>
        /// <returns>IsASideEffect</returns>
        public bool EliminateDeadCode(Structure structure)
        {
            // Cleared so that status from an earlier call does not carry over; the top structure
            // is treated as a first traversal.
            IsNodePotentialDeadCodeMap.Clear();
            return EliminateDeadCode(structure, true);
        }

        /// <summary>
        /// Eliminates dead code present in the structure being passed.
        /// </summary>
        /// <param name="structure">The structure having dead code</param>
        /// <param name="isFirstTraversal">Denotes if this is the first traversal for the Border nodes.</param>
        /// <returns>IsASideEffect</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        private bool EliminateDeadCode(Structure structure, bool isFirstTraversal)
        {
            // Despite the name, this is true whenever this call or a nested one removed something.
            bool isASideEffect = false;
            // On a first traversal the interior is always scanned; on later visits it is scanned
            // only if the border pass below changes something.
            bool changeConditionForFirstTraversal = isFirstTraversal;
            // Set when an output border node is potentially dead and wired only to potentially
            // dead sinks. While it is true, no shift-register pair in this structure is queued for
            // removal.
            bool connectedToPotentialDeadNodeOutput = false;
            int index;

            // Traverse the borders
            for (index = structure.BorderNodes.Count - 1; index >= 0; index--)
            {
                // The index runs in reverse, so removing a tunnel shifts only entries already
                // visited.
                BorderNode borderNode = structure.BorderNodes[index];

                bool isItPotentialDeadCode;
                // This first pass covers only output borders. Their map entries must exist before
                // the pair check reads a right shift register's entry with the indexer.
                if (BorderNode.IsOutput(borderNode))
                {
                    if (!IsNodePotentialDeadCodeMap.TryGetValue(borderNode.UniqueId, out isItPotentialDeadCode))
                    {
                        isItPotentialDeadCode = IsEliminatableBorderNode(borderNode);
                        IsNodePotentialDeadCodeMap.Add(borderNode.UniqueId, isItPotentialDeadCode);
                    }

                    if (isItPotentialDeadCode)
                    {
                        // Wired outside: the border node stays potentially dead only if every
                        // outside sink is too; otherwise it is marked live and the interior must
                        // be rescanned.
                        if (HasAnyConnectedOutput(borderNode))
                        {
                            if (ConnectedToPotentialDeadOutputNodesOnly(borderNode))
                            {
                                connectedToPotentialDeadNodeOutput = true;
                            }
                            else
                            {
                                this.IsNodePotentialDeadCodeMap[borderNode.UniqueId] = false;
                                changeConditionForFirstTraversal = true;
                            }
                        }
                        else
                        {
                            // Nothing reads it. An output tunnel is removed here; a right shift
                            // register is left for the pair logic, but the change still forces an
                            // interior scan.
                            changeConditionForFirstTraversal = true;
                            Tunnel tunnel = borderNode as Tunnel;
                            if (tunnel != null)
                            {
                                EliminateTunnel(tunnel);
                                isASideEffect = true;
                            }
                        }
                    }
                }
            }

            // On a repeat visit where nothing at the border changed, the interior is skipped.
            if (!changeConditionForFirstTraversal)
            {
                return isASideEffect;
            }

            // Nested structures get a first traversal only during the first sweep of this loop; in
            // later sweeps they may skip their interiors if their borders are unchanged.
            bool isFirstInnerTraversal = isFirstTraversal;

            // Traverse all nodes except the wires
            do
            {
                changeConditionForFirstTraversal = false;
                List<Node> nodes = new List<Node>(0);

                foreach (Diagram diagram in structure.Diagrams)
                {
                    // Wires are never candidates. A fresh list is built each sweep because
                    // removals change the diagrams.
                    nodes.AddRange(diagram.Nodes.Where(node => !(node is Wire)));
                }

                int nodesIndex;
                for (nodesIndex = nodes.Count - 1; nodesIndex >= 0; nodesIndex--)
                {
                    Node node = nodes[nodesIndex];

                    bool isItPotentialDeadCode;
                    if (!IsNodePotentialDeadCodeMap.TryGetValue(node.UniqueId, out isItPotentialDeadCode))
                    {
                        isItPotentialDeadCode = IsEliminatableNode(node);
                        IsNodePotentialDeadCodeMap.Add(node.UniqueId, isItPotentialDeadCode);
                    }

                    if (isItPotentialDeadCode)
                    {
                        if (HasAnyConnectedOutput(node))
                        {
                            // Any live sink makes the node live for good; no code path raises a
                            // false entry back to true.
                            if (!ConnectedToPotentialDeadOutputNodesOnly(node))
                            {
                                this.IsNodePotentialDeadCodeMap[node.UniqueId] = false;
                            }
                        }
                        else
                        {
                            // A potentially dead node with no connected output is removed;
                            // continue skips the nested-structure step for it.
                            EliminateNode(node);
                            isASideEffect = true;
                            continue;
                        }
                    }

                    Structure nestedStructure = node as Structure;
                    if (nestedStructure != null)
                    {
                        // The recursion result is ORed in, so a removal anywhere is reported.
                        isASideEffect = EliminateDeadCode(nestedStructure, isFirstInnerTraversal) || isASideEffect;
                    }
                }

                isFirstInnerTraversal = false;

                // Collects left shift registers whose whole pair can go; they are removed only
                // after this scan, so BorderNodes does not change inside the loop.
                List<BorderNode> eliminatableInputBorderNodes = new List<BorderNode>(0);

                // Special case to deal with the paired borders
                for (index = structure.BorderNodes.Count - 1; index >= 0; index--)
                {
                    BorderNode borderNode = structure.BorderNodes[index];

                    if (BorderNode.IsInput(borderNode))
                    {
                        bool isItPotentialDeadCode;
                        if (!IsNodePotentialDeadCodeMap.TryGetValue(borderNode.UniqueId, out isItPotentialDeadCode))
                        {
                            isItPotentialDeadCode = IsEliminatableBorderNode(borderNode);
                            IsNodePotentialDeadCodeMap.Add(borderNode.UniqueId, isItPotentialDeadCode);
                        }

                        Tunnel tunnel = borderNode as Tunnel;

                        // Input tunnels follow the same rule as inner nodes; a removed input
                        // tunnel's upstream ordering moves onto the structure.
                        if (tunnel != null)
                        {
                            if (isItPotentialDeadCode)
                            {
                                if (HasAnyConnectedOutput(borderNode))
                                {
                                    if (!ConnectedToPotentialDeadOutputNodesOnly(borderNode))
                                    {
                                        this.IsNodePotentialDeadCodeMap[borderNode.UniqueId] = false;
                                    }
                                }
                                else
                                {
                                    EliminateTunnel(tunnel);
                                    isASideEffect = true;
                                }
                            }

                            continue;
                        }

                        // Other input border nodes are considered only as shift-register pairs; an
                        // input border node without a pair is skipped.
                        BorderNode borderNodePairedOutput = GetOutputPairedBorderNode(borderNode);
                        if (borderNodePairedOutput != null)
                        {
                            if (isItPotentialDeadCode)
                            {
                                // The left register's status is refined by its inner sinks.
                                isItPotentialDeadCode = ConnectedToPotentialDeadOutputNodesOnly(borderNode);
                                this.IsNodePotentialDeadCodeMap[borderNode.UniqueId] = isItPotentialDeadCode;
                            }

                            if (isItPotentialDeadCode)
                            {
                                bool connectedOutputPotentialDeadNode;
                                // The right register's entry was written in the first border pass.
                                connectedOutputPotentialDeadNode = IsNodePotentialDeadCodeMap[borderNodePairedOutput.UniqueId];

                                if (connectedOutputPotentialDeadNode)
                                {
                                    // A pair is queued only when both halves are potentially dead
                                    // and no output border of this structure was found wired only
                                    // to potentially dead sinks.
                                    if (!connectedToPotentialDeadNodeOutput)
                                    {
                                        eliminatableInputBorderNodes.Add(borderNode);
                                    }
                                }
                                else
                                {
                                    this.IsNodePotentialDeadCodeMap[borderNode.UniqueId] = false;
                                }
                            }
                            else if (this.IsNodePotentialDeadCodeMap[borderNodePairedOutput.UniqueId])
                            {
                                this.IsNodePotentialDeadCodeMap[borderNodePairedOutput.UniqueId] = false;
                                changeConditionForFirstTraversal = true;
                            }
                        }
                    }
                }

                // A status change triggers another sweep before anything is removed. With no
                // change and nothing queued, the while condition is false and the loop ends.
                if (changeConditionForFirstTraversal || eliminatableInputBorderNodes.Count <= 0)
                {
                    continue;
                }

                // Pairs are removed and another sweep runs, since their inner feeders may now have
                // no connected output. For example, with LSR feeding a side-effect-free Add that
                // feeds an RSR, and nothing outside, one sweep queues the pair and the next
                // removes the now-unconsumed Add.
                changeConditionForFirstTraversal = true;
                isASideEffect = true;

                foreach (BorderNode leftBorderNode in eliminatableInputBorderNodes)
                {
                    EliminatePairedBorderNodes(leftBorderNode);
                }
            }
            while (changeConditionForFirstTraversal);

            return isASideEffect;
        }

        /// <summary>
        /// Called only for nodes with no connected output, so order-downstream nodes are the only
        /// successors to keep ordered; each one receives the node's predecessors.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void EliminateNode(Node nodeToBeDeleted)
        {
            // Create order deps from all nodes upstream to sources of this node's inputs, to sinks of this node's outputs
            foreach (var sinkNode in nodeToBeDeleted.OrderDownstreamNodes)
            {
                CreateNecessaryOrderConnections(nodeToBeDeleted, sinkNode);
            }

            // Delete the node itself   
            nodeToBeDeleted.UnwireAndDestroy();
        }

        /// <summary>
        /// Ordering moves to the structure itself. The right register is destroyed before the left
        /// because it is found through the left register.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void EliminatePairedBorderNodes(BorderNode leftBorderNode)
        {
            // Create order deps from all nodes upstream to sources of this node's inputs, to sinks of this node's outputs
            CreateNecessaryOrderConnections(leftBorderNode, leftBorderNode.ParentStructure);

            BorderNode borderNodePairedOutput = GetOutputPairedBorderNode(leftBorderNode);
            borderNodePairedOutput.UnwireAndDestroy();

            leftBorderNode.UnwireAndDestroy();
        }

        /// <summary>
        /// Only an input tunnel passes its upstream ordering to the structure. An output tunnel
        /// reaches this method only with no connected output, and is just destroyed.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void EliminateTunnel(Tunnel tunnel)
        {
            if (BorderNode.IsInput(tunnel))
            {
                // Create order deps from all nodes upstream to sources of this node's inputs, to sinks of this node's outputs
                CreateNecessaryOrderConnections(tunnel, tunnel.ParentStructure);
            }

            tunnel.UnwireAndDestroy();
        }

        /// <summary>
        /// True when every sink of every connected output is marked potentially dead, and also for
        /// a node with no connected output. The indexer requires each sink node to already have a
        /// map entry; otherwise it throws KeyNotFoundException.
        /// </summary>
        private bool ConnectedToPotentialDeadOutputNodesOnly(Node node)
        {
            foreach (Terminal outputTerminal in node.Terminals.Where(Terminal.IsConnectedOutput))
            {
                foreach (Terminal sinkTerminal in Terminal.GetSinkTerminals(outputTerminal))
                {
                    if (!this.IsNodePotentialDeadCodeMap[sinkTerminal.ParentNode.UniqueId])
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        #endregion
    }
}
