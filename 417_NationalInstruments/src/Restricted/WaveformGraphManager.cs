namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Hidden from IntelliSense; subclasses must be signed with the matching strong-name key, since
	/// inheritance is demanded against this public key.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.Security.Permissions.StrongNameIdentityPermissionAttribute(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	public class WaveformGraphManager : XYGraphManager
	{
		/// <summary>
		/// These four defaults are shared by the constructor, ShouldSerializeValue and ResetValue,
		/// so changing one changes all three places together.
		/// </summary>
		const NationalInstruments.UI.BindableWaveformGraphMethod DefaultBindingMethod = NationalInstruments.UI.BindableWaveformGraphMethod.PlotY;
		const double DefaultBindingStart = 0.0;
		const double DefaultBindingIncrement = 1.0;
		const NationalInstruments.UI.DataOrientation DefaultBindingDataOrientation = NationalInstruments.UI.DataOrientation.DataInRows;
		
		/// <summary>
		/// Backing fields for the binding settings; each setter raises a property change only when
		/// the value really differs.
		/// </summary>
		NationalInstruments.UI.BindableWaveformGraphMethod bindingMethod;
		double bindingStart;
		double bindingIncrement;
		NationalInstruments.UI.DataOrientation bindingDataOrientation;

		/// <summary>
		/// The PropertyKey for <see cref="BindingMethod"/>.
		/// </summary>
		public static readonly PropertyKey PropertyBindingMethod = new PropertyKey("BindingMethod");

		/// <summary>
		/// The PropertyKey for <see cref="BindingStart"/>.
		/// </summary>
		public static readonly PropertyKey PropertyBindingStart = new PropertyKey("BindingStart");

		/// <summary>
		/// The PropertyKey for <see cref="BindingIncrement"/>.
		/// </summary>
		public static readonly PropertyKey PropertyBindingIncrement = new PropertyKey("BindingIncrement");
		
		/// <summary>
		/// The PropertyKey for <see cref="BindingDataOrientation"/>.
		/// </summary>
		public static readonly PropertyKey PropertyBindingDataOrientation = new PropertyKey("BindingDataOrientation");

		/// <summary>
		/// Initializes a new instance of the WaveformGraphManager class.
		/// </summary>
		/// <param name="broker">
		/// The control broker used to communicate with the graph control.
		/// </param>
		public WaveformGraphManager(
			ControlBroker broker)
			: base(broker)
		{
			// The fields are assigned directly, so construction raises no property-changed
			// notifications.
			bindingMethod = DefaultBindingMethod;
			bindingStart = DefaultBindingStart;
			bindingIncrement = DefaultBindingIncrement;
			bindingDataOrientation = DefaultBindingDataOrientation;
		}

		/// <summary>
		/// Gets/sets the <see cref="NationalInstruments.UI.BindableWaveformGraphMethod"/> that designates the method used to plot bound data.
		/// </summary>
		public NationalInstruments.UI.BindableWaveformGraphMethod BindingMethod
		{
			get
			{
				return bindingMethod;
			}
			set
			{
				// Setting the same value again is a no-op and raises no change notification.
				if (bindingMethod != value)
				{
					bindingMethod = value;
					OnPropertyChanged(PropertyBindingMethod);
				}
			}
		}

		/// <summary>
		/// Gets/sets the starting point of the X-axis for the bound data.
		/// </summary>
		public double BindingStart
		{
			get
			{
				return bindingStart;
			}
			set
			{
				// Plain double comparison: setting NaN always counts as a change, because NaN
				// never equals itself.
				if(bindingStart != value)
				{
					bindingStart = value;
					OnPropertyChanged(PropertyBindingStart);
				}
			}
		}

		/// <summary>
		/// Gets/sets the bound data's increment along the X-axis.
		/// </summary>
		public double BindingIncrement
		{
			get
			{
				return bindingIncrement;
			}
			set
			{
				// Plain double comparison: setting NaN always counts as a change, because NaN
				// never equals itself.
				if(bindingIncrement != value)
				{
					bindingIncrement = value;
					OnPropertyChanged(PropertyBindingIncrement);
				}
			}
		}

		/// <summary>
		/// Gets/sets the bound data's orientation.
		/// </summary>
		public NationalInstruments.UI.DataOrientation BindingDataOrientation
		{
			get
			{
				return bindingDataOrientation;
			}
			set
			{
				if (bindingDataOrientation != value)
				{
					bindingDataOrientation = value;
					OnPropertyChanged(PropertyBindingDataOrientation);
				}
			}
		}

		/// <summary>
		/// Determines whether the specified propertyKey should be serialized.
		/// </summary>
		/// <param name="propertyKey">
		/// Identifies the property to check for serialization.
		/// </param>
		/// <returns>
		/// True if the specified property should be serialized, otherwise false.
		/// </returns>
		public override bool ShouldSerializeValue(object propertyKey)
		{
			// The key is compared by reference, so only the static PropertyKey instances match; a
			// new PropertyKey with the same name falls through to the base class.
			if (propertyKey == PropertyBindingMethod)
			{
				// A property is written out only when it differs from its default, so a value left
				// at PlotY, 0.0, 1.0 or DataInRows is never serialized.
				return BindingMethod != DefaultBindingMethod;
			}
			else if (propertyKey == PropertyBindingStart)
			{
				return BindingStart != DefaultBindingStart;
			}
			else if (propertyKey == PropertyBindingIncrement)
			{
				return BindingIncrement != DefaultBindingIncrement;
			}
			else if (propertyKey == PropertyBindingDataOrientation)
			{
				return BindingDataOrientation != DefaultBindingDataOrientation;
			}
			// Keys not owned by this class are handled by the base manager.
			return base.ShouldSerializeValue (propertyKey);
		}
		
		/// <summary>
		/// Resets the property with the specified propertyKey to its default value.
		/// </summary>
		/// <param name="propertyKey">
		/// Identifies the property to reset.
		/// </param>
		public override void ResetValue(object propertyKey)
		{
			// Resetting goes through the property setters, so a change notification fires only
			// when the value was not already the default.
			if (propertyKey == PropertyBindingMethod)
			{
				this.BindingMethod = DefaultBindingMethod;
			}
			else if (propertyKey == PropertyBindingStart)
			{
				this.BindingStart = DefaultBindingStart;
			}
			else if (propertyKey == PropertyBindingIncrement)
			{
				this.BindingIncrement = DefaultBindingIncrement;
			}
			else if (propertyKey == PropertyBindingDataOrientation)
			{
				this.BindingDataOrientation = DefaultBindingDataOrientation;
			}
			else
			{
				base.ResetValue (propertyKey);
			}
		}

		/// <summary>
		/// Scales multiple sets of data horizontally. You should bind the X axes before using this method. This method does not add new data points.
		/// </summary>
		/// <param name="xData">
		/// The x-data to use for scaling.
		/// </param>
		/// <param name="orientation">
		/// The orientation of the data.
		/// </param>
		public virtual void PlotXAppendMultiple(double[,] xData, NationalInstruments.UI.DataOrientation orientation)
		{
			// Every plot is updated inside one BeginUpdate/EndUpdate pair, and the finally block
			// ends the update even if a plot call throws partway through.
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot;
				// Rows map row i to plot i and columns map column i to plot i; any other
				// orientation value does nothing. There must be at least as many plots as rows or
				// columns, or Plots[i] fails.
				switch (orientation)
				{
					case NationalInstruments.UI.DataOrientation.DataInRows:
						for (int i = 0; i < xData.GetLength (0); i++)
						{
							// The "as" cast gives null for a plot that is not a
							// WaveformPlotElement, and the call on the next line then throws.
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							plot.PlotXAppend (NationalInstruments.UI.Internal.Arraysmith.GetRow (i, xData));
						}
						break;

					case NationalInstruments.UI.DataOrientation.DataInColumns:
						for (int i = 0; i < xData.GetLength (1); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							// GetColumn's result is cast to double[], while GetRow already returns
							// double[] at the call sites.
							plot.PlotXAppend ((double[])NationalInstruments.UI.Internal.Arraysmith.GetColumn (i, xData));
						}
						break;

				}
			}
			finally 
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// Scales multiple sets of data horizontally. You should bind the X axes before using this method. This method does not add new data points.
		/// </summary>
		/// <param name="xData">
		/// The x-data to use for scaling.
		/// </param>
		/// <param name="orientation">
		/// The orientation of the data.
		/// </param>
		/// <param name="increment">
		/// The amount of time, in seconds, between each consecutive arrays points.
		/// </param>
		public virtual void PlotXAppendMultiple(double[,] xData, NationalInstruments.UI.DataOrientation orientation, double increment)
		{
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot;
				switch (orientation)
				{
					case NationalInstruments.UI.DataOrientation.DataInRows:
						for(int i = 0; i < xData.GetLength (0); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							plot.PlotXAppend (NationalInstruments.UI.Internal.Arraysmith.GetRow (i, xData), increment);
						}
						break ;
					case NationalInstruments.UI.DataOrientation.DataInColumns:
						for(int i = 0; i < xData.GetLength (1); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							plot.PlotXAppend ((double[])NationalInstruments.UI.Internal.Arraysmith.GetColumn (i, xData), increment);
						}
						break ;
				}
			}
			finally 
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// Scales multiple sets of data horizontally. This method does not add new data points.
		/// </summary>
		/// <param name="xData">
		/// The x-data to use for scaling.
		/// </param>
		/// <param name="orientation">
		/// The orientation of the data.
		/// </param>
		/// <param name="increment">
		/// The amount of time, in seconds, between each consecutive arrays points.
		/// </param>
		/// <param name="precisionMode">
		/// Whether or not precision should be improved for the X-Axis
		/// </param>
		public virtual void PlotXAppendMultiple(double[,] xData, NationalInstruments.UI.DataOrientation orientation, System.TimeSpan increment, NationalInstruments.UI.PlotDateTimePrecisionMode precisionMode)
		{
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot;
				switch (orientation)
				{
					case NationalInstruments.UI.DataOrientation.DataInRows:
						for(int i = 0; i < xData.GetLength (0); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							double[] arr = NationalInstruments.UI.Internal.Arraysmith.GetRow (i, xData);
							// The whole row is passed as the range 0 to arr.Length, so every
							// element is appended.
							plot.PlotXAppend (arr, 0, arr.Length, increment, precisionMode);
						}
						break ;
					case NationalInstruments.UI.DataOrientation.DataInColumns:
						for(int i = 0; i < xData.GetLength (1); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							double[] arr = (double[])NationalInstruments.UI.Internal.Arraysmith.GetColumn (i, xData);
							plot.PlotXAppend (arr, 0, arr.Length, increment, precisionMode);
						}
						break ;
				}
			}
			finally 
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// Scales a single set of data. You should bind the X axis before using this method. 
		/// </summary>
		/// <param name="xData">
		/// The one dimensional X data to use for scaling.  
		/// </param>
		/// <param name="start">
		/// The point on the X axis where the scaled data starts.
		/// </param>
		/// <param name="increment">
		/// The amount of time, in seconds, between each consecutive Y point.
		/// </param>
		public void BindingPlotXAppend(double[] xData, double start, double increment)
		{
			// there should only be one plot on the graph when you BindingPlotX...
			NationalInstruments.UI.Internal.WaveformPlotElement plot = Plots[0] as NationalInstruments.UI.Internal.WaveformPlotElement;
			BindingPlotXAppend(plot, xData, start, increment);
		}

		internal virtual void BindingPlotXAppend(NationalInstruments.UI.Internal.WaveformPlotElement plot, double[] xData, double start, double increment)
		{
			// A plot with no history starts fresh at start; once data exists, start is ignored and
			// the new points continue from where the plot ended.
			if (plot.HistoryCount == 0)
			{
				// nothing plotted yet
				plot.PlotX(xData, start, increment);
			}
			else
			{
				// being appended
				plot.PlotXAppend(xData, increment);
			}
		}

		/// <summary>
		/// Scales multiple sets of data horizontally.
		/// </summary>
		/// <param name="xData">
		/// The x-data to use for scaling.
		/// </param>
		/// <param name="orientation">
		/// The orientation of the data in xData.
		/// </param>
		/// <param name="start">
		/// The point on the X axis where the first scaled data point for each array starts.
		/// </param>
		/// <param name="increment">
		/// The amount of time, in seconds, between each consecutive array points.
		/// </param>
		public virtual void BindingPlotXAppendMultiple(double[,] xData, NationalInstruments.UI.DataOrientation orientation, double start, double increment)
		{
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot;
				double[] data;
				switch (orientation)
				{
					case NationalInstruments.UI.DataOrientation.DataInRows:
						for(int i = 0; i < xData.GetLength (0); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							data = NationalInstruments.UI.Internal.Arraysmith.GetRow (i, xData);
							// Each plot decides on its own whether to start fresh or append, so
							// plots with different history counts can be mixed in a single call.
							BindingPlotXAppend(plot, data, start, increment);
						}
						break ;
					case NationalInstruments.UI.DataOrientation.DataInColumns:
						for(int i = 0; i < xData.GetLength (1); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							data = (double[])NationalInstruments.UI.Internal.Arraysmith.GetColumn (i, xData);
							BindingPlotXAppend(plot, data, start, increment);
						}
						break ;
				}
			}
			finally 
			{
				EndUpdate();
			}
		}

        #region PlotX

		/// <summary>
		/// Scales multiple sets of data horizontally.
		/// </summary>
		/// <param name="xData">
		/// The x data to use for scaling.
		/// </param>
		/// <param name="orientation">
		/// The orientation of the the data.
		/// </param>
		public virtual void PlotXMultiple(double[,] xData, NationalInstruments.UI.DataOrientation orientation)
		{
            BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot;
				switch (orientation)
				{
					case NationalInstruments.UI.DataOrientation.DataInRows:
						for(int i = 0; i < xData.GetLength (0); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							plot.PlotX (NationalInstruments.UI.Internal.Arraysmith.GetRow (i, xData));
						}
						break ;
					case NationalInstruments.UI.DataOrientation.DataInColumns:
						for(int i = 0; i < xData.GetLength (1); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							plot.PlotX ((double[])NationalInstruments.UI.Internal.Arraysmith.GetColumn(i, xData));
						}
						break ;
				}
			}
			finally 
			{
				EndUpdate();
			}
		}
		/// <summary>
		/// Scales multiple sets of data horizontally.
		/// </summary>
		/// <param name="xData">
		/// The x data to use for scaling.
		/// </param>
		/// <param name="orientation">
		/// The orientation of the the data.
		/// </param>
		/// <param name="start">
		/// The starting point for the waveform scaling.
		/// </param>
		/// <param name="increment">
		/// The amount of x elapsed, between each point.
		/// </param>
		public virtual void PlotXMultiple(double[,] xData, NationalInstruments.UI.DataOrientation orientation, double start, double increment)
		{
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot;
				switch (orientation)
				{
					case NationalInstruments.UI.DataOrientation.DataInRows:
						for(int i = 0; i < xData.GetLength (0); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							plot.PlotX(NationalInstruments.UI.Internal.Arraysmith.GetRow (i, xData), start, increment);
						}
						break ;
					case NationalInstruments.UI.DataOrientation.DataInColumns:
						for(int i = 0; i < xData.GetLength (1); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							plot.PlotX((double[])NationalInstruments.UI.Internal.Arraysmith.GetColumn(i, xData), start, increment);
						}
						break ;
				}
			}
			finally 
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// Scales a multiple sets of data horizontally.
		/// </summary>
		/// <param name="xData">
		/// The x data to use for scaling.
		/// </param>
		/// <param name="orientation">
		/// The orientation of the the data.
		/// </param>
		/// <param name="start">
		/// The starting point for the waveform scaling.,
		/// </param>
		/// <param name="increment">
		/// The amount of x elapsed, between each point.
		/// </param>
		/// <param name="precisionMode">
		/// Whether or not precision should be improved for the X-Axis
		/// </param>
		public virtual void PlotXMultiple(double[,] xData, NationalInstruments.UI.DataOrientation orientation, System.DateTime start, System.TimeSpan increment, NationalInstruments.UI.PlotDateTimePrecisionMode precisionMode)
		{
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot;
				switch (orientation)
				{
					case NationalInstruments.UI.DataOrientation.DataInRows:
						for(int i = 0; i < xData.GetLength (0); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							double[] arr = NationalInstruments.UI.Internal.Arraysmith.GetRow (i, xData);
							// For example, a 3x100 row-oriented array fills plots 0 to 2 with 100
							// points each, all starting at the same DateTime start.
							plot.PlotX (arr, 0, arr.Length, start, increment, precisionMode);
						}
						break ;
					case NationalInstruments.UI.DataOrientation.DataInColumns:
						for(int i = 0; i < xData.GetLength (1); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							double[] arr = (double[])NationalInstruments.UI.Internal.Arraysmith.GetColumn (i, xData);
							plot.PlotX(arr, 0, arr.Length, start, increment, precisionMode);
						}
						break ;
				}
			}
			finally 
			{
				EndUpdate();
			}
		}

        #endregion
				
		#region PlotYAppend
		/// <summary>
		/// Scales multiple sets of y-data. You should bind the Y axes before using this method. This method does not add new data points.
		/// </summary>
		/// <param name="yData">
		/// The y-data to use for scaling.
		/// </param>
		/// <param name="orientation">
		/// The orientation of the data.
		/// </param>
		public virtual void PlotYAppendMultiple(double[,] yData, NationalInstruments.UI.DataOrientation orientation)
		{
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot;
				switch(orientation)
				{
					case NationalInstruments.UI.DataOrientation.DataInRows :	
						for(int i=0; i < yData.GetLength(0); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							plot.PlotYAppend(NationalInstruments.UI.Internal.Arraysmith.GetRow(i,yData));
						}
						break;
					case NationalInstruments.UI.DataOrientation.DataInColumns :
						for(int i=0; i < yData.GetLength(1); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							plot.PlotYAppend((double[])NationalInstruments.UI.Internal.Arraysmith.GetColumn(i,yData)); 
						}
						break;
				}
			}finally {EndUpdate();}
		}

		/// <summary>
		/// Scales multiple sets of y-data. You should bind the Y axes before using this method. This method does not add new data points.
		/// </summary>
		/// <param name="yData">
		/// The y-data to use for scaling.
		/// </param>
		/// <param name="orientation">
		/// The orientation of the data.
		/// </param>
		/// <param name="increment">
		/// The amount of time, in seconds, between each consecutive array points.
		/// </param>
		public virtual void PlotYAppendMultiple(double[,] yData, NationalInstruments.UI.DataOrientation orientation, double increment)
		{
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot;
				switch(orientation)
				{
					case NationalInstruments.UI.DataOrientation.DataInRows :	
						for(int i=0; i < yData.GetLength(0); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							plot.PlotYAppend(NationalInstruments.UI.Internal.Arraysmith.GetRow(i,yData),increment);
						}
						break;
					case NationalInstruments.UI.DataOrientation.DataInColumns :
						for(int i=0; i < yData.GetLength(1); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							plot.PlotYAppend((double[])NationalInstruments.UI.Internal.Arraysmith.GetColumn(i,yData),increment); 
						}
						break;
				}
			}finally {EndUpdate();}
		}

		/// <summary>
		/// Scales multiple sets of y-data.  This method does not add new data points.
		/// </summary>
		/// <param name="yData">
		/// The y-data to use for scaling.
		/// </param>
		/// <param name="orientation">
		/// The orientation of the data.
		/// </param>
		/// <param name="increment">
		/// The amount of time, in seconds, between each consecutive array points.
		/// </param>
		/// <param name="precisionMode">
		/// Whether or not precision should be improved for the X-Axis
		/// </param>
		public virtual void PlotYAppendMultiple(double[,] yData, NationalInstruments.UI.DataOrientation orientation, System.TimeSpan increment, NationalInstruments.UI.PlotDateTimePrecisionMode precisionMode)
		{
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot;
				switch(orientation)
				{
					case NationalInstruments.UI.DataOrientation.DataInRows :	
						for(int i=0; i < yData.GetLength(0); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							double[] arr = NationalInstruments.UI.Internal.Arraysmith.GetRow(i,yData);
							plot.PlotYAppend(arr, 0, arr.Length, increment, precisionMode);
						}
						break;
					case NationalInstruments.UI.DataOrientation.DataInColumns :
						for(int i=0; i < yData.GetLength(1); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							double[] arr = (double[])NationalInstruments.UI.Internal.Arraysmith.GetColumn(i,yData); 
							plot.PlotYAppend(arr, 0, arr.Length, increment, precisionMode);
						}
						break;
				}
			}finally {EndUpdate();}
		}

		/// <summary>
		/// Scales a single set of y-data. You should bind the Y axis before using this method. 
		/// </summary>
		/// <param name="yData">
		/// The one dimensional y-data set to use for scaling.  
		/// </param>
		/// <param name="start">
		/// The point on the X axis where the scaled data starts.
		/// </param>
		/// <param name="increment">
		/// The amount of time, in seconds, between each consecutive Y point.
		/// </param>
		public void BindingPlotYAppend(double[] yData, double start, double increment)
		{
			// there should only be one plot on the graph when you BindingPlotY...
			NationalInstruments.UI.Internal.WaveformPlotElement plot = Plots[0] as NationalInstruments.UI.Internal.WaveformPlotElement;
			BindingPlotYAppend(plot, yData, start, increment);
		}

		internal virtual void BindingPlotYAppend(NationalInstruments.UI.Internal.WaveformPlotElement plot, double[] yData, double start, double increment)
		{
			// A plot with no history starts fresh at start; once data exists, start is ignored and
			// the new points continue from where the plot ended.
			if (plot.HistoryCount == 0)
			{
				// nothing plotted yet
				plot.PlotY(yData, start, increment);
			}
			else
			{
				// being appended
				plot.PlotYAppend(yData, increment);
			}
		}
		#endregion PlotYAppend
		
		#region BindingPlotYAppendMultiple
		/// <summary>
		/// Scales multiple sets of data vertically.
		/// </summary>
		/// <param name="yData">
		/// The Y data to use for scaling.
		/// </param>
		/// <param name="orientation">
		/// The orientation of the data in yData.
		/// </param>
		/// <param name="start">
		/// The point on the X axis where the first scaled data point for each array starts.
		/// </param>
		/// <param name="increment">
		/// The amount of time, in seconds, between each consecutive array points.
		/// </param>
		public virtual void BindingPlotYAppendMultiple(double[,] yData, NationalInstruments.UI.DataOrientation orientation, double start, double increment)
		{
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot;
				double[] data;
				switch(orientation)
				{
					case NationalInstruments.UI.DataOrientation.DataInRows :	
						for(int i=0; i < yData.GetLength(0); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							data = NationalInstruments.UI.Internal.Arraysmith.GetRow(i,yData);
							// Each plot decides on its own whether to start fresh or append, so
							// plots with different history counts can be mixed in a single call.
							BindingPlotYAppend(plot, data, start, increment);
						}
						break;
					case NationalInstruments.UI.DataOrientation.DataInColumns :
						for(int i=0; i < yData.GetLength(1); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							data = (double[])NationalInstruments.UI.Internal.Arraysmith.GetColumn(i,yData);
							BindingPlotYAppend(plot, data, start, increment);
						}
						break;
				}
			}finally {EndUpdate();}
		}
		#endregion BindingPlotYAppendMultiple

        #region PlotY

		/// <summary>
		/// Scales multiple sets of data vertically.
		/// </summary>
		/// <param name="yData">
		/// The Y data to use for scaling.
		/// </param>
		/// <param name="orientation">
		/// The orientation of the data.
		/// </param>
		public virtual void PlotYMultiple(double[,] yData, NationalInstruments.UI.DataOrientation orientation)
		{
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot;
				switch(orientation)
				{
					case NationalInstruments.UI.DataOrientation.DataInRows :	
						for(int i=0; i < yData.GetLength(0); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							plot.PlotY(NationalInstruments.UI.Internal.Arraysmith.GetRow(i,yData));
						}
						break;
					case NationalInstruments.UI.DataOrientation.DataInColumns :
						for(int i=0; i < yData.GetLength(1); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							plot.PlotY((double[])NationalInstruments.UI.Internal.Arraysmith.GetColumn(i,yData));
						}
						break;
				}
			}finally {EndUpdate();}
		}

		/// <summary>
		/// Scales multiple sets of data vertically.
		/// </summary>
		/// <param name="yData">
		/// The Y data to use for scaling.
		/// </param>
		/// <param name="orientation">
		/// The orientation of the data.
		/// </param>
		/// <param name="start">
		/// The point on the X axis where the first scaled data point for each array starts.
		/// </param>
		/// <param name="increment">
		/// The amount of time, in seconds, between each consecutive scaled data point for each array.
		/// </param>
		public virtual void PlotYMultiple(double[,] yData, NationalInstruments.UI.DataOrientation orientation, double start, double increment)
		{
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot;
				switch(orientation)
				{
					case NationalInstruments.UI.DataOrientation.DataInRows :	
						for(int i=0; i < yData.GetLength(0); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							plot.PlotY(NationalInstruments.UI.Internal.Arraysmith.GetRow(i,yData), start,increment);
						}
						break;
					case NationalInstruments.UI.DataOrientation.DataInColumns :
						for(int i=0; i < yData.GetLength(1); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							plot.PlotY((double[])NationalInstruments.UI.Internal.Arraysmith.GetColumn(i,yData),start,increment);
						}
						break;
				}
			}finally {EndUpdate();}
		}

		/// <summary>
		/// Scales multiple sets of data vertically.
		/// </summary>
		/// <param name="yData">
		/// The Y data to use for scaling.
		/// </param>
		/// <param name="orientation">
		/// The orientation of the data.
		/// </param>
		/// <param name="start">
		/// The point on the X axis where the first scaled data point for each array starts.
		/// </param>
		/// <param name="increment">
		/// The amount of time, in seconds, between each consecutive scaled data point for each array.
		/// </param>
		/// <param name="precisionMode">
		/// Whether or not precision should be improved for the X-Axis
		/// </param>		
		public virtual void PlotYMultiple(double[,] yData, NationalInstruments.UI.DataOrientation orientation, System.DateTime start, System.TimeSpan increment, NationalInstruments.UI.PlotDateTimePrecisionMode precisionMode)
		{
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot;
				switch(orientation)
				{
					case NationalInstruments.UI.DataOrientation.DataInRows :	
						for(int i=0; i < yData.GetLength(0); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							double[] arr = NationalInstruments.UI.Internal.Arraysmith.GetRow(i,yData);
							plot.PlotY(arr, 0, arr.Length, start,increment, precisionMode);
						}
						break;
					case NationalInstruments.UI.DataOrientation.DataInColumns :
						for(int i=0; i < yData.GetLength(1); i++)
						{
							plot = Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
							double[] arr = (double[])NationalInstruments.UI.Internal.Arraysmith.GetColumn(i,yData);
							plot.PlotY(arr, 0, arr.Length,start,increment, precisionMode);
						}
						break;
				}
			}finally {EndUpdate();}
		}

        #endregion

        #region Analog Waveforms

        #region PlotWaveform
		/// <summary>
		/// Plots Waveform data using the specified options.
		/// </summary>
		/// <typeparam name="TData">The type of data in <paramref name="waveforms"/>.</typeparam>
		/// <param name="waveforms">The waveforms to plot.</param>
		/// <param name="options">The plot options.  The plot options are applied 
		/// to all the waveforms in the collection.  For example, if MarkWaveformStart is set to true,
		/// the first point in each waveform is marked.</param>
		public virtual void PlotWaveforms<TData>(NationalInstruments.AnalogWaveform<TData>[] waveforms, NationalInstruments.UI.AnalogWaveformPlotOptions options)
		{
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot = null;
				// Waveform i goes to plot i, so the graph needs at least waveforms.Length plots;
				// extra plots are left untouched.
				for (int i = 0; i < waveforms.Length; i++)
				{
					plot = this.Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
					plot.PlotWaveform<TData>(waveforms[i], options);
				}
			}
			finally
			{
				EndUpdate();
			}
		}
		
		/// <summary>
		/// Plots Waveform data.
		/// </summary>
		/// <typeparam name="TData">The type of data in <paramref name="waveforms"/>.</typeparam>
		/// <param name="waveforms">The waveforms to plot.</param>
		public virtual void PlotWaveforms<TData>(NationalInstruments.AnalogWaveform<TData>[] waveforms)
		{
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot = null;
				for (int i = 0; i < waveforms.Length; i++)
				{
					plot = this.Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
					plot.PlotWaveform<TData>(waveforms[i]);
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		#endregion PlotWaveform
		
		#region PlotWaveformAppend
		
		/// <summary>
		/// Plots Waveform data to the graph.  Appends the first waveform to the exising data, effectively 
		/// joining all the waveforms in the collection.
		/// </summary>
		/// <typeparam name="TData">The type of data in <paramref name="waveforms"/>.</typeparam>
		/// <param name="waveforms">The waveforms to plot.</param>
		public virtual void PlotWaveformsAppend<TData>(NationalInstruments.AnalogWaveform<TData>[] waveforms)
		{
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot = null;
				for (int i = 0; i < waveforms.Length; i++)
				{
					plot = this.Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
					plot.PlotWaveformAppend<TData>(waveforms[i]);
				}
			}
			finally
			{
				EndUpdate();
			}
		}
		
		#endregion PlotWaveformAppend
		
		#region PlotWaveformsMultiple

		/// <summary>
		/// Plots multiple groups of Waveform data to the graph, joining each group of waveforms together.
		/// </summary>
		/// <typeparam name="TData">The type of data in <paramref name="waveforms"/>.</typeparam>
		/// <param name="waveforms">The waveforms to plot.</param>
		/// <param name="options">The plot options.  The plot options are applied 
		/// to all the waveforms in the collection.  For example, if MarkWaveformStart is set to true,
		/// the first point in each waveform of each group is marked.</param>
		public virtual void PlotWaveformsMultiple<TData>(NationalInstruments.AnalogWaveform<TData>[,] waveforms, NationalInstruments.UI.AnalogWaveformPlotOptions options)
		{
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot = null;
				for (int i = 0; i < waveforms.GetLength(0); i++)
				{
					plot = this.Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
					// Column 0 replaces the plot's data and columns 1 onward are appended, so each
					// row joins into one trace. An array with zero columns still reads [i,0] and
					// throws.
					int j = 0;
					plot.PlotWaveform<TData>(waveforms[i,j], options);
					for (j=1; j<waveforms.GetLength(1); j++)
					{
						plot.PlotWaveformAppend<TData>(waveforms[i,j]);
					}
				}
			}
			finally
			{
				EndUpdate();
			}
		}
		
		/// <summary>
		/// Plots multiple groups of Waveform data to the graph, joining each group of waveforms together.
		/// </summary>
		/// <typeparam name="TData">The type of data in <paramref name="waveforms"/>.</typeparam>
		/// <param name="waveforms">The waveforms to plot.</param>
		public virtual void PlotWaveformsMultiple<TData>(NationalInstruments.AnalogWaveform<TData>[,] waveforms)
		{
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot = null;
				for (int i = 0; i < waveforms.GetLength(0); i++)
				{
					plot = this.Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
					int j = 0;
					plot.PlotWaveform<TData>(waveforms[i,j]);
					for (j=1; j<waveforms.GetLength(1); j++)
					{
						plot.PlotWaveformAppend<TData>(waveforms[i,j]);
					}
				}
			}
			finally
			{
				EndUpdate();
			}
		}
		
		#endregion PlotWaveformsMultiple
		
		#region PlotWaveformsAppendMultiple
		
		/// <summary>
		/// Plots multiple groups of Waveform data to the graph, joining each group of waveforms together and 
		/// appending the data to the existing data on the graph.
		/// </summary>
		/// <typeparam name="TData">The type of data in <paramref name="waveforms"/>.</typeparam>
		/// <param name="waveforms">The waveforms to plot.</param>
		public virtual void PlotWaveformsAppendMultiple<TData>(NationalInstruments.AnalogWaveform<TData>[,] waveforms)
		{
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot = null;
				for (int i = 0; i < waveforms.GetLength(0); i++)
				{
					plot = this.Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
					// Unlike PlotWaveformsMultiple, every column, including the first, is appended
					// to the data already on the plot.
					for (int j = 0; j < waveforms.GetLength(1); j++)
					{
						plot.PlotWaveformAppend<TData>(waveforms[i,j]);
					}
				}
			}
			finally
			{
				EndUpdate();
			}
		}
		
		#endregion PlotWaveformsAppendMultiple
        #endregion

        #region Complex Waveforms

        #region PlotComplexWaveform

		/// <summary>
		/// Plots ComplexWaveform data.
		/// </summary>
		/// <typeparam name="TData">The type of the data in the <paramref name="waveforms"/>.</typeparam>
		/// <param name="waveforms">The waveforms to plot.</param>
		/// <param name="options">The plot options.  The plot options are applied 
		/// to all the waveforms in the collection.  For example, if MarkWaveformStart is set to true,
		/// the first point in each waveform is marked.</param>
		public virtual void PlotComplexWaveforms<TData>(NationalInstruments.ComplexWaveform<TData>[] waveforms, NationalInstruments.UI.ComplexWaveformPlotOptions options)
		{
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot = null;
				for (int i = 0; i < waveforms.Length; i++)
				{
					plot = this.Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
					plot.PlotComplexWaveform<TData>(waveforms[i], options);
				}
			}
			finally
			{
				EndUpdate();
			}
		}
		
		/// <summary>
		/// Plots ComplexWaveform data.
		/// </summary>
		/// <typeparam name="TData">The type of the data in the <paramref name="waveforms"/>.</typeparam>
		/// <param name="waveforms">The waveforms to plot.</param>
		public virtual void PlotComplexWaveforms<TData>(NationalInstruments.ComplexWaveform<TData>[] waveforms)
		{
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot = null;
				for (int i = 0; i < waveforms.Length; i++)
				{
					plot = this.Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
					plot.PlotComplexWaveform<TData>(waveforms[i]);
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// Plots ComplexWaveform data.
		/// </summary>
		/// <typeparam name="TData">The type of the data in <paramref name="waveforms"/>.</typeparam>
		/// <param name="waveforms">The waveforms to plot.</param>
		public virtual void PlotComplexWaveformsAppend<TData>(NationalInstruments.ComplexWaveform<TData>[] waveforms)
		{
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot = null;
				for (int i = 0; i < waveforms.Length; i++)
				{
					plot = this.Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
					plot.PlotComplexWaveformAppend<TData>(waveforms[i]);
				}
			}
			finally
			{
				EndUpdate();
			}
		}
		#endregion PlotComplexWaveform

		#region PlotComplexWaveformsMultiple

		/// <summary>
		/// Plots multiple groups of ComplexWaveform data to the graph, joining each group of waveforms together.
		/// </summary>
		/// <typeparam name="TData">The type of data in <paramref name="waveforms"/>.</typeparam>
		/// <param name="waveforms">The waveforms to plot.</param>
		/// <param name="options">The plot options.  The plot options are applied 
		/// to all the waveforms in the collection.  For example, if MarkWaveformStart is set to true,
		/// the first point in each waveform of each group is marked.</param>
		public virtual void PlotComplexWaveformsMultiple<TData>(NationalInstruments.ComplexWaveform<TData>[,] waveforms, NationalInstruments.UI.ComplexWaveformPlotOptions options)
		{
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot = null;
				for (int i = 0; i < waveforms.GetLength(0); i++)
				{
					plot = this.Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
					// Column 0 replaces the plot's data and columns 1 onward are appended, so each
					// row joins into one trace. An array with zero columns still reads [i,0] and
					// throws.
					int j = 0;
					plot.PlotComplexWaveform<TData>(waveforms[i,j], options);
					for (j=1; j<waveforms.GetLength(1); j++)
					{
						plot.PlotComplexWaveformAppend<TData>(waveforms[i,j]);
					}
				}
			}
			finally
			{
				EndUpdate();
			}
		}
		
		/// <summary>
		/// Plots multiple groups of ComplexWaveform data to the graph, joining each group of waveforms together.
		/// </summary>
		/// <typeparam name="TData">The type of data in <paramref name="waveforms"/>.</typeparam>
		/// <param name="waveforms">The waveforms to plot.</param>
		public virtual void PlotComplexWaveformsMultiple<TData>(NationalInstruments.ComplexWaveform<TData>[,] waveforms)
		{
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot = null;
				for (int i = 0; i < waveforms.GetLength(0); i++)
				{
					plot = this.Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
					int j = 0;
					plot.PlotComplexWaveform<TData>(waveforms[i,j]);
					for (j=1; j<waveforms.GetLength(1); j++)
					{
						plot.PlotComplexWaveformAppend<TData>(waveforms[i,j]);
					}
				}
			}
			finally
			{
				EndUpdate();
			}
		}
		
		#endregion PlotComplexWaveformsMultiple
		
		#region PlotComplexWaveformsAppendMultiple
		
		/// <summary>
		/// Plots multiple groups of ComplexWaveform data to the graph, joining each group of waveforms together and 
		/// appending the data to the existing data on the graph.
		/// </summary>
		/// <typeparam name="TData">The type of data in <paramref name="waveforms"/>.</typeparam>
		/// <param name="waveforms">The waveforms to plot.</param>
		public virtual void PlotComplexWaveformsAppendMultiple<TData>(NationalInstruments.ComplexWaveform<TData>[,] waveforms)
		{
			BeginUpdate();
			try
			{
				NationalInstruments.UI.Internal.WaveformPlotElement plot = null;
				for (int i = 0; i < waveforms.GetLength(0); i++)
				{
					plot = this.Plots[i] as NationalInstruments.UI.Internal.WaveformPlotElement;
					// Every column, including the first, is appended to the data already on the
					// plot.
					for (int j = 0; j < waveforms.GetLength(1); j++)
					{
						plot.PlotComplexWaveformAppend<TData>(waveforms[i,j]);
					}
				}
			}
			finally
			{
				EndUpdate();
			}
		}
		
		#endregion PlotComplexWaveformsAppendMultiple

        #endregion
	}

}
