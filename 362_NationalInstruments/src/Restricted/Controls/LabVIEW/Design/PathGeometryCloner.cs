/*
 * Builds a new PathGeometry with new figures and segments that copy the points and flags of a
 * source geometry, walking the source with BasePathVisitorTraverser. The traverser visits each
 * figure before its segments, so Visit(PathFigure) creates the current target figure and each
 * segment visit appends its copy to that figure. Only a figure's start point and its closed and
 * filled flags, and each segment's geometric fields, are copied. Everything else on the new
 * objects keeps its default.
 */
namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    using System.Windows.Media;

    public class PathGeometryCloner : BasePathVisitor
    {
        private PathGeometry _copiedGeometry;
        /// <summary>
        /// Replaced on every figure visit. The figure-then-segments order of the walk puts each
        /// segment into the copy of the figure it came from.
        /// </summary>
        private PathFigure _copiedFigure;

        /// <summary>
        /// The state lives in fields, so one instance should not run two clones at once. Used one
        /// clone after another, each call starts a new output geometry.
        /// </summary>
        public PathGeometry Clone(PathGeometry geometry)
        {
            _copiedGeometry = new PathGeometry();

            BasePathVisitorTraverser traverser = new BasePathVisitorTraverser(this);
            traverser.Accept(geometry);

            return _copiedGeometry;
        }

        public override void Visit(PathFigure figure)
        {
            _copiedFigure = new PathFigure();
            _copiedFigure.StartPoint = figure.StartPoint;
            _copiedFigure.IsClosed = figure.IsClosed;
            _copiedFigure.IsFilled = figure.IsFilled;
            _copiedGeometry.Figures.Add(_copiedFigure);
        }
        
        /// <summary>
        /// End point, radii, rotation, large-arc flag and sweep direction together fully define the
        /// arc drawn from the previous point.
        /// </summary>
        public override void Visit(ArcSegment segment)
        {
            ArcSegment newSegment = new ArcSegment();
            newSegment.Point = segment.Point;
            newSegment.SweepDirection = segment.SweepDirection;
            newSegment.Size = segment.Size;
            newSegment.IsLargeArc = segment.IsLargeArc;
            newSegment.RotationAngle = segment.RotationAngle;
            _copiedFigure.Segments.Add(newSegment);
        }

        public override void Visit(LineSegment segment)
        {
            LineSegment newSegment = new LineSegment();
            newSegment.Point = segment.Point;

            _copiedFigure.Segments.Add(newSegment);
        }


        public override void Visit(PolyLineSegment segment)
        {
            PolyLineSegment newSegment = new PolyLineSegment();
            // AddRange copies the points into the new segment's own collection, so later edits to
            // the source polyline do not reach the clone.
            newSegment.Points.AddRange(segment.Points);
            _copiedFigure.Segments.Add(newSegment);
        }

        public override void Visit(QuadraticBezierSegment segment)
        {
            QuadraticBezierSegment newSegment = new QuadraticBezierSegment();
            newSegment.Point1 = segment.Point1;
            newSegment.Point2 = segment.Point2;
            _copiedFigure.Segments.Add(newSegment);
        }

        public override void Visit(BezierSegment segment)
        {
            BezierSegment newSegment = new BezierSegment();
            newSegment.Point1 = segment.Point1;
            newSegment.Point2 = segment.Point2;
            newSegment.Point3 = segment.Point3;
            _copiedFigure.Segments.Add(newSegment);
        }
    }

}
