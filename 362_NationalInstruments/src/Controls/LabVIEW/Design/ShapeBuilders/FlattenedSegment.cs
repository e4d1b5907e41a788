using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders
{
    /// <summary>
    /// This class represents a single flattened segment from a full PathFigure. It caches the points that 
    /// represent the "real" underlying Path object so that we can do work with them instead of generating
    /// them all of the time. 
    /// 
    /// Points represented in this class are in the same coordinate space as the PathGeometry from which they all come.
    /// </summary>
    public class FlattenedSegment
    {
        private PathSegment _originalSegment;
        private Point[] _points;

        /// <summary>
        /// Create a flattened segment from some line segment
        /// </summary>
        /// <param name="line">Original line segment</param>
        /// <param name="start">Start point of the line segment</param>
        /// <returns>flattened line segment</returns>
        public FlattenedSegment(LineSegment line, Point start)
        {
            _originalSegment = line;
            // A straight line needs only its two end points.
            _points = new Point[] { start, PathHelpers.GetEndOfSegment(line) };
        }

        /// <summary>
        /// Create a flattened segment from some bezier segment
        /// </summary>
        /// <param name="bezier">Original Bezier segment</param>
        /// <param name="start">Start point of the Bezier segment</param>
        /// <returns>flattened segment</returns>
        public FlattenedSegment(BezierSegment bezier, Point start)
        {
            _originalSegment = bezier;
            // The curve is approximated by 10-step flattening. Point [0] is the start point,
            // matching the line case.
            _points = PathHelpers.FlattenBezier(bezier, start, 10);
        }

        /// <summary>
        /// Create a flattened segment from some quadratic bezier segment
        /// </summary>
        /// <param name="bezier">Original quadratic Bezier segment</param>
        /// <param name="start">Start point of the quadratic Bezier segment</param>
        /// <returns>Flattened segment</returns>
        public FlattenedSegment(QuadraticBezierSegment bezier, Point start)
        {
            _originalSegment = bezier;
            _points = PathHelpers.FlattenBezier(bezier, start, 10);
        }

        /// <summary>
        /// Create a flattened segment from some poly bezier segment
        /// </summary>
        /// <param name="polyBezier">Original poly bezier segment</param>
        /// <param name="start">Start point of the poly bezier segment</param>
        /// <returns>Flattened segment</returns>
        public FlattenedSegment(PolyBezierSegment polyBezier, Point start)
        {
            _originalSegment = polyBezier;
            // The figure's start point is placed ahead of the segment's points, so the array holds
            // the full control sequence for FlattenedBezier. For example, 3 points in the segment
            // give 4 entries.
            Point[] total = new Point[polyBezier.Points.Count + 1];
            total[0] = start;
            for (int i = 0; i < polyBezier.Points.Count; i++)
            {
                total[i + 1] = polyBezier.Points[i];
            }
            _points = PathHelpers.FlattenBezier(total, 10);
        }

        /// <summary>
        /// Get the points that we've added in this flattened segemnt
        /// </summary>
        public Point[] GetPoints()
        {
            // The cached array itself is returned, so callers that change it change this segment.
            return _points;
        }

        /// <summary>
        /// Get the underlying flattened segment
        /// </summary>
        public PathSegment GetPathSegment()
        {
            return _originalSegment;
        }
    }
}
