using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// Implements <see cref="BasePathVisitor"/> and transforms parts of a <see cref="PathGeometry"/>.
    /// </summary>
    public class PathGeometryTransformer : BasePathVisitor
    {
        /// <summary>
        /// Set on each Transform call and read by every Visit override during that traversal.
        /// </summary>
        private GeneralTransform _transform;

        /// <summary>
        /// Transforms a given PathGeometry using the supplied GeneralTransform.
        /// </summary>
        /// <param name="geometry">The PathGeometry to transform.</param>
        /// <param name="transform">The GeneralTransform to transform the PathGeometry with.</param>
        public void Transform(PathGeometry geometry, GeneralTransform transform)
        {
            _transform = transform;
            BasePathVisitorTraverser traverser = new BasePathVisitorTraverser(this);
            // Mutates the geometry in place; no copy is made, so callers holding the same
            // PathGeometry see the moved points.
            traverser.Accept(geometry);
        }

        /// <summary>
        /// Visits the <see cref="PolyLineSegment"/> to have it's points mapped to their new values.
        /// </summary>
        /// <param name="segment">The PolyLineSegment to transform.</param>
        public override void Visit(PolyLineSegment segment)
        {
            // Points are transformed into an array first, because the source collection is cleared
            // before they are added back.
            Point[] points = segment.Points.Select(point => _transform.Transform(point)).ToArray();
            segment.Points.Clear();
            segment.Points.AddRange(points);
        }

        /// <summary>
        /// Visits the <see cref="LineSegment"/> to have it's point mapped to its new value.
        /// </summary>
        /// <param name="segment">The LineSegment to transform.</param>
        public override void Visit(LineSegment segment)
        {
            segment.Point = _transform.Transform(segment.Point);
        }

        /// <summary>
        /// Visits the <see cref="QuadraticBezierSegment"/> to have it's points mapped to their new values.
        /// </summary>
        /// <param name="segment">The QuadraticBezierSegment to transform.</param>
        public override void Visit(QuadraticBezierSegment segment)
        {
            segment.Point1 = _transform.Transform(segment.Point1);
            segment.Point2 = _transform.Transform(segment.Point2);
        }

        /// <summary>
        /// Visits the <see cref="BezierSegment"/> to have it's points mapped to their new values.
        /// </summary>
        /// <param name="segment">The BezierSegment to transform.</param>
        public override void Visit(BezierSegment segment)
        {
            segment.Point1 = _transform.Transform(segment.Point1);
            segment.Point2 = _transform.Transform(segment.Point2);
            segment.Point3 = _transform.Transform(segment.Point3);
        }

        /// <summary>
        /// Visits the <see cref="ArcSegment"/> to have it's points mapped to their new values.
        /// </summary>
        /// <param name="segment">The ArcSegment to transform.</param>
        public override void Visit(ArcSegment segment)
        {
            // Only the end point moves; Size and RotationAngle are left as they are, so a scaling
            // or rotating transform changes the arc's end but not its radii or tilt.
            segment.Point = _transform.Transform(segment.Point);
        }

        /// <summary>
        /// Visits the <see cref="PathFigure"/> to have its StartPoint mapped to its new value.
        /// </summary>
        /// <param name="figure">The PathFigure to transform.</param>
        public override void Visit(PathFigure figure)
        {
            // The figure's start point must move too, or the first segment would begin from an
            // untransformed position.
            figure.StartPoint = _transform.Transform(figure.StartPoint);
        }
    }
}
