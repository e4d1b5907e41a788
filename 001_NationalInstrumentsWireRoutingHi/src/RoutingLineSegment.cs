using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.WireRouting.HighTowerRouting
{
    /// <summary>
    /// We consider a line to be formed of various LineSegments where each LineSegment 
    /// has a exactly two points.
    /// </summary>
    /// <remarks>
    /// Each line segment separates a source area from a destination area thus holding adjacent points 
    /// in either the source <see cref="NationalInstruments.WireRouting.HighTowerRouting.LineListType">LineList</see> or the destination LineList. Line 
    /// segments also hold a list of points that their child points pass through.
    /// </remarks>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    public class RoutingLineSegment
    {
        /// <summary>
        /// Cached score; Initialized tells Scorer whether it has been computed yet.
        /// </summary>
        internal ScoreData ScoreData { get; set; }

        public Point GenerationPoint { get; set; }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        internal PointLocation GeneratingPointLocation { get; set; }

        /// <summary>
        /// The end point of the line segment generates another line segment. 
        /// When we generate such a segment, we store the index of this new segment
        /// in this property. This is useful to backtrack and find the entire 
        /// path of the wire created by Hightower routing algorithm.
        /// </summary>
        internal int GenerationLineIndex { get; set; }

        public Point StartPoint { get; set; }

        internal int StartPointObstacle { get; set; }

        public Point EndPoint { get; set; }

        internal int EndPointObstacle { get; set; }

        /// <summary>
        /// This is the list of all back crossings, used to determine number of crossings between two line segments
        /// </summary>
        internal List<CrossingCoordinate> BackCrossingsList { get; set; }

        internal List<CrossingCoordinate> ForwardCrossingsList { get; set; }

        internal LineListType SelfList { get; set; }

        internal double Weight { get; set; }

        /// <summary>
        /// Both crossing lists start null, and NumCrossings treats null as no crossings.
        /// </summary>
        internal RoutingLineSegment()
        {
            this.ScoreData = new ScoreData();
            this.BackCrossingsList = null;
            this.ForwardCrossingsList = null;
            this.GeneratingPointLocation = PointLocation.OutSide;
        }

        /// <summary>
        /// This will return the number of crossings (i.e. points where the other wire 
        /// that is created by the Hightower algorithm crosses with this line segment)
        /// a point on this line will take to travel backwards to its beginning.
        /// </summary>
        /// <param name="crossingPoint">The point on this line segment after which 
        /// we need to count the crossings.</param>
        /// <returns>The number of crossings.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Num", Justification = "TODO")]
        public int NumCrossings(Point crossingPoint)
        {
            // For horizontal lists the position along the segment is X, otherwise Y.
            double constantCoordinate = (SelfList == LineListType.SourceHorizontal ||
                SelfList == LineListType.DestinationHorizontal) ? crossingPoint.X : crossingPoint.Y;

            int backWardCrossings = 0;
            int forwardCrossings = 0;

            if (this.BackCrossingsList != null)
            {
                // BackCrossingsList must be sorted by EndCoordinate for this search; Count minus
                // the index counts the faces ending after the point.
                int index = this.BackCrossingsList.BinarySearch(
                    new CrossingCoordinate(constantCoordinate), new BackCrossingsComparer());

                if (index < 0)
                {
                    // If an element was not found, it returns the bitwise complement of the 
                    // index of the next element that is larger than item or, if there is no 
                    // larger element, the bitwise complement of Count.
                    index = ~index;
                }

                // For example, with five back crossings and an insertion index of 2, three faces
                // lie past the point.
                backWardCrossings = this.BackCrossingsList.Count - index;
            }

            if (this.ForwardCrossingsList != null)
            {
                // ForwardCrossingsList must be sorted by StartCoordinate; the index equals the
                // number of faces starting before the point.
                int index = this.ForwardCrossingsList.BinarySearch(
                    new CrossingCoordinate(constantCoordinate), new ForwardCrossingsComparer());

                if (index < 0)
                {
                    index = ~index;
                }

                forwardCrossings = index;
            }

            // This is a 'touch'. We assume that the real number of crossings is 
            // maximum of the backwards or forwards crossings.         
            return Math.Max(forwardCrossings, backWardCrossings);
        }

        /// <summary>
        /// This method determines whether or not the intersectLineSegment parameter intersects 
        /// the current line segment.
        /// </summary>
        /// <param name="intersectLineSegment">The line we would like to check for intersection with 
        /// the current line.</param>
        /// <returns>True if the two lines intersect and false otherwise.</returns>
        internal bool DoesIntersect(RoutingLineSegment intersectLineSegment)
        {
            bool result = false;
            // Equal X is taken as vertical; every other segment is treated as horizontal, and
            // diagonals are not handled.
            if (StartPoint.X == EndPoint.X)
            {
                // Vertical line.
                result = (intersectLineSegment.StartPoint.X <= StartPoint.X &&
                          intersectLineSegment.EndPoint.X >= EndPoint.X &&
                          StartPoint.Y <= intersectLineSegment.StartPoint.Y &&
                          EndPoint.Y >= intersectLineSegment.EndPoint.Y);
            }
            else
            {
                // Horizontal line.
                result = (intersectLineSegment.StartPoint.Y <= StartPoint.Y &&
                          intersectLineSegment.EndPoint.Y >= EndPoint.Y &&
                          StartPoint.X <= intersectLineSegment.StartPoint.X &&
                          EndPoint.X >= intersectLineSegment.EndPoint.X);
            }

            return result;
        }
    }
}
