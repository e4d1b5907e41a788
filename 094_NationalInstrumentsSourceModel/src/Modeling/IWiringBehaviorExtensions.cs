using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Helper methods for the <see cref="IWiringBehavior"/> interface.
    /// </summary>
    public static class IWiringBehaviorExtensions
    {
        /// <summary>
        /// Return a list of WireJoint around the retargeted wire.
        /// </summary>
        /// <param name="behavior">Wire behavior.</param>
        /// <param name="joint">Joint to route.</param>
        /// <param name="userHint">Hints from the user on how to route the wire.</param>
        /// <param name="point">The location in the diagram to which to retarget.</param>
        /// <param name="isBranchingOperation">A flag indicating whether or not the routing should try to be smarter with respect to an existing wire.</param>
        /// <param name="retainPreviousRoute">A flag indicating whether or not previous hints should be retained in the route.  This is helpful when you're inserting a joint between two existing ones.</param>
        /// <returns> The new joints that have been added to implement the route.</returns>
        public static IEnumerable<WireJoint> RouteWireToPoint(this IWiringBehavior behavior, WireJoint joint, WireRouteHint userHint, DiagramPoint point, bool isBranchingOperation, bool retainPreviousRoute)
        {
            // When the preview yields no points, the joint itself moves onto the target, converted
            // into the wire's diagram, and the result is empty.
            IList<DiagramPoint> points = behavior.PreviewRouteWireToPoint(joint, userHint, point, isBranchingOperation, retainPreviousRoute);
            if (points.Any())
            {
                // New joints are chained after joint in preview order.
                return AddNewJoints(joint, points);
            }
            else
            {
                joint.X = point.TransformTo(joint.Wire.Diagram).Point.X;
                joint.Y = point.TransformTo(joint.Wire.Diagram).Point.Y;
                return Enumerable.Empty<WireJoint>();
            }
        }

        /// <summary>
        /// Return a list of WireJoint around the retargeted terminal.
        /// </summary>
        /// <param name="behavior">Wire behavior.</param>
        /// <param name="joint">Joint to route.</param>
        /// <param name="userHint">Hints from the user on how to route the wire.</param>
        /// <param name="terminal">Terminal on which to retarget.</param>
        /// <param name="isBranchingOperation">A flag indicating whether or not the routing should try to be smarter with respect to an existing wire.</param>
        /// <param name="retainPreviousRoute">A flag indicating whether or not previous hints should be retained in the route.  This is helpful when you're inserting a joint between two existing ones.</param>
        /// <returns> The new joints that have been added to implement the route.</returns>
        public static IEnumerable<WireJoint> RouteWireToTerminal(this IWiringBehavior behavior, WireJoint joint, WireRouteHint userHint, WireableTerminal terminal, bool isBranchingOperation, bool retainPreviousRoute)
        {
            // When the preview yields no points, the joint snaps to the terminal's hotspot, taken
            // in the wire's diagram.
            IList<DiagramPoint> points = behavior.PreviewRouteWireToTerminal(joint, userHint, terminal, isBranchingOperation, retainPreviousRoute);
            if (points.Any())
            {
                return AddNewJoints(joint, points);
            }
            else
            {
                Point pt = terminal.TransformActualHotspot(joint.Wire.Diagram);
                joint.X = pt.X;
                joint.Y = pt.Y;
                return Enumerable.Empty<WireJoint>();
            }
        }

        /// <summary>
        /// Return a list of WireJoint around the retargeted joint.
        /// </summary>
        /// <param name="behavior">Wire behavior.</param>
        /// <param name="joint">Joint to route.</param>
        /// <param name="userHint">Hints from the user on how to route the wire.</param>
        /// <param name="existingJoint">Existing joint into which to retarget.</param>
        /// <param name="isBranchingOperation">A flag indicating whether or not the routing should try to be smarter with respect to an existing wire.</param>
        /// <param name="retainPreviousRoute">A flag indicating whether or not previous hints should be retained in the route.  This is helpful when you're inserting a joint between two existing ones.</param>
        /// <returns> The new joints that have been added to implement the route.</returns>
        public static IEnumerable<WireJoint> RouteWireToJoint(this IWiringBehavior behavior, WireJoint joint, WireRouteHint userHint, WireJoint existingJoint, bool isBranchingOperation, bool retainPreviousRoute)
        {
            // When the preview yields no points, the joint copies existingJoint's coordinates as
            // they are, with no conversion between diagrams.
            IList<DiagramPoint> points = behavior.PreviewRouteWireToJoint(joint, userHint, existingJoint, isBranchingOperation, retainPreviousRoute);
            if (points.Any())
            {
                return AddNewJoints(joint, points);
            }
            else
            {
                joint.X = existingJoint.X;
                joint.Y = existingJoint.Y;
                return Enumerable.Empty<WireJoint>();
            }
        }

        /// <summary>
        /// Return a list of WireJoint around the retargeted segment.
        /// </summary>
        /// <param name="behavior">Wire behavior.</param>
        /// <param name="joint">Joint to route.</param>
        /// <param name="userHint">Hints from the user on how to route the wire.</param>
        /// <param name="segment">Segment onto which to retarget.</param>
        /// <param name="point">Click point on the segment.</param>
        /// <param name="isBranchingOperation">A flag indicating whether or not the routing should try to be smarter with respect to an existing wire.</param>
        /// <param name="retainPreviousRoute">A flag indicating whether or not previous hints should be retained in the route.  This is helpful when you're inserting a joint between two existing ones.</param>
        /// <returns> The new joints that have been added to implement the route.</returns>
        public static IEnumerable<WireJoint> RouteWireToSegment(this IWiringBehavior behavior, WireJoint joint, WireRouteHint userHint, WireSegment segment, DiagramPoint point, bool isBranchingOperation, bool retainPreviousRoute)
        {
            // When the preview yields no points, the joint moves to the click point converted into
            // the wire's diagram. Here the segment is used only by the preview.
            IList<DiagramPoint> points = behavior.PreviewRouteWireToSegment(joint, userHint, segment, point, isBranchingOperation, retainPreviousRoute);
            if (points.Any())
            {
                return AddNewJoints(joint, points);
            }
            else
            {
                joint.X = point.TransformTo(joint.Wire.Diagram).Point.X;
                joint.Y = point.TransformTo(joint.Wire.Diagram).Point.Y;
                return Enumerable.Empty<WireJoint>();
            }
        }

        /// <summary>
        /// Adds one joint per point, each inserted after the one before it, starting after joint. A
        /// point equal to the joint added last is skipped, so a repeat in a row makes no joint.
        /// Only the new joints are returned, in order, and no points give an empty result.
        /// </summary>
        internal static IEnumerable<WireJoint> AddNewJoints(WireJoint joint, IEnumerable<DiagramPoint> points)
        {
            List<WireJoint> result = new List<WireJoint>();
            WireJoint lastJoint = joint;

            foreach (DiagramPoint pt in points)
            {
                if (pt != lastJoint.DiagramPoint)
                {
                    // Points are converted into the wire's diagram before they become joints.
                    lastJoint = joint.Wire.Joints.AddNew(pt.TransformTo(joint.Wire.Diagram).Point, lastJoint);
                    result.Add(lastJoint);
                }
            }

            return result;
        }

        /// <summary>
        /// Wraps each point with the given diagram as it is, keeping the order. Coordinates are not
        /// converted.
        /// </summary>
        internal static IList<DiagramPoint> ConverPointToDiagramPoint(this IList<Point> points, Diagram diagram)
        {
            List<DiagramPoint> diagramPoints = new List<DiagramPoint>();
            foreach (Point point in points)
            {
                diagramPoints.Add(new DiagramPoint(diagram, point));
            }

            return diagramPoints;
        }

        /// <summary>
        /// Adds joints for the points up to the given index and for an additional point, inserting corners where needed.
        /// </summary>
        /// <param name="behavior">Wire behavior.</param>
        /// <param name="previousJoint">Joint after which the new joints are added.</param>
        /// <param name="points">Points to add.</param>
        /// <param name="lastJointIndex">Index of the last point to add.</param>
        /// <param name="additionalPoint">Point added after the others.</param>
        /// <returns>The new joints.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "behavior", Justification = "TODO")]
        public static IEnumerable<WireJoint> AddThisDiagramPoints(this IWiringBehavior behavior, WireJoint previousJoint, IList<DiagramPoint> points, int lastJointIndex, DiagramPoint additionalPoint)
        {
            Verifier.VerifyArgumentIsNotNull(previousJoint, "previousJoint");
            Point previousPoint = previousJoint.Point;
            List<DiagramPoint> newDiagramPoints = new List<DiagramPoint>();
            // Takes points 0 through lastJointIndex inclusive, so lastJointIndex must be below
            // points.Count. Each point is squared against the one before it, starting from
            // previousJoint.
            int i = 0;
            while (i <= lastJointIndex)
            {
                previousPoint = CheckAndAddDiagramPoint(newDiagramPoints, points[i++], previousPoint);
            }

            // additionalPoint is squared against the last point added. At least one point must be
            // in the list by now, so lastJointIndex must be 0 or more or Last() throws.
            CheckAndAddDiagramPoint(newDiagramPoints, additionalPoint, newDiagramPoints.Last().Point);
            return AddNewJoints(previousJoint, newDiagramPoints);
        }

        /// <summary>
        /// Adds joints for the points up to the given index, inserting corners where needed.
        /// </summary>
        /// <param name="behavior">Wire behavior.</param>
        /// <param name="previousJoint">Joint after which the new joints are added.</param>
        /// <param name="points">Points to add.</param>
        /// <param name="lastJointIndex">Index of the last point to add.</param>
        /// <returns>The new joints.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "behavior", Justification = "TODO")]
        public static IEnumerable<WireJoint> AddThisDiagramPoints(this IWiringBehavior behavior, WireJoint previousJoint, IList<DiagramPoint> points, int lastJointIndex)
        {
            Verifier.VerifyArgumentIsNotNull(previousJoint, "previousJoint");
            Point previousPoint = previousJoint.Point;
            List<DiagramPoint> newDiagramPoints = new List<DiagramPoint>();
            int i = 0;
            // A negative lastJointIndex adds nothing and returns an empty result.
            while (i <= lastJointIndex)
            {
                previousPoint = CheckAndAddDiagramPoint(newDiagramPoints, points[i++], previousPoint);
            }

            return AddNewJoints(previousJoint, newDiagramPoints);
        }

        /// <summary>
        /// A point that shares X or Y with the previous one (within JointEqual) is added directly.
        /// Otherwise a corner is inserted first, so each added segment runs along one axis.
        /// Example: from (10, 20) to (50, 80) adds (10, 80), then (50, 80). The new point is
        /// returned as the next reference.
        /// </summary>
        private static Point CheckAndAddDiagramPoint(List<DiagramPoint> newDiagramPoints, DiagramPoint diagramPoint, Point previousPoint)
        {
			if (WireJoint.JointEqual(previousPoint.X, diagramPoint.Point.X) || WireJoint.JointEqual(previousPoint.Y, diagramPoint.Point.Y))
			{
				newDiagramPoints.Add(diagramPoint);
			}
            else
			{
				// The corner keeps the previous X and takes the new Y, and it is placed in the new
				// point's diagram.
				var extraPoint = new Point(previousPoint.X, diagramPoint.Point.Y);
				var diagramPointExtraPoint = new DiagramPoint(diagramPoint.Diagram, extraPoint);
				newDiagramPoints.Add(diagramPointExtraPoint);
                newDiagramPoints.Add(diagramPoint);
			}
			return diagramPoint.Point;
        }
    }

    /// <summary>
    /// Provide hints about how to route a wire.
    /// </summary>
    public struct WireRouteHint
    {
        /// <summary>
        /// A direction hint carries NaN as its custom value, and a custom hint always reports
        /// Custom as its direction.
        /// </summary>
        private WireRouteDirections _directions;
        private double _customValue;

        /// <summary>
        /// Constructor for a hint indicating a direction.
        /// </summary>
        /// <param name="dirs">Wire route directions.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "dirs", Justification = "TODO")]
        public WireRouteHint(WireRouteDirections dirs)
        {
            _directions = dirs;
            // NaN marks a hint that has no custom value.
            _customValue = double.NaN;
        }

        /// <summary>
        /// Constructor for a hint indicating a custom value.
        /// </summary>
        /// <param name="customValue">Custom route direction.</param>
        public WireRouteHint(double customValue)
        {
            _directions = WireRouteDirections.Custom;
            _customValue = customValue;
        }

        /// <summary>
        /// Gets a WireRouteHint with Any direction.
        /// </summary>
        public static WireRouteHint AnyDirection
        {
            get { return new WireRouteHint(WireRouteDirections.Any); }
        }

        /// <summary>
        /// Gets a value indicating whether the hint is custom.
        /// </summary>
        public bool Custom
        {
            get { return _directions == WireRouteDirections.Custom; }
        }

        /// <summary>
        /// Gets the direction of the route hint.
        /// </summary>
        public WireRouteDirections Directions
        {
            get { return _directions; }
        }

        /// <summary>
        /// Gets the custom route direction.
        /// </summary>
        public double CustomValue
        {
            get { return _customValue; }
        }

        /// <summary>
        /// Determines whether two route hints are equal.
        /// </summary>
        /// <param name="obj">Object to compare.</param>
        /// <returns>Returns True if two route hints are equal.</returns>
        public override bool Equals(object obj)
        {
            if (obj is WireRouteHint)
            {
                WireRouteHint hint = (WireRouteHint)obj;
                // double.Equals treats NaN as equal to NaN, unlike ==, so two direction hints with
                // the same directions compare equal.
                return _directions == hint._directions && _customValue.Equals(hint._customValue);
            }
            else
            {
                // Any other object type falls back to ValueType equality, which is false for a
                // different type.
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Gets the hash code of a route hint.
        /// </summary>
        /// <returns>Returns the hash code.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether two route hints are equal.
        /// </summary>
        /// <param name="lhs">Route hint lhs.</param>
        /// <param name="rhs">Route hint rhs.</param>
        /// <returns>Returns True if two route hints are equal.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
        public static bool operator ==(WireRouteHint lhs, WireRouteHint rhs)
        {
            // Both operators go through Equals, so the NaN rule above applies to them too.
            return lhs.Equals(rhs);
        }

        /// <summary>
        /// Determines whether two route hints are not equal.
        /// </summary>
        /// <param name="lhs">Route hint lhs.</param>
        /// <param name="rhs">Route hint rhs.</param>
        /// <returns>Returns True if two route hints are not equal.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
        public static bool operator !=(WireRouteHint lhs, WireRouteHint rhs)
        {
            return !lhs.Equals(rhs);
        }
    }
}
