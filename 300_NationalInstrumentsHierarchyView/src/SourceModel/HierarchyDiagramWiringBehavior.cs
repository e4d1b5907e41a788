/*
 * Wires hierarchy nodes with Manhattan wiring and routes those wires with
 * HierarchyDiagramRoutingAlgorithm. CreateWire reuses the source node's output terminal and adds a
 * new input terminal on the destination. When the given path starts and ends exactly on those
 * terminals' hotspots, the wire is built joint by joint along the path's bend points. Otherwise
 * the root diagram's WireBetween routes it. A source terminal that already has a wire gets the new
 * branch added to that same wire, so all of a node's outgoing connections share one wire.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Linq;

namespace NationalInstruments.HierarchyViewer.SourceModel
{
    /// <summary>
    /// Custom implementation for HierarchyViewer wiring behavior
    /// </summary>
    internal class HierarchyDiagramWiringBehavior : ManhattanWiringBehavior
    {
        public override IWireRoutingAlgorithm RoutingAlgorithm { get; } = new HierarchyDiagramRoutingAlgorithm();
        
        /// <summary>
        /// Creates a wire between the source and destination hierarchy nodes. If the input AutoRouter Path is valid will create the wire with the specific path, 
        /// otherwise will let direct the editor route the wire.
        /// </summary>
        /// <param name="source">Source hierarchy node.</param>
        /// <param name="destination">Destination hierarchy node.</param>
        /// <param name="path">Path to route the wire.</param>
        public static void CreateWire(HierarchyNode source, HierarchyNode destination, WirePath path)
        {
            // All outgoing connections share one output terminal, while each incoming connection
            // gets its own input terminal; other code compares the input terminal count with
            // dependency counts.
            var sourceTerminal = source.GetOrCreateOutputTerminal();
            var destinationTerminal = destination.CreateInputTerminal();
            if (IsPathValid(sourceTerminal, destinationTerminal, path))
            {
                CreateWireFromPath(sourceTerminal, destinationTerminal, path);
                return;
            }
            else
            {
                // A path that does not match the terminal hotspots is discarded, and the editor
                // chooses the route.
                source.Diagram.FindRootDiagram().WireBetween(sourceTerminal, destinationTerminal);
            }
        }

        private static void CreateWireFromPath(NodeTerminal source, NodeTerminal destination, WirePath path)
        {
            var wire = CreateWire(source, out var sourceJoint);
            // The first bend point equals the source hotspot (checked by IsPathValid) and is
            // already covered by sourceJoint. Example: for points A (source), B, C, D
            // (destination), joints are made at B, C and D, and each is linked to the previous
            // one.
            foreach (var bendPoint in path.BendPoints.Skip(1))
            {
                var currentJoint = wire.MakeJoint(bendPoint);
                sourceJoint = currentJoint.ConnectSafely(sourceJoint);
            }

            var destinationWireTerminal = CreateWireTerminalAndConnect(wire, destination);
            // After the loop, sourceJoint holds the last joint, which sits on the destination
            // hotspot.
            destinationWireTerminal.Joint = sourceJoint;
            // On a shared output wire, the new branch can overlap existing segments;
            // simplification prunes those overlaps and drops dangling ends.
            wire.GetWiringBehavior().SimplifyWire(wire, null, WireOverlapHandling.PruneOverlaps, WireDanglingEndHandling.RemoveDanglingEnds);
        }

        private static Wire CreateWire(NodeTerminal sourceNodeTerminal, out WireJoint sourceJoint)
        {
            WireTerminal sourceWireTerminal;
            // Reusing the connected wire keeps one wire per output terminal, so the new path
            // becomes a branch of it.
            var wire = sourceNodeTerminal.ConnectedWire;
            if (wire == null)
            {
                wire = NationalInstruments.SourceModel.ManhattanWire.Create(ElementCreateInfo.ForNew);
                sourceNodeTerminal.Diagram.AddWire(wire);
                sourceWireTerminal = CreateWireTerminalAndConnect(wire, sourceNodeTerminal);
            }
            else
            {
                sourceWireTerminal = sourceNodeTerminal.ConnectedWireTerminal;
            }

            // An existing source joint is reused so the branch starts from the same point as the
            // earlier branches.
            sourceJoint = sourceNodeTerminal.ConnectedWireTerminal?.Joint ?? wire.MakeJoint(sourceNodeTerminal.HotspotDiagramPoint.Point);
            sourceWireTerminal.Joint = sourceJoint;
            return wire;
        }

        private static WireTerminal CreateWireTerminalAndConnect(Wire wire, WireableTerminal nodeTerminal)
        {
            var wireTerminal = wire.AddNewWireTerminal();
            wireTerminal.ConnectedWireableTerminal = nodeTerminal;
            return wireTerminal;
        }

        private static bool IsPathValid(NodeTerminal source, NodeTerminal destination, WirePath path)
        {
            // Requires at least one bend point, since First and Last throw on an empty sequence.
            return WireJoint.ArePointsEqual(path.BendPoints.First(), source.HotspotDiagramPoint.Point) && 
                   WireJoint.ArePointsEqual(path.BendPoints.Last(), destination.HotspotDiagramPoint.Point);
        }        
    }
}
