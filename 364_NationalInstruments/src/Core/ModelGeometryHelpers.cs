using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls;
using System.Collections.ObjectModel;

namespace NationalInstruments.Core
{
    using ModelGeometry = SMPathGeometry;
    using PathFigure = SMPathFigure;
    using PathSegment = SMPathSegment;
    using QuadraticBezierSegment = SMQuadraticBezierSegment;
    using CubicBezierSegment = SMCubicBezierSegment;
    using LineSegment = SMLineSegment;
    using HorizontalLineSegment = SMHorizontalLineSegment;
    using VerticalLineSegment = SMVerticalLineSegment;
    using ArcSegment = SMEllipticalArcSegment;

    /// <summary>
    /// This is a utility class that can be used to simplify the manipulation of geometries.
    /// </summary>
    public static class ModelGeometryHelpers
    {
        /// <summary>
        /// A segment with its absolute start and end, so it can be reordered and reversed without a
        /// neighbouring segment to read its start from.
        /// </summary>
        private class IndependentSegment
        {
            public SMPoint Start { get; private set; }
            public SMPoint End { get; private set; }
            public SMPathSegment Segment { get; private set; }

            public void FlipSegment()
            {
                // Flips the segment object itself, then swaps Start and End to match.
                ModelGeometryHelpers.FlipSegment(Segment, Start, End);
                SMPoint temp = Start;
                Start = End;
                End = temp;
            }

            public IndependentSegment(int segIndex, SMPathFigure pf)
            {
                Segment = pf.Segments[segIndex];
                // The start is read from the figure now, so build these before the figure's
                // segments are reordered or flipped.
                Start = GetStartOfSegment(pf, segIndex);
                End = GetEndOfSegment(Segment);
            }

        }

        /// <summary>
        /// This class provides an extensionmethod to an SMPoint, to shift the stored x and y values by x and y.
        /// </summary>
        /// <param name="point">The <see cref="SMPoint"/> we want to shift.</param>
        /// <param name="x">The x value by which we want to shift the given point.</param>
        /// <param name="y">The y value by which we want to shift the given point.</param>
        /// <returns> The new shifted <see cref="SMPoint"/>. </returns>
        public static SMPoint ShiftPoint(this SMPoint point, float x, float y)
        {
            // Returns a new point.
            return new SMPoint(point.X + x, point.Y + y);
        }


        /// <summary>
        /// This class provides an extension method to an SMPathSegment, to shift the stored x and y values for all
        /// SMPoints that are used to store the location of the path segment, by x and y.
        /// </summary>
        /// <param name="segment">The <see cref="SMPathSegment"/> we want to shift.</param>
        /// <param name="x">The x value by which we want to shift the given segment.</param>
        /// <param name="y">The y value by which we want to shift the given segment.</param>
        public static void ShiftSegment(this SMPathSegment segment, float x, float y)
        {
            // Horizontal segments take only x and vertical ones only y. The start lives on the
            // figure or the previous segment and is not moved here.
            SMPoint point;
            if (segment is QuadraticBezierSegment)
            {
                point = (segment as QuadraticBezierSegment).ControlPoint;
                (segment as QuadraticBezierSegment).ControlPoint = ShiftPoint(point, x, y);
                point = (segment as QuadraticBezierSegment).EndPoint;
                (segment as QuadraticBezierSegment).EndPoint = ShiftPoint(point, x, y);
            }
            else if (segment is CubicBezierSegment)
            {
                point = (segment as CubicBezierSegment).ControlPoint1;
                (segment as CubicBezierSegment).ControlPoint1 = ShiftPoint(point, x, y);
                point = (segment as CubicBezierSegment).ControlPoint2;
                (segment as CubicBezierSegment).ControlPoint2 = ShiftPoint(point, x, y);
                point = (segment as CubicBezierSegment).EndPoint;
                (segment as CubicBezierSegment).EndPoint = ShiftPoint(point, x, y);
            }
            else if (segment is LineSegment)
            {
                point = (segment as LineSegment).EndPoint;
                (segment as LineSegment).EndPoint = ShiftPoint(point, x, y);
            }
            else if (segment is HorizontalLineSegment)
            {
                (segment as HorizontalLineSegment).EndX = (segment as HorizontalLineSegment).EndX + x;
            }
            else if (segment is VerticalLineSegment)
            {
                (segment as VerticalLineSegment).EndY = (segment as VerticalLineSegment).EndY + y;
            }
            else if (segment is ArcSegment)
            {
                point = (segment as ArcSegment).EndPoint;
                (segment as ArcSegment).EndPoint = ShiftPoint(point, x, y);
            }
            else
            {
                throw new ArgumentException("Unknown segment type");
            }
        }


        /// <summary>
        /// Cuts segment segmentIndex at pointClicked and inserts the second part right after it. An
        /// index equal to Segments.Count appends a line to pointClicked, matching the closing-line
        /// index from GetClosestPointOnFigure.
        /// </summary>
        public static void AddPointToPath(SMPathGeometry pathGeometry, SMPoint pointClicked, int figureIndex, int segmentIndex)
        {
            SMPathFigure figure = pathGeometry.Figures[figureIndex];
            //If the segmentIndex is larger than the number of sides, that's an error
            if (segmentIndex > figure.Segments.Count)
            {
                throw new ArgumentException("The segment index is out of bounds");
            }
            //If the segmentIndex is equal to the number of sides, just add a line to the end
            if (segmentIndex == figure.Segments.Count)
            {
                figure.Segments.Add(new LineSegment(pointClicked));
            }
            else
            {
                SMPathSegment segment = figure.Segments[segmentIndex];
                int insertionIndex = segmentIndex;
                insertionIndex++;

                if (segment is QuadraticBezierSegment)
                {
                    // Split returns new objects, so the original segment is replaced, not edited.
                    PathSegment[] splitSegments = Split(segment, GetStartOfSegment(figure, segmentIndex), pointClicked);
                    //This is a quadratic Bezier, which we keep in Quadratic form
                    //Split will automatically set the endpoint and controlpoint correctly, so all we have to do is insert the segment at the end.
                    figure.Segments[segmentIndex] = splitSegments[0];
                    figure.Segments.Insert(insertionIndex, splitSegments[1]);
                }
                else if (segment is CubicBezierSegment)
                {
                    PathSegment[] splitSegments = Split(segment, GetStartOfSegment(figure, segmentIndex), pointClicked);
                    //This is a cubic Bezier, which we keep in cubic form
                    //Split will automatically set the endpoint and controlpoint correctly, so all we have to do is insert the segment at the end.
                    figure.Segments[segmentIndex] = splitSegments[0];
                    figure.Segments.Insert(insertionIndex, splitSegments[1]);
                }
                else if (segment is HorizontalLineSegment)
                {
                    LineSegment newSegment = new LineSegment(new SMPoint((segment as HorizontalLineSegment).EndX, 0));
                    (segment as HorizontalLineSegment).EndX = pointClicked.X;
                    figure.Segments.Insert(insertionIndex, newSegment);
                }
                else if (segment is VerticalLineSegment)
                {
                    LineSegment newSegment = new LineSegment(new SMPoint(0, (segment as VerticalLineSegment).EndY));
                    (segment as VerticalLineSegment).EndY = pointClicked.Y;
                    figure.Segments.Insert(insertionIndex, newSegment);
                }
                else if (segment is LineSegment)
                {
                    //This is a line, which can be split just like a Bezier.
                    LineSegment newSegment = new LineSegment((segment as LineSegment).EndPoint);
                    (segment as LineSegment).EndPoint = pointClicked;
                    figure.Segments.Insert(insertionIndex, newSegment);
                }
                else if (segment is ArcSegment)
                {
                    // The original arc object ends at pointClicked. The new arc reuses its size,
                    // rotation and flags and runs to the old end.
                    bool IsLarge = (segment as ArcSegment).IsLarge;
                    bool IsClockwise = (segment as ArcSegment).IsClockwise;
                    SMPoint EndPoint = (segment as ArcSegment).EndPoint;
                    float RotationAngle = (segment as ArcSegment).RotationAngle;
                    SMPoint Size = (segment as ArcSegment).Size;

                    (segment as ArcSegment).EndPoint = pointClicked;
                    ArcSegment newSegment = new ArcSegment(Size, RotationAngle, IsLarge, IsClockwise, EndPoint);
                    figure.Segments.Insert(insertionIndex, newSegment);
                }
                else //unknown segment type, not sure what to do
                {
                    throw new ArgumentException("Unknown segment type");
                }
            }
        }



        /// <summary>
        /// Make sure that the given first and second bezier curves are smooth. This function uses an algorithm based on a very
        /// simple algorithm for calculating slopes.<para/>
        /// </summary>
        /// <param name="firstSegment"></param>
        /// <param name="secondSegment"></param>
        /// <param name="startPoint"></param>
        public static void SmoothBeziers(SMPoint startPoint, CubicBezierSegment firstSegment, CubicBezierSegment secondSegment)
        {
            // Places the two handles at the joint on a line parallel to the chord from startPoint
            // to the second segment's end, each PivotLengthFraction of the chord length away.
            // Example: start (0,0), end (10,0), joint (5,5) give chord 10 and handle length 2, so
            // the first segment's ControlPoint2 becomes (3,5) and the second's ControlPoint1
            // (7,5). Both segments are changed in place.
            SMPoint cPoint2 = default(SMPoint);
            SMPoint cPoint1 = default(SMPoint);
            float x = firstSegment.EndPoint.X;
            float y = firstSegment.EndPoint.Y;
            SMPoint endPoint = secondSegment.EndPoint;



            float slope = Slope(startPoint, endPoint);
            float distance = Distance(startPoint, endPoint);

            // Slope is NaN only when startPoint equals the end point (0/0), and then nothing
            // changes. A vertical chord gives an infinite slope, Atan yields π/2, and the handles
            // become vertical.
            if (double.IsNaN(slope))
            {
                return;
            }

            float angle = (float)Math.Atan(slope);
            float length = distance * PivotLengthFraction;
            float Yoffset = length * (float)Math.Sin(angle);
            float Xoffset = length * (float)Math.Cos(angle);

            // Absolute values drop the sign from Atan. Direction is set below by comparing start
            // and end, so the first handle points back toward the start and the second toward the
            // end.
            Yoffset = Math.Abs(Yoffset);
            Xoffset = Math.Abs(Xoffset);

            if (startPoint.X < endPoint.X)
            {
                cPoint2.X = x - Xoffset;
                cPoint1.X = x + Xoffset;
            }
            else
            {
                cPoint2.X = x + Xoffset;
                cPoint1.X = x - Xoffset;
            }

            if (startPoint.Y < endPoint.Y)
            {
                cPoint2.Y = y - Yoffset;
                cPoint1.Y = y + Yoffset;
            }
            else
            {
                cPoint2.Y = y + Yoffset;
                cPoint1.Y = y - Yoffset;
            }

            firstSegment.ControlPoint2 = cPoint2;
            secondSegment.ControlPoint1 = cPoint1;

        }

