using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.LabVIEW.DFIRTransforms;

namespace NationalInstruments.LabVIEW.DFIR.Transforms.Optimization
{
    /// <summary>
    /// Loop Invariant Code Motion transform implements optimization for structures.
    /// This optimization moves nodes outside the structure boundary given a certain set of optimizable node conditions.
    /// </summary>
    public class LoopInvariantCodeMotion : IDFIRTransform
    {
        /// <summary>
        /// Gets or sets the modified nodes attribute token.
        /// </summary>
        /// <dfirvalue type="SparseAttributeToken&lt;Bool&gt;"></dfirvalue>
        /// <value>The modified nodes attribute token.</value>
        internal SparseAttributeToken<bool> ModifiedNodesAttributeToken { get; set; }

        /// <summary>
        /// Executes the transform on the specified dfir vi.
        /// </summary>
        /// <param name="dfirVI">The dfir VI.</param>
        public void Execute(VirtualInstrument dfirVI)
        {
            ModifiedNodesAttributeToken = dfirVI.GetOrCreateNamedSparseAttributeToken<bool>(DFIRTransformNodeMarkingToken.TokenName);
            MoveLoopInvariantCode(dfirVI);
        }

        /// <summary>
        /// Moves the loop invariant code out of all nested permeable structures.
        /// </summary>
        /// <param name="structure">The structure whose code to loop at for optimization opportunities.</param>
        private void MoveLoopInvariantCode(Structure structure)
        {
            var structureList = new List<Structure>();
            // Children are added before their parent, so the innermost loops are handled first.
            // Code hoisted from an inner loop can then be hoisted again from its outer loop.
            GetPermeableStructuresInnerToOuter(structure, structureList);
            foreach (var innerLoop in structureList)
            {
                MoveInvariantNodes(innerLoop);
            }
        }

        private static void GetPermeableStructuresInnerToOuter(Structure structure, List<Structure> structureList)
        {
            foreach (var diagram in structure.Diagrams)
            {
                foreach (var childStructure in diagram.Nodes.OfType<Structure>())
                {
                    // Recursion also descends into structures that are not permeable, so loops
                    // nested inside them are still found.
                    GetPermeableStructuresInnerToOuter(childStructure, structureList);
                    if (IsPermeableStructure(childStructure))
                    {
                        structureList.Add(childStructure);
                    }
                }
            }
        }

        private static bool IsPermeableStructure(Structure structure)
        {
            var isPermeableStructure = structure is Loop;
            var forLoop = structure as ForLoop;
            if (forLoop != null)
            {
                // A ForLoop qualifies only after it has been marked by the zero-N handling.
                // Otherwise code run by a loop that iterates zero times could be hoisted and run
                // anyway.
                isPermeableStructure = IsForLoopLoopMaxRewired(forLoop);
            }

            return isPermeableStructure;
        }

        private readonly Func<IList<Node>, Node> _loopInvariantNodeSelector = readyVector =>
        {
            foreach (var node in readyVector)
            {
                // Only nodes that neither read runtime state nor cause side effects are ever
                // selected. Everything the executor fires therefore gives the same result on every
                // iteration.
                if (!node.ReliesOnRuntimeState && !node.CausesRuntimeSideEffects)
                {
                    return node;
                }
            }

            return null;
        };

        /// <summary>
        /// Moves the invariant nodes outside of a structure's boundary.
        /// </summary>
        /// <param name="structure">The structure whose invariant nodes to move.</param>
        private void MoveInvariantNodes(Structure structure)
        {
            // Gather up the loop invariant nodes that feed into the structure

            var loopInvariantNodeGroup = new NodeGroup();

            var synthetic = new SyntheticExecutor(_loopInvariantNodeSelector);

            foreach (var tunnel in structure.Tunnels)
            {
                // Auto-indexed tunnels give a different element on each iteration, so they are not
                // treated as invariant sources.
                if (BorderNode.IsInput(tunnel) && !tunnel.IsAutoIndexed && tunnel.GetInnerTerminal(0, 0).IsConnected)
                {
                    var innerNode = tunnel.GetInnerTerminal(0, 0).ConnectedTerminal.ParentNode;
                    synthetic.FireInitialNode(innerNode);
                }
            }

            // N is treated as an invariant input only after the loop has been decomposed. Nodes
            // that use N can then be hoisted.
            if (structure is ForLoop forLoop && forLoop.LoopMax.GetInnerTerminal(0, 0).IsConnected && IsForLoopDecomposed(forLoop))
            {
                var innerNode = forLoop.LoopMax.GetInnerTerminal(0, 0).ConnectedTerminal.ParentNode;

                synthetic.FireInitialNode(innerNode);
            }

            // Firing the loop's first diagram also allows nodes with no inputs, such as constants,
            // to be selected.
            synthetic.FireInitialNode(structure.Diagrams[0]);

            var nextNode = synthetic.FireNextNode();
            while (nextNode != null)
            {
                loopInvariantNodeGroup.AddNode(nextNode);
                nextNode = synthetic.FireNextNode();
            }

            // Find the opportunity to move this node tree outside the structure
            if (ShouldMoveNodeGroup(loopInvariantNodeGroup))
            {
                MoveNodeGroupBeforeStructure(loopInvariantNodeGroup, structure);
            }

            // The border nodes are marked even when nothing was moved.
            foreach (var node in structure.BorderNodes)
            {
                node.SetAttribute(ModifiedNodesAttributeToken, true);
            }
        }

