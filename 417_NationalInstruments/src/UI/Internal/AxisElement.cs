using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using NationalInstruments.Restricted;
using PropertyChangedEventArgs = NationalInstruments.Restricted.PropertyChangedEventArgs;

namespace NationalInstruments.UI.Internal
{
    // AxisElement represents an Axis in 2D XYGraphs.
    // XYGraph is extending this class. Each scale will be represented as an AxisElement.
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal abstract class AxisElement : AxisBaseElement
    {
        // The property categories of the axis properties in the property grid.
        internal const string AppearanceCategory = "Appearance";
        internal const string BehaviorCategory = "Behavior";

        // Static initializers

		static readonly Size DefaultCaptionDimensions = System.Drawing.Size.Empty;

        const double DefaultNumberOfLabelsTimesDefaultLabelWidth = 10.0;

        public static readonly PropertyKey PropertyPosition = new PropertyKey("Position");
        public static readonly PropertyKey PropertyCaptionPosition = new PropertyKey("CaptionPosition");

        protected const double DefaultNumberOfLabelsToShow = 1.0;
        protected const double DefaultNumberOfLabelsTopBottom = 2.5;
        protected const double DefaultNumberOfLabelsLeftRight = 1.5;

        // Each one of the LabelPositions on the scale.
        const double DefaultLabelPosition = 0.0;
        const double StartLabelPosition = 1.0;
        const double EndLabelPosition = 2.0;

        // Text alignment of the minor labels on the scale
        protected const CaptionPosition LabelAlignment = CaptionPosition.Top;

        // Single character label used to pad the label size
        protected const string SingleCharLabel = "0";

        Size captionDimensions_;

		#region Constructor

		/// <summary> Creates New instance of <see cref="AxisElement"/> with the given arguments. </summary>
		public AxisElement(object obj) : this(ControlElement.Empty, obj) { }

	    /// <summary> Creates New instance of <see cref="AxisElement"/> with the given arguments. </summary>
		public AxisElement(ControlElement parent, object obj)
            : base(parent, obj)
        {
			captionDimensions_ = DefaultCaptionDimensions;
		}

		#endregion //Constructor

		#region public properties

		/// <summary>
		/// Gets or sets a value defining the caption dimensions.
		/// </summary>
		public Size CaptionDimensions
		{
			get { return captionDimensions_; }
			set { captionDimensions_ = value; }
		}

		/// <summary>
		/// Axis MajorScaleElement
		/// </summary>
		public ScaleElement.Divisions AxisMajorDivisions
		{
			get { return MajorDivisions as ScaleElement.Divisions; }
		}

		/// <summary>
		/// Axis MinorScaleElement
		/// </summary>
		public ScaleElement.Divisions AxisMinorDivisions
		{
			get { return MinorDivisions as ScaleElement.Divisions; }
		}

		#endregion //public properties

		#region public methods

		/// <summary>
		/// Resets axis data domain according to the new range information.
		/// Sets range informations of scales.
		/// </summary>
		public virtual void UpdateRange(Range range)
        {
            Range = range;
        }

		#endregion

		#region Protected methods

		#region Implementation

		protected void RaisePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
            OnPropertyChanged(e.PropertyKey);
		}

		protected override void OnLayoutChanged(bool raiseAppearanceChanged)
		{
            RaiseLayoutChanged(raiseAppearanceChanged);
		}

        /// <summary>
        /// This method copies the content of this control to a passed in control
        /// if we need to make a copy of this object we should call this method
        /// </summary>
        /// <param name="cloneCopy"></param>
        protected override void CopyTo(ControlElement cloneCopy)
        {
            base.CopyTo(cloneCopy);
            // The clone must be an AxisElement, because the cast result is dereferenced without a
            // null check.
            AxisElement axisCopy = (cloneCopy as AxisElement);
            axisCopy.captionDimensions_ = captionDimensions_;
        }

