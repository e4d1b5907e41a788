using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Loop Peeling Algorithm
    /// </summary>
    internal static class LoopPeeler
    {
        /// <summary>
        /// Peels a loop to remove the last iteration inside the parent of the supplied
        /// <paramref name="peelableLoop"/>.
        /// </summary>
        /// <param name="peelableLoop">Loop to be peeled</param>
        /// <returns>Indicates if the loop was peeled</returns>
        public static bool PeelLastIteration(ForLoop peelableLoop)
        {
            if (!IsLoopPeelable(peelableLoop))
            {
                return false;
            }

            // Step 1 - move inside a frame in order to move any outside connections inside - it will be merged back in later
            MoveIntoFrame(peelableLoop);

            // Step 2 - wire the LoopMax to a last value tunnel on the outside (we will use this below to decrement)
            if (peelableLoop.LoopMax.InnerTerminal.IsConnected)
            {
                // The loop count is passed into the loop through a last-value tunnel, because the
                // outer LoopMax will later be fed the decremented count.
                var loopMaxTunnel = peelableLoop.CreateTunnel(Direction.Input, TunnelMode.LastValue, peelableLoop.LoopMax.InnerTerminal.DataType, peelableLoop.LoopMax.InnerTerminal.DataType);
                WiringHelpers.WireTogether(WiringHelpers.GetUltimateSourceTerminal(peelableLoop.LoopMax.OuterTerminal), loopMaxTunnel.GetOuterTerminal(0));
                peelableLoop.LoopMax.InnerTerminal.ConnectedTerminal.ConnectTo(loopMaxTunnel.GetInnerTerminal(0, 0));
            }

            // Step 3 - copy the loop. This copy will be the peeled portion of the loop (i.e. the last iteration)
            // Intentionally used GraphMapping.TryGetMappingFor due to performance issues - reflection operations take a long time
            peelableLoop.ParentDiagram.CopyNode(peelableLoop).TryGetMappingFor(peelableLoop, out var copyTarget);
            // The copy sits on the same diagram as the original and becomes the peeled last
            // iteration.
            var peeledFragment = (ForLoop)copyTarget;

            // Step 4 - build the new case structure for the loop peel
            var caseStruct = CaseStructure.Create(peeledFragment.ParentDiagram);
            var caseSelector = caseStruct.Selector;

            // Step 5 - reduce the last iteration by 1 in order to configure the peel
            var reduceLastIter = DecrementPrimitive.Create(caseStruct.ParentDiagram);
            // The loop count now goes through a decrement. For a count of 5, the loop runs 4 times
            // and the selector receives 4.
            Terminal loopMaxSourceTerminal = peelableLoop.LoopMax.OuterTerminal.ConnectedTerminal;
            loopMaxSourceTerminal.Disconnect();
            loopMaxSourceTerminal.ConnectTo(reduceLastIter.InputTerminal);
            WiringHelpers.WireTogether(reduceLastIter.OutputTerminal, peelableLoop.LoopMax.OuterTerminal);
            // The same decremented value picks the case, so the peel is chosen by the count that
            // is left.
            WiringHelpers.WireTogether(reduceLastIter.OutputTerminal, caseSelector.OuterTerminal);

            // Step 6 - create label in case selector for the second diagram in the case structure
            caseStruct.CreateDiagram();
            // Frame 0 covers values up to -1, which means an original count of 0 or less, so no
            // iteration is left to peel. Every other value goes to frame 1, which holds the peeled
            // body.
            var caseRange = DataRange.CreateNegativelyUnboundedRange(-1);
            caseSelector.CreateRange(0, caseRange);
            caseSelector.DefaultDiagramIndex = 1;

            // Step 7 - move all nodes from old parent into the new case structure
            var nodeGroup = new NodeGroup();
            foreach (var node in peeledFragment.Diagram.Nodes)
            {
                nodeGroup.AddNode(node);
            }

            var connectionResults = new Dictionary<Terminal, Terminal>();
            var removedOrderConnections = new HashSet<OrderConnection>();
            // Moving the body of the copy into frame 1 breaks its connections to the copy's border
            // nodes. Those broken links are what HandleConnections rewires.
            caseStruct.Diagrams[1].DisconnectAndMove(nodeGroup, connectionResults, removedOrderConnections);

            HandleConnections(peelableLoop, peeledFragment, connectionResults);
            peeledFragment.RemoveFromGraphWithUnwire();
            return true;
        }

        /// <summary>
        /// Pairs border nodes by their position. This relies on CopyNode keeping the same order and
        /// count of border nodes as the original.
        /// </summary>
        private static void HandleConnections(ForLoop peelableLoop, ForLoop newLoop, Dictionary<Terminal, Terminal> connectionMap)
        {
            // Mapping old BorderNodes to new for use when moving over connections from one to the other
            var borderNodeRefMap = new Dictionary<BorderNode, BorderNode>();
            var origNodes = peelableLoop.BorderNodes.ToList();
            var newNodes = newLoop.BorderNodes.ToList();
            for (int i = 0; i < newNodes.Count; i++)
            {
                borderNodeRefMap.Add(newNodes[i], origNodes[i]);
            }

            foreach (var connection in connectionMap)
            {
                // Each map entry is normalised so that the input side is taken as the outer
                // terminal.
                Terminal outerTerminal = connection.Key.IsInput ? connection.Key : connection.Value;
                Terminal innerTerminal = connection.Key.IsInput ? connection.Value : connection.Key;

                if (outerTerminal.ParentNode is BorderNode outputBorderNode)
                {
                    HandleOutputBorderNode(innerTerminal, outputBorderNode, borderNodeRefMap[outputBorderNode]);
                }
                else
                {
                    var inputBorderNode = innerTerminal.ParentNode as BorderNode;
                    HandleInputBorderNode(innerTerminal, outerTerminal, inputBorderNode, borderNodeRefMap[inputBorderNode]);
                }
            }
        }

        /// <summary>
        /// Rebuilds a result of the original loop as an output of the peeled case. The original
        /// loop (the prolog) supplies the first N-1 values and the peel supplies the last one.
        /// </summary>
        private static void HandleOutputBorderNode(Terminal outputTerminal, BorderNode epilogBorderNode, BorderNode peelNodeRef)
        {
            var parentStruct = outputTerminal.ParentDiagram.ParentStructure as CaseStructure;
            if (epilogBorderNode is Tunnel tunnel)
            {
                // Populated prolog tunnel. We need to recreate the Tunnel in the peeled case structure
                // and wire it up to the epilogBlock. Also need to rewire the prolog.
                var prologTunnel = (Tunnel)peelNodeRef;
                if (prologTunnel.GetOuterTerminal(0).IsConnected)
                {
                    // An auto-indexed output is built into an array again. The prolog's array and
                    // the peeled element become the two inputs of a build-array node that
                    // concatenates them.
                    if (tunnel.IsAutoIndexed)
                    {
                        var peeledTunnel = parentStruct.CreateTunnel(Direction.Output, TunnelMode.LastValue, tunnel.GetOuterTerminal(0).DataType, tunnel.GetInnerTerminal(0, 0).DataType);
                        peeledTunnel.GetInnerTerminal(1, 0).ConnectTo(outputTerminal);

                        var arrayNode = BuildArrayNode.Create(parentStruct.ParentDiagram, 2, true);  //shouldn't need to be a rank 2. However, this is since the data type tracker isn't good enough yet
                        var origSourceTerminal = prologTunnel.GetOuterTerminal(0).ConnectedTerminal;
                        prologTunnel.GetOuterTerminal(0).Disconnect();
                        WiringHelpers.WireTogether(origSourceTerminal, arrayNode.ArrayOutTerminal);
                        WiringHelpers.WireTogether(arrayNode.GetElementInTerminal(0), prologTunnel.GetOuterTerminal(0));
                        WiringHelpers.WireTogether(arrayNode.GetElementInTerminal(1), peeledTunnel.GetOuterTerminal(0));

                        return;
                    }

                    // A last-value output is now taken from the case. The new tunnel replaces the
                    // prolog tunnel for the old consumer, because the case runs after the prolog
                    // loop.
                    var newFlatSeqTunnel = parentStruct.CreateTunnel(Direction.Output, TunnelMode.LastValue, tunnel.GetOuterTerminal(0).DataType, tunnel.GetInnerTerminal(0, 0).DataType);
                    Terminal prologTerminal = prologTunnel.GetOuterTerminal(0).ConnectedTerminal;
                    newFlatSeqTunnel.GetOuterTerminal(0).ConnectTo(prologTerminal);
                    newFlatSeqTunnel.GetInnerTerminal(1, 0).ConnectTo(outputTerminal);
                }
            }
            else if (epilogBorderNode is RightShiftRegister shiftRegister)
            {
                // Populated prolog right shift register. We need to recreate the shift register tunnel in the peeled case structure
                // and wire it up to the epilogBlock. Wires are NOT rewired on prolog as we want to avoid edge
                // cases where there's a shift register in a shift register and we have to worry
                // about the order of operations
                var epilogSHR = (RightShiftRegister)peelNodeRef;
                var newSHRTunnel = parentStruct.CreateTunnel(Direction.Output, TunnelMode.LastValue, epilogSHR.OuterTerminal.DataType, epilogSHR.InnerTerminal.DataType);
                if (epilogSHR.OuterTerminal.IsConnected)
                {
                    Wire prologWire = (Wire)epilogSHR.OuterTerminal.ConnectedTerminal.ParentNode;

                    // Every consumer of the prolog shift register's value is moved to the case
                    // output, except border nodes already inside this case.
                    foreach (Terminal terminal in prologWire.SinkTerminals)
                    {
                        if (terminal.ParentNode is BorderNode)
                        {
                            if (terminal.ParentDiagram.ParentStructure != parentStruct)
                            {
                                // If we have already wired the shift register in the peeled iteration, we won't include it again.
                                // This will solve the effect of a shift register wired in another shift register outer terminal directly:
                                // which causes the following results when peeled: loop1: 1, loop2: 4, peeled: 4 (as we've both wired the
                                // prologWire into the peelLoop and moved the shift register in the epilog directly)
                                WiringHelpers.WireTogether(terminal, newSHRTunnel.GetOuterTerminal(0));
                            }
                        }
                        else
                        {
                            WiringHelpers.WireTogether(terminal, newSHRTunnel.GetOuterTerminal(0));
                        }
                    }
                }
                outputTerminal.ConnectTo(newSHRTunnel.GetInnerTerminal(1, 0));
                // The prolog shift register feeds the case's default frame, so the case still
                // passes that value on when the peel frame is not run.
                WiringHelpers.WireTogether(epilogSHR.OuterTerminal, newSHRTunnel.GetInnerTerminal(0, 0));
            }
        }

        /// <summary>
        /// Feeds each input of the peeled body from outside the case. An indexed input takes the
        /// element at index N-1. Shift registers take the prolog's final state. The iteration
        /// terminal takes the decremented count, which is the index of the last iteration.
        /// </summary>
        private static void HandleInputBorderNode(Terminal outputTerminal, Terminal inputTerminal, BorderNode epilogBorderNode, BorderNode peelNodeRef)
        {
            var forLoop = peelNodeRef.ParentStructure as ForLoop;
            var caseStruct = inputTerminal.ParentDiagram.ParentStructure as CaseStructure;
            if (epilogBorderNode is Tunnel)
            {
                // Populated prolog tunnel. We need to recreate the Tunnel in the peeled case structure
                // and wire it up to the epilogBlock
                var tunnel = epilogBorderNode as Tunnel;
                if (peelNodeRef.GetOuterTerminal(0).IsConnected)
                {
                    if (tunnel.IsAutoIndexed)
                    {
                        var srcTerminal = WiringHelpers.GetUltimateSourceTerminal(peelNodeRef.GetOuterTerminal(0));
                        // The element is indexed at the decremented count, which is the index of
                        // the last iteration.
                        var arrayIndexNode = ArrayIndexNode.Create(forLoop.ParentDiagram, srcTerminal.DataType.GetRank(), 1);    //shouldn't always be rank 1
                        WiringHelpers.WireTogether(srcTerminal, arrayIndexNode.ArrayInTerminal);
                        WiringHelpers.WireTogether(arrayIndexNode.GetIndexTerminal(0, 0), WiringHelpers.GetImmediateSourceTerminal(forLoop.LoopMax.OuterTerminal.ConnectedTerminal));

                        var newFlatSeqTunnel = caseStruct.CreateTunnel(Direction.Input, TunnelMode.LastValue, tunnel.GetValriTor(), tunnel.GetValriTor());
                        WiringHelpers.WireTogether(arrayIndexNode.GetElementOutTerminal(0), newFlatSeqTunnel.GetOuterTerminal(0));
                        inputTerminal.ConnectTo(newFlatSeqTunnel.GetInnerTerminal(1, 0));

                        return;
                    }
                    var srcTerm = WiringHelpers.GetUltimateSourceTerminal(peelNodeRef.GetOuterTerminal(0));
                    var newTunnel = caseStruct.CreateTunnel(Direction.Input, TunnelMode.LastValue, tunnel.GetValriTor(), tunnel.GetValriTor());
                    WiringHelpers.WireTogether(srcTerm, newTunnel.GetOuterTerminal(0));
                    inputTerminal.ConnectTo(newTunnel.GetInnerTerminal(1, 0));
                }
            }
            else if (epilogBorderNode is LeftShiftRegister)
            {
                // Populated prolog left shift register. We need to recreate the shift register tunnels in the peeled case structure
                // and wire it up to the epilogBlock. Wires are NOT rewired on prolog as we want to avoid edge
                // cases where there's a shift register in a shift register and we have to worry
                // about the order of operations
                var epilogHistoryTunnel = epilogBorderNode as LeftShiftRegister;
                var peelHistoryTunnel = peelNodeRef as LeftShiftRegister;
                var peelShiftRegister = peelHistoryTunnel.AssociatedRightShiftRegister;

                var historyDepth = epilogHistoryTunnel.HistoryDepth;
                int historyNodeOffset = 0;

                // Because we're including the history tunnels in the peel, if someone has actually moved data into
                // the history tunnels, we need to know where that data came from.
                for (; historyNodeOffset < historyDepth; ++historyNodeOffset)
                {
                    if (outputTerminal == epilogHistoryTunnel.GetInnerTerminal(0, historyNodeOffset))
                    {
                        break;
                    }
                }

                var newHistoryTunnel = caseStruct.CreateTunnel(Direction.Input, TunnelMode.LastValue, peelShiftRegister.OuterTerminal.DataType, peelShiftRegister.OuterTerminal.DataType);
                newHistoryTunnel.GetInnerTerminal(1, 0).ConnectTo(inputTerminal);

                if (historyNodeOffset == 0)
                {
                    // The data isn't being pulled from a history tunnel. So wire it up to the right shift register
                    WiringHelpers.WireTogether(peelShiftRegister.OuterTerminal, newHistoryTunnel.GetOuterTerminal(0));
                }
                else
                {
                    // The data is being pulled from a history tunnel. So wire it up to the correct spot in the peelLoop
                    WiringHelpers.WireTogether(peelHistoryTunnel.GetInnerTerminal(0, historyNodeOffset - 1), newHistoryTunnel.GetOuterTerminal(0));
                }
            }
            else if (epilogBorderNode is LoopIteration)
            {
                var loopIter = caseStruct.CreateTunnel(Direction.Input, TunnelMode.LastValue, forLoop.LoopMax.OuterTerminal.DataType, forLoop.LoopMax.OuterTerminal.DataType);
                WiringHelpers.WireTogether(WiringHelpers.GetImmediateSourceTerminal(forLoop.LoopMax.OuterTerminal.ConnectedTerminal), loopIter.GetOuterTerminal(0));
                loopIter.GetInnerTerminal(1, 0).ConnectTo(inputTerminal);
            }
        }

        /// <summary>
        /// Puts the loop alone inside a new frame and rewires the frame's border to the outside.
        /// From then on the peel and the copy deal only with connections inside the frame.
        /// </summary>
        private static void MoveIntoFrame(ForLoop peelableLoop)
        {
            // Move loop inside a frame in order to account for outside connections differently
            var frame = Frame.Create(peelableLoop.ParentDiagram);
            // The same moves are repeated for ordering edges, which DisconnectAndMove breaks
            // without rewiring.
            frame.Diagram.DisconnectAndMove(peelableLoop, out var connectionMap, out var removedOrderConnnections);

            foreach (var connection in connectionMap)
            {
                Terminal outerTerminal = connection.Key.IsInput ? connection.Key : connection.Value;
                Terminal innerTerminal = connection.Key.IsInput ? connection.Value : connection.Key;
                WiringHelpers.WireTogether(outerTerminal, innerTerminal);
            }

            // Appears this is one of the only ways of getting this free frame wire transform to work.
            // Explict wiring enables it but does not accurately wire: only grabs the first connection
            // and ignores other nodes attached to the same wire - a noted defect.
            foreach (var removedOrderConnection in removedOrderConnnections)
            {
                if (removedOrderConnection.UpstreamNode == peelableLoop)
                {
                    Node.CreateOrderConnection(frame, removedOrderConnection.DownstreamNode);
                }
                else if (removedOrderConnection.DownstreamNode == peelableLoop)
                {
                    Node.CreateOrderConnection(removedOrderConnection.UpstreamNode, frame);
                }
            }
        }

        /// <summary>
        /// Only a loop with no stop condition and no runtime-state dependence has a known iteration
        /// count, so only such a loop can be peeled.
        /// </summary>
        private static bool IsLoopPeelable(ForLoop loop)
        {
            if (loop.LoopCondition != null && loop.LoopCondition.InputTerminal.IsConnected)
            {
                return false;
            }
            if (loop.RuntimeBehavior.ReliesOnRuntimeState())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Peels the last few iterations of a loop into a copy of the loop whose iteration count is taken from <paramref name="terminal"/>.
        /// </summary>
        /// <param name="terminal">Terminal providing the number of iterations to peel</param>
        /// <param name="peelableLoop">Loop to be peeled</param>
        /// <returns>The loop that runs the peeled iterations.</returns>
        public static ForLoop PeelLastFewIterations(Terminal terminal, ForLoop peelableLoop)
        {
            // Same steps as PeelLastIteration, except that the copy keeps the loop form and runs
            // for the count given by terminal.
            MoveIntoFrame(peelableLoop);

            if (peelableLoop.LoopMax.InnerTerminal.IsConnected)
            {
                var loopMaxTunnel = peelableLoop.CreateTunnel(Direction.Input, TunnelMode.LastValue, peelableLoop.LoopMax.OuterTerminal.DataType, peelableLoop.LoopMax.OuterTerminal.DataType);
                WiringHelpers.WireTogether(WiringHelpers.GetUltimateSourceTerminal(peelableLoop.LoopMax.OuterTerminal), loopMaxTunnel.GetOuterTerminal(0));

                // This exception is caused by the peelIterations primitive which is an input special primitive, but the input
                // is not connected when using optimization 0.
                if (peelableLoop.LoopMax.InnerTerminal.IsConnected)
                {
                    peelableLoop.LoopMax.InnerTerminal.ConnectedTerminal.ConnectTo(loopMaxTunnel.GetInnerTerminal(0, 0));
                }
            }
            peelableLoop.ParentDiagram.CopyNode(peelableLoop).TryGetMappingFor(peelableLoop, out var copyTarget);
            var peeledFragment = copyTarget as ForLoop;

            // Mapping between to the output tunnels, because they aren't mapped
            var tunnelRefMap = new Dictionary<Tunnel, Tunnel>();

            // Output tunnels of the original and the copy are paired by their position among the
            // border nodes.
            for (int borderNodeCount = 0; borderNodeCount < peelableLoop.BorderNodes.Count; borderNodeCount++)
            {
                if (peelableLoop.BorderNodes[borderNodeCount] is Tunnel)
                {
                    if (BorderNode.IsOutput(peelableLoop.BorderNodes[borderNodeCount]))
                    {
                        var origTunnel = peelableLoop.BorderNodes[borderNodeCount] as Tunnel;
                        var copyTunnel = peeledFragment.BorderNodes[borderNodeCount] as Tunnel;
                        tunnelRefMap.Add(origTunnel, copyTunnel);
                    }
                }
            }

            HandleBorderNodeWiring(terminal, peelableLoop, peeledFragment);

            WiringHelpers.WireTogether(peeledFragment.LoopMax.OuterTerminal, terminal);

            // The copied loop is marked as handled by the zero-N and wire-N transforms. This lets
            // later passes, such as invariant code motion, treat its LoopMax as rewired.
            new ForLoopHandleZeroNTransform
            {
                ZeroNHandledForLoopsAttributeToken = peelableLoop
                .DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(ForLoopHandleZeroNTransform.TokenName)
            }.HandleZeroN(peeledFragment);

            // This is a bit hacky, but due to wird behavior when wiring loop max of the fragment loop
            new ForLoopWireNTransform
            {
                LoopMaxWiredForLoopsAttributeToken = peelableLoop.DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(ForLoopWireNTransform.TokenName)
            }.RewireLoopMax(peeledFragment);

            for (int tunnelCount = 0; tunnelCount < tunnelRefMap.Count; tunnelCount++)
            {
                // Let's remove the wiring between the input tunnels and constants that
                // were just made when moving the input tunnels.
                var epilogBorderNode = tunnelRefMap.Keys.ElementAt(tunnelCount);
                var prologBorderNode = tunnelRefMap.Values.ElementAt(tunnelCount);
                // Assumes the copy's output is wired to a tunnel, and through it to a constant
                // left over from the earlier border moves. That constant is removed and the
                // original output is wired in its place.
                var prologConnection = prologBorderNode.GetOuterTerminal().ConnectedTerminal.ParentNode as Wire;

                // caseThree contain the copy of the input border node
                var caseThree = prologConnection.SinkTerminals.ElementAt(0).ConnectedTerminal.ParentNode as Tunnel;
                if (caseThree.GetInnerTerminal(1, 0).IsConnected)
                {
                    var caseThreeConstant = WiringHelpers.GetUltimateSourceTerminal(caseThree.GetInnerTerminal(1, 0)).ParentNode as Constant;
                    caseThreeConstant.RemoveFromGraphWithUnwire();
                }

                WiringHelpers.WireTogether(caseThree.GetInnerTerminal(1, 0), epilogBorderNode.GetOuterTerminal(0));
            }

            return peeledFragment;
        }

        /// <summary>
        /// The copy runs the last `terminal` iterations. With a count of 10 and 3 peeled
        /// iterations, the copy sees iterations 7..9, each inner iteration index being offset by 7.
        /// </summary>
        private static void HandleBorderNodeWiring(Terminal terminal, ForLoop peelableLoop, ForLoop newLoop)
        {
            var totalBorderNodeCount = newLoop.BorderNodes.Count;
            var sub = SubtractPrimitive.Create(peelableLoop.ParentDiagram);
            bool autoIndex = false;
            if (peelableLoop.LoopIteration.OutputTerminal.IsConnected)
            {
                // Offset the loop iteration of the copied loop by the loop count minus the value of the given terminal
                var plus = AddPrimitive.Create(newLoop.Diagram);
                var loopIterConnection = newLoop.LoopIteration.OutputTerminal.ConnectedTerminal.ParentNode as Wire;
                var connectionList = new List<Terminal>();
                foreach (var connection in loopIterConnection.SinkTerminals)
                {
                    connectionList.Add(connection.ConnectedTerminal);
                }
                WiringHelpers.WireTogether(plus.XTerminal, newLoop.LoopIteration.OutputTerminal);
                autoIndex = true;
                WiringHelpers.WireTogether(sub.XTerminal, WiringHelpers.GetUltimateSourceTerminal(peelableLoop.LoopMax.OuterTerminal));
                WiringHelpers.WireTogether(terminal, sub.YTerminal);
                WiringHelpers.WireTogether(plus.YTerminal, sub.OutputTerminal);
                foreach (var connection in connectionList)
                {
                    WiringHelpers.WireTogether(plus.OutputTerminal, connection);
                }
            }
            // Border nodes of the copy and the original are matched by their position.
            for (int borderNodeCount = 0; borderNodeCount < totalBorderNodeCount; borderNodeCount++)
            {
                if (newLoop.BorderNodes[borderNodeCount] is Tunnel)
                {
                    var currentGroup = newLoop.BorderNodes[borderNodeCount] as Tunnel;
                    var origNode = peelableLoop.BorderNodes[borderNodeCount] as Tunnel;
                    if (origNode.GetOuterTerminal(0).IsConnected)
                    {
                        if (origNode.IsAutoIndexed)
                        {
                            autoIndex = true;

                            // First connect up the LoopMax to the amount of iterations that we want to peel
                            var srcTerminal = WiringHelpers.GetUltimateSourceTerminal(peelableLoop.LoopMax.OuterTerminal);
                            WiringHelpers.WireTogether(sub.XTerminal, srcTerminal);
                            WiringHelpers.WireTogether(terminal, sub.YTerminal);

                            if (BorderNode.IsInput(origNode))
                            {
                                // Inputs take the subset [N-peel, N-peel+peel), which is the last
                                // `peel` elements.
                                var arrSubset = ArraySubsetNode.Create(newLoop.ParentDiagram, origNode.GetOuterTerminal(0).DataType.GetRank());
                                var srcTerm = WiringHelpers.GetUltimateSourceTerminal(origNode.GetOuterTerminal(0));
                                WiringHelpers.WireTogether(arrSubset.ArrayInTerminal, srcTerm);
                                WiringHelpers.WireTogether(sub.OutputTerminal, arrSubset.GetIndexTerminal(0));
                                WiringHelpers.WireTogether(terminal, arrSubset.GetLengthTerminal(0));
                                WiringHelpers.WireTogether(arrSubset.ArrayOutTerminal, currentGroup.GetOuterTerminal(0));
                            }
                            else
                            {
                                // Outputs insert the copy's array at N-peel into the original's
                                // output array.
                                var insertIntoArray = InsertIntoArrayNode.Create(newLoop.ParentDiagram,
                                    origNode.GetOuterTerminal(0).DataType.GetRank(), 1);  // shouldn't hard code the multiidx count to be 1
                                insertIntoArray.ArrayOutTerminal.ConnectTo(origNode.GetOuterTerminal(0).ConnectedTerminal);
                                WiringHelpers.WireTogether(insertIntoArray.ArrayInTerminal, origNode.GetOuterTerminal(0));
                                WiringHelpers.WireTogether(insertIntoArray.GetElementInTerminal(0), currentGroup.GetOuterTerminal(0));
                                WiringHelpers.WireTogether(insertIntoArray.GetIndexTerminal(0), sub.OutputTerminal);
                            }
                        }
                        else
                        {
                            if (BorderNode.IsInput(origNode))
                            {
                                WiringHelpers.WireTogether(WiringHelpers.GetImmediateSourceTerminal(origNode.GetOuterTerminal(0)), currentGroup.GetOuterTerminal(0));
                            }
                            else
                            {
                                currentGroup.GetOuterTerminal(0).ConnectTo(origNode.GetOuterTerminal(0).ConnectedTerminal);
                            }
                        }
                    }
                }
                else if (newLoop.BorderNodes[borderNodeCount] is LeftShiftRegister)
                {
                    var newSHR = newLoop.BorderNodes[borderNodeCount] as LeftShiftRegister;
                    var origSHLoop = peelableLoop.BorderNodes[borderNodeCount] as LeftShiftRegister;
                    var origSHRight = origSHLoop.AssociatedRightShiftRegister;

                    var histDepth = origSHLoop.HistoryDepth;
                    // Slot 0 takes the final value of the original. Deeper slots take the older
                    // history, shifted by one.
                    for (int historyNodeOffset = 0; historyNodeOffset < histDepth; ++historyNodeOffset)
                    {
                        if (historyNodeOffset == 0)
                        {
                            WiringHelpers.WireTogether(origSHRight.OuterTerminal, newSHR.GetOuterTerminal(historyNodeOffset));
                        }
                        else
                        {
                            // Configured for HistoryDepth > 1
                            WiringHelpers.WireTogether(origSHLoop.GetInnerTerminal(0, historyNodeOffset - 1), newSHR.GetOuterTerminal(historyNodeOffset));
                        }
                    }
                }
                else if (newLoop.BorderNodes[borderNodeCount] is RightShiftRegister)
                {
                    // If peeling, we need to ensure if user had multiple edges on the right shift
                    // register, those edges are wired to the correct location. Otherwise users will
                    // have 2 solutions if they ran non-optimized VIs. However, when prior to
                    // loop peel, if only 1 type of output coming off of wire (for example, just a local)
                    // then just wire that - else we will need to ensure it gets wired to the correct location
                    var newSHR = newLoop.BorderNodes[borderNodeCount] as RightShiftRegister;
                    // Every consumer of the original right shift register is moved to the copy,
                    // except border nodes of the copy itself.
                    var oldSHRConnection = (peelableLoop.BorderNodes[borderNodeCount] as RightShiftRegister).OuterTerminal.ConnectedTerminal?.ParentNode as Wire;
                    for (int sinkCount = 0; oldSHRConnection != null && sinkCount < oldSHRConnection.SinkTerminals.Count; ++sinkCount)
                    {
                        var sink = oldSHRConnection.SinkTerminals.ElementAt(sinkCount);
                        if (sink.ConnectedTerminal.ParentNode is BorderNode)
                        {
                            if ((sink.ConnectedTerminal.ParentNode as BorderNode).ParentStructure == newLoop)
                            {
                                // If the parent structure is the new Loop, then we're currently moving the nodes into the peeled loop.
                                // In this case we don't want to wire anything, we're just handling this edge case here:
                                // DFIR-4778 - [OPT0]Shift register in the peel iteration causes different behavior from the main loop
                                continue;
                            }
                        }

                        var sinkTerm = sink.ConnectedTerminal;
                        WiringHelpers.Unwire(sinkTerm);
                        // Unwire removes the sink from the collection, so the index is stepped
                        // back to avoid skipping the next sink.
                        --sinkCount;  // we're going to unwire the item so we don't want to loop an extra time after moving the wires around
                        WiringHelpers.WireTogether(sinkTerm, newSHR.OuterTerminal);
                    }
                }
            }

            // Remove the sub primitive as no one is using it otherwise
            if (!autoIndex)
            {
                sub.RemoveFromGraph();
            }
        }
    }
}