        /// <summary>
        /// Make sure that the given first and second bezier curves are smooth. This function uses an algorithm based on a very
        /// simple algorithm for calculating slopes.<para/>
        /// </summary>
        /// <param name="firstSegment"></param>
        /// <param name="secondSegment"></param>
        /// <param name="startPoint"></param>
        public static void SmoothBeziers(SMPoint startPoint, QuadraticBezierSegment firstSegment, QuadraticBezierSegment secondSegment)
        {
            // Same rule as the cubic overload; each quadratic has one control point, so the
            // first's and the second's control points are moved.
            SMPoint cPoint2 = default(SMPoint);
            SMPoint cPoint1 = default(SMPoint);
            float x = firstSegment.EndPoint.X;
            float y = firstSegment.EndPoint.Y;
            SMPoint endPoint = secondSegment.EndPoint;



            float slope = Slope(startPoint, endPoint);
            float distance = Distance(startPoint, endPoint);

            if (double.IsNaN(slope))
            {
                return;
            }

            float angle = (float)Math.Atan(slope);
            float length = distance * PivotLengthFraction;
            float Yoffset = length * (float)Math.Sin(angle);
            float Xoffset = length * (float)Math.Cos(angle);

            Yoffset = Math.Abs(Yoffset);
            Xoffset = Math.Abs(Xoffset);

            if (startPoint.X < endPoint.X)
            {
                cPoint2.X = x - Xoffset;
                cPoint1.X = x + Xoffset;
            }
            else
            {
                cPoint2.X = x + Xoffset;
                cPoint1.X = x - Xoffset;
            }

            if (startPoint.Y < endPoint.Y)
            {
                cPoint2.Y = y - Yoffset;
                cPoint1.Y = y + Yoffset;
            }
            else
            {
                cPoint2.Y = y + Yoffset;
                cPoint1.Y = y - Yoffset;
            }

            firstSegment.ControlPoint = cPoint2;
            secondSegment.ControlPoint = cPoint1;

        }

        /// <summary>
        /// This extension simply gets the distance between the two given points.
        /// </summary>
        /// <param name="firstPoint">The "first" <see cref="SMPoint"/> of this operation.</param>
        /// <param name="secondPoint">The "second" <see cref="SMPoint"/> of this operation.</param>
        /// <returns>the distance between the two given SMPoints
        /// <para/>
        ///    D(firstPoint, secondPoint) = sqrt( (X1-X2)^2 + (Y1-Y2)^2 )
        /// </returns>
        public static float Distance(this SMPoint firstPoint, SMPoint secondPoint)
        {
            // Example: (0,0) and (3,4) are 5 apart.
            return (float)Math.Sqrt((firstPoint.X - secondPoint.X) * (firstPoint.X - secondPoint.X) + (firstPoint.Y - secondPoint.Y) * (firstPoint.Y - secondPoint.Y));
        }
        /// <summary>
        /// Get the displacement between firstPoint and secondPoint.
        /// </summary>
        public static SMPoint Displacement(this SMPoint firstPoint, SMPoint secondPoint)
        {
            // Points from firstPoint to secondPoint: (1,1) to (4,5) gives (3,4).
            return new SMPoint(secondPoint.X - firstPoint.X, secondPoint.Y - firstPoint.Y);
        }


        /// <summary>
        /// Get the slope of the points firstPoint and secondPoint.<para/>
        /// </summary>
        /// <param name="firstPoint">The "first" <see cref="SMPoint"/> of this operation.</param>
        /// <param name="secondPoint">The "second" <see cref="SMPoint"/> of this operation.</param>
        /// <returns>returns the slope equal to <para/>
        /// float, (Y2-Y1) / (X2-X1)</returns>
        public static float Slope(SMPoint firstPoint, SMPoint secondPoint)
        {
            // Negating both differences leaves the quotient unchanged, so this equals
            // (Y2-Y1)/(X2-X1). Float division does not throw: equal X values give an infinite
            // result, and equal points give NaN.
            return ((firstPoint.Y - secondPoint.Y) / (firstPoint.X - secondPoint.X));
        }

        public static PathSegment ClonePathSegment(this PathSegment segment)
        {
            return CloneSegment(segment, new SMPoint(0, 0));
        }

        public static SMPoint GetEndOfSegment(this PathSegment segment)
        {
            if (segment is QuadraticBezierSegment)
            {
                return (segment as QuadraticBezierSegment).EndPoint;
            }
            else if (segment is CubicBezierSegment)
            {
                return (segment as CubicBezierSegment).EndPoint;
            }
            else if (segment is LineSegment)
            {
                return (segment as LineSegment).EndPoint;
            }
            else if (segment is HorizontalLineSegment)
            {
                // Horizontal and vertical segments store one coordinate; the other is returned as
                // 0, not taken from the previous point.
                return new SMPoint((segment as HorizontalLineSegment).EndX, 0);
            }
            else if (segment is VerticalLineSegment)
            {
                return new SMPoint(0, (segment as VerticalLineSegment).EndY);
            }
            else if (segment is ArcSegment)
            {
                return (segment as ArcSegment).EndPoint;
            }
            else //unknown segment type, not sure what to do
            {
                throw new ArgumentException("Unknown segment type");
            }
        }

        /// <summary>
        /// Horizontal and vertical segments take only the matching coordinate of point. Unknown
        /// types throw.
        /// </summary>
        public static void SetEndOfSegment(PathSegment segment, SMPoint point)
        {
            if (segment is QuadraticBezierSegment)
            {
                (segment as QuadraticBezierSegment).EndPoint = point;
            }
            else if (segment is CubicBezierSegment)
            {
                (segment as CubicBezierSegment).EndPoint = point;
            }
            else if (segment is HorizontalLineSegment)
            {
                (segment as HorizontalLineSegment).EndX = point.X;
            }
            else if (segment is VerticalLineSegment)
            {
                (segment as VerticalLineSegment).EndY = point.Y;
            }
            else if (segment is LineSegment)
            {
                (segment as LineSegment).EndPoint = point;
            }
            else if (segment is ArcSegment)
            {
                (segment as ArcSegment).EndPoint = point;
            }
            else //unknown segment type, not sure what to do
            {
                throw new ArgumentException("Unknown segment type");
            }

        }


        public static SMPoint GetStartOfSegment(this PathFigure figure, int segmentIndex)
        {
            // Index 0 and negative indices give the figure's StartPoint; others give the previous
            // segment's end.
            if (segmentIndex <= 0)
            {
                return figure.StartPoint;
            }
            else
            {
                return (GetEndOfSegment((figure.Segments[segmentIndex - 1])));
            }
        }


        /// <summary>
        /// Takes two figures and adds the segments from figure B to figure A. If end of B is closer to the start of A,
        /// the segments in B will just be added. Otherwise, the segments in B will first be flipped. Then added to the
        /// A figure segments.
        /// </summary>
        /// <returns></returns>
        public static PathFigure JoinFigures(PathFigure figureA, PathFigure figureB)
        {
            // Segments are appended as they are: nothing is flipped and no connector is added. B's
            // first segment is drawn from A's last end, and B's StartPoint is dropped. The result
            // shares segment objects with both inputs and does not copy IsClosed.
            List<PathSegment> segments = figureA.Segments.ToList();

            segments.AddRange(figureB.Segments);
            return new PathFigure(figureA.StartPoint, segments);
        }


        /// <summary>
        /// Takes two figures and checks whether there are any ends that are within endpointDistance. If there is a figure, attach it.
        /// Returns null if they cannot be attached.
        /// </summary>
        /// <returns></returns>
        public static PathFigure PossiblyJoinFigures(PathFigure figureA, PathFigure figureB, Func<SMPoint, SMPoint> transformA,
            Func<SMPoint, SMPoint> transformB, double endpointDistance)
        {
            // Both figures are cloned first, so the transforms and flips below leave the caller's
            // figures untouched.
            figureA = figureA.CloneFigure();
            figureB = figureB.CloneFigure();
            figureA.ApplyTransform(transformA);
            figureB.ApplyTransform(transformB);
            var figureAStart = figureA.StartPoint;
            var figureBStart = figureB.StartPoint;
            // Last() throws on a figure with no segments.
            var figureAEnd = GetEndOfSegment(figureA.Segments.Last());
            var figureBEnd = GetEndOfSegment(figureB.Segments.Last());

            // Cases are tried in this order, and the first within endpointDistance (strictly less)
            // wins. Each case orients the figures so one figure's end meets the other's start.
            if (figureAEnd.Distance(figureBStart) < endpointDistance)
            {
                return JoinFigures(figureA, figureB);
            }

            if (figureAEnd.Distance(figureBEnd) < endpointDistance)
            {
                figureB.FlipAllSegmentsOfFigure();
                return JoinFigures(figureA, figureB);
            }

            if (figureAStart.Distance(figureBStart) < endpointDistance)
            {
                // Flipping A moves its old start to its end, next to B's start.
                figureA.FlipAllSegmentsOfFigure();
                return JoinFigures(figureA, figureB);
            }

            if (figureAStart.Distance(figureBEnd) < endpointDistance)
            {
                // B comes first here, so the result starts at B's start.
                return JoinFigures(figureB, figureA);
            }

            return null;
        }


        /// <summary>
        /// Returns the angle in radians in X, from 0 up to 2π, and the radius in Y, both measured
        /// from newOrigin. Example: (-1,1) about (0,0) gives Atan(-1) + π = 3π/4 and radius √2. A
        /// point at the origin gives angle 0.
        /// </summary>
        public static SMPoint CartesianToPolar(SMPoint point, SMPoint newOrigin)
        {
            //Do a translation to have to origin be at newOrigin
            point = new SMPoint(point.X - newOrigin.X, point.Y - newOrigin.Y);

            float radius = (float)Math.Sqrt(point.X * point.X + point.Y * point.Y);
            if (point.X > 0)
            {
                if (point.Y < 0)
                {
                    // Atan gives -π/2..π/2; adding 2π or π by quadrant moves the result into
                    // 0..2π.
                    return new SMPoint((float)Math.Atan(point.Y / point.X) + 2 * (float)Math.PI, radius);
                }
                else
                {
                    return new SMPoint((float)Math.Atan(point.Y / point.X), radius);
                }
            }
            else if (point.X < 0)
            {
                return new SMPoint((float)Math.Atan(point.Y / point.X) + (float)Math.PI, radius);
            }
            else
            {
                if (point.Y > 0)
                {
                    return new SMPoint((float)Math.PI / 2, radius);
                }
                else if (point.Y < 0)
                {
                    return new SMPoint((float)Math.PI / 2 * 3, radius);
                }
                else
                {
                    return new SMPoint(0, radius);
                }
            }
        }

        /// <summary>
        /// Inverse of CartesianToPolar: angle in radians and radius, around newOrigin.
        /// </summary>
        public static SMPoint PolarToCartesian(float angle, float radius, SMPoint newOrigin)
        {
            float v = radius * (float)Math.Sin(angle);
            float u = radius * (float)Math.Cos(angle);
            return new SMPoint(newOrigin.X + u, newOrigin.Y + v);
        }

        /// <summary>
        /// How many points does it take to define a line, an arc, a cubic Bezier, a quadratic Bezier? (for use with flattening a path)
        /// </summary>
        public static int GetPointCount(this PathSegment segment)
        {
            // Counts the points a segment stores after its start. This is also the highest index
            // ContainsPoint can return for that type.
            if (segment is LineSegment)
            {
                return 1;
            }
            else if (segment is HorizontalLineSegment)
            {
                return 1;
            }
            else if (segment is VerticalLineSegment)
            {
                return 1;
            }
            else if (segment is ArcSegment)
            {
                return 1;
            }
            else if (segment is QuadraticBezierSegment)
            {
                return 2;
            }
            else if (segment is CubicBezierSegment)
            {
                return 3;
            }
            else
            {
                throw new ArgumentException("Unknown segment type: " + segment);
            }
        }

