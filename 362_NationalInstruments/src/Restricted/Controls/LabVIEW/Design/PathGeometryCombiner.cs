/*
 * Appends copies of every segment of a second PathGeometry to the last figure of a first one. The
 * first geometry is changed in place and the second is left untouched. Only segment visits are
 * overridden, so the second geometry's figure start points and its closed and filled flags are
 * dropped, and all its figures are flattened into one continuous run of segments.
 */
namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    using System.Linq;
    using System.Windows.Media;


    public class PathGeometryCombiner : BasePathVisitor
    {
        PathFigure _figureToExtend;

        public void Combine(PathGeometry p1, PathGeometry p2)
        {
            // Only the last figure is extended, so the added segments continue from wherever that
            // figure ends. If the first geometry has no figures, a new figure is added, and it
            // starts at the default point (0,0).
            _figureToExtend = p1.Figures.LastOrDefault();
            
            if (_figureToExtend == null)
            {
                _figureToExtend = new PathFigure();
                p1.Figures.Add(_figureToExtend);
            }

            BasePathVisitorTraverser traverser = new BasePathVisitorTraverser(this);
            // p2 is walked in figure order. The first segment taken from each later figure is
            // therefore drawn from the previous segment's end point, not from that figure's own
            // start point.
            traverser.Accept(p2);
        }

        public override void Visit(ArcSegment segment)
        {
            ArcSegment newSegment = new ArcSegment();
            newSegment.Point = segment.Point;
            newSegment.SweepDirection = segment.SweepDirection;
            newSegment.Size = segment.Size;
            newSegment.IsLargeArc = segment.IsLargeArc;
            newSegment.RotationAngle = segment.RotationAngle;
            _figureToExtend.Segments.Add(newSegment);
        }

        public override void Visit(LineSegment segment)
        {
            LineSegment newSegment = new LineSegment();
            newSegment.Point = segment.Point;

            _figureToExtend.Segments.Add(newSegment);
        }
        public override void Visit(PolyLineSegment segment)
        {
            PolyLineSegment newSegment = new PolyLineSegment();
            newSegment.Points.AddRange(segment.Points);
            _figureToExtend.Segments.Add(newSegment);
        }

        public override void Visit(QuadraticBezierSegment segment)
        {
            QuadraticBezierSegment newSegment = new QuadraticBezierSegment();
            newSegment.Point1 = segment.Point1;
            newSegment.Point2 = segment.Point2;
            _figureToExtend.Segments.Add(newSegment);
        }

        public override void Visit(BezierSegment segment)
        {
            BezierSegment newSegment = new BezierSegment();
            newSegment.Point1 = segment.Point1;
            newSegment.Point2 = segment.Point2;
            newSegment.Point3 = segment.Point3;
            _figureToExtend.Segments.Add(newSegment);
        }
    }
}
