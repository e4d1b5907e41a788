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
    /// Static helper class that contains logic of how to add a arrow graph to a path
    /// </summary>
    [CLSCompliant(false)]
    public static class LineArrowDrawHelper
    {
        #region Private Constants

        // the arrow shape is defined through arrow width, arrow length and angle of arrow outline.
        private const double ArrowWidth = 15;
        private const double ArrowLengthForOpen = 17;
        /// <summary>
        /// Angles are stored in radians for Math.Sin, Math.Cos and Math.Tan. The outer angle is the
        /// half-angle between a barb edge and the line axis.
        /// </summary>
        private const double ArrowOuterAngle = 21 * Math.PI / 180d;
        private const double ArrowInnerAngleForClosed = 51 * Math.PI / 180d;
        #endregion

        /// <summary>
        ///     Adds the arrow geometries for line.
        /// </summary>
        /// <param name="arrowLocation">The arrow location.</param>
        /// <param name="geometry">The geometry.</param>
        /// <param name="arrowShape">The arrow shape.</param>
        /// <param name="lineThickness">The line thickness.</param>
        /// <param name="strokeThickness">The stroke thickness.</param>
        /// <returns></returns>
        public static Geometry AddArrowGeometriesForLine(ArrowLocation arrowLocation, SMPathGeometry geometry,
            ArrowShape arrowShape, float lineThickness, double strokeThickness)
        {
            // This overload returns null, not Geometry.Empty, when there is no figure or no line
            // segment. Callers must handle both of these results.
            var newFigure = geometry.Figures.FirstOrDefault();
            if (newFigure == null) return null;
            var startPoint = newFigure.StartPoint;
            // Only the first line segment's end point is used, so any later segments of the figure
            // are ignored.
            var lineSegment = newFigure.Segments.FirstOrDefault(x => x is SMLineSegment) as SMLineSegment;
            if (lineSegment == null) return null;
            var endPoint = lineSegment.EndPoint;
            return AddArrowGeometriesForLine(startPoint, endPoint, arrowLocation, arrowShape, lineThickness,
                strokeThickness);
        }

        /// <summary>
        ///     Adds the arrow geometries for line, for internal use.
        /// </summary>
        /// <param name="startPoint">The start point.</param>
        /// <param name="endPoint">The end point.</param>
        /// <param name="arrowLocation">The arrow location.</param>
        /// <param name="arrowShape">The arrow shape.</param>
        /// <param name="lineThickness">The line thickness.</param>
        /// <param name="strokeThickness">The stroke thickness.</param>
        /// <returns></returns>
        public static Geometry AddArrowGeometriesForLine(Point startPoint, Point endPoint,
            ArrowLocation arrowLocation, ArrowShape arrowShape, float lineThickness, double strokeThickness)
        {
            switch (arrowShape)
            {
                case ArrowShape.Closed:
                    return AddPointsForClosedShape(startPoint, endPoint, arrowLocation, lineThickness, strokeThickness);

                case ArrowShape.Diamond:
                    return AddPointsForDiamondShape(startPoint, endPoint, arrowLocation, lineThickness, strokeThickness);

                case ArrowShape.Open:
                    return AddPointsForOpenShape(startPoint, endPoint, arrowLocation, lineThickness, strokeThickness);

                // Shapes other than Closed, Diamond or Open produce Geometry.Empty, not null.
                default:
                    return Geometry.Empty;
            }
        }

        /// <summary>
        ///     Renders an inside diamond shape for the line, this is used when graph shape is selected as diamond
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="pen">The pen.</param>
        /// <param name="startPoint">The start point.</param>
        /// <param name="endPoint">The end point.</param>
        /// <param name="arrowLocation">The arrow location.</param>
        /// <param name="lineThickness">The line thickness.</param>
        /// <param name="strokeThickness">The stroke thickness.</param>
        public static void RenderInsideDiamondForDiamondShape(DrawingContext context, System.Windows.Media.Pen pen,
            Point startPoint, Point endPoint, ArrowLocation arrowLocation, float lineThickness, double strokeThickness)
        {
            // The start and end fills are separate figures, each drawn only when its end has a
            // diamond. This keeps the white fill from covering an end that has no head.
            PathGeometry startGeometry = GetStartInsideDiamondGeometry(startPoint, endPoint, arrowLocation, lineThickness,
                strokeThickness);
            if (startGeometry.Figures.Any())
            {
                context.DrawGeometry(Brushes.White, pen, startGeometry);
            }
            PathGeometry endGeometry = GetEndInsideDiamondGeometry(startPoint, endPoint, arrowLocation, lineThickness,
                strokeThickness);
            if (endGeometry.Figures.Any())
            {
                context.DrawGeometry(Brushes.White, pen, endGeometry);
            }
        }

        public static NineGridPathList CreateInsideDiamondForDiamondShape(System.Windows.Media.Pen pen,
            System.Windows.Point startPoint, System.Windows.Point endPoint, ArrowLocation arrowLocation,
            float lineThickness, double strokeThickness)
        {
            var list = new NineGridPathList();
            var insideDiamondPathList = new List<NineGridPath>();
            // pen and pen.DashStyle are dereferenced without checks, so pen must not be null.
            var stroke = SMBrush.FromBrush(pen.Brush) as NationalInstruments.Core.SMSolidColorBrush;
            // This is used when the pen brush is not a solid color, for example a gradient, so the
            // exported outline has no visible stroke.
            var strokeColor = System.Windows.Media.Colors.Transparent.ToString(CultureInfo.InvariantCulture);
            if (stroke != null)
            {
                var strokeBrushColor = stroke.Color;
                //To keep the signal graph line stroke color the same with its existing behavior, 
                //we set Alpha to 255. But in the 9-gird path, we shall record its actual Alpha. 
                strokeColor =
                    $"#{(strokeBrushColor.Alpha != 255 ? strokeBrushColor.Alpha : 255):X2}{strokeBrushColor.Red:X2}{strokeBrushColor.Green:X2}{strokeBrushColor.Blue:X2}";
            }

            PathGeometry startGeometry = GetStartInsideDiamondGeometry(startPoint, endPoint, arrowLocation, lineThickness,
               strokeThickness);

            if (startGeometry.Figures.Any())
            {
                var gd = new PathDescriptionGenerator();
                var startGeometryDescription = gd.GeneratePathDescription(new SMPathGeometry(startGeometry));

                var startpath = new NineGridPath()
                {
                    Color = Colors.White.ToString(CultureInfo.InvariantCulture),
                    StrokeThickness = (float)strokeThickness,
                    StrokeColor = strokeColor,
                    Data = startGeometryDescription,
                    StrokeStyle =
                        LineStyleValueTranslator.GetLineStyleFromStrokeDashArray(pen.DashStyle.Dashes)
                };
                insideDiamondPathList.Add(startpath);
            }

            PathGeometry endGeometry = GetEndInsideDiamondGeometry(startPoint, endPoint, arrowLocation, lineThickness,
                strokeThickness);
            if (endGeometry.Figures.Any())
            {
                var gd = new PathDescriptionGenerator();
                var endGeometryDescription = gd.GeneratePathDescription(new SMPathGeometry(endGeometry));
                var endpath = new NineGridPath()
                {
                    Color = Colors.White.ToString(CultureInfo.InvariantCulture),
                    StrokeThickness = (float) strokeThickness,
                    StrokeColor = strokeColor,
                    Data = endGeometryDescription,
                    StrokeStyle =
                        LineStyleValueTranslator.GetLineStyleFromStrokeDashArray(pen.DashStyle.Dashes)
                };
                insideDiamondPathList.Add(endpath);
            }

            // The list may be empty when arrowLocation puts a diamond at neither end.
            list.Paths = insideDiamondPathList;
            return list;
        }

        /// <summary>
        ///     Adds the points for open shape.
        /// </summary>
        /// <param name="startPoint">The start point.</param>
        /// <param name="endPoint">The end point.</param>
        /// <param name="arrowLocation">The arrow location.</param>
        /// <param name="lineThickness">The line thickness.</param>
        /// <param name="strokeThickness">The stroke thickness.</param>
        private static PathGeometry AddPointsForOpenShape(Point startPoint, Point endPoint,
            ArrowLocation arrowLocation, float lineThickness, double strokeThickness)
        {
            Point actualEndPoint;
            // suppose starting point is the original point, here we transform the realEndPoint to the atcual one.
            double theta = TransformToAdjustedEndPoint(startPoint, endPoint, out actualEndPoint);

            float halfLineThickness = lineThickness/2;
            double halfStrokeThickness = strokeThickness/2;
            double delta1 = halfStrokeThickness/Math.Sin(ArrowOuterAngle);
            // The half-width of the line body, including half the stroke, is shared by all three
            // shapes. Points at ±localArrowWidth join the arrowhead to the straight part of the
            // line.
            double localArrowWidth = 1.0f*halfLineThickness + halfStrokeThickness;
            // This is the axial distance from the tip to the point where the inner barb edges meet
            // the line body, built up from the stroke and line half-thicknesses projected through
            // the outer angle.
            double localArrowLength = delta1 + 2.0f*halfLineThickness/Math.Sin(ArrowOuterAngle) +
                                      1.0f*halfLineThickness/Math.Tan(ArrowOuterAngle) + delta1 +
                                      halfStrokeThickness/Math.Tan(ArrowOuterAngle);
            // The arrow length grows linearly with half the line thickness. At halfLineThickness =
            // 1 this reduces to ArrowLengthForOpen, so a 2-unit line gets the base 17-unit head
            // along the axis.
            double delta2 = (ArrowLengthForOpen - delta1 - halfStrokeThickness)*halfLineThickness +
                            delta1 + halfStrokeThickness;
            double yValue = delta2;
            double xValue = yValue*Math.Tan(ArrowOuterAngle);
            // inter is the half-width where the inner edge of a barb meets the line body. It is
            // the outer half-width xValue minus the barb thickness measured across the axis.
            double inter = xValue - 2.0f*halfLineThickness/Math.Cos(ArrowOuterAngle) -
                           2.0f*halfStrokeThickness/Math.Cos(ArrowOuterAngle);

            var arrowPoints = new PointCollection();

            // When there is no head at this end, only two points across the line body are added,
            // so the figure becomes a rectangle at that end. Points are listed counter-clockwise
            // around the whole outline, and the end block continues the same order.
            if ((arrowLocation == ArrowLocation.Start) || (arrowLocation == ArrowLocation.Both))
            {
                arrowPoints.Add(new SMPoint(localArrowLength, localArrowWidth));
                arrowPoints.Add(new SMPoint(delta2, inter));
                arrowPoints.Add(new SMPoint(yValue, xValue));
                arrowPoints.Add(new SMPoint(0, 0));
                arrowPoints.Add(new SMPoint(yValue, -xValue));
                arrowPoints.Add(new SMPoint(delta2, -inter));
                arrowPoints.Add(new SMPoint(localArrowLength, -localArrowWidth));
            }
            else
            {
                arrowPoints.Add(new SMPoint(0, localArrowWidth));
                arrowPoints.Add(new SMPoint(0, -localArrowWidth));
            }

            if ((arrowLocation == ArrowLocation.End) || (arrowLocation == ArrowLocation.Both))
            {
                arrowPoints.Add(new SMPoint(actualEndPoint.X - localArrowLength, -localArrowWidth));
                arrowPoints.Add(new SMPoint(actualEndPoint.X - delta2, -inter));
                arrowPoints.Add(new SMPoint(actualEndPoint.X - yValue, -xValue));
                // actualEndPoint.Y is 0 after the transform, so this is the tip on the axis.
                arrowPoints.Add(new SMPoint(actualEndPoint.X, actualEndPoint.Y));
                arrowPoints.Add(new SMPoint(actualEndPoint.X - yValue, xValue));
                arrowPoints.Add(new SMPoint(actualEndPoint.X - delta2, inter));
                arrowPoints.Add(new SMPoint(actualEndPoint.X - localArrowLength, localArrowWidth));
            }
            else
            {
                arrowPoints.Add(new SMPoint(actualEndPoint.X, -localArrowWidth));
                arrowPoints.Add(new SMPoint(actualEndPoint.X, localArrowWidth));
            }

            return CreateArrowPathGeometry(TransformBackToRealLocation(theta, startPoint, arrowPoints));
        }

        /// <summary>
        ///     Adds the points for diamond shape.
        /// </summary>
        /// <param name="startPoint">The start point.</param>
        /// <param name="endPoint">The end point.</param>
        /// <param name="arrowLocation">The arrow location.</param>
        /// <param name="lineThickness">The line thickness.</param>
        /// <param name="strokeThickness">The stroke thickness.</param>
        private static PathGeometry AddPointsForDiamondShape(Point startPoint, Point endPoint,
            ArrowLocation arrowLocation, float lineThickness, double strokeThickness)
        {
            Point actualEndPoint;
            // suppose starting point is the original point, here we transform the realEndPoint to the atcual one.
            double theta = TransformToAdjustedEndPoint(startPoint, endPoint, out actualEndPoint);

            float halfLineThickness = lineThickness/2;
            double halfStrokeThickness = strokeThickness/2;
            double localArrowWidth = 1.0f*halfLineThickness + halfStrokeThickness;
            // The head's half-height scales linearly with half the line thickness. At
            // halfLineThickness = 1 it reduces to ArrowWidth / 2 = 7.5, so a 2-unit line gets a
            // 15-unit-wide head.
            double localArrowLength = ((ArrowWidth/2 - halfStrokeThickness/Math.Cos(ArrowOuterAngle))
                                       *halfLineThickness + halfStrokeThickness/Math.Cos(ArrowOuterAngle));
            double localArrowLengthDelta = localArrowLength/Math.Tan(ArrowOuterAngle);
            // The far vertex of the diamond lies at twice the widest point's distance. Subtracting
            // localArrowWidth / tan(angle) moves the join back to where the diamond's rear edge
            // crosses the line body's edge.
            double localArrowLengthDouble = 2*localArrowLengthDelta -
                                            localArrowWidth/Math.Tan(ArrowOuterAngle);

            PointCollection arrowPoints = new PointCollection();

            if ((arrowLocation == ArrowLocation.Start) || (arrowLocation == ArrowLocation.Both))
            {
                arrowPoints.Add(new SMPoint(localArrowLengthDouble, localArrowWidth));
                arrowPoints.Add(new SMPoint(localArrowLengthDelta, localArrowLength));
                arrowPoints.Add(new SMPoint(0, 0));
                arrowPoints.Add(new SMPoint(localArrowLengthDelta, -localArrowLength));
                arrowPoints.Add(new SMPoint(localArrowLengthDouble, -localArrowWidth));
            }
            else
            {
                arrowPoints.Add(new SMPoint(0, localArrowWidth));
                arrowPoints.Add(new SMPoint(0, -localArrowWidth));
            }

            if ((arrowLocation == ArrowLocation.End) || (arrowLocation == ArrowLocation.Both))
            {
                arrowPoints.Add(new SMPoint(actualEndPoint.X - localArrowLengthDouble, -localArrowWidth));
                arrowPoints.Add(new SMPoint(actualEndPoint.X - localArrowLengthDelta, -localArrowLength));
                arrowPoints.Add(new SMPoint(actualEndPoint.X, actualEndPoint.Y));
                arrowPoints.Add(new SMPoint(actualEndPoint.X - localArrowLengthDelta, localArrowLength));
                arrowPoints.Add(new SMPoint(actualEndPoint.X - localArrowLengthDouble, localArrowWidth));
            }
            else
            {
                arrowPoints.Add(new SMPoint(actualEndPoint.X, -localArrowWidth));
                arrowPoints.Add(new SMPoint(actualEndPoint.X, localArrowWidth));
            }

            return CreateArrowPathGeometry(TransformBackToRealLocation(theta, startPoint, arrowPoints));
        }

        /// <summary>
        ///     Adds the points for closed shape.
        /// </summary>
        /// <param name="startPoint">The start point.</param>
        /// <param name="endPoint">The end point.</param>
        /// <param name="arrowLocation">The arrow location.</param>
        /// <param name="lineThickness">The line thickness.</param>
        /// <param name="strokeThickness">The stroke thickness.</param>
        private static PathGeometry AddPointsForClosedShape(Point startPoint, Point endPoint,
            ArrowLocation arrowLocation, float lineThickness, double strokeThickness)
        {
            Point actualEndPoint;
            // suppose starting point is the original point, here we transform the realEndPoint to the atcual one.
            double theta = TransformToAdjustedEndPoint(startPoint, endPoint, out actualEndPoint);

            float halfLineThickness = lineThickness/2;
            double halfStrokeThickness = strokeThickness/2;
            double localArrowLength = ((ArrowWidth/2 - halfStrokeThickness/Math.Cos(ArrowOuterAngle))*
                                       halfLineThickness + halfStrokeThickness/Math.Cos(ArrowOuterAngle));
            double localArrowLengthDelta = localArrowLength/Math.Tan(ArrowOuterAngle);
            double localArrowWidth = 1.0f*halfLineThickness + halfStrokeThickness;
            // This is where the rear edge of the closed head, sloped at ArrowInnerAngleForClosed,
            // meets the line body. Using the inner angle instead of the outer one gives the back
            // of the head its notch.
            double localArrowLengthInter = localArrowLengthDelta - (localArrowLength - localArrowWidth)/Math.Tan(ArrowInnerAngleForClosed);

            var arrowPoints = new PointCollection();

            if ((arrowLocation == ArrowLocation.Start) || (arrowLocation == ArrowLocation.Both))
            {
                arrowPoints.Add(new SMPoint(localArrowLengthInter, localArrowWidth));
                arrowPoints.Add(new SMPoint(localArrowLengthDelta, localArrowLength));
                arrowPoints.Add(new SMPoint(0, 0));
                arrowPoints.Add(new SMPoint(localArrowLengthDelta, -localArrowLength));
                arrowPoints.Add(new SMPoint(localArrowLengthInter, -localArrowWidth));
            }
            else
            {
                arrowPoints.Add(new SMPoint(0, localArrowWidth));
                arrowPoints.Add(new SMPoint(0, -localArrowWidth));
            }
            if ((arrowLocation == ArrowLocation.End) || (arrowLocation == ArrowLocation.Both))
            {
                arrowPoints.Add(new SMPoint(actualEndPoint.X - localArrowLengthInter, -localArrowWidth));
                arrowPoints.Add(new SMPoint(actualEndPoint.X - localArrowLengthDelta, -localArrowLength));
                arrowPoints.Add(new SMPoint(actualEndPoint.X, actualEndPoint.Y));
                arrowPoints.Add(new SMPoint(actualEndPoint.X - localArrowLengthDelta, localArrowLength));
                arrowPoints.Add(new SMPoint(actualEndPoint.X - localArrowLengthInter, localArrowWidth));
            }
            else
            {
                arrowPoints.Add(new SMPoint(actualEndPoint.X, -localArrowWidth));
                arrowPoints.Add(new SMPoint(actualEndPoint.X, localArrowWidth));
            }

            return CreateArrowPathGeometry(TransformBackToRealLocation(theta, startPoint, arrowPoints));
        }

        /// <summary>
        ///     Gets the start inside diamond geometry.
        /// </summary>
        /// <param name="startPoint">The start point.</param>
        /// <param name="endPoint">The end point.</param>
        /// <param name="arrowLocation">The arrow location.</param>
        /// <param name="lineThickness">The line thickness.</param>
        /// <param name="strokeThickness">The stroke thickness.</param>
        /// <returns></returns>
        private static PathGeometry GetStartInsideDiamondGeometry(Point startPoint, Point endPoint,
            ArrowLocation arrowLocation, float lineThickness,
            double strokeThickness)
        {
            Point actualEndPoint;
            // suppose starting point is the original point, here we transform the realEndPoint to the atcual one.
            double theta = TransformToAdjustedEndPoint(startPoint, endPoint, out actualEndPoint);

            float halfLineThickness = lineThickness/2;
            double halfStrokeThickness = strokeThickness/2;
            // This matches the outer diamond's half-height, divided by tan to give the axial
            // distance to its widest point, so both inside-diamond helpers line up with the outer
            // shape.
            double localArrowLength = ((ArrowWidth/2 - halfStrokeThickness/Math.Cos(ArrowOuterAngle))*
                                       halfLineThickness + halfStrokeThickness/Math.Cos(ArrowOuterAngle))/
                                      Math.Tan(ArrowOuterAngle);
            // The inside diamond is inset from the tip by the full stroke plus line thickness,
            // measured along the axis, so the white fill sits inside the outline drawn by
            // AddPointsForDiamondShape.
            double delta = (2*halfStrokeThickness + 2.0f*halfLineThickness)/Math.Sin(ArrowOuterAngle);
            double localArrowLengthDelta = (localArrowLength - delta)*Math.Tan(ArrowOuterAngle);
            double localArrowLengthDouble = 2*localArrowLength - delta;

            var arrowPoints = new PointCollection();

            if ((arrowLocation == ArrowLocation.Start) || (arrowLocation == ArrowLocation.Both))
            {
                arrowPoints.Add(new SMPoint(delta, 0));
                arrowPoints.Add(new SMPoint(localArrowLength, localArrowLengthDelta));
                arrowPoints.Add(new SMPoint(localArrowLengthDouble, 0));
                arrowPoints.Add(new SMPoint(localArrowLength, -localArrowLengthDelta));
            }
            // This is only true for Start or Both. Otherwise an empty geometry is returned, which
            // callers test with Figures.Any().
            if (arrowPoints.Any())
            {
                return CreateArrowPathGeometry(TransformBackToRealLocation(theta, startPoint, arrowPoints));
            }
            return new PathGeometry();
        }

        /// <summary>
        ///     Gets the end inside diamond geometry.
        /// </summary>
        /// <param name="startPoint">The start point.</param>
        /// <param name="endPoint">The end point.</param>
        /// <param name="arrowLocation">The arrow location.</param>
        /// <param name="lineThickness">The line thickness.</param>
        /// <param name="strokeThickness">The stroke thickness.</param>
        /// <returns></returns>
        private static PathGeometry GetEndInsideDiamondGeometry(Point startPoint, Point endPoint,
            ArrowLocation arrowLocation, float lineThickness,
            double strokeThickness)
        {
            Point actualEndPoint;
            // suppose starting point is the original point, here we transform the realEndPoint to the atcual one.
            double theta = TransformToAdjustedEndPoint(startPoint, endPoint, out actualEndPoint);

            float halfLineThickness = lineThickness/2;
            double halfStrokeThickness = strokeThickness/2;
            double localArrowLength = ((ArrowWidth/2 - halfStrokeThickness/Math.Cos(ArrowOuterAngle))*
                                       halfLineThickness + halfStrokeThickness/Math.Cos(ArrowOuterAngle))/
                                      Math.Tan(ArrowOuterAngle);
            double delta = (2*halfStrokeThickness + 2.0f*halfLineThickness)/Math.Sin(ArrowOuterAngle);
            double localArrowLengthDelta = (localArrowLength - delta)*Math.Tan(ArrowOuterAngle);
            double localArrowLengthDouble = 2*localArrowLength - delta;

            var arrowPoints = new PointCollection();
            if ((arrowLocation == ArrowLocation.End) || (arrowLocation == ArrowLocation.Both))
            {
                arrowPoints.Add(new SMPoint(actualEndPoint.X - delta, 0));
                arrowPoints.Add(new SMPoint(actualEndPoint.X - localArrowLength, localArrowLengthDelta));
                arrowPoints.Add(new SMPoint(actualEndPoint.X - localArrowLengthDouble, 0));
                arrowPoints.Add(new SMPoint(actualEndPoint.X - localArrowLength, -localArrowLengthDelta));
            }
            if (arrowPoints.Any())
            {
                return CreateArrowPathGeometry(TransformBackToRealLocation(theta, startPoint, arrowPoints));
            }
            return new PathGeometry();
        }

        /// <summary>
        ///     Transforms to adjusted end point.
        /// </summary>
        /// <param name="realStartPoint">The real start point.</param>
        /// <param name="realEndPoint">The real end point.</param>
        /// <param name="adjustedEndPoint">The adjusted end point.</param>
        /// <returns></returns>
        private static double TransformToAdjustedEndPoint(Point realStartPoint, Point realEndPoint,
            out Point adjustedEndPoint)
        {
            // use arctan to calculate the angle
            double theta = Math.Atan2(realStartPoint.Y - realEndPoint.Y, realEndPoint.X - realStartPoint.X)*180d/
                           Math.PI;

            // move starting point to the original point and then rotates this theta
            // for 2d transformations, we recommend only rotates first and then translate for easy understanding.
            // through rotating and translating, all the transformation are kept in the same coordinate system.
            Matrix matrix = new Matrix();
            // TranslatePrepend puts the shift to the origin before the rotation, so points are
            // first moved so the start point is at (0,0), then rotated by theta. With Rotate
            // appended after it, the end point lands on the positive X axis at Y = 0, which every
            // shape builder relies on when it uses only actualEndPoint.X.
            matrix.TranslatePrepend(-realStartPoint.X, -realStartPoint.Y);
            // Theta is in degrees because Matrix.Rotate takes degrees; the Atan2 result above is
            // converted for that reason. The Y difference is taken as start minus end because
            // screen Y grows downward.
            matrix.Rotate(theta);

            // Process the real end point through the matrix transformation
            adjustedEndPoint = matrix.Transform(realEndPoint);

            return theta;
        }

        /// <summary>
        ///     Transforms the back to real location.
        /// </summary>
        /// <param name="theta">The theta.</param>
        /// <param name="realStartPoint">The real start point.</param>
        /// <param name="pointsToTransform">The points to transform.</param>
        /// <returns></returns>
        private static Point[] TransformBackToRealLocation(double theta, Point realStartPoint,
            PointCollection pointsToTransform)
        {
            Matrix matrix = new Matrix();
            var points = pointsToTransform.ToArray();
            // This is the exact inverse of TransformToAdjustedEndPoint: rotate back by -theta
            // first, then translate by the start point. Swapping the two calls would rotate the
            // translated point around the origin and place the arrows in the wrong position.
            matrix.Rotate(-theta);
            matrix.Translate(realStartPoint.X, realStartPoint.Y);

            // Matrix.Transform(Point[]) writes the results back into the array in place, so the
            // array returned here holds the transformed points.
            matrix.Transform(points);
            return points;
        }

        /// <summary>
        ///     Creates the arrow path geometry.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <returns></returns>
        private static PathGeometry CreateArrowPathGeometry(IReadOnlyList<Point> points)
        {
            // points must hold at least one point or points[0] throws. Every caller in this class
            // adds at least four points, and the inside-diamond helpers check Any() first.
            // IsClosed joins the last point back to the first, so the open-shape outline closes
            // across the line body.
            var pf = new PathFigure {StartPoint = points[0], IsClosed = true};
            var geo = new PathGeometry();
            pf.Segments.Add(new PolyLineSegment(points.Skip(1), true));
            geo.Figures.Add(pf);
            return geo;
        }
    }
}
