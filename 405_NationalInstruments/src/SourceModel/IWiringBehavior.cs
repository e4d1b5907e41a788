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
        /// asked, runs that overlap are pruned and dangling ends removed.
        /// </summary>
        /// <param name="wire">The wire.</param>
        /// <param name="collapsedJoints">Receives each joint collapsed into another, or null.</param>
        /// <param name="overlapHandling">Whether overlapping runs are pruned.</param>
        /// <param name="danglingEndHandling">Whether dangling ends are removed.</param>
        void SimplifyWire(Wire wire, IList<Mapping<WireJoint>> collapsedJoints, WireOverlapHandling overlapHandling, WireDanglingEndHandling danglingEndHandling);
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
