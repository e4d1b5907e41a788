using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments;
using NationalInstruments.UI.WindowsForms.Internal;
using NationalInstruments.UI.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.WindowsForms
{   
    /// <summary>
    /// Each derived type of this abstract type is a graph control
    /// that displays one or more two-dimensional plots within a single plot area.
    /// </summary>
    /// <remarks>
    /// The <see cref="XAxes"/> and <see cref="YAxes"/> properties contain the axes 
    /// used to scale the horizontal and vertical axes for the plots on the graph, respectively.
    /// The <see cref="Cursors"/> property contains the plot area cursors for the control.
    /// The <see cref="Annotations"/> property contains the annotations for the control.
    /// </remarks>
    [DefaultEvent("PlotDataChanged"), Designer("NationalInstruments.UI.Internal.Design.WindowsForms.XYGraphDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]		
    public abstract class XYGraph : Graph, IXYGraph
    {
        #region Private Fields

        /// <summary>
        /// The XAxes to be used by our plots
        /// </summary>
        private XAxisCollection m_xAxes;
       
        /// <summary>
        /// The YAxes to be used by our plots
        /// </summary>
        private YAxisCollection m_yAxes;

        /// <summary>
        /// The cursors (if any) associated with the control
        /// </summary>
        private XYCursorCollection m_cursors;

        /// <summary>
        /// The annotations (if any) associated with the control
        /// </summary>
        private XYAnnotationCollection m_annotations;

        /// <summary>
        /// This helper class helps the graph show plot area tooltips.
        /// </summary>
        private ToolTipController m_toolTipHelper = null;

        /// <summary>
        /// This helper class handles user interaction with the graph.
        /// </summary>
        private GraphInteractionHelper m_interactionHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="XYGraph"/> class.
        /// </summary>
        protected XYGraph()
		{
            // Create our xaxis collection
            m_xAxes = new XAxisCollection(XYGraphManager.XInnerAxisElementCollection);
            // Create our yaxis collection
            m_yAxes = new YAxisCollection(XYGraphManager.YInnerAxisElementCollection);
            // Create our xycursor collection
            m_cursors = new XYCursorCollection(XYGraphManager.Cursors);
            // The tooltip handler subscribes to this control's plot area mouse hover and move
            // events as soon as it is built, so tooltips work from construction on. It is disposed
            // near the end of Dispose, which detaches it again.
            m_toolTipHelper = new ToolTipController(new PlotAreaToolTipHandler(this));
            // Create our xy annotation collection
            m_annotations = new XYAnnotationCollection(XYGraphManager.Annotations);

			// Each manager event is forwarded to the matching public event through a private
			// handler. Dispose removes every handler using the same method, because a delegate is
			// removed only when its target and method both match. Adding a subscription here
			// without removing it there keeps the manager calling into a disposed control.
			XYGraphManager.XAxesChanged += new CollectionChangeEventHandler(this.OnManagerXAxesChanged);
			XYGraphManager.XAxisRangeChanged += new ControlElementEventHandler(this.OnManagerXAxisRangeChanged);
			XYGraphManager.YAxesChanged += new CollectionChangeEventHandler(this.OnManagerYAxesChanged);
			XYGraphManager.YAxisRangeChanged += new ControlElementEventHandler(this.OnManagerYAxisRangeChanged);
			XYGraphManager.BeforeDrawPlot += new ControlElementDrawEventHandler(this.OnManagerBeforeDrawPlot);
			XYGraphManager.AfterDrawPlot += new ControlElementDrawEventHandler(this.OnManagerAfterDrawPlot);
			XYGraphManager.PlotDataChanged += new ControlElementEventHandler(this.OnPlotDataChanged);

			// Cursor move events arrive as manager events and are turned into XYCursor event
			// arguments by the handlers below.
			XYGraphManager.AfterCursorMove += new ControlElementCursorMoveEventHandler(this.OnHelperControlElementAfterCursorMove);
			XYGraphManager.BeforeCursorMove += new ControlElementCursorMoveEventHandler(this.OnHelperControlElementBeforeCursorMove);
			XYGraphManager.AfterDrawCursor += new ControlElementDrawEventHandler(this.OnManagerAfterDrawCursor);
			XYGraphManager.BeforeDrawCursor += new ControlElementDrawEventHandler(this.OnManagerBeforeDrawCursor);
			XYGraphManager.CursorsChanged += new CollectionChangeEventHandler(this.OnManagerCursorsChanged);

			XYGraphManager.AnnotationsChanged += new CollectionChangeEventHandler(this.OnManagerAnnotationsChanged);

			// Annotation draw events carry a draw-args object in e.Object. The handlers cast it to
			// the point or range type that matches the event they handle.
			XYGraphManager.AfterDrawPointAnnotation += new ControlElementDrawEventHandler(this.OnManagerAfterDrawPointAnnotation);
			XYGraphManager.BeforeDrawPointAnnotation += new ControlElementDrawEventHandler(this.OnManagerBeforeDrawPointAnnotation);
			XYGraphManager.AfterDrawRangeAnnotation += new ControlElementDrawEventHandler(this.OnManagerAfterDrawRangeAnnotation);
			XYGraphManager.BeforeDrawRangeAnnotation += new ControlElementDrawEventHandler(this.OnManagerBeforeDrawRangeAnnotation);
			XYGraphManager.AfterDragAnnotationCaption += new ControlElementDragAnnotationCaptionEventHandler(this.OnHelperControlElementAfterDragAnnotationCaption);
			XYGraphManager.BeforeDragAnnotationCaption += new ControlElementDragAnnotationCaptionEventHandler(this.OnHelperControlElementBeforeDragAnnotationCaption);

			// The interaction helper is built last, after the collections and event forwarding
			// exist. Any manager event it causes therefore already reaches the public events.
			m_interactionHelper = new GraphInteractionHelper(this, XYGraphManager);
		}

        #region XYGraphManager Property
        /// <summary>
        /// Gets the <see cref="NationalInstruments.Restricted.XYGraphManager"/> object
        /// used by the control.
        /// </summary>
        /// <value>
        /// A <see cref="NationalInstruments.Restricted.XYGraphManager"/> object used by the control.
        /// </value>
		private new XYGraphManager XYGraphManager
		{
			get
			{
				// This returns null if the base manager is not an XYGraphManager. CreateManager
				// always builds one, so every member here assumes the result is non-null.
				return Manager as XYGraphManager;
			}
		}
		#endregion //XYGraphManager Property

		#region XAxes Property
		/// <summary>
		/// Gets the collection of x axes on the graph.
		/// </summary>
		/// <value>
		/// A <see cref="XAxisCollection"/> that represents the collection of
		/// x axes on the graph.
		/// </value>
		/// <remarks>
		/// Use this property to access the collection of axes along the bottom of the plot area
		/// and their respective properties.
		/// </remarks>
		/// <example>
		/// The following code example demonstrates how to set the autoscaling property to false
		/// for the first axis in the collection.
		/// <code>
		/// xyGraph1.XAxes[0].AutoScale = false;
		/// </code>
		/// </example>
		[Description("The collection of x axes on the graph."),
        MergableProperty(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Category("Graph")]
		public XAxisCollection XAxes
		{
			get
			{
				// Every public entry point checks for disposal first, so a disposed graph fails at
				// once instead of reaching torn-down collections or helpers.
				ThrowExceptionIfDisposed();			
				return m_xAxes; 
			}
		}
		#endregion //XAxes Property

		#region YAxes Property
		/// <summary>
		/// Gets the collection of y axes on the graph.
		/// </summary>
		/// <value>
		/// A <see cref="YAxisCollection"/> that represents the collection of
		/// y axes on the graph.
		/// </value>
		/// <remarks>
		/// Use this property to access the collection of axes along the right 
		/// side of the plot area and their respective properties.
		/// </remarks>
		/// <example>
		/// The following code example demonstrates how to set the autoscaling property to false
		/// for the first axis in the collection.
		/// <code>
		/// xyGraph1.YAxes[0].AutoScale = false;
		/// </code>
		/// The graph can then be programmatically zoomed with a call to <see cref="Graph.Zoom"/>.
		/// </example>
		[Description("The collection of y axes on the graph."),
        Category("Graph"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        MergableProperty(false)]
		public YAxisCollection YAxes
		{
			get
			{
				ThrowExceptionIfDisposed();			
				return m_yAxes; 
			}
		}
		#endregion //YAxes Property
        
        #region Cursors Property
        /// <summary>
        /// Gets the collection of plot area cursors on the graph.
        /// </summary>
        /// <value>
        /// A <see cref="XYCursorCollection"/> that represents the collection of
        /// plot area cursors on the graph.
        /// </value>
        /// <remarks>
        /// Use this collection to associate the graph with a collection of plot area cursors.
        /// </remarks>
        /// <example>
        /// The following code demonstrates how to add a vertical cursor to the collection.
        /// <code>
        ///  XYCursor cursor = new XYCursor();
        ///  cursor.Plot = xyGraph1.Plots[0];
        ///  cursor.Visible = true;
        ///  cursor.IsVertical = true;
        ///  // Plot valid coordinate data first.
        ///  cursor.XPosition = 5.0;
        ///  cursor.SnapMode = XYCursorSnapMode.Constrain;
        ///  xyGraph1.Cursors.Add( cursor );
        /// </code>
        /// </example>
        [Description("The collection of plot area cursors on the graph."),
        MergableProperty(false),
        Category("Graph"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public XYCursorCollection Cursors
        {
            get
            {
                ThrowExceptionIfDisposed();            
                return m_cursors;
            }
        }
        #endregion //Cursors Property

        #region Annotations Property

        /// <summary>
        /// Gets the collection of annotations on the graph.
        /// </summary>
        /// <value>
        /// A <see cref="XYAnnotationCollection"/> that represents the collection of
        /// annotations on the graph.
        /// </value>
        /// <remarks>
        /// Use this collection to associate the graph with a collection of annotations.
        /// </remarks>
        [Description("The collection of annotations on the graph."),
        Category("Graph"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        MergableProperty(false)]
        public XYAnnotationCollection Annotations
        {
            get
            {
                ThrowExceptionIfDisposed();
                return m_annotations;
            }
        }
        #endregion //Annotations Property

        #region Default Values

        /// <summary>
        /// Plots, x axes and y axes all default to index 0, the first entry of their collections.
        /// </summary>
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
        #endregion //Properties

        #region Protected Methods

        /// <summary>
        /// Disposes of the resources (other than memory) used by the <see cref="Control" />.
        /// </summary>
        /// <param name="disposing">
        /// <b>true</b> to release both managed and unmanaged resources; 
        /// <b>false</b> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
			// Managed parts are released only on the disposing path. base.Dispose at the end runs
			// in every case.
			if (disposing)
			{
				// The lock and the IsDisposed test together make a second Dispose call skip all
				// cleanup. The base call still runs.
				lock (this)
				{
					if (!IsDisposed)
					{
                        // The manager is told the control is going away before anything is
                        // released, while handlers are still attached, so work it does from here
                        // on can take the shutdown into account.
                        XYGraphManager.IsControlDisposing = true;

						// Dispose of our interaction helper if it exists.
						if (m_interactionHelper != null)
						{
							// The interaction helper is disposed and cleared first so that no user
							// interaction is processed while the collections below are torn down.
							m_interactionHelper.Dispose();
							m_interactionHelper = null;
						}

						//remove our event handlers
						XYGraphManager.PlotDataChanged -= new ControlElementEventHandler(this.OnPlotDataChanged);
						// Every subscription from the constructor is removed here with the same
						// handler method, which makes each removal match.
						XYGraphManager.AfterDrawPlot -= new ControlElementDrawEventHandler(this.OnManagerAfterDrawPlot);
						XYGraphManager.BeforeDrawPlot -= new ControlElementDrawEventHandler(this.OnManagerBeforeDrawPlot);
						XYGraphManager.YAxisRangeChanged -= new ControlElementEventHandler(this.OnManagerYAxisRangeChanged);
						XYGraphManager.YAxesChanged -= new CollectionChangeEventHandler(this.OnManagerYAxesChanged);
						XYGraphManager.XAxisRangeChanged -= new ControlElementEventHandler(this.OnManagerXAxisRangeChanged);
						XYGraphManager.XAxesChanged -= new CollectionChangeEventHandler(this.OnManagerXAxesChanged);						
						XYGraphManager.AfterCursorMove -= new ControlElementCursorMoveEventHandler(this.OnHelperControlElementAfterCursorMove);
						XYGraphManager.BeforeCursorMove -= new ControlElementCursorMoveEventHandler(this.OnHelperControlElementBeforeCursorMove);
						XYGraphManager.AfterDrawCursor -= new ControlElementDrawEventHandler(this.OnManagerAfterDrawCursor);
						XYGraphManager.BeforeDrawCursor -= new ControlElementDrawEventHandler(this.OnManagerBeforeDrawCursor);
						XYGraphManager.CursorsChanged -= new CollectionChangeEventHandler(this.OnManagerCursorsChanged);
						XYGraphManager.AnnotationsChanged -= new CollectionChangeEventHandler(this.OnManagerAnnotationsChanged);
						XYGraphManager.AfterDrawPointAnnotation -= new ControlElementDrawEventHandler(this.OnManagerAfterDrawPointAnnotation);
						XYGraphManager.BeforeDrawPointAnnotation -= new ControlElementDrawEventHandler(this.OnManagerBeforeDrawPointAnnotation);
						XYGraphManager.AfterDrawRangeAnnotation -= new ControlElementDrawEventHandler(this.OnManagerAfterDrawRangeAnnotation);
						XYGraphManager.BeforeDrawRangeAnnotation -= new ControlElementDrawEventHandler(this.OnManagerBeforeDrawRangeAnnotation);
						XYGraphManager.AfterDragAnnotationCaption -= new ControlElementDragAnnotationCaptionEventHandler(this.OnHelperControlElementAfterDragAnnotationCaption);
						XYGraphManager.BeforeDragAnnotationCaption -= new ControlElementDragAnnotationCaptionEventHandler(this.OnHelperControlElementBeforeDragAnnotationCaption);

						//free the contained managed resources
						for (int i = m_cursors.Count - 1; i >= 0; i--)
						{
							((XYCursor)m_cursors[i]).Dispose();
						}

						// The loops run from the last index down to 0. If disposing an element
						// removes it from its collection, the indices not yet visited stay valid.
						// An empty collection skips its loop.
						for (int i = m_annotations.Count - 1; i >= 0; i--)
						{
							((XYAnnotation)m_annotations[i]).Dispose();
						}

						// Axes are disposed after cursors and annotations.
						for (int i = m_xAxes.Count - 1; i >= 0; i--)
						{
							m_xAxes[i].Dispose();
						}

						for (int i = m_yAxes.Count - 1; i >= 0; i--)
						{
							m_yAxes[i].Dispose();
						}

						// The tooltip controller is disposed last and set to null, so a repeated
						// call cannot dispose it twice.
						if (m_toolTipHelper != null)
						{
							m_toolTipHelper.Dispose();
							m_toolTipHelper = null;
						}
					}
				}			
			}

			// This runs whether or not disposing is true and whether or not the control was
			// already disposed.
			base.Dispose(disposing);
		}
		#endregion //Protected Methods
		#region Internal Methods
		internal override ControlBaseManager CreateManager()
		{
            // The manager is bound to this control through a Windows Forms broker. XYGraphManager
            // relies on this concrete type.
            return new XYGraphManager(new WindowsFormsControlBroker(this));
		}
		
		#endregion //Internal Methods

		#region Public Methods

		/// <summary>
		/// Changes the range of the X-axes and Y-axes of the specified plot at runtime 
		/// to provide view of the plot area at the zoom factor specified in relation to 
		/// the specific data point.
		/// </summary>
		/// <param name="zoomFactor">The zoom factor to do the zoom in or zoom out operation.</param>
		/// <param name="referencePlot">The reference plot in relation to which zoom operation is done.</param>
		/// <param name="xData">The X data indicating the point to zoom around.</param>
		/// <param name="yData">The Y data indicating the point to zoom around.</param>
		/// <remarks>
		/// Use this method to change the X and Y ranges of the specfied plot
		/// programmatically either to smooth changes by a specified factor, instead of changing range 
		/// settings by a large amount like  <see cref="Graph.Zoom"/> and <see cref="Graph.ZoomAroundPoint"/> methods.
		/// It uses present plot XAxis and YAxis range as the basis around which the specified xData and yData values 
		/// are Zoomed. The value of zoomfactor is more than 1.0 to zoom out and a value less than 1.0 to zoom in.
		/// This method raises an exception at run time if the zoom factor is zero, negative, NaN or infinite.
		/// This method zooms succesfully only when the AutoScale property of the specified plot mode does not contradict
		/// with the specified zoomFactor.
		/// <code>
		/// // A control event handler that will zoom out the plot.
		/// void ZoomButtonClicked (object sender, System.EventArgs e)
		/// {
		///		xyGraph.ZoomAroundPoint(1.25, xyGraph.Plots[0], 10.5, 10.5);
		/// }
		/// </code>
		/// </remarks>		
		public void ZoomAroundPoint(
			float zoomFactor, 
			XYPlot referencePlot, 
			double xData, 
			double yData)
		{
			ThrowExceptionIfDisposed();
			// Zero and negative factors are rejected first. NaN fails every comparison and gets
			// past this test, so the next check is still needed.
			if (zoomFactor <= 0)
			{
				throw ExceptionBuilderBase.ArgumentOutOfRange("zoomFactor");
			}
			// NaN and both infinities get their own exception, apart from the range error above.
			if (Single.IsNaN(zoomFactor) || Single.IsPositiveInfinity(zoomFactor) || Single.IsNegativeInfinity(zoomFactor))
			{
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("zoomFactor");
			}

			// A null plot is rejected before its Owner is read.
			if (referencePlot == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("referencePlot");
			}

			// The plot must belong to this graph. Its axes supply the data domains the zoom uses,
			// so a plot from another graph would zoom with a foreign scale.
			if (referencePlot.Owner != this)
			{
				throw Internal.ExceptionBuilder.PlotOwnerMismatch();
			}
            ((NationalInstruments.Restricted.GraphManager)XYGraphManager).ZoomAroundPoint(zoomFactor, xData, yData, (referencePlot.XAxis.Element as ScaleElement).DataDomain, (referencePlot.YAxis.Element as ScaleElement).DataDomain, this.ZoomAnimation, GraphAction.ZoomAroundPoint);
		}

		/// <summary>
		/// X and Y zoom the plot displayed on the graph control by adjusting
		/// the XAxis and YAxis range. 
		/// </summary>
		/// <param name="referencePlot">The reference plot that is being zoomed.</param>
		/// <param name="xData">The x-coordinate of the center of the zoom.</param>
		/// <param name="yData">The y-coordinate of the center of the zoom.</param>
		/// <param name="width">The width of the zoom where 
		/// width &lt; current XAxis range decreases the zoom, 
		/// width &gt; current XAxis range increases the zoom.</param>
		/// <param name="height">The height of the zoom where 
		/// height &lt; current YAxis range decreases the zoom,
		/// height &gt; current YAxis range increases the zoom.</param>
		/// <remarks>
		/// <para>
		/// Use this method when you want to guarantee a certain region from
		/// a graph is zoomed to fill the plot area.
		/// </para>
		/// <para>
		/// The call to ZoomXY first specifies the point on the plot to center
		/// the zoom and then the requested range is used to determine how
		/// far in or out to zoom. The zoom is done referencing the specified
		/// plot so the reference plot's autoscale mode is taken into account.
		/// If an axis has multiple plots on it and that axis is set to 
		/// autoscale it may have a non-trivial relationship to the
		/// passed in width/height due to the X and Y ranges being autoscaled 
		/// when values outside the current range are plotted.
		/// </para>
		/// Example of ZoomXY:
		/// <code>
		/// // A control event handler that will zoom in by 5% towards the
		/// // position in the plot where the user double clicked.
		/// void doubleClickZoom (object sender, 
		///						  NationalInstruments.UI.WindowsForms.XYGraphCustomMouseEventArgs e)
		/// {
		///		Point pixelPosition = new Point(e.X, e.Y);
		///		double x;
		///		double y;
		///		GetPlotAt(xyGraph, pixelPosition, out x, out y);	
		///		double width = xyGraph.XAxes[0].Range.Minimum + 
		///			(xyGraph.XAxes[0].Range.Maximum - xyGraph.XAxes[0].Range.Minimum)/1.05;
		/// 	double height = xyGraph.YAxes[0].Range.Minimum + 
		///			(xyGraph.YAxes[0].Range.Maximum - xyGraph.YAxes[0].Range.Minimum)/1.05;
		///		xyGraph.ZoomXY(0, x ,y , width, height);
		/// }
		/// </code>
		/// 
		/// </remarks>
		/// <seealso cref="Graph.Zoom"/>
		/// <seealso cref="Graph.ZoomAroundPoint"/>
		/// <seealso cref="Graph.GetPlotAt(int, int)"/>
		public void ZoomXY(
			XYPlot referencePlot, 
			double xData, 
			double yData, 
			double width, 
			double height )
		{
			// The checks run in a fixed order: disposal, null plot, owner, then each number in
			// parameter order. The first failure decides which exception the caller sees.
			ThrowExceptionIfDisposed();
			if (referencePlot == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("referencePlot");
			}
			if (referencePlot.Owner != this)
			{
				throw Internal.ExceptionBuilder.PlotOwnerMismatch();
			}

            // NaN and both infinities are rejected for the center and for the size. Negative or
            // zero width and height are not checked here.
            if (Double.IsNaN(xData) || Double.IsNegativeInfinity(xData) || Double.IsPositiveInfinity(xData))
			{
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("xData");
			}

            if (Double.IsNaN(yData) || Double.IsNegativeInfinity(yData) || Double.IsPositiveInfinity(yData))
			{
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("yData");
			}

            if (Double.IsNaN(width) || Double.IsNegativeInfinity(width) || Double.IsPositiveInfinity(width))
			{
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("width");
			}

            if (Double.IsNaN(height) || Double.IsNegativeInfinity(height) || Double.IsPositiveInfinity(height))
			{
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("height");
			}

			// The plot is handed over as a CartesianPlot. If XYPlot does not derive from it, the
			// cast yields null.
			XYGraphManager.ZoomXY(referencePlot as CartesianPlot, xData, yData, width, height);
		}
		/// <summary>
		/// Gets the location of the cursor within the control.
		/// </summary>
		/// <param name="x">The x-coordinate of the cursor position</param>
		/// <param name="y">The y-coordinate of the cursor position</param>
		/// <returns>
		/// A <see cref="XYGraphHitTestInfo"/> that specifies the location of
		/// the specified position on the control.
		/// </returns>
		/// <remarks>
		/// Use this method to obtain part of the control that the specified position is over.
		/// The x and y parameters should be coordinates relative to the graph control 
		/// and not take scrollbars into account.  
		/// </remarks>
		/// <seealso cref="Graph.GetPlotAt(int,int)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out int)"/>
		/// <seealso cref="Graph.GetXAxisAt"/>
		/// <seealso cref="Graph.GetYAxisAt"/>
		/// <seealso cref="Graph.IsAxisSelected"/>
		/// <seealso cref="Graph.IsPlotSelected"/>
		/// <seealso cref="Graph.SelectPlotAt"/>
		/// <seealso cref="Graph.SelectAxisAt"/>
		public XYGraphHitTestInfo HitTest(int x, int y)
		{
			ThrowExceptionIfDisposed();
			// The manager's hit-test result is returned as it is. Callers switch on it, as the
			// tooltip handler does.
			return XYGraphManager.HitTest(x, y);
		}

		/// <summary>
		/// Gets the cursor at the given point (in control coordinates).
		/// </summary>
		/// <param name="x">The x-coordinate of the point that you want to check.</param>
		/// <param name="y">The y-coordinate of the point that you want to check.</param>
		/// <returns>
		/// A <see cref="XYCursor"/> that is at the x and y coordinates.
		/// </returns>
		/// <seealso cref="Graph.GetPlotAt(int,int)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out int)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out double, out double)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out double, out double,out int)"/>
		/// <seealso cref="Graph.GetAnnotationAt"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out int)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out double,out double)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out double,out double,out int)"/>
		public XYCursor GetCursorAt(int x, int y)
		{
			ThrowExceptionIfDisposed();
            // A miss comes back from the manager as null or as ControlElement.Empty. GetCursor
            // turns both into null.
            return GetCursor(XYGraphManager.GetCursorAt(x, y));
		}
		
		/// <summary>
		/// Gets the annotation at the given point (in control cooridinates).
		/// </summary>
		/// <param name="x">The x-coordinate of the point that you want to check.</param>
		/// <param name="y">The y-coordinate of the point that you want to check.</param>
		/// <returns>
		/// A <see cref="XYAnnotation"/> that is at the x and y coordinates.
		/// </returns>
		/// <seealso cref="Graph.GetPlotAt(int,int)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out int)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out double, out double)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out double, out double,out int)"/>
		/// <seealso cref="Graph.GetCursorAt"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out int)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out double,out double)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out double,out double,out int)"/>
		public XYAnnotation GetAnnotationAt(int x, int y)
		{
			ThrowExceptionIfDisposed();
            return GetAnnotation(XYGraphManager.GetAnnotationAt(x, y));
		}

		/// <summary>
		/// Gets the plot at the given control coordinates.
		/// </summary>
		/// <param name="x">The x-coordinate of the point at which to check for a Plot.</param>
		/// <param name="y">The y-coordinate of the point at which to check for a Plot.</param>
		/// <returns>
		/// A <see cref="XYPlot"/> object if there is a plot at the specified coordinates. If there 
		/// is no plot at the specified coordinates, <b>null</b> is returned.
		/// </returns>
		/// <seealso cref="Graph.GetCursorAt"/>
		/// <seealso cref="Graph.GetAnnotationAt"/>
		/// <seealso cref="Graph.GetAnnotationAt"/>
		/// <seealso cref="Graph.GetPlotAt(int,int)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out int)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out double, out double)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out double, out double,out int)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out int)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out double,out double)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out double,out double,out int)"/>
		public XYPlot GetPlotAt(int x, int y)
		{
			ThrowExceptionIfDisposed();
            // Plot lookups all share GetPlot, so a miss, or a hit on something other than an
            // XYPlot, returns null.
            return GetPlot(XYGraphManager.GetPlotAt(x, y));
		}

		/// <summary>
		/// Gets the plot at the given control coordinates.
		/// </summary>
		/// <param name="x">The x-coordinate of the point at which to check for a Plot.</param>
		/// <param name="y">The y-coordinate of the point at which to check for a Plot.</param>
		/// <param name="index">Returns the index of the selected plot in the plots collection.</param>
		/// <returns>
		/// A <see cref="XYPlot"/> object if there is a plot at the specified coordinates. If there 
		/// is no plot at the specified coordinates, <b>null</b> is returned.
		/// </returns>
		/// <seealso cref="Graph.GetCursorAt"/>
		/// <seealso cref="Graph.GetAnnotationAt"/>
		/// <seealso cref="Graph.GetAnnotationAt"/>
		/// <seealso cref="Graph.GetPlotAt(int,int)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out double, out double)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out double, out double,out int)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out int)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out double,out double)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out double,out double,out int)"/>
		public XYPlot GetPlotAt(
			int x, 
			int y, 
			out int index)
		{
			ThrowExceptionIfDisposed();
            return GetPlot(XYGraphManager.GetPlotAt(x, y, out index));
		}

		/// <summary>
		/// Gets the plot near the given control coordinates.
		/// </summary>
		/// <param name="x">The x-coordinate of the point at which to check for a Plot.</param>
		/// <param name="y">The y-coordinate of the point at which to check for a Plot.</param>
		/// <param name="xData">Returns the X value of the nearest plot point to the given control site.</param>		
		/// <param name="yData">Returns the Y value of the nearest plot point to the given control site.</param>
		/// <returns>
		/// A <see cref="XYPlot"/> object if there is a plot at the specified coordinates. If there 
		/// is no plot at the specified coordinates, <b>null</b> is returned.
		/// </returns>
		/// <seealso cref="Graph.GetCursorAt"/>
		/// <seealso cref="Graph.GetAnnotationAt"/>
		/// <seealso cref="Graph.GetAnnotationAt"/>
		/// <seealso cref="Graph.GetPlotAt(int,int)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out int)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out double, out double,out int)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out int)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out double,out double)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out double,out double,out int)"/>
		public XYPlot GetPlotAt(
			int x, 
			int y, 
			out double xData, 
			out double yData)
		{
			ThrowExceptionIfDisposed();
            return GetPlot(XYGraphManager.GetPlotAt(x, y, out xData, out yData));
		}

		/// <summary>
		/// Gets the plot near the given control coordinates.
		/// </summary>
		/// <param name="x">The x-coordinate of the point at which to check for a Plot.</param>
		/// <param name="y">The y-coordinate of the point at which to check for a Plot.</param>
		/// <param name="xData">Returns the X value of the nearest plot point to the given control site.</param>		
		/// <param name="yData">Returns the Y value of the nearest plot point to the given control site.</param>
		/// <param name="index">Returns the index of the selected plot in the plots collection.</param>
		/// <returns>
		/// A <see cref="XYPlot"/> object if there is a plot at the specified coordinates. If there 
		/// is no plot at the specified coordinates, <b>null</b> is returned.
		/// </returns>
		/// <seealso cref="Graph.GetCursorAt"/>
		/// <seealso cref="Graph.GetAnnotationAt"/>
		/// <seealso cref="Graph.GetAnnotationAt"/>
		/// <seealso cref="Graph.GetPlotAt(int,int)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out int)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out double, out double)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out int)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out double,out double)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out double,out double,out int)"/>
		public XYPlot GetPlotAt(
			int x, 
			int y, 
			out double xData, 
			out double yData, 
			out int index)
		{
			ThrowExceptionIfDisposed();
            return GetPlot(XYGraphManager.GetPlotAt(x, y, out xData, out yData, out index));
		}

		/// <summary>
		/// Gets the error band at the given control coordinates.
		/// </summary>
		/// <param name="x">The x-coordinate of the point at which to check for a Plot.</param>
		/// <param name="y">The y-coordinate of the point at which to check for a Plot.</param>
		/// <returns>
		/// A <see cref="XYPlot"/> object if there is an error band at the specified coordinates.
		/// If there is no plot at the specified coordinates, <b>null</b> is returned.
		/// </returns>
		/// <seealso cref="Graph.GetCursorAt"/>
		/// <seealso cref="Graph.GetAnnotationAt"/>
		/// <seealso cref="Graph.GetAnnotationAt"/>
		/// <seealso cref="Graph.GetPlotAt(int,int)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out int)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out double, out double)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out double, out double,out int)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out int)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out double,out double)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out double,out double,out int)"/>
		public XYPlot GetErrorBandAt(int x, int y)
		{
			ThrowExceptionIfDisposed();
            // Error band hits resolve to the plot that owns the band, so these overloads return an
            // XYPlot.
            return GetPlot(XYGraphManager.GetErrorBandAt(x, y));
		}

		/// <summary>
		/// Gets the error band at the given control coordinates.
		/// </summary>
		/// <param name="x">The x-coordinate of the point at which to check for a Plot.</param>
		/// <param name="y">The y-coordinate of the point at which to check for a Plot.</param>
		/// <param name="index">Returns the index of the selected plot in the plots collection.</param>
		/// <returns>
		/// A <see cref="XYPlot"/> object if there is an error band at the specified coordinates.
		/// If there is no plot at the specified coordinates, <b>null</b> is returned.
		/// </returns>
		/// <seealso cref="Graph.GetCursorAt"/>
		/// <seealso cref="Graph.GetAnnotationAt"/>
		/// <seealso cref="Graph.GetAnnotationAt"/>
		/// <seealso cref="Graph.GetPlotAt(int,int)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out int)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out double, out double)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out double, out double,out int)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out double,out double)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out double,out double,out int)"/>
		public XYPlot GetErrorBandAt(
			int x, 
			int y, 
			out int index)
		{
			ThrowExceptionIfDisposed();
            return GetPlot(XYGraphManager.GetErrorBandAt(x, y, out index));
		}
		
		/// <summary>
		/// Gets the error band at the given control coordinates.
		/// </summary>
		/// <param name="x">The x-coordinate of the point at which to check for a Plot.</param>
		/// <param name="y">The y-coordinate of the point at which to check for a Plot.</param>
		/// <param name="xErrorData">
		/// An out parameter that is set to the x-error data if the point has associated error data.
		/// </param>
		/// <param name="yErrorData">
		/// An out parameter that is set to the y-error data if the point has associated error data.
		/// </param>
		/// <returns>
		/// A <see cref="XYPlot"/> object if there is an error band at the specified coordinates and the 
		/// selected points have associated error data.  Null is returned if there is no error band or no error data 
		/// at the specified coordinates.
		/// </returns>
		/// <seealso cref="Graph.GetCursorAt"/>
		/// <seealso cref="Graph.GetAnnotationAt"/>
		/// <seealso cref="Graph.GetAnnotationAt"/>
		/// <seealso cref="Graph.GetPlotAt(int,int)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out int)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out double, out double)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out double, out double,out int)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out int)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out double,out double,out int)"/>
		public XYPlot GetErrorBandAt(
			int x, 
			int y, 
			out double xErrorData, 
			out double yErrorData)
		{
			ThrowExceptionIfDisposed();
            return GetPlot(XYGraphManager.GetErrorBandAt(x, y, out xErrorData, out yErrorData));
		}

		/// <summary>
		/// Gets the error band at the given control coordinates.
		/// </summary>
		/// <param name="x">The x-coordinate of the point at which to check for a Plot.</param>
		/// <param name="y">The y-coordinate of the point at which to check for a Plot.</param>
		/// <param name="xErrorData">
		/// An out parameter that is set to the x-error data if the point has associated error data.
		/// </param>
		/// <param name="yErrorData">
		/// An out parameter that is set to the y-error data if the point has associated error data.
		/// </param>
		/// <param name="index">Returns the index of the selected plot in the plots collection.</param>
		/// <returns>
		/// A <see cref="XYPlot"/> object if there is a plot at the specified coordinates and the 
		/// selected points have associated error data.  Null is returned if there is no error band or no error data 
		/// at the specified coordinates.
		/// </returns>
		/// <seealso cref="Graph.GetCursorAt"/>
		/// <seealso cref="Graph.GetAnnotationAt"/>
		/// <seealso cref="Graph.GetAnnotationAt"/>
		/// <seealso cref="Graph.GetPlotAt(int,int)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out int)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out double, out double)"/>
		/// <seealso cref="Graph.GetPlotAt(int,int,out double, out double,out int)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out int)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int,out double,out double)"/>
		/// <seealso cref="Graph.GetErrorBandAt(int,int)"/>
		public XYPlot GetErrorBandAt(
			int x, 
			int y, 
			out double xErrorData, 
			out double yErrorData, 
			out int index)
		{
			ThrowExceptionIfDisposed();
            return GetPlot(XYGraphManager.GetErrorBandAt(x, y, out xErrorData, out yErrorData, out index));
		}

		/// <summary>
		/// Gets the XAxis at the given control coordinates.
		/// </summary>
		/// <param name="x">The x-coordinate of the point at which to check for an XAxis.</param>
		/// <param name="y">The y-coordinate of the point at which to check for an XAxis.</param>
		/// <returns>
		/// A <see cref="XAxis"/> object if there is an x-axis at the specified coordinates. If there 
		/// is no axis at the specified coordinates, <b>null</b> is returned.
		/// </returns>
		/// <seealso cref="Graph.GetYAxisAt"/>
		/// <seealso cref="Graph.GetPlotAt(int,int)"/>
		public XAxis GetXAxisAt(int x, int y)
		{
			ThrowExceptionIfDisposed();
            return GetXAxis(XYGraphManager.GetXAxisAt(x, y));
		}

		/// <summary>
		/// Gets the YAxis at the given control coordinates.
		/// </summary>
		/// <param name="x">The x-coordinate of the point at which to check for an YAxis.</param>
		/// <param name="y">The y-coordinate of the point at which to check for an YAxis.</param>
		/// <returns>
		/// A <see cref="YAxis"/> object if there is a y-axis at the specified coordinates. If there 
		/// is no axis at the specified coordinates, <b>null</b> is returned.
		/// </returns>
		/// <seealso cref="Graph.GetXAxisAt"/>
		/// <seealso cref="Graph.GetPlotAt(int,int)"/>
		public YAxis GetYAxisAt(int x, int y)
		{
			ThrowExceptionIfDisposed();
            return GetYAxis(XYGraphManager.GetYAxisAt(x, y));
		}

		/// <summary>
		/// Draws the x=0 or y=0 lines if these fall within a plot.
		/// </summary>
		/// <param name="args">
		/// A <see cref="ComponentDrawArgs"/> that contains the <see cref="Graphics"/> 
		/// on which the grid is to be drawn.
		/// </param>
		/// <remarks>
		/// You should call the <see cref="DrawOriginLines"/> from the BeforeDrawPlot method
		/// if you want to make sure that the origin lines are not obscured by plots.
		/// </remarks>
		public void DrawOriginLines(ComponentDrawArgs args)
		{
			ThrowExceptionIfDisposed();
			// A null argument is rejected before it is wrapped for the manager.
			if (null == args)
			{
				throw ExceptionBuilderBase.ArgumentNull("args");
			}
			// The public draw args are wrapped in the internal type the manager expects.
			XYGraphManager.DrawOriginLines(new NationalInstruments.Restricted.ComponentDrawArgsInternal(args));
		}

		#endregion //PublicMethods

		#region Private Methods

		/// <summary>
		/// Both null and ControlElement.Empty count as no hit. The "as" cast also yields null when
		/// the element holds some other object, so the caller never gets a wrong type.
		/// </summary>
		private static XYCursor GetCursor(ControlElement cursorControlElement)
		{
			XYCursor cursor = null;
			if (cursorControlElement != null && cursorControlElement != ControlElement.Empty)
			{
				cursor = cursorControlElement.Object as XYCursor;
			}
			return cursor;
		}

		private static XYAnnotation GetAnnotation(ControlElement annotationControlElement)
		{
			XYAnnotation annotation = null;
			if (annotationControlElement != null && annotationControlElement != ControlElement.Empty)
			{
				annotation = annotationControlElement.Object as XYAnnotation;
			}
			return annotation;
		}

		/// <summary>
		/// Same rule as GetCursor: null, Empty, or an element holding a different type all give
		/// null.
		/// </summary>
		private static XAxis GetXAxis(ControlElement elem)
		{
			XAxis axis = null;
			if ((elem != null) && (elem != ControlElement.Empty))
			{
				axis = elem.Object as XAxis;
			}
			return axis;
		}

		private static YAxis GetYAxis(ControlElement elem)
		{
			YAxis axis = null;
			if ((elem != null) && (elem != ControlElement.Empty))
			{
				axis = elem.Object as YAxis;
			}
			return axis;
		}

		private static XYPlot GetPlot(ControlElement plotControlElement)
		{
			XYPlot plot = null;
			if ((plotControlElement != null) && (plotControlElement != ControlElement.Empty))
			{
				plot = plotControlElement.Object as XYPlot;
			}
			return plot;
		}

		/// <summary>
		/// Raises the <see cref="BeforeDrawPlot"/> event.
		/// </summary>
		/// <param name="e">The <see cref="BeforeDrawXYPlotEventArgs"/> object the manager provides.</param>
		/// <remarks>
		/// This method is called when a plot is about to be drawn.
		/// </remarks>
		protected virtual void OnBeforeDrawPlot(BeforeDrawXYPlotEventArgs e)
		{
			ThrowExceptionIfDisposed();
            // Handlers are stored in the Events list under the manager's key objects. The event
            // accessors below use the same keys, so the key passed here must match the one used in
            // add and remove.
            var raiseEvent = (BeforeDrawXYPlotEventHandler)Events[XYGraphManager.EventBeforeDrawPlot];			
			if (null != raiseEvent)
			{
				raiseEvent(this, e);
			}
		}

		private void OnManagerBeforeDrawPlot(object sender, ControlElementDrawEventArgs e)
		{
			// A handler may set Cancel on the new args. Copying it back to the manager's args is
			// what lets a user handler stop the plot from being drawn.
			BeforeDrawXYPlotEventArgs outputEventArgs = CreateBeforeDrawXYPlotEventArgs(e);
			OnBeforeDrawPlot(outputEventArgs);
			e.Cancel = outputEventArgs.Cancel;
		} 

		private static BeforeDrawXYPlotEventArgs CreateBeforeDrawXYPlotEventArgs(ControlElementDrawEventArgs e)
		{
			// The starting Cancel value is passed in, so an earlier cancel in the manager is kept
			// unless the handler clears it.
			return new BeforeDrawXYPlotEventArgs(e.Element.Object as XYPlot, e.Graphics, e.Bounds, e.Cancel);
		}

		/// <summary>
		/// Raises the <see cref="AfterDrawPlot"/> event.
		/// </summary>
		/// <param name="e">The <see cref="AfterDrawXYPlotEventArgs"/> object the manager provides.</param>
		/// <remarks>
		/// This method is called when a plot is drawn.
		/// </remarks>
		protected virtual void OnAfterDrawPlot(AfterDrawXYPlotEventArgs e)
		{
			ThrowExceptionIfDisposed();
            var raiseEvent = (AfterDrawXYPlotEventHandler)Events[XYGraphManager.EventAfterDrawPlot];
			if (null != raiseEvent)
			{
				raiseEvent(this, e);
			}
		}

		private void OnManagerAfterDrawPlot(object sender, ControlElementDrawEventArgs e)
		{
			// After-draw events cannot cancel, so nothing is copied back.
			OnAfterDrawPlot(CreateAfterDrawXYPlotEventArgs(e));
		}

		private static AfterDrawXYPlotEventArgs CreateAfterDrawXYPlotEventArgs(ControlElementDrawEventArgs e)
		{
			return new AfterDrawXYPlotEventArgs(e.Element.Object as XYPlot, e.Graphics, e.Bounds);
		}


		/// <summary>
		/// Raises the <see cref="XAxesChanged"/> event.
		/// </summary>
		/// <param name="e">
		/// The <see cref="CollectionChangeEventArgs"/> 
		/// object the manager provides.</param>
		/// <remarks>
		/// This method is called when the XAxes Collection changes.
		/// </remarks>
		protected virtual void OnXAxesChanged(CollectionChangeEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseCollectionChangeEvent(e, XYGraphManager.EventXAxesChanged);
		}

		/// <summary>
		/// Raises the <see cref="AfterMoveCursor"/> event.
		/// </summary>
		/// <param name="e">The <see cref="AfterMoveXYCursorEventArgs"/> object the manager provides.</param>
		/// <remarks>
		/// This method is called when a cursor is moved.
		/// </remarks>
		protected virtual void OnAfterMoveCursor(AfterMoveXYCursorEventArgs e)
		{
			ThrowExceptionIfDisposed();
            var raiseEvent = (AfterMoveXYCursorEventHandler)Events[XYGraphManager.EventAfterCursorMove];
			if (null != raiseEvent)
			{
				raiseEvent(this, e);
			}
		}
		
		private void OnHelperControlElementAfterCursorMove(object sender, ControlElementCursorMoveEventArgs e)
		{
			// The positions in the event args come from the cursor itself, not from the manager's
			// args, so they show where the cursor ended up.
			XYCursor cursor = (XYCursor)e.Element.Object;
            OnAfterMoveCursor(new AfterMoveXYCursorEventArgs(cursor, cursor.XPosition, cursor.YPosition, e.Action));
		}

		/// <summary>
		/// Raises the <see cref="AfterDrawCursor"/> event.
		/// </summary>
		/// <param name="e">The <see cref="AfterDrawXYCursorEventArgs"/> object the manager provides.</param>
		/// <remarks>
		/// This method is called when a cursor is drawn.
		/// </remarks>
		protected virtual void OnAfterDrawCursor(AfterDrawXYCursorEventArgs e)
		{
			ThrowExceptionIfDisposed();
            var raiseEvent = (AfterDrawXYCursorEventHandler)Events[XYGraphManager.EventAfterDrawCursor];
			if (null != raiseEvent)
			{
				raiseEvent(this, e);
			}
		}
		private void OnManagerAfterDrawCursor(object sender, ControlElementDrawEventArgs e)
		{
			XYCursor cursor = (XYCursor)e.Element.Object;
			Rectangle cursorBounds = cursor.GetBounds();
			// The cursor bounds are moved back by the translation on the Graphics transform.
			// Example: bounds at (50,20) with OffsetX 10 and OffsetY 5 become (40,15). The (int)
			// casts drop any fractional part.
			using (var transform = e.Graphics.Transform)
			{
				cursorBounds.Offset(-(int)transform.OffsetX, -(int)transform.OffsetY);
			}
			OnAfterDrawCursor(new AfterDrawXYCursorEventArgs(cursor, cursorBounds, e.Graphics, e.Bounds));
		}

		/// <summary>
		///  Raises the <see cref="BeforeMoveCursor"/> event.
		/// </summary>
		/// <param name="e">
		/// The <see cref="BeforeMoveXYCursorEventArgs"/> object the manager provides.</param>
		/// <remarks>
		/// This method is called when a cursor is about to be moved.
		/// </remarks>
		protected virtual void OnBeforeMoveCursor(BeforeMoveXYCursorEventArgs e)
		{
			ThrowExceptionIfDisposed();
            var raiseEvent = (BeforeMoveXYCursorEventHandler)Events[XYGraphManager.EventBeforeCursorMove];
			if (null != raiseEvent)
			{
				raiseEvent(this, e);
			}
		}
		
		private void OnHelperControlElementBeforeCursorMove(object sender, ControlElementCursorMoveEventArgs e)
		{
            // The plot is optional. A null e.Plot becomes a null plot in the args instead of
            // throwing.
            var outputEventArgs = new BeforeMoveXYCursorEventArgs((XYCursor)e.Element.Object,
                                                                  e.Plot != null ? (XYPlot)e.Plot.Object : null,
                                                                  e.XPosition,
                                                                  e.YPosition,
                                                                  e.Action,
                                                                  e.Cancel);
			OnBeforeMoveCursor(outputEventArgs);
			// Copying Cancel back is what lets a handler veto the move. Positions changed on
			// outputEventArgs are not copied back here.
			e.Cancel = outputEventArgs.Cancel;
		}

		/// <summary>
		/// Raises the <see cref="BeforeDrawCursor"/> event.
		/// </summary>
		/// <param name="e">
		/// The <see cref="BeforeDrawXYCursorEventArgs"/> object the manager provides.</param>
		/// <remarks>
		/// This method is called when a cursor is about to be drawn.
		/// </remarks>
		protected virtual void OnBeforeDrawCursor(BeforeDrawXYCursorEventArgs e)
		{
			ThrowExceptionIfDisposed();
            var raiseEvent = (BeforeDrawXYCursorEventHandler)Events[XYGraphManager.EventBeforeDrawCursor];
			if (null != raiseEvent)
			{
				raiseEvent(this, e);
			}
		}
		private void OnManagerBeforeDrawCursor(object sender, ControlElementDrawEventArgs e)
		{
			XYCursor cursor = (XYCursor)e.Element.Object;
			Rectangle cursorBounds = cursor.GetBounds();
			// Same offset as in the after-draw handler, so before-draw and after-draw bounds
			// agree.
			using (var transform = e.Graphics.Transform)
			{
				cursorBounds.Offset(-(int)transform.OffsetX, -(int)transform.OffsetY);
			}
			var outputEventArgs = new BeforeDrawXYCursorEventArgs(cursor, cursorBounds, e.Graphics, e.Bounds, e.Cancel);
			OnBeforeDrawCursor(outputEventArgs);
			// Cancel is copied back so a handler can suppress the built-in cursor drawing.
			e.Cancel = outputEventArgs.Cancel;
		}

		/// <summary>
		/// Raises the <see cref="CursorsChanged"/> event.
		/// </summary>
		/// <param name="e">
		/// The <see cref="CollectionChangeEventArgs"/> 
		/// object the manager provides.</param>
		/// <remarks>
		/// This method is called when the Cursor Collection changes.
		/// </remarks>
		protected virtual void OnCursorsChanged(CollectionChangeEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseCollectionChangeEvent(e, XYGraphManager.EventCursorsChanged);
		}

		private void OnManagerCursorsChanged(object sender, CollectionChangeEventArgs e)
		{
			// The manager's element is replaced by the XYCursor it wraps. The cast to
			// ControlElement throws if e.Element is something else; "as" gives null for a
			// non-cursor object.
			OnCursorsChanged(
				new CollectionChangeEventArgs(
				    e.Action, 
				    ((ControlElement)e.Element).Object as XYCursor
				    ));
		}

		/// <summary>
		/// Raises the <see cref="AnnotationsChanged"/> event.
		/// </summary>
		/// <param name="e">
		/// The <see cref="CollectionChangeEventArgs"/> 
		/// object the manager provides.</param>
		/// <remarks>
		/// This method is called when the Annotation Collection changes.
		/// </remarks>
		protected virtual void OnAnnotationsChanged(CollectionChangeEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseCollectionChangeEvent(e, XYGraphManager.EventAnnotationsChanged);
		}

		private void OnManagerAnnotationsChanged(object sender, CollectionChangeEventArgs e)
		{
			OnAnnotationsChanged(
				new CollectionChangeEventArgs(
				    e.Action, 
				    ((ControlElement)e.Element).Object as XYAnnotation
				    ));
		}

		/// <summary>
		/// Raises the <see cref="AfterDrawPointAnnotation"/> event.
		/// </summary>
		/// <param name="e">
		/// The <see cref="AfterDrawXYPointAnnotationEventArgs"/> object the manager provides.</param>
		/// <remarks>
		/// This method is called when a point annotation is drawn.
		/// </remarks>
		protected virtual void OnAfterDrawPointAnnotation(AfterDrawXYPointAnnotationEventArgs e)
		{
			ThrowExceptionIfDisposed();
            var raiseEvent = (AfterDrawXYPointAnnotationEventHandler)Events[XYGraphManager.EventAfterDrawPointAnnotation];
			if (null != raiseEvent)
			{
				raiseEvent(this, e);
			}
		}
		private void OnManagerAfterDrawPointAnnotation(object sender, ControlElementDrawEventArgs e)
		{
            // The direct cast throws InvalidCastException if the manager sends draw args of a
            // different type for this event.
            var pointAnnotationObject = (PointAnnotationDrawArgs)e.Object;
			OnAfterDrawPointAnnotation(pointAnnotationObject.CreateAfterDrawXYPointAnnotationEventArgs(e));
		}

		/// <summary>
		/// Raises the <see cref="BeforeDrawPointAnnotation"/> event.
		/// </summary>
		/// <param name="e">
		/// The <see cref="BeforeDrawXYPointAnnotationEventArgs"/> object the manager provides.</param>
		/// <remarks>
		/// This method is called when a point annotation is about to be drawn.
		/// </remarks>
		protected virtual void OnBeforeDrawPointAnnotation(BeforeDrawXYPointAnnotationEventArgs e)
		{
			ThrowExceptionIfDisposed();
            var raiseEvent = (BeforeDrawXYPointAnnotationEventHandler)Events[XYGraphManager.EventBeforeDrawPointAnnotation];
            if (null != raiseEvent)
            {
                raiseEvent(this, e);
            }
		}
		private void OnManagerBeforeDrawPointAnnotation(object sender, ControlElementDrawEventArgs e)
		{
            var pointAnnotationObject = (PointAnnotationDrawArgs)e.Object;
            var outputEventArgs = pointAnnotationObject.CreateBeforeDrawXYPointAnnotationEventArgs(e);
			OnBeforeDrawPointAnnotation(outputEventArgs);
			// Cancel is copied back so a handler can suppress drawing the point annotation.
			e.Cancel = outputEventArgs.Cancel;
		}

		/// <summary>
		/// Raises the <see cref="AfterDrawRangeAnnotation"/> event.
		/// </summary>
		/// <param name="e">
		/// The <see cref="AfterDrawXYRangeAnnotationEventArgs"/> object the manager provides.</param>
		/// <remarks>
		/// This method is called when a range annotation is drawn.
		/// </remarks>
		protected virtual void OnAfterDrawRangeAnnotation(AfterDrawXYRangeAnnotationEventArgs e)
		{
			ThrowExceptionIfDisposed();
            var raiseEvent = (AfterDrawXYRangeAnnotationEventHandler)Events[XYGraphManager.EventAfterDrawRangeAnnotation];
            if (null != raiseEvent)
			{
				raiseEvent(this, e);
			}
		}
		private void OnManagerAfterDrawRangeAnnotation(object sender, ControlElementDrawEventArgs e)
		{
            var rangeAnnotationObject = (RangeAnnotationDrawArgs)e.Object;
			OnAfterDrawRangeAnnotation(rangeAnnotationObject.CreateAfterDrawXYRangeAnnotationEventArgs(e));
		}

		/// <summary>
		/// Raises the <see cref="BeforeDrawRangeAnnotation"/> event.
		/// </summary>
		/// <param name="e">
		/// The <see cref="BeforeDrawXYRangeAnnotationEventArgs"/> object the manager provides.</param>
		/// <remarks>
		/// This method is called when a range annotation is about to be drawn.
		/// </remarks>
		protected virtual void OnBeforeDrawRangeAnnotation(BeforeDrawXYRangeAnnotationEventArgs e)
		{
			ThrowExceptionIfDisposed();
            var raiseEvent = (BeforeDrawXYRangeAnnotationEventHandler)Events[XYGraphManager.EventBeforeDrawRangeAnnotation];
            if (null != raiseEvent)
			{
				raiseEvent(this, e);
			}
		}
		private void OnManagerBeforeDrawRangeAnnotation(object sender, ControlElementDrawEventArgs e)
		{
            var rangeAnnotationObject = (RangeAnnotationDrawArgs)e.Object;
            var outputEventArgs = rangeAnnotationObject.CreateBeforeDrawXYRangeAnnotationEventArgs(e);
			OnBeforeDrawRangeAnnotation(outputEventArgs);
			// Cancel is copied back so a handler can suppress drawing the range annotation.
			e.Cancel = outputEventArgs.Cancel;
		}

		/// <summary>
		/// Raises the <see cref="AfterDragAnnotationCaption"/> event.
		/// </summary>
		/// <param name="e">
		/// The <see cref="AfterDragXYAnnotationCaptionEventArgs"/> object the manager provides.</param>
		/// <remarks>
		/// This method is called when an annotation caption is dragged.
		/// </remarks>
		protected virtual void OnAfterDragAnnotationCaption(AfterDragXYAnnotationCaptionEventArgs e)
		{
			ThrowExceptionIfDisposed();
            var raiseEvent = (AfterDragXYAnnotationCaptionEventHandler)Events[XYGraphManager.EventAfterDragAnnotationCaption];
            if (raiseEvent != null)
            {
                raiseEvent(this, e);
            }
		}
		private void OnHelperControlElementAfterDragAnnotationCaption(object sender, ControlElementDragAnnotationCaptionEventArgs e)
		{
			XYAnnotation annotation = (XYAnnotation)e.Element.Object;
			OnAfterDragAnnotationCaption(new AfterDragXYAnnotationCaptionEventArgs(annotation, e.XOffset, e.YOffset, e.Action));
		}

		/// <summary>
		/// Raises the <see cref="BeforeDragAnnotationCaption"/> event.
		/// </summary>
		/// <param name="e">
		/// The <see cref="BeforeDragXYAnnotationCaptionEventArgs"/> object the manager provides.</param>
		/// <remarks>
		/// This method is called when an annotation caption is about to be dragged.
		/// </remarks>
		protected virtual void OnBeforeDragAnnotationCaption(BeforeDragXYAnnotationCaptionEventArgs e)
		{
			ThrowExceptionIfDisposed();
            var raiseEvent = (BeforeDragXYAnnotationCaptionEventHandler)Events[XYGraphManager.EventBeforeDragAnnotationCaption];
            if (raiseEvent != null)
            {
                raiseEvent(this, e);
            }
		}
		private void OnHelperControlElementBeforeDragAnnotationCaption(object sender, ControlElementDragAnnotationCaptionEventArgs e)
		{
            // The current Cancel value goes in and the handler's value is copied back, so a
            // handler can veto the caption drag.
            var outputEventArgs = new BeforeDragXYAnnotationCaptionEventArgs((XYAnnotation)e.Element.Object, e.XOffset, e.YOffset, e.Action, e.Cancel);
			OnBeforeDragAnnotationCaption(outputEventArgs);
			e.Cancel = outputEventArgs.Cancel;
		}

		/// <summary>
		/// Raises the <see cref="XAxisRangeChanged"/> event.
		/// </summary>
		/// <param name="e">The <see cref="XAxisEventArgs"/> object the manager provides.</param>
		/// <remarks>
		/// This method is called when a range is changed on one of the XAxes.
		/// </remarks>
		protected virtual void OnXAxisRangeChanged(XAxisEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseXAxisEvent(e,XYGraphManager.EventXAxisRangeChanged);
		}

		/// <summary>
		/// Raises the <see cref="YAxesChanged"/> event.
		/// </summary>
		/// <param name="e">
		/// The <see cref="CollectionChangeEventArgs"/> 
		/// object the manager provides.</param>
		/// <remarks>
		/// This method is called when the YAxes Collection changes.
		/// </remarks>
		protected virtual void OnYAxesChanged(CollectionChangeEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseCollectionChangeEvent(e, XYGraphManager.EventYAxesChanged);
		}
		
		/// <summary>
		/// Raises the <see cref="YAxisRangeChanged"/> event.
		/// </summary>
		/// <param name="e">The <see cref="YAxisEventArgs"/> object the manager provides.</param>
		/// <remarks>
		/// This method is called when a range is changed on one of the YAxes.
		/// </remarks>
		protected virtual void OnYAxisRangeChanged(YAxisEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseYAxisEvent(e,XYGraphManager.EventYAxisRangeChanged);
		}

		/// <summary>
		/// Raises the <see cref="PlotDataChanged"/> event.
		/// </summary>
		/// <param name="e">The <see cref="XYPlotDataChangedEventArgs"/> 
		/// object the manager provides.</param>
		/// <remarks>
		/// This method is called when the plot's data is changed and it is about to be plotted.
		/// </remarks>
		protected virtual void OnPlotDataChanged(XYPlotDataChangedEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaisePlotDataChangedEvent(e,XYGraphManager.EventPlotDataChanged);
		}
		#endregion //ProtectedMethods

		#region Internal Methods
		/// <summary>
		/// Axes are added until Count reaches axisNumber. Example: Count 1 and axisNumber 3 add two
		/// axes, giving Count 3. If axisNumber is less than or equal to Count, nothing is added.
		/// </summary>
		internal void EnsureXAxisCount(int axisNumber)
		{
			if (axisNumber >= XAxes.Count)
			{
				for (int i = XAxes.Count; i < axisNumber; i++)
				{
					XAxis newAxis = new XAxis();
					XAxes.Add(newAxis);
				}						
			}
		}

		/// <summary>
		/// Same growth rule as EnsureXAxisCount, applied to the y axes.
		/// </summary>
		internal void EnsureYAxisCount(int axisNumber)
		{
			if (axisNumber >= YAxes.Count)
			{
				for (int i = YAxes.Count; i < axisNumber; i++)
				{
					YAxis newAxis = new YAxis();
					YAxes.Add(newAxis);
				}						
			}
		}
		
		internal void RaiseYAxisEvent(YAxisEventArgs e, object eventType)
		{
			// The stored delegate is cast to the y-axis handler type. The eventType key must
			// belong to an event that was registered with that delegate type.
			YAxisEventHandler raiseEvent = 
                (YAxisEventHandler)Events[eventType];
			if (null != raiseEvent)
			{
				raiseEvent(this, e);
			}			
		}
		
		internal void RaiseXAxisEvent(XAxisEventArgs e, object eventType)
		{
                    // The key must refer to an event registered with an XAxisEventHandler, or the
                    // cast throws.
                    XAxisEventHandler raiseEvent = (XAxisEventHandler)Events[eventType];
			if (null != raiseEvent)
			{
				raiseEvent(this, e);
			}
		}
		#endregion //Internal Methods
		#region Event Delegates

		private void OnManagerXAxisRangeChanged(object sender, ControlElementEventArgs e)
		{
			OnXAxisRangeChanged(CreateXAxisEventArgs(e));
		}

		private void OnManagerYAxisRangeChanged(object sender, ControlElementEventArgs e)
		{
			OnYAxisRangeChanged(CreateYAxisEventArgs(e));
		}

		private void OnManagerXAxesChanged(object sender, CollectionChangeEventArgs e)
		{
			// The axis the manager element wraps is forwarded. The action is kept unchanged.
			OnXAxesChanged(
				new CollectionChangeEventArgs(e.Action, 
				((ControlElement)e.Element).Object as XAxis));
		}

		private void OnManagerYAxesChanged(object sender, CollectionChangeEventArgs e)
		{
			OnYAxesChanged(
				new CollectionChangeEventArgs(e.Action, 
				((ControlElement)e.Element).Object as YAxis));
		}

		private static XAxisEventArgs CreateXAxisEventArgs(ControlElementEventArgs e)
		{
		    // The cast assumes the manager raises range changes with
		    // ControlElementGraphActionEventArgs. Any other args type throws InvalidCastException.
		    return new XAxisEventArgs(e.Element.Object as XAxis,
		                              ((ControlElementGraphActionEventArgs) e).Action);
		}

		private static YAxisEventArgs CreateYAxisEventArgs(ControlElementEventArgs e)
		{
		    return new YAxisEventArgs(e.Element.Object as YAxis, 
		                              ((ControlElementGraphActionEventArgs)e).Action);
		}

		/// <summary>
		/// This overload takes manager event arguments and wraps the plot in
		/// XYPlotDataChangedEventArgs for the protected virtual overload.
		/// </summary>
		private void OnPlotDataChanged(object sender, ControlElementEventArgs e)
		{
			OnPlotDataChanged(CreateXYPlotDataChangedEventArgs(e));
		}

		private static XYPlotDataChangedEventArgs CreateXYPlotDataChangedEventArgs(ControlElementEventArgs e)
		{
			return new XYPlotDataChangedEventArgs(e.Element.Object as XYPlot);
		}

		private void RaisePlotDataChangedEvent(XYPlotDataChangedEventArgs e, object eventType)
		{
            XYPlotDataChangedEventHandler raiseEvent = (XYPlotDataChangedEventHandler)Events[eventType];
			if (null != raiseEvent)
			{
				raiseEvent(this, e);
			}			
		}		
		#endregion //Event Delegates

		#region Events
		#region XAxesChanged Event
		/// <summary>    	
		/// This event is raised when the collection of XAxes changes.
		/// </summary>
		/// <remarks>
		/// Use this event when you want to update the appearance of your program
		/// when the collection of XAxes in the graph changes. The
		/// XAxesChanged event passes a <see cref="CollectionChangeEventArgs"/> to 
		/// its event handlers.
		/// </remarks>
		[Description("Occurs when the content of the x axes collection changes."),
        Category("Behavior")]
		public event CollectionChangeEventHandler XAxesChanged
		{
			add
			{
				// Public subscriptions are kept in the control's Events list under the manager's
				// keys. The matching On... methods read them from there, not from the manager.
				AddEventHandler(XYGraphManager.EventXAxesChanged, value);
			}

			remove
			{
				RemoveEventHandler(XYGraphManager.EventXAxesChanged, value);
			}
		}
		#endregion //XAxesChanged Event

		#region XAxisRangeChanged Event
		/// <summary>
		/// This event is raised when the range of an x-axis in the 
		/// <see cref="XAxes"/> collection of the graph changes.
		/// </summary>
		/// <remarks>
		/// Use this event when you want to update the appearance of your program
		/// when the range of one of the x-axes on the graph changes.  
		/// The XAxisRangeChanged event passes a <see cref="XAxisEventArgs"/>
		/// to its event handlers.
		/// </remarks>
		[Description("Occurs when the range of an x-axis in the x axes collection of the graph changes."),
        Category("Behavior")]		
		public event XAxisEventHandler XAxisRangeChanged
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
        #endregion // XAxisRangeChanged event

        #region YAxesChanged Event
		/// <summary>    	
		/// This event is raised when the collection of YAxes changes.
		/// </summary>
		/// <remarks>
		/// Use this event when you want to update the appearance of your program
		/// when the collection of YAxes in the graph changes. The
		/// YAxesChanged event passes a <see cref="CollectionChangeEventArgs"/> to 
		/// its event handlers.
		/// </remarks>
		[Description("Occurs when the content of the y axes collection changes."),
        Category("Behavior")]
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
		#endregion //YAxesChanged Event

		#region YAxisRangeChanged Event
		/// <summary>
		/// This event is raised when the range of a y-axis in the 
		/// <see cref="YAxes"/> collection of the graph changes.
		/// </summary>
		/// <remarks>
		/// Use this event when you want to update the appearance of your program
		/// when the range of one of the y-axes on the graph changes.  
		/// The YAxisRangeChanged event passes a <see cref="YAxisEventArgs"/>
		/// to its event handlers.
		/// </remarks>
		[Description("Occurs when the range of a y-axis in the y axes collection of the graph changes."),
        Category("Behavior")]
		public event YAxisEventHandler YAxisRangeChanged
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
        #endregion // YAxisRangeChanged event

        #region BeforeDrawPlot Event
        /// <summary>
		/// This event is invoked when a plot is about to be drawn.
		/// </summary>
		/// <remarks>
		/// Use this event when you want to update the appearance of your program
		/// when a plot is about to be drawn.  The BeforeDrawPlot event 
		/// passes a <see cref="BeforeDrawXYPlotEventArgs"/> to its event handlers.
		/// </remarks>
		[Description("Occurs before a plot is drawn."),
        Category("Appearance")]
		public event BeforeDrawXYPlotEventHandler BeforeDrawPlot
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
		#endregion //BeforeDrawPlot Event
		
		#region AfterDrawPlot Event
		/// <summary>
		/// This event is invoked after a plot is drawn.
		/// </summary>
		/// <remarks>
		/// Use this event to draw on top of a plot for custom behaviors.  Drawing
		/// was done from the AfterDrawPlot event will remain present until the
		/// next call to the OnPaint() method of the control.  If
		/// multiple plots are shown, the AfterDrawPlot event of the second plot will
		/// be called before the AfterDrawPlot event of the first plot.  
		/// The AfterDrawPlot event passes a <see cref="AfterDrawXYPlotEventArgs"/>
		/// to its event handlers.
		/// </remarks>
		[Description("Occurs after a plot is drawn."),
        Category("Appearance")]
		public event AfterDrawXYPlotEventHandler AfterDrawPlot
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
		#endregion //AfterDrawPlot Event

		#region AfterMoveCursor Event

		/// <summary>
		/// This event is raised after a cursor moves.
		/// </summary>
		/// <remarks>
		/// Use this event to update the appearance of your graph
		/// when a cursor is moved.  The AfterMoveCursor event passes
		/// a <see cref="AfterMoveXYCursorEventArgs"/> to its event handlers.
		/// </remarks>
		[Description("Occurs after a cursor has been moved."),
        Category("Action")]
		public event AfterMoveXYCursorEventHandler AfterMoveCursor
		{
			add
			{
				AddEventHandler(XYGraphManager.EventAfterCursorMove, value);
			}

			remove
			{
				RemoveEventHandler(XYGraphManager.EventAfterCursorMove, value);
			}
		}
		#endregion //AfterMoveCursor Event

		#region AfterDrawCursor Event
		
		/// <summary>
		/// This event is raised after a cursor is drawn.
		/// </summary>
		/// <remarks>
		/// Use this event to customize the appearance of a cursor, typically
		/// by drawing on top of it.  The AfterDrawCursor event
		/// passes a <see cref="AfterDrawXYCursorEventArgs"/>
		/// to its event handlers.
		/// </remarks>
		[Description("Occurs after a cursor is drawn."),
        Category("Appearance")]
		public event AfterDrawXYCursorEventHandler AfterDrawCursor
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
		#endregion //AfterDrawCursor Event

		#region BeforeMoveCursor Event

		/// <summary>
		/// This event is raised before a cursor moves.
		/// </summary>
		/// <remarks>
		/// Use this event to cancel a cursor movement before it happens or to adjust the
		/// new cursor location.  To cancel a cursor movement,
		/// set the Cancel property of the BeforeMoveXYCursorEventArgs
		/// to true, which will prevent the cursor's position from changing. 
		/// To adjust the new cursor location, adjust the XPosition and YPosition
		/// properties of the <see cref="BeforeMoveXYCursorEventArgs"/> passed into 
		/// your event handler.  The BeforeMoveCursor also passes 
		/// a <see cref="BeforeMoveXYCursorEventArgs"/>
		/// to its event handlers.
		/// </remarks>
		[Description("Occurs before a cursor is moved."),
        Category("Action")]
		public event BeforeMoveXYCursorEventHandler BeforeMoveCursor
		{
			add
			{
				AddEventHandler(XYGraphManager.EventBeforeCursorMove, value);
			}

			remove
			{
				RemoveEventHandler(XYGraphManager.EventBeforeCursorMove, value);
			}
		}
		#endregion //BeforeMoveCursor Event

		#region BeforeDrawCursor Event
		
		/// <summary>
		/// This event is raised before a cursor is drawn.
		/// </summary>
		/// <remarks>
		/// Use this event to customize the appearance of a cursor, typically
		/// by canceling the drawing and drawing your own custom cursor.  The 
        /// BeforeDrawCursor event passes a <see cref="BeforeDrawXYCursorEventArgs"/>
		/// to its event handlers.
		/// </remarks>
		[Description("Occurs before a cursor is drawn."),
        Category("Appearance")]
		public event BeforeDrawXYCursorEventHandler BeforeDrawCursor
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
		#endregion //BeforeDrawCursor Event
		
		#region CursorsChanged Event
		/// <summary>    	
		/// This event is raised when the collection of Cursors changes.
		/// </summary>
		/// <remarks>
		/// Use this event when you want to update the appearance of your program
		/// when the collection of Cursors in the graph changes. The
		/// CursorChanged event passes a <see cref="CollectionChangeEventArgs"/> to 
		/// its event handlers.
		/// </remarks>
		[Description("Occurs when the content of the cursors collection changes."),
        Category("Behavior")]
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
		#endregion //CursorsChanged Event

		#region AnnotationsChanged Event
		/// <summary>
		/// This event is raised when the collection of Annotations changes.
		/// </summary>
		/// <remarks>
		/// Use this event when you want to update the appearance of your program
		/// when the collection of Annotations in the graph changes. The
		/// AnnotationChanged event passes a <see cref="CollectionChangeEventArgs"/> to
		/// its event handlers.
		/// </remarks>
		[Description("Occurs when the content of the annotations collection changes."),
        Category("Behavior")]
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
		#endregion //AnnotationsChanged Event

		#region BeforeDrawPointAnnotation Event

		/// <summary>
		/// This event is raised before a point annotation is drawn.
		/// </summary>
		/// <remarks>
		/// Use this event to customize the appearance of a point annotation, typically
		/// by canceling the drawing and drawing your own custom point annotation.  The 
		/// BeforeDrawPointAnnotation event passes a <see cref="BeforeDrawXYPointAnnotationEventArgs"/>
		/// to its event handlers.
		/// </remarks>
		[Category("Appearance"),
        Description("Occurs before a point annotation is drawn.")]
		public event BeforeDrawXYPointAnnotationEventHandler BeforeDrawPointAnnotation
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
		#endregion //BeforeDrawPointAnnotation Event

		#region AfterDrawPointAnnotation Event

		/// <summary>
		/// This event is raised after a point annotation is drawn.
		/// </summary>
		/// <remarks>
		/// Use this event to customize the appearance of a point annotation, typically
		/// by drawing on top of it.  The AfterDrawPointAnnotation event
		/// passes a <see cref="AfterDrawXYPointAnnotationEventArgs"/> to
		/// its event handlers.
		/// </remarks>
		[Category("Appearance"),
        Description("Occurs after a point annotation is drawn.")]
		public event AfterDrawXYPointAnnotationEventHandler AfterDrawPointAnnotation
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
		#endregion //AfterDrawPointAnnotation Event

		#region BeforeDrawRangeAnnotation Event

		/// <summary>
		/// This event is raised before a range annotation is drawn.
		/// </summary>
		/// <remarks>
		/// Use this event to customize the appearance of a range annotation, typically
		/// by canceling the drawing and drawing your own custom range annotation.  The 
		/// BeforeDrawRangeAnnotation event passes a <see cref="BeforeDrawXYRangeAnnotationEventArgs"/>
		/// to its event handlers.
		/// </remarks>
		[Category("Appearance"),
        Description("Occurs before a range annotation is drawn.")]
		public event BeforeDrawXYRangeAnnotationEventHandler BeforeDrawRangeAnnotation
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
		#endregion //BeforeDrawRangeAnnotation Event

		#region AfterDrawRangeAnnotation Event

		/// <summary>
		/// This event is raised after a range annotation is drawn.
		/// </summary>
		/// <remarks>
		/// Use this event to customize the appearance of a range annotation, typically
		/// by drawing on top of it.  The AfterDrawRangeAnnotation event
		/// passes a <see cref="AfterDrawXYRangeAnnotationEventArgs"/>
		/// to its event handlers.
		/// </remarks>
		[Category("Appearance"),
        Description("Occurs after a range annotation is drawn.")]
		public event AfterDrawXYRangeAnnotationEventHandler AfterDrawRangeAnnotation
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
		#endregion //AfterDrawRangeAnnotation Event

		#region BeforeDragAnnotationCaption Event

		/// <summary>
		/// This event is raised before the caption of an XYAnnotation is dragged.
		/// </summary>
		/// <remarks>
		/// Use this event to cancel the dragging of a caption before it happens.  To 
		/// cancel dragging the text, set the Cancel property of the 
        /// BeforeDragXYAnnotationCaptionEventArgs to true.  The 
		/// BeforeDragAnnotationCaption event also passes a <see cref="BeforeDragXYAnnotationCaptionEventArgs"/>
		/// to its event handlers.
		/// </remarks>
		[Category("Action"),
        Description("Occurs before an annotation caption is dragged.")]
        public event BeforeDragXYAnnotationCaptionEventHandler BeforeDragAnnotationCaption
		{
			add
			{
				AddEventHandler(XYGraphManager.EventBeforeDragAnnotationCaption, value);
			}

			remove
			{
				RemoveEventHandler(XYGraphManager.EventBeforeDragAnnotationCaption, value);
			}
		}
		#endregion //BeforeDragAnnotationCaption Event

		#region AfterDragAnnotationCaption Event

		/// <summary>
		/// This event is raised after an XYAnnotation caption has been dragged.
		/// </summary>
		/// <remarks>
		/// Use this event to update the content or appearance of an annotation
		/// based on the distance the annotation is dragged.
		/// The AfterDragAnnotationCaption event passes a <see cref="AfterDragXYAnnotationCaptionEventArgs"/>
		/// to its event handlers.
		/// </remarks>
		[Category("Action"),
        Description("Occurs after an annotation caption has been dragged.")]
		public event AfterDragXYAnnotationCaptionEventHandler AfterDragAnnotationCaption
		{
			add
			{
				AddEventHandler(XYGraphManager.EventAfterDragAnnotationCaption, value);
			}

			remove
			{
				RemoveEventHandler(XYGraphManager.EventAfterDragAnnotationCaption, value);
			}
		}
		#endregion //AfterDragAnnotationCaption Event

		#region PlotDataChanged Event

		/// <summary>    	
		/// This event is raised when new data is plotted on a plot that is contained 
		/// in the graph.
		/// </summary>
		/// <remarks>
		/// Use this event when you want to know when a new set of data has been plotted
		/// to a plot contained in the XYGraph.
		/// </remarks>
		[Description("Occurs when a new set of data is plotted on a plot that is contained in the graph plot collection."),
        Category("Data")]
		public event XYPlotDataChangedEventHandler PlotDataChanged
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
		#endregion //PlotDataChanged Event
		#endregion //Events

		/// <summary>
		/// This shows tooltips for the plot area. It listens to the owning graph's hover and move
		/// events and asks for tooltips through RaiseRequest. It does not show them itself.
		/// </summary>
		private class PlotAreaToolTipHandler : ControlEventSourceBase
		{
			private XYGraph control;

			public PlotAreaToolTipHandler(XYGraph controlToHandle)
				: base(controlToHandle)
			{
				control = controlToHandle;
				// These subscriptions are the reason the handler has to be disposed. Otherwise the
				// graph's events keep it alive and keep calling it.
				control.PlotAreaMouseHover += new EventHandler(this.ControlMouseHover);
				control.PlotAreaMouseMove += new MouseEventHandler(this.OnMouseMove);
			}

			protected override void DisposeResources(bool disposing)
			{
				if (disposing)
				{
					lock (this)
					{
						// The IsDisposed guard keeps a second dispose from detaching through the
						// field that is cleared below.
						if (!IsDisposed())
						{
							// Detach from our events.
							control.PlotAreaMouseHover -= new EventHandler(this.ControlMouseHover);
							control.PlotAreaMouseMove -= new MouseEventHandler(this.OnMouseMove);
							// The reference is cleared after detaching so the handler no longer
							// holds the graph.
							control = null;
						}
					}
				}
				base.DisposeResources(disposing);
			}

			/// <summary>
			/// Displays the tooltip for the given position using
			/// the given x and y desired values.
			/// </summary>
			/// <param name="plotNearPosition">The plot near the position.</param>
			/// <param name="position">The position.</param>
			/// <param name="desiredXValue">The desired x value.</param>
			/// <param name="desiredYValue">The desired y value.</param>
			private void DisplayTooltip(XYPlot plotNearPosition, Point position, double desiredXValue, double desiredYValue)
			{
				// No request is raised when no plot is under the mouse or when tooltips are off
				// for that plot.
				if ((plotNearPosition != null) && (plotNearPosition.ToolTipsEnabled))
				{
					string toolTipString = plotNearPosition.FormatDataToolTip(
						desiredXValue, 
						desiredYValue);

					RaiseRequest(ToolTipRequestEventArgs.Show(toolTipString, position));
				}
			}

			private void ControlMouseHover(object sender, EventArgs e)
			{
				// Control.MousePosition is in screen coordinates, while the hit tests expect
				// client coordinates, so the position is converted first.
				Point mousePosition = control.PointToClient(Control.MousePosition);
				string toolTipString = string.Empty;

				double desiredXValue, desiredYValue;
				XYPlot plot;

				// Check what lies under the mouse to decide which tooltip to show.
				switch (control.HitTest(mousePosition.X, mousePosition.Y))
				{
					case XYGraphHitTestInfo.Plot:
						// The returned values are the data of the nearest plot point, not the raw
						// mouse position.
						plot = control.GetPlotAt(mousePosition.X, mousePosition.Y, out desiredXValue, out desiredYValue);
						DisplayTooltip(
							plot, 
							mousePosition, 
							desiredXValue, 
							desiredYValue);
						break;

					case XYGraphHitTestInfo.ErrorBand:
						// For an error band the out values are the error data, and they are
						// formatted through the owning plot.
						plot = control.GetErrorBandAt(mousePosition.X, mousePosition.Y, out desiredXValue, out desiredYValue);
						DisplayTooltip(
                            plot,
                            mousePosition,
                            desiredXValue,
                            desiredYValue);						
						break;

					case XYGraphHitTestInfo.Annotation:
						// Check to see if we are over an annotation.
						XYAnnotation currentAnnotation = control.GetAnnotationAt(mousePosition.X, mousePosition.Y);
						// Annotations with tooltip mode None are skipped here, so no empty tooltip
						// is requested.
						if ((currentAnnotation != null) && (currentAnnotation.ToolTipMode != AnnotationToolTipMode.None))
						{
							toolTipString = FormatAnnotationToolTipString(currentAnnotation);
							RaiseRequest(ToolTipRequestEventArgs.Show(toolTipString, mousePosition));
						}
						break;
				}
			}

			/// <summary>
			/// Formats the annotation's tooltip string based on its tooltip mode.
			/// </summary>
			/// <param name="currentAnnotation">The current annotation.</param>		
			/// <returns>
			/// The string that is the tooltip for the annotation.
			/// </returns>
			private static string FormatAnnotationToolTipString(XYAnnotation currentAnnotation)
			{
				string toolTipString = string.Empty;
				switch (currentAnnotation.ToolTipMode)
				{
					case AnnotationToolTipMode.None:
						break;

					case AnnotationToolTipMode.Data:
						// Point annotations format their single position. Range annotations format
						// their two ranges. An annotation of neither type gets an empty string.
						XYPointAnnotation pointAnnotation = currentAnnotation as XYPointAnnotation;
						if (pointAnnotation != null)
						{
							toolTipString = pointAnnotation.FormatDataToolTip(pointAnnotation.XPosition, pointAnnotation.YPosition);
							break;
						}

						XYRangeAnnotation rangeAnnotation = currentAnnotation as XYRangeAnnotation;
						if (rangeAnnotation != null)
						{
							toolTipString = rangeAnnotation.FormatDataToolTip(rangeAnnotation.XRange, rangeAnnotation.YRange);
						}
						break;
					
					case AnnotationToolTipMode.Caption:
						toolTipString = currentAnnotation.Caption;
						break;
					
					case AnnotationToolTipMode.Description:
						// Description mode shows the annotation's ToolTip text, not its caption.
						toolTipString = currentAnnotation.ToolTip;
						break;
					
					default:
						// A ToolTipMode value outside the defined members throws instead of
						// showing a tooltip.
						throw ExceptionBuilderBase.InvalidEnumArgument("value", (int) currentAnnotation.ToolTipMode, typeof (AnnotationToolTipMode));
				}
				return toolTipString;
			}

			/// <summary>
			/// Every mouse move asks for the tooltip to be hidden. The next hover event shows a new
			/// one for the new position.
			/// </summary>
			private void OnMouseMove(object sender, MouseEventArgs e)
			{
				// Erase the tooltip to make sure it does not constantly get in the way.
				RaiseRequest(ToolTipRequestEventArgs.Hide());
			}
		}
	}
}
