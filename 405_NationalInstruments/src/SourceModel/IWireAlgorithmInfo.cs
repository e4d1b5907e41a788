using System;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A wire as the wiring algorithms see it (the segment intersections of the wiring helpers): its joints and
    /// segments, and the making of joints.
    /// </summary>
    public interface IWireAlgorithmInfo
    {
        /// <summary>Gets the joints of the wire.</summary>
        IEnumerable<IWireJointAlgorithmInfo> WireJoints { get; }

        /// <summary>Gets the segments of the wire, one for each pair of adjacent joints.</summary>
        IEnumerable<WireSegmentAlgorithmInfo> WireSegments { get; }

        /// <summary>Makes an unconnected joint at a point.</summary>
        IWireJointAlgorithmInfo MakeWireJoint(SMPoint point);
    }

    /// <summary>
    /// A joint of a wire as the wiring algorithms see it.
    /// </summary>
    public interface IWireJointAlgorithmInfo
    {
        /// <summary>Gets the X coordinate.</summary>
        float X { get; }

        /// <summary>Gets the Y coordinate.</summary>
        float Y { get; }

        /// <summary>Gets the wire of the joint; null once the joint was collapsed into another.</summary>
        IWireAlgorithmInfo Wire { get; }

        /// <summary>Gets whether a segment joins this joint and another.</summary>
        bool IsJointAdjacent(IWireJointAlgorithmInfo joint);

        /// <summary>Connects this joint to another; joints at one point collapse, and the collapse is added to
        /// <paramref name="collapsedJoints"/>. Returns the joint that stands for this one afterwards.</summary>
        IWireJointAlgorithmInfo ConnectJoint(IWireJointAlgorithmInfo joint, IList<Mapping<IWireJointAlgorithmInfo>> collapsedJoints);
    }

    /// <summary>
    /// A segment of a wire as the wiring algorithms see it: its two joints and the rectangle they span.
    /// </summary>
    public class WireSegmentAlgorithmInfo
    {
        /// <summary>Initializes a new instance of the <see cref="WireSegmentAlgorithmInfo"/> class.</summary>
        public WireSegmentAlgorithmInfo(IWireJointAlgorithmInfo firstJoint, IWireJointAlgorithmInfo secondJoint)
        {
            FirstJoint = firstJoint;
            SecondJoint = secondJoint;
        }

        /// <summary>Gets the joint at the first end.</summary>
        public IWireJointAlgorithmInfo FirstJoint { get; }

        /// <summary>Gets the joint at the second end.</summary>
        public IWireJointAlgorithmInfo SecondJoint { get; }

        /// <summary>Gets the direction in which the segment runs (joint coordinates compared with the joint
        /// tolerance).</summary>
        public SpatialOrientation Orientation
        {
            get
            {
                bool sameX = WireJoint.JointEqual(FirstJoint.X, SecondJoint.X), sameY = WireJoint.JointEqual(FirstJoint.Y, SecondJoint.Y);
                if (sameX && sameY)
                {
                    return SpatialOrientation.None;
                }
                if (sameY)
                {
                    return SpatialOrientation.Horizontal;
                }
                return sameX ? SpatialOrientation.Vertical : SpatialOrientation.Diagonal;
            }
        }

        /// <summary>Gets the left edge.</summary>
        public float Left => Math.Min(FirstJoint.X, SecondJoint.X);

        /// <summary>Gets the right edge.</summary>
        public float Right => Math.Max(FirstJoint.X, SecondJoint.X);

        /// <summary>Gets the top edge.</summary>
        public float Top => Math.Min(FirstJoint.Y, SecondJoint.Y);

        /// <summary>Gets the bottom edge.</summary>
        public float Bottom => Math.Max(FirstJoint.Y, SecondJoint.Y);
    }
}
