using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A shaping wire whose segments run horizontally or vertically (a Manhattan wire).
    /// </summary>
    public class ManhattanShapingWire : ShapingWire
    {
        /// <summary>Initializes a new instance of the <see cref="ManhattanShapingWire"/> class, a copy of a wire.</summary>
        /// <param name="wire">The wire, or null for an empty shaping wire.</param>
        public ManhattanShapingWire(Wire wire)
            : base(wire)
        {
        }

        /// <summary>Gets the joints.</summary>
        public new IEnumerable<ManhattanShapingJoint> Joints => base.Joints.Cast<ManhattanShapingJoint>();

        /// <summary>
        /// Makes every segment horizontal or vertical: joints that stand at one point become one, and a segment that
        /// runs diagonally is bent at a corner joint (horizontal from its first joint, then vertical; an existing joint
        /// at the corner is used).
        /// </summary>
        /// <returns>The joints collapsed, each mapped onto the joint that took its place.</returns>
        public IList<Mapping<ShapingJoint>> FixDirections()
        {
            var collapsedJoints = new List<Mapping<ShapingJoint>>();
            foreach (var joint in base.Joints.ToList())
            {
                foreach (var other in base.Joints.Where(j => j != joint && WireJoint.JointEqual(j.X, joint.X) && WireJoint.JointEqual(j.Y, joint.Y)).ToList())
                {
                    if (joint.Wire != null && other.Wire != null)
                    {
                        other.Connect(joint, collapsedJoints);
                    }
                }
            }
            foreach (var segment in Segments.ToList())
            {
                ShapingJoint first = segment.Key, second = segment.Value;
                if (!first.IsAdjacent(second) || WireJoint.JointEqual(first.X, second.X) || WireJoint.JointEqual(first.Y, second.Y))
                {
                    continue;
                }
                first.Disconnect(second);
                var cornerPoint = new SMPoint(second.X, first.Y);
                ShapingJoint corner = base.Joints.FirstOrDefault(j => WireJoint.JointEqual(j.X, cornerPoint.X) && WireJoint.JointEqual(j.Y, cornerPoint.Y))
                    ?? MakeJoint(cornerPoint);
                corner.Connect(first, collapsedJoints);
                corner.Connect(second, collapsedJoints);
            }
            return collapsedJoints;
        }

        /// <inheritdoc />
        protected override ShapingJoint NewJoint(WireJoint modelJoint) => new ManhattanShapingJoint(this, modelJoint);
    }
}
