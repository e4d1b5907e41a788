using NationalInstruments;
using NationalInstruments.AutoLayout;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using TerminalSide = NationalInstruments.CommonModel.TerminalSide;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal sealed class SystemDiagramToAutoLayoutMapperVisitor : SourceModelToAutoLayoutMapperVisitor
    {
        public bool IsStackedTreeLayout { get; set; }

        public StackedTreeLayouter StackedTreeLayouter { get; set; }

        public static SystemDiagramToAutoLayoutMapperVisitor GetMapperForDiagram(Diagram rootDiagram)
        {
            // This throws if no system diagram facade is registered. Cancellation is the only
            // exception the caller below absorbs.
            return Envoy.GetEnvoy(rootDiagram).QueryService<IDiagramAutoLayoutFacade>().OfType<SystemDiagramAutoLayoutFacade>().First().SystemDiagramToAutoLayoutMapperVisitor;
        }

        public static bool IsDiagramUsingStackedTreeLayout(Diagram rootDiagram)
        {
            try
            {
                // A cancelled query is reported as not using the stacked tree layout.
                return GetMapperForDiagram(rootDiagram).IsStackedTreeLayout;
            }
            catch (OperationCanceledException)
            {
                return false;
            }
        }

        /// <summary>
        /// Special method to execute auto-layout on this visitor on the provided nodes only.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="nodes"></param>
        public void DoMapping(SourceModelDiagramAutoLayoutContext context, IReadOnlyCollection<Node> nodes)
        {
            //The context provided to the SourceModelToAutoLayoutMapperVisitor contains the full graph of the diagram
            //even there is only a subset of nodes being laid out
            DoMappingForNodes(context, nodes);
        }

        public override void VisitRootDiagram(RootDiagram rootDiagram)
        {
            SimpleGraph layoutGraph = GetOrCreateInitializedGraph(rootDiagram);
            CurrentLayoutDiagram = layoutGraph;

            // Must generate the hardware node maps before creating the parent-child containment structures
            if (IsStackedTreeLayout)
            {
                CreateLayoutNodesAndGenerateNodeMaps(rootDiagram, layoutGraph);
            }
            else
            {
                foreach (Node node in rootDiagram.Nodes)
                {
                    CreateLayoutNode(node, layoutGraph);
                }
            }

            // The wires are copied to a list first, so visiting cannot disturb the live wire
            // collection while it is enumerated.
            foreach (Wire wire in rootDiagram.Wires.ToList())
            {
                //default visitor for wires
                VisitWire(wire);
            }

            //give layout hints based on the priorities of our nodes
            SystemDiagramNodeLayoutPriorityCreator.SetPriorityConstraintsForLayout(rootDiagram.Nodes.OfType<SystemHardware>(), layoutGraph, Context);
        }

        // Must execute in the context of a model read lock
        private void CreateLayoutNodesAndGenerateNodeMaps(RootDiagram rootDiagram, SimpleGraph graph)
        {
            var nodeMap = new Dictionary<TerminalNode, SystemHardware>();
            var childToParentNodeMap = new Dictionary<TerminalNode, TerminalNode>();
            var childToConnectorNodeMap = new Dictionary<TerminalNode, TerminalNode>();
            var hardwareNodes = rootDiagram.Nodes.OfType<SystemHardware>().ToList();
            
            // First construct the layout nodes and node map
            foreach (var node in hardwareNodes)
            {
                var modelNode = CreateLayoutNode(node, graph);
                nodeMap[modelNode] = node;
            }
            // Then create the parent and child/connector node maps using the layout nodes just created
            foreach (var node in hardwareNodes)
            {
                // A child whose parent hardware has no layout node is left out of both maps and
                // treated as a root.
                var parentNode = FindParentHardwareNode(node, hardwareNodes);
                if (parentNode != null && Context.NodeMapping.TryGetValue(parentNode, out var parentLayoutNode))
                {
                    var childLayoutNode = Context.NodeMapping[node];
                    // Connectors are kept in their own map apart from ordinary children, so the
                    // layouter can place them differently.
                    if (KindUtilities.IsKind<ConnectorKind>(node.SystemModelContent))
                    {
                        childToConnectorNodeMap[childLayoutNode] = parentLayoutNode; 
                    }
                    else
                    {
                        childToParentNodeMap[childLayoutNode] = parentLayoutNode;
                    }
                }
            }
            // All three maps are replaced each pass; a stale map would refer to layout nodes from
            // an earlier graph.
            StackedTreeLayouter.SetNodeMaps(nodeMap, childToParentNodeMap, childToConnectorNodeMap);
        }

        // Returns the appropriate parent node, the logic to determine which node is the parent is here
        // as opposed to StackedTreeLayouter to allow for there to be different ways to determine the parent on a per node basis
        public static SystemHardware FindParentHardwareNode(SystemHardware hardwareNode, IReadOnlyCollection<SystemHardware> hardwareNodes)
        {
            if (hardwareNode.SystemModelContent.Parent == null)
            {
                return null;
            }
            // First try to find the parent of the system hardware node as the parent node
            var solutionNode = hardwareNodes.FirstOrDefault(h => h.SystemModelContent == hardwareNode.SystemModelContent.Parent);
            // Next try in the case of connectors to look for a parent node that is the grandparent
            solutionNode ??= hardwareNodes.FirstOrDefault(h => h.SystemModelContent == hardwareNode.SystemModelContent.Parent.Parent);
            return solutionNode;
        }

        private TerminalNode CreateLayoutNode(Node node, SimpleGraph layoutGraph)
        {
            // The layout node id comes from ObjectId, which DoMappingForNodes resets to zero for
            // each pass.
            var compositeNode = base.CurrentLayoutDiagram.AddNode("N" + ObjectId, node.Bounds);
            compositeNode.Name = node.Identifier.IdToString();
            Context.AddNodeMap(node, compositeNode);

            foreach (var modelTerminal in node.Terminals)
            {
                var layoutTerminalSide = modelTerminal.Side.ToLayoutTerminalDirection();
                var layoutTerminal = compositeNode.AddTerminal(modelTerminal.Hotspot, layoutTerminalSide, default(TerminalSense), layoutGraph);

                // This can be overridden to false later and should be the expectation for most terminals.
                layoutTerminal.IsMoveable = modelTerminal is MoveableTerminal;
                layoutTerminal.Name = modelTerminal.Identifier.IdToString();
                // The terminal mappings go in both directions so results can be written back to
                // the model terminals.
                Context.ModelToLayoutTerminalMapping[modelTerminal] = layoutTerminal;
                Context.LayoutToModelTerminalMapping[layoutTerminal] = modelTerminal;
            }
            return compositeNode;
        }

        protected override IEnumerable<WireJoint> GetSourceJoints(Wire wire)
        {
            var anchorWireableTerminal = SystemDiagramWiringHelper.GetAnchorTerminal(wire);
            // blanks have no terminals and therefore no anchor terminal.
            if (anchorWireableTerminal == null)
            {
                // An empty sequence leaves the wire with no source joints.
                return Enumerable.Empty<WireJoint>();
            }
            var sourceJoints = new List<WireJoint>();
            foreach (var wireTerminal in wire.WireTerminals)
            {
                var wireableTerminal = wireTerminal.ConnectedWireableTerminal;
                var wireable = wireableTerminal?.Wireable;
                // Every joint attached to the anchor's wireable counts as a source, so one wire
                // can have several.
                if (wireable != null && wireable == anchorWireableTerminal.Wireable)
                {
                    sourceJoints.Add(wireTerminal.Joint);
                }
            }

            // This runs as a side effect of source-joint lookup, so terminal sense and direction
            // are set before the layout engine sees the wire.
            AdjustMoveableTerminals(wire, anchorWireableTerminal);
            return sourceJoints;
        }

        private void AdjustMoveableTerminals(Wire wire, WireableTerminal anchorWireableTerminal)
        {
            // In a stacked tree wires leave the anchor to the east; otherwise they leave to the
            // south. Non-anchor ends always enter from the east.
            TerminalSide anchorTerminalSide = IsStackedTreeLayout ? TerminalSide.East : TerminalSide.South;
            AdjustMoveableTerminal(anchorWireableTerminal, TerminalSense.Input, anchorTerminalSide);
            foreach (var connectedWireTerminal in wire.ConnectedWireableTerminals)
            {
                if (connectedWireTerminal != anchorWireableTerminal)
                {
                    AdjustMoveableTerminal(connectedWireTerminal, TerminalSense.Output, TerminalSide.East);
                }
            }
        }

        private void AdjustMoveableTerminal(WireableTerminal wireableTerminal, TerminalSense sense, TerminalSide direction)
        {
            var connectedMoveableTerminal = wireableTerminal as MoveableTerminal;
            if (connectedMoveableTerminal == null)
            {
                return;
            }

            Node node = connectedMoveableTerminal.Node;
            // Terminals that were never mapped, such as those on nodes outside a partial layout,
            // are skipped.
            if (node == null || !Context.ModelToLayoutTerminalMapping.TryGetValue(connectedMoveableTerminal, out var layoutTerminal))
            {
                return;
            }
            layoutTerminal.Sense = sense;
            SMRect nodeBounds = node.Bounds;
            var directionEast = direction == TerminalSide.East;
            // If the direction is East, then the "other parent" should be on the left, else it's on the right
            var otherParent = (sense == TerminalSense.Input) ? wireableTerminal.Wireable : node;
            SMPoint? offset;
            // Hardware drawn outside parts view gets a free slot on the side facing the other
            // node. Anything else is pinned to the left edge for east or the right edge otherwise,
            // keeping its current Y.
            if (otherParent is SystemHardware parentHardware && !parentHardware.InPartsView)
            {
                SMPoint portPositionOnOppositeNode = directionEast ? nodeBounds.LeftCenter() : nodeBounds.RightCenter();
                // The terminal being moved is excluded so its own current position does not count
                // as occupied.
                var availableTerminals = otherParent.Terminals.Where(t => t != connectedMoveableTerminal);
                var terminalPosition = SystemDiagramWiringHelper.GetAvailableTerminalPosition(nodeBounds, availableTerminals, portPositionOnOppositeNode, out var portSide);
                NationalInstruments.CommonModel.TerminalSide requiredPortSide = directionEast ? NationalInstruments.CommonModel.TerminalSide.West : NationalInstruments.CommonModel.TerminalSide.East;
                // We cannot move the terminal if the calculated available terminal position,
                // does not allow for a sensible wire from the port on this node
                offset = portSide != requiredPortSide ? null : terminalPosition - nodeBounds.TopLeft();
            }
            else
            {
                offset = new SMPoint(directionEast ? 0 : nodeBounds.Width, layoutTerminal.Offset.Y);
            }

            if (offset.HasValue)
            {
                layoutTerminal.Offset = offset.Value;
                // The layout terminal takes the layout's form of the side (TerminalDirection).
                layoutTerminal.Direction = direction.ToLayoutTerminalDirection();
            }
        }

        private void DoMappingForNodes(SourceModelDiagramAutoLayoutContext context, IReadOnlyCollection<Node> nodes)
        {
            Context = context;
            // Base state from a previous run must be cleared, because the same visitor instance is
            // reused through the facade.
            ObjectId = 0;  // make sure this is reinitialized properly each go-round
            CurrentModelStructure = null;
            CurrentLayoutStructure = null;

            using (context.RootDiagram.AcquireModelReadLock())
            {
                // Only wires whose ends are both within the given nodes are mapped, so partial
                // layouts do not pull in outside nodes.
                var intraWiresAsBlockWires = nodes.GetIntraWires();
                SimpleGraph layoutDiagram = GetOrCreateInitializedGraph(context.RootDiagram);
                CurrentLayoutDiagram = layoutDiagram;
                // The root layout graph always points at the full diagram's graph, even when only
                // a subset of nodes is laid out.
                Context.RootLayoutGraph = Context.DiagramMapping[context.RootDiagram];

                foreach (Node node in nodes)
                {
                    CreateLayoutNode(node, layoutDiagram);
                }

                //Wires require specialized visitors
                foreach (Wire wire in intraWiresAsBlockWires)
                {
                    //This is very similar to the default visitor for wires except we determine the source and target based on
                    //our wiring direction preference knowing that we can route in both directions.
                    VisitWire(wire);
                }

                //give layout hints based on the priorities of our nodes
                SystemDiagramNodeLayoutPriorityCreator.SetPriorityConstraintsForLayout(nodes.OfType<SystemHardware>(), layoutDiagram, Context);
            }
        }

        private SimpleGraph GetOrCreateInitializedGraph(Diagram rootDiagram)
        {
            SimpleGraph graph = CreateOrGetMappedGraph(rootDiagram);
            // It might seem odd that the grid size is 1 rather than larger because this is what
            // we want to get the desired appearance of the layout.  The reasoning is that the manner
            // in which we perform the node motions already causes it to be "gridded" and therefore
            // even if we didn't have a 1:1 pixel grid (which we do since we don't deal with zooming),
            // we'd be inadvertently stepping over some pixels.  If in the future we do have zooming
            // this may need to be revisited.
            if (IsStackedTreeLayout)
            {
                // A grid size of 1 is applied only in stacked tree mode; other layouts keep the
                // graph's existing grid size.
                graph.GridSize = 1;
            }
            return graph;
        }
    }
}
