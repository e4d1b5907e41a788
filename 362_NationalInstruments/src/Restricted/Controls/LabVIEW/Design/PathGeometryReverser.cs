/*
 * Reverses the direction of a PathGeometry in place by walking the same geometry twice with
 * BasePathVisitorTraverser. The first walk pushes every point it meets, figure start points and
 * segment points alike, onto one stack shared by all figures. The second walk visits the nodes
 * again and pops points back, so the last point recorded lands in the first slot. Each figure's
 * segment list is also reversed, and each arc's sweep direction is flipped.
 */
namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;


    public class PathGeometryReverser : BasePathVisitor
    {
        private Stack<Point> _points;
        private bool _building;

        public void Reverse(PathGeometry geometry)
        {
            var traverser = new BasePathVisitorTraverser(this);
            _points = new Stack<Point>();

            // The two passes must run in this order on an unchanged geometry, so that the popping
            // pass consumes exactly the points the building pass pushed.
            _building = true;
            traverser.Accept(geometry);

            _building = false;
            traverser.Accept(geometry);
        }


        public override void Visit(PathFigure figure)
        {
            if(_building)
            {
                _points.Push(figure.StartPoint);
            }
            else
            {
                figure.StartPoint = _points.Pop();
                // The segments are reversed here, before the traverser enumerates figure.Segments,
                // so the segments are visited in the new order. Example: start A, Line to B, Line
                // to C gives the stack A,B,C. The start becomes C, the list becomes [Line C, Line
                // B], Line C receives B and Line B receives A, so the result is C to B to A.
                var segments = new List<PathSegment>(figure.Segments);
                segments.Reverse();
                figure.Segments.Clear();
                foreach (PathSegment segment in segments)
                {
                    figure.Segments.Add(segment);
                }
            }
        }
        
        public override void Visit(PolyLineSegment segment)
        {
            if (_building)
            {
                segment.Points.SafeForEach(point => _points.Push(point));
            }
            else
            {
                // Index 0 receives the most recently pushed point, so the polyline's points come
                // out in reverse order.
                for (int i = 0; i < segment.Points.Count; i++)
                {
                    segment.Points[i] = _points.Pop();
                }
            }
        }

        public override void Visit(LineSegment segment)
        {
            if(_building)
            {
                _points.Push(segment.Point);
            }
            else
            {
                segment.Point = _points.Pop();
            }
        }

        public override void Visit(QuadraticBezierSegment segment)
        {
            if (_building)
            {
                _points.Push(segment.Point1);
                _points.Push(segment.Point2);
            }
            else
            {
                // Popping in field order reverses the control points. From start A with control Q1
                // and end Q2, the start becomes Q2, Point1 stays Q1 and Point2 becomes A.
                segment.Point1 = _points.Pop();
                segment.Point2 = _points.Pop();
            }
        }

        public override void Visit(BezierSegment segment)
        {
            if (_building)
            {
                _points.Push(segment.Point1);
                _points.Push(segment.Point2);
                _points.Push(segment.Point3);
            }
            else
            {
                // From start A with Point1 P1, Point2 P2 and Point3 P3, the start becomes P3,
                // Point1 becomes P2, Point2 becomes P1 and Point3 becomes A.
                segment.Point1 = _points.Pop();
                segment.Point2 = _points.Pop();
                segment.Point3 = _points.Pop();
            }
        }
        public override void Visit(ArcSegment segment)
        {
            if(_building)
            {
                _points.Push(segment.Point);
            }
            else
            {
                // The same arc travelled backwards turns the other way, so the sweep is flipped.
                // Size, rotation and the large-arc flag stay valid unchanged.
                segment.SweepDirection = (segment.SweepDirection == SweepDirection.Clockwise)
                                             ? SweepDirection.Counterclockwise
                                             : SweepDirection.Clockwise;
                segment.Point = _points.Pop();
            }
        }
    }
}
