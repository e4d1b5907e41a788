using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Remoting;
using System.Windows.Forms;

using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// <para>
	/// Implements a control element that uses double-precision complex to plot data.
	/// </para>
	/// </summary>
	internal class ComplexPlotElement : CartesianPlotElement, IComplexFormatProvider, IPropertyValueFilterService
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ComplexPlotElement"/> class.
		/// </summary>
		public ComplexPlotElement(object obj) : this(ControlElement.Empty, obj) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="ComplexPlotElement"/> class associated with the
		/// supplied elements.
		/// </summary>
		/// <param name="parent">
		///     The Parent ControlElement of this ControlElement.
		/// </param>
		/// <param name="obj">
		///     The Object that this PlotElement represents.
		/// </param>
		/// <seealso cref="ControlElement.Parent"/>
		/// <seealso cref="ControlElement.Object"/>
		public ComplexPlotElement(ControlElement parent, object obj) : base(parent, obj)
		{
			// Set the default value for the schema properties.
			m_arrowStyle = s_defaultArrowStyle;
			m_arrowColor = s_defaultArrowColor;
			m_arrowSize = s_defaultArrowSize;
            m_arrowDirection = s_defaultArrowDirection;
            m_arrowDisplayMode = s_defaultArrowDisplayMode;

            // The formatter is given this element as its provider, so tooltip formats follow this
            // plot's axes.
            m_toolTipFormatter = new ComplexDataFormatter(this);

            // ErrorBandsEnabled is always true here, so all four handlers are attached. The
            // error-band setters below raise no notification themselves and rely on these
            // handlers.
            if (ErrorBandsEnabled)
            {
                RealErrorHighDisplaySettings.PropertyChanged += new PropertyChangedEventHandler(RealErrorHighDisplaySettings_PropertyChanged);
                RealErrorLowDisplaySettings.PropertyChanged += new PropertyChangedEventHandler(RealErrorLowDisplaySettings_PropertyChanged);
                ImaginaryErrorHighDisplaySettings.PropertyChanged += new PropertyChangedEventHandler(ImaginaryErrorHighDisplaySettings_PropertyChanged);
                ImaginaryErrorLowDisplaySettings.PropertyChanged += new PropertyChangedEventHandler(ImaginaryErrorLowDisplaySettings_PropertyChanged);
            }

            // The defaults are assigned here as well, so that ShouldSerializeValue reports false
            // for an untouched element.
            m_dataStateManagement = s_defaultDataStateManagement;
		}

		#endregion

		#region ControlElement Overrides

        private ComplexDeviceDataManager ComplexDeviceDataManager
        {
            get
            {
                // This is null if the base creates a different manager type.
                // CreateDeviceDataManager below always creates a ComplexDeviceDataManager.
                return XYDeviceDataManager as ComplexDeviceDataManager;
            }
        }

		/// <summary>
		/// <para>
		/// Override this method to create instances of
		/// ComplexDeviceDataManager when the CartesianPlotElement needs them (such as when it is reset).
		/// </para>
		/// </summary>
		/// <returns>
		/// An instance of a DeviceDataManager.
		/// </returns>
        protected override XYDeviceDataManager CreateDeviceDataManager(IXYDataProvider xyDataProvider)
        {
            // The base calls this whenever it rebuilds its manager, for example on reset, so the
            // complex manager survives those rebuilds.
            return new ComplexDeviceDataManager(xyDataProvider, this);
        }

        /// <summary>
        /// Gets whether error bands are enabled for this plot.
        /// </summary>
        protected override bool ErrorBandsEnabled
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Creates the complex error data manager used by this plot.
        /// </summary>
        protected override CartesianErrorDataManager CreateErrorDataManager(ICartesianErrorSourceDataProvider sourceDataProvider)
        {
            // The real and imaginary error managers come from this factory, which is why the casts
            // to ComplexErrorDataManager elsewhere expect this type.
            return new ComplexErrorDataManager(sourceDataProvider);
        }

		#endregion

		#region ComplexPlotElementSchema Properties

		/// <summary>
        /// Gets or sets the shape used to draw the arrows.  
		/// </summary>
		/// <remarks>
		/// The arrow size is specified with the ArrowSize property.  The arrow color is specified with the 
		/// ArrowColor property. 
		/// </remarks>
		public ArrowStyle ArrowStyle
		{
            get 
			{
				return m_arrowStyle;
			}
			set 
			{
                if (m_arrowStyle != value)
				{
                    m_arrowStyle = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyArrowStyle);
				}
			}
		}

		/// <summary>
        /// Gets or sets the size of the arrow.
		/// </summary>
		public Size ArrowSize
		{
			get
			{
				return m_arrowSize;
			}
			set
			{
				if (m_arrowSize != value)
				{
					m_arrowSize = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyArrowSize);
				}
			}
		}

		/// <summary>
        /// Gets or sets the color of the arrow. 
		/// </summary>
		public Color ArrowColor
		{
			get
			{
				return m_arrowColor;
			}
			set
			{
				if (m_arrowColor != value)
				{
					m_arrowColor = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyArrowColor);
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the arrows for the plot are pointed in the direction
		/// along the plot or against the plot.
		/// </summary>
		public PlotArrowDirection ArrowDirection
		{
            get 
            {
                return m_arrowDirection;

            }
			set
			{
				if (m_arrowDirection != value)
				{
					m_arrowDirection = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyArrowDirection);
				}
				
			}
		}

        /// <summary>
        /// Gets or sets the mode that describes where the arrows are drawn on the plot.
        /// </summary>
        public PlotArrowDisplayMode ArrowDisplayMode
        {
            get
            {
                return m_arrowDisplayMode;
            }
            set
            { 
                if (m_arrowDisplayMode != value)
                {
                    m_arrowDisplayMode = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyArrowDisplayMode);
                }
                
            }
        }

        /// <summary>
        /// Gets or sets the tool tip text that is returned when the 
        /// PlotAreaCore's RequestToolTipText method is called and the appropriate 
        /// RequestToolTipPositionMode is specified. To show a tool tip, set the ToolTip 
        /// property of the Plot to true or one axis requests it. Uses a 
        /// complex string format applied to this Y value of the plot. 
        /// </summary>
        /// <remarks>
        /// If null, the default string formats are used. These strings should be the same as the 
        /// ones used in the FormatDataToolTip call.
        /// </remarks>
        public string ToolTipFormatString
        {
            get
            {
                return m_toolTipFormatter.FormatString;
            }
            set 
            {
                // The comparison goes through the getter, so it compares against the formatter's
                // current string.
                if (this.ToolTipFormatString != value)
                {
                    m_toolTipFormatter.FormatString = value;
                    // Only a property change is raised, no appearance change, because the tooltip
                    // format does not affect the drawn plot.
                    OnPropertyChanged(PropertyToolTipFormatString);
                }
                
            }
        }

        #region Real Error Properties

        protected ComplexErrorDataManager RealErrorDataManager
        {
            get
            {
                // The real part runs along the horizontal axis, so real errors use the horizontal
                // error manager.
                return HorizontalErrorDataManager as ComplexErrorDataManager;
            }
        }

        /// <summary>
        /// Gets or sets the error data mode for the real error values.
        /// </summary>
        public ComplexErrorDataMode RealErrorDataMode
        {
            get
            {
                return RealErrorDataManager.ErrorDataMode;
            }
            set
            {
                // An unchanged mode returns early, so no redraw or notification is raised.
                if (!RealErrorDataManager.ErrorDataMode.Equals(value))
                {
                    RealErrorDataManager.ErrorDataMode = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyRealErrorDataMode);
                }
            }
        }

        /// <summary>
        /// Gets the display settings associated with the high valued real error band.
        /// </summary>
        protected CartesianErrorDisplaySettings RealErrorHighDisplaySettings
        {
            get
            {
                // Real error display settings are the horizontal band settings of the base.
                return this.HorizontalErrorHighDisplaySettings;
            }
        }

        /// <summary>
        /// Gets the display settings associated with the low valued real error band.
        /// </summary>
        protected CartesianErrorDisplaySettings RealErrorLowDisplaySettings
        {
            get
            {
                return this.HorizontalErrorLowDisplaySettings;
            }
        }

        /// <summary>
        /// Gets or sets the orientation and style of an error band.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The error values associated with the error band can be set using the properties
        /// specified in the Error Data Manager Properties section.
        /// </para>
        /// <para>
        /// The properties associated with the error bands are not saved
        /// when the setup file is written.  They are simply restored to the default values
        /// the next time the setup is read.
        /// </para>
        /// </remarks>
        public ErrorBandDisplayModes RealErrorDisplayMode
        {
            get
            {
                return this.HorizontalErrorDisplayMode;
            }
            set
            {
                // An unchanged display mode raises nothing.
                if (!RealErrorDisplayMode.Equals(value))
                {
                    this.HorizontalErrorDisplayMode = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyRealErrorDisplayMode);
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of line the high error band is drawn in.
        /// </summary>
        public LineStyle RealErrorHighLineStyle
        {
            get
            {
                return this.RealErrorHighDisplaySettings.LineStyle;
            }
            set
            {
                //change notification is taken care of in handler.
                this.RealErrorHighDisplaySettings.LineStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the line the high real error band is drawn in.
        /// </summary>
        public Color RealErrorHighLineColor
        {
            get
            {
                return this.RealErrorHighDisplaySettings.LineColor;
            }
            set
            {
                //change notification is taken care of in handler.
                this.RealErrorHighDisplaySettings.LineColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the line the high real error band is drawn in.
        /// </summary>
        public float RealErrorHighLineWidth
        {
            get
            {
                return this.RealErrorHighDisplaySettings.LineWidth;
            }
            set
            {
                //change notification is taken care of in handler.
                this.RealErrorHighDisplaySettings.LineWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the style of point plotted for each value of the high real error band.
        /// </summary>
        public PointStyle RealErrorHighPointStyle
        {
            get
            {
                return this.RealErrorHighDisplaySettings.PointStyle;
            }
            set
            {
                //change notification is taken care of in handler.
                this.RealErrorHighDisplaySettings.PointStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the point plotted for each value of the high real error band.
        /// </summary>
        public Color RealErrorHighPointColor
        {
            get
            {
                return this.RealErrorHighDisplaySettings.PointColor;
            }
            set
            {
                //change notification is taken care of in handler.
                this.RealErrorHighDisplaySettings.PointColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the size of the point plotted for each value of the high real error band.
        /// </summary>
        public Size RealErrorHighPointSize
        {
            get
            {
                return this.RealErrorHighDisplaySettings.PointSize;
            }
            set
            {
                //change notification is taken care of in handler.
                this.RealErrorHighDisplaySettings.PointSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of line the low error band is drawn in.
        /// </summary>
        public LineStyle RealErrorLowLineStyle
        {
            get
            {
                return this.RealErrorLowDisplaySettings.LineStyle;
            }
            set
            {
                //change notification is taken care of in handler.
                this.RealErrorLowDisplaySettings.LineStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the line the low real error band is drawn in.
        /// </summary>
        public Color RealErrorLowLineColor
        {
            get
            {
                return this.RealErrorLowDisplaySettings.LineColor;
            }
            set
            {
                //change notification is taken care of in handler.
                this.RealErrorLowDisplaySettings.LineColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the line the low real error band is drawn in.
        /// </summary>
        public float RealErrorLowLineWidth
        {
            get
            {
                return this.RealErrorLowDisplaySettings.LineWidth;
            }
            set
            {
                //change notification is taken care of in handler.
                this.RealErrorLowDisplaySettings.LineWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the style of point plotted for each value of the low real error band.
        /// </summary>
        public PointStyle RealErrorLowPointStyle
        {
            get
            {
                return this.RealErrorLowDisplaySettings.PointStyle;
            }
            set
            {
                //change notification is taken care of in handler.
                this.RealErrorLowDisplaySettings.PointStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the point plotted for each value of the low real error band.
        /// </summary>
        public Color RealErrorLowPointColor
        {
            get
            {
                return this.RealErrorLowDisplaySettings.PointColor;
            }
            set
            {
                //change notification is taken care of in handler.
                this.RealErrorLowDisplaySettings.PointColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the size of the point plotted for each value of the low real error band.
        /// </summary>
        public Size RealErrorLowPointSize
        {
            get
            {
                return this.RealErrorLowDisplaySettings.PointSize;
            }
            set
            {
                //change notification is taken care of in handler.
                this.RealErrorLowDisplaySettings.PointSize = value;
            }
        }

        #endregion

        #region Imaginary Error Properties

        protected ComplexErrorDataManager ImaginaryErrorDataManager
        {
            get
            {
                // The imaginary part runs along the vertical axis, so imaginary errors use the
                // vertical error manager.
                return VerticalErrorDataManager as ComplexErrorDataManager;
            }
        }

        /// <summary>
        /// Gets or sets the error data mode for the imaginary error values.
        /// </summary>
        public ComplexErrorDataMode ImaginaryErrorDataMode
        {
            get
            {
                return ImaginaryErrorDataManager.ErrorDataMode;
            }
            set
            {
                // An unchanged mode returns early, so no redraw or notification is raised.
                if (!ImaginaryErrorDataManager.ErrorDataMode.Equals(value))
                {
                    ImaginaryErrorDataManager.ErrorDataMode = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyImaginaryErrorDataMode);
                }
            }
        }

        /// <summary>
        /// Gets the display settings associated with the high valued imaginary error band.
        /// </summary>
        protected CartesianErrorDisplaySettings ImaginaryErrorHighDisplaySettings
        {
            get
            {
                // Imaginary error display settings are the vertical band settings of the base.
                return this.VerticalErrorHighDisplaySettings;
            }
        }

        /// <summary>
        /// Gets the display settings associated with the low valued imaginary error band.
        /// </summary>
        protected CartesianErrorDisplaySettings ImaginaryErrorLowDisplaySettings
        {
            get
            {
                return this.VerticalErrorLowDisplaySettings;
            }
        }

        /// <summary>
        /// Gets or sets the orientation and style of an error band.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The error values associated with the error band can be set using the properties
        /// specified in the Error Data Manager Properties section.
        /// </para>
        /// <para>
        /// The properties associated with the error bands are not saved
        /// when the setup file is written.  They are simply restored to the default values
        /// the next time the setup is read.
        /// </para>
        /// </remarks>
        public ErrorBandDisplayModes ImaginaryErrorDisplayMode
        {
            get
            {
                return this.VerticalErrorDisplayMode;
            }
            set
            {
                // An unchanged display mode raises nothing.
                if (!ImaginaryErrorDisplayMode.Equals(value))
                {
                    this.VerticalErrorDisplayMode = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyImaginaryErrorDisplayMode);
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of line the high error band is drawn in.
        /// </summary>
        public LineStyle ImaginaryErrorHighLineStyle
        {
            get
            {
                return this.ImaginaryErrorHighDisplaySettings.LineStyle;
            }
            set
            {
                //change notification is taken care of in handler.
                this.ImaginaryErrorHighDisplaySettings.LineStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the line the high imaginary error band is drawn in.
        /// </summary>
        public Color ImaginaryErrorHighLineColor
        {
            get
            {
                return this.ImaginaryErrorHighDisplaySettings.LineColor;
            }
            set
            {
                //change notification is taken care of in handler.
                this.ImaginaryErrorHighDisplaySettings.LineColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the line the high imaginary error band is drawn in.
        /// </summary>
        public float ImaginaryErrorHighLineWidth
        {
            get
            {
                return this.ImaginaryErrorHighDisplaySettings.LineWidth;
            }
            set
            {
                //change notification is taken care of in handler.
                this.ImaginaryErrorHighDisplaySettings.LineWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the style of point plotted for each value of the high imaginary error band.
        /// </summary>
        public PointStyle ImaginaryErrorHighPointStyle
        {
            get
            {
                return this.ImaginaryErrorHighDisplaySettings.PointStyle;
            }
            set
            {
                //change notification is taken care of in handler.
                this.ImaginaryErrorHighDisplaySettings.PointStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the point plotted for each value of the high imaginary error band.
        /// </summary>
        public Color ImaginaryErrorHighPointColor
        {
            get
            {
                return this.ImaginaryErrorHighDisplaySettings.PointColor;
            }
            set
            {
                //change notification is taken care of in handler.
                this.ImaginaryErrorHighDisplaySettings.PointColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the size of the point plotted for each value of the high imaginary error band.
        /// </summary>
        public Size ImaginaryErrorHighPointSize
        {
            get
            {
                return this.ImaginaryErrorHighDisplaySettings.PointSize;
            }
            set
            {
                //change notification is taken care of in handler.
                this.ImaginaryErrorHighDisplaySettings.PointSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of line the low error band is drawn in.
        /// </summary>
        public LineStyle ImaginaryErrorLowLineStyle
        {
            get
            {
                return this.ImaginaryErrorLowDisplaySettings.LineStyle;
            }
            set
            {
                //change notification is taken care of in handler.
                this.ImaginaryErrorLowDisplaySettings.LineStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the line the low imaginary error band is drawn in.
        /// </summary>
        public Color ImaginaryErrorLowLineColor
        {
            get
            {
                return this.ImaginaryErrorLowDisplaySettings.LineColor;
            }
            set
            {
                //change notification is taken care of in handler.
                this.ImaginaryErrorLowDisplaySettings.LineColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the line the low imaginary error band is drawn in.
        /// </summary>
        public float ImaginaryErrorLowLineWidth
        {
            get
            {
                return this.ImaginaryErrorLowDisplaySettings.LineWidth;
            }
            set
            {
                //change notification is taken care of in handler.
                this.ImaginaryErrorLowDisplaySettings.LineWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the style of point plotted for each value of the low imaginary error band.
        /// </summary>
        public PointStyle ImaginaryErrorLowPointStyle
        {
            get
            {
                return this.ImaginaryErrorLowDisplaySettings.PointStyle;
            }
            set
            {
                //change notification is taken care of in handler.
                this.ImaginaryErrorLowDisplaySettings.PointStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the point plotted for each value of the low imaginary error band.
        /// </summary>
        public Color ImaginaryErrorLowPointColor
        {
            get
            {
                return this.ImaginaryErrorLowDisplaySettings.PointColor;
            }
            set
            {
                //change notification is taken care of in handler.
                this.ImaginaryErrorLowDisplaySettings.PointColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the size of the point plotted for each value of the low imaginary error band.
        /// </summary>
        public Size ImaginaryErrorLowPointSize
        {
            get
            {
                return this.ImaginaryErrorLowDisplaySettings.PointSize;
            }
            set
            {
                //change notification is taken care of in handler.
                this.ImaginaryErrorLowDisplaySettings.PointSize = value;
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets whether data are cleared, retained, or saved on state changes in VI.
        /// </summary>
        public ComplexDoubleDataStateManagement DataStateManagement
        {
            get
            {
                return m_dataStateManagement;
            }
            set 
            {
                // Only a property change is raised, because this setting does not change what is
                // drawn.
                if (m_dataStateManagement != value)
                {
                    m_dataStateManagement = value;
                    OnPropertyChanged(ComplexPlotElement.PropertyDataStateManagement);
                }
            }
        }

		#endregion

		#region CartesianPlotElement Overrides

        protected override bool ErrorBandsDisplayed
        {
            get
            {
                // Bands count as displayed only if the base allows them and at least one of the
                // real or imaginary modes is not the none mode.
                return base.ErrorBandsDisplayed && 
                    (!this.RealErrorDataManager.ErrorDataMode.Equals(ComplexErrorDataMode.CreateNoneMode())
                    || !this.ImaginaryErrorDataManager.ErrorDataMode.Equals(ComplexErrorDataMode.CreateNoneMode()));
            }
        }
        
		#endregion

		#region ComplexPlot Methods

        /// <summary>
        /// Returns an array containing the complex data corresponding to the plot.
        /// </summary>
        public ComplexDouble[] GetComplexData()
        {
            // Only the first HistoryCount entries are used, because the buffers can hold more than
            // the current count.
            return ComplexDouble.ComposeArray(
                               System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Take(this.XData, this.HistoryCount)),
                               System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Take(this.YData, this.HistoryCount)));
        }

        /// <summary>
        /// Returns the complex real error high data corresponding to the plot.
        /// </summary>
        public ComplexDouble[] GetRealErrorHighData()
        {
            return this.GetErrorData(this.RealErrorDataManager, ErrorDataType.High);
        }

        /// <summary>
        /// Returns the complex real error low data corresponding to the plot.
        /// </summary>
        public ComplexDouble[] GetRealErrorLowData()
        {
            return this.GetErrorData(this.RealErrorDataManager, ErrorDataType.Low);
        }
        /// <summary>
        /// Returns the complex imaginary error high data corresponding to the plot.
        /// </summary>
        public ComplexDouble[] GetImaginaryErrorHighData()
        {
            return this.GetErrorData(this.ImaginaryErrorDataManager, ErrorDataType.High);
        }

        /// <summary>
        /// Returns the complex imaginary error low data corresponding to the plot.
        /// </summary>
        public ComplexDouble[] GetImaginaryErrorLowData()
        {
            return this.GetErrorData(this.ImaginaryErrorDataManager, ErrorDataType.Low);
        }

        private ComplexDouble[] GetErrorData(ComplexErrorDataManager manager, ErrorDataType errorDataType)
        {
            double[] real;
            double[] imaginary;
            // The real and imaginary arrays from the base are recombined into complex values.
            this.GetErrorData((CartesianErrorDataManager)manager, errorDataType, out real, out imaginary);
            return ComplexDouble.ComposeArray(real, imaginary);
        }

        /// <summary>
        /// Returns the points of the plot's real error high band
        /// correlated to the input bounds representing the control's client rectangle.
        /// </summary>
        /// <param name="bounds">Rectangle representing the control's client rectangle.</param>
        /// <returns>Array of points representing the pixel values of the data relative to the bounds</returns>
        public PointF[] MapRealErrorHighData(Rectangle bounds)
        {
            return base.MapErrorData(this.RealErrorDataManager, ErrorDataType.High, bounds);
        }

        /// <summary>
        /// Returns the points of the plot's real error low band
        /// correlated to the input bounds representing the control's client rectangle.
        /// </summary>
        /// <param name="bounds">Rectangle representing the control's client rectangle.</param>
        /// <returns>Array of points representing the pixel values of the data relative to the bounds</returns>
        public PointF[] MapRealErrorLowData(Rectangle bounds)
        {
            return base.MapErrorData(this.RealErrorDataManager, ErrorDataType.Low, bounds);
        }
        /// <summary>
        /// Returns the points of the plot's imaginary error high band
        /// correlated to the input bounds representing the control's client rectangle.
        /// </summary>
        /// <param name="bounds">Rectangle representing the control's client rectangle.</param>
        /// <returns>Array of points representing the pixel values of the data relative to the bounds</returns>
        public PointF[] MapImaginaryErrorHighData(Rectangle bounds)
        {
            return base.MapErrorData(this.ImaginaryErrorDataManager, ErrorDataType.High, bounds);
        }

        /// <summary>
        /// Returns the points of the plot's imaginary error low band
        /// correlated to the input bounds representing the control's client rectangle.
        /// </summary>
        /// <param name="bounds">Rectangle representing the control's client rectangle.</param>
        /// <returns>Array of points representing the pixel values of the data relative to the bounds</returns>
        public PointF[] MapImaginaryErrorLowData(Rectangle bounds)
        {
            return base.MapErrorData(this.ImaginaryErrorDataManager, ErrorDataType.Low, bounds);
        }

        /// <overloads>
        /// Returns a double-precision complex data point from this plot, using the specified index.
        /// </overloads>
        /// <summary>
        ///	Returns a double-precision complex data point from this plot, using the specified index.
        /// </summary>
        /// <param name="index">
        /// Index to the point to obtain.
        /// </param>
        /// <returns>
        /// A double-precision complex data point from this plot.
        /// </returns>
        public ComplexDouble GetDataPoint(int index)
		{
            double real, imaginary;
            this.GetDataPoint(index, out real, out imaginary);
            ComplexDouble value = new ComplexDouble(real, imaginary);
            return value;
		}

        /// <overloads>
        /// Plots the specified complex data, replacing any existing values on this plot.
        /// </overloads>
        /// <summary>
        /// Plots the specified complex data element, replacing any existing elements on this plot.
        /// </summary>
        /// <param name="complexData">
        /// Complex data element to plot.
        /// </param>
        public void PlotComplex(ComplexDouble complexData)
        {
            this.PlotComplex(new ComplexDouble[] { complexData });
        }

        /// <summary>
        /// Plots an array of complex data elements, replacing any existing complex data elements on this plot.
        /// </summary>
        /// <param name="complexData">
        /// Array of complex data elements to plot.
        /// </param>
        /// <remarks>
        /// If an empty array is specified, the plot is not erased.
        /// If the array specified is null, an ArgumentNullException is thrown.
        /// </remarks>
        public void PlotComplex(ComplexDouble[] complexData)
        {
            // The whole array is plotted. The explicit-range overload handles the copy.
            this.PlotComplex(complexData, 0, complexData.Length);
        }

        /// <summary>
        /// Plots an array of complex data elements, replacing any existing complex data elements on this plot.
        /// </summary>
        /// <param name="complexData">
        /// Array of complex data elements to plot.
        /// </param>
        /// <param name="startIndex">
        /// Zero-based index at which to start plotting the data.
        /// </param>
        /// <param name="length">
        /// Number of elements to plot.
        /// </param>
        /// <remarks>
        /// If an empty array is specified, the plot is not erased.
        /// If the array specified is null, an ArgumentNullException is thrown.
        /// </remarks>
        public void PlotComplex(ComplexDouble [] complexData, int startIndex, int length)
        {
            double[] real, imaginary;
            // The complex values are split into parallel arrays, because the base stores X and Y
            // data separately.
            ComplexDouble.DecomposeArray(complexData, out real, out imaginary);
            // false replaces the existing data.
            this.Plot(real, imaginary, startIndex, length, false);
        }

        /// <overloads>
        /// Plots the specified complex data, appending new data to existing data on this plot.
        /// </overloads>
        /// <summary>
        /// Plots the specified complex data element by appending the element to the end of the plot's current 
        /// element array.
        /// </summary>
        /// <param name="complexData">
        /// Complex data element to plot.
        /// </param>
        public void PlotComplexAppend(ComplexDouble complexData)
        {
            this.PlotComplexAppend(new ComplexDouble[] { complexData });
        }

        /// <summary>
        /// Plots an array of complex data elements by appending them to the end of the plot's current 
        /// element array.
        /// </summary>
        /// <param name="complexData">
        /// Complex data element to plot.
        /// </param>
        /// <remarks>
        /// If an empty array is specified, the plot is not erased.
        /// If the array specified is null, an ArgumentNullException is thrown.
        /// </remarks>
        public void PlotComplexAppend(ComplexDouble[] complexData)
        {
            this.PlotComplexAppend(complexData, 0, complexData.Length);
        }

        /// <summary>
        /// Plots an array of complex data elements by appending them to the end of the plot's current 
        /// element array.
        /// </summary>
        /// <param name="complexData">
        /// Array of complex data elements to plot.
        /// </param>
        /// <param name="startIndex">
        /// Zero-based index at which to start retrieving data from the array.
        /// </param>
        /// <param name="length">
        /// Number of elements to get.
        /// </param>
        /// <remarks>
        /// If an empty array is specified, the plot is not erased.
        /// If the array specified is null, an ArgumentNullException is thrown.
        /// </remarks>
        public void PlotComplexAppend(ComplexDouble[] complexData, int startIndex, int length)
        {
            double[] real, imaginary;
            ComplexDouble.DecomposeArray(complexData, out real, out imaginary);
            // true appends after the existing data.
            this.Plot(real, imaginary, startIndex, length, true);
        }

        protected void Plot(double[] realData, double[] imaginaryData, int startIndex, int length, bool append)
        {
            // The real values go to X and the imaginary values go to Y, which is the mapping that
            // the plot and its error bands rely on.
            this.CopyXYData(realData, imaginaryData, startIndex, length, append);
        }

        /// <overloads>
        /// Returns the current data points of this plot, within the plot's X (horizontal) and Y (vertical)
        /// ranges.
        /// </overloads>
        /// <summary>
        /// Returns the current data points of this plot, within the plot's X (horizontal) and Y (vertical)
        /// ranges.
        /// </summary>
        public ComplexDouble[] ClipDataPoints()
        {
            double[] real, imaginary;
            // Uses the plot's current data rather than caller data.
            this.ClipDataPoints(this.GetXData(), this.GetYData(), out real, out imaginary);
            ComplexDouble[] values = ComplexDouble.ComposeArray(real, imaginary);
            return values;
        }


        /// <summary>
        /// Returns the complexData values within the axes' ranges.
        /// </summary>
        /// <param name="complexData">
        /// The values to clip.
        /// </param>
        public ComplexDouble[] ClipDataPoints(ComplexDouble[] complexData)
        {
            double[] real, imaginary;
            ComplexDouble.DecomposeArray(complexData, out real, out imaginary);
            double[] realValues, imaginaryValues;
            this.ClipDataPoints(real, imaginary, out realValues, out imaginaryValues);
            ComplexDouble[] values = ComplexDouble.ComposeArray(realValues, imaginaryValues);
            return values;
        }

        /// <overloads>
        /// Returns the plot's data point correlated to the input bounds representing the control's client
        /// rectangle.
        /// </overloads>
        /// <summary>
        /// Returns the plot's data point correlated to the input bounds representing the control's client
        /// rectangle.
        /// </summary>
        /// <param name="bounds">Rectangle representing the control's client rectangle.</param>
        /// <param name="complexData">Complex value to transform.</param>
        /// <returns>PointF representing the pixel value of the complex value relative to the bounds.</returns>
        public PointF MapDataPoint(Rectangle bounds, ComplexDouble complexData)
        {
            return this.MapDataPoint(bounds, complexData.Real, complexData.Imaginary);
        }

        /// <summary>
        /// Returns the plot's subset of data points correlated to the input 
        /// bounds representing the control's client rectangle.
        /// </summary>
        /// <param name="bounds">The control's client rectangle</param>
        /// <param name="complexData">The complex data to map to a screen representation</param>
        public PointF[] MapDataPoints(Rectangle bounds, ComplexDouble[] complexData)
        {
            // By default the data is clipped to the axis ranges before mapping.
            return MapDataPoints(bounds, complexData, true);
        }

        /// <summary>
        /// Returns the plot's subset of data points correlated to the input 
        /// bounds representing the control's client rectangle.
        /// </summary>
        /// <param name="bounds">The control's client rectangle</param>
        /// <param name="complexData">The complex data to map to a screen representation</param>
        /// <param name="clipData">Set to true to clip the data to the range before performing the transformation.
        /// If false, the prior ClippedData will be used.</param>
        public PointF[] MapDataPoints(Rectangle bounds, ComplexDouble[] complexData, bool clipData)
        {
            double[] real, imaginary;
            ComplexDouble.DecomposeArray(complexData, out real, out imaginary);
            return base.MapDataPoints(bounds, real, imaginary, clipData);
        }

        /// <summary>
        ///     Returns the plot's value (complex double) correlated to the input
        ///     point.
        /// </summary>
        /// <param name="bounds">
        ///     The bounds used to during the mapping.
        /// </param>
        /// <param name="point">
        ///     The point to inversely map.
        /// </param>
        /// <returns>
        ///     The double-precision complex data.
        /// </returns>
        public ComplexDouble InverseMapDataPoint(Rectangle bounds, PointF point)
        {
            double real, imaginary;
            // The base takes the point before the bounds, the reverse of this method's parameter
            // order.
            this.InverseMapDataPoint(point, bounds, out real, out imaginary);
            ComplexDouble complexData = new ComplexDouble(real, imaginary);
            return complexData;
        }

        /// <summary>
        ///     Returns the plot's points correlated to the input points.
        /// </summary>
        /// <param name="bounds">
        ///     The bounds used to during the mapping.
        /// </param>
        /// <param name="points">
        ///     The points to inversely transform.
        /// </param>
        /// <returns>
        ///     The double-precision complex data.
        /// </returns>
        public ComplexDouble[] InverseMapDataPoints(Rectangle bounds, PointF[] points)
        {
            double[] real, imaginary;
            this.InverseMapDataPoints(points, bounds, out real, out imaginary);
            ComplexDouble[] complexData = ComplexDouble.ComposeArray(real, imaginary);

            return complexData;
        }

		#endregion

		#region HistoryPlotElement Overrides

		/// <summary>
		/// Creates and displays a sample waveform on the plot.
		/// </summary>
		protected override void GenerateSampleData()
		{
            if (this.Parent != null)
            {
                // This element's position among its parent's children serves as the phase, so
                // siblings draw distinguishable samples.
                int index = this.Parent.Children.IndexOf(this);
                // Both axes are needed for the ranges, so without them no sample is generated.
                if (XAxis != null && YAxis != null)
                {
                    Range xRange = XAxis.ActualRange;
                    Range yRange = YAxis.ActualRange;
                    GenerateSampleWaveform(index, xRange.Minimum, yRange.Minimum,
                        xRange.Maximum, yRange.Maximum);
                }
            }
		}

		/// <summary>
		/// <para>
		/// Creates and displays a sample waveform on the plot.
		/// </para>
		/// </summary>
		/// <remarks>
		/// Based on the given phase, a sine wave is calculated
		/// and inserted into the internal data buffers.  Then the plot is notified to refresh
		/// it's display.
		/// </remarks>
        private void GenerateSampleWaveform(int phase, double minX, double minY,
            double maxX, double maxY)
		{
			const double Amplitude = 0.75;
			const double Offset = 0.25;

			// A negative phase means this element was not found among its parent's children, so no
			// sample data is produced.
			if (phase >= 0)
			{
                // The sample is capped at 200 points, or fewer when the history is smaller.
                int historyCapacity = HistoryCapacity < 200 ? HistoryCapacity : 200;
				// Existing data is cleared first, so no old points remain past the new count.
				ClearData(false);
				// With a single point, the general formula would divide by historyCapacity - 1,
				// which is zero. That point is placed at minX with a plain sine value instead.
				if (historyCapacity == 1)
				{
                    XData[0] = minX;
                    YData[0] = Math.Sin(-(phase) * 5 * Math.PI) * ((maxY - minY) * Amplitude) + (maxY - minY) * Offset + minY;
				}
				else
				{
					double delta = 0;
					double xIncrement = 10 * Math.PI;

					for (int i = 0; i < historyCapacity; i++)
					{
						// X values are spread evenly from minX to maxX inclusive. Example: with
						// 200 points, the step is (maxX - minX) / 199.
						XData[i] = (maxX - minX) / (historyCapacity - 1) * i + minX;
						// The sinc argument is centred on the middle sample and spans 10π. Each
						// plot index moves it by π/2, so sibling plots show shifted waves.
						delta = (i - (historyCapacity - 1) / 2.0) * xIncrement / (historyCapacity - 1) - phase * Math.PI / 2.0;
						// The argument is wrapped by whole periods until it is at least -5π, so
						// the peak stays visible however large the phase is.
						while (delta < -(xIncrement / 2.0))
						{
							delta = delta + xIncrement;
						}
						// sin(x)/x tends to 1 at zero, and Amplitude plus Offset equals the full
						// range, so the peak is exactly maxY. This branch also avoids dividing by
						// zero.
						if (delta == 0)
						{
                            YData[i] = maxY;
						}
						else
						{
                            // The result is scaled to 75% of the Y span and lifted by 25%.
                            // Example: with minY 0 and maxY 10, the peak is 10 and the far tail
                            // settles near 2.5.
                            YData[i] = Math.Sin(delta) / delta * ((maxY - minY) * Amplitude) + (maxY - minY) * Offset + minY;
						}
					}
				}
				// The count is set only after the buffers are filled, so the plot never sees a
				// partial sample.
				SetHistoryCount(historyCapacity, true);
			}
		}

		#endregion

        #region IComplexFormatProvider Members

        FormatString IComplexFormatProvider.ComplexXFormat
        {
            get 
            {
                // The explicit interface members expose the label formats of the X axis for the
                // real part and the Y axis for the imaginary part.
                return GetFormatString(XAxis);
            }
        }

        FormatString IComplexFormatProvider.ComplexYFormat
        {
            get 
            {
                return GetFormatString(YAxis);
            }
        }

        /// <summary>
        /// Formats the specified complex value using the tool tip format string.
        /// </summary>
        public string FormatDataToolTip(ComplexDouble data)
        {
            // The formatter reads its default formats through IComplexFormatProvider when no
            // format string is set.
            return m_toolTipFormatter.FormatComplex(data);
        }

        /// <summary>
        /// Returns the major division label format of the specified complex axis.
        /// </summary>
        private static FormatString GetFormatString(AxisElement axis)
        {
            // A missing axis yields null, which lets the formatter fall back to its own defaults.
            FormatString format = null;
            if (axis != null)
            {
                // The axis object is expected to be a ComplexAxis.
                ComplexAxis complexAxis = axis.Object as ComplexAxis;
                format = complexAxis.MajorDivisions.LabelFormat;
            }

            return format;
        }
        #endregion

        #region Private Helpers

        /// <summary>
        /// Draws the plot.
        /// </summary>
        /// <param name="args">Provides data about the draw operation.</param>
        protected override void DrawPlot(ComponentDrawArgsInternal args)
        {
            // Arrows are drawn after the base plot so that they appear on top of the trace.
            base.DrawPlot(args);

            // With the none display mode, the arrow pass is skipped completely, including the data
            // mapping.
            if (!ArrowDisplayMode.Equals(PlotArrowDisplayMode.CreateNoneMode()))
            {
                DrawArrows(args);
            }
        }

        /// <summary>
        /// This function calculates the data index of the next equally-spaced arrow.  
        /// </summary>
        /// <param name="startIndex">The starting index for calculations.</param>
        /// <param name="plotSpacing">The distance to move to reach the next arrow.</param>
        /// <param name="plotLength">The array containing the segment distance for each point in the plot.</param>
        /// <param name="plotOffset">The amount that the arrow location differs from the start index's true position on the plot.</param>
        /// <returns>The data index of the arrow.</returns>
        private int DataArrowIndex(int startIndex, float plotSpacing, float [] plotLength, ref float plotOffset)
        {
            // Walks forward from startIndex until plotSpacing more length along the trace has been
            // covered, and returns the index of the segment the arrow lands in. Each plotLength
            // entry is the length of the segment that starts at that index. On return, plotOffset
            // holds how far into that segment the arrow sits. Example: plotLength {10, 10, 10},
            // plotOffset 0 and plotSpacing 15. Segment 0 covers 10 of the 15, which leaves 5 to
            // travel, and segment 1 is long enough for that, so the method returns 1 with
            // plotOffset 5.
            int index = startIndex;
            float distance = 0;

            // Ignore NaNs by setting the startVal to the first legit point
            if (!float.IsNaN(plotLength[index]))
            {
                // The part of the start segment already used by the previous arrow is subtracted,
                // so spacing is measured from that arrow and not from the start of the segment.
                distance = (plotLength[index] - plotOffset);
            }

            // The bound keeps ++index at or below HistoryCount - 2. If the trace runs out first,
            // the arrow goes in the last segment reached.
            while (distance < plotSpacing && index < HistoryCount - 2)
            {
                // Whatever the current segment could not absorb is carried into the next one.
                plotSpacing -= distance;
                distance = plotLength[++index];
                // NaN segments are skipped entirely, so arrows never land inside a gap.
                while (float.IsNaN(distance) && index < HistoryCount - 2)
                {
                    distance = plotLength[++index];
                }
            }

            // If the arrow stays in the start segment, it moves further along that segment from
            // where the previous arrow was. Example: offset 4 plus spacing 4 gives offset 8 in the
            // same segment.
            if (startIndex == index)
            {
                plotOffset = plotOffset + plotSpacing;
            }
            else
            {
                // If the arrow moved into a later segment, the leftover spacing is its distance
                // from the start of that segment.
                plotOffset = plotSpacing;
            }
            return index;
        }

        /// <summary>
        /// Maps a complex value to a pixel offset value.
        /// </summary>
        private PointF MapSegmentVector(Rectangle bounds, ComplexDouble value)
        {
            // Turns a data-space value into pixels using only the axis span and the bounds size.
            // No axis minimum is subtracted, so this works for differences and directions, not for
            // positions. Example: a real part of 1 with width 200 and an interval of 10 gives 20
            // px.
            double xInterval = XAxis.Range.Interval;
            double yInterval = YAxis.Range.Interval;

            // An infinite interval is clamped to double.MaxValue, so the division returns a
            // finite, near-zero value instead of failing further on.
            if (xInterval == double.PositiveInfinity)
            {
                //this is necessary to avoid PreciseMath.Multiply overflows
                xInterval = double.MaxValue;
            }
            if (yInterval == double.PositiveInfinity)
            {
                //this is necessary to avoid PreciseMath.Multiply overflows
                yInterval = double.MaxValue;
            }
            float x = GraphicsInternal.ConvertToSingle(value.Real * bounds.Width / xInterval);
            // The imaginary part is negated because screen Y grows downward while the imaginary
            // axis grows upward.
            float y = GraphicsInternal.ConvertToSingle(-value.Imaginary * bounds.Height / yInterval);

            // An inverted axis flips the direction on screen, so the sign is flipped too. This
            // keeps the arrow angle matching what is drawn.
            if (XAxis.Inverted) x = -x;
            if (YAxis.Inverted) y = -y;

            return new PointF(x, y);
        }

        /// <summary>
        /// Draws the arrows of the segments of a plot.
        /// </summary>
        /// <param name="args">Provides data needed to render the drawing.</param>
        protected virtual void DrawArrows(ComponentDrawArgsInternal args)
		{
			Graphics graphics = args.Graphics;

            ComplexDouble[] complexData = GetComplexData();
			PointF[] pts = MapDataPoints(args.Bounds, complexData, false);
			// At least two points are needed before any segment exists to carry a direction.
			if (HistoryCount > 1)
			{
				PlotArrowDisplayModeArgs displayModeArgs = new PlotArrowDisplayModeArgs(Object as ComplexPlot,
					args.Bounds,
					this.GetXData(),
					this.GetYData());
				// The display mode decides which index ranges get arrows and how many each range
				// gets.
				PlotArrowLocationInfo[] locations = ArrowDisplayMode.GetArrowLocations(this, displayModeArgs);

				int numberOfArrows = 0;
				float arrowSpacing = 0;

                float[] plotDistance = ComplexDeviceDataManager.Length;

                int startVal = 0;
                int arrowIndex = 0;

                float plotOffset = 0;
				float plotSpacing = 0;
				foreach (PlotArrowLocationInfo location in locations)
				{
                    // The offset is reset for every location, so each range places its arrows from
                    // its own start index.
                    plotOffset = 0;
                    startVal = location.StartIndex;
                    numberOfArrows = location.ArrowCount;
					arrowSpacing = ComplexDeviceDataManager.GetPlotLength(location.StartIndex, location.EndIndex);
                    // Dividing by numberOfArrows + 1 spaces the arrows evenly, with no arrow at
                    // either end. Example: a range 100 long with 3 arrows gives spacing 25, so
                    // arrows sit at 25, 50 and 75.
                    plotSpacing = arrowSpacing / (numberOfArrows + 1);
                    for (int i = 0; i < numberOfArrows; i++)
					{
                        // plotOffset is passed by ref, so each arrow continues from where the
                        // previous one stopped.
                        arrowIndex = DataArrowIndex(startVal, plotSpacing, plotDistance, ref plotOffset);

						// Get the general angle of the segment
                        PointF startPoint = MapSegmentVector(args.Bounds, complexData[arrowIndex]);
                        PointF endPoint = MapSegmentVector(args.Bounds, complexData[arrowIndex + 1]);
						// The angle is taken from the data vectors of the two endpoints, which
						// gives the segment's direction.
						float graphicalAngle = DrawUtility.GetAngleAt(startPoint, endPoint);


						switch (ArrowDirection)
						{
							// Rotate along y axis
							case PlotArrowDirection.AlongPlot:
								break;
								// Rotate against y axis
							case PlotArrowDirection.AgainstPlot:
								// Against the plot, the arrow is turned 180 degrees so that it
								// points back toward earlier samples.
								graphicalAngle += 180;
								break;
						}

                        PointF mappedStartPoint = new PointF(pts[arrowIndex].X, pts[arrowIndex].Y);
                        PointF mappedEndPoint = new PointF(pts[arrowIndex + 1].X, pts[arrowIndex + 1].Y);

                        // The arrow is placed by linear interpolation along its segment. Example:
                        // offset 5 on a segment 10 long gives 0.5, which is the midpoint.
                        float segmentPercentage = plotOffset / plotDistance[arrowIndex];
                        float segmentInversePercentage = 1.0f - segmentPercentage;
                        PointF arrowMapPoint = new PointF(segmentPercentage * mappedEndPoint.X + segmentInversePercentage * mappedStartPoint.X,
                            segmentPercentage * mappedEndPoint.Y + segmentInversePercentage * mappedStartPoint.Y);

                        ArrowStyleDrawArgs arrowDrawArgs = new ArrowStyleDrawArgs(graphics, ArrowColor, ArrowSize, arrowMapPoint, 1.0f);
                        ArrowStyle.Draw(new object(), arrowDrawArgs, graphicalAngle);

                        // The next arrow's search starts at the segment where this one landed,
                        // which keeps arrows in order along the trace.
                        startVal = arrowIndex;
					}
				}

			}
        }

        /// <summary>
        /// Handles PropertyChanged events from the real error high display settings object for this plot.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data for the event.</param>
        private void RealErrorHighDisplaySettings_PropertyChanged(object sender,
            PropertyChangedEventArgs e)
        {
            // Each display-settings key is mapped to this plot's own key, so listeners see the
            // complex property name.
            PropertyKey key = e.PropertyKey;
            if (key == CartesianErrorDisplaySettings.PropertyLineStyle)
            {
                OnPropertyChanged(PropertyRealErrorHighLineStyle);
            }
            else if (key == CartesianErrorDisplaySettings.PropertyLineColor)
            {
                OnPropertyChanged(PropertyRealErrorHighLineColor);
            }
            else if (key == CartesianErrorDisplaySettings.PropertyLineWidth)
            {
                OnPropertyChanged(PropertyRealErrorHighLineWidth);
            }
            else if (key == CartesianErrorDisplaySettings.PropertyPointStyle)
            {
                OnPropertyChanged(PropertyRealErrorHighPointStyle);
            }
            else if (key == CartesianErrorDisplaySettings.PropertyPointColor)
            {
                OnPropertyChanged(PropertyRealErrorHighPointColor);
            }
            else if (key == CartesianErrorDisplaySettings.PropertyPointSize)
            {
                OnPropertyChanged(PropertyRealErrorHighPointSize);
            }

            // A redraw is requested for every change, including keys that are not listed above.
            OnAppearanceChanged();
        }

        /// <summary>
        /// Handles PropertyChanged events from the real error low display settings object for this plot.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data for the event.</param>
        private void RealErrorLowDisplaySettings_PropertyChanged(object sender,
            PropertyChangedEventArgs e)
        {
            // Same mapping as the real high band, but for the low band's keys.
            PropertyKey key = e.PropertyKey;
            if (key == CartesianErrorDisplaySettings.PropertyLineStyle)
            {
                OnPropertyChanged(PropertyRealErrorLowLineStyle);
            }
            else if (key == CartesianErrorDisplaySettings.PropertyLineColor)
            {
                OnPropertyChanged(PropertyRealErrorLowLineColor);
            }
            else if (key == CartesianErrorDisplaySettings.PropertyLineWidth)
            {
                OnPropertyChanged(PropertyRealErrorLowLineWidth);
            }
            else if (key == CartesianErrorDisplaySettings.PropertyPointStyle)
            {
                OnPropertyChanged(PropertyRealErrorLowPointStyle);
            }
            else if (key == CartesianErrorDisplaySettings.PropertyPointColor)
            {
                OnPropertyChanged(PropertyRealErrorLowPointColor);
            }
            else if (key == CartesianErrorDisplaySettings.PropertyPointSize)
            {
                OnPropertyChanged(PropertyRealErrorLowPointSize);
            }

            OnAppearanceChanged();
        }

        /// <summary>
        /// Handles PropertyChanged events from the imaginary error high display settings object for this plot.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data for the event.</param>
        private void ImaginaryErrorHighDisplaySettings_PropertyChanged(object sender,
            PropertyChangedEventArgs e)
        {
            // Same mapping for the imaginary high band.
            PropertyKey key = e.PropertyKey;
            if (key == CartesianErrorDisplaySettings.PropertyLineStyle)
            {
                OnPropertyChanged(PropertyImaginaryErrorHighLineStyle);
            }
            else if (key == CartesianErrorDisplaySettings.PropertyLineColor)
            {
                OnPropertyChanged(PropertyImaginaryErrorHighLineColor);
            }
            else if (key == CartesianErrorDisplaySettings.PropertyLineWidth)
            {
                OnPropertyChanged(PropertyImaginaryErrorHighLineWidth);
            }
            else if (key == CartesianErrorDisplaySettings.PropertyPointStyle)
            {
                OnPropertyChanged(PropertyImaginaryErrorHighPointStyle);
            }
            else if (key == CartesianErrorDisplaySettings.PropertyPointColor)
            {
                OnPropertyChanged(PropertyImaginaryErrorHighPointColor);
            }
            else if (key == CartesianErrorDisplaySettings.PropertyPointSize)
            {
                OnPropertyChanged(PropertyImaginaryErrorHighPointSize);
            }

            OnAppearanceChanged();
        }

        /// <summary>
        /// Handles PropertyChanged events from the imaginary error low display settings object for this plot.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data for the event.</param>
        private void ImaginaryErrorLowDisplaySettings_PropertyChanged(object sender,
            PropertyChangedEventArgs e)
        {
            // Same mapping for the imaginary low band.
            PropertyKey key = e.PropertyKey;
            if (key == CartesianErrorDisplaySettings.PropertyLineStyle)
            {
                OnPropertyChanged(PropertyImaginaryErrorLowLineStyle);
            }
            else if (key == CartesianErrorDisplaySettings.PropertyLineColor)
            {
                OnPropertyChanged(PropertyImaginaryErrorLowLineColor);
            }
            else if (key == CartesianErrorDisplaySettings.PropertyLineWidth)
            {
                OnPropertyChanged(PropertyImaginaryErrorLowLineWidth);
            }
            else if (key == CartesianErrorDisplaySettings.PropertyPointStyle)
            {
                OnPropertyChanged(PropertyImaginaryErrorLowPointStyle);
            }
            else if (key == CartesianErrorDisplaySettings.PropertyPointColor)
            {
                OnPropertyChanged(PropertyImaginaryErrorLowPointColor);
            }
            else if (key == CartesianErrorDisplaySettings.PropertyPointSize)
            {
                OnPropertyChanged(PropertyImaginaryErrorLowPointSize);
            }

            OnAppearanceChanged();
        }

		#endregion

		#region ObjectModel Overrides
        /// <overloads>
        /// Serializes or deserializes a property value of this element.
        /// </overloads>
        /// <summary>
        /// Scans the specified propertyKey value and indicates whether serialization and deserialization
        /// functions should persist this element's property value.
        /// </summary>
        /// <param name="propertyKey">Key that identifies an element property to scan.</param>
        public override bool ShouldSerializeValue(object propertyKey)
        {
            // A property is persisted only when it differs from the default assigned in the
            // constructor.
            if (propertyKey == PropertyArrowStyle)
            {
                return this.ArrowStyle != s_defaultArrowStyle;
            }
            else if (propertyKey == PropertyArrowColor)
            {
                return this.ArrowColor != s_defaultArrowColor;
            }
            else if (propertyKey == PropertyArrowSize)
            {
                return this.ArrowSize != s_defaultArrowSize;
            }
            else if (propertyKey == PropertyArrowDirection)
            {
                return this.ArrowDirection != s_defaultArrowDirection;
            }
            else if (propertyKey == PropertyArrowDisplayMode)
            {
                return this.ArrowDisplayMode != s_defaultArrowDisplayMode;
            }
            else if (propertyKey == PropertyToolTipFormatString)
            {
                // The formatter decides for itself whether its format string is persisted.
                return m_toolTipFormatter.ShouldSerializeFormatString();
            }
            else if (propertyKey == PropertyRealErrorDataMode)
            {
                return this.RealErrorDataMode != ComplexErrorDataManager.DefaultErrorDataMode;
            }
            else if (propertyKey == PropertyRealErrorDisplayMode)
            {
                return !this.RealErrorDisplayMode.Equals(this.DefaultErrorDisplayMode);
            }
            else if (propertyKey == PropertyRealErrorHighLineStyle)
            {
                // Band style values defer to the display settings object, which owns their
                // defaults.
                return this.RealErrorHighDisplaySettings.ShouldSerializeValue(
                    CartesianErrorDisplaySettings.PropertyLineStyle);
            }
            else if (propertyKey == PropertyRealErrorHighLineColor)
            {
                return this.RealErrorHighDisplaySettings.ShouldSerializeValue(
                    CartesianErrorDisplaySettings.PropertyLineColor);
            }
            else if (propertyKey == PropertyRealErrorHighLineWidth)
            {
                return this.RealErrorHighDisplaySettings.ShouldSerializeValue(
                    CartesianErrorDisplaySettings.PropertyLineWidth);
            }
            else if (propertyKey == PropertyRealErrorHighPointStyle)
            {
                return this.RealErrorHighDisplaySettings.ShouldSerializeValue(
                    CartesianErrorDisplaySettings.PropertyPointStyle);
            }
            else if (propertyKey == PropertyRealErrorHighPointColor)
            {
                return this.RealErrorHighDisplaySettings.ShouldSerializeValue(
                    CartesianErrorDisplaySettings.PropertyPointColor);
            }
            else if (propertyKey == PropertyRealErrorHighPointSize)
            {
                return this.RealErrorHighDisplaySettings.ShouldSerializeValue(
                    CartesianErrorDisplaySettings.PropertyPointSize);
            }
            else if (propertyKey == PropertyRealErrorLowLineStyle)
            {
                return this.RealErrorLowDisplaySettings.ShouldSerializeValue(
                    CartesianErrorDisplaySettings.PropertyLineStyle);
            }
            else if (propertyKey == PropertyRealErrorLowLineColor)
            {
                return this.RealErrorLowDisplaySettings.ShouldSerializeValue(
                    CartesianErrorDisplaySettings.PropertyLineColor);
            }
            else if (propertyKey == PropertyRealErrorLowLineWidth)
            {
                return this.RealErrorLowDisplaySettings.ShouldSerializeValue(
                    CartesianErrorDisplaySettings.PropertyLineWidth);
            }
            else if (propertyKey == PropertyRealErrorLowPointStyle)
            {
                return this.RealErrorLowDisplaySettings.ShouldSerializeValue(
                    CartesianErrorDisplaySettings.PropertyPointStyle);
            }
            else if (propertyKey == PropertyRealErrorLowPointColor)
            {
                return this.RealErrorLowDisplaySettings.ShouldSerializeValue(
                    CartesianErrorDisplaySettings.PropertyPointColor);
            }
            else if (propertyKey == PropertyRealErrorLowPointSize)
            {
                return this.RealErrorLowDisplaySettings.ShouldSerializeValue(
                    CartesianErrorDisplaySettings.PropertyPointSize);
            }
            else if (propertyKey == PropertyImaginaryErrorDataMode)
            {
                return this.ImaginaryErrorDataMode != ComplexErrorDataManager.DefaultErrorDataMode;
            }
            else if (propertyKey == PropertyImaginaryErrorDisplayMode)
            {
                return !this.ImaginaryErrorDisplayMode.Equals(this.DefaultErrorDisplayMode);
            }
            else if (propertyKey == PropertyImaginaryErrorHighLineStyle)
            {
                return this.ImaginaryErrorHighDisplaySettings.ShouldSerializeValue(
                    CartesianErrorDisplaySettings.PropertyLineStyle);
            }
            else if (propertyKey == PropertyImaginaryErrorHighLineColor)
            {
                return this.ImaginaryErrorHighDisplaySettings.ShouldSerializeValue(
                    CartesianErrorDisplaySettings.PropertyLineColor);
            }
            else if (propertyKey == PropertyImaginaryErrorHighLineWidth)
            {
                return this.ImaginaryErrorHighDisplaySettings.ShouldSerializeValue(
                    CartesianErrorDisplaySettings.PropertyLineWidth);
            }
            else if (propertyKey == PropertyImaginaryErrorHighPointStyle)
            {
                return this.ImaginaryErrorHighDisplaySettings.ShouldSerializeValue(
                    CartesianErrorDisplaySettings.PropertyPointStyle);
            }
            else if (propertyKey == PropertyImaginaryErrorHighPointColor)
            {
                return this.ImaginaryErrorHighDisplaySettings.ShouldSerializeValue(
                    CartesianErrorDisplaySettings.PropertyPointColor);
            }
            else if (propertyKey == PropertyImaginaryErrorHighPointSize)
            {
                return this.ImaginaryErrorHighDisplaySettings.ShouldSerializeValue(
                    CartesianErrorDisplaySettings.PropertyPointSize);
            }
            else if (propertyKey == PropertyImaginaryErrorLowLineStyle)
            {
                return this.ImaginaryErrorLowDisplaySettings.ShouldSerializeValue(
                    CartesianErrorDisplaySettings.PropertyLineStyle);
            }
            else if (propertyKey == PropertyImaginaryErrorLowLineColor)
            {
                return this.ImaginaryErrorLowDisplaySettings.ShouldSerializeValue(
                    CartesianErrorDisplaySettings.PropertyLineColor);
            }
            else if (propertyKey == PropertyImaginaryErrorLowLineWidth)
            {
                return this.ImaginaryErrorLowDisplaySettings.ShouldSerializeValue(
                    CartesianErrorDisplaySettings.PropertyLineWidth);
            }
            else if (propertyKey == PropertyImaginaryErrorLowPointStyle)
            {
                return this.ImaginaryErrorLowDisplaySettings.ShouldSerializeValue(
                    CartesianErrorDisplaySettings.PropertyPointStyle);
            }
            else if (propertyKey == PropertyImaginaryErrorLowPointColor)
            {
                return this.ImaginaryErrorLowDisplaySettings.ShouldSerializeValue(
                    CartesianErrorDisplaySettings.PropertyPointColor);
            }
            else if (propertyKey == PropertyImaginaryErrorLowPointSize)
            {
                return this.ImaginaryErrorLowDisplaySettings.ShouldSerializeValue(
                    CartesianErrorDisplaySettings.PropertyPointSize);
            }
            else if (propertyKey == PropertyDataStateManagement)
            {
                return this.DataStateManagement != s_defaultDataStateManagement;
            }
            else
            {
                // Keys not listed here belong to the base class.
                return base.ShouldSerializeValue(propertyKey);
            }
        }
        
        /// <summary>
        /// Resets the specified property back to its default state.
        /// </summary>
        /// <param name="propertyKey">
        ///		The propertyKey of the property to reset.
        /// </param>
        public override void ResetValue(object propertyKey)
        {
            if (propertyKey == PropertyArrowStyle)
            {
                // Reset goes through the public setters, so the usual redraw and notification
                // still fire.
                this.ArrowStyle = s_defaultArrowStyle;
            }
            else if (propertyKey == PropertyArrowColor)
            {
                this.ArrowColor = s_defaultArrowColor;
            }
            else if (propertyKey == PropertyArrowSize)
            {
                this.ArrowSize = s_defaultArrowSize;
            }
            else if (propertyKey == PropertyArrowDirection)
            {
                this.ArrowDirection = s_defaultArrowDirection;
            }
            else if (propertyKey == PropertyArrowDisplayMode)
            {
                this.ArrowDisplayMode = s_defaultArrowDisplayMode;
            }
            else if (propertyKey == PropertyToolTipFormatString)
            {
                m_toolTipFormatter.ResetFormatString();
            }
            else if (propertyKey == PropertyRealErrorDataMode)
            {
                this.RealErrorDataMode = ComplexErrorDataManager.DefaultErrorDataMode;
            }
            else if (propertyKey == PropertyRealErrorDisplayMode)
            {
                this.RealErrorDisplayMode = this.DefaultErrorDisplayMode;
            }
            else if (propertyKey == PropertyRealErrorHighLineStyle)
            {
                this.RealErrorHighDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyLineStyle);
            }
            else if (propertyKey == PropertyRealErrorHighLineColor)
            {
                this.RealErrorHighDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyLineColor);
            }
            else if (propertyKey == PropertyRealErrorHighLineWidth)
            {
                this.RealErrorHighDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyLineWidth);
            }
            else if (propertyKey == PropertyRealErrorHighPointStyle)
            {
                this.RealErrorHighDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyPointStyle);
            }
            else if (propertyKey == PropertyRealErrorHighPointColor)
            {
                this.RealErrorHighDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyPointColor);
            }
            else if (propertyKey == PropertyRealErrorHighPointSize)
            {
                this.RealErrorHighDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyPointSize);
            }
            else if (propertyKey == PropertyRealErrorLowLineStyle)
            {
                this.RealErrorLowDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyLineStyle);
            }
            else if (propertyKey == PropertyRealErrorLowLineColor)
            {
                this.RealErrorLowDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyLineColor);
            }
            else if (propertyKey == PropertyRealErrorLowLineWidth)
            {
                this.RealErrorLowDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyLineWidth);
            }
            else if (propertyKey == PropertyRealErrorLowPointStyle)
            {
                this.RealErrorLowDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyPointStyle);
            }
            else if (propertyKey == PropertyRealErrorLowPointColor)
            {
                this.RealErrorLowDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyPointColor);
            }
            else if (propertyKey == PropertyRealErrorLowPointSize)
            {
                this.RealErrorLowDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyPointSize);
            }
            else if (propertyKey == PropertyImaginaryErrorDataMode)
            {
                this.ImaginaryErrorDataMode = ComplexErrorDataManager.DefaultErrorDataMode;
            }
            else if (propertyKey == PropertyImaginaryErrorDisplayMode)
            {
                this.ImaginaryErrorDisplayMode = this.DefaultErrorDisplayMode;
            }
            else if (propertyKey == PropertyImaginaryErrorHighLineStyle)
            {
                this.ImaginaryErrorHighDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyLineStyle);
            }
            else if (propertyKey == PropertyImaginaryErrorHighLineColor)
            {
                this.ImaginaryErrorHighDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyLineColor);
            }
            else if (propertyKey == PropertyImaginaryErrorHighLineWidth)
            {
                this.ImaginaryErrorHighDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyLineWidth);
            }
            else if (propertyKey == PropertyImaginaryErrorHighPointStyle)
            {
                this.ImaginaryErrorHighDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyPointStyle);
            }
            else if (propertyKey == PropertyImaginaryErrorHighPointColor)
            {
                this.ImaginaryErrorHighDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyPointColor);
            }
            else if (propertyKey == PropertyImaginaryErrorHighPointSize)
            {
                this.ImaginaryErrorHighDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyPointSize);
            }
            else if (propertyKey == PropertyImaginaryErrorLowLineStyle)
            {
                this.ImaginaryErrorLowDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyLineStyle);
            }
            else if (propertyKey == PropertyImaginaryErrorLowLineColor)
            {
                this.ImaginaryErrorLowDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyLineColor);
            }
            else if (propertyKey == PropertyImaginaryErrorLowLineWidth)
            {
                this.ImaginaryErrorLowDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyLineWidth);
            }
            else if (propertyKey == PropertyImaginaryErrorLowPointStyle)
            {
                this.ImaginaryErrorLowDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyPointStyle);
            }
            else if (propertyKey == PropertyImaginaryErrorLowPointColor)
            {
                this.ImaginaryErrorLowDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyPointColor);
            }
            else if (propertyKey == PropertyImaginaryErrorLowPointSize)
            {
                this.ImaginaryErrorLowDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyPointSize);
            }
            else if (propertyKey == PropertyDataStateManagement)
            {
                // Reset goes through the public setter, so the usual notification fires.
                this.DataStateManagement = s_defaultDataStateManagement;
            }
            else
            {
                base.ResetValue(propertyKey);
            }
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// <para>
        /// Copies the current ComplexPlotElement to the clone passed as
        /// a parameter.
        /// </para>
        /// </summary>
        protected override void CopyTo(ControlElement clone)
        {
            // The base state is copied first. The clone is expected to be a ComplexPlotElement.
            base.CopyTo(clone);
            ComplexPlotElement cloneElement = clone as ComplexPlotElement;

            cloneElement.m_dataStateManagement = this.m_dataStateManagement;

            cloneElement.m_arrowStyle = this.m_arrowStyle;
            cloneElement.m_arrowSize = this.m_arrowSize;
            cloneElement.m_arrowColor = this.m_arrowColor;
            cloneElement.m_arrowDirection = this.m_arrowDirection;
            cloneElement.m_arrowDisplayMode = this.m_arrowDisplayMode;
            // The formatter is cloned with the clone as its owner, so the copy reads the clone's
            // axes and not this element's axes.
            cloneElement.m_toolTipFormatter = m_toolTipFormatter.Clone(cloneElement);

        }

        #endregion
        
        #region IPropertyValueFilterService Members

        /// <summary>
        /// Returns true if the property value should be
        /// filtered from the property grid.
        /// </summary>
        /// <param name="propertyValue"></param>
        /// <returns></returns>
        public bool ShouldFilterPropertyValue(object propertyValue)
        {
            bool filterValue = false;
            // Date/time and elapsed-time formats are hidden from the property grid, since values
            // here are complex numbers.
            if (propertyValue is FormatStringMode)
            {
                FormatStringMode formatMode = (FormatStringMode)propertyValue;
                if (formatMode == FormatStringMode.DateTime
                    || formatMode == FormatStringMode.ElapsedTime)
                {
                    filterValue = true;
                }
            }
            return filterValue;
        }
        #endregion

		#region Data Members

		// PropertyKeys for properties.
        public static readonly PropertyKey PropertyArrowStyle = new PropertyKey("ArrowStyle");
        public static readonly PropertyKey PropertyArrowColor = new PropertyKey("ArrowColor");
        public static readonly PropertyKey PropertyArrowSize = new PropertyKey("ArrowSize");
        public static readonly PropertyKey PropertyArrowDirection = new PropertyKey("ArrowDirection");
        public static readonly PropertyKey PropertyArrowDisplayMode = new PropertyKey("ArrowDisplayMode");
        public static readonly PropertyKey PropertyToolTipFormatString = new PropertyKey("ToolTipFormatString");

        public static readonly PropertyKey PropertyRealErrorDataMode = new PropertyKey("RealErrorDataMode");
        public static readonly PropertyKey PropertyRealErrorDisplayMode = new PropertyKey("RealErrorDisplayMode");
        public static readonly PropertyKey PropertyRealErrorHighLineStyle = new PropertyKey("RealErrorHighLineStyle");
        public static readonly PropertyKey PropertyRealErrorHighLineColor = new PropertyKey("RealErrorHighLineColor");
        public static readonly PropertyKey PropertyRealErrorHighLineWidth = new PropertyKey("RealErrorHighLineWidth");
        public static readonly PropertyKey PropertyRealErrorHighPointStyle = new PropertyKey("RealErrorHighPointStyle");
        public static readonly PropertyKey PropertyRealErrorHighPointColor = new PropertyKey("RealErrorHighPointColor");
        public static readonly PropertyKey PropertyRealErrorHighPointSize = new PropertyKey("RealErrorHighPointSize");
        public static readonly PropertyKey PropertyRealErrorLowLineStyle = new PropertyKey("RealErrorLowLineStyle");
        public static readonly PropertyKey PropertyRealErrorLowLineColor = new PropertyKey("RealErrorLowLineColor");
        public static readonly PropertyKey PropertyRealErrorLowLineWidth = new PropertyKey("RealErrorLowLineWidth");
        public static readonly PropertyKey PropertyRealErrorLowPointStyle = new PropertyKey("RealErrorLowPointStyle");
        public static readonly PropertyKey PropertyRealErrorLowPointColor = new PropertyKey("RealErrorLowPointColor");
        public static readonly PropertyKey PropertyRealErrorLowPointSize = new PropertyKey("RealErrorLowPointSize");

        public static readonly PropertyKey PropertyImaginaryErrorDataMode = new PropertyKey("ImaginaryErrorDataMode");
        public static readonly PropertyKey PropertyImaginaryErrorDisplayMode = new PropertyKey("ImaginaryErrorDisplayMode");
        public static readonly PropertyKey PropertyImaginaryErrorHighLineStyle = new PropertyKey("ImaginaryErrorHighLineStyle");
        public static readonly PropertyKey PropertyImaginaryErrorHighLineColor = new PropertyKey("ImaginaryErrorHighLineColor");
        public static readonly PropertyKey PropertyImaginaryErrorHighLineWidth = new PropertyKey("ImaginaryErrorHighLineWidth");
        public static readonly PropertyKey PropertyImaginaryErrorHighPointStyle = new PropertyKey("ImaginaryErrorHighPointStyle");
        public static readonly PropertyKey PropertyImaginaryErrorHighPointColor = new PropertyKey("ImaginaryErrorHighPointColor");
        public static readonly PropertyKey PropertyImaginaryErrorHighPointSize = new PropertyKey("ImaginaryErrorHighPointSize");
        public static readonly PropertyKey PropertyImaginaryErrorLowLineStyle = new PropertyKey("ImaginaryErrorLowLineStyle");
        public static readonly PropertyKey PropertyImaginaryErrorLowLineColor = new PropertyKey("ImaginaryErrorLowLineColor");
        public static readonly PropertyKey PropertyImaginaryErrorLowLineWidth = new PropertyKey("ImaginaryErrorLowLineWidth");
        public static readonly PropertyKey PropertyImaginaryErrorLowPointStyle = new PropertyKey("ImaginaryErrorLowPointStyle");
        public static readonly PropertyKey PropertyImaginaryErrorLowPointColor = new PropertyKey("ImaginaryErrorLowPointColor");
        public static readonly PropertyKey PropertyImaginaryErrorLowPointSize = new PropertyKey("ImaginaryErrorLowPointSize");

        public static readonly PropertyKey PropertyDataStateManagement =  new PropertyKey("DataStateManagement");

		// Default values for properties.

		private static readonly ArrowStyle s_defaultArrowStyle = ArrowStyle.EmptyStealth;
        private static readonly Color s_defaultArrowColor = Color.White;
        private static readonly Size s_defaultArrowSize = new Size(8, 8);
        private static readonly PlotArrowDirection s_defaultArrowDirection = PlotArrowDirection.AlongPlot;
        /// <summary>
        /// No arrows are drawn by default.
        /// </summary>
        private static readonly PlotArrowDisplayMode s_defaultArrowDisplayMode = PlotArrowDisplayMode.CreateNoneMode();

        private static readonly ComplexDoubleDataStateManagement s_defaultDataStateManagement = ComplexDoubleDataStateManagement.SessionState;

		// Schema data members for the properties.

		private ArrowStyle m_arrowStyle;
		private Color m_arrowColor;
		private Size m_arrowSize;
        private PlotArrowDirection m_arrowDirection;
        private PlotArrowDisplayMode m_arrowDisplayMode;
        private ComplexDataFormatter m_toolTipFormatter;

        private ComplexDoubleDataStateManagement m_dataStateManagement;
		#endregion
    }
}
