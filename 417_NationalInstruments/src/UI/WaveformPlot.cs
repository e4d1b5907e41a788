namespace NationalInstruments.UI
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing.Design;
	using NationalInstruments.Restricted;
	using NationalInstruments.UI.Internal;
	
	/// <summary>
	/// Represents a plot area containing a set of x- and y-coordinate axes, and a collection of waveform plots.
	/// </summary>
	[
	ToolboxItem(false),
	DebuggerDisplay(@"\{XAxis={XAxis} YAxis={YAxis}}"),
	DesignTimeVisible(false)
	]
	public class WaveformPlot : XYPlot, ICloneable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="WaveformPlot"/> class.
		/// </summary>
		public WaveformPlot()
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="WaveformPlot"/> class, specifying a horizontal axis and a vertical axis.
		/// </summary>
		/// <param name="xAxis">The horizontal axis of the plot.</param>
		/// <param name="yAxis">The vertical axis of the plot.</param>
		public WaveformPlot(XAxis xAxis, YAxis yAxis) : base(xAxis, yAxis)
		{
		}
		
		#region Internal Methods
		
		/// <summary>
		/// The base class calls this to create its element; the WaveformPlotElement property
		/// depends on the element being of this type, so returning anything else makes every member
		/// of this class fail.
		/// </summary>
		internal override ControlElement CreateElement()
		{
			return new WaveformPlotElement(this);
		}
		
		#endregion
		
		#region Internal Properties
		
		/// <summary>
		/// Gets a reference to the <see cref="NationalInstruments.UI.Internal.WaveformPlotElement"/>.
		/// </summary>
		private WaveformPlotElement WaveformPlotElement
		{
			get
			{
				// The "as" cast yields null when Element is not a WaveformPlotElement, and every
				// caller dereferences the result without a check, so the failure shows up as a
				// NullReferenceException at the call site rather than here.
				return Element as WaveformPlotElement;
			}
		}
		
		#endregion
		
		#region Public Properties
	
		/// <summary>
		/// Gets or sets the default value that is used for the starting x or y value.
		/// </summary>
		[
		Category("Behavior"),
		Description("The default value that is used for the starting x or y value.")
		]
		public double DefaultStart
		{
			get
			{
				ThrowExceptionIfDisposed();
				return WaveformPlotElement.DefaultStart;
			}
			set
			{
				ThrowExceptionIfDisposed();
				
				// NaN and the infinities are refused before they reach the element, so the stored
				// default start is always a finite value. A rejected value leaves the previous
				// default unchanged.
				if (MathInternal.IsSpecialValue(value))
				{
					throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
				}
				
				WaveformPlotElement.DefaultStart = value;
			}
		}
		
		/// <summary>
		/// This method is found by name by the designer's serialization, which is why it is private
		/// and still used: its name must match the property, DefaultStart.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1068:CancelEventArgsShouldBePassed", Justification = "We need to know if value was set or not.")]
		private bool ShouldSerializeDefaultStart()
		{
			// The designer serializes the property only when the element reports that a value was
			// explicitly set; the Reset method below clears that state so the default applies
			// again.
			return WaveformPlotElement.ShouldSerializeValue(WaveformPlotElement.PropertyDefaultStart);
		}
		
		private void ResetDefaultStart()
		{
			WaveformPlotElement.ResetValue(WaveformPlotElement.PropertyDefaultStart);
		}
		
		/// <summary>
		/// Gets or sets the default value to use to increment x or y values.
		/// </summary>
		[
		Category("Behavior"),
		Description("The default value to use to increment x or y values.")
		]
		public double DefaultIncrement
		{
			get
			{
				ThrowExceptionIfDisposed();
				return WaveformPlotElement.DefaultIncrement;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// The same finite-only rule as DefaultStart: a NaN or infinite step would make
				// every derived coordinate (start + increment * n) non-finite, so it is rejected
				// here.
				if (MathInternal.IsSpecialValue(value))
				{
					throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
				}
				
				WaveformPlotElement.DefaultIncrement = value;
			}
		}
		
		[SuppressMessage("Microsoft.Design", "CA1068:CancelEventArgsShouldBePassed", Justification = "We need to know if value was set or not.")]
		private bool ShouldSerializeDefaultIncrement()
		{
			return WaveformPlotElement.ShouldSerializeValue(WaveformPlotElement.PropertyDefaultIncrement);
		}
		
		private void ResetDefaultIncrement()
		{
			WaveformPlotElement.ResetValue(WaveformPlotElement.PropertyDefaultIncrement);
		}
		
		/// <summary>
		/// Gets or sets the default plot option to use. A PlotOption specifies the style in which to plot a particular data array.
		/// </summary>
		/// <exception cref="System.ArgumentNullException"><paramref name="value"/> is a null reference (<b>Nothing</b> in Visual Basic).</exception>
		[
		Category("Behavior"),
		Description("The default plot option to use ")
		]
		public AnalogWaveformPlotOptions DefaultWaveformPlotOptions
		{
			get
			{
				ThrowExceptionIfDisposed();
				return WaveformPlotElement.DefaultWaveformPlotOptions;
			}
			set
			{
				ThrowExceptionIfDisposed();
				
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				
				WaveformPlotElement.DefaultWaveformPlotOptions = value;
			}
		}
		
		[SuppressMessage("Microsoft.Design", "CA1068:CancelEventArgsShouldBePassed", Justification = "We need to know if value was set or not.")]
		private bool ShouldSerializeDefaultWaveformPlotOptions()
		{
			return WaveformPlotElement.ShouldSerializeValue(WaveformPlotElement.PropertyDefaultWaveformPlotOptions);
		}
		
		private void ResetDefaultWaveformPlotOptions()
		{
			WaveformPlotElement.ResetValue(WaveformPlotElement.PropertyDefaultWaveformPlotOptions);
		}
		

		/// <summary>
		/// Gets or sets the ComplexWaveformPlotOptions taken by default.
		/// </summary>
		/// <exception cref="System.ArgumentNullException"><paramref name="value"/> is a null reference (<b>Nothing</b> in Visual Basic).</exception>
		[
		Category("Behavior"),
		Description("The ComplexWaveformPlotOptions taken by default.")
		]
		public ComplexWaveformPlotOptions DefaultComplexWaveformPlotOptions
		{
			get
			{
				ThrowExceptionIfDisposed();
				return WaveformPlotElement.DefaultComplexWaveformPlotOptions;
			}
			set
			{
				ThrowExceptionIfDisposed();
				
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				
				WaveformPlotElement.DefaultComplexWaveformPlotOptions = value;
			}
		}
		
		[SuppressMessage("Microsoft.Design", "CA1068:CancelEventArgsShouldBePassed", Justification = "We need to know if value was set or not.")]
		private bool ShouldSerializeDefaultComplexWaveformPlotOptions()
		{
			return WaveformPlotElement.ShouldSerializeValue(WaveformPlotElement.PropertyDefaultComplexWaveformPlotOptions);
		}
		
		private void ResetDefaultComplexWaveformPlotOptions()
		{
			WaveformPlotElement.ResetValue(WaveformPlotElement.PropertyDefaultComplexWaveformPlotOptions);
		}
		
		/// <summary>
		/// Gets or sets the default PrecisionTiming of the analog waveform that is plotted by the PlotWaveform method.
		/// </summary>
		/// <exception cref="System.ArgumentException"><paramref name="value"/> is a null reference (<b>Nothing</b> in Visual Basic) or has an invalid PrecisionTimeStamp.</exception>
		[
		Category("Behavior"),
		Editor("NationalInstruments.Internal.Design.WindowsForms.PrecisionWaveformTimingEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor)),
		Description("The default PrecisionTiming of the analog waveform that is plotted by the PlotWaveform method.")
		]
		public PrecisionWaveformTiming DefaultWaveformPrecisionTiming
		{
			get
			{
				ThrowExceptionIfDisposed();
				return WaveformPlotElement.DefaultWaveformPrecisionTiming;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				
				// Only timing that carries a time stamp and uses regular sample intervals is
				// accepted. Irregular timing, or timing without a time stamp, is rejected even
				// though it is non-null, so the stored default always has both properties.
				if (!(value.HasTimeStamp && value.SampleIntervalMode == WaveformSampleIntervalMode.Regular))
				{
					throw ExceptionBuilder.InvalidTiming();
				}
				
				WaveformPlotElement.DefaultWaveformPrecisionTiming = value;
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1068:CancelEventArgsShouldBePassed", Justification = "We need to know if value was set or not.")]
		private bool ShouldSerializeDefaultWaveformPrecisionTiming()
		{
			return WaveformPlotElement.ShouldSerializeValue(WaveformPlotElement.PropertyDefaultWaveformPrecisionTiming);
		}
		
		private void ResetDefaultWaveformPrecisionTiming()
		{
			WaveformPlotElement.ResetValue(WaveformPlotElement.PropertyDefaultWaveformPrecisionTiming);
		}
		
		/// <summary>
		/// Gets or sets the default timing of the analog waveform that is plotted by the PlotWaveform method.
		/// </summary>
		/// <exception cref="System.ArgumentException"><paramref name="value"/> is a null reference (<b>Nothing</b> in Visual Basic) or has an invalid timestamp.</exception>
		[
		Category("Behavior"),
		Editor("NationalInstruments.Internal.Design.WindowsForms.WaveformTimingEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor)), 
        Description("The default timing of the analog waveform that is plotted by the PlotWaveform method.")
        ]
		public WaveformTiming DefaultTiming
		{
			get
			{
				ThrowExceptionIfDisposed();
				return WaveformPlotElement.DefaultTiming;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				
                // The same acceptance rule as DefaultWaveformPrecisionTiming: a time stamp is
                // required and the sample interval mode must be Regular, otherwise InvalidTiming
                // is thrown and the old value stays in place.
                if (!(value.HasTimeStamp && value.SampleIntervalMode == WaveformSampleIntervalMode.Regular))
                {
                    throw ExceptionBuilder.InvalidTiming();
                }
                
				WaveformPlotElement.DefaultTiming = value;
			}
		}
		
		[SuppressMessage("Microsoft.Design", "CA1068:CancelEventArgsShouldBePassed", Justification = "We need to know if value was set or not.")]
		private bool ShouldSerializeDefaultTiming()
		{
			return WaveformPlotElement.ShouldSerializeValue(WaveformPlotElement.PropertyDefaultTiming);
		}
	
		private void ResetDefaultTiming()
		{
			WaveformPlotElement.ResetValue(WaveformPlotElement.PropertyDefaultTiming);
		}
		#endregion
        #region Non-Browsable Properties
        /// <summary>
        /// Gets the last plot mode.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WaveformPlotMode Mode
        {
            get 
            {
                ThrowExceptionIfDisposed();
                return WaveformPlotElement.Mode; 
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Polarity IntervalPolarity
        {
            get
            {
                ThrowExceptionIfDisposed();
                return WaveformPlotElement.IntervalPolarity;
            }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Plots a single value that is specified relative to the last plotted value:
        /// plot.x[n] = plot.x[n-1] + plot.DefaultIncrement.
        /// </summary>
        /// <param name="xData">The value by which to increment from the last point in the preceding X plot command.</param> 
        public void PlotXAppend(double xData)
        {
            ThrowExceptionIfDisposed();
            // Across the plotting methods, the order is the same: the disposed check comes first,
            // then the argument checks, then ValidatePlot, and only then is the element changed. A
            // rejected call therefore leaves the plot data unchanged.
            ValidatePlot();
            WaveformPlotElement.PlotXAppend(xData);
        }
            
        /// <summary>
        /// Appends a new x-value to the end of the plot data and increments it by the specified value.
        /// </summary>
        /// <param name="xData">The value to append to the data.</param>
        /// <param name="increment">The value by which to increment from the last point in the preceding <b>PlotX</b> command.</param>
        public void PlotXAppend(double xData, double increment)
        {
            ThrowExceptionIfDisposed();
            ValidatePlot();
            WaveformPlotElement.PlotXAppend(xData, increment);
        }

        /// <summary>
        /// Appends a new x-value to the end of the plot data and increments it by the specified value.
        /// </summary>
        /// <param name="xData">The value to append to the data.</param>
        /// <param name="increment">The value by which to increment from the last point in the preceding <b>PlotX</b> command.</param>
        public void PlotXAppend(double xData, TimeSpan increment)
        {
            ThrowExceptionIfDisposed();
            ValidatePlot();
            WaveformPlotElement.PlotXAppend(xData, increment);
        }

        /// <summary>
        /// Plots additional data points to the existing plot. The first new data point 
        /// is connected to the last plotted point from the preceding X plot command used, and all the other points 
        /// are plotted based on the increment used by default. 
        /// </summary>
        /// <remarks>
        /// Use this method to plot additional data points to the existing plot without having to redraw the 
        /// entire plot. 
        /// </remarks>
        /// <param name="xData">The array of values by which to increment from the last point in the preceding X plot command.</param>
        public void PlotXAppend(double[] xData)
        {
            ThrowExceptionIfDisposed();
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            ValidatePlot();
            WaveformPlotElement.PlotXAppend(xData);
        }

        /// <summary>
        /// Plots additional data points to the existing plot. The first new data point 
        /// is connected to the last plotted point from the preceding X plot command used, and all the other points 
        /// are incremented by the specified value. 
        /// PlotXAppend adds a collection of new x-values to the end of the plot data and increments it by the given increment. This method would typically be used when we want to update a plot with new data.
        /// </summary>
        /// <param name="xData">The array of values by which to increment from the last point in the preceding X plot command.</param>
        /// <param name="increment">The value to apply to each data point to determine where to plot it.</param>
        public void PlotXAppend(double[] xData, double increment)
        {
            ThrowExceptionIfDisposed();
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            ValidatePlot();
            WaveformPlotElement.PlotXAppend(xData, increment);
        }

        /// <summary>
        /// Plots additional data points to the existing plot. The first new data point 
        /// is connected to the last plotted point from the preceding X plot command used, and all the other points 
        /// are incremented by the specified value. 
        /// PlotXAppend adds a collection of new x-values to the end of the plot data and increments it by the given increment. This method would typically be used when we want to update a plot with new data.
        /// </summary>
        /// <param name="xData">The array of values by which to increment from the last point in the preceding X plot command.</param>
        /// <param name="increment">The value to apply to each data point to determine where to plot it.</param>
        public void PlotXAppend(double[] xData, TimeSpan increment)
        {
            ThrowExceptionIfDisposed();
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            ValidatePlot();
            WaveformPlotElement.PlotXAppend(xData, increment);
        }

        /// <summary>
        /// Plots additional data points to the existing plot. The first new data point 
        /// is connected to the last plotted point from the preceding X plot command used, and all the other points 
        /// are incremented by the specified value. 
        /// PlotXAppend adds a collection of new x-values to the end of the plot data and increments it by the given increment. This method would typically be used when we want to update a plot with new data.
        /// </summary>
        /// <remarks>
        /// Use this method to plot additional data points to the existing plot without the need to redraw the 
        /// entire plot. 
        /// </remarks>
        /// <param name="xData">The array of values by which to increment from the last point in the preceding X plot command.</param>
        /// <param name="startIndex">A zero-based index into the <paramref name="xData"/> array to indicate the starting point in the array at which to start plotting.</param>
        /// <param name="length">The number of elements to plot.</param>
        /// <param name="increment">The value to apply to each data point to determine where to plot it.</param>
        public void PlotXAppend(double[] xData, int startIndex, int length, double increment)
        {
            ThrowExceptionIfDisposed();
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            // The lower bound of a single-dimension C# array is 0, so this accepts 0 through
            // Length - 1. An empty array therefore always fails here, even when length is 0.
            if (startIndex < xData.GetLowerBound(0) || startIndex >= xData.Length)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("startIndex");
            }
            // startIndex is already below Length, so the sum cannot overflow. Example: Length 10,
            // startIndex 7 allows length 0 to 3; a length of 4 would read past the end and is
            // rejected.
            if (length < 0 || startIndex + length > xData.Length)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("length");
            }
            ValidatePlot();
            WaveformPlotElement.PlotXAppend(xData, startIndex, length, increment);
        }

        /// <summary>
        /// Plots additional data points to the existing plot. The first new data point 
        /// is connected to the last plotted point from the preceding X plot command used, and all the other points 
        /// are incremented by the specified value. 
        /// PlotXAppend adds a collection of new x-values to the end of the plot data and increments it by the given increment. This method would typically be used when we want to update a plot with new data.
        /// </summary>
        /// <param name="xData">The array of values by which to increment from the last point in the preceding X plot command.</param>
        /// <param name="startIndex">A zero-based index into the <paramref name="xData"/> array to indicate the starting point in the array at which to start plotting.</param>
        /// <param name="length">The number of elements to plot.</param>
        /// <param name="increment">The value to apply to each data point to determine where to plot it.</param>
        public void PlotXAppend(double[] xData, int startIndex, int length, TimeSpan increment)
        {
            // Same as the overload that takes a precision mode, using
            // PlotDateTimePrecisionMode.Default; all validation happens there.
            PlotXAppend(xData, startIndex, length, increment, PlotDateTimePrecisionMode.Default);
        }

        /// <summary>
        /// Plots additional data points to the existing plot. The first new data point 
        /// is connected to the last plotted point from the preceding X plot command used, and all the other points 
        /// are incremented by the specified value. 
        /// PlotXAppend adds a collection of new x-values to the end of the plot data and increments it by the given increment. This method would typically be used when we want to update a plot with new data.
        /// </summary>
        /// <param name="xData">The array of values by which to increment from the last point in the preceding X plot command.</param>
        /// <param name="startIndex">A zero-based index into the xData array to indicate the starting point in the array at which to start plotting.</param>
        /// <param name="length">The number of elements to plot.</param>
        /// <param name="increment">The value to apply to each data point to determine where to plot it.</param>
        /// <param name="precisionMode">A value of the enumeration that specifies the level of precision to use for dates and times.</param>
        public void PlotXAppend(double[] xData, int startIndex, int length, TimeSpan increment, PlotDateTimePrecisionMode precisionMode)
        {
            ThrowExceptionIfDisposed();
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            
            if (startIndex < xData.GetLowerBound(0) || startIndex >= xData.Length)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("startIndex");
            }
            
            if (length < 0 || startIndex + length > xData.Length)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("length");
            }

            // A cast integer that is not a named member of the enumeration is rejected here
            // instead of being passed to the element. This check runs after the range checks, so
            // an out-of-range index is reported first.
            if (!Enum.IsDefined(typeof(PlotDateTimePrecisionMode), precisionMode))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("precisionMode", (int)precisionMode, typeof(PlotDateTimePrecisionMode));
            }
            
            ValidatePlot();
            WaveformPlotElement.PlotXAppend(xData, startIndex, length, increment, precisionMode);
        }

        /// <summary>
        /// Plots the specified data starting with the specified increment. 
        /// It is important to note that this method reinitializes the x array with the supplied 
        /// arguments, which replaces the previous x array, and the plot is refreshed.
        /// </summary>
        /// <remarks>
        /// Use this method to update the plot with the most recent data. 
        /// </remarks>
        /// <param name="xData">The array of values by which to increment.</param>
        /// <param name="startIndex">A zero-based index into the <paramref name="xData"/> array to indicate the starting point in the array at which to start plotting.</param>
        /// <param name="length">The number of elements to plot.</param>
        /// <param name="start">The starting x value to plot.</param>
        /// <param name="increment">The value of the step increment by which to increment data points.</param>
        public void PlotX(double[] xData, int startIndex, int length, double start, double increment)
        {
            ThrowExceptionIfDisposed();
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            // startIndex must be inside the array, so an empty array is rejected even when length
            // is 0.
            if (startIndex < xData.GetLowerBound(0) || startIndex >= xData.Length)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("startIndex");
            }
            // The window [startIndex, startIndex + length) must fit inside the array. Example:
            // Length 5, startIndex 2 allows at most length 3.
            if (length < 0 || startIndex + length > xData.Length)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("length");
            }
            ValidatePlot();
            WaveformPlotElement.PlotX(xData, startIndex, length, start, increment);
        }

        /// <summary>
        /// Plots the specified data starting with the specified increment. 
        /// It is important to note that this method reinitializes the x array with the supplied 
        /// arguments, which replaces the previous x array, and the plot is refreshed.
        /// </summary>
        /// <remarks>
        /// Use this method to update the plot with the most recent data. 
        /// </remarks>
        /// <param name="xData">The array of x values to plot.</param>
        /// <param name="startIndex">A zero-based index into the xData array to indicate the starting point in the array at which to start plotting.</param>
        /// <param name="length">The number of elements to plot.</param>
        /// <param name="start">The date and time to start plotting from.</param>
        /// <param name="increment">The value of the step increment by which to increment data points.</param>
        public void PlotX(double[] xData, int startIndex, int length, DateTime start, TimeSpan increment)
        {
            // Same as the overload with a precision mode, using PlotDateTimePrecisionMode.Default.
            PlotX(xData, startIndex, length, start, increment, PlotDateTimePrecisionMode.Default);
        }

        /// <summary>
        /// Plots the specified data starting with the specified increment. 
        /// It is important to note that this method reinitializes the x array with the supplied 
        /// arguments, which replaces the previous x array, and the plot is refreshed.
        /// </summary>
        /// <remarks>
        /// Use this method to update the plot with the most recent data. 
        /// </remarks>
        /// <param name="xData">The array of x values to plot.</param>
        /// <param name="startIndex">A zero-based index into the xData array to indicate the starting point in the array at which to start plotting.</param>
        /// <param name="length">The number of elements to plot.</param>
        /// <param name="start">The date and time to start plotting from.</param>
        /// <param name="increment">The value of the step increment by which to increment data points.</param>
        /// <param name="precisionMode">A value of the enumeration that specifies the level of precision to use for dates and times.</param>
        public void PlotX(double[] xData, int startIndex, int length, DateTime start, TimeSpan increment, PlotDateTimePrecisionMode precisionMode)
        {
            ThrowExceptionIfDisposed();
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            // The same index rule as the other windowed overloads: 0 <= startIndex < Length, so an
            // empty array always fails this check.
            if (startIndex < xData.GetLowerBound(0) || startIndex >= xData.Length)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("startIndex");
            }
            if (length < 0 || startIndex + length > xData.Length)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("length");
            }

            // Only named members of PlotDateTimePrecisionMode are allowed; this is checked after
            // the index and length checks.
            if (!Enum.IsDefined(typeof(PlotDateTimePrecisionMode), precisionMode))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("precisionMode", (int)precisionMode, typeof(PlotDateTimePrecisionMode));
            }
            
            ValidatePlot();
            WaveformPlotElement.PlotX(xData, startIndex, length, start, increment, precisionMode);

        }

        /// <summary>
        /// Plots a single value, where
        /// plot.x[n] = plot.DefaultStart.
        /// </summary>
        /// <param name="xData">The value to plot.</param> 
        public void PlotX(double xData)
        {
            ThrowExceptionIfDisposed();
            ValidatePlot();
            WaveformPlotElement.PlotX(xData);
        }

        /// <summary>
        /// Plots the specified array of values where
        /// plot.x[n]=plot.DefaultStart + (plot.DefaultIncrement * n).
        /// </summary>
        /// <remarks>
        /// Use this method to update the plot with the most recent data. 
        /// </remarks>
        /// <param name="xData">The array of values by which to increment.</param>
        public void PlotX(double[] xData)
        {
            ThrowExceptionIfDisposed();
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            ValidatePlot();
            WaveformPlotElement.PlotX(xData);
        }

        /// <summary>
        /// Plots the specified data starting with the specified increment. 
        /// It is important to note that this method reinitializes the x array with the supplied 
        /// arguments, which replaces the previous x array, and the plot is refreshed.
        /// </summary>
        /// <remarks>
        /// Use this method to update the plot with the most recent data. 
        /// </remarks>
        /// <param name="xData">The array of x values to plot.</param>
        /// <param name="start">The starting x value to plot.</param>
        /// <param name="increment">The value of the step increment by which to increment data points.</param>
        public void PlotX(double[] xData, double start, double increment)
        {
            ThrowExceptionIfDisposed();
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            ValidatePlot();
            WaveformPlotElement.PlotX(xData, start, increment);
        }

        /// <summary>
        /// Plots the specified data starting with the specified increment. 
        /// It is important to note that this method reinitializes the x array with the supplied 
        /// arguments, which replaces the previous x array, and the plot is refreshed.
        /// </summary>
        /// <remarks>
        /// Use this method to update the plot with the most recent data. 
        /// </remarks>
        /// <param name="xData">The array of x values to plot.</param>
        /// <param name="start">The date and time to start plotting from.</param>
        /// <param name="increment">The value of the step increment by which to increment data points.</param>
        public void PlotX(double[] xData, DateTime start, TimeSpan increment)
        {
            ThrowExceptionIfDisposed();
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            ValidatePlot();
            WaveformPlotElement.PlotX(xData, start, increment);
        }

        /// <summary>
        /// Plots a new y-value to the end of the plot data by the specified value;
        /// plot.y[n] = plot.y[n-1] + plot.DefaultIncrement.
        /// </summary>
        /// <param name="yData">The data to add to the plot.</param>
        public void PlotYAppend(double yData)
        {
            ThrowExceptionIfDisposed();
            ValidatePlot();
            WaveformPlotElement.PlotYAppend(yData);
        }

        /// <summary>
        /// Appends a new y-value to the end of the plot data and increments it by the specified value.
        /// </summary>
        /// <remarks>
        /// Use this method to plot additional data points to the existing plot without having to redraw the 
        /// entire plot. 
        /// </remarks>
        /// <param name="yData">The value to append to the data.</param>
        /// <param name="increment">The value of the increment to apply.</param>
        public void PlotYAppend(double yData, double increment)
        {
            ThrowExceptionIfDisposed();
            ValidatePlot();
            WaveformPlotElement.PlotYAppend(yData, increment);
        }

        /// <summary>
        /// Appends a new y-value to the end of the plot data and increments it by the specified value.
        /// </summary>
        /// <param name="yData">The value to append to the data.</param>
        /// <param name="increment">The value of the increment to apply.</param>
        public void PlotYAppend(double yData, TimeSpan increment)
        {
            ThrowExceptionIfDisposed();
            ValidatePlot();
            WaveformPlotElement.PlotYAppend(yData, increment);
        }

        /// <summary>
        /// Plots additional data points to the existing plot. The first new data point 
        /// is connected to the last plotted point from the preceding Y plot command used, and all the other points 
        /// are plotted based on the increment used by default. 
        /// PlotYAppend adds a collection of new y-values to the end of the plot data and increments it by the default increment, DefaultIncrement. This method would typically be used when we want to update a plot with new data.
        /// </summary>
        /// <remarks>
        /// Use this method to plot additional data points to the existing plot without having to redraw the 
        /// entire plot. 
        /// </remarks>
        /// <param name="yData">The array of values to append to the data.</param>
        public void PlotYAppend(double[] yData)
        {
            ThrowExceptionIfDisposed();
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            ValidatePlot();
            WaveformPlotElement.PlotYAppend(yData);
        }

        /// <summary>
        /// Plots additional data points to the existing plot. The first new data point 
        /// is connected to the last plotted point from the preceding Y plot command used, and all the other points 
        /// are plotted based on the increment specified. 
        /// PlotYAppend adds a collection of new y-values to the end of the plot data and increments it by the given increment. This method would typically be used when we want to update a plot with new data.
        /// </summary>
        /// <param name="yData">The array of values to append to the data.</param>
        /// <param name="increment">The value of the increment to apply.</param>
        public void PlotYAppend(double[] yData, double increment)
        {
            ThrowExceptionIfDisposed();
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            ValidatePlot();
            WaveformPlotElement.PlotYAppend(yData, increment);
        }

        /// <summary>
        /// Plots additional data points to the existing plot. The first new data point 
        /// is connected to the last plotted point from the preceding Y plot command used, and all the other points 
        /// are plotted based on the increment specified. 
        /// PlotYAppend adds a collection of new y-values to the end of the plot data and increments it by the given increment. This method would typically be used when we want to update a plot with new data.
        /// </summary>
        /// <param name="yData">The array of values to append to the data.</param>
        /// <param name="increment">The value of the increment to apply.</param>
        public void PlotYAppend(double[] yData, TimeSpan increment)
        {
            ThrowExceptionIfDisposed();
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            ValidatePlot();
            WaveformPlotElement.PlotYAppend(yData, increment);
        }

        /// <summary>
        /// Plots additional data points to the existing plot. The first new data point 
        /// is connected to the last plotted point from the preceding Y plot command used, and all the other points 
        /// are incremented by the specified value. 
        /// PlotYAppend adds a collection of new y-values to the end of the plot data and increments it by the given increment. This method would typically be used when we want to update a plot with new data.
        /// </summary>
        /// <remarks>
        /// Use this method to plot additional data points to the existing plot without having to redraw the entire plot.
        /// </remarks>
        /// <param name="yData">The array of values to plot.</param>
        /// <param name="startIndex">A zero-based index into the yData array to indicate the starting point in the array at which to start plotting.</param>
        /// <param name="length">The number of elements to plot.</param>
        /// <param name="increment">The step interval to apply to each data point to determine where to plot it.</param>
        public void PlotYAppend(double[] yData, int startIndex, int length, double increment)
        {
            ThrowExceptionIfDisposed();
            
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            
            // startIndex must name an existing element, so an empty yData is rejected whatever
            // length is.
            if (startIndex < yData.GetLowerBound(0) || startIndex >= yData.Length)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("startIndex");
            }
            
            // Example: Length 8, startIndex 6 permits length 0, 1 or 2.
            if (length < 0 || startIndex + length > yData.Length)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("length");
            }

            ValidatePlot();
            WaveformPlotElement.PlotYAppend(yData, startIndex, length, increment);
        }

        /// <summary>
        /// Plots additional data points to the existing plot. The first new data point 
        /// is connected to the last plotted point from the preceding Y plot command used, and all the other points 
        /// are incremented by the specified value. 
        /// PlotYAppend adds a collection of new y-values to the end of the plot data and increments it by the given increment. This method would typically be used when we want to update a plot with new data.
        /// </summary>
        /// <remarks>
        /// Use this method to plot additional data points to the existing plot without having to redraw the 
        /// entire plot. 
        /// </remarks>
        /// <param name="yData">The array of values to plot.</param>
        /// <param name="startIndex">A zero-based index into the yData array to indicate the starting point in the array at which to start plotting.</param>
        /// <param name="length">The number of elements to plot.</param>
        /// <param name="increment">The step interval to apply to each data point to determine where to plot it.</param>
        public void PlotYAppend(double[] yData, int startIndex, int length, TimeSpan increment)
        {
            // Same as the overload with a precision mode, using PlotDateTimePrecisionMode.Default.
            PlotYAppend(yData, startIndex, length, increment, PlotDateTimePrecisionMode.Default);
        }

        /// <summary>
        /// Plots additional data points to the existing plot. The first new data point 
        /// is connected to the last plotted point from the preceding Y plot command used, and all the other points 
        /// are incremented by the specified value. 
        /// PlotYAppend adds a collection of new y-values to the end of the plot data and increments it by the given increment. This method would typically be used when we want to update a plot with new data.
        /// </summary>
        /// <remarks>
        /// Use this method to plot additional data points to the existing plot without having to redraw the entire plot.
        /// </remarks>
        /// <param name="yData">The array of values to plot.</param>
        /// <param name="startIndex">A zero-based index into the yData array to indicate the starting point in the array at which to start plotting.</param>
        /// <param name="length">The number of elements to plot.</param>
        /// <param name="increment">The step interval to apply to each data point to determine where to plot it.</param>
        /// <param name="precisionMode">A value of the enumeration that specifies the level of precision to use for dates and times.</param>
        public void PlotYAppend(double[] yData, int startIndex, int length, TimeSpan increment, PlotDateTimePrecisionMode precisionMode)
        {
            ThrowExceptionIfDisposed();
            
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            
            if (startIndex < yData.GetLowerBound(0) || startIndex >= yData.Length)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("startIndex");
            }
            
            if (length < 0 || startIndex + length > yData.Length)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("length");
            }

            // Values outside the declared members of the enumeration are rejected before the
            // element is touched.
            if (!Enum.IsDefined(typeof(PlotDateTimePrecisionMode), precisionMode))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("precisionMode", (int)precisionMode, typeof(PlotDateTimePrecisionMode));
            }
            ValidatePlot();
            WaveformPlotElement.PlotYAppend(yData, startIndex, length, increment, precisionMode);

        }

        /// <summary>
        /// Plots a new y-value, where
        /// plot.y[n] = plot.DefaultStart. 
        /// </summary>
        /// <param name="yData">The value to plot.</param>
        public void PlotY(double yData)
        {
            ThrowExceptionIfDisposed();
            ValidatePlot();
            WaveformPlotElement.PlotY(yData);
        }

        /// <summary>
        /// Plots the specified array of values where
        /// plot.y[n] = plot.DefaultStart + (plot.DefaultIncrement * n).
        /// </summary>
        /// <remarks>
        /// Use this method to update the plot with the most recent data. 
        /// </remarks>
        /// <param name="yData">The array of values by which to increment.</param>
        public void PlotY(double[] yData)
        {
            ThrowExceptionIfDisposed();
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            ValidatePlot();
            WaveformPlotElement.PlotY(yData);
        }

        /// <summary>
        /// Plots the specified data starting with the specified increment. 
        /// It is important to note that this method reinitializes the y array with the supplied 
        /// arguments, which replaces the previous y array, and the plot is refreshed.
        /// </summary>
        /// <remarks>
        /// Use this method to update the plot with the most recent data. 
        /// </remarks>
        /// <param name="yData">The array of values by which to increment.</param>
        /// <param name="start">The starting y value to plot.</param>
        /// <param name="increment">The value of the step increment by which to increment data points.</param>
        public void PlotY(double[] yData, double start, double increment)
        {
            ThrowExceptionIfDisposed();
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            ValidatePlot();
            WaveformPlotElement.PlotY(yData, start, increment);
        }

        /// <summary>
        /// Plots the specified data starting with the specified increment. 
        /// It is important to note that this method reinitializes the y array with the supplied 
        /// arguments, which replaces the previous y array, and the plot is refreshed.
        /// </summary>
        /// <remarks>
        /// Use this method to update the plot with the most recent data. 
        /// </remarks>
        /// <param name="yData">The array of values by which to increment.</param>
        /// <param name="start">The date and time to start plotting from.</param>
        /// <param name="increment">The value of the step increment by which to increment data points.</param>
        public void PlotY(double[] yData, DateTime start, TimeSpan increment)
        {
            ThrowExceptionIfDisposed();
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            ValidatePlot();
            WaveformPlotElement.PlotY(yData, start, increment);
        }

        /// <summary>
        /// Plots the specified data starting with the specified increment. 
        /// It is important to note that this method reinitializes the y array with the supplied 
        /// arguments, which replaces the previous y array, and the plot is refreshed.
        /// </summary>
        /// <remarks>
        /// Use this method to update the plot with the most recent data. Subsequent PlotY commands  
        /// do not need to specify a new increment because the last DefaultIncrement is used.
        /// </remarks>
        /// <param name="yData">The array of values to plot.</param>
        /// <param name="startIndex">A zero-based index into the yData array to indicate the starting point in the array at which to start plotting.</param>
        /// <param name="length">The number of elements to plot.</param>
        /// <param name="start">The value from which the first data point is plotted.</param>
        /// <param name="increment">The step interval to apply to each data point to determine where to plot it.</param>
        public void PlotY(double[] yData, int startIndex, int length, double start, double increment)
        {
            ThrowExceptionIfDisposed();
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            // 0 <= startIndex < Length; an empty array therefore cannot be plotted through this
            // overload.
            if (startIndex < yData.GetLowerBound(0) || startIndex >= yData.Length)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("startIndex");
            }
            // Example: Length 4, startIndex 1 allows length 0 to 3.
            if (length < 0 || startIndex + length > yData.Length)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("length");
            }
            ValidatePlot();
            WaveformPlotElement.PlotY(yData, startIndex, length, start, increment);
        }

        /// <summary>
        /// Plots the specified data starting with the specified increment. 
        /// It is important to note that this method reinitializes the y array with the supplied 
        /// arguments, which replaces the previous y array, and the plot is refreshed.
        /// </summary>
        /// <remarks>
        /// Use this method to update the plot with the most recent data. 
        /// </remarks>
        /// <param name="yData">The array of values to plot.</param>
        /// <param name="startIndex">A zero-based index into the yData array to indicate the starting point in the array at which to start plotting.</param>
        /// <param name="length">The number of elements to plot.</param>
        /// <param name="start">The date and time from which the first data point is plotted.</param>
        /// <param name="increment">The step interval to apply to each data point to determine where to plot it.</param>
        public void PlotY(double[] yData, int startIndex, int length, DateTime start, TimeSpan increment)
        {
            // Same as the overload with a precision mode, using PlotDateTimePrecisionMode.Default.
            PlotY(yData, startIndex, length, start, increment, PlotDateTimePrecisionMode.Default);
        }

        /// <summary>
        /// Plots the specified data starting with the specified increment. 
        /// It is important to note that this method reinitializes the y array with the supplied 
        /// arguments, which replaces the previous y array, and the plot is refreshed.
        /// </summary>
        /// <remarks>
        /// Use this method to update the plot with the most recent data. 
        /// </remarks>
        /// <param name="yData">The array of values to plot.</param>
        /// <param name="startIndex">A zero-based index into the yData array to indicate the starting point in the array at which to start plotting.</param>
        /// <param name="length">The number of elements to plot.</param>
        /// <param name="start">The date and time from which the first data point is plotted.</param>
        /// <param name="increment">The step interval to apply to each data point to determine where to plot it.</param>
        /// <param name="precisionMode">A value of the enumeration that specifies the level of precision to use for dates and times.</param>
        public void PlotY(double[] yData, int startIndex, int length, DateTime start, TimeSpan increment, PlotDateTimePrecisionMode precisionMode)
        {
            ThrowExceptionIfDisposed();
            
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            
            // The same window rules as the other windowed overloads: startIndex must lie within
            // the array, so empty input fails here.
            if (startIndex < yData.GetLowerBound(0) || startIndex >= yData.Length)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("startIndex");
            }
            
            if (length < 0 || startIndex + length > yData.Length)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("length");
            }

            // Undefined values cast to PlotDateTimePrecisionMode are rejected here, after the
            // range checks.
            if (!Enum.IsDefined(typeof(PlotDateTimePrecisionMode), precisionMode))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("precisionMode", (int)precisionMode, typeof(PlotDateTimePrecisionMode));
            }
            
            ValidatePlot();

            WaveformPlotElement.PlotY(yData, startIndex, length, start, increment, precisionMode);
        }

        /// <summary>
        /// Replaces the existing plot data with the data and timing information contained in the specified <see cref="NationalInstruments.AnalogWaveform{TData}"/>.
        /// </summary>
        /// <remarks>
        /// Use this method to update the plot with the most recent data. 
        /// </remarks>
        /// <param name="waveform">The waveform containing the data and timing information to plot.</param>
        public void PlotWaveform<TData>(AnalogWaveform<TData> waveform)
        {
            ThrowExceptionIfDisposed();
            
            if (waveform == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            }
            
            ValidatePlot();
            WaveformPlotElement.PlotWaveform<TData>(waveform);
        }

        /// <summary>
        /// Replaces the existing plot data with the data and timing information contained in the specified 
        /// <see cref="NationalInstruments.AnalogWaveform{TData}"/> and with the options specified by the PlotOptions structure. 
        /// </summary>
        /// <remarks>
        /// Use this method to update the plot with the most recent data. 
        /// </remarks>
        /// <param name="waveform">The waveform containing the data and timing information to plot.</param>
        /// <param name="options">The AnalogWaveformPlotOptions structure specifying the plot options.</param>
        public void PlotWaveform<TData>(AnalogWaveform<TData> waveform, AnalogWaveformPlotOptions options)
        {
            ThrowExceptionIfDisposed();
            
            if (waveform == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            }
            
            // The options are checked only for null here. Any further validation of their contents
            // is left to the element.
            if (options == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("options");
            }
            
            ValidatePlot();
            WaveformPlotElement.PlotWaveform<TData>(waveform, options);
        }

        /// <summary>
        /// Plots additional data points to the existing plot. The first new data point 
        /// is connected to the last plotted point from the preceding Y plot command used, and all the other points 
        /// are plotted based on the increment used by default. 
        /// </summary>
        /// <param name="waveform">The waveform containing the timing and data array to append to the existing plot.</param>
        public void PlotWaveformAppend<TData>(AnalogWaveform<TData> waveform)
        {
            ThrowExceptionIfDisposed();
            
            if (waveform == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            }
            
            ValidatePlot();
            WaveformPlotElement.PlotWaveformAppend<TData>(waveform);
        }

        /// <summary>
        /// Replaces the existing plot data with the real and imaginary parts of new data that is contained in the specified <see cref="NationalInstruments.ComplexWaveform{TData}"/>. 
        /// </summary>
        /// <remarks>
        /// Use this method to update the plot with the most recent data. 
        /// </remarks>
        /// <param name="waveform">The waveform containing the data and timing information to plot.</param>
        public void PlotComplexWaveform<TData>(ComplexWaveform<TData> waveform)
        {
            ThrowExceptionIfDisposed();
            
            if (waveform == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            }
            
            ValidatePlot();
            WaveformPlotElement.PlotComplexWaveform<TData>(waveform);
        }

        /// <summary>
        /// Replaces the existing plot data with the real and imaginary parts of new data that is contained in the specified <see cref="NationalInstruments.ComplexWaveform{TData}"/> and with the options specified by the PlotOptions structure. 
        /// </summary>
        /// <remarks>
        /// Use this method to update the plot with the most recent data. 
        /// </remarks>
        /// <param name="waveform">The waveform containing the data and timing information to plot.</param>
        /// <param name="options">A ComplexWaveformPlotOptions structure specifying the plot options.</param>
        public void PlotComplexWaveform<TData>(ComplexWaveform<TData> waveform, ComplexWaveformPlotOptions options)
        {
            ThrowExceptionIfDisposed();
            
            if (waveform == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            }
            
            if (options == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("options");
            }

            ValidatePlot();
            WaveformPlotElement.PlotComplexWaveform<TData>(waveform, options);
        }

        /// <summary>
        /// Plots additional data points to the existing plot. The first new data point 
        /// is connected to the last plotted point from the preceding Y plot command used, and all the other points 
        /// are plotted based on the increment used by default. 
        /// </summary>
        /// <param name="waveform">The waveform containing the timing and data array to append to the existing plot.</param>
        public void PlotComplexWaveformAppend<TData>(ComplexWaveform<TData> waveform)
        {
            ThrowExceptionIfDisposed();
            
            if (waveform == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            }
            
            ValidatePlot();
            WaveformPlotElement.PlotComplexWaveformAppend<TData>(waveform);
        }

        /// <summary>
        /// Returns a copy of this WaveformPlot. 
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        public virtual object Clone()
        {
            ThrowExceptionIfDisposed();
            // A fresh plot built with the parameterless constructor receives the element state
            // through WaveformPlotElement.Clone. No axes are passed to the new plot here, so it
            // starts without the axes given to the two-argument constructor.
            WaveformPlot newPlot = new WaveformPlot();
            WaveformPlotElement.Clone(newPlot.WaveformPlotElement);
            return newPlot;
        }
        #endregion
    }
}
