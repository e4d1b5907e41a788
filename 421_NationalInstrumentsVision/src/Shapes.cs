// Written for the build: the shapes of a region of interest (points, lines, rectangles, ovals, annuli and polygons)
// that the analysis assembly names and no part declares. Only the members its callers use, with value equality.
using System;
using System.Collections.ObjectModel;
using System.Globalization;

namespace NationalInstruments.Vision
{
    /// <summary>The base of every shape that a contour of a <see cref="Roi"/> holds.</summary>
    [Serializable]
    public abstract class Shape
    {
        /// <summary>
        /// Uses the current culture, so ToString output depends on the thread's locale: 1.5 prints
        /// as "1,5" under a culture with a decimal comma.
        /// </summary>
        internal static string Format(double value)
        {
            return value.ToString(CultureInfo.CurrentCulture);
        }
    }

    /// <summary>A point.</summary>
    [Serializable]
    public sealed class PointContour : Shape
    {
        private double _x;
        private double _y;

        public PointContour()
        {
        }

        public PointContour(double x, double y)
        {
            _x = x;
            _y = y;
        }

        public double X
        {
            get { return _x; }
            set { _x = value; }
        }

        public double Y
        {
            get { return _y; }
            set { _y = value; }
        }

        /// <summary>
        /// Exact == comparison of the doubles, with no tolerance: a point at 0.1 + 0.2 doesn't
        /// equal one at 0.3.
        /// </summary>
        public bool Equals(PointContour other)
        {
            return other != null && _x == other._x && _y == other._y;
        }

        public override bool Equals(object obj)
        {
            return obj is PointContour && Equals((PointContour)obj);
        }

        public override int GetHashCode()
        {
            // The shift keeps swapped coordinates apart: plain XOR would hash (1, 2) and (2, 1)
            // alike.
            return _x.GetHashCode() ^ (_y.GetHashCode() << 1);
        }

        public override string ToString()
        {
            return "PointContour: X=" + Format(_x) + ", Y=" + Format(_y);
        }
    }

    /// <summary>A line from a start point to an end point.</summary>
    [Serializable]
    public sealed class LineContour : Shape
    {
        private PointContour _start;
        private PointContour _end;

        public LineContour()
            : this(new PointContour(), new PointContour())
        {
        }

        /// <summary>
        /// The constructor goes through the setters, so a null start or end throws
        /// ArgumentNullException named "value", not "start" or "end".
        /// </summary>
        public LineContour(PointContour start, PointContour end)
        {
            Start = start;
            End = end;
        }

        public PointContour Start
        {
            get { return _start; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                // The point is held by reference, so changing its X or Y afterwards moves this
                // line too.
                _start = value;
            }
        }

        public PointContour End
        {
            get { return _end; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _end = value;
            }
        }

        public bool Equals(LineContour other)
        {
            // _start and _end can't be null because every write goes through the checking setters,
            // so these calls need no null checks of their own.
            return other != null && _start.Equals(other._start) && _end.Equals(other._end);
        }

        public override bool Equals(object obj)
        {
            return obj is LineContour && Equals((LineContour)obj);
        }

        public override int GetHashCode()
        {
            // Shifting the end's hash by 2 makes a line and its reverse hash differently in most
            // cases.
            return _start.GetHashCode() ^ (_end.GetHashCode() << 2);
        }

        public override string ToString()
        {
            return "LineContour: Start=" + _start + ", End=" + _end;
        }
    }

    /// <summary>An upright rectangle given by its top-left corner, width and height.</summary>
    [Serializable]
    public class RectangleContour : Shape
    {
        /// <summary>The empty rectangle, which the operations read as the whole image.</summary>
        public static readonly RectangleContour None = new RectangleContour();

        private double _left;
        private double _top;
        private double _width;
        private double _height;

        public RectangleContour()
        {
        }

        /// <summary>
        /// Width and height are stored as given; zero or negative sizes aren't rejected.
        /// </summary>
        public RectangleContour(double left, double top, double width, double height)
        {
            _left = left;
            _top = top;
            _width = width;
            _height = height;
        }

        public double Left
        {
            get { return _left; }
            set { _left = value; }
        }

        public double Top
        {
            get { return _top; }
            set { _top = value; }
        }

        public double Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public double Height
        {
            get { return _height; }
            set { _height = value; }
        }

        public bool Equals(RectangleContour other)
        {
            // The GetType check means an OvalContour never equals a RectangleContour with the same
            // bounds, though both pass as a RectangleContour argument.
            return other != null && other.GetType() == GetType() && _left == other._left && _top == other._top
                && _width == other._width && _height == other._height;
        }

        public override bool Equals(object obj)
        {
            // The as cast yields null for any other type, which the method above turns into false.
            return Equals(obj as RectangleContour);
        }

