/*
 * JointInfo holds a WireJoint's position in root-diagram coordinates, whether the joint has a
 * terminal, its owning WireInfo and a list of neighbouring JointInfos. WireSegmentInfo resolves
 * its two end joints through the owning WireInfo and adds each to the other's AdjacentJoints list.
 * Building a WireSegmentInfo for every segment therefore turns the joints into an undirected graph
 * that path searches can walk.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.WireRouting.HighTowerRouting
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries",
    "LRT007:InternalTypesAreInInternalNamespace",
    Justification = "TODO")]
    internal class JointInfo
    {
        internal JointInfo(WireJoint joint, WireInfo wire)
        {
            this.OriginalJoint = joint;
            // The point is transformed to the root diagram, so joints of wires in nested diagrams
            // share one coordinate space.
            Point = joint.DiagramPoint.TransformTo(joint.Wire.Diagram.RootDiagram).Point;
            IsConnectedToTerminal = joint.Terminal != null;
            // Starts empty; WireSegmentInfo constructors add the neighbours.
            AdjacentJoints = new List<JointInfo>();
            Wire = wire;
        }

        internal bool IsConnectedToTerminal { get; private set; }

        internal Point Point { get; private set; }

        [SuppressMessage("Microsoft.Performance",
        "CA1811:AvoidUncalledPrivateCode",
        Justification = "TODO")]
        internal WireJoint OriginalJoint { get; private set; }

        internal WireInfo Wire { get; private set; }

        internal List<JointInfo> AdjacentJoints { get; set; }
    }

    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries",
    "LRT007:InternalTypesAreInInternalNamespace",
    Justification = "TODO")]
    internal class WireSegmentInfo
    {
        internal WireSegmentInfo(WireSegment segment, WireInfo wire)
        {
            // GetJoint returns the JointInfo already registered under the joint's key, or creates
            // and registers one, so segments that share a joint share one instance.
            this.FirstJoint = wire.GetJoint(segment.FirstJoint);
            this.SecondJoint = wire.GetJoint(segment.SecondJoint);
            // Links both ends in both directions; a joint on two segments gains both neighbours.
            FirstJoint.AdjacentJoints.Add(SecondJoint);
            SecondJoint.AdjacentJoints.Add(FirstJoint);
            Wire = wire;
            OriginalSegment = segment;
        }

        internal JointInfo FirstJoint { get; private set; }

        internal JointInfo SecondJoint { get; private set; }

        internal WireSegment OriginalSegment { get; private set; }

        [SuppressMessage("Microsoft.Performance",
        "CA1811:AvoidUncalledPrivateCode",
        Justification = "TODO")]
        internal WireInfo Wire { get; private set; }
    }
}