		/// <summary> Updates the values to draw the DeviceMinDeviceValue and DeviceMaxDeviceValue text. </summary>
		protected virtual void UpdateMinMaxDeviceTickValues(Graphics graphics, ScaleElement scaleElement, ScaleElement.Divisions majorDivisions)
		{
            double minimumValue = 0.0;
            double maximumValue = 0.0;
            // Linear scales use Range, while logarithmic ones use ActualRange. Any other ScaleType
            // leaves both ends at 0.0.
            switch (ScaleType)
            {
                case ScaleType.Linear:
                    minimumValue = Range.Minimum;
		            maximumValue = Range.Maximum;
                    break;
                case ScaleType.Logarithmic:
                    minimumValue = ActualRange.Minimum;
                    maximumValue = ActualRange.Maximum;
                    break;
            }

			MinDeviceTickValue = GetDeviceTickValue(minimumValue);
			// Each end label is measured for the same value whose device tick is worked out
			// just above it.
			scaleElement.CalculateLabelInfo(minimumValue, MinDeviceTickValue, majorDivisions, graphics, out _minLabelStart, out _minLabelEnd);

			MaxDeviceTickValue = GetDeviceTickValue(maximumValue);
			scaleElement.CalculateLabelInfo(maximumValue, MaxDeviceTickValue, majorDivisions, graphics, out _maxLabelStart, out _maxLabelEnd);
		}

		#endregion

		#region Abstract and Virtual methods for AxisElement.

		/// <summary>
		/// Calculates the largest custom dimensions. Overridden by base classes.
		/// </summary>
		protected virtual Size CalculateLargestCustomDivision(LayoutArgs layoutArgs)
		{
			return Size.Empty;
		}

		/// <summary>
		/// Calculates axis division data from scratch, also checks need for repeat layouting.  Calls abstract methods
		/// to update division objects.
		/// </summary>
		/// <param name="layoutArgs">Layouting information</param>
		/// <param name="isLayingOut">True if the axis is being layouted, false otherwise</param>
		public void CalculateDivisionData(LayoutArgs layoutArgs, bool isLayingOut)
		{
			// ActualInterval has to be set before the label-width check and the division data
			// below, since both read it.
			SetMajorMinorDivisionsActualInterval(layoutArgs.Graphics);            

			if (AutoSpacing)
			{
				AutoSpacingMajorInterval = AxisMajorDivisions.ActualInterval;
			}

			// Outside layout, a change in the widest label changes the axis thickness. So this
			// pass asks for a new layout and stops without rebuilding any tables.
			if ((!isLayingOut) && (AxisMajorDivisions.LabelVisible) && (HasRangeLargestLabelWidthChanged(layoutArgs)))
			{
				// if the axis is not being layouted and the axes labels are visible and the largest size has changed then an extra layouting
				// is in order.		
				if (!Visible)
				{
					// Data domain is not set yet, therefore we need to set data domain in order to be able to invoke the change event.
					SetDataDomain();
				}
				OnLayoutChanged();
				return;
			}

			// Clear old axis values table
			ValueTable.Clear();

			// Clear old info table
			CustomDivisionGridInfo.Clear();
            MajorDivisionsGridInfo.Clear();
            MinorDivisionsGridInfo.Clear();

			// Init data
			LargestLabelSize = Size.Empty;
			InitializeEditRangeVariables();

            // Update min max device values
		    UpdateMinMaxDeviceTickValues(layoutArgs.Graphics, this, AxisMajorDivisions);

			//first calculate our custom divisions.  calculating custom divisions may adjust the divisions
			//so calculate that first.
			foreach (ScaleElement.CustomDivision customDivision in CustomDivisions)
			{
				//calculate associated custom division properties
				CalculateCustomDivisionData(layoutArgs.Graphics, customDivision);
			}

			// End labels are added after the custom divisions, because those can change the
			// divisions.
			AddEndLabels(layoutArgs.Graphics);

            if (ScaleType == ScaleType.Logarithmic)
            {
                // Log division data is skipped when nothing of that division would be drawn. Minor
                // divisions have no labels, so only their ticks and grid are checked.
                if ((AxisMajorDivisions.TickVisible) || (AxisMajorDivisions.LabelVisible) || (AxisMajorDivisions.GridVisible))
                {
                    // The user sets the intevals in power of 10s. CalculateLogDivisionData calculates the actual values which exist on the axis to be drawn.
                    CalculateLogDivisionData(layoutArgs.Graphics, AxisMajorDivisions, true);
                }
                if ((AxisMinorDivisions.TickVisible) || (AxisMinorDivisions.GridVisible))
                {
                    CalculateLogDivisionData(layoutArgs.Graphics, AxisMinorDivisions, false);
                }
            }
            else
            {
                CalculateLinearDivisionData(layoutArgs.Graphics, AxisMajorDivisions.ActualInterval, AxisMinorDivisions.ActualInterval);
            }
		}

