using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

// Written new: connecting joints while a route is laid, and comparing joint points.
namespace NationalInstruments.SourceModel
{
    public partial class WireJoint
    {
        /// <summary>Gets whether two points of a diagram are the same point for joints (within <see cref="JointFloatEpsilon"/>).</summary>
        public static bool ArePointsEqual(SMPoint first, SMPoint second)
        {
            return JointEqual(first.X, second.X) && JointEqual(first.Y, second.Y);
        }

        /// <summary>
        /// Connects the joint to another joint of its wire, unless the other joint is null; a joint at the same point is
        /// collapsed into one.
        /// </summary>
        /// <param name="joint">The joint to connect to, or null.</param>
        /// <returns>The joint that stands for this one afterwards: this joint, or the one it collapsed with.</returns>
        public WireJoint ConnectSafely(WireJoint joint)
        {
            return joint == null ? this : Connect(joint, null);
        }

        /// <summary>Gets the segments of the wire that end at the joint.</summary>
        public IEnumerable<WireSegment> GetSegments()
        {
            return Wire?.Segments.Where(s => s.FirstJoint == this || s.SecondJoint == this) ?? Enumerable.Empty<WireSegment>();
        }
    }
}
