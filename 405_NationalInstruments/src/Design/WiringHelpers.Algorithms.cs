using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// WiringHelpers is a static class for core helper functions in the wiring process.
    /// </summary>
    /// <remarks>Internal use only.</remarks>
    public static partial class WiringHelpers
    {
        /// <summary>
        /// Splits the segments of the wire where they intersect each other.
        /// </summary>
        /// <param name="wire">Wire whose this map corresponds to.</param>
        /// <param name="newJoints">Receives the joints created by the splits; may be null.</param>
        public static void MakeSegmentIntersections( this IWireAlgorithmInfo wire, List<IWireJointAlgorithmInfo> newJoints, bool keepNewJointsAtTheEnd)
        {
            // The split map that IntersectSegments returns is discarded here; only the side
            // effects on the wire and newJoints matter.
            IntersectSegments(wire, newJoints, keepNewJointsAtTheEnd);
        }

        /// <summary>
        /// Builds a list of splits that should be made to the segments, intersecting alon their path.
        /// </summary>
        /// <param name="wire">Wire whose this map corresponds to.</param>
        /// <param name="newJoints">Receives the joints created by the splits; may be null.</param>
        /// <returns>
        /// Dictionary where the keys are the segments to be split (those raw references to manhattan segments), and the values are the points
        /// where intersections should be made.
        /// </returns>
        public static Dictionary<WireSegmentAlgorithmInfo, List<SMPoint>> IntersectSegments(this IWireAlgorithmInfo wire, List<IWireJointAlgorithmInfo> newJoints, bool keepNewJointsAtTheEnd)
        {
            List<WireSegmentAlgorithmInfo> horizontalSegments, verticalSegments;
            // Every non-horizontal segment is treated as vertical, so the wire is assumed to be
            // purely Manhattan.
            GetHorizontalAndVerticalSegments(wire, out horizontalSegments, out verticalSegments);

            // Segments are split at crossing points with every other segment.
            var intersectionPoints = GetIntersectionPoints(wire, horizontalSegments, verticalSegments);

            // If there are any new joints, make intersections at the nearest segment, then the next one, etc.
            InsertIntersectionPoints(wire, newJoints, intersectionPoints, keepNewJointsAtTheEnd);

            return intersectionPoints;
        }

        private static void GetHorizontalAndVerticalSegments(IWireAlgorithmInfo wire, out List<WireSegmentAlgorithmInfo> horizontalSegments, out List<WireSegmentAlgorithmInfo> verticalSegments)
        {
            // up to up segment conflicts [a vertical segment starting at the same joint as another vertical segment]
            // will allow for our algorithm to find intersections when the joint is
            // added on top of joints. We need to check the new joints separately 
            // - the intents are to guide what segments are intersected.
            horizontalSegments = new List<WireSegmentAlgorithmInfo>();
            verticalSegments = new List<WireSegmentAlgorithmInfo>();

            foreach (WireSegmentAlgorithmInfo segment in wire.WireSegments)
            {
                if (segment.Orientation == SpatialOrientation.Horizontal)
                {
                    horizontalSegments.Add(segment);
                }
                else
                {
                    verticalSegments.Add(segment);
                }
            }
        }

        private static Dictionary<WireSegmentAlgorithmInfo, List<SMPoint>> GetIntersectionPoints(IWireAlgorithmInfo wire, List<WireSegmentAlgorithmInfo> horizontalSegments, List<WireSegmentAlgorithmInfo> verticalSegments)
        {
            var segmentSplits = new Dictionary<WireSegmentAlgorithmInfo, List<SMPoint>>();

            foreach (WireSegmentAlgorithmInfo horizontalSegment in horizontalSegments)
            {
                float horizontalLeft = horizontalSegment.Left;
                float horizontalRight = horizontalSegment.Right;
                float horizontalLine = horizontalSegment.Top;
                // A list is created for every horizontal segment even without crossings, so the
                // map can hold empty lists, which add no joints.
                var horizontalSplitPoints = GetSplitJointList(wire, segmentSplits, horizontalSegment);

                foreach (WireSegmentAlgorithmInfo verticalSegment in verticalSegments)
                {
                    float verticalLine = verticalSegment.Left;

                    // The epsilon makes touching endpoints count as crossings; tolerance is
                    // applied on both axes.
                    if ((horizontalLeft <= verticalLine + WireJoint.JointFloatEpsilon) &&
                        (horizontalRight >= verticalLine - WireJoint.JointFloatEpsilon) &&
                        (verticalSegment.Top <= horizontalLine + WireJoint.JointFloatEpsilon) &&
                        (verticalSegment.Bottom >= horizontalLine - WireJoint.JointFloatEpsilon) &&
                        (!ReferenceEquals(horizontalSegment.FirstJoint, verticalSegment.FirstJoint)) &&
                        (!ReferenceEquals(horizontalSegment.FirstJoint, verticalSegment.SecondJoint)) &&
                        (!ReferenceEquals(horizontalSegment.SecondJoint, verticalSegment.FirstJoint)) &&
                        (!ReferenceEquals(horizontalSegment.SecondJoint, verticalSegment.SecondJoint)))
                    {
                        var verticalSplitPoints = GetSplitJointList(wire, segmentSplits, verticalSegment);
                        // The crossing point takes X from the vertical segment and Y from the
                        // horizontal one.
                        var newPoint = new SMPoint(verticalLine, horizontalLine);
                        // The same point is recorded on both segments; the second split at that
                        // point reuses the joint made by the first.
                        horizontalSplitPoints.Add(newPoint);
                        verticalSplitPoints.Add(newPoint);
                    }
                }
            }

            return segmentSplits;
        }

        private static List<SMPoint> GetSplitJointList(IWireAlgorithmInfo wire, Dictionary<WireSegmentAlgorithmInfo, List<SMPoint>> segmentSplits, WireSegmentAlgorithmInfo segment)
        {
            List<SMPoint> splitJointList = null;
            if (!segmentSplits.TryGetValue(segment, out splitJointList))
            {
                splitJointList = new List<SMPoint>();
                // The list is stored before points are added, so later additions through the
                // returned reference show up in the map.
                segmentSplits[segment] = splitJointList;
            }
            return splitJointList;
        }

        private static void InsertIntersectionPoints(IWireAlgorithmInfo wire, List<IWireJointAlgorithmInfo> newJoints, Dictionary<WireSegmentAlgorithmInfo, List<SMPoint>> segmentSplits, bool keepNewJointsAtTheEnd)
        {
            var collapsedJoints = new List<Mapping<IWireJointAlgorithmInfo>>();

            // We want to Merge any joints that we created with those that existed before this operation.  If two creative segment intersections meet,
            // before one was given a joint to connect to, that isn't the same one.
            // We find the joint to connect to, and connect that, then continue to MakeJoint off of that, instead of the one we came in with.
            foreach (var pathItem in segmentSplits)
            {
                // We may have had more than one drawn locally along this segment, due to collinear lines added off one vertex.
                foreach (SMPoint splitPoint in pathItem.Value)
                {
                    // Earlier connects in this loop may have collapsed the segment's first joint,
                    // so it is resolved before each use.
                    IWireJointAlgorithmInfo firstJoint = GetValidJointIfCollapsed(pathItem.Key.FirstJoint, collapsedJoints);

                    // Some diagrams have multiple joints at the same location, so reuse an existing joint
                    // at the split point if there is one.
                    IWireJointAlgorithmInfo currentJoint = wire.WireJoints.FirstOrDefault(j => (WireJoint.JointEqual(splitPoint.X, j.X) &&
                                                                                   WireJoint.JointEqual(splitPoint.Y, j.Y)));
                    bool isNewJoint = currentJoint == null;
                    // An existing joint at the split point is reused, so a point recorded for both
                    // crossing segments creates only one joint.
                    currentJoint = currentJoint ?? wire.MakeWireJoint(splitPoint);

                    // Already the same or adjacent: nothing to connect, and the joint is not
                    // reported as new.
                    if (!ReferenceEquals(currentJoint, firstJoint) && !currentJoint.IsJointAdjacent(firstJoint))
                    {
                        currentJoint = currentJoint.ConnectJoint(firstJoint, collapsedJoints);

                        // A null Wire after connecting means the joint was collapsed away, so it
                        // is not reported.
                        if (isNewJoint && newJoints != null && currentJoint.Wire != null)
                        {
                            if (keepNewJointsAtTheEnd)
                            {
                                // Inserting at the front reverses creation order, so the earliest
                                // joint ends up last.
                                newJoints.Insert(0, currentJoint);
                            }
                            else
                            {
                                newJoints.Add(currentJoint);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the joint from (recursively) going through the collapsed trail, given a start joint.
        /// </summary>
        /// <remarks>
        /// If the joint that we are checking is collapsed, then we shall check what's collapsed on it (recursively). Two
        /// joints from collapsed trees shall then be checked to be the same.
        /// </remarks>
        /// <param name="joint">The first joint from which to start looking for mapped joints.</param>
        /// <param name="collapsedJoints">The collapsed joints, a mapping of from -> to.</param>
        public static IWireJointAlgorithmInfo GetValidJointIfCollapsed(IWireJointAlgorithmInfo joint, IList<Mapping<IWireJointAlgorithmInfo>> collapsedJoints)
        {
            // Only a joint with no wire is treated as collapsed; a joint still on a wire is
            // returned unchanged, as is any joint when no mappings are given.
            if ((joint.Wire == null) && (collapsedJoints != null))
            {
                foreach (Mapping<IWireJointAlgorithmInfo> jointCollapsed in collapsedJoints)
                {
                    if (ReferenceEquals(jointCollapsed.From, joint))
                    {
                        // Mappings are followed in a chain until a live joint is reached; a cycle
                        // of mappings would recurse without end.
                        return GetValidJointIfCollapsed(jointCollapsed.To, collapsedJoints);
                    }
                }
            }

            return joint;
        }
    }
}
