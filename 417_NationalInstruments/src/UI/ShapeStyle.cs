using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Represents the points that the shape contains.
    /// </summary>
    [Editor("NationalInstruments.UI.Internal.Design.ShapeStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
    [TypeConverter(typeof(ShapeStyleConverter))]
    [Serializable]
    public abstract class ShapeStyle : EnumObject, IServiceProvider
    {
        /// <summary>
        /// Parameterless shapes are shared singletons; arc, line and polygon are created per call
        /// because each carries its own parameters.
        /// </summary>
        private static readonly ShapeStyle NoneShapeStyle = new NoneShapeSytleImpl();
        private static readonly ShapeStyle DiamondShapeStyle = new DiamondShapeSytleImpl();
        private static readonly ShapeStyle OvalShapeStyle = new OvalShapeSytleImpl();
        private static readonly ShapeStyle RectangleShapeStyle = new RectangleShapeSytleImpl();
        private static readonly ShapeStyle AsteriskShapeStyle = new AsteriskShapeSytleImpl();

        private class NoneShapeSytleImpl : ShapeStyle
        {
            protected override PointF[] GetPoints(PointF point, Size size)
            {
                // Draw one pixel point
                return new PointF[] { new PointF(0, 0) };
            }

            internal override ShapeStyleDescriptor GetDescriptor()
            {
                return new ShapeStyleDescriptor(ShapeStyleType.None);
            }

            /// <inheritdoc cref="EnumObject.Name" />
            public override string Name
            {
                get
                {
                    return "None";
                }
            }
        }

        private class DiamondShapeSytleImpl : ShapeStyle
        {
            protected override PointF[] GetPoints(PointF point, Size size)
            {
                // Size.Width and Height are ints, so the halves use integer division: width 7
                // gives an offset of 3, not 3.5.
                PointF topLeftPoint = new PointF(point.X - size.Width / 2, point.Y - size.Height / 2);
                RectangleF bounds =
                    new RectangleF(topLeftPoint, size);
                return ShapeStyle.CreateDiamond(bounds);
            }

            internal override ShapeStyleDescriptor GetDescriptor()
            {
                return new ShapeStyleDescriptor(ShapeStyleType.Diamond);
            }

            /// <inheritdoc cref="EnumObject.Name" />
            public override string Name
            {
                get
                {
                    return "Diamond";
                }
            }
        }

        private class OvalShapeSytleImpl : ShapeStyle
        {
            protected override PointF[] GetPoints(PointF point, Size size)
            {
                // The corner is rounded to whole pixels; with point (10.5, 4) and size 6x6 the
                // corner is (8, 1), since 7.5 rounds to the even 8.
                Point topLeftPoint = new Point(Convert.ToInt32(point.X - size.Width / 2), Convert.ToInt32(point.Y - size.Height / 2));
                Rectangle bounds =
                    new Rectangle(topLeftPoint, size);

                return GraphicsInternal.GetEllipsePoints(bounds);
            }

            internal override ShapeStyleDescriptor GetDescriptor()
            {
                return new ShapeStyleDescriptor(ShapeStyleType.Oval);
            }

            /// <inheritdoc cref="EnumObject.Name" />
            public override string Name
            {
                get
                {
                    return "Oval";
                }
            }
        }

        private class RectangleShapeSytleImpl : ShapeStyle
        {
            protected override PointF[] GetPoints(PointF point, Size size)
            {
                Point topLeftPoint = new Point(Convert.ToInt32(point.X - size.Width / 2), Convert.ToInt32(point.Y - size.Height / 2));
                Rectangle bounds =
                    new Rectangle(topLeftPoint, size);

                // We want to add the last point as well.
                // GraphicsPath.AddRectangle does this.
                GraphicsPath g = new GraphicsPath();
                g.AddRectangle(bounds);

                // Only the path's points are returned; the path itself is disposed.
                PointF[] pts = g.PathPoints;
                g.Dispose();
                return pts;
            }

            internal override ShapeStyleDescriptor GetDescriptor()
            {
                return new ShapeStyleDescriptor(ShapeStyleType.Rectangle);
            }

            /// <inheritdoc cref="EnumObject.Name" />
            public override string Name
            {
                get
                {
                    return "Rectangle";
                }
            }
        }

        private class AsteriskShapeSytleImpl : ShapeStyle
        {
            protected override PointF[] GetPoints(PointF point, Size size)
            {
                Point topLeftPoint = new Point(Convert.ToInt32(point.X - size.Width / 2), Convert.ToInt32(point.Y - size.Height / 2));
                Rectangle bounds =
                    new Rectangle(topLeftPoint, size);

                int left = bounds.X;
                // Integer halving puts middle and centre on a whole pixel, leaning left and up for
                // odd sizes.
                int middle = bounds.X + bounds.Width / 2;
                int right = bounds.X + bounds.Width;
                int top = bounds.Y;
                int centre = bounds.Y + bounds.Height / 2;
                int bottom = bounds.Y + bounds.Height;

                Point topLeft = new Point(left, top);
                Point topMiddle = new Point(middle, top);
                Point topRight = new Point(right, top);

                Point centreLeft = new Point(left, centre);
                Point centreMid = new Point(middle, centre);
                Point centreRight = new Point(right, centre);

                Point bottomLeft = new Point(left, bottom);
                Point bottomMiddle = new Point(middle, bottom);
                Point bottomRight = new Point(right, bottom);

                // Every spoke goes out from the centre and back again, so the polygon is closed
                // yet has no area; FillPolygon fills nothing and DrawPolygon draws eight spokes.
                GraphicsPath g = new GraphicsPath();
                g.AddLine(topLeft, centreMid);
                g.AddLine(centreMid, topMiddle);
                g.AddLine(topMiddle, centreMid);
                g.AddLine(centreMid, topRight);
                g.AddLine(topRight, centreMid);
                g.AddLine(centreMid, centreRight);
                g.AddLine(centreRight, centreMid);
                g.AddLine(centreMid, bottomRight);
                g.AddLine(bottomRight, centreMid);
                g.AddLine(centreMid, bottomMiddle);
                g.AddLine(bottomMiddle, centreMid);
                g.AddLine(centreMid, bottomLeft);
                g.AddLine(bottomLeft, centreMid);
                g.AddLine(centreMid, centreLeft);
                g.AddLine(centreLeft, centreMid);

                PointF[] pts = g.PathPoints;
                g.Dispose();
                return pts;
            }

            internal override ShapeStyleDescriptor GetDescriptor()
            {
                return new ShapeStyleDescriptor(ShapeStyleType.Asterisk);
            }

            /// <inheritdoc cref="EnumObject.Name" />
            public override string Name
            {
                get
                {
                    return "Asterisk";
                }
            }
        }

        private class ArcShapeStyle : ShapeStyle
        {
            private Arc _arc;

            public ArcShapeStyle(Arc arc)
            {
                _arc = arc;
            }

            protected override PointF[] GetPoints(PointF point, Size size)
            {
                Point topLeftPoint = new Point(Convert.ToInt32(point.X - size.Width / 2), Convert.ToInt32(point.Y - size.Height / 2));
                Rectangle bounds =
                    new Rectangle(topLeftPoint, size);

                return GraphicsInternal.GetArcPoints(bounds, _arc);
            }

            internal override ShapeStyleDescriptor GetDescriptor()
            {
                ShapeStyleDescriptor descriptor = new ShapeStyleDescriptor(ShapeStyleType.Arc);
                descriptor.Arc = _arc;
                return descriptor;
            }

            /// <inheritdoc cref="EnumObject.Name" />
            public override string Name
            {
                get
                {
                    return "Arc";
                }
            }
        }

        internal class LineShapeStyle : ShapeStyle
        {
            private float _angle;

            public LineShapeStyle(float angle)
            {
                _angle = angle;
            }

            protected override PointF[] GetPoints(PointF point, Size size)
            {
                Point topLeftPoint = new Point(Convert.ToInt32(point.X - size.Width / 2), Convert.ToInt32(point.Y - size.Height / 2));
                Rectangle bounds =
                    new Rectangle(topLeftPoint, size);

                // The angle is taken in degrees and converted to radians before the rectangle
                // intersection is computed.
                return MathInternal.Intersects((RectangleF)bounds, MathInternal.ToRadians(_angle));
            }

            internal override ShapeStyleDescriptor GetDescriptor()
            {
                ShapeStyleDescriptor descriptor = new ShapeStyleDescriptor(ShapeStyleType.Line);
                descriptor.Angle = _angle;
                return descriptor;
            }

            /// <inheritdoc cref="EnumObject.Name" />
            public override string Name
            {
                get
                {
                    return "Line";
                }
            }
        }

        [Serializable]
        private class PolygonShapeStyle : ShapeStyle
        {
            private float[] _xArray;
            private float[] _yArray;

            public PolygonShapeStyle(float[] xArray, float[] yArray)
            {
                _xArray = xArray;
                _yArray = yArray;
            }

            protected override PointF[] GetPoints(PointF point, Size size)
            {
                // Only as many points as the shorter array holds are used, so unmatched trailing
                // coordinates are ignored.
                int n = _xArray.Length;
                if (n > _yArray.Length)
                {
                    n = _yArray.Length;
                }

                PointF[] points = new PointF[n];
                for (int i = 0; i < n; i++)
                {
                    // Coordinates are fractions of the size measured from the centered corner:
                    // with size 10x10 and point (50, 50), x 0 maps to 45 and x 1 maps to 55.
                    points[i] = new PointF(_xArray[i] * size.Width + point.X - size.Width / 2,
                         _yArray[i] * size.Height + point.Y - size.Height / 2);
                }
                return points;
            }

            /// <inheritdoc cref="EnumObject.Name" />
            public override string Name
            {
                get
                {
                    return "Polygon";
                }
            }
        }

        /// <inheritdoc cref="EnumObject.UnderlyingType" />
        public sealed override Type UnderlyingType
        {
            get
            {
                return typeof(ShapeStyle);
            }
        }

        /// <summary>
        /// Represents a flattened shape of a diamond from a set of points.
        /// </summary>
        public static ShapeStyle Diamond
        {
            get
            {
                return DiamondShapeStyle;
            }
        }

        internal static PointF[] CreateDiamond(RectangleF bounds)
        {
            PointF[] pts = new PointF[4];
            pts[0] = new PointF(bounds.X, bounds.Y + bounds.Height / 2);
            pts[1] = new PointF(bounds.X + bounds.Width / 2, bounds.Y);
            pts[2] = new PointF(bounds.X + bounds.Width, bounds.Y + bounds.Height / 2);
            pts[3] = new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height);
            return pts;
        }

        /// <summary>
        /// Represents no drawing of a shape outline.
        /// </summary>
        public static ShapeStyle None
        {
            get
            {
                return NoneShapeStyle;
            }
        }

        /// <summary>
        /// Represents a flattened shape of an oval from a set of points.
        /// </summary>
        public static ShapeStyle Oval
        {
            get
            {
                return OvalShapeStyle;
            }
        }

        /// <summary>
        /// Represents a flattened shape of a rectangle from a set of points.
        /// </summary>
        public static ShapeStyle Rectangle
        {
            get
            {
                return RectangleShapeStyle;
            }
        }

        /// <summary>
        /// Represents a flattened shape of an asterisk from a set of points.
        /// </summary>
        public static ShapeStyle Asterisk
        {
            get
            {
                return AsteriskShapeStyle;
            }
        }

        /// <summary>
        /// Constructs a ShapeStyle to represent an Arc.
        /// </summary>
        public static ShapeStyle CreateArc(Arc arc)
        {
            return new ArcShapeStyle(arc);
        }

        /// <summary>
        /// Constructs a ShapeStyle to represent a Line.
        /// </summary>
        public static ShapeStyle CreateLine(float angle)
        {
            return new LineShapeStyle(angle);
        }

        /// <summary>
        /// Constructs a ShapeStyle to represent a Polygon.
        /// </summary>
        public static ShapeStyle CreatePolygon(float[] xArray, float[] yArray)
        {
            return new PolygonShapeStyle(xArray, yArray);
        }

        #region IServiceProvider Members

        object IServiceProvider.GetService(Type serviceType)
        {
            return GetService(serviceType);
        }

        /// <summary>
        /// Gets the service object of the specified type.
        /// </summary>
        /// <param name="serviceType">An object that specifies the type of service object to get.</param>
        /// <returns>A service object of type serviceType.</returns>
        protected object GetService(Type serviceType)
        {
            // Only ShapeStyleDescriptor is served; every other type yields null, as the interface
            // allows.
            if (serviceType == typeof(ShapeStyleDescriptor))
            {
                return GetDescriptor();
            }

            return null;
        }

        /// <summary>
        /// Polygon does not override this, so it reports the default descriptor and not its
        /// coordinates.
        /// </summary>
        internal virtual ShapeStyleDescriptor GetDescriptor()
        {
            return ShapeStyleDescriptor.Default;
        }
        #endregion

        #region GetPoints

        /// <summary>
        /// Returns the points that represent the shape.
        /// </summary>
        /// <param name="shapePoint">The origin of the shape.</param>
        /// <param name="shapeSize">The bounds of the shape.</param>
        /// <returns>List of PointF structures.</returns>
        /// <seealso cref="ShapeStyle.GetPoints(PointF,Size,float)" />
        /// <remarks>
        /// Point structures are defined as a X and Y coordinate.  Points are used to draw lines
        /// between two X and Y coordinates.
        /// </remarks>
        protected abstract PointF[] GetPoints(PointF shapePoint, Size shapeSize);

        internal PointF[] GetValidPoints(PointF shapePoint, Size shapeSize)
        {
            // Every public drawing path goes through this check, so a subclass returning null
            // fails here and not inside GDI+.
            PointF[] pts = GetPoints(shapePoint, shapeSize);

            if (pts == null)
            {
                // This should never occur in a supported shape
                throw NationalInstruments.UI.Internal.ExceptionBuilder.StyleCannotBeNull("Points");
            }
            return pts;
        }

        /// <summary>
        /// Returns the points that represent the shape rotated to an angle defined by the center of rotation.
        /// </summary>
        /// <param name="shapePoint">The origin of the shape.</param>
        /// <param name="shapeSize">The bounds of the shape.</param>
        /// <param name="angle">The angle of the shape rotation.</param>
        /// <returns>List of PointF structures.</returns>
        public PointF[] GetPoints(PointF shapePoint, Size shapeSize, float angle)
        {
            // Points are rotated about the shape's own center, the same point the shape was built
            // around.
            return MathInternal.RotatePoints(GetValidPoints(shapePoint, shapeSize), shapePoint, angle);
        }
        #endregion

        /// <summary>
        /// Determines the intersection of a line between two PointF structures and a shape whose
        /// points are represented by an array of PointF structures.
        /// </summary>
        /// <param name="points">The points that make up the shape.</param>
        /// <param name="pt1">The location of the external line PointF structure.</param>
        /// <param name="pt2">The internal line PointF structure.</param>
        /// <param name="intersectionPoint">The resulting intersection point.</param>
        /// <returns>True if an intersection point is found, false otherwise.</returns>
        public static bool GetFocalPoint(PointF[] points, PointF pt1, PointF pt2, out PointF intersectionPoint)
        {
            return MathInternal.Intersects(points, pt1, pt2, out intersectionPoint);
        }

        // Shapes for drawing in graph
        /// <summary>
        /// Draws a shape that represents a data point in a graph.
        /// </summary>
        public void Draw(object context, ShapeStyleDrawArgs args)
        {
            // args is used without a null check, so a null args throws NullReferenceException.
            Graphics g = args.Graphics;
            Size size = args.Size;
            PointF point = args.Point;
            double rotation = args.Rotation;
            FillStyle fillStyle = args.FillStyle;
            LineStyle lineStyle = args.LineStyle;
            Color fillColor = args.FillColor;
            Color lineColor = args.LineColor;
            float lineWidth = args.LineWidth;

            PointF[] points = GetValidPoints(point, size);

            // A single point or an empty array draws nothing, so None is invisible.
            if (points.Length > 1)
            {
                // The rotation is negated before use here, whereas the public GetPoints passes its
                // angle as given.
                MathInternal.RotatePoints(points, point, Convert.ToSingle(-rotation));
                // Bounds are taken after rotation so a gradient or pattern brush covers the
                // rotated shape.
                Rectangle bounds = System.Drawing.Rectangle.Round(MathInternal.GetBoundingRectangle(points));
                // Rounding to whole pixels happens after rotation and after the bounds are
                // measured.
                points = MathInternal.Round(points);

                using (Brush brush = fillStyle.CreateValidBrush(this, new FillStyleDrawArgs(bounds, fillColor, GraphicsInternal.GetFillStyleBackColor(fillColor))))
                {
                    using (Pen pen = lineStyle.CreateValidPen(this, new LineStyleDrawArgs(lineColor, lineWidth)))
                    {
                        g.FillPolygon(brush, points);
                        // FillPolygon closes the shape so set the pen
                        if (points.Length > 1)
                        {
                            g.DrawPolygon(pen, points);
                        }
                    }
                }
            }
        }
    }
}