        /// <summary>
        /// Figures out if the given segment contains the control point described by point. Returns the control point index.
        /// EG, if this is a cubic Bezier and point is equal to the first controlPoint, returns 1.
        /// Returns -1 if this does not contain the point.
        /// </summary>
        /// <param name="segment"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static int ContainsPoint(this PathSegment segment, SMPoint point)
        {
            // Exact Equals match with no tolerance. Control points are numbered before the end
            // point, starting at 1.
            if (segment is LineSegment)
            {
                if (point.Equals((segment as LineSegment).EndPoint))
                {
                    return 1;
                }
            }
            else if (segment is HorizontalLineSegment)
            {
                if (point.Equals(new SMPoint((segment as HorizontalLineSegment).EndX, 0)))
                {
                    return 1;
                }
            }
            else if (segment is VerticalLineSegment)
            {
                if (point.Equals(new SMPoint(0, (segment as VerticalLineSegment).EndY)))
                {
                    return 1;
                }
            }
            else if (segment is ArcSegment)
            {
                if (point.Equals((segment as ArcSegment).EndPoint))
                {
                    return 1;
                }
            }
            else if (segment is QuadraticBezierSegment)
            {
                if (point.Equals((segment as QuadraticBezierSegment).ControlPoint))
                {
                    return 1;
                }
                else if (point.Equals((segment as QuadraticBezierSegment).EndPoint))
                {
                    return 2;
                }
            }
            else if (segment is CubicBezierSegment)
            {
                if (point.Equals((segment as CubicBezierSegment).ControlPoint1))
                {
                    return 1;
                }
                else if (point.Equals((segment as CubicBezierSegment).ControlPoint2))
                {
                    return 2;
                }
                else if (point.Equals((segment as CubicBezierSegment).EndPoint))
                {
                    return 3;
                }
            }

            return -1;
        }

        public static void ApplyTransform(this SMPathGeometry geometry, PlatformTransform transform)
        {
            geometry.ApplyTransform(transform.Transform);
        }

        public static void ApplyTransform(this SMPathGeometry geometry, Func<SMPoint, SMPoint> transform)
        {
            foreach (var figure in geometry.Figures)
            {
                figure.ApplyTransform(transform);
            }
        }

        public static void ApplyTransform(this SMPathFigure figure, Func<SMPoint,SMPoint> transform)
        {
            // Each stored point goes through transform. Arcs move only their end point and keep
            // Size and RotationAngle.
            figure.StartPoint = transform.Invoke(figure.StartPoint);

            foreach (var segment in figure.Segments)
            {
                if (segment is LineSegment)
                {
                    (segment as LineSegment).EndPoint = transform.Invoke((segment as LineSegment).EndPoint);
                }
                else if (segment is HorizontalLineSegment)
                {
                    (segment as HorizontalLineSegment).EndX = transform.Invoke(new SMPoint((segment as HorizontalLineSegment).EndX, 0)).X;
                }
                else if (segment is VerticalLineSegment)
                {
                    (segment as VerticalLineSegment).EndY = transform.Invoke(new SMPoint(0, (segment as VerticalLineSegment).EndY)).Y;
                }
                else if (segment is CubicBezierSegment)
                {
                    (segment as CubicBezierSegment).ControlPoint1 = transform.Invoke((segment as CubicBezierSegment).ControlPoint1);
                    (segment as CubicBezierSegment).ControlPoint2 = transform.Invoke((segment as CubicBezierSegment).ControlPoint2);
                    (segment as CubicBezierSegment).EndPoint = transform.Invoke((segment as CubicBezierSegment).EndPoint);
                }
                else if (segment is QuadraticBezierSegment)
                {
                    (segment as QuadraticBezierSegment).ControlPoint = transform.Invoke((segment as QuadraticBezierSegment).ControlPoint);
                    (segment as QuadraticBezierSegment).EndPoint = transform.Invoke((segment as QuadraticBezierSegment).EndPoint);
                }
                else if (segment is ArcSegment)
                {
                    (segment as ArcSegment).EndPoint = transform.Invoke((segment as ArcSegment).EndPoint);
                }
                else
                {
                    throw new NotSupportedException("Unknown segment type in geometry: " + segment);
                }
            }
        }

        private static PathSegment MakeLineSegment(LineSegment segment, SMPoint offset)
        {
            LineSegment cloned = new LineSegment(new SMPoint(segment.EndPoint.X + offset.X, segment.EndPoint.Y + offset.Y));
            return cloned;
        }

        private static PathSegment MakeHorizontalLineSegment(HorizontalLineSegment segment, float offsetX)
        {
            HorizontalLineSegment cloned = new HorizontalLineSegment(segment.EndX + offsetX);
            return cloned;
        }

        private static PathSegment MakeVerticalLineSegment(VerticalLineSegment segment, float offsetY)
        {
            VerticalLineSegment cloned = new VerticalLineSegment(segment.EndY + offsetY);
            return cloned;
        }

        private static PathSegment MakeBezierSegment(CubicBezierSegment segment, SMPoint offset)
        {
            CubicBezierSegment cbs = new CubicBezierSegment(new SMPoint(segment.ControlPoint1.X + offset.X, segment.ControlPoint1.Y + offset.Y),
                new SMPoint(segment.ControlPoint2.X + offset.X, segment.ControlPoint2.Y + offset.Y),
                new SMPoint(segment.EndPoint.X + offset.X, segment.EndPoint.Y + offset.Y));
            cbs.IsSmooth = segment.IsSmooth;
            return cbs;
        }

        private static QuadraticBezierSegment MakeQuadraticBezierSegment(QuadraticBezierSegment qs, SMPoint offset)
        {
            return new QuadraticBezierSegment(qs.IsSmooth, new SMPoint(qs.ControlPoint.X + offset.X, qs.ControlPoint.Y + offset.Y),
                new SMPoint(qs.EndPoint.X + offset.X, qs.EndPoint.Y + offset.Y));
        }


        private static ArcSegment MakeArcSegment(ArcSegment segment, SMPoint offset)
        {
            // Only the end point moves; size, rotation and flags are copied.
            SMPoint point = new SMPoint(segment.EndPoint.X + offset.X, segment.EndPoint.Y + offset.Y);
            SMPoint size = segment.Size;
            bool isLarge = segment.IsLarge;
            bool isClockwise = segment.IsClockwise;
            float rotationAngle = segment.RotationAngle;
            return new ArcSegment(size, rotationAngle, isLarge, isClockwise, point);
        }


        /// <summary>
        /// Builds a new segment moved by offset; horizontal and vertical ones take only the
        /// matching offset component. Unknown types throw, so this never returns null.
        /// </summary>
        private static PathSegment CloneSegment(this PathSegment segment, SMPoint offset)
        {
            if (segment is LineSegment)
            {
                return MakeLineSegment(segment as LineSegment, offset);
            }
            else if (segment is HorizontalLineSegment)
            {
                return MakeHorizontalLineSegment(segment as HorizontalLineSegment, offset.X);
            }
            else if (segment is VerticalLineSegment)
            {
                return MakeVerticalLineSegment(segment as VerticalLineSegment, offset.Y);
            }
            else if (segment is CubicBezierSegment)
            {
                return MakeBezierSegment(segment as CubicBezierSegment, offset);
            }
            else if (segment is QuadraticBezierSegment)
            {
                return MakeQuadraticBezierSegment(segment as QuadraticBezierSegment, offset);
            }
            else if (segment is ArcSegment)
            {
                return MakeArcSegment(segment as ArcSegment, offset);
            }
            else
            {
                throw new ArgumentException("Unknown segment type");
            }
        }


        /// <summary>
        /// Clone this geometry and translate the points in the new geometry by the amount specified by point/
        /// Sometimes useful to ensure that the lower left point on the shape is at 0,0 so that the transform
        /// does not mess with the origin
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static SMPathGeometry CloneGeometry(this SMPathGeometry geometry, SMPoint offset)
        {
            // A null geometry gives null. FillRule is copied, and every figure is cloned with the
            // same offset.
            if (geometry != null)
            {
                List<PathFigure> figures = new List<PathFigure>();
                foreach (PathFigure figure in geometry.Figures)
                {
                    figures.Add(CloneFigure(figure, offset));
                }

                var fillrule = geometry.FillRule;
                return new SMPathGeometry(figures) { FillRule = fillrule };
            }
            else
            {
                return null;
            }
        }

        public static SMPathGeometry CloneGeometry(this SMPathGeometry geometry)
        {
            return CloneGeometry(geometry, new SMPoint(0, 0));
        }


        /// <summary>
        /// Clone the given path figure: this sets new objects, so that the old figure can be safely manipulated without
        /// affecting this current figure.
        /// </summary>
        /// <param name="figure"></param>
        /// <returns></returns>
        public static PathFigure CloneFigure(this PathFigure figure, SMPoint offset)
        {
            List<PathSegment> segments = new List<PathSegment>();


            foreach (var seg in figure.Segments)
            {

                //Clone segment
                var cloned_seg = CloneSegment(seg, offset);

                if (cloned_seg != null)
                {
                    segments.Add(cloned_seg);
                }
            }

            // The start point gets the offset too, and IsClosed is copied.
            return new PathFigure(new SMPoint(figure.StartPoint.X + offset.X, figure.StartPoint.Y + offset.Y), segments) { IsClosed = figure.IsClosed };
        }

        public static PathFigure CloneFigure(this PathFigure figure)
        {
            return CloneFigure(figure, new SMPoint(0, 0));
        }


        /// <summary>
        /// <para>This function clusters the figures<para/>
        /// It adds line segments to the ends of any open figures that will close across paths that it shouldn't have to.
        /// For example, we have been observing that certain letters were being stored as an "O" shape with a bit of line that
        /// crossed across the center. This event makes sure that that line does not suddenly draw against the background. It
        /// will be filled in with the same color as the border now.<para/>
        /// 
        /// <para>
        /// Slightly modified version of JoinFigures, but instead it takes a collection
        /// of PathFigure objects as a parameter, as in SMPathGeometry, instead of two.
        /// </para>
        /// </summary>
        /// <param name="figures"></param>
        public static void JoinFigures(Collection<PathFigure> figures)
        {
            PathFigure figureA, figureB;
            SMPoint endA, endB;
            int indexB = 0;
            // Ends up true when B's start is nearest and false when B's end is nearest. B is
            // flipped only in the second case, so its former end becomes the start the connector
            // reaches.
            bool flipB = true; //Will we have to flip B's segments before attaching it to A?
            for (int a = 0; a < figures.Count; a++)
            {
                figureA = figures[a];
                // Each figure needs at least one segment; an empty one throws here.
                endA = GetEndOfSegment(figureA.Segments[figureA.Segments.Count - 1]);
                if (!figureA.StartPoint.Equals(endA) && !figureA.IsClosed)
                {
                    bool join = false;
                    // A later figure is joined only when one of its ends is nearer to A's end than
                    // A's own start. Otherwise A is closed onto itself.
                    float minDistance = Distance(figureA.StartPoint, endA);
                    for (int b = a + 1; b < figures.Count; b++)
                    {
                        figureB = figures[b];
                        endB = GetEndOfSegment(figureB.Segments[figureB.Segments.Count - 1]);
                        // Figures whose start equals their end are skipped as candidates; IsClosed
                        // is not checked for B.
                        if (!figureB.StartPoint.Equals(endB))
                        {
                            float distance = Distance(endA, figureB.StartPoint);
                            // Comparisons are strict: on equal distances the earlier figure wins,
                            // and B's start wins over its end.
                            if (distance < minDistance)
                            {
                                join = true;
                                minDistance = distance;
                                indexB = b;
                                flipB = true;
                            }
                            distance = Distance(endA, endB);
                            if (distance < minDistance)
                            {
                                join = true;
                                minDistance = distance;
                                indexB = b;
                                flipB = false;
                            }
                        }
                    }

                    if (join)
                    {
                        figureB = figures[indexB];
                        if (!flipB)
                        {
                            FlipAllSegmentsOfFigure(figureB);
                        }
                        //This figure A now has to be joined with figureB.
                        //Add a line segment from endA to figureB.StartPoint
                        LineSegment segmentInBetween = new LineSegment(figureB.StartPoint);
                        figureA.Segments.Add(segmentInBetween);
                        //Then add all of the chunks of figureB to figure A

                        while (figureB.Segments.Count > 0)
                        {
                            PathSegment pathSeg = figureB.Segments[0];
                            figureB.Segments.RemoveAt(0);
                            figureA.Segments.Add(pathSeg);
                        }
                        //Mark the empty geometry for removal
                        figures.RemoveAt(indexB);
                        //Since figureA can be joined with more shapes, we don't want to move past this.
                        a--;
                    } //end if (join)
                    else //We couldn't find a figure to join this one with, but we still have to close it.
                    {
                        //Figure A's index will not decrease
                        LineSegment segmentInBetween = new LineSegment(figureA.StartPoint);
                        // After this A ends at its start, so it is not processed again. IsClosed
                        // is left unchanged.
                        figureA.Segments.Add(segmentInBetween);
                    }
                } //end if figure is not closed
                //Otherwise, we don't bother.

            }
        }


