/*
 * Implements a one-dimensional numeric scale that can be drawn along any edge of a fill area by
 * delegating to two contained axis elements, one horizontal and one vertical, which always share
 * the scale's range, type, divisions and formatting. The Position property picks the active
 * orientation, which decides the axis that mapping, inverse mapping and division queries use, and
 * when the scale is visible it also shows only that axis. Four axis managers each hold one inner
 * axis (top and bottom from the horizontal element, left and right from the vertical one). Layout
 * computes their bounds and device domains from FillAreaBounds, and DrawScale then only draws
 * them. GetScaleReferenceBounds runs a trial layout against a client rectangle to find the area
 * left for the scale, then puts the saved axis state back.
 */
using System;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// A Linear scale element.
    /// </summary>
    internal class LinearScaleElement : ScaleElement
    {
        /// <summary>
        /// <see cref="LinearScaleElement.PropertyScalePosition"/>
        /// </summary>
        public static readonly PropertyKey PropertyScalePosition = new PropertyKey("ScalePosition");

        /// <summary>
        /// The fill area starts empty, so mapping and layout give degenerate results until
        /// FillAreaBounds is assigned.
        /// </summary>
        private static readonly Rectangle DefaultFillAreaBounds = Rectangle.Empty;
        private const NumericScalePosition DefaultPosition = NumericScalePosition.Left;
        private const ScaleInteractionMode DefaultInteractionMode = ScaleInteractionMode.EditRange;

        /// <summary>
        /// Read only through Position; changing it through the setter also recomputes
        /// m_linearOrientation and, when visible, the axes' visibility.
        /// </summary>
        private NumericScalePosition m_position;
        /// <summary>
        /// Derived from m_position by ComputeOrientationFromPosition. It selects which of the two
        /// contained axes GetDivisionData, MapValue, InverseMapValue and MapToDevice consult.
        /// </summary>
        private LinearOrientation m_linearOrientation;
        /// <summary>
        /// Supplies InnerAxisTop and InnerAxisBottom, and is the axis used while the orientation is
        /// horizontal.
        /// </summary>
        private XAxisElement m_horizontalAxis;
        /// <summary>
        /// Supplies InnerAxisLeft and InnerAxisRight, and is the axis used while the orientation is
        /// vertical.
        /// </summary>
        private YAxisElement m_verticalAxis;
        /// <summary>
        /// Each of the four managers wraps exactly one inner axis; Layout copies that inner axis's
        /// bounds into it and DrawScale draws it at those bounds.
        /// </summary>
        private XAxisManager m_topAxis;
        private XAxisManager m_bottomAxis;
        private YAxisManager m_leftAxis;
        private YAxisManager m_rightAxis;
        /// <summary>
        /// Pixel rectangle of the plotted area; Layout derives every axis bound and device domain
        /// from it, and MapValue uses its edges for pointer endpoints.
        /// </summary>
        private Rectangle m_fillAreaBounds;

        private enum LinearOrientation
        {
            Vertical,
            Horizontal
        }

        #region contained axis implementations

        /// <summary>
        /// Implementation of an <see cref="XAxisElement"/> that calculates an
        /// appropriate number of labels for a linear scale.
        /// </summary>
        private class LinearXAxisElement : XAxisElement
        {
            /// <summary>
            /// Divisor applied to the average label width: a larger factor leaves more room per
            /// label and so gives fewer labels along a horizontal axis.
            /// </summary>
            private const double DefaultNumberOfLabelsLeftRight = 1.5;

            public LinearXAxisElement(object obj) : base(obj)
            {
            }

            /// <summary>
            /// Estimates how many labels fit as the domain length divided by (average label width ×
            /// factor). For example, a 300 pixel domain with 40 pixel labels and factor 1.5 gives
            /// 300 / 60 = 5. Math.Abs keeps the count positive when the device domain runs from a
            /// larger to a smaller coordinate, and a zero label width falls back to one label
            /// instead of dividing by zero.
            /// </summary>
            private double CalculateIdealNumberOfLabelsToShow(Graphics graphics, double deviceDomainDelta, double scalePositionFactor)
            {
                double numberOfLabelsToShow = 1.0;

                Size averageLabelBounds = CalculateAverageLabelBounds(graphics);
                if (averageLabelBounds.Width > 0)
                {
                    numberOfLabelsToShow = Math.Abs(deviceDomainDelta / (((float) averageLabelBounds.Width) * scalePositionFactor));
                }

                return numberOfLabelsToShow;
            }

            /// <summary>
            /// Horizontal labels are spaced with the 1.5 factor, giving each label half its own
            /// width again as gap.
            /// </summary>
            protected override double CalculateNumberOfLabelsToShow(Graphics graphics, double deviceDomainDelta)
            {
                return CalculateIdealNumberOfLabelsToShow(graphics, deviceDomainDelta, DefaultNumberOfLabelsLeftRight);
            }
        }

        /// <summary>
        /// Implementation of a <see cref="YAxisElement"/> that calculates an
        /// appropriate number of labels for a linear scale.
        /// </summary>
        private class LinearYAxisElement : YAxisElement
        {
            /// <summary>
            /// Vertical labels use a factor of 1.0, so labels are packed edge to edge by height
            /// with no extra gap.
            /// </summary>
            private const double DefaultNumberOfLabelsTopBottom = 1.0;


            public LinearYAxisElement(object obj) : base(obj)
            {           
            }

            /// <summary>
            /// Same estimate as the horizontal variant but by label height: a 200 pixel domain with
            /// 20 pixel labels gives 200 / (20 × 1.0) = 10. A zero height keeps the default of one
            /// label.
            /// </summary>
            private double CalculateIdealNumberOfLabelsToShow(Graphics graphics, double deviceDomainDelta, double scalePositionFactor)
            {
                double numberOfLabelsToShow = 1.0;

                Size averageLabelBounds = CalculateAverageLabelBounds(graphics);
                if (averageLabelBounds.Height > 0) {
                    numberOfLabelsToShow = Math.Abs(deviceDomainDelta / (((float) averageLabelBounds.Height) * scalePositionFactor));
                }
                return numberOfLabelsToShow;
            }

            protected override double CalculateNumberOfLabelsToShow(Graphics graphics, double deviceDomainDelta)
            {
                return CalculateIdealNumberOfLabelsToShow(graphics, deviceDomainDelta, DefaultNumberOfLabelsTopBottom);
            }
        }

        #endregion

        /// <summary>
        /// Builds both contained axes and the four managers while the event lock scope from
        /// GenericScope is held; the scope is disposed when the using block ends.
        /// </summary>
        public LinearScaleElement(object obj) : base(obj)
        {
            using (GenericScope.CreateEventLockScope(this.Events))
            {
                // scale properties
                m_fillAreaBounds = DefaultFillAreaBounds;
                        
                // contained axis elements
                m_horizontalAxis = new LinearXAxisElement(obj);
                // Both axes start with this scale's own major and minor division settings, so
                // whichever becomes active draws the same divisions.
                m_horizontalAxis.SetMajorDivisions(this.ScaleMajorDivisions);
                m_horizontalAxis.SetMinorDivisions(this.ScaleMinorDivisions);
                m_horizontalAxis.InteractionMode = ScaleInteractionMode.EditRange;
                        
                // The vertical axis gets the same divisions and EditRange interaction mode as the
                // horizontal one, so switching Position between horizontal and vertical keeps
                // behaviour consistent.
                m_verticalAxis = new LinearYAxisElement(obj);
                m_verticalAxis.SetMajorDivisions(this.ScaleMajorDivisions);
                m_verticalAxis.SetMinorDivisions(this.ScaleMinorDivisions);
                m_verticalAxis.InteractionMode = ScaleInteractionMode.EditRange;
                        
                // The manager orientation must match the inner axis it receives; top and bottom
                // come from the horizontal element and left and right from the vertical one.
                m_topAxis = new XAxisManager(XAxisManagerOrientation.Top);
                m_topAxis.Children.Add(this.InnerAxisTop);
                m_bottomAxis = new XAxisManager(XAxisManagerOrientation.Bottom);
                m_bottomAxis.Children.Add(this.InnerAxisBottom);
                m_leftAxis = new YAxisManager(YAxisManagerOrientation.Left);
                m_leftAxis.Children.Add(this.InnerAxisLeft);
                m_rightAxis = new YAxisManager(YAxisManagerOrientation.Right);
                m_rightAxis.Children.Add(this.InnerAxisRight);

                // must do after contained axis elements are instantiated
                this.Position = DefaultPosition;
            }
        }

        #region Properties

        /// <summary>
        /// The four inner-axis properties reach into the contained axes rather than holding their
        /// own fields, so bounds set through them land on the axis objects the managers also hold.
        /// </summary>
        private InnerAxisElement InnerAxisLeft
        {
            get { return m_verticalAxis.InnerAxisLeft; }
        }
        private InnerAxisElement InnerAxisRight
        {
            get { return m_verticalAxis.InnerAxisRight; }
        }
        private InnerAxisElement InnerAxisBottom
        {
            get { return m_horizontalAxis.InnerAxisBottom; }
        }
        private InnerAxisElement InnerAxisTop
        {
            get { return m_horizontalAxis.InnerAxisTop; }
        }

        /// <summary>
        /// Holds the plotted area's rectangle. Setting it does not raise a layout or property
        /// change; the new value takes effect at the next Layout or mapping call.
        /// </summary>
        public Rectangle FillAreaBounds
        {
            get
            {
                return m_fillAreaBounds;
            }
            set
            {
                if (m_fillAreaBounds != value)
                {
                    // The stored rectangle is the result of RectangleInternal.NormalizeSize
                    // applied to the assigned value, not the value itself.
                    m_fillAreaBounds = RectangleInternal.NormalizeSize(value);
                }
            }
        }

        /// <summary>
        /// Setting a value equal to the current one does nothing. Otherwise orientation is
        /// recomputed first because SetPosition and later layout depend on it.
        /// </summary>
        public NumericScalePosition Position
        {
            get
            {
                return m_position;
            }
            set
            {
                if (m_position != value)
                {
                    m_position = value;
                    ComputeOrientationFromPosition();
                    // Visibility of the contained axes is only rearranged when the scale is
                    // currently visible; a hidden scale keeps both axes hidden and only their
                    // Position is updated.
                    SetPosition(Visible);
                    RaiseLayoutChanged(true);
                    OnPropertyChanged(PropertyScalePosition);
                }
            }
        }

        /// <summary>
        /// Showing the scale shows only the axis matching Position, while hiding it hides both
        /// axes; the base value is stored after the axes are updated in either case.
        /// </summary>
        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                if (value)
                {
                    SetPosition(value);
                }
                else
                {
                    m_horizontalAxis.Visible = value;
                    m_verticalAxis.Visible = value;
                }
                base.Visible = value;
            }
        }

        /// <summary>
        /// Inversion is applied to both axes so switching orientation later keeps the same
        /// direction. An appearance change is raised here only while the scale is hidden.
        /// </summary>
        public override bool Inverted
        { 
            get
            {
                return base.Inverted;
            }
            set
            {
                m_horizontalAxis.Inverted = value;
                m_verticalAxis.Inverted = value;
                base.Inverted = value;
                if (!this.Visible)
                {
                    RaiseAppearanceChanged();
                }
            }
        }

       /// <summary>
       /// This setter and the ones after it follow the same pattern: the value goes to both
       /// contained axes and then to the base, so the two axes never disagree when Position
       /// switches orientation.
       /// </summary>
       public override bool AutoSpacing
        { 
            get
            {
                return base.AutoSpacing;
            }
            set
            {
                m_horizontalAxis.AutoSpacing = value;
                m_verticalAxis.AutoSpacing = value;
                base.AutoSpacing = value;
            }
        }

        /// <summary>
        /// Both axes share the range, which is why mapping can use either axis's DataDomain
        /// depending only on orientation.
        /// </summary>
        public override Range Range
        {
            get
            {
                return base.Range;
            }
            set
            {
                m_horizontalAxis.Range = value;
                m_verticalAxis.Range = value;
                base.Range = value;
            }
        }

        /// <summary>
        /// The log base reaches both axes; MapToDevice relies on the active axis when adjusting
        /// values for the logarithmic case.
        /// </summary>
        public override double LogBase
        {
            get { return base.LogBase; }
            set
            {
                m_horizontalAxis.LogBase = value;
                m_verticalAxis.LogBase = value;
                base.LogBase = value;
            }
        }

        /// <summary>
        /// The scale type is shared by both axes so linear or logarithmic mapping stays identical
        /// across orientations.
        /// </summary>
        public override ScaleType ScaleType
        {
            get { return base.ScaleType; }
            set
            {
                m_horizontalAxis.ScaleType = value;
                m_verticalAxis.ScaleType = value;
                base.ScaleType = value;
            }
        }

        public override bool BaseLineVisible
        { 
            get
            {
                return base.BaseLineVisible;
            }
            set
            {
                m_horizontalAxis.BaseLineVisible = value;
                m_verticalAxis.BaseLineVisible = value;
                base.BaseLineVisible = value;
            }
        }

        public override Color BaseLineColor
        {
            get
            {
                return base.BaseLineColor;
            }
            set
            {
                m_horizontalAxis.BaseLineColor = value;
                m_verticalAxis.BaseLineColor = value;
                base.BaseLineColor = value;
            }
        }

        public override int BaseLineWidth
        { 
            get
            {
                return base.BaseLineWidth;
            }
            set
            {
                m_horizontalAxis.BaseLineWidth = value;
                m_verticalAxis.BaseLineWidth = value;
                base.BaseLineWidth = value;
            }
        }

        /// <summary>
        /// The edit-range formats are shared so the edit data gathered by UpdateEditRangeData from
        /// either axis pair formats values the same way.
        /// </summary>
        public override NumericFormatMode EditRangeNumericFormatMode
        {
            get
            {
                return base.EditRangeNumericFormatMode;
            }
            set
            {
                m_horizontalAxis.EditRangeNumericFormatMode = value;
                m_verticalAxis.EditRangeNumericFormatMode = value;
                base.EditRangeNumericFormatMode = value;
            }
        }

        public override DateTimeFormatMode EditRangeDateTimeFormatMode
        {
            get
            {
                return base.EditRangeDateTimeFormatMode;
            }
            set
            {
                m_horizontalAxis.EditRangeDateTimeFormatMode = value;
                m_verticalAxis.EditRangeDateTimeFormatMode = value;
                base.EditRangeDateTimeFormatMode = value;
            }
        }

        public override FormatString EditRangeElapsedTimeFormat
        {
            get
            {
                return base.EditRangeElapsedTimeFormat;
            }
            set
            {
                m_horizontalAxis.EditRangeElapsedTimeFormat = value;
                m_verticalAxis.EditRangeElapsedTimeFormat = value;
                base.EditRangeElapsedTimeFormat = value;
            }
        }



        #endregion

        #region implementation

        // the position-specific visibility and orientation are separate so 
        // getting and setting are straightforward
        private void SetPosition(bool setElementVisibility)
        {
            // With setElementVisibility false only the active axis's Position changes. A
            // NumericScalePosition value not listed here leaves both axes untouched.
            switch (Position)
            {
                case NumericScalePosition.Bottom:
                    // The inactive axis is hidden before the active one is shown, so at most one
                    // contained axis is visible once each branch ends.
                    if (setElementVisibility)
                    {
                        m_verticalAxis.Visible = false;
                        m_horizontalAxis.Visible = true;
                    }
                    m_horizontalAxis.Position = XAxisPosition.Bottom;
                    break;
                case NumericScalePosition.Top:
                    if (setElementVisibility)
                    {
                        m_verticalAxis.Visible = false;
                        m_horizontalAxis.Visible = true;
                    }
                    m_horizontalAxis.Position = XAxisPosition.Top;
                    break;
                case NumericScalePosition.TopBottom:
                    if (setElementVisibility)
                    {
                        m_verticalAxis.Visible = false;
                        m_horizontalAxis.Visible = true;
                    }
                    m_horizontalAxis.Position = XAxisPosition.TopBottom;
                    break;
                case NumericScalePosition.Left:
                    if (setElementVisibility)
                    {
                        m_horizontalAxis.Visible = false;
                        m_verticalAxis.Visible = true;
                    }
                    m_verticalAxis.Position = YAxisPosition.Left;
                    break;
                case NumericScalePosition.Right:
                    if (setElementVisibility)
                    {
                        m_horizontalAxis.Visible = false;
                        m_verticalAxis.Visible = true;
                    }
                    m_verticalAxis.Position = YAxisPosition.Right;
                    break;
                case NumericScalePosition.LeftRight:
                    if (setElementVisibility)
                    {
                        m_horizontalAxis.Visible = false;
                        m_verticalAxis.Visible = true;
                    }
                    m_verticalAxis.Position = YAxisPosition.LeftRight;
                    break;
            }
        }

        // the position-specific visibility and orientation are separate, so
        // we only adjust the orientation here (consistent with setter)
        private void ComputeOrientationFromPosition()
        {
            // Top, Bottom and TopBottom mean horizontal; Left, Right and LeftRight mean vertical.
            // Any other value keeps the previous orientation.
            switch (Position)
            {
                case NumericScalePosition.Bottom:
                case NumericScalePosition.Top:
                case NumericScalePosition.TopBottom:
                    m_linearOrientation = LinearOrientation.Horizontal;
                    break;

                case NumericScalePosition.Left:
                case NumericScalePosition.Right:
                case NumericScalePosition.LeftRight:
                    m_linearOrientation = LinearOrientation.Vertical;
                    break;
            }
        }

        /// <summary>
        /// Division data always comes from the axis of the current orientation; the empty array is
        /// returned only if the orientation holds neither enum value.
        /// </summary>
        public override double[] GetDivisionData()
        {
            switch (m_linearOrientation)
            {
                case LinearOrientation.Vertical:
                    return m_verticalAxis.GetDivisionData();
                case LinearOrientation.Horizontal:
                    return m_horizontalAxis.GetDivisionData();
                default:
                    return new double[0];
            }
        }

        /// <summary>
        /// Calculates the scale's exact bounds.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="fillAreaBounds">The fill area bounds.</param>
        /// <param name="leftOrTopBounds">The left or top bounds.</param>
        /// <param name="rightOrBottomBounds">The right or bottom bounds.</param>
        public void CalculateScaleBounds(Graphics graphics, Rectangle fillAreaBounds, out Rectangle leftOrTopBounds, out Rectangle rightOrBottomBounds)
        {
            // Both outputs start empty, so a one-sided position leaves the other side empty:
            // Right, for example, gives an empty leftOrTopBounds and the right inner axis bounds
            // in rightOrBottomBounds.
            leftOrTopBounds = Rectangle.Empty;
            rightOrBottomBounds = Rectangle.Empty;

            switch(Position) 
            {
                case NumericScalePosition.Left:
                    leftOrTopBounds = GetScaleBounds(graphics, fillAreaBounds, YAxisPosition.Left);
                    break;
                case NumericScalePosition.Right:
                    rightOrBottomBounds = GetScaleBounds(graphics, fillAreaBounds, YAxisPosition.Right);
                    break;
                case NumericScalePosition.LeftRight:
                    leftOrTopBounds = GetScaleBounds(graphics, fillAreaBounds, YAxisPosition.Left);
                    rightOrBottomBounds = GetScaleBounds(graphics, fillAreaBounds, YAxisPosition.Right);
                    break;
                case NumericScalePosition.Top:
                    leftOrTopBounds = GetScaleBounds(graphics, fillAreaBounds, XAxisPosition.Top);
                    break;
                case NumericScalePosition.Bottom:
                    rightOrBottomBounds = GetScaleBounds(graphics, fillAreaBounds, XAxisPosition.Bottom);
                    break;
                case NumericScalePosition.TopBottom:
                    leftOrTopBounds = GetScaleBounds(graphics, fillAreaBounds, XAxisPosition.Top);
                    rightOrBottomBounds = GetScaleBounds(graphics, fillAreaBounds, XAxisPosition.Bottom);
                    break;
            }
        }

        /// <summary>
        /// Returns the inner axis bounds last stored by Layout; it does no measuring. Any position
        /// other than Bottom, including TopBottom, yields the top bounds.
        /// </summary>
        private Rectangle GetScaleBounds(Graphics graphics, Rectangle bounds, XAxisPosition position)
        {
            if (position == XAxisPosition.Bottom)
            {
                return this.InnerAxisBottom.Bounds;
            }
            else
            {
                return this.InnerAxisTop.Bounds;
            }
        }

        /// <summary>
        /// Like the horizontal overload, it returns cached bounds; any position other than Right,
        /// including LeftRight, yields the left bounds.
        /// </summary>
        private Rectangle GetScaleBounds(Graphics graphics, Rectangle bounds, YAxisPosition position)
        {
            if (position == YAxisPosition.Right)
            {
                return this.InnerAxisRight.Bounds;
            }
            else
            {
                return this.InnerAxisLeft.Bounds;
            }
        }

        /// <summary>
        /// Calculates the scale's outer bounds in the specified position.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="bounds">The bounds.</param>
        /// <param name="position">The position.</param>
        public Rectangle GetScaleBounds(Graphics graphics, Rectangle bounds, NumericScalePosition position)
        {
            // Reads the bounds of the matching manager as set by Layout; TopBottom and LeftRight
            // match no case and give an empty rectangle.
            Rectangle result = Rectangle.Empty;

            switch (position)
            {
                case NumericScalePosition.Left:
                    result = m_leftAxis.Bounds;
                    break;
                case NumericScalePosition.Right:
                    result = m_rightAxis.Bounds;
                    break;
                case NumericScalePosition.Top:
                    result = m_topAxis.Bounds;
                    break;
                case NumericScalePosition.Bottom:
                    result = m_bottomAxis.Bounds;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Computes a pointer <see cref="PointF"/> that represents the provided value plotted on this <see cref="LinearScaleElement"/>.
        /// </summary>
        /// <param name="value">A value that may or may not exist on this linear scale.</param>
        /// <param name="pointerStart">pointer start.</param>
        /// <param name="pointerEnd">pointer end.</param>
        public void MapValue(double value, out PointF pointerStart, out PointF pointerEnd)
        {
            // Builds a pointer line across the fill area at the mapped coordinate. For a fill area
            // at (10, 20) sized 100 × 50, a vertical scale value mapping to y = 40 gives (10, 40)
            // to (109, 40). A horizontal scale value mapping to x = 50 gives (50, 69) to (50, 20).
            // The "- 1" keeps the end on the last pixel inside the rectangle, whose Right and
            // Bottom lie one past it.
            float DeviceValue;

            switch (m_linearOrientation)
            {
                case LinearOrientation.Vertical:
                    DeviceValue = MapToDevice(value);
                    pointerStart = new PointF(FillAreaBounds.Left, DeviceValue);
                    pointerEnd = new PointF(FillAreaBounds.Right - 1, DeviceValue);
                    break;
                case LinearOrientation.Horizontal:
                    DeviceValue = MapToDevice(value);
                    pointerStart = new PointF(DeviceValue, FillAreaBounds.Bottom - 1);
                    pointerEnd = new PointF(DeviceValue, FillAreaBounds.Top);
                    break;
                default:
                    pointerEnd = PointF.Empty;
                    pointerStart = PointF.Empty;
                    break;
            }
        }

        /// <summary>
        /// Convert a device value to a 1D data value.
        /// </summary>
        /// <param name="xValue">The <see cref="float"/> to convert.</param>
        /// <param name="yValue">The <see cref="float"/> to convert.</param>
        public double InverseMapValue(float xValue, float yValue)
        {
            // Only the coordinate along the active orientation matters: y for vertical, x for
            // horizontal. It is mapped from the device domain back to the data domain and then
            // clamped to that domain.
            double pos;

            switch (m_linearOrientation)
            {
                case LinearOrientation.Vertical:
                    pos = m_verticalAxis.DeviceDomain.Map(yValue, m_verticalAxis.DataDomain);
                    pos = ValidatePositionValue(pos, m_verticalAxis);
                    break;
                case LinearOrientation.Horizontal:
                    pos = m_horizontalAxis.DeviceDomain.Map(xValue, m_horizontalAxis.DataDomain);
                    pos = ValidatePositionValue(pos, m_horizontalAxis);
                    break;
                default:
                    pos = 0.0;
                    break;
            }

            return pos;
        }

        /// <summary>
        /// Check the position validity of boundary.
        /// </summary>
        /// <param name="pos">The position.</param>
        /// <param name="axis">The axis.</param>
        private static double ValidatePositionValue(double pos, ScaleElement axis)
        {
            // Clamps pos into the axis data domain: with a domain of 0 to 10, 12 becomes 10 and -3
            // becomes 0. A NaN fails both comparisons and is returned unchanged.
            if (pos < axis.DataDomain.Start)
            {
                return axis.DataDomain.Start;
            }
            else if (pos > axis.DataDomain.End)
            {
                return axis.DataDomain.End;
            }

            return pos;
        }

        /// <summary>
        /// does layout of child elements in the <see cref="NationalInstruments.UI.ControlCore">graph</see>
        /// </summary>
        internal override void Layout(LayoutArgs layoutArgs)
        {
            // The base layout runs first, then the scale takes the whole client rectangle, while
            // the inner axes are sized from FillAreaBounds rather than from the client rectangle.
            base.Layout(layoutArgs);
            this.Bounds = layoutArgs.ClientRectangle;

            this.InnerAxisTop.Bounds = m_horizontalAxis.GetBounds(layoutArgs.Graphics, this.FillAreaBounds, XAxisPosition.Top);
            this.InnerAxisBottom.Bounds = m_horizontalAxis.GetBounds(layoutArgs.Graphics, this.FillAreaBounds, XAxisPosition.Bottom);
            this.InnerAxisLeft.Bounds = m_verticalAxis.GetBounds(layoutArgs.Graphics, this.FillAreaBounds, YAxisPosition.Left);
            this.InnerAxisRight.Bounds = m_verticalAxis.GetBounds(layoutArgs.Graphics, this.FillAreaBounds, YAxisPosition.Right);

            // Each manager gets a zero inset and exactly its inner axis's bounds, so the
            // rectangles that DrawScale and GetScaleBounds report match the inner axes.
            m_leftAxis.BoundsInset = 0;
            m_leftAxis.Bounds = this.InnerAxisLeft.Bounds;

            m_rightAxis.BoundsInset = 0;
            m_rightAxis.Bounds = this.InnerAxisRight.Bounds;

            m_topAxis.BoundsInset = 0;
            m_topAxis.Bounds = this.InnerAxisTop.Bounds;

            m_bottomAxis.BoundsInset = 0;
            m_bottomAxis.Bounds = this.InnerAxisBottom.Bounds;

            // For a fill area at (10, 20) sized 100 × 50, the bottom manager spans x 10 to 109 and
            // the left manager spans y 69 to 20. The left domain runs bottom to top, so larger
            // values map to smaller y and appear higher.
            m_bottomAxis.SetDeviceDomain(this.FillAreaBounds.Left,   this.FillAreaBounds.Right - 1); 
            m_leftAxis.SetDeviceDomain(this.FillAreaBounds.Bottom - 1, this.FillAreaBounds.Top);

            // update axis labels which are dependent upon final device domain values
            m_bottomAxis.Layout(layoutArgs);
            m_leftAxis.Layout(layoutArgs);
        }

        /// <summary>
        /// Appends edit-range entries from both inner axes of the active orientation, even for a
        /// one-sided position such as Top; existing entries in data are kept.
        /// </summary>
        public void UpdateEditRangeData(EditRangeInfoCollection data)
        {
            switch (this.Position)
            {
                case NumericScalePosition.Bottom:
                case NumericScalePosition.Top:
                case NumericScalePosition.TopBottom:
                    data.AddRange(this.InnerAxisTop.GetEditRangeData());
                    data.AddRange(this.InnerAxisBottom.GetEditRangeData());
                break;
                case NumericScalePosition.Left:
                case NumericScalePosition.Right:
                case NumericScalePosition.LeftRight:
                    data.AddRange(this.InnerAxisLeft.GetEditRangeData());
                    data.AddRange(this.InnerAxisRight.GetEditRangeData());
                break;
            }
        }

        /// <summary>
        /// Returns NaN if the orientation matches neither case. Otherwise the value is first
        /// adjusted for a logarithmic scale on the active axis, then mapped from data to device
        /// domain and rounded before conversion to float.
        /// </summary>
        protected float MapToDevice(double value)
        {
            float result = float.NaN;
            switch (m_linearOrientation)
            {
                case LinearOrientation.Vertical:
                    value = CalculateAdjustedValueForLogCase(value, m_verticalAxis);
                    result = Convert.ToSingle(MathInternal.Round(m_verticalAxis.DataDomain.Map(value, m_verticalAxis.DeviceDomain)));
                    break;
                case LinearOrientation.Horizontal:
                    value = CalculateAdjustedValueForLogCase(value, m_horizontalAxis);
                    result = Convert.ToSingle(MathInternal.Round(m_horizontalAxis.DataDomain.Map(value, m_horizontalAxis.DeviceDomain)));
                    break;
            }
            return result;
        }

        // redraws the contained axes without performing layout
        public void DrawScale(Graphics g, Rectangle bounds)
        {
            // Draws all four managers at their stored bounds without laying them out again, so
            // Layout must have run first for the bounds to be current.
            m_topAxis.DrawWithoutLayout(new ComponentDrawArgsInternal(g, m_topAxis.Bounds));
            m_bottomAxis.DrawWithoutLayout(new ComponentDrawArgsInternal(g, m_bottomAxis.Bounds));
            m_leftAxis.DrawWithoutLayout(new ComponentDrawArgsInternal(g, m_leftAxis.Bounds));
            m_rightAxis.DrawWithoutLayout(new ComponentDrawArgsInternal(g, m_rightAxis.Bounds));
        }

        /// <summary>
        /// Runs a trial layout inside clientRectangle to find the rectangle left for the scale
        /// after room is kept for axis labels. The inner axis bounds, value tables and device
        /// domains of both contained axes are saved here and put back before returning, because the
        /// trial steps below change them.
        /// </summary>
        public Rectangle GetScaleReferenceBounds(Graphics graphics, Rectangle clientRectangle)
        {
            Rectangle originalLeftBounds = this.InnerAxisLeft.Bounds;
            Rectangle originalRightBounds = this.InnerAxisRight.Bounds;
            Rectangle originalTopBounds = this.InnerAxisTop.Bounds;
            Rectangle originalBottomBounds = this.InnerAxisBottom.Bounds;

            ValueTableContainer originalValueTable = m_horizontalAxis.ValueTable.Clone();
            ValueTableContainer originalValueTable2 = m_verticalAxis.ValueTable.Clone();
            Domain originalDeviceDomain = m_horizontalAxis.DeviceDomain.Clone();
            Domain originalDeviceDomain2 = m_verticalAxis.DeviceDomain.Clone();
            LayoutArgs layoutArgs = new LayoutArgs(graphics, clientRectangle);
            Rectangle result = Rectangle.Empty;
            // All four insets are zero, so the device domains below are placed only by the axis
            // adjustments.
            BorderInset insetBorder = new BorderInset(0,0,0,0);

            // Half the label height at the corners is the minimum room kept above and below, so
            // corner labels of the vertical axis are not clipped.
            int labelHeight = ComputeTextHeight(layoutArgs.Graphics);

            int topDeviceDomainAdjustment;
            // Each horizontal adjustment is the larger of the manager's preferred height and half
            // the corner label height: a preferred height of 12 with a half label height of 8
            // gives 12, and a preferred height of 0 gives 8.
            int topAdjustment = ComputeHorizontalAxisAdjustment(m_topAxis, layoutArgs, labelHeight, out topDeviceDomainAdjustment);

            int bottomDeviceDomainAdjustment;
            int bottomAdjustment = ComputeHorizontalAxisAdjustment(m_bottomAxis, layoutArgs, labelHeight, out bottomDeviceDomainAdjustment);
            // The vertical extent is fixed before the widths are measured, so the left manager is
            // laid out with its final device domain first.
            LayoutHorizontalScales(layoutArgs, topAdjustment, bottomAdjustment, insetBorder.Top, insetBorder.Bottom);

            int leftAdjustment = ComputeVerticalAxisAdjustment(m_leftAxis, layoutArgs);
            int rightAdjustment = ComputeVerticalAxisAdjustment(m_rightAxis, layoutArgs);

            int widthAdjustment;
            int leftDeviceDomainAdjustment;
            int rightDeviceDomainAdjustment;
            // Left and right room are raised to at least half the widest edge label of the bottom
            // axis, so those labels fit past the ends of the horizontal domain.
            ComputeWidthAdjustment(layoutArgs, leftAdjustment, rightAdjustment, insetBorder.Left, insetBorder.Right, out widthAdjustment, out leftDeviceDomainAdjustment, out rightDeviceDomainAdjustment);
            LayoutVerticalScale(layoutArgs, leftDeviceDomainAdjustment, rightDeviceDomainAdjustment, insetBorder.Left, insetBorder.Right);

            // The result is the client rectangle shrunk by the adjustments computed above, and is
            // read before the saved state is put back.
            result = GetScaleRectangle(layoutArgs, leftDeviceDomainAdjustment, rightDeviceDomainAdjustment, topAdjustment, bottomAdjustment);

            this.InnerAxisLeft.Bounds = originalLeftBounds;
            this.InnerAxisRight.Bounds = originalRightBounds;
            this.InnerAxisTop.Bounds = originalTopBounds;
            this.InnerAxisBottom.Bounds = originalBottomBounds;
            
            m_horizontalAxis.ValueTable = originalValueTable;
            m_verticalAxis.ValueTable = originalValueTable2;
            m_horizontalAxis.DeviceDomain = originalDeviceDomain;
            m_verticalAxis.DeviceDomain = originalDeviceDomain2;

            return result;
        }

        // Compute LayoutManager values.
        private int ComputeTextHeight(Graphics graphics)
        {
            // Halves the corner text height of the left manager and truncates it: a height of 17
            // gives 8.
            int labelHeight = m_leftAxis.CalculateTextHeightAtCorners(graphics);
            
            return (int) (labelHeight * 0.5);
        }

        // Compute LayoutManager values.
        private static int ComputeHorizontalAxisAdjustment(XAxisManager axisManager, LayoutArgs layoutArgs, int labelHeight, out int deviceDomainAdjustment)
        {
            // The out value is always the manager's preferred height, and the return value is the
            // larger of that height and labelHeight.
            deviceDomainAdjustment = axisManager.GetPreferredSize(layoutArgs).Height;
            
            if (labelHeight > deviceDomainAdjustment)
            {
                return labelHeight;
            }
            
            return deviceDomainAdjustment;
        }

        // Perform Layout with computed Manager Values.
        private void LayoutHorizontalScales(LayoutArgs layoutArgs, int topAdjustment, int bottomAdjustment, int topHeightInset, int bottomHeightInset)
        {
            // With a client rectangle at (0, 0) sized 200 × 100, a top adjustment of 12 and a
            // bottom adjustment of 15, the left manager's device domain runs from 84 (99 - 15) up
            // to 12.
            double topDeviceDomainAdjustment = layoutArgs.ClientRectangle.Top + topAdjustment + topHeightInset;
            double bottomDeviceDomainAdjustment = layoutArgs.ClientRectangle.Bottom - 1 - bottomAdjustment - bottomHeightInset;

            m_leftAxis.SetDeviceDomain(bottomDeviceDomainAdjustment, topDeviceDomainAdjustment);
            m_leftAxis.Layout(layoutArgs);
        }

        private static int ComputeVerticalAxisAdjustment(YAxisManager axisManager, LayoutArgs layoutArgs)
        {
            // The manager's preferred width is used as the horizontal room it needs.
            return axisManager.GetPreferredSize(layoutArgs).Width;
        }

        // Compute LayoutManager values.
        private void ComputeWidthAdjustment(LayoutArgs layoutArgs, int leftAdjustment, int rightAdjustment, int leftWidthInset, int rightWidthInset, out int widthAdjustment, out int leftDeviceDomainAdjustment, out int rightDeviceDomainAdjustment)
        {
            // Half the widest edge label width of the bottom axis becomes the minimum side room:
            // 30 gives 15, so a left adjustment of 25 stays 25 and a right adjustment of 0 becomes
            // 15.
            int halfAngleLength = m_bottomAxis.CalculateLargestEdgeLabelWidth(layoutArgs);

            widthAdjustment = (int) (halfAngleLength * 0.5);

            leftDeviceDomainAdjustment = leftAdjustment;
            rightDeviceDomainAdjustment = rightAdjustment;

            if (leftAdjustment < widthAdjustment)
            {
                leftDeviceDomainAdjustment = widthAdjustment;
            }
            if (rightAdjustment < widthAdjustment)
            {
                rightDeviceDomainAdjustment = widthAdjustment;
            }
        }

        // Perform Layout with computed Manager values.
        private void LayoutVerticalScale(LayoutArgs layoutArgs, int leftAdjustment, int rightAdjustment, int leftWidthInset, int rightWidthInset)
        {
            // Continuing the example, left and right adjustments of 25 and 15 on a 200 pixel wide
            // client rectangle give a bottom device domain of 25 to 184 (199 - 15).
            double leftDeviceDomain = layoutArgs.ClientRectangle.Left + leftAdjustment + leftWidthInset;
            double rightDeviceDomain = layoutArgs.ClientRectangle.Right - 1 - rightAdjustment - rightWidthInset;

            m_bottomAxis.SetDeviceDomain(leftDeviceDomain, rightDeviceDomain);
            m_bottomAxis.Layout(layoutArgs);
        }

        private static Rectangle GetScaleRectangle(LayoutArgs layoutArgs, int leftDeviceDomainAdjustment, int rightDeviceDomainAdjustment, int topAdjustment, int bottomAdjustment)
        {
            // Continuing the example, the height is min(100 - 15 - 12, 100) = 73 and the width is
            // min(200 - 15 - 25, 200) = 160, giving (25, 12) sized 160 × 73. The Min caps a
            // dimension at the client size when adjustments are negative, and the checks below
            // raise a negative size to zero.
            int height = Math.Min(layoutArgs.ClientRectangle.Height - bottomAdjustment - topAdjustment, layoutArgs.ClientRectangle.Height);
            int width = Math.Min(layoutArgs.ClientRectangle.Width - rightDeviceDomainAdjustment - leftDeviceDomainAdjustment, layoutArgs.ClientRectangle.Width);

            if (height < 0)
            {
                height = 0;
            }
            if (width < 0)
            {
                width = 0;
            }

            return new Rectangle(layoutArgs.ClientRectangle.X + leftDeviceDomainAdjustment, layoutArgs.ClientRectangle.Y + topAdjustment, width, height); 
        }

        /// <summary>
        /// A change in divisions changes label layout, so a layout change is raised after the base
        /// handling.
        /// </summary>
        protected override void OnDivisionsChanged(object sender, ControlElementEventArgs e)
        {
            base.OnDivisionsChanged(sender, e);
            OnLayoutChanged();
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes the two contained axes and four managers while holding this object's lock, and
        /// only on explicit disposal; the base disposal runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                lock (this)
                {
                    m_horizontalAxis.Dispose();
                    m_verticalAxis.Dispose();
                    m_bottomAxis.Dispose();
                    m_topAxis.Dispose();
                    m_leftAxis.Dispose();
                    m_rightAxis.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region CustomDivisions

        /// <summary>
        /// The same CustomDivision instance is added to both axes, so custom divisions appear
        /// whichever orientation is active; the base handler's result is returned.
        /// </summary>
        protected override bool OnCustomDivisionsAdded(object sender, System.ComponentModel.CollectionChangeEventArgs e)
        {
            CustomDivision division = e.Element as CustomDivision;
            m_horizontalAxis.CustomDivisions.Add(division);
            m_verticalAxis.CustomDivisions.Add(division);
            return base.OnCustomDivisionsAdded(sender, e);
        }

        /// <summary>
        /// Removal mirrors addition and removes the instance from both axes before the base handler
        /// runs.
        /// </summary>
        protected override bool OnCustomDivisionsRemoved(object sender, System.ComponentModel.CollectionChangeEventArgs e)
        {
            CustomDivision division = e.Element as CustomDivision;
            m_horizontalAxis.CustomDivisions.Remove(division);
            m_verticalAxis.CustomDivisions.Remove(division);
            return base.OnCustomDivisionsRemoved(sender, e);
        }
        #endregion

        #endregion
    }
}
