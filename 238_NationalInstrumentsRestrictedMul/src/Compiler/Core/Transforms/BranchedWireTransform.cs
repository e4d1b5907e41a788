namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using NationalInstruments.Compiler;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Dfir;
    using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
    using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
    using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

    /// <summary>
    /// Tranform to handle branched wires on reference nodes.
    /// </summary>
    public class BranchedWireTransform : IAsyncDfirTransform
    {
        /// <summary>
        /// Executes the transform to handle branching wires and branching reference nodes.
        /// </summary>
        /// <param name="dfirRoot">The DfirRoot.</param>
        /// <param name="cancellationToken">The cancellation token from the compile system to call if periodic checks for cancelling the compile are needed.</param>
        /// <returns>The asynchronous task.</returns>
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
            {
                // The compile engine might have already reported fatal errors during PerformBasicCorrectness or earlier transforms.
                // There may be incorrect attributes in the PSDG, so abandon this transform.
                return;
            }

            await HandleBranchedWiresAsync(dfirRoot, cancellationToken);
        }

        #region Branched Signals

        /// <summary>
        /// Iterates through all graph wires calling the correct branch node handling method
        /// for a given graph wire if it has multiple branches.
        /// </summary>
        /// <param name="dfirRoot">The DfirRoot.</param>
        /// <param name="cancellationToken">The cancellation token from the compile system to call if periodic checks for cancelling the compile are needed.</param>
        /// <returns>The task that completes after the operation has completed.</returns>
        private static Task HandleBranchedWiresAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // The wires are snapshotted into an array because the loop removes wires and creates
            // new ones. Wires created by this pass are therefore never revisited. Wires with
            // errors and wires fed by a parameter port are left untouched.
            Wire[] wires = dfirRoot.BlockDiagram.GetAllNodes()
                                   .OfType<Wire>()
                                   .Where(wire => !wire.HasAnyErrors() && !IsSourcedByParameterPort(wire))
                                   .ToArray();

            foreach (var wire in wires)
            {
                // Cancellation is checked once per wire, so a cancelled compile can stop partway
                // through the graph.
                cancellationToken.ThrowIfCanceled();
                if (HandleCandidateWire(wire))
                {
                    // Each handler has already attached the source and destination terminals to
                    // new wires, so the original wire is dropped only when a handler reports a
                    // change.
                    wire.RemoveFromGraph();
                }
            }

            // All the work above is synchronous, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Only the first connected input's immediate source is examined to decide whether the wire
        /// is fed by a parameter port.
        /// </summary>
        private static bool IsSourcedByParameterPort(Wire wire) => wire.ConnectedInputs.Select(t => t.GetImmediateSourceTerminal()).First().ParentNode is DataAccessor acc && BehavioralSimulationUtilities.IsParameterPort(acc);

        /// <summary>
        /// Handle a candidate wire to see if it needs branching
        /// </summary>
        /// <param name="wire">The candidate wire</param>
        /// <returns>True if a wire needed modification, false if no modification happened.</returns>
        private static bool HandleCandidateWire(Wire wire)
        {
            var graph = wire.ParentDiagram;
            var sourceModelIdCollection = wire.SourceModelIds;
            var type = wire.SourceTerminal.DataType;
            var upstreamNodeDfirTerminal = wire.SourceTerminal.ConnectedTerminal;

            // The destination terminals are captured before any handler rewires them. The handlers
            // rely on this list, and its first entry, staying in the original order.
            var connectedOutputTerminals = wire.ConnectedOutputs.Select(wireTerminal => wireTerminal.ConnectedTerminal).ToList();

            if (wire.ConnectedOutputs.Count > 1)
            {
                // 1 Input & more than 1 output: Branch with upstream nodes
                var constant = TryGetUpstreamConstant(wire.SourceTerminal);
                // A constant source is duplicated per destination instead of being routed through
                // a branch node. This is checked before the conversion cases.
                if (constant != null)
                {
                    HandleBranchWithUpstreamConstant(constant, connectedOutputTerminals, sourceModelIdCollection);
                    return true;
                }

                // If the conversion's input does not trace back to a constant, the handler returns
                // false. Control then falls through to the next check and, in the end, to an
                // ordinary branch node.
                if (upstreamNodeDfirTerminal.ParentNode is ToFixedPointPrimitive conversionBullet
                    && HandleBranchWithUpstreamToFxpBullet(conversionBullet, connectedOutputTerminals, sourceModelIdCollection))
                {
                    return true;
                }

                if (upstreamNodeDfirTerminal.ParentNode is ToComplexFixedPointPrimitive conversionComplexBullet
                    && HandleBranchWithUpstreamToComplexFxpBullet(conversionComplexBullet, connectedOutputTerminals, sourceModelIdCollection))
                {
                    return true;
                }

                // Handle a branch of at least one input with more than 1 output
                CreateBranchNode(graph, upstreamNodeDfirTerminal, connectedOutputTerminals, sourceModelIdCollection, type);
                return true;
            }
            else if (wire.ConnectedOutputs.Count == 1 && upstreamNodeDfirTerminal.ParentNode is DataAccessor && connectedOutputTerminals.First().ParentNode is DataAccessor)
            {
                // We are putting a branch node on this wire because it has a single output and its source terminal is owned by a reference node
                // i.e. a read node > branch node > write node.
                CreateBranchNode(graph, upstreamNodeDfirTerminal, connectedOutputTerminals, sourceModelIdCollection, type);
                return true;
            }

            // Default return value
            return false;
        }

        /// <summary>
        /// Split a wire with a branch node
        /// </summary>
        /// <param name="parentDiagram">Diagram that will contain the branch nodes and wires</param>
        /// <param name="upstreamNodeDfirTerminal">Will this terminal connect to the BranchNode InTerminal</param>
        /// <param name="downstreamNodeTerminals">Will connect these terminals to BranchNode OutTerminal(s)</param>
        /// <param name="wireSourceId">SID that is associated with the wire so the wires future copies maintain SID connections</param>
        /// <param name="wireType">Data type of the wire</param>
        private static void CreateBranchNode(Diagram parentDiagram, Terminal upstreamNodeDfirTerminal, List<Terminal> downstreamNodeTerminals, SourceModelIdCollection wireSourceId, ValriTor wireType)
        {
            // One out terminal is created per destination. In the data-accessor case this is a
            // single out terminal.
            BranchNode branchNode = BranchNode.Create(parentDiagram, (uint)downstreamNodeTerminals.Count);
            branchNode.SetSourceModelIds(wireSourceId);

            // on the reference data flow branch node set all data type terminals to the data type of the wire
            branchNode.SetAllDataTypes(wireType);

            // On the reference data flow branch node set all data type terminals to the reference branch source model id
            // For example, Main Tap Node/Output Port. Set both of the terminals of the branch node to the source model id

            foreach (Terminal terminal in branchNode.Terminals)
            {
                terminal.SetSourceModelIds(wireSourceId);
            }

            // initialize the branch node for compilation
            branchNode.InitializeActorAttributes($"Branch_{upstreamNodeDfirTerminal.ParentNode.SourceIdForDebugging.SourceModelId}");

            // Put the original upstream node terminal on a wire to the InTerminal on the branch node.
            Wire upstreamNodeFanOutWire = Wire.Create(parentDiagram, upstreamNodeDfirTerminal, branchNode.InTerm);
            upstreamNodeFanOutWire.SetSourceModelIds(wireSourceId);
            upstreamNodeFanOutWire.SetAllDataTypes(wireType);
            // Each branch terminal takes the name of the terminal it now stands in for.
            branchNode.InTerm.SetupDfirTerminal(true, upstreamNodeDfirTerminal.Name);

            // put the output terminals from the branch node on a wire then to the downstreawm node terminals
            int idx = 0;
            // idx keeps out terminal order aligned with the order of downstreamNodeTerminals.
            foreach (Terminal downstreamNodeTerminal in downstreamNodeTerminals)
            {
                Wire downstreamNodeFanOutWire = Wire.Create(parentDiagram, branchNode.OutTerm(idx), downstreamNodeTerminal);
                downstreamNodeFanOutWire.SetSourceModelIds(wireSourceId);
                downstreamNodeFanOutWire.SetAllDataTypes(wireType);
                branchNode.OutTerm(idx).SetupDfirTerminal(true, downstreamNodeTerminal.Name);
                idx++;
            }
        }

        /// <summary>
        /// Put a branch on a constant and down stream nodes connected to it.
        /// </summary>
        /// <param name="originalConstant">The original constant</param>
        /// <param name="connectedOutputTerminals">All the downstream node terminals that should be connected.</param>
        /// <param name="wireSourceId">SID that will be associated with the wire so the wires future copies maintain SID connections</param>
        private static void HandleBranchWithUpstreamConstant(Constant originalConstant, List<Terminal> connectedOutputTerminals, SourceModelIdCollection wireSourceId)
        {
            // The first destination keeps the original constant. Only the remaining destinations
            // get copies, so three destinations give the original plus two copies.
            var outputWire = Wire.Create(originalConstant.ParentDiagram, originalConstant.OutputTerminal, connectedOutputTerminals.First());
            outputWire.SetSourceModelIds(wireSourceId);
            outputWire.SetAllDataTypes(originalConstant.DataType);

            var nodesToCopy = new List<Node> { originalConstant };

            // ValriTor.Unset means the copied constants keep their own output type.
            CopyUpstreamNodesAndConnect(connectedOutputTerminals.Skip(1), wireSourceId, nodesToCopy, ValriTor.Unset);
        }

        /// <summary>
        /// Put a branch on a FXP Conversion bullet node and down stream nodes connected to it.
        /// </summary>
        /// <param name="conversionBullet">The original FXP conversion bullet</param>
        /// <param name="downstreamNodeTerminals">All the downstream node terminals that should be connected.</param>
        /// <param name="wireSourceId">SID that will be associated with the wire so the wires future copies maintain SID connections</param>
        /// <returns>True if the branch completed, false otherwise.</returns>
        private static bool HandleBranchWithUpstreamToFxpBullet(ToFixedPointPrimitive conversionBullet, List<Terminal> downstreamNodeTerminals, SourceModelIdCollection wireSourceId)
        {
            var constant = TryGetUpstreamConstant(conversionBullet.ValueInTerminal);
            if (constant == null)
            {
                return false;
            }

            var outputWire = Wire.Create(conversionBullet.ParentDiagram, conversionBullet.ValueOutTerminal, downstreamNodeTerminals.First());
            outputWire.SetSourceModelIds(wireSourceId);
            outputWire.SetAllDataTypes(conversionBullet.ValueOutTerminal.DataType);

            // Order is important. Constant is before FxP conversion in list.
            var nodesToCopy = new List<Node> { constant, conversionBullet };

            // The type override applies to the copied conversion output, matching the original
            // FixedPointTerminal.
            CopyUpstreamNodesAndConnect(downstreamNodeTerminals.Skip(1), wireSourceId, nodesToCopy, conversionBullet.ValueOutTerminal.DataType);

            return true;
        }

        /// <summary>
        /// Put a branch on a Complex FXP Conversion bullet node and down stream nodes connected to it.
        /// </summary>
        /// <param name="conversionBullet">The original FXP conversion bullet</param>
        /// <param name="downstreamNodeTerminals">All the downstream node terminals that should be connected.</param>
        /// <param name="wireSourceId">SID that will be associated with the wire so the wires future copies maintain SID connections</param>
        /// <returns>True if the branch completed, false otherwise.</returns>
        private static bool HandleBranchWithUpstreamToComplexFxpBullet(ToComplexFixedPointPrimitive conversionBullet, List<Terminal> downstreamNodeTerminals, SourceModelIdCollection wireSourceId)
        {
            var constant = TryGetUpstreamConstant(conversionBullet.ValueInTerminal);
            if (constant == null)
            {
                return false;
            }

            var outputWire = Wire.Create(conversionBullet.ParentDiagram, conversionBullet.ValueOutTerminal, downstreamNodeTerminals.First());
            outputWire.SetSourceModelIds(wireSourceId);
            outputWire.SetAllDataTypes(conversionBullet.ValueOutTerminal.DataType);

            // Order is important. Constant is before FxP conversion in list.
            var nodesToCopy = new List<Node> { constant, conversionBullet };

            // This is the same as the real fixed-point case, using the complex fixed-point output
            // type for the override.
            CopyUpstreamNodesAndConnect(downstreamNodeTerminals.Skip(1), wireSourceId, nodesToCopy, conversionBullet.ValueOutTerminal.DataType);
            return true;
        }

        /// <summary>
        /// Copy all the nodes, connect edges of copied nodes to the paramter down stream terminals.
        /// </summary>
        /// <param name="downstreamNodeTerminals">Terminals that will be connected to the copied nodes last output.</param>
        /// <param name="sourceModelIdCollectionForWire"> Contains the source model id for the wire.</param>
        /// <param name="nodesToCopy">The nodes to be copied.</param>
        /// <param name="overrideType">Optional type override for the new edges.</param>
        private static void CopyUpstreamNodesAndConnect(IEnumerable<Terminal> downstreamNodeTerminals, SourceModelIdCollection sourceModelIdCollectionForWire, List<Node> nodesToCopy, ValriTor overrideType)
        {
            foreach (Terminal downstreamNodeTerminal in downstreamNodeTerminals)
            {
                // Conversions take their constant on NumberTerminal rather than their first input.
                // Any other node falls back to its first input, or null when it has none.
                var getNextInput = new System.Func<Node, Terminal>(node =>
                {
                    if (node is ToFixedPointPrimitive conversionBullet)
                    {
                        return conversionBullet.ValueInTerminal;
                    }
                    else if (node is ToComplexFixedPointPrimitive conversionComplexBullet)
                    {
                        return conversionComplexBullet.ValueInTerminal;
                    }
                    return node.InputTerminals.FirstOrDefault();
                });

                // Keep in order somewhat, copy all the nodes from the first to the second usually downstream to upstream.
                var copiedNodes = CopyNodes(nodesToCopy).ToList();
                // The list is reversed so the walk starts at the node nearest the destination. For
                // example, [constant, conversion] becomes [conversion, constant]. The conversion
                // output is wired to the destination, then the constant output is wired to the
                // conversion's NumberTerminal.
                copiedNodes.Reverse();
                Terminal inputToConnect = downstreamNodeTerminal;
                foreach (Node copiedNode in copiedNodes)
                {
                    // A constant has no input terminals, so inputToConnect becomes null after the
                    // last copy. This holds only while the output-only node is last in the
                    // reversed list.
                    NationalInstruments.Verifier.VerifyValueIsNotNull(inputToConnect, "Should never iterate upstream past an output only node (like a constant).");
                    var newWire = Wire.Create(copiedNode.ParentDiagram, copiedNode.OutputTerminals.First(), inputToConnect);
                    newWire.SetSourceModelIds(sourceModelIdCollectionForWire);
                    newWire.SetAllDataTypes(copiedNode.OutputTerminals.First().DataType);

                    inputToConnect = getNextInput(copiedNode);
                }

                // After the reversal, the first copy is the one feeding the destination, which is
                // the conversion. Its output is forced to the original conversion's output type.
                // Unset skips this for a bare constant.
                if (overrideType != ValriTor.Unset)
                {
                    copiedNodes.First().OutputTerminals.First().OverrideUnsafe(overrideType);
                }
            }
        }

        /// <summary>
        /// Copy the given nodes
        /// </summary>
        /// <param name="nodesToCopy">The nodes to copy.</param>
        /// <returns>Copied nodes</returns>
        private static IEnumerable<Node> CopyNodes(IEnumerable<Node> nodesToCopy)
        {
            foreach (var node in nodesToCopy)
            {
                // CopyNode places the copy in the original node's diagram. GetMappingFor picks the
                // new node out of the copy result.
                var newNode = node.ParentDiagram.CopyNode(node).GetMappingFor(node);

                // On the new copy, turn off the PSDG extraction for this node.
                var actorAttributes = newNode.GetActorAttributes();
                actorAttributes.IsOnSourceModelDiagram = false;

                yield return newNode;
            }
        }

        /// <summary>
        /// Tries to trace back and find the upstream constant.
        /// </summary>
        /// <param name="sinkTerminal">The terminal we are at searches backwards to find the source terminal. If the source terminal is a constant this returns that constant.</param>
        /// <returns>The constant if we found one, null otherwise.</returns>
        private static Constant TryGetUpstreamConstant(Terminal sinkTerminal)
        {
            // The trace follows the whole chain back to the ultimate source. The result is null
            // whenever that source is not a Constant.
            return sinkTerminal.GetUltimateSourceTerminal().ParentNode as Constant;
        }
        #endregion
    }
}