		/// <summary>Returns the largest captiondimensioned size with the given values.</summary>
		protected static int CalculateLargestDimension(int value1, int value2, int value3)
		{
			int largest;
			if (value1 >= value2)
			{
				largest = value1;
				if (value1 >= value3)
				{
					largest = value1;
				}
				else
				{
					largest = value3;
				}
			}
			else
			{
				largest = value2;
				if (value2 >= value3)
				{
					largest = value2;
				}
				else
				{
					largest = value3;
				}
			}
			return largest;
		}

		/// <summary>
		/// Calculates the size of the major or minor divisions of the axis.
		/// </summary>
		protected abstract Size CalculateMajorOrMinorDivisionSize(LayoutArgs layoutArgs, bool isMajor);

		/// <summary>
		/// Calculates the size of the given custom division.
		/// </summary>
		protected abstract Size CalculateCustomDivisionSize(Graphics graphics, ScaleElement.CustomDivision customDivision);

		/// <summary>
		/// Calculates the number of labels to show for the given device domain delta.
		/// </summary>
		protected abstract double CalculateNumberOfLabelsToShow(Graphics graphics, double deviceDomainDelta);

		/// <summary>
		/// tickLength is left unchanged when the chosen division's ticks are hidden, so the
		/// caller's starting value is kept.
		/// </summary>
		protected void CalculateMajorOrMinorDivisionTickLength(bool isMajor, ref float tickLength)
		{
			if (isMajor)
			{
                if (AxisMajorDivisions.TickVisible)
                {
                    tickLength = AxisMajorDivisions.TickLength;
                }
			}
			else
			{
                if (AxisMinorDivisions.TickVisible)
                {
                    tickLength = AxisMinorDivisions.TickLength;
                }
			}
		}

		/// <summary> Returns the size of the the label for the given customdivision</summary>
		protected static void CalculateCustomDivisionLabelSize(Graphics graphics, ScaleElement.CustomDivision customDivision, ref Size labelSize)
		{
			if (customDivision.LabelVisible)
			{
				if (customDivision.DisplayStyle == CustomDivisionDisplayStyle.ShowValue)
				{
					// We need to format our text if the display style is data coordinates
					string formattedLabel = customDivision.LabelFormat.FormatDouble(customDivision.Value);

					// Get the size of the label
                    labelSize = LabelHelper.GetSize(graphics, CaptionPosition.Top, formattedLabel, customDivision.LabelFont);
				}
				else
				{
					// Get the size of the label
                    labelSize = LabelHelper.GetSize(graphics, CaptionPosition.Top, customDivision.Text, customDivision.LabelFont);
				}
			}
		}

		/// <summary>Update the  AxisElement.largestLabelSize_ if the text of the passed customdivison meets the criteria </summary>
		protected void UpdateAxisLargestLabelSizeTopBottom(ScaleElement.CustomDivision customDivision, Graphics graphics)
		{
			SizeF labelSize = SizeF.Empty;

			// Only interested in LargestLabelWidth if the customDivision is at the endpoint
			if (customDivision.Value == Range.Minimum || customDivision.Value == Range.Maximum)
			{
				if (customDivision.LabelVisible)
				{
					if (customDivision.DisplayStyle == CustomDivisionDisplayStyle.ShowValue)
					{
						// We need to format our text if the display style is data coordinates
						string formattedLabel = customDivision.LabelFormat.FormatDouble(customDivision.Value);

						// Get the size of the label
						labelSize = graphics.MeasureString(formattedLabel, customDivision.LabelFont);
					}
					else
					{
						// Get the size of our text.
						labelSize = graphics.MeasureString(customDivision.Text, customDivision.LabelFont);
					}

					// Update the largest label width
					if (LargestLabelSize.Width < labelSize.Width)
						LargestLabelSize = labelSize.ToSize();
				}
			}
		}

