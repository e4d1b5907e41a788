using System;

using System.Drawing;

using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;
namespace NationalInstruments.UI.Internal
{
    /// <remarks>
    ///   <para>Wraps the two Y axes associated with a given graph.</para>
    /// </remarks>
    /// <interpreter-data>
    ///   <object-type>YAxisElement</object-type>
    /// </interpreter-data>
    internal class YAxisElement : AxisElement
    {
        #region Fields
        /// <summary>
        /// Where the axis is drawn; Draw and GetBounds set it for the duration of a call and then
        /// restore it.
        /// </summary>
        private YAxisPosition m_position;
        /// <summary>
        /// Stored and returned by Orientation; nothing shown here reads it for layout.
        /// </summary>
        private YAxisPosition m_leftRight;
        private YAxisPosition m_captionPos;
        private YInnerAxisElement m_innerAxisLeft;
        private YInnerAxisElement m_innerAxisRight;
        private VerticalCaptionOrientation m_leftCaptionOrientation;
        private VerticalCaptionOrientation m_rightCaptionOrientation;
        #endregion

        # region Constructor
        /// <summary>
        ///  Constructs a new instance of the YAxisElement class.
        /// </summary>
        /// <param name="obj">Graph</param>
        public YAxisElement(
            object obj) :
            base(obj)
        {
            m_leftRight = YAxisPosition.Left;
            m_position = YAxisPosition.Left;
            m_captionPos = YAxisPosition.Left;
            m_leftCaptionOrientation = VerticalCaptionOrientation.BottomToTop;
            m_rightCaptionOrientation = VerticalCaptionOrientation.TopToBottom;

            // Both inner axes get this element as parent. Only the right one is created as an
            // event listener, so the two are not interchangeable.
            m_innerAxisLeft = CreateYInnerAxisElement(obj, YAxisPosition.Left, false);
            m_innerAxisRight = CreateYInnerAxisElement(obj, YAxisPosition.Right, true);


            // Only the left inner axis forwards PropertyChanged, so property changes on the right
            // inner axis do not reach this element's listeners through this path.
            m_innerAxisLeft.PropertyChanged += new PropertyChangedEventHandler(RaisePropertyChanged);
            m_innerAxisLeft.BeforeDraw += new ControlElementDrawEventHandler(RaiseBeforeDrawInnerAxisLeft);
            m_innerAxisRight.BeforeDraw += new ControlElementDrawEventHandler(RaiseBeforeDrawInnerAxisRight);
            m_innerAxisLeft.AfterDraw += new ControlElementDrawEventHandler(RaiseAfterDrawInnerAxisLeft);
            m_innerAxisRight.AfterDraw += new ControlElementDrawEventHandler(RaiseAfterDrawInnerAxisRight);
        }
        
        /// <summary>
        /// Factory method for creating YInnerAxisElements.
        /// </summary>
        /// <param name="obj">Graph</param>
        /// <param name="position">The position of the InnerAxis defined by YAxisPosition</param>
        ///  <param name="isAxisElementEventListener">Whether or not it will route events from the YAxisElement.</param>
        /// <returns></returns>
        protected virtual YInnerAxisElement CreateYInnerAxisElement(object obj, YAxisPosition position, bool isAxisElementEventListener)
        {
            return new YInnerAxisElement(obj, this, position, isAxisElementEventListener);
        }
        #endregion

