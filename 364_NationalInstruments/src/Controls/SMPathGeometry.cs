using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Defines an ImageIcon path-geometry.
    /// Similar implementation with <see cref="PathGeometry"/> used as an alternative for .NET geometries
    /// in ImageIcons implementation.
    /// </summary>
    public class SMPathGeometry : ICloneable
    {
        /// <summary>
        /// Ctor. Makes list of figures from enumeration of figures, actually copying all figures.
        /// Defines <see cref="SMFillRule.EvenOdd"/> as initial <see cref="FillRule"/>.
        /// </summary>
        /// <param name="figures"></param>
        public SMPathGeometry(IEnumerable<SMPathFigure> figures)
        {
            // The figures are copied into a new list, so later changes to the source sequence do
            // not reach this geometry; the figure objects themselves are shared, not copied.
            Figures = figures.ToList();
            FillRule = SMFillRule.EvenOdd;
        }
        
        /// <summary>
        /// Gets or sets styles how is defined inside of geometry. 
        /// </summary>
        public SMFillRule FillRule { get; set; }

        /// <summary>
        /// List of Figures.
        /// </summary>
        /// <remarks>Setter is the private to not get modify entire figures collection,
        /// but getter is public to get possibility for modify figures.</remarks>
        public List<SMPathFigure> Figures { get; private set; }

        /// <summary>
        /// Returns new copy of geometry with scaled figures by given <see cref="scaleX"/> and <see cref="scaleY"/>.
        /// </summary>
        /// <param name="scaleX">horizontal scale</param>
        /// <param name="scaleY">vertical scale</param>
        /// <returns></returns>
        public SMPathGeometry Scale(float scaleX, float scaleY)
        {
            // Every figure and segment is rebuilt with scaled coordinates, so the result shares no
            // figure or segment objects with this geometry. IsClosed is copied by hand because the
            // figure constructor leaves it false.
            return new SMPathGeometry(Figures.Select(
                figure => new SMPathFigure(new SMPoint(figure.StartPoint.X * scaleX, figure.StartPoint.Y * scaleY),
                    figure.Segments.Select(segment => segment.Scale(scaleX, scaleY))){ IsClosed = figure.IsClosed}
                ).ToList()) { FillRule = FillRule };
        }

        /// <summary>
        /// Mirror with defined direction (horizontal, vertical).
        /// </summary>
        /// <param name="horizontalFlip"></param>
        /// <param name="verticalFlip"></param>
        /// <param name="origin"></param>
        /// <returns></returns>
        public SMPathGeometry Flip(bool horizontalFlip, bool verticalFlip, SMPoint origin)
        {
            // Each point is mirrored about origin through ModelGeometryHelpers.Mirror; segments
            // mirror their own points so types that store only one coordinate can handle the other
            // axis themselves.
            return new SMPathGeometry(Figures.Select(
                    figure => new SMPathFigure(ModelGeometryHelpers.Mirror(figure.StartPoint, horizontalFlip,
                            verticalFlip, origin),
                            figure.Segments.Select(segment => segment.Flip(horizontalFlip, verticalFlip, origin)))
                    { IsClosed = figure.IsClosed }
                ).ToList()) { FillRule = FillRule };
        }

        /// <summary>
        /// Makes deep copy of <see cref="SMPathGeometry"/>.
        /// </summary>
        /// <returns><see cref="SMPathGeometry"/> result of cloning</returns>
        public virtual object Clone()
        {
            // Scaling by 1 rebuilds every figure and segment, which gives a deep copy without a
            // separate copy path.
            return Scale(1.0f, 1.0f);
        }

        /// <summary>
        /// Compare
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool DeepEquals(object other)
        {
            // Throws if other is null. The exact type is compared, so a subclass instance never
            // equals a plain SMPathGeometry.
            if (other.GetType() != typeof(SMPathGeometry))
                return false;

            var otherPathGeometry = (SMPathGeometry)other;

            if (!FillRule.Equals(otherPathGeometry.FillRule))
                return false;
            
            if (Figures.Count != otherPathGeometry.Figures.Count)
                return false;

            var figureIterator = Figures.GetEnumerator();
            var otherFigureIterator = otherPathGeometry.Figures.GetEnumerator();

            // Counts are already equal here, so both enumerators run out together and no figure is
            // skipped.
            while (figureIterator.MoveNext() && otherFigureIterator.MoveNext())
            {
                var figure = figureIterator.Current;
                var otherFigure = otherFigureIterator.Current;

                // Figures are compared by order, so the same figures in a different order are not
                // equal.
                if (figure.GetType() != otherFigure.GetType())
                    return false;

                if(!SMPathFigureEquals(figure, otherFigure))
                    return false;
            }
            return true;
        }

        private bool SMPathFigureEquals(SMPathFigure pathFigure, SMPathFigure otherPathFigure)
        {
            if (pathFigure.IsClosed != otherPathFigure.IsClosed)
                return false;

            if (!pathFigure.StartPoint.Equals(otherPathFigure.StartPoint))
                return false;

            if(pathFigure.Segments.Count != otherPathFigure.Segments.Count)
                return false;

            var segmentIterator = pathFigure.Segments.GetEnumerator();
            var otherSegmentIterator = otherPathFigure.Segments.GetEnumerator();

            // Segments are compared in order; a null segment on the left side would throw here.
            while (segmentIterator.MoveNext() && otherSegmentIterator.MoveNext())
                if (!segmentIterator.Current.DeepEquals(otherSegmentIterator.Current))
                    return false;
            
            return true;
        }

        /// <summary>
        /// Converts given WindowsGeometry to instance of <see cref="SMPathGeometry"/>
        /// </summary>
        /// <param name="winGeometry">given WindowsGeometry</param>
        public SMPathGeometry(PathGeometry winGeometry)
        {
            // Only EvenOdd maps to EvenOdd; every other platform fill rule becomes Nonzero.
            FillRule = winGeometry.FillRule == System.Windows.Media.FillRule.EvenOdd ? SMFillRule.EvenOdd : SMFillRule.Nonzero;

            var figures = new List<SMPathFigure>(winGeometry.Figures.Count);
            foreach (var winFigure in winGeometry.Figures)
            {
                var segments = new List<SMPathSegment>(winFigure.Segments.Count);
                foreach (var winSegment in winFigure.Segments)
                {
                    // Single segments map one to one; poly segments expand into several segments.
                    // Any other segment type is dropped without error.
                    if (winSegment is LineSegment || winSegment is QuadraticBezierSegment
                        || winSegment is BezierSegment || winSegment is ArcSegment)
                    {
                        var segment = ConvertToSMPathSegment(winSegment);
                        segments.Add(segment);
                    }
                    else if (winSegment is PolyLineSegment || winSegment is PolyQuadraticBezierSegment
                        || winSegment is PolyBezierSegment)
                    {
                        var polySegments = ConvertToSMPathSegments(winSegment);
                        segments.AddRange(polySegments);
                    }
                }
                // The platform figure start point is converted through an implicit conversion to
                // SMPoint.
                var smFigure = new SMPathFigure(winFigure.StartPoint, segments.ToArray()){ IsClosed = winFigure.IsClosed};
                figures.Add(smFigure);
            }
            // This constructor assigns Figures directly; the copy made by the enumerable
            // constructor is not needed because the list is built here.
            Figures = figures;
        }

        /// <summary>
        /// Convert from <see cref="SMPathGeometry"/> into instance of <see cref="PathGeometry"/>.
        /// </summary>
        /// <returns>Instance of <see cref="PathGeometry"/></returns>
        public PathGeometry AsPathGeometry()
        {
            var winFigures = new List<PathFigure>(Figures.Count);
            foreach (var figure in Figures)
            {
                var winSegments = new List<PathSegment>(figure.Segments.Count);
                var startPointSegment = figure.StartPoint;
                // Horizontal and vertical segments store only one coordinate, so the running end
                // point of the previous segment supplies the other one. The order of segments
                // therefore matters.
                foreach (var segment in figure.Segments)
                {
                    SMPoint endPointSegment;
                    var winSegment = ConvertToPathSegment(segment, startPointSegment, out endPointSegment);
                    winSegments.Add(winSegment);
                    startPointSegment = endPointSegment;
                }
                var wipFigure = new PathFigure(figure.StartPoint, winSegments, figure.IsClosed);
                winFigures.Add(wipFigure);
            }

            var winGeometry = new PathGeometry(winFigures);
            
            // Every value other than EvenOdd, including Nonzero, maps to the platform Nonzero
            // rule.
            winGeometry.FillRule = FillRule == SMFillRule.EvenOdd
                ? System.Windows.Media.FillRule.EvenOdd
                : System.Windows.Media.FillRule.Nonzero;
            
            return winGeometry;
        }

        /// <summary>
        /// Converts given <see cref="winSegment"/> to a <see cref="SMPathSegment"/>.
        /// </summary>
        /// <param name="winSegment">Given winSegment to conver</param>
        /// <returns>resuling <see cref="SMPathSegment"/></returns>
        public static SMPathSegment ConvertToSMPathSegment(PathSegment winSegment)
        {
            if (winSegment is LineSegment)
            {
                var winLineSegment = (LineSegment)winSegment;
                return new SMLineSegment(winLineSegment.Point);
            }
            if (winSegment is BezierSegment)
            {
                var winCubicBezierSegment = (BezierSegment)winSegment;
                return new SMCubicBezierSegment(winCubicBezierSegment.Point1, winCubicBezierSegment.Point2,
                    winCubicBezierSegment.Point3);
            }
            if (winSegment is QuadraticBezierSegment)
            {
                var winQuadraticBezierSegment = (QuadraticBezierSegment)winSegment;
                // Platform quadratic segments always become non-smooth (Q) segments.
                return new SMQuadraticBezierSegment(false, winQuadraticBezierSegment.Point1,
                    winQuadraticBezierSegment.Point2);
            }
            if (winSegment is ArcSegment)
            {
                var winArcSegment = (ArcSegment)winSegment;
                // Size width and height are narrowed from double to float, so very precise values
                // can lose digits on conversion.
                var isClockwise = winArcSegment.SweepDirection == SweepDirection.Clockwise;
                return new SMEllipticalArcSegment(new SMPoint((float)winArcSegment.Size.Width, (float)winArcSegment.Size.Height),
                    (float)winArcSegment.RotationAngle, winArcSegment.IsLargeArc, isClockwise, winArcSegment.Point);
            }
            // Poly segment types reach this throw too, so callers must send those to
            // ConvertToSMPathSegments.
            throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture, "Unknown segment type: {0}", winSegment));
        }

        /// <summary>
        /// Convert given <see cref="winSegment"/> to collection of [ <see cref="SMPathSegment"/> ]
        /// </summary>
        /// <remarks>Only for 'Poly' type of <see cref="PathSegment"/></remarks>
        /// <param name="winSegment">given <see cref="winSegment"/> to convert</param>
        /// <returns>collection of desired <see cref="SMPathSegment"/>'s</returns>
        public static IEnumerable<SMPathSegment> ConvertToSMPathSegments(PathSegment winSegment)
        {
            if (winSegment is PolyLineSegment)
            {
                var winPolyLineSegment = (PolyLineSegment)winSegment;
                foreach (var point in winPolyLineSegment.Points)
                {
                    // Each point of a poly-line becomes its own line segment ending at that point.
                    yield return ConvertToSMPathSegment(new LineSegment(point, false));
                }
            }
            if (winSegment is PolyQuadraticBezierSegment)
            {
                var winPolyQuadraticBezierSegment = (PolyQuadraticBezierSegment)winSegment;
                var winPoints = winPolyQuadraticBezierSegment.Points;
                // Points are taken in pairs (control, end). A trailing odd point is ignored: with
                // 5 points, pairs start at 0 and 2 and point 4 is dropped.
                for (int i = 0; i < winPoints.Count - 1; i += 2)
                {
                    yield return ConvertToSMPathSegment(
                        new QuadraticBezierSegment(winPoints[i], winPoints[i + 1], false));
                }
            }
            if (winSegment is PolyBezierSegment)
            {
                var winPolyBezierSegment = (PolyBezierSegment)winSegment;
                var winPoints = winPolyBezierSegment.Points;
                // Points are taken in triples (control1, control2, end). Leftover points are
                // ignored: with 7 points, triples start at 0 and 3 and point 6 is dropped.
                for (int i = 0; i < winPoints.Count - 2; i += 3)
                {
                    yield return ConvertToSMPathSegment(
                        new BezierSegment(winPoints[i], winPoints[i + 1], winPoints[i + 2], false));
                }
            }
        }

        /// <summary>
        /// Converts SymbolModelPathSegment to the Windows PathSegment.
        /// </summary>
        /// <param name="segment">An instance of the <see cref="SMPathSegment"/></param>
        /// <param name="segmentStart">An actual start-point for the <see cref="segment"/>.</param>
        /// <param name="segmentEnd">An out variable which represents the end-point of the <see cref="segment"/>.</param>
        /// <returns>An instance of the <see cref="PathSegment"/>.</returns>
        public static PathSegment ConvertToPathSegment(SMPathSegment segment, SMPoint segmentStart, out SMPoint segmentEnd)
        {
            // public native feature of the Windows does not support so much types of the segments
            // that's why their strange returning values 

            if (segment is SMLineSegment)
            {
                var smLineSegment = (SMLineSegment)segment;
                segmentEnd = smLineSegment.EndPoint;
                return new LineSegment(new Point(smLineSegment.EndPoint.X, smLineSegment.EndPoint.Y), true);
            }
            if (segment is SMVerticalLineSegment)
            {
                var smVerticalLineSegment = (SMVerticalLineSegment)segment;
                // The vertical line keeps the running X, so its end point depends on the segment
                // before it.
                segmentEnd = new Point(segmentStart.X, smVerticalLineSegment.EndY);
                return new LineSegment(new Point(segmentStart.X, smVerticalLineSegment.EndY), true);
            }
            if (segment is SMHorizontalLineSegment)
            {
                var smHorizontalLineSegment = (SMHorizontalLineSegment)segment;
                // The horizontal line keeps the running Y, so its end point depends on the segment
                // before it.
                segmentEnd = new Point(smHorizontalLineSegment.EndX, segmentStart.Y);
                return new LineSegment(new Point(smHorizontalLineSegment.EndX, segmentStart.Y), true);
            }
            if (segment is SMCubicBezierSegment)
            {
                var smCubicBezierSegment = (SMCubicBezierSegment)segment;
                segmentEnd = smCubicBezierSegment.EndPoint;
                // A smooth cubic keeps ControlPoint1 as the invalid marker point, and it is passed
                // to the platform as it stands.
                return new BezierSegment((Point)smCubicBezierSegment.ControlPoint1,
                    smCubicBezierSegment.ControlPoint2, smCubicBezierSegment.EndPoint, true);
            }
            if (segment is SMQuadraticBezierSegment)
            {
                        var smQuadraticBezierSegment = (SMQuadraticBezierSegment) segment;

                segmentEnd = smQuadraticBezierSegment.EndPoint;
                return new QuadraticBezierSegment((Point)smQuadraticBezierSegment.ControlPoint,
                    (Point)smQuadraticBezierSegment.EndPoint, true);
            }
            if (segment is SMEllipticalArcSegment)
            {
                var smEllipticalArcSegment = (SMEllipticalArcSegment)segment;
                var sweepDirection = SweepDirection.Clockwise;
                if (!smEllipticalArcSegment.IsClockwise)
                    sweepDirection = SweepDirection.Counterclockwise;

                segmentEnd = smEllipticalArcSegment.EndPoint;
                // Every produced segment is stroked (the last argument is true).
                return new ArcSegment((Point)smEllipticalArcSegment.EndPoint, new Size(smEllipticalArcSegment.Size.X, smEllipticalArcSegment.Size.Y),
                    smEllipticalArcSegment.RotationAngle, smEllipticalArcSegment.IsLarge,
                    sweepDirection, true);
            }
            // Any new SMPathSegment subtype must get a branch here, or converting a geometry that
            // holds it throws.
            throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture, "Unknown segment type: {0}", segment));
        }
    }
}
