using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Web.UI;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WebForms.Internal;

namespace NationalInstruments.UI.WebForms
{
	/// <summary>
	/// The class for Measurement Studio Web Forms graphs that accept ComplexDouble data values.
	/// </summary>
	[ToolboxItem("NationalInstruments.UI.Internal.Design.WebForms.WebFormsToolboxItem, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
	[DefaultProperty("Plots")]
	[DefaultEvent("PlotDataChanged")]
	[Description("The class for Measurement Studio Web Forms graphs that accept ComplexDouble data values.")]
	[Designer("NationalInstruments.UI.Internal.Design.WebForms.ComplexGraphDesigner, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
	[LicenseProvider(typeof(WebFormsLicenseProvider))]
	public partial class ComplexGraph : Graph, IComplexGraph
	{
		
		#region Constructor
		/// <summary>
		/// Constructs a new instance of this class.
		/// </summary>
		public ComplexGraph()
		{
			// The license is checked before any state is built, so an unlicensed use fails before
			// the manager or any collection exists; the returned license is only needed for the
			// check and is disposed at once.
			LicenseManager.Validate(typeof(ComplexGraph), this).Dispose();

			// The interaction mode starts at None, the same value ShouldSerializeInteractionMode
			// compares against, so a new graph persists no interaction mode.
			interactionMode = DefaultInteractionMode;
		    // Each public collection wraps a collection owned by the manager, so items added here
		    // and items the manager creates during view state loading are the same objects.
		    xAxes = new ComplexXAxisCollection(ComplexGraphManager.XInnerAxisElementCollection);
		    yAxes = new ComplexYAxisCollection(ComplexGraphManager.YInnerAxisElementCollection);
			plots = new ComplexPlotCollection(ComplexGraphManager.Plots);
			// The plots collection gets the manager's color generator but starts with
			// UseColorGenerator false, so new plots keep their own line color until the page turns
			// the generator on.
			plots.PlotLineColorGenerator = PlotLineColorGenerator;
			plots.UseColorGenerator = false;
			cursors = new ComplexCursorCollection(ComplexGraphManager.Cursors);
			annotations = new ComplexAnnotationCollection(ComplexGraphManager.Annotations);

			// Every manager event is forwarded to a typed public event; each subscription here has
			// a matching removal in Dispose, and adding a handler means adding its removal there
			// as well.
			ComplexGraphManager.XAxesChanged += OnXAxesChangedInternal;
			ComplexGraphManager.YAxesChanged += OnYAxesChangedInternal;
			ComplexGraphManager.XAxisRangeChanged += OnXAxisRangeChangedInternal;
			ComplexGraphManager.YAxisRangeChanged += OnYAxisRangeChangedInternal;
			ComplexGraphManager.AfterDrawCursor += OnAfterDrawCursor;
			ComplexGraphManager.BeforeDrawCursor += OnBeforeDrawCursor;
			ComplexGraphManager.CursorsChanged += OnCursorsChangedInternal;
			ComplexGraphManager.BeforeDrawPlot += OnBeforeDrawPlot;
			ComplexGraphManager.AfterDrawPlot += OnAfterDrawPlot;
			ComplexGraphManager.PlotDataChanged += OnPlotDataChangedInternal;
			ComplexGraphManager.AnnotationsChanged += OnAnnotationsChangedInternal;
			ComplexGraphManager.BeforeDrawPointAnnotation += OnBeforeDrawPointAnnotation;
			ComplexGraphManager.AfterDrawPointAnnotation += OnAfterDrawPointAnnotation;
			ComplexGraphManager.BeforeDrawRangeAnnotation += OnBeforeDrawRangeAnnotation;
			ComplexGraphManager.AfterDrawRangeAnnotation += OnAfterDrawRangeAnnotation;
			ComplexGraphManager.BeforeDrawMagnitudeCircleAnnotation += OnBeforeDrawMagnitudeCircleAnnotation;
			ComplexGraphManager.AfterDrawMagnitudeCircleAnnotation += OnAfterDrawMagnitudeCircleAnnotation;
			ComplexGraphManager.BeforeDrawMagnitudePhaseRangeAnnotation += OnBeforeDrawMagnitudePhaseRangeAnnotation;
			ComplexGraphManager.AfterDrawMagnitudePhaseRangeAnnotation += OnAfterDrawMagnitudePhaseRangeAnnotation;
		}

		#endregion Constructor

		#region DynamicWebImage overrides

		/// <summary>
		/// Returns a service object.
		/// </summary>
		/// <param name="serviceType">A Type that identifies the type of service object to retrieve.</param>
		/// <returns>The service object.</returns>
		protected override object GetService(Type serviceType)
		{
			// Only the legend provider service is answered here, with a new provider built on each
			// request; every other service type goes to the base control.
			object service = null;

			if(serviceType == typeof(ILegendItemSourceProvider))
			{
				service = new ComplexLegendItemSourceProvider(this);
			}
			else
			{
				service = base.GetService(serviceType);
			}

			return service;
		}

		/// <summary>
		/// Creates the manager of this graph.
		/// </summary>
		/// <returns>ControlBaseManager</returns>
		internal override ControlBaseManager CreateManager()
		{
			// Creating a manager on a disposed graph would leave an orphan manager, so the
			// disposed check comes first.
			ThrowExceptionIfDisposed();
			return new ComplexGraphManager((ControlBroker)Broker);
		}

		#endregion DynamicWebImage overrides

		#region Fields
		ComplexGraphWebInteractionModes interactionMode;

		ComplexPlotCollection plots;
		ComplexXAxisCollection xAxes;
		ComplexYAxisCollection yAxes;
		ComplexCursorCollection cursors;
		ComplexAnnotationCollection annotations;

		/// <summary>
		/// Makes sure at least count plots exist, first making sure the default x and y axes exist
		/// so that each new plot can be bound to axis 0. A count at or below the current plot count
		/// adds nothing and never removes plots.
		/// </summary>
		private void SetPlotsInternal(int count)
		{
			EnsureXAxes(1);
			EnsureYAxes(1);

			if(count >= Plots.Count)
			{
				for(int i = Plots.Count; i < count; i++)
				{
					ComplexPlot newPlot = new ComplexPlot();
					newPlot.XAxis = XAxes[DefaultXAxis];
					newPlot.YAxis = YAxes[DefaultYAxis];
					Plots.Add(newPlot);
				}
			}
		}
		
		/// <summary>
		/// Grows the x axis collection up to count axes; it never shrinks it, and a count of zero
		/// or a negative count does nothing.
		/// </summary>
		internal void EnsureXAxes(int count)
		{
			if(count >= XAxes.Count)
			{
				for(int i = XAxes.Count; i < count; i++)
				{
					var xAxis = new ComplexXAxis();
					XAxes.Add(xAxis);
				}
			}
		}
		
		/// <summary>
		/// Grows the y axis collection up to count axes; it never shrinks it, and a count of zero
		/// or a negative count does nothing.
		/// </summary>
		internal void EnsureYAxes(int count)
		{
            if (count >= YAxes.Count)
			{
                for (int i = YAxes.Count; i < count; i++)
				{
					var yAxis = new ComplexYAxis();
					YAxes.Add(yAxis);
				}
			}
		}

	    #endregion Fields

		#region Properties

		#region Complex graph data
		/// <summary>
		/// The collection of plots on the graph.
		/// </summary>
		[MergableProperty(false)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Themeable(false)]
		[Category("Graph")]
		[Description("The collection of plots on the graph.")]
		public ComplexPlotCollection Plots
		{
			get
			{
				ThrowExceptionIfDisposed();
				return plots;
			}
		}

		/// <summary>
		/// The ColorGenerator used to assign different colors to plots.
		/// </summary>
		/// <remarks>
		/// Setting this property also sets the PlotLineColorGenerator of the plots collection.
		/// </remarks>
		[Category("Appearance")]
		[Editor("NationalInstruments.UI.Internal.Design.ColorGeneratorEditor, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298", typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter("NationalInstruments.UI.Converters.ColorGeneratorConverter, NationalInstruments.UI, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
		[Description("The ColorGenerator that assigns different colors to plots.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public virtual ColorGenerator PlotLineColorGenerator
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ComplexGraphManager.PlotLineColorGenerator;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// The generator is pushed to the plots only when it changes, so setting the same
				// generator again does not touch the plots.
				if (ComplexGraphManager.PlotLineColorGenerator != value)
				{
					ComplexGraphManager.PlotLineColorGenerator = value;
					SetPlotLineColorGenerator(value);
				}
			}
		}

		/// <summary>
		/// Keeps the plots collection's generator in step with the value stored by the manager,
		/// which the getter reads.
		/// </summary>
		internal void SetPlotLineColorGenerator(ColorGenerator newSetting)
		{
			Plots.PlotLineColorGenerator = newSetting;
		}

		private bool ShouldSerializePlotLineColorGenerator()
		{
			return ComplexGraphManager.ShouldSerializeValue(GraphManager.PropertyPlotLineColorGenerator);
		}

		private void ResetPlotLineColorGenerator()
		{
			ComplexGraphManager.ResetValue(GraphManager.PropertyPlotLineColorGenerator);
		}

		/// <summary>
		/// Determines whether PlotLineColorGenerator is enabled or disabled.
		/// </summary>
		/// <remarks>
		/// Setting this property also sets the UseColorGenerator property of the plots collection.
		/// </remarks>
		[Category("Appearance")]
		[Description("Determines whether PlotLineColorGenerator is enabled or disabled.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public virtual bool UseColorGenerator
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ComplexGraphManager.UseColorGenerator;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// As with the generator, the plots collection is updated only on an actual change,
				// and the manager holds the value the getter returns.
				if (value != ComplexGraphManager.UseColorGenerator)
				{
					ComplexGraphManager.UseColorGenerator = value;
					SetUseColorGenerator(value);
				}
			}
		}

		internal void SetUseColorGenerator(bool newSetting)
		{
			Plots.UseColorGenerator = newSetting;
		}

		private bool ShouldSerializeUseColorGenerator()
		{
			return ComplexGraphManager.ShouldSerializeValue(GraphManager.PropertyUseColorGenerator);
		}

		private void ResetUseColorGenerator()
		{
			ComplexGraphManager.ResetValue(GraphManager.PropertyUseColorGenerator);
		}

		#endregion Complex graph data

		#region Graph axes
		/// <summary>
		/// The collection of x axes on the graph.
		/// </summary>
		[MergableProperty(false)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Themeable(false)]
		[Category("Graph")]
		[Description("The collection of x axes on the graph.")]
		public ComplexXAxisCollection XAxes
		{
			get
			{
				ThrowExceptionIfDisposed();
				return xAxes;
			}
		}

		/// <summary>
		/// The collection of y axes on the graph.
		/// </summary>
		[MergableProperty(false)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Themeable(false)]
		[Category("Graph")]
		[Description("The collection of y axes on the graph.")]
		public ComplexYAxisCollection YAxes
		{
			get
			{
				ThrowExceptionIfDisposed();
				return yAxes;
			}
		}
		#endregion Graph axes


		/// <summary>
		/// The collection of plot area cursors on the graph.
		/// </summary>
		[MergableProperty(false)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Themeable(false)]
		[Category("Graph")]
		[Description("The collection of plot area cursors on the graph.")]
		public ComplexCursorCollection Cursors
		{
			get
			{
				ThrowExceptionIfDisposed();
				return cursors;
			}
		}

		/// <summary>
		/// The collection of annotations on the graph.
		/// </summary>
		[MergableProperty(false)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Themeable(false)]
		[Category("Graph")]
		[Description("The collection of annotations on the graph.")]
		public ComplexAnnotationCollection Annotations
		{
			get
			{
				ThrowExceptionIfDisposed();
				return annotations;
			}
		}

		/// <summary>
		/// The user interactions that are supported by the graph.
		/// </summary>
		/// <remarks>
		/// ZoomAroundPoint and PlotAreaClick cannot be set at the same time.
		/// </remarks>
		[Category("Behavior")]
		[Description("The user interactions that are supported by the graph.")]
		[Themeable(false)]
		public ComplexGraphWebInteractionModes InteractionMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return interactionMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Validate value
				if (((value & ComplexGraphWebInteractionModes.PlotAreaClick) != ComplexGraphWebInteractionModes.None)
					&& ((value & ComplexGraphWebInteractionModes.ZoomAroundPoint) != ComplexGraphWebInteractionModes.None))
				{
					throw Internal.ExceptionBuilder.InteractionModeCannotBeZoomAroundPointAndPlotAreaClick("value");
				}

				if (interactionMode != value)
				{
					interactionMode = value;

					// The graph-level mode is set with a cast, which relies on the complex mode
					// flags sharing their bit values with GraphWebInteractionModes.
					SetInteractionMode((GraphWebInteractionModes)interactionMode);
				}
			}
		}

		private bool ShouldSerializeInteractionMode()
		{ 
			return (DefaultInteractionMode != InteractionMode);
		}

		private void ResetInteractionMode()
		{
			InteractionMode = DefaultInteractionMode;
		}

		#region non-browsable Properties (Internal)

		/// <summary>
		/// Plotting methods without a plot argument always work on plot 0.
		/// </summary>
		static internal int DefaultPlot
		{
			get 
			{	
				return 0;
			}
		}
		
		/// <summary>
		/// New plots created by SetPlotsInternal are bound to x axis 0.
		/// </summary>
		static internal int DefaultXAxis
		{
			get 
			{	
				return 0;
			}
		}

		/// <summary>
		/// New plots created by SetPlotsInternal are bound to y axis 0.
		/// </summary>
		static internal int DefaultYAxis
		{
			get 
			{	
				return 0;
			}
		}		

		#endregion non-browsable Properties (Internal)
		#endregion Properties

		#region Methods

		/// <summary>Releases the unmanaged resources used by the control and its child controls and optionally releases the managed resources.</summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			//If disposing equals true, dispose all managed
			// and unmanaged resources.
			if (disposing)
			{
				// The lock and the IsDisposed check make the cleanup run at most once, even when
				// Dispose is called twice or from two threads.
				lock(this)
				{
					if(!IsDisposed)
					{
						// Handlers are detached before the children are disposed, so disposing a
						// child cannot raise an event back into this graph while it is being torn
						// down.
						ComplexGraphManager.XAxesChanged -= OnXAxesChangedInternal;
						ComplexGraphManager.YAxesChanged -= OnYAxesChangedInternal;
						ComplexGraphManager.XAxisRangeChanged -= OnXAxisRangeChangedInternal;
						ComplexGraphManager.YAxisRangeChanged -= OnYAxisRangeChangedInternal;
						ComplexGraphManager.BeforeDrawPlot -= OnBeforeDrawPlot;
						ComplexGraphManager.AfterDrawPlot -= OnAfterDrawPlot;
						ComplexGraphManager.PlotDataChanged -= OnPlotDataChangedInternal;
						ComplexGraphManager.AfterDrawCursor -= OnAfterDrawCursor;
						ComplexGraphManager.BeforeDrawCursor -= OnBeforeDrawCursor;
						ComplexGraphManager.CursorsChanged -= OnCursorsChangedInternal;
						ComplexGraphManager.AnnotationsChanged -= OnAnnotationsChangedInternal;
						ComplexGraphManager.BeforeDrawPointAnnotation -= OnBeforeDrawPointAnnotation;
						ComplexGraphManager.AfterDrawPointAnnotation -= OnAfterDrawPointAnnotation;
						ComplexGraphManager.BeforeDrawRangeAnnotation -= OnBeforeDrawRangeAnnotation;
						ComplexGraphManager.AfterDrawRangeAnnotation -= OnAfterDrawRangeAnnotation;
						ComplexGraphManager.BeforeDrawMagnitudeCircleAnnotation -= OnBeforeDrawMagnitudeCircleAnnotation;
						ComplexGraphManager.AfterDrawMagnitudeCircleAnnotation -= OnAfterDrawMagnitudeCircleAnnotation;
						ComplexGraphManager.BeforeDrawMagnitudePhaseRangeAnnotation -= OnBeforeDrawMagnitudePhaseRangeAnnotation;
						ComplexGraphManager.AfterDrawMagnitudePhaseRangeAnnotation -= OnAfterDrawMagnitudePhaseRangeAnnotation;

						// Each collection is walked from the end, so the loop stays correct if
						// disposing an item removes it from its collection.
						for(int i = plots.Count - 1; i >= 0; i--)
						{
							plots[i].Dispose();
						}

						for(int i = xAxes.Count - 1; i >= 0; i--)
						{
							xAxes[i].Dispose();
						}

						for(int i = yAxes.Count - 1; i >= 0; i--)
						{
							yAxes[i].Dispose();
						}

						for(int i = cursors.Count - 1; i >= 0; i--)
						{
							cursors[i].Dispose();
						}

						for(int i = annotations.Count - 1; i >= 0; i--)
						{
							annotations[i].Dispose();
						}
					}
				}
			}
			// The base class is disposed last, and on every path, so the manager still exists
			// while the handlers above are detached.
			base.Dispose (disposing);
		}

		private ComplexGraphManager ComplexGraphManager
		{
			get
			{
				// This is null if the manager is not a ComplexGraphManager; CreateManager always
				// builds one.
				return Manager as ComplexGraphManager;
			}
		}

		/// <summary>
		/// Exposes the collection of plots via a non-generic interface used internally.
		/// </summary>
		/// <returns>An IList representing the plots.</returns>
		internal override IList GetPlotCollectionInternal()
		{
			return Plots;
		}

		#region Plotting methods

		/// <summary>
		/// Appends a ComplexDouble data value to the data of the default plot.
		/// </summary>
		/// <param name="complexData">The ComplexDouble value to append to the default plot.</param>
		public void PlotComplexAppend(NationalInstruments.ComplexDouble complexData)
		{			
			ThrowExceptionIfDisposed();
		
			// The default plot, and its default axes, are created on first use, so plotting works
			// on a graph that has no plots yet.
			SetPlotsInternal(DefaultPlot + 1);
			plots[DefaultPlot].PlotComplexAppend(complexData);
		}

		/// <summary>
		/// Appends an array of ComplexDouble data values to the data of the default plot.
		/// </summary>
		/// <param name="complexData">The array of ComplexDouble data to append to the default plot.</param>
		public void PlotComplexAppend(NationalInstruments.ComplexDouble[] complexData)
		{
			ThrowExceptionIfDisposed();

			SetPlotsInternal(DefaultPlot + 1);
			plots[DefaultPlot].PlotComplexAppend(complexData);
		}

		/// <summary>
		/// Appends a subset of an array of ComplexDouble data values to the data of the default plot.
		/// </summary>
		/// <param name="complexData">The array of ComplexDouble data to append to the default plot.</param>
		/// <param name="startIndex">The index to start appending at.</param>
		/// <param name="length">The number of data points to append.</param>
		public void PlotComplexAppend(NationalInstruments.ComplexDouble[] complexData, int startIndex, int length)
		{
			ThrowExceptionIfDisposed();

			SetPlotsInternal(DefaultPlot + 1);
			plots[DefaultPlot].PlotComplexAppend(complexData, startIndex, length);
		}

		/// <summary>
		/// Plots a ComplexDouble data value on the default plot, replacing the existing data.
		/// </summary>
		/// <param name="complexData">The ComplexDouble value to plot on the default plot.</param>
		public void PlotComplex(NationalInstruments.ComplexDouble complexData)
		{
			ThrowExceptionIfDisposed();

			SetPlotsInternal(DefaultPlot + 1);
			plots[DefaultPlot].PlotComplex(complexData);
		}

		/// <summary>
		/// Plots an array of ComplexDouble data values on the default plot, replacing the existing data.
		/// </summary>
		/// <param name="complexData">The array of ComplexDouble data to plot on the default plot</param>
		public void PlotComplex(NationalInstruments.ComplexDouble[] complexData)
		{
			ThrowExceptionIfDisposed();

			SetPlotsInternal(DefaultPlot + 1);
			plots[DefaultPlot].PlotComplex(complexData);
		}

		/// <summary>
		/// Plots a subset of an array of ComplexDouble data values on the default plot, replacing the existing data.
		/// </summary>
		/// <param name="complexData">The array of ComplexDouble data to plot on the default plot</param>
		/// <param name="startIndex">The index to start plotting at</param>
		/// <param name="length">The number of data points to plot</param>
		public void PlotComplex(NationalInstruments.ComplexDouble[] complexData, int startIndex, int length)
		{
			ThrowExceptionIfDisposed();

			SetPlotsInternal(DefaultPlot + 1);
			plots[DefaultPlot].PlotComplex(complexData, startIndex, length);
		}

		#endregion Plotting methods

		#region Zooming and drawing methods
		/// <summary>
		/// Zooms the graph around a reference point.
		/// </summary>
		/// <param name="zoomFactor">The zoom ratio. It must be greater than 0 and finite.</param>
		/// <param name="referencePlot"> The plot whose X and Y axis ranges are used as reference values.</param>
		/// <param name="complexData">The complex data point around which the zoom is focussed.</param>
		public void ZoomAroundPoint(float zoomFactor, ComplexPlot referencePlot, NationalInstruments.ComplexDouble complexData)
		{
			this.ThrowExceptionIfDisposed();

			// Zero and negative factors are rejected before the NaN and infinity check. A NaN
			// factor passes this test, because any comparison with NaN is false, and is caught by
			// the next check.
			if (zoomFactor <= 0)
			{
				throw ExceptionBuilderBase.ArgumentOutOfRange("zoomFactor");
			}

			if (float.IsNaN(zoomFactor) || float.IsNegativeInfinity(zoomFactor) || float.IsPositiveInfinity(zoomFactor))
			{
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("zoomFactor");
			}

			if (referencePlot == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("referencePlot");
			}

			// The plot's axes give the data domains for the zoom, so a plot that belongs to
			// another graph would zoom against the wrong scales.
			if (referencePlot.Owner != this)
			{
				throw Internal.ExceptionBuilder.PlotOwnerMismatch();
			}

			// The real part of the point is used as the x coordinate and the imaginary part as the
			// y coordinate.
			ComplexGraphManager.ZoomAroundPoint(zoomFactor, complexData.Real, complexData.Imaginary, 
				(referencePlot.XAxis.Element as NationalInstruments.UI.Internal.ScaleElement).DataDomain, (referencePlot.YAxis.Element as NationalInstruments.UI.Internal.ScaleElement).DataDomain, this.ComplexGraphManager.ZoomAnimation, GraphAction.ZoomAroundPoint);
		}

		/// <summary>
		/// Zooms the Graph's XY ranges to the provided complex width and height.
		/// </summary>
		/// <param name="referencePlot">The referencePlot whose axes will be zoomed in</param>
		/// <param name="complexData">The complex data to zoom to</param>
		/// <param name="width">The new width of the XY range</param>
		/// <param name="height">The new height of the XY range</param>
		public void ZoomXY(ComplexPlot referencePlot, ComplexDouble complexData, double width, double height)
		{
			ThrowExceptionIfDisposed();
			
			if(referencePlot == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("referencePlot");
			}

			if(referencePlot.Owner != this)
			{
				throw Internal.ExceptionBuilder.PlotOwnerMismatch();
			}

			// Width and height are only required to be finite; zero and negative values are passed
			// on to the manager unchecked.
			if (double.IsNaN(width) || double.IsNegativeInfinity(width) || double.IsPositiveInfinity(width))
			{
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("width");
			}

			if (double.IsNaN(height) || double.IsNegativeInfinity(height) || double.IsPositiveInfinity(height))
			{
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("height");
			}

			ComplexGraphManager.ZoomXY(referencePlot, complexData.Real, complexData.Imaginary, width, height);
		}


		/// <summary>
		/// Draws the graph's origin lines.
		/// </summary>
		/// <param name="args">
		/// A ComponentDrawArgs that contains the drawing data.
		/// </param>
		public void DrawOriginLines(ComponentDrawArgs args)
		{
			ThrowExceptionIfDisposed();

			if (args == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("args");
			}

			// The public draw arguments are wrapped in the internal type the manager works with.
			ComplexGraphManager.DrawOriginLines(new ComponentDrawArgsInternal(args));
		}

		#endregion Zooming and drawing methods

		#region Internal event handlers
		private void OnXAxesChangedInternal(object sender, System.ComponentModel.CollectionChangeEventArgs e)
		{
			// Manager events carry the internal element, so the public argument is given the
			// wrapped ComplexXAxis instead; the cast throws if the element is not a
			// ControlElement.
			OnXAxesChanged(new CollectionChangeEventArgs(e.Action, (e.Element as ControlElement).Object as ComplexXAxis));
		}

		private void OnYAxesChangedInternal(object sender, System.ComponentModel.CollectionChangeEventArgs e)
		{
			OnYAxesChanged(new CollectionChangeEventArgs(e.Action, (e.Element as ControlElement).Object as ComplexYAxis));
		}

		private void OnXAxisRangeChangedInternal(object sender, ControlElementEventArgs e)
		{
			OnXAxisRangeChanged(GenerateComplexXAxisEventArgs(e));
		}

		private static ComplexXAxisEventArgs GenerateComplexXAxisEventArgs(ControlElementEventArgs e)
		{
			// The cast assumes the manager always raises range changes with graph action
			// arguments; any other argument type throws.
			ControlElementGraphActionEventArgs args = (ControlElementGraphActionEventArgs) e;
			return new ComplexXAxisEventArgs(e.Element.Object as ComplexXAxis, args.Action);
		}

		private void OnYAxisRangeChangedInternal(object sender, ControlElementEventArgs e)
		{
			OnYAxisRangeChanged(GenerateComplexYAxisEventArgs(e));
		}

		private static ComplexYAxisEventArgs GenerateComplexYAxisEventArgs(ControlElementEventArgs e)
		{
			ControlElementGraphActionEventArgs args = (ControlElementGraphActionEventArgs) e;
			return new ComplexYAxisEventArgs(e.Element.Object as ComplexYAxis, args.Action);
		}

		private void OnPlotDataChangedInternal(object sender, ControlElementEventArgs e)
		{
			OnPlotDataChanged(GenerateComplexPlotDataChangedEventArgs(e));
		}

		private static ComplexPlotDataChangedEventArgs GenerateComplexPlotDataChangedEventArgs(ControlElementEventArgs e)
		{
			return new ComplexPlotDataChangedEventArgs(e.Element.Object as ComplexPlot);
		}

		private void OnBeforeDrawPlot(object sender, ControlElementDrawEventArgs e)
		{
			BeforeDrawComplexPlotEventArgs a = GenerateBeforeDrawComplexPlotEventArgs(e);
			OnBeforeDrawPlot(a);
			// A handler's Cancel is copied back to the manager's argument so that a cancel in user
			// code stops the drawing.
			e.Cancel = a.Cancel;
		}

		private static BeforeDrawComplexPlotEventArgs GenerateBeforeDrawComplexPlotEventArgs(ControlElementDrawEventArgs e)
		{
			return new BeforeDrawComplexPlotEventArgs (e.Element.Object as ComplexPlot, e.Graphics, e.Bounds, e.Cancel);
		}

		private void OnAfterDrawPlot(object sender, ControlElementDrawEventArgs e)
		{
			OnAfterDrawPlot(GenerateAfterDrawComplexPlotEventArgs(e));
		}

		private static AfterDrawComplexPlotEventArgs GenerateAfterDrawComplexPlotEventArgs(ControlElementDrawEventArgs e)
		{
			return new AfterDrawComplexPlotEventArgs (e.Element.Object as ComplexPlot, e.Graphics, e.Bounds);
		}

		private void OnAfterDrawCursor(object sender, ControlElementDrawEventArgs e)
		{
			ComplexCursor cursor = e.Element.Object as ComplexCursor;
			Rectangle screenCoordinates = cursor.GetBounds();
			// The cursor bounds are moved by the negative of the graphics transform offset, so
			// that they line up with the translated drawing surface. For example, with an offset
			// of (10, 5), bounds at (50, 40) become (40, 35).
			using (var transform = e.Graphics.Transform)
			{
				screenCoordinates.Offset(-(int)transform.OffsetX, -(int)transform.OffsetY);
			}

			OnAfterDrawCursor(new AfterDrawComplexCursorEventArgs(cursor, screenCoordinates, e.Graphics, e.Bounds));
		}

		private void OnBeforeDrawCursor(object sender, ControlElementDrawEventArgs e)
		{
			ComplexCursor cursor = e.Element.Object as ComplexCursor;

			Rectangle screenCoordinates = cursor.GetBounds();
			using (var transform = e.Graphics.Transform)
			{
				screenCoordinates.Offset(-(int)transform.OffsetX, -(int)transform.OffsetY);
			}
			BeforeDrawComplexCursorEventArgs args = new BeforeDrawComplexCursorEventArgs(cursor, screenCoordinates, e.Graphics, e.Bounds, e.Cancel);

			OnBeforeDrawCursor(args);
			e.Cancel = args.Cancel;
		}

		private void OnCursorsChangedInternal(object sender, System.ComponentModel.CollectionChangeEventArgs e)
		{
			OnCursorsChanged(new CollectionChangeEventArgs(e.Action, (e.Element as ControlElement).Object as ComplexCursor));
		}

		private void OnAfterDrawPointAnnotation(object sender, ControlElementDrawEventArgs e)
		{
			// The annotation draw arguments come from the element's object and build the public
			// event arguments.
			ComplexPointAnnotationDrawArgs pointAnnotationDrawArgs = e.Object as ComplexPointAnnotationDrawArgs;
			OnAfterDrawComplexPointAnnotation(pointAnnotationDrawArgs.CreateAfterDrawComplexPointAnnotationEventArgs(e));
		}

		private void OnBeforeDrawPointAnnotation(object sender, ControlElementDrawEventArgs e)
		{
			ComplexPointAnnotationDrawArgs pointAnnotationDrawArgs = e.Object as ComplexPointAnnotationDrawArgs;
			BeforeDrawComplexPointAnnotationEventArgs a = pointAnnotationDrawArgs.CreateBeforeDrawComplexPointAnnotationEventArgs(e);
			OnBeforeDrawComplexPointAnnotation(a);
			e.Cancel = a.Cancel;
		}

		private void OnAfterDrawRangeAnnotation(object sender, ControlElementDrawEventArgs e)
		{
			ComplexRangeAnnotationDrawArgs rangeAnnotationDrawArgs = e.Object as ComplexRangeAnnotationDrawArgs;
			OnAfterDrawComplexRangeAnnotation(rangeAnnotationDrawArgs.CreateAfterDrawComplexRangeAnnotationEventArgs(e));
		}

		private void OnBeforeDrawRangeAnnotation(object sender, ControlElementDrawEventArgs e)
		{
			ComplexRangeAnnotationDrawArgs rangeAnnotationDrawArgs = e.Object as ComplexRangeAnnotationDrawArgs;
			BeforeDrawComplexRangeAnnotationEventArgs a = rangeAnnotationDrawArgs.CreateBeforeDrawComplexRangeAnnotationEventArgs(e);
			OnBeforeDrawComplexRangeAnnotation(a);
			e.Cancel = a.Cancel;
		}

		private void OnAfterDrawMagnitudeCircleAnnotation(object sender, ControlElementDrawEventArgs e)
		{
			MagnitudeCircleAnnotationDrawArgs magnitudeCircleAnnotationDrawArgs = e.Object as MagnitudeCircleAnnotationDrawArgs;
			OnAfterDrawMagnitudeCircleAnnotation(magnitudeCircleAnnotationDrawArgs.CreateAfterDrawMagnitudeCircleAnnotationEventArgs(e));
		}

		private void OnBeforeDrawMagnitudeCircleAnnotation(object sender, ControlElementDrawEventArgs e)
		{
			MagnitudeCircleAnnotationDrawArgs magnitudeCircleAnnotationDrawArgs = e.Object as MagnitudeCircleAnnotationDrawArgs;
			BeforeDrawMagnitudeCircleAnnotationEventArgs a = magnitudeCircleAnnotationDrawArgs.CreateBeforeDrawMagnitudeCircleAnnotationEventArgs(e);
			OnBeforeDrawMagnitudeCircleAnnotation(a);
			e.Cancel = a.Cancel;
		}

		private void OnAfterDrawMagnitudePhaseRangeAnnotation(object sender, ControlElementDrawEventArgs e)
		{
			MagnitudePhaseRangeAnnotationDrawArgs rangeAnnotationDrawArgs = e.Object as MagnitudePhaseRangeAnnotationDrawArgs;
			OnAfterDrawMagnitudePhaseRangeAnnotation(rangeAnnotationDrawArgs.CreateAfterDrawMagnitudePhaseRangeAnnotationEventArgs(e));
		}

		private void OnBeforeDrawMagnitudePhaseRangeAnnotation(object sender, ControlElementDrawEventArgs e)
		{
			MagnitudePhaseRangeAnnotationDrawArgs rangeAnnotationDrawArgs = e.Object as MagnitudePhaseRangeAnnotationDrawArgs;
			BeforeDrawMagnitudePhaseRangeAnnotationEventArgs a = rangeAnnotationDrawArgs.CreateBeforeDrawMagnitudePhaseRangeAnnotationEventArgs(e);
			OnBeforeDrawMagnitudePhaseRangeAnnotation(a);
			e.Cancel = a.Cancel;
		}

		private void OnAnnotationsChangedInternal(object sender, System.ComponentModel.CollectionChangeEventArgs e)
		{
			OnAnnotationsChanged(new CollectionChangeEventArgs(e.Action, (e.Element as ControlElement).Object as ComplexAnnotation));
		}
		#endregion Internal event handlers

		#region Protected event methods

		#region Axes
		/// <summary>Raises the XAxesChanged event.</summary>
		/// <param name="e">A CollectionChangeEventArgs that contains the event data.</param>
		protected virtual void OnXAxesChanged(CollectionChangeEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseCollectionChanged(e, XYGraphManager.EventXAxesChanged);
		}

		/// <summary>Raises the YAxesChanged event.</summary>
		/// <param name="e">A CollectionChangeEventArgs that contains the event data.</param>
		protected virtual void OnYAxesChanged(CollectionChangeEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseCollectionChanged(e, XYGraphManager.EventYAxesChanged);
		}

		/// <summary>Raises the XAxisRangeChanged event.</summary>
		/// <param name="e">An ComplexXAxisEventArgs that contains the event data.</param>
		protected virtual void OnXAxisRangeChanged(ComplexXAxisEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseXAxisRangeEvent(e, XYGraphManager.EventXAxisRangeChanged);
		}

		/// <summary>
		/// Handlers are looked up by key in the shared Events list, which is where the add and
		/// remove accessors store them.
		/// </summary>
		internal void RaiseXAxisRangeEvent(ComplexXAxisEventArgs e, object key)
		{
			ComplexXAxisEventHandler eventHandler = Events[key] as ComplexXAxisEventHandler;
		
			if(eventHandler != null)
			{
				eventHandler(this, e);
			}
		}
		
		/// <summary>Raises the YAxisRangeChanged event.</summary>
		/// <param name="e">A ComplexYAxisEventArgs that contains the event data.</param>
		protected virtual void OnYAxisRangeChanged(ComplexYAxisEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseYAxisRangeEvent(e, XYGraphManager.EventYAxisRangeChanged);
		}

		internal void RaiseYAxisRangeEvent(ComplexYAxisEventArgs e, object key)
		{
			ComplexYAxisEventHandler eventHandler = Events[key] as ComplexYAxisEventHandler;
		
			if(eventHandler != null)
			{
				eventHandler(this, e);
			}
		}
		#endregion Axes

		#region Plots
		/// <summary>Raises the PlotDataChanged event.</summary>
		/// <param name="e">A ComplexPlotDataChangedEventArgs that contains the event data.</param>
		protected virtual void OnPlotDataChanged(ComplexPlotDataChangedEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaisePlotDataChangedEvent(e, XYGraphManager.EventPlotDataChanged);
		}

		private void RaisePlotDataChangedEvent(ComplexPlotDataChangedEventArgs e, object key)
		{
			ComplexPlotDataChangedEventHandler eventHandler = Events[key] as ComplexPlotDataChangedEventHandler;
		
			if(eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>Raises the BeforeDrawPlot event.</summary>
		/// <param name="e">A BeforeDrawComplexPlotEventArgs that contains the event data.</param>
		protected virtual void OnBeforeDrawPlot(BeforeDrawComplexPlotEventArgs e)
		{
			ThrowExceptionIfDisposed();
			BeforeDrawComplexPlotEventHandler eventHandler = Events[XYGraphManager.EventBeforeDrawPlot] as BeforeDrawComplexPlotEventHandler;
			if(eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>Raises the AfterDrawPlot event.</summary>
		/// <param name="e">An AfterDrawComplexPlotEventArgs that contains the event data.</param>
		protected virtual void OnAfterDrawPlot(AfterDrawComplexPlotEventArgs e)
		{
			ThrowExceptionIfDisposed();
			AfterDrawComplexPlotEventHandler eventHandler = Events[XYGraphManager.EventAfterDrawPlot] as AfterDrawComplexPlotEventHandler;
			if(eventHandler != null)
			{
				eventHandler(this, e);
			}
		}
		#endregion Plots

		#region Cursors
		/// <summary>Raises the AfterDrawCursor event.</summary>
		/// <param name="e">An AfterDrawComplexCursorEventArgs that contains the event data.</param>
		protected virtual void OnAfterDrawCursor(AfterDrawComplexCursorEventArgs e)		
		{
			ThrowExceptionIfDisposed();
			AfterDrawComplexCursorEventHandler eventHandler = Events[XYGraphManager.EventAfterDrawCursor] as AfterDrawComplexCursorEventHandler;
			if(eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>Raises the BeforeDrawCursor event.</summary>
		/// <param name="e">A BeforeDrawComplexCursorEventArgs that contains the event data.</param>
		protected virtual void OnBeforeDrawCursor(BeforeDrawComplexCursorEventArgs e)		
		{
			ThrowExceptionIfDisposed();
			BeforeDrawComplexCursorEventHandler eventHandler = Events[XYGraphManager.EventBeforeDrawCursor] as BeforeDrawComplexCursorEventHandler;
			if(eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>Raises the CursorsChanged event.</summary>
		/// <param name="e">A CollectionChangeEventArgs that contains the event data.</param>
		protected virtual void OnCursorsChanged(CollectionChangeEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseCollectionChanged(e, XYGraphManager.EventCursorsChanged);
		}

		#endregion Cursors

		#region Annotations
		/// <summary>Raises the AfterDrawComplexPointAnnotation event.</summary>
		/// <param name="e">An AfterDrawComplexPointAnnotationEventArgs that contains the event data.</param>
		protected virtual void OnAfterDrawComplexPointAnnotation(AfterDrawComplexPointAnnotationEventArgs e)
		{
			ThrowExceptionIfDisposed();
			AfterDrawComplexPointAnnotationEventHandler eventHandler = Events[XYGraphManager.EventAfterDrawPointAnnotation] as AfterDrawComplexPointAnnotationEventHandler;
			if(eventHandler != null)
			{
				eventHandler(this, e);
			}
		}
		
		/// <summary>Raises the BeforeDrawComplexPointAnnotation event.</summary>
		/// <param name="e">A BeforeDrawComplexPointAnnotationEventArgs that contains the event data.</param>
		protected virtual void OnBeforeDrawComplexPointAnnotation(BeforeDrawComplexPointAnnotationEventArgs e)
		{
			ThrowExceptionIfDisposed();
			BeforeDrawComplexPointAnnotationEventHandler eventHandler = Events[XYGraphManager.EventBeforeDrawPointAnnotation] as BeforeDrawComplexPointAnnotationEventHandler;
			if(eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>Raises the AfterDrawComplexRangeAnnotation event.</summary>
		/// <param name="e">An AfterDrawComplexRangeAnnotationEventArgs that contains the event data.</param>
		protected virtual void OnAfterDrawComplexRangeAnnotation(AfterDrawComplexRangeAnnotationEventArgs e)
		{
			ThrowExceptionIfDisposed();
			AfterDrawComplexRangeAnnotationEventHandler eventHandler = Events[XYGraphManager.EventAfterDrawRangeAnnotation] as AfterDrawComplexRangeAnnotationEventHandler;
			if(eventHandler != null)
			{
				eventHandler(this, e);
			}
		}
		
		/// <summary>Raises the BeforeDrawComplexRangeAnnotation event.</summary>
		/// <param name="e">A BeforeDrawComplexRangeAnnotationEventArgs that contains the event data.</param>
		protected virtual void OnBeforeDrawComplexRangeAnnotation(BeforeDrawComplexRangeAnnotationEventArgs e)
		{
			ThrowExceptionIfDisposed();
			BeforeDrawComplexRangeAnnotationEventHandler eventHandler = Events[XYGraphManager.EventBeforeDrawRangeAnnotation] as BeforeDrawComplexRangeAnnotationEventHandler;
			if(eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>Raises the AfterDrawMagnitudeCircleAnnotation event.</summary>
		/// <param name="e">An AfterDrawMagnitudeCircleAnnotationEventArgs that contains the event data.</param>
		protected virtual void OnAfterDrawMagnitudeCircleAnnotation(AfterDrawMagnitudeCircleAnnotationEventArgs e)
		{
			ThrowExceptionIfDisposed();
			// The magnitude annotation events use keys from ComplexGraphManager, because
			// XYGraphManager does not provide them.
			AfterDrawMagnitudeCircleAnnotationEventHandler eventHandler = Events[ComplexGraphManager.EventAfterDrawMagnitudeCircleAnnotation] as AfterDrawMagnitudeCircleAnnotationEventHandler;
			if(eventHandler != null)
			{
				eventHandler(this, e);
			}
		}


		/// <summary>Raises the BeforeDrawMagnitudeCircleAnnotation event.</summary>
		/// <param name="e">A BeforeDrawMagnitudeCircleAnnotationEventArgs that contains the event data.</param>
		protected virtual void OnBeforeDrawMagnitudeCircleAnnotation(BeforeDrawMagnitudeCircleAnnotationEventArgs e)
		{
			ThrowExceptionIfDisposed();
			BeforeDrawMagnitudeCircleAnnotationEventHandler eventHandler = Events[ComplexGraphManager.EventBeforeDrawMagnitudeCircleAnnotation] as BeforeDrawMagnitudeCircleAnnotationEventHandler;
			if(eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>Raises the AfterDrawMagnitudePhaseRangeAnnotation event.</summary>
		/// <param name="e">An AfterDrawMagnitudePhaseRangeAnnotationEventArgs that contains the event data.</param>
		protected virtual void OnAfterDrawMagnitudePhaseRangeAnnotation(AfterDrawMagnitudePhaseRangeAnnotationEventArgs e)
		{
			ThrowExceptionIfDisposed();
			AfterDrawMagnitudePhaseRangeAnnotationEventHandler eventHandler = Events[ComplexGraphManager.EventAfterDrawMagnitudePhaseRangeAnnotation] as AfterDrawMagnitudePhaseRangeAnnotationEventHandler;
			if(eventHandler != null)
			{
				eventHandler(this, e);
			}
		}


		/// <summary>Raises the BeforeDrawMagnitudePhaseRangeAnnotation event.</summary>
		/// <param name="e">A BeforeDrawMagnitudePhaseRangeAnnotationEventArgs that contains the event data.</param>
		protected virtual void OnBeforeDrawMagnitudePhaseRangeAnnotation(BeforeDrawMagnitudePhaseRangeAnnotationEventArgs e)
		{
			ThrowExceptionIfDisposed();
			BeforeDrawMagnitudePhaseRangeAnnotationEventHandler eventHandler = Events[ComplexGraphManager.EventBeforeDrawMagnitudePhaseRangeAnnotation] as BeforeDrawMagnitudePhaseRangeAnnotationEventHandler;
			if(eventHandler != null)
			{
				eventHandler(this, e);
			}
		}
		

		/// <summary>Raises the AnnotationsChanged event.</summary>
		/// <param name="e">A CollectionChangeEventArgs that contains the event data.</param>
		protected virtual void OnAnnotationsChanged(CollectionChangeEventArgs e)
		{
			ThrowExceptionIfDisposed();
			CollectionChangeEventHandler eventHandler = Events[XYGraphManager.EventAnnotationsChanged] as CollectionChangeEventHandler;
			if(eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		#endregion Annotations

		#endregion Protected event methods

		#region public events
		#region Axes
		/// <summary>Occurs when the content of the x axes collection changes.</summary>
		[Description("Occurs when the content of the x axes collection changes.")]
		[Category("Behavior")]
		public event CollectionChangeEventHandler XAxesChanged
		{
			add
			{
				AddEventHandler(XYGraphManager.EventXAxesChanged, value);
			}
			remove
			{
				RemoveEventHandler(XYGraphManager.EventXAxesChanged, value);
			}
		}

		/// <summary>Occurs when the content of the y axes collection changes.</summary>
		[Description("Occurs when the content of the y axes collection changes.")]
		[Category("Behavior")]
		public event CollectionChangeEventHandler YAxesChanged
		{
			add
			{
				AddEventHandler(XYGraphManager.EventYAxesChanged, value);
			}
			remove
			{
				RemoveEventHandler(XYGraphManager.EventYAxesChanged, value);
			}
		}
		#endregion Axes
		#region Plots
		/// <summary>Occurs when a new set of data is plotted on a plot that is contained in the graph plot collection.</summary>
		[Description("Occurs when a new set of data is plotted on a plot that is contained in the graph plot collection.")]
		[Category("Data")]
		public event ComplexPlotDataChangedEventHandler PlotDataChanged
		{
			add
			{
				AddEventHandler(XYGraphManager.EventPlotDataChanged, value);
			}
			remove
			{
				RemoveEventHandler(XYGraphManager.EventPlotDataChanged, value);
			}
		}

		/// <summary>Occurs before a plot is drawn.</summary>
		[Description("Occurs before a plot is drawn.")]
		[Category("Appearance")]
		public event BeforeDrawComplexPlotEventHandler BeforeDrawPlot
		{
			add
			{
				AddEventHandler(XYGraphManager.EventBeforeDrawPlot, value);
			}
			remove
			{
				RemoveEventHandler(XYGraphManager.EventBeforeDrawPlot, value);
			}
		}

		/// <summary>Occurs after a plot is drawn.</summary>
		[Description("Occurs after a plot is drawn.")]
		[Category("Appearance")]
		public event AfterDrawComplexPlotEventHandler AfterDrawPlot
		{
			add
			{
				AddEventHandler(XYGraphManager.EventAfterDrawPlot, value);
			}
			remove
			{
				RemoveEventHandler(XYGraphManager.EventAfterDrawPlot, value);
			}
		}
		#endregion Plots
		#region Scale
		/// <summary>Occurs when the range of an x-axis in the x axes collection of the graph changes.</summary>
		[Description("Occurs when the range of an x-axis in the x axes collection of the graph changes.")]
		[Category("Behavior")]
		public event ComplexXAxisEventHandler XAxisRangeChanged
		{
			add
			{
				AddEventHandler(XYGraphManager.EventXAxisRangeChanged, value);
			}
			remove
			{
				RemoveEventHandler(XYGraphManager.EventXAxisRangeChanged, value);
			}
		}

		/// <summary>Occurs when the range of a y-axis in the y axes collection of the graph changes.</summary>
		[Description("Occurs when the range of a y-axis in the y axes collection of the graph changes.")]
		[Category("Behavior")]
		public event ComplexYAxisEventHandler YAxisRangeChanged
		{
			add
			{
				AddEventHandler(XYGraphManager.EventYAxisRangeChanged, value);
			}
			remove
			{
				RemoveEventHandler(XYGraphManager.EventYAxisRangeChanged, value);
			}
		}
		#endregion Scale
		#region Cursors
		/// <summary>Occurs after a cursor is drawn.</summary>
		[Description("Occurs after a cursor is drawn.")]
		[Category("Appearance")]
		public event AfterDrawComplexCursorEventHandler AfterDrawCursor
		{
			add
			{
				AddEventHandler(XYGraphManager.EventAfterDrawCursor, value);
			}
			remove
			{
				RemoveEventHandler(XYGraphManager.EventAfterDrawCursor, value);
			}
		}
		
		/// <summary>Occurs before a cursor is drawn.</summary>
		[Description("Occurs before a cursor is drawn.")]
		[Category("Appearance")]
		public event BeforeDrawComplexCursorEventHandler BeforeDrawCursor
		{
			add
			{
				AddEventHandler(XYGraphManager.EventBeforeDrawCursor, value);
			}
			remove
			{
				RemoveEventHandler(XYGraphManager.EventBeforeDrawCursor, value);
			}
		}

		/// <summary>Occurs when the content of the cursors collection changes.</summary>
		[Description("Occurs when the content of the cursors collection changes.")]
		[Category("Behavior")]
		public event CollectionChangeEventHandler CursorsChanged
		{
			add
			{
				AddEventHandler(XYGraphManager.EventCursorsChanged, value);
			}
			remove
			{
				RemoveEventHandler(XYGraphManager.EventCursorsChanged, value);
			}
		}

		#endregion Cursors
		#region Annotations

		/// <summary>Occurs when the content of the annotations collection changes.</summary>
		[Description("Occurs when the content of the annotations collection changes.")]
		[Category("Behavior")]
		public event CollectionChangeEventHandler AnnotationsChanged
		{
			add
			{
				AddEventHandler(XYGraphManager.EventAnnotationsChanged, value);
			}
			remove
			{
				RemoveEventHandler(XYGraphManager.EventAnnotationsChanged, value);
			}
		}

		/// <summary>Occurs before a point annotation is drawn.</summary>
		[Description("Occurs before a point annotation is drawn.")]
		[Category("Appearance")]
		public event BeforeDrawComplexPointAnnotationEventHandler BeforeDrawComplexPointAnnotation
		{
			add
			{
				AddEventHandler(XYGraphManager.EventBeforeDrawPointAnnotation, value);
			}
			remove
			{
				RemoveEventHandler(XYGraphManager.EventBeforeDrawPointAnnotation, value);
			}
		}

		/// <summary>Occurs after a point annotation is drawn.</summary>
		[Description("Occurs after a point annotation is drawn.")]
		[Category("Appearance")]
		public event AfterDrawComplexPointAnnotationEventHandler AfterDrawComplexPointAnnotation
		{
			add
			{
				AddEventHandler(XYGraphManager.EventAfterDrawPointAnnotation, value);
			}
			remove
			{
				RemoveEventHandler(XYGraphManager.EventAfterDrawPointAnnotation, value);
			}
		}

		/// <summary>Occurs before a range annotation is drawn.</summary>
		[Description("Occurs before a range annotation is drawn.")]
		[Category("Appearance")]
		public event BeforeDrawComplexRangeAnnotationEventHandler BeforeDrawComplexRangeAnnotation
		{
			add
			{
				AddEventHandler(XYGraphManager.EventBeforeDrawRangeAnnotation, value);
			}
			remove
			{
				RemoveEventHandler(XYGraphManager.EventBeforeDrawRangeAnnotation, value);
			}
		}

		/// <summary>Occurs after a range annotation is drawn.</summary>
		[Description("Occurs after a magnitude circle annotation is drawn.")]
		[Category("Appearance")]
		public event AfterDrawComplexRangeAnnotationEventHandler AfterDrawComplexRangeAnnotation
		{
			add
			{
				AddEventHandler(XYGraphManager.EventAfterDrawRangeAnnotation, value);
			}
			remove
			{
				RemoveEventHandler(XYGraphManager.EventAfterDrawRangeAnnotation, value);
			}
		}

		/// <summary>Occurs before a magnitude circle annotation is drawn.</summary>
		[Description("Occurs before a magnitude circle annotation is drawn.")]
		[Category("Appearance")]
		public event BeforeDrawMagnitudeCircleAnnotationEventHandler BeforeDrawMagnitudeCircleAnnotation
		{
			add
			{
				AddEventHandler(ComplexGraphManager.EventBeforeDrawMagnitudeCircleAnnotation, value);
			}
			remove
			{
				RemoveEventHandler(ComplexGraphManager.EventBeforeDrawMagnitudeCircleAnnotation, value);
			}
		}

		/// <summary>Occurs after a magnitude circle annotation is drawn.</summary>
		[Description("Occurs after a magnitude circle annotation is drawn.")]
		[Category("Appearance")]
		public event AfterDrawMagnitudeCircleAnnotationEventHandler AfterDrawMagnitudeCircleAnnotation
		{
			add
			{
				AddEventHandler(ComplexGraphManager.EventAfterDrawMagnitudeCircleAnnotation, value);
			}
			remove
			{
				RemoveEventHandler(ComplexGraphManager.EventAfterDrawMagnitudeCircleAnnotation, value);
			}
		}

		/// <summary>Occurs before a magnitude phase range annotation is drawn.</summary>
		[Description("Occurs before a magnitude circle annotation is drawn.")]
		[Category("Appearance")]
		public event BeforeDrawMagnitudePhaseRangeAnnotationEventHandler BeforeDrawMagnitudePhaseRangeAnnotation
		{
			add
			{
				AddEventHandler(ComplexGraphManager.EventBeforeDrawMagnitudePhaseRangeAnnotation, value);
			}
			remove
			{
				RemoveEventHandler(ComplexGraphManager.EventBeforeDrawMagnitudePhaseRangeAnnotation, value);
			}
		}

		/// <summary>Occurs after a magnitude phase range annotation is drawn.</summary>
		[Description("Occurs after a magnitude circle annotation is drawn.")]
		[Category("Appearance")]
		public event AfterDrawMagnitudePhaseRangeAnnotationEventHandler AfterDrawMagnitudePhaseRangeAnnotation
		{
			add
			{
				AddEventHandler(ComplexGraphManager.EventAfterDrawMagnitudePhaseRangeAnnotation, value);
			}
			remove
			{
				RemoveEventHandler(ComplexGraphManager.EventAfterDrawMagnitudePhaseRangeAnnotation, value);
			}
		}

		#endregion Annotations
		#endregion public events
		#endregion Methods

		#region ILegendItemSourceProvider
		/// <summary>
		/// Maps the legend between the live plots and cursors and index-based descriptors, so a
		/// legend can refer to items across postbacks.
		/// </summary>
		private class ComplexLegendItemSourceProvider : ILegendItemSourceProvider
		{
			private ComplexGraph graph;

			public ComplexLegendItemSourceProvider(ComplexGraph graph)
			{
				this.graph = graph;
			}

			#region ILegendItemSourceProvider Members

			public ILegendItemSource[] GetLegendItemSources()
			{
				// Plots are listed before cursors, so a legend shows every plot first.
				List<ILegendItemSource> legendItemSources = new List<ILegendItemSource>();

				foreach(ComplexPlot plot in graph.Plots)
				{
					legendItemSources.Add(plot);
				}

				foreach(ComplexCursor cursor in graph.Cursors)
				{
					legendItemSources.Add(cursor);
				}

				return legendItemSources.ToArray();
			}

			public ILegendItemSource GetLegendItemSource(VirtualProxyDescriptor virtualProxyDescriptor)
			{
				ILegendItemSource legendItemSource = null;

				if(virtualProxyDescriptor != null)
				{
					// The collection name is compared ignoring case; a name that is unknown or an
					// index that is out of range gives null and never throws.
					if(string.Compare(virtualProxyDescriptor.CollectionName, PlotsKey, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
					{
						if(0 <= virtualProxyDescriptor.Index && virtualProxyDescriptor.Index < graph.Plots.Count)
						{
							legendItemSource = graph.Plots[virtualProxyDescriptor.Index];
						}
					}
					else if(string.Compare(virtualProxyDescriptor.CollectionName, CursorsKey, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
					{
						if(0 <= virtualProxyDescriptor.Index && virtualProxyDescriptor.Index < graph.Cursors.Count)
						{
							legendItemSource = graph.Cursors[virtualProxyDescriptor.Index];
						}
					}
				}

				return legendItemSource;
			}

			public VirtualProxyDescriptor GetVirtualProxyDescriptor(ILegendItemSource legendItemSource)
			{
				VirtualProxyDescriptor virtualProxyDescriptor = null;

				if(legendItemSource is ComplexPlot)
				{
					// An item that is not in this graph's collections has no descriptor, so null
					// is returned.
					int index = graph.Plots.IndexOf(legendItemSource as ComplexPlot);
					if(index >= 0)
					{
						virtualProxyDescriptor = new VirtualProxyDescriptor(graph.ID, PlotsKey, index);
					}
				}
				else if(legendItemSource is ComplexCursor)
				{
					int index = graph.Cursors.IndexOf(legendItemSource as ComplexCursor);
					if(index >= 0)
					{
						virtualProxyDescriptor = new VirtualProxyDescriptor(graph.ID, CursorsKey, index);
					}
				}

				return virtualProxyDescriptor;
			}

			#endregion
		}

		#endregion ILegendItemSourceProvider
	}
}