        #region Dispose Method
        /// <summary>
        /// Releases the resources used by the <see cref="YAxisElement"/>.
        /// </summary>
        /// <param name="disposing"><b>true</b> if <see cref="Dispose()"/> was called; <b>false</b> if the destructor was called.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                lock(this)
                {
                    // Each removal builds a new delegate over the same method and target. Delegate
                    // equality matches it to the one added in the constructor, so these lines must
                    // mirror those subscriptions exactly.
                    m_innerAxisLeft.PropertyChanged -= new PropertyChangedEventHandler(RaisePropertyChanged);
                    m_innerAxisLeft.BeforeDraw -= new ControlElementDrawEventHandler(RaiseBeforeDrawInnerAxisLeft);
                    m_innerAxisRight.BeforeDraw -= new ControlElementDrawEventHandler(RaiseBeforeDrawInnerAxisRight);
                    m_innerAxisLeft.AfterDraw -= new ControlElementDrawEventHandler(RaiseAfterDrawInnerAxisLeft);
                    m_innerAxisRight.AfterDraw -= new ControlElementDrawEventHandler(RaiseAfterDrawInnerAxisRight);
                    
                    // The inner axes are owned by this element and are disposed with it, after
                    // their handlers are detached.
                    m_innerAxisLeft.Dispose();
                    m_innerAxisRight.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region YAxisElement Properties
        private const YAxisPosition DefaultPosition = YAxisPosition.Left;
        private const YAxisPosition DefaultCaptionPosition = YAxisPosition.Left;
        private const VerticalCaptionOrientation DefaultLeftCaptionOrientation = VerticalCaptionOrientation.BottomToTop;
        private const VerticalCaptionOrientation DefaultRightCaptionOrientation = VerticalCaptionOrientation.TopToBottom;
        private const float DefaultExcessiveDivisionStrictness = 3.5f;
        private const int DefaultOffset = 1;

        /// <summary>
        /// Gets the owner of this control array.
        /// </summary>
        /// <value></value>
        public override ControlBroker Owner
        {
            get
            {
                // The left inner axis decides the owner; the right one's owner is never consulted.
                return InnerAxisLeft.Owner;
            }
        }      
        
        /// <summary>
        /// Gets or sets the orientation of the current y-axis element.
        /// </summary>
        /// <value></value>
        public YAxisPosition Orientation
        {
            get
            {
                return m_leftRight;
            }
            set
            {
                // Unlike the other setters, this raises no layout or property notification.
                m_leftRight = value;
            }
        }
        
        /// <summary>
        /// Gets or sets where the Axis is physically drawn.
        /// </summary>
        /// <value></value>
        public YAxisPosition Position
        {
            get
            {
                return m_position;
            }
            set
            {
                // Setting the same value does nothing, so layout is not invalidated on redundant
                // assignments.
                if( m_position != value )
                {
                    m_position = value;
                    OnLayoutChanged();
                    OnPropertyChanged(PropertyPosition);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the location of the Caption for this YAxisElement -- left or right.
        /// </summary>
        /// <value></value>
        public YAxisPosition CaptionPosition
        {
            get
            {
                return m_captionPos;
            }
            set
            {
                if (m_captionPos != value)
                {
                    m_captionPos = value;
                    OnLayoutChanged();
                    OnPropertyChanged(PropertyCaptionPosition);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the orientation of the left caption.
        /// </summary>
        public VerticalCaptionOrientation LeftCaptionOrientation
        {
            get
            {
                return m_leftCaptionOrientation;
            }

            set
            {
                // Orientation only changes how the caption is painted, so appearance is
                // invalidated instead of layout.
                if (m_leftCaptionOrientation != value)
                {
                    m_leftCaptionOrientation = value;
                    OnPropertyChanged(PropertyLeftCaptionOrientation);
                    OnAppearanceChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the orientation of the right caption.
        /// </summary>
        public VerticalCaptionOrientation RightCaptionOrientation
        {
            get
            {
                return m_rightCaptionOrientation;
            }

            set
            {
                if (m_rightCaptionOrientation != value)
                {
                    m_rightCaptionOrientation = value;
                    OnPropertyChanged(PropertyRightCaptionOrientation);
                    OnAppearanceChanged();
                }
            }
        }       
        
        /// <summary>
        /// Gets the left YInnerAxesElement.
        /// </summary>
        public YInnerAxisElement InnerAxisLeft
        {
            get
            {                
                return m_innerAxisLeft;
            }
        }

        /// <summary>
        /// Gets the right YInnerAxesElement.
        /// </summary>
        public YInnerAxisElement InnerAxisRight
        {
            get
            {
                return m_innerAxisRight;
            }
        }

        #endregion

        #region YAxisElement Methods
        #region Get Extender Ambients
        
        /// <summary>
        /// Gets the value of the ambient provider for the foreground color.  
        /// Delegates the logic to the right inner axis.
        /// </summary>
        /// <returns>The color that will be used for the foreground property.</returns>
        protected override Color GetAmbientForeColor()
        {
            // All three ambients come from the right inner axis, not the left.
            return this.InnerAxisRight.ForeColor;
        }

        /// <summary>
        /// Gets the value of the ambient provider for the background color.  
        /// Delegates the logic to the right inner axis.
        /// </summary>
        /// <returns>The color that will be used for the background property.</returns>
        protected override Color GetAmbientBackColor()
        {
            return this.InnerAxisRight.BackColor;
        }

        /// <summary>
        /// Gets the value of the ambient provider for the font.  
        /// Delegates the logic to the right inner axis.
        /// </summary>
        /// <returns>The font that will be used for the Font property.</returns>
        protected override Font GetAmbientFont()
        {
            return this.InnerAxisRight.Font;
        }
        #endregion
        /// <summary>
        /// Returns whether a given set of label coordinates would overlap with the TickInfo's coordinates for the log labels 
        /// which were already generated on this tick pass.
        /// </summary>
        /// <param name="labelTopOrLeftPosition">The top or left y coordinate of the label we want to test for overlapping.</param>
        /// <param name="labelBottomOrRightPosition">The bottom or right y coordinate of the label we want to test.</param>
        /// <param name="PreviousLogLabelTopYScreenPosition">The top y-coordinate of the last label we had calculated.</param>
        /// <param name="PreviousLogLabelBottomYScreenPosition">The bottom y-coordinate of the last label we had calculated.</param>
        /// <param name="PreviousLogLabelLeftXScreenPosition">The left x-coordinate of the last label we had calculated.</param>
        /// <param name="PreviousLogLabelRightXScreenPosition">The right x-coordinate of the last label we had calculated.</param>
        /// <returns>Whether the label would overlap with the last label or not</returns>
        protected override bool LabelsOverlap(double labelTopOrLeftPosition, double labelBottomOrRightPosition,
                                              double PreviousLogLabelTopYScreenPosition, double PreviousLogLabelBottomYScreenPosition,
                                              double PreviousLogLabelLeftXScreenPosition, double PreviousLogLabelRightXScreenPosition)
        {
            // Screen y grows downward. On a normal axis each new log label sits above the previous
            // one, so its bottom crossing the previous top means they overlap. When inverted,
            // labels advance downward and the test flips to the top edge against the previous
            // bottom.
            if (!Inverted)
            {
                if (labelBottomOrRightPosition > PreviousLogLabelTopYScreenPosition)
                    return true;
                else
                    return false;
            }
            else
            {
                if (labelTopOrLeftPosition < PreviousLogLabelBottomYScreenPosition)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Gets the position to draw out major ticks versus their provided values using the left mapping.
        /// </summary>
        /// <param name="tickValue">The provided value of the major tick.</param>
        /// <returns>The device tick value of that value using the input cavas mapping.</returns>
        public override double GetDeviceTickValue(double tickValue)
        {
            double deviceTickValue = base.GetDeviceTickValue(tickValue);

            // Clamps the tick into the device domain. When not inverted, Start is the larger
            // (bottom) pixel and End the smaller, so the comparisons are reversed. Example: Start
            // 300, End 10, tick at 305 gives 300, tick at 4 gives 10.
            if (Inverted)
            {
                if (deviceTickValue < this.DeviceDomain.Start)
                {
                    deviceTickValue = this.DeviceDomain.Start;
                }
                else if (deviceTickValue > this.DeviceDomain.End)
                {
                    deviceTickValue = this.DeviceDomain.End;
                }
            }
            else
            {
                if (deviceTickValue > this.DeviceDomain.Start)
                {
                    deviceTickValue = this.DeviceDomain.Start;
                }
                else if (deviceTickValue < this.DeviceDomain.End)
                {
                    deviceTickValue = this.DeviceDomain.End;
                }
            }
            return deviceTickValue;
        }

        /// <summary>
        /// Calculates the label start point
        /// </summary>
        /// <remarks>In a linear scale, we calculate the label start position to be the center of the label along the specific 
        /// axis. In a logarithmic scale however, we calculate the label start position to be the bottom (for x-axis) or the left (for y-axis)
        /// of the label. When using horizontal labels (as is the case in y-axis) there has proved to be legibility problems with calculating the 
        /// label start position as the bottom of the label. So we use this LabelHelper class.</remarks>
        /// <param name="screenTickValue">Screen Value of the tick</param>
        /// <param name="labelSize">Size of the label</param>
        /// <returns></returns>
        public override double CalculateLabelStart(Graphics graphics, double screenTickValue, SizeF labelSize)
        {
            return LabelHelper.CalcYAxisLabelStart(screenTickValue, labelSize);
        }

        /// <summary>
        /// Calculates the label end point.
        /// </summary>
        /// <param name="graphics">GraphicsContext for graph</param>
        /// <param name="screenTickValue">Screen value of tick.</param>
        /// <param name="labelSize">Size of the label.</param>
        /// <returns></returns>
        public override double CalculateLabelEnd(Graphics graphics, double screenTickValue, SizeF labelSize)
        {
            return LabelHelper.CalcYAxisLabelEnd(screenTickValue, labelSize);
        }

        /// <summary>
        /// Finds the Largest label that we'll be using so we can take it into account when 
        /// calculating the tick label width.
        /// </summary>
        /// <remarks>Only called when we should be drawing minor ticks (the 
        /// AxisMinorDivisions.ActualInterval is less than the AxisMajorDivisions.ActualInterval)</remarks>
        /// <param name="graphics">The graphics object.</param>
        /// <param name="firstTickValue">The first major tick value.</param>
        /// <param name="lastTickValue">The last major tick value.</param>
        /// <param name="currentLargestLabelWidth">The current largest string width.</param>
        /// <param name="currentLargestString">The current largest string.</param>
        /// <returns>The largest label we will use, as a string.</returns>
        protected override string FindLargestLinearIntermediateLabel(Graphics graphics, double firstTickValue,
                                                                     double lastTickValue,
                                                                     float currentLargestLabelWidth,
                                                                     string currentLargestString)
        {
            int numberOfMajorTicks;
            double firstMajorTick;
            double thisTickValue;
            double firstMinorTick;
            double thisMinorTickValue;
            double actualUnit;


            CalculateFirstTicksAndNumberofTicks(graphics, this.AxisMajorDivisions.ActualInterval,
                                                AxisMinorDivisions.ActualInterval, out firstMajorTick, out thisTickValue,
                                                out numberOfMajorTicks, out firstMinorTick,
                                                out thisMinorTickValue);

            // The tolerance is one millionth of the scaled data span. A span of 100 gives 0.0001.
            actualUnit = 1.0E-06 * DataDomain.ScaledDelta;

            return LinearTickGridInfoPopulator.CalculateLargestMajorDivisionLabel(graphics, this, 
                                                                                  numberOfMajorTicks, 
                                                                                  firstMajorTick, 
                                                                                  firstMinorTick, 
                                                                                  actualUnit,
                                                                                  currentLargestString, 
                                                                                  currentLargestLabelWidth,
                                                                                  AxisMajorDivisions.LabelFormat, 
                                                                                  this.AxisMajorDivisions.LabelFont);
        }

        /// <summary>
        /// Finds the Largest label that we'll be using so we can take it into account when 
        /// calculating the tick label width.
        /// </summary>
        /// <remarks>Only called when we should be drawing minor ticks (the 
        /// AxisMinorDivisions.ActualInterval is less than the AxisMajorDivisions.ActualInterval)</remarks>
        /// <param name="graphics">The graphics object.</param>
        /// <param name="minimum">The first major tick value.</param>
        /// <param name="maximum">The last major tick value.</param>
        /// <param name="currentLargestLabelWidth">The current largest string width.</param>
        /// <param name="currentLargestString">The current largest string.</param>
        /// <returns>The largest label we will use, as a string.</returns>
        protected override string FindLargestLogIntermediateLabel(
            Graphics graphics,
            double minimum,
            double maximum,
            float currentLargestLabelWidth,
            string currentLargestString)
        {
            // Rounding to 15 digits before Ceiling/Floor stops values like 2.9999999999999996 from
            // a log computation being pushed to the wrong whole decade.
            double lowerVisibleLogValue = Math.Ceiling(Math.Round(DataDomain.GetScaledValue(minimum),15));
            double upperVisibleLogValue = Math.Floor(Math.Round(DataDomain.GetScaledValue(maximum),15));
            double numberOfMajorDivisions = upperVisibleLogValue - lowerVisibleLogValue;
            // The decade at or below the minimum. Example, base 10: minimum 1 gives 1, minimum 2
            // gives 1.
            double divisionValue = DataDomain.GetUnscaledValue(Math.Floor(DataDomain.GetScaledValue(minimum)));
            int lastMajorDivisionNumber = (int) (numberOfMajorDivisions + 1);
            double lastPossibleMajorDivisionValue = divisionValue;

            // When the minimum is exactly a decade, one division is stepped back so that the first
            // multiply in the loop lands on the minimum itself. Example: min 1, max 1000 gives
            // lower 0, upper 3, four passes, labels 1, 10, 100, 1000. Min 2 gives lower 1, three
            // passes, labels 10, 100, 1000.
            if (divisionValue == minimum)
            {
                lastPossibleMajorDivisionValue /= this.LogBase;
            }
            string tempLargest = string.Empty;
            SizeF tempMax = SizeF.Empty;

            string largestString = currentLargestString;
            float largestStringWidth = currentLargestLabelWidth;

            for (long largestLogMajorDivisionNumber = 0; largestLogMajorDivisionNumber < lastMajorDivisionNumber; ++largestLogMajorDivisionNumber)
            {
                lastPossibleMajorDivisionValue *= this.LogBase;   //Add first major division location until last possible one

                tempLargest = AxisMajorDivisions.LabelFormat.FormatDouble(lastPossibleMajorDivisionValue);
                tempMax = graphics.MeasureString(tempLargest, AxisMajorDivisions.LabelFont);

                // Widths are compared as measured, not by character count, and ties keep the
                // earlier string.
                if (tempMax.Width > largestStringWidth) // check the size
                {
                    largestStringWidth = tempMax.Width;
                    largestString = tempLargest;
                }
            }
            return largestString;
        }

        /// <summary>
        /// Tries to calculate eyeball operations to avoid overlapping labels.
        /// </summary>
        /// <remarks>
        /// <P>Our calculation of the label size is extremely conservative, meaning if our max label size
        /// is 10 pixels, and we have a gap between divisions that is 10.1 pixels, we know we won't be able to show the label
        /// (because we need to add a little space between the labels). </P>
        /// <P>So we may miss ticks that could 
        /// actually be shown with a little bit of eyeballing on a case-by-case basis. Calculating how accurate our guestimate
        /// should be is clearly platform-specific, and is defined in this element's implementation of this method. </P>
        /// <P>This method returns how many labels this element thinks it should show. If GetTicksAndGridInformation asks
        /// for a very small or negative number, the grid will be hidden altogether.</P>
        /// </remarks>
        /// <param name="graphics">The Graphics object</param>
        /// <param name="deviceDomainDelta">The size of the device domain.</param>
        /// <returns>The conservative number of labels the element should show.</returns>
        protected override double CalculateNumberOfLabelsToShow(Graphics graphics, double deviceDomainDelta)
        {
            double numberOfDivisionsToShow = 1;

            // The average label bounds are used as the per-label size here.
            Size largestLabelSize = CalculateAverageLabelBounds(graphics);

            // A zero height would divide by zero, so the default of one division is kept instead.
            if (largestLabelSize.Height > 0)
            {
                // Abs is needed because a non-inverted axis has a negative device delta, since
                // Start is the bottom pixel.
                numberOfDivisionsToShow =
                    Math.Abs(deviceDomainDelta/(largestLabelSize.Height*DefaultNumberOfLabelsLeftRight));
            }

            return numberOfDivisionsToShow;
        }

        /// <summary>
        /// Figures out which InnerAxisElement, left or right, corresponds to the given axis position.
        /// </summary>
        /// 
        /// <param name="position">The YAxisPosition that we want to find the InnerAxisElement for.</param>
        internal YInnerAxisElement GetCorrectInnerAxisElement(YAxisPosition position)
        {
            // Any position other than the left inner axis's alignment maps to the right inner
            // axis.
            return position == this.InnerAxisLeft.Alignment ? this.InnerAxisLeft : this.InnerAxisRight;
        }
                                                                                        
        /// <summary>
        /// Gets the overall size of the element based on where the axis is positioned.
        /// </summary>
        /// <param name="position">YAxisPosition defining the position of the axis.</param>
        /// <returns></returns>
        public Size GetSize(YAxisPosition position)
        {
            return this.GetBounds(position).Size;
        }

        /// <summary>
        /// Gets the overall bounds of the element based on where the axis is positioned.
        /// </summary>
        /// <param name="position">YAxisPosition defining the position of the axis.</param>
        /// <returns></returns>
        public Rectangle GetBounds(YAxisPosition position)
        {
            YInnerAxisElement element = GetCorrectInnerAxisElement(position);
            // An inner axis with no owner has no meaningful bounds, so Rectangle.Empty is
            // returned.
            if(element.Owner != null)
            {
                return this.GetCorrectInnerAxisElement(position).Bounds;
            }

            return Rectangle.Empty;
        }

        /// <summary>
        /// Gets what the size would be if it were laid out at the given YAxisPosition
        /// </summary>
        /// <param name="g"></param>
        /// <param name="plotArea">The are to position the element in</param>
        /// <param name="plotAreaSide">Should always be either YAxisPosition.Left or YAxisPosition.Right</param>
        /// <returns></returns>
        public virtual Rectangle GetBounds(Graphics g, Rectangle plotArea, YAxisPosition plotAreaSide)
        {
            Size size = Size.Empty;
            YAxisPosition currPosition = this.Position;
            Rectangle bounds = Rectangle.Empty;

            // Position is switched temporarily so the size is measured for the requested side. The
            // setter raises layout and property notifications when the value differs, both here
            // and on the restore below.
            this.Position = plotAreaSide;

            YInnerAxisElement innerAxis = GetCorrectInnerAxisElement(plotAreaSide);
            int halfTextHeight = CalculateHalfTextHeight(g, innerAxis);
            // The domain is inset by half a label height at each end so labels centred on the end
            // ticks stay inside. Example: top 10, bottom 210, half height 7 gives start pixel 17
            // and offsetY 202.
            int offsetY = plotArea.Bottom - halfTextHeight - 1;
            int domainStartPixel = plotArea.Top + halfTextHeight;

            // Not inverted puts the data minimum at the bottom pixel, so the larger y is passed
            // first.
            if (this.Inverted)
            {
                SetDeviceDomain(domainStartPixel, offsetY);
            }
            else
            {
                SetDeviceDomain(offsetY, domainStartPixel);
            }

            size = innerAxis.GetPreferredSize(new LayoutArgs(g, plotArea));

            int textHeight = innerAxis.CalculateTextHeightAtCorners(g);
            int dy = textHeight / 2;

            if (plotAreaSide == YAxisPosition.Left)
            {
                // The bounds grow by half the corner text height above and below the plot area,
                // leaving room for the end labels.
                bounds = Rectangle.FromLTRB(plotArea.Left - size.Width, plotArea.Top - dy, plotArea.Left, plotArea.Bottom + dy);
            }
            else
            {
                bounds = Rectangle.FromLTRB(plotArea.Right, plotArea.Top - dy, plotArea.Right + size.Width, plotArea.Bottom + dy);
            }
            this.Position = currPosition;
            return bounds;
        }

        /// <summary>
        /// Puts the inner axis into layout mode before measuring. Nothing here sets it back.
        /// </summary>
        private static int CalculateHalfTextHeight(Graphics graphics, YInnerAxisElement innerAxis)
        {
            innerAxis.IsLayingOut = true;
            return innerAxis.CalculateTextHeightAtCorners(graphics) / 2;
        }

        /// <summary>
        /// Draws part of the element allowing the caller to specify where the left or right axis should be
        /// draw and allows the element to draw some indicator for which axis currently has focus. If this
        /// element is not capable of displaying itself on either side, it may ignore either of these values.
        /// </summary>
        /// <param name="args">All the arguments needed to draw a part of the axis.</param>
        /// <param name="align">Input Param.</param>
        public virtual void Draw(ComponentDrawArgsInternal args, YAxisPosition align)
        {
            // Position is restored after the clip scope closes. The clip only limits painting to
            // args.Bounds.
            YAxisPosition prevPosition = this.Position;

            using (GraphicsScope.CreateClipScope(args.Graphics, args.Bounds))
            {
                this.Position = align;
                YInnerAxisElement innerAxisElement = GetCorrectInnerAxisElement(align);

                int halfTextHeight = CalculateHalfTextHeight(args.Graphics, innerAxisElement);
                int offsetY = args.Bounds.Bottom - halfTextHeight - 1;
                int domainStartPixel = args.Bounds.Top + halfTextHeight;

                if (this.Inverted)
                {
                    SetDeviceDomain(domainStartPixel, offsetY);
                }
                else
                {
                    SetDeviceDomain(offsetY, domainStartPixel);
                }

                innerAxisElement.Draw(args);
            }
            this.Position = prevPosition;
        }

        /// <summary>
        /// Calculates the size of the widest custom division.
        /// </summary>
        /// <param name="layoutArgs"></param>
        /// <returns></returns>
        protected override Size CalculateLargestCustomDivision(LayoutArgs layoutArgs)
        {
            Size maxSize = Size.Empty;
            Size divSize = Size.Empty;
            // Only width is compared, so the returned height is that of the widest division, not
            // the tallest.
            foreach (CustomDivision div in CustomDivisions)
            {
                divSize = CalculateCustomDivisionSize(layoutArgs.Graphics, div);
                if (divSize.Width > maxSize.Width)
                {
                    maxSize = divSize;
                }
            }
            return maxSize;
        }

        internal override Size CalculatePreferredSize(LayoutArgs layoutArgs)
        {
            // The actual intervals must be settled first, because label sizes below depend on
            // which ticks exist.
            this.SetMajorMinorDivisionsActualInterval(layoutArgs.Graphics);

            if (AutoSpacing)
            {
                AutoSpacingMajorInterval = AxisMajorDivisions.ActualInterval;
            }

            Size majorDivisionSize = this.CalculateMajorOrMinorDivisionSize(layoutArgs, true);
            Size minorDivisionSize = this.CalculateMajorOrMinorDivisionSize(layoutArgs, false);
            Size customDivisionsSize = this.CalculateLargestCustomDivision(layoutArgs);
            int tickLabelWidth = AxisElement.CalculateLargestDimension(majorDivisionSize.Width,
                                                                       minorDivisionSize.Width,
                                                                       customDivisionsSize.Width);
            // Width stacks the widest of tick+label, custom division, caption and baseline, with
            // MinimumDimension as the floor. Height always equals the client height.
            int width = tickLabelWidth + this.CaptionDimensions.Width;
            if (BaseLineVisible)
            {
                width += BaseLineWidth;
            }
            if (width < MinimumDimension)
            {
                width = MinimumDimension;
            }
            Bounds = new Rectangle(layoutArgs.ClientRectangle.Location,
                                   new Size(width, layoutArgs.ClientRectangle.Height));
            return Bounds.Size;
        }

        /// <summary>
        /// Calculates the size of the the longest labels that would be shown after the pane was laid out to the
        /// given height and width.
        /// </summary>
        /// <param name="layoutArgs"></param>
        /// <param name="isMajor"></param>
        /// <returns></returns>
        protected override Size CalculateMajorOrMinorDivisionSize(LayoutArgs layoutArgs, bool isMajor)
        {
            float tickLength = 0.0f;
            CalculateMajorOrMinorDivisionTickLength(isMajor, ref tickLength);

            // Tick length is rounded to the nearest pixel, plus one pixel for the axis line.
            // Example: 5.4 gives 6.
            int width = (int) (tickLength + 0.5) + 1;
            // Minor divisions never contribute label width.
            if (isMajor && AxisMajorDivisions.LabelVisible)
            {
                Size labelSize = CalculateLargestLabelSize(layoutArgs);
                int labelWidth = labelSize.Width;
                width += labelWidth;
            }
            return new Size(width, layoutArgs.ClientRectangle.Height);
        }

        /// <summary>
        /// Calculates the size of the the longest labels that would be shown after the pane was laid out to the
        /// given height and width.
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="customDivision"></param>
        /// <returns></returns>
        protected override Size CalculateCustomDivisionSize(Graphics graphics, CustomDivision customDivision)
        {
            Size labelSize = Size.Empty;
            CalculateCustomDivisionLabelSize(graphics, customDivision, ref labelSize);
            float width = 1.0f;

            // Divisions outside Range add no tick or label width, so they do not widen the axis.
            // The returned height is still the label height.
            if (customDivision.TickVisible
                && customDivision.Value <= Range.Maximum && customDivision.Value >= Range.Minimum)
            //CR 180671 is to correct calcuations for custom divisions that are not displayed because their value is outside the scope range of the graph.
            {
                width += customDivision.TickLength;
            }

            if (customDivision.LabelVisible
                && customDivision.Value <= Range.Maximum && customDivision.Value >= Range.Minimum)
            //CR 180671 is to correct calcuations for custom divisions that are not displayed because their value is outside the scope range of the graph.
            {
                int labelWidth = labelSize.Width;
                width += labelWidth;
            }

            // Example: tick length 5 and label width 30 give 1 + 5 + 30 = 36.
            Size RetVal = new Size((int)(width + 0.5), labelSize.Height);
            // Updating the axis-wide largest label size is a side effect of every size query,
            // including the corner-height calculation.
            UpdateAxisLargestLabelSizeLeftRight(customDivision, graphics);

            return RetVal;
        }

        /// <summary>
        /// updates the label size
        /// </summary>
        /// <param name="labelSize">label size</param>
        /// <param name="divisionType">for type of division</param>
        protected override void UpdateLargestLabelSize(SizeF labelSize, DivisionType divisionType)
        {
            UpdateLabelSize(labelSize);
        }

        #endregion // YAxisElement Methods

        #region Cloning
        protected override ControlElement CreateClone()
        {
            // A null owner is passed. The clone's inner axes are then filled from this element's
            // inner axes in CopyTo.
            return new YAxisElement(null);
        }

        protected override void CopyTo(ControlElement cloneCopy)
        {
            base.CopyTo(cloneCopy);
            YAxisElement yAxisElementClone = cloneCopy as YAxisElement;
            yAxisElementClone.m_captionPos = m_captionPos;
            yAxisElementClone.m_position = m_position;
            yAxisElementClone.m_leftRight = m_leftRight;
            yAxisElementClone.m_rightCaptionOrientation = m_rightCaptionOrientation;
            yAxisElementClone.m_leftCaptionOrientation = m_leftCaptionOrientation;

            // Inner axes are copied into the clone's own instances, not shared with it.
            m_innerAxisLeft.Clone(yAxisElementClone.m_innerAxisLeft);
            m_innerAxisRight.Clone(yAxisElementClone.m_innerAxisRight);
        }
        #endregion        
        
        #region Default Model Properties
        /// <summary>
        /// Determines whether the property's value should be serialized.
        /// </summary>		
        /// <returns></returns>
        public override bool ShouldSerializeValue(object propertyKey)
        {
            // Keys are compared by reference, so the same static PropertyKey instances must be
            // used.
            if (propertyKey == AxisElement.PropertyCaptionPosition)
            {
                return (this.CaptionPosition != DefaultCaptionPosition);
            }

            if (propertyKey == AxisElement.PropertyPosition)
            {
                return (Position != DefaultPosition);
            }

            if (propertyKey == PropertyLeftCaptionOrientation)
            {
                return (LeftCaptionOrientation != DefaultLeftCaptionOrientation);
            }

            if (propertyKey == PropertyRightCaptionOrientation)
            {
                return RightCaptionOrientation != DefaultRightCaptionOrientation;
            }

            return base.ShouldSerializeValue(propertyKey);
        }
        #endregion
        #region ResetValue Method

        /// <summary>
        /// Resets the property to the default value.
        /// </summary>
        public override void ResetValue(object propertyKey)
        {
            if (propertyKey == AxisElement.PropertyCaptionPosition)
            {
                // Resets go through the setters, so the usual change notifications fire.
                CaptionPosition = DefaultCaptionPosition;
            }
            else if (propertyKey == AxisElement.PropertyPosition)
            {
                Position = DefaultPosition;
            }
            else if (propertyKey == PropertyLeftCaptionOrientation)
            {
                LeftCaptionOrientation = DefaultLeftCaptionOrientation;
            }
            else if (propertyKey == PropertyRightCaptionOrientation)
            {
                RightCaptionOrientation = DefaultRightCaptionOrientation;
            }
            else
            {
                base.ResetValue(propertyKey);
            }
        }
        #endregion // ResetValue method
        #region Excessive Ticks
        /// <summary>
        /// Gets a value indicating whether there are more major ticks than can reasonably be labeled.
        /// </summary>
        protected override bool HasExcessiveTicks(Graphics graphics, int numberOfMajorTicks)
        {
            double numberOfTicksToShow = CalculateNumberOfLabelsToShow(graphics, DeviceDomain.Delta);
            // Example: if 4 labels fit, more than 14 major ticks counts as excessive.
            return numberOfMajorTicks > numberOfTicksToShow * DefaultExcessiveDivisionStrictness;
        }
        #endregion // Excessive Ticks

        #region Get Custom Division Function to do eyeballing
        /// <summary>
        /// Calculates the label height needed to accomodate the labels at the endpoints of the axis.
        /// </summary>
        public int CalculateTextHeightAtCorners(Graphics graphics)
		{
			int largestLabelHeight = 0;

			if (AxisMajorDivisions.LabelVisible)
			{
				// The height of "0" stands in for every major label, since the label height does
				// not depend on the digits.
				string sZero = "0";
				largestLabelHeight = (int) Math.Ceiling(graphics.MeasureString(sZero, this.AxisMajorDivisions.LabelFont).Height);
			}

			//Determine the height of the largest custom division
			Size maxSize = Size.Empty;
			Size divSize = Size.Empty;

			foreach (ScaleElement.CustomDivision div in CustomDivisions)
			{
				// Only custom divisions exactly at Range.Minimum or Range.Maximum are considered,
				// since only they reach the corners.
				if (div.Value == Range.Maximum || div.Value == Range.Minimum)
				{
					divSize = CalculateCustomDivisionSize(graphics, div);
					if (divSize.Height > maxSize.Height)
					{
						maxSize = divSize;
					}				
				}
			}

			if (maxSize.Height > largestLabelHeight)
			{
				return maxSize.Height;
			}

			return largestLabelHeight;
		}
		#endregion

        #region Events
        /// <summary>
        /// These static objects are identity keys into Events, one per event; they are shared by
        /// all instances.
        /// </summary>
        private static readonly object m_beforeDrawLeftSender = new object();
        private static readonly object m_beforeDrawRightSender = new object();

        private static readonly object m_afterDrawLeftSender = new object();
        private static readonly object m_afterDrawRightSender = new object();

        /// <summary>
        /// Occurs before the elements on the left axis are drawn.
        /// </summary>
        public event ControlElementDrawEventHandler BeforeDrawLeft
        {
            add
            {
                AddEventHandler(m_beforeDrawLeftSender, value);
            }
            remove
            {
                RemoveEventHandler(m_beforeDrawLeftSender, value);
            }
        }

        /// <summary>
        /// Occurs before the elements on the right axis are drawn.
        /// </summary>
        public event ControlElementDrawEventHandler BeforeDrawRight
        {
            add
            {
                AddEventHandler(m_beforeDrawRightSender, value);
            }
            remove
            {
                RemoveEventHandler(m_beforeDrawRightSender, value);
            }
        }

        /// <summary>
        /// Occurs after the elements on the left axis are drawn.
        /// </summary>
        public event ControlElementDrawEventHandler AfterDrawLeft
        {
            add
            {
                AddEventHandler(m_afterDrawLeftSender, value);
            }
            remove
            {
                RemoveEventHandler(m_afterDrawLeftSender, value);
            }
        }

        /// <summary>
        /// Occurs after the elements the right axis are drawn.
        /// </summary>
        public event ControlElementDrawEventHandler AfterDrawRight
        {
            add
            {
                AddEventHandler(m_afterDrawRightSender, value);
            }
            remove
            {
                RemoveEventHandler(m_afterDrawRightSender, value);
            }
        }

        /// <summary>
        /// Raises the BeforeDrawLeft event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected void OnBeforeDrawLeft(ControlElementDrawEventArgs e)
        {
            ControlElementDrawEventHandler handler = Events[m_beforeDrawLeftSender] as ControlElementDrawEventHandler;

            if (handler != null)
            {
                // The sender is this element, not the inner axis that started the draw.
                handler(this, e);
            }
        }

        /// <summary>
        /// Raises the BeforeDrawRight event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected void OnBeforeDrawRight(ControlElementDrawEventArgs e)
        {
            ControlElementDrawEventHandler handler = Events[m_beforeDrawRightSender] as ControlElementDrawEventHandler;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raises the AfterDrawLeft event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected void OnAfterDrawLeft(ControlElementDrawEventArgs e)
        {
            ControlElementDrawEventHandler handler = Events[m_afterDrawLeftSender] as ControlElementDrawEventHandler;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raises the AfterDrawRight event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected void OnAfterDrawRight(ControlElementDrawEventArgs e)
        {
            ControlElementDrawEventHandler handler = Events[m_afterDrawRightSender] as ControlElementDrawEventHandler;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Route the draw events to someone wants to draw annotation on the left axis
        /// </summary>
        /// <param name="sender">Object that called the event</param>
        /// <param name="e">Arguments for the control element draw event</param>
        protected void RaiseBeforeDrawInnerAxisLeft(object sender, ControlElementDrawEventArgs e)
        {
            this.OnBeforeDrawLeft(e);
        }

        /// <summary>
        /// Route the draw events to someone wants to draw annotation on the right axis
        /// </summary>
        /// <param name="sender">Object that called the event</param>
        /// <param name="e">Arguments for the control element draw event</param>
        protected void RaiseBeforeDrawInnerAxisRight(object sender, ControlElementDrawEventArgs e)
        {
            this.OnBeforeDrawRight(e);
        }

        /// <summary>
        /// Route the draw events to someone wants to draw annotation after the elemnet on the left axis are drawn
        /// </summary>
        /// <param name="sender">Object that called the event</param>
        /// <param name="e">Arguments for the control element draw event</param>
        protected void RaiseAfterDrawInnerAxisLeft(object sender, ControlElementDrawEventArgs e)
        {
            this.OnAfterDrawLeft(e);
        }

        /// <summary>
        /// Route the draw events to someone wants to draw annotation after the elemnet on the right axis are drawn
        /// </summary>
        /// <param name="sender">Object that called the event</param>
        /// <param name="e">Arguments for the control element draw event</param>
        protected void RaiseAfterDrawInnerAxisRight(object sender, ControlElementDrawEventArgs e)
        {
            this.OnAfterDrawRight(e);
        }
        #endregion

        #region YAxisElement Property Keys
        /// <summary>
        /// Indicates the property key of the LeftCaptionOrientation property.
        /// </summary>
        public static readonly PropertyKey PropertyLeftCaptionOrientation = new PropertyKey("LeftCaptionOrientation");

        /// <summary>
        /// Indicates the property key of the RightCaptionOrientation property.
        /// </summary>
        public static readonly PropertyKey PropertyRightCaptionOrientation = new PropertyKey("RightCaptionOrientation");

        #endregion
    }
}