        public override int GetHashCode()
        {
            // Each field gets its own shift so equal values in different fields don't cancel out
            // in the XOR.
            return _left.GetHashCode() ^ (_top.GetHashCode() << 1) ^ (_width.GetHashCode() << 2) ^ (_height.GetHashCode() << 3);
        }

        public override string ToString()
        {
            // GetType().Name lets OvalContour reuse this text and print as "OvalContour: ...".
            return GetType().Name + ": Left=" + Format(_left) + ", Top=" + Format(_top) + ", Width=" + Format(_width) + ", Height=" + Format(_height);
        }
    }

    /// <summary>An oval given by its bounding rectangle.</summary>
    [Serializable]
    public sealed class OvalContour : RectangleContour
    {
        /// <summary>
        /// Adds no members: storage, equality and text all come from RectangleContour, and Roi
        /// tells it apart only by its runtime type.
        /// </summary>
        public OvalContour()
        {
        }

        public OvalContour(double left, double top, double width, double height)
            : base(left, top, width, height)
        {
        }
    }

    /// <summary>An annulus: the part of a ring between two radii and two angles (degrees) around a center.</summary>
    [Serializable]
    public sealed class AnnulusContour : Shape
    {
        private PointContour _center;
        private double _innerRadius;
        private double _outerRadius;
        private double _startAngle;
        private double _endAngle;

        public AnnulusContour()
            : this(new PointContour(), 0, 0, 0, 0)
        {
        }

        /// <summary>
        /// Only the center is checked for null; radii and angles are stored as given, so an inner
        /// radius larger than the outer one is accepted.
        /// </summary>
        public AnnulusContour(PointContour center, double innerRadius, double outerRadius, double startAngle, double endAngle)
        {
            Center = center;
            _innerRadius = innerRadius;
            _outerRadius = outerRadius;
            _startAngle = startAngle;
            _endAngle = endAngle;
        }

        public PointContour Center
        {
            get { return _center; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _center = value;
            }
        }

        public double InnerRadius
        {
            get { return _innerRadius; }
            set { _innerRadius = value; }
        }

        public double OuterRadius
        {
            get { return _outerRadius; }
            set { _outerRadius = value; }
        }

        public double StartAngle
        {
            get { return _startAngle; }
            set { _startAngle = value; }
        }

        public double EndAngle
        {
            get { return _endAngle; }
            set { _endAngle = value; }
        }

        public bool Equals(AnnulusContour other)
        {
            return other != null && _center.Equals(other._center) && _innerRadius == other._innerRadius
                && _outerRadius == other._outerRadius && _startAngle == other._startAngle && _endAngle == other._endAngle;
        }

        public override bool Equals(object obj)
        {
            return obj is AnnulusContour && Equals((AnnulusContour)obj);
        }

        public override int GetHashCode()
        {
            // The center's hash already mixes X and Y, and the four doubles get shifts of 0 to 3
            // so that equal radii or equal angles don't simply cancel.
            return _center.GetHashCode() ^ _innerRadius.GetHashCode() ^ (_outerRadius.GetHashCode() << 1)
                ^ (_startAngle.GetHashCode() << 2) ^ (_endAngle.GetHashCode() << 3);
        }

        public override string ToString()
        {
            return "AnnulusContour: Center=" + _center + ", InnerRadius=" + Format(_innerRadius) + ", OuterRadius=" + Format(_outerRadius)
                + ", StartAngle=" + Format(_startAngle) + ", EndAngle=" + Format(_endAngle);
        }
    }

    /// <summary>The base of the contours that are a list of points.</summary>
    [Serializable]
    public abstract class OpenClosedContour : Shape
    {
        /// <summary>
        /// Starts as an empty collection, which PolygonContour(points) replaces with the caller's
        /// own collection.
        /// </summary>
        internal Collection<PointContour> _points = new Collection<PointContour>();

        public Collection<PointContour> Points
        {
            // Returns the live collection, so adding or removing points through it changes the
            // shape in place.
            get { return _points; }
        }
    }

    /// <summary>A closed polygon through its points.</summary>
    [Serializable]
    public sealed class PolygonContour : OpenClosedContour
    {

        public PolygonContour()
        {
        }

        /// <summary>
        /// The given collection itself is stored, so later edits the caller makes to it show
        /// through Points.
        /// </summary>
        public PolygonContour(Collection<PointContour> points)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }
            _points = points;
        }

        public override string ToString()
        {
            // Gives only the point count, not the points; PolygonContour defines no Equals, so two
            // polygons compare by reference.
            return "PolygonContour: Points=" + _points.Count.ToString(CultureInfo.CurrentCulture);
        }
    }
}
