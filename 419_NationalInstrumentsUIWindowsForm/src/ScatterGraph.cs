using System;
using System.Collections;
using System.ComponentModel;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI.WindowsForms.Internal;

namespace NationalInstruments.UI.WindowsForms
{
	/// <summary>
	/// Represents the class for Measurement Studio Windows Forms graphs that
	/// accept both x and y data values.
	/// </summary>
	[Description("Represents the class for Measurement Studio Windows Forms graphs that accept " + 
	             "both x and y data values.")]
	[ToolboxItem(true)]
    [System.ComponentModel.LicenseProvider(typeof(NationalInstruments.UI.WindowsForms.Internal.WindowsFormsLicenseProvider))]
	[DefaultProperty("Plots")]
    [Designer("NationalInstruments.UI.Internal.Design.WindowsForms.ScatterGraphDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
	public class ScatterGraph : XYGraph, IScatterGraph
	{
        private ScatterPlotCollection plotCollection;

		/// <summary>
		/// Initializes a new instance of the <see cref="ScatterGraph"/> class.
		/// </summary>
		public ScatterGraph() : base()
		{
            // License validation runs before any handler is attached or any collection is created.
            // A failed check therefore throws before the graph holds any state.
            LicenseManager.Validate(typeof(ScatterGraph), this).Dispose();
            PropertyChangedEvents.AddHandler(XYGraphManager.PropertyDefaultDataOrientation, new PropertyChangedNotificationHandler(OnDefaultDataOrientationChanged));
            PropertyChangedEvents.AddHandler(GraphManager.PropertyUseColorGenerator, new PropertyChangedNotificationHandler(OnUseColorGeneratorChanged));
            PropertyChangedEvents.AddHandler(GraphManager.PropertyPlotLineColorGenerator, new PropertyChangedNotificationHandler(OnPlotLineColorGeneratorChanged));

            // The collection wraps the manager's plot list, so plots added here are the same plots
            // the manager draws.
            plotCollection = new ScatterPlotCollection(ScatterGraphManager.Plots);
            // The collection is seeded with the current generator settings. From then on, the two
            // change handlers below keep it in step with the graph.
            plotCollection.PlotLineColorGenerator = PlotLineColorGenerator;
            plotCollection.UseColorGenerator = UseColorGenerator;
        }

        private Restricted.ScatterGraphManager ScatterGraphManager
		{
            get
            {
                // This is null if the base class's manager is not a ScatterGraphManager.
                // CreateManager below always makes one, so members that use it assume it is not
                // null.
                return Manager as Restricted.ScatterGraphManager;
            }
        }

        /// <summary>
		/// Gets the collection of plots on the graph.
		/// </summary>
		[Category("Graph")]
		[Description("The collection of plots on the graph.")]
		[MergableProperty(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ScatterPlotCollection Plots
		{
			get
			{
				// Every public member checks disposal first. Use after Dispose throws instead of
				// reaching a released manager.
				ThrowExceptionIfDisposed();
                return plotCollection;
            }
		}

		/// <summary>
		/// Gets or sets the ColorGenerator that assigns different colors to plots.
		/// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [Description("The ColorGenerator that assigns different colors to plots.")]
        [TypeConverter("NationalInstruments.UI.Converters.ColorGeneratorConverter, NationalInstruments.UI, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
        [Editor("NationalInstruments.UI.Internal.Design.ColorGeneratorEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
        [RefreshProperties(RefreshProperties.Repaint)]                
        public virtual ColorGenerator PlotLineColorGenerator
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ScatterGraphManager.PlotLineColorGenerator;
            }
            set
            {
                ThrowExceptionIfDisposed();
                ScatterGraphManager.PlotLineColorGenerator = value;
            }
        }
        private bool ShouldSerializePlotLineColorGenerator()
        {
            // Designer serialization hooks found by name. Only values that differ from the
            // manager's default are written out.
            return ScatterGraphManager.ShouldSerializeValue(GraphManager.PropertyPlotLineColorGenerator);
        }

        /// <summary>
        /// Restores the manager's default value, which then raises the usual property-changed
        /// notification.
        /// </summary>
        private void ResetPlotLineColorGenerator()
        {
            ScatterGraphManager.ResetValue(GraphManager.PropertyPlotLineColorGenerator);
        }

        /// <summary>
		/// Gets or sets whether the PlotLineColorGenerator is enabled.
		/// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [Description("Determines whether PlotLineColorGenerator is enabled or disabled.")]
        [RefreshProperties(RefreshProperties.Repaint)]                                
        public virtual bool UseColorGenerator
		{
			get
			{
                ThrowExceptionIfDisposed();
				return ScatterGraphManager.UseColorGenerator;
			}
			set
			{
                ThrowExceptionIfDisposed();
                ScatterGraphManager.UseColorGenerator = value;
			}
        }
        private bool ShouldSerializeUseColorGenerator()
        {
            return ScatterGraphManager.ShouldSerializeValue(GraphManager.PropertyUseColorGenerator);
        }

        private void ResetUseColorGenerator()
        {
            ScatterGraphManager.ResetValue(GraphManager.PropertyUseColorGenerator);
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DataOrientation DefaultDataOrientation
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ScatterGraphManager.DefaultDataOrientation;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // The same enum check is used by the plotting overloads. It rejects undefined
                // values, such as a cast integer, before they reach the manager.
                if (!Enum.IsDefined(typeof(DataOrientation), value))
                {
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(DataOrientation));
                }
                ScatterGraphManager.DefaultDataOrientation = value;
            }
        }

        /// <undoc/>
        protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				lock(this)
				{
					// This check, made under the lock, keeps a second call to Dispose from
					// removing handlers and disposing plots again. base.Dispose still runs on
					// every call.
					if(!IsDisposed)
					{
                        // The manager is flagged as disposing before handlers are removed and
                        // plots are disposed, so it can tell this teardown apart from ordinary
                        // changes.
                        ScatterGraphManager.IsControlDisposing = true;
                        // A new delegate is built for each removal. This works because delegates
                        // compare equal by target and method, so these match the ones added in the
                        // constructor.
                        PropertyChangedEvents.RemoveHandler(XYGraphManager.PropertyDefaultDataOrientation, new PropertyChangedNotificationHandler(OnDefaultDataOrientationChanged));
                        PropertyChangedEvents.RemoveHandler(GraphManager.PropertyUseColorGenerator, new PropertyChangedNotificationHandler(OnUseColorGeneratorChanged));
                        PropertyChangedEvents.RemoveHandler(GraphManager.PropertyPlotLineColorGenerator, new PropertyChangedNotificationHandler(OnPlotLineColorGeneratorChanged));



                        // Plots are disposed from the last index down to the first. If disposing a
                        // plot removes it from the collection, the indices still to be visited
                        // stay valid.
                        for (int i = plotCollection.Count - 1; i >= 0; --i)
                        {
                            plotCollection[i].Dispose();
                        }
					}
				}
			}
			base.Dispose(disposing);
		}


        internal override ControlBaseManager CreateManager()
        {
            return new Restricted.ScatterGraphManager(new WindowsFormsControlBroker(this));
        }

        /// <summary>
        /// Gives the base class the public collection, so shared graph logic works on the same
        /// plots.
        /// </summary>
        internal override IList GetPlotCollectionInternal()
        {
            return Plots;
        }


        /// <summary>
        /// Raises the <see cref="E:PlotLineColorGeneratorChanged" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
        protected virtual void OnPlotLineColorGeneratorChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();
            // The new generator is pushed to the plot collection before listeners are told.
            // Handlers of the public event therefore see plots that already use it.
            Plots.PlotLineColorGenerator = PlotLineColorGenerator;
            RaiseEvent(e, GraphManager.PropertyPlotLineColorGenerator);
        }

        /// <summary>
		/// Raises the <see cref="E:UseColorGeneratorChanged" /> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
		protected virtual void OnUseColorGeneratorChanged(EventArgs e)
		{
            ThrowExceptionIfDisposed();
			// The collection is updated first for the same reason: listeners then see plots that
			// match the new setting.
			Plots.UseColorGenerator = UseColorGenerator;
			RaiseEvent(e, GraphManager.PropertyUseColorGenerator);
		}

		/// <summary>
		/// Occurs when the PlotLineColorGenerator property is changed.
		/// </summary>
		[Category("Property Changed")] 
		[Description("Occurs when the PlotLineColorGenerator property is changed.")]
        public event EventHandler PlotLineColorGeneratorChanged
        {
			add
			{
                AddEventHandler(GraphManager.PropertyPlotLineColorGenerator, value);
			}
			remove
			{
                RemoveEventHandler(GraphManager.PropertyPlotLineColorGenerator, value);
			}
        }
		/// <summary>
		/// Occurs when the UseColorGenerator property is changed.
		/// </summary>
		[Category("Property Changed")] 
		[Description("Occurs when the UseColorGenerator property is changed.")]
		public event EventHandler UseColorGeneratorChanged
		{
			add
			{
				AddEventHandler(GraphManager.PropertyUseColorGenerator, value);
			}
			remove
			{
				RemoveEventHandler(GraphManager.PropertyUseColorGenerator, value);
			}
		}



        /// <summary>
        /// Plots multiple sets of y-axis data against the x-axis data and appends the plotted data to the plot's internal buffer.
        /// </summary>
        /// <param name="xData">Specifies the x-axis data to plot against each set of y-axis data.</param>
        /// <param name="yData">Specifies the multiple sets of y-axis data to plot against the x-axis data.</param>
        public void PlotXYAppendMultiple(double[] xData, double[,] yData)
        {
            // Uses the graph's current DefaultDataOrientation, read at the moment of the call.
            PlotXYAppendMultiple(xData, yData, DefaultDataOrientation);
        }


        /// <summary>
        /// Plots multiple sets of y-axis data against the x-axis data and appends the plotted data to the plot's internal buffer.
        /// </summary>
        /// <param name="xData">Specifies the x-axis data to plot against each set of y-axis data.</param>
        /// <param name="yData">Specifies the multiple sets of y-axis data to plot against the x-axis data.</param>
        /// <param name="orientation">Specifies the arrangement of the plot data in the <paramref name="yData"/>.</param>
        public void PlotXYAppendMultiple(double[] xData, double[,] yData, DataOrientation orientation)
        {
            ThrowExceptionIfDisposed();
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            // All argument checks run before EnsurePlots. Bad input therefore never adds plots or
            // axes as a side effect.
            if (!Enum.IsDefined(typeof(DataOrientation), orientation))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("orientation", (int)orientation, typeof(DataOrientation));
            }
            // Plots are created before the manager receives the data, so every row or column of
            // yData has a plot to go to. The count comes from the dimension that the orientation
            // selects.
            EnsurePlots(XYGraphManager.GetLength(yData, orientation));
            ScatterGraphManager.PlotXYAppendMultiple(xData, yData, orientation);
        }


        /// <summary>
        /// Plots multiple stes of x-axis data against the y-axis data and appends the plotted data to the plot's internal buffer.
        /// </summary>
        /// <param name="yData">Specifies the y-axis data to plot against each set of x-axis data.</param>
        /// <param name="xData">Specifies the multiple sets of x-axis data to plot against the y-axis data.</param>
        public void PlotYXAppendMultiple(double[] yData, double[,] xData)
        {
            PlotYXAppendMultiple(yData, xData, DefaultDataOrientation);
        }


        /// <summary>
        /// Plots multiple stes of x-axis data against the y-axis data and appends the plotted data to the plot's internal buffer.
        /// </summary>
        /// <param name="yData">Specifies the y-axis data to plot against each set of x-axis data.</param>
        /// <param name="xData">Specifies the multiple sets of x-axis data to plot against the y-axis data.</param>
        /// <param name="orientation">Specifies the arrangement of the plot data in the <paramref name="xData"/>.</param>
        public void PlotYXAppendMultiple(double[] yData, double[,] xData, DataOrientation orientation)
        {
            ThrowExceptionIfDisposed();
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            if (!Enum.IsDefined(typeof(DataOrientation), orientation))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("orientation", (int)orientation, typeof(DataOrientation));
            }
            // Here the count of data sets is taken from xData, because in the YX form the
            // two-dimensional array holds the x values.
            EnsurePlots(XYGraphManager.GetLength(xData, orientation));
            ScatterGraphManager.PlotYXAppendMultiple(yData, xData, orientation);
        }


