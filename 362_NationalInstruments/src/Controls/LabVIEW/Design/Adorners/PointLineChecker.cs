/*
 * Counts the points and lines of a PathGeometry and compares them with expected totals.
 * CheckPoints resets both counters, hands itself to a BasePathVisitorTraverser, and the Visit
 * overrides add to the counters for each figure and segment type they receive.
 */
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    class PointLineChecker: BasePathVisitor
    {
        private int _pointCount;
        private int _lineCount;

        public bool CheckPoints(PathGeometry pg, int expectedPoints, int expectedLines)
        {
            // Reset first, so counts from an earlier call do not carry into this one.
            _pointCount = _lineCount = 0;
            BasePathVisitorTraverser traverser = new BasePathVisitorTraverser(this);
            traverser.Accept(pg);
            // Returns true when either count differs from what was expected, and false only when
            // both match.
            return ((_pointCount != expectedPoints) ||
                    (_lineCount != expectedLines));
        }

        public override void Visit(PathFigure figure)
        {
            // Each figure adds one point for its start.
            _pointCount++;
            }

               public override void Visit(PolyLineSegment segment)
               {
                   _pointCount += segment.Points.Count;
               }

               public override void Visit(LineSegment segment)
               {
                   _pointCount ++;           }

               public override void Visit(QuadraticBezierSegment segment)
               {
                   // Example: a figure holding one LineSegment and one QuadraticBezierSegment
                   // tallies 1 + 1 + 2 = 4 points and 2 lines.
                   _pointCount +=2;
                   _lineCount +=2;
               }

               public override void Visit(BezierSegment segment)
               {
                   _pointCount +=3;
                   _lineCount +=2;
               }

               public override void Visit(ArcSegment segment)
               {
                   _pointCount ++;
               }
    }
}
