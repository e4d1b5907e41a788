/*
 * Walks a WPF Path or PathGeometry depth first and reports each node to an IPathVisitor before it
 * descends into that node's children: the path, then its geometry, then each figure in order, then
 * each segment of that figure in order. The visitor holds all the state and the traverser only
 * dispatches, so one visitor can be walked several times. Every Accept is virtual, so a subclass
 * can reshape or prune the walk.
 */
using System.Windows.Shapes;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    using System.Windows.Media;

    public class BasePathVisitorTraverser
    {
        private IPathVisitor _visitor;

        protected IPathVisitor Visitor { get { return _visitor; } }
        
        public BasePathVisitorTraverser(IPathVisitor visitor)
        {
            _visitor = visitor;
        }

        /// <summary>
        /// The visitor sees the Path itself first. If Data is a PathGeometry, its figures and
        /// segments are walked. Any other Geometry is reported once through the Geometry overload
        /// with no children. Null Data stops the walk after the Path.
        /// </summary>
        public virtual void Accept(Path p)
        {
            _visitor.Visit(p);
            PathGeometry geometry = p.Data as PathGeometry;

            if (geometry != null)
            {
                // geometry is typed PathGeometry here, so this call picks the overload that
                // descends into figures, while p.Data below is typed Geometry and picks the leaf
                // overload.
                Accept(geometry);
            }
            else if (p.Data != null)
            {
                Accept(p.Data);
            }
        }

        public virtual void Accept(PathGeometry geometry)
        {
            _visitor.Visit(geometry);

            foreach (PathFigure figure in geometry.Figures)
            {
                Accept(figure);
            }
        }

        /// <summary>
        /// Only the node itself is reported. A PathGeometry passed in under the static type
        /// Geometry lands here too, and its figures are then skipped.
        /// </summary>
        public virtual void Accept(Geometry geometry)
        {
            _visitor.Visit(geometry);
        }


        public virtual void Accept(PathFigure figure)
        {
            // The figure is reported before its Segments are enumerated, so a visitor may replace
            // or reorder the segment list in Visit(PathFigure) and the loop below sees the new
            // order.
            _visitor.Visit(figure);

            // Each segment is tried against the five kinds with 'as', so it reaches its typed
            // Visit overload. A segment of any other kind is skipped silently.
            foreach (PathSegment segment in figure.Segments)
            {
                LineSegment lineSegment = segment as LineSegment;
                if (lineSegment != null)
                {
                    Accept(lineSegment);
                    continue;
                }

                PolyLineSegment polyLineSegment = segment as PolyLineSegment;
                if (polyLineSegment != null)
                {
                    Accept(polyLineSegment);
                    continue;
                }

                QuadraticBezierSegment quadraticBezierSegment = segment as QuadraticBezierSegment;
                if (quadraticBezierSegment != null)
                {
                    Accept(quadraticBezierSegment);
                    continue;
                }

                BezierSegment bezierSegment = segment as BezierSegment;
                if (bezierSegment != null)
                {
                    Accept(bezierSegment);
                    continue;
                }

                ArcSegment arcSegment = segment as ArcSegment;
                if (arcSegment != null)
                {
                    Accept(arcSegment);
                }
            }
        }

        public virtual void Accept(PolyLineSegment segment)
        {
            _visitor.Visit(segment);
        }

        public virtual void Accept(LineSegment segment)
        {
            _visitor.Visit(segment);
        }

        public virtual void Accept(QuadraticBezierSegment segment)
        {
            _visitor.Visit(segment);
        }

        public virtual void Accept(BezierSegment segment)
        {
            _visitor.Visit(segment);
        }

        public virtual void Accept(ArcSegment segment)
        {
            _visitor.Visit(segment);
        }


        
    }

}