        /// <summary>
        /// Plots multiple sets of y-axis data against the x-axis data.
        /// </summary>
        /// <param name="xData">Specifies the x-axis data to plot agains each set of y-axis data.</param>
        /// <param name="yData">Specifies the multiple sets of y-axis data to plot against the x-axis data.</param>
        public void PlotXYMultiple(double[] xData, double[,] yData)
        {
            PlotXYMultiple(xData, yData, DefaultDataOrientation);
        }



        /// <summary>
        /// Plots multiple sets of y-axis data against the x-axis data.
        /// </summary>
        /// <param name="xData">Specifies the x-axis data to plot agains each set of y-axis data.</param>
        /// <param name="yData">Specifies the multiple sets of y-axis data to plot against the x-axis data.</param>
        /// <param name="orientation">Specifies the arrangement of the plot data in the <paramref name="yData"/>.</param>
        public void PlotXYMultiple(double[] xData, double[,] yData, DataOrientation orientation)
        {
            ThrowExceptionIfDisposed();
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            if (!Enum.IsDefined(typeof(DataOrientation), orientation))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("orientation", (int)orientation, typeof(DataOrientation));
            }
            EnsurePlots(XYGraphManager.GetLength(yData, orientation));
            ScatterGraphManager.PlotXYMultiple(xData, yData, orientation);
        }


        /// <summary>
        /// Plots multiple sets of x-axis data against the y-axis data.
        /// </summary>
        /// <param name="yData">Specifies the y-axis data to plot agains each set of x-axis data.</param>
        /// <param name="xData">Specifies the multiple sets of x-axis data to plot against the y-axis data.</param>
        public void PlotYXMultiple(double[] yData, double[,] xData)
        {
            PlotYXMultiple(yData, xData, DefaultDataOrientation);
        }




        /// <summary>
        /// Plots multiple sets of x-axis data against the y-axis data.
        /// </summary>
        /// <param name="yData">Specifies the y-axis data to plot agains each set of x-axis data.</param>
        /// <param name="xData">Specifies the multiple sets of x-axis data to plot against the y-axis data.</param>
        /// <param name="orientation">Specifies the arrangement of the plot data in the <paramref name="xData"/>.</param>
        public void PlotYXMultiple(double[] yData, double[,] xData, DataOrientation orientation)
        {
            ThrowExceptionIfDisposed();
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            if (!Enum.IsDefined(typeof(DataOrientation), orientation))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("orientation", (int)orientation, typeof(DataOrientation));
            }
            EnsurePlots(XYGraphManager.GetLength(xData, orientation));
            ScatterGraphManager.PlotYXMultiple(yData, xData, orientation);
        }


        /// <summary>
		/// Plots a single value on sets of x-y coordinates.
		/// </summary>
		/// <remarks>
		/// <para>PlotXYAppend is the recommended method for updating a graph in a loop, because it frequently produces a faster display update than by calling PlotXY.</para>
		/// <para>Unlike PlotXY, calling the PlotXYAppend method changes the state of the control's plot buffer and, when the <see cref="Buffered"/> property is true, the buffer size.</para>
		/// </remarks>
		/// <param name="xData">Specifies the x-axis value to plot.</param>
		/// <param name="yData">Specifies the y-axis value to plot.</param>
		public void PlotXYAppend(double xData, double yData)
		{
            ThrowExceptionIfDisposed();
			// Only the default plot receives single-set data. Any other plots already on the graph
			// are left unchanged.
			EnsurePlots(1);
			Plots[XYGraph.DefaultPlot].PlotXYAppend(xData, yData);
		}

		/// <summary>
		/// Plots sets of y-axis against corresponding sets of x-axis data points and appends the plotted data to the plot's internal buffer.
		/// </summary>
		/// <param name="xData">Specifies the x-axis data points to plot against the y-axis data points.</param>
		/// <param name="yData">Specifies the y-axis data points to plot against the x-axis data points.</param>
		public void PlotXYAppend(double[] xData, double[] yData)
		{
            ThrowExceptionIfDisposed();
			EnsurePlots(1);
			// Null or mismatched arrays are not checked here; the plot's own method handles them.
			// EnsurePlots runs first, so a plot may be added even if that call then throws.
			Plots[XYGraph.DefaultPlot].PlotXYAppend(xData, yData);
		}

		/// <summary>
		/// Plots sets of y-axis against corresponding sets of x-axis data points and appends the plotted data to the plot's internal buffer.
		/// </summary>
		/// <param name="xData">Specifies the x-axis data points to plot against the y-axis data points.</param>
		/// <param name="yData">Specifies the y-axis data points to plot against the x-axis data points.</param>
		/// <param name="startIndex">Specifies the starting index of the x-axis and y-axis arrays from which to retrieve data.</param>
		/// <param name="length">Specifies the number of data points to plot from the xData and yData arrays.</param>
		public void PlotXYAppend(double[] xData, double[] yData, int startIndex, int length)
		{
            ThrowExceptionIfDisposed();
			EnsurePlots(1);
			// The start index and length are passed to the plot without checks. Range errors come
			// from the plot, after EnsurePlots has run.
			Plots[XYGraph.DefaultPlot].PlotXYAppend(xData, yData, startIndex, length);
		}

		/// <summary>
		/// Plots a single (x,y) pair
		/// </summary>
		/// <remarks>
		/// <para>PlotXYAppend is the recommended method for updating a graph in a loop, because it frequently produces a faster display update than by calling PlotXY.</para>
		/// </remarks>
		/// <param name="xData">Specifies the x-axis value to plot.</param>
		/// <param name="yData">Specifies the y-axis value to plot.</param>
		public void PlotXY(double xData, double yData)
		{
            ThrowExceptionIfDisposed();
			EnsurePlots(1);
			// Unlike PlotXYAppend, this replaces what the default plot shows rather than adding to
			// its buffer.
			Plots[XYGraph.DefaultPlot].PlotXY(xData, yData);
		}

		/// <summary>
		/// Plots sets of y-axis data against the x-axis data.
		/// </summary>
		/// <param name="xData">Specifies the x-axis data to plot against the y-axis data.</param>
		/// <param name="yData">Specifies the y-axis data to plot against the x-axis data.</param>
		public void PlotXY(double[] xData, double[] yData)
		{
            ThrowExceptionIfDisposed();
			EnsurePlots(1);
			Plots[XYGraph.DefaultPlot].PlotXY(xData, yData);
		}

		/// <summary>
		/// Plots sets of y-axis data against corresponding sets of x-axis data points.
		/// </summary>
		/// <param name="xData">Specifies the x-axis data points to plot against the y-axis data points.</param>
		/// <param name="yData">Specifies the y-axis data points to plot against the x-axis data points.</param>
		/// <param name="startIndex">Specifies the starting index of the x-axis and y-axis arrays from which to retrieve data.</param>
		/// <param name="length">Specifies the number of data points to plot from the xData and yData arrays.</param>
		public void PlotXY(double[] xData, double[] yData, int startIndex, int length)
		{
            ThrowExceptionIfDisposed();
			EnsurePlots(1);
			Plots[XYGraph.DefaultPlot].PlotXY(xData, yData, startIndex, length);
		}

        /// <summary>
		/// Occurs when the <see cref="DefaultDataOrientation"/> property is changed.
		/// </summary>
        [Browsable(false)]
		public event EventHandler DefaultDataOrientationChanged
		{
			add
			{
                AddEventHandler(XYGraphManager.PropertyDefaultDataOrientation, value);
			}
			remove
			{
                RemoveEventHandler(XYGraphManager.PropertyDefaultDataOrientation, value);
			}
		}
        /// <summary>
		/// Raises the <see cref="E:DefaultDataOrientationChanged" /> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
		protected virtual void OnDefaultDataOrientationChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseEvent(e, XYGraphManager.PropertyDefaultDataOrientation);
        }

		/// <summary>
		/// Grows the plot collection to at least the given count and never removes plots. One x
		/// axis and one y axis are created first, so each new plot can be bound to the default
		/// axes. With three plots already present, a request for 2 adds nothing, and a request for
		/// 5 adds two plots.
		/// </summary>
		private void EnsurePlots(int number)
		{			
			EnsureXAxisCount(1);
			EnsureYAxisCount(1);

			// When number equals the count, the loop body never runs. The outer test only skips
			// the loop once number is smaller than the count, so it changes no outcome.
			if (number >= Plots.Count)
			{
				for (int i = Plots.Count; i < number; ++i)
				{
					ScatterPlot scatterPlot = new ScatterPlot();
					scatterPlot.XAxis = XAxes[XYGraph.DefaultXAxis];
					scatterPlot.YAxis = YAxes[XYGraph.DefaultYAxis];
					Plots.Add(scatterPlot);
				}
			}
		}
	}
}
