/*
 * Supplies an IPathVisitor whose Visit overloads for a Path, its geometry, figures and five kinds
 * of segment all do nothing. A subclass overrides only the nodes it cares about, and
 * BasePathVisitorTraverser decides which overload runs and in what order.
 */
using System.Windows.Shapes;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    using System.Windows.Media;

    public abstract class BasePathVisitor : IPathVisitor
    {
        protected BasePathVisitor()
        {
        }
        public virtual void Visit(Path p)
        {
        }

        public virtual void Visit(PathGeometry geometry)
        {
        }

        public virtual void Visit(Geometry geometry)
        {
        }

        public virtual void Visit(PathFigure figure)
        {
        }

        public virtual void Visit(PolyLineSegment segment)
        {
        }

        public virtual void Visit(LineSegment segment)
        {
        }

        public virtual void Visit(QuadraticBezierSegment segment)
        {
        }

        public virtual void Visit(BezierSegment segment)
        {
        }

        public virtual void Visit(ArcSegment segment)
        {
        }

    }
}
