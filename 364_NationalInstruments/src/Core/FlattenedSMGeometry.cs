using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Wraps a <see cref="SMPathSegment"/> for geometry calculations
    /// </summary>
    public class FlattenedSMSegment
    {
        /// <summary>
        /// Maximum length of each straight piece when a Bezier curve is flattened; smaller values
        /// give more points and a closer fit.
        /// </summary>
        private static readonly float segmentLength = 10.0f;

        /// <summary>
        /// Creates an instance of <see cref="FlattenedSMSegment"/>
        /// </summary>
        /// <param name="segment">Segment to wrap</param>
        /// <param name="start">Start point of the segment</param>
        public FlattenedSMSegment(SMPathSegment segment, SMPoint start)
        {
            // Straight segments need only their two end points; any segment type not listed here
            // leaves PathSegment and Points null.
            if (segment is SMLineSegment)
            {
                PathSegment = segment;
                Points = new SMPoint[]
                {
                    start,
                    segment.GetEndOfSegment()
                };
            }
            else if (segment is SMHorizontalLineSegment)
            {
                PathSegment = segment;
                Points = new SMPoint[]
                {
                    start,
                    segment.GetEndOfSegment()
                };
            }

            else if (segment is SMVerticalLineSegment)
            {
                PathSegment = segment;
                Points = new SMPoint[]
                    {
                    start,
                    segment.GetEndOfSegment()
                    };
            }
            else if (segment is SMCubicBezierSegment)
            {
                PathSegment = segment;
                // Curves are cut into short straight pieces so containment and bounds can treat
                // the figure as a polygon.
                Points = ModelGeometryHelpers.FlattenBezier(segment as SMCubicBezierSegment, start, segmentLength);
            }
            else if (segment is SMQuadraticBezierSegment)
            {
                PathSegment = segment;
                Points = ModelGeometryHelpers.FlattenBezier(segment as SMQuadraticBezierSegment, start, segmentLength);
            }
        }

        /// <summary>
        /// The <see cref="SMPathSegment"/> that is being wrapped
        /// </summary>
        public SMPathSegment PathSegment { get; private set; }

        /// <summary>
        /// Flattened set of points that represent this segment
        /// </summary>
        public SMPoint[] Points { get; private set; }
    }

    /// <summary>
    /// Wraps a <see cref="SMPathFigure"/> for a flattened geometry calculations
    /// </summary>
    public class FlattenedSMFigure
    {
        private SMPoint[] _points;

        /// <summary>
        /// Creates an instance of <see cref="FlattenedSMFigure"/>
        /// </summary>
        /// <param name="figure">Figure to wrap</param>
        public FlattenedSMFigure(SMPathFigure figure)
        {
            PathFigure = figure;

            // Capacity is only a starting guess, since each arc segment is replaced by one or more
            // Bezier segments.
            FlattenedSMSegments = new List<FlattenedSMSegment>(figure.Segments.Count);

            // Starts at 1 for the figure's start point; each segment then adds its points minus
            // its first, which equals the previous segment's end.
            int numberOfPointsInFigure = 1;

            for (int i = 0; i < figure.Segments.Count; i++)
            {
                var segment = figure.Segments[i];

                if (segment is SMQuadraticBezierSegment)
                {
                    FlattenedSMSegments.Add(new FlattenedSMSegment(segment as SMQuadraticBezierSegment, figure.GetStartOfSegment(i)));
                }
                else if (segment is SMCubicBezierSegment)
                {
                    FlattenedSMSegments.Add(new FlattenedSMSegment(segment as SMCubicBezierSegment, figure.GetStartOfSegment(i)));
                }
                else if (segment is SMLineSegment)
                {
                    FlattenedSMSegments.Add(new FlattenedSMSegment(segment as SMLineSegment, figure.GetStartOfSegment(i)));
                }
                else if (segment is SMHorizontalLineSegment)
                {
                    FlattenedSMSegments.Add(new FlattenedSMSegment(segment as SMHorizontalLineSegment, figure.GetStartOfSegment(i)));
                }
                else if (segment is SMVerticalLineSegment)
                {
                    FlattenedSMSegments.Add(new FlattenedSMSegment(segment as SMVerticalLineSegment, figure.GetStartOfSegment(i)));
                }
                else if (segment is SMEllipticalArcSegment)
                {
                    // The arc is rewritten into the figure itself, so the caller's SMPathFigure is
                    // changed by building this wrapper.
                    SMPathFigure arcFigure = ModelGeometryHelpers.ConvertArcSegmentToBeziers(segment as SMEllipticalArcSegment, figure.GetStartOfSegment(i));

                    figure.Segments.RemoveAt(i);

                    // Inserting from the last Bezier backwards at index i leaves them in their
                    // original order starting at i.
                    while (arcFigure.Segments.Count > 0)
                    {
                        var tmpSegment = arcFigure.Segments[arcFigure.Segments.Count - 1];

                        arcFigure.Segments.RemoveAt(arcFigure.Segments.Count - 1);

                        figure.Segments.Insert(i, tmpSegment);
                    }

                    //back track the loop, since the arc has been replaced with a series of bezier segments
                    i--;

                    // Skips the point count below, because no flattened segment was added for the
                    // arc.
                    continue;
                }
                else 
                {
                    throw new ArgumentException("Unknown segment type");
                }

                // Example: a line adds 1 point and a Bezier flattened to 6 points adds 5, so the
                // shared join point is stored once.
                numberOfPointsInFigure += FlattenedSMSegments[FlattenedSMSegments.Count - 1].Points.Length - 1;
            }

            _points = new SMPoint[numberOfPointsInFigure];

            // Every segment's first point is its start, which is also this point or the end of the
            // previous segment, so index 0 of each is skipped.
            _points[0] = figure.StartPoint;

            int currentPointsIndex = 1;

            foreach (var segment in FlattenedSMSegments)
            {
                for (int j = 1; j < segment.Points.Length; j++)
                {
                    _points[currentPointsIndex] = segment.Points[j];

                    currentPointsIndex++;
                }
            }
        }

        /// <summary>
        /// Evaluates the flattened FlattenedSMFigure to see if it contains the provided <see cref="SMPoint"/>
        /// </summary>
        /// <param name="point">The point in question</param>
        /// <returns>True if the point is within the figure, otherwise false</returns>
        public bool Contains(SMPoint point)
        {
            int npoints = _points.Length;

            // A figure closed by a final segment back to its start would list that point twice;
            // the duplicate is dropped so it doesn't form a zero-length edge.
            if (_points[0].X == _points[npoints - 1].X && _points[0].Y == _points[npoints - 1].Y)
            {
                npoints--;
            }

            bool inFigure = false;

            // Even-odd ray casting: j trails i by one, so each pass tests the edge from point j to
            // point i, starting with the closing edge from last to first.
            for (int i = 0, j = npoints - 1; i < npoints; j = i++)
            {
                // The first test keeps only edges that straddle the point's Y, which also
                // guarantees the divisor below is never zero.
                if ((_points[i].Y > point.Y) != (_points[j].Y > point.Y) &&
                    (point.X < (_points[j].X - _points[i].X) * (point.Y - _points[i].Y) / (_points[j].Y - _points[i].Y) + _points[i].X))
                {
                    // Each edge crossed to the right of the point flips the state; an odd count
                    // means inside.
                    inFigure = !inFigure;
                }
            }

            return inFigure;
        }

        /// <summary>
        /// Calculates the axis-aligned bounding box of this figure
        /// </summary>
        /// <returns>Axis-aligned bounds of this figure</returns>
        public SMRect GetBounds()
        {
            // Bounds cover all flattened points, so curves are bounded by their approximation
            // rather than their control points.
            return ModelGeometryHelpers.GetBoundsOfPoints(_points, 0, _points.Length - 1);
        }

        /// <summary>
        /// The <see cref="SMPathFigure"/> this is wrapping
        /// </summary>
        public SMPathFigure PathFigure { get; private set; }

        /// <summary>
        /// The collection of <see cref="FlattenedSMSegment"/> that represent this figure
        /// </summary>
        public List<FlattenedSMSegment> FlattenedSMSegments { get; private set; }
    }

    /// <summary>
    /// Wraps a <see cref="SMPathGeometry"/> for a flattened geometry calculations
    /// </summary>
    public class FlattenedSMGeometry
    {
        /// <summary>
        /// Creates an instance of <see cref="FlattenedSMGeometry"/>
        /// </summary>
        /// <param name="geometry">Geometry to calculate</param>
        public FlattenedSMGeometry(SMPathGeometry geometry)
        {
            // Building the figures below rewrites arc segments in this geometry's figures.
            PathGeometry = geometry;

            FlattenedSMFigure[] figures = new FlattenedSMFigure[geometry.Figures.Count];

            for (int i = 0; i < figures.Length; i++)
            {
                //modifies in place (ugly, I know)
                figures[i] = new FlattenedSMFigure(geometry.Figures[i]);
            }

            // Figures keep the same order as geometry.Figures.
            FlattenedSMFigures = figures.ToList();
        }

        /// <summary>
        /// The collection of flattened figures
        /// </summary>
        public List<FlattenedSMFigure> FlattenedSMFigures { get; private set; }

        /// <summary>
        /// The SMPathGeometry this is wrapping
        /// </summary>
        public SMPathGeometry PathGeometry { get; private set; }
    }
}
