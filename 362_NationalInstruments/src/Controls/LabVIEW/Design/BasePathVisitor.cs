using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
#if WPF
#elif SILVERLIGHT
using NationalInstruments.Controls;
#endif


namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    ///  A base implementation of IPathVisitor which provides for the standard visit
    ///  methods - and will try to traverse accordingly.
    /// </summary>
    public abstract class BasePathVisitor : IPathVisitor
    {
        /// <summary>
        /// BasePathVisitor constructor.
        /// </summary>
        protected BasePathVisitor()
        {
        }


        #region IPathVisitor Members

        /// <summary>
        /// Visit(Path p)
        /// </summary>
        /// <param name="p">p</param>
        public virtual void Visit(Path p)
        {
        }

        /// <summary>
        /// Visit(PathGeometry geometry)
        /// </summary>
        /// <param name="geometry">geometry</param>
        public virtual void Visit(PathGeometry geometry)
        {
        }
        /// <summary>
        /// Visit(Geometry geometry)
        /// </summary>
        /// <param name="geometry">geometry</param>
        public virtual void Visit(Geometry geometry)
        {
        }


        /// <summary>
        /// Visit(PathFigure figure)
        /// </summary>
        /// <param name="figure">figure</param>
        public virtual void Visit(PathFigure figure)
        {
        }

        /// <summary>
        /// Visit(PolyLineSegment segment)
        /// </summary>
        /// <param name="segment">segment</param>
        public virtual void Visit(PolyLineSegment segment)
        {
        }

        /// <summary>
        /// Visit(LineSegment segment)
        /// </summary>
        /// <param name="segment">segment</param>
        public virtual void Visit(LineSegment segment)
        {
        }

        /// <summary>
        /// Visit(QuadraticBezierSegment segment)
        /// </summary>
        /// <param name="segment">segment</param>
        public virtual void Visit(QuadraticBezierSegment segment)
        {
        }

        /// <summary>
        /// Visit(BezierSegment segment)
        /// </summary>
        /// <param name="segment">segment</param>
        public virtual void Visit(BezierSegment segment)
        {
        }

        /// <summary>
        /// Visit(ArcSegment segment)
        /// </summary>
        /// <param name="segment">segment</param>
        public virtual void Visit(ArcSegment segment)
        {
        }

        #endregion
    }
}
