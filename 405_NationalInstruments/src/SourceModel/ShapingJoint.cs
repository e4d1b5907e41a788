using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A joint of a shaping wire (<see cref="ShapingWire"/>): the working copy of a wire joint that a shaping algorithm
    /// moves, connects and collapses before the result goes back to the wire. Connecting two joints that stand at the
    /// same point collapses one into the other.
    /// </summary>
    public class ShapingJoint : IWireJointAlgorithmInfo
    {
        private readonly List<ShapingJoint> _adjacentJoints = new List<ShapingJoint>();

        /// <summary>Initializes a new instance of the <see cref="ShapingJoint"/> class.</summary>
        /// <param name="wire">The shaping wire of the joint.</param>
        /// <param name="modelJoint">The wire joint it is the copy of, or null for a joint that shaping makes.</param>
        protected internal ShapingJoint(ShapingWire wire, WireJoint modelJoint)
        {
            Wire = wire;
            ModelJoint = modelJoint;
            if (modelJoint != null)
            {
                Point = modelJoint.Location;
            }
        }

        /// <summary>Gets the shaping wire of the joint; null once the joint was collapsed or deleted.</summary>
        public ShapingWire Wire { get; internal set; }

        /// <summary>Gets the wire joint this joint is the copy of, or null.</summary>
        public WireJoint ModelJoint { get; }

        /// <summary>Gets or sets where the joint is.</summary>
        public SMPoint Point { get; set; }

        /// <summary>Gets the X coordinate.</summary>
        public float X => Point.X;

        /// <summary>Gets the Y coordinate.</summary>
        public float Y => Point.Y;

        /// <summary>Gets whether the wire ends at a terminal at this joint.</summary>
        public bool Terminating => ModelJoint?.Terminating == true;

        /// <summary>Gets the joints that share a segment with this one.</summary>
        public IEnumerable<ShapingJoint> AdjacentJoints => _adjacentJoints;

        /// <inheritdoc />
        IWireAlgorithmInfo IWireJointAlgorithmInfo.Wire => Wire;

        /// <summary>
        /// Follows the collapse mappings from a joint that was collapsed (it has no wire any more) to the joint that
        /// took its place; a joint still on a wire is returned as it is.
        /// </summary>
        public static ShapingJoint GetValidJointIfCollapsed(ShapingJoint joint, IList<Mapping<ShapingJoint>> collapsedJoints)
        {
            if (joint.Wire == null && collapsedJoints != null)
            {
                var mapping = collapsedJoints.FirstOrDefault(m => ReferenceEquals(m.From, joint));
                if (mapping != null)
                {
                    return GetValidJointIfCollapsed(mapping.To, collapsedJoints);
                }
            }
            return joint;
        }

        /// <summary>Gets whether a segment joins this joint and another.</summary>
        public bool IsAdjacent(ShapingJoint joint)
        {
            return joint != null && _adjacentJoints.Contains(joint) && joint._adjacentJoints.Contains(this);
        }

        /// <summary>
        /// Connects this joint to another joint of its wire. When the two stand at the same point this joint collapses
        /// into the other (or the other into this one, when only this one ends at a terminal): the survivor takes
        /// over its neighbours, and the collapse is added to <paramref name="collapsedJoints"/>.
        /// </summary>
        /// <returns>The joint that stands for this one afterwards.</returns>
        public ShapingJoint Connect(ShapingJoint joint, IList<Mapping<ShapingJoint>> collapsedJoints)
        {
            if (joint == null)
            {
                throw new ArgumentNullException(nameof(joint));
            }
            if (ReferenceEquals(joint, this))
            {
                return this;
            }
            if (Wire == null || joint.Wire != Wire)
            {
                throw new InvalidOperationException("Only joints of one wire can be connected.");
            }
            if (WireJoint.JointEqual(X, joint.X) && WireJoint.JointEqual(Y, joint.Y))
            {
                var from = Terminating && !joint.Terminating ? joint : this;
                var to = ReferenceEquals(from, this) ? joint : this;
                foreach (var adjacent in from._adjacentJoints.ToList())
                {
                    from.Disconnect(adjacent);
                    if (!ReferenceEquals(adjacent, to) && !adjacent.IsAdjacent(to))
                    {
                        to.Link(adjacent);
                    }
                }
                Wire.RemoveJoint(from);
                collapsedJoints?.Add(new Mapping<ShapingJoint>(from, to));
                return to;
            }
            if (!IsAdjacent(joint))
            {
                Link(joint);
            }
            return this;
        }

        /// <summary>Removes the segment between this joint and another.</summary>
        public void Disconnect(ShapingJoint joint)
        {
            _adjacentJoints.Remove(joint);
            joint._adjacentJoints.Remove(this);
        }

        /// <inheritdoc />
        bool IWireJointAlgorithmInfo.IsJointAdjacent(IWireJointAlgorithmInfo joint) => IsAdjacent(joint as ShapingJoint);

        /// <inheritdoc />
        IWireJointAlgorithmInfo IWireJointAlgorithmInfo.ConnectJoint(IWireJointAlgorithmInfo joint, IList<Mapping<IWireJointAlgorithmInfo>> collapsedJoints)
        {
            var collapsed = new List<Mapping<ShapingJoint>>();
            var result = Connect((ShapingJoint)joint, collapsed);
            collapsed.ForEach(m => collapsedJoints?.Add(new Mapping<IWireJointAlgorithmInfo>(m.From, m.To)));
            return result;
        }

        private void Link(ShapingJoint joint)
        {
            _adjacentJoints.Add(joint);
            joint._adjacentJoints.Add(this);
        }
    }

    /// <summary>
    /// A joint of a Manhattan shaping wire (<see cref="ManhattanShapingWire"/>), whose segments run horizontally or
    /// vertically.
    /// </summary>
    public class ManhattanShapingJoint : ShapingJoint
    {
        /// <summary>Initializes a new instance of the <see cref="ManhattanShapingJoint"/> class.</summary>
        protected internal ManhattanShapingJoint(ShapingWire wire, WireJoint modelJoint)
            : base(wire, modelJoint)
        {
        }
    }
}
