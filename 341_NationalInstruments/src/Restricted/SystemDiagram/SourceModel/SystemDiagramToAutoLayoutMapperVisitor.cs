/*
 * Maps system diagram nodes, terminals and wires into a graph for the auto-layout engine. The
 * graph can cover a whole root diagram through VisitRootDiagram or a chosen set of nodes through
 * DoMapping. In each case nodes are mapped first and fill the model-to-layout terminal maps in the
 * shared Context. Wires come next, and their source-joint handling reads those maps to turn
 * moveable terminals into an out side on the right and in sides on the left. Finally, priority
 * constraints are set for the SystemHardware nodes.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.AutoLayout;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    internal class SystemDiagramToAutoLayoutMapperVisitor : SourceModelToAutoLayoutMapperVisitor
    {
        /// <summary>
        /// Builds a fresh visitor, maps the given nodes and returns it, so the caller reads the
        /// results through the visitor and its context.
        /// </summary>
        public static SystemDiagramToAutoLayoutMapperVisitor DoMapping(SourceModelDiagramAutoLayoutContext context, IEnumerable<Node> nodes)
        {
            var visitor = new SystemDiagramToAutoLayoutMapperVisitor();
            visitor.DoMappingForNodes(context, nodes);
            return visitor;
        }

        public override void VisitRootDiagram(RootDiagram rootDiagram)
        {
            var rootGraph = CreateOrGetMappedGraph(rootDiagram);
            CurrentLayoutDiagram = rootGraph;

            // All nodes are mapped before any wire, so the terminal lookups done during wire
            // handling find their layout terminals.
            foreach (var node in rootDiagram.Nodes)
            {
                CreateLayoutNode(node, rootGraph);
            }

            // Wires are visited from a copied list, so the loop stays valid even if the diagram's
            // wire collection changes during visiting.
            foreach (var wire in rootDiagram.Wires.ToList())
            {
                VisitWire(wire);
            }

            SystemDiagramNodeLayoutPriorityCreator.SetPriorityConstraintsForLayout(rootDiagram.Nodes.OfType<SystemHardware>(), rootGraph, Context);
        }

        private INode CreateLayoutNode(Node node, SimpleGraph layoutGraph)
        {
            // The node is added to CurrentLayoutDiagram, which the callers set to the same graph
            // they pass as layoutGraph.
            var layoutNode = CurrentLayoutDiagram.AddNode("N" + ObjectId, node.Bounds);
            layoutNode.Name = node.Identifier.IdToString();
            Context.AddNodeMap(node, layoutNode);
            foreach (var wireableTerminal in node.WireableTerminals)
            {
                // Each terminal keeps the direction of its model side and its hotspot position. It
                // starts with no sense, which AdjustMoveableTerminals may later set to In or Out.
                var layoutDirection = AutoLayoutHelpers.ToLayoutTerminalDirection(wireableTerminal.Side);
                var layoutSense = TerminalSense.None;
                var terminalPosition = new SMPoint(wireableTerminal.Hotspot.X, wireableTerminal.Hotspot.Y);
                var layoutTerminal = layoutNode.AddTerminal(terminalPosition, layoutDirection, layoutSense, layoutGraph);
                layoutTerminal.IsMoveable = wireableTerminal is MoveableTerminal;
                layoutTerminal.Name = wireableTerminal.Identifier.IdToString();
                // Both directions are recorded, so layout results can be mapped back to model
                // terminals and wire handling can find layout terminals.
                Context.ModelToLayoutTerminalMapping[wireableTerminal] = layoutTerminal;
                Context.LayoutToModelTerminalMapping[layoutTerminal] = wireableTerminal;
            }

            return layoutNode;
        }

        /// <summary>
        /// Returns the joints of every wire terminal attached to the same wireable as the wire's
        /// anchor terminal, so they are tied together as one source. If there is no anchor, the
        /// list is empty and no terminal is adjusted.
        /// </summary>
        protected override IEnumerable<WireJoint> GetSourceJoints(Wire wire)
        {
            var results = new List<WireJoint>();
            //Find the first wireable
            var anchorWireAbleTerminal = wire.GetAnchorTerminal();

            //Add all the joints of the terminals connected to that wireable in order to connect them toghther
            if (anchorWireAbleTerminal != null)
            {
                foreach (var wireTerminal in wire.WireTerminals)
                {
                    var currentWireable = wireTerminal.ConnectedWireableTerminal?.Wireable;
                    if (currentWireable != null && currentWireable == anchorWireAbleTerminal.Wireable)
                        results.Add(wireTerminal.Joint);
                }

                // As a side effect, moveable terminals on this wire get their layout side and
                // sense set here.
                AdjustMoveableTerminals(wire, anchorWireAbleTerminal);
            }
            return results;
        }

        /// <summary>
        /// The anchor moveable terminal becomes an Out terminal on the node's right edge, and every
        /// other connected moveable terminal becomes an In terminal on the left edge. Only
        /// terminals present in the layout mapping are changed.
        /// </summary>
        private void AdjustMoveableTerminals(Wire wire, WireableTerminal anchorWireableTerminal)
        {
            var anchorWireable = anchorWireableTerminal.Wireable;
            if (anchorWireableTerminal is MoveableTerminal anchorMoveableTerminal)
            {
                if (anchorMoveableTerminal.Node != null)
                {
                    var anchorMoveableTerminalNodeBounds = anchorMoveableTerminal.Node.Bounds;
                    //make sure that anchor moveable terminal pairs the inner terminal
                    if (Context.ModelToLayoutTerminalMapping.TryGetValue(anchorMoveableTerminal, out var layoutTerminal))
                    {
                        // The sense is set even when the position change below is rejected.
                        layoutTerminal.Sense = TerminalSense.Out;
                        var isAdjustTerminalSucceed = true;
                        // By default the terminal keeps its height and moves to the right edge: a
                        // node 80 wide gives an offset of (80, current Y).
                        var availablePosition = new SMPoint(anchorMoveableTerminalNodeBounds.Width, layoutTerminal.Offset.Y);
                        if (anchorWireable is SystemHardware systemHardware && !systemHardware.InPartsView)
                        {
                            // For hardware not in parts view, the helper looks for a free spot
                            // near the middle of the right edge, ignoring this terminal itself.
                            // The absolute point it returns is made node-relative by subtracting
                            // the top-left: bounds at (100, 50) sized 80 by 40 give a hint of
                            // (180, 70).
                            availablePosition = SystemDiagramWiringHelper.GetAvailableTerminalPosition(anchorMoveableTerminalNodeBounds, anchorWireable.Terminals.Where(t => !t.Equals(anchorMoveableTerminal)),
                                new SMPoint(anchorMoveableTerminalNodeBounds.Right, anchorMoveableTerminalNodeBounds.Top + anchorMoveableTerminalNodeBounds.Height/2),
                                out var termialSide) - anchorMoveableTerminalNodeBounds.TopLeft();
                            // The helper's position is used only when the reported side is Right;
                            // any other side keeps the old offset and direction.
                            if (termialSide != CommonModel.TerminalSide.Right)
                                isAdjustTerminalSucceed = false;
                        }

                        if (isAdjustTerminalSucceed)
                        {
                            layoutTerminal.Offset = availablePosition;
                            layoutTerminal.Direction = TerminalSide.Right;
                        }
                    }
                }                
            }

            foreach (var wireTerminal in wire.ConnectedWireableTerminals)
            {
                if (wireTerminal != anchorWireableTerminal)
                {
                    if (wireTerminal is MoveableTerminal connectedMoveableTerminal)
                    {
                        var node = connectedMoveableTerminal.Node;
                        if (node != null)
                        {
                            //make sure that anchor moveable terminal pairs the inner terminal
                            if (Context.ModelToLayoutTerminalMapping.TryGetValue(connectedMoveableTerminal, out var layoutTerminal))
                            {
                                layoutTerminal.Sense = TerminalSense.In;
                                var isAdjustTerminalSucceed = true;
                                // The mirror of the anchor case: by default the terminal moves to
                                // the left edge at offset (0, current Y), and for hardware not in
                                // parts view the helper hint is the middle of the left edge.
                                var availablePosition = new SMPoint(0, layoutTerminal.Offset.Y);
                                if (node is SystemHardware systemHardware && !systemHardware.InPartsView)
                                {
                                    availablePosition = SystemDiagramWiringHelper.GetAvailableTerminalPosition(node.Bounds, node.Terminals.Where(t => !t.Equals(connectedMoveableTerminal)),
                                        new SMPoint(node.Left, node.Top + node.Height/2), out var termialSide) - node.Bounds.TopLeft();
                                    // The helper's position is used only if it reports the Left
                                    // side; otherwise offset and direction stay as they were.
                                    if (termialSide != CommonModel.TerminalSide.Left)
                                        isAdjustTerminalSucceed = false;
                                }

                                if (isAdjustTerminalSucceed)
                                {
                                    layoutTerminal.Direction = TerminalSide.Left;
                                    layoutTerminal.Offset = availablePosition;
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Resets the per-run state and maps only the given nodes and the wires returned by
        /// WiringHelpers.GetIntraWires for them, all under the root diagram's model read lock.
        /// </summary>
        private void DoMappingForNodes(SourceModelDiagramAutoLayoutContext context, IEnumerable<Node> nodes)
        {
            Context = context;
            ObjectId = 0;
            CurrentModelStructure = null;
            CurrentLayoutStructure = null;

            using (Context.RootDiagram.AcquireModelReadLock())
            {
                var wires = WiringHelpers.GetIntraWires(nodes);
                var targetDiagramGraph = CreateOrGetMappedGraph(Context.RootDiagram);
                CurrentLayoutDiagram = targetDiagramGraph;
                // The root layout graph is read from the diagram mapping after
                // CreateOrGetMappedGraph has produced the graph for the root diagram.
                Context.RootLayoutGraph = Context.DiagramMapping[Context.RootDiagram];
                foreach (var node in nodes)
                {
                    CreateLayoutNode(node, targetDiagramGraph);
                }

                foreach (var wire in wires.ToList())
                {
                    VisitWire(wire);
                }

                SystemDiagramNodeLayoutPriorityCreator.SetPriorityConstraintsForLayout(
                    nodes.OfType<SystemHardware>(),
                    targetDiagramGraph, Context);
            }
        }
    }
}
