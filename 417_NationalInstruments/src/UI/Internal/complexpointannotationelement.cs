/*
 * Keeps the settings and device-space geometry of a chart annotation anchored at a complex value,
 * whose real part maps onto the X axis and imaginary part onto the Y axis. Layout maps the
 * position to a center point, builds the shape polygon, measures the caption and derives the arrow
 * head and tail points; DrawAnnotation and HitTest then work from those cached results. Each
 * Layout also stores the geometry-affecting settings in a ComplexPointAnnotationDeviceDataManager,
 * so IsDirty can report when another layout is needed. Setters notify only on a real change, and
 * ShouldSerializeValue and ResetValue compare against and restore the same defaults the field
 * initializers use.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Stores the ten settings that change the annotation's geometry, as they were at the last
    /// layout. Fill and line colors, fill and line styles, z-order and the tooltip format are not
    /// stored, so changing them never makes this comparison report dirty.
    /// </summary>
    internal class ComplexPointAnnotationDeviceDataManager
    {
        /// <summary>
        /// Reads each value through the element's public properties; a new instance is built on
        /// every Layout, so the stored values always reflect the most recent layout.
        /// </summary>
        public ComplexPointAnnotationDeviceDataManager(ComplexPointAnnotationElement element)
        {
            m_position = element.Position;
            m_autoHide = element.AutoHide;
            m_arrowHeadPosition = element.ComplexArrowHeadPosition;
            m_shapeLineWidth = element.ShapeLineWidth;
            m_shapeSize = element.ShapeSize;
            m_shapeStyle = element.ShapeStyle;
            m_shapeXOffset = element.ShapeXOffset;
            m_shapeYOffset = element.ShapeYOffset;
            m_shapeRotation = element.ShapeRotation;
            m_shapeVisible = element.ShapeVisible;
        }

        public bool IsDirty(ComplexPointAnnotationElement element)
        {
            // The || chain stops at the first setting that differs from its stored value. The
            // float settings are compared exactly, so any change, however small, counts.
            return element.Position != m_position
                || element.AutoHide != m_autoHide
                || element.ComplexArrowHeadPosition != m_arrowHeadPosition
                || element.ShapeLineWidth != m_shapeLineWidth
                || element.ShapeSize != m_shapeSize
                || element.ShapeStyle != m_shapeStyle
                || element.ShapeXOffset != m_shapeXOffset
                || element.ShapeYOffset != m_shapeYOffset
                || element.ShapeRotation != m_shapeRotation
                || element.ShapeVisible != m_shapeVisible;
        }

        ComplexDouble m_position;
        bool m_autoHide;
        ComplexArrowHeadPosition m_arrowHeadPosition;
        float m_shapeLineWidth;
        Size m_shapeSize;
        ShapeStyle m_shapeStyle;
        float m_shapeXOffset;
        float m_shapeYOffset;
        float m_shapeRotation;
        bool m_shapeVisible;
    }

    internal class ComplexPointAnnotationElement : XYAnnotationElement, ICloneable, IComplexFormatProvider, IPropertyValueFilterService
    {
        /// <summary>
        /// The key parameter of ShouldSerializeValue and ResetValue is typed object, so those
        /// methods compare keys by reference; callers must pass these same static instances, not
        /// new keys with equal names.
        /// </summary>
        public static readonly PropertyKey PropertyPosition = new PropertyKey("Position");
        public static readonly PropertyKey PropertyAutoHide = new PropertyKey("AutoHide");
        public static readonly PropertyKey PropertyComplexArrowHeadPosition = new PropertyKey("ComplexArrowHeadPosition");
        public static readonly PropertyKey PropertyShapeFillColor = new PropertyKey("ShapeFillColor");
        public static readonly PropertyKey PropertyShapeFillStyle = new PropertyKey("ShapeFillStyle");
        public static readonly PropertyKey PropertyShapeLineColor = new PropertyKey("ShapeLineColor");
        public static readonly PropertyKey PropertyShapeLineStyle = new PropertyKey("ShapeLineStyle");
        public static readonly PropertyKey PropertyShapeLineWidth = new PropertyKey("ShapeLineWidth");
        public static readonly PropertyKey PropertyShapeZOrder = new PropertyKey("ShapeZOrder");
        public static readonly PropertyKey PropertyShapeSize = new PropertyKey("ShapeSize");
        public static readonly PropertyKey PropertyShapeStyle = new PropertyKey("ShapeStyle");
        public static readonly PropertyKey PropertyShapeXOffset = new PropertyKey("ShapeXOffset");
        public static readonly PropertyKey PropertyShapeYOffset = new PropertyKey("ShapeYOffset");
        public static readonly PropertyKey PropertyShapeRotation = new PropertyKey("ShapeRotation");
        public static readonly PropertyKey PropertyShapeVisible = new PropertyKey("ShapeVisible");
        public static readonly PropertyKey PropertyToolTipFormatString = new PropertyKey("ToolTipFormatString");
        /// <summary>
        /// Shared by the Position field initializer, ShouldSerializeValue and ResetValue, so all
        /// three agree on the default of (5, 5).
        /// </summary>
        internal static readonly ComplexDouble DefaultPosition = new ComplexDouble(5.0, 5.0);
        private static readonly ComplexArrowHeadPosition defaultComplexArrowHeadPosition = ComplexArrowHeadPosition.ShapeBounds;
        private static readonly Color defaultShapeFillColor = Color.RoyalBlue;
        private static readonly FillStyle defaultShapeFillStyle = FillStyle.Solid;
        private static readonly Color defaultShapeLineColor = Color.White;
        private static readonly LineStyle defaultShapeLineStyle = LineStyle.Solid;
        private static readonly AnnotationZOrder defaultShapeZOrder = AnnotationZOrder.BelowPlot;
        private static readonly System.Drawing.Size defaultShapeSize = new System.Drawing.Size(20, 20);
        private static readonly ShapeStyle defaultShapeStyle = ShapeStyle.Diamond;

        /// <summary>
        /// These fields have no initializers, so they start as false and 0, which is the default
        /// ShouldSerializeValue tests them against.
        /// </summary>
        private bool m_autoHide;
        private float m_shapeXOffset;
        private float m_shapeYOffset;
        private float m_shapeRotation;
        /// <summary>
        /// The formatter receives this element as its provider, and it gets its X and Y formats
        /// back through the IComplexFormatProvider members below.
        /// </summary>
        private NationalInstruments.Restricted.ComplexDataFormatter m_toolTipFormatter;

        /// <summary>
        /// Each initializer matches the default value that ShouldSerializeValue compares against
        /// and that ResetValue restores.
        /// </summary>
        ComplexDouble m_position = DefaultPosition;
        ComplexArrowHeadPosition m_complexArrowHeadPosition = defaultComplexArrowHeadPosition;
        Color m_shapeFillColor = defaultShapeFillColor;
        FillStyle m_shapeFillStyle = defaultShapeFillStyle;
        Color m_shapeLineColor = defaultShapeLineColor;
        LineStyle m_shapeLineStyle = defaultShapeLineStyle;
        float m_shapeLineWidth = 1.0f;
        AnnotationZOrder m_shapeZOrder = defaultShapeZOrder;
        System.Drawing.Size m_shapeSize = defaultShapeSize;
        ShapeStyle m_shapeStyle = defaultShapeStyle;
        bool m_shapeVisible = true;

        /// <summary>
        /// The shape polygon as of the last successful layout. It feeds the draw arguments and the
        /// arrow-head calculation; HitShape builds a polygon of its own instead.
        /// </summary>
        private PointF[] points;
        /// <summary>
        /// Stays null until the first Layout; until then IsDirty falls back to the base class
        /// alone.
        /// </summary>
        private ComplexPointAnnotationDeviceDataManager m_deviceDataManager;

        /// <summary>
        /// Only Layout changes this. It becomes false when AutoHide puts the mapped point outside
        /// the client rectangle, and then both drawing and hit testing skip the annotation.
        /// </summary>
        bool m_isVisible = true;

        public ComplexPointAnnotationElement(object obj)
            : base(obj)
        {
            m_toolTipFormatter = new NationalInstruments.Restricted.ComplexDataFormatter(this);
        }

        protected override NationalInstruments.Restricted.ControlElement CreateClone()
        {
            // The clone starts with default settings and a tooltip formatter of its own; CopyTo
            // then copies the settings across.
            return new ComplexPointAnnotationElement(this);
        }

        private bool IsVisible
        {
            get { return m_isVisible; }
        }

        public override bool IsDirty
        {
            get
            {
                // Reports dirty when the snapshot from the last layout differs from the current
                // settings. The base class is asked only when the snapshot shows no change, or
                // when no layout has run yet.
                bool isDirty = false;
                if (m_deviceDataManager != null)
                {
                    isDirty = m_deviceDataManager.IsDirty(this);
                }

                if (!isDirty)
                {
                    isDirty = base.IsDirty;
                }

                return isDirty;
            }
        }

        public ComplexDouble Position
        {
            get
            {
                return m_position;
            }
            set
            {
                // The equality check stops a reassignment of the same value from raising
                // notifications. The appearance change is raised before the property change, and
                // every setter below keeps this order.
                if (m_position != value)
                {
                    m_position = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyPosition);
                }
            }
        }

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

        public ComplexArrowHeadPosition ComplexArrowHeadPosition
        {
            get
            {
                return m_complexArrowHeadPosition;
            }
            set
            {
                if (m_complexArrowHeadPosition != value)
                {
                    m_complexArrowHeadPosition = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyComplexArrowHeadPosition);
                }
            }
        }

        private PointF[] Points
        {
            get { return points; }
            set { points = value; }
        }

        public Color ShapeFillColor
        {
            get { return m_shapeFillColor; }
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

        public FillStyle ShapeFillStyle
        {
            get { return m_shapeFillStyle; }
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

        public Color ShapeLineColor
        {
            get { return m_shapeLineColor; }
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

        public LineStyle ShapeLineStyle
        {
            get { return m_shapeLineStyle; }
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

        public float ShapeLineWidth
        {
            get { return m_shapeLineWidth; }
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

        public AnnotationZOrder ShapeZOrder
        {
            get { return m_shapeZOrder; }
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

        public System.Drawing.Size ShapeSize
        {
            get { return m_shapeSize; }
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

        public ShapeStyle ShapeStyle
        {
            get { return m_shapeStyle; }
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

        public float ShapeXOffset
        {
            get { return m_shapeXOffset; }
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

        public float ShapeYOffset
        {
            get { return m_shapeYOffset; }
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

        public float ShapeRotation
        {
            get { return m_shapeRotation; }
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

        public bool ShapeVisible
        {
            get { return m_shapeVisible; }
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

        public string ToolTipFormatString
        {
            get
            {
                return m_toolTipFormatter.FormatString;
            }
            set
            {
                // Compares against the formatter's current string through the getter. Unlike the
                // other setters, this one raises no appearance change, because the tooltip format
                // does not affect what is drawn.
                if (ToolTipFormatString != value)
                {
                    m_toolTipFormatter.FormatString = value;
                    OnPropertyChanged(PropertyToolTipFormatString);
                }
            }
        }

        /// <summary>
        /// The formatter builds the text from the axis label formats that ComplexXFormat and
        /// ComplexYFormat supply.
        /// </summary>
        public string FormatDataToolTip(ComplexDouble data)
        {
            return m_toolTipFormatter.FormatComplex(data);
        }

        FormatString IComplexFormatProvider.ComplexXFormat
        {
            get
            {
                // Returns null when no X axis is attached; otherwise the label format of the
                // axis's major divisions.
                return GetWaitOffsetFormatString(this.XAxis);
            }
        }

        FormatString IComplexFormatProvider.ComplexYFormat
        {
            get
            {
                return GetWaitOffsetFormatString(this.YAxis);
            }
        }

        private static FormatString GetWaitOffsetFormatString(AxisElement axisElement)
        {
            // Stays null when axisElement is null, so the formatter receives no format for that
            // axis.
            FormatString formatString = null;
            if (axisElement != null)
            {
                // Reads the label format of the major divisions from the axis object the element
                // wraps.
                ComplexAxis axis = axisElement.Object as ComplexAxis;
                formatString = axis.MajorDivisions.LabelFormat;
            }
            return formatString;
        }

        /// <summary>
        /// The tests run in the order point, shape, caption, and stop at the first hit. A hidden
        /// annotation never reports a hit, and IsVisible reflects the last Layout.
        /// </summary>
        public override bool HitTest(int x, int y)
        {
            bool hit = false;
            if (IsVisible && (HitPoint(x, y) || HitShape(x, y) || HitCaption(x, y)))
            {
                hit = true;
            }
            return hit;
        }

        private bool HitPoint(double x, double y)
        {
            bool hit = false;
            if (IsValid)
            {
                // Maps the data position into device coordinates without the shape offsets, so the
                // point test stays on the anchor even when the shape is shifted.
                double x1 = XAxis.DataDomain.Map(Position.Real, XAxis.DeviceDomain);
                double y1 = YAxis.DataDomain.Map(Position.Imaginary, YAxis.DeviceDomain);
                // With dim 2 the hit area is an inclusive 5 by 5 pixel square. For example, an
                // anchor mapped to x1 = 100 accepts x values from 98 to 102.
                int dim = 2;
                if (x <= x1 + dim && x >= x1 - dim &&
                    y <= y1 + dim && y >= y1 - dim)
                {
                    hit = true;
                }
            }
            return hit;
        }

        private bool HitShape(double x, double y)
        {
            bool hit = false;
            if (ShapeVisible && IsValid)
            {
                //recalculate the points as this HitTest can be called right after the MouseDown event
                //and before the mouse move event
                double x1 = XAxis.DataDomain.Map(Position.Real, XAxis.DeviceDomain);
                double y1 = YAxis.DataDomain.Map(Position.Imaginary, YAxis.DeviceDomain);
                // The polygon below is built around the recalculated center.
                PointF centerPoint = CalculateCenterPoint(x1, y1);
                // The rotation is negated, as in Layout, so this polygon matches the cached Points
                // that are handed to the draw arguments.
                PointF[] points = this.ShapeStyle.GetPoints(centerPoint, ShapeSize, Convert.ToSingle(-ShapeRotation));
                // Runs a point-in-polygon test after converting the mouse coordinates to float.
                hit = MathInternal.Contains(points, new PointF(Convert.ToSingle(x), Convert.ToSingle(y)));
            }
            return hit;
        }

        /// <summary>
        /// Adds the offsets in device units, after mapping. For example, an anchor mapped to (100,
        /// 50) with offsets (3, -4) gives the center (103, 46), and the shape, caption and arrow
        /// are all placed around that point.
        /// </summary>
        private PointF CalculateCenterPoint(double centerX, double centerY)
        {
            PointF centerPoint = new PointF(Convert.ToSingle(centerX),
                Convert.ToSingle(centerY));

            centerPoint.X += Convert.ToSingle(ShapeXOffset);
            centerPoint.Y += Convert.ToSingle(ShapeYOffset);
            return centerPoint;
        }

        protected override bool IsValid
        {
            get
            {
                // Valid only when the base check passes and MathInternal.IsPointSpecial does not
                // flag CenterPoint. CenterPoint is set in Layout, so the result depends on the
                // last layout.
                bool isValid = base.IsValid;
                if (isValid && MathInternal.IsPointSpecial(CenterPoint))
                {
                    //The complex data point is not valid 
                    return false;
                }
                return isValid;
            }
        }

        internal override void Layout(LayoutArgs layoutArgs)
        {
            base.Layout(layoutArgs);
            // The snapshot is taken at the start of every layout, even when mapping is impossible
            // or the annotation ends up hidden, so IsDirty always compares against the settings
            // this layout saw.
            m_deviceDataManager = new ComplexPointAnnotationDeviceDataManager(this);
            System.Drawing.Rectangle clientRectangle = layoutArgs.ClientRectangle;
            System.Drawing.Graphics graphics = layoutArgs.Graphics;
            if (CanMap)
            {
                double x, y;
                // x and y are the anchor in device coordinates, before the shape offsets are
                // added.
                MapDataPoint(clientRectangle, Position.Real, Position.Imaginary, out x, out y);
                // CenterPoint must be assigned before IsValid is read on the next line, because
                // IsValid checks it.
                CenterPoint = CalculateCenterPoint(x, y);

                if (IsValid)
                {
                    // Hide the annotation if on the outside of the plot area.
                    if (AutoHide &&
                            (x < clientRectangle.Left || x > clientRectangle.Right ||
                            y < clientRectangle.Top || y > clientRectangle.Bottom))
                    {
                        m_isVisible = false;
                        return;
                    }
                    // This is reached only when mapping succeeds and the point is valid; in every
                    // other case m_isVisible keeps its previous value.
                    m_isVisible = true;

                    // Builds the polygon around the offset center, with the rotation negated.
                    Points = ShapeStyle.GetPoints(CenterPoint, ShapeSize, Convert.ToSingle(-ShapeRotation));

                    //Measure the caption
                    CaptionSize = AnnotationElement.CalculateCaptionSize(graphics, Caption, CaptionVisible, CaptionFont);
                    //Calculate the positioning points for the text.
                    PointF captionPoint = AnnotationElement.CalculateCaptionPoint(this.Object, clientRectangle
                        , CenterPoint, CaptionSize, CaptionAlignment, CaptionAngle);

                    CaptionBounds = new RectangleF(captionPoint, CaptionSize);
                    ArrowTailPoint = AnnotationElement.CalculateArrowTailPoint(Object, CaptionBounds, CaptionAngle, ArrowTailAlignment);
                    // Aims the arrow at the center or at the polygon, depending on
                    // ComplexArrowHeadPosition, with the stroke width taken into account.
                    ArrowHeadPoint = CalculateArrowHeadPoint(CenterPoint, ArrowTailPoint, Points, ComplexArrowHeadPosition,
                        ShapeLineWidth);
                    // Derives from the center, the caption bounds and the caption angle the tail
                    // point used for the visible part of the arrow.
                    VisibleArrowTailPoint = AnnotationElement.CalculateVisibleArrowTailPoint(CenterPoint, ArrowTailPoint
                        , CaptionBounds, CaptionAngle);
                }
            }
        }

        protected override void DrawAnnotation(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, bool beforePlot)
        {
            if (IsValid && IsVisible)
            {
                // Convert.ToInt32 rounds each dimension to the nearest integer, with halves going
                // to the even number.
                Size size = new Size(Convert.ToInt32(CaptionSize.Width), Convert.ToInt32(CaptionSize.Height));
                // One draw-arguments object serves all three parts, and only Part changes between
                // them, so every handler sees the same geometry. When InternalPreDraw returns
                // true, the default drawing and the post-draw call are skipped for that part only.
                ComplexPointAnnotationDrawArgs drawArgs = new ComplexPointAnnotationDrawArgs(Object as ComplexPointAnnotation
                    , ComplexPointAnnotationPart.Shape, ArrowHeadPoint, ArrowTailPoint, CaptionBounds.Location
                    , size, CaptionAngle, CenterPoint, ShapeSize, Points);
                ComponentDrawArgsInternal drawArgsInternal = new ComponentDrawArgsInternal(graphics, bounds, drawArgs);

                if (!InternalPreDraw(drawArgsInternal))
                {
                    DrawShapeIfRequired(graphics, beforePlot);
                    InternalPostDraw(drawArgsInternal);
                }

                //Draw the arrow if required
                drawArgs.Part = ComplexPointAnnotationPart.Arrow;
                // The arrow and caption sections run on every call; beforePlot is passed on to
                // DrawArrow and DrawCaption. Only the shape is chosen by z-order here.
                if (!InternalPreDraw(drawArgsInternal))
                {
                    DrawArrow(graphics, beforePlot);
                    InternalPostDraw(drawArgsInternal);
                }

                //Draw the caption
                drawArgs.Part = ComplexPointAnnotationPart.Caption;
                if (!InternalPreDraw(drawArgsInternal))
                {
                    DrawCaption(graphics, beforePlot);
                    InternalPostDraw(drawArgsInternal);
                }
            }
        }

        private void DrawShapeIfRequired(System.Drawing.Graphics graphics, bool beforePlot)
        {
            // The shape is drawn in exactly one of the two passes. For example, BelowPlot draws it
            // only when beforePlot is true, and AbovePlot only when it is false.
            if ((!beforePlot && ShapeZOrder == AnnotationZOrder.AbovePlot) ||
                (beforePlot && ShapeZOrder == AnnotationZOrder.BelowPlot))
            {
                this.DrawShape(graphics);
            }
        }

        protected void DrawShape(System.Drawing.Graphics graphics)
        {
            if (!ShapeVisible)
            {
                return;
            }
            // Draws at the cached CenterPoint, with every fill and line setting passed through the
            // draw arguments.
            ShapeStyle.Draw(Object, new ShapeStyleDrawArgs(graphics, ShapeSize, CenterPoint, ShapeRotation, ShapeFillStyle,
                ShapeLineStyle, ShapeFillColor, ShapeLineColor, ShapeLineWidth));
        }

        /// <summary>
        /// Returns the arrow's head point in device coordinates.
        /// </summary>
        static private PointF CalculateArrowHeadPoint(PointF centerPoint, PointF arrowTailPoint, PointF[] shapePoints,
            ComplexArrowHeadPosition arrowHeadPosition, float shapeLineWidth)
        {
            PointF arrowHead = PointF.Empty;

            // CenterPoint mode aims straight at the center; any other mode asks the shape style
            // for a point on the polygon, and uses the center if none is found.
            if (arrowHeadPosition == ComplexArrowHeadPosition.CenterPoint)
            {
                arrowHead = centerPoint;
            }
            else
            {
                if (!ShapeStyle.GetFocalPoint(shapePoints, centerPoint, arrowTailPoint, out arrowHead))
                {
                    arrowHead = centerPoint;
                }
            }

            //move the head back on top of the shape adjusting for the linewidth
            if (arrowHead != arrowTailPoint)
            {
                float dash_offset_due_to_caption = 0;
                // The offset passed is -(width / 2) - 1, which is -1.5 for the default width of 1.
                // The adjusted tail is written only into the local parameter and then discarded.
                DrawUtility.OffsetLine(arrowHead, arrowTailPoint, -(shapeLineWidth / 2) - 1, dash_offset_due_to_caption,
                    out arrowHead, out arrowTailPoint);
            }

            return arrowHead;
        }

        #region Serialization

        /// <summary>
        /// Copies every setting field to the clone. The clone keeps its own tooltip formatter and
        /// takes only the format string from this element.
        /// </summary>
        protected override void CopyTo(NationalInstruments.Restricted.ControlElement clone)
        {
            // Only settings are copied. The clone's visibility flag, polygon and layout snapshot
            // keep their initial values until the clone runs its own layout.
            base.CopyTo(clone);
            ComplexPointAnnotationElement obj = clone as ComplexPointAnnotationElement;

            obj.m_position = this.m_position;
            obj.m_autoHide = this.m_autoHide;
            obj.m_complexArrowHeadPosition = this.m_complexArrowHeadPosition;
            obj.m_shapeFillColor = this.m_shapeFillColor;
            obj.m_shapeFillStyle = this.m_shapeFillStyle;
            obj.m_shapeLineColor = this.m_shapeLineColor;
            obj.m_shapeLineStyle = this.m_shapeLineStyle;
            obj.m_shapeLineWidth = this.m_shapeLineWidth;
            obj.m_shapeZOrder = this.m_shapeZOrder;
            obj.m_shapeSize = this.m_shapeSize;
            obj.m_shapeStyle = this.m_shapeStyle;
            obj.m_shapeXOffset = this.m_shapeXOffset;
            obj.m_shapeYOffset = this.m_shapeYOffset;
            obj.m_shapeRotation = this.m_shapeRotation;
            obj.m_shapeVisible = this.m_shapeVisible;
            // Only the format string moves to the clone; the clone's formatter, built in its
            // constructor, still points at the clone as its provider.
            obj.m_toolTipFormatter.FormatString = this.m_toolTipFormatter.FormatString;
        }

        public override bool ShouldSerializeValue(object propertyKey)
        {
            // Each branch returns true only when the value differs from its default. AutoHide
            // defaults to false, so its branch simply returns AutoHide, and ShapeVisible defaults
            // to true, so its branch returns !ShapeVisible.
            if (propertyKey == PropertyPosition)
            {
                return Position != DefaultPosition;
            }
            else if (propertyKey == PropertyAutoHide)
            {
                return AutoHide;
            }
            else if (propertyKey == PropertyComplexArrowHeadPosition)
            {
                return ComplexArrowHeadPosition != defaultComplexArrowHeadPosition;
            }
            else if (propertyKey == PropertyShapeFillColor)
            {
                return ShapeFillColor != defaultShapeFillColor;
            }
            else if (propertyKey == PropertyShapeFillStyle)
            {
                return ShapeFillStyle != defaultShapeFillStyle;
            }
            else if (propertyKey == PropertyShapeLineColor)
            {
                return ShapeLineColor != defaultShapeLineColor;
            }
            else if (propertyKey == PropertyShapeLineStyle)
            {
                return ShapeLineStyle != defaultShapeLineStyle;
            }
            else if (propertyKey == PropertyShapeLineWidth)
            {
                return ShapeLineWidth != 1.0f;
            }
            else if (propertyKey == PropertyShapeZOrder)
            {
                return ShapeZOrder != defaultShapeZOrder;
            }
            else if (propertyKey == PropertyShapeSize)
            {
                return ShapeSize != defaultShapeSize;
            }
            else if (propertyKey == PropertyShapeStyle)
            {
                return ShapeStyle != defaultShapeStyle;
            }
            else if (propertyKey == PropertyShapeXOffset)
            {
                return ShapeXOffset != 0f;
            }
            else if (propertyKey == PropertyShapeYOffset)
            {
                return ShapeYOffset != 0f;
            }
            else if (propertyKey == PropertyShapeRotation)
            {
                return ShapeRotation != 0f;
            }
            else if (propertyKey == PropertyShapeVisible)
            {
                return !ShapeVisible;
            }
            else if (propertyKey == PropertyToolTipFormatString)
            {
                // The formatter decides whether its format string differs from its own default.
                return m_toolTipFormatter.ShouldSerializeFormatString();
            }
            // Any key not handled here goes to the base class.
            return base.ShouldSerializeValue(propertyKey);
        }

        public override void ResetValue(object propertyKey)
        {
            // Each branch resets through the public setter, so notifications fire only when the
            // value actually changes.
            if (propertyKey == PropertyPosition)
            {
                Position = DefaultPosition;
            }
            else if (propertyKey == PropertyAutoHide)
            {
                AutoHide = false;
            }
            else if (propertyKey == PropertyComplexArrowHeadPosition)
            {
                ComplexArrowHeadPosition = defaultComplexArrowHeadPosition;
            }
            else if (propertyKey == PropertyShapeFillColor)
            {
                ShapeFillColor = defaultShapeFillColor;
            }
            else if (propertyKey == PropertyShapeFillStyle)
            {
                ShapeFillStyle = defaultShapeFillStyle;
            }
            else if (propertyKey == PropertyShapeLineColor)
            {
                ShapeLineColor = defaultShapeLineColor;
            }
            else if (propertyKey == PropertyShapeLineStyle)
            {
                ShapeLineStyle = defaultShapeLineStyle;
            }
            else if (propertyKey == PropertyShapeLineWidth)
            {
                ShapeLineWidth = 1.0f;
            }
            else if (propertyKey == PropertyShapeZOrder)
            {
                ShapeZOrder = defaultShapeZOrder;
            }
            else if (propertyKey == PropertyShapeSize)
            {
                ShapeSize = defaultShapeSize;
            }
            else if (propertyKey == PropertyShapeStyle)
            {
                ShapeStyle = defaultShapeStyle;
            }
            else if (propertyKey == PropertyShapeXOffset)
            {
                ShapeXOffset = 0f;
            }
            else if (propertyKey == PropertyShapeYOffset)
            {
                ShapeYOffset = 0f;
            }
            else if (propertyKey == PropertyShapeRotation)
            {
                ShapeRotation = 0f;
            }
            else if (propertyKey == PropertyShapeVisible)
            {
                ShapeVisible = true;
            }
            else if (propertyKey == PropertyToolTipFormatString)
            {
                // The formatter restores its own default format string.
                m_toolTipFormatter.ResetFormatString();
            }
            else
                base.ResetValue(propertyKey);
        }



        /// <summary>
        /// Returns true only for the DateTime and ElapsedTime values of FormatStringMode; every
        /// other mode, and any value of another type, returns false.
        /// </summary>
        public bool ShouldFilterPropertyValue(object propertyValue)
        {
            bool shouldFilter = false;

            if (propertyValue is FormatStringMode)
            {
                FormatStringMode mode = (FormatStringMode)propertyValue;
                if (mode == FormatStringMode.DateTime || mode == FormatStringMode.ElapsedTime)
                    shouldFilter = true;
            }

            return shouldFilter;
        }

        #endregion
    }
}
