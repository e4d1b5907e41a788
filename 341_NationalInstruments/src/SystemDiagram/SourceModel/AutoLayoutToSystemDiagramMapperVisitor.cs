/*
 * Copies the results of an auto-layout pass back onto system diagram source model objects.
 * DoMapping creates a visitor and resets its mapping state. Then, under the root diagram's model
 * read lock, it makes the root layout graph current and gives each node the bounds of its mapped
 * layout node and each movable terminal the offset of its layout terminal. It visits the wires
 * only after every node is placed. VisitRootDiagram follows the same node-then-wire order for a
 * whole root diagram.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.AutoLayout;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Initializing the network definition layout information.
    /// Sets the location and ports for the diagram object.
    /// </summary>
    internal sealed class AutoLayoutToSystemDiagramMapperVisitor : AutoLayoutToSourceModelMapperVisitor
    {
        /// <summary>
        /// Maps the layout nodes and terminals to the source model objects.
        /// </summary>
        /// <param name="context">The context that provides the mapping.</param>
        /// <param name="nodes">The nodes to map.</param>
        /// <returns>Auto layout to system diagram source model mapper visitor.</returns>
        public static AutoLayoutToSystemDiagramMapperVisitor DoMapping(SourceModelDiagramAutoLayoutContext context, IReadOnlyCollection<Node> nodes)
        {
            var visitor = new AutoLayoutToSystemDiagramMapperVisitor();
            visitor.DoMappingForNodes(context, nodes);

            return visitor;
        }

        /// <inheritdoc />
        public override void VisitRootDiagram(RootDiagram rootDiagram)
        {
            // The root graph must be current before any node or wire is mapped, because the
            // mapping lookups run against CurrentLayoutDiagram.
            SimpleGraph rootGraph = Context.DiagramMapping[rootDiagram];
            CurrentLayoutDiagram = rootGraph;

            foreach (Node node in rootDiagram.Nodes)
            {
                MapLayoutNodeToDiagramNode(node);
            }

            foreach (Wire wire in rootDiagram.Wires)
            {
                VisitWire(wire);
            }
        }

        /// <inheritdoc/>
        public override void VisitWire(Wire wire)
        {
            foreach (TerminalEdge currentEdge in Context.EdgeMapping[wire])
            {
                // Every terminal edge mapped to this wire is flagged for cleanup before the base
                // visitor maps the wire itself.
                currentEdge.NeedsCleanup = true;
            }

            base.VisitWire(wire);
        }

        private void MapLayoutNodeToDiagramNode(Node node)
        {
            // Only terminals of type MoveableTerminal get a new hotspot; any other terminal keeps
            // its current position.
            TerminalNode terminalNode = Context.NodeMapping[node];

            // Set the position of the node
            node.Bounds = terminalNode.Bounds;

            foreach (MoveableTerminal modelTerminal in node.Terminals.OfType<MoveableTerminal>())
            {
                ITerminal layoutTerminal = Context.ModelToLayoutTerminalMapping[modelTerminal];
                modelTerminal.Hotspot = layoutTerminal.Offset;
            }
        }

        private void DoMappingForNodes(SourceModelDiagramAutoLayoutContext context, IReadOnlyCollection<Node> nodes)
        {
            Context = context;
            // The counter and current structures are cleared so that a fresh mapping run does not
            // start from leftover visitor state.
            ObjectId = 0;
            CurrentModelStructure = null;
            CurrentLayoutStructure = null;
            using (Context.RootDiagram.AcquireModelReadLock())
            {
                // The wires come from the given nodes with GetIntraWires, and each one is visited
                // only after all of those nodes have been positioned.
                IEnumerable<Wire> wires = nodes.GetIntraWires();

                SimpleGraph rootGraph = Context.DiagramMapping[Context.RootDiagram];

                Context.RootLayoutGraph = rootGraph;
                CurrentLayoutDiagram = rootGraph;

                foreach (Node node in nodes)
                {
                    MapLayoutNodeToDiagramNode(node);
                }

                foreach (Wire wire in wires)
                {
                    VisitWire(wire);
                }
            }
        }
    }
}
