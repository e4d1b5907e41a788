/*
 * Hoists loop-invariant nodes out of loops and rewires the connections that cross each loop's
 * border. Execute checks cancellation, then collects the permeable structures beneath the root in
 * post-order, so inner loops come before the loops that enclose them. Each one is then processed
 * in turn. For each structure, a synthetic executor over its first diagram starts from the initial
 * nodes and the sinks of non-auto-indexed input tunnels, plus LoopMax for decomposed For loops. It
 * fires only nodes that the nested selector accepts, and every fired node joins a group. That
 * group is moved before the structure unless it holds only wires and constants.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// LICM — moves loop-invariant Dataflow Primitives out of loops.
    /// </summary>
    public class LoopInvariantCodeMotion : IDfirTransform
    {
        /// <summary>
        /// Executes the transform.
        /// </summary>
        /// <param name="dfirRoot">Root of Dataflow IR.</param>
        /// <param name="cancellationToken">Canceled means ThrowIfCanceled.</param>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
                return;
            }

            MoveLoopInvariantCode(dfirRoot);
        }

        /// <summary>
        /// Processing inner loops first lets nodes hoisted out of an inner loop be reconsidered for
        /// hoisting out of the enclosing loop.
        /// </summary>
        private void MoveLoopInvariantCode(Structure structure)
        {
            List<Structure> structureList = new List<Structure>();
            GetPermeableStructuresInnerToOuter(structure, structureList);

            foreach (Structure structure2 in structureList)
            {
                MoveInvariantNodes(structure2);
            }
        }

        private static void GetPermeableStructuresInnerToOuter(Structure structure, List<Structure> structureList)
        {
            foreach (var diagram in structure.Diagrams)
            {
                foreach (var nestedStructure in diagram.Nodes.OfType<Structure>())
                {
                    GetPermeableStructuresInnerToOuter(nestedStructure, structureList);
                    // Checking after the recursive call is what places every nested structure
                    // ahead of its parent in the list; the root passed in is never itself added.
                    if (IsPermeableStructure(nestedStructure))
                    {
                        structureList.Add(nestedStructure);
                    }
                }
            }
        }

        private static bool IsPermeableStructure(Structure structure)
        {
            // Any Loop is permeable by default, but a ForLoop overrides this and is permeable only
            // when its zero-N attribute is true.
            bool isPermeable = structure is Loop;
            var forLoop = structure as ForLoop;
            if (forLoop != null) // For loop must have LoopMax rewired in order to ensure the option to ignore MaxIter
            {
                isPermeable = IsForLoopLoopMaxRewired(forLoop);
            }

            return isPermeable;
        }

        private void FireSinks(DiagramSyntheticExecutor syntheticExecutor, BorderNode borderNode)
        {
            Log.Assert(2104768479, borderNode.Direction == Direction.Input, "Output border node isn't expected here");
            IEnumerable<Terminal> immediateSinkTerminals = WiringHelpers.GetImmediateSinkTerminals(borderNode.GetInnerTerminal());
            foreach (var sinkNode in immediateSinkTerminals)
            {
                Node sinkParentNode = sinkNode.ParentNode;
                // A sink on an output border node is replaced by the structure or diagram
                // associated with that terminal, and diagram sinks are not fired.
                if (sinkParentNode is BorderNode outputBorderNode)
                {
                    sinkParentNode = outputBorderNode.GetAssociatedStructureOrDiagram(sinkNode);
                }
                if (sinkParentNode is not Diagram)
                {
                    syntheticExecutor.SyntheticallyFireInitialNode(sinkParentNode);
                }
            }
        }
        private void MoveInvariantNodes(Structure structure)
        {
            var loopInvariantNodeGroup = new NodeGroup();
            // Only the first diagram of the structure is analyzed.
            var diagramSyntheticExecutor = new DiagramSyntheticExecutor(structure.Diagrams.First(), new LoopInvariantNodeSelector());
            diagramSyntheticExecutor.EnqueueAllInitialNodes();

            foreach (var tunnel in structure.Tunnels)
            {
                // Auto-indexed tunnels are skipped because they yield a different element each
                // iteration, and tunnels with an unconnected inner terminal feed nothing to fire.
                if (BorderNode.IsInput(tunnel) && !tunnel.IsAutoIndexed && tunnel.GetInnerTerminal().IsConnected)
                {
                    FireSinks(diagramSyntheticExecutor, tunnel);
                }
            }

            var forLoop = structure as ForLoop;
            // LoopMax sinks count as invariant only when LoopMax is wired inside the loop and the
            // loop carries the wire-N attribute.
            if (forLoop != null && forLoop.LoopMax.InnerTerminal.IsConnected && IsForLoopDecomposed(forLoop))
            {
                FireSinks(diagramSyntheticExecutor, forLoop.LoopMax as BorderNode);
            }

            // The executor returns nodes one at a time until it returns null, and each returned
            // node joins the group.
            Node node = diagramSyntheticExecutor.SyntheticallyFireNextNode();

            while (node != null)
            {
                loopInvariantNodeGroup.AddNode(node);

                node = diagramSyntheticExecutor.SyntheticallyFireNextNode();
            }

            // A group made only of wires and constants, or an empty one, is left in place.
            if (ShouldMoveNodeGroup(loopInvariantNodeGroup))
            {
                MoveNodeGroupBeforeStructure(loopInvariantNodeGroup, structure);
            }
        }

        private static bool IsForLoopLoopMaxRewired(ForLoop forLoop)
        {
            return GetSparseAttributeTokenIfPresent(ForLoopHandleZeroNTransform.TokenName, forLoop);
        }

        private static bool IsForLoopDecomposed(ForLoop forLoop)
        {
            return GetSparseAttributeTokenIfPresent(ForLoopWireNTransform.TokenName, forLoop);
        }

        private static bool GetSparseAttributeTokenIfPresent(AttributeDescriptor attributeTokenName, ForLoop forLoop)
        {
            // False when the root has no such named token or this loop stores no value for it.
            if (forLoop.DfirRoot.HasNamedBaseAttributeToken(attributeTokenName))
            {
                var sparseAttributeToken = forLoop.DfirRoot.GetNamedSparseAttributeToken<bool>(attributeTokenName);
                if (forLoop.HasAttributeStorage(sparseAttributeToken))
                {
                    return forLoop.GetAttribute(sparseAttributeToken);
                }
            }

            return false;
        }

        private static bool ShouldMoveNodeGroup(NodeGroup group)
        {
            foreach (var node in group.Nodes)
            {
                if (node is not Wire and not Constant)
                {
                    return true;
                }
            }

            return false;
        }

        private static void MoveNodeGroupBeforeStructure(NodeGroup loopInvariantNodeGroup, Structure structure)
        {
            Diagram parentDiagram = structure.ParentDiagram;
            var removedOrderConnections = new HashSet<OrderConnection>();
            var connectionMap = new Dictionary<Terminal, Terminal>();
            // Handle Nodes
            parentDiagram.DisconnectAndMove(loopInvariantNodeGroup, connectionMap, removedOrderConnections);

            // Handle Wires
            foreach (var connection in connectionMap)
            {
                // Whichever terminal of the pair is an input is treated as the outer side, and the
                // other terminal as the inner side.
                Terminal outerTerminal = connection.Key.IsInput ? connection.Key : connection.Value;
                Terminal innerTerminal = connection.Key.IsInput ? connection.Value : connection.Key;
                var wire = (Wire)innerTerminal.ParentNode;

                // A wire that moved with the group can be reconnected directly to the outer
                // terminal.
                if (loopInvariantNodeGroup.Contains(wire))
                {
                    WiringHelpers.WireTogether(innerTerminal, outerTerminal);
                }
                else
                {
                    // Otherwise the wire stays inside the loop, so the moved node is fed from
                    // outside: from LoopMax's immediate outer source when the wire comes from
                    // LoopMax, or else from the ultimate source behind the wire's input.
                    Terminal sourceTerminal = wire.SourceTerminal;
                    LoopMax loopMax = sourceTerminal.ConnectedTerminal.ParentNode as LoopMax;

                    WiringHelpers.WireTogether(loopMax is not null ? WiringHelpers.GetImmediateSourceTerminal(loopMax.OuterTerminal) : WiringHelpers.GetUltimateSourceTerminal(sourceTerminal.ConnectedTerminal), outerTerminal);
                    wire.RemoveOutput(innerTerminal);

                    // Once only the source terminal remains, the wire has no sinks and is removed.
                    if (wire.Terminals.Count == 1)
                    {
                        sourceTerminal.Disconnect();
                        wire.RemoveFromGraph();
                    }
                }
            }
        }

        private sealed class LoopInvariantNodeSelector : INodeSelector
        {
            /// <summary>
            /// Returns the index of the first node that neither relies on runtime state nor causes
            /// runtime side effects, or -1 when there is no such node.
            /// </summary>
            public int Select(IReadOnlyList<Node> nodeList)
            {
                for (int index = 0; index < nodeList.Count; index++)
                {
                    var node = nodeList.ElementAt(index);
                    if (!node.RuntimeBehavior.ReliesOnRuntimeState() && !node.RuntimeBehavior.CausesRuntimeSideEffects())
                    {
                        return index;
                    }
                }

                return -1;
            }
        }
    }
}
