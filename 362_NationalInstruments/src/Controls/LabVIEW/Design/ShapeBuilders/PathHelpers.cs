/*
 * Provides geometry helpers for the designer's path shapes, built on WPF PathGeometry, PathFigure
 * and PathSegment. It can nudge, split, smooth, flip, clone and transform segments, and convert
 * ellipses, rounded rectangles and arcs into Bezier figures. Its main flow is the area operations
 * (union, subtraction, intersection). Each selected element is turned into a cloned geometry in
 * container coordinates with every figure closed, and wrapped in FlattenedGeometry. The segments
 * are split wherever two geometries cross, and each segment is kept or dropped by testing its
 * midpoint against the other geometries. The kept segments are chained end to end into figures.
 * MakePath instead joins all selected figures into one path, and both operations replace the
 * selection with a new Path model inside undoable transactions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.Designer;

namespace NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders
{
	/// <summary>
	/// Holds only static members; the private constructor below stops anyone from creating an
	/// instance.
	/// </summary>
	public sealed class PathHelpers
	{
        /// <summary>
        /// SmoothBeziers places each new control point this fraction of the start-to-end distance
        /// away from the join point; for example, endpoints 100 apart give control points 20 from
        /// the join.
        /// </summary>
        private const double PivotLengthFraction = 0.2;
        /// <summary>
        /// Passed to GatherSegmentsWithProperty for union: a segment is kept only when its midpoint
        /// lies outside every other geometry.
        /// </summary>
        private const int SegmentIsNotContainedByAnyOtherGeomProperty = 1;
        /// <summary>
        /// Passed to GatherSegmentsWithProperty for intersection: a segment is kept only when its
        /// midpoint lies inside every other geometry.
        /// </summary>
        private const int SegmentIsContainedByAllOtherFigures = 2;
        /// <summary>
        /// Minimum change in direction, in radians, that FlattenBezier needs before it keeps
        /// another sample point.
        /// </summary>
        private const double MinAngleChange = 0.05;
        /// <summary>
        /// ConvertEllipseToBeziers places each quadrant's control points this fraction of the width
        /// or height in from the bounding-box corner.
        /// </summary>
        private const double EllipseRatio = 0.225;

        /// <summary>
        /// Private constructor, so the class can only be used through its static members.
        /// </summary>
        private PathHelpers()
        {
        }

        /// <summary>
        /// Returns a new point; Point is a value type, so the argument itself is left as it was.
        /// </summary>
        public static Point ShiftPoint(Point p, double x, double y)
        {
            return new Point(p.X + x, p.Y + y);
        }
        /// <summary>
        /// Moves every point stored in the segment by (x, y) in place; poly segments and any other
        /// type raise ArgumentException. The segment's start comes from the previous segment or the
        /// figure, so it does not move here.
        /// </summary>
        public static void ShiftSegment(PathSegment segment, double x, double y)
        {
            if (segment is QuadraticBezierSegment)
            {
                Point p = ((QuadraticBezierSegment)segment).Point1;
                ((QuadraticBezierSegment)segment).Point1 = ShiftPoint(p, x, y);
                p = ((QuadraticBezierSegment)segment).Point2;
                ((QuadraticBezierSegment)segment).Point2 = ShiftPoint(p, x, y);
            }
            else if (segment is BezierSegment)
            {
                Point p = ((BezierSegment)segment).Point1;
                ((BezierSegment)segment).Point1 = ShiftPoint(p, x, y);
                p = ((BezierSegment)segment).Point2;
                ((BezierSegment)segment).Point2 = ShiftPoint(p, x, y);
                p = ((BezierSegment)segment).Point3;
                ((BezierSegment)segment).Point3 = ShiftPoint(p, x, y);
            }
            else if (segment is LineSegment)
            {
                Point p = ((LineSegment)segment).Point;
                ((LineSegment)segment).Point = ShiftPoint(p, x, y);
            }
            else if (segment is ArcSegment)
            {
                Point p = ((ArcSegment)segment).Point;
                ((ArcSegment)segment).Point = ShiftPoint(p, x, y);
            }
            else
            {
                throw new ArgumentException("Unknown segment type");
            }
        }
        /// <summary>
        /// Splits segment segmentIndex of figure figureIndex at pointClicked, so the path gains a
        /// new editable vertex there; path.Data must be a PathGeometry.
        /// </summary>
        public static void AddPointToPath(Path path, Point pointClicked, int figureIndex, int segmentIndex)
        {
            // The cast uses 'as', so a Data value that is not a PathGeometry fails here when
            // Figures is read.
            PathFigure pf = (path.Data as PathGeometry).Figures[figureIndex];
            if (segmentIndex > pf.Segments.Count)
            {
                throw new ArgumentException("The segment index is out of bounds");
            }
            PathSegment ps = pf.Segments[segmentIndex];
            int nextSegmentIndex = segmentIndex;
            nextSegmentIndex++;
            // For Bezier curves, Split finds the curve parameter nearest the click and returns two
            // halves; the first half replaces the original and the second is inserted right after
            // it.
            if (ps is QuadraticBezierSegment)
            {
                PathSegment[] ns = Split(ps, GetStartOfSegment(pf, segmentIndex), pointClicked);
                pf.Segments[segmentIndex] = ns[0];
                pf.Segments.Insert(nextSegmentIndex, ns[1]);
            }
            else if (ps is BezierSegment)
            {
                PathSegment[] ns = Split(ps, GetStartOfSegment(pf, segmentIndex), pointClicked);
                pf.Segments[segmentIndex] = ns[0];
                pf.Segments.Insert(nextSegmentIndex, ns[1]);
            }
            else if (ps is LineSegment)
            {
                // For a line, the existing segment is cut short to end at the click, and a new
                // line from the click to the old end point is inserted after it.
                LineSegment ls = new LineSegment();
                ls.Point = (ps as LineSegment).Point;
                (ps as LineSegment).Point = pointClicked;
                pf.Segments.Insert(nextSegmentIndex, ls);
            }
            else if (ps is ArcSegment)
            {
                // For an arc, the copy keeps the large-arc flag and sweep direction and takes the
                // old end point, while the original now ends at the click.
                ArcSegment seg = new ArcSegment();
                seg.IsLargeArc = (ps as ArcSegment).IsLargeArc;
                seg.SweepDirection = (ps as ArcSegment).SweepDirection;
                seg.Point = (ps as ArcSegment).Point;
                (ps as ArcSegment).Point = pointClicked;
                pf.Segments.Insert(nextSegmentIndex, seg);
            }
            else if (ps is PolyBezierSegment)
            {
                // For a poly Bezier, the copy receives all of the original's points plus the
                // click, and it is inserted after the original, which is not changed.
                PolyBezierSegment polyBezier = new PolyBezierSegment();
                foreach (Point p in (ps as PolyBezierSegment).Points)
                {
                    polyBezier.Points.Add(p);
                }
                polyBezier.Points.Add(pointClicked);
                pf.Segments.Insert(nextSegmentIndex, polyBezier);
            }
            else
            {
                throw new ArgumentException("Unknown segment type");
            }
        }

        /// <summary>
        /// Makes two cubic segments join smoothly at cbs1.Point3. Both inner control points are set
        /// on a line through the join that runs parallel to the line from startPoint to cbs2's end.
        /// Example: start (0,0), end (100,0), join (50,30) give pivotLen 20, so cbs1.Point2 becomes
        /// (30,30) and cbs2.Point1 becomes (70,30).
        /// </summary>
        public static void SmoothBeziers(Point startPoint, BezierSegment cbs1, BezierSegment cbs2)
        {
            // The overall direction runs from startPoint to cbs2's end point, so the join point
            // itself does not affect the angle.
            Point endPoint = cbs2.Point3, cp1 = new Point(), cp2 = new Point();

            double joinX = cbs1.Point3.X, joinY = cbs1.Point3.Y;
            // Slope is NaN only for 0/0, meaning both points coincide. A vertical line gives
            // ±infinity, and Atan turns that into ±π/2, so the X offset becomes almost zero.
            double slope = Slope(startPoint, endPoint);
            double dist = Distance(startPoint, endPoint);

            // If the start point and endpoint are at the same position
            // this method cannot be used
            if (double.IsNaN(slope))
            {
                return;
            }

            // Only the size of each offset is kept from the trigonometry; the signs are chosen
            // below from the relative positions of the endpoints.
            double angle = Math.Atan(slope);
            double pivotLen = dist * PivotLengthFraction;
            double cpdeltaY = pivotLen * Math.Sin(angle);
            double cpdeltaX = pivotLen * Math.Cos(angle);
            cpdeltaY = Math.Abs(cpdeltaY);
            cpdeltaX = Math.Abs(cpdeltaX);
            // Find control points using the pivot and cp length


            if (startPoint.X < endPoint.X)
            {
                // Each axis is handled separately: cp1 is moved back toward the start side and cp2
                // forward toward the end side, so the two control points sit on opposite sides of
                // the join.
                cp1.X = joinX - cpdeltaX;
                cp2.X = joinX + cpdeltaX;
            }
            else
            {
                cp1.X = joinX + cpdeltaX;
                cp2.X = joinX - cpdeltaX;
            }

            if (startPoint.Y < endPoint.Y)
            {
                cp1.Y = joinY - cpdeltaY;
                cp2.Y = joinY + cpdeltaY;
            }
            else
            {
                cp1.Y = joinY + cpdeltaY;
                cp2.Y = joinY - cpdeltaY;
            }
            // Only the inner control points change; the outer control points and all endpoints
            // keep their values.
            cbs1.Point2 = cp1;
            cbs2.Point1 = cp2;
        }
        /// <summary>
        /// Same as the cubic overload, but the join is qbs1.Point2 and each segment's single
        /// control point (Point1) is moved onto the line through the join.
        /// </summary>
        public static void SmoothBeziers(Point startPoint, QuadraticBezierSegment qbs1, QuadraticBezierSegment qbs2)
        {
            Point endPoint = qbs2.Point2, cp1 = new Point(), cp2 = new Point();

            double joinX = qbs1.Point2.X, joinY = qbs1.Point2.Y;
            double slope = Slope(startPoint, endPoint);
            double dist = Distance(startPoint, endPoint);

            // If the start point and endpoint are at the same position
            // this method cannot be used
            if (double.IsNaN(slope))
            {
                return;
            }

            double angle = Math.Atan(slope);
            double pivotLen = dist * PivotLengthFraction;
            double cpdeltaY = pivotLen * Math.Sin(angle);
            double cpdeltaX = pivotLen * Math.Cos(angle);
            cpdeltaY = Math.Abs(cpdeltaY);
            cpdeltaX = Math.Abs(cpdeltaX);
            // Find control points using the pivot and cp length


            if (startPoint.X < endPoint.X)
            {
                cp1.X = joinX - cpdeltaX;
                cp2.X = joinX + cpdeltaX;
            }
            else
            {
                cp1.X = joinX + cpdeltaX;
                cp2.X = joinX - cpdeltaX;
            }

            if (startPoint.Y < endPoint.Y)
            {
                cp1.Y = joinY - cpdeltaY;
                cp2.Y = joinY + cpdeltaY;
            }
            else
            {
                cp1.Y = joinY + cpdeltaY;
                cp2.Y = joinY - cpdeltaY;
            }
            qbs1.Point1 = cp1;
            qbs2.Point1 = cp2;
        }

        /// <summary>
        /// Euclidean distance; zero when the points are equal.
        /// </summary>
        public static double Distance(Point p1, Point p2)
        {
            return Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));
        }

        // Slope between two points
        public static double Slope(Point p1, Point p2)
        {
            // Dividing by the X difference gives ±infinity for a vertical pair and NaN when both
            // points are equal; callers check for NaN.
            return (p1.Y - p2.Y) / (p1.X - p2.X);
        }

        /// <summary>
        /// Uses a zero offset, so the new segment has the same coordinates as the original.
        /// </summary>
        public static PathSegment ClonePathSegment(PathSegment segment)
        {
            return CloneSegment(segment, new Point(0, 0));
        }

        /// <summary>
        /// For poly segments the end is the last entry in Points, so an empty Points collection
        /// fails with an index exception.
        /// </summary>
        public static Point GetEndOfSegment(PathSegment segment)
        {
            if (segment is QuadraticBezierSegment)
            {
                return ((QuadraticBezierSegment)segment).Point2;
            }
            else if (segment is BezierSegment)
            {
                return ((BezierSegment)segment).Point3;
            }
            else if (segment is LineSegment)
            {
                return ((LineSegment)segment).Point;
            }
            else if (segment is ArcSegment)
            {
                return ((ArcSegment)segment).Point;
            }
            else if (segment is PolyLineSegment)
            {
                int lastIndex = ((PolyLineSegment)segment).Points.Count - 1;
                return ((PolyLineSegment)segment).Points[lastIndex];
            }
            else if (segment is PolyBezierSegment)
            {
                int lastIndex = ((PolyBezierSegment)segment).Points.Count - 1;
                return ((PolyBezierSegment)segment).Points[lastIndex];
            }
            else
            {
                throw new ArgumentException("Unknown segment type");
            }
        }

        /// <summary>
        /// Poly segments do not replace their last point; the new point is appended. FlipSegment
        /// relies on this.
        /// </summary>
        public static void SetEndOfSegment(PathSegment segment, Point p)
        {
            if (segment is QuadraticBezierSegment)
            {
                ((QuadraticBezierSegment)segment).Point2 = p;
            }
            else if (segment is BezierSegment)
            {
                ((BezierSegment)segment).Point3 = p;
            }
            else if (segment is LineSegment)
            {
                ((LineSegment)segment).Point = p;
            }
            else if (segment is ArcSegment)
            {
                ((ArcSegment)segment).Point = p;
            }
            else if (segment is PolyLineSegment)
            {
                ((PolyLineSegment)segment).Points.Add(p);
            }
            else if (segment is PolyBezierSegment)
            {
                ((PolyBezierSegment)segment).Points.Add(p);
            }
            else
            {
                throw new ArgumentException("Unknown segment type");
            }
        }

        /// <summary>
        /// A segment's start is the previous segment's end, or the figure's StartPoint for index 0
        /// or any negative index; only the path's first figure is used.
        /// </summary>
        public static Point GetStartOfSegment(Path path, int segIndex)
        {
            PathFigure figure = GetPathFigure(path);

            if (segIndex <= 0)
            {
                return figure.StartPoint;
            }
            return GetEndOfSegment(figure.Segments[segIndex - 1]);
        }

        /// <summary>
        /// Same rule as above, applied to a given figure rather than a Path's first figure.
        /// </summary>
        public static Point GetStartOfSegment(PathFigure onpf, int segIndex)
        {
            if (segIndex <= 0)
            {
                return onpf.StartPoint;
            }
            return GetEndOfSegment(onpf.Segments[segIndex - 1]);
        }

        /// <summary>
        /// Accepts Data as a PathGeometry or as a GeometryGroup, and returns only the first figure
        /// of the geometry found.
        /// </summary>
        public static PathFigure GetPathFigure(Path path)
        {
			PathGeometry geometry = null;
		    if (path.Data is PathGeometry)
		    {
		        geometry = (PathGeometry)path.Data;
		    }
		    else if( (path.Data is GeometryGroup))
		    {
		        // Assume the path geometry is the first of a group
		        var group = (GeometryGroup) path.Data;
                // FirstOrDefault returns null when the group has no PathGeometry child.
                geometry = (PathGeometry)group.Children.FirstOrDefault(o => o is PathGeometry);
		    }


            // An empty figure list is reported below as ArgumentException rather than as an index
            // error.
            PathFigureCollection figures = geometry.Figures;
			
            if (figures.Count == 0)
            {
                throw new ArgumentException("empty path");
            }
            return figures[0];
        }

        /// <summary>
        /// Same lookup as GetPathFigure, but it returns the whole geometry, or null when Data is
        /// neither of the two types.
        /// </summary>
        public static PathGeometry GetPathGeometry(Path path)
        {
            PathGeometry geometry = null;

            if (path.Data is PathGeometry)
            {
                geometry = (PathGeometry)path.Data;
            }
            else if ((path.Data is GeometryGroup))
            {
                // Assume the path geometry is the first of a group
                var group = (GeometryGroup)path.Data;
                geometry = (PathGeometry)group.Children.FirstOrDefault(o => o is PathGeometry);
            }

            return geometry;
        }

        /// <summary>
        /// Returns the polar form packed into a Point: X is the angle in radians in [0, 2π), Y is
        /// the distance from newOrigin. Example: an offset of (1,-1) gives X = 7π/4 and Y = √2.
        /// </summary>
        public static Point CartesianToPolar(Point p, Point newOrigin)
        {
            // Measures the point relative to newOrigin before the angle is worked out.
            p = new Point(p.X - newOrigin.X, p.Y - newOrigin.Y);

            double angle, magnitude = Math.Sqrt(p.X * p.X + p.Y * p.Y);

            // For points to the right, Atan is already correct. Adding 2π in the negative-Y case
            // keeps the angle in [0, 2π) rather than letting it go below zero.
            if (p.X > 0)
            {
                if (p.Y < 0)
                {
                    angle = Math.Atan(p.Y / p.X) + 2 * Math.PI;

                    return new Point(angle, magnitude);
                }
                
                angle = Math.Atan(p.Y / p.X);
                
                return new Point(angle, magnitude);
            }
            
            // For points to the left, Atan gives a result in (-π/2, π/2), so π is added to move it
            // into the correct half-plane.
            if (p.X < 0)
            {
                angle = Math.Atan(p.Y / p.X) + Math.PI;

                return new Point(angle, magnitude);
            }
            

            // When X is zero, Atan would divide by zero, so straight down the positive Y axis is
            // fixed at π/2 and the negative Y axis at 3π/2.
            if (p.Y > 0)
            {
                angle = Math.PI / 2;

                return new Point(angle, magnitude);
            }
            
            if (p.Y < 0)
            {
                angle = 3 * Math.PI / 2;

                return new Point(angle, magnitude);
            }
            
            // A point equal to the origin has no direction, so it gets angle 0 and magnitude 0.
            angle = 0;

            return new Point(angle, magnitude);
        }

        /// <summary>
        /// Reverses CartesianToPolar: angle in radians, measured from +X toward +Y, at the given
        /// radius from origin.
        /// </summary>
        public static Point PolarToCartesian(double angle, double radius, Point origin)
        {
            double Y = radius * Math.Sin(angle);
            double X = radius * Math.Cos(angle);

            return new Point(origin.X + X, origin.Y + Y);
        }

        /// <summary>
        /// Returns the 1-based position of p among the segment's stored points, or -1 when there is
        /// no exact match. For example, a cubic whose Point2 equals p gives 2. PolyBezier and
        /// PolyQuadratic segments are not searched and always give -1.
        /// </summary>
        public static int PathSegmentContainsPoint(PathSegment segment, Point p)
        {
            if (segment is LineSegment)
            {
                if (p.Equals(((LineSegment)segment).Point))
                {
                    return 1;
                }
            }
            else if (segment is ArcSegment)
            {
                if (p.Equals(((ArcSegment)segment).Point))
                {
                    return 1;
                }
            }
            else if (segment is QuadraticBezierSegment)
            {
                if (p.Equals(((QuadraticBezierSegment)segment).Point1))
                {
                    return 1;
                }
                if (p.Equals(((QuadraticBezierSegment)segment).Point2))
                {
                    return 2;
                }
            }
            else if (segment is BezierSegment)
            {
                if (p.Equals(((BezierSegment)segment).Point1))
                {
                    return 1;
                }
                if (p.Equals(((BezierSegment)segment).Point2))
                {
                    return 2;
                }
                if (p.Equals(((BezierSegment)segment).Point3))
                {
                    return 3;
                }
            }
            else if (segment is PolyLineSegment)
            {
                // Numbering starts at 1 so that -1 can be kept for "not found".
                int count = 1;
                foreach (Point pt in ((PolyLineSegment)segment).Points)
                {
                    if (p.Equals(pt))
                    {
                        return count;
                    }
                    count++;
                }
            }

            return -1;
        }

        /// <summary>
        /// UnionArea, SubtractArea and IntersectArea run on the active selection of the edit site
        /// that holds el.
        /// </summary>
        public static void UnionArea(DependencyObject el)
        {
            AreaOperation(el, AreaOP.UNION);
        }

        public static void SubtractArea(DependencyObject el)
        {
            AreaOperation(el, AreaOP.SUBTRACTION);
        }

        public static void IntersectArea(DependencyObject el)
        {
            AreaOperation(el, AreaOP.INTERSECTION);
        }

        /// <summary>
        /// Gives the new path its own DoubleCollection instead of the instance held by the source
        /// shape; null stays null.
        /// </summary>
        private static DoubleCollection CopyCollection(DoubleCollection collection)
        {
            if (collection == null)
            {
                return null;
            }
            DoubleCollection collectionCopy = new DoubleCollection();
            collectionCopy.AddRange(collection);
            return collectionCopy;
        }

        /// <summary>
        /// These three overloads take the elements directly instead of reading the active
        /// selection.
        /// </summary>
        public static void UnionAreaOnSelection(IEnumerable<FrameworkElement> selectionList)
        {
            AreaOperationOnElements(selectionList, AreaOP.UNION);
        }

        public static void SubtractAreaOnSelection(IEnumerable<FrameworkElement> selectionList)
        {
            AreaOperationOnElements(selectionList, AreaOP.SUBTRACTION);
        }

        public static void IntersectAreaOnSelection(IEnumerable<FrameworkElement> selectionList)
        {
            AreaOperationOnElements(selectionList, AreaOP.INTERSECTION);
        }

        /// <summary>
        /// Finds the user-interface service through the edit site's composition container and
        /// applies the operation to the views of the selected items; an empty selection does
        /// nothing.
        /// </summary>
        private static void AreaOperation(DependencyObject el, AreaOP areaOP)
        {
            var site = DocumentEditSite.GetEditSite(el);
            var exportProvider = site.Host.CompositionContainer as ExportProvider;
            var ui = exportProvider.GetExportedValue<IUserInterface>();

            // Select is deferred, so each enumeration of selectionList reads ui.ActiveSelection
            // again.
            var selectionList = ui.ActiveSelection.Select(item => item.View);

            if (!selectionList.Any())
            {
                return;
            }

            AreaOperationOnElements(selectionList, areaOP);
        }

        /// <summary>
        /// Replaces the selected elements with one Path holding the result of the area operation,
        /// styled like the first selected Shape or arc. For subtraction, the first element in the
        /// selection is the base and all the others are removed from it.
        /// </summary>
        private static void AreaOperationOnElements(IEnumerable<FrameworkElement> selectionList, AreaOP areaOP)
        {
            // Default style, used when no selected element is a Shape or an arc-bearing element.
            Brush theFill = new SolidColorBrush(Colors.White);
            double theOpacity = 1;
            Brush theStroke = new SolidColorBrush(Colors.Black);
            DoubleCollection theStrokeDashArray = null;
            PenLineCap theStrokeDashCap = PenLineCap.Flat;
            double theStrokeDashOffset = 0.0;
            PenLineCap theStrokeEndLineCap = PenLineCap.Flat;
            PenLineJoin theStrokeLineJoin = PenLineJoin.Bevel;
            double theStrokeMiterLimit = 0.0;
            PenLineCap theStrokeStartLineCap = PenLineCap.Flat;
            double theStrokeThickness = 1;

            // Only the first element that can supply style values is used; the breaks stop the
            // loop once one is found.
            foreach (var sender in selectionList)
            {
                if (sender is Shape)
                {
                    var shape = (Shape)sender;
                    theFill = shape.Fill;
                    theOpacity = shape.Opacity;
                    theStroke = shape.Stroke;
                    theStrokeDashArray = CopyCollection(shape.StrokeDashArray);
                    theStrokeDashCap = shape.StrokeDashCap;
                    theStrokeDashOffset = shape.StrokeDashOffset;
                    theStrokeEndLineCap = shape.StrokeEndLineCap;
                    theStrokeLineJoin = shape.StrokeLineJoin;
                    theStrokeMiterLimit = shape.StrokeMiterLimit;
                    theStrokeStartLineCap = shape.StrokeStartLineCap;
                    theStrokeThickness = shape.StrokeThickness;
                    break;
                }
                // A Panel supplies style only when ArcOrPanelAsArc finds an LVArc child in it;
                // otherwise the loop moves on to the next element.
                if (sender is LVArc || sender is Panel)
                {
                    var arc = ArcOrPanelAsArc(sender);
                    if (arc != null)
                    {
                        theFill = arc.Fill;
                        theOpacity = arc.Opacity;
                        theStroke = arc.Stroke;
                        theStrokeDashArray = CopyCollection(arc.StrokeDashArray);
                        theStrokeDashCap = arc.StrokeDashCap;
                        theStrokeDashOffset = arc.StrokeDashOffset;
                        theStrokeEndLineCap = arc.StrokeEndLineCap;
                        theStrokeLineJoin = arc.StrokeLineJoin;
                        theStrokeMiterLimit = arc.StrokeMiterLimit;
                        theStrokeStartLineCap = arc.StrokeStartLineCap;
                        theStrokeThickness = arc.StrokeThickness;
                        break;
                    }
                }
            }

            // First pass: turns each selected element into a PathGeometry in the parent panel's
            // coordinates.
            List<PathGeometry> geomList = new List<PathGeometry>();
            //Convert the selection into the geometry objects so we can area op them
            foreach (var fe in selectionList)
            {
                // The element's top-left inside its parent panel; the cloned figures are later
                // shifted by this amount so that all geometries share one coordinate space.
                Point origin = GetGeometryOrigin(fe);
                PathGeometry geom = null;
                if (fe is Path)
                {
                    geom = ((Path)fe).Data as PathGeometry;
                    // ApplyTransform changes the points of the Data geometry itself; it does not
                    // work on a copy.
                    if (((Path) fe).GeometryTransform != null)
                    {
                        ApplyTransform(geom, ((Path)fe).GeometryTransform);
                    }
                }
                else if (fe is LVArc)
                {
                    geom = ((LVArc)fe).Data as PathGeometry;
                }
                else if (fe is Ellipse)
                {
                    PathFigure pf = ConvertEllipseToBeziers(((Ellipse)fe).ActualWidth, ((Ellipse)fe).ActualHeight);
                    geom = new PathGeometry();
                    geom.Figures.Add(pf);
                }
				else if(fe is Panel)
				{
					// For a Panel, both the origin and the geometry come from an LVArc child; the
					// loop does not stop at the first match, so the last LVArc child is the one
					// used.
					foreach(UIElement ue in ((Panel) fe).Children)
					{
						if(ue is LVArc)
						{
							origin = GetGeometryOrigin((LVArc)ue);
							geom = ((LVArc)ue).Data as PathGeometry;
						}
					}
				}
                else if (fe is Rectangle)
                {
                    PathFigure pf = ConvertRectangleToFigure((Rectangle)fe);
                    geom = new PathGeometry();
                    geom.Figures.Add(pf);
                }

                // Elements that produced no geometry are left out of the operation.
                if (geom == null)
                {
                    continue;
                }

                //if the shape has been transformed, we need to transform all of its points
                //so that if we had tranlated and/or scaled them, they're still in the correct 
                //place in the geometry
				if( geom.Transform != null)
				{
					// Any geometry Transform and then the element's RenderTransform are written
					// into the points, so the shape's on-screen placement becomes part of its
					// coordinates.
					ApplyTransform(geom, geom.Transform);
				}

                if (fe.RenderTransform != null)
                {
                    ApplyTransform(geom, fe.RenderTransform);
                }

                //We need to create all new paths so that if the user wants to undo an area 
                //operation, we'll be able to return to the original paths
                PathGeometry newGeom = new PathGeometry();
                // Cloning with the origin as the offset moves each figure from element-local
                // coordinates into parent coordinates.
                for (int i = 0; i < geom.Figures.Count; i++)
                {
                    newGeom.Figures.Add(CloneFigure(geom.Figures[i], new Point(origin.X, origin.Y)));
                }
                geomList.Add(newGeom);
            }

            // The closing line is added only when the last segment's end differs exactly from the
            // start point; a figure already marked IsClosed but not geometrically closed still
            // gets the line.
            foreach (PathGeometry geom in geomList)
            {
                //ensure that all figures are closed because that's all the area ops here operate on
                foreach (PathFigure figure in geom.Figures)
                {
                    // Segments.Last() throws for a figure with no segments.
                    if (!figure.StartPoint.Equals(GetEndOfSegment(figure.Segments.Last())))
                    {
                        LineSegment seg = new LineSegment();
                        seg.Point = figure.StartPoint;
                        figure.Segments.Add(seg);
                    }
                }
            }

            // FlattenedGeometry wraps each closed geometry for the intersection and inside tests
            // that follow.
            List<FlattenedGeometry> flattenedGeomList = new List<FlattenedGeometry>(geomList.Count);
            foreach (PathGeometry geom in geomList)
            {
                flattenedGeomList.Add(new FlattenedGeometry(geom));
            }

            List<PathFigure> newPathFigures;
            // Intersection and Union treat every geometry alike, while Subtraction needs the base
            // taken out of the list and passed on its own.
            switch (areaOP)
            {
                case AreaOP.INTERSECTION:
                    newPathFigures = Intersection(flattenedGeomList);
                    break;
                case AreaOP.SUBTRACTION:
                    // Taking index 0 throws when no element produced a geometry.
                    FlattenedGeometry baseGeom = flattenedGeomList[0];
                    flattenedGeomList.RemoveAt(0);
                    newPathFigures = Subtraction(baseGeom, flattenedGeomList);
                    break;
                case AreaOP.UNION:
                    newPathFigures = Union(flattenedGeomList);
                    break;
                default:
                    throw new NotSupportedException("Unknown Area Operation: " + areaOP);
            }

            PathGeometry newGeometry = null;

            XamlElement newPathModel = null;
            System.Windows.Rect bounds = new Rect();

            // The parent, the selection tool and the models are all taken from the first element
            // before anything is deleted.
            var anyOldElement = selectionList.First();
            var Container = (FrameworkElement)anyOldElement.Parent;
            var st = SelectionTool.GetSelectionTool(anyOldElement);

            var container = (XamlElement)DesignerNodeHelpers.GetModelForVisual(Container);
            var exportProvider = container.Host.CompositionContainer as ExportProvider;
            var efac = exportProvider.GetExportedValue<XamlElementFactory>();
            var tm = DesignerNodeHelpers.GetModelForVisual(anyOldElement).TransactionManager;
            // The outer transaction holds the deletion and the creation of the new path, so one
            // undo step reverses the whole operation.
            using (var txn = tm.BeginTransaction("Area Operation", TransactionPurpose.User))
            {
                // Passing true means Rectangles are deleted too, because the operation above has
                // converted them.
                DeleteSelectedPathItems(selectionList, true);

                //add back the resulting area, if there is one
                if (newPathFigures.Count > 0)
                {
                    using (var txn2 = tm.BeginTransaction("Adding created path", TransactionPurpose.User))
                    {
                        // A new Path model is created through the factory and given a name that is
                        // unique within the container.
                        newPathModel = efac.FromType(typeof(Path));
                        string name = (container as IQualifiedScope).GetUniqueName("Path");

                        newPathModel.Name = new QualifiedName(name);

                        newGeometry = new PathGeometry();

                        // Bounds are measured on an unshifted copy so that the result can be moved
                        // to start at (0,0); the container offset is then carried by Left and Top.
                        var midGeometry = new PathGeometry();
                        for (int i = 0; i < newPathFigures.Count; i++)
                        {
                            midGeometry.Figures.Add(CloneFigure(newPathFigures[i], new Point(0, 0)));
                        }

                        // Example: figures spanning x 40..140 and y 10..60 give bounds
                        // (40,10,100,50); each figure is shifted by (-40,-10), and Left and Top
                        // are set to 40 and 10.
                        bounds = midGeometry.Bounds;


                        for (int i = 0; i < newPathFigures.Count; i++)
                        {
                            PathFigure pf = newPathFigures[i];
                            // Figures with no segments are dropped; every kept figure is marked
                            // filled.
                            if (pf.Segments.Count > 0)
                            {
                                PathFigure pathFigClone = CloneFigure(pf, new Point(-bounds.X, -bounds.Y));
                                pathFigClone.IsFilled = true;
                                newGeometry.Figures.Add(pathFigClone);
                            }
                        }
                        // EvenOdd fill, so figures that lie inside other figures show as holes.
                        newGeometry.FillRule = FillRule.EvenOdd;
                        newPathModel.SetValueProperty(new PropertyIdentifier("Data"), newGeometry, true);
                        newPathModel.SetValueProperty(new PropertyIdentifier("Fill"), theFill);
                        newPathModel.SetValueProperty(new PropertyIdentifier("Opacity"), theOpacity);
                        newPathModel.SetValueProperty(new PropertyIdentifier("Stroke"), theStroke);
                        newPathModel.SetValueProperty(new PropertyIdentifier("StrokeDashArray"), theStrokeDashArray);
                        newPathModel.SetValueProperty(new PropertyIdentifier("StrokeDashCap"), theStrokeDashCap);
                        newPathModel.SetValueProperty(new PropertyIdentifier("StrokeDashOffset"), theStrokeDashOffset);
                        newPathModel.SetValueProperty(new PropertyIdentifier("StrokeEndLineCap"), theStrokeEndLineCap);
                        newPathModel.SetValueProperty(new PropertyIdentifier("StrokeLineJoin"), theStrokeLineJoin);
                        newPathModel.SetValueProperty(new PropertyIdentifier("StrokeMiterLimit"), theStrokeMiterLimit);
                        newPathModel.SetValueProperty(new PropertyIdentifier("StrokeStartLineCap"), theStrokeStartLineCap);
                        newPathModel.SetValueProperty(new PropertyIdentifier("StrokeThickness"), theStrokeThickness);
                        // Canvas Left and Top place the shifted geometry back where it was, and
                        // Stretch.Fill scales the geometry to the Width and Height set below.
                        newPathModel.SetValueProperty(new PropertyIdentifier("Left", typeof(Canvas)), bounds.X);
                        newPathModel.SetValueProperty(new PropertyIdentifier("Top", typeof(Canvas)), bounds.Y);
                        newPathModel.SetValueProperty(new PropertyIdentifier("Stretch"), Stretch.Fill);

                        ((Element)container).Children.Add(newPathModel);
                        txn2.Commit();
                    }
                }

                // Null means the operation produced no figures; in that case no path is added and
                // nothing is selected.
                if (newGeometry != null)
                {
                    // Width and Height are taken from the shifted geometry's bounds, and the
                    // container's IChildPositioner sets the position a second time.
                    using (var txn3 = ((Element)newPathModel).TransactionManager.BeginTransaction("position new path", TransactionPurpose.User))
                    {
                        newPathModel.SetValueProperty(PropertyIdentifier.Width, newGeometry.Bounds.Width);
                        newPathModel.SetValueProperty(PropertyIdentifier.Height, newGeometry.Bounds.Height);

                        ((IChildPositioner)container).SetChildLeftPosition((NationalInstruments.SourceModel.Modeling.Element)newPathModel, bounds.X);
                        ((IChildPositioner)container).SetChildTopPosition((NationalInstruments.SourceModel.Modeling.Element)newPathModel, bounds.Y);
                        txn3.Commit();
                    }
                }

                txn.Commit();
            }

            // Selects the new element after the outer transaction has committed.
            if (newGeometry != null)
            {
                st.SelectItem((FrameworkElement)newPathModel.ProxiedObject, false);
            }
        }

        /// <summary>
        /// Returns f itself when it is an LVArc. Otherwise f is treated as a Panel and its first
        /// LVArc child is returned, or null when it has none.
        /// </summary>
        private static LVArc ArcOrPanelAsArc(FrameworkElement f)
        {
            if (f is LVArc)
            {
                return f as LVArc;
            }

            // A non-Panel f makes 'as Panel' null, which fails here; callers pass only an LVArc or
            // a Panel.
            foreach (UIElement child in (f as Panel).Children)
            {
                if (child is LVArc)
                {
                    return child as LVArc;
                }
            }
            return null;
        }

        //This method joins the figures of all the selected geometries into
        //a single path element and deletes the original items.
        public static void MakePath(DependencyObject el)
        {
            // Reads the active selection the same way AreaOperation does, and an empty selection
            // returns early.
            var site = DocumentEditSite.GetEditSite(el);
            var exportProvider = site.Host.CompositionContainer as ExportProvider;
            var ui = exportProvider.GetExportedValue<IUserInterface>();

            var selectionList = ui.ActiveSelection.Select(item => item.View);

            if (!selectionList.Any())
            {
                return;
            }

            // Collects every figure from every supported element, moved into parent coordinates,
            // before they are joined.
            List<PathFigure> mergedPaths = new List<PathFigure>();
            foreach (FrameworkElement sender in selectionList)
            {
                Point origin = GetGeometryOrigin(sender);
                PathGeometry geom = null;
                // Rectangles have no branch here, so they add no figures.
                if (sender is Path)
                {
                    geom = ((Path)sender).Data as PathGeometry;
                    if (((Path)sender).GeometryTransform != null)
                    {
                        ApplyTransform(geom, ((Path)sender).GeometryTransform);
                    }
                }
                else if (sender is LVArc)
                {
                    geom = ((LVArc)sender).Data as PathGeometry;
                }
                else if (sender is Ellipse)
                {
                    PathFigure pf = ConvertEllipseToBeziers(((Ellipse)sender).ActualWidth, ((Ellipse)sender).ActualHeight);
                    geom = new PathGeometry();
                    geom.Figures.Add(pf);
                }
                else if (sender is Panel)
                {
                    foreach (UIElement ue in (sender as Panel).Children)
                    {
                        if (ue is LVArc)
                        {
                            origin = GetGeometryOrigin(ue as LVArc);
                            geom = (ue as LVArc).Data as PathGeometry;
                        }
                    }
                }

                //if the shape has been transformed, we need to transform all of its points
                //so that if we had tranlated and/or scaled them, they're still in the correct 
                //place in the geometry
				if(geom != null)
				{
					if (geom.Transform != null)
					{
						ApplyTransform(geom, geom.Transform);
					}

					if (sender.RenderTransform != null)
					{
						ApplyTransform(geom, sender.RenderTransform);
					}

					// Each figure is cloned with the element's origin as the offset, so the
					// originals are left out of the merged result.
					for (int i = 0; i < geom.Figures.Count; i++)
					{
						mergedPaths.Add(CloneFigure(geom.Figures[i], new Point(origin.X, origin.Y)));
					}
				}
            }
            List<PathFigure> newPathFigures = mergedPaths;
            // Links open figures end to end and closes any that are still open, changing the list
            // in place.
            JoinFigures(newPathFigures);
            PathGeometry newGeometry = null;

            XamlElement newPathModel = null;
            Rect bounds = new Rect();

            // The parent and the transaction manager are taken from the first element before it is
            // deleted.
            var anyOldElement = selectionList.First();

            var Container = (FrameworkElement)anyOldElement.Parent;

            var container = (XamlElement)DesignerNodeHelpers.GetModelForVisual(Container);
            var tm = DesignerNodeHelpers.GetModelForVisual(anyOldElement).TransactionManager;
            // Unlike the area operations, the new path gets a fixed black stroke of thickness 1
            // and a white fill.
            using (var txn = tm.BeginTransaction("Make Path", TransactionPurpose.User))
            {
                // Passing false keeps Rectangles from being deleted, because MakePath does not
                // convert them. Ellipses are deleted because their geometry is merged.
                DeleteSelectedPathItems(selectionList, false);

                //add back the merged path, if there is one
                if (newPathFigures.Count > 0)
                {
                    using (var txn2 = tm.BeginTransaction("Adding created path", TransactionPurpose.User))
                    {
                        var efac = exportProvider.GetExportedValue<XamlElementFactory>();
                        newPathModel = efac.FromType(typeof(Path));
                        string name = (container as IQualifiedScope).GetUniqueName("Path");

                        newPathModel.Name = new QualifiedName(name);

                        newGeometry = new PathGeometry();

                        var midGeometry = new PathGeometry();
                        for (int i = 0; i < newPathFigures.Count; i++)
                        {
                            midGeometry.Figures.Add(CloneFigure(newPathFigures[i], new Point(0, 0)));
                        }
                        bounds = midGeometry.Bounds;


                        for (int i = 0; i < newPathFigures.Count; i++)
                        {
                            PathFigure pf = newPathFigures[i];
                            if (pf.Segments.Count > 0)
                            {
                                PathFigure pathFigClone = CloneFigure(pf, new Point(-bounds.X, -bounds.Y));
                                pathFigClone.IsFilled = true;
                                newGeometry.Figures.Add(pathFigClone);
                            }
                        }
                        newGeometry.FillRule = FillRule.EvenOdd;
                        newPathModel.SetValueProperty(new PropertyIdentifier("Data"), newGeometry, true);
                        var stroke = new SolidColorBrush(Colors.Black);
                        newPathModel.SetValueProperty(new PropertyIdentifier("Stroke"), stroke);
                        newPathModel.SetValueProperty(new PropertyIdentifier("StrokeThickness"), 1.0);
                        newPathModel.SetValueProperty(new PropertyIdentifier("Fill"), new SolidColorBrush(Colors.White));
                        newPathModel.SetValueProperty(new PropertyIdentifier("Left", typeof(Canvas)), bounds.X);
                        newPathModel.SetValueProperty(new PropertyIdentifier("Top", typeof(Canvas)), bounds.Y);
                        newPathModel.SetValueProperty(new PropertyIdentifier("Stretch"), Stretch.Fill);

                        ((Element)container).Children.Add(newPathModel);
                        txn2.Commit();
                    }
                }

                txn.Commit();
            }

            // Here the positioning transaction runs after the outer transaction has committed, so
            // it is a separate step. MakePath does not select the new path afterwards.
            if (newGeometry != null)
            {
                using (var txn3 = ((Element)newPathModel).TransactionManager.BeginTransaction("position new path", TransactionPurpose.User))
                {
                    newPathModel.SetValueProperty(PropertyIdentifier.Width, newGeometry.Bounds.Width);
                    newPathModel.SetValueProperty(PropertyIdentifier.Height, newGeometry.Bounds.Height);

                    ((IChildPositioner)container).SetChildLeftPosition((Element)newPathModel, bounds.X);
                    ((IChildPositioner)container).SetChildTopPosition((Element)newPathModel, bounds.Y);
                    txn3.Commit();
                }
            }
        }

        /// <summary>
        /// Runs every stored point through t in place, including the figure start points. Only
        /// Line, Bezier, QuadraticBezier and Arc segments are handled; any other type throws
        /// NotSupportedException.
        /// </summary>
        public static void ApplyTransform(PathGeometry geom, GeneralTransform t)
        {
            foreach (PathFigure pf in geom.Figures)
            {
                // For an arc only the end point is transformed; its Size and RotationAngle stay as
                // they were.
                pf.StartPoint = t.Transform(pf.StartPoint);
                foreach (PathSegment ps in pf.Segments)
                {
                    if (ps is LineSegment)
                    {
                        (ps as LineSegment).Point = t.Transform((ps as LineSegment).Point);
                    }
                    else if (ps is BezierSegment)
                    {
                        (ps as BezierSegment).Point1 = t.Transform((ps as BezierSegment).Point1);
                        (ps as BezierSegment).Point2 = t.Transform((ps as BezierSegment).Point2);
                        (ps as BezierSegment).Point3 = t.Transform((ps as BezierSegment).Point3);
                    }
                    else if (ps is QuadraticBezierSegment)
                    {
                        (ps as QuadraticBezierSegment).Point1 = t.Transform((ps as QuadraticBezierSegment).Point1);
                        (ps as QuadraticBezierSegment).Point2 = t.Transform((ps as QuadraticBezierSegment).Point2);
                    }
                    else if (ps is ArcSegment)
                    {
                        (ps as ArcSegment).Point = t.Transform((ps as ArcSegment).Point);
                    }
                    else
                    {
                        throw new NotSupportedException("Unknown segment type in geometry: " + ps);
                    }
                }
            }
        }

        /// <summary>
        /// These Make* helpers build a new segment of the same kind with every point moved by
        /// offset; the arc's size, flags, sweep and rotation are copied unchanged.
        /// </summary>
        private static PathSegment MakeLineSegment(LineSegment ls, Point offset)
        {
            return new LineSegment() { Point = new Point(ls.Point.X + offset.X, ls.Point.Y + offset.Y) };
        }

        private static PathSegment MakeBezierSegment(BezierSegment bs, Point offset)
        {
            return new BezierSegment()
            {
                Point1 = new Point(bs.Point1.X + offset.X, bs.Point1.Y + offset.Y),
                Point2 = new Point(bs.Point2.X + offset.X, bs.Point2.Y + offset.Y),
                Point3 = new Point(bs.Point3.X + offset.X, bs.Point3.Y + offset.Y)
            };
        }

        private static QuadraticBezierSegment MakeQuadraticBezierSegment(QuadraticBezierSegment qs, Point offset)
        {
            return new QuadraticBezierSegment()
            {
                Point1 = new Point(qs.Point1.X + offset.X, qs.Point1.Y + offset.Y),
                Point2 = new Point(qs.Point2.X + offset.X, qs.Point2.Y + offset.Y)
            };
        }

        private static ArcSegment MakeArcSegment(ArcSegment arcs, Point offset)
        {
            return new ArcSegment()
            {
                Point = new Point(arcs.Point.X + offset.X, arcs.Point.Y + offset.Y),
                Size = new Size(arcs.Size.Width, arcs.Size.Height),
                IsLargeArc = arcs.IsLargeArc,
                SweepDirection = arcs.SweepDirection,
                RotationAngle = arcs.RotationAngle
            };
        }

        // Returns a clone of the given PathSegment: the PathSegment cloned depends on the type of the PathSegment
        private static PathSegment CloneSegment(PathSegment ps, Point offset)
        {
            // Checked in this order, each type goes to its own copy; any other segment type raises
            // ArgumentException below.
            if (ps is LineSegment)
            {
                return MakeLineSegment(ps as LineSegment, offset);
            }
            else if (ps is BezierSegment)
            { // this is the cubic bezier (two control points for each endpoint)
                return MakeBezierSegment(ps as BezierSegment, offset);
            }
            else if (ps is QuadraticBezierSegment)
            {
                return MakeQuadraticBezierSegment(ps as QuadraticBezierSegment, offset);
            }
            else if (ps is ArcSegment)
            {
                return MakeArcSegment(ps as ArcSegment, offset);
            }
            else if (ps is PolyLineSegment)
            {
                PolyLineSegment plseg = new PolyLineSegment();
                foreach (Point p in (ps as PolyLineSegment).Points)
                {
                    plseg.Points.Add(new Point(p.X + offset.X, p.Y + offset.Y));
                }
                return plseg;
            }
            else if (ps is PolyBezierSegment)
            {
                PolyBezierSegment pbseg = new PolyBezierSegment();
                foreach (Point p in (ps as PolyBezierSegment).Points)
                {
                    pbseg.Points.Add(new Point(p.X + offset.X, p.Y + offset.Y));
                }
                return pbseg;
            }
            else if (ps is PolyQuadraticBezierSegment)
            {
                PolyQuadraticBezierSegment pqbseg = new PolyQuadraticBezierSegment();
                foreach (Point p in (ps as PolyQuadraticBezierSegment).Points)
                {
                    pqbseg.Points.Add(new Point(p.X + offset.X, p.Y + offset.Y));
                }
                return pqbseg;
            }
            throw new ArgumentException("Unknown segment type");
        }

        // Returns a clone of the given PathFigure
        public static PathFigure CloneFigure(PathFigure figure, Point offset)
        {
            // IsClosed and IsFilled are copied, and every segment point, like the start point, is
            // moved by offset.
            PathFigure pf = new PathFigure();
            pf.StartPoint = new Point(figure.StartPoint.X + offset.X, figure.StartPoint.Y + offset.Y);
            pf.IsClosed = figure.IsClosed;
            pf.IsFilled = figure.IsFilled;
            foreach (PathSegment ps in figure.Segments)
            {
                PathSegment pathSegment = CloneSegment(ps, offset);
                if (pathSegment != null)
                {
                    pf.Segments.Add(pathSegment);
                }
            }
            return pf;
        }

        /// <summary>
        /// Returns the top-left of the element's visual rectangle relative to its parent panel,
        /// which is used as the offset that moves its geometry into shared coordinates.
        /// </summary>
        private static Point GetGeometryOrigin(FrameworkElement s)
        {
            // The parent panel comes from DesignerNodeHelpers; the rectangle is measured in that
            // panel's space.
            Rect visualRect = UIHelpers.GetVisualRect(s, (FrameworkElement)DesignerNodeHelpers.GetParentPanel(s));
            double origX = visualRect.Left;
            double origY = visualRect.Top;

            return new Point(origX, origY);
        }

        /// <summary>
        /// Deselects every selected item that is not a supported shape, then deletes what is left
        /// selected. Path, LVArc and Ellipse always stay selected, as do Panels holding an LVArc;
        /// Rectangles stay only when shouldShapesBeIncluded is true.
        /// </summary>
        private static void DeleteSelectedPathItems(IEnumerable<FrameworkElement> selectionList, bool shouldShapesBeIncluded)
        {
            // The selection tool comes from the first element, and the loops below read its live
            // SelectedItems.
            var selectionTool = SelectionTool.GetSelectionTool(selectionList.First());
            bool changed;
            // Each pass deselects at most one item and then restarts, because deselecting changes
            // the collection being enumerated; the loop ends after a pass that deselects nothing.
            do
            {
                changed = false;
                var oldCount = selectionTool.SelectedItems.Count();
                foreach (var elToDelete in selectionTool.SelectedItems.Select(item => item.View))
                {
                    // Supported shapes are skipped, which leaves them selected so that
                    // DeleteSelectedItems removes them.
                    if ((elToDelete is Path) ||
                        (elToDelete is LVArc) ||
                        (elToDelete is Ellipse) ||
                        (elToDelete is Rectangle && shouldShapesBeIncluded))
                    {
                        continue;
                    }
                    bool deselect = false;
                    // A Panel is kept selected, and so deleted, when any of its children is an
                    // LVArc.
                    if (elToDelete is Panel)
                    {
                        foreach (UIElement ue in (elToDelete as Panel).Children)
                        {
                            if (ue is LVArc)
                            {
                                deselect = true;
                            }
                        }
                    }
                    if (!deselect)
                    {
                        selectionTool.DeselectItem(elToDelete);
                        changed = true;

                        // Checks that deselecting removed exactly one item; otherwise the pass
                        // could repeat forever, so it throws instead.
                        if (selectionTool.SelectedItems.Count() == oldCount - 1)
                        {
                            break;
                        }
                        throw new ArgumentException("An item was deselected, but the selection size is still the same");
                    }
                }
            } while (changed);
            // Deletes the items still selected, which are the source shapes of the operation.
            selectionTool.DeleteSelectedItems();
        }

        //This method takes a list of closed PathFigure that could have small gaps and makes them 
        //completely closed.
        private static void JoinFigures(List<PathFigure> figures)
        {
            PathFigure fig;
            PathFigure nextFig;
            Point figEnd;
            Point nextFigEnd;
            int indexToMerge = 0;
            double dist;
            bool foundFigToJoin;
            bool flipFig = false;
            // Each figure is checked in turn; after a merge i is decremented so that the grown
            // figure is checked again and can absorb further figures.
            for (int i = 0; i < figures.Count; i++)
            {
                fig = figures[i];
                //make sure the figure is closed
                figEnd = GetEndOfSegment(fig.Segments.Last());
                
                // Figures whose last point equals the start point exactly, and figures marked
                // IsClosed, are left unchanged.
                if (!fig.StartPoint.Equals(figEnd))
                {
                    if (!fig.IsClosed)
                    {
                        foundFigToJoin = false;
                        // A candidate must be closer than this figure's own gap back to its start;
                        // otherwise closing the figure on itself wins.
                        dist = Distance(fig.StartPoint, figEnd);
                        //loop through all the remaining figures to find the one that ends closest to this figure's start point
                        for (int j = i + 1; j < figures.Count; j++)
                        {
                            nextFig = figures[j];
                            nextFigEnd = GetEndOfSegment(nextFig.Segments.Last());

                            //if it is open (i.e. its start point is not equal to its end point)
                            if (!nextFig.StartPoint.Equals(nextFigEnd))
                            {
                                // Only open figures later in the list are candidates. The distance
                                // to their start is tested for a direct append, and the distance
                                // to their end is tested for an append after flipping.
                                double dist2 = Distance(figEnd, nextFig.StartPoint);
                                if (dist2 < dist)
                                {
                                    foundFigToJoin = true;
                                    dist = dist2;
                                    indexToMerge = j;
                                    flipFig = false;
                                }

                                dist2 = Distance(figEnd, nextFigEnd);
                                if (dist2 < dist)
                                {
                                    foundFigToJoin = true;
                                    dist = dist2;
                                    indexToMerge = j;
                                    flipFig = true;
                                }
                            }
                        }

                        // Example: A ends at (10,0) and its start is 10 away; B starts at (12,0),
                        // 2 away, so B is appended after a connecting line from (10,0) to (12,0).
                        if (foundFigToJoin)
                        {
                            nextFig = figures[indexToMerge];
                            if (flipFig)
                            {
                                // Reversing the candidate puts its nearer end first, so the
                                // connecting line stays short.
                                FlipAllSegmentsOfFigure(nextFig);
                            }

                            // The connecting line bridges the gap, and then the candidate's
                            // segments are moved over in their original order.
                            LineSegment ls = new LineSegment();
                            ls.Point = nextFig.StartPoint;
                            fig.Segments.Add(ls);

                            while (nextFig.Segments.Count > 0)
                            {
                                PathSegment nextPS = nextFig.Segments[0];
                                nextFig.Segments.RemoveAt(0);
                                fig.Segments.Add(nextPS);
                            }

                            // The merged figure has been emptied and is removed from the list.
                            figures.RemoveAt(indexToMerge);
							//indexToMerge isn't in figures anymore
							i--;
                        }
                        else
                        {
                            //no other figure to merge with, so close this one on itself
                            LineSegment ls = new LineSegment();
                            // With no candidate, a straight line back to the start closes the
                            // figure.
                            ls.Point = fig.StartPoint;
                            fig.Segments.Add(ls);
                        }
                    }
                }
            }
        }

        public static bool IsPointInsideGeometry(FlattenedGeometry geom, Point p)
        {
            int numIntersections = 0;
            foreach (FlattenedFigure figure in geom.GetFlattenedFigures())
            {
                //the point is inside when an odd number of figures contain it
                if (figure.Contains( p))
                {
                    numIntersections++;
                }
            }
            return (!(numIntersections % 2 == 0));
        }

        /// <summary>
        /// Tests whether segment 1 (line1Point1 to line1Point2) crosses segment 2 using the
        /// parametric form. ua and ub are the positions along each segment and must both lie in
        /// [0,1]. Example: (0,0)-(2,2) and (0,2)-(2,0) give ua = ub = 0.5, so the intersection is
        /// (1,1).
        /// </summary>
        public static bool Intersects(Point line1Point1, Point line1Point2, Point line2Point1, Point line2Point2, ref Point intersection)
        {
            double v1, v2, v3, numer, denom;
            double ua, ub;

            // v1 and v3 are the numerators for ua and ub, and v2 is their shared denominator, the
            // cross product of the two directions.
            v1 = (line1Point1.Y - line2Point1.Y) * (line2Point2.X - line2Point1.X) - (line1Point1.X - line2Point1.X) * (line2Point2.Y - line2Point1.Y);
            v2 = (line1Point2.X - line1Point1.X) * (line2Point2.Y - line2Point1.Y) - (line1Point2.Y - line1Point1.Y) * (line2Point2.X - line2Point1.X);
            v3 = (line1Point1.Y - line2Point1.Y) * (line1Point2.X - line1Point1.X) - (line1Point1.X - line2Point1.X) * (line1Point2.Y - line1Point1.Y);

            // A zero denominator means the segments are parallel, which includes collinear
            // overlap; that case reports no intersection.
            if (v2 != 0.0)
            {
                numer = v1;
                denom = v2;

                ua = numer / denom;

                numer = v3;
                denom = v2;

                ub = numer / denom;

                // intersection is written only when true is returned; otherwise the caller's point
                // is left unchanged.
                if (ua >= 0.0 && ua <= 1.0 && ub >= 0.0 && ub <= 1.0)
                {
                    intersection.X = line1Point1.X + (ua * (line1Point2.X - line1Point1.X));
                    intersection.Y = line1Point1.Y + (ua * (line1Point2.Y - line1Point1.Y));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns a closed four-line square figure around rect, padded by 5 on every side, so that
        /// it lies strictly around the rectangle.
        /// </summary>
        private static PathFigure ConvertRectToFigure(Rect rect)
        {
            PathFigure pf = new PathFigure();
            pf.StartPoint = new Point(rect.Left - 5, rect.Top - 5);
            LineSegment seg = new LineSegment();
            seg.Point = new Point(rect.Right + 5, rect.Top - 5);
            pf.Segments.Add(seg);
            seg = new LineSegment();
            seg.Point = new Point(rect.Right + 5, rect.Bottom + 5);
            pf.Segments.Add(seg);
            seg = new LineSegment();
            seg.Point = new Point(rect.Left - 5, rect.Bottom + 5);
            pf.Segments.Add(seg);
            seg = new LineSegment();
            seg.Point = new Point(rect.Left - 5, rect.Top - 5);
            pf.Segments.Add(seg);

            return pf;
        }

        /// <summary>
        /// Computes geom minus the union of otherGeoms, using the even-odd inside test. The union's
        /// figures and a box around geom are placed in one geometry. A point inside a union figure
        /// is then inside two figures (even, so outside), while a point outside the union is inside
        /// only the box (odd, so inside). Intersecting that geometry with geom leaves only geom's
        /// area outside the union.
        /// </summary>
        public static List<PathFigure> Subtraction(FlattenedGeometry geom, List<FlattenedGeometry> otherGeoms)
        {
            // Union splits otherGeoms' segments and chains the kept ones into figures; its result
            // is used as plain figures below.
            List<PathFigure> union2 = Union(otherGeoms);
            PathGeometry g1 = new PathGeometry();
            foreach (PathFigure figure in union2)
            {
                g1.Figures.Add(figure);
            }

            System.Windows.Rect geomRect = geom.GetPathGeometry().Bounds;

            // The box is padded beyond geom's bounds so that geom's edges fall strictly inside it.
            PathFigure bigArea = ConvertRectToFigure(geomRect);

            g1.Figures.Add(bigArea);

			FlattenedGeometry fg = new FlattenedGeometry(g1);
            otherGeoms = new List<FlattenedGeometry>();
            otherGeoms.Add(fg);
            otherGeoms.Add(geom);

            // otherGeoms now refers to a new two-item list; the caller's list is not changed here.
            return Intersection(otherGeoms);
        }

        /// <summary>
        /// Keeps the boundary pieces that lie inside every other geometry and chains them into
        /// figures; with a single geometry, all of its segments are kept.
        /// </summary>
        public static List<PathFigure> Intersection(List<FlattenedGeometry> geoms)
        {
            // Splitting first makes every crossing an exact endpoint, so each piece lies wholly
            // inside or wholly outside each other geometry.
            SplitGeomsAtIntersections(geoms);

            List<IndependentSegment> newSegs = GatherSegmentsWithProperty(geoms, SegmentIsContainedByAllOtherFigures);

            List<PathFigure> retSegs = CreateFigures(newSegs);

            return retSegs;
        }

        /// <summary>
        /// Keeps the boundary pieces that lie outside every other geometry, which together form the
        /// outline of the combined area.
        /// </summary>
        public static List<PathFigure> Union(List<FlattenedGeometry> geoms)
        {
            SplitGeomsAtIntersections(geoms);

            List<IndependentSegment> retSegs = GatherSegmentsWithProperty(geoms, SegmentIsNotContainedByAnyOtherGeomProperty);

            List<PathFigure> retFigures = CreateFigures(retSegs);

            return retFigures;
        }


        /// <summary>
        /// A segment's midpoint stands for the whole segment; this works because
        /// SplitGeomsAtIntersections has already cut segments at every crossing. Segments are never
        /// tested against their own geometry (k == i is skipped).
        /// </summary>
        private static List<IndependentSegment> GatherSegmentsWithProperty(List<FlattenedGeometry> geoms, int propertyID)
        {
            List<IndependentSegment> retSegs = new List<IndependentSegment>();
            for (int i = 0; i < geoms.Count; i++)
            {
                foreach (FlattenedFigure pointFigure in geoms[i].GetFlattenedFigures())
                {
                    PathFigure pf = pointFigure.GetPathFigure();
                    for (int j = 0; j < pf.Segments.Count; j++)
                    {
                        bool keep = true;
                        // The first other geometry that fails the test stops the checking for this
                        // segment.
                        for (int k = 0; k < geoms.Count; k++)
                        {
                            if (k != i)
                            {
                                // The start is read from the figure each time, because a segment
                                // does not store its own start point.
                                Point segStart = GetStartOfSegment(pf, j);
                                Point middle = GetMidOfSegment(pf.Segments[j], segStart);
                                bool inside = IsPointInsideGeometry(geoms[k], middle);
                                // For union, a segment inside any other geometry is dropped; for
                                // intersection, a segment outside any other geometry is dropped.
                                if (inside && propertyID == SegmentIsNotContainedByAnyOtherGeomProperty)
                                {
                                    keep = false;
                                    break;
                                }
                                else if (!inside && propertyID == SegmentIsContainedByAllOtherFigures)
                                {
                                    keep = false;
                                    break;
                                }
                            }
                        }
                        if (keep)
                        {
                            // IndependentSegment records the segment with its start and end at
                            // this moment, for chaining later.
                            retSegs.Add(new IndependentSegment(j, pf));
                        }
                    }
                }
            }
            return retSegs;
        }

        /// <summary>
        /// A line's midpoint is the average of its ends; Bezier segments are evaluated at t = 0.5;
        /// other segment types raise NotSupportedException from GetControlPoints.
        /// </summary>
        private static Point GetMidOfSegment(PathSegment ps, Point segStart)
        {
            if (ps is LineSegment)
            {
                Point segEnd = GetEndOfSegment(ps);
                return new Point((segStart.X + segEnd.X) / 2, (segStart.Y + segEnd.Y) / 2);
            }
            Point[] controls = GetControlPoints(ps, segStart);
            Point middle = GetPointOnBezier(controls, 0.5f);
            return middle;
        }

        /// <summary>
        /// Builds figures by chaining segments end to end, like dominoes, and removes each one from
        /// the given list as it is used, so the list is empty on return.
        /// </summary>
        private static List<PathFigure> CreateFigures(List<IndependentSegment> segments)
        {
            List<PathFigure> retFigures = new List<PathFigure>();
            while (segments.Count > 0)
            {
                PathFigure fig = new PathFigure();
                retFigures.Add(fig);

                // Each new figure begins at the start of the first remaining segment.
                IndependentSegment seg = segments[0];
                fig.StartPoint = seg.Start;

                bool foundNextInDomino;
                do
                {
                    // A clone is added, so the figure does not share segment objects with the
                    // flattened input.
                    fig.Segments.Add(CloneSegment(seg.Segment, new Point(0, 0)));

                    segments.Remove(seg);
                    if (!(segments.Count > 0))
                    {
                        break;
                    }

                    foundNextInDomino = false;

                    // Matching uses exact Equals, which works because Split ends the pieces
                    // exactly on the intersection points.
                    for (int i = 0; i < segments.Count; i++)
                    {
                        Point segStart = segments[i].Start;
                        if (segStart.Equals(seg.End))
                        {
                            seg = segments[i];
                            foundNextInDomino = true;
                            break;
                        }
                        // A segment whose end touches the current end is reversed so that it
                        // starts there. FlipSegment changes the underlying segment object as well
                        // as the stored start and end.
                        if (segments[i].End.Equals(seg.End))
                        {
                            segments[i].FlipSegment();
                            seg = segments[i];
                            foundNextInDomino = true;
                            break;
                        }
                    }
                } while (foundNextInDomino);
            }

            // Chains that never met their own start are linked to other chains or closed with a
            // line.
            JoinFigures(retFigures);

            return retFigures;
        }

        /// <summary>
        /// Finds every crossing between segments of different geometries, records each crossing on
        /// both segments involved, sorts each segment's crossings along it, and then splits the
        /// segments at them. Crossings within a single geometry are not searched.
        /// </summary>
        private static void SplitGeomsAtIntersections(List<FlattenedGeometry> geoms)
        {
			
            FlattenedSegment fg1, fg2;
            FlattenedFigure fig1, fig2;
            // Indexed as geometry, then figure, then segment; each entry collects the crossing
            // points found on that segment.
            List<Point>[][][] intersectionsList = new List<Point>[geoms.Count][][];
            for (int i = 0; i < intersectionsList.Length; i++)
            {
                intersectionsList[i] = new List<Point>[geoms[i].GetFlattenedFigures().Length][];
                for (int j = 0; j < intersectionsList[i].Length; j++)
                {
                    intersectionsList[i][j] = new List<Point>[geoms[i].GetFlattenedFigures()[j].GetFlattenedSegments().Count];
                    for (int k = 0; k < intersectionsList[i][j].Length; k++)
                    {
                        intersectionsList[i][j][k] = new List<Point>();
                    }
                }
            }

            // Each unordered pair of geometries (i < j) is compared once, every figure against
            // every figure and every segment against every segment.
            for (int i = 0; i < geoms.Count - 1; i++)
            {
                for (int j = i + 1; j < geoms.Count; j++)
                {
                    var f1 = geoms[i].GetFlattenedFigures();
                    var f2 = geoms[j].GetFlattenedFigures();
                    for (int k = 0; k < f1.Length; k++)
                    {
                        fig1 = f1[k];
                        for (int l = 0; l < f2.Length; l++)
                        {
                            fig2 = f2[l];
                            for (int m = 0; m < fig1.GetFlattenedSegments().Count; m++)
                            {
                                fg1 = fig1.GetFlattenedSegments()[m];
                                for (int n = 0; n < fig2.GetFlattenedSegments().Count; n++)
                                {
                                    fg2 = fig2.GetFlattenedSegments()[n];
                                    // GetIntersections compares the two segments' flattened point
                                    // lists piece by piece, so a curve can report several
                                    // crossings.
                                    List<Point> intersections = GetIntersections(fg1, fg2);

                                    for (int c = 0; c < intersections.Count; c++)
                                    {
                                        intersectionsList[i][k][m].Add(intersections[c]);
                                        intersectionsList[j][l][n].Add(intersections[c]);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Splitting cuts the remainder of a segment one point at a time, so the points must be
            // ordered from the segment's start.
            for (int i = 0; i < geoms.Count; i++)
            {
                for (int j = 0; j < geoms[i].GetFlattenedFigures().Length; j++)
                {
                    for (int k = 0; k < geoms[i].GetFlattenedFigures()[j].GetFlattenedSegments().Count; k++)
                    {
                        List<Point> firstpointList = intersectionsList[i][j][k];
                        SortIntersectionPointsAlongSegment(firstpointList, geoms[i].GetFlattenedFigures()[j].GetFlattenedSegments()[k]);
                    }
                }
            }

            for (int i = 0; i < geoms.Count; i++)
            {
                for (int j = 0; j < geoms[i].GetFlattenedFigures().Length; j++)
                {
                    SplitSegmentsAtIntersections(intersectionsList[i][j], geoms[i].GetFlattenedFigures()[j]);
                }
            }
        }

        /// <summary>
        /// Returns the Bezier's control polygon with the segment start first; any segment type
        /// other than cubic or quadratic raises NotSupportedException.
        /// </summary>
        private static Point[] GetControlPoints(PathSegment ps, Point start)
        {
            if (ps is BezierSegment)
            {
                return new Point[] { start, ((BezierSegment)ps).Point1, ((BezierSegment)ps).Point2, ((BezierSegment)ps).Point3 };
            }
            if (ps is QuadraticBezierSegment)
            {
                return new Point[] { start, ((QuadraticBezierSegment)ps).Point1, ((QuadraticBezierSegment)ps).Point2 };
            }
            throw new NotSupportedException("Unexpected segment type; must be a bezier");
        }

        /// <summary>
        /// Orders the points from the segment's start outward, in place. Lines use straight
        /// distance from the start as the key, and curves use the closest t value, because distance
        /// along a curve need not grow steadily.
        /// </summary>
        private static void SortIntersectionPointsAlongSegment(List<Point> intersections, FlattenedSegment segment)
        {
            Point startSeg = segment.GetPoints()[0];
            double[] dists = new double[intersections.Count];

            // The segment's start is taken as the first flattened point.
            if (segment.GetPathSegment() is LineSegment)
            {
                for (int i = 0; i < intersections.Count; i++)
                {
                    dists[i] = Distance(startSeg, intersections[i]);
                }
            }
            else{

                Point[] controls = GetControlPoints(segment.GetPathSegment(), startSeg);
                for (int i = 0; i < intersections.Count; i++)
                {
                    dists[i] = GetClosestTValueToPoint(controls, intersections[i]);
                }
            }

            //sort
            for (int i = 0; i < intersections.Count - 1; i++)
            {
                // Selection sort: on each pass the smallest remaining key is swapped into position
                // i, and the keys are swapped with the points to stay aligned.
                int smallest = i;
                for (int j = i; j < intersections.Count; j++)
                {
                    if (dists[j] < dists[smallest])
                    {
                        smallest = j;
                    }
                }

                Point psmallest = intersections[i];
                intersections[i] = intersections[smallest];
                intersections[smallest] = psmallest;

                double dsmallest = dists[i];
                dists[i] = dists[smallest];
                dists[smallest] = dsmallest;
            }
        }

        /// <summary>
        /// Treats each flattened point list as a polyline and tests every piece against every piece
        /// with Intersects; touching pieces can report the same point twice.
        /// </summary>
        private static List<Point> GetIntersections(FlattenedSegment segment, FlattenedSegment otherSegment)
        {
            List<Point> intersects = new List<Point>();
            Point intersectionPoint = new Point();

            // A list of n points has n-1 pieces, so each loop stops one before the end.
            for (int i = 0; i < segment.GetPoints().Length - 1; i++)
            {
                for (int j = 0; j < otherSegment.GetPoints().Length - 1; j++)
                {
                    if (Intersects(segment.GetPoints()[i], segment.GetPoints()[i + 1], otherSegment.GetPoints()[j], otherSegment.GetPoints()[j + 1], ref intersectionPoint))
                    {
                        intersects.Add(new Point(intersectionPoint.X, intersectionPoint.Y));
                    }
                }
            }

            return intersects;
        }
        /// <summary>
        /// Axis-aligned bounds of pointBuf[startIndex..endIndex], with both ends included.
        /// </summary>
        private static Rect GetBoundsOfPoints(Point[] pointBuf, int startIndex, int endIndex)
        {
            double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
            for(int i=startIndex; i<=endIndex; i++)
            {
                if (pointBuf[i].X < minX)
                {
                    minX = pointBuf[i].X;
                }
                if (pointBuf[i].Y < minY)
                {
                    minY = pointBuf[i].Y;
                }
                if (pointBuf[i].X > maxX)
                {
                    maxX = pointBuf[i].X;
                }
                if (pointBuf[i].Y > maxY)
                {
                    maxY = pointBuf[i].Y;
                }
            }
            return new Rect(minX, minY, maxX - minX, maxY - minY);
        }

        /// <summary>
        /// Rebuilds the figure's segments with every segment cut at its sorted crossing points.
        /// figureIntersections must have one list per segment, in the same order.
        /// </summary>
        private static void SplitSegmentsAtIntersections(List<Point>[] figureIntersections, FlattenedFigure pf)
        {
            // A new collection is filled so that the figure's original segments, which give each
            // start point, stay unchanged until the assignment at the end.
            PathSegmentCollection segments = new PathSegmentCollection();

            for (int i = 0; i < figureIntersections.Length; i++)
            {
                List<Point> points = figureIntersections[i];
                // The segment is cloned so that splitting does not change the flattened segment's
                // original.
                PathSegment clonedSeg = CloneSegment(pf.GetFlattenedSegments()[i].GetPathSegment(), new Point(0, 0));
                if (clonedSeg == null)
                {
                    throw new ArgumentException("Unknown segment type");
                }
                segments.Add(clonedSeg);

                //set the start point of the seg
                Point start = GetStartOfSegment(pf.GetPathFigure(), i);
                // Each split replaces the last piece with its first half and appends the second
                // half. The next point then cuts what is left, which is why the points must be
                // sorted.
                for (int j = 0; j < points.Count; j++)
                {
                    PathSegment[] splitSegs = Split(segments[segments.Count - 1], start, points[j]);
                    segments[segments.Count - 1] = splitSegs[0];
                    segments.Add(splitSegs[1]);
                    start = points[j];
                }
            }

            // Replacing the collection once, at the end, means GetStartOfSegment above always read
            // the original segments.
            pf.GetPathFigure().Segments = segments;
        }

        //Repeatedly halves the curve, keeping the halves whose bounds line up with the point,
        //and returns the t value of the closest piece
        public static double GetClosestTValueToPoint(Point[] bezierControls, Point p)
        {
            // The caller's array is copied so that the caller's control points stay unchanged.
            Point[] controlPoints = new Point[bezierControls.Length];
            Array.Copy(bezierControls, controlPoints, bezierControls.Length);
            bezierControls = controlPoints;
            double correctT = -1, closestDist = double.MaxValue;

            List<double> uParams = new List<double>(), nextUParams = new List<double>();
            List<Point[]> controlList = new List<Point[]>(), nextControlList = new List<Point[]>();

            // The search starts with the whole curve tagged with t = 0.5.
            uParams.Add(0.5);
            controlList.Add(bezierControls);
            // Each split moves the children's t tags by splitNum, which halves every level: 0.25,
            // then 0.125, and so on. A piece stops splitting once its control points are within a
            // Manhattan distance of 1.
            double splitNum = 0.25, manhattanThreshold = 1.0;
            while (true)
            {
                for (int i = 0; i < controlList.Count; i++)
                {
                    Point[] bezControls = controlList[i];
                    // A piece small enough to stop is scored by its distance to p, and the closest
                    // one sets correctT.
                    if (AreAllPointsWithinManhattanDistanceOfEachOther(bezControls, manhattanThreshold))
                    {
                        Point pntOnBez = GetPointOnBezier(controlList[i], (float)uParams[i]);
                        if (Distance(p, pntOnBez) < closestDist)
                        {
                            closestDist = Distance(p, pntOnBez);
                            correctT = uParams[i];
                        }
                    }
                    else
                    {
                        // The returned array holds both halves' control points: the first Length
                        // entries are the left half and the rest are the right half.
                        Point[] splitTemp = SplitBezierAtTValue(bezControls, 0.5f);

                        Rect r1 = GetBoundsOfPoints(splitTemp, 0, bezControls.Length - 1), r2 = GetBoundsOfPoints(splitTemp, bezControls.Length, splitTemp.Length - 1);

                        // A half is kept when either p's X falls within its horizontal range or
                        // p's Y falls within its vertical range.
                        if ((p.X >= r1.Left && p.X <= r1.Right) || (p.Y >= r1.Top && p.Y <= r1.Bottom))
                        {
                            Point[] split1 = new Point[bezControls.Length];
                            Array.Copy(splitTemp, 0, split1, 0, split1.Length);
                            nextControlList.Add(split1);
                            // The left half's tag moves toward t = 0 and the right half's toward t
                            // = 1. Example: the first level gives tags 0.25 and 0.75.
                            nextUParams.Add(uParams[i] - splitNum);
                        }

                        if ((p.X >= r2.Left && p.X <= r2.Right) || (p.Y >= r2.Top && p.Y <= r2.Bottom))
                        {
                            Point[] split2 = new Point[bezControls.Length];
                            Array.Copy(splitTemp, split2.Length, split2, 0, split2.Length);
                            nextControlList.Add(split2);
                            nextUParams.Add(uParams[i] + splitNum);
                        }
                    }
                }

                // The search ends when no piece produced children, so every remaining piece either
                // stopped or was dropped.
                if (nextControlList.Count <= 0)
                {
                    break;
                }
                // The current and next lists swap roles and are reused instead of being
                // reallocated.
                List<double> tempuparams = uParams;
                uParams = nextUParams;
                nextUParams = tempuparams;
                nextUParams.Clear();

                List<Point[]> tempnextcontrolplist = controlList;
                controlList = nextControlList;
                nextControlList = tempnextcontrolplist;
                nextControlList.Clear();

                splitNum /= 2;
            }

            // When no piece ever got small enough to score, the first remaining tag is returned.
            return ((correctT != -1) ? correctT : uParams[0]);
        }

        /// <summary>
        /// True when every pair of points is within the given Manhattan distance; an array of zero
        /// or one point returns true.
        /// </summary>
        private static bool AreAllPointsWithinManhattanDistanceOfEachOther(Point[] points, double distance)
        {
            for (int i = 0; i < points.Length - 1; i++)
            {
                for (int j = i + 1; j < points.Length; j++)
                {
                    double a = Math.Abs(points[i].X - points[j].X);
                    double b = Math.Abs(points[i].Y - points[j].Y);

                    if (a + b > distance)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Given a t value, splits a Bezier curve into two halves; returns the seams
        /// </summary>
        /// <param name="bezierControls"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static Point[] SplitBezierAtTValue(Point[] bezierControls, float val)
        {
            // Works on a copy, because the de Casteljau steps below overwrite the array in place.
            Point[] controlPoints = new Point[bezierControls.Length];
            Array.Copy(bezierControls, controlPoints, bezierControls.Length);
            bezierControls = controlPoints;

            int length = bezierControls.Length;

            // The output holds 2n points for n control points. Entries 0..n-1 are the left half
            // and entries n..2n-1 are the right half, and both halves include the split point.
            Point[] temps = new Point[length * 2];

            // Each round records the first and last point of the current level and then blends
            // neighbouring points at val. For a cubic this gives P0, P01, P012, P0123 and then
            // P0123, P123, P23, P3.
            for (int i = 0; i < bezierControls.Length; i++)
            {
                temps[i] = bezierControls[0];
                temps[temps.Length - 1 - i] = bezierControls[length - 1];
                length--;

                for (int j = 0; j < length; j++)
                {
                    bezierControls[j] = GetPointOnLine(bezierControls[j], bezierControls[j + 1], val);
                }
            }
            return temps;
        }

        //Splits a PathSegment into two
        public static PathSegment[] Split(PathSegment ps, Point segmentStart, Point splitLocation)
        {
            // Works on a clone so that the caller's segment is not changed.
            ps = CloneSegment(ps, new Point(0, 0));

            PathSegment[] newSegs = new PathSegment[2];
            if (ps is LineSegment)
            {
                LineSegment ls1 = new LineSegment();
                ls1.Point = splitLocation;
                LineSegment ls2 = new LineSegment();
                ls2.Point = GetEndOfSegment(ps);

                newSegs[0] = ls1;
                newSegs[1] = ls2;
            }
            else if (ps is QuadraticBezierSegment)
            {
                QuadraticBezierSegment qs = ps as QuadraticBezierSegment;
                // For a quadratic curve, SplitBezierAtTValue returns the left control point at
                // index 1 and the right control point at index 4.
                Point[] controlPoints = { segmentStart, qs.Point1, qs.Point2 };
                double tValue = PathHelpers.GetClosestTValueToPoint(controlPoints, splitLocation);
                // The t value is the closest one to splitLocation; the pieces are then made to end
                // exactly at splitLocation rather than at the computed curve point, so they meet
                // exactly at the requested point.
                Point[] newControls = PathHelpers.SplitBezierAtTValue(controlPoints, (float)tValue);

                QuadraticBezierSegment qs1 = new QuadraticBezierSegment();
                qs1.Point1 = newControls[1];
                qs1.Point2 = splitLocation;
                QuadraticBezierSegment qs2 = new QuadraticBezierSegment();
                qs2.Point1 = newControls[4];
                qs2.Point2 = qs.Point2;

                newSegs[0] = qs1;
                newSegs[1] = qs2;
            }
            else if (ps is BezierSegment)
            {
                BezierSegment bs = ps as BezierSegment;
                Point[] controlPoints = { segmentStart, bs.Point1, bs.Point2, bs.Point3 };
                double tValue = PathHelpers.GetClosestTValueToPoint(controlPoints, splitLocation);
                Point[] newControls = PathHelpers.SplitBezierAtTValue(controlPoints, (float)tValue);

                BezierSegment b1 = new BezierSegment();
                // For a cubic curve, the left half's control points are at indices 1 and 2 and the
                // right half's at 5 and 6.
                b1.Point1 = newControls[1];
                b1.Point2 = newControls[2];
                b1.Point3 = splitLocation;
                BezierSegment b2 = new BezierSegment();
                b2.Point1 = newControls[5];
                b2.Point2 = newControls[6];
                b2.Point3 = bs.Point3;

                newSegs[0] = b1;
                newSegs[1] = b2;
            }
            else if (ps is ArcSegment)
            {
                // Arc and poly segments cannot be split here and raise NotSupportedException.
                throw new NotSupportedException("Arc segments should never make it this far");
            }
            else if (ps is PolyLineSegment)
            {
                throw new NotSupportedException("Polyline segments should never make it this far");
            }
            else if (ps is PolyBezierSegment)
            {
                throw new NotSupportedException("Polyline segments should never make it this far");
            }
            else
            {
                throw new ArgumentException("Unknown segment type");
            }
            return newSegs;
        }

        /// <summary>
        /// Builds the control point array with the start first and passes it to the general
        /// overload.
        /// </summary>
        public static Point[] FlattenBezier(BezierSegment bezier, Point start, double aproxSegmentLength)
        {
            Point[] points = { start, bezier.Point1, bezier.Point2, bezier.Point3 };
            return FlattenBezier(points, aproxSegmentLength);
        }

        public static Point[] FlattenBezier(QuadraticBezierSegment bezier, Point start, double aproxSegmentLength)
        {
            Point[] points = { start, bezier.Point1, bezier.Point2 };
            return FlattenBezier(points, aproxSegmentLength);
        }

        /// <summary>
        /// Samples the curve evenly in t, then keeps only the samples where the direction turns by
        /// more than MinAngleChange from the last kept sample; both end points are always kept.
        /// </summary>
        public static Point[] FlattenBezier(Point[] points, double aproxSegmentLength)
        {
            // The control polygon's length is used as the length estimate; for a Bezier it is
            // never shorter than the curve.
            double length = 0;

            for (int i = 0; i < points.Length - 1; i++)
            {
                length += Distance(points[i], points[i + 1]);
            }

            // Example: a polygon length of 25 with aproxSegmentLength 10 gives 3 segments, sampled
            // at t = 0, 1/3, 2/3 and 1; any length always gives at least one segment.
            int numSegments = (int)(length / aproxSegmentLength) + 1;

            Point[] pntPoints = new Point[numSegments + 1];
            for (int i = 0; i < pntPoints.Length; i++)
            {
                Point newPoint = GetPointOnBezier(points, (float)i / (float)numSegments);
                pntPoints[i] = newPoint;
            }
            // The first two samples are always kept, and they set the starting direction.
            List<Point> ret = new List<Point>(numSegments + 1);
            ret.Add(pntPoints[0]);
            ret.Add(pntPoints[1]);

            double lastAngle, angle;

            int lastIndex = 1;
            Point polar = CartesianToPolar(pntPoints[1], pntPoints[0]);
            lastAngle = polar.X;

            for (int i = 2; i < pntPoints.Length; i++)
            {
                polar = CartesianToPolar(pntPoints[i], pntPoints[lastIndex]);
                angle = polar.X;
                // Angles are in [0, 2π), so a direction just above 0 and one just below 2π count
                // as a large change and the point is kept.
                if (Math.Abs(angle - lastAngle) > MinAngleChange)
                {
                    lastAngle = angle;
                    lastIndex = i;
                    ret.Add(pntPoints[i]);
                }
            }
            // The final sample is appended unless it was already kept, so the polyline always
            // reaches the curve's end.
            if (!(ret.Last()).Equals(pntPoints.Last()))
            {
                ret.Add(pntPoints.Last());
            }

            pntPoints = new Point[ret.Count];
            for (int j = 0; j < ret.Count; j++)
            {
                pntPoints[j] = ret[j];
            }

            return pntPoints;
        }

        //not flattned
        public static Point GetPointOnBezier(Point[] points, float t)
        {
            // De Casteljau: each pass blends neighbouring points at t and removes one point, until
            // the single point on the curve remains.
            while (points.Length > 1)
            {
                Point[] newPoints = new Point[points.Length - 1];
                for (int i = 0; i < points.Length - 1; i++)
                {
                    newPoints[i] = GetPointOnLine(points[i], points[i + 1], t);
                }
                points = newPoints;
            }
            return points[0];
        }

        //Returns a point on the line from p1 to p2; t=0 gives p1, t=1 gives p2
        public static Point GetPointOnLine(Point p1, Point p2, float t)
        {
            double x = p2.X - p1.X, y = p2.Y - p1.Y;
            return new Point(p1.X + x * t, p1.Y + y * t);
        }

        /// <summary>
        /// Reverses the figure's direction in place. Example: start A with segments to B and then C
        /// becomes start C with segments to B and then A.
        /// </summary>
        private static void FlipAllSegmentsOfFigure(PathFigure pf)
        {
            // The old start is kept, because the first segment must now end there.
            Point start = pf.StartPoint;
            pf.StartPoint = GetEndOfSegment(pf.Segments.Last());
            Point end;
            // Each segment is given the end it had before, passed in as 'start', and its control
            // points are reordered; end points are read before FlipSegment changes them.
            foreach (PathSegment ps in pf.Segments)
            {
                end = GetEndOfSegment(ps);
                FlipSegment(ps, start, end);
                start = end;
            }
            // The list order is then reversed, so the segment that ends last now comes first.
            PathSegmentCollection flipped= new PathSegmentCollection();
            while(pf.Segments.Count > 0){
                PathSegment ps = pf.Segments.Last();
                pf.Segments.RemoveAt(pf.Segments.Count - 1);
                flipped.Add(ps);
            }
            pf.Segments = flipped;

        }

        //Changes the end point of the segment to segStart and reverses the control points
        //(if the segment is quadratic -- only has one control point -- Point2 doesn't move).
        //segStart and segEnd are the appropriate start and end points of the segment that
        //need to be reversed. What is in the segment as the start point is NOT necessarily the
        //real start point because we could be flipping the entire figure.
        private static void FlipSegment(PathSegment segment, Point segStart, Point segEnd)
        {
            // For poly types this appends segStart instead of replacing the last point.
            SetEndOfSegment(segment, segStart);

            if (segment is QuadraticBezierSegment)
            {
                return;
            }

            // For a cubic, swapping the control points makes the curve run backwards with the same
            // shape.
            if (segment is BezierSegment)
            {
                Point p = ((BezierSegment)segment).Point1;
                ((BezierSegment)segment).Point1 = ((BezierSegment)segment).Point2;
                ((BezierSegment)segment).Point2 = p;
                return;
            }

            if (segment is LineSegment)
            {
                return;
            }

            // An arc traversed the other way keeps its shape only with the opposite sweep
            // direction.
            if (segment is ArcSegment)
            {
                ((ArcSegment)segment).Point = segStart;
                if ((((ArcSegment)segment).SweepDirection).Equals(SweepDirection.Clockwise))
                {
                    ((ArcSegment)segment).SweepDirection = SweepDirection.Counterclockwise;
                }
                else
                {
                    ((ArcSegment)segment).SweepDirection = SweepDirection.Clockwise;
                }
                return;

            }

            if (segment is PolyLineSegment)
            {
                throw new NotSupportedException("PolyLine segments should never make it this far");
            }

            // The loop reverses every point except the last, which is the newly appended segStart.
            if (segment is PolyBezierSegment)
            {
                PolyBezierSegment pbSeg = segment as PolyBezierSegment;
                for (int i = 0; i < (pbSeg.Points.Count - 1) / 2; i++)
                {
                    Point p = pbSeg.Points[i];
                    pbSeg.Points[i] = pbSeg.Points[pbSeg.Points.Count - 2 - i];
                    pbSeg.Points[pbSeg.Points.Count - 2 - i] = p;
                }
                return;
            }

            throw new ArgumentException("Unknown segment type");
        }

        /// <summary>
        /// Builds a closed figure of four cubic Bezier quadrants inside a w by h box at the origin.
        /// It starts at the left middle and runs through the top middle, the right middle and the
        /// bottom middle back to the start. Example: w 100 and h 40 give a first segment from
        /// (0,20) with control points (0,9) and (22.5,0) ending at (50,0).
        /// </summary>
        public static PathFigure ConvertEllipseToBeziers(double ellipseWidth, double ellipseHeight)
        {
            double w = ellipseWidth, h = ellipseHeight;

            PathFigure pf = new PathFigure();
            pf.StartPoint = new Point(0, h / 2);

            BezierSegment bs = new BezierSegment();
            bs.Point1 = new Point(0, EllipseRatio * h);
            bs.Point2 = new Point(EllipseRatio * w, 0);
            bs.Point3 = new Point(w / 2, 0);
            pf.Segments.Add(bs);

            bs = new BezierSegment();
            bs.Point1 = new Point(w - EllipseRatio * w, 0);
            bs.Point2 = new Point(w, EllipseRatio * h);
            bs.Point3 = new Point(w, h / 2);
            pf.Segments.Add(bs);

            bs = new BezierSegment();
            bs.Point1 = new Point(w, h - EllipseRatio * h);
            bs.Point2 = new Point(w - EllipseRatio * w, h);
            bs.Point3 = new Point(w / 2, h);
            pf.Segments.Add(bs);

            bs = new BezierSegment();
            bs.Point1 = new Point(EllipseRatio * w, h);
            bs.Point2 = new Point(0, h - EllipseRatio * h);
            bs.Point3 = new Point(0, h / 2);
            pf.Segments.Add(bs);

            return pf;
        }

        /// <summary>
        /// Turns an arc into a figure of cubic Beziers. It builds the full ellipse with the arc's
        /// radii, moves it so that it passes through the arc's endpoints, splits it at the arc's
        /// start and end, and then walks the segments between those points in the arc's sweep
        /// direction.
        /// </summary>
        public static PathFigure ConvertArcSegmentToBeziers(ArcSegment arc, Point arcStart)
        {
            // The arc's Size holds radii, so the ellipse box is twice as wide and twice as tall.
            PathFigure pf = ConvertEllipseToBeziers(arc.Size.Width * 2, arc.Size.Height * 2);

            // The arc plus a copy running back to the start with the opposite large-arc flag
            // traces the whole ellipse, so the bounds of this geometry give the box the ellipse
            // must be moved to.
            PathGeometry geom = new PathGeometry();
            geom.Figures.Add(new PathFigure());
            geom.Figures[0].StartPoint = arcStart;

            ArcSegment seg = (ArcSegment)CloneSegment(arc, new Point(0, 0));
            ArcSegment seg2 = (ArcSegment)CloneSegment(arc, new Point(0, 0));

            seg2.Point = arcStart;
            seg2.IsLargeArc = !seg.IsLargeArc;

            geom.Figures[0].Segments.Add(seg);
            geom.Figures[0].Segments.Add(seg2);

            // The ellipse is moved so that its box lines up with those bounds.
            Rect bnds = geom.Bounds;
            Point cloneOffset = new Point(bnds.Left, geom.Bounds.Top);
            pf = CloneFigure(pf, cloneOffset);

            Point arcEnd = GetEndOfSegment(arc);
            PathSegment[] split;
            Point segStart, segEnd;
            // Nothing is split when arcStart is already within Manhattan distance 1 of a segment
            // end point. Otherwise the first segment whose end-point rectangle contains arcStart
            // is split there.
            for (int i = 0; i < pf.Segments.Count; i++)
            {
                segStart = GetStartOfSegment(pf, i);
                segEnd = GetEndOfSegment(pf.Segments[i]);
                Rect r = new Rect(segStart, segEnd);

                if (IsPointWithinManhattanDistance(arcStart, segStart, 1.0) || IsPointWithinManhattanDistance(arcStart, segEnd, 1.0))
                {
                    break;
                }
                else if (r.Contains(arcStart))
                {
                    // The first half is inserted before the second, so the figure keeps its order
                    // and gains one segment.
                    split = Split(pf.Segments[i], segStart, arcStart);

                    // This loop repeats the split for arcEnd on the figure that may already have
                    // been split at arcStart.
                    pf.Segments[i] = split[1];
                    pf.Segments.Insert(i, split[0]);

                    break;
                }
            }


            for (int i = 0; i < pf.Segments.Count; i++)
            {
                segStart = GetStartOfSegment(pf, i);
                segEnd = GetEndOfSegment(pf.Segments[i]);
                Rect r = new Rect(segStart, segEnd);

                if (IsPointWithinManhattanDistance(arcEnd, segStart, 1.0) || IsPointWithinManhattanDistance(arcEnd, segEnd, 1.0))
                {
                    break;
                }
                else if (r.Contains(arcEnd))
                {
                    split = Split(pf.Segments[i], segStart, arcEnd);

                    pf.Segments[i] = split[1];
                    pf.Segments.Insert(i, split[0]);

                    break;
                }
            }


            // Each segment's start and end are stored so that segments can be flipped without
            // reading the figure again.
            List<IndependentSegment> segs = new List<IndependentSegment>();
            for (int i = 0; i < pf.Segments.Count; i++)
            {
                segs.Add(new IndependentSegment(i, pf));
            }
            // start becomes the last segment that begins near arcStart, and end the last segment
            // that ends near arcEnd; both stay 0 when nothing matches.
            int start = 0, end = 0;
            for (int i = 0; i < segs.Count; i++)
            {
                if (IsPointWithinManhattanDistance(segs[i].End, arcEnd, 1.0))
                {
                    end = i;
                }
                if (IsPointWithinManhattanDistance(segs[i].Start, arcStart, 1.0))
                {
                    start = i;
                }
            }

            //This is the set of segments we are going to return as the arc beziers
            PathFigure arcFigure = new PathFigure();
            arcFigure.StartPoint = arcStart;

            int numSegs = segs.Count;

            //determine which way the shape needs to be traversed
            int dir = 1;
            // The ellipse segments run left, top, right, bottom, which is the walk for a clockwise
            // arc. A counterclockwise arc walks backwards through flipped segments.
            if (arc.SweepDirection.Equals(SweepDirection.Counterclockwise))
            {
                dir = -1;
                // Walking backwards, the segment before start is the one that ends at arcStart,
                // and after flipping it starts there. Likewise end+1, once flipped, ends at
                // arcEnd. Example: with 6 segments, start 4 and end 1 become 3 and 2.
                start += numSegs - 1;
                start %= numSegs;
                end++;
                end %= numSegs;
                // The flips change the ellipse's segment objects, so the copies taken below run in
                // the new direction.
                foreach (IndependentSegment iseg in segs)
                {
                    iseg.FlipSegment();
                }
            }

            //Walk around the ellipse in the chosen direction
            //and add these to the arc to return
            int temp = start;
            // Copies segments from start through end, wrapping around the ellipse; because the
            // index wraps in both directions, end is always reached.
            do
            {
                arcFigure.Segments.Add(CloneSegment(segs[temp].Segment, new Point(0, 0)));
                if (temp == end)
                {
                    break;
                }
                temp += dir;
                if (temp >= numSegs)
                {
                    temp = 0;
                }
                else if (temp < 0)
                {
                    temp = numSegs - 1;
                }
            } while (true);

            return arcFigure;
        }

        /// <summary>
        /// The test is strict, so points exactly distance apart do not count.
        /// </summary>
        public static bool IsPointWithinManhattanDistance(Point p1, Point p2, double distance)
        {
            return (Math.Abs(p1.X - p2.X) + Math.Abs(p1.Y - p2.Y) < distance);
        }

        /// <summary>
        /// Builds a closed rounded-rectangle figure from the Rectangle's Width, Height, RadiusX and
        /// RadiusY. Four straight edges alternate with four cubic corners whose control points sit
        /// 0.45 of a radius in from the corner. Example: w 100, h 50, rx 10 and ry 5 give a top
        /// edge to (90,0) and a corner with control points (95.5,0) and (100,2.25) ending at
        /// (100,5).
        /// </summary>
        public static PathFigure ConvertRectangleToFigure(Rectangle rect)
        {
            double w = rect.Width, h = rect.Height;
            double rx = rect.RadiusX, ry = rect.RadiusY;

            PathFigure pf = new PathFigure();
            // The figure starts just after the top-left corner curve, and the last corner brings
            // it back exactly to this point, so the figure is closed.
            pf.StartPoint = new Point(rx, 0);

            LineSegment ls = new LineSegment();
            ls.Point = new Point(w - rx, 0);
            pf.Segments.Add(ls);

            BezierSegment bs = new BezierSegment();
            bs.Point1 = new Point(w - 0.45 * rx, 0);
            bs.Point2 = new Point(w, 0.45 * ry);
            bs.Point3 = new Point(w, ry);
            pf.Segments.Add(bs);

            ls = new LineSegment();
            ls.Point = new Point(w, h - ry);
            pf.Segments.Add(ls);

            bs = new BezierSegment();
            bs.Point1 = new Point(w, h - 0.45 * ry);
            bs.Point2 = new Point(w - 0.45 * rx, h);
            bs.Point3 = new Point(w - rx, h);
            pf.Segments.Add(bs);

            ls = new LineSegment();
            ls.Point = new Point(rx, h);
            pf.Segments.Add(ls);

            bs = new BezierSegment();
            bs.Point1 = new Point(0.45 * rx, h);
            bs.Point2 = new Point(0, h - 0.45 * ry);
            bs.Point3 = new Point(0, h - ry);
            pf.Segments.Add(bs);

            ls = new LineSegment();
            ls.Point = new Point(0, ry);
            pf.Segments.Add(ls);

            bs = new BezierSegment();
            bs.Point1 = new Point(0, 0.45 * ry);
            bs.Point2 = new Point(0.45 * rx, 0);
            bs.Point3 = new Point(rx, 0);
            pf.Segments.Add(bs);

            return pf;
        }

        /// <summary>
        /// Chooses which set operation AreaOperationOnElements runs.
        /// </summary>
        private enum AreaOP
        {
            UNION,
            SUBTRACTION,
            INTERSECTION
        }

        // Class that holds a segment together with its start and end points
        private class IndependentSegment
        {
            /// <summary>
            /// Start and End are copied when the object is built and stay in step with the segment
            /// only through FlipSegment.
            /// </summary>
            public Point Start { get; set; }
            public Point End { get; set; }
            public PathSegment Segment { get; set; }

            /// <summary>
            /// Reads the segment at segIndex and its start from pf at construction; later changes
            /// to pf are not picked up.
            /// </summary>
            public IndependentSegment(int segIndex, PathFigure pf)
            {
                Segment = pf.Segments[segIndex];
                Start = PathHelpers.GetStartOfSegment(pf, segIndex);
                End = PathHelpers.GetEndOfSegment(Segment);
            }

            /// <summary>
            /// Reverses the underlying segment in place so that it runs from End to Start, then
            /// swaps the stored points to match.
            /// </summary>
            public void FlipSegment()
            {
                PathHelpers.FlipSegment(Segment, Start, End);
                Point temp = Start;
                Start = End;
                End = temp;
            }
        }
	}
}