        /// <summary>
        /// Determines whether [is for loop loop max rewired] [the specified for loop].
        /// </summary>
        /// <param name="forLoop">Source For Loop.</param>
        /// <returns>
        ///   <c>true</c> if [is for loop loop max rewired] [the specified for loop]; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsForLoopLoopMaxRewired(ForLoop forLoop)
        {
            return GetSparseAttributeTokenIfPresent("DFIRTransformForLoopHandleZeroN", forLoop);
        }

        /// <summary>
        /// Determines whether [is for loop decomposed] [the specified for loop] [consumes from FOR Loop N terminal].
        /// </summary>
        /// <param name="forLoop">Source For Loop.</param>
        /// <returns>
        ///   <c>true</c> if [is for loop decomposed] [the specified for loop] [consumes from FOR Loop N terminal]; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsForLoopDecomposed(ForLoop forLoop)
        {
            return GetSparseAttributeTokenIfPresent("DFIRTransformForLoopWireN", forLoop);
        }

        private static bool GetSparseAttributeTokenIfPresent(string attributeTokenName, ForLoop forLoop)
        {
            if (forLoop.VI.HasNamedBaseAttributeToken(attributeTokenName))
            {
                var sparseAttributeToken = forLoop.VI.GetNamedSparseAttributeToken<bool>(attributeTokenName);
                if (forLoop.HasAttribute(sparseAttributeToken))
                {
                    return forLoop.GetAttribute<bool>(sparseAttributeToken);
                }
            }

            // A false result is returned when either the token or the attribute is missing.
            return false;
        }

        /// <summary>
        /// Determines whether [should move node group] [the specified group].
        /// </summary>
        /// <param name="group">The group.</param>
        /// <returns>
        ///   <c>true</c> if [should move node group] [the specified group]; otherwise, <c>false</c>.
        /// </returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private bool ShouldMoveNodeGroup(NodeGroup group)
        {
            foreach (var node in group.Nodes)
            {
                // A group holding only wires and constants is left in place, since hoisting it
                // gains nothing.
                if (!(node is Wire) && !(node is Constant))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Moves the node group above the source.
        /// </summary>
        /// <param name="loopInvariantNodeGroup">Loop Invariant Node Group.</param>
        /// <param name="structure">Source Structure.</param>
        private void MoveNodeGroupBeforeStructure(NodeGroup loopInvariantNodeGroup, Structure structure)
        {
            // The nodes on both sides of the group's boundary are marked before the move, while
            // the old connections still exist.
            foreach (var terminal in loopInvariantNodeGroup.PerimeterTerminals)
            {
                terminal.ParentNode.SetAttribute(ModifiedNodesAttributeToken, true);

                if (terminal.IsConnected)
                {
                    terminal.ConnectedTerminal.ParentNode.SetAttribute(ModifiedNodesAttributeToken, true);
                }
            }

            foreach (var diagram in structure.Diagrams)
            {
                diagram.SetAttribute(ModifiedNodesAttributeToken, true);
            }

            structure.ParentDiagram.SetAttribute(ModifiedNodesAttributeToken, true);

            // We should connect the relocated node Input terminals to their
            // previous source. If the perimeter Wire was moved along with the group,
            // we wire the terminals to each other directly. Otherwise we wire the
            // outer source (the Loop N source for a Loop Max) to the relocated node
            // and remove the output from the perimeter Wire.

            var enclosingDiagram = structure.ParentDiagram;

            var movedNodes = new HashSet<OrderConnection>();
            var origToDup = new Dictionary<Terminal, Terminal>();
            enclosingDiagram.DisconnectAndMove(loopInvariantNodeGroup, origToDup, movedNodes);

            foreach (var atom in origToDup)
            {
                // Decide if we should rewire this terminal back to the source
                var outTerm = Terminal.IsInput(atom.Key) ? atom.Key : atom.Value;
                var inTerm = Terminal.IsInput(atom.Key) ? atom.Value : atom.Key;
                // The input end of each pair is assumed to lie on a wire.
                var perimeterWire = (Wire)inTerm.ParentNode;

                // When the boundary wire moved together with the group, the two cut ends are
                // joined directly.
                var shouldWire = loopInvariantNodeGroup.Contains(perimeterWire);

                if (shouldWire)
                {
                    inTerm.WireTo(outTerm);
                }

                // Decide if we should connect to the FOR Loop Max connection and decompose this loop
                else if (!shouldWire)
                {
                    var leftTerm = perimeterWire.Terminals.First(Terminal.IsInput);
                    Terminal loopMaxTerm = null;

                    // When the wire was fed by LoopMax, the node is wired to the immediate source
                    // of LoopMax's outer terminal, so no new wire or node is created.
                    var loopMax = leftTerm.ConnectedTerminal.ParentNode as LoopMax;
                    if (loopMax != null)
                    {
                        /*
                         * This is the case in which we want to decompose a FOR Loop N wire. We avoid creating a new
                         * Wire or CreateArray node by doing the following.
                         */
                        loopMaxTerm = Terminal.GetImmediateSourceTerminal(loopMax.GetOuterTerminal(0));
                    }
                    else
                    {
                        // For any other source, the moved node is wired to the immediate source
                        // of the tunnel's outer terminal, on the enclosing diagram.
                        loopMaxTerm = Terminal.GetImmediateSourceTerminal(((BorderNode)leftTerm.ConnectedTerminal.ParentNode).GetOuterTerminal(0));
                    }

                    loopMaxTerm.WireTo(outTerm);
                    perimeterWire.DestroyOutput(inTerm);

                    // When only the input end remains, the wire has no readers left, so it is
                    // detached and destroyed.
                    if (perimeterWire.Terminals.Count == 1)
                    {
                        leftTerm.Disconnect();
                        perimeterWire.Destroy();
                    }
                }
            }
        }
    }
}
