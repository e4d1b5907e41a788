using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// How wires of a diagram are laid and shaped when the elements they connect are wired or move.
    /// </summary>
    public interface IWiringBehavior
    {
        /// <summary>Gets or sets whether wires are laid by the behavior's router (else they run plainly between their ends).</summary>
        bool AutoRoutingEnabled { get; set; }

        /// <summary>
        /// Wires a terminal of an element of a diagram to another: the source terminal's wire gets a new branch when it
        /// has one, else a new wire is made.
        /// </summary>
        /// <param name="diagram">The diagram of the wire.</param>
        /// <param name="source">The terminal data flows from.</param>
        /// <param name="destination">The terminal data flows to.</param>
        /// <returns>The wire.</returns>
        Wire WireBetween(Diagram diagram, WireableTerminal source, WireableTerminal destination);

        /// <summary>Lays a wire again from its source terminal to each terminal it drives (after they moved).</summary>
        /// <param name="wire">The wire.</param>
        void RouteWire(Wire wire);

        /// <summary>
        /// Simplifies a wire: joints at one point become one, joints in the middle of a straight run are dropped, and as
        /// asked, runs that overlap are pruned and dangling ends removed; the joints to preserve are neither dropped nor
        /// removed (a preserved joint at the point of another stays, the other collapses into it).
        /// </summary>
        /// <param name="wire">The wire.</param>
        /// <param name="jointsToPreserve">The joints kept, or null.</param>
        /// <param name="overlapHandling">Whether overlapping runs are pruned.</param>
        /// <param name="danglingEndHandling">Whether dangling ends are removed.</param>
        void SimplifyWire(Wire wire, ICollection<WireJoint> jointsToPreserve, WireOverlapHandling overlapHandling, WireDanglingEndHandling danglingEndHandling);

        /// <summary>Makes the wire this behavior lays.</summary>
        /// <returns>The wire.</returns>
        Wire CreateWire();

        /// <summary>Gets whether a wire may branch from the middle of a run.</summary>
        bool SupportsSegmentBranching { get; }

        /// <summary>
        /// Lays the route of a wire being drawn from one of its joints to a point: joints are made along the route, each
        /// connected to the one before.
        /// </summary>
        /// <param name="joint">The joint the route starts at.</param>
        /// <param name="userHint">The route hint.</param>
        /// <param name="point">The point.</param>
        /// <param name="isBranchingOperation">Whether the gesture branches off an existing wire.</param>
        /// <param name="retainPreviousRoute">Whether the route laid before is kept.</param>
        /// <param name="isPreview">Whether the route is only previewed.</param>
        /// <returns>The joints made, in order; the joint itself when the point is where it stands.</returns>
        IList<WireJoint> RouteWireToPoint(WireJoint joint, WireRouteHint userHint, DiagramPoint point, bool isBranchingOperation, bool retainPreviousRoute, bool isPreview);

        /// <summary>Applies the behavior's settings to tunnels after a wiring edit.</summary>
        /// <param name="tunnels">The tunnels.</param>
        void ConfigureTunnels(IEnumerable<BorderNode> tunnels);

        /// <summary>Applies the behavior's settings to wires after a wiring edit.</summary>
        /// <param name="wires">The wires.</param>
        void ConfigureWires(IEnumerable<Wire> wires);
    }

    /// <summary>
    /// The clean-up of a wire that 309's constants ask of a diagram's wiring behavior (written new: declared in no part of
    /// this generation).
    /// </summary>
    public static class WiringBehaviorExtensions
    {
        /// <summary>
        /// Cleans a wire up after the elements it connects moved or changed: its loose ends are removed, it is laid again
        /// from its source to each terminal it drives, and simplified with its overlapping runs pruned.
        /// </summary>
        /// <param name="behavior">The wiring behavior of the wire's diagram.</param>
        /// <param name="wire">The wire.</param>
        public static void CleanUpWire(this IWiringBehavior behavior, Wire wire)
        {
            if (behavior == null || wire == null)
            {
                return;
            }
            if (behavior is ManhattanWiringBehavior manhattan)
            {
                // Its own clean-up, which the models' behaviors override (341's cables).
                manhattan.CleanUpWire(wire);
                return;
            }
            wire.RemoveDanglingSegments();
            behavior.RouteWire(wire);
            behavior.SimplifyWire(wire, null, WireOverlapHandling.PruneOverlaps, WireDanglingEndHandling.RemoveDanglingEnds);
        }
    }

    /// <summary>Whether a wire's runs that overlap are pruned when it is simplified.</summary>
    public enum WireOverlapHandling
    {
        /// <summary>Overlapping runs stay.</summary>
        None,

        /// <summary>Of two runs that leave a joint in the same direction, the longer continues from the end of the shorter.</summary>
        PruneOverlaps,
    }

    /// <summary>Whether a wire's dangling ends (ends at no terminal) are removed when it is simplified.</summary>
    public enum WireDanglingEndHandling
    {
        /// <summary>Dangling ends stay.</summary>
        None,

        /// <summary>Dangling ends are removed back to the nearest branch or terminal.</summary>
        RemoveDanglingEnds,

        /// <summary>The names 341's cable wiring uses: Keep, <see cref="None"/>; Remove, <see cref="RemoveDanglingEnds"/>.</summary>
        Keep = None,
        Remove = RemoveDanglingEnds,
    }
}
