using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The working copy of a wire that a shaping algorithm reshapes: a joint for each joint of the wire, adjacent as
    /// the wire's are, and the joints that shaping makes.
    /// </summary>
    public class ShapingWire : IWireAlgorithmInfo
    {
        private readonly List<ShapingJoint> _joints = new List<ShapingJoint>();

        /// <summary>Initializes a new instance of the <see cref="ShapingWire"/> class, a copy of a wire.</summary>
        /// <param name="wire">The wire, or null for an empty shaping wire.</param>
        public ShapingWire(Wire wire)
        {
            ModelWire = wire;
            CopyModelWire();
        }

        /// <summary>Gets the wire this is the copy of.</summary>
        public Wire ModelWire { get; }

        /// <summary>Gets the joints.</summary>
        public IEnumerable<ShapingJoint> Joints => _joints;

        /// <summary>Gets the pairs of adjacent joints, each pair once.</summary>
        public IEnumerable<KeyValuePair<ShapingJoint, ShapingJoint>> Segments
        {
            get
            {
                var visited = new HashSet<ShapingJoint>();
                foreach (var joint in _joints)
                {
                    visited.Add(joint);
                    foreach (var adjacent in joint.AdjacentJoints.Where(a => !visited.Contains(a)))
                    {
                        yield return new KeyValuePair<ShapingJoint, ShapingJoint>(joint, adjacent);
                    }
                }
            }
        }

        /// <inheritdoc />
        IEnumerable<IWireJointAlgorithmInfo> IWireAlgorithmInfo.WireJoints => _joints;

        /// <inheritdoc />
        IEnumerable<WireSegmentAlgorithmInfo> IWireAlgorithmInfo.WireSegments => Segments.Select(s => new WireSegmentAlgorithmInfo(s.Key, s.Value)).ToList();

        /// <summary>Makes a joint, unconnected, as the copy of a wire joint (or a new one for null).</summary>
        public ShapingJoint CreateJoint(WireJoint modelJoint)
        {
            var joint = NewJoint(modelJoint);
            _joints.Add(joint);
            return joint;
        }

        /// <summary>Makes a joint at a point and connects it to a joint of the wire (none for null).</summary>
        public ShapingJoint MakeJoint(SMPoint point, ShapingJoint jointToConnectTo = null)
        {
            var joint = CreateJoint(null);
            joint.Point = point;
            return jointToConnectTo != null ? joint.Connect(jointToConnectTo, null) : joint;
        }

        /// <summary>Removes a joint and its segments.</summary>
        public void DeleteJoint(ShapingJoint joint)
        {
            foreach (var adjacent in joint.AdjacentJoints.ToList())
            {
                joint.Disconnect(adjacent);
            }
            RemoveJoint(joint);
        }

        /// <inheritdoc />
        IWireJointAlgorithmInfo IWireAlgorithmInfo.MakeWireJoint(SMPoint point) => MakeJoint(point);

        /// <summary>Makes the joint of the wire's kind.</summary>
        protected virtual ShapingJoint NewJoint(WireJoint modelJoint) => new ShapingJoint(this, modelJoint);

        private void CopyModelWire()
        {
            if (ModelWire == null)
            {
                return;
            }
            var copies = ModelWire.Joints.ToDictionary(j => j, CreateJoint);
            var collapsedJoints = new List<Mapping<ShapingJoint>>();
            foreach (var segment in ModelWire.Segments)
            {
                var first = ShapingJoint.GetValidJointIfCollapsed(copies[segment.FirstJoint], collapsedJoints);
                var second = ShapingJoint.GetValidJointIfCollapsed(copies[segment.SecondJoint], collapsedJoints);
                if (!ReferenceEquals(first, second) && !first.IsAdjacent(second))
                {
                    first.Connect(second, collapsedJoints);
                }
            }
        }

        internal void RemoveJoint(ShapingJoint joint)
        {
            _joints.Remove(joint);
            joint.Wire = null;
        }
    }
}
