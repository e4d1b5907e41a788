using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// How wires of a diagram are laid and shaped when the elements they connect are wired or move.
    /// </summary>
    public interface IWiringBehavior
    {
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
    }
}
