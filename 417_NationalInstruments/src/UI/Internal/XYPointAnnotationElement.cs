/*
 * Models a point annotation on an XY graph: a data coordinate marked by a shape, with a caption
 * and an arrow joining the two. Each property setter stores its value and, only when the value
 * changes, raises an appearance change and then a property change. Layout maps the data point to
 * device space, applies the pixel offsets, decides visibility under AutoHide, and caches the shape
 * outline, caption bounds and arrow end points. DrawAnnotation draws from those cached values, and
 * HitTest relies on the visibility and center point they set, so Layout must run first for either
 * to give current results. Serialization and reset compare each property with its default, and
 * CopyTo carries the property fields into a clone.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Design=System.ComponentModel.Design;
using System.Windows.Forms;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Implements IXYFormatProvider itself, so the data formatter it owns reads the label formats
    /// of this element's own axes.
    /// </summary>
    internal class XYPointAnnotationElement : XYAnnotationElement, ICloneable, IXYFormatProvider
    {
        /// <summary>
        /// Matches the literal 5 used by the position field initializers, ShouldSerializeValue and
        /// ResetValue, so a change to the default position must be made in all of those places.
        /// </summary>
        internal const double DefaultXPosition = 5.0;
        internal const double DefaultYPosition = 5.0;

        #region Constructors

        public XYPointAnnotationElement(object obj) : base(obj)
        {
            // The formatter is built with this element, so tooltip text follows the X and Y axis
            // formats returned by the explicit IXYFormatProvider members below.
            m_dataFormatter = new XYDataFormatter(this);
        }

        #endregion

        #region IsDirty Property

        public override bool IsDirty
        {
            get
            {
                // The point manager is checked first and the base only when the manager reports no
                // change. The manager is null until the first Layout, so before that only the base
                // state counts.
                bool isDirty = false;
                if (m_pointManager != null)
                {
                    isDirty = m_pointManager.IsDirty(this);
                }

                if (!isDirty)
                    isDirty = base.IsDirty;

                return isDirty;
            }
        }

        #endregion

        #region ICloneable Members

        protected override ControlElement CreateClone()
        {
            // Passes this element as the object argument. CopyTo then copies the property fields
            // into the new instance.
            return new XYPointAnnotationElement(this);
        }

        #endregion

        #region XPosition Property

        /// <summary>
        /// The x-coordinate of the point.
        /// </summary>
        public double XPosition
        {
            get
            {
                return m_xPosition;
            }
            set
            {
                // Every setter in this class follows this pattern: equal values are ignored, and a
                // real change first marks the appearance changed and then raises the property
                // change with its key.
                if (m_xPosition != value)
                {
                    m_xPosition = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyXPosition);
                }
            }
        }

        #endregion

        #region YPosition Property

        /// <summary>
        /// The y-coordinate of the point.
        /// </summary>
        public double YPosition
        {
            get
            {
                return m_yPosition;
            }
            set
            {
                if (m_yPosition != value)
                {
                    m_yPosition = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyYPosition);
                }
            }
        }

        #endregion

        #region AutoHide Property

        /// <summary>
        /// When true, Layout hides the whole annotation, including shape, caption and arrow,
        /// whenever the mapped point falls outside the client rectangle.
        /// </summary>
        public bool AutoHide
        {
            get
            {
                return m_autoHide;
            }
            set
            {
                if (m_autoHide != value)
                {
                    m_autoHide = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyAutoHide);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the annotation should draw itself using the current property settings.
        /// </summary>
        /// <value>
        /// <see langword="true"/> to draw the <see cref="XYPointAnnotationElement"/>; otherwise <see langword="false"/>.
        /// </value>
        /// <remarks>
        /// Drawing is disabled when the <see cref="AutoHide"/> property is set to <see langword="true"/>
        /// and the point lies outside the client area.
        /// </remarks>
        protected bool IsVisible
        {
            get
            {
                // Only Layout writes this field, so it stays true until the first Layout. It also
                // keeps its last value when Layout returns early.
                return m_isVisible;
            }
        }

        #endregion

        #region ArrowHeadPosition Property

        /// <summary>
        /// Makes the arrow point at the shape outline, with CalculateArrowHeadPoint falling back to
        /// the center when no focal point is found.
        /// </summary>
        static readonly ArrowHeadPosition DefaultArrowHeadPosition = ArrowHeadPosition.ShapeBounds;

        public static readonly PropertyKey PropertyArrowHeadPosition = new PropertyKey("ArrowHeadPosition");

        /// <summary>
        /// Gets or sets the position of the arrow head.
        /// </summary>
        public ArrowHeadPosition ArrowHeadPosition
        {
            get
            {
                return m_arrowHeadPosition;
            }
            set
            {
                if (m_arrowHeadPosition != value)
                {
                    m_arrowHeadPosition = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyArrowHeadPosition);
                }
            }
        }

        #endregion

        #region ShapePoints Property

        protected PointF[] Points
        {
            // The shape outline from the last Layout that reached the visible case, with rotation
            // and offsets already applied. It is null until then.
            get { return m_points; }
            set { m_points = value; }
        }

        #endregion

        #region ShapeFillColor Property

        /// Identifies the <see cref="ShapeFillColor"/> property.
        public static readonly PropertyKey PropertyShapeFillColor = new PropertyKey("ShapeFillColor");

        /// <summary>
        /// Protected, so derived annotations can compare against the same fill default that
        /// ShouldSerializeValue and ResetValue use.
        /// </summary>
        protected static readonly Color DefaultShapeFillColor = Color.RoyalBlue;

        /// <summary>
        /// Gets or sets the color used to fill the shape.
        /// </summary>
        public Color ShapeFillColor
        {
            get
            {
                return m_shapeFillColor;
            }
            set
            {
                if (m_shapeFillColor != value)
                {
                    m_shapeFillColor = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyShapeFillColor);
                }
            }
        }

        #endregion

        #region ShapeFillStyle Property

        static readonly FillStyle DefaultShapeFillStyle = FillStyle.Solid;
        
        /// Identifies the <see cref="ShapeFillStyle"/> property.
        public static readonly PropertyKey PropertyShapeFillStyle = new PropertyKey("ShapeFillStyle");

        /// <summary>
        /// Gets or sets the style used to fill the shape.
        /// </summary>
        public FillStyle ShapeFillStyle
        {
            get
            {
                return m_shapeFillStyle;
            }
            set
            {
                if (m_shapeFillStyle != value)
                {
                    m_shapeFillStyle = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyShapeFillStyle);
                }
            }
        }

        #endregion

        #region ShapeLineColor Property

        static readonly Color DefaultShapeLineColor = Color.White;

        /// Identifies the <see cref="ShapeLineColor"/> property.
        public static readonly PropertyKey PropertyShapeLineColor = new PropertyKey("ShapeLineColor");

        /// <summary>
        /// Gets or sets the color used to draw the outline of the shape.
        /// </summary>
        public Color ShapeLineColor
        {
            get
            {
                return m_shapeLineColor;
            }
            set
            {
                if (m_shapeLineColor != value)
                {
                    m_shapeLineColor = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyShapeLineColor);
                }
            }
        }

        #endregion

        #region ShapeLineStyle Property

        static readonly LineStyle DefaultShapeLineStyle = LineStyle.Solid;

        /// Identifies the <see cref="ShapeLineStyle"/> property.
        public static readonly PropertyKey PropertyShapeLineStyle = new PropertyKey("ShapeLineStyle");

        /// <summary>
        /// Gets or sets the style used to draw the outline of the shape.
        /// </summary>
        public LineStyle ShapeLineStyle
        {
            get
            {
                return m_shapeLineStyle;
            }
            set
            {
                if (m_shapeLineStyle != value)
                {
                    m_shapeLineStyle = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyShapeLineStyle);
                }
            }
        }

        #endregion

        #region ShapeLineWidth Property

        /// <summary>
        /// Also used by CalculateArrowHeadPoint, which pulls the arrow head back by half the line
        /// width plus one pixel.
        /// </summary>
        static readonly float DefaultShapeLineWidth = 1.0f;

        /// Identifies the <see cref="ShapeLineWidth"/> property.
        public static readonly PropertyKey PropertyShapeLineWidth = new PropertyKey("ShapeLineWidth");

        /// <summary>
        /// Gets or sets the width of the line used to draw the outline of the shape.
        /// </summary>
        public float ShapeLineWidth
        {
            get
            {
                return m_shapeLineWidth;
            }
            set
            {
                if (m_shapeLineWidth != value)
                {
                    m_shapeLineWidth = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyShapeLineWidth);
                }
            }
        }

        #endregion

        #region ShapeZOrder Property

        static readonly AnnotationZOrder DefaultShapeZOrder = AnnotationZOrder.BelowPlot;

        public static readonly PropertyKey PropertyShapeZOrder = new PropertyKey("ShapeZOrder");

        public AnnotationZOrder ShapeZOrder
        {
            get
            {
                return m_shapeZOrder;
            }
            set
            {
                if (m_shapeZOrder != value)
                {
                    m_shapeZOrder = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyShapeZOrder);
                }
            }
        }

        #endregion

        #region ShapeSize Property

        /// <summary>
        /// Width and height in pixels of the box that ShapeStyle.GetPoints and the draw call fit
        /// the shape into.
        /// </summary>
        static readonly Size DefaultShapeSize = new Size(20, 20);

        public static readonly PropertyKey PropertyShapeSize = new PropertyKey("ShapeSize");

        public Size ShapeSize
        {
            get
            {
                return m_shapeSize;
            }
            set
            {
                if (m_shapeSize != value)
                {
                    m_shapeSize = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyShapeSize);
                }
            }
        }

        #endregion

        #region ShapeStyle Property

        /// Identifies the <see cref="ShapeStyle"/> property.
        public static readonly PropertyKey PropertyShapeStyle = new PropertyKey("ShapeStyle");

        static readonly ShapeStyle DefaultShapeStyle = ShapeStyle.Diamond;

        public ShapeStyle ShapeStyle
        {
            get
            {
                return m_shapeStyle;
            }
            set
            {
                if (m_shapeStyle != value)
                {
                    m_shapeStyle = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyShapeStyle);
                }
            }
        }

        #endregion

        #region ShapeXOffset Property

        /// <summary>
        /// The offset is added in device pixels after the data point is mapped. It moves the shape,
        /// caption anchor and arrow, but not the point that HitTest_Point and the AutoHide check
        /// use.
        /// </summary>
        public static readonly PropertyKey PropertyShapeXOffset = new PropertyKey("ShapeXOffset");

        /// <summary>
        /// The distance in pixels from the x position of the point.
        /// </summary>
        public float ShapeXOffset
        {
            get
            {
                return m_shapeXOffset;
            }
            set
            {
                if (m_shapeXOffset != value)
                {
                    m_shapeXOffset = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyShapeXOffset);
                }
            }
        }

        #endregion

        #region ShapeYOffset Property

        public static readonly PropertyKey PropertyShapeYOffset = new PropertyKey("ShapeYOffset");

        /// <summary>
        /// The distance in pixels from the y position of the point.
        /// </summary>
        public float ShapeYOffset
        {
            get
            {
                return m_shapeYOffset;
            }
            set
            {
                if (m_shapeYOffset != value)
                {
                    m_shapeYOffset = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyShapeYOffset);
                }
            }
        }

        #endregion

        #region ShapeRotation Property

        /// <summary>
        /// Layout and HitTest_Shape pass the negated rotation to GetPoints, while DrawShape passes
        /// it unchanged in ShapeStyleDrawArgs.
        /// </summary>
        public static readonly PropertyKey PropertyShapeRotation = new PropertyKey("ShapeRotation");

        /// <summary>
        /// The number of degrees the point should be rotated clockwise.
        /// </summary>
        public float ShapeRotation
        {
            get
            {
                return m_shapeRotation;
            }
            set
            {
                if (m_shapeRotation != value)
                {
                    m_shapeRotation = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyShapeRotation);
                }
            }
        }

        #endregion

        #region ShapeVisible Property

        /// <summary>
        /// ResetValue uses this default, while ShouldSerializeValue compares against the literal
        /// true, so both must agree.
        /// </summary>
        static readonly bool DefaultShapeVisible = true;

        public static readonly PropertyKey PropertyShapeVisible = new PropertyKey("ShapeVisible");

        public bool ShapeVisible
        {
            get
            {
                return m_shapeVisible;
            }
            set
            {
                if (m_shapeVisible != value)
                {
                    m_shapeVisible = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyShapeVisible);
                }
            }
        }
        #endregion

        #region IXYFormatProvider Members

        public string FormatDataToolTip(double xData, double yData)
        {
            // Formats a data pair for a tooltip through the formatter created in the constructor.
            return m_dataFormatter.FormatXY(xData, yData);
        }

        /// <summary>
        /// Explicit implementation, reachable only through an IXYFormatProvider reference, as the
        /// data formatter uses it.
        /// </summary>
        FormatString IXYFormatProvider.XFormat
        {
            get
            {
                return GetAxisFormatString(XAxis);
            }
        }

        FormatString IXYFormatProvider.YFormat
        {
            get
            {
                return GetAxisFormatString(YAxis);
            }
        }

        protected virtual FormatString GetAxisFormatString(AxisElement element)
        {
            // Returns null when no axis is assigned. Otherwise element.Object must be an Axis,
            // because the as cast is used without a null check.
            FormatString retValue = null;
            if (element != null)
            {
                Axis axis = element.Object as Axis;
                retValue = axis.MajorDivisions.LabelFormat;
            }
            return retValue;
        }

        #endregion

        #region HitTest

        public override bool HitTest(int x, int y)
        {
            // Tests run in order from point to shape to caption, and the first hit wins. A hidden
            // annotation never reports a hit, even over its caption.
            if (!IsVisible)
                return false;

            if (HitTest_Point(x, y))
                return true;

            if (HitTest_Shape(x, y))
                return true;

            if (HitCaption(x, y))
                return true;

            return false;
        }

        private bool HitTest_Point(double x, double y)
        {
            // Compares against the raw mapped data point, ignoring ShapeXOffset and ShapeYOffset.
            if (!IsValid)
                return false;

            // Before calculating hit points, get the mapped values
            // by mapping the direction back onto itself.
            // This is to account for any foundational changes like in logs.
            double xc = XAxis.DataDomain.Map(XPosition, XAxis.DeviceDomain);
            double yc = YAxis.DataDomain.Map(YPosition, YAxis.DeviceDomain);

            // Half-width of an inclusive square around the point. For xc = 100 and yc = 40, any x
            // from 98 to 102 with y from 38 to 42 hits, which is a 5 by 5 pixel target.
            const double hitPointSize = 2.0;

            if (x <= (xc + hitPointSize) && x >= (xc - hitPointSize) &&
                y <= (yc + hitPointSize) && y >= (yc - hitPointSize))
            {
                return true;
            }

            return false;
        }

        private bool HitTest_Shape(double x, double y)
        {
            // No shape means nothing to hit, and line shape styles are excluded from area hit
            // testing.
            if (!ShapeVisible || ShapeStyle == ShapeStyle.None || ShapeStyle is ShapeStyle.LineShapeStyle)
                return false;

            if (!IsValid)
                return false;

            // Before calculating hit points, get the mapped values
            // by mapping the direction back onto itself.
            // This is to account for any foundational changes like in logs.
            double xc = XAxis.DataDomain.Map(XPosition, XAxis.DeviceDomain);
            double yc = YAxis.DataDomain.Map(YPosition, YAxis.DeviceDomain);

            // The offsets are applied here, so the tested outline sits where the shape is drawn.
            PointF centerPoint = CalculateCenterPointAndOffset(xc, yc);

            // Rebuilds the outline from the current mapping instead of reusing the Points cached
            // by Layout.
            PointF[] points = ShapeStyle.GetPoints(centerPoint, ShapeSize, Convert.ToSingle(-ShapeRotation));

            return
                MathInternal.Contains(points,
                    new PointF(Convert.ToSingle(x), Convert.ToSingle(y)));
        }
        #endregion

        #region Specialized Layout Support Methods

        private PointF CalculateCenterPointAndOffset(double xc, double yc)
        {
            // Coordinates are narrowed to float before the offsets are added. For example, xc =
            // 100.4, yc = 50 with offsets 3 and -2 gives (103.4, 48).
            PointF center = new PointF(Convert.ToSingle(xc), Convert.ToSingle(yc));
            center.X += Convert.ToSingle(ShapeXOffset);
            center.Y += Convert.ToSingle(ShapeYOffset);
            return center;
        }
        #endregion

        #region IsValid Property

        protected override bool IsValid
        {
            get
            {
                // The base result is kept unless it is valid and the CenterPoint from the last
                // Layout is flagged by MathInternal.IsPointSpecial. Then the element is treated as
                // invalid and is neither drawn nor hit tested.
                bool isvalid = base.IsValid;
                if (isvalid && MathInternal.IsPointSpecial(CenterPoint))
                    return false;
                return isvalid;
            }
        }
        #endregion


        #region Layout

        internal override void Layout(LayoutArgs layoutArgs)
        {
            // When the axes cannot map, nothing is recomputed and every cached value keeps its
            // state from the previous pass.
            if (!CanMap)
                return;

            // The point manager is replaced on every pass, so the dirty state it reports is
            // measured against this layout.
            base.Layout(layoutArgs);

            // Resets cached mapped point info
            m_pointManager = new XYPointAnnotationDeviceDataManager(this);

            #region Layout the point.
            Rectangle rect = layoutArgs.ClientRectangle;  // rect to flip inside of
            Graphics g = layoutArgs.Graphics;

            // MAP THE DATA POINT TO THE DEVICE POINT.
            double xc, yc;
            // The mapping uses the client rectangle, and the result is in window coordinates
            // before any shape offset.
            MapDataPoint(rect, XPosition, YPosition, out xc, out yc); // xc,yc are window-space coordinates

            CenterPoint = CalculateCenterPointAndOffset(xc, yc);
            // On a special center point the pass stops before visibility, outline, caption and
            // arrow are updated, and IsValid then rejects the element.
            if (MathInternal.IsPointSpecial(CenterPoint))
                return;

            // The bounds test uses the mapped point before offsets, with inclusive edges. With
            // Left 0 and Right 200, xc = 200 stays visible and xc = 200.5 is hidden.
            if (AutoHide)
            {
                if (xc < rect.Left || xc > rect.Right ||
                    yc < rect.Top || yc > rect.Bottom)
                {
                    // Returning here skips the outline, caption and arrow layout, which is
                    // acceptable only because drawing and hit testing both stop on IsVisible.
                    m_isVisible = false;
                    return;
                }
            }

            m_isVisible = true;

            // The outline must be built before the arrow head, because CalculateArrowHeadPoint
            // looks for a focal point on these points.
            Points = ShapeStyle.GetPoints(CenterPoint, ShapeSize, Convert.ToSingle(-ShapeRotation));
            #endregion

            #region Layout the Caption.
            // The caption size comes first because its location depends on it, and the bounds
            // built from both feed the arrow tail calculation.
            CaptionSize = AnnotationElement.CalculateCaptionSize(g, Caption, CaptionVisible, CaptionFont);
            PointF captionLocation = AnnotationElement.CalculateCaptionPoint(Object, rect, CenterPoint,
                CaptionSize, CaptionAlignment, CaptionAngle);
            CaptionBounds = new RectangleF(captionLocation, CaptionSize);

            // Calculate the caption arrow tail location.
            ArrowTailPoint = AnnotationElement.CalculateArrowTailPoint
                (Object, CaptionBounds, CaptionAngle, ArrowTailAlignment);
            #endregion

            #region Layout the Arrow.
            // Determine the arrow head location.
            ArrowHeadPoint = CalculateArrowHeadPoint(CenterPoint, ArrowTailPoint, Points, ArrowHeadPosition, ShapeLineWidth);

            // Determine the visible arrow tail point within the caption bounds.
            VisibleArrowTailPoint = AnnotationElement.CalculateVisibleArrowTailPoint(
                CenterPoint, ArrowTailPoint, CaptionBounds, CaptionAngle);
            #endregion
        }

        #endregion

        #region Draw

        protected override void DrawAnnotation(Graphics graphics, Rectangle bounds, bool beforePlot)
        {
            // Called for both the before-plot and after-plot passes. Validity and visibility are
            // checked again because they come from the last Layout.
            if (!IsValid)
                return;

            if (!IsVisible)
                return;

            // Caption size is rounded to whole pixels, as the draw arguments take a Size.
            Size captionSize = new Size(Convert.ToInt32(CaptionSize.Width), Convert.ToInt32(CaptionSize.Height));
            var args = new PointAnnotationDrawArgs(Object as XYPointAnnotation, XYPointAnnotationPart.Shape,
                ArrowHeadPoint, ArrowTailPoint, CaptionBounds.Location,
                captionSize, CaptionAngle, CenterPoint, ShapeSize, Points);

            // One argument object is shared by all three parts, with only its Part changed between
            // them. A true return from InternalPreDraw skips both the default drawing and
            // InternalPostDraw for that part alone.
            var drawArgs = new ComponentDrawArgsInternal(graphics, bounds, args);

            // Drawing order: shape, arrow, caption.

            if (!InternalPreDraw(drawArgs))
            {
                DrawShape(graphics, beforePlot);
                InternalPostDraw(drawArgs);
            }

            args.Part = XYPointAnnotationPart.Arrow;
            if (!InternalPreDraw(drawArgs))
            {
                DrawArrow(graphics, beforePlot);
                InternalPostDraw(drawArgs);
            }

            args.Part = XYPointAnnotationPart.Caption;
            if (!InternalPreDraw(drawArgs))
            {
                DrawCaption(graphics, beforePlot);
                InternalPostDraw(drawArgs);
            }
        }

        protected void DrawShape(Graphics graphics, bool beforePlot)
        {
            // BelowPlot shapes draw in the before-plot pass and AbovePlot shapes in the after-plot
            // pass, so each shape is drawn once per frame. Any other z-order value is never drawn
            // through this overload.
            if ((!beforePlot && ShapeZOrder == AnnotationZOrder.AbovePlot) ||
                (beforePlot && ShapeZOrder == AnnotationZOrder.BelowPlot))
            {
                DrawShape(graphics);
            }
        }

        /// <summary>
        /// Draws without checking z-order, using the CenterPoint from Layout, which already
        /// includes the offsets.
        /// </summary>
        protected void DrawShape(Graphics graphics)
        {
            if (!ShapeVisible)
                return;

            var args = new ShapeStyleDrawArgs(graphics, ShapeSize, CenterPoint,
                ShapeRotation, ShapeFillStyle, ShapeLineStyle, ShapeFillColor, ShapeLineColor, ShapeLineWidth);

            ShapeStyle.Draw(Object, args);
        }

        #endregion

        #region Calculate Arrow Head

        public static readonly PropertyKey PropertyXPosition = new PropertyKey("XPosition");
        public static readonly PropertyKey PropertyYPosition = new PropertyKey("YPosition");
        public static readonly PropertyKey PropertyAutoHide = new PropertyKey("AutoHide");
        /// <summary>
        /// Positions start at 5 to match DefaultXPosition and DefaultYPosition. Offsets and
        /// rotation start at zero, which is the default ShouldSerializeValue checks.
        /// </summary>
        private double m_xPosition = 5, m_yPosition = 5;
        private bool m_autoHide = false;
        private ArrowHeadPosition m_arrowHeadPosition = DefaultArrowHeadPosition;
        private Color m_shapeFillColor = DefaultShapeFillColor;
        private FillStyle m_shapeFillStyle = DefaultShapeFillStyle;
        private Color m_shapeLineColor = DefaultShapeLineColor;
        private LineStyle m_shapeLineStyle = DefaultShapeLineStyle;
        private float m_shapeLineWidth = DefaultShapeLineWidth;
        private AnnotationZOrder m_shapeZOrder = DefaultShapeZOrder;
        private Size m_shapeSize = DefaultShapeSize;
        private ShapeStyle m_shapeStyle = DefaultShapeStyle;
        private float m_shapeXOffset;
        private float m_shapeYOffset;
        private float m_shapeRotation;
        private bool m_shapeVisible = true;
        /// <summary>
        /// Created once in the constructor and not copied by CopyTo, so each instance keeps its own
        /// formatter bound to itself.
        /// </summary>
        private XYDataFormatter m_dataFormatter;
        private PointF[] m_points;
        /// <summary>
        /// Null until the first Layout, then replaced on each pass. IsDirty consults it only when
        /// it is present.
        /// </summary>
        private XYPointAnnotationDeviceDataManager m_pointManager;
        private bool m_isVisible = true;

        /// <summary>
        /// Calculates the arrow head point.
        /// </summary>
        /// <param name="centerPoint"></param>
        /// <param name="arrowTailPoint"></param>
        /// <param name="points"></param>
        /// <param name="arrowHeadPosition"></param>
        /// <param name="lineWidth"></param>
        /// <returns></returns>
        private static PointF CalculateArrowHeadPoint(PointF centerPoint, PointF arrowTailPoint, PointF[] points, ArrowHeadPosition arrowHeadPosition, float lineWidth)
        {
            // CenterPoint mode aims straight at the center. Otherwise ShapeStyle.GetFocalPoint
            // picks a point on the outline, and the center is the fallback when it returns false.
            var arrowHeadPoint = PointF.Empty;
            if (arrowHeadPosition == ArrowHeadPosition.CenterPoint)
                arrowHeadPoint = centerPoint;
            else if (!ShapeStyle.GetFocalPoint(points, centerPoint, arrowTailPoint, out arrowHeadPoint))
                arrowHeadPoint = centerPoint;

            // Compensate for the pen width.
            if (arrowHeadPoint != arrowTailPoint)
                DrawUtility.OffsetLine(arrowHeadPoint, arrowTailPoint, -(lineWidth / 2) - 1, 0,
                    out arrowHeadPoint, out arrowTailPoint);

            // OffsetLine is skipped when head and tail coincide. Otherwise it receives -(lineWidth
            // / 2) - 1, which is -1.5 for the default width of 1. Only the adjusted head is
            // returned, and the adjusted tail is discarded.
            return arrowHeadPoint;
        }

        protected override void CopyTo(ControlElement clone)
        {
            // Copies the property fields only. The cached outline, point manager and visibility
            // are not copied, so the clone has no layout state until its own Layout runs.
            base.CopyTo(clone);
            XYPointAnnotationElement annotation = clone as XYPointAnnotationElement;
            annotation.m_xPosition = m_xPosition;
            annotation.m_yPosition = m_yPosition;
            annotation.m_autoHide = m_autoHide;
            annotation.m_arrowHeadPosition = m_arrowHeadPosition;
            annotation.m_shapeFillColor = m_shapeFillColor;
            annotation.m_shapeFillStyle = m_shapeFillStyle;
            annotation.m_shapeLineColor = m_shapeLineColor;
            annotation.m_shapeLineStyle = m_shapeLineStyle;
            annotation.m_shapeLineWidth = m_shapeLineWidth;
            annotation.m_shapeZOrder = m_shapeZOrder;
            annotation.m_shapeSize = m_shapeSize;
            annotation.m_shapeStyle = m_shapeStyle;
            annotation.m_shapeXOffset = m_shapeXOffset;
            annotation.m_shapeYOffset = m_shapeYOffset;
            annotation.m_shapeRotation = m_shapeRotation;
            annotation.m_shapeVisible = m_shapeVisible;
        }

        #endregion

        #region Serialization

        public override bool ShouldSerializeValue(object propertyKey)
        {
            // Keys are matched by reference against the static PropertyKey instances. Each
            // property is serialized only when it differs from its default, so AutoHide is written
            // only when true.
            if (propertyKey == PropertyXPosition)
                return XPosition != 5;
            if (propertyKey == PropertyYPosition)
                return YPosition != 5;
            if (propertyKey == PropertyAutoHide)
                return AutoHide;
            if (propertyKey == PropertyArrowHeadPosition)
                return ArrowHeadPosition != DefaultArrowHeadPosition;
            if (propertyKey == PropertyShapeFillColor)
                return ShapeFillColor != DefaultShapeFillColor;
            if (propertyKey == PropertyShapeFillStyle)
                return ShapeFillStyle != DefaultShapeFillStyle;
            if (propertyKey == PropertyShapeLineColor)
                return ShapeLineColor != DefaultShapeLineColor;
            if (propertyKey == PropertyShapeLineStyle)
                return ShapeLineStyle != DefaultShapeLineStyle;
            if (propertyKey == PropertyShapeLineWidth)
                return ShapeLineWidth != DefaultShapeLineWidth;
            if (propertyKey == PropertyShapeZOrder)
                return ShapeZOrder != DefaultShapeZOrder;
            if (propertyKey == PropertyShapeSize)
                return ShapeSize != DefaultShapeSize;
            if (propertyKey == PropertyShapeStyle)
                return ShapeStyle != DefaultShapeStyle;
            if (propertyKey == PropertyShapeXOffset)
                return ShapeXOffset != 0;
            if (propertyKey == PropertyShapeYOffset)
                return ShapeYOffset != 0;
            if (propertyKey == PropertyShapeRotation)
                return ShapeRotation != 0;
            if (propertyKey == PropertyShapeVisible)
                return ShapeVisible != true;

            // Keys not declared here go to the base class.
            return base.ShouldSerializeValue(propertyKey);
        }

        public override void ResetValue(object propertyKey)
        {
            // Resets go through the public setters, so a property that actually changes raises the
            // same appearance and property notifications as a normal assignment.
            if (propertyKey == PropertyXPosition)
                XPosition = 5.0;
            else if (propertyKey == PropertyYPosition)
                YPosition = 5.0;
            else if (propertyKey ==PropertyAutoHide)
                AutoHide = false;
            else if (propertyKey == PropertyArrowHeadPosition)
                ArrowHeadPosition = DefaultArrowHeadPosition;
            else if (propertyKey == PropertyShapeFillColor)
                ShapeFillColor = DefaultShapeFillColor;
            else if (propertyKey == PropertyShapeFillStyle)
                ShapeFillStyle = DefaultShapeFillStyle;
            else if (propertyKey == PropertyShapeLineColor)
                ShapeLineColor = DefaultShapeLineColor;
            else if (propertyKey == PropertyShapeLineStyle)
                ShapeLineStyle = DefaultShapeLineStyle;
            else if (propertyKey == PropertyShapeLineWidth)
                ShapeLineWidth = DefaultShapeLineWidth;
            else if (propertyKey == PropertyShapeZOrder)
                ShapeZOrder = DefaultShapeZOrder;
            else if (propertyKey == PropertyShapeSize)
                ShapeSize = DefaultShapeSize;
            else if (propertyKey == PropertyShapeStyle)
                ShapeStyle = DefaultShapeStyle;
            else if (propertyKey == PropertyShapeXOffset)
                ShapeXOffset = 0;
            else if (propertyKey == PropertyShapeYOffset)
                ShapeYOffset = 0;
            else if (propertyKey == PropertyShapeRotation)
                ShapeRotation = 0;
            else if (propertyKey == PropertyShapeVisible)
                ShapeVisible = DefaultShapeVisible;
            else
                base.ResetValue(propertyKey);
        }

        #endregion
    }
}