        /// <summary>
        /// Returns true if this geometry contains the specified point
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static bool ContainsPoint(this FlattenedSMGeometry geometry, SMPoint point)
        {
            // Even-odd rule over figures. A point inside an outline and inside a hole figure
            // within it counts 2 and is outside.
            int count = 0;
            foreach (FlattenedSMFigure figure in geometry.FlattenedSMFigures)
            {
                if (figure.Contains(point))
                {
                    count++;
                }
            }

            return count % 2 != 0; //Odd
        }


        #region ModelGeometryHelpers
        /// <summary>
        /// Returns true if the two "Lines", as described by the given points, intersect.
        /// </summary>
        /// <param name="line1Point1"></param>
        /// <param name="line1Point2"></param>
        /// <param name="line2Point1"></param>
        /// <param name="line2Point2"></param>
        /// <returns>True if the two "Lines", as described by the given points, intersect.</returns>
        public static bool Intersects(SMPoint line1Point1, SMPoint line1Point2, SMPoint line2Point1,
            SMPoint line2Point2, ref SMPoint intersection)
        {

            float numeratorA = (line1Point1.Y - line2Point1.Y) * (line2Point2.X - line2Point1.X) - (line1Point1.X - line2Point1.X) * (line2Point2.Y - line2Point1.Y);
            float denominator = (line1Point2.X - line1Point1.X) * (line2Point2.Y - line2Point1.Y) - (line1Point2.Y - line1Point1.Y) * (line2Point2.X - line2Point1.X);
            //If the denominator is 0, they are parallel or collinear, and we should return false.
            if (denominator == 0)
            {
                return false;
            }
            //Otherwise, they intersect, but we should check that they are between the two four given points.
            float uA = numeratorA / denominator;

            float numeratorB = (line1Point1.Y - line2Point1.Y) * (line1Point2.X - line1Point1.X) - (line1Point1.X - line2Point1.X) * (line1Point2.Y - line1Point1.Y);
            float uB = numeratorB / denominator;

            //If uA and uB are both between 0 and 1, the intersection is between the four points.
            if (uA < 0 || uA > 1 || uB < 0 || uB > 1)
            {
                return false;
            }

            // intersection is written only when true is returned; on false the caller's value is
            // left as it was.
            intersection.X = line1Point1.X + uA * (line1Point2.X - line1Point1.X);

            intersection.Y = line1Point1.Y + uA * (line1Point2.Y - line1Point1.Y);

            return true;

        }

        /// <summary>
        /// Extend this rect by a bit in which the ends of a selected line are cut off.
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        static PathFigure ToFigure(this SMRect rect)
        {
            // The frame is 5 units larger than the rectangle on every side, and its last line
            // returns to the start, so it is a closed loop that does not touch the rectangle.
            // Example: a rectangle from (0,0) to (10,10) gives corners (-5,-5) and (15,15).
            SMPoint start = new SMPoint(rect.Left - 5, rect.Top - 5);
            LineSegment ls1 = new LineSegment(new SMPoint(rect.Right + 5, rect.Top - 5));
            LineSegment ls2 = new LineSegment(new SMPoint(rect.Right + 5, rect.Bottom + 5));
            LineSegment ls3 = new LineSegment(new SMPoint(rect.Left - 5, rect.Bottom + 5));
            LineSegment ls4 = new LineSegment(new SMPoint(rect.Left - 5, rect.Top - 5));
            return new SMPathFigure(start, new PathSegment[] { ls1, ls2, ls3, ls4 });
        }
        /// <summary>
        /// Subtract all paths in otherGeometries from geometry.
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="otherGeometries"></param>
        /// <returns></returns>
        public static Collection<PathFigure> Subtraction(FlattenedSMGeometry geometry, Collection<FlattenedSMGeometry> otherGeometries)
        {
            // Subtraction is built from intersection. The other geometries are merged, and a frame
            // 5 units outside this geometry's bounds is added as one more figure. Containment is
            // even-odd over figures, so a point inside the frame and inside a merged shape lies in
            // two figures and counts as outside. The merged geometry therefore covers everything
            // in the frame except the other shapes, and intersecting it with this geometry leaves
            // this geometry minus the others.
            SMPathGeometry unionGeom = new SMPathGeometry(Union(otherGeometries));
            SMPathFigure bounds = geometry.PathGeometry.GetBounds().ToFigure();
            unionGeom.Figures.Add(bounds);
            FlattenedSMGeometry unionPD = new FlattenedSMGeometry(unionGeom);
            // The parameter is reused for the two-item list, so the caller's collection is not
            // changed here. Union above has already split the figures of the geometries in it.
            otherGeometries = new Collection<FlattenedSMGeometry>();
            otherGeometries.Add(unionPD);
            otherGeometries.Add(geometry);
            return Intersection(otherGeometries);
        }


        public static Collection<PathFigure> Intersection(Collection<FlattenedSMGeometry> geometries)
        {
            // Splitting at every crossing first puts each piece wholly inside or wholly outside
            // each other geometry, so one midpoint per piece decides it. Intersection keeps the
            // pieces inside all other geometries.
            SplitGeomsAtIntersections(geometries);
            return CreateFigures(GatherSegmentsWithProperty(geometries, SegmentIsContainedByAllOtherFigures));
        }


        public static Collection<PathFigure> Union(Collection<FlattenedSMGeometry> geometries)
        {
            // Union keeps the pieces that lie in no other geometry. Both set operations replace
            // the segments of the input figures with their split pieces.
            SplitGeomsAtIntersections(geometries);
            return CreateFigures(GatherSegmentsWithProperty(geometries, SegmentIsNotContainedByAnyOtherGeomProperty));
        }



        //Related constants for different path finding set operations
        const int SegmentIsNotContainedByAnyOtherGeomProperty = 1;
        /// <summary>
        /// Selects the rule in GatherSegmentsWithProperty: 1 keeps pieces in no other geometry, 2
        /// keeps pieces in all of them.
        /// </summary>
        const int SegmentIsContainedByAllOtherFigures = 2;

        /// <summary>
        /// Gets a collection of all segments that have the "Property" as defined by propertyID, contained within all
        /// geometries in the list "geoms"
        /// </summary>
        /// <param name="geoms"></param>
        /// <param name="propertyID"></param>
        /// <returns></returns>
        private static Collection<IndependentSegment> GatherSegmentsWithProperty(Collection<FlattenedSMGeometry> geoms, int propertyID)
        {
            Collection<IndependentSegment> segments = new Collection<IndependentSegment>();

            for (int g = 0; g < geoms.Count; g++)
            {
                List<FlattenedSMFigure> pfs = geoms[g].FlattenedSMFigures;
                for (int i = 0; i < pfs.Count; i++)
                {
                    var pf = pfs[i];
                    for (int s = 0; s < pf.PathFigure.Segments.Count; s++)
                    {
                        bool allHaveProperty = true;
                        for (int j = 0; j < geoms.Count; j++)
                        {
                            // With a single geometry this loop tests nothing, so every segment is
                            // gathered.
                            if (j != g)//We aren't going to compare the obj to itself
                            {
                                var segmentStart = GetStartOfSegment(pf.PathFigure, s);
                                SMPoint mid = MidPoint(pf.PathFigure.Segments[s], segmentStart);
                                // Only the midpoint is tested. It decides the whole piece only
                                // because pieces were split at every crossing. An arc reaches the
                                // Bezier branch of MidPoint, where GetControlPoints throws.
                                bool contains = geoms[j].ContainsPoint(mid);

                                if (contains && propertyID == SegmentIsNotContainedByAnyOtherGeomProperty)
                                {
                                    allHaveProperty = false;
                                    break;//End loop
                                }
                                if (!contains && propertyID == SegmentIsContainedByAllOtherFigures)
                                {
                                    allHaveProperty = false;
                                    break;//end loop
                                }
                            }
                        }

                        if (allHaveProperty == true)
                        {
                            IndependentSegment segment = new IndependentSegment(s, pf.PathFigure);
                            bool segmentsAreTheSame = false;
                            foreach (var testSegment in segments)
                            {
                                // Two pieces count as duplicates when they have the same type and
                                // the same two end points in either direction. Control points are
                                // not compared.
                                if (testSegment.Segment.GetType() == segment.Segment.GetType())
                                {
                                    if (!testSegment.Start.Equals(segment.Start) || !testSegment.End.Equals(segment.End))
                                    {
                                        if (!testSegment.End.Equals(segment.Start))
                                        {
                                            continue;
                                        }
                                        if (!testSegment.Start.Equals(segment.End))
                                        {
                                            continue;
                                        }
                                    }
                                    segmentsAreTheSame = true;
                                    break;
                                }

                            }
                            if (!segments.Any() || !segmentsAreTheSame)
                            {
                                segments.Add(segment);
                            }
                        }
                    }
                }
            }
            return segments;
        }


        private static SMPoint MidPoint(this PathSegment ps, SMPoint segStart)
        {
            if (ps is LineSegment)
            {
                SMPoint endPoint = GetEndOfSegment(ps);
                return new SMPoint((segStart.X + endPoint.X) / 2, (segStart.Y + endPoint.Y) / 2);
            }
            else if (ps is HorizontalLineSegment)
            {
                return new SMPoint((ps as HorizontalLineSegment).EndX / 2, 0);
            }
            else if (ps is VerticalLineSegment)
            {
                return new SMPoint(0, (ps as VerticalLineSegment).EndY / 2);
            }
            else //Bezier.
            {
                // The point at t = 0.5, which need not be halfway along the curve's length.
                var point = GetPointOnBezier(GetControlPoints(ps, segStart), 0.5f);
                return point;
            }
        }


        /// <summary>
        /// Returns the start followed by the stored points, so lines become degree-one curves and
        /// the Bezier routines handle them too. Arcs throw.
        /// </summary>
        private static SMPoint[] GetControlPoints(PathSegment ps, SMPoint start)
        {
            if (ps is CubicBezierSegment)
            {
                return new SMPoint[] { start, (ps as CubicBezierSegment).ControlPoint1,
                    (ps as CubicBezierSegment).ControlPoint2, (ps as CubicBezierSegment).EndPoint };
            }
            else if (ps is QuadraticBezierSegment)
            {
                return new SMPoint[] { start, (ps as QuadraticBezierSegment).ControlPoint,
                    (ps as QuadraticBezierSegment).EndPoint};
            }
            else if (ps is LineSegment)
            {
                return new SMPoint[] { start, ((LineSegment)ps).EndPoint };
            }
            else if (ps is HorizontalLineSegment)
            {
                return new SMPoint[] { start, new SMPoint(((HorizontalLineSegment)ps).EndX, 0) };
            }
            else if (ps is VerticalLineSegment)
            {
                return new SMPoint[] { start, new SMPoint(0, ((VerticalLineSegment)ps).EndY) };
            }
            else
            {
                throw new NotSupportedException("Unexpected segment type; must be a bezier");
            }
        }


        #endregion

        #region Set Operations

        #region Common Helper

