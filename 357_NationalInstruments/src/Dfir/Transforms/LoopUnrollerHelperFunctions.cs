using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// This class contains helper functions that are internally used by <see cref="LoopUnroller"/> for performing loop unrolling transform.
    /// </summary>
    internal static class LoopUnrollerHelperFunctions
    {
        /// <summary>
        /// Replaces the loop max with tunnel to compute max value.
        /// </summary>
        /// <param name="loop">The loop</param>
        /// <returns>The replaced tunnel.</returns>
        public static Tunnel ReplaceLoopMaxWithTunnel(ForLoop loop)
        {
            // Without a consumer of the count inside the loop there is nothing to reroute, so null
            // is returned and the loop is left untouched.
            if (!loop.LoopMax.InnerTerminal.IsConnected)
            {
                return null;
            }

            // The tunnel is typed from the ultimate source rather than the immediate one, so
            // intermediate wiring on the outer side is skipped when feeding the new tunnel.
            Terminal loopTerm = WiringHelpers.GetUltimateSourceTerminal(loop.LoopMax.OuterTerminal);
            Tunnel curTunnel = loop.CreateTunnel(Direction.Input, TunnelMode.LastValue, loopTerm.DataType, loop.LoopMax.InnerTerminal.DataType);

            WiringHelpers.WireTogether(loopTerm, curTunnel.GetOuterTerminal(0), SourceModelIdSource.SourceTerminal);
            // Whatever read the count terminal inside the loop now reads the tunnel's inner
            // terminal, so later changes to the loop max no longer alter the value seen inside.
            loop.LoopMax.InnerTerminal.ConnectedTerminal.ConnectTo(curTunnel.GetInnerTerminal(0, 0));

            return curTunnel;
        }

        /// <summary>
        /// This function replaces the loop iteration with a left shift register with values 0, 1, 2, ...
        /// </summary>
        /// <param name="loop">The loop</param>
        /// <returns>The replaced left shift register</returns>
        public static LeftShiftRegister ReplaceIndexWithShiftRegister(ForLoop loop)
        {
            // Returns null when nothing reads the iteration index, since there is no consumer to
            // rewire.
            if (!loop.LoopIteration.OutputTerminal.IsConnected)
            {
                return null;
            }

            // The shift register starts at 0 and each iteration feeds back its value plus one, so
            // it yields 0, 1, 2, ... like the index it replaces.
            var loopLeftShiftRegister = loop.CreateShiftRegister(loop.LoopIteration.OutputTerminal.DataType, 1);
            WiringHelpers.WireTogether(
                Constant.Create(loop.ParentDiagram, 0).OutputTerminal,
                loopLeftShiftRegister.OuterTerminal, SourceModelIdSource.SourceTerminal);
            // Consumers of the index are moved to the shift register before the increment is
            // wired, so they read the value for the current iteration, not the incremented one.
            loop.LoopIteration.OutputTerminal.ConnectedTerminal.ConnectTo(loopLeftShiftRegister.InnerTerminal);

            var incrementNode = IncrementPrimitive.Create(loop.Diagram);
            
            WiringHelpers.WireTogether(incrementNode.InputTerminal, loopLeftShiftRegister.InnerTerminal, SourceModelIdSource.SourceTerminal);
            WiringHelpers.WireTogether(incrementNode.OutputTerminal,
                   loopLeftShiftRegister.AssociatedRightShiftRegister.InnerTerminal, SourceModelIdSource.SourceTerminal);

            return loopLeftShiftRegister;
        }

        /// <summary>
        /// This function modifies the loopcount of loop to a constantInteger
        /// </summary>
        /// <param name="loop">The loop</param>
        /// <param name="iterationCount">The iterationCount to set.</param>
        public static void ModifyLoopCountOfConstantIteration(ForLoop loop, int iterationCount)
        {
            // Create a constant source node with unrollfactor and rewire to loop max. 
            Constant constIter = Constant.Create(loop.ParentDiagram, iterationCount);
            // The old count source is unwired first so the loop max ends with a single driver, the
            // new constant.
            WiringHelpers.Unwire(loop.LoopMax.OuterTerminal);
            WiringHelpers.WireTogether(loop.LoopMax.OuterTerminal, constIter.OutputTerminal, SourceModelIdSource.SourceTerminal);
        }

        /// <summary>
        /// This function checks if the loop is a constant iteration loop
        /// </summary>
        /// <param name="targetLoop">The target for loop to be verified.</param>
        /// <param name="iterationCount">The iterationCount of the targetLoop.</param>
        /// <returns>True if loop is constant iteration</returns>
        public static bool IsConstantIterationLoop(ForLoop targetLoop, out int iterationCount)
        {
            // -1 is the out value whenever false is returned, so callers must check the result
            // before using the count.
            iterationCount = -1;
            if (!targetLoop.LoopMax.OuterTerminal.IsConnected)
            {
                return false;
            }

            // Only a Constant found as the ultimate source counts, so a count computed by any
            // other node is treated as not constant.
            Constant constIter = WiringHelpers.GetUltimateSourceTerminal(targetLoop.LoopMax.OuterTerminal).ParentNode as Constant;
            if (constIter == null)
            {
                return false;
            }

            // Assumes the constant's value boxes an int; any other boxed type makes this cast
            // throw.
            iterationCount = (int)constIter.Value;

            return true;
        }

        /// <summary>
        /// Returns the for loops in this DFIR root which are innermost. This uses a recursive call.
        /// </summary>
        /// <param name="dfirRoot">DFIR root</param>
        /// <param name="loops">The loops</param>
        public static void GetInnerMostLoops(DfirRoot dfirRoot, List<ForLoop> loops)
        {
            GetInnerMostLoops(dfirRoot.BlockDiagram, loops);
        }

        /// <summary>
        /// Returns the for loops in this diagram which are innermost. This uses a recursive call.
        /// </summary>
        /// <param name="diagram">Diagram</param>
        /// <param name="loops">The loops</param>
        public static void GetInnerMostLoops(Diagram diagram, List<ForLoop> loops)
        {
            foreach (Node node in diagram.Nodes)
            {
                if (node is ForLoop)
                {
                    ForLoop loop = node as ForLoop;
                    // Counting before and after the recursive call tells whether any nested loop
                    // was added; loops inside other structures in the body also count as nested.
                    int loopsCount = loops.Count;
                    GetInnerMostLoops(loop.Diagram, loops);
                    if (loopsCount == loops.Count)  // loops not added => innermost.
                    {
                        loops.Add(loop);
                    }
                }
                else if (node is Structure)
                {
                    // Non-loop structures are searched through every diagram, so loops in each
                    // case of a case structure are found.
                    foreach (var diag in ((Structure)node).Diagrams)
                    {
                        GetInnerMostLoops(diag, loops);
                    }
                }
            }
        }

        /// <summary>
        /// This function modifies the loop count based on unroll factor.
        /// </summary>
        /// <param name="loop">The loop.</param>
        /// <param name="unrollFactor">The unroll factor.</param>
        /// <returns>The terminal that represent the residual iteration count</returns>
        public static Terminal ModifyLoopCount(ForLoop loop, int unrollFactor)
        {
            // A factor below 2 means no unrolling, so the loop count is left unchanged and null is
            // returned.
            if (unrollFactor < 2)
            {
                return null;
            }

            // Add intrinsic node DivRem to get residual and loopcount required for main loop
            QuotientAndRemainderPrimitive quotientRemainder = QuotientAndRemainderPrimitive.Create(loop.ParentDiagram);
            // The old count source feeds the dividend; for example a count of 10 with a factor of
            // 4 gives a quotient of 2 for the main loop and a remainder of 2 left over.
            WiringHelpers.WireTogether(
                WiringHelpers.GetImmediateSourceTerminal(loop.LoopMax.OuterTerminal),      // Dividend
                quotientRemainder.XTerminal,
                SourceModelIdSource.SourceTerminal);

            // Create a constant source node with unrollfactor and rewire-up to the divRem node. 
            Constant constUnroll = Constant.Create(loop.ParentDiagram, unrollFactor);
            WiringHelpers.WireTogether(quotientRemainder.YTerminal, constUnroll.OutputTerminal, SourceModelIdSource.SourceTerminal);

            // The loop max is driven by the quotient, so the loop now runs count / unrollFactor
            // times.
            WiringHelpers.WireTogether(loop.LoopMax.OuterTerminal, quotientRemainder.QuotientTerminal, SourceModelIdSource.SourceTerminal);

            // Return the terminal net carrying the Remainder value for a DivRem
            return quotientRemainder.RemainderTerminal;
        }

        /// <summary>
        /// Provides the number of Output Terminal connected to this wire.
        /// </summary>
        /// <param name="connectedWire">Wire</param> 
        /// <returns>The list of Output terminals connected to Wire</returns>
        public static int NumberOfConnectedOutDataTerms(Wire connectedWire)
        {
            return connectedWire.ConnectedOutputs.Count;
        }

        /// <summary>
        /// This function merges the connection of two wires into mainWire.
        /// </summary>
        /// <param name="mainWire">Wire output to which other output to be connected</param>
        /// <param name="sinkWire">WiresToBeMerged to mainWire</param>
        public static void MergeWires(Wire mainWire, Wire sinkWire)
        {
            // Every sink of sinkWire is moved onto mainWire's source, leaving sinkWire with no
            // sinks so it can be removed.
            Terminal sourceTerm = mainWire.SourceTerminal.ConnectedTerminal;
            foreach (Terminal sinkItem in sinkWire.SinkTerminals)
            {
                Terminal sourceTermWireToBeMerged = sinkItem.ConnectedTerminal;
                sinkItem.Disconnect();
                
                WiringHelpers.WireTogether(sourceTerm, sourceTermWireToBeMerged, SourceModelIdSource.SourceTerminal);
            }
            
            sinkWire.RemoveFromGraph();
        }

        /// <summary>
        /// Checks for any orphan wires in the diagram
        /// </summary>
        /// <param name="diagram">Diagram to verify</param>
        /// <returns>A boolen stating the result</returns>
        public static bool HasOrphanWires(Diagram diagram)
        {
            foreach (Node node in diagram.Nodes)
            {
                Wire wire = node as Wire;
                if (wire != null)
                {
                    // A wire with no terminals, or none connected, counts as an orphan; the first
                    // one found ends the search.
                    if (wire.Terminals.Count == 0)
                    {
                        return true;
                    }

                    if (!wire.Terminals.Any(term => term.IsConnected))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// This method is used to disconnect source and sink terminals
        /// </summary>
        /// <param name="sourceTerminal">Source terminal to be disconnected</param>
        /// <param name="sinkTerminal">Sink terminal to be disconnected</param>
        /// <returns>A boolean for successful disconnection</returns>
        public static bool DisconnectTerminals(Terminal sourceTerminal, Terminal sinkTerminal)
        {
            WiringHelpers.Unwire(sinkTerminal);
            // Success here means the source side has no connection left after the sink is unwired.
            return sourceTerminal.IsConnected ? false : true;
        }

        /// <summary>
        /// Checks if loop has no auto indexing tunnels.
        /// Auto indexing tunnels not supported on some structures (such as MatrixOperation).
        /// </summary>
        /// <param name="loop">The loop for which auto indexing tunnels need to be checked.</param>
        /// <returns>True if loop has no auto indexing tunnels.</returns>
        public static bool LoopHasNoAutoIndexingTunnels(ForLoop loop)
        {
            // Returns true for a loop with no tunnels, because All over an empty sequence is true.
            return System.Linq.Enumerable.All<Tunnel>(System.Linq.Enumerable.OfType<Tunnel>(loop.BorderNodes),

                new Func<Tunnel, bool>(
                    (Tunnel tunnel) =>
                    {
                        return !tunnel.IsAutoIndexed;
                    }));
        }
    }
}
