/*
 * Copies an automatic layout result back onto source-model nodes and wires. Node bounds and
 * movable terminal hotspots are taken from the mapped layout nodes and terminals, and each wire's
 * mapped layout edges are flagged for cleanup before the base visitor handles the wire. DoMapping
 * maps a given set of nodes plus the wires found among them, while VisitRootDiagram maps every
 * node and wire of a root diagram. Both paths set CurrentLayoutDiagram first and map all nodes
 * before any wire.
 */
using NationalInstruments.Core;
using NationalInstruments.AutoLayout;
using NationalInstruments.MetaDiagram.SourceModel.DataFlow;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    internal class AutoLayoutToSystemDiagramMapperVisitor : AutoLayoutToSourceModelMapperVisitor
    {
        /// <summary>
        /// Maps the automatic layout to definition in the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="nodes">The nodes.</param>
        public static new AutoLayoutToSystemDiagramMapperVisitor DoMapping(SourceModelDiagramAutoLayoutContext context, IEnumerable<Node> nodes)
        {
            var mapper = new AutoLayoutToSystemDiagramMapperVisitor();
            // The mapper is returned after mapping so callers can inspect the state it built up.
            mapper.DoMappingForNodes(context, nodes);
            return mapper;
        }

        /// <inheritdoc/>
        public override void VisitRootDiagram(RootDiagram rootDiagram)
        {
            // The root diagram's layout graph must already be in DiagramMapping; it becomes the
            // current layout diagram for the node and wire visits below.
            var diagram = Context.DiagramMapping[rootDiagram];
            CurrentLayoutDiagram = diagram;

            foreach (var node in rootDiagram.Nodes)
            {
                MapLayoutNodeToDiagramNode(node);
            }

            foreach (var wire in rootDiagram.Wires)
            {
                VisitWire(wire);
            }
        }

        /// <inheritdoc/>
        public override void VisitWire(Wire wire)
        {
            // Every layout edge mapped to this wire is marked for cleanup before the base visitor
            // maps the wire itself.
            foreach (var edge in Context.EdgeMapping[wire])
            {
                edge.NeedsCleanup = true;
            }

            base.VisitWire(wire);
        }

        private void MapLayoutNodeToDiagramNode(Node node)
        {
            var terminalNode = Context.NodeMapping[node];
            // The source node takes its bounds directly from the laid-out node, overwriting its
            // previous position and size.
            node.Bounds = terminalNode.Bounds;

            foreach (var modelTerminal in node.Terminals)
            {
                var terminal = Context.ModelToLayoutTerminalMapping[modelTerminal];

                // Every terminal is looked up in the terminal mapping, but only movable terminals
                // get a new hotspot; other terminal types are left as they were.
                var moveableTerminal = modelTerminal as MoveableTerminal;
                if (moveableTerminal != null)
                {
                    moveableTerminal.Hotspot = new SMPoint(terminal.Offset.X, terminal.Offset.Y);
                }
            }
        }

        private void DoMappingForNodes(SourceModelDiagramAutoLayoutContext context, IEnumerable<Node> nodes)
        {
            // Per-mapping visitor state is reset so nothing from an earlier traversal leaks into
            // this one.
            Context = context;
            ObjectId = 0;
            CurrentModelStructure = null;
            CurrentLayoutStructure = null;
            // The model read lock is held for the whole mapping, so nodes and wires are read under
            // one lock.
            using (Context.RootDiagram.AcquireModelReadLock())
            {
                var wires = WiringHelpers.GetIntraWires(nodes);
                // The root layout graph is stored on the context and made current before nodes and
                // wires are visited.
                var rootGraph = Context.RootLayoutGraph = Context.DiagramMapping[Context.RootDiagram];
                CurrentLayoutDiagram = rootGraph;

                foreach (var node in nodes)
                {
                    MapLayoutNodeToDiagramNode(node);
                }

                foreach (var wire in wires)
                {
                    VisitWire(wire);
                }
            }
        }
    }
}
