using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// This class represents one of the transforms that will be applied to a DataFlowIR diagram.
    /// </summary>
    public sealed class DeadCodeElimination : IDfirTransform
    {
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public DeadCodeElimination()
        {
            IsNodePotentialDeadCodeMap = new Dictionary<int, bool>();
        }

        /// <summary>
        /// Map from Node UniqueIds to whether they are potentially dead code
        /// </summary>
        private Dictionary<int, bool> IsNodePotentialDeadCodeMap { get; set; }

        /// <summary>
        /// This method is called when a <see cref="Node" /> is about to be removed from its
        /// <see cref="Diagram" />. It creates the order connections that would be removed with the node.
        /// </summary>
        /// <param name="nodeBeingDeleted">The node whose immediate downstream nodes might need order connections
        /// created.</param>
        /// <param name="sinkNode">An immediate downstream node of <paramref name="nodeBeingDeleted" /> that
        /// must be given necessary order connections to compensate for the removal of <paramref name="nodeBeingDeleted" />.</param>
        private static void CreateNecessaryOrderConnections(Node nodeBeingDeleted, Node sinkNode)
        {
            // Create order connections from all nodes connected to the OrderIn of the node being removed to the downstream node.
            foreach (var node in nodeBeingDeleted.OrderUpstreamNodes)
            {
                // The order wiring on the deleted node goes away with it. Each of its order
                // predecessors is linked straight to the sink so that the ordering survives.
                Node.CreateOrderConnection(node, sinkNode);
            }

            // Order may flow in some cases via data paths. Principally, data flow that originates
            // or ends at a structure may induce an order dependency between nodes.
            foreach (var terminal in nodeBeingDeleted.ConnectedInputs)
            {
                var producerTerminal = WiringHelpers.GetImmediateSourceTerminal(terminal);
                // Unwired inputs have no producer and create no ordering.
                if (producerTerminal != null)
                {
                    var producerNode = producerTerminal.ParentNode;
                    var producerBorderNode = producerNode as BorderNode;
                    if (producerBorderNode != null)
                    {
                        // We assume we're not about to remove a structure's border node so long as that
                        // structure is the common parent of the node being removed and the sink node (a.k.a.,
                        // the previous or next node in the same diagram) of the node being removed.
                        if (producerBorderNode.ParentStructure == sinkNode.ParentDiagram.ParentStructure)
                        {
                            continue;
                        }
                        else
                        {
                            // A border node of some other structure is replaced by its owning
                            // structure. That structure is the node that can actually be ordered
                            // against the sink in the sink's diagram.
                            producerNode = producerBorderNode.ParentStructure;
                        }
                    }

                    Node.CreateOrderConnection(producerNode, sinkNode);
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="BorderNode" /> on the other side of the enclosing <see cref="Structure" />
        /// from the given <see cref="BorderNode" />.
        /// </summary>
        /// <param name="borderNode">An input <see cref="BorderNode" />.</param>
        /// <returns>The <see cref="BorderNode" /> on the other side of <paramref name="borderNode" /> from
        /// its enclosing <see cref="Structure" />, or null if there is none.</returns>
        private static BorderNode GetOutputPairedBorderNode(BorderNode borderNode)
        {
            // Only input-side border nodes are valid here, so a right shift register is rejected
            // as an argument.
            Verifier.Verify(borderNode, !(borderNode is RightShiftRegister), ExceptionGenerator.Argument, "borderNode");

            var borderNodeAsLeftShiftRegister = borderNode as LeftShiftRegister;
            if (borderNodeAsLeftShiftRegister != null)
            {
                return borderNodeAsLeftShiftRegister.AssociatedRightShiftRegister;
            }

            // Tunnels and other input border nodes have no paired output, so null is returned.
            return null;
        }

        /// <summary>
        /// Returns true if this <see cref="Node" /> has at least one <see cref="NationalInstruments.Dfir.Terminal" />
        /// connected that carries any data, false otherwise.
        /// </summary>
        /// <returns>True if this <see cref="Node" /> has at least one <see cref="NationalInstruments.Dfir.Terminal" />
        /// connected that carries any data, false otherwise.</returns>
        private static bool HasAnyConnectedOutput(Node node)
        {
            // Feedback initializer and feedback input nodes have no data outputs of their own.
            // Usage is judged by the paired output node.
            if (node is FeedbackInitializerNode)
            {
                node = (node as FeedbackInitializerNode).AssociatedFeedbackOutputNode;
            }
            else if (node is FeedbackInputNode)
            {
                node = (node as FeedbackInputNode).OutputNode;
            }

            return node.ConnectedOutputs.Any();
        }

        /// <summary>
        /// Determines if a <see cref="BorderNode"/> can be eliminated based on some heuristic
        /// </summary>
        /// <param name="borderNode">The node that is the target for evaluation.</param>
        /// <returns>Whether or not this node can be eliminated</returns>
        private static bool CanEliminateBorderNode(BorderNode borderNode)
        {
            var tunnel = borderNode as Tunnel;

            if (tunnel != null)
            {
                // An auto-indexed input tunnel on a For Loop is kept, because removing it could
                // change the loop's behaviour.
                if (BorderNode.IsInput(tunnel) && tunnel.IsAutoIndexed && tunnel.ParentStructure is ForLoop)
                {
                    return false;
                }

                if (tunnel is SiblingTunnel)
                {
                    return false;
                }

                return CanEliminateNode(borderNode);
            }
            else if (borderNode is FeedbackInitializerNode)
            {
                // Feedback initializers are always treated as removable, without a side-effect
                // check.
                return true;
            }
            else if ((borderNode is LeftShiftRegister) || (borderNode is RightShiftRegister))
            {
                return CanEliminateNode(borderNode);
            }

            // Any other kind of border node is always kept.
            return false;
        }

        /// <summary>
        /// Determines if the specified <see cref="Node"/> has a runtime or compile-time side effect that
        /// would prevent its elimination via dead code elimination
        /// </summary>
        /// <param name="node">The node to inspect for side-effects</param>
        /// <returns>Whether or not this node can be eliminated</returns>
        private static bool CanEliminateNode(Node node)
        {
            // If the node has a side effect, don't remove it
            if (node.RuntimeBehavior.CausesRuntimeSideEffects()
                || node.RuntimeBehavior.CausesDfirRootInvariantSideEffects())
            {
                // Side-effecting nodes are kept, except feedback nodes, which stay removable even
                // when their runtime behaviour reports a side effect.
                return node.IsFeedbackNode() ? true : false;
            }

            return true;
        }

        /// <summary>
        /// Entry point for dead code elimination; clears the map of potential dead code before
        /// traversing the structure
        /// </summary>
        /// <param name="structure">Structure to perform dead code elimination on</param>
        /// <returns>Whether anything was removed from the diagram</returns>
        public bool EliminateDeadCode(Structure structure)
        {
            // The cache is cleared here because the same instance may be reused. Entries from an
            // earlier run would refer to stale node state.
            IsNodePotentialDeadCodeMap.Clear();
            return EliminateDeadCode(structure, true);
        }

        /// <summary>
        /// Performs dead code elimination on the border nodes and diagrams of a structure and on its nested structures.
        /// </summary>
        /// <param name="structure">The structure being transformed</param>
        /// <param name="isFirstTraversal">Whether the function was initially invoked from Execute()</param>
        /// <returns>Whether anything was removed from the structure</returns>
        private bool EliminateDeadCode(Structure structure, bool isFirstTraversal)
        {
            var didRemove = false;
            bool shouldTraverse = isFirstTraversal;
            var hasPotentialDeadOutputs = false;

            // Perform dead code elimination on all output wires first
            for (var i = structure.BorderNodes.Count - 1; i >= 0; i--)
            {
                var borderNode = structure.BorderNodes[i];
                if (BorderNode.IsOutput(borderNode))
                {
                    bool canEliminate;
                    // Each node's result is cached by UniqueId for the whole run. Entries only
                    // ever move from true to false, so after a downgrade a node is never
                    // reconsidered as removable.
                    if (!IsNodePotentialDeadCodeMap.TryGetValue(borderNode.UniqueId, out canEliminate))
                    {
                        canEliminate = CanEliminateBorderNode(borderNode);
                        IsNodePotentialDeadCodeMap.Add(borderNode.UniqueId, canEliminate);
                    }

                    if (canEliminate)
                    {
                        // Eliminate a BorderNode with no connected outputs
                        if (!HasAnyConnectedOutput(borderNode))
                        {
                            // An unused output border node means the inner diagram may now contain
                            // dead producers, so the diagram must be traversed even if nothing was
                            // removed here.
                            shouldTraverse = true;
                            var tunnel = borderNode as Tunnel;
                            if (tunnel != null)
                            {
                                EliminateTunnel(tunnel);
                                didRemove = true;
                            }
                        }
                        else if (ConnectedToPotentialDeadOutputNodesOnly(borderNode))
                        {
                            hasPotentialDeadOutputs = true;
                        }
                        else
                        {
                            // Downgrade to live and traverse, so the inner nodes feeding this
                            // output are marked live too.
                            IsNodePotentialDeadCodeMap[borderNode.UniqueId] = false;
                            shouldTraverse = true;
                        }
                    }
                }
            }

            // With no output changing status, the inner diagram cannot expose new dead code on a
            // revisit. The first traversal always goes in because isFirstTraversal seeds
            // shouldTraverse.
            if (!shouldTraverse)
            {
                return didRemove;
            }

            var isFirstLoopIteration = isFirstTraversal;
            do
            {
                shouldTraverse = false;
                var nodes = new List<Node>(0);
                foreach (var diagram in structure.Diagrams)
                {
                    nodes.AddRange(diagram.Nodes.Where(node => !(node is Wire)));
                }

                // Loop through nodes in the opposite topological order to eliminate dead code nodes in this structure
                for (var i = nodes.Count - 1; i >= 0; i--)
                {
                    var node = nodes[i];

                    bool canEliminate;
                    if (!IsNodePotentialDeadCodeMap.TryGetValue(node.UniqueId, out canEliminate))
                    {
                        canEliminate = CanEliminateNode(node);

                        // Primitives inside a structure whose type name is HighThroughputFrame are
                        // always kept. The comparison is by type name only.
                        if (structure.GetType().Name.Equals("HighThroughputFrame") && node is Primitive)
                        {
                            canEliminate = false;
                        }

                        IsNodePotentialDeadCodeMap.Add(node.UniqueId, canEliminate);
                    }

                    // Try to eliminate the node and its potential dead code downstream nodes
                    if (canEliminate)
                    {
                        // Eliminate all nodes with no connected outputs
                        if (!HasAnyConnectedOutput(node))
                        {
                            EliminateNode(node);
                            didRemove = true;
                            // A removed node is neither recursed into nor downgraded.
                            continue;
                        }
                        else if (!ConnectedToPotentialDeadOutputNodesOnly(node))
                        {
                            // At least one consumer is live, so this node is live. Upstream nodes
                            // visited later in the same pass will see that.
                            IsNodePotentialDeadCodeMap[node.UniqueId] = false;
                        }
                    }

                    var nestedStructure = node as Structure;
                    if (nestedStructure != null)
                    {
                        // Nested structures get a full first traversal only on the first pass of
                        // this loop. On later passes they are rescanned only when one of their
                        // output border nodes changes status or loses its last connection.
                        didRemove = EliminateDeadCode(nestedStructure, isFirstLoopIteration) || didRemove;
                    }
                }

                isFirstLoopIteration = false;

                var potentialNodesForRemoval = new List<BorderNode>(0);

                // Remove potential dead code paired l/r border node pairs from right to left
                for (var i = structure.BorderNodes.Count - 1; i >= 0; i--)
                {
                    var leftBorderNode = structure.BorderNodes[i];

                    if (BorderNode.IsInput(leftBorderNode))
                    {
                        bool canEliminate;
                        if (!IsNodePotentialDeadCodeMap.TryGetValue(leftBorderNode.UniqueId, out canEliminate))
                        {
                            canEliminate = CanEliminateBorderNode(leftBorderNode);
                            IsNodePotentialDeadCodeMap.Add(leftBorderNode.UniqueId, canEliminate);
                        }

                        var tunnel = leftBorderNode as Tunnel;
                        if (tunnel != null)
                        {
                            if (canEliminate)
                            {
                                // Eliminate a BorderNode with no connected outputs
                                if (!HasAnyConnectedOutput(leftBorderNode))
                                {
                                    EliminateTunnel(tunnel);
                                    didRemove = true;
                                }
                                else if (!ConnectedToPotentialDeadOutputNodesOnly(leftBorderNode))
                                {
                                    IsNodePotentialDeadCodeMap[leftBorderNode.UniqueId] = false;
                                }
                            }
                        }
                        else
                        {
                            var rightBorderNode = GetOutputPairedBorderNode(leftBorderNode);
                            if (rightBorderNode != null)
                            {
                                if (canEliminate)
                                {
                                    canEliminate = ConnectedToPotentialDeadOutputNodesOnly(leftBorderNode);
                                    IsNodePotentialDeadCodeMap[leftBorderNode.UniqueId] = canEliminate;
                                }

                                if (canEliminate)
                                {
                                    // If the right border node, which is connected to the left border node, 
                                    // has also been determined to be potential dead code, then it and the left 
                                    // border node should both be eliminated.
                                    if (IsNodePotentialDeadCodeMap[rightBorderNode.UniqueId])
                                    {
                                        // If any output border node of this structure is still
                                        // only potentially dead, a shift-register pair is not
                                        // removed yet. Its right register could still feed that
                                        // output.
                                        if (!hasPotentialDeadOutputs)
                                        {
                                            potentialNodesForRemoval.Add(leftBorderNode);
                                        }
                                    }
                                    else
                                    {
                                        IsNodePotentialDeadCodeMap[leftBorderNode.UniqueId] = false;
                                    }
                                }
                                else if (IsNodePotentialDeadCodeMap[rightBorderNode.UniqueId])
                                {
                                    // If the left border node is not potential dead, but the right border node is, we have to update the right 
                                    // border node's dead code potential status so it won't be removed in the next loop iteration.
                                    IsNodePotentialDeadCodeMap[rightBorderNode.UniqueId] = false;
                                    // Downgrading the right register can make nodes that feed it
                                    // live again. Another pass is needed to propagate that before
                                    // anything else is removed.
                                    shouldTraverse = true;
                                }
                            }
                        }
                    }
                }

                // Pairs are removed only when no right register was downgraded in this pass.
                // Otherwise the map changed and the pass repeats first, so no pair is removed on
                // stale information.
                if (!shouldTraverse && potentialNodesForRemoval.Count > 0)
                {
                    shouldTraverse = true;
                    didRemove = true;

                    foreach (var leftBorderNode in potentialNodesForRemoval)
                    {
                        EliminatePairedBorderNodes(leftBorderNode);
                    }
                }
            } while (shouldTraverse);

            return didRemove;
        }

        private static void EliminateNode(Node nodeToBeDeleted)
        {
            // Create order connections from nodeToBeDeleted's upstream nodes to its downstream nodes
            foreach (var node in nodeToBeDeleted.OrderDownstreamNodes)
            {
                // This must run before the removal below, because unwiring drops the order and
                // data links it reads.
                CreateNecessaryOrderConnections(nodeToBeDeleted, node);
            }

            nodeToBeDeleted.RemoveFromGraphWithUnwire();
        }

        private static void EliminatePairedBorderNodes(BorderNode leftBorderNode)
        {
            // Create order connections from leftBorderNode's upstream nodes to its downstream nodes
            CreateNecessaryOrderConnections(leftBorderNode, leftBorderNode.ParentStructure);

            // Delete the output border node
            GetOutputPairedBorderNode(leftBorderNode).RemoveFromGraphWithUnwire();

            // Delete the input border node
            leftBorderNode.RemoveFromGraphWithUnwire();
        }

        private static void EliminateTunnel(Tunnel tunnel)
        {
            // Create order connections from tunnel's upstream nodes to its downstream nodes
            // Do not have to worry about border node support since tunnels are pseudo border nodes
            if (BorderNode.IsInput(tunnel))
            {
                // Only an input tunnel carries data into the structure. An output tunnel is
                // removed only when it has no consumers, so it has no ordering to hand on.
                CreateNecessaryOrderConnections(tunnel, tunnel.ParentStructure);
            }

            tunnel.RemoveFromGraphWithUnwire();
        }

        private bool ConnectedToPotentialDeadOutputNodesOnly(Node node)
        {
            foreach (var terminal in node.ConnectedOutputs)
            {
                var targetTerminals = WiringHelpers.GetImmediateSinkTerminals(terminal);
                foreach (var target in targetTerminals)
                {
                    var targetParentNode = target.ParentNode;
                    bool isNodePotentialDeadCode;
                    // A sink that is not in the map yet reads as false (the default for bool), so
                    // an unvisited downstream node counts as live. This errs toward keeping code.
                    IsNodePotentialDeadCodeMap.TryGetValue(targetParentNode.UniqueId, out isNodePotentialDeadCode);

                    if (!isNodePotentialDeadCode)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        #region IDfirTransform Requirements

        /// <summary>
        /// Removes dead code, including any unnecessary <see cref="BorderNode"/>s
        /// </summary>
        /// <param name="dfirRoot">Graph to perform dead code elimination on</param>
        /// <param name="cancellationToken">Cancellation token signaling if the transform should cancel
        /// prior to completion.</param>
        public void Execute(DfirRoot dfirRoot, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                NationalInstruments.Compiler.CompileCanceledException.ThrowIt();
            }

            EliminateDeadCode(dfirRoot);
        }

        #endregion IDfirTransform Requirements
    }
}
