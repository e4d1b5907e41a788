using System.Windows.Media;
using System.Windows.Shapes;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    /// <summary>
    /// A visitor over a path and the parts of its geometry.
    /// </summary>
    public interface IPathVisitor
    {
        /// <summary>
        /// Visits a path shape.
        /// </summary>
        /// <param name="p">The path to visit.</param>
        void Visit(Path p);

        /// <summary>
        /// Visits a path geometry.
        /// </summary>
        /// <param name="geometry">The geometry to visit.</param>
        void Visit(PathGeometry geometry);

        /// <summary>
        /// Visits a geometry.
        /// </summary>
        /// <param name="geometry">The geometry to visit.</param>
        void Visit(Geometry geometry);

        /// <summary>
        /// Visits a path figure.
        /// </summary>
        /// <param name="figure">The figure to visit.</param>
        void Visit(PathFigure figure);

        /// <summary>
        /// Visits a poly line segment.
        /// </summary>
        /// <param name="segment">The segment to visit.</param>
        void Visit(PolyLineSegment segment);

        /// <summary>
        /// Visits a line segment.
        /// </summary>
        /// <param name="segment">The segment to visit.</param>
        void Visit(LineSegment segment);

        /// <summary>
        /// Visits a quadratic bezier segment.
        /// </summary>
        /// <param name="segment">The segment to visit.</param>
        void Visit(QuadraticBezierSegment segment);

        /// <summary>
        /// Visits a bezier segment.
        /// </summary>
        /// <param name="segment">The segment to visit.</param>
        void Visit(BezierSegment segment);

        /// <summary>
        /// Visits an arc segment.
        /// </summary>
        /// <param name="segment">The segment to visit.</param>
        void Visit(ArcSegment segment);
    }
}