        /// <summary>
        /// Chains loose pieces into figures. Each chain starts with any piece, then takes a piece
        /// whose start equals the current end, or reverses a piece whose end equals it. Matching
        /// uses exact Equals, so pieces must share identical end points; Split keeps them identical
        /// by ending halves at the split location itself. The input collection is emptied.
        /// </summary>
        private static Collection<PathFigure> CreateFigures(Collection<IndependentSegment> segments)
        {
            Collection<PathFigure> figures = new Collection<PathFigure>();

            while (segments.Count > 0)
            {
                PathFigure fig = new PathFigure(default(SMPoint), new List<PathSegment>());
                figures.Add(fig);

                IndependentSegment currentSegment = segments[0];
                fig.StartPoint = currentSegment.Start;

                do
                {
                    fig.Segments.Add(CloneSegment(currentSegment.Segment, new SMPoint(0, 0)));
                    // Remove finds the piece by reference, since IndependentSegment does not
                    // override Equals.
                    segments.Remove(currentSegment);
                    if (segments.Count <= 0)
                    {
                        break;
                    }
                    bool nextSegmentIsFound = false;
                    for (int j = 0; j < segments.Count; j++)
                    {
                        SMPoint cmp = segments[j].Start;
                        if (cmp.Equals(currentSegment.End))
                        {
                            currentSegment = segments[j];
                            nextSegmentIsFound = true;
                            break;
                        }

                        cmp = segments[j].End;
                        if (cmp.Equals(currentSegment.End))
                        {
                            // Flipping changes the segment object of the split input figure. The
                            // clone is taken on the next pass, after the flip.
                            segments[j].FlipSegment();
                            currentSegment = segments[j];
                            nextSegmentIsFound = true;
                            break;
                        }
                    }

                    // With no connecting piece the chain stays open and a new figure starts.
                    // JoinFigures below then links or closes open chains.
                    if (!nextSegmentIsFound)
                    {
                        break;
                    }
                }
                while (true); //Exits when no segments are left or no connecting segment is found
            }

            // Every figure here has at least one segment, which JoinFigures needs.
            JoinFigures(figures);

            return figures;
        }

