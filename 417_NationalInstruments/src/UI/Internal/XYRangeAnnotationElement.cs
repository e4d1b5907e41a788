/*
 * Holds and draws a rectangular range annotation on an XY graph. An X range and a Y range in data
 * units mark out a box, which is filled and outlined, and an arrow joins the box to a caption.
 * Layout must run before drawing or hit testing: it maps the ranges to device bounds, replaces
 * infinite ends with device limits, decides visibility under AutoHide, and places the arrow head,
 * caption and arrow tail. DrawAnnotation then draws the range, arrow and caption, each behind a
 * pre-draw hook, and draws the range only in the pass that matches RangeZOrder. Property setters
 * raise appearance and property change events only when the value actually changes, and
 * serialization compares each property with its static default.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
    internal class XYRangeAnnotationElement : XYAnnotationElement, ICloneable,
       IXYFormatProvider
    {
        #region Internal Constructor
        public XYRangeAnnotationElement(object obj)
            : base(obj)
        {
            // The formatter is handed this element, which as an IXYFormatProvider gives it the X
            // and Y axis label formats.
            m_xyRangeFormatter = new XYRangeDataFormatter(this);
        }

        protected override NationalInstruments.Restricted.ControlElement CreateClone()
        {
            return new XYRangeAnnotationElement(this);
        }

        #endregion

        #region Addition from UI

        public override bool IsDirty
        {
            get
            {
                // The device data manager is asked first. It is null until a Layout that can map,
                // and until then only the base state decides dirtiness.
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
       
        #endregion

        #region public Properties

        /// <summary>
        /// These keys name properties in change notifications and in
        /// ShouldSerializeValue/ResetValue. They arrive there as object, so == compares references,
        /// and these exact instances must be used.
        /// </summary>
        public static readonly PropertyKey PropertyXRange =
            new PropertyKey("XRange");
        public static readonly PropertyKey PropertyYRange =
           new PropertyKey("YRange");
        public static readonly PropertyKey PropertyAutoHide =
           new PropertyKey("AutoHide");
        public static readonly PropertyKey PropertyRangeFillColor =
          new PropertyKey("RangeFillColor");
        public static readonly PropertyKey PropertyRangeFillStyle =
           new PropertyKey("RangeFillStyle");
        public static readonly PropertyKey PropertyRangeLineColor =
           new PropertyKey("RangeLineColor");
        public static readonly PropertyKey PropertyRangeLineStyle =
           new PropertyKey("RangeLineStyle");
        public static readonly PropertyKey PropertyRangeLineWidth =
           new PropertyKey("RangeLineWidth");
        public static readonly PropertyKey PropertyArrowHeadAlignment =
          new PropertyKey("ArrowHeadAlignment");
        public static readonly PropertyKey PropertyRangeZOrder =
          new PropertyKey("RangeZOrder");


        /// <summary>
        /// Both default ranges run from 3 to 7, which gives a box 4 data units wide and 4 tall.
        /// </summary>
        internal static readonly Range DefaultXRange = new Range(3, 7);
        internal static readonly Range DefaultYRange = new Range(3, 7);

        protected static readonly Color DefaultRangeFillColor = Color.RoyalBlue;

        private static readonly FillStyle         DefaultRangeFillStyle = FillStyle.Solid;

        private static readonly Color             DefaultRangeLineColor = Color.White;

        private static readonly LineStyle         DefaultRangeLineStyle = LineStyle.Solid;

        private const float                       DefaultRangeLineWidth = 1f;

        private static readonly BoundsAlignment   DefaultArrowHeadAlignment = BoundsAlignment.MiddleCenter;

        /// <summary>
        /// By default the box is drawn in the before-plot pass (see DrawRange).
        /// </summary>
        private static readonly AnnotationZOrder  DefaultRangeZOrder = AnnotationZOrder.BelowPlot;

        private Range         m_xRange = DefaultXRange;

        private Range         m_yRange = DefaultYRange;

        private const bool    DefaultAutoHide = false;

        /// <summary>
        /// This is false by C# default, which matches DefaultAutoHide.
        /// </summary>
        private bool          m_autoHide;

        private Color         m_rangeFillColor = DefaultRangeFillColor;

        private FillStyle     m_rangeFillStyle = DefaultRangeFillStyle;

        private Color         m_rangeLineColor = DefaultRangeLineColor;

        private LineStyle     m_rangeLineStyle = DefaultRangeLineStyle;

        private float         m_rangeLineWidth = DefaultRangeLineWidth;

        private BoundsAlignment m_arrowHeadAlignment = DefaultArrowHeadAlignment;

        private AnnotationZOrder m_rangeZOrder = DefaultRangeZOrder;

        private XYRangeDataFormatter          m_xyRangeFormatter;

        /// <summary>
        /// Integer device bounds rounded from m_rangeBoundsF in Layout. Drawing and arrow placement
        /// use this form, while IsValid checks the float form.
        /// </summary>
        private Rectangle                     m_rangeBounds = Rectangle.Empty;

        private RectangleF                    m_rangeBoundsF = Rectangle.Empty;

        /// <summary>
        /// Written only by Layout. It is cleared when AutoHide is on and the box lies wholly
        /// outside the client area, and set again otherwise.
        /// </summary>
        private bool                         m_isVisible = true;

        /// <summary>
        /// Replaced with a new manager on each Layout that can map.
        /// </summary>
        private XYRangeAnnotationDeviceDataManager m_deviceDataManager;

        public Range XRange
        {
            get
            {
                return m_xRange;
            }
            set
            {
                // Range equality decides whether anything happens, so assigning an equal range
                // raises no appearance or property change. The other setters below follow the same
                // rule using !=.
                if (!m_xRange.Equals(value))
                {
                    m_xRange = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyXRange);
                }
            }
        }

        public Range YRange
        {
            get
            {
                return m_yRange;
            }
            set
            {
                if (!m_yRange.Equals(value))
                {
                    m_yRange = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyYRange);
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
        
        protected bool IsVisible
        {
            get
            {
                return m_isVisible;
            }
        }

        private Rectangle RangeBounds
        {
            get
            {
                return m_rangeBounds;
            }
            set
            {
                m_rangeBounds = value;
            }
        }
        public Color RangeFillColor 
        {
            get 
            { 
                return m_rangeFillColor;
            }
            set
            {
                if (m_rangeFillColor != value)
                {
                    m_rangeFillColor = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyRangeFillColor);
                }
            }
        }

        public FillStyle RangeFillStyle
        {
            get
            {
                return m_rangeFillStyle;
            }
            set
            {
                if (m_rangeFillStyle != value)
                {
                    m_rangeFillStyle = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyRangeFillStyle);
                }
            }
        }

        public Color RangeLineColor 
        {
            get 
            { 
                return m_rangeLineColor;
            }
            set
            {
                if (m_rangeLineColor != value)
                {
                    m_rangeLineColor = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyRangeLineColor);
                }
            }
        }

        public LineStyle RangeLineStyle
        {
            get
            {
                return m_rangeLineStyle;
            }
            set
            {
                if (m_rangeLineStyle != value)
                {
                    m_rangeLineStyle = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyRangeLineStyle);
                }
            }
        }

        public float RangeLineWidth 
        {
            get 
            { 
                return m_rangeLineWidth;
            }
            set
            {
                if (m_rangeLineWidth != value)
                {
                    m_rangeLineWidth = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyRangeLineWidth);
                }
            }
        }

        public AnnotationZOrder RangeZOrder
        {
            get
            {
                return m_rangeZOrder;
            }
            set
            {
                if (m_rangeZOrder != value)
                {
                    m_rangeZOrder = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyRangeZOrder);
                }
            }
        }

        public BoundsAlignment ArrowHeadAlignment 
        {
            get 
            { 
                return m_arrowHeadAlignment;
            }
            set
            {
                if (m_arrowHeadAlignment != value)
                {
                    m_arrowHeadAlignment = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyArrowHeadAlignment);
                }
            }
        }
        #endregion

        /// <summary>
        /// Tooltip text for the given ranges comes from the formatter, which gets its axis formats
        /// back through the IXYFormatProvider members below.
        /// </summary>
        public string FormatDataToolTip(Range xRange, Range yRange)
        {
            return m_xyRangeFormatter.FormatXYRange(xRange, yRange);
        }


        #region IXYFormatProvider Members

        FormatString IXYFormatProvider.XFormat
        {
            get { return GetAxisFormatString(XAxis); }
        }

        FormatString IXYFormatProvider.YFormat
        {
            get { return GetAxisFormatString(YAxis); }
        }

        /// <summary>
        /// Returns null when the axis element is null; otherwise returns the label format of the
        /// axis's major divisions.
        /// </summary>
        protected virtual FormatString GetAxisFormatString(AxisElement element)
        {
            FormatString format = null;
            if (element != null)
            {
                Axis axis = element.Object as Axis;
                format = axis.MajorDivisions.LabelFormat;
            }
            return format;
        }

        #endregion

        /// <summary>
        /// The range is tested before the caption; either one counts as a hit. A hidden annotation
        /// is never hit, as its caption bounds are from an earlier layout.
        /// </summary>
        public override bool HitTest(int x, int y)
        {
            // m_isVisible reflects only the last Layout, so a hidden annotation cannot be hit
            // until a later Layout shows it again.
            if (!IsVisible)
            {
                return false;
            }
            else if (HitRange(x, y))
            {
                return true;
            }
            else if (HitCaption(x, y))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Maps the device point back to data values through each axis and then checks that both
        /// values lie in their ranges, so the test uses data units rather than the rounded pixel
        /// box. Example: a point that maps to x 5, y 4 is inside the default 3–7 ranges.
        /// </summary>
        private bool HitRange(double x, double y)
        {
            if (!IsValid)
            {
                return false;
            }

            double dataX = XAxis.DeviceDomain.Map(x, XAxis.DataDomain);
            double dataY = YAxis.DeviceDomain.Map(y, YAxis.DataDomain);
            return XRange.Contains(dataX) && YRange.Contains(dataY);
        }

        protected override bool IsValid
        {
            get
            {
                bool valid = base.IsValid;
                // Bounds that IsRangeBoundsSpecial flags make the element invalid, which stops
                // drawing and also makes HitRange return false.
                if (valid && MathInternal.IsRangeBoundsSpecial(m_rangeBoundsF))
                {
                    return false;
                }
                return valid;
            }
        }

        private RectangleF ComputeRangeBounds(Rectangle clientRectangle)
        {
            // Start is the data corner (XMin, YMax) and end is (XMax, YMin). The infinity cases
            // below put start at the top-left and end at the bottom-right on non-inverted axes.
            PointF start = MapDataPoint(clientRectangle, XRange.Minimum, YRange.Maximum);
            PointF end = MapDataPoint(clientRectangle, XRange.Maximum, YRange.Minimum);

            // If we have any infinite ranges, we need to replace the infinity values
            // with graphics bounds. However, we need to consider inverted axes.
            if (XRange.Minimum == double.NegativeInfinity && !XAxis.Inverted)
            {
                // An unbounded X minimum on a normal axis moves to the lowest device value; on an
                // inverted axis it moves to the highest, because the low data end is drawn on the
                // right.
                start.X = GraphicsInternal.MinValue;
            }
            if (XRange.Minimum == double.NegativeInfinity && XAxis.Inverted)
            {
                start.X = GraphicsInternal.MaxValue;
            }
            if (XRange.Maximum == double.PositiveInfinity && !XAxis.Inverted)
            {
                end.X = GraphicsInternal.MaxValue;
            }
            if (XRange.Maximum == double.PositiveInfinity && XAxis.Inverted)
            {
                end.X = GraphicsInternal.MinValue;
            }
            if (YRange.Minimum == double.NegativeInfinity && !YAxis.Inverted)
            {
                // Y grows downward in device space, so an unbounded Y minimum on a normal axis
                // pushes the end (bottom) corner to MaxValue. Inversion swaps this to MinValue.
                end.Y = GraphicsInternal.MaxValue;
            }
            if (YRange.Minimum == double.NegativeInfinity && YAxis.Inverted)
            {
                end.Y = GraphicsInternal.MinValue;
            }
            if (YRange.Maximum == double.PositiveInfinity && !YAxis.Inverted)
            {
                start.Y = GraphicsInternal.MinValue;
            }
            if (YRange.Maximum == double.PositiveInfinity && YAxis.Inverted)
            {
                start.Y = GraphicsInternal.MaxValue;
            }

            // The two corners, after any replacement above, form the float range bounds.
            return RectangleInternal.FromPoints(start, end);
        }

        /// <summary>
        /// This breaks out the tail at a distance of halfLineWidth,
        /// based on the angle of the arrow.
        /// </summary>
        private static void BreakOutTail(PointF start, PointF end, float halfLineWidth, float angle, out PointF newStart, out PointF newEnd)
        {
            // Coincident points give no direction to offset along, so both are returned unchanged.
            if (start == end)
            {
                newStart = start;
                newEnd = end;
            }
            else
            {
                DrawUtility.OffsetLine(start, end, halfLineWidth, angle, out newStart, out newEnd);
            }
        }

        internal override void Layout(LayoutArgs layoutArgs)
        {
            // Without a mapping, nothing is recomputed, and the earlier bounds, visibility and
            // device data manager stay as they were.
            if (!CanMap)
            {
                return;
            }
            base.Layout(layoutArgs);
            m_deviceDataManager = new XYRangeAnnotationDeviceDataManager(this);
            Rectangle clientRectangle = layoutArgs.ClientRectangle;
            Graphics graphics = layoutArgs.Graphics;

            m_rangeBoundsF = ComputeRangeBounds(clientRectangle);
            // The rounded copy feeds drawing, AutoHide and arrow placement, while the float copy
            // stays for the validity check.
            RangeBounds = Rectangle.Round(m_rangeBoundsF);

            // If the rect bounds aren't valid, return. Any additional processing in
            // this method is unnecessary.
            if(MathInternal.IsRangeBoundsSpecial(m_rangeBoundsF))
            {
                return;
            }

            // AutoHide hides the box only when it lies entirely past one client edge; a box that
            // is partly inside stays visible. Example: with a client area 0–100 wide, a box whose
            // Left is 120 is hidden. Returning here leaves the caption and arrow positions from
            // the previous Layout.
            if (AutoHide &&
                (RangeBounds.Right < clientRectangle.Left || RangeBounds.Left > clientRectangle.Right ||
                RangeBounds.Bottom < clientRectangle.Top || RangeBounds.Top > clientRectangle.Bottom))
            {
                m_isVisible = false;
                return;
            }
            else
            {
                m_isVisible = true;
            }

            CaptionSize = CalculateCaptionSize(graphics, Caption, CaptionVisible, CaptionFont);
            // The arrow head is placed on the part of the box clipped to the client area,
            // according to ArrowHeadAlignment. CenterPoint takes that unshifted head, and the
            // caption is positioned relative to it.
            ArrowHeadPoint = ComputeArrowHead(Object, clientRectangle, RangeBounds, ArrowHeadAlignment);
            CenterPoint = ArrowHeadPoint;
#region CaptionBounds
            PointF captionPoint = CalculateCaptionPoint(Object, clientRectangle,
               CenterPoint, CaptionSize, CaptionAlignment, CaptionAngle);
            CaptionBounds = new RectangleF(captionPoint, CaptionSize);
#endregion
            // The tail point is taken from the caption bounds, so the caption must be placed
            // first.
            ArrowTailPoint = CalculateArrowTailPoint(Object, CaptionBounds, CaptionAngle, ArrowTailAlignment);
            // Break out the arrow to be halfLineWidth + borderWidth of the range rect bounds.
            PointF arrowHead;
            PointF arrowTail;
            // The negative offset is half the range line width plus one pixel; with the default
            // width of 1 it is -1.5. Only the arrow head and tail are moved, so CenterPoint and
            // the caption keep their unshifted positions.
            BreakOutTail(ArrowHeadPoint, ArrowTailPoint, -RangeLineWidth / 2 - 1f, 0f, out arrowHead, out arrowTail);
            ArrowHeadPoint = arrowHead;
            ArrowTailPoint = arrowTail;
            // The visible tail is computed from the unshifted CenterPoint and the shifted tail.
            VisibleArrowTailPoint = CalculateVisibleArrowTailPoint(CenterPoint, ArrowTailPoint, CaptionBounds, CaptionAngle);
        }

        protected override void DrawAnnotation(Graphics graphics, Rectangle bounds,
            bool beforePlot)
        {
            if (!IsValid)
            {
                return;
            }

            if (!IsVisible)
            {
                return;
            }

            // Caption size is rounded to whole pixels for the draw args.
            Size captionSize = new Size(Convert.ToInt32(CaptionSize.Width),Convert.ToInt32(CaptionSize.Height));

            // One args object serves all three parts, and Part is reassigned before each later
            // pre-draw call so a hook knows which part comes next.
            RangeAnnotationDrawArgs drawArgs = new RangeAnnotationDrawArgs(
                (Object as XYRangeAnnotation), XYRangeAnnotationPart.Range, ArrowHeadPoint, ArrowTailPoint, CaptionBounds.Location,
               captionSize, CaptionAngle);
            
            ComponentDrawArgsInternal args = new ComponentDrawArgsInternal(
               graphics, bounds, drawArgs);

            //shape
            if (!InternalPreDraw(args))
            {
                DrawRange(graphics, bounds, beforePlot);
                InternalPostDraw(args);
            }

            //arrow
            drawArgs.Part = XYRangeAnnotationPart.Arrow;
            if (!InternalPreDraw(args))
            {
                DrawArrow(graphics, beforePlot);
                InternalPostDraw(args);
            }

            //caption
            drawArgs.Part = XYRangeAnnotationPart.Caption;
            if (!InternalPreDraw(args))
            {
                DrawCaption(graphics, beforePlot);
                InternalPostDraw(args);
            }
        }

        #region Draw
        protected void DrawRange(Graphics graphics, Rectangle bounds,
           bool beforePlot)
        {
            // && binds tighter than ||, so there are two cases: the after-plot pass with
            // AbovePlot, or the before-plot pass with BelowPlot. No other combination draws the
            // box.
            if (!beforePlot && RangeZOrder == AnnotationZOrder.AbovePlot ||
                beforePlot && RangeZOrder == AnnotationZOrder.BelowPlot)
            {
                DrawShape(graphics, bounds);
            }
        }

        private void DrawShape(Graphics graphics, Rectangle bounds)
        {
            Rectangle graphRect = new Rectangle(RangeBounds.Location, RangeBounds.Size);
            int left = graphRect.Left;
            int right = graphRect.Right;
            int top = graphRect.Top;
            int bottom = graphRect.Bottom;

            // If we have any infinite ranges, we need to replace the bounds with client rect bounds.
            if (graphRect.Left == Int16.MinValue)
            {
                left = bounds.Left;
            }
            if (graphRect.Top == Int16.MinValue)
            {
                top = bounds.Top;
            }
            if (graphRect.Right == Int16.MaxValue)
            {
                right = bounds.Right;
            }
            if (graphRect.Bottom == Int16.MaxValue)
            {
                bottom = bounds.Bottom;
            }

            graphRect = new Rectangle(left, top, right - left, bottom - top);

            // The using blocks dispose the brush and the pen after this single draw.
            using (Brush fillBrush = RangeFillStyle.CreateValidBrush(this, 
                new FillStyleDrawArgs(graphRect, RangeFillColor, GraphicsInternal.GetFillStyleBackColor(RangeFillColor))))
            {
                using (Pen rangePen = RangeLineStyle.CreateValidPen(this, 
                    new LineStyleDrawArgs(RangeLineColor, RangeLineWidth)))
                {
                    Rectangle graph = new Rectangle(RangeBounds.Location, RangeBounds.Size);
                    // GDI+ DrawRectangle covers Width+1 by Height+1 pixels, while FillRectangle
                    // covers only Width by Height. Widening the fill by one pixel and restoring
                    // the size before the outline makes the fill reach the outline's right and
                    // bottom edges.
                    graph.Width += 1;
                    graph.Height += 1;
                    graphics.FillRectangle(fillBrush, graph);
                    graph.Width -= 1;
                    graph.Height -= 1;
                    graphics.DrawRectangle(rangePen, graph);
                }
            }
        }
        #endregion

        #region alignment

        /// <summary>
        /// Clips the box to the client area and then aligns within the clipped rectangle. Where no
        /// overlap remains, width or height becomes 0 at an edge of the box. Example: a box
        /// spanning X 120–150 with a client right edge of 100 gives width 100 − 120 = −20, so left
        /// resets to 120 and width to 0.
        /// </summary>
        private static PointF ComputeArrowHead(object owner, Rectangle clientRectangle,
           Rectangle bounds, BoundsAlignment alignment)
        {
            int left = bounds.X;
            int top = bounds.Y;
            int width = bounds.Width;
            int height = bounds.Height;
            //restrict the rectangle to the client area
            if (left < clientRectangle.X)
            {
                left = clientRectangle.X;
            }

            if (bounds.Right > clientRectangle.Right)
            {
                width = clientRectangle.Right - left;
                if (width < 0)
                {
                    left = bounds.Left;
                    width = 0;
                }
            }
            else
            {
                width = bounds.Right - left;
                if (width < 0)
                {
                    left = bounds.Right;
                    width = 0;
                }
            }

            if (top < clientRectangle.Y)
            {
                top = clientRectangle.Y;
            }

            if (bounds.Bottom > clientRectangle.Bottom)
            {
                height = clientRectangle.Bottom - top;
                if (height < 0)
                {
                    top = bounds.Top;
                    height = 0;
                }
            }
            else
            {
                height = bounds.Bottom - top;
                if (height < 0)
                {
                    top = bounds.Bottom;
                    height = 0;
                }
            }
            Rectangle r = new Rectangle(left, top, width, height);
            PointF target = PointF.Empty;
            // AutoAlignment is given the client area's center as the target; every other alignment
            // is given the center of the clipped box.
            if (alignment is BoundsAlignment.AutoAlignment)
            {
                //point to plot area
                target = MathInternal.GetCenterPoint((RectangleF)clientRectangle);
            }
            else
            {
                target = MathInternal.GetCenterPoint((RectangleF)r);
            }
            AlignmentArgs args = new AlignmentArgs(r, target,
                SizeF.Empty, 0.0f, 0.0F);
            return alignment.AdjustPosition(owner, args);
        }
        #endregion

        /// <summary>
        /// Only the settable range properties are copied. Bounds, visibility and the device manager
        /// come from the clone's next Layout, and the formatter is the one the clone's constructor
        /// bound to the clone.
        /// </summary>
        protected override void CopyTo(ControlElement clone)
        {
            base.CopyTo(clone);
            XYRangeAnnotationElement rangeClone = clone as XYRangeAnnotationElement;
            rangeClone.m_xRange = m_xRange;
            rangeClone.m_yRange = m_yRange;
            rangeClone.m_autoHide = m_autoHide;
            rangeClone.m_rangeFillColor = m_rangeFillColor;
            rangeClone.m_rangeFillStyle = m_rangeFillStyle;
            rangeClone.m_rangeLineColor = m_rangeLineColor;
            rangeClone.m_rangeLineStyle = m_rangeLineStyle;
            rangeClone.m_rangeLineWidth = m_rangeLineWidth;
            rangeClone.m_arrowHeadAlignment = m_arrowHeadAlignment;
            rangeClone.m_rangeZOrder = m_rangeZOrder;
        }

        #region SerializationMethodsr
        public override bool ShouldSerializeValue(object propertyKey)
        {
            if (propertyKey == PropertyXRange)
            {
                return XRange != DefaultXRange;
            }
            if (propertyKey == PropertyYRange)
            {
                return YRange != DefaultYRange;
            }
            if (propertyKey == PropertyAutoHide)
            {
                // AutoHide is written only when it is true.
                return AutoHide != false;
            }
            if (propertyKey == PropertyRangeFillColor)
            {
                return RangeFillColor != DefaultRangeFillColor;
            }
            if (propertyKey == PropertyRangeFillStyle)
            {
                return RangeFillStyle != DefaultRangeFillStyle;
            }
            if (propertyKey == PropertyRangeLineColor)
            {
                return RangeLineColor != DefaultRangeLineColor;
            }
            if (propertyKey == PropertyRangeLineStyle)
            {
                return RangeLineStyle != DefaultRangeLineStyle;
            }
            if (propertyKey == PropertyRangeLineWidth)
            {
                // The literal 1f equals DefaultRangeLineWidth.
                return RangeLineWidth != 1f;
            }
            if (propertyKey == PropertyArrowHeadAlignment)
            {
                return ArrowHeadAlignment != DefaultArrowHeadAlignment;
            }
            if (propertyKey == PropertyRangeZOrder)
            {
                return RangeZOrder != DefaultRangeZOrder;
            }
            return base.ShouldSerializeValue(propertyKey);
        }

        /// <summary>
        /// Each known key is reset through its public setter, so a reset raises the same change
        /// events as an assignment would. Only keys not listed here reach the base ResetValue.
        /// </summary>
        public override void ResetValue(object propertyKey)
        {
            if (propertyKey == PropertyXRange)
            {
                XRange = DefaultXRange;
            }
            else if (propertyKey == PropertyYRange)
            {
                YRange = DefaultYRange;
            }
            else if (propertyKey == PropertyAutoHide)
            {
                AutoHide = false;
            }
            else if (propertyKey == PropertyRangeFillColor)
            {
                RangeFillColor = DefaultRangeFillColor;
            }
            else if (propertyKey == PropertyRangeFillStyle)
            {
                RangeFillStyle = DefaultRangeFillStyle;
            }
            else if (propertyKey == PropertyRangeLineColor)
            {
                RangeLineColor = DefaultRangeLineColor;
            }
            else if (propertyKey == PropertyRangeLineStyle)
            {
                RangeLineStyle = DefaultRangeLineStyle;
            }
            else if (propertyKey == PropertyRangeLineWidth)
            {
                RangeLineWidth = 1f;
            }
            else if (propertyKey == PropertyArrowHeadAlignment)
            {
                ArrowHeadAlignment = DefaultArrowHeadAlignment;
            }
            else if (propertyKey == PropertyRangeZOrder)
            {
                RangeZOrder = DefaultRangeZOrder;
            }
            else
            {
                base.ResetValue(propertyKey);
            }
        }
        #endregion

    }
}
