using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders
{
    /// <summary>
    /// This class represents a "flattened" path figure - a figure that only contains line segments,
    /// bezier segments, and line segments, which can then be converted into line segments. 
    /// 
    /// Points represented in this class are in the same coordinate space as the PathGeometry from which they all come.
    /// </summary>
    public class FlattenedFigure
    {
        private List<FlattenedSegment> _flattenedSegments;
        private PathFigure _figure;
        private Point[] _points;

        /// <summary>
        /// Create a flattened figure, which approximates a PathFigure with line segments instead
        /// of other types of curve.
        /// </summary>
        /// <param name="figure">PathFigure to flatten</param>
        /// <returns>Flattened figure</returns>
        public FlattenedFigure(PathFigure figure)
        {
            _figure = figure;
            _flattenedSegments = new List<FlattenedSegment>(figure.Segments.Count);
            // Each segment's points begin with the previous end, so only its points after [0] are
            // counted. For example, two lines make 1 + 1 + 1 = 3 points.
            int totalPoints = 1; // count the start point exactly once
            for (int i = 0; i < figure.Segments.Count; i++)
            {
                PathSegment ps = figure.Segments[i];
                if (ps is QuadraticBezierSegment)
                {
                    _flattenedSegments.Add(new FlattenedSegment(ps as QuadraticBezierSegment, PathHelpers.GetStartOfSegment(figure, i)));
                }
                else if (ps is BezierSegment)
                {
                    _flattenedSegments.Add(new FlattenedSegment(ps as BezierSegment, PathHelpers.GetStartOfSegment(figure, i)));
                }
                else if (ps is LineSegment)
                {
                    _flattenedSegments.Add(new FlattenedSegment(ps as LineSegment, PathHelpers.GetStartOfSegment(figure, i)));
                }
                else if (ps is ArcSegment)
                {
                    // An arc is replaced in the source figure itself by Bezier segments. The
                    // figure passed in is changed.
                    PathFigure arcSegments = PathHelpers.ConvertArcSegmentToBeziers(ps as ArcSegment, PathHelpers.GetStartOfSegment(figure, i));
                    figure.Segments.RemoveAt(i);
                    while (arcSegments.Segments.Count > 0)
                    {
                        PathSegment last = arcSegments.Segments.Last();
                        arcSegments.Segments.RemoveAt(arcSegments.Segments.Count - 1);
                        // Inserting from the last segment back to the first at index i keeps the
                        // Beziers in their original order.
                        figure.Segments.Insert(i, last);
                    }
                    // Stepping back makes the loop revisit index i, which now holds the first
                    // Bezier, so it is flattened like any other.
                    i--;
                    continue;
                }
                else if (ps is PolyLineSegment)
                {
                    // A polyline is split into LineSegments. The first one runs from the segment
                    // start to the polyline's first point, and the loop then adds a line between
                    // each pair of consecutive points.
                    LineSegment ls = new LineSegment();
                    ls.Point = (ps as PolyLineSegment).Points[0];
                    _flattenedSegments.Add(new FlattenedSegment(ls, PathHelpers.GetStartOfSegment(figure, i)));
                    for (int j = 0; j < (ps as PolyLineSegment).Points.Count - 1; j++)
                    {
                        ls = new LineSegment();
                        ls.Point = (ps as PolyLineSegment).Points[j + 1];
                        _flattenedSegments.Add(new FlattenedSegment(ls, (ps as PolyLineSegment).Points[j]));
                    }
                    if ((ps as PolyLineSegment).Points.Count > 1)
                    {
                        // Each extra line contributes one point, on top of the one counted at line
                        // 649 for the first line.
                        totalPoints += (ps as PolyLineSegment).Points.Count - 1; // one point per extra line segment added above
                    }
                }
                else if (ps is PolyBezierSegment)
                {
                    _flattenedSegments.Add(new FlattenedSegment(ps as PolyBezierSegment, PathHelpers.GetStartOfSegment(figure, i)));
                }
                else
                {
                    throw new ArgumentException("Unknown segment type");
                }
                // Subtracting 1 skips the start point shared with the previous segment.
                totalPoints += _flattenedSegments.Last().GetPoints().Length - 1; // Don't count the start point of the new segment
            }

            _points = new Point[totalPoints];
            _points[0] = figure.StartPoint;
            int pointsIndex = 1;
            for (int i = 0; i < _flattenedSegments.Count; i++)
            {
                for (int j = 1; j < _flattenedSegments[i].GetPoints().Length; j++) // ignore 0 - we've already added the start point
                {
                    _points[pointsIndex] = _flattenedSegments[i].GetPoints()[j];
                    pointsIndex++;
                }
            }
        }
        /// <summary>
        /// Determines if a Point is located inside this figure.
        /// </summary>
        /// <param name="p">The point</param>
        /// <returns>true if p is inside, false otherwise.</returns>
        public bool Contains(Point p)
        {
            int ind = _points.Length;
            // A closed outline repeats its first point at the end, so the duplicate is dropped
            // before the crossing test.
            if (_points[0].X == _points[ind - 1].X && _points[0].Y == _points[ind - 1].Y)
            {
                ind--;
            }
            bool c = false;
            int i, j;

            // Ray-casting even-odd test: each edge (j,i) crossed by a horizontal ray to the left
            // of p flips c. An odd number of crossings means inside.
            for (i = 0, j = ind - 1; i < ind; j = i++)
            {
                // The strict > on both ends means an edge is counted only when it straddles p.Y.
                // Horizontal edges are never counted, which also keeps the division below off
                // zero.
                if (_points[i].Y > p.Y != _points[j].Y > p.Y &&
                    p.X < (_points[j].X - _points[i].X) * (p.Y - _points[i].Y) / (_points[j].Y - _points[i].Y) + _points[i].X)
                {
                    c  = !c;
                }
            }

            return c;
        }

        /// <summary>
        /// Gets the underlying PathFigure for this flattened figure.
        /// </summary>
        /// <returns>Underlying path figure</returns>
        public PathFigure GetPathFigure()
        {
            return _figure;
        }

        /// <summary>
        /// Get all of the flattened segments in this figure
        /// </summary>
        /// <returns>List of all flattened segments</returns>
        public List<FlattenedSegment> GetFlattenedSegments()
        {
            return _flattenedSegments;
        }
    }
}
