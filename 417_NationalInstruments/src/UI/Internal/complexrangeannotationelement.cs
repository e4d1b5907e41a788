using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.Restricted;


namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Represents an annotation of an XY plot.
    /// </summary>
    internal class ComplexRangeAnnotationElement : XYAnnotationElement,
        ICloneable, IComplexFormatProvider
    {
        /// <summary>
        /// The default ranges are shared static instances. ShouldSerializeValue compares against
        /// them with !=.
        /// </summary>
        internal static readonly Range DefaultXRange = new Range(3.0, 7.0);
        internal static readonly Range DefaultYRange = new Range(3.0, 7.0);

        ///<summary>Identifies the <see cref="XRange"/> property.</summary>
        public static readonly PropertyKey PropertyXRange = new PropertyKey("XRange");
        ///<summary>Identifies the <see cref="YRange"/> property.</summary>
        public static readonly PropertyKey PropertyYRange = new PropertyKey("YRange");
        ///<summary>Identifies the <see cref="AutoHide"/> property.</summary>
        public static readonly PropertyKey PropertyAutoHide = new PropertyKey("AutoHide");
        ///<summary>Identifies the <see cref="RangeFillColor"/> property.</summary>
        public static readonly PropertyKey PropertyRangeFillColor = new PropertyKey("RangeFillColor");
        ///<summary>Identifies the <see cref="RangeFillStyle"/> property.</summary>
        public static readonly PropertyKey PropertyRangeFillStyle = new PropertyKey("RangeFillStyle");
        ///<summary>Identifies the <see cref="RangeLineColor"/> property.</summary>
        public static readonly PropertyKey PropertyRangeLineColor = new PropertyKey("RangeLineColor");
        ///<summary>Identifies the <see cref="RangeLineStyle"/> property.</summary>
        public static readonly PropertyKey PropertyRangeLineStyle = new PropertyKey("RangeLineStyle");
        ///<summary>Identifies the <see cref="RangeLineWidth"/> property.</summary>
        public static readonly PropertyKey PropertyRangeLineWidth = new PropertyKey("RangeLineWidth");
        ///<summary>Identifies the <see cref="ArrowHeadAlignment"/> property.</summary>
        public static readonly PropertyKey PropertyArrowHeadAlignment = new PropertyKey("ArrowHeadAlignment");
        ///<summary>Identifies the <see cref="RangeZOrder"/> property.</summary>
        public static readonly PropertyKey PropertyRangeZOrder = new PropertyKey("RangeZOrder");

        private const bool DefaultAutoHide = false;
        private static readonly Color DefaultRangeFillColor = Color.RoyalBlue;
        private static readonly FillStyle DefaultRangeFillStyle = FillStyle.Solid;
        private static readonly Color DefaultRangeLineColor = Color.White;
        private static readonly LineStyle DefaultRangeLineStyle = LineStyle.Solid;
        private static readonly BoundsAlignment DefaultArrowHeadAlignment = BoundsAlignment.MiddleCenter;
        private static readonly AnnotationZOrder DefaultRangeZOrder = AnnotationZOrder.BelowPlot;
        private const float DefaultRangeLineWidth = 1.0F;

        private bool m_autoHide = DefaultAutoHide;
        private Color m_rangeFillColor = DefaultRangeFillColor;
        private FillStyle m_rangeFillStyle = DefaultRangeFillStyle;
        private Color m_rangeLineColor = DefaultRangeLineColor;
        private LineStyle m_rangeLineStyle = DefaultRangeLineStyle;
        private float m_rangeLineWidth = DefaultRangeLineWidth;
        private BoundsAlignment m_arrowHeadAlignment = DefaultArrowHeadAlignment;
        private AnnotationZOrder m_rangeZOrder = DefaultRangeZOrder;
        private Range m_xRange = DefaultXRange;
        private Range m_yRange = DefaultYRange;
        // Extra bounds properties.
        private Rectangle m_rangeBounds = Rectangle.Empty;
        /// <summary>
        /// Float bounds before rounding. IsValid rejects special values here, so an unmappable
        /// range is neither drawn nor hit.
        /// </summary>
        private RectangleF m_adjustedPointBounds = Rectangle.Empty;
        private ComplexRangeDataFormatter m_complexRangeFormatter = null;
        private ComplexRangeAnnotationDeviceDataManager s_complexRangeAnnotationDeviceDataManager;
        /// <summary>
        /// True until a layout with AutoHide finds the range wholly outside the plot.
        /// </summary>
        private bool m_isVisible = true;
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="ComplexRangeAnnotationElement"/> class.
        /// </summary>
        public ComplexRangeAnnotationElement(object obj) : base(obj)
        {
            m_complexRangeFormatter = new ComplexRangeDataFormatter(this);
        }


        #endregion // Construction

        #region Public Properties

        #region ControlElement Overrides

        /// <summary>
        /// Gets a value indicating whether this component is dirty or not.
        /// </summary>
        /// <value><b>true</b> if the component is dirty; <b>false</b> otherwise.</value>
        public override bool IsDirty
        {
            get
            {
                bool dirty = false;

                // Unlike the base class, a missing snapshot is not treated as dirty here, and only
                // the base check decides.
                if (s_complexRangeAnnotationDeviceDataManager != null)
                {
                    dirty = s_complexRangeAnnotationDeviceDataManager.IsDirty(this);
                }
                if (!dirty)
                    dirty = base.IsDirty;
                return dirty;
            }
        }

        #endregion // ControlElement Overrides

        #region ICloneable Members

        /// <summary>
        /// Creates an exact copy of this component.
        /// </summary>
        /// <returns>An object that is a clone of the current instance.</returns>
        protected override ControlElement CreateClone()
        {
            return new ComplexRangeAnnotationElement(this);
        }

        #endregion
        private bool IsVisible
        {
            get { return m_isVisible; }
        }
        
        /// <summary>
        /// Gets or sets the x range.
        /// </summary>
        /// <value>The x range.</value>
        public Range XRange
        {
            get { return m_xRange; }
            set 
            {
                // Assigning an equal range raises no events.
                if (!m_xRange.Equals( value ))
                {
                    m_xRange = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyXRange);
                }
            }
        }

        /// <summary>
        /// Gets or sets the y range.
        /// </summary>
        /// <value>The y range.</value>
        public Range YRange
        {
            get { return m_yRange; }
            set 
            {
                if (!m_yRange.Equals( value ) )
                {
                    m_yRange = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyYRange);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the shape of the range annotation is hidden when it
        /// extends out of the visible plot area.
        /// </summary>
        /// <value><b>true</b> if <see cref="AutoHide"/> is on; otherwise,<b>false</b>.</value>
        /// <remarks>
        /// If <b>true</b>, the range annotation is not visible when it extends beyond the outside edge of
        /// the plot area. If <b>false</b>, the range annotation is clipped at the edges of the plot area.
        /// The caption is still visible if the anchor point is within the visible plot area.
        /// </remarks>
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

        #endregion // Public Properties

        #region IComplexRangeAnnotation Properties

        /// <summary>
        /// Gets the device bounds of the range annotation.
        /// </summary>
        /// <value>A <see cref="Rectangle"/> that indicate the bounds of the range
        /// annotation.</value>
        private Rectangle RangeBounds
        {
            get { return m_rangeBounds; }
            set { m_rangeBounds = value; }
        }

        /// <summary>
        /// Gets or sets the color used to fill in the range annotation.
        /// </summary>
        /// <value>
        /// The color used to fill in the shape of the range annotation.
        /// </value>
        public Color RangeFillColor
        {
            get { return m_rangeFillColor; }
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

        /// <summary>
        /// Gets or sets the fill style used to fill in the range annotation.
        /// </summary>
        /// <value>
        /// A <see cref="FillStyle"/> used to fill in the shape of the range annotation.
        /// </value>
        public FillStyle RangeFillStyle
        {
            get { return m_rangeFillStyle; }
            set
            {
                if (!ReferenceEquals(m_rangeFillStyle, value))
                {
                    m_rangeFillStyle = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyRangeFillStyle);
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the line border of the range annotation.
        /// </summary>
        /// <value>
        /// The color used to create the border line of the range annotation.
        /// </value>
        public Color RangeLineColor
        {
            get { return m_rangeLineColor; }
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

        /// <summary>
        /// Gets or sets the line style of the line border of the range annotation.
        /// </summary>
        /// <value>
        /// A <see cref="LineStyle"/> used to create the range annotation border.
        /// </value>
        public LineStyle RangeLineStyle
        {
            get { return m_rangeLineStyle; }
            set
            {
                if (!ReferenceEquals(m_rangeLineStyle, value))
                {
                    m_rangeLineStyle = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyRangeLineStyle);
                }
            }
        }

        /// <summary>
        /// Gets or sets the line width of the line border of the range annotation.
        /// </summary>
        /// <value>
        /// A floating point number representing the width of the range annotation border.
        /// </value>
        public float RangeLineWidth
        {
            get { return m_rangeLineWidth; }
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

        /// <summary>
        /// Gets or sets the Z-order of the range annotation.
        /// </summary>
        /// <value>An <see cref="AnnotationZOrder"/> indicating the Z-order of the range annnotation.</value> 
        /// <remarks>
        /// When set to <see cref="AnnotationZOrder.BelowPlot"/>, the range shape is drawn below the plot.
        /// </remarks>
        public AnnotationZOrder RangeZOrder
        {
            get { return m_rangeZOrder; }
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

        /// <summary>
        /// Gets or sets a value indicating where to attach the arrow of the annotation to the range
        /// annotation.
        /// </summary>
        /// <value>A value that indicates where to attach the arrow of the annotation to the range
        /// annotation.</value>
        public BoundsAlignment ArrowHeadAlignment
        {
            get { return m_arrowHeadAlignment; }
            set
            {
                if (!ReferenceEquals(m_arrowHeadAlignment, value))
                {
                    m_arrowHeadAlignment = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyArrowHeadAlignment);
                }
            }
        }
        #endregion // Public Properties
        #region Public Methods

        /// <summary>
        /// Formats the label of a device tool tip of the complex range annotation.
        /// </summary>
        /// <param name="xRange">The x range.</param>
        /// <param name="yRange">The y range.</param>
        public string FormatDataToolTip(Range xRange, Range yRange)
        {
            return m_complexRangeFormatter.FormatComplexRange(xRange, yRange);
        }

        #region IComplexRangeFormatterHelper Members
        /// <summary>
        /// Gets the Labels' x format string for the associated complex x-axis element.
        /// </summary>
        /// <value>
        /// <b>FormatString</b> containing the Labels' x format specification.
        /// </value>
        FormatString IComplexFormatProvider.ComplexXFormat
        {
            get
            {
                return GetFormaString(XAxis);
            }
        }

        /// <summary>
        /// Gets the Labels' y format string for the associated complex y-axis element.
        /// </summary>
        /// <value>
        /// <b>FormatString</b> containing the Labels' y format specification.
        /// </value>
        FormatString IComplexFormatProvider.ComplexYFormat
        {
            get
            {
                return GetFormaString(YAxis);
            }
        }

        /// <summary>
        /// A null axis gives a null format. A non-null axis is cast to ComplexAxis for its label
        /// format.
        /// </summary>
        private static FormatString GetFormaString(AxisElement axisElement)
        {
            FormatString valueType = null;
            if (axisElement != null)
            {
                ComplexAxis axis = axisElement.Object as ComplexAxis;
                valueType = axis.MajorDivisions.LabelFormat;
            }
            return valueType;
        }
        #endregion
        #region IInteractionItem Members
        /// <summary>
        /// Determines whether a point is on or near any part of the annotation element.
        /// </summary>
        /// <param name="x">The x-coordinate of the point to test.</param>
        /// <param name="y">The y-coordinate of the point to test.</param>
        /// <returns><b>true</b> if the point is on or near any part of the annotation element;
        /// <b>false</b> otherwise.</returns>
        /// <remarks>
        /// The caption is hit tested only if <see cref="AnnotationElement.CaptionVisible"/> is <b>true</b>
        /// and the visible property is set to <b>true</b>.
        /// </remarks>
        public override bool HitTest(int x, int y)
        {
            bool hit = false;

            // A point inside the range rectangle or on the caption counts as a hit.
            if (IsVisible && (HitRectangle(x, y) ||
                HitCaption(x, y)))
            {
                hit = true;
            }

            return hit;
        }

        private bool HitRectangle(double x, double y)
        {
            bool hitRange = false;
            if (IsValid)
            {
                // The pixel is mapped back into data space and tested against the ranges there,
                // not against RangeBounds.
                double xValue = this.XAxis.DeviceDomain.Map(x, this.XAxis.DataDomain);
                double yValue = this.YAxis.DeviceDomain.Map(y, this.YAxis.DataDomain);
                if (XRange.Contains(xValue) && YRange.Contains(yValue))
                {
                    hitRange = true;
                }
            }
            return hitRange;
        }

        #endregion

        #endregion

        #region Protected Methods

        #region AnnotationElement Methods

        /// <summary>
        /// Check if Annotation is valid
        /// </summary>
        protected override bool IsValid
        {
            get
            {
                bool ret = base.IsValid;
                if (ret)
                {
                    // Special bounds, such as those produced from infinite or invalid ranges, make
                    // the annotation invalid even when its axes are usable.
                    if (MathInternal.IsRangeBoundsSpecial(m_adjustedPointBounds))
                    {
                        //Invalid components are not drawn so don't proceed!
                        return false;
                    }
                }
                return ret;
            }
        }

        // Coerce the range bounds to the view area.
        private RectangleF GetRangeBounds(Rectangle bounds)
        {
            PointF topLeft = PointF.Empty;
            PointF bottomRight = PointF.Empty;
            
            // The top edge takes the y maximum and the bottom edge the y minimum.
            CoerceAnnotationBounds( bounds, this.XRange.Minimum, this.YRange.Maximum, this.XRange.Maximum,
                                                            this.YRange.Minimum, out topLeft, out bottomRight);
            return RectangleInternal.FromPoints( topLeft, bottomRight );
        }

        private static void TranslateLine(PointF pointA, PointF pointB, float xTranslation,
            float yTranslation, out PointF translatedPointA, out PointF translatedPointB)
        {
            // Two identical points have no direction to offset along, so they are returned
            // unchanged.
            if (pointA == pointB)
            {
                // can't manipulate a point - offset the line couldn't decipher slope
                translatedPointA = pointA;
                translatedPointB = pointB;
                return;
            }
            // Always translate perpendicular to the line.  If line is going true east, ok,
            // translate perpendicular to north.  If the line is going at some arbitrary angle
            // (less then 45 degrees to the right) translate perpendicular to something close
            // to north, etc.
            DrawUtility.OffsetLine(pointA, pointB, xTranslation, yTranslation,
                out translatedPointA, out translatedPointB);
        }

        /// <summary>
        /// Updates the layout of the control element.
        /// </summary>
        /// <param name="layoutArgs">The layout arguments.</param>
        internal override void Layout(LayoutArgs layoutArgs)
        {
            base.Layout(layoutArgs);

            // The snapshot is taken before the CanMap check, so it exists even when the geometry
            // is not recalculated.
            s_complexRangeAnnotationDeviceDataManager = new ComplexRangeAnnotationDeviceDataManager(this);
            Rectangle bounds = layoutArgs.ClientRectangle;
            Graphics graphics = layoutArgs.Graphics;

            if (CanMap)
            {
                // Calculate the rectangle that represents the shape.
                m_adjustedPointBounds = GetRangeBounds(bounds);
                // Integer bounds used for drawing and for the AutoHide and alignment tests.
                this.RangeBounds = Rectangle.Round(m_adjustedPointBounds);

                //Check for the Hidden attribute and special values before calculating the 
                //geometry for the rest of the components.
                if (!MathInternal.IsRangeBoundsSpecial(m_adjustedPointBounds))
                {
                    // Hides the shape only when the range lies wholly to one side of the plot.
                    // Partial overlap stays visible. The early return leaves caption and arrow
                    // geometry from the previous layout. Example: range right edge 5 with plot
                    // left edge 10 hides it.
                    if (AutoHide &&
                                (this.RangeBounds.Right < bounds.Left ||
                                 this.RangeBounds.Left > bounds.Right ||
                                 this.RangeBounds.Bottom < bounds.Top ||
                                 this.RangeBounds.Top > bounds.Bottom))
                    {
                        m_isVisible = false;
                        return;
                    }
                    m_isVisible = true;

                    // Calculate the size of the caption.
                    CaptionSize = CalculateCaptionSize(graphics, Caption,
                        CaptionVisible, CaptionFont);

                    // Calculate the point bounds of the caption.
                    ArrowHeadPoint = CalculateAlignmentPoint(Object, bounds,
                        this.RangeBounds, ArrowHeadAlignment);
                    // The caption is positioned around the arrow head before the head is shifted.
                    CenterPoint = ArrowHeadPoint;
                    PointF captionPoint = CalculateCaptionPoint(Object, bounds,
                        CenterPoint, CaptionSize, CaptionAlignment, CaptionAngle);

                    CaptionBounds = new RectangleF(captionPoint, CaptionSize);

                    // Calculate the point at which the arrow is attached to
                    // the caption bounds.
                    ArrowTailPoint = AnnotationElement.CalculateArrowTailPoint(
                            Object, CaptionBounds, CaptionAngle, ArrowTailAlignment);

                    // Translate the line so that the arrow head is always on the outside edge
                    // of the shape.
                    PointF translatedArrowHeadPoint;
                    PointF translatedArrowTailPoint;
                    float yOffset = 0.0f;
                    // The arrow head is moved back by half the border width plus one pixel so it
                    // sits outside the border. Example: a line width of 3 gives an offset of -2.5.
                    TranslateLine(ArrowHeadPoint, ArrowTailPoint,
                        -RangeLineWidth / 2.0F - 1.0F, yOffset,
                        out translatedArrowHeadPoint, out translatedArrowTailPoint);
                    ArrowHeadPoint = translatedArrowHeadPoint;
                    ArrowTailPoint = translatedArrowTailPoint;

                    VisibleArrowTailPoint = AnnotationElement.CalculateVisibleArrowTailPoint(
                        CenterPoint, ArrowTailPoint, CaptionBounds, CaptionAngle);
                }
            }
        }

        /// <summary>
        /// Called to draw the annotation.
        /// </summary>
        /// <param name="bounds">Indicates the plot area bounds of the graph.</param>
        /// <param name="graphics">Indicates the graphics object with which to do the drawing.</param>
        /// <param name="beforePlot">Indicates whether to draw the annotation before plotting the items.</param>
        protected override void DrawAnnotation(Graphics graphics, Rectangle bounds, bool beforePlot)
        {
            // Hidden or invalid annotations draw nothing, including caption and arrow.
            if (!IsValid || !IsVisible)
                return;

            Size captionSize = new Size(Convert.ToInt32(CaptionSize.Width),
                Convert.ToInt32(CaptionSize.Height));
            ComplexRangeAnnotationDrawArgs complexRangeAnnotArgs =
                new ComplexRangeAnnotationDrawArgs(Object as ComplexRangeAnnotation,
                                ComplexRangeAnnotationPart.Range,ArrowHeadPoint, ArrowTailPoint,
                                CaptionBounds.Location, captionSize, CaptionAngle);

            ComponentDrawArgsInternal forFirePrePostDraw = new ComponentDrawArgsInternal(graphics, bounds, complexRangeAnnotArgs);
            
            // Each part gets its own pre-draw call, and a true result skips only that part. The
            // same args object is reused with Part changed, so handlers see one instance per draw
            // call.
            if (!InternalPreDraw(forFirePrePostDraw))//Draw range annotation
            {
                DrawRange(graphics, bounds, beforePlot);
                InternalPostDraw(forFirePrePostDraw);
            }
            complexRangeAnnotArgs.Part = ComplexRangeAnnotationPart.Arrow;
            if (!InternalPreDraw(forFirePrePostDraw))//Draw arrow annotation
            {
                DrawArrow(graphics, beforePlot);
                InternalPostDraw(forFirePrePostDraw);
            }
            complexRangeAnnotArgs.Part = ComplexRangeAnnotationPart.Caption;
            if (!InternalPreDraw(forFirePrePostDraw))//Draw caption annotation
            {
                    DrawCaption(graphics, beforePlot);
                    InternalPostDraw(forFirePrePostDraw);
            }
        }

        // Draws the filled-in shape of the annotation.
        private void DrawRange(Graphics graphics, Rectangle bounds, bool beforePlot)
        {
            // DrawAnnotation runs twice per paint, and the range is drawn in only one of those
            // passes, chosen by RangeZOrder.
            if ((!beforePlot && this.RangeZOrder == AnnotationZOrder.AbovePlot) ||
                (beforePlot && this.RangeZOrder == AnnotationZOrder.BelowPlot))
            {
                DrawRangeInternal(graphics, bounds);
            }
        }

        // Draws the filled-in shape of the range annotation.
        private void DrawRangeInternal(Graphics graphics, Rectangle bounds)
        {
            // These bounds serve only the brush. Edges at the Int16 limits are treated as
            // unbounded and replaced with the plot edges, so the brush geometry covers just the
            // visible part.
            Rectangle ellipseBounds = new Rectangle(this.RangeBounds.Location, this.RangeBounds.Size);

            int leftMost = ellipseBounds.Left;
            int rightMost = ellipseBounds.Right;
            int upperMost = ellipseBounds.Top;
            int bottomMost = ellipseBounds.Bottom;

            if (ellipseBounds.Left == Int16.MinValue) leftMost = bounds.Left;
            if (ellipseBounds.Top == Int16.MinValue) upperMost = bounds.Top;
            if (ellipseBounds.Right == Int16.MaxValue) rightMost = bounds.Right;
            if (ellipseBounds.Bottom == Int16.MaxValue) bottomMost = bounds.Bottom;

            ellipseBounds = new Rectangle(leftMost, upperMost, rightMost - leftMost, bottomMost - upperMost);
            using (Brush brush = RangeFillStyle.CreateValidBrush(this,
                    new FillStyleDrawArgs(ellipseBounds, RangeFillColor,
                    GraphicsInternal.GetFillStyleBackColor(RangeFillColor))))
            
            using (Pen pen = RangeLineStyle.CreateValidPen(this,
                     new LineStyleDrawArgs(RangeLineColor, RangeLineWidth)))
            {
                // The fill rectangle is expanded before filling, and the border is drawn on the
                // contracted rectangle.
                Rectangle boundingRectangle = new Rectangle(this.RangeBounds.Location, this.RangeBounds.Size);
                //Expand the range for anti-aliasing for smoothing
                boundingRectangle = RectangleInternal.Expand(boundingRectangle);
                graphics.FillRectangle(brush, boundingRectangle);
                // Now draw the border.
                boundingRectangle = RectangleInternal.Contract(boundingRectangle);
                graphics.DrawRectangle(pen, boundingRectangle);
            }
        }
        #endregion // AnnotationElement Methods

        #region IAnnotation Members

        private static PointF CalculateAlignmentPoint(object obj, Rectangle plotBounds, Rectangle boundsPoints, BoundsAlignment arrowHeadAlignment)
        {
            //Intersect the visible graph area to the rectangle bounds to keep the arrow alignment point within the graph.
            int xCoord = boundsPoints.X;
            int yCoord = boundsPoints.Y;
            int width = boundsPoints.Width;
            int height = boundsPoints.Height;
            
            // Clips the range to the plot. When the range lies wholly beyond one side, the width
            // becomes zero at the range's own edge. Example: range x 200..260 with plot 0..100
            // gives width 100 - 200 = -100, so x = 200 and width = 0.
            if (xCoord < plotBounds.X)
            {
                xCoord = plotBounds.X;
            }

            if (boundsPoints.Right > plotBounds.Right)
            {
                width = plotBounds.Right - xCoord;
                if (width < 0)
                {
                    xCoord = boundsPoints.Left;
                    width = 0;
                }
            }
            else
            {
                width = boundsPoints.Right - xCoord;
                if (width < 0)
                {
                    xCoord = boundsPoints.Right;
                    width = 0;
                }

            }

            // Same clipping for y as for x.
            if (yCoord < plotBounds.Y)
            {
                yCoord = plotBounds.Y;
            }

            if (boundsPoints.Bottom > plotBounds.Bottom)
            {
                height = plotBounds.Bottom - yCoord;
                if (height < 0)
                {
                    yCoord = boundsPoints.Top;
                    height = 0;
                }
            }
            else
            {
                height = boundsPoints.Bottom - yCoord;
                if (height < 0)
                {
                    yCoord = boundsPoints.Bottom;
                    height = 0;
                }
            }

            Rectangle boundedRect = new Rectangle(xCoord, yCoord, width, height);
            PointF centerPoint = PointF.Empty;
            // AutoAlignment centers on the plot area, not on the clipped range.
            if (arrowHeadAlignment is BoundsAlignment.AutoAlignment) //Keep attachment point for arrow at the center of the plot area.
                centerPoint = MathInternal.GetCenterPoint(plotBounds);
            else
                centerPoint = MathInternal.GetCenterPoint(boundedRect);

            AlignmentArgs alignmentArgs = new AlignmentArgs(boundedRect, centerPoint, SizeF.Empty, 0.0F, 0.0F);

            return arrowHeadAlignment.AdjustPosition(obj, alignmentArgs);
        }

        #endregion

        #endregion // Protected Methods
        #region Private Methods

        /// <summary>
        /// Copies all core properties from the current instance to
        /// the specified clone.
        /// </summary>
        /// <param name="clone">The clone.</param>
        /// <remarks>
        /// This copies any public property with a set accessor.
        /// </remarks>
        protected override void CopyTo(ControlElement clone)
        {
            base.CopyTo(clone);

            ComplexRangeAnnotationElement cryAnnotationElementClone = 
                clone as ComplexRangeAnnotationElement;
            // Only settings are copied. Bounds, visibility and the layout snapshot are rebuilt by
            // the clone's own layout.
            cryAnnotationElementClone.m_xRange = m_xRange;
            cryAnnotationElementClone.m_yRange = m_yRange;
            cryAnnotationElementClone.m_autoHide = m_autoHide;
            cryAnnotationElementClone.m_rangeFillColor = m_rangeFillColor;
            cryAnnotationElementClone.m_rangeFillStyle = m_rangeFillStyle;
            cryAnnotationElementClone.m_rangeLineColor = m_rangeLineColor;
            cryAnnotationElementClone.m_rangeLineStyle = m_rangeLineStyle;
            cryAnnotationElementClone.m_rangeLineWidth = m_rangeLineWidth;
            cryAnnotationElementClone.m_arrowHeadAlignment = m_arrowHeadAlignment;
            cryAnnotationElementClone.m_rangeZOrder = m_rangeZOrder;
        }

        #endregion // Private Methods
        #region Xml Serialization

        /// <summary>
        /// Returns <b>true</b> if a property has changed it's value from
        /// its default; otherwise, <b>false</b>. This method also allows you
        /// to customize serialization for a specific object instance.
        /// </summary>
        /// <param name="propertyKey">The propertyKey for the property that you want to
        /// serialize because of its value.</param>
        /// <returns><b>true</b> to serialize the property; otherwise, <b>false</b>.</returns>
        public override bool ShouldSerializeValue(object propertyKey)
        {
            if (propertyKey == PropertyXRange)
            {
                return (XRange != DefaultXRange);
            }
            else if (propertyKey == PropertyYRange)
            {
                return (YRange != DefaultYRange);
            }
            else if (propertyKey == PropertyAutoHide)
            {
                return (AutoHide != DefaultAutoHide);
            }
            else if (propertyKey == PropertyRangeFillColor)
            {
                return (RangeFillColor != DefaultRangeFillColor);
            }
            else if (propertyKey == PropertyRangeFillStyle)
            {
                // Styles are compared by reference, so only the default instance itself counts as
                // unchanged.
                return (!ReferenceEquals(RangeFillStyle, DefaultRangeFillStyle));
            }
            else if (propertyKey == PropertyRangeLineColor)
            {
                return (RangeLineColor != DefaultRangeLineColor);
            }
            else if (propertyKey == PropertyRangeLineStyle)
            {
                return (!ReferenceEquals(RangeLineStyle, DefaultRangeLineStyle));
            }
            else if (propertyKey == PropertyRangeLineWidth)
            {
                return (RangeLineWidth != DefaultRangeLineWidth);
            }
            else if (propertyKey == PropertyArrowHeadAlignment)
            {
                return (!ReferenceEquals(ArrowHeadAlignment, DefaultArrowHeadAlignment));
            }
            else if (propertyKey == PropertyRangeZOrder)
            {
                return (RangeZOrder != DefaultRangeZOrder);
            }
            return base.ShouldSerializeValue(propertyKey);
        }

        /// <summary>
        /// Resets the value of the specified property to its default
        /// value.
        /// </summary>
        /// <param name="propertyKey">The propertyKey for the property that you want to
        /// reset.</param>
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
                AutoHide = DefaultAutoHide;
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
                RangeLineWidth = DefaultRangeLineWidth;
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

        #endregion // Xml Serialization

    }
}