		/// <summary>Update the  AxisElement.largestLabelSize_ if the text of the passed customdivison meets the criteria</summary>
		protected void UpdateAxisLargestLabelSizeLeftRight(ScaleElement.CustomDivision customDivision, Graphics graphics)
		{
			SizeF labelSize = SizeF.Empty;
			// Only interested in LargestLabelWidth if the customDivision is at the endpoint
			if (customDivision.Value == Range.Minimum || customDivision.Value == Range.Maximum)
			{
				if (customDivision.LabelVisible)
				{
					// As in the top and bottom version, the formatted value is measured in the
					// ShowValue style.
					labelSize = graphics.MeasureString(customDivision.DisplayStyle == CustomDivisionDisplayStyle.ShowValue ? customDivision.LabelFormat.FormatDouble(customDivision.Value) : customDivision.Text, customDivision.LabelFont);

					// Update the largest label width
					if (LargestLabelSize.Height < labelSize.Height)
                        LargestLabelSize = labelSize.ToSize();
				}
			}
		}

		/// <summary>
		/// Returns the larger of widthToCompareWith and the width of the label for labelValue.
		/// </summary>
		protected static int CalculateLargestWidth(Graphics graphics, ScaleElement.Divisions divisions, int widthToCompareWith, double labelValue)
		{
            SizeF labelSize = LabelHelper.CalculateLabelSize(graphics, divisions.LabelFont, divisions.LabelFormat, labelValue);
			int width = (int)labelSize.Width;
			if (width > widthToCompareWith)
			{
				return width;
			}
			return widthToCompareWith;
		}

		/// <summary>Determines what the AxisMajorDivisions and the AxisMinorDivisions interval_ should be in physical coordinates.</summary>
		protected virtual void SetMajorMinorDivisionsActualInterval(Graphics graphics)
		{
            // Logarithmic scales leave ActualInterval alone here, because their divisions are
            // worked out by CalculateLogDivisionData.
            if (ScaleType != ScaleType.Logarithmic)
            {
                if (!AutoSpacing)
                {
                    //use the specified axis values.
                    AxisMajorDivisions.ActualInterval = AxisMajorDivisions.Interval;
                    AxisMinorDivisions.ActualInterval = AxisMinorDivisions.Interval;
                }
                else
                {
                    // The interval is only recalculated when there is no previous domain, when a
                    // delta has changed, or when the scaled ends are unchanged. A pure shift of
                    // the same width keeps the current ticks.
                    if (PreviousDataDomain == null || PreviousDataDomain.Delta != DataDomain.Delta ||
                        (PreviousDataDomain.ScaledStart == DataDomain.ScaledStart && PreviousDataDomain.ScaledEnd == DataDomain.ScaledEnd) ||
                        PreviousDeviceDomain == null || PreviousDeviceDomain.Delta != DeviceDomain.Delta)
                    {
                        AxisMajorDivisions.ActualInterval = CalculateAutoDivisionsInterval(graphics, DeviceDomain.Delta);
                        AxisMinorDivisions.ActualInterval = CalculateAutoMinorDivisionsInterval(AxisMajorDivisions.ActualInterval);
                    }
                }
            }
		}

		protected override void CalculateDivisionsAutoInterval(Graphics graphics, out double majorDivisionInterval, out double minorDivisionInterval)
		{
			majorDivisionInterval = CalculateAutoDivisionsInterval(graphics, DeviceDomain.Delta);
			minorDivisionInterval = CalculateAutoMinorDivisionsInterval(majorDivisionInterval);
		}