        private static void SplitGeomsAtIntersections(Collection<FlattenedSMGeometry> geoms)
        {
            List<SMPoint>[][][] intersectionSets = new List<SMPoint>[geoms.Count][][];

            for (int i = 0; i < intersectionSets.Length; i++)
            {
                intersectionSets[i] = new List<SMPoint>[geoms[i].FlattenedSMFigures.Count][];
                for (int j = 0; j < intersectionSets[i].Length; j++)
                {
                    // The flattened segment index is later used as a PathFigure segment index too,
                    // so FlattenedSMSegments and PathFigure.Segments must line up one to one.
                    intersectionSets[i][j] = new List<SMPoint>[geoms[i].FlattenedSMFigures[j].FlattenedSMSegments.Count];
                    for (int k = 0; k < intersectionSets[i][j].Length; k++)
                    {
                        intersectionSets[i][j][k] = new List<SMPoint>();
                    }
                }
            }

            // Only pairs of different geometries are compared. Crossings between figures of one
            // geometry, or of a figure with itself, are never split.
            for (int i = 0; i < geoms.Count - 1; i++)//For every geometry in P1...
            {
                for (int j = i + 1; j < geoms.Count; j++)//For every geometry not in loop 1...
                {
                    var p1 = geoms[i].FlattenedSMFigures;// All figures in geometry i
                    var p2 = geoms[j].FlattenedSMFigures;// All figures in geometry j

                    for (int a = 0; a < p1.Count; a++)//For every figure in geometry i...
                    {
                        FlattenedSMFigure fig1 = p1[a];
                        for (int c = 0; c < p2.Count; c++)//For every figure in geometry j
                        {
                            FlattenedSMFigure fig2 = p2[c];
                            for (int d = 0; d < fig1.FlattenedSMSegments.Count; d++)//For every flattened segment of the first figure...
                            {
                                FlattenedSMSegment fs1 = fig1.FlattenedSMSegments[d];
                                for (int h = 0; h < fig2.FlattenedSMSegments.Count; h++)//For every flatten segment of the second figure
                                {
                                    FlattenedSMSegment fs2 = fig2.FlattenedSMSegments[h];
                                    var intersectionsForSegments =
                                        GetIntersections(fs1, fs2);
                                    for (int l = 0; l < intersectionsForSegments.Count; l++)//For every intersection, these two segments have
                                    {
                                        // Each crossing is stored on both segments, so both sides
                                        // are cut at the same point value, which the exact
                                        // matching in CreateFigures needs.
                                        intersectionSets[i][a][d].Add(intersectionsForSegments[l]);
                                        intersectionSets[j][c][h].Add(intersectionsForSegments[l]);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //Loop over all segments of all figures of all geometries to sort the intersections along the segment
            for (int g = 0; g < geoms.Count; g++)
            {
                for (int f = 0; f < geoms[g].FlattenedSMFigures.Count; f++)
                {
                    for (int s = 0; s < geoms[g].FlattenedSMFigures[f].FlattenedSMSegments.Count; s++)
                    {
                        // Sorting must come before splitting. SplitSegmentsAtIntersections always
                        // cuts the remaining tail and takes the points in order from the segment
                        // start.
                        SortIntersectionPointsAlongSegment(intersectionSets[g][f][s], geoms[g].FlattenedSMFigures[f].FlattenedSMSegments[s]);
                    }
                }
            }


            for (int g = 0; g < geoms.Count; g++)//figure out which geom is being split up
            {
                for (int f = 0; f < geoms[g].FlattenedSMFigures.Count; f++)//This loop loops over which figure of the geom we are splitting up
                {
                    SplitSegmentsAtIntersections(intersectionSets[g][f], geoms[g].FlattenedSMFigures[f]);
                }
            }
        }

        #endregion

        #region Get Intersection Points between two geometries

        /// <summary>
        /// Given a list of intersection points in no particular order and the segment they are contained in,
        /// sort the list by the distance from the start of the segment to the given point. This way, we can split
        /// the segment up at all of the intersections.
        /// </summary>
        /// <param name="intersections"></param>
        /// <param name="segment"></param>
        private static void SortIntersectionPointsAlongSegment(List<SMPoint> intersections, FlattenedSMSegment segment)
        {
            //The position along the segment for the ith intersection is contained in the ith index of positions.
            SMPoint segStart = segment.Points[0];
            float[] positions = new float[intersections.Count];
            // Straight segments are ordered by distance from the start and curves by the t value
            // nearest each point. Each list belongs to one segment, so it holds only one kind.
            if (segment.PathSegment is LineSegment || segment.PathSegment is HorizontalLineSegment
                || segment.PathSegment is VerticalLineSegment)
            {
                for (int i = 0; i < intersections.Count; i++)
                {
                    positions[i] = Distance(segStart, intersections[i]);
                }
            }
            else
            {
                //Since the underlying segment is a Bezier curve, we have to relate the distrance from point to line into distance from start. We do this
                //using a binary search, similar to finding the closest point on the Bezier curve.
                SMPoint[] controls = GetControlPoints(segment.PathSegment, segment.Points[0]);
                for (int i = 0; i < intersections.Count; i++)
                {
                    positions[i] = GetClosestTValueToPoint(controls, intersections[i]);
                }
            }

            // Selection sort that swaps positions in step with the points. Duplicate points are
            // kept, not merged.
            for (int i = 0; i < intersections.Count - 1; i++)
            {
                //Sort indices, and intersections in intersections list.
                int minimumIndex = i;
                for (int j = i; j < intersections.Count; j++)
                {
                    if (positions[j] < positions[minimumIndex])
                    {
                        minimumIndex = j;
                    }
                }
                SMPoint temp;
                temp = intersections[i];
                intersections[i] = intersections[minimumIndex];
                intersections[minimumIndex] = temp;

                float tmp;
                tmp = positions[i];
                positions[i] = positions[minimumIndex];
                positions[minimumIndex] = tmp;
            }

        }

        /// <summary>
        /// Given two different flattened segments, returns all of the intersection points between them.
        /// </summary>
        /// <param name="segment"></param>
        /// <param name="otherSegment"></param>
        /// <returns>All of the intersection points between these two segments</returns>
        private static List<SMPoint> GetIntersections(FlattenedSMSegment segment, FlattenedSMSegment otherSegment)
        {
            List<SMPoint> intersections = new List<SMPoint>();
            SMPoint intersection = new SMPoint();

            // Each flattened segment is a polyline, and every pair of pieces is tested. Intersects
            // counts hits at piece ends, so a crossing exactly at a shared vertex can be reported
            // twice.
            for (int i = 0; i < segment.Points.Length - 1; i++)//For all linear segments in this flattened segment
            {
                for (int j = 0; j < otherSegment.Points.Length - 1; j++)//For all linear segments in the other flattened segment
                {
                    if (ModelGeometryHelpers.Intersects(segment.Points[i], segment.Points[i + 1],
                        otherSegment.Points[j], otherSegment.Points[j + 1], ref intersection))
                    {
                        intersections.Add(new SMPoint(intersection.X, intersection.Y));
                    }
                }
            }
            return intersections;
        }

        /// <summary>
        /// Gets the rectangular bound of the figure described by the points in pointBuffer, starting at
        /// the startIndex, ending and the endIndex, inclusive.
        /// </summary>
        /// <param name="pointBuffer"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public static SMRect GetBoundsOfPoints(SMPoint[] pointBuffer, int startIndex, int endIndex)
        {
            // Indices are inclusive. If endIndex is below startIndex nothing is scanned, and width
            // and height become float.MinValue minus float.MaxValue, which overflows to negative
            // infinity.
            float minimumX = float.MaxValue, minimumY = float.MaxValue, maximumX = float.MinValue, maximumY = float.MinValue;

            for (int i = startIndex; i <= endIndex; i++)
            {
                if (pointBuffer[i].X < minimumX)
                {
                    minimumX = pointBuffer[i].X;
                }
                if (pointBuffer[i].Y < minimumY)
                {
                    minimumY = pointBuffer[i].Y;
                }
                if (pointBuffer[i].X > maximumX)
                {
                    maximumX = pointBuffer[i].X;
                }
                if (pointBuffer[i].Y > maximumY)
                {
                    maximumY = pointBuffer[i].Y;
                }
            }

            return new SMRect(minimumX, minimumY, maximumX - minimumX, maximumY - minimumY);
        }

        #endregion

        #region Split Segments and Path Figures

        /// <summary>
        /// Rebuilds the figure's segment list. Each segment is cloned, then its remaining tail,
        /// always the last item, is cut at each sorted point in turn, and the start moves to that
        /// point.
        /// </summary>
        private static void SplitSegmentsAtIntersections(List<SMPoint>[] figureIntersections, FlattenedSMFigure pf)
        {
            List<PathSegment> segments = new List<PathSegment>();
            //for every segment in the figure
            for (int k = 0; k < figureIntersections.Length; k++)
            {
                //Get the points of intersection
                List<SMPoint> intersections = figureIntersections[k];
                //Get a copy of the current segment of the loop
                PathSegment segment = CloneSegment(pf.FlattenedSMSegments[k].PathSegment, new SMPoint(0, 0));
                if (segment == null)
                {
                    throw new ArgumentException("Unknown segment type");
                }

                segments.Add(segment);

                // The start is read from the original figure, whose segments are not replaced
                // until the loop ends.
                SMPoint segStart = GetStartOfSegment(pf.PathFigure, k);

                //for every intersection found along the segment
                for (int i = 0; i < intersections.Count; i++)
                {
                    PathSegment[] split = Split(segments[segments.Count - 1], segStart, intersections[i]);
                    segments[segments.Count - 1] = split[0];
                    segments.Add(split[1]);
                    segStart = intersections[i];
                }
            }
            //Replace all of the segments that this shape originally had with the new segments.
            pf.PathFigure.Segments = segments;
        }
        /// <summary>
        /// Returns the t-value of a cubic bezier path that is closest to the given point.
        /// </summary>
        /// <param name="bezierControls"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static float GetClosestTValueToPoint(SMPoint[] bezierControls, SMPoint point)
        {
            // Subdivision search. Each candidate piece carries the t value of its centre, and its
            // halves sit at that t plus or minus tributarySize, which halves each round: 0.5, then
            // 0.25 and 0.75, then 0.125, 0.375 and so on. The caller's array is copied and never
            // changed.
            SMPoint[] controlPoints = new SMPoint[bezierControls.Length];
            Array.Copy(bezierControls, controlPoints, bezierControls.Length);
            bezierControls = controlPoints;
            float closestTValue = -1;
            float distanceToClosestPoint = float.MaxValue;

            List<float> parameterMap = new List<float>();
            List<SMPoint[]> controlMap = new List<SMPoint[]>();

            parameterMap.Add(0.5f);
            controlMap.Add(bezierControls);

            List<float> newParameterMap = new List<float>();
            List<SMPoint[]> newControlMap = new List<SMPoint[]>();

            float tributarySize = 0.25f;
            float manhattanDistanceMax = 1;

            while (true)
            {
                //Loop over all control point sets.
                for (int i = 0; i < controlMap.Count; i++)
                {
                    //Get a reference to the current bezier
                    SMPoint[] currBez = controlMap[i];
                    //If the control points are all within 1 pixel of each other, use the middle of this segment as the estimate
                    if (AreAllPointsWithinManhattanDistanceOfEachOther(currBez, manhattanDistanceMax))
                    {
                        // A piece stops splitting once its control points are within Manhattan
                        // distance 1 of one another. It is then scored against the best distance
                        // so far.
                        SMPoint candidate = GetPointOnBezier(controlMap[i], (float)parameterMap[i]);
                        if (Distance(point, candidate) < distanceToClosestPoint)
                        {
                            distanceToClosestPoint = Distance(point, candidate);
                            closestTValue = parameterMap[i];
                        }
                    }//if this candidate is not close enough yet (all control points are not within 1 pixel of one another)
                    else
                    {
                        //Split this bezier into two halves
                        SMPoint[] splitBezier = SplitBezierAtTValue(currBez, 0.5f);
                        SMRect firstSplit = GetBoundsOfPoints(splitBezier, 0, currBez.Length - 1);
                        SMRect secondSplit = GetBoundsOfPoints(splitBezier, currBez.Length, splitBezier.Length - 1);
                        // A half is kept when the point's X falls in its X range or its Y falls in
                        // its Y range. This band test is looser than a box test, so several halves
                        // can survive each round.
                        if ((point.X >= firstSplit.Left && point.X <= firstSplit.Right) ||
                            (point.Y >= firstSplit.Top && point.Y <= firstSplit.Bottom))
                        {
                            //Copy the first split to a new array, so that the new bezier curve is not carried throughout the 
                            SMPoint[] firstHalf = new SMPoint[currBez.Length];
                            Array.Copy(splitBezier, 0, firstHalf, 0, firstHalf.Length);
                            newControlMap.Add(firstHalf);
                            newParameterMap.Add(parameterMap[i] - tributarySize);
                        }
                        if ((point.X >= secondSplit.Left && point.X <= secondSplit.Right) ||
                            (point.Y >= secondSplit.Top && point.Y <= secondSplit.Bottom))
                        {
                            //Copy the second split to a new array, so that the new bezier curve is not carried throughout the 
                            SMPoint[] secondHalf = new SMPoint[currBez.Length];
                            Array.Copy(splitBezier, secondHalf.Length, secondHalf, 0, secondHalf.Length);
                            newControlMap.Add(secondHalf);
                            newParameterMap.Add(parameterMap[i] + tributarySize);
                        }
                    }
                }//end loop over post-split control points

                // Rounds continue while any half survives. The old lists are cleared and reused as
                // buffers for the next round.
                if (newControlMap.Count > 0)//If we didn't just find the candidate, find it.
                {
                    var placeholder = parameterMap;
                    parameterMap = newParameterMap;
                    newParameterMap = placeholder;
                    newParameterMap.Clear();
                    var tmp = controlMap;
                    controlMap = newControlMap;
                    newControlMap = tmp;
                    newControlMap.Clear();
                    tributarySize /= 2;
                }
                else
                {
                    break;
                }
            }//end of big while(true);
            if (closestTValue != -1)
            {
                return closestTValue;
            }
            else
            {
                // Reached when no piece converged. For a curve within 0..10 on both axes and the
                // point (20,20), no half survives the first round and 0.5 is returned.
                return parameterMap[0];
            }
        }


        /// <summary>
        /// A sum equal to distance still passes; only a larger sum fails.
        /// IsPointWithinManhattanDistance treats equality the other way.
        /// </summary>
        private static bool AreAllPointsWithinManhattanDistanceOfEachOther(SMPoint[] points, float distance)
        {
            for (int i = 0; i < points.Length - 1; i++)
            {
                for (int j = i + 1; j < points.Length; j++)
                {
                    float dX = Math.Abs(points[i].X - points[j].X);
                    float dY = Math.Abs(points[i].Y - points[j].Y);
                    if (dX + dY > distance)//Don't consider equality to be within the given distance
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// de Casteljau split. For n control points the result holds 2n: the first n describe the
        /// curve from the start to t, and the last n from t to the end. Indices n-1 and n are both
        /// the split point. Example with (0,0), (2,4), (4,0) at 0.5: (0,0), (1,2), (2,2), (2,2),
        /// (3,2), (4,0). The input is copied because the loop overwrites it.
        /// </summary>
        public static SMPoint[] SplitBezierAtTValue(SMPoint[] bezierControls, float value)
        {
            SMPoint[] controlPoints = new SMPoint[bezierControls.Length];
            Array.Copy(bezierControls, controlPoints, bezierControls.Length);
            bezierControls = controlPoints;
            int remainder = bezierControls.Length;
            SMPoint[] result = new SMPoint[bezierControls.Length * 2];

            for (int i = 0; i < bezierControls.Length; i++)
            {
                result[i] = bezierControls[0];
                result[result.Length - 1 - i] = bezierControls[remainder - 1];
                remainder--;
                for (int j = 0; j < remainder; j++)
                {
                    bezierControls[j] = GetPointOnLine(bezierControls[j], bezierControls[j + 1], value);
                }
            }
            return result;
        }



        /// <summary>
        /// Returns the two halves as segments that follow the segment's start. The split location
        /// is not checked to lie on the segment. The input is cloned first, so it is never
        /// modified.
        /// </summary>
        public static PathSegment[] Split(PathSegment segment, SMPoint segmentStart, SMPoint splitLocation)
        {
            segment = CloneSegment(segment, new SMPoint(0, 0));
            PathSegment[] pathSegments = new PathSegment[2];


            if (segment is LineSegment)
            {
                LineSegment first = new LineSegment(splitLocation);
                LineSegment second = new LineSegment(GetEndOfSegment(segment));

                pathSegments[0] = first;
                pathSegments[1] = second;

            }
            else if (segment is HorizontalLineSegment)
            {
                HorizontalLineSegment first = new HorizontalLineSegment(splitLocation.X);
                HorizontalLineSegment second = new HorizontalLineSegment(GetEndOfSegment(segment).X);

                pathSegments[0] = first;
                pathSegments[1] = second;

            }
            else if (segment is VerticalLineSegment)
            {
                VerticalLineSegment first = new VerticalLineSegment(splitLocation.Y);
                VerticalLineSegment second = new VerticalLineSegment(GetEndOfSegment(segment).Y);

                pathSegments[0] = first;
                pathSegments[1] = second;

            }
            else if (segment is QuadraticBezierSegment)
            {
                QuadraticBezierSegment qSegment = (segment as QuadraticBezierSegment);
                SMPoint[] controlPoints = new SMPoint[] { segmentStart, qSegment.ControlPoint, qSegment.EndPoint };
                float index = GetClosestTValueToPoint(controlPoints, splitLocation);
                SMPoint[] splitPoints = SplitBezierAtTValue(controlPoints, (float)index);
                // Halves end and start at splitLocation itself, not at the curve point for the
                // found t, so neighbouring pieces share exactly equal end points. Indices follow
                // SplitBezierAtTValue: 1 is the first half's control and 4 the second's.
                QuadraticBezierSegment first = new QuadraticBezierSegment(false, splitPoints[1], splitLocation);
                QuadraticBezierSegment second = new QuadraticBezierSegment(false, splitPoints[4], qSegment.EndPoint);

                pathSegments[0] = first;
                pathSegments[1] = second;
            }
            else if (segment is CubicBezierSegment)
            {
                CubicBezierSegment cSegment = (segment as CubicBezierSegment);
                SMPoint[] controlPoints = new SMPoint[] { segmentStart, cSegment.ControlPoint1, cSegment.ControlPoint2, cSegment.EndPoint };
                float index = GetClosestTValueToPoint(controlPoints, splitLocation);

                SMPoint[] splitPoints = SplitBezierAtTValue(controlPoints, (float)index);
                // For a cubic, 1 and 2 are the first half's controls and 5 and 6 the second's.
                // Indices 3 and 4 hold the split point, which is replaced by splitLocation.
                CubicBezierSegment first = new CubicBezierSegment(splitPoints[1], splitPoints[2], splitLocation);
                CubicBezierSegment second = new CubicBezierSegment(splitPoints[5], splitPoints[6], cSegment.EndPoint);

                pathSegments[0] = first;
                pathSegments[1] = second;
            }
            else if (segment is ArcSegment)
            {
                // Arcs are not split; ConvertPathToBeziersAndLines turns them into cubics.
                throw new NotSupportedException("Arc segments should never make it this far");
            }
            else //unknown segment type, not sure what to do
            {
                throw new ArgumentException("Unknown segment type");
            }
            return pathSegments;
        }


        #endregion
        #endregion

        public static SMPoint[] FlattenBezier(this CubicBezierSegment bezier, SMPoint start, float approximateSegmentLength)
        {
            return FlattenBezier(new SMPoint[] { start, bezier.ControlPoint1, bezier.ControlPoint2, bezier.EndPoint }, approximateSegmentLength);
        }


        public static SMPoint[] FlattenBezier(this QuadraticBezierSegment bezier, SMPoint start, float approximateSegmentLength)
        {
            return FlattenBezier(new SMPoint[] { start, bezier.ControlPoint, bezier.EndPoint }, approximateSegmentLength);
        }

        public static SMPoint[] FlattenBezier(SMPoint[] points, float approximateSegmentLength)
        {
            float length = 0;
            for (int i = 0; i < points.Length - 1; i++)
            {
                length += Distance(points[i], points[i + 1]);
            }

            // Divisions come from the control polygon length, which is never shorter than the
            // curve. Example: polygon length 10 and approximateSegmentLength 3 give 4 divisions
            // and 5 samples at t = 0, 0.25, 0.5, 0.75 and 1. At least one division is made, so
            // result[1] below exists.
            int numberOfDivisions = (int)(length / approximateSegmentLength) + 1;

            SMPoint[] result = new SMPoint[numberOfDivisions + 1];

            for (int i = 0; i < result.Length; i++)
            {
                SMPoint point = GetPointOnBezier(points, (float)i / numberOfDivisions);
                result[i] = point;
            }




            //Setup for loop
            List<SMPoint> reducedSegment = new List<SMPoint>(numberOfDivisions + 1);
            reducedSegment.Add(result[0]);
            reducedSegment.Add(result[1]);
            // Samples are dropped while the direction from the last kept point changes by no more
            // than MinAngleChange radians. Directions from CartesianToPolar run 0 to 2π, so a
            // direction near 0 against one near 2π counts as a large change and keeps the point.
            float prevAngle = CartesianToPolar(result[1], result[0]).X;
            int lastIndex = 1;

            for (int i = 2; i < result.Length; i++)
            {
                float angle = CartesianToPolar(result[i], result[lastIndex]).X;
                if (Math.Abs(angle - prevAngle) > MinAngleChange)
                {
                    prevAngle = angle;
                    lastIndex = i;
                    reducedSegment.Add(result[i]);
                }
            }
            // The final sample is always kept, so the flattened curve reaches the segment end.
            if (!reducedSegment[reducedSegment.Count - 1].Equals(result[result.Length - 1]))
            {
                reducedSegment.Add(result[result.Length - 1]);
            }

            result = new SMPoint[reducedSegment.Count];
            for (int i = 0; i < reducedSegment.Count; i++)
            {
                result[i] = reducedSegment[i];
            }

            return result;
        }


        /// <summary>
        /// Returns the point on the bezier, described by the given points list and parameter. This algorithm repeatedly
        /// interpolates between neighbouring points until a single point is left.
        /// </summary>
        /// <returns></returns>
        public static SMPoint GetPointOnBezier(SMPoint[] points, float parameter)
        {
            // Works for any number of points; two points give a line. Example: (0,0), (2,4), (4,0)
            // at 0.5 gives (2,2). An empty array throws at points[0].
            while (points.Length > 1)
            {


                SMPoint[] reducedSegment = new SMPoint[points.Length - 1];
                for (int i = 0; i < points.Length - 1; i++)
                {
                    reducedSegment[i] = GetPointOnLine(points[i], points[i + 1], parameter);
                }
                points = reducedSegment;
            }

            return points[0];
        }

        #region Close points
        /// <summary>
        /// Checks whether the closest point is on a figure that is open or closed
        /// Returns the estimated closest point and segment index
        /// (Currently supports Lines, Cubic Beziers, and Quadratic Beziers)
        /// </summary>
        /// <param name="figure"></param>
        /// <param name="nearbyPoint"></param>
        /// <param name="segmentIndex"></param>
        /// <returns></returns>
        public static SMPoint GetClosestPointOnFigure(PathFigure figure, SMPoint nearbyPoint, out int segmentIndex)
        {
            float currentClosest = float.MaxValue;
            // An empty figure returns StartPoint with index 0.
            SMPoint currentClosestPoint = figure.StartPoint;
            segmentIndex = 0;

            SMPoint[] controlPoints = new SMPoint[0];
            // A candidate replaces the current one only when strictly closer, so on ties the
            // earlier segment wins. Arc segments make GetControlPoints throw.
            for (int i = 0; i < figure.Segments.Count; i++)
            {
                controlPoints = GetControlPoints(figure.Segments[i], GetStartOfSegment(figure, i));
                SMPoint closestPoint;
                if (GetClosestPointOnSegment(nearbyPoint, controlPoints, currentClosest, out closestPoint))
                {
                    segmentIndex = i;
                    currentClosestPoint = closestPoint;
                    currentClosest = Distance(closestPoint, nearbyPoint);
                }
            }
            //Check if the segment between the first and last point is close and return that index
            if (controlPoints.Length != 0 && figure.IsClosed)
            {
                // For a closed figure the implied line from the last end back to StartPoint is
                // also tested. A hit there reports Segments.Count, which AddPointToPath takes as
                // appending a line.
                SMPoint last = controlPoints[controlPoints.Length - 1];
                SMPoint[] closingSegment = new SMPoint[] { last, figure.StartPoint };

                SMPoint closestPoint;
                if (GetClosestPointOnSegment(nearbyPoint, closingSegment, currentClosest, out closestPoint))
                {
                    segmentIndex = figure.Segments.Count;
                    currentClosestPoint = closestPoint;
                }
            }
            return currentClosestPoint;
        }

        private static bool GetClosestPointOnSegment(SMPoint nearbyPoint, SMPoint[] bezierControls, float distanceToClosest, out SMPoint currentClosest)
        {
            // Stays InvalidSMPoint when the candidate is not closer than distanceToClosest.
            currentClosest = SMPoint.InvalidSMPoint;
            float T = GetClosestTValueToPoint(bezierControls, nearbyPoint);
            var candidate = GetPointOnBezier(bezierControls, (float)T);
            if (Distance(candidate, nearbyPoint) < distanceToClosest)
            {
                currentClosest = candidate;
                return true;
            }
            return false;
        }

        #endregion



        /// <summary>
        /// Gets a point on a line segment defined by the two given points (FirstPoint, secondPoint) at the given parameter length.
        /// </summary>
        /// <param name="firstPoint">The first point on the line segment</param>
        /// <param name="secondPoint">the second point on the line segment</param>
        /// <param name="parameter">the parameter length down the line segment to get the point at.</param>
        /// <returns>returns the point (firstPoint + parameter*[vector connecting firstPoint and secondPoint])</returns>
        public static SMPoint GetPointOnLine(SMPoint firstPoint, SMPoint secondPoint, float parameter)
        {
            // Parameter 0 gives firstPoint and 1 gives secondPoint; values outside 0..1
            // extrapolate.
            float x = secondPoint.X - firstPoint.X;
            float y = secondPoint.Y - firstPoint.Y;

            return new SMPoint(firstPoint.X + x * parameter, firstPoint.Y + y * parameter);
        }

        /// <summary>
        /// Flips all of the segments in figure and changes the start and end of the segments.
        /// </summary>
        /// <param name="figure">The figure whose segments we want to flip.</param>
        public static void FlipAllSegmentsOfFigure(this PathFigure figure)
        {
            // The new start is the old last end. It must be read before the segments are flipped,
            // since flipping overwrites each end. An empty figure throws here.
            SMPoint segStart = figure.StartPoint;
            figure.StartPoint = GetEndOfSegment(figure.Segments[figure.Segments.Count - 1]);
            foreach (var segment in figure.Segments)
            {
                // Read before FlipSegment overwrites it with segStart; it becomes the next
                // segment's start.
                SMPoint segEnd = GetEndOfSegment(segment);
                FlipSegment(segment, segStart, segEnd);
                segStart = segEnd;
            }

            List<SMPathSegment> flippedSegments = new List<SMPathSegment>();
            // Reversing the order after flipping each segment gives the same path traced backward.
            while (figure.Segments.Count > 0)
            {
                var seg = figure.Segments[figure.Segments.Count - 1];
                figure.Segments.RemoveAt(figure.Segments.Count - 1);

                flippedSegments.Add(seg);
            }
            figure.Segments = flippedSegments;
        }

        /// <summary>
        /// Makes a segment run from segEnd back to segStart. The end becomes the old start, and a
        /// cubic's controls swap. A quadratic's single control stays, and an arc reverses its sweep
        /// while IsLarge stays. Horizontal and vertical segments take only one coordinate of
        /// segStart.
        /// </summary>
        private static void FlipSegment(SMPathSegment segment, SMPoint segStart, SMPoint segEnd)
        {
            SetEndOfSegment(segment, segStart);

            if (segment is QuadraticBezierSegment)
            { //No control point parameters to change
            }//End else if Quadratic Bezier
            else if (segment is CubicBezierSegment)
            {
                SMPoint cPoint1 = (segment as CubicBezierSegment).ControlPoint1;
                (segment as CubicBezierSegment).ControlPoint1 = (segment as CubicBezierSegment).ControlPoint2;
                (segment as CubicBezierSegment).ControlPoint2 = cPoint1;
            }//End else if Cubic Bezier
            else if (segment is LineSegment || segment is HorizontalLineSegment || segment is VerticalLineSegment)
            { //No control point parameters to change
            }//End else if line
            else if (segment is ArcSegment)
            {
                ((ArcSegment)segment).EndPoint = segStart;
                ((ArcSegment)segment).IsClockwise = !((ArcSegment)segment).IsClockwise;

            }//End else if Arc
            else //Uknown segment type
            {
                throw new ArgumentException("Unknown segment type");
            }//End else
        }

        #region Convert primitives to model geometry
        /// <summary>
        /// This function converts a circle to a model geometry as defined by the controls library and as such originates at 0,0
        /// </summary>
        /// <param name="ellipseWidth">This width should not include the stroke width.</param>
        /// <param name="ellipseHeight">This height should not include the stroke width.</param>
        /// <returns></returns>
        public static PathFigure ConvertEllipseToBeziers(float ellipseWidth, float ellipseHeight)
        {
            // Four quarter curves in the box (0,0) to (width,height), starting at the left middle
            // and passing the top, right and bottom middles. Example for width = height = 100: the
            // first curve has controls (0,22.5) and (22.5,0) and ends at (50,0). The last curve
            // ends at the start point.
            float width = ellipseWidth;
            float height = ellipseHeight;
            SMPoint start = new SMPoint(0, height / 2);

            CubicBezierSegment segment1 = new CubicBezierSegment(new SMPoint(0, EllipseRatio * height),
                new SMPoint(EllipseRatio * width, 0), new SMPoint(width / 2, 0));
            CubicBezierSegment segment2 = new CubicBezierSegment(new SMPoint(width - EllipseRatio * width, 0),
                new SMPoint(width, EllipseRatio * height), new SMPoint(width, height / 2));
            CubicBezierSegment segment3 = new CubicBezierSegment(new SMPoint(width, height - EllipseRatio * height),
                new SMPoint(width - EllipseRatio * width, height), new SMPoint(width / 2, height));
            CubicBezierSegment segment4 = new CubicBezierSegment(new SMPoint(EllipseRatio * width, height),
                new SMPoint(0, height - EllipseRatio * height), new SMPoint(0, height / 2));

            return new PathFigure(start, new PathSegment[] { segment1, segment2, segment3, segment4 });
        }

        /// <summary>
        /// Control points sit 0.225 of the size in from the box edges. Each handle is then 0.275 of
        /// the size, or 0.55 of the radius, close to the usual 0.5523 ratio for approximating a
        /// quarter circle with a cubic.
        /// </summary>
        private const float EllipseRatio = 0.225f;


        /// <summary>
        /// This function converts a circle to a model geometry, but also sets the start point to arcStart, assuming
        /// that all of the segments are already in the correct position.
        /// </summary>
        /// <param name="arc">This arc should not include the stroke width.</param>
        /// <param name="arcStart">This start should not include the stroke width.</param>
        /// <returns></returns>
        public static PathFigure ConvertArcSegmentToBeziers(ArcSegment arc, SMPoint arcStart)
        {
            // Size holds the radii, so the full ellipse is twice as large. It is placed at the
            // top-left of the arc's own bounds.
            PathFigure ellipse = ConvertEllipseToBeziers(arc.Size.X * 2, arc.Size.Y * 2);
            SMRect bounds = new SMPathGeometry(new PathFigure[] { new PathFigure(arcStart, new PathSegment[] { arc }) })
                .GetBounds();
            SMPoint translation = new SMPoint(bounds.Left, bounds.Top);
            ellipse = ellipse.CloneFigure(translation);


            SMPoint arcEnd = arc.GetEndOfSegment();
            for (int i = 0; i < ellipse.Segments.Count; i++)
            {
                SMPoint start = GetStartOfSegment(ellipse, i);
                SMPoint end = GetEndOfSegment(ellipse.Segments[i]);
                // Each quarter's control points lie inside the box spanned by its two ends. The
                // box therefore holds the whole quarter, and finding arcStart in it picks the
                // right quarter.
                SMRect searchBounds = GetBoundsOfPoints(new SMPoint[] { start, end }, 0, 1);

                // Within Manhattan distance 1 of an existing end, the ellipse already has a point
                // there, so no split is made.
                if (IsPointWithinManhattanDistance(arcStart, start, (float)1) ||
                    IsPointWithinManhattanDistance(arcStart, end, (float)1))
                {
                    break;
                }

                if (searchBounds.Contains(arcStart))
                {
                    var segments = Split(ellipse.Segments[i], start, arcStart);
                    // The second half replaces the segment and the first half is inserted before
                    // it, keeping path order.
                    ellipse.Segments[i] = segments[1];
                    ellipse.Segments.Insert(i, segments[0]);
                    break;
                }
            }

            for (int i = 0; i < ellipse.Segments.Count; i++)
            {
                SMPoint start = GetStartOfSegment(ellipse, i);
                SMPoint end = GetEndOfSegment(ellipse.Segments[i]);
                SMRect searchBounds = GetBoundsOfPoints(new SMPoint[] { start, end }, 0, 1);

                if (IsPointWithinManhattanDistance(arcEnd, start, (float)1) ||
                    IsPointWithinManhattanDistance(arcEnd, end, (float)1))
                {
                    break;
                }

                if (searchBounds.Contains(arcEnd))
                {
                    var segments = Split(ellipse.Segments[i], start, arcEnd);
                    ellipse.Segments[i] = segments[1];
                    ellipse.Segments.Insert(i, segments[0]);
                    break;
                }
            }

            //At this point, the ellipse should be split at the two points it needs
            List<IndependentSegment> segs = new List<IndependentSegment>();

            for (int i = 0; i < ellipse.Segments.Count; i++)
            {
                segs.Add(new IndependentSegment(i, ellipse));
            }

            int startingPointIndex = 0;
            int endingPointIndex = 0;
            for (int i = 0; i < segs.Count; i++)
            {
                // Uses the same tolerance as above. The last match wins, and index 0 is used when
                // none matches.
                if (IsPointWithinManhattanDistance(segs[i].End, arcEnd, (float)1))
                {
                    endingPointIndex = i;
                }
                if (IsPointWithinManhattanDistance(segs[i].Start, arcStart, (float)1))
                {
                    startingPointIndex = i;
                }
            }

            int count = segs.Count;
            int step = 1;
            // For counter-clockwise arcs the walk runs backward over flipped pieces. The indices
            // were found on unflipped pieces. The piece before the one starting at arcStart ends
            // there and, once flipped, starts there, hence -1. Likewise the piece after the one
            // ending at arcEnd gives +1. Example with 6 pieces: a start index of 0 becomes 5.
            if (!arc.IsClockwise)
            {
                step = -1;
                startingPointIndex -= 1;
                startingPointIndex = (startingPointIndex + count) % count;
                endingPointIndex += 1;
                endingPointIndex %= count;
                foreach (var seg in segs)
                {
                    seg.FlipSegment();
                }
            }

            int index = startingPointIndex;
            List<PathSegment> segments2 = new List<PathSegment>();
            // Stepping wraps around both ends, so the walk reaches endingPointIndex within count
            // steps.
            while (true)
            {
                segments2.Add(CloneSegment(segs[index].Segment, new SMPoint(0, 0)));
                if (index == endingPointIndex)
                    break;

                index = index + step;
                if (index >= count)
                {
                    index = 0;
                }
                else if (index < 0)
                {
                    index = count - 1;
                }
            }

            // Starts exactly at arcStart and holds clones of the chosen pieces.
            return new PathFigure(arcStart, segments2);
        }


        public static bool IsPointWithinManhattanDistance(SMPoint firstPoint, SMPoint secondPoint, float distance)
        {
            // Strict: a sum equal to distance is not within. Example: (0,0) and (0.5,0.5) give 1,
            // which is not within 1.
            return (Math.Abs(firstPoint.X - secondPoint.X) +
                 Math.Abs(firstPoint.Y - secondPoint.Y) < distance);
        }

        /// <summary>
        /// This function converts a rectangle with rounded corners to a figure that originates at 0,0
        /// and starts at the end of the top left corner.
        /// </summary>
        /// <param name="rectangle">The rectangle whose size is used.</param>
        /// <param name="radiusX">The horizontal corner radius.</param>
        /// <param name="radiusY">The vertical corner radius.</param>
        /// <returns></returns>
        public static PathFigure ConvertRectangleToFigure(SMRect rectangle, float radiusX, float radiusY)
        {
            // Only Width and Height are used; the rectangle's X and Y are ignored. Radii are used
            // as given.
            float width = rectangle.Width;
            float height = rectangle.Height;
            float rX = radiusX;
            float rY = radiusY;


            List<PathSegment> segments = new List<PathSegment>();
            LineSegment b1 = new LineSegment(new SMPoint(width - rX, 0));
            segments.Add(b1);

            // Handles sit 0.45 of the radius from the corner, 0.55 of the radius from the arc
            // ends, the same ratio as the ellipse conversion. Example with width 100 and radius
            // 10: the first corner has controls (95.5,0) and (100,4.5) and ends at (100,10).
            SMPoint cPoint1B2 = new SMPoint(width - 0.45f * rX, 0);
            SMPoint cPoint2B2 = new SMPoint(width, 0.45f * rY);
            SMPoint eB2 = new SMPoint(width, rY);
            CubicBezierSegment b2 = new CubicBezierSegment(cPoint1B2, cPoint2B2, eB2);
            segments.Add(b2);

            LineSegment b3 = new LineSegment(new SMPoint(width, height - rY));
            segments.Add(b3);

            SMPoint cPoint1B4 = new SMPoint(width, height - 0.45f * rY);
            SMPoint cPoint2B4 = new SMPoint(width - 0.45f * rX, height);
            SMPoint eB4 = new SMPoint(width - rX, height);
            CubicBezierSegment b4 = new CubicBezierSegment(cPoint1B4, cPoint2B4, eB4);
            segments.Add(b4);

            LineSegment b5 = new LineSegment(new SMPoint(rX, height));
            segments.Add(b5);

            SMPoint cPoint1B6 = new SMPoint(0.45f * rX, height);
            SMPoint cPoint2B6 = new SMPoint(0, height - 0.45f * rY);
            SMPoint eB6 = new SMPoint(0, height - rY);
            CubicBezierSegment b6 = new CubicBezierSegment(cPoint1B6, cPoint2B6, eB6);
            segments.Add(b6);

            LineSegment b7 = new LineSegment(new SMPoint(0, rY));
            segments.Add(b7);

            SMPoint cPoint1B8 = new SMPoint(0, 0.45f * rY);
            SMPoint cPoint2B8 = new SMPoint(0.45f * rX, 0);
            SMPoint eB8 = new SMPoint(rX, 0);
            CubicBezierSegment b8 = new CubicBezierSegment(cPoint1B8, cPoint2B8, eB8);
            segments.Add(b8);

            // Starts at (rX,0), where the last corner ends, so the outline is continuous.
            PathFigure figure = new PathFigure(new SMPoint(rX, 0), segments);
            return figure;
        }


        /// <summary>
        /// Convert all segments that are not either Line Segments or Bezier Segments to Bezier Segments and returns whether
        /// or not anything was done to the geometry.
        /// </summary>
        /// <param name="geometry"></param>
        public static bool ConvertPathToBeziersAndLines(SMPathGeometry geometry)
        {
            bool convertedSomething = false;

            //Convert all quadratic bezier segments into cubic bezier segments
            for (int f = 0; f < geometry.Figures.Count; f++)
            {
                PathFigure figure = geometry.Figures[f];
                for (int s = 0; s < figure.Segments.Count; s++)
                {
                    PathSegment segment = figure.Segments[s];
                    if (segment is QuadraticBezierSegment)
                    {
                        CubicBezierSegment newSegment = new CubicBezierSegment((segment as QuadraticBezierSegment).ControlPoint, (segment as QuadraticBezierSegment).EndPoint,
                            (segment as QuadraticBezierSegment).EndPoint);
                        figure.Segments[s] = newSegment;
                        convertedSomething = true;
                    }
                    else if (!(segment is CubicBezierSegment
                                            || segment is LineSegment || segment is HorizontalLineSegment || segment is VerticalLineSegment))
                    {
                        if (segment is ArcSegment)
                        {
                            // The arc is removed before the start is read. The start comes from
                            // the previous segment, which is unchanged. The inserted curves are
                            // cubics, so later iterations pass over them.
                            figure.Segments.RemoveAt(s);
                            PathFigure arcSegs = ConvertArcSegmentToBeziers((ArcSegment)segment, GetStartOfSegment(figure, s));
                            for (int i = 0; i < arcSegs.Segments.Count; i++)
                            {
                                figure.Segments.Insert(s + i, arcSegs.Segments[i].ClonePathSegment());
                            }
                            convertedSomething = true;
                        }
                        else
                        {
                            throw new ArgumentException("Unknown segment type");
                        }
                    }
                }
            }
            // True when any quadratic or arc was replaced.
            return convertedSomething;
        }
        #endregion

        #region Geometry

        public static SMRect GetBounds(this SMPathGeometry geometry)
        {
            var pathGeom = geometry.AsPathGeometry();
            return (SMRect)pathGeom.Bounds;
        }

        public static SMRect Inflated(this SMRect rectangle, double horizontal, double vertical)
        {
            // Moves the left edge out by horizontal and widens by twice that. Negative values
            // shrink, and width and height stop at 0. Example: X 10, Width 4, horizontal -3 give X
            // 13 and Width 0.
            float newX = rectangle.X - (float)horizontal;
            float newWidth = rectangle.Width + (float)horizontal * 2;
            rectangle.X = newX;
            rectangle.Width = newWidth > 0 ? newWidth : 0;

            float newY = rectangle.Y - (float)vertical;
            float newHeight = rectangle.Height + (float)vertical * 2;
            rectangle.Y = newY;
            rectangle.Height = newHeight > 0 ? newHeight : 0;
            return rectangle;
        }

        public static SMSize Size(this SMRect rectangle)
        {
            return new SMSize(rectangle.Width, rectangle.Height);
        }

        public static SMPoint Offseted(this SMPoint point, float deltaX, float deltaY)
        {
            point.X = point.X + deltaX;
            point.Y = point.Y + deltaY;
            return point;
        }

        public static SMPoint Mirror(this SMPoint point, bool horizontalMirror, bool verticalMirror, SMPoint origin)
        {
            if (horizontalMirror)
            {
                // Reflects across the vertical line through origin: X 3 about origin X 5 becomes
                // 7.
                point.X = 2 * origin.X - point.X;
            }

            if (verticalMirror)
            {
                point.Y = 2 * origin.Y - point.Y;
            }

            return point;
        }

        public static SMPoint Rotate(this SMPoint point, float angleRadians, SMPoint origin)
        {
            // Rotation about origin; positive angles turn +X toward +Y. Example: (1,0) by π/2
            // about (0,0) gives about (0,1).
            var x = (float)(Math.Cos(angleRadians) * (point.X - origin.X) - Math.Sin(angleRadians) * (point.Y - origin.Y) + origin.X);
            var y = (float)(Math.Sin(angleRadians) * (point.X - origin.X) + Math.Cos(angleRadians) * (point.Y - origin.Y) + origin.Y);
            return new SMPoint(x, y);
        }

        public static float RotatedAngle(this SMPoint point, SMPoint origin)
        {
            //Equivalent to setting origin to 0, then just taking atan2
            var angle = Math.Atan2(point.Y - origin.Y, point.X - origin.X);
            // Atan2 gives -π..π, and negative results get 2π added, so the result runs from 0 up
            // to 2π. Example: (0,-1) gives 3π/2.
            return (float)(angle >= 0.0 ? angle : angle + TWOPI);
        }
        #endregion
        /// <summary>
        /// Handle length in SmoothBeziers as a fraction of the chord length.
        /// </summary>
        const float PivotLengthFraction = 0.2f;
        /// <summary>
        /// In radians, about 2.9 degrees; FlattenBezier drops smaller direction changes.
        /// </summary>
        const float MinAngleChange = 0.05f;
        private const double TWOPI = Math.PI * 2;
    }
}
