/*
 * Fills the auto-layout graph from a VI diagram: each override first runs the base visit for its
 * element and then fetches the resulting layout node with GetLayoutNode to set its border
 * affinity, diagram position or terminals. Elements that come as left and right halves (shift
 * registers, data value reference and array replace posers, timed loop and event structure border
 * nodes) are tied together with a persistent node pairing. Unbundle/bundle posers also widen the
 * owning structure's container node and copy their outer tunnel's terminals onto the poser's own
 * layout node. Docked constants get no layout node; they are only recorded in
 * NodeDockingInformation. All cross-element state lives in LayoutVisitor.AutoLayoutContext: node,
 * diagram and terminal mappings plus the docking list.
 */
using System;
using System.Linq;
using System.Windows;
using NationalInstruments.AutoLayout;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;


namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A task visitor for performing diagram tasks of the SourceModel,
    /// which populates the <see cref="NationalInstruments.AutoLayout.SimpleGraph"/> using the passed in
    /// <see cref="NationalInstruments.SourceModel.Diagram"/>s from the <see cref="NationalInstruments.SourceModel.Task"/>.
    /// </summary>
    public class VIModelVisitor : VIModelBaseVisitorForAutoLayout
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VIModelVisitor"/> class.
        /// </summary>
        /// <param name="layoutVisitor">The layout visitor which is initializing this visitor.</param>
        public VIModelVisitor(ISourceModelAutoLayoutBaseVisitor layoutVisitor)
            : base(layoutVisitor)
        {
        }

        /// <inheritdoc />
        public override void VisitDataAccessor(DataAccessor dataAccessor)
        {
            // A data accessor with any output terminal acts as a source and is pinned to the left
            // edge; one with no outputs is pinned to the right edge.
            VisitNode(dataAccessor);
            // Reads back the layout node that VisitNode just made for this accessor, so the base
            // visit must come first.
            var terminalNode = GetLayoutNode(dataAccessor);
            // HasMoreThan(0) is true when there is at least one output terminal, which picks
            // LeftMost; an accessor with only inputs gets RightMost.
            terminalNode.DiagramPosition = dataAccessor.OutputTerminals.HasMoreThan(0) ? DiagramPosition.LeftMost : DiagramPosition.RightMost;
        }

        /// <inheritdoc />
        public override void VisitRightShiftRegister(RightShiftRegister register)
        {
            // The base border node visit creates this register's layout node before the pair is
            // looked up.
            VisitBorderNode(register);

            // connect the left and right shift registers
            TryConnectingLeftAndRightPairedTunnels(register.LeftShiftRegister, register);
        }

        /// <inheritdoc />
        public override void VisitLeftShiftRegister(LeftShiftRegister register)
        {
            // Both shift register visits pass the same left/right order, so the pairing is the
            // same whichever half is visited.
            VisitBorderNode(register);

            // connect the left and right shift registers
            TryConnectingLeftAndRightPairedTunnels(register, register.RightShiftRegister);
        }

        /// <inheritdoc />
        public override void VisitDataValueReferenceReadPoser(DataValueReferenceReadPoser dataValueReferenceReadPoser)
        {
            // The read poser is the left half and its WritePoser the right half of the pair.
            VisitBorderNode(dataValueReferenceReadPoser);

            // connect the two data value reference poser halves
            TryConnectingLeftAndRightPairedTunnels(dataValueReferenceReadPoser, dataValueReferenceReadPoser.WritePoser);
        }

        /// <inheritdoc />
        public override void VisitDataValueReferenceWritePoser(DataValueReferenceWritePoser dataValueReferenceWritePoser)
        {
            VisitBorderNode(dataValueReferenceWritePoser);

            // connect the two data value reference poser halves
            TryConnectingLeftAndRightPairedTunnels(dataValueReferenceWritePoser.ReadPoser, dataValueReferenceWritePoser);
        }

        /// <inheritdoc />
        public override void VisitArrayIndexReplaceReadPoser(ArrayIndexReplaceReadPoser arrayIndexReplaceReadPoser)
        {
            // Like the data value reference posers, the read half is passed as left and the write
            // half as right.
            VisitBorderNode(arrayIndexReplaceReadPoser);

            // connect the two array element replace halves
            TryConnectingLeftAndRightPairedTunnels(arrayIndexReplaceReadPoser, arrayIndexReplaceReadPoser.WritePoser);
        }

        /// <inheritdoc />
        public override void VisitArrayIndexReplaceWritePoser(ArrayIndexReplaceWritePoser arrayIndexReplaceWritePoser)
        {
            VisitBorderNode(arrayIndexReplaceWritePoser);

            // connect the two array element replace halves
            TryConnectingLeftAndRightPairedTunnels(arrayIndexReplaceWritePoser.ReadPoser, arrayIndexReplaceWritePoser);
        }

        /// <inheritdoc />
        public override void VisitLeftTimingSourceBorderNode(LeftTimingSourceBorderNode leftTimingSourceBorderNode)
        {
            // The cast to TimedLoop guards the pairing; a node owned by anything else only gets
            // its tunnel layout node.
            VisitTunnel(leftTimingSourceBorderNode);

            // connect the left and right timing source tunnel
            var timedLoop = leftTimingSourceBorderNode.Owner as TimedLoop;
            if (timedLoop != null)
            {
                // Both halves are taken from the owning loop rather than from the visited node, so
                // the left and right visits request the same pair.
                TryConnectingLeftAndRightPairedTunnels(timedLoop.LeftTimingSourceBorderNode, timedLoop.RightTimingSourceBorderNode);
            }
        }

        /// <inheritdoc />
        public override void VisitRightTimingSourceBorderNode(RightTimingSourceBorderNode rightTimingSourceBorderNode)
        {
            VisitTunnel(rightTimingSourceBorderNode);

            // connect the left and right timing source tunnel
            var timedLoop = rightTimingSourceBorderNode.Owner as TimedLoop;
            if (timedLoop != null)
            {
                TryConnectingLeftAndRightPairedTunnels(timedLoop.LeftTimingSourceBorderNode, timedLoop.RightTimingSourceBorderNode);
            }
        }

        /// <inheritdoc />
        public override void VisitLeftExecutionSystemBorderNode(LeftExecutionSystemBorderNode leftExecutionSystemBorderNode)
        {
            // Same pattern as the timing source nodes, applied to the execution system border
            // pair.
            VisitTunnel(leftExecutionSystemBorderNode);

            // connect the left and right execution system tunnel
            var timedLoop = leftExecutionSystemBorderNode.Owner as TimedLoop;
            if (timedLoop != null)
            {
                TryConnectingLeftAndRightPairedTunnels(timedLoop.LeftExecutionSystemBorderNode, timedLoop.RightExecutionSystemBorderNode);
            }
        }

        /// <inheritdoc />
        public override void VisitRightExecutionSystemBorderNode(RightExecutionSystemBorderNode rightExecutionSystemBorderNode)
        {
            VisitTunnel(rightExecutionSystemBorderNode);

            // connect the left and right execution system tunnel
            var timedLoop = rightExecutionSystemBorderNode.Owner as TimedLoop;
            if (timedLoop != null)
            {
                TryConnectingLeftAndRightPairedTunnels(timedLoop.LeftExecutionSystemBorderNode, timedLoop.RightExecutionSystemBorderNode);
            }
        }

        /// <inheritdoc />
        public override void VisitLeftTimingErrorBorderNode(LeftTimingErrorBorderNode leftTimingErrorBorderNode)
        {
            // Same pattern again, for the timing error border pair.
            VisitTunnel(leftTimingErrorBorderNode);

            // connect the left and right timing error tunnel
            var timedLoop = leftTimingErrorBorderNode.Owner as TimedLoop;
            if (timedLoop != null)
            {
                TryConnectingLeftAndRightPairedTunnels(timedLoop.LeftTimingErrorBorderNode, timedLoop.RightTimingErrorBorderNode);
            }
        }

        /// <inheritdoc />
        public override void VisitRightTimingErrorBorderNode(RightTimingErrorBorderNode rightTimingErrorBorderNode)
        {
            VisitTunnel(rightTimingErrorBorderNode);

            // connect the left and right timing error tunnel
            var timedLoop = rightTimingErrorBorderNode.Owner as TimedLoop;
            if (timedLoop != null)
            {
                TryConnectingLeftAndRightPairedTunnels(timedLoop.LeftTimingErrorBorderNode, timedLoop.RightTimingErrorBorderNode);
            }
        }

        /// <inheritdoc />
        public override void VisitLeftDynamicEventRegistration(LeftDynamicEventRegistrationNode node)
        {
            VisitTunnel(node);

            // connect the left and right dynamic registration tunnel
            var eventStructure = node.Owner as EventStructure;
            if (eventStructure != null)
            {
                // The visited node is itself the left half; the right half comes from the event
                // structure.
                TryConnectingLeftAndRightPairedTunnels(node, eventStructure.RightDynamicEventRegistration);
            }
        }
    
        /// <inheritdoc />
        public override void VisitRightDynamicEventRegistration(RightDynamicEventRegistrationNode node)
        {
            VisitTunnel(node);
            
            // connect the left and right dynamic registration tunnel
            var eventStructure = node.Owner as EventStructure;
            if (eventStructure != null)
            {
                // Mirror of the left visit: the left half comes from the event structure and the
                // visited node is the right half.
                TryConnectingLeftAndRightPairedTunnels(eventStructure.LeftDynamicEventRegistration, node);
            }
        }

        /// <inheritdoc />
        public override void VisitEventTimeout(EventTimeoutNode node)
        {
            VisitTunnel(node);
            var terminalNode = this.GetLayoutNode(node);
            // Pins the timeout terminal to the left border of the event structure.
            terminalNode.Affinity = BorderAffinity.LeftAffinity;
            // Absolute location on both borders, unlike the Left/Center flags used for loop
            // terminals below.
            terminalNode.AffinityLocationHorizontalBorder = AffinityLocation.Absolute;
            terminalNode.AffinityLocationVerticalBorder = AffinityLocation.Absolute;
        }

        /// <inheritdoc />
        public override void VisitEventDataNode(EventDataNode node)
        {
            this.VisitNode(node);
            var terminalNode = this.GetLayoutNode(node);
            // Unlike most overrides here, this one checks for a missing layout node before setting
            // its properties.
            if (terminalNode != null)
            {
                terminalNode.Affinity = BorderAffinity.FlexAffinity;
                // The chained assignment gives both border locations the same Left value.
                terminalNode.AffinityLocationHorizontalBorder = terminalNode.AffinityLocationVerticalBorder = AffinityLocation.Left;
                // Runs last, so the terminals snap to the node's current edges.
                AdjustTerminalsToAlignInsideBorder(terminalNode);
            }
        }

        /// <inheritdoc />
        public override void VisitUnbundleBundleReadPoserOuterTunnel(UnbundleBundleReadPoserOuterTunnel unbundleBundleReadPoserOuterTunnel)
        {
            // These are handled as part of VisitUnbundleBundleReadPoser()
        }

        /// <inheritdoc />
        public override void VisitUnbundleBundleWritePoserOuterTunnel(UnbundleBundleWritePoserOuterTunnel unbundleBundleWritePoserOuterTunnel)
        {
            // These are handled as part of VisitUnbundleBundleWritePoser()
        }

        /// <inheritdoc />
        public override void VisitUnbundleBundleReadPoser(UnbundleBundleReadPoser unbundleBundleReadPoser)
        {
            VisitNode(unbundleBundleReadPoser);
            var terminalNode = GetLayoutNode(unbundleBundleReadPoser);
            var pairedTunnel = unbundleBundleReadPoser.PairedReadPoserOuterTunnel;

            // Both the layout node and the outer tunnel are required; without either the poser
            // keeps its default layout.
            if (terminalNode != null && pairedTunnel != null)
            {
                terminalNode.Affinity = BorderAffinity.LeftAffinity;
                terminalNode.AffinityLocationHorizontalBorder = terminalNode.AffinityLocationVerticalBorder = AffinityLocation.Left;

                // false means an input tunnel: the container grows on its left side.
                AdjustContainerNodeInsetsForPairedTunnel(pairedTunnel, false);
                // The tunnel's wireable terminals become Output terminals on the left side of the
                // poser's layout node, so wires entering the tunnel attach to the poser.
                this.AddTerminalsFromPairedTunnel(pairedTunnel, terminalNode, false);
                AdjustTerminalsToAlignInsideBorder(terminalNode);
            }
        }

        /// <inheritdoc />
        public override void VisitUnbundleBundleWritePoser(UnbundleBundleWritePoser unbundleBundleWritePoser)
        {
            VisitNode(unbundleBundleWritePoser);
            var terminalNode = GetLayoutNode(unbundleBundleWritePoser);
            var pairedTunnel = unbundleBundleWritePoser.PairedWritePoserOuterTunnel;

            if (terminalNode != null && pairedTunnel != null)
            {
                // The write poser hugs the right border, mirroring the read poser's left affinity.
                terminalNode.Affinity = BorderAffinity.RightAffinity;
                terminalNode.AffinityLocationHorizontalBorder = terminalNode.AffinityLocationVerticalBorder = AffinityLocation.Left;

                // true means an output tunnel: the container grows on its right side, and the
                // tunnel's terminals are added as Input terminals on the right.
                AdjustContainerNodeInsetsForPairedTunnel(pairedTunnel, true);
                this.AddTerminalsFromPairedTunnel(pairedTunnel, terminalNode, true);
                AdjustTerminalsToAlignInsideBorder(terminalNode);

                // The matching read poser's layout node is taken from the model-to-layout node
                // mapping so the two can be paired.
                TerminalNode readPoserTerminalNode = LayoutVisitor.AutoLayoutContext.NodeMapping[unbundleBundleWritePoser.ReadPoser];
                if (readPoserTerminalNode != null)
                {
                    // Ensure the ReadPoser and the InPlace.WritePoser are in the same rank (so the
                    // bundle/unbundle wire has no bends), by constructing a node pair.
                    NodePairingInfo.PairNodes(readPoserTerminalNode, terminalNode, PairingMethod.PersistentPairing);
                }
            }
        }
        
        /// <inheritdoc />
        public override void VisitLoopCondition(LoopCondition loopCondition)
        {
            VisitNode(loopCondition);
            var terminalNode = GetLayoutNode(loopCondition);
            // The loop condition terminal sits on the bottom border of the loop.
            terminalNode.Affinity = BorderAffinity.BottomAffinity;
            terminalNode.AffinityLocationHorizontalBorder = AffinityLocation.Left;
            terminalNode.AffinityLocationVerticalBorder = AffinityLocation.Left;
            // Only the first input terminal is checked, and only when it is a wireable terminal.
            var singleInputTerminal = loopCondition.InputTerminals.FirstOrDefault() as WireableTerminal;
            if (singleInputTerminal != null && singleInputTerminal.Connected)
            {
                var wireTerminal = singleInputTerminal.ConnectedWireTerminal;
                if (wireTerminal != null)
                {
                    var wire = wireTerminal.Wire;
                    // More than two wire terminals means the wire branches; in that case Center is
                    // added to both border locations, alongside Left.
                    if (wire != null && wire.WireTerminals.HasMoreThan(2))
                    {
                        terminalNode.AffinityLocationHorizontalBorder |= AffinityLocation.Center;
                        terminalNode.AffinityLocationVerticalBorder |= AffinityLocation.Center;
                    }
                }
            }
        }

        /// <inheritdoc />
        public override void VisitLiteral(ILiteralModel literal)
        {
            Wire constantWire = null;
            
            // For docked constants, we just register docking info
            if (literal.LiteralModel.Facade == "DockedConstantFacade")
            {
                // The literal's output is assumed to be wired, because a docked constant is
                // attached by its wire to the node it docks to.
                WireTerminal literalWireTerminal = ((WireableTerminal)literal.OutputTerminal).ConnectedWireTerminal;
                constantWire = literalWireTerminal.Wire;
                // The docked node's end of the wire is whichever wire terminal is not the
                // literal's own.
                WireTerminal dockedNodeWireTerminal = constantWire.Terminals.First(t => t != literalWireTerminal) as WireTerminal;

                if (dockedNodeWireTerminal != null)
                {
                    var dockableWireable = dockedNodeWireTerminal.ConnectedWireableTerminal.Wireable;
                    // The wireable at the other end, the literal model, the wire and both wire
                    // ends are recorded together in the docking list in place of a layout node for
                    // the literal.
                    LayoutVisitor.AutoLayoutContext.NodeDockingInformation.Add(new NodeDockingInformation(dockableWireable, literal.LiteralModel, constantWire, literalWireTerminal, dockedNodeWireTerminal));
                }
            }
            else
            {
                // else do the regular behavior
                VisitNode(literal.LiteralModel);
            }
        }

        /// <inheritdoc />
        public override void VisitLoopCount(LoopCount loopCount)
        {
            // Loop count is visited as a border node, then pinned to the left border at its left
            // location.
            VisitBorderNode(loopCount);
            var terminalNode = GetLayoutNode(loopCount);
            terminalNode.Affinity = BorderAffinity.LeftAffinity;
            terminalNode.AffinityLocationHorizontalBorder = AffinityLocation.Left;
            terminalNode.AffinityLocationVerticalBorder = AffinityLocation.Left;
        }

        /// <inheritdoc />
        public override void VisitLoopIteration(LoopIteration loopIteration)
        {
            VisitNode(loopIteration);
            var terminalNode = GetLayoutNode(loopIteration);
            // The iteration terminal sits on the top border of the loop.
            terminalNode.Affinity = BorderAffinity.TopAffinity;
            terminalNode.AffinityLocationHorizontalBorder = AffinityLocation.Left;
            terminalNode.AffinityLocationVerticalBorder = AffinityLocation.Left;
            var singleOutputTerminal = loopIteration.OutputTerminals.FirstOrDefault();
            // A connected output adds Center to both border locations; an unconnected one keeps
            // only Left.
            if (singleOutputTerminal != null && singleOutputTerminal.Connected)
            {
                terminalNode.AffinityLocationHorizontalBorder |= AffinityLocation.Center;
                terminalNode.AffinityLocationVerticalBorder |= AffinityLocation.Center;
            }
        }

        /// <summary>
        /// Pairs the layout nodes of two tunnel halves so the layout keeps them together.
        /// </summary>
        private void TryConnectingLeftAndRightPairedTunnels(Tunnel leftTunnel, Tunnel rightTunnel)
        {
            // A missing half, for example a shift register with no partner, leaves the tunnel
            // unpaired.
            if (leftTunnel == null || rightTunnel == null)
            {
                return;
            }

            TerminalNode leftTerminalNode = GetLayoutNode(leftTunnel);
            TerminalNode rightTerminalNode = GetLayoutNode(rightTunnel);

            // Pairing happens only when layout nodes exist for both halves.
            if (leftTerminalNode != null && rightTerminalNode != null)
            {
                // Each pairing asserts that neither node already carries pairing info, so a node
                // may be paired only once.
                Log.Assert(3990468455u, rightTerminalNode.PairingInfo.Count == 0 && leftTerminalNode.PairingInfo.Count == 0, "VIModelAutoLayoutVisitor assertion failure");
                NodePairingInfo.PairNodes(leftTerminalNode, rightTerminalNode, PairingMethod.PersistentPairing);
            }
        }

        // Ensure the container node is sized enough to accomadate wires touching the right tunnel
        private void AdjustContainerNodeInsetsForPairedTunnel(Tunnel pairedTunnel, bool isOutput)
        {
            var structure = pairedTunnel.Structure;
            // The structure that owns the tunnel must have a ContainerNode in the layout graph;
            // the as-cast result is used without a null check.
            var containerNode = this.GetLayoutNode(structure) as ContainerNode;

            var containerBounds = containerNode.Bounds;
            var containerInset = containerNode.Inset;

            // The delta is always measured against the right inset, for either side. For example,
            // a right inset of 4 and a tunnel width of 10 give a delta of 6.
            var delta = (float)Math.Abs(containerInset.Right - pairedTunnel.Width);

            if (isOutput)
            {
                // With delta 6 the right inset grows by 6 and the container width by 6, keeping X.
                // The inset takes the truncated integer while the width takes the float, so a
                // delta of 2.5 adds 2 to the inset and 2.5 to the width.
                containerInset.Right += (int)delta;
                containerNode.Bounds = new SMRect(containerBounds.X, containerBounds.Y, containerBounds.Width + delta, containerBounds.Height);
            }
            else
            {
                containerInset.Left += (int)delta;
                // X moves left by the same delta that the width grows by, so the container's right
                // edge stays in place while room opens on the left.
                containerNode.Bounds = new SMRect(containerBounds.X - delta, containerBounds.Y, containerBounds.Width + delta, containerBounds.Height);
            }            
        }

        private void AddTerminalsFromPairedTunnel(Tunnel pairedTunnel, TerminalNode layoutNode, bool isOutput)
        {
            // Terminals that are not wireable are skipped and get no layout terminal.
            foreach (Terminal terminal in pairedTunnel.Terminals)
            {
                var wireableTerminal = terminal as WireableTerminal;
                if (wireableTerminal != null)
                {
                    // The layout terminal is added to the graph that belongs to the terminal's own
                    // diagram.
                    SimpleGraph diagramGraph = LayoutVisitor.AutoLayoutContext.DiagramMapping[wireableTerminal.Diagram];
                    var hotspot = new SMPoint(wireableTerminal.Hotspot.X, wireableTerminal.Hotspot.Y);
                    // Sense is the reverse of the tunnel's direction: an output tunnel's terminals
                    // take input wires from inside the structure, and an input tunnel's terminals
                    // feed output wires.
                    var sense = isOutput ? TerminalSense.Input : TerminalSense.Output;
                    var side = isOutput ? TerminalSide.Right : TerminalSide.Left;
                    var layoutTerminal = layoutNode.AddTerminal(hotspot, side, sense, diagramGraph);                    
                    // The layout terminal is named after the model terminal's identifier string.
                    var terminalName = terminal.Identifier.IdToString();
                    layoutTerminal.Name = terminalName;

                    // Both directions of the terminal mapping are recorded so wires can be
                    // translated between the model and the layout graph.
                    LayoutVisitor.AutoLayoutContext.ModelToLayoutTerminalMapping[terminal] = layoutTerminal;
                    LayoutVisitor.AutoLayoutContext.LayoutToModelTerminalMapping[layoutTerminal] = terminal;
                }
            }
        }

        /// <summary>
        /// Moves each terminal onto the edge of the node that matches its side, keeping its
        /// position along that edge.
        /// </summary>
        private static void AdjustTerminalsToAlignInsideBorder(TerminalNode layoutNode)
        {
            foreach (var layoutTerminal in layoutNode.Terminals)
            {
                switch (layoutTerminal.Direction)
                {
                    case TerminalSide.Left:
                        // Left terminals move to x = 0.
                        layoutTerminal.Offset = new SMPoint(0, layoutTerminal.Offset.Y);
                        break;
                    case TerminalSide.Right:
                        // Right terminals move to the node's width. For example, a node 30 wide
                        // moves a right terminal at (12, 8) to (30, 8).
                        layoutTerminal.Offset = new SMPoint(layoutNode.Bounds.Width, layoutTerminal.Offset.Y);
                        break;
                    case TerminalSide.Top:
                        layoutTerminal.Offset = new SMPoint(layoutTerminal.Offset.X, 0);
                        break;
                    case TerminalSide.Bottom:
                        // Bottom terminals move to the node's height; any other direction is left
                        // unchanged.
                        layoutTerminal.Offset = new SMPoint(layoutTerminal.Offset.X, layoutNode.Bounds.Height);
                        break;
                }
            }
        }
    }
}
