using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// Implements the <see cref="BasePathVisitor"/> and combines parts of two <see cref="PathGeometry"/>s.
    /// </summary>
    public class PathGeometryCombiner : BasePathVisitor
    {
        /// <summary>
        /// Figure of the first geometry that receives copies of the second geometry's segments; set
        /// on every Combine call.
        /// </summary>
        private PathFigure _figureToExtend;

        /// <summary>
        /// Combines two PathGeometrys.
        /// </summary>
        /// <param name="p1">First PathGeometry.</param>
        /// <param name="p2">Second PathGeometry.</param>
        public void Combine(PathGeometry p1, PathGeometry p2)
        {
            // Only the last figure of p1 is extended, so p2's segments continue from wherever that
            // figure currently ends.
            _figureToExtend = p1.Figures.LastOrDefault();
            if (_figureToExtend == null)
            {
                // An empty p1 gets a fresh figure so the copies have somewhere to go; its
                // StartPoint stays at the default origin.
                _figureToExtend = new PathFigure();
                p1.Figures.Add(_figureToExtend);
            }
            BasePathVisitorTraverser traverser = new BasePathVisitorTraverser(this);
            // p2 is only read; each visited segment is rebuilt as a new object, so p1 and p2 never
            // share segment instances.
            traverser.Accept(p2);
        }

        /// <summary>
        /// Visits the <see cref="ArcSegment"/> to have it's points mapped to their new values.
        /// </summary>
        /// <param name="segment">The ArcSegment to transform.</param>
        public override void Visit(ArcSegment segment)
        {
            // Copies every arc property so the appended arc keeps its radii, rotation and sweep;
            // only Point is positional.
            ArcSegment newSegment = new ArcSegment();
            newSegment.Point = segment.Point;
            newSegment.SweepDirection = segment.SweepDirection;
            newSegment.Size = segment.Size;
            newSegment.IsLargeArc = segment.IsLargeArc;
            newSegment.RotationAngle = segment.RotationAngle;
            _figureToExtend.Segments.Add(newSegment);
        }

        /// <summary>
        /// Visits the <see cref="LineSegment"/> to have it's point mapped to its new value.
        /// </summary>
        /// <param name="segment">The LineSegment to transform.</param>
        public override void Visit(LineSegment segment)
        {
            LineSegment newSegment = new LineSegment();
            newSegment.Point = segment.Point;
            _figureToExtend.Segments.Add(newSegment);
        }

        /// <summary>
        /// Visits the <see cref="PolyLineSegment"/> to have it's points mapped to their new values.
        /// </summary>
        /// <param name="segment">The PolyLineSegment to transform.</param>
        public override void Visit(PolyLineSegment segment)
        {
            PolyLineSegment newSegment = new PolyLineSegment();
            // Copies the points from the source collection into a new collection so later edits to
            // one polyline leave the other unchanged.
            newSegment.Points.AddRange(segment.Points);
            _figureToExtend.Segments.Add(newSegment);
        }

        /// <summary>
        /// Visits the <see cref="QuadraticBezierSegment"/> to have it's points mapped to their new values.
        /// </summary>
        /// <param name="segment">The QuadraticBezierSegment to transform.</param>
        public override void Visit(QuadraticBezierSegment segment)
        {
            QuadraticBezierSegment newSegment = new QuadraticBezierSegment();
            newSegment.Point1 = segment.Point1;
            newSegment.Point2 = segment.Point2;
            _figureToExtend.Segments.Add(newSegment);
        }

        /// <summary>
        /// Visits the <see cref="BezierSegment"/> to have it's points mapped to their new values.
        /// </summary>
        /// <param name="segment">The BezierSegment to transform.</param>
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