		protected virtual string FindLargestLinearIntermediateLabel(Graphics graphics, double firstTickValue, double lastTickValue, float currentLargestLabelWidth, string currentLargestString)
		{
			return currentLargestString;
		}

		protected virtual string FindLargestLogIntermediateLabel(Graphics graphics, double minimum, double maximum, float currentLargestLabelWidth, string currentLargestString)
		{
			return currentLargestString;
		}


		#endregion //protected virtual methods for AxisElement..

		#region Conversion Class Methods

        #region Private functions

		/// <summary>
		/// figures out our actual tick interval in device coordinates.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="deviceDomainDelta"></param>
		/// <returns></returns>
        private double CalculateAutoDivisionsInterval(Graphics graphics, double deviceDomainDelta)
        {
            double minimum = Range.Minimum;
            double maximum = Range.Maximum;
            double numLabelsToShow = CalculateNumberOfLabelsToShow(graphics, deviceDomainDelta);

            double domainDeltaInterval = 0.0;
            // When minimum equals maximum the interval stays 0.0, so callers must cope with a zero
            // interval.
            if (minimum != maximum)
            {
                double numLabelsFactor = numLabelsToShow;
                // Picks a 1, 2 or 5 times a power of ten interval so that about numLabelsToShow
                // labels fit in the range. If that interval is wider than the whole range, it
                // falls back to the range rounded up to such a value. Example: range 0..1 gives 1.
                domainDeltaInterval = CalculateAutoDivisionsInterval(minimum, maximum, numLabelsFactor);
                double deltaInterval = maximum - minimum;
                if (domainDeltaInterval > deltaInterval)
                {
                    domainDeltaInterval = GetAutoIntervalSingle(deltaInterval, false);
                }
            }

            return domainDeltaInterval;
        }
        #endregion // Private functions

        #region Static functions

        /// <summary>
		/// Calculates a nice interval (10^x, 2*10^x, 5*10^x) so that numFitting labels fit between min and max.
		/// </summary>
		private static double CalculateAutoDivisionsInterval(double min, double max, double numFitting)
		{
            // If min and max are the same, make them different.
            if (min == max)
            {
                // A zero span would make Log10 of zero give negative infinity, so the span is
                // widened to 2 instead.
                min--;
                max++;
            }

            double high = GetAutoIntervalSingle(max - min, false);
            // A span that overflows to infinity cannot be rounded, so the largest finite double is
            // returned as the interval.
            if (double.IsInfinity(high))
            {
                // Handle infinities, if min-max == double.MaxValue.
                high = double.MaxValue;
                return high;
            }

            // Find a range to stay within that is smaller than actual maximum distance, so axis minimum and maximum values are never chosen
            double factor = high / (max - min);
            factor *= numFitting;
            double smallerInterval = GetAutoIntervalSingle(high / factor, true);
            return smallerInterval;
		}

		/// <summary>
        /// Rounds number to a 10^x, 2*10^x, 5*10^x or 10^(x+1).
        /// </summary>
		/// <param name="atLeast5">
		/// When atLeast5 is true, the number is rounded to the nearest of these values.
		/// When it is false, it is rounded up.
		/// </param>
        private static double GetAutoIntervalSingle(double number, bool atLeast5)
        {
            // Splits number into coef times 10^powerOf10 with coef in [1, 10). Example: 370 gives
            // powerOf10 2 and coef 3.7. The number must be positive, or Log10 gives NaN or
            // negative infinity.
            double powerOf10 = Math.Floor(Math.Log10(number));
            double coef = number / Math.Pow(10.0, powerOf10);
            double roundedCoef;
            if (atLeast5)
            {
                // The cut-off here is DefaultNumberOfLabelsLeftRight, which is 1.5. Changing that
                // constant also moves this rounding boundary.
                if (coef < DefaultNumberOfLabelsLeftRight)
                {
                    roundedCoef = 1;
                }
                else if (coef < 3)
                {
                    roundedCoef = 2;
                }
                else if (coef < 7)
                {
                    roundedCoef = 5;
                }
                else
                {
                    roundedCoef = 10;
                }
            }
            else
            {
                // Rounds coef up, so the result is never smaller than number. Example: 3.7 becomes
                // 5 and 2.01 becomes 5.
                if (coef <= 1)
                {
                    roundedCoef = 1;
                }
                else if (coef <= 2)
                {
                    roundedCoef = 2;
                }
                else if (coef <= 5)
                {
                    roundedCoef = 5;
                }
                else
                {
                    roundedCoef = 10;
                }
            }

            return roundedCoef * Math.Pow(10.0, powerOf10);
        }

