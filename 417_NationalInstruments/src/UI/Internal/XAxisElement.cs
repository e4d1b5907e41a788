using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Represents an element displayed on a chart control that 
	/// specifies an X-axis with values drawn from left to right.
	/// </summary>
    internal class XAxisElement : AxisElement
    {
        #region Private Constants
        private const float PlotLineOffsetFromMajorTick = 5.0f;
		private const XAxisPosition DefaultValuePosition = XAxisPosition.Bottom;
		private const XAxisPosition DefaultValueCaptionPosition = XAxisPosition.Bottom;
        private const int captionOffset = 1;
        #endregion

        #region Member Variables

        private XAxisPosition position; // Specifies the XAxis position for this object. By default Xaxis is on the bottom.
        private XAxisPosition captionPosition;
        private XAxisPosition orientation;

        private XInnerAxisElement innerAxisTop;
        private XInnerAxisElement innerAxisBottom;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="NationalInstruments.UI.XAxisElement"/>
        /// class.
        /// </summary>
        /// <param name="creator">
        /// The user-defined control to which this element belongs.
        /// </param>
        [SuppressMessage("Microsoft.Performance", "CA1804")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506")]
        public XAxisElement(object creator)
            : base(creator)
        {
            orientation = XAxisPosition.Bottom;
            position = DefaultValuePosition;
            captionPosition = DefaultValueCaptionPosition;

            // There are two inner axes, one drawn above the plot and one below. Draw and layout
            // pick one of them by its Alignment.
            innerAxisTop = new XInnerAxisElement(creator, this, XAxisPosition.Top, true);
            innerAxisBottom = new XInnerAxisElement(creator, this, XAxisPosition.Bottom, false);

            // Only the bottom inner axis forwards its property changes to this element. Draw
            // events are forwarded from both inner axes.
            innerAxisBottom.PropertyChanged += new PropertyChangedEventHandler(RaisePropertyChanged);
            innerAxisBottom.BeforeDraw += new ControlElementDrawEventHandler(RaiseBeforeDrawInnerAxisBottom);
            innerAxisTop.BeforeDraw += new ControlElementDrawEventHandler(RaiseBeforeDrawInnerAxisTop);
            innerAxisBottom.AfterDraw += new ControlElementDrawEventHandler(RaiseAfterDrawInnerAxisBottom);
            innerAxisTop.AfterDraw += new ControlElementDrawEventHandler(RaiseAfterDrawInnerAxisTop);
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Releases the unmanaged resources used by the object and
        /// optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// True to release both managed and unmanaged resources;
        /// false to release only unmanaged resources.
        /// </param>
        [SuppressMessage("Microsoft.Reliability", "CA2002", Justification = "Locking on this ia acceptable based on our MT annotations for this class.")]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                lock (this)
                {
                    // The handlers are removed with the same delegates that were attached in the
                    // constructor, before the inner axes are disposed.
                    innerAxisBottom.PropertyChanged -= new PropertyChangedEventHandler(RaisePropertyChanged);
                    innerAxisBottom.BeforeDraw -= new ControlElementDrawEventHandler(RaiseBeforeDrawInnerAxisBottom);
                    innerAxisTop.BeforeDraw -= new ControlElementDrawEventHandler(RaiseBeforeDrawInnerAxisTop);
                    innerAxisBottom.AfterDraw -= new ControlElementDrawEventHandler(RaiseAfterDrawInnerAxisBottom);
                    innerAxisTop.AfterDraw -= new ControlElementDrawEventHandler(RaiseAfterDrawInnerAxisTop);

                    this.innerAxisTop.Dispose();
                    this.innerAxisBottom.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets the object that owns this element.
        /// </summary>
        /// <value>
		/// A <see cref="NationalInstruments.Restricted.ControlBroker"/> that is the owner of this <see cref="NationalInstruments.UI.XAxisElement"/>.
        /// </value>
        public override ControlBroker Owner
        {
            [SuppressMessage("Microsoft.Design", "CA1062", Justification = "Owner is assumed to be non-null by the time it is called.")]
            get
            {
                // The owner comes from the bottom inner axis, so that axis must already have an
                // owner before this property is read.
                return this.InnerAxisBottom.Owner;
            }
        }

        #endregion

        #region XAxisElement Public Methods and Properties
        /// <summary>
        /// Gets or sets the orientation of the X Axis.
        /// </summary>
        /// <value>
        /// One of the <see cref="XAxisPosition"/> values.  
        /// The default is <see cref="XAxisPosition.Bottom"/>.
        /// </value>
        public XAxisPosition Orientation
        {
            get
            {
                return this.orientation;
            }
            set
            {
                // Unlike Position and CaptionPosition, setting Orientation raises no layout or
                // property change, and it is never serialized.
                this.orientation = value;
            }
        }

        /// <summary>  
        /// Gets or sets the position of the X Axis.
        /// </summary>
        /// <value>
        /// One of the <see cref="XAxisPosition"/> values.  
        /// The default is <see cref="XAxisPosition.Bottom"/>.
        /// </value>
        public XAxisPosition Position
        {
            get
            {
                return this.position;
            }
            set
            {
                // Layout and change notification happen only when the value actually changes, so
                // setting the same value again is free.
                if (this.position != value)
                {
                    this.position = value;
                    // Relayout runs before the property change is reported, so listeners see the
                    // new layout.
                    OnLayoutChanged();
                    OnPropertyChanged(PropertyPosition);
                }
            }
        }

        /// <summary>
        /// Gets or sets the position of the X Axis Caption.
        /// </summary>
        /// <value>
        /// One of the <see cref="XAxisPosition"/> values.  
        /// The default is <see cref="XAxisPosition.Bottom"/>.
        /// </value>
        public XAxisPosition CaptionPosition
        {
            get
            {
                return this.captionPosition;
            }
            set
            {
                if (this.captionPosition != value)
                {
                    this.captionPosition = value;
                    OnLayoutChanged();
                    OnPropertyChanged(PropertyCaptionPosition);
                }
            }
        }

        /// <summary>
        /// Gets the inner axis element that represents the data axis. This inner axis element has Major ticks, Minor ticks going outward in the axis, and min and max labels
        /// that are outside of the plot.
        /// </summary>
        public XInnerAxisElement InnerAxisTop
        {
            get
            {
                return this.innerAxisTop;
            }
        }

        /// <summary>
        /// Gets a value representing the <see cref="InnerAxisBottom"/> XInnerAxisElement.  This inner axis element will have Major ticks, 
        /// Minor ticks going into and outwards from the axis, and min/max labels that are inside the plot.
        /// </summary>
        public XInnerAxisElement InnerAxisBottom
        {
            get
            {
                return this.innerAxisBottom;
            }
        }
        #endregion

        #region AxisElement Overrides

        /// <summary>
        /// Gets the ambient <see cref="System.Drawing.Color"/> to use when rendering text.
        /// </summary>
        /// <returns>
        /// The ambient <see cref="System.Drawing.Color"/> to to use when rendering text.
        /// </returns>
        protected override Color GetAmbientForeColor()
        {
            // The ambient colors and font come from the top inner axis only.
            return innerAxisTop.ForeColor;
        }

        /// <summary>
        /// Gets the ambient <see cref="System.Drawing.Color"/> to use when rendering backgrounds.
        /// </summary>
        /// <returns>
        /// The ambient <see cref="System.Drawing.Color"/> to to use when rendering backgrounds.
        /// </returns>
        protected override Color GetAmbientBackColor()
        {
            return innerAxisTop.BackColor;
        }

        /// <summary>
        /// Gets the default font for this axis.
        /// </summary>
        protected override System.Drawing.Font GetAmbientFont()
        {
            return innerAxisTop.Font;
        }

        /// <summary>
        /// Used in determing if logarithmic scale labels overlap.
        /// </summary>
        protected override bool LabelsOverlap(double labelTopOrLeftPosition, double labelBottomOrRightPosition, double PreviousLogLabelTopYScreenPosition, double PreviousLogLabelBottomYScreenPosition, double PreviousLogLabelLeftXScreenPosition, double PreviousLogLabelRightXScreenPosition)
        {
            // This is only a horizontal test. When the axis is inverted, labels run from right to
            // left, so a label overlaps when its right edge passes the previous label's left edge.
            // Otherwise a label overlaps when its left edge falls before the previous label's
            // right edge.
            if (this.Inverted == true)
            {
                if (labelBottomOrRightPosition > PreviousLogLabelLeftXScreenPosition)
                {
                    return true;
                }
                return false;
            }
            else
            {
                if (labelTopOrLeftPosition < PreviousLogLabelRightXScreenPosition)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// This function calculates the label offset for an Axis with Orientation XAxisPosition.Bottom.
        /// </summary>
        public override double CalculateLabelStart(Graphics graphics, double screenTickValue, SizeF labelSize)
        {
            return LabelHelper.CalcXAxisLabelStart(screenTickValue, labelSize);
        }

        /// <summary>
        /// This function calculates the label offset for an Axis with Orientation XAxisPosition.Bottom.
        /// </summary>
        public override double CalculateLabelEnd(Graphics graphics, double screenTickValue, SizeF labelSize)
        {
            return LabelHelper.CalcXAxisLabelEnd(screenTickValue, labelSize);
        }

        private static int CalculateIHalfLargestEdgeLabelWidth(Graphics graphics0, Rectangle bounds0, XInnerAxisElement innerAxisElement)
        {
            // Setting IsLayingOut is a side effect on the inner axis and is not cleared here.
            innerAxisElement.IsLayingOut = true;
            int largestEdgeLabelWidth = innerAxisElement.CalculateLargestEdgeLabelWidth(new LayoutArgs(graphics0, bounds0));
            // Integer division drops any odd pixel: a widest edge label of 41 pixels gives 20.
            return largestEdgeLabelWidth / 2;
        }

        /// <summary>
        /// Allows scale elements to draw themselves.
        /// </summary>
        /// <param name="args"></param>
        /// <param name="align"></param>
        public void Draw( ComponentDrawArgsInternal args, XAxisPosition align )
        {
            // Position is changed for the duration of the draw and then restored, so the inner
            // axis lays out for the requested side without changing the stored setting.
            XAxisPosition curPosition = this.Position;
            using (GraphicsScope.CreateClipScope( args.Graphics, args.Bounds ))
            {
                this.Position = align;

                XInnerAxisElement innerAxisElementToDraw = GetCorrectInnerAxisElement(align);

                int halfLargestEdgeLabelWidth = CalculateIHalfLargestEdgeLabelWidth(args.Graphics, args.Bounds, innerAxisElementToDraw);
                // Half the widest edge label is reserved at each end so that the min and max
                // labels centered on the end ticks stay inside the bounds. With bounds from 0 to
                // 200 and a 40-pixel label, the domain runs from 20 to 179.
                int left = (args.Bounds.Left + halfLargestEdgeLabelWidth);
                int right = (args.Bounds.Right - halfLargestEdgeLabelWidth - 1);

                // When the axis is inverted, the device domain is swapped so that the minimum maps
                // to the right edge.
                if (Inverted)
                {
                    SetDeviceDomain(right, left);
                }
                else
                {
                    SetDeviceDomain(left, right);
                }

                innerAxisElementToDraw.Draw( args );
            }
            // Position is restored after the clip scope is disposed. If drawing throws, the
            // temporary Position stays in effect.
            this.Position = curPosition;
        }

        /// <summary>
        /// Calculates the screen location that corresponds to the given tick value.  
        /// Prevents rounding errors in the calculations that might cause the tick 
        /// to be drawn on the wrong side of the plot whenever the user is zoomed out such
        /// that the tick is at or near the edge of the plot.
        /// When the calculated offset falls outside the axis' device domain, a
        /// value that corresponds with the nearest end of the axis is used instead.
        /// </summary>
        /// <param name="tickValue">The tick value.</param>
        /// <returns>
        /// The calculated offset from the end of the axis.
        /// </returns>
        public override double GetDeviceTickValue(double tickValue)
        {
            // base method
            double deviceTickValue = base.GetDeviceTickValue(tickValue);
            // The device value is clamped into the device domain so that a tick never lands past
            // an end of the axis. When inverted, Start is the larger end, so the comparisons are
            // reversed.
            if (Inverted)
            {
                if (deviceTickValue > DeviceDomain.Start)
                    deviceTickValue = DeviceDomain.Start;
                else if (deviceTickValue < DeviceDomain.End)
                    deviceTickValue = DeviceDomain.End;
            }
            else
            {
                if (deviceTickValue < DeviceDomain.Start)
                    deviceTickValue = DeviceDomain.Start;
                else if (deviceTickValue > DeviceDomain.End)
                    deviceTickValue = DeviceDomain.End;
            }
            return deviceTickValue;
        }

        /// <summary>
        /// Calculates the max width (if Orientation=Horizontal) or height (if Orientation=Vertical) required to draw the custom tick divisions and labels.
        /// </summary>
        protected override Size CalculateLargestCustomDivision(LayoutArgs layoutArgs)
        {
            Size largestSize = Size.Empty;
            Size customDivisionSize = Size.Empty;
            // Only the height decides which custom division is largest, and its whole size is
            // kept. With no custom divisions the result is Size.Empty.
            foreach (ScaleElement.CustomDivision customDivision in CustomDivisions)
            {
                customDivisionSize = CalculateCustomDivisionSize(layoutArgs.Graphics, customDivision);
                // Update largestSize if necessary
                if (customDivisionSize.Height > largestSize.Height)
                {
                    largestSize = customDivisionSize;
                }
            }
            return largestSize;
        }

        /// <summary>
        /// Calculates the preferred width (if Orientation=Horizontal) or height
        /// (if Orientation=Vertical) of this axis.
        /// </summary>
        /// <param name="layoutArgs">
        /// The graphics object to which this Axis is to be drawn.
        /// </param>
        /// <returns>
        /// The actual bounds in which this control renders.
        /// </returns>
        internal override Size CalculatePreferredSize(LayoutArgs layoutArgs)
        {
            Size divisionSizeMajor = this.CalculateMajorOrMinorDivisionSize(layoutArgs, true);
            Size divisionSizeMinor = this.CalculateMajorOrMinorDivisionSize(layoutArgs, false);

            Size divisionSizeCustom = this.CalculateLargestCustomDivision(layoutArgs);

            // The axis height is the tallest of the major, minor and custom division sizes, plus
            // the caption height, plus the base line width if the base line is visible. It is
            // never less than MinimumDimension.
            int heightBestFit = AxisElement.CalculateLargestDimension(divisionSizeMajor.Height, divisionSizeMinor.Height, divisionSizeCustom.Height);

            int height = heightBestFit + CaptionDimensions.Height;
            if (BaseLineVisible)
            {
                height += BaseLineWidth;
            }

            if (height < MinimumDimension)
            {
                height = MinimumDimension;
            }

            // Besides returning the size, this sets Bounds at the client location and spans the
            // full client width.
            this.Bounds = new Rectangle(layoutArgs.ClientRectangle.Location, new Size(layoutArgs.ClientRectangle.Width, height));
            return Bounds.Size;
        }

        /// <summary>
        /// Returns true if there is an excessive amount of ticks.
        /// Used as a performance improvement. For each axis we calculate how many labels should be present, 
        /// then if the amount of major ticks are far greater than expected to be needed, we skip drawing those ticks.
        /// </summary>
        /// <param name="numberOfMajorTicks"></param>
        /// <param name="graphics"></param>
        /// <returns></returns>
        protected override bool HasExcessiveTicks(Graphics graphics, int numberOfMajorTicks)
        {
            double numberOfLabels = CalculateNumberOfLabelsToShow(graphics, this.DeviceDomain.Delta);
            // Ticks count as excessive when there are more than five times the estimated number of
            // labels. For example, with 4 labels, 21 or more major ticks are excessive.
            return (numberOfMajorTicks > numberOfLabels * 5);
        }

	    private int FindMaxWidth(Graphics graphics)
	    {
	        int maximumWidth = 0;
	        // The data domain is refreshed first, because the branches below read ActualRange,
	        // DataDomain and Range.
	        SetDataDomain();

	        // Only the end values are measured, on the assumption that the widest label sits at
	        // one of the two ends.
	        if (ScaleType == ScaleType.Logarithmic)
	        {

	            double min = ActualRange.Minimum;
	            double max = ActualRange.Maximum;

	            // Only smooth the axis(min/max) values if we're not requesting 
	            // end labels to always be visible.
	            if (!EndLabelsAlwaysVisible)
	            {
	                min = SmoothAxisValue(min);
	                max = SmoothAxisValue(max);
	            }

	            maximumWidth = CalculateLargestWidth(graphics, AxisMajorDivisions, maximumWidth, min);
	            maximumWidth = CalculateLargestWidth(graphics, AxisMajorDivisions, maximumWidth, max);
	        }
	        else if (double.IsPositiveInfinity(DataDomain.ScaledDelta) || double.IsPositiveInfinity(AxisMajorDivisions.ActualInterval))
	        {
	            // this means the format string is overflowing, we need to use a different algorithm here, one in which does not do the inverse
	            string longString = ScaleElement.CalculateWidestFormattedString(graphics, AxisMajorDivisions.LabelFormat, AxisMajorDivisions.LabelFont, DataDomain.Start, DataDomain.End);
	            SizeF bounds = graphics.MeasureString(longString, AxisMajorDivisions.LabelFont);
	            int width = (int) bounds.Width;
	            if (width > maximumWidth)
	            {
	                maximumWidth = width;
	            }
	        }
	        else
	        {
                // ActualAxisValue lets derived axes convert the range ends before they are
                // measured. In this class it returns the value unchanged.
                double axisRangeMin = ActualAxisValue(Range.Minimum);
                double axisRangeMax = ActualAxisValue(Range.Maximum);
	            // Only smooth the axis(min/max) values if we're not requesting 
	            // end labels to always be visible.
	            if (!EndLabelsAlwaysVisible)
	            {
	                axisRangeMin = SmoothAxisValue(axisRangeMin);
	                axisRangeMax = SmoothAxisValue(axisRangeMax);
	            }
	            maximumWidth = CalculateLargestWidth(graphics, AxisMajorDivisions, maximumWidth, axisRangeMin);
                maximumWidth = CalculateLargestWidth(graphics, AxisMajorDivisions, maximumWidth, axisRangeMax);
            }
	        return maximumWidth;
	    }

        /// <summary>
        /// Calculates the largest width from the division,  to be used by the widths in the y axis.
        /// Currently, only the major tick divisions
        /// are taken into account.
        /// </summary>
        /// <param name="layoutArgs">The Graphics object to use.</param>
        public int CalculateLargestEdgeLabelWidth(LayoutArgs layoutArgs)
        {
            if (Visible)
            {
                int largestEdgeLabelWidth = 0;
                // The major label width counts only when major labels are visible. Custom
                // divisions are checked in either case.
                if (AxisMajorDivisions.LabelVisible)
                {
                    SetMajorMinorDivisionsActualInterval(layoutArgs.Graphics);
                    // With AutoSpacing on, the major interval that was just computed is stored as
                    // the auto-spacing interval.
                    if (AutoSpacing)
                    {
                        AutoSpacingMajorInterval = AxisMajorDivisions.ActualInterval;
                    }

                    largestEdgeLabelWidth = FindMaxWidth(layoutArgs.Graphics);
                }

                // include min/max labels in measurement
                Size customDivisionSize = Size.Empty;
                foreach (ScaleElement.CustomDivision customDivision in CustomDivisions)
                {
                    // Only custom divisions that sit exactly on the range minimum or maximum are
                    // edge labels. The test uses exact double equality.
                    if (customDivision.Value == Range.Minimum ||
                        customDivision.Value == Range.Maximum)
                    {
                        customDivisionSize = CalculateCustomDivisionSize(layoutArgs.Graphics, customDivision);
                        if (customDivisionSize.Width > largestEdgeLabelWidth)
                            largestEdgeLabelWidth = customDivisionSize.Width;
                    }
                }

                return largestEdgeLabelWidth;
            }

            // A hidden axis reserves no edge width.
            return 0;
        }

        /// <summary>
        /// Calculates the height of the divisions only.
        /// </summary>
        /// <param name="layoutArgs">The Graphics object to use.</param>
        /// <param name="isMajor">Whether or not to return the major division dimension or the minor.</param>
        protected override Size CalculateMajorOrMinorDivisionSize(LayoutArgs layoutArgs, bool isMajor)
        {
            float heightLocal = 0.0f;

            // Label height is measured on a fixed sample string, so it does not depend on the
            // actual label text.
            string labelValue = "label";

            // division line height
            CalculateMajorOrMinorDivisionTickLength(isMajor, ref heightLocal);
            // A fixed one-pixel gap lies between the ticks and the labels.
            heightLocal += captionOffset;

            if (isMajor && AxisMajorDivisions.LabelVisible)
            {
                // label height
                SizeF labelSizeTemp = layoutArgs.Graphics.MeasureString(labelValue, AxisMajorDivisions.LabelFont);
                float heightLabelLocal = labelSizeTemp.Height;

                heightLocal += heightLabelLocal;
            }

            // The height is rounded to the nearest pixel: 17.5 becomes 18.
            return new Size(layoutArgs.ClientRectangle.Width, (int)(heightLocal + 0.5));
        }

        /// <summary>
        /// Calculates the height of the divisions only.
        /// </summary>
        /// <param name="graphics">The Graphics object to use.</param>
        /// <param name="customDivision">The custom division to calculate width for.</param>
        protected override Size CalculateCustomDivisionSize(Graphics graphics, ScaleElement.CustomDivision customDivision)
        {
            // We are storing the width and height associated with the division here (not the division str)
            Size sizeTemp = Size.Empty;
            AxisElement.CalculateCustomDivisionLabelSize(graphics, customDivision, ref sizeTemp);
            // The starting height of 1 keeps a one-pixel base even when neither the tick nor the
            // label is visible.
            int heightLocal = 1;
            if (customDivision.TickVisible)
            {
                // Division line height
                heightLocal += (int)(customDivision.TickLength + 0.5);
            }

            Size sizeTempMinMax;
            if (customDivision.LabelVisible)
            {
                // Label Height
                int heightLabelLocal = sizeTemp.Height;

                heightLocal += captionOffset + heightLabelLocal;
            }
        	sizeTempMinMax = new Size(sizeTemp.Width, heightLocal);
            // This updates the axis's largest label record as a side effect of measuring.
            this.UpdateAxisLargestLabelSizeTopBottom(customDivision, graphics);
            return sizeTempMinMax;
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// This method returns the correct inner axis element based upon the position passed in.
        /// </summary>
        /// <param name="position"></param>
        internal XInnerAxisElement GetCorrectInnerAxisElement(XAxisPosition position)
        {
                // If the position matches neither alignment, the top inner axis is returned.
                if (position == innerAxisBottom.Alignment)
                    return innerAxisBottom;
                else
                    return innerAxisTop;
        }

        /// <summary>
        /// This method returns the size of the inner axis at the position passed in.
        /// </summary>
        /// <param name="position"></param>
        public Size GetSize(XAxisPosition position)
        {
            return GetBounds(position).Size;
        }

        /// <summary>
        /// This method returns the bounds of the inner axis at a certain position.
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public Rectangle GetBounds(XAxisPosition position)
        {
                XInnerAxisElement innerAxisElement = GetCorrectInnerAxisElement(position);

                // An inner axis with no owner reports an empty rectangle.
                if (innerAxisElement.Owner != null)
                    return innerAxisElement.Bounds;
                else
                    return Rectangle.Empty;
        }

        /// <summary>
        /// Returns the preferred size of this scale element.
        /// </summary>
        public Rectangle GetBounds(Graphics g, Rectangle plotArea, XAxisPosition plotAreaSide)
        {
            Size preferredSize = Size.Empty;
            // Position is set to the requested side while measuring and restored before returning.
            XAxisPosition oldXAxisPosition = this.Position;
            Rectangle bounds = Rectangle.Empty;
            this.Position = plotAreaSide;

            XInnerAxisElement innerAxisToMeasure = GetCorrectInnerAxisElement(plotAreaSide);
            preferredSize = innerAxisToMeasure.GetPreferredSize(new LayoutArgs(g, plotArea));
            // The bounds extend half the widest edge label past each side of the plot, so the end
            // labels fit.
            int halfLargestEdgeLabelWidth =  innerAxisToMeasure.CalculateLargestEdgeLabelWidth(new LayoutArgs(g, plotArea)) / 2;

            // An inner axis element has the major ticks going outwards, and the 
            // minimum label and maximum labels on the outside.
            if (plotAreaSide == XAxisPosition.Bottom)
            bounds = Rectangle.FromLTRB(plotArea.X - halfLargestEdgeLabelWidth, 
                                        plotArea.Bottom,
                                        plotArea.Right+halfLargestEdgeLabelWidth,
                                        plotArea.Bottom + preferredSize.Height);
            else
                bounds = Rectangle.FromLTRB(plotArea.Left - halfLargestEdgeLabelWidth,
                                            plotArea.Top -(preferredSize.Height),
                                            plotArea.Right+halfLargestEdgeLabelWidth,
                                            plotArea.Top);

            this.Position = oldXAxisPosition;
            return bounds;
        }

        /// <summary>
        /// Calculate the approximate number of labels that will be visible.
        /// </summary>
        /// <param name="graphics">The Graphics object to use for measuring strings.</param>
        /// <param name="deviceDomainDelta">The difference between the begin and end of the device domain.</param>
        /// <returns>The approximate number of labels visible.</returns>
        protected override double CalculateNumberOfLabelsToShow(Graphics graphics, double deviceDomainDelta)
        {
            Size averageLabelSize = CalculateAverageLabelBounds(graphics);
            double noLabelsToShow = 1;

            // With a zero-width average label, the count stays at 1 so there is no division by
            // zero.
            if (averageLabelSize.Width > 0)
            {
                // The absolute value keeps the count positive for an inverted domain, where Delta
                // is negative. For example, a 400-pixel domain with 20-pixel labels divides 400 by
                // 20 times DefaultNumberOfLabelsTopBottom.
                noLabelsToShow = Math.Abs(deviceDomainDelta / (averageLabelSize.Width * DefaultNumberOfLabelsTopBottom));
            }

            return noLabelsToShow;
        }
        #endregion

        #region Event Handling Code

        /// <summary>
        /// Event raised when the X Axis top inner axis element is drawn.
        /// </summary>
        protected void RaiseBeforeDrawInnerAxisTop(object sender, ControlElementDrawEventArgs e)
        {
            this.OnBeforeDrawTop(e);
        }

        /// <summary>
        /// Event raised when the X Axis bottom inner axis element is drawn.
        /// </summary>
        protected void RaiseBeforeDrawInnerAxisBottom(object sender, ControlElementDrawEventArgs e)
        {
            this.OnBeforeDrawBottom(e);
        }

        /// <summary>
        /// Event raised after the X Axis top inner axis element is drawn.
        /// </summary>
        protected void RaiseAfterDrawInnerAxisTop(object sender, ControlElementDrawEventArgs e)
        {
            this.OnAfterDrawTop(e);
        }

        /// <summary>
        /// Event raised after the X Axis bottom inner axis element is drawn.
        /// </summary>
        protected void RaiseAfterDrawInnerAxisBottom(object sender, ControlElementDrawEventArgs e)
        {
            this.OnAfterDrawBottom(e);
        }
        #endregion Event Handling Code

        #region Common/Copy/Reset/Serialization Methods
        /// <summary>
        /// Creates a new object that is a copy of the current control element.
        /// </summary>
        /// <returns>
        /// An object that is a copy of this object.
        /// </returns>
        protected override ControlElement CreateClone()
        {
            return new XAxisElement(null);
        }

        /// <summary>
        /// Clones this object into the passed in XAxisElement
        /// </summary>
        /// <param name="cloneCopy"></param>
        protected override void CopyTo(ControlElement cloneCopy)
        {
            base.CopyTo(cloneCopy);

            // Because of the "as" cast, a clone that is not an XAxisElement throws a
            // NullReferenceException here.
            XAxisElement clone = cloneCopy as XAxisElement;
            clone.captionPosition = captionPosition;
            clone.position = position;
            clone.orientation = orientation;
            // The inner axes are copied into the clone's own inner axes, which keeps the clone's
            // event wiring in place.
            this.innerAxisBottom.Clone(clone.innerAxisBottom);
            this.innerAxisTop.Clone(clone.innerAxisTop);
        }

        /// <summary>
        /// Indicates whether the value of the specified <see cref="NationalInstruments.UI.ControlElement"/>
        /// property should be persisted.
        /// </summary>
        /// <param name="propertyKey">The key of the property to query.</param>
        /// <returns>
        /// True if the value of the specified <see cref="NationalInstruments.UI.ControlElement"/>
        /// property differs from its default value; otherwise, false.
        /// </returns>
        public override bool ShouldSerializeValue(object propertyKey)
        {
            if (propertyKey == PropertyCaptionPosition)
            {
                return !(this.CaptionPosition == DefaultValueCaptionPosition);
            }
            else if (propertyKey == PropertyPosition)
            {
                return !(this.Position == DefaultValuePosition);
            }
            else
            {
                return base.ShouldSerializeValue(propertyKey);
            }
        }

        /// <summary>
        /// Resets the value of the specified <see cref="NationalInstruments.UI.ControlElement"/>
        /// property to its default value.
        /// </summary>
        /// <param name="propertyKey">
        /// The key of the property to reset to its default value.
        /// </param>
        public override void ResetValue(object propertyKey)
        {
            if (propertyKey == PropertyCaptionPosition)
            {
                this.CaptionPosition = DefaultValueCaptionPosition;
            }
            else if (propertyKey == PropertyPosition)
            {
                this.Position = DefaultValuePosition;
            }
            else
            {
                base.ResetValue(propertyKey);
            }
        }
        #endregion
        #region Events

        /// <summary>
        /// Each event key must be a distinct object, because it indexes the shared Events list.
        /// </summary>
        private static readonly object s_eventBeforeDrawBottom = new object();

        /// <summary>
        /// This event is raised when the Axis is drawn on the top.
        /// </summary>
        public event ControlElementDrawEventHandler BeforeDrawTop
        {
            add { AddEventHandler(s_eventBeforeDrawTop, value); }
            remove { RemoveEventHandler(s_eventBeforeDrawTop, value); }
        }
        private static readonly object s_eventBeforeDrawTop = new object();

        /// <summary>
        /// Raises the <see cref="BeforeDrawTop"/> event.
        /// </summary>
        /// <param name="e">An <see cref="ControlElementDrawEventArgs"/> that contains the event data.</param>
        protected void OnBeforeDrawTop(ControlElementDrawEventArgs e)
        {
            ControlElementDrawEventHandler handler = Events[s_eventBeforeDrawTop] as ControlElementDrawEventHandler;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// This event is raised when the Axis is drawn on the bottom.
        /// </summary>
        public event ControlElementDrawEventHandler BeforeDrawBottom
        {
            add { AddEventHandler(s_eventBeforeDrawBottom, value); }
            remove { RemoveEventHandler(s_eventBeforeDrawBottom, value); }
        }

        /// <summary>
        /// Raises the <see cref="BeforeDrawBottom"/> event.
        /// </summary>
        /// <param name="e">An <see cref="ControlElementDrawEventArgs"/> that contains the event data.</param>
        protected void OnBeforeDrawBottom(ControlElementDrawEventArgs e)
        {
            ControlElementDrawEventHandler handler = Events[s_eventBeforeDrawBottom] as ControlElementDrawEventHandler;
            if (handler != null)
                handler(this, e);
        }


        /// <summary>
        /// This event is raised when the Axis is drawn on the top.
        /// </summary>
        public event ControlElementDrawEventHandler AfterDrawTop
        {
            add { AddEventHandler(s_eventAfterDrawTop, value); }
            remove { RemoveEventHandler(s_eventAfterDrawTop, value); }
        }
        private static readonly object s_eventAfterDrawTop = new object();

        /// <summary>
        /// Raises the <see cref="AfterDrawTop"/> event.
        /// </summary>
        /// <param name="e">An <see cref="ControlElementDrawEventArgs"/> that contains the event data.</param>
        protected void OnAfterDrawTop(ControlElementDrawEventArgs e)
        {
            ControlElementDrawEventHandler handler = Events[s_eventAfterDrawTop] as ControlElementDrawEventHandler;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// This event is raised when the Axis is drawn on the bottom.
        /// </summary>
        public event ControlElementDrawEventHandler AfterDrawBottom
        {
            add { AddEventHandler(s_eventAfterDrawBottom, value); }
            remove { RemoveEventHandler(s_eventAfterDrawBottom, value); }
        }
        private static readonly object s_eventAfterDrawBottom = new object();

        /// <summary>
        /// Raises the <see cref="AfterDrawBottom"/> event.
        /// </summary>
        /// <param name="e">An <see cref="ControlElementDrawEventArgs"/> that contains the event data.</param>
        protected void OnAfterDrawBottom(ControlElementDrawEventArgs e)
        {
            ControlElementDrawEventHandler handler = Events[s_eventAfterDrawBottom] as ControlElementDrawEventHandler;
            if (handler != null)
                handler(this, e);
        }

        #endregion // Events
        /// <summary>
        /// For axes that represent real value axes, this method just returns the value that was passed in, because the axis values
        /// do not have to be adjusted for hiding the imaginary axis.  However, if the hiding of the imaginary 
        /// axis is on for a complex axis, then the corresponding axis would return the modulus value or the angle value multiplied by 180/Pi
        /// for graph axis values.
        /// </summary>
        /// <param name="value">The graph axis value.</param>
        /// <returns>The actual graph axis value.</returns>
        protected virtual double ActualAxisValue(double value)
        {
        	return value;
        }
    }
}
