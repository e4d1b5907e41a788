/*
 * Plots evenly spaced or time-stamped data by generating the missing axis from a start value and
 * an increment, or from waveform timing, and passes the resulting arrays to the inherited
 * CopyXData, CopyYData and CopyXYData routines. The current plot mode lives in a
 * WaveformDeviceDataManager, and together with an interval polarity it guards every append call.
 * An append is accepted only when the plot is cleared or already in the same mode, and its
 * increment must not reverse the direction of earlier data. Full plot calls replace the data and
 * then set the mode and polarity, while ClearData returns both to neutral and forgets the
 * remembered waveform options. Default start, increment, timing and plot options fill in for
 * arguments a caller omits, and each of those defaults serializes only when it differs from its
 * initial value.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Adds waveform plotting to the XY plot element. PlotY calls take Y values and generate X, and
    /// PlotX calls take X values and generate Y, which is why PlotXAppend continues from the last
    /// YData value and PlotYAppend from the last XData value.
    /// </summary>
    internal class WaveformPlotElement : XYPlotElement
	{
		#region member variables

		private const double DefaultDefaultStart = 0.0;
		private const double DefaultDefaultIncrement = 1.0;
		private const Polarity DefaultIntervalPolarity = Polarity.Zero;

		private double m_defaultStart;
		private double m_defaultIncrement;
		/// <summary>
		/// Direction of the increments plotted since the last clear. Zero means no direction is
		/// fixed yet, so appends of either sign are accepted.
		/// </summary>
		private Polarity m_polarity;
		/// <summary>
		/// Holds the same default timing as m_defaultWaveformPrecisionTiming at lower precision.
		/// Each of the two setters rewrites the other field so both stay in step.
		/// </summary>
		private WaveformTiming m_timing;
		private PrecisionWaveformTiming m_defaultWaveformPrecisionTiming;
		/// <summary>
		/// Options used when a caller plots a waveform without passing any.
		/// </summary>
		private AnalogWaveformPlotOptions m_defaultWaveformPlotOptions;
		private ComplexWaveformPlotOptions m_defaultComplexWaveformPlotOptions;
		/// <summary>
		/// Options of the most recent full analog waveform plot, which later appends reuse. They
		/// are null after a clear, and the append then falls back to the default options.
		/// </summary>
		private AnalogWaveformPlotOptions m_waveformPlotOptions;
		private ComplexWaveformPlotOptions m_complexWaveformPlotOptions;

		/// <summary>
		/// Keys raised through OnPropertyChanged and compared by reference in ShouldSerializeValue
		/// and ResetValue.
		/// </summary>
		public static readonly PropertyKey PropertyDefaultStart = new PropertyKey("DefaultStart");
		public static readonly PropertyKey PropertyDefaultIncrement = new PropertyKey("DefaultIncrement");
		public static readonly PropertyKey PropertyIntervalPolarity = new PropertyKey("IntervalPolarity");
		public static readonly PropertyKey PropertyDefaultTiming = new PropertyKey("DefaultTiming");
		public static readonly PropertyKey PropertyDefaultWaveformPlotOptions = new PropertyKey("DefaultWaveformPlotOptions");
		public static readonly PropertyKey PropertyDefaultComplexWaveformPlotOptions = new PropertyKey("DefaultComplexWaveformPlotOptions");
		public static readonly PropertyKey PropertyDefaultWaveformPrecisionTiming = new PropertyKey("DefaultWaveformPrecisionTiming");

		public static AnalogWaveformPlotOptions DefaultDefaultWaveformPlotOptions = new AnalogWaveformPlotOptions(AnalogWaveformPlotDisplayMode.Samples, AnalogWaveformPlotScaleMode.Scaled);
		public static ComplexWaveformPlotOptions DefaultDefaultComplexWaveformPlotOptions = new ComplexWaveformPlotOptions(ComplexWaveformPlotDisplayMode.Samples, ComplexWaveformPlotScaleMode.Scaled, ComplexDataPart.Magnitude);

		/// <summary>
		/// Initial default timing: a regular one-second interval from a fixed start time.
		/// ShouldSerializeValue and ResetValue compare against this instance.
		/// </summary>
		private static readonly WaveformTiming s_defaultWaveformTiming = WaveformTiming.CreateWithRegularInterval(TimeSpan.FromSeconds(1.0), new DateTime(2000, 1, 1));
		private static readonly PrecisionWaveformTiming s_defaultPrecisionWaveformTiming = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(1.0), new PrecisionDateTime(new DateTime(2000, 1, 1)));

		#endregion member variables

        /// <summary>
        /// Creates an element with no parent control.
        /// </summary>
        public WaveformPlotElement(object obj)
			: this(ControlElement.Empty, obj)
		{
		}

		public WaveformPlotElement(ControlElement parent, object obj)
			: base(parent, obj)
		{
			// set defaults
			m_defaultStart = 0.0;
			m_defaultIncrement = 1.0;
			m_polarity = Polarity.Zero;
			m_timing = s_defaultWaveformTiming;
			m_defaultWaveformPlotOptions = DefaultDefaultWaveformPlotOptions;
			m_defaultComplexWaveformPlotOptions = DefaultDefaultComplexWaveformPlotOptions;
			m_waveformPlotOptions = null;
			m_complexWaveformPlotOptions = null;
			m_defaultWaveformPrecisionTiming = s_defaultPrecisionWaveformTiming;

			// Re-raises property changes of the data manager, such as mode changes, as changes of
			// this element. Dispose removes the handler again.
			WaveformDeviceDataManager.PropertyChanged += WaveformDeviceDataManager_PropertyChanged;
		}

		WaveformDeviceDataManager WaveformDeviceDataManager
		{
			// CreateDeviceDataManager returns a WaveformDeviceDataManager, which this cast
			// expects; any other manager type would give null here.
			get { return XYDeviceDataManager as WaveformDeviceDataManager; }
		}

		protected override bool ErrorBandsEnabled
		{
			get
			{
				return true;
			}
		}

		public double DefaultStart
		{
			get
			{
				return m_defaultStart;
			}

			set
			{
				if (m_defaultStart != value)
				{
					m_defaultStart = value;
					OnPropertyChanged(PropertyDefaultStart);
				}
			}
		}

		public double DefaultIncrement
		{
			get
			{
				return m_defaultIncrement;
			}

			set
			{
				if (m_defaultIncrement != value)
				{
					m_defaultIncrement = value;
					OnPropertyChanged(PropertyDefaultIncrement);
				}
			}
		}

		public PrecisionWaveformTiming DefaultWaveformPrecisionTiming
		{
			get
			{
				return m_defaultWaveformPrecisionTiming;
			}

			set
			{
				if (m_defaultWaveformPrecisionTiming != value)
				{
					m_defaultWaveformPrecisionTiming = value;
					// Converting keeps DefaultTiming consistent with the new value, but only the
					// precision key is raised, not PropertyDefaultTiming.
					m_timing = m_defaultWaveformPrecisionTiming.ToWaveformTiming();
					OnPropertyChanged(PropertyDefaultWaveformPrecisionTiming);
				}
			}
		}

		public WaveformTiming DefaultTiming
		{
			get
			{
				return m_timing;
			}

			set
			{
				if (m_timing != value)
				{
					m_timing = value;
					// Mirrors the precision setter: the precision timing is rebuilt from the new
					// value, and only PropertyDefaultTiming is raised.
					m_defaultWaveformPrecisionTiming = PrecisionWaveformTiming.FromWaveformTiming(m_timing);
                    OnPropertyChanged(PropertyDefaultTiming);
				}
			}
		}

		public WaveformPlotMode Mode
		{
			// The mode is not stored on this element; it is read from the data manager, so
			// anything that changes the manager's mode changes it here too.
			get 
            { 
                return WaveformDeviceDataManager.Mode; 
            }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                lock (this)
                {
                    // Detaches the handler attached in the constructor before the base class
                    // disposes.
                    WaveformDeviceDataManager.PropertyChanged -= WaveformDeviceDataManager_PropertyChanged;
                }
			}
			base.Dispose(disposing);
		}

        public AnalogWaveformPlotOptions DefaultWaveformPlotOptions
        {
            get
            {
                return m_defaultWaveformPlotOptions;
            }

            set
            {
                if (m_defaultWaveformPlotOptions != value)
                {
                    m_defaultWaveformPlotOptions = value;
                    OnPropertyChanged(PropertyDefaultWaveformPlotOptions);
                }
            }
        }

        public ComplexWaveformPlotOptions DefaultComplexWaveformPlotOptions
        {
            get
            {
                return m_defaultComplexWaveformPlotOptions;
            }

            set
            {
                if (m_defaultComplexWaveformPlotOptions != value)
                {
                    m_defaultComplexWaveformPlotOptions = value;
                    OnPropertyChanged(PropertyDefaultComplexWaveformPlotOptions);
                }
            }
        }

		/// <summary>
		/// Writes the mode into the data manager, whose property change then reaches this element
		/// through WaveformDeviceDataManager_PropertyChanged.
		/// </summary>
		protected void SetMode(WaveformPlotMode mode)
		{
			WaveformDeviceDataManager.Mode = mode;
		}

		/// <summary>
		/// Accepts any requested mode while the plot is Clear, and otherwise only the current mode.
		/// For example, after PlotY the mode is PlotY, so a following PlotXAppend or
		/// PlotWaveformAppend throws.
		/// </summary>
		protected void ValidateMode(WaveformPlotMode mode)
		{
			if ((Mode != WaveformPlotMode.Clear) && (mode != Mode))
				throw ExceptionBuilder.WaveformPlotModeChanged();
		}

		public Polarity IntervalPolarity
		{
			get
			{
				return m_polarity;
			}

			set
			{
				if (IntervalPolarity != value)
				{
					m_polarity = value;
					OnPropertyChanged(PropertyIntervalPolarity);
				}
			}
		}

		/// <summary>
		/// Maps the sign of the increment to a polarity. A NaN increment matches none of the three
		/// tests and leaves the polarity unchanged.
		/// </summary>
		protected void SetIntervalPolarity(double increment)
		{
			if (increment == 0.0)
				IntervalPolarity = Polarity.Zero;
			else
				if (increment > 0.0)
					IntervalPolarity = Polarity.Positive;
				else
					if (increment < 0.0)
						IntervalPolarity = Polarity.Negative;
		}

		/// <summary>
		/// A Zero polarity accepts any increment. Positive rejects only negative increments and
		/// Negative only positive ones, so an increment of 0.0 always passes.
		/// </summary>
		protected void ValidateIntervalPolarity(double increment)
		{
			if ((IntervalPolarity == Polarity.Positive) && (increment < 0.0))
				throw ExceptionBuilder.WaveformPlotIntervalPolarityChanged();

			if ((IntervalPolarity == Polarity.Negative) && (increment > 0.0))
				throw ExceptionBuilder.WaveformPlotIntervalPolarityChanged();
		}

		/// <summary>
		/// Each waveform key serializes only when its value differs from the value the constructor
		/// sets. IntervalPolarity and any other key are left to the base class.
		/// </summary>
		public override bool ShouldSerializeValue(object propertyKey)
		{
			if (propertyKey == PropertyDefaultStart)
				return (DefaultStart != 0.0);
			if (propertyKey == PropertyDefaultIncrement)
				return (DefaultIncrement != 1.0);
			if (propertyKey == PropertyDefaultTiming)
				return (!DefaultTiming.Equals(s_defaultWaveformTiming));
            if (propertyKey == PropertyDefaultWaveformPlotOptions)
                return (DefaultWaveformPlotOptions != DefaultDefaultWaveformPlotOptions);
            if (propertyKey == PropertyDefaultComplexWaveformPlotOptions)
                return (DefaultComplexWaveformPlotOptions != DefaultDefaultComplexWaveformPlotOptions);
			if (propertyKey == PropertyDefaultWaveformPrecisionTiming)
				return (!DefaultWaveformPrecisionTiming.Equals(s_defaultPrecisionWaveformTiming));
			return base.ShouldSerializeValue(propertyKey);
		}

		/// <summary>
		/// Resets go through the public setters, so a reset that changes a value raises its
		/// property change, and resetting either timing also resynchronizes the other.
		/// </summary>
		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyDefaultStart)
				DefaultStart = 0.0;
			else if (propertyKey == PropertyDefaultIncrement)
				DefaultIncrement = 1.0;
			else if (propertyKey == PropertyDefaultTiming)
				DefaultTiming = s_defaultWaveformTiming;
            else if (propertyKey == PropertyDefaultWaveformPlotOptions)
                DefaultWaveformPlotOptions = DefaultDefaultWaveformPlotOptions;
            else if (propertyKey == PropertyDefaultComplexWaveformPlotOptions)
                DefaultComplexWaveformPlotOptions = DefaultDefaultComplexWaveformPlotOptions;
			else if (propertyKey == PropertyDefaultWaveformPrecisionTiming)
				DefaultWaveformPrecisionTiming = s_defaultPrecisionWaveformTiming;
			else
				base.ResetValue(propertyKey);
		}

		/// <summary>
		/// Copies the fields directly instead of through the setters, so the clone raises no
		/// property changes; the polarity and the remembered waveform options are copied as well as
		/// the defaults.
		/// </summary>
		protected override void CopyTo(ControlElement clone)
		{
			base.CopyTo(clone);
			WaveformPlotElement masterClone = clone as WaveformPlotElement;

			masterClone.m_defaultStart = m_defaultStart;
			masterClone.m_defaultIncrement = m_defaultIncrement;
			masterClone.m_polarity = m_polarity;
			masterClone.m_timing = m_timing;
			masterClone.m_defaultWaveformPrecisionTiming = m_defaultWaveformPrecisionTiming;
            masterClone.m_defaultWaveformPlotOptions = m_defaultWaveformPlotOptions;
            masterClone.m_defaultComplexWaveformPlotOptions = m_defaultComplexWaveformPlotOptions;
            masterClone.m_waveformPlotOptions = m_waveformPlotOptions;
            masterClone.m_complexWaveformPlotOptions = m_complexWaveformPlotOptions;
		}

		protected override XYDeviceDataManager CreateDeviceDataManager(IXYDataProvider xyDataProvider)
		{
			// Supplies the waveform-specific manager that the WaveformDeviceDataManager property
			// casts to.
			return new WaveformDeviceDataManager(xyDataProvider);
		}
		
		protected override void ClearData(bool raiseDataChanged)
		{
			// After the base clears the data, mode and polarity return to Clear and Zero, so the
			// next append of any kind and any direction is accepted.
			base.ClearData(raiseDataChanged);

			SetMode(WaveformPlotMode.Clear);
			SetIntervalPolarity(0.0);

            // Forgets the remembered options so a later waveform append starts from the default
            // options.
            ResetPlotOptions();
		}

        private void ResetPlotOptions()
        {
            m_waveformPlotOptions = null;
            m_complexWaveformPlotOptions = null;
        }

		#region Plot operations

        /// <summary>
        /// Appends X values while generating evenly spaced Y values. Both checks run before any
        /// data is copied, so a rejected call leaves the plot unchanged.
        /// </summary>
        public virtual void PlotXAppend(double[] xData, int startIndex, int length, double increment)
		{
			ValidateMode(WaveformPlotMode.PlotX);
			ValidateIntervalPolarity(increment);

			double start;
			// Continues from the last generated value. For example, with three points whose last Y
			// value is 2.0 and an increment of 0.5, the new data starts at 2.5; on an empty plot
			// it starts at DefaultStart.
			if (HistoryCount == 0)
				start = DefaultStart;
			else
				start = YData[HistoryCount - 1] + increment;

			// The append variants pass true here, where the replacing PlotX passes false.
			CopyXData(xData, startIndex, length, start, increment, true);

			// Mode and polarity are recorded only after the copy, so they describe data that was
			// actually plotted.
			SetMode(WaveformPlotMode.PlotX);
			SetIntervalPolarity(increment);
		}

		public virtual void PlotXAppend(double[] xData, double increment)
		{
			PlotXAppend(xData, 0, xData.Length, increment);
		}

        public virtual void PlotXAppend(double[] xData, int startIndex, int length, TimeSpan increment)
        {
            PlotXAppend(xData, startIndex, length, increment, PlotDateTimePrecisionMode.Default);
        }

        public virtual void PlotXAppend(
            double[] xData, 
            int startIndex,
            int length,
            TimeSpan increment,
            PlotDateTimePrecisionMode precisionMode)
        {
            // An unlisted precision mode matches no case, and the call then plots nothing.
            switch (precisionMode)
            {
                case PlotDateTimePrecisionMode.Default:
                    // Default precision converts the increment to a double and reuses the double
                    // overload, including its validation.
                    PlotXAppend(xData, startIndex, length, DataConverter.Convert<double>(increment));
                    break;
                case PlotDateTimePrecisionMode.Precise:
                    // The double form of the increment is used only for the mode and polarity
                    // checks; the start value is built with DateTime arithmetic instead.
                    double incrementInMilliseconds = DataConverter.Convert<double>(increment);
                    ValidateMode(WaveformPlotMode.PlotX);
                    ValidateIntervalPolarity(incrementInMilliseconds);

                    DateTime start;
                    if (HistoryCount == 0)
                    {
                        start = DataConverter.Convert<DateTime>(DefaultStart);
                    }
                    else
                    {
                        // Adding the increment as ticks to the converted last value keeps tick
                        // resolution that adding a double increment could lose.
                        start = DataConverter.Convert<DateTime>(YData[HistoryCount - 1]).AddTicks(increment.Ticks);
                    }

                    CopyXData(xData, startIndex, length, start, increment, true);

                    SetMode(WaveformPlotMode.PlotX);
                    SetIntervalPolarity(incrementInMilliseconds);
                    break;
            }            
        }

        public virtual void PlotXAppend(double[] xData, TimeSpan increment)
        {
            PlotXAppend(xData, 0, xData.Length, increment);
        }

		public virtual void PlotXAppend(double[] xData)
		{
			// Uses DefaultIncrement as the spacing, with the start taken from the existing data as
			// in the other appends.
			PlotXAppend(xData, DefaultIncrement);
		}

		public virtual void PlotXAppend(double xData, double increment)
		{
			// A single value is wrapped in a one-element array.
			PlotXAppend(new double[] {xData}, increment);
		}

        public virtual void PlotXAppend(double xData, TimeSpan increment)
        {
            PlotXAppend(xData, DataConverter.Convert<double>(increment));
        }

		public virtual void PlotXAppend(double xData)
		{
			PlotXAppend(new double[] {xData}, DefaultIncrement);
		}

        /// <summary>
        /// Replaces the data without validating mode or polarity, so a full plot can switch from
        /// any mode or direction and then records its own.
        /// </summary>
        public virtual void PlotX(double[] xData, int startIndex, int length, double start, double increment) 
		{
			CopyXData(xData, startIndex, length, start, increment, false);
			
			SetMode(WaveformPlotMode.PlotX);
			SetIntervalPolarity(increment);
		}

		public virtual void PlotX(double[] xData, double start, double increment) 
		{
			PlotX(xData, 0, xData.Length, start, increment);
		}

        public virtual void PlotX(double[] xData, int startIndex, int length, DateTime start, TimeSpan increment)
        {
            PlotX(xData, startIndex, length, start, increment, PlotDateTimePrecisionMode.Default);
        }

        public virtual void PlotX(double[] xData, int startIndex, int length, DateTime start, TimeSpan increment, PlotDateTimePrecisionMode precisionMode)
        {
            switch (precisionMode)
            {
                case PlotDateTimePrecisionMode.Default:
                    PlotX(
                        xData,
                        startIndex,
                        length,
                        DataConverter.Convert<double>(start),
                        DataConverter.Convert<double>(increment));
                    break;
                case PlotDateTimePrecisionMode.Precise:
                    // Precise mode passes the DateTime start and TimeSpan increment straight to
                    // CopyXData instead of converting them to doubles first.
                    CopyXData(xData, startIndex, length, start, increment, false);
                    SetMode(WaveformPlotMode.PlotX);
                    SetIntervalPolarity(DataConverter.Convert<double>(increment));                            
                    break;
            }
        }

        public virtual void PlotX(double[] xData, DateTime start, TimeSpan increment)
        {
            PlotX(xData, 0, xData.Length, start, increment);
        }

		public virtual void PlotX(double[] xData) 
		{
			// Plots with DefaultStart and DefaultIncrement.
			PlotX(xData, DefaultStart, DefaultIncrement);
		}

		public virtual void PlotX(double xData) 
		{
			PlotX(new double[] {xData}, DefaultStart, DefaultIncrement);
		}

		/// <summary>
		/// Appends Y values while generating X values. For example, if the last X value is 9.0 and
		/// the increment is 1.0, the new points get X values 10.0, 11.0 and so on.
		/// </summary>
		public virtual void PlotYAppend(double[] yData, int startIndex, int length, double increment)
		{
			ValidateMode(WaveformPlotMode.PlotY);
			ValidateIntervalPolarity(increment);

			double start;
			if (HistoryCount == 0)
				start = DefaultStart;
			else
				start = XData[HistoryCount - 1] + increment;

			CopyYData(yData, startIndex, length, start, increment, true);

			SetMode(WaveformPlotMode.PlotY);
			SetIntervalPolarity(increment);
		}

		public virtual void PlotYAppend(double[] yData, double increment)
		{
			PlotYAppend(yData, 0, yData.Length, increment);
		}

        public virtual void PlotYAppend(double[] yData, int startIndex, int length, TimeSpan increment)
        {
            PlotYAppend(yData, startIndex, length, increment, PlotDateTimePrecisionMode.Default);
        }

        public virtual void PlotYAppend(double[] yData, int startIndex, int length, TimeSpan increment, PlotDateTimePrecisionMode precisionMode)
        {
            switch (precisionMode)
            {
                case PlotDateTimePrecisionMode.Default:
                    PlotYAppend(yData, startIndex, length, DataConverter.Convert<double>(increment));
                    break;
                case PlotDateTimePrecisionMode.Precise:
                    double incrementInMilliseconds = DataConverter.Convert<double>(increment);
                    ValidateMode(WaveformPlotMode.PlotY);
                    ValidateIntervalPolarity(incrementInMilliseconds);

                    DateTime start;
                    if (HistoryCount == 0)
                    {
                        start = DataConverter.Convert<DateTime>(DefaultStart);
                    }
                    else
                    {
                        // The continuation start is built from the last X value plus the increment
                        // in ticks, mirroring the precise PlotXAppend.
                        start = DataConverter.Convert<DateTime>(XData[HistoryCount - 1]).AddTicks(increment.Ticks);
                    }

                    CopyYData(yData, startIndex, length, start, increment, true);

                    SetMode(WaveformPlotMode.PlotY);
                    SetIntervalPolarity(incrementInMilliseconds);
                    break;
            }
        }

        public virtual void PlotYAppend(double[] yData, TimeSpan increment)
        {
            PlotYAppend(yData, 0, yData.Length, increment);
        }

        public virtual void PlotYAppend(double[] yData)
        {
            // Uses DefaultIncrement as the spacing for the appended points.
            PlotYAppend(yData, 0, yData.Length, DefaultIncrement);
        }

        public virtual void PlotYAppend(double yData, double increment)
		{
			PlotYAppend(new double[] {yData}, increment);
		}

        public virtual void PlotYAppend(double yData, TimeSpan increment)
        {
            PlotYAppend(yData, DataConverter.Convert<double>(increment));
        }

		public virtual void PlotYAppend(double yData)
		{
			PlotYAppend(new double[] {yData}, DefaultIncrement);
		}

		/// <summary>
		/// Replaces the data without validating mode or polarity; the mode and polarity of this
		/// call are recorded afterward.
		/// </summary>
		public virtual void PlotY(double[] yData, int startIndex, int length, double start, double increment) 
		{
			CopyYData(yData, startIndex, length, start, increment, false);
			
			SetMode(WaveformPlotMode.PlotY);
			SetIntervalPolarity(increment);
		}

		public virtual void PlotY(double[] yData, double start, double increment) 
		{
			PlotY(yData, 0, yData.Length, start, increment);
		}

        public virtual void PlotY(double[] yData, int startIndex, int length, DateTime start, TimeSpan increment)
        {
            PlotY(yData, startIndex, length, start, increment, PlotDateTimePrecisionMode.Default);
        }

        public virtual void PlotY(double[] yData, int startIndex, int length, DateTime start, TimeSpan increment, PlotDateTimePrecisionMode precisionMode) 
		{
            switch (precisionMode)
            {
                case PlotDateTimePrecisionMode.Default:
                    PlotY(
                        yData,
                        startIndex,
                        length,
                        DataConverter.Convert<double>(start),
                        DataConverter.Convert<double>(increment));
                    break;
                case PlotDateTimePrecisionMode.Precise:
                    // Copies with the DateTime start and TimeSpan increment, with no conversion to
                    // doubles.
                    CopyYData(yData, startIndex, length, start, increment, false);
                    SetMode(WaveformPlotMode.PlotY);
                    SetIntervalPolarity(DataConverter.Convert<double>(increment));                    
                    break;
            }
		}

		public virtual void PlotY(double[] yData, DateTime start, TimeSpan increment)
		{
			PlotY(yData, 0, yData.Length, start, increment);
		}

		public virtual void PlotY(double[] yData) 
		{
			// Plots with DefaultStart and DefaultIncrement.
			PlotY(yData, DefaultStart, DefaultIncrement);
		}

		public virtual void PlotY(double yData) 
		{
			PlotY(new double[] {yData}, DefaultStart, DefaultIncrement);
		}

        public virtual void PlotWaveform<TData>(AnalogWaveform<TData> waveform)
        {
            // Plots with DefaultWaveformPlotOptions.
            PlotWaveform(waveform, DefaultWaveformPlotOptions);
        }

        public virtual void PlotWaveform<TData>(AnalogWaveform<TData> waveform, AnalogWaveformPlotOptions options)
        {
            // Samples mode plots values against sample indices, and Time mode plots them against
            // timestamps; any other display mode plots nothing but still stores the options and
            // sets the mode.
            switch (options.DisplayMode)
            {
                case AnalogWaveformPlotDisplayMode.Samples:
                    PlotWaveformT<TData>(waveform, options);
                    break;
                case AnalogWaveformPlotDisplayMode.Time:
                    PlotWaveformXY<TData>(waveform, options);
                    break;
            }

            // Storing the options lets PlotWaveformAppend continue in the same display and scale
            // modes.
            m_waveformPlotOptions = options;
            SetMode(WaveformPlotMode.PlotWaveform);
        }

        private void PlotWaveformXY<T>(AnalogWaveform<T> waveform, AnalogWaveformPlotOptions options)
        {
            double[] xData;
            double[] yData;
            GetAnalogWaveformXYData(waveform, options, out xData, out yData);

            CopyXYData(xData, yData, false);
        }

        private void PlotWaveformT<T>(AnalogWaveform<T> waveform, AnalogWaveformPlotOptions options)
        {
            // The X axis becomes sample indices 0, 1, 2 and so on, whatever the waveform timing
            // says.
            double start = 0.0;
            double increment = 1.0;
            double[] data = null;

            data = GetAnalogWaveformPlotData(waveform, options);

            // Replaces any earlier data, in keeping with a full plot call.
            CopyYData(data, start, increment, false);
        }

        public virtual void PlotWaveformAppend<TData>(AnalogWaveform<TData> waveform)
        {
            // Only a cleared plot or one already plotting analog waveforms passes this check.
            ValidateMode(WaveformPlotMode.PlotWaveform);
            if(Mode == WaveformPlotMode.Clear)
            {
                // A cleared plot has no remembered options, so the defaults are adopted and then
                // reused by later appends.
                m_waveformPlotOptions = DefaultWaveformPlotOptions;
            }

            AnalogWaveformPlotOptions options = m_waveformPlotOptions;

            switch (options.DisplayMode)
            {
                case AnalogWaveformPlotDisplayMode.Samples:
                    PlotWaveformAppendT(waveform, options);
                    break;
                case AnalogWaveformPlotDisplayMode.Time:
                    PlotWaveformAppendXY(waveform, options);
                    break;
            }

            SetMode(WaveformPlotMode.PlotWaveform);
        }

        private void PlotWaveformAppendT<T>(AnalogWaveform<T> waveform, AnalogWaveformPlotOptions options)
        {
            double start = 0.0;
            double increment = 1.0;
            double[] data = null;

            data = GetAnalogWaveformPlotData(waveform, options);

            // Continues the sample index. For example, with five points already plotted the last X
            // value is 4.0, so the new samples start at 5.0.
            if (HistoryCount != 0)
                start = XData[HistoryCount - 1] + increment;

            CopyYData(data, start, increment, true);
        }

        private void PlotWaveformAppendXY<T>(AnalogWaveform<T> waveform, AnalogWaveformPlotOptions options)
        {
            double[] xData;
            double[] yData;
            GetAnalogWaveformXYData(waveform, options, out xData, out yData);

            // Rejects a waveform whose first timestamp is earlier than the last plotted X value,
            // but accepts an equal one. An empty xData array would fail at xData[0] once history
            // exists.
            if(HistoryCount != 0 && xData[0] < XData[HistoryCount - 1])
            {
                throw ExceptionBuilder.WaveformPlotWaveformAppendInvalidTiming();
            }

            CopyXYData(xData, yData, true);
        }

        private static double[] GetAnalogWaveformPlotData<TData>(AnalogWaveform<TData> waveform, AnalogWaveformPlotOptions options)
        {
            // The scale mode object produces the Y values from the waveform samples.
            return options.ScaleMode.GetPlotData<TData>(waveform);
        }

        private void GetAnalogWaveformXYData<TData>(
            AnalogWaveform<TData> waveform, 
            AnalogWaveformPlotOptions options,
            out double[] xData,
            out double[] yData)
        {
            xData = null;
            yData = options.ScaleMode.GetPlotData<TData>(waveform);

            // Auto uses precision timing when the waveform has it initialized and falls back to
            // standard timing otherwise. An unlisted timing mode leaves xData null.
            switch (options.TimingMode) 
            {
                case AnalogWaveformPlotTimingMode.Timing:
                    xData = GetAnalogWaveformTimestamps(waveform);
                    break;
                case AnalogWaveformPlotTimingMode.PrecisionTiming:
                    xData = GetAnalogWaveformPrecisionTimestamps(waveform);                            
                    break;
                case AnalogWaveformPlotTimingMode.Auto:
                    if (waveform.IsPrecisionTimingInitialized)
                        xData = GetAnalogWaveformPrecisionTimestamps(waveform);                        
                    else
                        xData = GetAnalogWaveformTimestamps(waveform);
                    break;
            }            
        }

        private double[] GetAnalogWaveformTimestamps<TData>(AnalogWaveform<TData> waveform)
        {
            DateTime[] xDataT = null;
            double[] xDatad = null;

            // Starts from DefaultTiming, which is what a Regular waveform without a timestamp, and
            // any unlisted interval mode, ends up using.
            WaveformTiming timing = DefaultTiming;

            switch (waveform.Timing.SampleIntervalMode)
            {
                case WaveformSampleIntervalMode.Regular:
                    if (waveform.Timing.HasTimeStamp)
                        timing = WaveformTiming.CreateWithRegularInterval(DefaultTiming.SampleInterval, waveform.Timing.StartTime);
                    break;
                case WaveformSampleIntervalMode.None:
                    if (waveform.Timing.HasTimeStamp)
                        timing = waveform.Timing;
                    else
                        timing = WaveformTiming.CreateWithRegularInterval(waveform.Timing.SampleInterval, DefaultTiming.StartTime);
                    break;
                case WaveformSampleIntervalMode.Irregular:
                    timing = waveform.Timing;
                    break;
                default:
                    break;
            }

            // One timestamp is produced per sample, so xData and yData have equal lengths.
            xDataT = timing.GetTimeStamps(waveform.Samples.Count);
            // Converts the DateTime timestamps into the double form used by the plot axes.
            xDatad = (double[])NationalInstruments.DataConverter.Convert(xDataT, typeof(double[]));

            return xDatad;
        }

        private double[] GetAnalogWaveformPrecisionTimestamps<TData>(AnalogWaveform<TData> waveform)
        {
            PrecisionDateTime[] xDataT = null;
            double[] xDatad = null;

            // Follows the same case rules as GetAnalogWaveformTimestamps, using the precision
            // timing of both the waveform and the defaults.
            PrecisionWaveformTiming timing = DefaultWaveformPrecisionTiming;

            switch (waveform.PrecisionTiming.SampleIntervalMode)
            {
                case WaveformSampleIntervalMode.Regular:
                    if (waveform.PrecisionTiming.HasTimeStamp)
                        timing = PrecisionWaveformTiming.CreateWithRegularInterval(
                            DefaultWaveformPrecisionTiming.SampleInterval,
                            waveform.PrecisionTiming.StartTime);
                    break;
                case WaveformSampleIntervalMode.None:
                    if (waveform.PrecisionTiming.HasTimeStamp)
                        timing = waveform.PrecisionTiming;
                    else
                        timing = PrecisionWaveformTiming.CreateWithRegularInterval(
                            waveform.PrecisionTiming.SampleInterval,
                            DefaultWaveformPrecisionTiming.StartTime);
                    break;
                case WaveformSampleIntervalMode.Irregular:
                    timing = waveform.PrecisionTiming;
                    break;
                default:
                    break;
            }

            xDataT = timing.GetTimeStamps(waveform.Samples.Count);
            xDatad = (double[])NationalInstruments.DataConverter.Convert(xDataT, typeof(double[]));

            return xDatad;
        }

		private void WaveformDeviceDataManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Raises the manager's key unchanged, so listeners of this element see mode changes
			// under the manager's own keys.
			OnPropertyChanged(e.PropertyKey);
		}

        public virtual void PlotComplexWaveform<TData>(ComplexWaveform<TData> waveform)
        {
            // Plots with DefaultComplexWaveformPlotOptions.
            PlotComplexWaveform(waveform, DefaultComplexWaveformPlotOptions);
        }

        public virtual void PlotComplexWaveform<TData>(ComplexWaveform<TData> waveform, ComplexWaveformPlotOptions options)
        {
            // Samples mode plots against sample indices, and Time mode plots against timestamps;
            // options and mode are stored afterward, so appends reuse them.
            switch (options.DisplayMode)
            {
                case ComplexWaveformPlotDisplayMode.Samples:
                    PlotComplexWaveformT<TData>(waveform, options);
                    break;
                case ComplexWaveformPlotDisplayMode.Time:
                    PlotComplexWaveformXY<TData>(waveform, options);
                    break;
            }

            m_complexWaveformPlotOptions = options;
            SetMode(WaveformPlotMode.PlotComplexWaveform);
        }

        private void PlotComplexWaveformXY<T>(ComplexWaveform<T> waveform, ComplexWaveformPlotOptions options)
        {
            double[] xData;
            double[] yData;
            GetComplexWaveformXYData(waveform, options, out xData, out yData);

            CopyXYData(xData, yData, false);
        }

        private void GetComplexWaveformXYData<T>(
            ComplexWaveform<T> waveform,
            ComplexWaveformPlotOptions options,
            out double[] xData,
            out double[] yData)
        {
            xData = null;
            // The scale mode builds Y values from the part of the complex data chosen by
            // DataToPlot.
            yData = options.ScaleMode.GetPlotData(waveform, options.DataToPlot);

            PrecisionDateTime[] xDataT = null;

            // Complex waveforms always take timestamps from precision timing, with the same case
            // rules as the analog precision path.
            PrecisionWaveformTiming timing = DefaultWaveformPrecisionTiming;

            switch (waveform.PrecisionTiming.SampleIntervalMode)
            {
                case WaveformSampleIntervalMode.Regular:
                    if (waveform.PrecisionTiming.HasTimeStamp)
                        timing = PrecisionWaveformTiming.CreateWithRegularInterval(
                            DefaultWaveformPrecisionTiming.SampleInterval,
                            waveform.PrecisionTiming.StartTime);
                    break;
                case WaveformSampleIntervalMode.None:
                    if (waveform.PrecisionTiming.HasTimeStamp)
                        timing = waveform.PrecisionTiming;
                    else
                        timing = PrecisionWaveformTiming.CreateWithRegularInterval(
                            waveform.PrecisionTiming.SampleInterval,
                            DefaultWaveformPrecisionTiming.StartTime);
                    break;
                case WaveformSampleIntervalMode.Irregular:
                    timing = waveform.PrecisionTiming;
                    break;
                default:
                    break;
            }

            xDataT = timing.GetTimeStamps(waveform.Samples.Count);
            // Converts the precision timestamps into the double form used by the plot axes.
            xData = (double[])NationalInstruments.DataConverter.Convert(xDataT, typeof(double[]));
        }

        private void PlotComplexWaveformT<T>(ComplexWaveform<T> waveform, ComplexWaveformPlotOptions options)
        {
            double start = 0.0;
            double increment = 1.0;
            // As with analog samples, the X axis becomes sample indices starting at 0.
            double[] data = GetComplexWaveformPlotData(waveform, options);

            CopyYData(data, start, increment, false);
        }

        private static double[] GetComplexWaveformPlotData<T>(ComplexWaveform<T> waveform, ComplexWaveformPlotOptions options)
        {
            return options.ScaleMode.GetPlotData<T>(waveform, options.DataToPlot);
        }

        public virtual void PlotComplexWaveformAppend<TData>(ComplexWaveform<TData> waveform)
        {
            // Only a cleared plot or one already plotting complex waveforms passes this check;
            // after a clear, the default complex options are adopted.
            ValidateMode(WaveformPlotMode.PlotComplexWaveform);
            if (Mode == WaveformPlotMode.Clear)
            {
                m_complexWaveformPlotOptions = DefaultComplexWaveformPlotOptions;
            }
            
            var options = m_complexWaveformPlotOptions;

            switch (options.DisplayMode)
            {
                case ComplexWaveformPlotDisplayMode.Samples:
                    PlotComplexWaveformAppendT(waveform, options);
                    break;
                case ComplexWaveformPlotDisplayMode.Time:
                    PlotComplexWaveformAppendXY(waveform, options);                    
                    break;                
            }

            SetMode(WaveformPlotMode.PlotComplexWaveform);
        }

        private void PlotComplexWaveformAppendT<T>(ComplexWaveform<T> waveform, ComplexWaveformPlotOptions options)
        {
            double start = 0.0;
            double increment = 1.0;
            double[] data = GetComplexWaveformPlotData(waveform, options);

            // Continues the sample index from the last X value, as in the analog sample append.
            if (HistoryCount != 0)
                start = XData[HistoryCount - 1] + increment;

            CopyYData(data, start, increment, true);
        }

        private void PlotComplexWaveformAppendXY<T>(ComplexWaveform<T> waveform, ComplexWaveformPlotOptions options)
        {
            double[] xData;
            double[] yData;
            GetComplexWaveformXYData(waveform, options, out xData, out yData);

            // Unlike the analog time append, a first timestamp equal to the last plotted X value
            // is also rejected, so new data must start strictly later.
            if (HistoryCount != 0 && xData[0] <= XData[HistoryCount - 1])
            {
                throw ExceptionBuilder.WaveformPlotWaveformAppendInvalidTiming();
            }

            CopyXYData(xData, yData, true);
        }

		#endregion Plot operations
    }
}
