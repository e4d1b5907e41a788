using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// WiringHelpers is a static class for core helper functions in the wiring process.
    /// </summary>
    /// <remarks>Internal use only.</remarks>
    public static partial class WiringHelpers
    {
        
        #region Constants

        /// <include file='.\XmlDoc\WiringHelpers.xml' path='docs/Constant[@name="RightRailCommentBoxHeight"]/*'/>
        public const float RightRailCommentBoxHeight = 50f;  // CommentBox Height is fixed at 50 on the right rail

        // Routing algorithm name used by AlgorithmDataItem.RoutingAlgorithmName.
        internal const string ManhattanRoutingAlgorithmName = "PlatformFrameworkManhattanRoutingAlgorithm";
        #endregion Constants

        /// <summary>
        /// Returns true iff an interactive wiring operation is in progress,
        /// according to the specified <see cref="ITransactionManager"/>.
        /// </summary>
        /// <remarks>
        /// Unlike <see cref="WiringViewModelHelper.InInteractiveWiringOperation"/>,
        /// which uses its ViewModel parameter to find the diagram it's in and work from there,
        /// this function assumes that .ActiveCompositeTransaction of transactionManager
        /// will always be the right one to check.
        /// Not true for Distributed Diagrams!
        /// </remarks>
        public static bool InInteractiveWiringOperation(this ITransactionManager transactionManager)
        {
            // A null manager or no active composite transaction counts as not wiring, so callers
            // need no null checks of their own.
            return (transactionManager != null) && (transactionManager.ActiveCompositeTransaction != null) &&
                   transactionManager.ActiveCompositeTransaction.HasTag(typeof(WiringTransactionTag));
        }

        /// <summary>
        /// Gets the hit distance for the current operation.
        /// </summary>
        /// <returns>int.</returns>
        public static int GetHitDistanceForCurrentOperation(ITransactionManager transactionManager)
        {
            // Interactive wiring gets a wider hit radius of 10 than the 7 used otherwise, which
            // makes it easier to land on a target while dragging a wire.
            return InInteractiveWiringOperation(transactionManager) ? 10 : 7;
        }

        /// <summary>
        /// Finds a joint on the wire at the specified diagram location, or creates a new one if no suitable joint
        /// exists.
        /// </summary>
        /// <param name="wire">The wire.</param>
        /// <param name="point">The diagram location.</param>
        /// <returns>Joint.</returns>
        public static WireJoint FindOrMakeJoint(Wire wire, SMPoint point)
        {
            return FindOrMakeJoint(wire, point, null ); 
        }

        /// <summary>
        /// Finds a joint on the wire at the specified diagram location, or creates a new one if no suitable joint
        /// exists.
        /// </summary>
        /// <param name="wire">The wire.</param>
        /// <param name="point">The diagram location.</param>
        /// <returns>Joint.</returns>
        public static WireJoint FindOrMakeJoint(Wire wire, SMPoint point, WireJoint jointToConnectTo)
        {
            // Lookup goes by WireJoint.JointEqual on each coordinate, so a point only close to an
            // existing joint reuses that joint instead of stacking a duplicate.
            WireJoint retVal = FindJoint(wire, point);
            if (retVal == null)
            {
                    // jointToConnectTo is passed to MakeJoint here; it is handed over at creation
                    // instead of being connected in a separate step.
                    retVal = wire.MakeJoint(point, jointToConnectTo);
            }
            else if (jointToConnectTo != null)  // no joint has been created, but we may still need to connect the requested one to existiong one to reach our desired result
            {
                    // An existing joint was found, so nothing is created, but the requested joint
                    // must still be linked to it to give the same result as the creation path.
                    retVal.Connect(jointToConnectTo);
            }

            return retVal;
        }
        
        
        internal static ManhattanShapingJoint FindOrMakeJoint(ManhattanShapingWire shapingWire,
                                                                        SMPoint newJoint2Point,
                                                                        ManhattanShapingJoint shaper)
        {
            // Same tolerant coordinate match as FindJoint, applied to the shaping wire's joints.
            ManhattanShapingJoint newJoint2 = shapingWire.Joints.FirstOrDefault(j => (WireJoint.JointEqual(newJoint2Point.X, j.X) &&
                                      WireJoint.JointEqual(newJoint2Point.Y, j.Y)));


            if (newJoint2 == null)
            {
                // The joint is created without a link, then positioned; the cast result is used
                // directly, so CreateJoint must return a ManhattanShapingJoint here.
                newJoint2 = shapingWire.CreateJoint(null) as ManhattanShapingJoint;

                newJoint2.Point = newJoint2Point;
            }

            if (shaper != null)
            {
                // Unlike the WireJoint overload, shaper is connected whether the joint was found
                // or created. The empty list takes any collapse mappings that the connect
                // produces, and they are thrown away.
                newJoint2.Connect(shaper, new List<Mapping<ShapingJoint>>() );
            }

            return newJoint2;
        }

        /// <summary>
        /// Finds the joint on the wire at the specified diagram location.
        /// </summary>
        /// <param name="wire">The wire.</param>
        /// <param name="point">The diagram location.</param>
        /// <returns>Joint.</returns>
        public static WireJoint FindJoint(Wire wire, SMPoint point)
        {
            // The first matching joint in wire.Joints order wins when several sit at the same
            // location. Returns null when none match.
            foreach (WireJoint joint in wire.Joints)
            {
                if (WireJoint.JointEqual(point.X, joint.X) &&
                    WireJoint.JointEqual(point.Y, joint.Y))
                {
                    return joint;
                }
            }
            return null;
        }
        /// <summary>
        /// Conditionally connects two joints if they do not represent the same joint.
        /// Use CollapsedJoints to return the target of a collapsed joint.
        /// </summary>
        /// <param name="joint1">The first joint.</param>
        /// <param name="joint2">The joint to which to connect to.</param>
        /// <param name="collapsedJoints">The collapsed joints.</param>
        /// <returns>The resulting WireJoint.</returns>
        public static WireJoint CheckAndConnect(WireJoint joint1, WireJoint joint2, IList<Mapping<WireJoint>> collapsedJoints)
        {
            // Both ends are first resolved through collapsedJoints, since an earlier connect may
            // have merged either joint into another one.
            joint1 = WireJoint.GetValidJointIfCollapsed(joint1, collapsedJoints);
            joint2 = WireJoint.GetValidJointIfCollapsed(joint2, collapsedJoints);

            // No connection is made when both resolve to the same joint or are already adjacent,
            // so repeated calls do not add duplicate segments.
            if (!ReferenceEquals(joint1, joint2) && !joint1.IsAdjacent(joint2))
            {
                // Connect may collapse joint1 into another joint, so the joint it returns replaces
                // joint1 as the result.
                joint1 = joint1.Connect(joint2, collapsedJoints);
            }
            return joint1;
        }

        /// <summary>
        /// Conditionally connects two joints if they do not represent the same joint.
        /// Use CollapsedJoints to return the target of a collapsed joint.
        /// </summary>
        /// <param name="joint1">The first joint.</param>
        /// <param name="joint2">The second joint.</param>
        /// <param name="collapsedJoints">The collapsed joints.</param>
        /// <returns>The resulting ShapingJoint.</returns>
        public static ShapingJoint CheckAndConnect(ShapingJoint joint1, ShapingJoint joint2, IList<Mapping<ShapingJoint>> collapsedJoints )
        {
            // Both ends are resolved through collapsedJoints first, because earlier connects may
            // have merged them away.
            joint1 = ShapingJoint.GetValidJointIfCollapsed(joint1, collapsedJoints );
            joint2 = ShapingJoint.GetValidJointIfCollapsed(joint2, collapsedJoints ); 

            // Skipped for the same joint or joints already adjacent, so no duplicate links are
            // made.
            if (!ReferenceEquals(joint1, joint2) && !joint1.IsAdjacent(joint2))
            {
                // The joint Connect returns may differ from joint1 if a collapse happened, so it
                // becomes the result.
                joint1 = joint1.Connect(joint2, collapsedJoints );
            }
            return joint1;
        }
        /// <summary>
        /// Perform a check to see if wiring is currently possible from a viewmodel in a diagram.
        /// </summary>
        /// <param name="viewModel">The viewModel.</param>
        /// <param name="existingWire">The existing wire.</param>
        /// <returns>true if wiring allowed from item; otherwise, false.</returns>
        public static bool IsWiringAllowedFromItem(IElementViewModel viewModel, Wire existingWire)
        {
            // A terminal can always start a wire; the wire is only checked for wireable models.
            Terminal terminal = viewModel.Element as Terminal;
            if (terminal != null)
            {
                return true;
            }

            Wireable wireable = viewModel.Model as Wireable;
            if (wireable != null)
            {
                // With an existing wire the per-wire rule applies; without one, the general flag
                // does.
                return existingWire != null ? wireable.IsWiringAllowedForWire(existingWire) : wireable.IsWiringAllowed;
            }
            return false;
        }

        /// <summary>
        /// Manhattan distance.
        /// </summary>
        /// <param name="firstPoint">The first point.</param>
        /// <param name="secondPoint">The second point.</param>
        /// <returns>float.</returns>
        public static float ManhattanDistance(SMPoint firstPoint, SMPoint secondPoint)
        {
            // Sum of axis distances, e.g. (0,0) to (3,4) gives 7; it is symmetric, so the operand
            // order in the Y term makes no difference.
            return Math.Abs(firstPoint.X - secondPoint.X) + Math.Abs(secondPoint.Y - firstPoint.Y);
        }

        /// <summary>
        /// Returns true if points are adjacent horizontally or vertically, returns false otherwise.
        /// </summary>
        /// <param name="point1">The first point.</param>
        /// <param name="point2">The second point.</param>
        /// <returns>bool.</returns>
        public static bool ArePointsAdjacent(SMPoint point1, SMPoint point2)
        {
            // True when the points share either coordinate, which includes identical points.
            return ((point1.X == point2.X) || (point1.Y == point2.Y));
        }

        /// <summary>
        /// Returns true if this rect strictly encloses the point, i.e. the point is within the bounds of the rect
        /// but not on the border.
        /// </summary>
        /// <param name="bounds">The bounds.</param>
        /// <param name="point">The point.</param>
        /// <returns><c>true</c> if this rectangle strictly encloses the specified point, <c>false</c> otherwise.</returns>
        public static bool Encloses(SMRect bounds, SMPoint point)
        {
            // We do the comparison in this order because the <= optimized form bails out faster,
            // because most joints will not be on any given others join's left top right or bottom.
            return point.X != bounds.Left
                && point.X != bounds.Right
                && point.Y != bounds.Top
                && point.Y != bounds.Bottom
                && bounds.Contains(point);
        }

        /// <summary>
        /// Transforms the location of the specified rect, which is relative to the specified fromDiagram,
        /// into a location relative to the toDiagram. 
        /// </summary>
        /// <param name="rect">The rect.</param>
        /// <param name="fromDiagram">From diagram.</param>
        /// <param name="toDiagram">To diagram.</param>
        /// <returns>The translated rect.</returns>
        public static SMRect TransformRect(SMRect rect, Diagram fromDiagram, Diagram toDiagram)
        {
            if (fromDiagram != toDiagram)
            {
                // Only the top-left corner is mapped; width and height are kept, which assumes the
                // two diagrams differ by translation only.
                DiagramPoint transformedPoint = new DiagramPoint(fromDiagram, rect.TopLeft()).TransformTo(toDiagram);
                rect = new SMRect(
                    transformedPoint.Point.X,
                    transformedPoint.Point.Y,
                    rect.Width,
                    rect.Height);
            }
            return rect;
        }

        /// <summary>
        /// Returns true if this rect intersects the line represented by the two points.
        /// </summary>
        /// <param name="rect">The rect.</param>
        /// <param name="point1">The first point.</param>
        /// <param name="point2">The second point.</param>
        /// <returns><c>true</c> if this rectangle intersects the specified line, <c>false</c> otherwise.</returns>
        /// <remarks>This can only handle horizontal and vertical lines.</remarks>
        public static bool RectIntersectsLine(SMRect rect, SMPoint point1, SMPoint point2)
        {
            // For a horizontal line this takes the shared Y, otherwise X; a zero-length line counts
            // as horizontal, matching isHorizontalLine below.
            var point1Value = (point1.Y == point2.Y) ? point1.Y : point1.X;

            // Endpoints sharing both coordinates match here as horizontal; lines that are neither
            // horizontal nor vertical give wrong results.
            bool isHorizontalLine = (point1.Y == point2.Y);
            if (isHorizontalLine &&
                (point1Value >= rect.Top && point1Value <= rect.Bottom) &&  // inside the vertical bounds of the rect
                (
                    (Math.Min(point1.X, point2.X) <= rect.Left && Math.Max(point1.X, point2.X) >= rect.Left) ||  // the line intersects the left edge of the rect
                    (Math.Min(point1.X, point2.X) <= rect.Right && Math.Max(point1.X, point2.X) >= rect.Right) ||  // the line intersects the right edge of the rect
                    (Math.Min(point1.X, point2.X) >= rect.Left && Math.Max(point1.X, point2.X) <= rect.Right)  // the line lies between the left and right edges of the rect
                )
            )
            {
                return true;
            }
            else if (!isHorizontalLine &&
                (point1Value >= rect.Left && point1Value <= rect.Right) &&  // inside the horizontal bounds of the rect
                (
                    (Math.Min(point1.Y, point2.Y) <= rect.Top && Math.Max(point1.Y, point2.Y) >= rect.Top) ||  // the line intersects the top edge of the rect
                    (Math.Min(point1.Y, point2.Y) <= rect.Bottom && Math.Max(point1.Y, point2.Y) >= rect.Bottom) ||  // the line intersects the bottom edge of the rect
                    (Math.Min(point1.Y, point2.Y) >= rect.Top && Math.Max(point1.Y, point2.Y) <= rect.Bottom)  // the line lies between the top and bottom edges of the rect
                )
            )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the distance.
        /// </summary>
        /// <param name="firstPoint">The first point.</param>
        /// <param name="secondPoint">The second point.</param>
        /// <returns>double.</returns>
        public static double GetDistance(SMPoint firstPoint, SMPoint secondPoint)
        {
            // Euclidean distance, e.g. (0,0) to (3,4) gives 5.
            return Math.Sqrt(Math.Pow(secondPoint.X - firstPoint.X, 2) + Math.Pow(secondPoint.Y - firstPoint.Y, 2));
        }
        
        #region Auto comment positioning
        /// <summary>
        /// Gets the position in segment.
        /// accommodate bounds is true when wire itself is being wired and it won't try to pick a very small segment that is within 5 pixels of the two ends of the source segment.
        /// force pick is true when the fake comment is being wired so a small segment can still be picked
        /// </summary>
        /// <param name="segment">The segment.</param>
        /// <param name="shouldSegmentAccommodateBounds">if set to <c>true</c> [should segment accommodate bounds].</param>
        /// <param name="center">The center.</param>
        /// <param name="forcePick">if set to <c>true</c> [force pick].</param>
        /// <param name="size">The size.</param>
        /// <param name="newPosition">The new position.</param>
        /// <returns><c>true</c> if succeed, <c>false</c> otherwise.</returns>
        public static bool GetPositionInSegment(WireSegment segment, bool shouldSegmentAccommodateBounds, SMPoint center, bool forcePick, SMSize size, out SMPoint newPosition)
        {
            // On any failure path the output is InvalidSMPoint.
            newPosition = SMPoint.InvalidSMPoint;

            // A missing segment or wire, or a wire that is not attached, fails immediately.
            if (segment == null || segment.Wire == null || segment.Wire.State != ElementState.Attached)
            {
                return false;
            }

            if (segment.Orientation == SpatialOrientation.Horizontal)
            {
                // In this case, the segment is not wide enough to accommodate the bounds.
                // Unless either shouldSegmentAccommodateBounds or forcePick is set, we fail;
                // otherwise the center of the segment is returned.
                if (segment.Length < size.Width)
                {
                    if (!shouldSegmentAccommodateBounds && !forcePick)
                    {
                        return false;
                    }

                    newPosition = segment.Bounds.Center;
                    return true;
                 }

                // Shift the center to the left or right by half of the width and the added 5 pixel padding.
                float centerLeft = center.X - (size.Width / 2f + 5f);
                // With the 5 px padding on each side, a comment 40 wide centred at x=100 needs the
                // segment to cover x=75 to x=125.
                float centerRight = center.X + (size.Width / 2f + 5f);

                // check to see if centerLeft and/or centerRight fall on the horizontal segment.
                bool leftOnSegment = (segment.Left <= centerLeft) && (segment.Right >= centerLeft);
                // Inclusive comparisons, so an edge falling exactly on a segment end still counts
                // as on the segment.
                bool rightOnSegment = (segment.Left <= centerRight) && (segment.Right >= centerRight);

                if (leftOnSegment && rightOnSegment)
                {
                    // The comment stays at the requested X and snaps onto the segment's line,
                    // taken as Top.
                    newPosition = new SMPoint(center.X, segment.Top);
                }
                else if (!leftOnSegment && !rightOnSegment)
                {
                    // The Bounds center is outside the Segment but close enough that padding could cause it
                    // to fit in the segment (according to the above if statement).
                    // Probably should snap to the closest end of the Segment.
                    if (center.X < segment.Left)
                    {
                        // The Bounds center is outside the Segment on the left
                        // Move it to the right one width + padding.
                        newPosition = new SMPoint(segment.Left + size.Width / 2f + 5f, segment.Top);
                    }
                    else
                    {
                        // The Bounds center is outside the Segment on the right
                        // Move it to the left one width + padding.
                        newPosition = new SMPoint(segment.Right - (size.Width / 2f + 5f), segment.Top);
                    }
                }
                else if (leftOnSegment && !rightOnSegment)
                {
                    // Part of the comment is on the segment so we move the tip of the segment to fit the comment
                    newPosition = new SMPoint(center.X - (centerRight - segment.Right), segment.Top);
                }
                else
                {
                    // Part of the comment is on the segment so we move the tip of the segment to fit the comment
                    newPosition = new SMPoint(center.X + (segment.Left - centerLeft), segment.Top);
                }
            }
            else
            {
                // As in the horizontal branch, a segment too short for the bounds fails unless
                // shouldSegmentAccommodateBounds or forcePick is set; then its center is used.
                if (segment.Length < size.Height)
                {
                    if (!shouldSegmentAccommodateBounds && !forcePick)
                    {
                        return false;
                    }

                    newPosition = segment.Bounds.Center;
                    return true;
                }

                // Shift the center up or down by half of the height and the added 5 pixel padding.
                float centerUp = center.Y - (size.Height / 2f + 5f);
                // With the 5 px padding, a comment 20 high centred at y=50 needs the segment to
                // cover y=35 to y=65.
                float centerDown = center.Y + (size.Height / 2f + 5f);

                // Check to see if centerUp and/or centerDown fall on the vertical segment.
                bool upOnSegment = (segment.Top <= centerUp) && (segment.Bottom >= centerUp);
                bool downOnSegment = (segment.Top <= centerDown) && (segment.Bottom >= centerDown);

                if (upOnSegment && downOnSegment)
                {
                    // The comment stays at the requested Y and snaps onto the segment's line,
                    // taken as Left.
                    newPosition = new SMPoint(segment.Left, center.Y);
                }
                else if (!upOnSegment && !downOnSegment)
                {
                    // The Bounds center is outside the Segment but close enough that padding could cause it
                    // to fit in the segment (according to the above if statement).
                    // Probably should snap to the closest end of the Segment.
                    if (center.Y < segment.Top)
                    {
                        // The Bounds center is outside the Segment above the top
                        // Move it down one height + padding.
                        newPosition = new SMPoint(segment.Left, (size.Height / 2f + 5f) + segment.Top);
                    }
                    else
                    {
                        // The Bounds center is outside the Segment below the bottom
                        // Move it up one height + padding.
                        newPosition = new SMPoint(segment.Left, segment.Bottom - (size.Height / 2f + 5f));
                    }
                }
                else if (upOnSegment && !downOnSegment)
                {
                    // Part of the comment is on the segment so we move the tip of the segment to fit the comment
                    newPosition = new SMPoint(segment.Left, center.Y - (centerDown - segment.Bottom));
                }
                else
                {
                    // Part of the comment is on the segment so we move the tip of the segment to fit the comment
                    newPosition = new SMPoint(segment.Left, center.Y + (segment.Top - centerUp));
                }
            }

            // Success means newPosition lies on the segment's line; along it, the comment is
            // clamped to the padded span.
            return true;
        }
        #endregion

        #region Wiring
        /// <summary>
        /// Returns the path between startJoint and endJoint, found with a breadth-first search from the start joint.
        /// The start joint is excluded from the result; the end joint is included.
        /// </summary>
        /// <param name="startJoint">The joint where the search should start.</param>
        /// <param name="endJoint">The joint where the search should end.</param>
        public static IEnumerable<WireJoint> GetPathBetweenJoints(WireJoint startJoint, WireJoint endJoint)
        {
            HashSet<WireJoint> visitedJoints;

            // Our result is a list because we need it sorted, and we need insert.
            List<WireJoint> resultJointPath = new List<WireJoint>();

            // We use separators (null) to distinguish between a level in BFS; this saves us the planting of the visisted level, for quick checks
            // with .Last().
            Queue<WireJoint> breadthPath = new Queue<WireJoint>();

            visitedJoints = new HashSet<WireJoint>();
            // The null enqueued after the start joint marks the end of level 0; each further null
            // marks the end of the next BFS level.
            breadthPath.Enqueue(startJoint);
            breadthPath.Enqueue(null);

            Dictionary<int, List<WireJoint>> visitedLevels = new Dictionary<int, List<WireJoint>>();
            int currentLevel = 0;

            visitedLevels[currentLevel] = new List<WireJoint>();
            // currentLevel counts separators passed, so when the loop stops it equals the depth at
            // which endJoint was dequeued.
            while (breadthPath.Any())
            {
                WireJoint joint = breadthPath.Dequeue();
                if (joint == null)
                {
                    // We are in the end of a level, we need a separator and a new level, through an emergency break
                    // routine is the path end was not found.
                    if (breadthPath.Any())
                    {
                        breadthPath.Enqueue(null);
                        visitedLevels[++currentLevel] = new List<WireJoint>();
                    }
                    else
                    {
                        // If we don't break, we might have an infinite loop AND we don't have a path.
                        break;
                    }
                }
                else
                {
                    // endJoint is never added to a level; the unwind starts from it and walks back
                    // through earlier levels.
                    if (joint == endJoint)
                    {
                        break;
                    }

                    visitedLevels[currentLevel].Add(joint);
                    visitedJoints.Add(joint);

                    // Adjacency filtering happens when joints are enqueued, not dequeued, so a
                    // joint can be queued more than once within a level; only the first visit
                    // matters for the levels.
                    joint.AdjacentJoints.Where(j => !visitedJoints.Contains(j)).ForEach(breadthPath.Enqueue);
                }
            }

            // We need to unwind the levels, walking back from the end joint to a joint adjacent to it
            // in the level before, until level 0 (the start joint) is reached.
            WireJoint unwindJoint = endJoint;
            // Pre-decrement makes the first lookup use the level just before endJoint's. Level 0
            // holds only startJoint, so it is never inserted and the path excludes the start.
            while (--currentLevel > -1)
            {
                resultJointPath.Insert(0, unwindJoint);
                // Any adjacent joint from the earlier level will do; First() picks one of several
                // equal-length paths.
                IEnumerable<WireJoint> unwindAdjacentJoints = unwindJoint.AdjacentJoints.Where(j => visitedLevels[currentLevel].Contains(j));
                if (!unwindAdjacentJoints.Any())
                {
                    break;
                }
                else
                {
                    unwindJoint = unwindAdjacentJoints.First();
                }
            }

            // If endJoint was never reached, currentLevel is the last depth explored, and the
            // unwind may return a partial or empty list.
            return resultJointPath; // We can return an empty list if there is no connection between the joints (not happening).           
        }
        #region DistributedDiagram
        /// <summary>
        /// Returns the path between startJoint and endJoint, found with a breadth-first search from the start joint.
        /// The start joint is excluded from the result; the end joint is included.
        /// </summary>
        /// <param name="startJoint">The joint where the search should start.</param>
        /// <param name="endJoint">The joint where the search should end.</param>
        public static IEnumerable<ShapingJoint> GetPathBetweenJoints(ShapingJoint startJoint, ShapingJoint endJoint)
        {
            HashSet<ShapingJoint> visitedJoints;

            // Our result is a list because we need it sorted, and we need insert.
            List<ShapingJoint> resultJointPath = new List<ShapingJoint>();

            // We use separators (null) to distinguish between a level in BFS; this saves us the planting of the visisted level, for quick checks
            // with .Last().
            Queue<ShapingJoint> breadthPath = new Queue<ShapingJoint>();

            visitedJoints = new HashSet<ShapingJoint>();
            breadthPath.Enqueue(startJoint);
            // The null marks the end of level 0; further nulls mark level boundaries, so
            // currentLevel ends at endJoint's depth.
            breadthPath.Enqueue(null);

            Dictionary<int, List<ShapingJoint>> visitedLevels = new Dictionary<int, List<ShapingJoint>>();
            int currentLevel = 0;

            visitedLevels[currentLevel] = new List<ShapingJoint>();
            while (breadthPath.Any())
            {
                ShapingJoint joint = breadthPath.Dequeue();
                if (joint == null)
                {
                    // We are in the end of a level, we need a separator and a new level, through an emergency break
                    // routine is the path end was not found.
                    if (breadthPath.Any())
                    {
                        breadthPath.Enqueue(null);
                        visitedLevels[++currentLevel] = new List<ShapingJoint>();
                    }
                    else
                    {
                        // If we don't break, we might have an infinite loop AND we don't have a path.
                        break;
                    }
                }
                else
                {
                    // endJoint is never stored in a level; the unwind starts from it instead.
                    if (joint == endJoint)
                    {
                        break;
                    }

                    visitedLevels[currentLevel].Add(joint);
                    visitedJoints.Add(joint);

                    // Filtering happens at enqueue time, so a joint can be queued twice in one
                    // level.
                    joint.AdjacentJoints.Where(j => !visitedJoints.Contains(j)).ForEach(breadthPath.Enqueue);
                }
            }

            // We need to unwind the levels, walking back from the end joint to a joint adjacent to it
            // in the level before, until level 0 (the start joint) is reached.
            ShapingJoint unwindJoint = endJoint;
            // Pre-decrement skips endJoint's own level; level 0 is only startJoint, so the start
            // is left out of the result.
            while (--currentLevel > -1)
            {
                resultJointPath.Insert(0, unwindJoint);
                // Any adjacent joint from the earlier level is accepted; First() picks among
                // equal-length paths.
                IEnumerable<ShapingJoint> unwindAdjacentJoints = unwindJoint.AdjacentJoints.Where(j => visitedLevels[currentLevel].Contains(j));
                if (!unwindAdjacentJoints.Any())
                {
                    break;
                }
                else
                {
                    unwindJoint = unwindAdjacentJoints.First();
                }
            }

            // If endJoint was not reached, the unwind may yield a partial or empty list.
            return resultJointPath; // We can return an empty list if there is no connection between the joints (not happening).           
        }

        /// <summary>
        /// Gets the closest wireable terminal.
        /// </summary>
        /// <param name="terminals">The terminals.</param>
        /// <param name="point">The point in diagram coordinates.</param>
        /// <returns>The closest <see cref="WireableTerminal"/>, or null if there is none or it is not in a diagram.</returns>
        public static WireableTerminal GetClosestWireableTerminal(IEnumerable<WireableTerminal> terminals, DiagramPoint point)
        {
            // Both points are transformed to the root diagram so that terminals in nested diagrams
            // are compared in one coordinate space. This needs t.Diagram to be non-null for every
            // visible terminal.
            var closestTerminalInfo = terminals.
                                 Where(t => t != null && t.Visible).
                                 Select(t => new TerminalInfo() { Terminal = t, Distance = WiringHelpers.GetDistance(t.TransformActualHotspot(t.Diagram.FindRootDiagram()), point.TransformTo(t.Diagram.FindRootDiagram()).Point) });
            // The query is lazy, so every Any and OrderBy call re-runs the distance calculations.
            if (!closestTerminalInfo.Any())
            {
                return null;
            }

            // Ties keep input order, because OrderBy is stable.
            WireableTerminal closestTerminal = closestTerminalInfo.OrderBy(ti => ti.Distance).First().Terminal;
            if (closestTerminal != null && closestTerminal.Diagram != null)
            {
                return closestTerminal;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the terminals with error.
        /// </summary>
        /// <param name="wire">The wire.</param>
        /// <returns>IEnumerable&lt;Terminal&gt;.</returns>
        public static IEnumerable<Terminal> GetTerminalsWithError(Wire wire)
        {
            // Only connected terminals are checked, and the errors looked at are those on the
            // terminal at the other end, not on the wire's own terminal.
            return wire.Terminals.
                        Where(terminal => terminal.Connected && 
                              terminal.ConnectedTerminal.GetMessages().Any(message => message.Severity == MessageSeverity.Error));
        }
        #endregion

        /// <summary>
        /// Switches the wireable terminal.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="currentStartTerminal">The current start terminal.</param>
        /// <param name="node">The node.</param>
        /// <returns>BorderNodeTerminal.</returns>
        public static BorderNodeTerminal SwitchWireableTerminal(DiagramPath path, BorderNodeTerminal currentStartTerminal, BorderNode node)
        {
            if (path.Start != path.End)
            {
                // Index 1 is the second diagram on the path, one step from its start; the
                // differing start and end are taken to mean it has at least two entries.
                BorderNodeTerminal endTerminal = node.GetAssociatedTerminal(path.PathFromStart[1]);
                if (endTerminal != null)
                {
                    // If the node has no terminal for that diagram, the current start terminal is
                    // kept.
                    return endTerminal;
                }
            }

            return currentStartTerminal;
        }
        #endregion
    }
}
