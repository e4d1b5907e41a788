using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.WireRouting.HighTowerRouting
{
    /// <summary>
    /// Helper class for High tower router.
    /// </summary>
    public static class HighTowerHelper
    {
        /// <summary>
        /// Gets the intersection point of two lines
        /// </summary>
        internal static Point GetIntersectionPoint(this RoutingLineSegment line1
                                                                , LineListType listType
                                                                , RoutingLineSegment line2)
        {
            // Routing lines are axis aligned, so the crossing point takes the fixed coordinate of
            // each line: Y from a horizontal line1 and X from the perpendicular line2, or the
            // reverse when line1 is vertical.
            Point returnPoint = new Point();
            if (IsHorizontalList(listType))
            {
                returnPoint.Y = line1.GenerationPoint.Y;
                returnPoint.X = line2.GenerationPoint.X;
            }
            else
            {
                returnPoint.X = line1.GenerationPoint.X;
                returnPoint.Y = line2.GenerationPoint.Y;
            }
            return returnPoint;
        }

        /// <summary>
        /// Check whether a list type is source list or not
        /// </summary>
        ///<returns>returns true if the list type is a source list else false</returns>
        internal static bool IsSourceList(this LineListType list)
        {
            return list == LineListType.SourceHorizontal || list == LineListType.SourceVertical;
        }

        /// <summary>
        /// Find out the list type for intersect the vertical line with the horizontal
        /// line and virice versa.
        /// </summary>
        /// <param name="list">The list type </param>
        /// <returns>Returns the list type of the other list to intersect with the given list. 
        /// If no vice-versa then returns LineListType.InvalidDirection</returns>
        internal static LineListType IntersectList(this LineListType list)
        {
            // Pairs each list with the perpendicular list from the opposite end, so source lines
            // are only ever intersected with destination lines.
            switch (list)
            {
                case LineListType.SourceHorizontal: return LineListType.DestinationVertical;
                case LineListType.DestinationHorizontal: return LineListType.SourceVertical;
                case LineListType.SourceVertical: return LineListType.DestinationHorizontal;
                case LineListType.DestinationVertical: return LineListType.SourceHorizontal;
            }
            return LineListType.InvalidDirection;
        }

        /// <summary>
        /// Find out whether the line type is horizontal
        /// </summary>
        /// <param name="list">The LineListType of the line being searched for</param>
        /// <returns>Returns true if the given list is horizontal else returns false</returns>
        public static bool IsHorizontalList(this LineListType list)
        {
            return list == LineListType.SourceHorizontal || list == LineListType.DestinationHorizontal;
        }

        /// <summary>
        /// Get the other list which is vice-versa of the input line type list
        /// </summary>
        /// <param name="lineListType">The LineListTypr of the given list</param>
        /// <returns> returns the other list - horizontal to vertical and vice-versa</returns>
        internal static LineListType GetOtherList(this LineListType lineListType)
        {
            // Keeps the same end (source or destination) and swaps only the orientation, unlike
            // IntersectList.
            switch (lineListType)
            {
                case LineListType.SourceHorizontal: return LineListType.SourceVertical;
                case LineListType.DestinationHorizontal: return LineListType.DestinationVertical;
                case LineListType.SourceVertical: return LineListType.SourceHorizontal;
                case LineListType.DestinationVertical: return LineListType.DestinationHorizontal;
            }
            return LineListType.InvalidDirection;
        }

        /// <summary>
        /// Find the index of the perpendicular line with the given generation point in the given list.
        /// </summary>
        /// <param name="lineSegments">The list containing lines to search in</param>
        /// <param name="point">The point of intersection of the two lines perpendicular to each otther</param>
        /// <param name="listType">The line list type of the perpendicular list - horizontal or vertical</param>
        /// <returns> returns the index of the perpendicular line that will intersect with the given point</returns>
        internal static int FindLineWithGenerationPoint(this List<RoutingLineSegment> lineSegments,
                                                                    Point point,
                                                                    LineListType listType)
        {
            // Returns -1 when no line matches. The first match wins, and the span test assumes
            // StartPoint is not greater than EndPoint along the line.
            int index = -1;
            // A horizontal listType means the lines being searched are vertical, so they are
            // matched on X and the point must fall within their Y span.
            if (listType == LineListType.SourceHorizontal || listType == LineListType.DestinationHorizontal)
            {
                for (int i = 0; i < lineSegments.Count; i++)
                {
                    var temp = lineSegments[i];
                    // Exact floating-point equality is used here, so the generation coordinates
                    // must already be snapped to the same values.
                    if (temp.GenerationPoint.X == point.X)
                    {
                        if (point.Y >= temp.StartPoint.Y && point.Y <= temp.EndPoint.Y)
                        {
                            index = i;
                            break;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < lineSegments.Count; i++)
                {
                    var temp = lineSegments[i];
                    if (temp.GenerationPoint.Y == point.Y)
                    {
                        if (point.X >= temp.StartPoint.X && point.X <= temp.EndPoint.X)
                        {
                            index = i;
                            break;
                        }
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// Finds out whether the point lies within the last bend points, within a cushion distance added around those points 
        /// to form a Rect.
        /// </summary>
        /// <param name="point">Input point to be checked agains the last bend points</param>
        /// <param name="autoRouter">HighTowerRouter class object</param>
        /// <returns>Returns true if the point lies within any of the last bend points;False otherwise</returns>
        internal static bool IsPointWithinLastBends(this Point point, HightowerRouter autoRouter)
        {
            var rects = autoRouter.GetLastRoutedSegmentRects(autoRouter.Options.LastBendAffinityCushion);
            return rects.Any(r => r.Contains(point));
        }

        /// <summary>
        /// Find the time elapsed since the given UTC time
        /// </summary>
        /// <returns>The time difference in millseconds</returns>
        internal static long ElapsedMilliseconds(this DateTime t1)
        {
            var startTicks = t1.Ticks;
            var nowTicks = DateTime.UtcNow.Ticks;
            // Assumes t1 is a UTC time; a local time would shift the result by the UTC offset. The
            // division truncates, so 1.9 ms reports as 1.
            var elapsedTicks = nowTicks - startTicks;
            return elapsedTicks / TimeSpan.TicksPerMillisecond;
        }

        /// <summary>
        /// Find the incoming direction in which the line being searched for is approaching.
        /// </summary>
        /// <param name="point">start point of the line structure</param>
        /// <param name="otherPoint">end point of the line structure</param>
        /// <returns> returns the incoming direction of the point which is Up, Left, Right or
        /// Down</returns>
        internal static RayDirection GetRayType(this Point point, Point otherPoint)
        {
            var rayDirection = RayDirection.Invalid;
            // A zero-length ray takes this branch and reports Up.
            if (point.X == otherPoint.X)
            {
                // vertical line
                if (otherPoint.Y < point.Y)
                {
                    // Names the side from which the ray comes in, not where it goes: a move toward
                    // smaller Y is Down, and a move toward smaller X is Right.
                    rayDirection = RayDirection.Down;
                }
                else
                {
                    rayDirection = RayDirection.Up;
                }
            }
            else
            {
                // horizontal line
                if (otherPoint.X < point.X)
                {
                    rayDirection = RayDirection.Right;
                }
                else
                {
                    rayDirection = RayDirection.Left;
                }
            }
            return rayDirection;

        }

        /// <summary>
        /// This method checks whether we want to add a new point to LineStruct or extend the existing line direction and just 
        /// modify the end point instead of adding a new point
        /// </summary>
        internal static bool NeedsToBeExtended(this RayDirection lastRayType,
                                                       Point lastRayEndPoint,
                                                       Point newPoint)
        {
            bool needsToBeExtended;

            // For a Left or Up ray, extension means the new point lies further toward the smaller
            // coordinate; for Right or Down, toward the larger one. Any other value, such as
            // Invalid, falls into the second branch and is compared on Y.
            if (lastRayType == RayDirection.Left || lastRayType == RayDirection.Up)
            {
                var old = lastRayType == RayDirection.Left ? lastRayEndPoint.X : lastRayEndPoint.Y;
                var existing = lastRayType == RayDirection.Left ? newPoint.X : newPoint.Y;
                needsToBeExtended = existing < old;
            }
            else
            {
                var old = lastRayType == RayDirection.Right ? lastRayEndPoint.X : lastRayEndPoint.Y;
                var existing = lastRayType == RayDirection.Right ? newPoint.X : newPoint.Y;
                needsToBeExtended = existing > old;
            }
            return needsToBeExtended;
        }

        /// <summary>
        /// Orders the start and end points of a line
        /// </summary>
        /// <param name="lineHorizontal">If the line side is horizontal, orders start
        /// and end points based on the X coordinates, vertical otherwise</param>
        /// <param name="lineStartPoint">Input start point</param>
        /// <param name="lineEndPoint">Input end point</param>
        internal static void OrderLinePoints(this bool lineHorizontal, ref Point lineStartPoint, ref Point lineEndPoint)
        {
            if ((lineHorizontal && (lineStartPoint.X > lineEndPoint.X)) ||
                (!lineHorizontal && (lineStartPoint.Y > lineEndPoint.Y)))
            {
                var temp = lineStartPoint;
                lineStartPoint = lineEndPoint;
                lineEndPoint = temp;
            }
        }

        /// <summary>
        /// Check whether horizontal line and vertical line intersect in the given points 
        /// (ordered by starting point and ending point)
        /// </summary>
        /// <param name="horizontalStartPoint">Starting point of the horizontal line structure</param>
        /// <param name="horizontalEndPoint">Ending point of the horizontal line structure</param>
        /// <param name="verticalStartPoint">Starting point of the vertical line structure</param>
        /// <param name="verticalEndPoint">Ending point of the vertical line structure</param>
        /// <returns>Returns true if the horizontal lines and the vertical lines intersect, otherwise 
        /// false</returns>
        internal static bool Intersects(Point horizontalStartPoint, Point horizontalEndPoint
                                        , Point verticalStartPoint, Point verticalEndPoint)
        {
            // The point will lie between the minx and maxx of the horizontal line and
            // the start and end points of the vertical line are within the vertical limits of
            // the horizontal range
            return verticalStartPoint.X.IsInBetween(horizontalStartPoint.X, horizontalEndPoint.X) &&
                   horizontalStartPoint.Y.IsInBetween(verticalStartPoint.Y, verticalEndPoint.Y);
        }

        /// <summary>
        /// Checks if the key lies between the numbers start and end.
        /// </summary>
        /// <param name="start">min number</param>
        /// <param name="end">max number</param>
        public static bool IsInBetween(this double key, double start, double end)
        {
            // Bounds may be given in either order, and both ends are inclusive, so 5 is between 5
            // and 1.
            var min = Math.Min(start, end);
            var max = Math.Max(start, end);
            return min <= key && key <= max;
        }

        /// <summary>
        /// Checks if the constant coordinate is valid for tunneling because 
        /// it is the center x of the intervening diagram.
        /// </summary>
        internal static bool IsTunnelablePosition(this double constantCoordinate, double snapSize)
        {
            // True when the coordinate is within 0.01 of a whole multiple of snapSize measured
            // from snapSize itself; with snapSize 5, both 15 and 25.005 pass but 17 does not.
            return Math.Abs(constantCoordinate - (snapSize)) % (snapSize * 1.0) < 0.01;
        }

        /// <summary>
        /// Snap the intervening diagram coordinates to bridge
        /// </summary>
        /// <param name="coordinate">The constant coordinate</param>
        /// <param name="snapSize">The grid size</param>
        internal static double SnapToTunnelablePosition(this double coordinate, double snapSize)
        {
            var startPoint = coordinate;
            var startOfthrough = Math.Round(startPoint / snapSize) * snapSize;
            return startOfthrough;
        }

        internal static bool IsWireDirectionHorizontal(this WireRouteDirections direction)
        {
            // Directions are bit flags, so a combined value counts as horizontal if either
            // horizontal bit is set.
            return (direction & WireRouteDirections.East) > 0 ||
                   (direction & WireRouteDirections.West) > 0;
        }

        internal static bool IsWireDirectionVertical(this WireRouteDirections direction)
        {
            return (direction & WireRouteDirections.North) > 0 ||
                   (direction & WireRouteDirections.South) > 0;
        }

        /// <summary>
        /// Rewrites the list in place so that consecutive points form only horizontal and vertical
        /// runs, with no duplicate points and no bend that continues straight on. Lists of zero or
        /// one point are left unchanged.
        /// </summary>
        internal static void NormalizeBends(this List<Point> bendPoints)
        {
            if (bendPoints.Count > 1)
            {
                if (bendPoints.Count > 1)
                {
                    // Count is read on every pass, so an inserted corner is itself checked against
                    // the next point. The corner keeps the previous X, making the first leg
                    // vertical: (0,0)->(10,5) becomes (0,0),(0,5),(10,5).
                    for (int i = 1; i < bendPoints.Count; i++)
                    {
                        if (!WireJoint.JointEqual(bendPoints[i - 1].X, bendPoints[i].X)
                            && !WireJoint.JointEqual(bendPoints[i - 1].Y, bendPoints[i].Y))
                        {
                            var point = new Point(bendPoints[i - 1].X, bendPoints[i].Y);
                            bendPoints.Insert(i, point);
                        }
                    }
                }

                for (int i = 2; i < bendPoints.Count; i++)
                {
                    // Duplicates are removed first so that the collinearity test below never
                    // compares a point with its own copy.
                    while (i < bendPoints.Count && bendPoints[i] == bendPoints[i - 1])
                    {
                        bendPoints.RemoveAt(i);
                    }

                    if (i >= bendPoints.Count)
                    {
                        break;
                    }

                    bool first = WireJoint.JointEqual(bendPoints[i].X, bendPoints[i - 1].X);
                    bool sec = WireJoint.JointEqual(bendPoints[i - 1].X, bendPoints[i - 2].X);
                    // When both neighbouring legs have the same orientation, the middle point is
                    // not a bend, so it is removed. The index steps back so the next check
                    // re-examines the new neighbour.
                    if (first == sec)
                    {
                        bendPoints.RemoveAt(--i);
                    }
                }

                // The loop starts at index 2 and never compares the first two points, so a
                // duplicate at the front is removed here.
                if (bendPoints.Count > 1 && bendPoints[0] == bendPoints[1])
                {
                    bendPoints.RemoveAt(0);
                }
            }
        }

        [SuppressMessage("Microsoft.Performance",
            "CA1811:AvoidUncalledPrivateCode",
            Justification = "TODO")]
        internal static Point MoveInsideDiagram(this Point point, Rect rect)
        {
            if (point.X < 0.0)
            {
                point.X = 0.0;
            }
            else if (point.X > rect.Width)
            {
                point.X = rect.Width;
            }

            //Update the y coordinate
            if (point.Y < 0.0)
            {
                point.Y = 0.0;
            }
            else if (point.Y > rect.Height)
            {
                point.Y = rect.Height;
            }
            return point;
        }

        internal static bool CoordinateDistanceBetweenPointsDoesNotExceedLength(
            this Point firstPoint, Point secondPoint, double distance)
        {
            var yDir = Math.Abs(firstPoint.Y - secondPoint.Y);
            var xDir = Math.Abs(firstPoint.X - secondPoint.X);
            // Uses the larger axis distance (Chebyshev distance) with a strict comparison, so a
            // point exactly 'distance' away fails.
            return Math.Max(xDir, yDir) < distance;
        }

        internal static WireRouteDirections GetDirection(
            this bool horizontal, Point startPoint, Point endPoint)
        {
            if (horizontal)
            {
                return startPoint.X < endPoint.X
                           ? WireRouteDirections.East
                           : WireRouteDirections.West;
            }

            return startPoint.Y < endPoint.Y
                       ? WireRouteDirections.South
                       : WireRouteDirections.North;
        }

        internal static IEnumerable<Point> TracePathBetweenPoints(
            this WireInfo wire,
            Point startPoint,
            Point endPoint)
        {
            var firstSegment = wire.GetSegmentWithPoint(startPoint);
            var secondSegment = wire.GetSegmentWithPoint(endPoint);

            if (firstSegment != null && secondSegment != null)
            {
                if (firstSegment == secondSegment)
                {
                    yield return endPoint;
                }
                else
                {
                    // The path search only goes from the first joint of one segment to the second
                    // joint of the other, so the reverse direction is tried as well and its result
                    // is flipped to keep startPoint first.
                    var joints = firstSegment.GetPathToSegment(secondSegment);

                    if (joints == null)
                    {
                        joints = secondSegment.GetPathToSegment(firstSegment);

                        if (joints != null)
                        {
                            joints.Reverse();
                        }
                    }

                    if (joints != null && joints.Any())
                    {
                        if (joints.Count == 1)
                        {
                            // With a single joint the output is start, joint, end.
                            yield return startPoint;
                            yield return joints[0].Point;
                            yield return endPoint;
                        }
                        else
                        {
                            yield return startPoint;
                            var i = 0;
                            // The first joint is left out when startPoint already lies on the
                            // first path leg, which avoids doubling back over it.
                            if (!startPoint.IsWithinJoints(joints[i], joints[i + 1]))
                            {
                                yield return joints[0].Point;
                            }

                            i++;
                            while (i < joints.Count - 1)
                            {
                                yield return joints[i].Point;
                                i++;
                            }

                            // After the loop i equals Count - 1, so this tests whether endPoint
                            // lies on the last leg.
                            if (!endPoint.IsWithinJoints(joints[i - 1], joints[i]))
                            {
                                yield return joints.Last().Point;
                            }

                            yield return endPoint;
                        }
                    }
                }
            }
        }

        internal static List<JointInfo> GetPathToSegment(
            this WireSegmentInfo startSegment, WireSegmentInfo endSegment)
        {
            // Depth-first search over joint adjacency. The path it finds is not necessarily the
            // shortest.
            var returnJoints = startSegment.FirstJoint.GetPathToJoint(endSegment.SecondJoint, null);
            return returnJoints;
        }

        internal static List<JointInfo> GetPathToJoint(
            this JointInfo startJoint,
            JointInfo endJoint,
            HashSet<JointInfo> visitedJoints)
        {
            if (visitedJoints == null)
            {
                visitedJoints = new HashSet<JointInfo>();
            }

            // The visited set is shared across the whole recursion and is never cleared, so each
            // joint is expanded at most once and cycles in a wire end the search.
            if (startJoint == null || visitedJoints.Any(j => j == startJoint))
            {
                return null;
            }

            visitedJoints.Add(startJoint);
            if (startJoint == endJoint)
            {
                var joints = new List<JointInfo> { startJoint };
                return joints;
            }

            foreach (var adjacentJoint in startJoint.AdjacentJoints)
            {
                var list = adjacentJoint.GetPathToJoint(endJoint, visitedJoints);

                if (list != null)
                {
                    // The path is built from the end backwards, so each caller puts its own joint
                    // at the front.
                    list.Insert(0, startJoint);
                    return list;
                }
            }

            return null;
        }

        internal static bool IsWithinSegment(this Point point, WireSegmentInfo segment)
        {
            return point.IsWithinJoints(segment.FirstJoint, segment.SecondJoint);
        }

        internal static bool IsWithinJoints(
            this Point point, JointInfo firstJoint, JointInfo secondJoint)
        {
            Point firstPoint = firstJoint.Point;
            Point secondPoint = secondJoint.Point;

            // A segment counts as horizontal when its Y values agree within JointDoubleEpsilon;
            // otherwise it is treated as vertical. The point must lie on the segment's line and
            // within its span, inclusive of both ends.
            var isHorizontal = Math.Abs(firstPoint.Y - secondPoint.Y) < WireJoint.JointDoubleEpsilon;
            if (isHorizontal && Math.Abs(firstPoint.Y - point.Y) < WireJoint.JointDoubleEpsilon)
            {
                var left = firstPoint.X < secondPoint.X ? firstPoint : secondPoint;
                var right = firstPoint.X < secondPoint.X ? secondPoint : firstPoint;
                return left.X <= point.X && point.X <= right.X;
            }

            if (!isHorizontal && Math.Abs(firstPoint.X - point.X) < WireJoint.JointDoubleEpsilon)
            {
                var top = firstPoint.Y < secondPoint.Y ? firstPoint : secondPoint;
                var bottom = firstPoint.Y < secondPoint.Y ? secondPoint : firstPoint;
                return top.Y <= point.Y && point.Y <= bottom.Y;
            }

            return false;
        }

        internal static WireSegmentInfo GetSegmentWithPoint(this WireInfo wire, Point point)
        {
            // Returns the first segment containing the point, or null. A point on a shared joint
            // matches whichever segment comes first.
            return wire.Segments.Where(s => point.IsWithinSegment(s)).DefaultIfEmpty(null).First();
        }
        /// <summary>
        /// True when the wire path from the joint to the point never moves farther away on either
        /// axis and has fewer than maxTurns bends.
        /// </summary>
        internal static bool DoesMonotonouslyReachPoint(this JointInfo joint, Point point, int maxTurns)
        {
            var wire = joint.Wire;
            var start = wire.GetSegmentWithPoint(joint.Point);
            if (start == null)
            {
                return false;
            }

            var end = wire.GetSegmentWithPoint(point);
            if (end == null)
            {
                return false;
            }

            if (start == end)
            {
                return true;
            }

            List<JointInfo> joints = start.GetPathToSegment(end);
            // As in TracePathBetweenPoints, a reversed path is flipped back here, so the
            // distance checks below run from the joint.
            if (joints == null)
            {
                joints = end.GetPathToSegment(start);
                if (joints != null)
                {
                    joints.Reverse();
                }
            }
            if (joints == null || !joints.Any())
            {
                return false;
            }

            if (joints.Count == 1)
            {
                return true;
            }

            // The count starts at 1, so a path with no direction change still uses one of the
            // maxTurns; maxTurns of 1 or less always fails on paths of two or more joints.
            int bendCount = 1;
            // This flag is true for horizontal legs despite its name. It is only compared with
            // itself, so only the changes matter.
            var isFirstVertical = Math.Abs(joints.First().Point.Y - joints[1].Point.Y) <= WireJoint.JointDoubleEpsilon;
            var previousDeltaX = Math.Abs(joints.First().Point.X - point.X);
            var previousDeltaY = Math.Abs(joints.First().Point.Y - point.Y);
            int i = 1;

            while (bendCount < maxTurns && i < joints.Count)
            {
                if (point.IsWithinJoints(joints[i - 1], joints[i]))
                {
                    break;
                }

                var isVertical = Math.Abs(joints[i - 1].Point.Y - joints[i].Point.Y) <= WireJoint.JointDoubleEpsilon;
                if (isVertical != isFirstVertical)
                {
                    isFirstVertical = isVertical;
                    bendCount++;
                }

                var deltaX = Math.Abs(joints[i].Point.X - point.X);
                if (deltaX > previousDeltaX)
                {
                    return false;
                }

                var deltaY = Math.Abs(joints[i].Point.Y - point.Y);
                if (deltaY > previousDeltaY)
                {
                    return false;
                }

                previousDeltaX = deltaX;
                previousDeltaY = deltaY;
                i++;
            }

            // Leaving the loop because the bend limit was reached reports failure even if the
            // point was about to be reached.
            return bendCount < maxTurns;
        }

        internal static bool IsAValidEndJoint(this JointInfo joint, Rect endRect, HightowerRouter autoRouter)
        {
            // Joints are accepted only within one grid width beyond the X range of the route's
            // start and end points. Joints attached to terminals are never used for merging.
            var x1 = Math.Min(autoRouter.StartPoint.X, autoRouter.EndPoint.X) - autoRouter.Options.GridSize.Width;
            var x2 = Math.Max(autoRouter.StartPoint.X, autoRouter.EndPoint.X) + autoRouter.Options.GridSize.Width;
            if (joint.IsConnectedToTerminal || !joint.Point.X.IsInBetween(x1, x2))
            {
                return false;
            }

            if (endRect.Contains(joint.Point))
            {
                return true;
            }

            return joint.Point.IsPointWithinLastBends(autoRouter)
                    && joint.DoesMonotonouslyReachPoint(
                    autoRouter.EndPoint, autoRouter.Options.MaxNumberOfBendsDuringMerge);
        }

        internal static bool IsAValidStartJoint(
            this JointInfo joint, Rect startRect, Rect endRect, HightowerRouter autoRouter)
        {
            var x1 = Math.Min(autoRouter.StartPoint.X, autoRouter.EndPoint.X) - autoRouter.Options.GridSize.Width;
            var x2 = Math.Max(autoRouter.StartPoint.X, autoRouter.EndPoint.X) + autoRouter.Options.GridSize.Width;
            if (joint.IsConnectedToTerminal || !joint.Point.X.IsInBetween(x1, x2))
            {
                return false;
            }

            // Unlike IsAValidEndJoint, a branch joint is also accepted when it lies inside the end
            // rectangle.
            if (startRect.Contains(joint.Point) || endRect.Contains(joint.Point))
            {
                return true;
            }

            return joint.Point.IsPointWithinLastBends(autoRouter)
                   && joint.DoesMonotonouslyReachPoint(
                   autoRouter.StartPoint, autoRouter.Options.MaxNumberOfBendsDuringBranching);
        }

        internal static Point RoundToGrid(
            this Point point, RoutingLineSegment line, bool floor, HightowerRouter router, out bool possibleWithinLimits)
        {
            var gridSize = router.Options.GridSize;
            possibleWithinLimits = true;
            // With snapping off the point is returned unchanged and reported as within limits.
            if (!router.Options.SnapWiresToGrid)
            {
                return point;
            }

            if (IsHorizontalList(line.SelfList))
            {
                // floor selects the grid line at or before the point, otherwise the one at or
                // after it. possibleWithinLimits reports whether that grid line still lies on the
                // routing line.
                point.X = (floor ? Math.Floor(point.X / gridSize.Width) : Math.Ceiling(point.X / gridSize.Width))
                          * gridSize.Width;
                possibleWithinLimits = point.X.IsInBetween(line.StartPoint.X, line.EndPoint.X);
            }
            else
            {
                point.Y = (floor ? Math.Floor(point.Y / gridSize.Height) : Math.Ceiling(point.Y / gridSize.Height))
                          * gridSize.Height;
                possibleWithinLimits = point.Y.IsInBetween(line.StartPoint.Y, line.EndPoint.Y);
            }

            return point;
        }

        [SuppressMessage("Microsoft.Performance",
            "CA1811:AvoidUncalledPrivateCode",
            Justification = "TODO")]
        internal static bool OrientationEqualToWireDirection(
            this SpatialOrientation segmentOrientation, WireRouteDirections wireRouteDirection)
        {
            // Matches only the combined flag value, so a single Start or End direction never
            // counts as equal.
            if ((segmentOrientation == SpatialOrientation.Horizontal && wireRouteDirection == (WireRouteDirections.West | WireRouteDirections.East)) ||
                (segmentOrientation == SpatialOrientation.Vertical && wireRouteDirection == (WireRouteDirections.North | WireRouteDirections.South)))
            {
                return true;
            }

            return false;
        }

        internal static Point MovePoint(
            WireRouteDirections direction, Point point, Size gridSize)
        {
            // Moves one grid step along the direction. Combined flags fall through to the default
            // case, and the point is returned unmoved.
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
                default: // invalid
                    break;
            }

            return point;
        }

        [SuppressMessage("Microsoft.Performance",
            "CA1811:AvoidUncalledPrivateCode",
            Justification = "TODO")]
        internal static WireRouteDirections GetOppositeDirection(
            WireRouteDirections startDirection, Wire wire)
        {
            var direction = WireRouteDirections.None;
            // The opposite of the first input terminal's side is preferred. startDirection is used
            // only when the wire has no input terminals.
            var terminal = wire.InputTerminals.Any()
                ? wire.InputTerminals.First()
                : null;

            if (terminal != null)
            {
                // Assumes the first input terminal is a WireTerminal; any other type makes the
                // 'as' cast yield null and the member access throw.
                direction = GetOppositeDirection((terminal as WireTerminal).ConnectedWireableTerminal);
            }
            else
            {
                direction = GetOppositeDirection(startDirection);
            }

            return direction;
        }

        [SuppressMessage("Microsoft.Performance",
            "CA1811:AvoidUncalledPrivateCode",
            Justification = "TODO")]
        private static WireRouteDirections GetOppositeDirection(
            WireableTerminal wireableTerminal)
        {
            var direction = WireRouteDirections.None;
            switch (wireableTerminal.Side)
            {
                case TerminalSide.Right:
                    direction = WireRouteDirections.East;
                    break;
                case TerminalSide.Left:
                    direction = WireRouteDirections.West;
                    break;
                case TerminalSide.Top:
                    direction = WireRouteDirections.North;
                    break;
                case TerminalSide.Bottom:
                    direction = WireRouteDirections.South;
                    break;
                default:
                    break;
            }

            return direction;
        }

        [SuppressMessage("Microsoft.Performance",
            "CA1811:AvoidUncalledPrivateCode",
            Justification = "TODO")]
        private static WireRouteDirections GetOppositeDirection(
            WireRouteDirections startDirection)
        {
            var direction = WireRouteDirections.None;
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
                case WireRouteDirections.Vertical:
                    direction = WireRouteDirections.Horizontal;
                    break;
                case WireRouteDirections.Horizontal:
                    direction = WireRouteDirections.Vertical;
                    break;
                default:
                    break;
            }

            return direction;
        }

        internal static double GetWhiskerDistance(double gridSize, int cushion)
        {
            // Rounds the cushion up to a whole number of grid steps: a cushion of 7 on a grid of 5
            // gives 10, and a cushion of 0 gives 0.
            return (Math.Ceiling((double)cushion / gridSize)) * gridSize;
        }
    }
}
