/*
 * Applies a GeneralTransform in place to the points stored in a PathGeometry. Transform saves the
 * transform in a field and hands the geometry to a BasePathVisitorTraverser, which calls the Visit
 * overloads below. Each overload overwrites a figure's start point or a segment's points with
 * their mapped values, so the geometry itself is modified.
 */
using System.Windows;
using System.Windows.Media;
using System.Linq;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    /// <summary>
    /// Utility class to transform a path geometry.
    /// </summary>
    public class PathGeometryTransformer : BasePathVisitor
    {
        /// <summary>
        /// Set by each Transform call and read by every Visit overload during that traversal; a
        /// later call replaces it.
        /// </summary>
        private GeneralTransform _transform;

        /// <summary>
        /// Transforms geometry.
        /// </summary>
        /// <param name="geometry">The geometry to be transformed.</param>
        /// <param name="transform">The transform to transform geometry.</param>
        public void Transform(PathGeometry geometry, GeneralTransform transform)
        {
            _transform = transform;
            new BasePathVisitorTraverser(this).Accept(geometry);
        }

        /// <inheritdoc/>
        public override void Visit(PolyLineSegment segment)
        {
            // The points are copied to an array first because Clear then empties the very
            // collection the query reads; without ToArray the lazy Select would enumerate an empty
            // collection.
            var p = segment.Points
              .Select(point => _transform.Transform(point))
              .ToArray();
            segment.Points.Clear();
            segment.Points.AddRange(p);
        }

        /// <inheritdoc/>
        public override void Visit(LineSegment segment)
        {
            segment.Point = _transform.Transform(segment.Point);
        }

        /// <inheritdoc/>
        public override void Visit(QuadraticBezierSegment segment)
        {
            // Both the control point and the end point are mapped.
            segment.Point1 = _transform.Transform(segment.Point1);
            segment.Point2 = _transform.Transform(segment.Point2);
        }

        /// <inheritdoc/>
        public override void Visit(BezierSegment segment)
        {
            // Two control points and the end point are mapped.
            segment.Point1 = _transform.Transform(segment.Point1);
            segment.Point2 = _transform.Transform(segment.Point2);
            segment.Point3 = _transform.Transform(segment.Point3);
        }

        #pragma warning disable 618
        /// <inheritdoc/>
        public override void Visit(ArcSegment segment)
        {
            // Only the arc's end point is mapped; its size and rotation angle keep their values.
            segment.Point = _transform.Transform(segment.Point);
        }
        #pragma warning restore 618

        /// <inheritdoc/>
        public override void Visit(PathFigure figure)
        {
            // Only the start point is mapped here; segment points are handled by the segment
            // overloads.
            figure.StartPoint = _transform.Transform(figure.StartPoint);
        }
    }
}
