using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.WireRouting.HighTowerRouting
{
    /// <summary>
    /// This class implements the primary function of the Hightower algorithm, 
    /// namely scoring a line according to a number of criteria.    
    /// </summary>
    /// <remarks>
    /// This class implements scoring for lines. In the scheme followed, a lower score is 
    /// preferable to a higher one. It is by this scheme that the Wire Autorouter determines 
    /// whether a line is better for routing a given wire than another.
    /// </remarks>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal static class Scorer
    {
        /// <summary>
        /// Get the penalty required because of the grid line effect associated with 
        /// the given point.
        /// </summary>
        /// <param name="point">Escape point generated.</param>
        /// <param name="options">Autorouting parameter arguments.</param>
        /// <param name="isHorizontal">True if the escape direction is horizontal.</param>
        /// <returns>Penalty value.</returns>
        private static double GetGridLinePenalty(Point point, HighTowerOptions options, bool isHorizontal)
        {
            // A zero grid dimension makes the modulo NaN, the comparison false, and so gives no
            // penalty.
            Size gridSize = options.GridSize;

            double penalty = 0.0;

            // This is the guide to show the direction we are expanding.
            double showDirection = isHorizontal ? Math.Abs(point.Y) : Math.Abs(point.X);

            // This is the boundary that we are expanding.
            double boundary = isHorizontal ? gridSize.Height : gridSize.Width;

            // A point off the grid line in the direction perpendicular to travel costs one
            // BendCost; for example, Y 25 on a grid of height 10 leaves 5 and is penalized.
            if (showDirection % boundary > WireJoint.JointDoubleEpsilon)
            {
                penalty = options.BendCost;
            }

            return penalty;
        }

        /// <summary>
        /// Calculates the score for a route, this route is formed when the source and 
        /// destination Lines intersect at the intersect point
        /// </summary>
        /// <param name="highTowerRouter">The instance of the Hightower Routing algorithm, used to access algorithm properties.</param>
        /// <param name="lineList">List of lines that are being compared.</param>
        /// <param name="sourceLineSegment">The escape point from the source which will be scored.</param>
        /// <param name="destinationLineSegment">The escape point from the destination which will be scored.</param>
        /// <param name="intersectPoint">The point at which both the source and destinations intersect.</param>
        /// <returns>Resulting score between the two lines if they were to be routed from/to 
        /// the point beginning at the intersection point coordinates.</returns>
        private static double GetScoreForFullRoute(HightowerRouter highTowerRouter,
            List<RoutingLineSegment>[] lineList, RoutingLineSegment sourceLineSegment,
            RoutingLineSegment destinationLineSegment, Point intersectPoint)
        {
            // Both halves are measured from their generation points up to the shared
            // intersectPoint.
            ScoreData sourceScoreData = GetScoreFromIntersectPointToEnd(highTowerRouter,
                lineList, sourceLineSegment, intersectPoint);

            ScoreData destinationScoreData = GetScoreFromIntersectPointToEnd(highTowerRouter,
                lineList, destinationLineSegment, intersectPoint);

            // If the two halves arrive at the meeting point in different directions, the join
            // itself is one more bend.
            if (sourceScoreData.MostRecentSegWasHoriz != destinationScoreData.MostRecentSegWasHoriz)
            {
                // Count joining bend
                sourceScoreData.NumberOfBends++;
            }

            Point sourceGenerationPoint = sourceLineSegment.GenerationPoint;
            Point destinationGenerationPoint = destinationLineSegment.GenerationPoint;

            // Generation points sharing X or Y add a flat weight of 1.
            if (sourceGenerationPoint.X == destinationGenerationPoint.X || 
                sourceGenerationPoint.Y == destinationGenerationPoint.Y)
            {
                sourceScoreData.Weight += 1f;
            }

            // Negated so that a cheaper route yields a higher value; the extra minus 1 keeps even
            // a zero-cost route below zero.
            double finalScore = -GetScore(
                sourceScoreData.Length + destinationScoreData.Length,
                sourceScoreData.NumberOfBends + destinationScoreData.NumberOfBends,
                sourceScoreData.NumberOfCrossings + destinationScoreData.NumberOfCrossings,
                0,
                destinationScoreData.Weight + sourceScoreData.Weight,
                highTowerRouter,
                true);

            return finalScore - 1f;
        }

        /// <summary>
        /// Retrieves the ScoreData for lineSegment. 
        /// </summary>
        /// <param name="highTowerRouter">Automatic router instance.</param>
        /// <param name="lineList">List of lines.</param>
        /// <param name="lineSegment">Line to score.</param>
        /// <param name="intersectPoint">Intersecting point.</param>
        /// <returns>Score object.</returns>
        private static ScoreData GetScoreFromIntersectPointToEnd(HightowerRouter highTowerRouter,
                                                                 List<RoutingLineSegment>[] lineList,
                                                                 RoutingLineSegment lineSegment,
                                                                 Point intersectPoint)
        {
            // Fills the cache for this segment and every segment it was generated from.
            CalculateScoreAndCacheIt(highTowerRouter, lineList, lineSegment);

            ScoreData returnData = lineSegment.ScoreData;
            ScoreData scoreData = new ScoreData();
            // The cached score is copied so that adding the last stretch to intersectPoint does
            // not disturb the cache shared by other candidates.
            scoreData.Copy(returnData);

            // Create a new ScoreData object starting at intersectPoint.
            Point beginPoint = lineSegment.GenerationPoint;
            UpdateScoreData(lineSegment, beginPoint, intersectPoint, ref scoreData, false, false, highTowerRouter);

            return scoreData;
        }

        /// <summary>
        /// Calculates the score of the given line segment caching it along the way.
        /// </summary>
        /// <param name="highTowerRouter">The instance of the Hightower Routing algorithm, used to access algorithm properties.</param>
        /// <param name="lineList">The list of all lines.</param>
        /// <param name="lineSegment">The line segment we are scoring.</param>
        private static void CalculateScoreAndCacheIt(HightowerRouter highTowerRouter,
            List<RoutingLineSegment>[] lineList, RoutingLineSegment lineSegment)
        {
            // This line already has a score.
            if (lineSegment.ScoreData.Initialized)
            {
                return;
            }

            ScoreData scoreData = lineSegment.ScoreData;
            // A negative GenerationLineIndex marks a segment seeded directly from an endpoint with
            // no parent.
            bool isInitialSegment = (lineSegment.GenerationLineIndex < 0);
            bool penalizeInitialSegment = false;
            RoutingLineSegment generatingLineSegment = null;
            Point intersectionPoint;

            if (!isInitialSegment)
            {
                LineListType otherListType = HighTowerHelper.GetOtherList(lineSegment.SelfList);
                // A parent always lives in the other orientation list, since horizontal segments
                // spawn vertical ones and the reverse.
                RoutingLineSegment list = lineList[(int)otherListType][lineSegment.GenerationLineIndex];
                generatingLineSegment = list;

                // This is the intersection point of these two lines. It is the GenerationPoint 
                // of the child.
                CalculateScoreAndCacheIt(highTowerRouter, lineList, list);
                intersectionPoint = list.GenerationPoint;
                // The segment inherits its parent's full score before its own stretch is added.
                lineSegment.ScoreData.Copy(list.ScoreData);
            }
            else
            {
                // This is an initial segment.
                SeedPointInfo seedPoints;
                if (HighTowerHelper.IsSourceList(lineSegment.SelfList))
                {
                    seedPoints = highTowerRouter.RoutingAlgorithm.SourceSeedPointInfo;
                }
                else
                {
                    seedPoints = highTowerRouter.RoutingAlgorithm.DestinationSeedPointInfo;
                }

                // The direction of points is the same as the child. The point is the 
                // same as the GenerationPoint.
                intersectionPoint = lineSegment.GenerationPoint;
                
                // Only the first seed point goes unpenalized, so alternative seeds stay less
                // preferred.
                penalizeInitialSegment = true;
                for (int i = 0; i < seedPoints.SeedPoints.Count; ++i)
                {
                    // This is the initial seed point.
                    if (lineSegment.GenerationPoint == seedPoints.SeedPoints[i].Point && 
                        lineSegment.SelfList == seedPoints.SeedPoints[i].Hint)
                    {
                        if (i == 0)
                        {
                            penalizeInitialSegment = false;
                        }

                        if (HighTowerHelper.IsHorizontalList(seedPoints.SeedPoints[i].Hint))
                        {
                            // The angle between the initial seed point and its sequel cannot be 
                            // zero degrees, as we step by one unit always.
                            intersectionPoint.X += 1f;
                        }
                        else
                        {
                            // The angle between the initial seed point and its sequel cannot be 
                            // zero degrees, as we step by one unit always.
                            intersectionPoint.Y += 1f;
                        }

                        break;
                    }
                }
            }

            UpdateScoreData(generatingLineSegment, intersectionPoint, lineSegment.GenerationPoint,
                ref scoreData, isInitialSegment, penalizeInitialSegment, highTowerRouter);

            // The segment's own weight is added on top of whatever UpdateScoreData set.
            scoreData.Weight += lineSegment.Weight;

            // Stores the score back, marking this segment as Initialized for later calls.
            lineSegment.ScoreData = scoreData;
        }

        /// <summary>
        /// Helper method to update scoredata with beginPoint and pointOnLine.
        /// </summary>
        /// <param name="lineSegment">Line that we are escaping from.</param>
        /// <param name="beginPoint">Start of escape.</param>
        /// <param name="pointOnLine">Current point we are evaluating.</param>
        /// <param name="scoreData">ScoreData object to fill.</param>
        /// <param name="isInitialSegment">Is this the initial line to escape from.</param>
        /// <param name="penalizeIniitialSegment">Penalize initial segment?</param>
        /// <param name="autoRouter">Instance of automatic router.</param>
        private static void UpdateScoreData(
                            RoutingLineSegment lineSegment, 
                            Point beginPoint, 
                            Point pointOnLine, 
                            ref ScoreData scoreData,
                            bool isInitialSegment,
                            bool penalizeIniitialSegment,
                            HightowerRouter autoRouter)
        {
            // Seeds start from zero rather than inheriting a score.
            if (isInitialSegment)
            {
                scoreData.NumberOfCrossings = 0;
                scoreData.NumberOfBends = 0;
                scoreData.Length = 0.0;
                scoreData.Initialized = false;
                scoreData.HadANonEmptySegment = false;
                scoreData.PenalizeInitialSegment = penalizeIniitialSegment;
            }

            scoreData.Initialized = true;

            // This means that we are escaping from outside the bounding box. 
            // Furthermore, this is the first segment so no points are involved.
            if (pointOnLine == beginPoint)
            {
                return;
            }

            // A tolerance of 0.0001 treats nearly equal Y values as horizontal.
            bool isSegmentHorizontal = Math.Abs(pointOnLine.Y - beginPoint.Y) < 0.0001;
            // The first non-empty segment only records its direction; bends count from the second
            // one on.
            if (scoreData.HadANonEmptySegment)
            {
                if (isSegmentHorizontal != scoreData.MostRecentSegWasHoriz)
                {
                    scoreData.NumberOfBends++;
                }
            }
            else
            {
                scoreData.HadANonEmptySegment = true;
            }

            scoreData.MostRecentSegWasHoriz = isSegmentHorizontal;

            // This happens when we are escaping from the outside of the bounding box. 
            // In such a case, there is no crossing point or the like.
            if (lineSegment != null)
            {
                // Counts crossings on the parent segment at the point where the walk leaves it.
                scoreData.NumberOfCrossings += lineSegment.NumCrossings(pointOnLine);

                // This must be the weight of the first unique line which provided the intersection point.
                scoreData.Weight = lineSegment.Weight;
            }

            if (!isInitialSegment)
            {
                // Initial segments add no length; only the stretches after a seed count.
                scoreData.Length += DistanceScore(pointOnLine, beginPoint);

                // lineSegment cannot be null here, because it is null only for initial segments.
                if (autoRouter.Options.SnapWiresToGrid && lineSegment.GenerationLineIndex >= 0)
                {
                    // Penalize the wire for having left the grid system.
                    scoreData.Weight += GetGridLinePenalty(pointOnLine, autoRouter.Options, isSegmentHorizontal);
                }
            }
        }

        /// <summary>
        /// Given two RoutingLine's, it calculates the score that associates the two lines.
        /// This means, that we give that line a preference that yields a higher score
        /// as compared with the other lines.
        /// </summary>
        /// <param name="highTowerRouter">The instance of the Hightower Routing algorithm, used to access algorithm properties.</param>
        /// <param name="lineList">The lists of routing lines.</param>
        /// <param name="sourceLineSegment">The source escape point segment .</param>
        /// <param name="sourceLineListType">The LineList type of the source escape point segment.</param>
        /// <param name="destinationLineSegment">The destination escape point segment .</param>
        /// <param name="destinationLineList">The LineList of the destination escape point segment.</param>
        /// <returns>Score of routing line.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "destinationLineList", Justification = "TODO")]
        internal static double CalculateScoreOfLine(HightowerRouter highTowerRouter, List<RoutingLineSegment>[] lineList,
                                                   RoutingLineSegment sourceLineSegment, LineListType sourceLineListType,
                                                   RoutingLineSegment destinationLineSegment, LineListType destinationLineList)
        {
            // Calculate the intersection.
            Point intersectPoint = HighTowerHelper.GetIntersectionPoint(sourceLineSegment, sourceLineListType,
                destinationLineSegment);

            return GetScoreForFullRoute(highTowerRouter, lineList,
                sourceLineSegment, destinationLineSegment, intersectPoint);
        }

        /// <summary>
        /// Given a set of parameters, this method determines an overall rating for the path.
        /// Used to rate a pathway, so that we can prefer one path to another.
        /// </summary>
        /// <param name="pathLength">Actual path length.</param>
        /// <param name="bendsCount">Number of bends along the path.</param>
        /// <param name="crossingCount">Number of crossings along the path.</param>
        /// <param name="penalty">Any penalties that we want to add to this path.</param>
        /// <param name="weight">Any weights that we want to add to this path.</param>
        /// <param name="router">Instance of the autorouter, used for accessing algorithm properties.</param>
        /// <param name="fullRoute">Is full route being scored?</param>
        /// <returns>Score for path as a double.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "fullRoute", Justification = "TODO")]
        internal static double GetScore(double pathLength, int bendsCount, int crossingCount, int penalty, double weight, HightowerRouter router, bool fullRoute)
        {
            // For example, with length 100, 2 bends at BendCost 10, 1 crossing at CrossingCost 20,
            // and weight 3, the result is 143. The fullRoute argument is not used.
            return pathLength +
                bendsCount * router.Options.BendCost +
                crossingCount * router.Options.CrossingCost +
                penalty +
                weight;
        }

        /// <summary>
        /// Calculates the minimal distance to the destination from the given point.
        /// </summary>
        /// <param name="escapePoint">The point from which the distance needs to 
        /// be computed.</param>
        /// <param name="goals">The point that the path inevitably must lead to.</param>
        /// <param name="autoRouter">The instance of the Hightower Routing algorithm, used to access algorithm properties.</param>
        /// <returns>The heuristic score.</returns>
        internal static double DistanceScore(Point escapePoint, SeedPointInfo goals, HightowerRouter autoRouter)
        {
            // Int32.MaxValue stands in when there are no goal seed points, and the penalties below
            // are then added to it.
            double result = Int32.MaxValue;
            foreach (SeedPoint seedPoint in goals.SeedPoints)
            {
                double score = DistanceScore(escapePoint, seedPoint.Point);
                result = Math.Min(result, score);
            }

            double minXEndpoint = Math.Min(autoRouter.StartPoint.X, autoRouter.EndPoint.X);
            double maxXEndpoint = Math.Max(autoRouter.StartPoint.X, autoRouter.EndPoint.X);
            // When both endpoints share an X there is no horizontal span, so no penalty applies in
            // that direction.
            if (Math.Abs(minXEndpoint - maxXEndpoint) > WireJoint.JointDoubleEpsilon)
            {
                // Retrieve penalty for horizontal.
                double xDelta = escapePoint.X < minXEndpoint ? minXEndpoint - escapePoint.X :
                    escapePoint.X > maxXEndpoint ? escapePoint.X - maxXEndpoint : 0.0;

                if (xDelta > 0.0)
                {
                    result += xDelta * autoRouter.Options.HorizontalBackEdgePenalty;
                }
            }

            double minYEndpoint = Math.Min(autoRouter.StartPoint.Y, autoRouter.EndPoint.Y);
            double maxYEndpoint = Math.Max(autoRouter.StartPoint.Y, autoRouter.EndPoint.Y);
            // When both endpoints share a Y there is no vertical span, so no penalty applies in
            // that direction.
            if (Math.Abs(minYEndpoint - maxYEndpoint) > WireJoint.JointDoubleEpsilon)
            {
                // Retrieve penalty for vertical.
                double yDelta = escapePoint.Y < minYEndpoint ? minYEndpoint - escapePoint.Y :
                    escapePoint.Y > maxYEndpoint ? escapePoint.Y - maxYEndpoint : 0.0;

                if (yDelta > 0.0)
                {
                    result += yDelta * autoRouter.Options.VerticalBackEdgePenalty;
                }
            }

            return result;
        }

        /// <summary>
        /// Calculates the heuristic score of the given points, given the manhattan distance principle.
        /// </summary>
        /// <param name="p1">First point.</param>
        /// <param name="p2">Second point.</param>
        /// <returns>The score.</returns>
        internal static double DistanceScore(Point p1, Point p2)
        {
            // Manhattan distance: for (0,0) and (3,4) this is 7, matching a route made only of
            // horizontal and vertical runs.
            return Math.Abs(p1.X - p2.X) + Math.Abs(p1.Y - p2.Y);
        }

        /// <summary>
        /// Calculates the heuristic score of the given points, given the manhattan distance principle.
        /// Has an extra penalty if the distance from p1 to the last routed wire is more.
        /// </summary>
        /// <param name="p1">First point.</param>
        /// <param name="p2">Second point.</param>
        /// <param name="autoRouter">Instance of the autorouter.</param>
        /// <returns>The score.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        internal static double DistanceScoreWithLastRoutedPenalty(Point p1, Point p2, HightowerRouter autoRouter)
        {
            double manhattanHeuristic = DistanceScore(p1, p2);

            // With no previous wire, this reduces to the plain Manhattan distance.
            if (autoRouter != null && autoRouter.LastRoutedBendPoints.Any())
            {
                // Adds the distance to the nearest bend point of the last routed wire, which
                // favors points close to it.
                double p1ToLastRouted = DistanceScore(p1, autoRouter.LastRoutedBendPoints.First());
                foreach (Point lastRoutedPoint in autoRouter.LastRoutedBendPoints)
                {
                    p1ToLastRouted = Math.Min(p1ToLastRouted, DistanceScore(p1, lastRoutedPoint));
                }

                manhattanHeuristic += p1ToLastRouted;
            }

            return manhattanHeuristic;
        }
    }
}
