using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Common;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using static NationalInstruments.SourceModel.StockDiagramGeometries;
using static NationalInstruments.SourceModel.WireJoint;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Helper class to be used by the routing classes.
    /// </summary>
    public static class HighTowerHelper
    {
        /// <summary>
        /// Gets the intersecting point from two lines.
        /// </summary>
        /// <param name="line1">RoutingLineSegment 1.</param>
        /// <param name="listType">Type of the list to which the first line belongs.</param>
        /// <param name="line2">RoutingLineSegment 2.</param>
        /// <returns>The intersection point of the two lines.</returns>
        internal static SMPoint GetIntersectionPoint(this RoutingLineSegment line1, LineListType listType, RoutingLineSegment line2)
        {
            // Horizontal and vertical lists are crossed: the horizontal line supplies Y, the other
            // line supplies X.
            SMPoint point = default(SMPoint);
            if (listType.IsHorizontalList())
            {
                point.Y = line1.GenerationPoint.Y;
                point.X = line2.GenerationPoint.X;
            }
            else
            {
                point.X = line1.GenerationPoint.X;
                point.Y = line2.GenerationPoint.Y;
            }

            return point;
        }

        /// <summary>
        /// Determines whether [is source list] [the specified list].
        /// </summary>
        /// <param name="list">The list.</param>
        /// <returns>Yes if source list.</returns>
        internal static bool IsSourceList(this LineListType list)
        {
            return list == LineListType.SourceHorizontal || list == LineListType.SourceVertical;
        }

        /// <summary>
        /// This function is used to get the intersecting list type from an existing list type.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <returns>intersection line type.</returns>
        internal static LineListType IntersectList(this LineListType list)
        {
            // Maps each list to the one it must meet to form a stair: source lists pair with
            // destination lists of the other orientation.
            switch (list)
            {
                case LineListType.SourceHorizontal:
                    return LineListType.DestinationVertical;
                case LineListType.DestinationHorizontal:
                    return LineListType.SourceVertical;
                case LineListType.SourceVertical:
                    return LineListType.DestinationHorizontal;
                case LineListType.DestinationVertical:
                    return LineListType.SourceHorizontal;
                default:
                    break;
            }

            // Any input outside the four real lists yields InvalidDirection rather than throwing.
            return LineListType.InvalidDirection;
        }

        /// <summary>
        /// Check if the list is a horizontal hand of the stair.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <returns>Yes if is a horizontal list.</returns>
        public static bool IsHorizontalList(this LineListType list)
        {
            return list == LineListType.SourceHorizontal || list == LineListType.DestinationHorizontal;
        }

        /// <summary>
        /// Gets the complimentary line list type.
        /// </summary>
        /// <param name="lineListType">The line list to base from.</param>
        /// <returns>The other list.</returns>
        public static LineListType GetOtherList(this LineListType lineListType)
        {
            // Same side of the route (source or destination), other orientation; contrast
            // IntersectList, which also switches side.
            switch (lineListType)
            {
                case LineListType.SourceHorizontal:
                    return LineListType.SourceVertical;

                case LineListType.DestinationHorizontal:
                    return LineListType.DestinationVertical;

                case LineListType.SourceVertical:
                    return LineListType.SourceHorizontal;

                case LineListType.DestinationVertical:
                    return LineListType.DestinationHorizontal;

                default:
                    return LineListType.InvalidDirection;
            }
        }

        /// <summary>
        /// Finds the line with the given the generation point.
        /// </summary>
        /// <param name="lineSegments">RoutingLineSegment colleciton.</param>
        /// <param name="point">The point.</param>
        /// <param name="listType">Type of the list.</param>
        /// <returns>the index of RoutingLineSegment with the given generation point, -1 otherwise.</returns>
        internal static int FindLineWithGenerationPoint(this List<RoutingLineSegment> lineSegments, SMPoint point, LineListType listType)
        {
            int returnValue = -1;

            // A horizontal list holds segments matched by X with a Y range; assumes StartPoint is
            // not past EndPoint on that axis.
            if (listType == LineListType.SourceHorizontal || listType == LineListType.DestinationHorizontal)
            {
                for (var i = 0; i < lineSegments.Count; i++)
                {
                    RoutingLineSegment lineSegment = lineSegments[i];
                    // Exact float equality on X; range ends are inclusive. The first match wins.
                    if (lineSegment.GenerationPoint.X == point.X && point.Y >= lineSegment.StartPoint.Y && point.Y <= lineSegment.EndPoint.Y)
                    {
                        returnValue = i;
                        break;
                    }
                }
            }
            else
            {
                for (var i = 0; i < lineSegments.Count; i++)
                {
                    RoutingLineSegment lineSegment = lineSegments[i];
                    if (lineSegment.GenerationPoint.Y == point.Y && point.X >= lineSegment.StartPoint.X && point.X <= lineSegment.EndPoint.X)
                    {
                        returnValue = i;
                        break;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Determine whether the point is within last sixty degrees of the last bend. This is used for stair optimizations,
        /// as heuristic which is logical and saves time, space and also gives very good results since it is work backwards algorithm.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="autoRouter">The autorouter.</param>
        /// <returns>True if within cushion.</returns>
        internal static bool IsPointWithinLastBends(this SMPoint point, HightowerRouter autoRouter)
        {
            // Rectangles around the most recent routed segments, grown by LastBendAffinityCushion.
            var lastSegments = autoRouter.GetLastRoutedSegmentRects(autoRouter.Options.LastBendAffinityCushion);

            return lastSegments.Any(r => r.Contains(point));
        }

        /// <summary>
        /// Gets the elapsed time in milliseconds since a particular time.
        /// </summary>
        /// <param name="t1">The start time.</param>
        /// <returns>The elapsed time.</returns>
        internal static long ElapsedMilliseconds(this DateTime t1)
        {
            // Caller must pass a UTC time; a local time would skew the result by the zone offset.
            long t1Ticks = t1.Ticks;

            // Number of milliseconds = 1e-4 (number of Ticks)
            return (DateTime.UtcNow.Ticks - t1Ticks) / TimeSpan.TicksPerMillisecond;
        }

        /// <summary>
        /// Gets the type of the ray from the point.
        /// </summary>
        /// <param name="point">the cordinate of the current point which has be determined.</param>
        /// <param name="otherPoint">A previous written point.</param>
        /// <returns>Ray dierction which extends from the previous point.</returns>
        internal static RayDirection GetRayType(this SMPoint point, SMPoint otherPoint)
        {
            // Points must share an axis; if both coordinates differ the result falls through to
            // Left or Right by X alone.
            Log.Assert(1294384888u, JointEqual(otherPoint.X, point.X) || JointEqual(otherPoint.Y, point.Y), "HighTowerHelper assertion failure");
            RayDirection rayType = RayDirection.Invalid;
            // Equal points give Up, since neither Y is smaller.
            if (point.X == otherPoint.X)
            {
                if (otherPoint.Y < point.Y)
                {
                    rayType = RayDirection.Down;
                }
                else
                {
                    rayType = RayDirection.Up;
                }
            }
            else if (otherPoint.X < point.X)
            {
                rayType = RayDirection.Right;
            }
            else
            {
                rayType = RayDirection.Left;
            }

            return rayType;
        }

        /// <summary>
        /// Determines if the ray in the given direction originating at
        /// lastRayEndPoint needs to be extended towards newPoint.
        /// </summary>
        /// <param name="lastRayType">The last ray type.</param>
        /// <param name="lastRayEndPoint">The last ray end point.</param>
        /// <param name="newPoint">The new end point.</param>
        /// <returns>True if the ray needs to be extended.</returns>
        internal static bool NeedsToBeExtended(this RayDirection lastRayType, SMPoint lastRayEndPoint, SMPoint newPoint)
        {
            bool returnValue;
            // Left and Up run toward smaller coordinates, so extension is needed when the new
            // point is smaller; Right and Down the reverse.
            if (lastRayType == RayDirection.Left || lastRayType == RayDirection.Up)
            {
                var lastRayEndCoordinate = lastRayType == RayDirection.Left ? lastRayEndPoint.X : lastRayEndPoint.Y;
                var newCoordinate = lastRayType == RayDirection.Left ? newPoint.X : newPoint.Y;
                returnValue = newCoordinate < lastRayEndCoordinate;
            }
            else
            {
                var lastRayEndCoordinate = lastRayType == RayDirection.Right ? lastRayEndPoint.X : lastRayEndPoint.Y;
                var newCoordinate = lastRayType == RayDirection.Right ? newPoint.X : newPoint.Y;
                returnValue = newCoordinate > lastRayEndCoordinate;
            }

            return returnValue;
        }

        /// <summary>
        /// Orders the line points.
        /// </summary>
        /// <param name="lineHorizontal">if set to <c>true</c> [line horizontal].</param>
        /// <param name="lineStartPoint">The line start point.</param>
        /// <param name="lineEndPoint">The line end point.</param>
        internal static void OrderLinePoints(this bool lineHorizontal, ref SMPoint lineStartPoint, ref SMPoint lineEndPoint)
        {
            // Normalizes so start has the smaller coordinate on the line's axis, which range
            // checks elsewhere rely on.
            if ((lineHorizontal && lineStartPoint.X > lineEndPoint.X) || (!lineHorizontal && lineStartPoint.Y > lineEndPoint.Y))
            {
                var swap = lineStartPoint;
                lineStartPoint = lineEndPoint;
                lineEndPoint = swap;
            }
        }

        /// <summary>
        /// Determines whether the line segments intersect.
        /// </summary>
        /// <param name="horizontalStartPoint">The horizontal start point.</param>
        /// <param name="horizontalEndPoint">The horizontal end point.</param>
        /// <param name="verticalStartPoint">The vertical start point.</param>
        /// <param name="verticalEndPoint">The vertical end point.</param>
        /// <returns>True if there is an intersection.</returns>
        internal static bool Intersects(SMPoint horizontalStartPoint, SMPoint horizontalEndPoint, SMPoint verticalStartPoint, SMPoint verticalEndPoint)
        {
            // Both ranges are inclusive, so touching endpoints count as an intersection.
            return IsInBetween(verticalStartPoint.X, horizontalStartPoint.X, horizontalEndPoint.X)
                && IsInBetween(horizontalStartPoint.Y, verticalStartPoint.Y, verticalEndPoint.Y);
        }

        /// <summary>
        /// Determines whether a key lies within a given range.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        /// <returns>In between or not.</returns>
        public static bool IsInBetween(this float key, float start, float end)
        {
            float lower = Math.Min(start, end);
            float higher = Math.Max(start, end);
            return lower <= key && key <= higher;
        }

        /// <summary>
        /// Determines if a coordinate is tunnelable.
        /// </summary>
        /// <param name="constantCoordinate">Coordinate to be checked.</param>
        /// <param name="snapSize">The size by which it should be divisible.</param>
        /// <returns>If it is tunnelable or not.</returns>
        internal static bool IsTunnelablePosition(this float constantCoordinate, float snapSize)
        {
            // True when the coordinate is a multiple of snapSize within 0.01; for snapSize 5, 15
            // gives |15-5| % 5 = 0.
            return Math.Abs(constantCoordinate - snapSize) % (snapSize * 1f) < 0.01;
        }

        /// <summary>
        /// Snap the coordinate to the tunnel position.
        /// </summary>
        /// <param name="coordinate">The coordinate.</param>
        /// <param name="snapSize">The snap size.</param>
        /// <returns>Round off to the nearest position.</returns>
        internal static float SnapToTunnelablePosition(this float coordinate, float snapSize)
        {
            // Rounds to the nearest multiple, e.g. 12 with size 5 gives 10; Math.Round uses
            // banker's rounding, so 12.5 also gives 10.
            return (float)Math.Round(coordinate / snapSize) * snapSize;
        }

        /// <summary>
        /// Gets whether the direction is horizontal or not.
        /// </summary>
        /// <param name="direction">The direction.</param>
        /// <returns>Horizontal or not.</returns>
        public static bool IsWireDirectionHorizontal(this WireRouteDirections direction)
        {
            // Bit tests, so a combined flag value containing East or West counts as horizontal.
            return ((direction & WireRouteDirections.East) > 0) ||
                                        ((direction & WireRouteDirections.West) > 0);
        }

        /// <summary>
        /// Gets whether the direction is vertical or not.
        /// </summary>
        /// <param name="direction">The direction.</param>
        /// <returns>Vertical or not.</returns>
        internal static bool IsWireDirectionVertical(this WireRouteDirections direction)
        {
            return ((direction & WireRouteDirections.North) > 0) ||
                                        ((direction & WireRouteDirections.South) > 0);
        }

        /// <summary>
        /// Normalizes a change in bend. This is done by concatenating/ divinding segments based upon whether there
        /// are collinear orthogonal points or not.
        /// The list is modified in place.
        /// </summary>
        /// <param name="bendPoints">The bend points.</param>
        internal static void NormalizeBends(this List<SMPoint> bendPoints)
        {
            // Step 2: Join the collinear segments.
            for (var i = 1; i < bendPoints.Count; i++)
            {
                // A diagonal step gets an elbow inserted that keeps the earlier X and takes the
                // new Y, making the path orthogonal.
                if (!JointEqual(bendPoints[i - 1].X, bendPoints[i].X) && !JointEqual(bendPoints[i - 1].Y, bendPoints[i].Y))
                {
                    var newPoint = new SMPoint(bendPoints[i - 1].X, bendPoints[i].Y);
                    bendPoints.Insert(i, newPoint);
                }
            }

            // Step 3: Merge/cull bendpoints.
            for (var i = 2; i < bendPoints.Count; i++)
            {
                // 1. Fix sequence of superflous points.
                while (i < bendPoints.Count && bendPoints[i] == bendPoints[i - 1])
                {
                    // Consecutive duplicates are removed before the collinearity test, which would
                    // otherwise see zero-length segments.
                    bendPoints.RemoveAt(i);
                }

                if (i >= bendPoints.Count)
                {
                    break;
                }

                // 2. Fix collinear superflous points like ---|---
                bool isXEqual1 = JointEqual(bendPoints[i].X, bendPoints[i - 1].X);
                bool isXEqual2 = JointEqual(bendPoints[i - 1].X, bendPoints[i - 2].X);
                // If both segments share the same X-equality state they run in the same direction,
                // so the middle point is dropped.
                if (isXEqual1 == isXEqual2)
                {
                    // Pre-decrement removes the middle point and re-examines the same index
                    // against the new neighbours.
                    bendPoints.RemoveAt(--i);
                }
            }

            // Final backward pass clears duplicates that the loop starting at index 2 cannot
            // reach, such as the first pair.
            for (var i = bendPoints.Count - 2; i >= 0; i--)
            {
                if (bendPoints[i + 1] == bendPoints[i])
                {
                    bendPoints.RemoveAt(i + 1);
                }
            }
        }

        /// <summary>
        /// Moves the point inside diagram based upon the window size.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="rect">The rect.</param>
        /// <returns>Delta towards the ends of the range.</returns>
        internal static SMPoint MoveInsideDiagram(this SMPoint point, SMRect rect)
        {
            // Clamps to 0..Width and 0..Height; the rect's own origin is ignored.
            if (point.X < 0)
            {
                point.X = 0;
            }
            else if (point.X > rect.Width)
            {
                point.X = rect.Width;
            }

            if (point.Y < 0)
            {
                point.Y = 0;
            }
            else if (point.Y > rect.Height)
            {
                point.Y = rect.Height;
            }

            return point;
        }

        /// <summary>
        /// Checks if the distance between two points is below the snap distance.
        /// </summary>
        /// <param name="firstPoint">The first point.</param>
        /// <param name="secondPoint">The second point.</param>
        /// <param name="distance">The distance.</param>
        /// <returns>Above or less.</returns>
        internal static bool CoordinateDistanceBetweenPointsDoesNotExceedLength(this SMPoint firstPoint, SMPoint secondPoint, float distance)
        {
            var yDelta = Math.Abs(firstPoint.Y - secondPoint.Y);
            float xDelta = Math.Abs(firstPoint.X - secondPoint.X);
            // Chebyshev distance, strictly less than: points exactly distance apart on either axis
            // fail.
            return Math.Max(xDelta, yDelta) < distance;
        }

        /// <summary>
        /// Check what direction a wire is "pointing" relative to the start/end points.
        /// This is used to check if exceeds some threshold.
        /// </summary>
        /// <param name="horizontal">if set to true it is Horizontal, else Vertical.</param>
        /// <param name="startPoint">The start point.</param>
        /// <param name="endPoint">The end point.</param>
        /// <returns>Wire point direction.</returns>
        internal static WireRouteDirections GetDirection(this bool horizontal, SMPoint startPoint, SMPoint endPoint)
        {
            if (horizontal)
            {
                // Equal coordinates give West or North.
                var direction = startPoint.X < endPoint.X ? WireRouteDirections.East : WireRouteDirections.West;
                return direction;
            }

            return startPoint.Y < endPoint.Y ? WireRouteDirections.South : WireRouteDirections.North;
        }

        /// <summary>
        /// Enumerate all the joints which connect the two points.
        /// </summary>
        /// <param name="wire">The wire to operate on.</param>
        /// <param name="startPoint">Starting point.</param>
        /// <param name="endPoint">Ending  point.</param>
        /// <returns>Enumeration of joints.</returns>
        internal static IEnumerable<SMPoint> TracePathBetweenPoints(this WireInfo wire, SMPoint startPoint, SMPoint endPoint)
        {
            // Each point is located on the first segment that contains it; none found yields an
            // empty sequence.
            var firstSegment = wire.GetSegmentWithPoint(startPoint);
            var secondSegment = wire.GetSegmentWithPoint(endPoint);

            if (firstSegment == null || secondSegment == null)
            {
                yield break;
            }

            if (firstSegment == secondSegment)
            {
                // Same segment: only the end point is produced, not the start.
                yield return endPoint;
                yield break;
            }

            var joints = firstSegment.GetPathToSegment(secondSegment);
            if (joints == null)
            {
                joints = secondSegment.GetPathToSegment(firstSegment);
                // Path is searched the other way when the first direction fails, then reversed so
                // it still runs from start to end.
                joints?.Reverse();
            }

            if (joints == null || !joints.Any())
            {
                yield break;
            }

            // Midpoint scenario. Ex: Input is 3 coordinates A --- B --- C, joints is A ---- C, possible only in the case when endpoints of intended path were unintersecting valid joints (highP)
            if (joints.Count == 1)
            {
                // One joint means both points sit either side of it on a straight path.
                yield return startPoint;
                yield return joints[0].Point;
                yield return endPoint;
                yield break;
            }

            yield return startPoint;

            // look for joints containing the src
            int index = 0;
            // The first joint is skipped when the start point already lies between the first two
            // joints.
            if (!startPoint.IsWithinJoints(joints[index], joints[index + 1]))
            {
                yield return joints[0].Point;
            }

            for (index = index + 1; index < joints.Count - 1; index++)
            {
                yield return joints[index].Point;
            }

            // Likewise the last joint is skipped when the end point lies on the final segment.
            if (!endPoint.IsWithinJoints(joints[index - 1], joints[index]))
            {
                yield return joints.Last().Point;
            }

            yield return endPoint;
        }

        /// <summary>
        /// Gets the path to a given segment, if exists.
        /// Performs a depth first search.
        /// </summary>
        /// <param name="startSegment">The start Segment for the search.</param>
        /// <param name="endSegment">The target Segment of the search.</param>
        /// <returns>List of joints between the two joints, null if none present.</returns>
        internal static List<JointInfo> GetPathToSegment(this WireSegmentInfo startSegment, WireSegmentInfo endSegment)
        {
            // Searches from the first joint of the start segment to the second joint of the end
            // segment.
            return startSegment.FirstJoint.GetPathToJoint(endSegment.SecondJoint, null);
        }

        /// <summary>
        /// Gets the path to joint.
        /// </summary>
        /// <param name="startJoint">The start joint.</param>
        /// <param name="endJoint">The end joint.</param>
        /// <param name="visitedJoints">List of visited joints.</param>
        /// <returns>List of the joints or null if it doesnt exist.</returns>
        internal static List<JointInfo> GetPathToJoint(this JointInfo startJoint, JointInfo endJoint, HashSet<JointInfo> visitedJoints)
        {
            if (visitedJoints == null)
            {
                visitedJoints = new HashSet<JointInfo>();
            }

            // Visited set prevents looping on cyclic wire graphs; the first path found is
            // returned, not the shortest.
            if (startJoint == null || visitedJoints.Any(j => j == startJoint))
            {
                return null;
            }

            visitedJoints.Add(startJoint);

            if (startJoint == endJoint)
            {
                return new List<JointInfo>() { startJoint };
            }

            foreach (var joint in startJoint.AdjacentJoints)
            {
                var branchSubPath = GetPathToJoint(joint, endJoint, visitedJoints);
                if (branchSubPath != null)
                {
                    // Builds the path back to front as recursion unwinds, so the result runs from
                    // startJoint to endJoint.
                    branchSubPath.Insert(0, startJoint);
                    return branchSubPath;
                }
            }

            return null;
        }

        /// <summary>
        /// Checks if the given joint is within a Segment.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="segment">The segment.</param>
        /// <returns>Within or no.</returns>
        internal static bool IsWithinSegment(this SMPoint point, WireSegmentInfo segment)
        {
            return point.IsWithinJoints(segment.FirstJoint, segment.SecondJoint);
        }

        /// <summary>
        /// Checks if the given joint is within a Segment.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="firstJoint">The first joint.</param>
        /// <param name="secondJoint">The second joint.</param>
        /// <returns>Whether the joint belongs to the segment or not.</returns>
        internal static bool IsWithinJoints(this SMPoint point, JointInfo firstJoint, JointInfo secondJoint)
        {
            var p1 = firstJoint.Point;
            var p2 = secondJoint.Point;
            // Orientation is judged with grid tolerance; the range test itself is exact and
            // inclusive.
            bool isHorizontal = (CompareFloatsWithGridTolerance(p1.Y, p2.Y));

            if (isHorizontal && CompareFloatsWithGridTolerance(p1.Y, point.Y))
            {
                var begin = p1.X < p2.X ? p1 : p2;
                var end = p1.X < p2.X ? p2 : p1;
                return begin.X <= point.X && point.X <= end.X;
            }
            else if (!isHorizontal && CompareFloatsWithGridTolerance(p1.X, point.X))
            {
                var begin = p1.Y < p2.Y ? p1 : p2;
                var end = p1.Y < p2.Y ? p2 : p1;
                return begin.Y <= point.Y && point.Y <= end.Y;
            }

            return false;
        }

        /// <summary>
        /// Gets the segment with a given point, if present.
        /// </summary>
        /// <param name="wire">The wire.</param>
        /// <param name="point">The point.</param>
        /// <returns>null if it doesn't exist.</returns>
        internal static WireSegmentInfo GetSegmentWithPoint(this WireInfo wire, SMPoint point)
        {
            // DefaultIfEmpty(null).First() returns the first containing segment or null, never
            // throwing on no match.
            return wire.Segments.Where(s => point.IsWithinSegment(s)).DefaultIfEmpty(null).First();
        }

        /// <summary>
        /// Determines whether [does monotonously reach point] with a certain number of bends.
        /// This is used for seed point optimizations, as it is faster to route to a endpoint this
        /// way rather than extrapolating in the direction of the endpoint.
        /// </summary>
        /// <param name="joint">The joint.</param>
        /// <param name="point">The point.</param>
        /// <param name="maxTurns">The maximum turns.</param>
        /// <returns>
        ///   <c>true</c> if [is monotonously reaching point to the given endpoint] [the specified point]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool DoesMonotonouslyReachPoint(this JointInfo joint, SMPoint point, int maxTurns)
        {
            var wire = joint.Wire;
            var thisSegment = wire.GetSegmentWithPoint(joint.Point);
            if (thisSegment == null)
            {
                return false;
            }

            var destinationSegment = wire.GetSegmentWithPoint(point);
            if (destinationSegment == null)
            {
                return false;
            }

            if (thisSegment == destinationSegment)
            {
                return true;
            }

            var joints = thisSegment.GetPathToSegment(destinationSegment);
            // Path is tried in both directions; as in TracePathBetweenPoints the reverse path is
            // reversed.
            if (joints == null)
            {
                joints = destinationSegment.GetPathToSegment(thisSegment);
                joints?.Reverse();
            }
            if (joints == null || !joints.Any())
            {
                return false;
            }

            // both should lie on the same line.
            if (joints.Count() == 1)
            {
                return true;
            }

            // Starts at one turn, so maxTurns 3 allows at most one change of orientation before
            // failing.
            var turns = 1;

            var lastHorizontal = CompareFloatsWithGridTolerance(joints[0].Point.Y, joints[1].Point.Y);

            var lastX = Math.Abs(joints.First().Point.X - point.X);
            var lastY = Math.Abs(joints.First().Point.Y - point.Y);

            // The loop stops once the turn budget is reached; the final test then fails that
            // route.
            for (var count = 1; turns < maxTurns && count < joints.Count; count++)
            {
                if (point.IsWithinJoints(joints[count - 1], joints[count]))
                {
                    break;
                }

                var horizontal = CompareFloatsWithGridTolerance(joints[count - 1].Point.Y, joints[count].Point.Y);
                if (horizontal != lastHorizontal)
                {
                    lastHorizontal = horizontal;
                    turns++;
                }

                // Each joint must be no farther from the target than the previous on both axes,
                // otherwise the path is not monotone.
                var hOffset = Math.Abs(joints[count].Point.X - point.X);
                if (hOffset > lastX)
                {
                    return false;
                }

                var vOffset = Math.Abs(joints[count].Point.Y - point.Y);
                if (vOffset > lastY)
                {
                    return false;
                }

                lastX = hOffset;
                lastY = vOffset;
            }

            return turns < maxTurns;
        }

        /// <summary>
        /// Determines whether this joint is a valid end point joint.
        /// </summary>
        /// <param name="joint">The joint.</param>
        /// <param name="endRect">The end rectangle.</param>
        /// <param name="autoRouter">The autorouter.</param>
        /// <returns>Is valid end point.</returns>
        internal static bool IsAValidEndJoint(this JointInfo joint, SMRect endRect, HightowerRouter autoRouter)
        {
            // Joints are only considered within one grid width outside the start-to-end X span.
            float minX = Math.Min(autoRouter.StartPoint.X, autoRouter.EndPoint.X) - autoRouter.Options.GridSize.Width;
            float maxX = Math.Max(autoRouter.StartPoint.X, autoRouter.EndPoint.X) + autoRouter.Options.GridSize.Width;

            // Joints on terminals are never reused as merge points.
            if (joint.IsConnectedToTerminal || !HighTowerHelper.IsInBetween(joint.Point.X, minX, maxX))
            {
                return false;
            }

            if (endRect.Contains(joint.Point))
            {
                return true;
            }

            return
                HighTowerHelper.IsPointWithinLastBends(joint.Point, autoRouter) &&
                joint.DoesMonotonouslyReachPoint(autoRouter.EndPoint, autoRouter.Options.MaxNumberOfBendsDuringMerge);
        }

        /// <summary>
        /// Determines whether this joint is a valid start point joint.
        /// </summary>
        /// <param name="joint">The joint.</param>
        /// <param name="startRect">The start rect.</param>
        /// <param name="endRect">The end rect.</param>
        /// <param name="autoRouter">The autorouter.</param>
        /// <returns>Is valid start point.</returns>
        internal static bool IsAValidStartJoint(this JointInfo joint, SMRect startRect, SMRect endRect, HightowerRouter autoRouter)
        {
            float minX = Math.Min(autoRouter.StartPoint.X, autoRouter.EndPoint.X) - autoRouter.Options.GridSize.Width;
            float maxX = Math.Max(autoRouter.StartPoint.X, autoRouter.EndPoint.X) + autoRouter.Options.GridSize.Width;

            if (joint.IsConnectedToTerminal || !HighTowerHelper.IsInBetween(joint.Point.X, minX, maxX))
            {
                return false;
            }

            // A start joint is accepted inside either the start or the end rectangle.
            if (startRect.Contains(joint.Point) || endRect.Contains(joint.Point))
            {
                return true;
            }

            return
                HighTowerHelper.IsPointWithinLastBends(joint.Point, autoRouter) &&
                joint.DoesMonotonouslyReachPoint(autoRouter.StartPoint, autoRouter.Options.MaxNumberOfBendsDuringBranching);
        }

        /// <summary>
        /// Rounds to grid.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="line">The line.</param>
        /// <param name="floor">if set to <c>true</c> [floor].</param>
        /// <param name="router">The router.</param>
        /// <param name="possibleWithinLimits">if set to <c>true</c> [possible within limits].</param>
        /// <returns>The Point snapped to the rounded snap size division.</returns>
        public static SMPoint RoundToGrid(this SMPoint point, RoutingLineSegment line, bool floor, HightowerRouter router, out bool possibleWithinLimits)
        {
            var gridSize = router.Options.GridSize;

            possibleWithinLimits = true;
            // With snapping off the point is returned unchanged and always reported as within
            // limits.
            if (!router.Options.SnapWiresToGrid)
            {
                return point;
            }

            if (line.SelfList.IsHorizontalList())
            {
                // Floor or ceiling to a grid multiple, e.g. X 12 on a 5 grid gives 10 or 15; the
                // result may leave the line's range.
                point.X = (float)(floor ? Math.Floor(point.X / gridSize.Width) : Math.Ceiling(point.X / gridSize.Width)) * gridSize.Width;
                possibleWithinLimits = IsInBetween(point.X, line.StartPoint.X, line.EndPoint.X);
            }
            else
            {
                point.Y = (float)(floor ? Math.Floor(point.Y / gridSize.Height) : Math.Ceiling(point.Y / gridSize.Height)) * gridSize.Height;
                possibleWithinLimits = IsInBetween(point.Y, line.StartPoint.Y, line.EndPoint.Y);
            }

            return point;
        }

        /// <summary>
        /// Determines whether [the segment orientation is equal to current WireRouteDirection]
        /// </summary>
        /// <param name="segmentOrientation">The specified segment orientation</param>
        /// <param name="wireRouteDirection">The specified wire route direction</param>
        /// <returns>
        /// <c>true</c> if [the specified segment orientation is horizontal, the specified wire route direction is horizontal as well]; <c>false</c> otherwise.
        /// </returns>
        internal static bool OrientationEqualToWireDirection(this SpatialOrientation segmentOrientation, WireRouteDirections wireRouteDirection)
        {
            // Only the combined Horizontal or Vertical values match; single directions such as
            // East return false.
            if ((segmentOrientation == SpatialOrientation.Horizontal && wireRouteDirection == WireRouteDirections.Horizontal)
                || (segmentOrientation == SpatialOrientation.Vertical && wireRouteDirection == WireRouteDirections.Vertical))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Moves the point by the grid size in the given direction.
        /// </summary>
        /// <param name="direction">The direction.</param>
        /// <param name="point">The point.</param>
        /// <param name="gridSize">Size of the grid.</param>
        internal static SMPoint MovePoint(WireRouteDirections direction, SMPoint point, SMSize gridSize)
        {
            switch (direction)
            {
                case WireRouteDirections.East:
                    point.X += gridSize.Width;
                    break;

                case WireRouteDirections.West:
                    point.X -= gridSize.Width;
                    break;

                case WireRouteDirections.North:
                    point.Y -= gridSize.Height;
                    break;

                case WireRouteDirections.South:
                    point.Y += gridSize.Height;
                    break;

                // Non-single directions leave the point unmoved.
                default:
                    break;
            }

            return point;
        }

        /// <summary>
        /// Gets the opposite direction for a wire, from the side of its first input terminal if it has one,
        /// otherwise from the start direction.
        /// </summary>
        /// <param name="startDirection">The start direction.</param>
        /// <param name="wire">The wire.</param>
        /// <returns>Orientation of wire direction.</returns>
        internal static WireRouteDirections GetOppositeDirection(WireRouteDirections startDirection, Wire wire)
        {
            WireRouteDirections orientation = WireRouteDirections.None;
            // Assumes the first input terminal is a WireTerminal; any other type fails at the
            // cast.
            Terminal inputTerminal = wire.InputTerminals.Any() ? wire.InputTerminals.First() : null;
            if (inputTerminal != null)
            {
                orientation = GetOppositeDirection((inputTerminal as WireTerminal).ConnectedWireableTerminal);
            }
            else
            {
                orientation = GetOppositeDirection(startDirection);
            }

            return orientation;
        }

        /// <summary>
        /// Gets the opposite from wire terminal.
        /// </summary>
        /// <param name="wireableTerminal">The wireable terminal.</param>
        /// <returns>Orientation</returns>
        private static WireRouteDirections GetOppositeDirection(WireableTerminal wireableTerminal)
        {
            WireRouteDirections direction = WireRouteDirections.None;
            switch (wireableTerminal.Side)
            {
                // Returns the direction facing the side, e.g. a Left terminal gives East, not the
                // side's own direction.
                case TerminalSide.Left:
                    direction = WireRouteDirections.East;
                    break;

                case TerminalSide.Right:
                    direction = WireRouteDirections.West;
                    break;

                case TerminalSide.Top:
                    direction = WireRouteDirections.South;
                    break;

                case TerminalSide.Bottom:
                    direction = WireRouteDirections.North;
                    break;

                default:
                    break;
            }

            return direction;
        }

        /// <summary>
        /// Gets the opposite.
        /// </summary>
        /// <param name="startDirection">The start direction.</param>
        /// <returns>Opposite direction.</returns>
        private static WireRouteDirections GetOppositeDirection(WireRouteDirections startDirection)
        {
            WireRouteDirections direction = WireRouteDirections.None;
            switch (startDirection)
            {
                case WireRouteDirections.North:
                    direction = WireRouteDirections.South;
                    break;

                case WireRouteDirections.South:
                    direction = WireRouteDirections.North;
                    break;

                case WireRouteDirections.East:
                    direction = WireRouteDirections.West;
                    break;

                case WireRouteDirections.West:
                    direction = WireRouteDirections.East;
                    break;

                case WireRouteDirections.Horizontal:
                    direction = WireRouteDirections.Vertical;
                    break;

                case WireRouteDirections.Vertical:
                    direction = WireRouteDirections.Horizontal;
                    break;

                // Combined or None values map to None.
                default:
                    break;
            }

            return direction;
        }

        /// <summary>
        /// Gets the distance from the end point's side of the object that determines the point from which
        /// the wire gets the first horizontal and tunnel.
        /// </summary>
        /// <param name="gridSize">Size of the grid.</param>
        /// <param name="cushion">The cushion.</param>
        /// <returns>
        /// The whisker vertical length from the last point which decides the seed point.
        /// </returns>
        internal static float GetWhiskerDistance(float gridSize, int cushion)
        {
            // Rounds the cushion up to whole grid cells: cushion 3 on a grid of 5 gives 5, cushion
            // 6 gives 10.
            return ((float)Math.Ceiling(cushion / gridSize)) * gridSize;
        }
    }
}