        #endregion // Static functions

        #endregion

		#region calculate Drawing information

		/// <summary>calculates the axismaximum and axisminimum label size and returns the larger label.</summary>
		/// <param name="graphics"></param>
		private string CalculateMaximumAndMinimumLabels(Graphics graphics, double minimum, double maximum, out float maximumLabelWidth)
		{
			string largestString = "";
			maximumLabelWidth = 0;

			// When end labels are not always visible, this returns an empty string and a width of
			// 0, and only intermediate labels count.
			if (EndLabelsAlwaysVisible)
			{
				string labelValueAxisMin = AxisMajorDivisions.LabelFormat.FormatDouble(minimum);
				SizeF larger	= graphics.MeasureString(labelValueAxisMin, AxisMajorDivisions.LabelFont);

                maximumLabelWidth = larger.Width;

				largestString = labelValueAxisMin;

				string labelValueAxisMax = AxisMajorDivisions.LabelFormat.FormatDouble(maximum);

				larger	= graphics.MeasureString(labelValueAxisMax, AxisMajorDivisions.LabelFont);

				if (larger.Width > maximumLabelWidth)
                {
                    maximumLabelWidth = larger.Width;
					largestString = labelValueAxisMax;
				}
			}

			return largestString;
		}

		/// <summary>
		/// Determines whether the width of the largest label differs from the current LargestLabelSize.
		/// </summary>
		protected bool HasRangeLargestLabelWidthChanged(LayoutArgs layoutArgs)
		{
			Size rangeLabelSize = CalculateLargestLabelSize(layoutArgs);
			Size customDivisionSize = CalculateLargestCustomDivision(layoutArgs);

			// Whichever of the range label and the custom division label is wider is compared with
			// LargestLabelSize. A tie uses the custom division width.
			if (rangeLabelSize.Width > customDivisionSize.Width)
			{
				if (rangeLabelSize.Width != LargestLabelSize.Width)
				{
					return true;
				}
			}
			else if (customDivisionSize.Width != LargestLabelSize.Width)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// considers both the current LargestLabelWidth and the largest label width within the axis domain.  this method
		/// will also factor in EndLabelsAlwaysVisible.
		/// </summary>
		protected System.Drawing.Size CalculateLargestLabelSize(LayoutArgs layoutArgs)
		{
			string largestString = string.Empty;

			// The data domain is refreshed first, because the label bounds below read DataDomain.
			SetDataDomain();

			if (ScaleType == ScaleType.Linear)
			{
                //check for undottable datadomain...
                if (double.IsPositiveInfinity(DataDomain.ScaledDelta) ||
                    double.IsPositiveInfinity(AxisMajorDivisions.ActualInterval))
                {
                    largestString = ScaleElement.CalculateWidestFormattedString(layoutArgs.Graphics, AxisMajorDivisions.LabelFormat,
                        AxisMajorDivisions.LabelFont, DataDomain.Start, DataDomain.End);
                }
                else
                {
                    float labelWidth;
					
                    // Get the size of the min and max labels and the label of the larger size.
                    largestString = CalculateMaximumAndMinimumLabels(layoutArgs.Graphics, Range.Minimum, Range.Maximum, out labelWidth);

					// Find Largest intermediate label in case there are intermediate div's
					largestString = FindLargestLinearIntermediateLabel(layoutArgs.Graphics, Range.Minimum, Range.Maximum, labelWidth, largestString);
                }                
			}
			else	// Logarithmic
			{
				double minimum = ActualRange.Minimum;
				double maximum = ActualRange.Maximum;
				float largestLabelWidth;
				largestString = CalculateMaximumAndMinimumLabels(layoutArgs.Graphics, minimum, maximum, out largestLabelWidth);
				largestString = FindLargestLogIntermediateLabel(layoutArgs.Graphics, minimum, maximum, largestLabelWidth, largestString);

			}

            // get the size of the label
			Size size = LabelHelper.GetSize(layoutArgs.Graphics, CaptionPosition.Top, largestString, AxisMajorDivisions.LabelFont);

			return size;
		}

		/// <summary>
		/// Calculates the size of the minBound and maxBound labels and returns the average width
		/// </summary>
		/// <param name="graphics"></param>
		/// <returns></returns>
		protected Size CalculateAverageLabelBounds(Graphics graphics)
		{
			double smoothMin = DataDomain.GetScaledValue(Range.Minimum);
			double smoothMax = DataDomain.GetScaledValue(Range.Maximum);

			// Without forced end labels the ends are rounded to the nearest power of LogBase.
			// Example: base 10 and 300 give 100.
			if (this.EndLabelsAlwaysVisible == false)
			{
				smoothMin = SmoothAxisValue(smoothMin);
				smoothMax = SmoothAxisValue(smoothMax);
			}

			string minimumLabel = AxisMajorDivisions.LabelFormat.FormatDouble(smoothMin);
			string maximumLabel = AxisMajorDivisions.LabelFormat.FormatDouble(smoothMax);

			Size minLabelSize = LabelHelper.GetSize(graphics, CaptionPosition.Top, minimumLabel, AxisMajorDivisions.LabelFont);
			Size maxLabelSize = LabelHelper.GetSize(graphics, CaptionPosition.Top, maximumLabel, AxisMajorDivisions.LabelFont);
				    
			Size averageSize	= new Size((minLabelSize.Width + maxLabelSize.Width) / 2,
                                           (minLabelSize.Height + maxLabelSize.Height) / 2);

			// One extra "0" width and height are added as padding on top of the averaged end-label
			// size.
			return averageSize + LabelHelper.GetSize(graphics, CaptionPosition.Top, AxisElement.SingleCharLabel, AxisMajorDivisions.LabelFont);
		}

		/// <summary> Returns the smoothvalue that is closest to the passed value.</summary>
		protected double SmoothAxisValue(double value)
		{
			double logBase = LogBase;

			// This code returns the power of the log base that is closest to the passed in value.
			double smoothValue = Math.Pow(logBase, Math.Round(Math.Log(Math.Abs(value), logBase)));

			return Math.Sign(value)* smoothValue;
		}

		#endregion

		#endregion


        /// <summary>
        /// Indicates whether the value of a property should be persisted.
        /// </summary>
        public override bool ShouldSerializeValue(object propertyKey)
        {
            return base.ShouldSerializeValue(propertyKey);
        }

        /// <summary>
        /// Resets the value of a property to its initial value.
        /// </summary>
        public override void ResetValue(object propertyKey)
        {
            base.ResetValue(propertyKey);
        }

		#region CommandingEvents
        [SuppressMessage("Microsoft.Design","CA1030:UseEventsWhereAppropriate", Justification="This is an internal class, no one should listen to the event")]
		/// <summary>Raises the ManagerChanging event.</summary>
		public void RaiseManagerChanging(NationalInstruments.Restricted.ControlElementManagerChangingEventArgs e)
		{
			base.OnManagerChanging(e);
		}
        
        [SuppressMessage("Microsoft.Design","CA1030:UseEventsWhereAppropriate", Justification="This is an internal class, no one should listen to the event")]
		/// <summary>Raises the ManagerChanged event.</summary>
		public void RaiseManagerChanged(EventArgs e)
		{			
			base.OnManagerChanged(e);
		}

		#endregion
    }
}
