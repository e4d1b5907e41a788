using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

// Written new: the route of a wire between two of its joints, kept to lay the wire again on the same route (the
// hierarchy viewer caches the routes of the wires it removes).
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The points of a wire's route from one joint to another, both ends included.
    /// </summary>
    public class WirePath
    {
        /// <summary>Initializes a new instance of the <see cref="WirePath"/> class.</summary>
        /// <param name="bendPoints">The points of the route, from its start to its end.</param>
        public WirePath(IEnumerable<SMPoint> bendPoints)
        {
            BendPoints = bendPoints.ToList();
        }

        /// <summary>Gets the points of the route, from its start to its end.</summary>
        public IReadOnlyList<SMPoint> BendPoints { get; }

        /// <summary>
        /// Gets the route along a wire's segments from one of its joints to another; it is empty when the joints are
        /// not connected.
        /// </summary>
        /// <param name="start">The joint the route starts at.</param>
        /// <param name="end">The joint the route ends at.</param>
        public static WirePath GetWirePath(WireJoint start, WireJoint end)
        {
            var previous = new Dictionary<WireJoint, WireJoint> { { start, null } };
            var queue = new Queue<WireJoint>();
            queue.Enqueue(start);
            while (queue.Count > 0 && !previous.ContainsKey(end))
            {
                var joint = queue.Dequeue();
                foreach (var adjacent in joint.AdjacentJoints.Where(a => !previous.ContainsKey(a)))
                {
                    previous.Add(adjacent, joint);
                    queue.Enqueue(adjacent);
                }
            }
            var points = new List<SMPoint>();
            if (previous.ContainsKey(end))
            {
                for (var joint = end; joint != null; joint = previous[joint])
                {
                    points.Insert(0, joint.Location);
                }
            }
            return new WirePath(points);
        }
    }
}
