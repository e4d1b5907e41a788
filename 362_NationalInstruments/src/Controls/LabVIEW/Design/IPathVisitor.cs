using System.Windows.Media;
using System.Windows.Shapes;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// Visits the parts of a path and its geometry
    /// </summary>
    public interface IPathVisitor
    {
        /// <summary>Visits a path</summary>
        void Visit(Path p);

        /// <summary>Visits a path geometry</summary>
        void Visit(PathGeometry geometry);

        /// <summary>Visits a geometry</summary>
        void Visit(Geometry geometry);

        /// <summary>Visits a path figure</summary>
        void Visit(PathFigure figure);

        /// <summary>Visits a polyline segment</summary>
        void Visit(PolyLineSegment segment);

        /// <summary>Visits a line segment</summary>
        void Visit(LineSegment segment);

        /// <summary>Visits a quadratic Bezier segment</summary>
        void Visit(QuadraticBezierSegment segment);

        /// <summary>Visits a Bezier segment</summary>
        void Visit(BezierSegment segment);

        /// <summary>Visits an arc segment</summary>
        void Visit(ArcSegment segment);
    }
}
