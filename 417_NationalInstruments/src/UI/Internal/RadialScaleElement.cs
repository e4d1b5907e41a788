/*
 * Lays out and draws a circular scale. Data values map to angles along Arc, ticks and labels are
 * drawn around a spindle point, and screen points map back to values. FindLargestWidthAndHeight
 * measures label and tick extents, sets SpindlePoint and then ScaleBaseRadius (whose setter resets
 * the device domain to the arc length), runs Layout, and measures again with the laid-out label
 * sizes. DrawScale translates the Graphics to the spindle, so all tick and label geometry is
 * spindle-relative. It draws custom divisions before major ones so that major labels overlapping
 * custom labels can be skipped. Subclasses supply the spindle point, the radius and the tick
 * direction.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
    internal class RadialScaleElement : XAxisElement
    {
        #region Public Members

        ///<summary>Property name for the <see cref="Arc"/> key.</summary>
        public static readonly PropertyKey PropertyArc = new PropertyKey("Arc");

        private static readonly Arc DefaultArc = new Arc(165, -150);
        private static readonly RectangleF DefaultArcBounds = RectangleF.Empty;
        private static readonly PointF DefaultSpindlePoint = PointF.Empty;
        private static readonly Color DefaultTickColor = Color.Empty;
        private static readonly Color DefaultLabelColor = Color.Empty;

        #endregion

        #region Private Fields

        /// <summary>
        /// This is the gap between a tick's outer end and its label. The size calculations also add
        /// it into the padded tick length, so layout and drawing reserve the same space.
        /// </summary>
        private const int CustomLabelSpacing = 3;
        /// <summary>
        /// Caps how far custom-division labels may grow the scale's extent, at this multiple of the
        /// widest major label plus its tick and spacing.
        /// </summary>
        private const float AutoSizeFactor = 2f;
        /// <summary>
        /// This is the divisor used by the two-argument CalculateNumberOfLabelsToShow. Larger
        /// values give fewer labels.
        /// </summary>
        private const double LabelSpacingConstant = 1.5;
        private const bool GeneratesMetafile = false;
        /// <summary>
        /// CalculateRadius returns this when a distance is zero or negative, so a radius derived
        /// there is never below 1.
        /// </summary>
        private const float DefaultControlRadius = 1.0f;
        private const float DefaultRadius = 0.0f;

        private Arc m_arc;
        private float m_controlRadius;
        private float m_scaleInnerRadius = 1.0f;
        /// <summary>
        /// m_largestDivisionWidth and m_largestDivisionHeight hold the label extent plus the padded
        /// tick length. m_labelWidth and m_labelHeight hold the label alone. All four are reset and
        /// rebuilt by FindLargestWidthAndHeight.
        /// </summary>
        private float m_largestDivisionWidth;
        private float m_labelWidth;
        private float m_largestDivisionHeight;
        private float m_labelHeight;
        /// <summary>
        /// This is the major tick length plus CustomLabelSpacing when major labels are visible. It
        /// is overwritten on each major-division size pass.
        /// </summary>
        private float m_paddedTickLength;
        /// <summary>
        /// Ticks start at this radius from the spindle, and the base line is drawn near it. Set it
        /// through ScaleBaseRadius so the device domain stays in step.
        /// </summary>
        private float m_scaleBaseRadius;
        private RectangleF m_arcBounds;
        /// <summary>
        /// The spindle point is in control coordinates. Drawing translates to it, and edit-range
        /// and pointer results add it back.
        /// </summary>
        private PointF m_spindlePoint;

        /// <summary>
        /// One pen and one brush are shared by all divisions. Their color and width are overwritten
        /// before each tick or label is drawn.
        /// </summary>
        private Pen m_tickPen;
        private SolidBrush m_labelBrush;

        #endregion

        public RadialScaleElement(object obj) : base(obj)
        {
            // Defaults, including the InteractionMode assignment, are applied between
            // BeginEventLock and EndEventLock on Events, which the scope's disposal calls.
            using (GenericScope scope = GenericScope.CreateEventLockScope(Events))
            {
                m_arc = DefaultArc;
                m_arcBounds = DefaultArcBounds;
                m_spindlePoint = DefaultSpindlePoint;
                m_largestDivisionWidth = DefaultRadius;
                m_labelWidth = DefaultRadius;
                m_largestDivisionHeight = DefaultRadius;
                m_labelHeight = DefaultRadius;
                m_scaleBaseRadius = DefaultRadius;
                m_controlRadius = DefaultControlRadius;
                m_tickPen = new Pen(DefaultTickColor);
                m_labelBrush = new SolidBrush(DefaultLabelColor);

                InteractionMode = ScaleInteractionMode.EditRange;
            }
        }

        #region Public Overridden Members
        
        public override ControlBroker Owner
        {
            get
            {
                // Owner is taken from the parent element, so it needs a non-null Parent.
                return Parent.Owner;
            }
        }

        #endregion

        private XInnerAxisElement InnerElement
        {
            get
            {
                return InnerAxisTop;
            }
        }

        /// <summary>
        /// Utility Pen for drawing tick marks
        /// </summary>
        protected Pen TickPen
        {
            get
            {
                return m_tickPen;
            }
        }

        protected SolidBrush LabelBrush
        {
            get
            {
                return m_labelBrush;
            }
        }

        #region Public Members

        /// <summary>
        /// Gets or sets the arc of the radial scale element.
        /// </summary>
        public Arc Arc
        {
            get
            {
                return m_arc;
            }
            set
            {
                // Only a differing arc triggers a layout change and a property-changed notice. The
                // device domain is not recomputed here and changes only when ScaleBaseRadius is
                // next set.
                if (!m_arc.Equals(value))
                {
                    m_arc = value;
                    RaiseLayoutChanged(true);
                    OnPropertyChanged(PropertyArc);
                }
            }
        }
            
        #endregion

        #region Protected Members

        public PointF SpindlePoint
        {
            get
            {
                return m_spindlePoint;
            }
            set
            {
                m_spindlePoint = value;
            }
        }

        /// <summary>
        ///Gets or sets the scale's radius.
        /// </summary>
        public float ScaleBaseRadius
        {
            get
            {
                return m_scaleBaseRadius;
            }
            set
            {
                m_scaleBaseRadius = value;
                // The device domain becomes 0 to the arc length for this radius and the current
                // sweep. Set Arc before this, or the mapping uses the old sweep.
                double circumference = (float)MathInternal.GetCircumference(m_scaleBaseRadius, DeltaAngle);
                SetDeviceDomain(0, circumference);
            }
        }

        /// <summary>
        ///Gets or sets the radius of the enclosing Radial object.
        /// </summary>
        public float ControlRadius
        {
            get
            {
                return m_controlRadius;
            }
            set
            {
                m_controlRadius = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the inner radius of the gauge. This is expressed
        /// as a percentage of the outer radius, and can range from 0 to 1.
        /// </summary>
        public float ScaleInnerRadius
        {
            get
            {
                return m_scaleInnerRadius;   
            }
            set
            {
                m_scaleInnerRadius = value;
            }
        }

        /// <summary>
        /// Gets the change in angle we are currently using to map data
        /// </summary>
        protected float DeltaAngle
        {
            get
            {
                // This is the sweep's magnitude only. The direction comes from IsClockwiseSweep.
                return Math.Abs(Arc.SweepAngle);
            }
        }

        protected float LargestDivisionWidth
        {
            get
            {
                return m_largestDivisionWidth;
            }
        }

        public float LabelWidth
        {
            get
            {
                return m_labelWidth;
            }
        }

        public float LargestDivisionHeight
        {
            get
            {
                return m_largestDivisionHeight;
            }
        }

        protected float LabelHeight
        {
            get
            {
                return m_labelHeight;
            }
        }

        /// <summary>
        /// Gets and sets draw arc bounds.
        /// </summary>
        protected RectangleF DrawArcBounds
        {
            get
            {
                return m_arcBounds;
            }
            set
            {
                m_arcBounds = value;
            }
        }

        protected float PaddedTickLength
        {
            get
            {
                return m_paddedTickLength;
            }
        }

        #endregion

        internal virtual bool IsTickOutsideArc
        {
            get
            {
                return true;
            }
        }

        protected bool IsClockwiseSweep
        {
            get
            {
                // A negative or zero sweep counts as clockwise, so data angles decrease from the
                // start angle.
                return (Arc.SweepAngle <= 0);
            }
        }

        public virtual int BaseLineWidthInternal
        {
            get
            {
                return _baseLineWidthInternal;
            }
            set
            {
                // A new width is taken only when it differs from the current one and does not
                // exceed _baseLineWidth. An accepted value of zero or less becomes 1. With
                // _baseLineWidth 3: setting 5 is ignored, 2 is stored, and 0 stores 1.
                if ((_baseLineWidthInternal != value) && (_baseLineWidth >= value))
                {
                    if( value > 0 )
					{
                        _baseLineWidthInternal = value;
						return;
					}
                    _baseLineWidthInternal = 1;
                }
            }
        }

        #region Private Helper Functions

        /// <summary>
        /// Returns the degrees travelled from startAngle to angle in the given direction. Only
        /// angle is normalized. For start 165 clockwise, angle 100 gives 65 and angle 200 gives
        /// 360-35=325. For counterclockwise, angle 100 gives 360-65=295.
        /// </summary>
        protected static float GetSweep(float startAngle, float angle, bool clockWise)
        {
            angle = (float)MathInternal.NormalizeAngle(angle);
            float sweep;
            if(clockWise)
            {
                if(angle <= startAngle)
                {
                    sweep = startAngle - angle;
                }
                else
                {
                    sweep = 360 - (angle - startAngle);
                }
            }
            else
            {
                if(angle >= startAngle)
                {
                    sweep = angle - startAngle;
                }
                else
                {
                    sweep = 360 - (startAngle - angle);
                }
            }
            return sweep;
        }

        /// <summary>
        /// Converts Polar to Cartesian, flipping Y axis as required.
        /// </summary>
        static PointF PolarToCartesian(double radius, double angle)
        {
            PointF cartesianPoint = MathInternal.PolarToCartesian(radius, angle);
            // Invert Y
            cartesianPoint.Y = -1 * cartesianPoint.Y;
            return cartesianPoint;
        }

        /// <summary>
        /// Generic function to calculate the angle for a given point on a circle,
        /// traveling along the arc given by m_arc.StartAngle and m_Arc.SweepAngle.
        /// </summary>
        private double CalculateAngleFromLinearValue(double linearValue)
        {
            // Converts arc length to degrees as a fraction of the full circumference, negated for
            // clockwise sweeps and offset by the start angle. With radius 100 (circumference about
            // 628.3), a linear value of 157.1 is 90°. Clockwise from start 165, that gives 75. The
            // result is not normalized.
            double deviceStart = this.Arc.StartAngle;
            double circumference = 2 * Math.PI * ScaleBaseRadius;
            double deviceAngle = 360 * (IsClockwiseSweep ? -1 : 1) * (linearValue / circumference);
            double angle = deviceAngle + deviceStart;
            return angle;
        }

        /// <summary>
        /// Main scale layout algorithm. Maps the value from data domain to Device Domain using
        /// (angle - deviceStart) /deltaAngle = (value - startValue)/deltaValue ),
        /// </summary>
        /// <param name="value">Value to map</param>
        /// <returns>Mapped Angle in Degrees</returns>
        private double CalculateAngle(double value)
        {
            // Log scales adjust the value first. It is then mapped from the data domain to the
            // device domain (0 to the arc length) before being turned into an angle.
            value = ScaleElement.CalculateAdjustedValueForLogCase(value, this);
            double linearValue = DataDomain.Map(value, DeviceDomain);
            return CalculateAngleFromLinearValue(linearValue);
        }

        private void CalculateDivisionLineGeometry(
            double scaleValue,
            ScaleElement.DivisionBase division,
            out double angle,
            out PointF tickStart,
            out PointF tickEnd,
            out float outermostRadius)
        {
            // A hidden tick has zero length, so tickStart equals tickEnd and outermostRadius is
            // the base radius. The label is still placed from there.
            float tickLength = 0f;
            if (division.TickVisible)
            {
                tickLength = division.TickLength;
            }
            angle = CalculateAngle(scaleValue);
            tickStart = PolarToCartesian(ScaleBaseRadius, angle);
            
            // Outward ticks end beyond the base radius. Inward ticks, as in the gauge, end inside
            // it. All points are relative to the spindle.
            if (IsTickOutsideArc)
            {
                outermostRadius = ScaleBaseRadius + tickLength;
            }
            else
            {
                outermostRadius = ScaleBaseRadius - tickLength;
            }

            tickEnd = PolarToCartesian(outermostRadius, angle);
        }

        private PointF CalculateLabelGeometry(double angle, SizeF labelSize, float outermostRadius)
        {
            // The label's centre is pushed past the tick end by the spacing plus a size- and
            // angle-dependent hypotenuse. It moves outward or inward to match the tick direction.
            double distance = MathInternal.GetLabelHypotenuse(labelSize, angle);
            if (IsTickOutsideArc)
            {
                distance = outermostRadius + CustomLabelSpacing + distance;
            }
            else
            {
                distance = outermostRadius - CustomLabelSpacing - distance;
            }
            PointF origin = PolarToCartesian(distance, angle);
            // The reference point sits just past the tick end. ValidateCoordinatesForText snaps a
            // label's near edge to it when the centred placement is rejected.
            PointF referencePoint = PolarToCartesian(
                (IsTickOutsideArc ? outermostRadius + CustomLabelSpacing : outermostRadius - CustomLabelSpacing),
                angle);
            Quadrant quadrant = MathInternal.GetQuadrant(angle);
            PointF newOrigin = ValidateCoordinatesForText(origin, Size.Round(labelSize), referencePoint, quadrant);
            return newOrigin;
        }

        /// <summary>
        /// The rectangle is spindle-relative, matching the rectangles used by DrawCustomDivisions.
        /// The label is placed as the drawing code places it, for overlap checks.
        /// </summary>
        public RectangleF GetMajorLabelRect(double tickValue, ScaleElement.DivisionBase division, SizeF labelSize)
        {
            PointF tickStart, tickEnd;
            double angle;
            float outermostRadius;
            CalculateDivisionLineGeometry(tickValue, division, out angle, out tickStart, out tickEnd, out outermostRadius);
            PointF origin = CalculateLabelGeometry(angle, labelSize, outermostRadius);
            return new RectangleF(origin, labelSize);
        }

        private void RenderText(Graphics g, AxisDrawingInfo datum, PointF origin)
        {
            // The label background is filled only when its color differs from the element's
            // BackColor. The brush is then recolored for the text.
            if (datum.Division.LabelBackColor != BackColor)
            {
                LabelBrush.Color = datum.Division.LabelBackColor;
                g.FillRectangle(
                    LabelBrush,
                    origin.X, origin.Y,
                    datum.LabelSize.Width, datum.LabelSize.Height);
            }
            LabelBrush.Color = datum.Division.LabelForeColor;
            g.DrawString(
                datum.LabelText,
                datum.Division.LabelFont,
                LabelBrush,
                origin);
        }

        protected GraphicsPath CreateBoundsPath()
        {
            // The circle has ScaleBaseRadius and is built around PointF.Empty, which is the
            // spindle in the translated drawing space.
            GraphicsPath boundsPath = new GraphicsPath();

            RectangleF rect = MathInternal.GetBoundingRectangle(PointF.Empty, ScaleBaseRadius);
            boundsPath.AddEllipse(rect);

            return boundsPath;
        }

        /// <summary>
        /// The base test ignores testPoint. A label passes only when its bounds do not touch the
        /// scale circle at all.
        /// </summary>
        protected virtual bool IsLabelPointOK(PointF testPoint, Rectangle labelBounds)
        {
            bool result = true;

            using (GraphicsPath boundsPath = CreateBoundsPath())
            {
                using (Region boundsRegion = new Region(boundsPath))
                {
                    result = !boundsRegion.IsVisible(labelBounds);
                }
            }

            return result;
        }

        private PointF ValidateCoordinatesForText(
            PointF origin,
            Size labelSize,
            PointF referencePoint,
            Quadrant quadrant)
        {
            PointF originValidated = PointF.Empty;
            // The label starts centred on origin. labelBounds is taken from this centred box and
            // is not changed by the later adjustments.
            PointF topLeft = new PointF(origin.X - labelSize.Width / 2, origin.Y - labelSize.Height / 2);
            Rectangle labelBounds = new Rectangle(Point.Round(topLeft), labelSize);

            // For inward ticks the quadrant is swapped before testing, so the test uses the
            // swapped quadrant's corner and fallback edge.
            if (!IsTickOutsideArc)
            {
                quadrant = MathInternal.SwapQuadrants(quadrant);
            }

            // Each quadrant tests a different corner of the centred box. On rejection the box
            // keeps its vertical centring and is moved horizontally: its left edge goes to
            // referencePoint.X in quadrants One and Four, and its right edge goes there in Two and
            // Three. For origin (50,-20) and size 20x10, the box starts at (40,-25) and quadrant
            // One tests (40,-15).
            switch (quadrant)
            {
                case Quadrant.One:
                    originValidated = new PointF(origin.X - labelSize.Width / 2, origin.Y + labelSize.Height / 2);
                    if (!IsLabelPointOK(originValidated, labelBounds))
                    {
                        topLeft = new PointF(referencePoint.X, origin.Y - labelSize.Height/2);
                    }
                    break;
                case Quadrant.Two:
                    originValidated = new PointF(origin.X + labelSize.Width / 2, origin.Y + labelSize.Height / 2);
                    if (!IsLabelPointOK(originValidated, labelBounds))
                    {
                        topLeft = new PointF(referencePoint.X - labelSize.Width, origin.Y - labelSize.Height / 2);
                    }
                    break;
                case Quadrant.Three:
                    originValidated = new PointF(origin.X + labelSize.Width / 2, origin.Y - labelSize.Height / 2);
                    if (!IsLabelPointOK(originValidated, labelBounds))
                    {
                        topLeft = new PointF(referencePoint.X - labelSize.Width, origin.Y - labelSize.Height / 2);
                    }
                    break;
                case Quadrant.Four:
                    originValidated = new PointF(origin.X - labelSize.Width / 2, origin.Y - labelSize.Height / 2);
                    if (!IsLabelPointOK(originValidated, labelBounds))
                    {
                        topLeft = new PointF(referencePoint.X, origin.Y - labelSize.Height / 2);
                    }
                    break;
            }
            // The return value is the label's top-left corner, not the tested corner.
            return topLeft;
        }

        private void DrawMajorDivisions(Graphics g, RectangleF[] rectangleFs)
        {
            // Hashtable enumeration order is not defined, so labels are drawn in no set order.
            IDictionaryEnumerator majorDivisionsTickEnum = ValueTable.MajorDivisionsHashTable.GetEnumerator();
            while (majorDivisionsTickEnum.MoveNext())
            {
                AxisDrawingInfo datum = (AxisDrawingInfo)majorDivisionsTickEnum.Value;

                PointF tickEnd, tickStart;
                double angle;
                float outermostRadius;
                CalculateDivisionLineGeometry(datum.TickValue, datum.Division, out angle, out tickStart, out tickEnd, out outermostRadius);

                if (datum.Division.TickVisible)
                {
                    TickPen.Color = datum.Division.TickColor;
                    TickPen.Width = datum.Division.LineWidth;
                    g.DrawLine(TickPen, tickStart, tickEnd);
                }
                if (datum.Division.LabelVisible)
                {
                    PointF origin = CalculateLabelGeometry(angle, datum.LabelSize, outermostRadius);
                    RectangleF labelBounds = new RectangleF(origin, datum.LabelSize);
                    // Only the label is skipped on overlap. Its tick has already been drawn. Both
                    // rectangle sets are spindle-relative, so they can be compared directly.
                    if (ScaleElement.LabelOverlapWithCustom(labelBounds, rectangleFs))
                        continue;
                    this.RenderText(g, datum, origin);
                }
            }
        }

        /// <summary>
        /// Draws custom divisions and returns the rectangles of the labels it drew. Major divisions
        /// use them to suppress clashing labels, so this must run first.
        /// </summary>
        private RectangleF[] DrawCustomDivisions(Graphics g)
        {
            ArrayList list = new ArrayList();
            IDictionaryEnumerator customDivisionsTickEnum = ValueTable.CustomDivisionsHashTable.GetEnumerator();
            while (customDivisionsTickEnum.MoveNext())
            {
                AxisDrawingInfo datum = (AxisDrawingInfo)customDivisionsTickEnum.Value;
                PointF tickEnd, tickStart;
                double angle;
                float outermostRadius;
                CalculateDivisionLineGeometry(datum.TickValue, datum.Division, out angle, out tickStart, out tickEnd, out outermostRadius);

                if (datum.Division.TickVisible)
                {
                    TickPen.Color = datum.Division.TickColor;
                    TickPen.Width = datum.Division.LineWidth;
                    g.DrawLine(TickPen, tickStart, tickEnd);
                }
                if (datum.Division.LabelVisible)
                {
                    PointF origin = CalculateLabelGeometry(angle, datum.LabelSize, outermostRadius);
                    this.RenderText(g, datum, origin);
                    list.Add(new RectangleF(origin, datum.LabelSize));
                }
            }
            RectangleF[] rectangleFs = (RectangleF[])list.ToArray(typeof(RectangleF));

            return rectangleFs;
        }

        /// <summary>
        /// Minor divisions get ticks only. Their labels are never drawn here.
        /// </summary>
        private void DrawMinorDivisions(Graphics g)
        {
            IDictionaryEnumerator minorDivisionsTickEnum = ValueTable.MinorDivisionsHashTable.GetEnumerator();
            while (minorDivisionsTickEnum.MoveNext())
            {
                AxisDrawingInfo drawingInfo = (AxisDrawingInfo)minorDivisionsTickEnum.Value;

                PointF tickEnd, tickStart;
                double angle;
                float outermostRadius;
                CalculateDivisionLineGeometry(drawingInfo.TickValue, drawingInfo.Division, out angle, out tickStart, out tickEnd, out outermostRadius);
                
                if (drawingInfo.Division.TickVisible)
                {
                    TickPen.Color = drawingInfo.Division.TickColor;
                    TickPen.Width = drawingInfo.Division.LineWidth;
                    g.DrawLine(TickPen, tickStart, tickEnd);
                }
            }
        }

        #endregion

        #region Public Functions

        public void DrawScale(Graphics g, Rectangle bounds)
        {
            // The translation is undone when this scope ends. The base line below is drawn
            // untranslated and uses SpindlePoint as its centre instead.
            using (GraphicsScope scope = GraphicsScope.CreateGenericStateScope(g))
            {
                g.TranslateTransform(m_spindlePoint.X, m_spindlePoint.Y);

                RectangleF[] rectangleFs = DrawCustomDivisions(g);
                DrawMajorDivisions(g, rectangleFs);
                DrawMinorDivisions(g); 
            }

            // Draw base line
            if (BaseLineVisible)
            {
                using (Pen pen = new Pen(BaseLineColor, BaseLineWidthInternal))
                {
                    float raddd = 0;
                    // The base line is pulled in by half its width, rounded up, when ticks point
                    // outward, and pushed out when they point inward, so it sits off the tick
                    // side. For radius 80 and width 3, ceil(1.5)=2 gives a radius of 78 outward or
                    // 82 inward.
                    if (IsTickOutsideArc)
                        raddd = ScaleBaseRadius - (float)Math.Ceiling((double)(BaseLineVisible ? BaseLineWidthInternal / 2.0 : 0));
                    else
                        raddd = ScaleBaseRadius + (float)Math.Ceiling((double)(BaseLineVisible ? BaseLineWidthInternal / 2.0 : 0));
                    DrawArcBounds = MathInternal.GetBoundingRectangle(SpindlePoint, raddd);
                    // Both angles are negated because GDI+ DrawArc measures degrees clockwise.
                    g.DrawArc(pen, DrawArcBounds, -Arc.StartAngle, -Arc.SweepAngle);
                }
            }
        }

        #region Layout Functions

        /// <summary>
        /// Keeps the smaller distance, or 1 if either is zero or negative. For example, (30,50)
        /// gives 30 and (-5,50) gives 1. This also combines two radii into one.
        /// </summary>
        protected static float CalculateRadius(float verticalDistance, float horizontalDistance)
        {
            if (verticalDistance <= 0 || horizontalDistance <= 0)
                return DefaultControlRadius;
            return Math.Min(verticalDistance, horizontalDistance);
        }

        protected static Point GetMiddleOrigin(Rectangle bounds)
        {
            // Integer division truncates, so a width of 101 puts the centre 50 pixels in.
            return new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
        }
        /// <summary>
        /// We have to try and fit the largest labels AND the ticks inside
        /// m_bounds. This function returns a size from the middle of m_bounds
        /// to the shortest distance from the sides of the rectangle.
        /// </summary>
        protected float GetMiddleRadius(Rectangle bounds, PointF spindlePoint)
        {
            // The largest label-and-tick extents are subtracted from each side first, so labels
            // fit inside the bounds. For bounds 0,0,200,200, spindle (100,100) and extents 20 by
            // 30, both sides give min(80,70)=70.
            float radiusOnLeft = CalculateRadius((spindlePoint.Y - bounds.Top - LargestDivisionHeight), (spindlePoint.X - bounds.Left - LargestDivisionWidth));
            float radiusOnRight = CalculateRadius((bounds.Bottom - spindlePoint.Y - LargestDivisionHeight), (bounds.Right - spindlePoint.X - LargestDivisionWidth));
            float radius = CalculateRadius(radiusOnLeft, radiusOnRight);
            return radius;
        }

        public float GetRadius(Rectangle bounds)
        {
            // Uses the stored SpindlePoint, so SpindlePoint must be set before this is called, as
            // FindLargestWidthAndHeight does.
            SpindlePointLocation spindlePointLocation = GetSpindlePointLocation();
            return GetRadiusFromSpindlePoint(bounds, SpindlePoint, spindlePointLocation);
        }

        public virtual float GetRadiusFromSpindlePoint(Rectangle bounds, PointF spindlePoint, SpindlePointLocation location)
        {
            return 0f;
        }

        public virtual PointF GetSpindlePoint(Rectangle bounds)
        {
            return PointF.Empty;
        }

        public virtual SpindlePointLocation GetSpindlePointLocation()
        {
            return SpindlePointLocation.Middle;
        }

        internal override void Layout(LayoutArgs layoutArgs)
        {
            base.Layout(layoutArgs);

            // The element takes the whole client rectangle. The inner axis is flagged as laying
            // out and laid out with an empty rectangle.
            Bounds = layoutArgs.ClientRectangle;

            //lock innerElement layout 
            InnerElement.IsLayingOut = true;
            //innerElement is not documented to allow good positioning, this is enough for sync for now.
            InnerElement.Layout(new LayoutArgs(layoutArgs.Graphics,Rectangle.Empty));
        }

        #endregion

        private void CalculateAndCreateEdges(EditRangeInfoCollection editRange, double tickValue, EditRangeValue dimension)
        {
            // No edge is added when there is no drawing info for the tick value.
            AxisDrawingInfo minMaxDrawingInfo = GetMinMaxDrawingInfo(tickValue);
            if (minMaxDrawingInfo == null)
                return;
            DivisionBase minMaxScaleDivision = minMaxDrawingInfo.Division;
            string edgeText;
            edgeText = GetEditRangeFormattedLabel(minMaxScaleDivision.LabelFormat.Mode, minMaxDrawingInfo.TickValue);
            RectangleF labelBounds = CalculateMajorTickXAndYValues(minMaxDrawingInfo);
            EditRangeInfo newEdge = new EditRangeInfo(
                edgeText,
                minMaxDrawingInfo.TickValue,
                Rectangle.Round(labelBounds),
                dimension,
                EditRangeMode,
                EditRangeNumericFormatMode,
                EditRangeDateTimeFormatMode,
                false,
                minMaxScaleDivision.LabelFont);
            editRange.Add(newEdge);
        }

        private RectangleF CalculateMajorTickXAndYValues(AxisDrawingInfo curr)
        {
            PointF tickStart, tickEnd; 
            double angle;
            float outermostRadius;
            CalculateDivisionLineGeometry(curr.TickValue, curr.Division, out angle, out tickStart, out tickEnd, out outermostRadius);
            PointF origin = CalculateLabelGeometry(angle, curr.LabelSize, outermostRadius);
            // Drawing geometry is spindle-relative, while edit-range rectangles are in control
            // coordinates, so the spindle offset is added here.
            origin = new PointF(origin.X + SpindlePoint.X, origin.Y + SpindlePoint.Y);
            return new RectangleF(origin, curr.LabelSize);
        }

        public void UpdateEditRangeData(EditRangeInfoCollection data)
        {
            // Edges are added only in EditRange mode while visible: the minimum first, then the
            // maximum.
            if (InteractionMode == ScaleInteractionMode.EditRange && Visible)
            {
                CalculateAndCreateEdges(data, MinDeviceTickValue, EditRangeValue.Minimum);
                CalculateAndCreateEdges(data, MaxDeviceTickValue, EditRangeValue.Maximum);
            }
        }

        public float GetScaleThickness()
        {
            if (LargestDivisionHeight > LargestDivisionWidth)
                return LargestDivisionHeight;
            return LargestDivisionWidth;
        }
        
        public float GetScaleThicknessWithBaseLine()
        {
            float scaleThickness = GetScaleThickness();
            float scaleThicknessWithBaseLine = scaleThickness;

            if (BaseLineVisible)
            {
                scaleThicknessWithBaseLine += BaseLineWidthInternal;
            }
            if (scaleThicknessWithBaseLine > ScaleBaseRadius + scaleThickness)
            {
                scaleThicknessWithBaseLine = ScaleBaseRadius + scaleThickness;
            }

            return scaleThicknessWithBaseLine;
        }

        public void MapValue(double value, out PointF pointerStart, out PointF pointerEnd)
        {
            // pointerStart is the spindle, and pointerEnd is the point on the base radius at the
            // value's angle. Both are in control coordinates.
            double angle = CalculateAngle(value);
            double radius = ScaleBaseRadius;

            PointF outerPoint = PolarToCartesian(radius, angle);
            PointF innerPoint = new PointF(SpindlePoint.X + outerPoint.X, SpindlePoint.Y + outerPoint.Y);
            pointerStart = SpindlePoint;
            pointerEnd = innerPoint;
        }

        public double InverseMapValue(float xValue, float yValue)
        {
            // Measures the point's angle around the spindle and the sweep from the start angle in
            // the scale's direction. A sweep equal to DeltaAngle falls into the outside branch.
            float angle = (float)DrawUtility.GetAngleAt(SpindlePoint, new PointF(xValue, yValue));
            float sweep = GetSweep(Arc.StartAngle, angle, IsClockwiseSweep);
            double value;

            if (sweep < DeltaAngle)
            {
                double distance = MathInternal.GetCircumference(ScaleBaseRadius, sweep);
                // Inside the arc, the sweep becomes an arc length, which maps back to a data value
                // clamped to Range.
                value = DeviceDomain.Map(distance, DataDomain);

                if (value < Range.Minimum)
                    value = Range.Minimum;
                else if (value > Range.Maximum)
                    value = Range.Maximum;
            }
            else
            {
                // Outside the arc, sweepLeft is the gap from the point forward to the start, and
                // sweepRight is the gap back to the end. The value snaps to the nearer end. For
                // gaps of 50 to the start and 10 to the end, the result is Range.Maximum.
                float sweepLeft = GetSweep(angle, Arc.StartAngle, IsClockwiseSweep);
                float sweepRight = GetSweep(angle, Arc.EndAngle, !IsClockwiseSweep);

                if (sweepLeft < sweepRight)
                    value = Range.Minimum;
                else
                    value = Range.Maximum;
            }

            return value;
        }

        /// <summary>
        /// Before we do layout we need to figure out what the longest strings
        /// are going to be. This is so we can determine the size of the inner
        /// rectangle
        /// </summary>
        public void FindLargestWidthAndHeight(LayoutArgs layoutArgs)
        {
            // All four extents are reset first. They stay zero when the element is not visible.
            Graphics g = layoutArgs.Graphics;
            m_largestDivisionWidth = 0.0f;
            m_labelWidth = 0.0f;
            m_largestDivisionHeight = 0.0f;
            m_labelHeight = 0.0f;

            if (Visible)
            {
                // The height comes from Range.Maximum's invariant text, and the width from the
                // widest formatted label between Minimum and Maximum.
                float maximumHeight = g.MeasureString(Range.Maximum.ToString(CultureInfo.InvariantCulture), ScaleMajorDivisions.LabelFont).Height;
                string maximumString = CalculateWidestFormattedString(g, ScaleMajorDivisions.LabelFormat, ScaleMajorDivisions.LabelFont, Range.Minimum, Range.Maximum);
                float maximumWidth = g.MeasureString(maximumString, ScaleMajorDivisions.LabelFont).Width;

                PerformSizeCalculations(g, maximumWidth, maximumHeight);

                // The spindle must come before the radius, because GetRadius reads SpindlePoint.
                // Setting the radius also resets the device domain that Layout uses.
                SpindlePoint = GetSpindlePoint(layoutArgs.ClientRectangle);
                ScaleBaseRadius = GetRadius(layoutArgs.ClientRectangle);

                Layout(layoutArgs);

                m_largestDivisionWidth = 0.0f;
                m_labelWidth = 0.0f;
                m_largestDivisionHeight = 0.0f;
                m_labelHeight = 0.0f;

                // After Layout, the extents are rebuilt from LargestLabelSize, the sizes the
                // laid-out labels actually need.
                PerformSizeCalculations(g, LargestLabelSize.Width, LargestLabelSize.Height);
            }
        }

        protected override void UpdateLargestLabelSize(SizeF labelSize, DivisionType divisionType)
        {
            // Custom labels do not feed the largest label size. Their extent is handled separately
            // in CalculateLargestTickValuesForCustomDivisions.
            if (divisionType != DivisionType.Custom)
                UpdateLabelSize(labelSize);
        }

        private void PerformSizeCalculations(Graphics g, float maximumWidth, float maximumHeight)
        {
            // Major extents are computed first, because the custom pass compares against them and
            // caps relative to major labels. Both extents are then raised to at least the minor
            // tick length.
            CalculateLargestTickValuesForMajorDivisions(g, maximumWidth, maximumHeight);
            CalculateLargestTickValuesForCustomDivisions(g);

            float newWidth = CalculatePaddedTickLength();
            if (newWidth > m_largestDivisionWidth)
            {
                m_largestDivisionWidth = newWidth;
            }

            if (newWidth > m_largestDivisionHeight)
            {
                m_largestDivisionHeight = newWidth;
            }
        }

        private float CalculatePaddedTickLength()
        {
            if (ScaleMinorDivisions.TickVisible)
            {
                // Only the minor tick length is returned, with no label spacing, since minor
                // divisions draw no labels.
                return ScaleMinorDivisions.TickLength;
            }
            return 0f;
        }

        private void CalculateLargestTickValuesForMajorDivisions(Graphics g, float maximumWidth, float maximumHeight)
        {
            float newHeight, newWidth;
            float paddedLargestTickLength = 0;

            if (ScaleMajorDivisions.TickVisible)
            {
                paddedLargestTickLength += ScaleMajorDivisions.TickLength;
            }

            // With labels, the extent is label plus tick plus spacing. For tick 8 and a 40x14
            // label, that is 51 by 25. Without labels, both extents are just the tick length and
            // the label sizes count as zero.
            if (ScaleMajorDivisions.LabelVisible)
            {
                paddedLargestTickLength += CustomLabelSpacing;
                newHeight = maximumHeight + paddedLargestTickLength;
                newWidth = maximumWidth + paddedLargestTickLength;
            }
            else
            {
                maximumHeight = 0;
                maximumWidth = 0;
                newHeight = paddedLargestTickLength;
                newWidth = paddedLargestTickLength;
            }

            // Each stored extent only grows here. m_paddedTickLength is always replaced.
            if (maximumWidth > m_labelWidth)
                m_labelWidth = maximumWidth;
            if (maximumHeight > m_labelHeight)
                m_labelHeight = maximumHeight;
            if (newHeight > m_largestDivisionHeight)
                m_largestDivisionHeight = newHeight;
            if (newWidth > m_largestDivisionWidth)
                m_largestDivisionWidth = newWidth;

            m_paddedTickLength = paddedLargestTickLength;
        }

        private void CalculateLargestTickValuesForCustomDivisions(Graphics g)
        {
            float customDiffY, labelHeight;
            float customDiffX, labelWidth;
            float customLargestY = 0;
            float customLargestX = 0;
            float customLargestYTick = 0;
            float customLargestXTick = 0;
            bool customVisible = false;

            foreach (ScaleElement.CustomDivision cust in CustomDivisions)
            {
                float paddedTickLength = 0;
                // Divisions outside Range are neither drawn nor measured.
                if (!Range.Contains(cust.Value))
                    continue;

                customVisible = true;
                if (cust.TickVisible)
                {
                    paddedTickLength = cust.TickLength;
                }
                if (cust.LabelVisible)
                {
                    paddedTickLength += CustomLabelSpacing;

                    string stringToMeasure = cust.Text;
                    if (cust.DisplayStyle == CustomDivisionDisplayStyle.ShowValue)
                        stringToMeasure = cust.LabelFormat.FormatDouble(cust.Value);

                    labelHeight = g.MeasureString(stringToMeasure, cust.LabelFont).Height;
                    customDiffY = labelHeight + paddedTickLength;
                    labelWidth = g.MeasureString(stringToMeasure, cust.LabelFont).Width;
                    customDiffX = labelWidth + paddedTickLength;
                }
                else
                {
                    labelHeight = 0.0f;
                    customDiffY = paddedTickLength;
                    labelWidth = 0.0f;
                    customDiffX = paddedTickLength;
                }

                // The tick-and-spacing part of the largest custom extent is kept so the label-only
                // size can be recovered after capping.
                if (customDiffY > customLargestY)
                {
                    customLargestY = customDiffY;
                    customLargestYTick = paddedTickLength;
                }

                if (customDiffX > customLargestX)
                {
                    customLargestX = customDiffX;
                    customLargestXTick = paddedTickLength;
                }
            }

            // A custom extent larger than the major extent is capped at AutoSizeFactor times the
            // widest major label plus the major tick length and spacing. For a major width of 40
            // and a tick of 8, the cap is 2×51=102, so a custom extent of 130 becomes 102 and the
            // label width becomes 102 minus its tick part.
            if (customVisible && customLargestX > m_largestDivisionWidth)
            {
                string stringWidest = CalculateWidestFormattedString(g, ScaleMajorDivisions.LabelFormat, ScaleMajorDivisions.LabelFont, Range.Minimum, Range.Maximum);
                float maximumWidth = g.MeasureString(stringWidest, ScaleMajorDivisions.LabelFont).Width;
                maximumWidth += ScaleMajorDivisions.TickLength + CustomLabelSpacing;

                float autoSizeLimit = AutoSizeFactor * maximumWidth;

                if (customLargestX < autoSizeLimit)
                    m_largestDivisionWidth = customLargestX;
                else
                    m_largestDivisionWidth = autoSizeLimit;

                labelWidth = m_largestDivisionWidth - customLargestXTick;
                if (labelWidth > m_labelWidth)
                {
                    m_labelWidth = labelWidth;
                }
            }

            if (customVisible && customLargestY > m_largestDivisionHeight)
            {
                string stringWidest = CalculateWidestFormattedString(g, ScaleMajorDivisions.LabelFormat, ScaleMajorDivisions.LabelFont, Range.Minimum, Range.Maximum);
                // The vertical cap uses the height of the widest major label string, the same
                // string the width cap uses.
                float maximumHeight = g.MeasureString(stringWidest, ScaleMajorDivisions.LabelFont).Height;
                maximumHeight += ScaleMajorDivisions.TickLength + CustomLabelSpacing;

                float autoSizeLimit = AutoSizeFactor * maximumHeight;

                if (customLargestY < autoSizeLimit)
                    m_largestDivisionHeight = customLargestY;
                else
                    m_largestDivisionHeight = autoSizeLimit;

                labelHeight = m_largestDivisionHeight - customLargestYTick;
                if (labelHeight > m_labelHeight)
                {
                    m_labelHeight = labelHeight;
                }
            }
        }

        #endregion


        #region Overridden object Implementation

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The pen and brush are disposed and set to null under a lock on this instance.
				// Drawing after Dispose(true) finds them null.
				lock (this)
				{
                    m_tickPen.Dispose();
                    m_tickPen = null;
                    m_labelBrush.Dispose();
                    m_labelBrush = null;
				}
			}
			base.Dispose(disposing);
		}
        #endregion

		#region Abstract Overrides

		protected override Color GetAmbientBackColor()
		{
			// Ambient back color, fore color and font all come from Parent, so Parent must be set
			// before these are read.
			return Parent.BackColor;
		}

		protected override Color GetAmbientForeColor()
		{
			return Parent.ForeColor;
		}

		protected override Font GetAmbientFont()
		{
			return Parent.Font;
		}
		#endregion
        #region Layout Utility Functions

        // Calculate the number of labels we should show along an axis given the specified delta and the average width of our labels
        // numberOfLabelsConstant can be adjusted to allow more or less labels
        protected double CalculateNumberOfLabelsToShow(Graphics graphics, double deviceDomainDelta, double numberOfLabelsConstant)
        {
            // The count is the absolute device delta over the average label width times the
            // constant. For a delta of 300, width 40 and constant 1.5, that gives 5. When the
            // average width is zero or less, the count stays 1.
            double numberOfLabelsToShow = 1;
            Size averageLabelBounds = CalculateAverageLabelBounds(graphics);
            if (averageLabelBounds.Width > 0)
            {
                numberOfLabelsToShow = Math.Abs(deviceDomainDelta / (averageLabelBounds.Width * numberOfLabelsConstant));
            }
            return numberOfLabelsToShow;
        }

        // Calculate the number of labels we should show along an axis given the specified delta and the average width of our labels
        // numberOfLabelsConstant is 1.5 for radial scales
        protected override double CalculateNumberOfLabelsToShow(Graphics graphics, double deviceDomainDelta)
        {
            double numberOfLabelsConstant = LabelSpacingConstant;
            return CalculateNumberOfLabelsToShow(graphics, deviceDomainDelta, numberOfLabelsConstant);
        }

        public override bool LabelOverlapsWithMinOrMaxLabel(
            double labelTopOrLeftPosition,
            double labelBottomOrRightPosition,
            double minimumLabelTopOrLeftPosition,
            double minimumLabelBottomOrRightPosition,
            double maximumLabelTopOrLeftPosition,
            double maximumLabelBottomOrRightPosition,
            double tickValue,
            DivisionBase division,
            SizeF labelSize,
            Graphics graphics)
        {
            // The position arguments are not used. Overlap is found by rebuilding the minimum,
            // maximum and candidate label rectangles from the arc geometry. The result is false
            // whenever major labels are hidden.
            if (!(ScaleMajorDivisions.LabelVisible))
                return false;

            SizeF minimumLabelSize = CalculateLabelInfo(Range.Minimum, ScaleMajorDivisions, graphics);
            RectangleF minimumLabelBounds = GetMajorLabelRect(Range.Minimum, ScaleMajorDivisions, minimumLabelSize);

            SizeF maximumLabelSize = CalculateLabelInfo(Range.Maximum, ScaleMajorDivisions, graphics);
            RectangleF maximumLabelBounds = GetMajorLabelRect(Range.Maximum, ScaleMajorDivisions, maximumLabelSize);

            RectangleF labelBounds = GetMajorLabelRect(tickValue, division, labelSize);

            return labelBounds.IntersectsWith(minimumLabelBounds) || labelBounds.IntersectsWith(maximumLabelBounds);
        }

        #endregion

        #region Overridden Division changes handlers for radial scale
        protected override void OnDivisionsChanged(object sender, ControlElementEventArgs e)
		{
			base.OnDivisionsChanged (sender, e);
			// Any division change also raises a layout change, because tick lengths and label
			// sizes feed the radius and spindle layout.
			OnLayoutChanged ();
		}
		#endregion
    }
}
