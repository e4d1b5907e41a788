using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;

using NationalInstruments;
using NationalInstruments.UI.WebForms.Internal;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;
using VirtualProxyDescriptor = NationalInstruments.Restricted.VirtualProxyDescriptor;


namespace NationalInstruments.UI.WebForms
{
	[Designer("NationalInstruments.UI.Internal.Design.WebForms.XYGraphDesigner, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
	[DefaultEvent("PlotDataChanged")]
	public abstract class XYGraph : Graph, IXYGraph
	{
		#region Member Variables

		private const GraphWebInteractionModes kDefaultInteractionMode = GraphWebInteractionModes.None;

		private GraphWebInteractionModes interactionMode;

		private XAxisCollection xAxisCollection;
		private YAxisCollection yAxisCollection;
		private XYCursorCollection cursorCollection;
		private XYAnnotationCollection annotationCollection;

		#endregion

		#region Constructor

		///<summary>Constructs a new graph with default initial values.</summary>
		protected XYGraph()
		{
			interactionMode = kDefaultInteractionMode;

			// Create our collections.
			xAxisCollection = new XAxisCollection(XYGraphManager.XInnerAxisElementCollection);
			yAxisCollection = new YAxisCollection(XYGraphManager.YInnerAxisElementCollection);
			cursorCollection = new XYCursorCollection(XYGraphManager.Cursors);
			annotationCollection = new XYAnnotationCollection(XYGraphManager.Annotations);

			XYGraphManager.XAxesChanged += new CollectionChangeEventHandler(ManagerXAxesChanged);
			XYGraphManager.XAxisRangeChanged += new ControlElementEventHandler(ManagerXAxisRangeChanged);
			XYGraphManager.YAxesChanged += new CollectionChangeEventHandler(ManagerYAxesChanged);
			XYGraphManager.YAxisRangeChanged += new ControlElementEventHandler(ManagerYAxisRangeChanged);
			XYGraphManager.CursorsChanged += new CollectionChangeEventHandler(ManagerCursorsChanged);
			XYGraphManager.AnnotationsChanged += new CollectionChangeEventHandler(ManagerAnnotationsChanged);
			XYGraphManager.BeforeDrawPlot += new ControlElementDrawEventHandler(ManagerOnBeforeDrawPlot);
			XYGraphManager.AfterDrawPlot += new ControlElementDrawEventHandler(ManagerOnAfterDrawPlot);
			XYGraphManager.AfterDrawCursor += new ControlElementDrawEventHandler(ManagerAfterDrawCursor);
			XYGraphManager.BeforeDrawCursor += new ControlElementDrawEventHandler(ManagerBeforeDrawCursor);
			XYGraphManager.BeforeDrawPointAnnotation += new ControlElementDrawEventHandler(ManagerOnBeforeDrawPointAnnotation);
			XYGraphManager.AfterDrawPointAnnotation += new ControlElementDrawEventHandler(ManagerOnAfterDrawPointAnnotation);
			XYGraphManager.BeforeDrawRangeAnnotation += new ControlElementDrawEventHandler(ManagerOnBeforeDrawRangeAnnotation);
			XYGraphManager.AfterDrawRangeAnnotation += new ControlElementDrawEventHandler(ManagerOnAfterDrawRangeAnnotation);
			XYGraphManager.PlotDataChanged += new ControlElementEventHandler(ManagerPlotDataChanged);
		}

		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			// Manager handlers are removed in the reverse order to how they were added. Child
			// elements are disposed from last to first so that any removal from a collection
			// during dispose does not shift the items still to be visited.
			if (disposing && !IsDisposed)
			{
				XYGraphManager.PlotDataChanged -= new ControlElementEventHandler(ManagerPlotDataChanged);
				XYGraphManager.AfterDrawRangeAnnotation -= new ControlElementDrawEventHandler(ManagerOnAfterDrawRangeAnnotation);
				XYGraphManager.BeforeDrawRangeAnnotation -= new ControlElementDrawEventHandler(ManagerOnBeforeDrawRangeAnnotation);
				XYGraphManager.AfterDrawPointAnnotation -= new ControlElementDrawEventHandler(ManagerOnAfterDrawPointAnnotation);
				XYGraphManager.BeforeDrawPointAnnotation -= new ControlElementDrawEventHandler(ManagerOnBeforeDrawPointAnnotation);
				XYGraphManager.BeforeDrawCursor -= new ControlElementDrawEventHandler(ManagerBeforeDrawCursor);
				XYGraphManager.AfterDrawCursor -= new ControlElementDrawEventHandler(ManagerAfterDrawCursor);
				XYGraphManager.AfterDrawPlot -= new ControlElementDrawEventHandler(ManagerOnAfterDrawPlot);
				XYGraphManager.BeforeDrawPlot -= new ControlElementDrawEventHandler(ManagerOnBeforeDrawPlot);
				XYGraphManager.AnnotationsChanged -= new CollectionChangeEventHandler(ManagerAnnotationsChanged);
				XYGraphManager.CursorsChanged -= new CollectionChangeEventHandler(ManagerCursorsChanged);
				XYGraphManager.YAxisRangeChanged -= new ControlElementEventHandler(ManagerYAxisRangeChanged);
				XYGraphManager.YAxesChanged -= new CollectionChangeEventHandler(ManagerYAxesChanged);
				XYGraphManager.XAxisRangeChanged -= new ControlElementEventHandler(ManagerXAxisRangeChanged);
				XYGraphManager.XAxesChanged -= new CollectionChangeEventHandler(ManagerXAxesChanged);

				// Unhook child elements
				for (int i = cursorCollection.Count - 1; i >= 0; i--)
				{
					cursorCollection[i].Dispose();
				}
				for (int i = xAxisCollection.Count - 1; i >= 0; i--)
				{
					xAxisCollection[i].Dispose();
				}
				for (int i = yAxisCollection.Count - 1; i >= 0; i--)
				{
					yAxisCollection[i].Dispose();
				}
				for (int i = annotationCollection.Count - 1; i >= 0; i--)
				{
					annotationCollection[i].Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Service Management

		/// <summary>
		/// A new provider is created on every request for the legend service. All other services
		/// come from the base class.
		/// </summary>
		protected override object GetService(Type serviceType)
		{
			object service = null;
			if (serviceType == typeof(ILegendItemSourceProvider))
			{
				service = new XYLegendSourceProvider(this);
			}
			else
			{
				service = base.GetService(serviceType);
			}
			return service;
		}

		#endregion

		#region Save and Restore State

		internal override bool RenderAsImageInput
		{
			get
			{
				// An image input is rendered only when the rich client is unavailable and a
				// click-based mode is on. Edit or other modes alone do not need the click
				// coordinates.
				return Enabled && (!SupportsRichClientInteraction) && (0 != (InteractionMode & (GraphWebInteractionModes.ZoomAroundPoint | GraphWebInteractionModes.PlotAreaClick)));
			}
		}

		#endregion

		#region Raise non-postback events

		/// <summary>
		/// Handles an incoming client notification for an event that can not be dispatched on the postback.
		/// This is called if POST data was provided for the control.
		/// </summary>
		/// <param name="eventArgument"></param>
		protected override void RaisePostBackEvent(string eventArgument)
		{
			// A click outside the plot area, or a click when neither click mode is set, falls
			// through to the base postback handling.
			if (ImageInputClick && PlotAreaBounds.Contains(ImageInputClickX, ImageInputClickY))
			{
				if (0 != (InteractionMode & GraphWebInteractionModes.ZoomAroundPoint))
				{
					ZoomAroundClientPoint(ImageInputClickX, ImageInputClickY);
					return;
				}
				else if (0 != (InteractionMode & GraphWebInteractionModes.PlotAreaClick))
				{
					ClickEventArgs eventArgs = new ClickEventArgs(ImageInputClickX, ImageInputClickY);
					OnPlotAreaClick(eventArgs);
					return;
				}
			}

			//Raise the base post back event for non-image input events
			base.RaisePostBackEvent(eventArgument);
		}

		#endregion
		#region Raise non-post back events

		/// <summary>
		/// Handles an incoming call back event.
		/// This is called when the control is not in a post or post back situation.
		/// </summary>
		protected override RefreshCallbackResult RaiseRefreshCallbackEvent()
		{
			// Plot data is saved again after a refresh callback, but only when view state is on,
			// because the saved data goes with the page state.
			RefreshCallbackResult result = base.RaiseRefreshCallbackEvent();
			if (EnableViewState == true)
			{
				// Save states.
				SaveStatePostEventLock();
			}
			return result;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Specifies the user interactions that are supported on the graph.
		/// </summary>
		[Category("Behavior")]
		[Description("The user interactions that are supported by the graph.")]
		[Themeable(false)]
		public GraphWebInteractionModes InteractionMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return interactionMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// ZoomAroundPoint and PlotAreaClick both consume the same image click, so they
				// cannot be set together. RaisePostBackEvent would let zoom win.
				if ((0 != (value & GraphWebInteractionModes.PlotAreaClick)) && (0 != (value & GraphWebInteractionModes.ZoomAroundPoint)))
				{
					throw NationalInstruments.UI.WebForms.Internal.ExceptionBuilder.InteractionModeCannotBeZoomAroundPointAndPlotAreaClick("value");
				}
				// SetInteractionMode is called only on a real change, so setting the current value
				// has no side effect.
				if (interactionMode != value)
				{
					interactionMode = value;
					SetInteractionMode(interactionMode);
				}
			}
		}

		#region Serialization Support

		private bool ShouldSerializeInteractionMode()
		{
			return (kDefaultInteractionMode != InteractionMode);
		}

		private void ResetInteractionMode()
		{
			InteractionMode = kDefaultInteractionMode;
		}

		#endregion

		/// <summary>
		/// Gets the cursor collection of the graph.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Category("Graph")]
		[Description("The collection of plot area cursors on the graph.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[MergableProperty(false)]
		[Themeable(false)]
		public XYCursorCollection Cursors
		{
			get
			{
				ThrowExceptionIfDisposed();
				return cursorCollection;
			}
		}

		/// <summary>
		/// Gets the annotation collection of the graph.
		/// </summary>
		[Themeable(false)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Category("Graph")]
		[Description("The collection of annotations on the graph.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[MergableProperty(false)]
		public XYAnnotationCollection Annotations
		{
			get
			{
				ThrowExceptionIfDisposed();
				return annotationCollection;
			}
		}

		/// <summary>
		/// Gets the collection of x-axes in the graph.
		/// </summary>
		[Themeable(false)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Category("Graph")]
		[Description("The collection of x axes on the graph.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[MergableProperty(false)]
		public XAxisCollection XAxes
		{
			get
			{
				ThrowExceptionIfDisposed();
				return xAxisCollection;
			}
		}

		/// <summary>
		/// Gets the collection of y-axes in the graph.
		/// </summary>
		[Themeable(false)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Category("Graph")]
		[Description("The collection of y axes on the graph.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[MergableProperty(false)]
		public YAxisCollection YAxes
		{
			get
			{
				ThrowExceptionIfDisposed();
				return yAxisCollection;
			}
		}

		#endregion

		#region Internal Variables / Properties (Named for Serialization)

		internal static int DefaultPlot
		{
			get
			{
				return 0;
			}
		}

		internal static int DefaultXAxis
		{
			get
			{
				return 0;
			}
		}

		internal static int DefaultYAxis
		{
			get
			{
				return 0;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Performs a zoom-around-point style zoom with the specified zoomFactor around the specified point.
		/// </summary>
		/// <param name="zoomFactor">The factor by which to zoom.</param>
		/// <param name="referencePlot">
		/// The plot containing the axes on which to perform the zoom. The zoom is performed independently
		/// on each axis in the plot, and individual axes can be skipped with the <see cref="XYPlot.XAxisSkipZoom"/>
		/// and <see cref="XYPlot.YAxisSkipZoom"/> properties on XYPlot.
		/// 
		/// This value must not be null, and it must be a plot in the <see cref="Graph.PlotCollection"/> of this graph.
		/// </param>
		/// <param name="xData">
		/// The x data value around which to zoom.
		/// </param>
		/// <param name="yData">
		/// The y data value around which to zoom.
		/// </param>
		/// <exception cref="System.ArgumentNullException">If referencePlot is null.</exception>
		/// <exception cref="System.ArgumentException">
		/// If the referencePlot is no contained in the PlotCollection of this graph.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// If zoomFactor is less than or equal to 0, NaN, or infinity.
		/// </exception>
		public void ZoomAroundPoint(float zoomFactor, XYPlot referencePlot, double xData, double yData)
		{
			ThrowExceptionIfDisposed();
			// Zero and negative factors are rejected before the NaN check. NaN fails every
			// comparison, so it passes the first test and is caught by the second.
			if (zoomFactor <= 0.0F)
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
			// The plot must belong to this graph, because its axes' domains are handed to this
			// graph's manager.
			if (referencePlot.Owner != this)
			{
				throw NationalInstruments.UI.WebForms.Internal.ExceptionBuilder.PlotOwnerMismatch();
			}

			// The casts assume the plot's axes are backed by ScaleElement. Any other element type
			// gives null here.
			ScaleElement xScaleElement = (referencePlot.XAxis.Element as ScaleElement);
			ScaleElement yScaleElement = (referencePlot.YAxis.Element as ScaleElement);
			XYGraphManager.ZoomAroundPoint(zoomFactor, xData, yData, xScaleElement.DataDomain, yScaleElement.DataDomain, XYGraphManager.ZoomAnimation, GraphAction.Zoom);
		}

		/// <summary>
		/// Sets the left and bottom edges of the plot area, in coordinates of the underlying data of the reference plot.
		/// </summary>
		/// <param name="referencePlot">
		/// The plot containing the axes on which to perform the zoom. The zoom is performed independently
		/// on each axis in the plot, and individual axes can be skipped with the <see cref="XYPlot.XAxisSkipZoom"/>
		/// and <see cref="XYPlot.YAxisSkipZoom"/> properties on XYPlot.
		/// 
		/// This value must not be null, and it must be a plot in the <see cref="Plot2DCollection"/> of this graph.
		/// </param>
		/// <param name="xData">
		/// The x coordinate in pixels.
		/// </param>
		/// <param name="yData">
		/// The y coordinate in pixels.
		/// </param>
		/// <param name="width">The new width of the plot area in x coordinates.</param>
		/// <param name="height">The new height of the plot area in y coordinates.</param>
		public void ZoomXY(XYPlot referencePlot, double xData, double yData, double width, double height)
		{
			ThrowExceptionIfDisposed();
			if (referencePlot == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("referencePlot");
			}
			if (referencePlot.Owner != this)
			{
				throw NationalInstruments.UI.WebForms.Internal.ExceptionBuilder.PlotOwnerMismatch();
			}
			// Only NaN and infinity are rejected. Zero and negative sizes are passed on to the
			// manager.
			if (double.IsNaN(width) || double.IsNegativeInfinity(width) || double.IsPositiveInfinity(width))
			{
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("width");
			}
			if (double.IsNaN(height) || double.IsNegativeInfinity(height) || double.IsPositiveInfinity(height))
			{
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("height");
			}

			XYGraphManager.ZoomXY(referencePlot, xData, yData, width, height);
		}

		/// <summary>
		/// Draws the X and Y origin lines onto the specified context.
		/// If you want to draw the origin lines onto a control graph at any other time besides
		/// the opportunity provided by the ControlGraph.XOriginLineAnnotation and
		/// ControlGraph.YOriginLineAnnotation properties, use this method.
		/// </summary>
		/// <param name="args">
		/// A ComponentDrawArgs object holding information about the graphics
		/// context to be drawn onto.
		/// </param>
		public void DrawOriginLines(ComponentDrawArgs args)
		{
			this.ThrowExceptionIfDisposed();
			if(args == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("args");
			}

			XYGraphManager.DrawOriginLines(new ComponentDrawArgsInternal(args));
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Fires the <see cref="BeforeDrawPlot"/> event when a plot is drawn.
		/// </summary>
		/// <param name="e">A <see cref="BeforeDrawXYPlotEventArgs"/> that contains the event data.</param>
		protected virtual void OnBeforeDrawPlot(BeforeDrawXYPlotEventArgs e)
		{
			ThrowExceptionIfDisposed();
			BeforeDrawXYPlotEventHandler eventHandler = (BeforeDrawXYPlotEventHandler)Events[XYGraphManager.EventBeforeDrawPlot];
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>
		/// Fires the <see cref="AfterDrawPlot"/> event when a plot is drawn.
		/// </summary>
		/// <param name="e">A <see cref="AfterDrawXYPlotEventArgs"/> that contains the event data.</param>
		protected virtual void OnAfterDrawPlot(AfterDrawXYPlotEventArgs e)
		{
			ThrowExceptionIfDisposed();
			AfterDrawXYPlotEventHandler eventHandler = (AfterDrawXYPlotEventHandler)Events[XYGraphManager.EventAfterDrawPlot];
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>
		/// Fires the <see cref="BeforeDrawCursor"/> event when a cursor is drawn.
		/// </summary>
		/// <param name="e">A <see cref="BeforeDrawXYCursorEventArgs"/> that contains the event data.</param>
		protected virtual void OnBeforeDrawCursor(BeforeDrawXYCursorEventArgs e)
		{
			ThrowExceptionIfDisposed();
			BeforeDrawXYCursorEventHandler eventHandler = (BeforeDrawXYCursorEventHandler)Events[XYGraphManager.EventBeforeDrawCursor];
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>
		/// Fires the <see cref="AfterDrawCursor"/> event when cursor is drawn.
		/// </summary>
		/// <param name="e">A <see cref="AfterDrawXYCursorEventArgs"/> that contains the event data.</param>
		protected virtual void OnAfterDrawCursor(AfterDrawXYCursorEventArgs e)
		{
			ThrowExceptionIfDisposed();
			AfterDrawXYCursorEventHandler eventHandler = (AfterDrawXYCursorEventHandler)Events[XYGraphManager.EventAfterDrawCursor];
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>
		/// Fires the <see cref="BeforeDrawPointAnnotation"/> event when a point annotation is drawn.
		/// </summary>
		/// <param name="e">A <see cref="BeforeDrawXYPointAnnotationEventArgs"/> that contains the event data.</param>
		protected virtual void OnBeforeDrawPointAnnotation(BeforeDrawXYPointAnnotationEventArgs e)
		{
			ThrowExceptionIfDisposed();
			BeforeDrawXYPointAnnotationEventHandler eventHandler = (BeforeDrawXYPointAnnotationEventHandler)Events[XYGraphManager.EventBeforeDrawPointAnnotation];
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>
		/// Fires the <see cref="AfterDrawPointAnnotation"/> event when a point annotation is drawn.
		/// </summary>
		/// <param name="e">A <see cref="AfterDrawXYPointAnnotationEventArgs"/> that contains the event data.</param>
		protected virtual void OnAfterDrawPointAnnotation(AfterDrawXYPointAnnotationEventArgs e)
		{
			ThrowExceptionIfDisposed();
			AfterDrawXYPointAnnotationEventHandler eventHandler = (AfterDrawXYPointAnnotationEventHandler)Events[XYGraphManager.EventAfterDrawPointAnnotation];
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>
		/// Fires the <see cref="BeforeDrawRangeAnnotation"/> event when a range annotation is drawn.
		/// </summary>
		/// <param name="e">A <see cref="BeforeDrawXYRangeAnnotationEventArgs"/> that contains the event data.</param>
		protected virtual void OnBeforeDrawRangeAnnotation(BeforeDrawXYRangeAnnotationEventArgs e)
		{
			ThrowExceptionIfDisposed();
			BeforeDrawXYRangeAnnotationEventHandler eventHandler = (BeforeDrawXYRangeAnnotationEventHandler)Events[XYGraphManager.EventBeforeDrawRangeAnnotation];
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>
		/// Fires the <see cref="AfterDrawRangeAnnotation"/> event when a range annotation is drawn.
		/// </summary>
		/// <param name="e">A <see cref="AfterDrawXYRangeAnnotationEventArgs"/> that contains the event data.</param>
		protected virtual void OnAfterDrawRangeAnnotation(AfterDrawXYRangeAnnotationEventArgs e)
		{
			ThrowExceptionIfDisposed();
			AfterDrawXYRangeAnnotationEventHandler eventHandler = (AfterDrawXYRangeAnnotationEventHandler)Events[XYGraphManager.EventAfterDrawRangeAnnotation];
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>
		/// Fires the <see cref="XAxesChanged"/> event when the <see cref="XAxes"/> collection is changed.
		/// </summary>
		/// <param name="e">
		/// A <see cref="System.ComponentModel.CollectionChangeEventArgs"/> that contains the event data.
		/// </param>
		protected virtual void OnXAxesChanged(CollectionChangeEventArgs e)
		{
			ThrowExceptionIfDisposed();
			CollectionChangeEventHandler eventHandler = (CollectionChangeEventHandler)Events[XYGraphManager.EventXAxesChanged];
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>
		/// Fires the <see cref="XAxisRangeChanged"/> event when a x-axis range is changed.
		/// </summary>
		/// <param name="e">The <see cref="XAxisEventArgs"/> that contains the event data.</param>
		protected virtual void OnXAxisRangeChanged(XAxisEventArgs e)
		{
			ThrowExceptionIfDisposed();
			XAxisEventHandler eventHandler = (XAxisEventHandler)Events[XYGraphManager.EventXAxisRangeChanged];
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>
		/// Fires the <see cref="YAxesChanged"/> event when the <see cref="YAxes"/> collection is changed.
		/// </summary>
		/// <param name="e">
		/// A <see cref="System.ComponentModel.CollectionChangeEventArgs"/> that contains the event data.
		/// </param>
		protected virtual void OnYAxesChanged(CollectionChangeEventArgs e)
		{
			ThrowExceptionIfDisposed();
			CollectionChangeEventHandler eventHandler = (CollectionChangeEventHandler)Events[XYGraphManager.EventYAxesChanged];
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>
		/// Fires the <see cref="YAxisRangeChanged"/> event when a y-axis range is changed.
		/// </summary>
		/// <param name="e">The <see cref="YAxisEventArgs"/> that contains the event data.</param>
		protected virtual void OnYAxisRangeChanged(YAxisEventArgs e)
		{
			ThrowExceptionIfDisposed();
			YAxisEventHandler eventHandler = (YAxisEventHandler)Events[XYGraphManager.EventYAxisRangeChanged];
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>
		/// Fires the <see cref="PlotDataChanged"/> event when new data is plotted on a plot in
		/// the <see cref="IGraph.PlotCollection"/>.
		/// </summary>
		/// <param name="e">The XYPlotDataChangedEventArgs that contains the event data.</param>
		protected virtual void OnPlotDataChanged(XYPlotDataChangedEventArgs e)
		{
			ThrowExceptionIfDisposed();
			XYPlotDataChangedEventHandler eventHandler = (XYPlotDataChangedEventHandler)Events[XYGraphManager.EventPlotDataChanged];
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>
		/// Fires the <see cref="CursorsChanged"/> event when the <see cref="Cursors"/>
		/// collection is changed.
		/// </summary>
		/// <param name="e">A <see cref="CollectionChangeEventArgs"/> that contains the event data.</param>
		protected virtual void OnCursorsChanged(CollectionChangeEventArgs e)
		{
			ThrowExceptionIfDisposed();
			CollectionChangeEventHandler eventHandler = (CollectionChangeEventHandler)(Events[XYGraphManager.EventCursorsChanged]);
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>
		/// Fires the <see cref="AnnotationsChanged"/> event when the <see cref="Annotations"/>
		/// collection is changed.
		/// </summary>
		/// <param name="e">A <see cref="CollectionChangeEventArgs"/> that contains the event data.</param>
		protected virtual void OnAnnotationsChanged(CollectionChangeEventArgs e)
		{
			ThrowExceptionIfDisposed();
			CollectionChangeEventHandler eventHandler = (CollectionChangeEventHandler)(Events[XYGraphManager.EventAnnotationsChanged]);
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		#endregion

		#region Manager Event Handlers

		private void ManagerOnBeforeDrawPlot(object sender, ControlElementDrawEventArgs e)
		{
			BeforeDrawXYPlotEventArgs eventArgs = CreateBeforeDrawPlotEventArgs(e);
			OnBeforeDrawPlot(eventArgs);
			// A handler's Cancel is copied back so the manager can skip drawing the plot.
			e.Cancel = eventArgs.Cancel;
		}

		private static BeforeDrawXYPlotEventArgs CreateBeforeDrawPlotEventArgs(ControlElementDrawEventArgs e)
		{
			return new BeforeDrawXYPlotEventArgs(e.Element.Object as XYPlot, e.Graphics, e.Bounds, e.Cancel);
		}

		private void ManagerAfterDrawCursor(object sender, ControlElementDrawEventArgs e)
		{
			XYCursor cursor = e.Element.Object as XYCursor;
			Rectangle cursorBounds = cursor.GetBounds();
			// Cursor bounds are shifted back by the graphics transform offset so that handlers get
			// bounds in the same space as the translated Graphics. For example, bounds at (120,40)
			// with an offset of (20,10) become (100,30).
			using (var transform = e.Graphics.Transform)
			{
				cursorBounds.Offset(-(int)transform.OffsetX, -(int)transform.OffsetY);
			}
			OnAfterDrawCursor(new AfterDrawXYCursorEventArgs(cursor, cursorBounds, e.Graphics, e.Bounds));
		}

		private void ManagerOnAfterDrawPlot(object sender, ControlElementDrawEventArgs e)
		{
			OnAfterDrawPlot(CreateAfterDrawPlotEventArgs(e));
		}

		private static AfterDrawXYPlotEventArgs CreateAfterDrawPlotEventArgs(ControlElementDrawEventArgs e)
		{
			return new AfterDrawXYPlotEventArgs(e.Element.Object as XYPlot, e.Graphics, e.Bounds);
		}

		private void ManagerBeforeDrawCursor(object sender, ControlElementDrawEventArgs e)
		{
			XYCursor cursor = e.Element.Object as XYCursor;
			Rectangle cursorBounds = cursor.GetBounds();
			using (var transform = e.Graphics.Transform)
			{
				cursorBounds.Offset(-(int)transform.OffsetX, -(int)transform.OffsetY);
			}
			BeforeDrawXYCursorEventArgs eventArgs = new BeforeDrawXYCursorEventArgs(cursor, cursorBounds, e.Graphics, e.Bounds, e.Cancel);
			OnBeforeDrawCursor(eventArgs);
			e.Cancel = eventArgs.Cancel;
		}

		private void ManagerOnAfterDrawPointAnnotation(object sender, ControlElementDrawEventArgs e)
		{
			PointAnnotationDrawArgs drawArgs = e.Object as PointAnnotationDrawArgs;
			OnAfterDrawPointAnnotation(drawArgs.CreateAfterDrawXYPointAnnotationEventArgs(e));
		}

		private void ManagerOnBeforeDrawPointAnnotation(object sender, ControlElementDrawEventArgs e)
		{
			PointAnnotationDrawArgs drawArgs = e.Object as PointAnnotationDrawArgs;
			BeforeDrawXYPointAnnotationEventArgs eventArgs = drawArgs.CreateBeforeDrawXYPointAnnotationEventArgs(e);
			OnBeforeDrawPointAnnotation(eventArgs);
			e.Cancel = eventArgs.Cancel;
		}

		private void ManagerOnAfterDrawRangeAnnotation(object sender, ControlElementDrawEventArgs e)
		{
			RangeAnnotationDrawArgs drawArgs = e.Object as RangeAnnotationDrawArgs;
			OnAfterDrawRangeAnnotation(drawArgs.CreateAfterDrawXYRangeAnnotationEventArgs(e));
		}

		private void ManagerOnBeforeDrawRangeAnnotation(object sender, ControlElementDrawEventArgs e)
		{
			RangeAnnotationDrawArgs drawArgs = e.Object as RangeAnnotationDrawArgs;
			BeforeDrawXYRangeAnnotationEventArgs eventArgs = drawArgs.CreateBeforeDrawXYRangeAnnotationEventArgs(e);
			OnBeforeDrawRangeAnnotation(eventArgs);
			e.Cancel = eventArgs.Cancel;
		}

		private void ManagerCursorsChanged(object sender, CollectionChangeEventArgs e)
		{
			// The manager reports control elements. Handlers instead get the public object wrapped
			// by the element, and null if it is not of the expected type.
			OnCursorsChanged(new CollectionChangeEventArgs(e.Action, (e.Element as ControlElement).Object as XYCursor));
		}

		private void ManagerAnnotationsChanged(object sender, CollectionChangeEventArgs e)
		{
			OnAnnotationsChanged(new CollectionChangeEventArgs(e.Action, (e.Element as ControlElement).Object as XYAnnotation));
		}

		private void ManagerXAxisRangeChanged(object sender, ControlElementEventArgs e)
		{
			OnXAxisRangeChanged(CreateXAxisEventArgs(e));
		}

		private void ManagerYAxisRangeChanged(object sender, ControlElementEventArgs e)
		{
			OnYAxisRangeChanged(CreateYAxisEventArgs(e));
		}

		private void ManagerXAxesChanged(object sender, CollectionChangeEventArgs e)
		{
			OnXAxesChanged(new CollectionChangeEventArgs(e.Action, (e.Element as ControlElement).Object as XAxis));
		}

		private void ManagerYAxesChanged(object sender, CollectionChangeEventArgs e)
		{
			OnYAxesChanged(new CollectionChangeEventArgs(e.Action, (e.Element as ControlElement).Object as YAxis));
		}

		private static XAxisEventArgs CreateXAxisEventArgs(ControlElementEventArgs e)
		{
			// The cast assumes range-change events always carry a graph action. Any other argument
			// type throws InvalidCastException.
			ControlElementGraphActionEventArgs actionArgs = (ControlElementGraphActionEventArgs)e;
			return new XAxisEventArgs(e.Element.Object as XAxis, actionArgs.Action);
		}

		private static YAxisEventArgs CreateYAxisEventArgs(ControlElementEventArgs e)
		{
			ControlElementGraphActionEventArgs actionArgs = (ControlElementGraphActionEventArgs)e;
			return new YAxisEventArgs(e.Element.Object as YAxis, actionArgs.Action);
		}

		private void ManagerPlotDataChanged(object sender, ControlElementEventArgs e)
		{
			OnPlotDataChanged(CreatePlotDataChangedEventArgs(e));
		}

		private static XYPlotDataChangedEventArgs CreatePlotDataChangedEventArgs(ControlElementEventArgs e)
		{
			return new XYPlotDataChangedEventArgs(e.Element.Object as XYPlot);
		}

		#endregion

		#region Axis Count

		/// <summary>
		/// Only adds axes and never removes them. A count at or below the current size leaves the
		/// collection unchanged.
		/// </summary>
		internal void EnsureXAxisCount(int count)
		{
			if (count >= XAxes.Count)
			{
				for (int i = XAxes.Count; i < count; i++)
				{
					XAxis axis = new XAxis();
					XAxes.Add(axis);
				}
			}
		}

		internal void EnsureYAxisCount(int count)
		{
			if (count >= YAxes.Count)
			{
				for (int i = YAxes.Count; i < count; i++)
				{
					YAxis axis = new YAxis();
					YAxes.Add(axis);
				}
			}
		}

		#endregion

		#region Event Accessors

		/// <summary>
		/// Occurs when the content of the <see cref="XAxes"/> collection changes.
		/// </summary>
		[Category("Behavior")]
		[Description("Occurs when the content of the x axes collection changes.")]
		public event CollectionChangeEventHandler XAxesChanged
		{
			add
			{
				Events.AddHandler(XYGraphManager.EventXAxesChanged, value);
			}
			remove
			{
				Events.RemoveHandler(XYGraphManager.EventXAxesChanged, value);
			}
		}

		/// <summary>
		/// Occurs when the range of an x-axis in the <see cref="XAxes"/> collection changes.
		/// </summary>
		[Category("Behavior")]
		[Description("Occurs when the range of an x-axis in the x axes collection of the graph changes.")]
		public event XAxisEventHandler XAxisRangeChanged
		{
			add
			{
				Events.AddHandler(XYGraphManager.EventXAxisRangeChanged, value);
			}
			remove
			{
				Events.RemoveHandler(XYGraphManager.EventXAxisRangeChanged, value);
			}
		}

		/// <summary>
		/// Occurs when the content of the <see cref="YAxes"/> collection changes.
		/// </summary>
		[Category("Behavior")]
		[Description("Occurs when the content of the y axes collection changes.")]
		public event CollectionChangeEventHandler YAxesChanged
		{
			add
			{
				Events.AddHandler(XYGraphManager.EventYAxesChanged, value);
			}
			remove
			{
				Events.RemoveHandler(XYGraphManager.EventYAxesChanged, value);
			}
		}

		/// <summary>
		/// Occurs when the content of the <see cref="Cursors"/> collection changes.
		/// </summary>
		[Category("Behavior")]
		[Description("Occurs when the content of the cursors collection changes.")]
		public event CollectionChangeEventHandler CursorsChanged
		{
			add
			{
				Events.AddHandler(XYGraphManager.EventCursorsChanged, value);
			}
			remove
			{
				Events.RemoveHandler(XYGraphManager.EventCursorsChanged, value);
			}
		}

		/// <summary>
		/// Occurs when the content of the <see cref="Annotations"/> collection changes.
		/// </summary>
		[Category("Behavior")]
		[Description("Occurs when the content of the annotations collection changes.")]
		public event CollectionChangeEventHandler AnnotationsChanged
		{
			add
			{
				Events.AddHandler(XYGraphManager.EventAnnotationsChanged, value);
			}
			remove
			{
				Events.RemoveHandler(XYGraphManager.EventAnnotationsChanged, value);
			}
		}

		/// <summary>
		/// Occurs when the range of a y-axis in the <see cref="YAxes"/> collection changes.
		/// </summary>
		[Category("Behavior")]
		[Description("Occurs when the range of a y-axis in the y axes collection of the graph changes.")]
		public event YAxisEventHandler YAxisRangeChanged
		{
			add
			{
				Events.AddHandler(XYGraphManager.EventYAxisRangeChanged, value);
			}
			remove
			{
				Events.RemoveHandler(XYGraphManager.EventYAxisRangeChanged, value);
			}
		}

		/// <summary>
		/// Occurs when a plot is drawn.
		/// </summary>
		[Category("Behavior")]
		[Description("Occurs before a plot is drawn.")]
		public event BeforeDrawXYPlotEventHandler BeforeDrawPlot
		{
			add
			{
				Events.AddHandler(XYGraphManager.EventBeforeDrawPlot, value);
			}
			remove
			{
				Events.RemoveHandler(XYGraphManager.EventBeforeDrawPlot, value);
			}
		}
		
		/// <summary>
		/// Occurs when a cursor is drawn.
		/// </summary>
		[Category("Appearance")]
		[Description("Occurs before a cursor is drawn.")]
		public event BeforeDrawXYCursorEventHandler BeforeDrawCursor
		{
			add
			{
				Events.AddHandler(XYGraphManager.EventBeforeDrawCursor, value);
			}
			remove
			{
				Events.RemoveHandler(XYGraphManager.EventBeforeDrawCursor, value);
			}
		}

		/// <summary>
		/// Occurs when a plot is drawn.
		/// </summary>
		[Category("Behavior")]
		[Description("Occurs after a plot is drawn.")]
		public event AfterDrawXYPlotEventHandler AfterDrawPlot
		{
			add
			{
				Events.AddHandler(XYGraphManager.EventAfterDrawPlot, value);
			}
			remove
			{
				Events.RemoveHandler(XYGraphManager.EventAfterDrawPlot, value);
			}
		}

		/// <summary>
		/// Occurs when a cursor is drawn.
		/// </summary>
		[Category("Appearance")]
		[Description("Occurs after a cursor is drawn.")]
		public event AfterDrawXYCursorEventHandler AfterDrawCursor
		{
			add
			{
				Events.AddHandler(XYGraphManager.EventAfterDrawCursor, value);
			}
			remove
			{
				Events.RemoveHandler(XYGraphManager.EventAfterDrawCursor, value);
			}
		}

		/// <summary>
		/// Occurs when a point annotation is drawn.
		/// </summary>
		[Category("Appearance")]
		[Description("Occurs before a point annotation is drawn.")]
		public event BeforeDrawXYPointAnnotationEventHandler BeforeDrawPointAnnotation
		{
			add
			{
				Events.AddHandler(XYGraphManager.EventBeforeDrawPointAnnotation, value);
			}
			remove
			{
				Events.RemoveHandler(XYGraphManager.EventBeforeDrawPointAnnotation, value);
			}
		}

		/// <summary>
		/// Occurs when a point annotation is drawn.
		/// </summary>
		[Category("Appearance")]
		[Description("Occurs after a point annotation is drawn.")]
		public event AfterDrawXYPointAnnotationEventHandler AfterDrawPointAnnotation
		{
			add
			{
				Events.AddHandler(XYGraphManager.EventAfterDrawPointAnnotation, value);
			}
			remove
			{
				Events.RemoveHandler(XYGraphManager.EventAfterDrawPointAnnotation, value);
			}
		}

		/// <summary>
		/// Occurs when a range annotation is drawn.
		/// </summary>
		[Category("Appearance")]
		[Description("Occurs before a range annotation is drawn.")]
		public event BeforeDrawXYRangeAnnotationEventHandler BeforeDrawRangeAnnotation
		{
			add
			{
				Events.AddHandler(XYGraphManager.EventBeforeDrawRangeAnnotation, value);
			}
			remove
			{
				Events.RemoveHandler(XYGraphManager.EventBeforeDrawRangeAnnotation, value);
			}
		}

		/// <summary>
		/// Occurs when a range annotation is drawn.
		/// </summary>
		[Category("Appearance")]
		[Description("Occurs after a range annotation is drawn.")]
		public event AfterDrawXYRangeAnnotationEventHandler AfterDrawRangeAnnotation
		{
			add
			{
				Events.AddHandler(XYGraphManager.EventAfterDrawRangeAnnotation, value);
			}
			remove
			{
				Events.RemoveHandler(XYGraphManager.EventAfterDrawRangeAnnotation, value);
			}
		}

		/// <summary>
		/// Occurs when new data is plotted on a plot in the <see cref="IGraph.PlotCollection"/>.
		/// </summary>
		[Category("Behavior")]
		[Description("Occurs when a new set of data is plotted on a plot that is contained in the graph plot collection.")]
		public event XYPlotDataChangedEventHandler PlotDataChanged
		{
			add
			{
				Events.AddHandler(XYGraphManager.EventPlotDataChanged, value);
			}
			remove
			{
				Events.RemoveHandler(XYGraphManager.EventPlotDataChanged, value);
			}
		}

		#endregion

		#region Internal Properties

		/// <summary>
		/// In Edit mode alone, the graph counts as interactive only when some axis allows range
		/// editing. Any other mode other than None is interactive.
		/// </summary>
		internal override bool IsInteractive
		{
			get
			{
				bool result = false;
				if (InteractionMode == GraphWebInteractionModes.EditRange)
				{
					result = HasEditRanges;
				}
				else if (InteractionMode != GraphWebInteractionModes.None)
				{
					result = true;
				}
				return result;
			}
		}

		#endregion

		#region Internal Methods

		internal override NationalInstruments.Restricted.ControlBaseManager CreateManager()
		{
			ThrowExceptionIfDisposed();
			return new NationalInstruments.Restricted.XYGraphManager(Broker);
		}


		/// <summary>
		/// The base state is saved first, then the annotation types are added, so the type tags go
		/// into the same annotation list the serializer writes.
		/// </summary>
		internal override void SaveNonPropertyViewState(ViewStateData data)
		{
			base.SaveNonPropertyViewState(data);
			SaveAnnotationPlotTypes(data);

			GraphWebHelper.SaveViewState(XYGraphManager, data);

			// Save Data
			SaveStatePostEventLock();
		}

		/// <summary>
		/// Tags each annotation entry in the view state with "Point" or "Range" so the type can be
		/// used to recreate the right subclass on load. Only the first min(Annotations.Count, saved
		/// count) entries are tagged, so a longer or shorter saved list never indexes past either
		/// collection.
		/// </summary>
		private void SaveAnnotationPlotTypes(ViewStateData data)
		{
			if (null != data && data.NonPropertyData.ContainsKey("Annotations") == true)
			{
				ArrayList annotationList = data.NonPropertyData["Annotations"] as ArrayList;
				//If there are no annotations then there is no data
				if (null != annotationList)
				{
					//Check the size of the collections.
					int min = Math.Min(Annotations.Count, annotationList.Count);

					for (int i = 0; i < min; i++)
					{
						Hashtable item = annotationList[i] as Hashtable;
						//Don't override the type because it may have been loaded on the client
						if (null != item && item.ContainsKey("Type") == false)
						{
							XYAnnotation annotation = Annotations[i];

							if (annotation is XYPointAnnotation)
							{
								item.Add("Type", "Point");
							}
							else if (annotation is XYRangeAnnotation)
							{
								item.Add("Type", "Range");
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Saves the data of each plot whose data state is managed, through the plot's data state management.
		/// </summary>
		private void SaveStatePostEventLock()
		{
			IList list = GetPlotCollection();

			if (null != list)
			{
				for (int i = 0; i < list.Count; i++)
				{
					XYPlot plot = list[i] as XYPlot;
					if (null != plot)
					{
						if (plot.DataStateManagement != XYDataStateManagement.None)
						{
							double[] x;
							double[] y;

							GetDataFromSource(plot, out x, out y);

							if (null != x && null != y && x.Length == y.Length)
							{
								XYDataStateManagementArgs eventArgs = new XYDataStateManagementArgs(Context, StateId, x, y, "Plots", true, i);
								plot.DataStateManagement.Save(this, eventArgs);
							}
						}
					}
				}
			}
		}

		internal override void LoadNonPropertyViewState(ViewStateData data)
		{
			base.LoadNonPropertyViewState(data);
			LoadAnnotationPlotTypes(data);
			GraphWebHelper.LoadViewState(XYGraphManager, data);
		}

		/// <summary>
		/// Strips the "Type" tag added on save, so the rest of the entry can load as plain
		/// annotation properties.
		/// </summary>
		private void LoadAnnotationPlotTypes(ViewStateData data)
		{
			if (null != data && data.NonPropertyData.ContainsKey("Annotations") == true)
			{
				ArrayList annotationList = data.NonPropertyData["Annotations"] as ArrayList;
				//If there are no annotations then there is no data
				if (null != annotationList)
				{
					//Check the size of the collections.
					int min = Math.Min(Annotations.Count, annotationList.Count);

					for (int i = 0; i < min; i++)
					{
						Hashtable item = annotationList[i] as Hashtable;

						if (null != item && item.ContainsKey("Type") == true)
						{
							item.Remove("Type");
						}
					}
				}
			}
		}

		/// <summary>
		/// Data is loaded into empty arrays by each plot's state manager and then handed to the
		/// source. SetDataOnSource ignores null arrays, empty arrays and arrays of mismatched
		/// length, so a plot with no cached data keeps whatever data it already has.
		/// </summary>
		internal override void LoadViewStatePostProcessedVirtualProxies(ViewStateData data)
		{
			base.LoadViewStatePostProcessedVirtualProxies(data);	
			// When restoring postback data, we automatically generate virtual proxies.  If the data
			// persistence object asked for data to be cached in the state object, we will now restore it
			IList list = GetPlotCollection();

			if (null != list)
			{
				for (int i = 0; i < list.Count; i++)
				{
					XYPlot plot = list[i] as XYPlot;
					if (null != plot)
					{
						if (plot.DataStateManagement != XYDataStateManagement.None)
						{
							XYDataStateManagementArgs eventArgs = new XYDataStateManagementArgs(Context, StateId, EmptyArray, EmptyArray, "Plots", true, i);
							plot.DataStateManagement.Load(this, eventArgs);

							double[] x = null;
							double[] y = null;

							eventArgs.GetData(out x, out y);

							SetDataOnSource(plot, x, y);
						}
					}
				}
			}
		}

		/// <summary>
		/// Each cursor is moved to its own current position, which makes cursor placement be
		/// reapplied after state has been processed.
		/// </summary>
		internal override void ProcessStatePostEventLock()
		{
			base.ProcessStatePostEventLock();

			for (int i = 0; i < Cursors.Count; i++)
			{
				Cursors[i].MoveCursor(Cursors[i].XPosition, Cursors[i].YPosition);
			}
		}

		/// <summary>
		/// This method is used to load the non-property data for collections in the graph.
		/// </summary>
		/// <param name="data">The data to load the collections' data from.</param>
		internal override void LoadCollectionPropertiesViewState(ViewStateData data)
		{
			base.LoadCollectionPropertiesViewState(data);

			
			
			if (null != data)
			{
				ViewStateData.LoadViewStateData<XAxis>(data.NonPropertyData, "XAxes", XAxes, XAxisViewStateLoaderCallback);
				ViewStateData.LoadViewStateData<YAxis>(data.NonPropertyData, "YAxes", YAxes, YAxisViewStateLoaderCallback);
				ViewStateData.LoadViewStateData<XYAnnotation>(data.NonPropertyData, "Annotations", Annotations, CreateXYAnnotationFromViewStateData);
				LoadAnnotationPlotTypes(data.NonPropertyData);
			}
		}

		/// <summary>
		/// Cursor view state may carry a "Plot" entry per cursor. Those entries are moved into a
		/// parallel list so the cursors load first without plot references, then the plot
		/// references load in a second pass, and finally the entries are put back so the caller's
		/// data is left as it was.
		/// </summary>
		private void LoadAnnotationPlotTypes(Hashtable nonPropertyData)
		{
			if (nonPropertyData.ContainsKey("Cursors"))
			{
				ArrayList cursorData = nonPropertyData["Cursors"] as ArrayList;
				ArrayList plotData = new ArrayList();
				Hashtable tempData = new Hashtable();
				bool foundPlot = false;

				//remove Plot reference
				foreach (Hashtable item in cursorData)
				{
					plotData.Add(new Hashtable());
					// plotData gets one entry per cursor in the same order, so the index found in
					// cursorData also selects the matching entry here. IndexOf looks up by
					// reference, so each Hashtable item maps to its own slot.
					Hashtable newItem = plotData[cursorData.IndexOf(item)] as Hashtable;

					if (item.ContainsKey("Plot"))
					{
						foundPlot = true;
						object plotType = item["Plot"];
						item.Remove("Plot");
						newItem.Add("Plot", plotType);
					}
				}

				//Load cursors without plot type
				ViewStateData.LoadViewStateData<XYCursor>(nonPropertyData, "Cursors", Cursors);

				tempData.Add("Cursors", plotData);

				// The second load runs only when at least one cursor had a plot reference.
				// Otherwise every entry in plotData is empty and there is nothing to apply.
				if (foundPlot)
				{
					//Load cursors's plot type
					ViewStateData.LoadViewStateData<XYCursor>(tempData, "Cursors", Cursors);

					foreach (Hashtable item in plotData)
					{
						//re-add Plot reference
						if (item.Contains("Plot"))
						{
							// The index of the item in plotData is the index of its original
							// cursor entry, because both lists were built in step.
							Hashtable tempItem = cursorData[plotData.IndexOf(item)] as Hashtable;
							tempItem.Add("Plot", item["Plot"]);
						}
					}
				}
			}
		}

		/// <summary>
		/// This callback is used to set the non-property data for Axis objects.
		/// </summary>
		/// <param name="instance">The axis the data is for.</param>
		/// <param name="data">The hashtable that contains the non-property data to be
		/// applied to the axis.</param>
		private void XAxisViewStateLoaderCallback(XAxis instance, Hashtable data)
		{
			ViewStateData.LoadViewStateData<AxisCustomDivision>(data, "CustomDivisions", instance.CustomDivisions);
		}

		/// <summary>
		/// This callback is used to set the non-property data for Axis objects.
		/// </summary>
		/// <param name="instance">The axis the data is for.</param>
		/// <param name="data">The hashtable that contains the non-property data to be
		/// applied to the axis.</param>
		private void YAxisViewStateLoaderCallback(YAxis instance, Hashtable data)
		{
			ViewStateData.LoadViewStateData<AxisCustomDivision>(data, "CustomDivisions", instance.CustomDivisions);
		}

		/// <summary>
		/// This callback is used to create a new annotation object.
		/// </summary>
		/// <param name="data">
		/// The hashtable that contains the non-property data that will help determine
		/// which kind of object to create and how to initialize it.
		/// </param>
		/// <returns>A newly created annotation object based on the provided data.</returns>
		private XYAnnotation CreateXYAnnotationFromViewStateData(Hashtable data)
		{
			XYAnnotation xyAnnotation = null;

			if (data != null && data.ContainsKey("Type"))
			{
				string annotationType = data["Type"] as string;
				if (annotationType != null)
				{
					if (string.Compare(annotationType, "Point", true, System.Globalization.CultureInfo.CurrentCulture) == 0)
					{
						xyAnnotation = new XYPointAnnotation();
					}
					else if (string.Compare(annotationType, "Range", true, System.Globalization.CultureInfo.CurrentCulture) == 0)
					{
						xyAnnotation = new XYRangeAnnotation();
					}
				}
				// Don't forget to clean up the data before it gets loaded into the annotation
				data.Remove("Type");
			}
			return xyAnnotation;
		}

		/// <summary>
		/// Plots go first so that plot axes and base plots point at the real graph objects before
		/// cursors are bound to plots. Annotations only reference axes, so they come last.
		/// </summary>
		internal override void ProcessVirtualProxies()
		{
			//need to do plots first to update the virtualitation of the cursors
			ProcessPlotVirtualProxies();
			ProcessCursorVirtualProxies();
			ProcessAnnotationVirtualProxies();
		}

		private void ProcessPlotVirtualProxies()
		{
			IList plotCollection = GetPlotCollection();
			if (plotCollection != null && plotCollection.Count > 0)
			{
				foreach (object plot in plotCollection)
				{
					XYPlot xyPlot = plot as XYPlot;
					if (xyPlot != null)
					{
						ProcessVirtualProxiesForPlotXAxes(xyPlot);
						ProcessVirtualProxiesForPlotYAxes(xyPlot);
						ProcessVirtualProxiesForPlotBasePlots(plotCollection, xyPlot);
					}
				}
			}
		}

		private void ProcessVirtualProxiesForPlotXAxes(XYPlot xyPlot)
		{
			if (VirtualProxyDescriptor.IsVirtualProxyObject(xyPlot.XAxis))
			{
				VirtualProxyDescriptor desc = VirtualProxyDescriptor.GetDescriptor(xyPlot.XAxis);
				if (desc != null && desc.Index >= 0 && desc.Index < this.XAxes.Count)
				{
					XAxis originalPlotXAxis = xyPlot.XAxis;
					xyPlot.XAxis = this.XAxes[desc.Index];
					originalPlotXAxis.Dispose();
				}
			}
		}

		private void ProcessVirtualProxiesForPlotYAxes(XYPlot xyPlot)
		{
			if (VirtualProxyDescriptor.IsVirtualProxyObject(xyPlot.YAxis))
			{
				VirtualProxyDescriptor desc = VirtualProxyDescriptor.GetDescriptor(xyPlot.YAxis);
				if (desc != null && desc.Index >= 0 && desc.Index < this.YAxes.Count)
				{
					YAxis originalPlotYAxis = xyPlot.YAxis;
					xyPlot.YAxis = this.YAxes[desc.Index];
					originalPlotYAxis.Dispose();
				}
			}
		}

		static void ProcessVirtualProxiesForPlotBasePlots(IList plotCollection, XYPlot xyPlot)
		{
			if (VirtualProxyDescriptor.IsVirtualProxyObject(xyPlot.BasePlot))
			{
				VirtualProxyDescriptor desc = VirtualProxyDescriptor.GetDescriptor(xyPlot.BasePlot);
				if (desc != null)
				{
					if (desc.Index >= 0 && desc.Index < plotCollection.Count)
					{
						XYPlot plot = plotCollection[desc.Index] as XYPlot;
						if (plot != null)
						{
							XYPlot baseProxyPlot = xyPlot.BasePlot;
							xyPlot.BasePlot = plot;
							DisposeXYPlot(baseProxyPlot);
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs only when the graph has plots, since cursor plot indexes cannot resolve against an
		/// empty collection.
		/// </summary>
		void ProcessCursorVirtualProxies()
		{
			IList plotCollection = GetPlotCollection();
			if (plotCollection != null && plotCollection.Count > 0)
			{
				foreach (XYCursor cursor in Cursors)
				{
					if (VirtualProxyDescriptor.IsVirtualProxyObject(cursor.Plot))
					{
						VirtualProxyDescriptor desc = VirtualProxyDescriptor.GetDescriptor(cursor.Plot);
						if (desc != null && desc.Index >= 0 && desc.Index < plotCollection.Count)
						{
							XYPlot plot = plotCollection[desc.Index] as XYPlot;
							if (plot != null)
							{
								XYPlot cursorPlot = cursor.Plot;
								cursor.Plot = plot;
								DisposeXYPlot(cursorPlot);
							}
						}
					}
				}
			}
		}

		void ProcessAnnotationVirtualProxies()
		{
			foreach (XYAnnotation annotation in Annotations)
			{
				ProcessAnnotationVirtualProxiesXAxis(annotation);
				ProcessAnnotationVirtualProxyYAxis(annotation);
			}
		}

		void ProcessAnnotationVirtualProxiesXAxis(XYAnnotation annotation)
		{
			if (VirtualProxyDescriptor.IsVirtualProxyObject(annotation.XAxis))
			{
				VirtualProxyDescriptor desc = VirtualProxyDescriptor.GetDescriptor(annotation.XAxis);
				if (desc != null && desc.Index >= 0 && desc.Index < this.XAxes.Count)
				{
					XAxis annotationXAxis = annotation.XAxis;
					annotation.XAxis = this.XAxes[desc.Index];
					annotationXAxis.Dispose();
				}
			}
		}

		void ProcessAnnotationVirtualProxyYAxis(XYAnnotation annotation)
		{
			if (VirtualProxyDescriptor.IsVirtualProxyObject(annotation.YAxis))
			{
				VirtualProxyDescriptor desc = VirtualProxyDescriptor.GetDescriptor(annotation.YAxis);
				if (desc != null && desc.Index >= 0 && desc.Index < this.YAxes.Count)
				{
					YAxis annotationYAxis = annotation.YAxis;
					annotation.YAxis = this.YAxes[desc.Index];
					annotationYAxis.Dispose();
				}
			}
		}

		static void DisposeXYPlot(XYPlot xyPlot)
		{
			if (VirtualProxyDescriptor.IsVirtualProxyObject(xyPlot))
			{
				if (VirtualProxyDescriptor.IsVirtualProxyObject(xyPlot.XAxis))
				{
					XAxis xAxis = xyPlot.XAxis;
					xyPlot.XAxis = null;
					xAxis.Dispose();
				}
				if (VirtualProxyDescriptor.IsVirtualProxyObject(xyPlot.YAxis))
				{
					YAxis yAxis = xyPlot.YAxis;
					xyPlot.YAxis = null;
					yAxis.Dispose();
				}
			}
			xyPlot.Dispose();
		}

		/// <summary>
		/// Returns a string representation of the configured interaction modes.
		/// </summary>
		/// <returns>A string representation of the configured interaction modes.</returns>
		internal override string GetInteractionModeAttribute()
		{
			return GraphScripts.InteractionModeToString(this.InteractionMode);
		}

		internal override int GetInteractionEntryCount()
		{
			int count = 0;
			count += GraphWebHelper.GetInteractionEntryCount(XYGraphManager);
			return count;
		}

		/// <summary>
		/// True only when the graph is enabled, the Edit flag is set, and at least one x or y axis
		/// uses EditRange. X axes are checked first and the search stops at the first match.
		/// </summary>
		internal override bool HasEditRanges
		{
			get
			{
				bool result = false;

				if (Enabled && (0 != (InteractionMode & GraphWebInteractionModes.EditRange)))
				{
					foreach (XAxis axis in XAxes)
					{
						if (axis.InteractionMode == ScaleInteractionMode.EditRange)
						{
							result = true;
							break;
						}
					}

					if (false == result)
					{
						foreach (YAxis axis in YAxes)
						{
							if (axis.InteractionMode == ScaleInteractionMode.EditRange)
							{
								result = true;
								break;
							}
						}
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Returns true for a null element and for "UpdateRange" (matched exactly, case-sensitive).
		/// It returns false for any other element name, so the caller can try other handlers.
		/// </summary>
		internal override bool DispatchRemoteMethod(XmlElement element)
		{
			bool handled = true;
			if (null != element)
			{
				string name = element.Name;

				if (String.Compare(name, "UpdateRange", StringComparison.Ordinal) == 0)
				{
					GraphWebHelper.HandleUpdateRangeInteractionEntry(XYGraphManager, element);
					return true;
				}

				handled = false;
			}
			return handled;
		}

		internal override void RenderEditRangesBehaviorData(System.Xml.XmlWriter xml)
		{
			GraphWebHelper.RenderEditRangesBehaviorData(XYGraphManager, xml);
		}

		/// <summary>
		/// Allows the control to fetch data from the <see cref="XYValuesPlot.XYSource"/>.
		/// If the <see cref="XYValuesPlot.XYSource"/> supports the IXYDataPersistence
		/// interface then the control will fetch the data from it using the interface.
		/// </summary>
		/// <param name="plot">The plot from which to fetch data.</param>
		/// <param name="x">When the method completes it will hold the X data from the plot.</param>
		/// <param name="y">When the method completes it will hold the Y data from the plot.</param>
		private static void GetDataFromSource(XYPlot plot, out double[] x, out double[] y)
		{
			// Starts as empty arrays, not null, so a plot with no persistence service yields
			// zero-length data and not null.
			x = EmptyArray;
			y = EmptyArray;

			// This should always work since we own the object
			IXYDataPersistence xASource = WebControlHelper.GetService<IXYDataPersistence>(plot);
			if (null != xASource)
			{
				xASource.Save(out x, out y);
			}
		}

		/// <summary>
		/// Allows the control to set data in a <see cref="XYValuesPlot.XYSource"/>.  If the <see cref="XYValuesPlot.XYSource"/>
		/// supports the <see cref="IXYDataPersistence"/> interface then the control will set the data
		/// in the object using the interface.
		/// </summary>
		/// <param name="plot">The plot on which to set data.</param>
		/// <param name="x">The X data of the plot.</param>
		/// <param name="y">The Y data of the plot.</param>
		private static void SetDataOnSource(XYPlot plot, double[] x, double[] y)
		{
			// Loads only non-empty, paired data of equal length. Anything else is ignored
			// silently.
			if (null != plot && null != x && null != y && x.Length == y.Length && x.Length > 0)
			{
				IXYDataPersistence xASource = WebControlHelper.GetService<IXYDataPersistence>(plot);
				if (null != xASource)
				{
					xASource.Load(x, y);
				}
			}
		}

		#endregion

		#region Private Members

		/// <summary>
		/// Null when the base Manager is not an XYGraphManager.
		/// </summary>
		private NationalInstruments.Restricted.XYGraphManager XYGraphManager
		{
			get
			{
				NationalInstruments.Restricted.XYGraphManager manager = Manager as NationalInstruments.Restricted.XYGraphManager;
				return manager;
			}
		}

		/// <summary>
		/// Shared zero-length array, so that empty data never allocates.
		/// </summary>
		private static readonly double[] EmptyArray = new double[] { };

		#endregion

		#region Nested Classes

		/// <summary>
		/// A class that can retrieve any item that is an ILegendItemSource from the control.
		/// </summary>
		class XYLegendSourceProvider : ILegendItemSourceProvider
		{
			XYGraph graph;

			public XYLegendSourceProvider(XYGraph graph)
			{
				this.graph = graph;
			}

			/// <summary>
			/// Plots come before cursors. Every plot and cursor is cast to ILegendItemSource, so an
			/// item that does not implement it throws InvalidCastException.
			/// </summary>
			public NationalInstruments.UI.ILegendItemSource[] GetLegendItemSources()
			{
				List<ILegendItemSource> legendItemSources = new List<ILegendItemSource>();

				// Go through the plots and the cursors of the graph
				foreach (object o in graph.GetPlotCollection())
				{
					legendItemSources.Add((ILegendItemSource)o);
				}
				foreach (XYCursor o in graph.Cursors)
				{
					legendItemSources.Add((ILegendItemSource)o);
				}
				return legendItemSources.ToArray();
			}

			/// <summary>
			/// The collection name is matched ignoring case. Indexes out of range, or unknown
			/// names, return null.
			/// </summary>
			public NationalInstruments.UI.ILegendItemSource GetLegendItemSource(NationalInstruments.Restricted.VirtualProxyDescriptor descriptor)
			{
				ILegendItemSource lisp = null;

				if (null != descriptor)
				{
					if (0 == string.Compare(descriptor.CollectionName, "Plots", true, System.Globalization.CultureInfo.CurrentCulture))
					{
						//special case for plots.
						IList plotCollection = graph.GetPlotCollection();

						if (null != plotCollection && 0 <= descriptor.Index && descriptor.Index < plotCollection.Count)
						{
							lisp = plotCollection[descriptor.Index] as ILegendItemSource;
						}
					}
					else if (0 == string.Compare(descriptor.CollectionName, "Cursors", true, System.Globalization.CultureInfo.CurrentCulture))
					{
						//special case for cursors.
						IList cursors = graph.Cursors;

						if (null != cursors && 0 <= descriptor.Index && descriptor.Index < cursors.Count)
						{
							lisp = cursors[descriptor.Index] as XYCursor;
						}
					}
				}
				return lisp;
			}

			/// <summary>
			/// Plot and cursor indexes follow the same "Plots"/"Cursors" naming that
			/// GetLegendItemSource resolves. Items not found in the graph get no descriptor.
			/// </summary>
			public NationalInstruments.Restricted.VirtualProxyDescriptor GetVirtualProxyDescriptor(NationalInstruments.UI.ILegendItemSource lisp)
			{
				VirtualProxyDescriptor descriptor = null;
				if (lisp is XYPlot)
				{
					int plotIndex = graph.GetPlotCollection().IndexOf(lisp);
					if (plotIndex >= 0)
					{
						descriptor = new VirtualProxyDescriptor(graph.ID, "Plots", plotIndex);
					}
				}
				else if (lisp is XYCursor)
				{
					int cursorIndex = graph.Cursors.IndexOf(lisp as XYCursor);
					if (cursorIndex >= 0)
					{
						descriptor = new VirtualProxyDescriptor(graph.ID, "Cursors", cursorIndex);
					}
				}
				return descriptor;
			}
		}

		#endregion
	}
}
