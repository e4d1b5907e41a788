using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms.Internal;
using NationalInstruments.UI.Internal;
using ExceptionBuilder = NationalInstruments.UI.WindowsForms.Internal.ExceptionBuilder;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security.Permissions;
namespace NationalInstruments.UI.WindowsForms
{
    /// <summary>
    /// Represents the class for Measurement Studio Windows Forms graphs that accept intensity data.
    /// </summary>
    [DefaultProperty("Plots")]
    [LicenseProvider(typeof(WindowsFormsLicenseProvider))]
    [Designer("NationalInstruments.UI.Internal.Design.WindowsForms.IntensityGraphDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    [DefaultEvent("PlotDataChanged")]
    [Description("Represents the class for Measurement Studio Windows Forms graphs that accept intensity data.")]
    [ToolboxItem(true)]
    public class IntensityGraph : Graph, IIntensityGraph
    {
        private IntensityPlotCollection m_plots;
        private IntensityXAxisCollection m_xAxisCollection;
        private IntensityYAxisCollection m_yAxisCollection;
        private ColorScaleCollection m_colorScaleCollection;
        private IntensityCursorCollection m_cursorCollection;
        private IntensityAnnotationCollection m_annotations;
        private GraphInteractionHelper m_interactionHelper;
        private ToolTipController m_toolTipController;

        /// <summary>
        /// Initializes a new instance of the <see cref="IntensityGraph" /> class.
        /// </summary>
        public IntensityGraph()
        {
            // Validation comes first so that no collection, handler or subscription is created for
            // an unlicensed instance. Validate throws when no license is granted. The returned
            // license is disposed at once because only the check is needed.
            System.ComponentModel.LicenseManager.Validate(typeof(IntensityGraph), this).Dispose();
            // Each public collection wraps the matching collection in the manager, so the manager
            // must already exist at this point. Elements added through these wrappers are
            // therefore the ones the manager draws and hit-tests.
            this.m_plots = new IntensityPlotCollection(this.IntensityGraphManager.Plots);
            this.m_xAxisCollection = new IntensityXAxisCollection(this.IntensityGraphManager.XInnerAxisElementCollection);
            this.m_yAxisCollection = new IntensityYAxisCollection(this.IntensityGraphManager.YInnerAxisElementCollection);
            this.m_colorScaleCollection = new ColorScaleCollection(this.IntensityGraphManager.ColorScaleInnerAxisElementCollection);
            this.m_annotations = new IntensityAnnotationCollection(this.IntensityGraphManager.Annotations);
            this.m_cursorCollection = new IntensityCursorCollection(this.IntensityGraphManager.Cursors);
            // The tool tip handler subscribes to this graph's plot area mouse events in its own
            // constructor, so the graph must already be usable as an event source here.
            this.m_toolTipController = new ToolTipController(new IntensityGraphToolTipHandler(this));
            this.m_interactionHelper = new GraphInteractionHelper(this, this.IntensityGraphManager);
            // Every subscription made below is removed again in Dispose(bool). A handler added
            // here without a matching removal there keeps the manager raising events into a
            // disposed graph.
            this.IntensityGraphManager.XAxesChanged += new System.ComponentModel.CollectionChangeEventHandler(this.OnXAxesChanged);
            this.IntensityGraphManager.XAxisRangeChanged += new ControlElementEventHandler(this.OnXAxisRangeChanged);
            this.IntensityGraphManager.YAxesChanged += new System.ComponentModel.CollectionChangeEventHandler(this.OnYAxesChanged);
            this.IntensityGraphManager.YAxisRangeChanged += new ControlElementEventHandler(this.OnYAxisRangeChanged);
            this.IntensityGraphManager.ColorScalesChanged += new System.ComponentModel.CollectionChangeEventHandler(this.OnColorScalesChanged);
            this.IntensityGraphManager.ColorScaleRangeChanged += new ControlElementEventHandler(this.OnColorScaleRangeChanged);
            this.IntensityGraphManager.BeforeDrawPlot += new ControlElementDrawEventHandler(this.OnBeforeDrawPlot);
            this.IntensityGraphManager.AfterDrawPlot += new ControlElementDrawEventHandler(this.OnAfterDrawPlot);
            this.IntensityGraphManager.PlotDataChanged += new ControlElementEventHandler(this.OnPlotDataChanged);
            this.IntensityGraphManager.AfterCursorMove += new ControlElementCursorMoveEventHandler(this.OnAfterMoveCursor);
            this.IntensityGraphManager.BeforeCursorMove += new ControlElementCursorMoveEventHandler(this.OnBeforeMoveCursor);
            this.IntensityGraphManager.AfterDrawCursor += new ControlElementDrawEventHandler(this.OnAfterDrawCursor);
            this.IntensityGraphManager.BeforeDrawCursor += new ControlElementDrawEventHandler(this.OnBeforeDrawCursor);
            this.IntensityGraphManager.CursorsChanged += new System.ComponentModel.CollectionChangeEventHandler(this.OnCursorsChanged);
            this.IntensityGraphManager.AnnotationsChanged += new System.ComponentModel.CollectionChangeEventHandler(this.OnAnnotationsChanged);
            this.IntensityGraphManager.AfterDrawPointAnnotation += new ControlElementDrawEventHandler(this.OnAfterDrawPointAnnotation);
            this.IntensityGraphManager.BeforeDrawPointAnnotation += new ControlElementDrawEventHandler(this.OnBeforeDrawPointAnnotation);
            this.IntensityGraphManager.AfterDrawRangeAnnotation += new ControlElementDrawEventHandler(this.OnAfterDrawRangeAnnotation);
            this.IntensityGraphManager.BeforeDrawRangeAnnotation += new ControlElementDrawEventHandler(this.OnBeforeDrawRangeAnnotation);
            this.IntensityGraphManager.AfterDragAnnotationCaption += new ControlElementDragAnnotationCaptionEventHandler(this.OnAfterDragAnnotationCaption);
            this.IntensityGraphManager.BeforeDragAnnotationCaption += new ControlElementDragAnnotationCaptionEventHandler(this.OnBeforeDragAnnotationCaption);
        }

        #region Collections
        /// <summary>
        /// Gets the collection of annotations on the graph.
        /// </summary>
        [Description("The collection of annotations on the graph.")]
        [Category("Graph")]
        [MergableProperty(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public IntensityAnnotationCollection Annotations
        {
            get
            {
                this.ThrowExceptionIfDisposed();
                return this.m_annotations;
            }
        }

        /// <summary>
        /// Gets the collection of plots on the graph.
        /// </summary>
        [Description("The collection of plots on the graph.")]
        [Category("Graph")]
        [MergableProperty(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public IntensityPlotCollection Plots
        {
            get
            {
                this.ThrowExceptionIfDisposed();
                return this.m_plots;
            }
        }

        /// <summary>
        /// Gets the collection of x axes on the graph.
        /// </summary>
        [Description("The collection of x axes on the graph.")]
        [Category("Graph")]
        [MergableProperty(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public IntensityXAxisCollection XAxes
        {
            get
            {
                this.ThrowExceptionIfDisposed();
                return this.m_xAxisCollection;
            }
        }

        /// <summary>
        /// Gets the collection of y axes on the graph.
        /// </summary>
        [Description("The collection of y axes on the graph.")]
        [Category("Graph")]
        [MergableProperty(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public IntensityYAxisCollection YAxes
        {
            get
            {
                this.ThrowExceptionIfDisposed();
                return this.m_yAxisCollection;
            }
        }

        /// <summary>
        /// Gets the collection of color scales on the graph.
        /// </summary>
        [Description("The collection of color scales on the graph.")]
        [Category("Graph")]
        [MergableProperty(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ColorScaleCollection ColorScales
        {
            get
            {
                this.ThrowExceptionIfDisposed();
                return this.m_colorScaleCollection;
            }
        }

        /// <summary>
        /// Gets the collection of plot area cursors on the graph.
        /// </summary>
        [Description("The collection of plot area cursors on the graph.")]
        [Category("Graph")]
        [MergableProperty(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public IntensityCursorCollection Cursors
        {
            get
            {
                this.ThrowExceptionIfDisposed();
                return this.m_cursorCollection;
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets a value that indicates the user interfaces supported by the graph.
        /// </summary>
        [Description("The user interactions that are supported by the graph.")]
        [Category("Behavior")]
        public IntensityGraphInteractionModes InteractionMode
        {
            get
            {
                this.ThrowExceptionIfDisposed();
                return this.IntensityGraphManager.InteractionMode;
            }
            set
            {
                this.ThrowExceptionIfDisposed();
                this.IntensityGraphManager.InteractionMode = value;
            }
        }

        /// <summary>
        /// The Windows Forms designer finds ShouldSerialize and Reset methods by name through
        /// reflection, so they can stay private. Renaming them breaks the default-value handling
        /// for InteractionMode in the designer.
        /// </summary>
        private bool ShouldSerializeInteractionMode()
        {
            return this.IntensityGraphManager.ShouldSerializeValue(GraphManager.PropertyInteractionMode);
        }

        private void ResetInteractionMode()
        {
            this.IntensityGraphManager.ResetValue(GraphManager.PropertyInteractionMode);
        }

        #region Drawing
        /// <summary>
        /// Draws the x-axis and y-axis origin lines through <paramref name="args"/>.
        /// </summary>
        /// <param name="args">The <see cref="ComponentDrawArgs" /> for drawing the origin lines on the graph.</param>
        public void DrawOriginLines(ComponentDrawArgs args)
        {
            // The disposed check runs before the null check, so a disposed graph reports disposal
            // even when args is null.
            this.ThrowExceptionIfDisposed();
            if (args == null)
                throw ExceptionBuilder.ArgumentNull("args");
            this.IntensityGraphManager.DrawOriginLines(new ComponentDrawArgsInternal(args));
        }
        #endregion

        #region High level plot interface
        /// <summary>
        /// Clears the plot and plots data contained in a two-dimensional array on the default x and y axes.
        /// </summary>
        /// <param name="zData">A two-dimensional array that contains the intensity data to plot.</param>
        public void Plot(double[,] zData)
        {
            this.ThrowExceptionIfDisposed();
            // The default plot is indexed at DefaultPlot (0) on the next line. This call
            // guarantees that index exists, creating a default x axis, y axis, colour scale and
            // plot on an empty graph. Without it, the first Plot call on a fresh graph would index
            // an empty collection.
            this.InsertElementsSufficientlyAfter(1);
            this.Plots[DefaultPlot].Plot(zData);
        }

        /// <summary>
        /// Plots data contained in a two-dimensional array on the default x and y axes.
        /// </summary>
        /// <param name="zData">A two-dimensional array that contains the intensity data to plot.</param>
        /// <param name="transposeZData">Indicates whether to transpose the data array.</param>
        public void Plot(double[,] zData, bool transposeZData)
        {
            this.ThrowExceptionIfDisposed();
            this.InsertElementsSufficientlyAfter(1);
            this.Plots[DefaultPlot].Plot(zData, transposeZData);
        }

        /// <summary>
        /// Clears the plot and plots data on the default x and y axes with the specified range information.
        /// </summary>
        /// <param name="zData">A two-dimensional array that contains the intensity data to plot.</param>
        /// <param name="xStart">A double containing the x-value at which plotting begins.</param>
        /// <param name="xIncrement">A double that specifies the x-axis spacing between successive data points.</param>
        /// <param name="yStart">A double containing the y-value at which plotting begins.</param>
        /// <param name="yIncrement">A double that specifies the y-axis spacing between data points.</param>
        public void Plot(double[,] zData, double xStart, double xIncrement, double yStart, double yIncrement)
        {
            this.ThrowExceptionIfDisposed();
            this.InsertElementsSufficientlyAfter(1);
            this.Plots[DefaultPlot].Plot(zData, xStart, xIncrement, yStart, yIncrement);
        }

        /// <summary>
        /// Plots data on the default x and y axes with the specified range information.
        /// </summary>
        /// <param name="zData">A two-dimensional array that contains the intensity data to plot.</param>
        /// <param name="xStart">A double containing the x-value at which plotting begins.</param>
        /// <param name="xIncrement">A double that specifies the x-axis spacing between successive data points.</param>
        /// <param name="yStart">A double containing the y-value at which plotting begins.</param>
        /// <param name="yIncrement">A double that specifies the y-axis spacing between data points.</param>
        /// <param name="transposeZData">Indicates whether to transpose the data array.</param>
        public void Plot(double[,] zData, double xStart, double xIncrement, double yStart, double yIncrement, bool transposeZData)
        {
            this.ThrowExceptionIfDisposed();
            this.InsertElementsSufficientlyAfter(1);
            this.Plots[DefaultPlot].Plot(zData, xStart, xIncrement, yStart, yIncrement, transposeZData);
        }

        /// <summary>
        /// Appends the specified data to the end of the plot along the x axis.
        /// </summary>
        /// <param name="zData">A two-dimensional array that contains the intensity data to plot.</param>
        public void PlotXAppend(double[,] zData)
        {
            this.ThrowExceptionIfDisposed();
            this.InsertElementsSufficientlyAfter(1);
            this.Plots[DefaultPlot].PlotXAppend(zData);
        }

        /// <summary>
        /// Appends the specified data to the end of the plot along the x axis.
        /// </summary>
        /// <overloads>Plot.GraphXAppend</overloads>
        /// <param name="zData">A two-dimensional array that contains the intensity data to plot.</param>
        /// <param name="transposeZData">Indicates whether to transpose the data array.</param>
        public void PlotXAppend(double[,] zData, bool transposeZData)
        {
            this.ThrowExceptionIfDisposed();
            this.InsertElementsSufficientlyAfter(1);
            this.Plots[DefaultPlot].PlotXAppend(zData, transposeZData);
        }

        /// <summary>
        /// Appends <paramref name="zData" /> to the end of the plot along the y axis.
        /// </summary>
        /// <param name="zData">A two-dimensional array that contains the intensity data to plot.</param>
        public void PlotYAppend(double[,] zData)
        {
            this.ThrowExceptionIfDisposed();
            this.InsertElementsSufficientlyAfter(1);
            Plots[DefaultPlot].PlotYAppend(zData);
        }

        /// <summary>
        /// Appends data to the end of the plot along the y-axis.
        /// </summary>
        /// <param name="zData">A two-dimensional array that contains the intensity data to plot.</param>
        /// <param name="transposeZData">Indicates whether to transpose the data array.</param>
        public void PlotYAppend(double[,] zData, bool transposeZData)
        {
            this.ThrowExceptionIfDisposed();
            this.InsertElementsSufficientlyAfter(1);
            Plots[DefaultPlot].PlotYAppend(zData, transposeZData);
        }
        #endregion

        #region Wrap defined by the two interfaces
        /// <summary>
        /// Zooms in or out of the plot around the center of the graph.
        /// </summary>
        /// <param name="zoomFactor">
        /// The amount to zoom, which is interpreted as a zoom amount or a zoom percentage.
        /// Values less than 1.0 result in a zoom out, and values greater than 1.0 result in a zoom in.
        /// </param>
        /// <param name="referencePlot">The plot that the graph will zoom in on.</param>
        /// <param name="xData">
        /// The x coordinate that the plot will zoom in around. This is a number on the plot's x scale.
        /// For example, a value of 2.5 in a plot showing frequencies would zoom into 2.5 hertz.
        /// </param>
        /// <param name="yData">
        /// The y coordinate that the plot will zoom in around. This is a number on the plot's y scale.
        /// For example, a value of 4.5 in a plot showing frequencies would zoom into 4.5 hertz.
        /// </param>
        public void ZoomAroundPoint(float zoomFactor, IntensityPlot referencePlot, double xData, double yData)
        {
            this.ThrowExceptionIfDisposed();
            // Zero and negative factors are rejected here. NaN is not caught by this test, because
            // every comparison with NaN is false, so NaN needs the separate check below.
            if (zoomFactor <= 0f)
                throw ExceptionBuilder.ArgumentOutOfRange("zoomFactor");
            // The NaN check must stay separate from the <= 0 test above. Negative infinity is
            // already rejected by that test, but it is repeated here so the infinity message is
            // consistent.
            if (float.IsNaN(zoomFactor) || float.IsNegativeInfinity(zoomFactor)
                || float.IsPositiveInfinity(zoomFactor))
                throw ExceptionBuilder.ArgumentOutOfRangeNaNOrInfinity("zoomFactor");
            if (referencePlot == null)
                throw ExceptionBuilder.ArgumentNull("referencePlot");
            // The plot's axes supply the data domains passed to the manager, so a plot owned by
            // another graph would zoom this graph using foreign scales.
            if (referencePlot.Owner != this)
                throw ExceptionBuilder.PlotOwnerMismatch();

            // Zooming is centred on (xData, yData) in data units of the reference plot's axes. The
            // graph's ZoomAnimation setting and the ZoomAroundPoint action are passed through so
            // that range-changed events report which action caused them.
            this.IntensityGraphManager.ZoomAroundPoint(
                    zoomFactor,
                   xData,
                    yData,
                  (referencePlot.XAxis.Element as ScaleElement).DataDomain,
                    (referencePlot.YAxis.Element as ScaleElement).DataDomain,
                    this.ZoomAnimation,
                    GraphAction.ZoomAroundPoint);
        }

        /// <summary>
        /// Zooms and pans a graph to fit on the screen the region centered at 
        /// <paramref name="xData"/>, <paramref name="yData"/> with the 
        /// specified <paramref name="width"/> and <paramref name="height"/> values.
        /// </summary>
        /// <param name="referencePlot">The <see cref="IntensityPlot" /> containing the data points <paramref name="xData"/> and <paramref name="yData"/>.</param>
        /// <param name="xData">The x-coordinate of the point at the desired zoom center.</param>
        /// <param name="yData">The y-coordinate of the point at the desired zoom center.</param>
        /// <param name="width">The width of the desired zoomed region using x-coordinates.</param>
        /// <param name="height">The height of the desired zoomed region using y-coordinates.</param>
        public void ZoomXY(IntensityPlot referencePlot, double xData, double yData, double width, double height)
        {
            this.ThrowExceptionIfDisposed();
            if (referencePlot == null)
                throw ExceptionBuilder.ArgumentNull("referencePlot");
            if (referencePlot.Owner != this)
                throw ExceptionBuilder.PlotOwnerMismatch();
            // Only NaN and infinite sizes are rejected here. Finite values of any sign, including
            // zero, are passed on to the manager unchanged.
            if (double.IsNaN(width) || double.IsInfinity(width))
                throw ExceptionBuilder.ArgumentOutOfRangeNaNOrInfinity("width");
            if (double.IsNaN(height) || double.IsInfinity(height))
                throw ExceptionBuilder.ArgumentOutOfRangeNaNOrInfinity("height");

            this.IntensityGraphManager.ZoomXY(referencePlot, xData, yData, width, height);
        }

        /// <summary>
        /// Returns information about which areas of the intensity graph are present at a given point.
        /// </summary>
        /// <param name="x">An x-coordinate of an arbitrary point in the graph's client coordinate system.</param>
        /// <param name="y">A y-coordinate of an arbitrary point in the graph's client coordinate system.</param>
        /// <returns>An <see cref="IntensityGraphHitTestInfo" /> object for the point. Each element of the flags enumeration is a bit flag. Thanks to this structure, more than one element of ComponentHitState may be specified to simultaneously describe the area of the intensity graph at a given coordinate.</returns>
        public IntensityGraphHitTestInfo HitTest(int x, int y)
        {
            this.ThrowExceptionIfDisposed();
            // The result is a flags value, so one point can report several areas at once. Callers
            // that compare with == see only exact single-area matches.
            return this.IntensityGraphManager.IntensityGraphHitTest(x, y);
        }


        /// <overloads><para position="top">Overloaded.</para></overloads>
        /// <summary>
        /// Gets the plot at the specified x-coordinate and y-coordinate.
        /// </summary>
        /// <param name="x">The x-coordinate of a point in the client coordinates of the control.</param>
        /// <param name="y">The y-coordinate of a point in the client coordinates of the control.</param>
        /// <returns>The <see cref="IntensityPlot" /> at the specified location. Null if no plot is found at this location.</returns>
        public IntensityPlot GetPlotAt(int x, int y)
        {
            this.ThrowExceptionIfDisposed();
            // The manager can return null or ControlElement.Empty for "nothing here". Both are
            // turned into null for the caller.
            return GetIntensityPlotFromElement(this.IntensityGraphManager.GetIntensityPlotAt(x, y));
        }

        /// <summary>
        /// Gets the plot at the specified x-coordinate and y-coordinate. 
        /// </summary>
        /// <param name="x">The x-coordinate of a point in the client coordinates of the control.</param>
        /// <param name="y">The y-coordinate of a point in the client coordinates of the control.</param>
        /// <param name="xIndex">The row index into the plot array from which <paramref name="x" /> was obtained.</param>
        /// <param name="yIndex">The column index into the plot array from which <paramref name="y" /> was obtained.</param>
        /// <returns>The <see cref="IntensityPlot" /> at the specified location. Null if no plot is found at this location.</returns>
        public IntensityPlot GetPlotAt(int x, int y, out int xIndex, out int yIndex)
        {
            this.ThrowExceptionIfDisposed();
            return GetIntensityPlotFromElement(this.IntensityGraphManager.GetIntensityPlotAt(x, y, out xIndex, out yIndex));
        }

        /// <summary>
        /// Gets the plot at the specified x-coordinate and y-coordinate.
        /// </summary>
        /// <param name="x">The x coordinate of a point in the client coordinates of the control.</param>
        /// <param name="y">The y coordinate of a point in the client coordinates of the control.</param>
        /// <param name="xData">The xData corresponding to the <paramref name="x" /> coordinate lying on the underlying data array of the plot.</param>
        /// <param name="yData">The yData corresponding to the <paramref name="y" /> coordinate lying on the underlying data array of the plot.</param>
        /// <param name="zData">The zData at the specified location on the underlying plot data array.</param>
        /// <returns>The <see cref="IntensityPlot" /> at the specified location. Null if no plot is found at this location.</returns>
        public IntensityPlot GetPlotAt(int x, int y, out double xData, out double yData, out double zData)
        {
            this.ThrowExceptionIfDisposed();
            return GetIntensityPlotFromElement(this.IntensityGraphManager.GetIntensityPlotAt(x, y, out xData, out yData, out zData));
        }

        /// <summary>
        /// This is kept apart from the public GetPlotAt so the tool tip handler can use the
        /// manager's tool-tip-specific lookup. The disposed check still applies, because hover
        /// events can arrive late.
        /// </summary>
        internal IntensityPlot GetPlotAtForToolTip(int x, int y, out double xData, out double yData, out double zData)
        {
            this.ThrowExceptionIfDisposed();
            return GetIntensityPlotFromElement(this.IntensityGraphManager.GetIntensityPlotAtForToolTip(x, y, out xData, out yData, out zData));
        }

        /// <summary>
        /// Gets the plot at the specified x-coordinate and y-coordinate.
        /// </summary>
        /// <param name="x">The x coordinate of a point in the client coordinates of the control.</param>
        /// <param name="y">The y coordinate of a point in the client coordinates of the control.</param>
        /// <param name="xData">The xData corresponding to the <paramref name="x" /> coordinate lying on the underlying data array of the plot.</param>
        /// <param name="yData">The yData corresponding to the <paramref name="y" /> coordinate lying on the underlying data array of the plot.</param>
        /// <param name="zData">The zData at the specified location on the underlying plot data array.</param>
        /// <param name="xIndex">The column index into the plot array from which <paramref name="xData" /> was obtained.</param>
        /// <param name="yIndex">The row index into the plot array from which <paramref name="yData" /> was obtained.</param>
        /// <returns>The <see cref="IntensityPlot" /> at the specified location. Null if no plot is found at this location.</returns>
        public IntensityPlot GetPlotAt(int x, int y, out double xData, out double yData, out double zData,
            out int xIndex, out int yIndex)
        {
            this.ThrowExceptionIfDisposed();
            return GetIntensityPlotFromElement(this.IntensityGraphManager.GetIntensityPlotAt(x, y, out xData,
                out yData, out zData, out xIndex, out yIndex));
        }

        /// <summary>
        /// Gets the x-axis at the specified x-coordinate and y-coordinate.
        /// </summary>
        /// <param name="x">The x coordinate of a point in the client coordinates of the control.</param>
        /// <param name="y">The y coordinate of a point in the client coordinates of the control.</param>
        /// <returns>The <see cref="IntensityXAxis" /> at the specified location. Null if no x-axis is found at this location.</returns>
        public IntensityXAxis GetXAxisAt(int x, int y)
        {
            this.ThrowExceptionIfDisposed();
            return GetIntensityXAxisFromElement(this.IntensityGraphManager.GetXAxisAt(x, y));
        }

        /// <summary>
        /// Gets the y-axis at the specified x-coordinate and y-coordinate.
        /// </summary>
        /// <param name="x">The x coordinate of a point in the client coordinates of the control.</param>
        /// <param name="y">The y coordinate of a point in the client coordinates of the control.</param>
        /// <returns>The <see cref="IntensityYAxis" /> at the specified location. Null if no y-axis is found at this location.</returns>
        public IntensityYAxis GetYAxisAt(int x, int y)
        {
            this.ThrowExceptionIfDisposed();
            return GetIntensityYAxisFromElement(this.IntensityGraphManager.GetYAxisAt(x, y));
        }

        /// <summary>
        /// Gets the color scale at the specified x-coordinate and y-coordinate.
        /// </summary>
        /// <param name="x">The x coordinate of a point in the client coordinates of the control.</param>
        /// <param name="y">The y coordinate of a point in the client coordinates of the control.</param>
        /// <returns>The <see cref="ColorScale" /> at the specified location. Null if no ColorScale is found at this location.</returns>
        public ColorScale GetColorScaleAt(int x, int y)
        {
            this.ThrowExceptionIfDisposed();
            return GetColorScaleFromElement(this.IntensityGraphManager.GetColorScaleAt(x, y));
        }

        /// <summary>
        /// Gets the cursor at the specified location.
        /// </summary>
        /// <param name="x">The x coordinate of a point in the client coordinates of the control.</param>
        /// <param name="y">The y coordinate of a point in the client coordinates of the control.</param>
        /// <returns>The <see cref="IntensityCursor" /> at the specified location. Null if no cursor is found at this location.</returns>
        public IntensityCursor GetCursorAt(int x, int y)
        {
            this.ThrowExceptionIfDisposed();
            return GetIntensityCursorFromElement(this.IntensityGraphManager.GetCursorAt(x, y));
        }

        /// <summary>
        /// Gets the annotation at the specified x-coordinate and y-coordinate.
        /// </summary>
        /// <param name="x">The x-coordinate of a point in the client coordinates of the control.</param>
        /// <param name="y">The y-coordinate of a point in the client coordinates of the control.</param>
        /// <returns>The <see cref="IntensityAnnotation" /> at the specified location. Null if no annotation is found at the given location.</returns>
        public IntensityAnnotation GetAnnotationAt(int x, int y)
        {
            this.ThrowExceptionIfDisposed();
            return GetIntensityAnnotationFromElement(this.IntensityGraphManager.GetAnnotationAt(x, y));
        }
        #endregion

        #region Graph events
        /// <summary>
        /// Occurs after the graph draws a plot.
        /// </summary>
        [Description("Occurs after a plot is drawn.")]
        [Category("Appearance")]
		public event AfterDrawIntensityPlotEventHandler AfterDrawPlot
        {
            // Handlers are stored in the control's event list under the manager's key. The On...
            // methods below look them up with the same key, so the key used here and the key used
            // there must stay identical.
            add { base.AddEventHandler(XYGraphManager.EventAfterDrawPlot, value); }
            remove { base.RemoveEventHandler(XYGraphManager.EventAfterDrawPlot, value); }
        }

        /// <summary>
        /// Occurs before the graph draws a plot.
        /// </summary>
        [Description("Occurs before a plot is drawn.")]
        [Category("Appearance")]
		public event BeforeDrawIntensityPlotEventHandler BeforeDrawPlot
        {
            add { base.AddEventHandler(XYGraphManager.EventBeforeDrawPlot, value); }
            remove { base.RemoveEventHandler(XYGraphManager.EventBeforeDrawPlot, value); }
        }

        /// <summary>
        /// Occurs after new data is plotted in any plot in the advanced plots collection or default plot.
        /// </summary>
        [Description("Occurs when a new set of data is plotted on a plot that is contained in the graph plot collection.")]
        [Category("Data")]
		public event IntensityPlotDataChangedEventHandler PlotDataChanged
        {
            add { base.AddEventHandler(XYGraphManager.EventPlotDataChanged, value); }
            remove { base.RemoveEventHandler(XYGraphManager.EventPlotDataChanged, value); }
        }
        #endregion

        #region Annotation events

        /// <summary>
        /// Occurs after the collection of annotations changes, which occurs when annotations are added or removed.
        /// </summary>
        [Category("Behavior")]
        [Description("Occurs when the content of the annotations collection changes.")]
        public event CollectionChangeEventHandler AnnotationsChanged
        {
            add { this.AddEventHandler(XYGraphManager.EventAnnotationsChanged, value); }
            remove { this.RemoveEventHandler(XYGraphManager.EventAnnotationsChanged, value); }
        }

        /// <summary>
        /// Occurs before the graph draws a point annotation.
        /// </summary>
        [Description("Occurs before a point annotation is drawn.")]
        [Category("Appearance")]
        public event BeforeDrawIntensityPointAnnotationEventHandler BeforeDrawPointAnnotation
        {
            add { base.AddEventHandler(XYGraphManager.EventBeforeDrawPointAnnotation, value); }
            remove { base.RemoveEventHandler(XYGraphManager.EventBeforeDrawPointAnnotation, value); }
        }

        /// <summary>
        /// Occurs after the graph draws a point annotation.
        /// </summary>
        [Description("Occurs after a point annotation is drawn.")]
        [Category("Appearance")]
        public event AfterDrawIntensityPointAnnotationEventHandler AfterDrawPointAnnotation
        {
            add { base.AddEventHandler(XYGraphManager.EventAfterDrawPointAnnotation, value); }
            remove { base.RemoveEventHandler(XYGraphManager.EventAfterDrawPointAnnotation, value); }
        }

        /// <summary>
        /// Occurs before the graph draws a range annotation.
        /// </summary>
        [Description("Occurs before a range annotation is drawn.")]
        [Category("Appearance")]
        public event BeforeDrawIntensityRangeAnnotationEventHandler BeforeDrawRangeAnnotation
        {
            add { base.AddEventHandler(XYGraphManager.EventBeforeDrawRangeAnnotation, value); }
            remove { base.RemoveEventHandler(XYGraphManager.EventBeforeDrawRangeAnnotation, value); }
        }

        /// <summary>
        /// Occurs after the graph draws an range annotation.
        /// </summary>
        [Description("Occurs after a range annotation is drawn.")]
        [Category("Appearance")]
        public event AfterDrawIntensityRangeAnnotationEventHandler AfterDrawRangeAnnotation
        {
            add { base.AddEventHandler(XYGraphManager.EventAfterDrawRangeAnnotation, value); }
            remove { base.RemoveEventHandler(XYGraphManager.EventAfterDrawRangeAnnotation, value); }
        }

        /// <summary>
        /// Occurs before an annotation caption is dragged.
        /// </summary>
        [Description("Occurs before an annotation caption is dragged.")]
        [Category("Action")]
        public event BeforeDragIntensityAnnotationCaptionEventHandler BeforeDragAnnotationCaption
        {
            add { base.AddEventHandler(XYGraphManager.EventBeforeDragAnnotationCaption, value); }
            remove { base.RemoveEventHandler(XYGraphManager.EventBeforeDragAnnotationCaption, value); }
        }

        /// <summary>
        /// Occurs after an annotation caption has been dragged.
        /// </summary>
        [Description("Occurs after an annotation caption has been dragged.")]
        [Category("Action")]
        public event AfterDragIntensityAnnotationCaptionEventHandler AfterDragAnnotationCaption
        {
            add { base.AddEventHandler(XYGraphManager.EventAfterDragAnnotationCaption, value); }
            remove { base.RemoveEventHandler(XYGraphManager.EventAfterDragAnnotationCaption, value); }
        }
        #endregion

        #region X, y and color scale events

        /// <summary>
        /// Occurs after the collection of x axes changes, which occurs when x axes are added or removed.
        /// </summary>
        [Category("Behavior")]
        [Description("Occurs when the content of the x axes collection changes.")]
        public event CollectionChangeEventHandler XAxesChanged
        {
            add { this.AddEventHandler(XYGraphManager.EventXAxesChanged, value); }
            remove { this.RemoveEventHandler(XYGraphManager.EventXAxesChanged, value); }
        }

        /// <summary>
        /// Occurs after the range of an x axis in the collection of x axes changes.
        /// </summary>
        [Category("Behavior")]
        [Description("Occurs when the range of an x-axis in the x axes collection of the graph changes.")]
        public event IntensityXAxisEventHandler XAxisRangeChanged
        {
            add { this.AddEventHandler(XYGraphManager.EventXAxisRangeChanged, value); }
            remove { this.RemoveEventHandler(XYGraphManager.EventXAxisRangeChanged, value); }
        }

        /// <summary>
        /// Occurs after the collection of y axes changes, which occurs when y axes are added or removed.
        /// </summary>
        [Category("Behavior")]
        [Description("Occurs when the content of the t axes collection changes.")]
        public event CollectionChangeEventHandler YAxesChanged
        {
            add { this.AddEventHandler(XYGraphManager.EventYAxesChanged, value); }
            remove { this.RemoveEventHandler(XYGraphManager.EventYAxesChanged, value); }
        }

        /// <summary>
        /// Occurs after the range of a y axis in the collection of y axes changes.
        /// </summary>
        [Category("Behavior")]
        [Description("Occurs when the range of an y-axis in the y axes collection of the graph changes.")]
        public event IntensityYAxisEventHandler YAxisRangeChanged
        {
            add { this.AddEventHandler(XYGraphManager.EventYAxisRangeChanged, value); }
            remove { this.RemoveEventHandler(XYGraphManager.EventYAxisRangeChanged, value); }
        }

        /// <summary>
        /// Occurs after the collection of color scales changes, which occurs when color scales are added or removed.
        /// </summary>
        [Category("Behavior")]
        [Description("Occurs when the content of the color scales collection changes.")]
        public event CollectionChangeEventHandler ColorScalesChanged
        {
            // Colour scale events use keys from IntensityGraphManager rather than XYGraphManager.
            // This pairing must match OnColorScalesChanged and OnColorScaleRangeChanged.
            add { this.AddEventHandler(IntensityGraphManager.EventColorScalesChanged, value); }
            remove { this.RemoveEventHandler(IntensityGraphManager.EventColorScalesChanged, value); }
        }

        /// <summary>
        /// Occurs after the range of a color scale in the collection of color scales changes.
        /// </summary>
        [Category("Behavior")]
        [Description("Occurs when the range of an color scale in the color scales collection of the graph changes.")]
        public event ColorScaleEventHandler ColorScaleRangeChanged
        {
            add { this.AddEventHandler(IntensityGraphManager.EventColorScaleRangeChanged, value); }
            remove { this.RemoveEventHandler(IntensityGraphManager.EventColorScaleRangeChanged, value); }
        }
        #endregion

        #region Cursor events

        /// <summary>
        /// Occurs after a plot area cursor is moved.
        /// </summary>
        [Category("Action")]
        [Description("Occurs after a cursor has been moved.")]
        public event AfterMoveIntensityCursorEventHandler AfterMoveCursor
        {
            add { this.AddEventHandler(XYGraphManager.EventAfterCursorMove, value); }
            remove { this.RemoveEventHandler(XYGraphManager.EventAfterCursorMove, value); }
        }

        /// <summary>
        /// Occurs after a plot area cursor is drawn.
        /// </summary>
        [Category("Appearance")]
        [Description("Occurs after a cursor is drawn.")]
        public event AfterDrawIntensityCursorEventHandler AfterDrawCursor
        {
            add { this.AddEventHandler(XYGraphManager.EventAfterDrawCursor, value); }
            remove { this.RemoveEventHandler(XYGraphManager.EventAfterDrawCursor, value); }
        }

        /// <summary>
        /// Occurs before a plot area cursor is moved.
        /// </summary>
        [Category("Action")]
        [Description("Occurs before a cursor is moved.")]
        public event BeforeMoveIntensityCursorEventHandler BeforeMoveCursor
        {
            add { this.AddEventHandler(XYGraphManager.EventBeforeCursorMove, value); }
            remove { this.RemoveEventHandler(XYGraphManager.EventBeforeCursorMove, value); }
        }

        /// <summary>
        /// Occurs before a plot area cursor is drawn.
        /// </summary>
        [Category("Appearance")]
        [Description("Occurs before a cursor is drawn.")]
        public event BeforeDrawIntensityCursorEventHandler BeforeDrawCursor
        {
            add { this.AddEventHandler(XYGraphManager.EventBeforeDrawCursor, value); }
            remove { this.RemoveEventHandler(XYGraphManager.EventBeforeDrawCursor, value); }
        }

        /// <summary>
        /// Occurs after the collection of cursors changes, which occurs when cursors are added or removed.
        /// </summary>
        [Category("Behavior")]
        [Description("Occurs when the content of the cursors collection changes.")]
        public event CollectionChangeEventHandler CursorsChanged
        {
            add { this.AddEventHandler(XYGraphManager.EventCursorsChanged, value); }
            remove { this.RemoveEventHandler(XYGraphManager.EventCursorsChanged, value); }
        }
        #endregion

        #region Implementing abstract on base
        /// <summary>
        /// The base Graph class reaches the plot collection only through this override, so it must
        /// return the same instance exposed by Plots.
        /// </summary>
        internal override System.Collections.IList GetPlotCollectionInternal()
        {
            return this.Plots;
        }

        /// <summary>
        /// The base class calls this to create Manager. IntensityGraphManager below casts Manager
        /// back and yields null if a different manager type is ever returned here.
        /// </summary>
        internal override ControlBaseManager CreateManager()
        {
            return new IntensityGraphManager(new WindowsFormsControlBroker(this));
        }

        private IntensityGraphManager IntensityGraphManager
        {
            get { return this.Manager as IntensityGraphManager; }
        }
        #endregion

        #region Properties and methods

        /// <summary>
        /// (Protected, Virtual) Called after the collection of annotations changes, which occurs when annotations are added or removed.
        /// </summary>
        /// <param name="e">A <see cref="CollectionChangeEventArgs" /> that contains the event data.</param>
        protected virtual void OnAnnotationsChanged(CollectionChangeEventArgs e)
        {
            this.ThrowExceptionIfDisposed();
            this.RaiseCollectionChangeEvent(e, XYGraphManager.EventAnnotationsChanged);
        }

        /// <summary>
        /// Called after the collection of annotations changes, which occurs when annotations are added or removed.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">A <see cref="CollectionChangeEventArgs" /> that contains the event data.</param>
        private void OnAnnotationsChanged(object sender,
            CollectionChangeEventArgs e)
        {
            // The manager reports ControlElement wrappers. Subscribers receive the public
            // IntensityAnnotation instead. If the wrapped object is not an annotation, the event
            // element is null.
            OnAnnotationsChanged(new CollectionChangeEventArgs(e.Action,
                (e.Element as ControlElement).Object as IntensityAnnotation));
        }

        /// <summary>
        /// (Protected, Virtual) Called after the intensity graph draws a point annotation. 
        /// </summary>
        /// <param name="e">A <see cref="AfterDrawIntensityPointAnnotationEventArgs" /> that contains the event data.</param>
        protected virtual void OnAfterDrawPointAnnotation(AfterDrawIntensityPointAnnotationEventArgs e)
        {
            this.ThrowExceptionIfDisposed();
            AfterDrawIntensityPointAnnotationEventHandler h =
                this.Events[XYGraphManager.EventAfterDrawPointAnnotation] as AfterDrawIntensityPointAnnotationEventHandler;
            if (h != null)
                h(this, e);
        }

        /// <summary>
        /// Called after the intensity graph draws a point annotation. 
        /// </summary>
        /// <param name="s">The object that fired the event.</param>
        /// <param name="e">A <see cref="ControlElementDrawEventArgs" /> that contains the event data.</param>
        private void OnAfterDrawPointAnnotation(object s, ControlElementDrawEventArgs e)
        {
            // The draw args are expected to be IntensityPointAnnotationDrawArgs. With any other
            // type, args is null and the next line throws a NullReferenceException.
            IntensityPointAnnotationDrawArgs args = e.Object as IntensityPointAnnotationDrawArgs;
            OnAfterDrawPointAnnotation((AfterDrawIntensityPointAnnotationEventArgs)
                args.CreateAfterDrawIntensityPointAnnotationEventArgs(e));
        }

        /// <summary>
        /// (Protected, Virtual) Called before the intensity graph draws a point annotation. 
        /// </summary>
        /// <param name="e">A <see cref="BeforeDrawIntensityPointAnnotationEventArgs" /> that contains the event data.</param>
        protected virtual void OnBeforeDrawPointAnnotation(BeforeDrawIntensityPointAnnotationEventArgs e)
        {
            this.ThrowExceptionIfDisposed();
            BeforeDrawIntensityPointAnnotationEventHandler h =
                this.Events[XYGraphManager.EventBeforeDrawPointAnnotation] as BeforeDrawIntensityPointAnnotationEventHandler;
            if (h != null)
                h(this, e);
        }

        /// <summary>
        /// Called before the intensity graph draws a point annotation. 
        /// </summary>
        /// <param name="s">The object that fired the event.</param>
        /// <param name="e">A <see cref="ControlElementDrawEventArgs" /> that contains the event data.</param>
        private void OnBeforeDrawPointAnnotation(object s, ControlElementDrawEventArgs e)
        {
            IntensityPointAnnotationDrawArgs args = e.Object as IntensityPointAnnotationDrawArgs;
            BeforeDrawIntensityPointAnnotationEventArgs ea = (BeforeDrawIntensityPointAnnotationEventArgs)
                args.CreateBeforeDrawIntensityPointAnnotationEventArgs(e);
            this.OnBeforeDrawPointAnnotation(ea);
            // Copying Cancel back lets a subscriber of BeforeDrawPointAnnotation suppress drawing
            // of that annotation. Without this line, setting Cancel in a handler would have no
            // effect.
            e.Cancel = ea.Cancel;
        }

        /// <summary>
        /// (Protected, Virtual) Called after the intensity graph draws a range annotation. 
        /// </summary>
        /// <param name="e">A <see cref="AfterDrawIntensityRangeAnnotationEventArgs" /> that contains the event data.</param>
        protected virtual void OnAfterDrawRangeAnnotation(AfterDrawIntensityRangeAnnotationEventArgs e)
        {
            this.ThrowExceptionIfDisposed();
            AfterDrawIntensityRangeAnnotationEventHandler h =
                this.Events[XYGraphManager.EventAfterDrawRangeAnnotation] as AfterDrawIntensityRangeAnnotationEventHandler;
            if (h != null)
                h(this, e);
        }

        /// <summary>
        /// Called after the intensity graph draws a range annotation. 
        /// </summary>
        /// <param name="s">The object that fired the event.</param>
        /// <param name="e">A <see cref="ControlElementDrawEventArgs" /> that contains the event data.</param>
        private void OnAfterDrawRangeAnnotation(object s, ControlElementDrawEventArgs e)
        {
            IntensityRangeAnnotationDrawArgs args = e.Object as IntensityRangeAnnotationDrawArgs;
            OnAfterDrawRangeAnnotation((AfterDrawIntensityRangeAnnotationEventArgs)
                args.CreateAfterDrawIntensityRangeAnnotationEventArgs(e));
        }

        /// <summary>
        /// (Protected, Virtual) Called before the intensity graph draws a range annotation. 
        /// </summary>
        /// <param name="e">A <see cref="BeforeDrawIntensityRangeAnnotationEventArgs" /> that contains the event data.</param>
        protected virtual void OnBeforeDrawRangeAnnotation(BeforeDrawIntensityRangeAnnotationEventArgs e)
        {
            this.ThrowExceptionIfDisposed();
            BeforeDrawIntensityRangeAnnotationEventHandler h =
                this.Events[XYGraphManager.EventBeforeDrawRangeAnnotation] as BeforeDrawIntensityRangeAnnotationEventHandler;
            if (h != null)
                h(this, e);
        }

        /// <summary>
        /// Called before the intensity graph draws a range annotation. 
        /// </summary>
        /// <param name="s">The object that fired the event.</param>
        /// <param name="e">A <see cref="ControlElementDrawEventArgs" /> that contains the event data.</param>
        private void OnBeforeDrawRangeAnnotation(object s, ControlElementDrawEventArgs e)
        {
            IntensityRangeAnnotationDrawArgs args = e.Object as IntensityRangeAnnotationDrawArgs;
            BeforeDrawIntensityRangeAnnotationEventArgs ea = (BeforeDrawIntensityRangeAnnotationEventArgs)
                args.CreateBeforeDrawIntensityRangeAnnotationEventArgs(e);
            this.OnBeforeDrawRangeAnnotation(ea);
            // This copy-back lets a subscriber of BeforeDrawRangeAnnotation cancel drawing of that
            // range annotation.
            e.Cancel = ea.Cancel;
        }

        /// <summary>
        /// (Protected, Virtual) Called after a user has dragged an annotation caption on the intensity graph.
        /// </summary>
        /// <param name="e">A <see cref="AfterDragIntensityAnnotationCaptionEventArgs" /> that contains the event data.</param>
        protected virtual void OnAfterDragAnnotationCaption(AfterDragIntensityAnnotationCaptionEventArgs e)
        {
            this.ThrowExceptionIfDisposed();
            AfterDragIntensityAnnotationCaptionEventHandler h =
                this.Events[XYGraphManager.EventAfterDragAnnotationCaption] as AfterDragIntensityAnnotationCaptionEventHandler;
            if (h != null)
                h(this, e);
        }

        /// <summary>
        /// Called after a user has dragged an annotation caption on the intensity graph.
        /// </summary>
        /// <param name="s">The object that fired the event.</param>
        /// <param name="e">A <see cref="ControlElementDragAnnotationCaptionEventArgs" /> that contains the event data.</param>
        private void OnAfterDragAnnotationCaption(object s, ControlElementDragAnnotationCaptionEventArgs e)
        {
            IntensityAnnotation annotation = e.Element.Object as IntensityAnnotation;
            this.OnAfterDragAnnotationCaption(new AfterDragIntensityAnnotationCaptionEventArgs(
                annotation, e.XOffset, e.YOffset, e.Action));
        }

        /// <summary>
        /// (Protected, Virtual) Called before a user drags an annotation caption on the intensity graph.
        /// </summary>
        /// <param name="e">A <see cref="BeforeDragIntensityAnnotationCaptionEventArgs" /> that contains the event data.</param>
        protected virtual void OnBeforeDragAnnotationCaption(BeforeDragIntensityAnnotationCaptionEventArgs e)
        {
            this.ThrowExceptionIfDisposed();
            BeforeDragIntensityAnnotationCaptionEventHandler h =
                this.Events[XYGraphManager.EventBeforeDragAnnotationCaption] as BeforeDragIntensityAnnotationCaptionEventHandler;
            if (h != null)
                h(this, e);
        }

        /// <summary>
        /// Called before a user drags an annotation caption on the intensity graph.
        /// </summary>
        /// <param name="s">The object that fired the event.</param>
        /// <param name="e">A <see cref="ControlElementDragAnnotationCaptionEventArgs" /> that contains the event data.</param>
        private void OnBeforeDragAnnotationCaption(object s, ControlElementDragAnnotationCaptionEventArgs e)
        {
            BeforeDragIntensityAnnotationCaptionEventArgs ea =
                new BeforeDragIntensityAnnotationCaptionEventArgs(e.Element.Object as IntensityAnnotation
                , e.XOffset, e.YOffset, e.Action, e.Cancel);
            this.OnBeforeDragAnnotationCaption(ea);
            e.Cancel = ea.Cancel;
        }

        /// <summary>
        /// Releases the unmanaged resources used by the IntensityGraph object and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">Specifies whether this method is called by the <see cref="Dispose()" /> method.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only on an explicit Dispose, not from a finalizer. base.Dispose
            // runs in every case.
            if (disposing)
            {
                // The IsDisposed guard under the lock makes a second or concurrent call skip the
                // cleanup, so events are not unsubscribed twice and elements are not disposed
                // twice.
                lock (this)
                {
                    if (!this.IsDisposed)
                    {
                        // The manager is told first that the control is going away, so that it can
                        // react accordingly while the elements below are being disposed.
                        this.IntensityGraphManager.IsControlDisposing = true;
                        if (this.m_interactionHelper != null)
                        {
                            this.m_interactionHelper.Dispose();
                            this.m_interactionHelper = null;
                        }

                        // Each removal mirrors an addition in the constructor. A new delegate is
                        // equal to the original one because it has the same target and method, so
                        // -= removes it.
                        this.IntensityGraphManager.BeforeDrawPlot -= new
                            ControlElementDrawEventHandler(OnBeforeDrawPlot);
                        this.IntensityGraphManager.AfterDrawPlot -= new
                            ControlElementDrawEventHandler(OnAfterDrawPlot);
                        this.IntensityGraphManager.PlotDataChanged -= new 
                            ControlElementEventHandler(OnPlotDataChanged);
                        this.IntensityGraphManager.XAxesChanged -= new 
                            CollectionChangeEventHandler(OnXAxesChanged);
                        this.IntensityGraphManager.XAxisRangeChanged -= new 
                            ControlElementEventHandler(OnXAxisRangeChanged);
                        this.IntensityGraphManager.YAxesChanged -= new 
                            CollectionChangeEventHandler(OnYAxesChanged);
                        this.IntensityGraphManager.YAxisRangeChanged -= new
                            ControlElementEventHandler(OnYAxisRangeChanged);
                        this.IntensityGraphManager.ColorScalesChanged -= new
                            CollectionChangeEventHandler(OnColorScalesChanged);
                        this.IntensityGraphManager.ColorScaleRangeChanged -= new
                            ControlElementEventHandler(OnColorScaleRangeChanged);
                        this.IntensityGraphManager.AfterCursorMove -= new
                            ControlElementCursorMoveEventHandler(OnAfterMoveCursor);
                        this.IntensityGraphManager.BeforeCursorMove -= new
                            ControlElementCursorMoveEventHandler(OnBeforeMoveCursor);
                        this.IntensityGraphManager.AfterDrawCursor -= new
                            ControlElementDrawEventHandler(OnAfterDrawCursor);
                        this.IntensityGraphManager.BeforeDrawCursor -= new
                            ControlElementDrawEventHandler(OnBeforeDrawCursor);
                        this.IntensityGraphManager.CursorsChanged -= new
                            CollectionChangeEventHandler(OnCursorsChanged);
                        this.IntensityGraphManager.AnnotationsChanged -= new
                            CollectionChangeEventHandler(OnAnnotationsChanged);
                        this.IntensityGraphManager.AfterDrawPointAnnotation -= new
                            ControlElementDrawEventHandler(OnAfterDrawPointAnnotation);
                        this.IntensityGraphManager.BeforeDrawPointAnnotation -= new
                            ControlElementDrawEventHandler(OnBeforeDrawPointAnnotation);
                        this.IntensityGraphManager.AfterDrawRangeAnnotation -= new
                            ControlElementDrawEventHandler(OnAfterDrawRangeAnnotation);
                        this.IntensityGraphManager.BeforeDrawRangeAnnotation -= new
                            ControlElementDrawEventHandler(OnBeforeDrawRangeAnnotation);
                        this.IntensityGraphManager.AfterDragAnnotationCaption -= new 
                            ControlElementDragAnnotationCaptionEventHandler(OnAfterDragAnnotationCaption);
                        this.IntensityGraphManager.BeforeDragAnnotationCaption -= new
                            ControlElementDragAnnotationCaptionEventHandler(OnBeforeDragAnnotationCaption);

                        // Each loop counts down so that indexes stay valid if disposing an item
                        // removes it from its collection. Counting up would skip every other item
                        // in that case.
                        for (int i = this.m_cursorCollection.Count - 1; i >= 0; i--)
                            this.m_cursorCollection[i].Dispose();

                        for (int i = this.m_annotations.Count - 1; i >= 0; i--)
                            this.m_annotations[i].Dispose();

                        // Plots are disposed after cursors and annotations, and before the axes
                        // and colour scales. Plots are bound to those axes and that colour scale
                        // when they are created in InsertElementsSufficientlyAtPlotCollection.
                        for (int i = this.m_plots.Count - 1; i >= 0; i--)
                            this.m_plots[i].Dispose();

                        for (int i = this.m_xAxisCollection.Count - 1; i >= 0; i--)
                            this.m_xAxisCollection[i].Dispose();

                        for (int i = this.m_yAxisCollection.Count - 1; i >= 0; i--)
                            this.m_yAxisCollection[i].Dispose();

                        for (int i = this.m_colorScaleCollection.Count - 1; i >= 0; i--)
                            this.m_colorScaleCollection[i].Dispose();

                        // The tool tip controller is disposed last among the owned objects and
                        // nulled, so the null check keeps a repeated path from disposing it twice.
                        if (this.m_toolTipController != null)
                        {
                            this.m_toolTipController.Dispose();
                            this.m_toolTipController = null;
                        }
                    }
                }
            }
            // The base class must run even when disposing is false, so it is outside the guarded
            // block.
            base.Dispose(disposing);
        }

        /// <summary>
        /// (Protected, Virtual) Called before the intensity graph draws a plot.
        /// </summary>
        /// <param name="e">A <see cref="BeforeDrawIntensityPlotEventArgs" /> that contains the event data.</param>
        protected virtual void OnBeforeDrawPlot(BeforeDrawIntensityPlotEventArgs e)
        {
            this.ThrowExceptionIfDisposed();
            BeforeDrawIntensityPlotEventHandler h =
                this.Events[XYGraphManager.EventBeforeDrawPlot] as BeforeDrawIntensityPlotEventHandler;
            if (h != null)
                h(this, e);
        }

        /// <summary>
        /// Called before the intensity graph draws a plot.
        /// </summary>
        /// <param name="s">The object that fired the event.</param>
        /// <param name="e">A <see cref="ControlElementDrawEventArgs" /> that contains the event data.</param>
        private void OnBeforeDrawPlot(object s, ControlElementDrawEventArgs e)
        {
            // Cancel starts from the manager's value. Whatever the subscribers leave in it is
            // written back, so they can skip drawing this plot.
            BeforeDrawIntensityPlotEventArgs args = CreateBeforeDrawIntensityPlotEventArgs(e);
            this.OnBeforeDrawPlot(args);
            e.Cancel = args.Cancel;
        }

        /// <summary>
        /// Helper method that creates an <see cref="BeforeDrawIntensityPlotEventArgs"/>.
        /// </summary>
        private static BeforeDrawIntensityPlotEventArgs CreateBeforeDrawIntensityPlotEventArgs(ControlElementDrawEventArgs e)
        {
            return new BeforeDrawIntensityPlotEventArgs(
                e.Element.Object as IntensityPlot, e.Graphics, e.Bounds, e.Cancel);
        }

        /// <summary>
        /// (Protected, Virtual) Called after the intensity graph draws a plot.
        /// </summary>
        /// <param name="e">A <see cref="AfterDrawIntensityPlotEventArgs" /> that contains the event data.</param>
        protected virtual void OnAfterDrawPlot(AfterDrawIntensityPlotEventArgs e)
        {
            this.ThrowExceptionIfDisposed();
            AfterDrawIntensityPlotEventHandler h =
                this.Events[XYGraphManager.EventAfterDrawPlot] as AfterDrawIntensityPlotEventHandler;
            if (h != null)
                h(this, e);
        }

        /// <summary>
        /// Called after the intensity graph draws a plot.
        /// </summary>
        /// <param name="s">The object that fired the event.</param>
        /// <param name="e">A <see cref="ControlElementDrawEventArgs" /> that contains the event data.</param>
        private void OnAfterDrawPlot(object s, ControlElementDrawEventArgs e)
        {
            AfterDrawIntensityPlotEventArgs args = CreateAfterDrawIntensityPlotEventArgs(e);
            this.OnAfterDrawPlot(args);
        }

        /// <summary>
        /// Helper method that creates an <see cref="AfterDrawIntensityPlotEventArgs"/>.
        /// </summary>
        private static AfterDrawIntensityPlotEventArgs CreateAfterDrawIntensityPlotEventArgs(ControlElementDrawEventArgs e)
        {
            return new AfterDrawIntensityPlotEventArgs(
                e.Element.Object as IntensityPlot, e.Graphics, e.Bounds);
        }

        /// <summary>
        /// (Protected, Virtual) Called after a new set of data is plotted on a plot that is contained in the graph plot collection.
        /// </summary>
        /// <param name="e">A <see cref="IntensityPlotDataChangedEventArgs" /> that contains the event data.</param>
        protected virtual void OnPlotDataChanged(IntensityPlotDataChangedEventArgs e)
        {
            this.ThrowExceptionIfDisposed();
            // Dispatch goes through CallEvents with the PlotDataChanged key. Handlers stored under
            // any other key are not called.
            CallEvents(e, XYGraphManager.EventPlotDataChanged);
        }

        /// <summary>
        /// Called after a new set of data is plotted on a plot that is contained in the graph plot collection.
        /// </summary>
        /// <param name="s">The object that fired the event.</param>
        /// <param name="e">A <see cref="ControlElementEventArgs" /> that contains the event data.</param>
        private void OnPlotDataChanged(object s, ControlElementEventArgs e)
        {
            OnPlotDataChanged(CreatePlotDataChangedEventArgs(e));
        }

        /// <summary>
        /// Helper method that creates an <see cref="IntensityPlotDataChangedEventArgs"/>.
        /// </summary>
        private static IntensityPlotDataChangedEventArgs CreatePlotDataChangedEventArgs(ControlElementEventArgs e)
        {
            return new IntensityPlotDataChangedEventArgs(e.Element.Object as IntensityPlot);
        }

        private void CallEvents(IntensityPlotDataChangedEventArgs e, object index)
        {
            IntensityPlotDataChangedEventHandler h =
                this.Events[index] as IntensityPlotDataChangedEventHandler;
            if (h != null)
                h(this, e);
        }

        /// <summary>
        /// (Protected, Virtual) Called after a user has changed the x axis range of the intensity graph.
        /// </summary>
        /// <param name="e">A <see cref="IntensityXAxisEventArgs" /> that contains the event data.</param>
        protected virtual void OnXAxisRangeChanged(IntensityXAxisEventArgs e)
        {
            this.ThrowExceptionIfDisposed();
            RaiseXAxisEvent(e, XYGraphManager.EventXAxisRangeChanged);
        }

        /// <summary>
        /// Called after a user has changed the x axis range of the intensity graph.
        /// </summary>
        /// <param name="s">The object that fired the event.</param>
        /// <param name="e">A <see cref="ControlElementEventArgs" /> that contains the event data.</param>
        private void OnXAxisRangeChanged(object s, ControlElementEventArgs e)
        {
            OnXAxisRangeChanged(CreateXAxisEventArgs(e));
        }

        /// <summary>
        /// Helper method that creates an <see cref="IntensityXAxisEventArgs"/>.
        /// </summary>
        private static IntensityXAxisEventArgs CreateXAxisEventArgs(ControlElementEventArgs e)
        {
            // This direct cast throws InvalidCastException if the manager raises a range change
            // without graph-action args. The Action it carries tells subscribers what caused the
            // change, for example a zoom.
            ControlElementGraphActionEventArgs args = (ControlElementGraphActionEventArgs)e;
            return new IntensityXAxisEventArgs(e.Element.Object as IntensityXAxis, args.Action);
        }

        /// <summary>
        /// Calls the appropriate event.
        /// </summary>
        /// <param name="e">A <see cref="IntensityXAxisEventArgs" /> that contains the event data.</param>
        /// <param name="index">The event that we will call.</param>
        internal void RaiseXAxisEvent(IntensityXAxisEventArgs e, object index)
        {
            IntensityXAxisEventHandler h = this.Events[index] as
                IntensityXAxisEventHandler;
            if (h != null)
                h(this, e);
        }

        /// <summary>
        /// (Protected, Virtual) Called after the collection of x axes changes, which occurs when x axes are added or removed.
        /// </summary>
        /// <param name="e">A <see cref="CollectionChangeEventArgs" /> that contains the event data.</param>
        protected virtual void OnXAxesChanged(CollectionChangeEventArgs e)
        {
            this.ThrowExceptionIfDisposed();
            this.RaiseCollectionChangeEvent(e, XYGraphManager.EventXAxesChanged);
        }

        /// <summary>
        /// Called after the collection of x axes changes, which occurs when x axes are added or removed.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">A <see cref="CollectionChangeEventArgs" /> that contains the event data.</param>
        private void OnXAxesChanged(object sender, CollectionChangeEventArgs e)
        {
            OnXAxesChanged(new CollectionChangeEventArgs(e.Action, 
                (e.Element as ControlElement).Object as IntensityXAxis));
        }

        /// <summary>
        /// (Protected, Virtual) Called after a user has changed the y axis range of the intensity graph.
        /// </summary>
        /// <param name="e">A <see cref="IntensityYAxisEventArgs" /> that contains the event data.</param>
        protected virtual void OnYAxisRangeChanged(IntensityYAxisEventArgs e)
        {
            this.ThrowExceptionIfDisposed();
            RaiseYAxisEvent(e, XYGraphManager.EventYAxisRangeChanged);
        }

        /// <summary>
        /// Called after a user has changed the y axis range of the intensity graph.
        /// </summary>
        /// <param name="s">The object that fired the event.</param>
        /// <param name="e">A <see cref="ControlElementEventArgs" /> that contains the event data.</param>
        private void OnYAxisRangeChanged(object s, ControlElementEventArgs e)
        {
            OnYAxisRangeChanged(CreateYAxisEventArgs(e));
        }

        /// <summary>
        /// Helper method that creates an <see cref="IntensityYAxisEventArgs"/>.
        /// </summary>
        private static IntensityYAxisEventArgs CreateYAxisEventArgs(ControlElementEventArgs e)
        {
            // As for x axes, the args must be ControlElementGraphActionEventArgs or the cast
            // throws.
            ControlElementGraphActionEventArgs args = (ControlElementGraphActionEventArgs)e;
            return new IntensityYAxisEventArgs(e.Element.Object as IntensityYAxis, args.Action);
        }

        /// <summary>
        /// Calls the appropriate event.
        /// </summary>
        /// <param name="e">A <see cref="IntensityYAxisEventArgs" /> that contains the event data.</param>
        /// <param name="index">The event that we will call.</param>
        internal void RaiseYAxisEvent(IntensityYAxisEventArgs e, object index)
        {
            IntensityYAxisEventHandler h = this.Events[index] as
                IntensityYAxisEventHandler;
            if (h != null)
                h(this, e);
        }

        /// <summary>
        /// (Protected, Virtual) Called after the collection of y axes changes, which occurs when y axes are added or removed.
        /// </summary>
        /// <param name="e">A <see cref="CollectionChangeEventArgs" /> that contains the event data.</param>
        protected virtual void OnYAxesChanged(CollectionChangeEventArgs e)
        {
            this.ThrowExceptionIfDisposed();
            this.RaiseCollectionChangeEvent(e, XYGraphManager.EventYAxesChanged);
        }

        /// <summary>
        /// Called after the collection of y axes changes, which occurs when y axes are added or removed.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">A <see cref="CollectionChangeEventArgs" /> that contains the event data.</param>
        private void OnYAxesChanged(object sender, CollectionChangeEventArgs e)
        {
            OnYAxesChanged(new CollectionChangeEventArgs(e.Action, 
                (e.Element as ControlElement).Object as IntensityYAxis));
        }

        /// <summary>
        /// (Protected, Virtual) Called after a user has changed the color scale range of the intensity graph.
        /// </summary>
        /// <param name="e">A <see cref="ColorScaleEventArgs" /> that contains the event data.</param>
        protected virtual void OnColorScaleRangeChanged(ColorScaleEventArgs e)
        {
            this.ThrowExceptionIfDisposed();
            RaiseColorScaleEvent(e, IntensityGraphManager.EventColorScaleRangeChanged);
        }

        /// <summary>
        /// Called after a user has changed the color scale range of the intensity graph.
        /// </summary>
        /// <param name="s">The object that fired the event.</param>
        /// <param name="e">A <see cref="ControlElementEventArgs" /> that contains the event data.</param>
        private void OnColorScaleRangeChanged(object s, ControlElementEventArgs e)
        {
            OnColorScaleRangeChanged(CreateColorScaleEventArgs(e));
        }

        /// <summary>
        /// Helper method that creates an <see cref="ColorScaleEventArgs"/>.
        /// </summary>
        private static ColorScaleEventArgs CreateColorScaleEventArgs(ControlElementEventArgs e)
        {
            // As for the axes, the args must be ControlElementGraphActionEventArgs or the cast
            // throws.
            ControlElementGraphActionEventArgs args = (ControlElementGraphActionEventArgs)e;
            return new ColorScaleEventArgs(e.Element.Object as ColorScale, args.Action);
        }

        /// <summary>
        /// Calls the appropriate event.
        /// </summary>
        /// <param name="e">A <see cref="ColorScaleEventArgs" /> that contains the event data.</param>
        /// <param name="index">The event that we will call.</param>
        internal void RaiseColorScaleEvent(ColorScaleEventArgs e, object index)
        {
            ColorScaleEventHandler h = this.Events[index] as
                ColorScaleEventHandler;
            if (h != null)
                h(this, e);
        }

        /// <summary>
        /// (Protected, Virtual) Called after the collection of color scales changes, which occurs when color scales are added or removed.
        /// </summary>
        /// <param name="e">A <see cref="CollectionChangeEventArgs" /> that contains the event data.</param>
        protected virtual void OnColorScalesChanged(CollectionChangeEventArgs e)
        {
            this.ThrowExceptionIfDisposed();
            this.RaiseCollectionChangeEvent(e, IntensityGraphManager.EventColorScalesChanged);
        }

        /// <summary>
        /// Called after the collection of color scales changes, which occurs when color scales are added or removed.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">A <see cref="CollectionChangeEventArgs" /> that contains the event data.</param>
        private void OnColorScalesChanged(object sender, CollectionChangeEventArgs e)
        {
            OnColorScalesChanged(new CollectionChangeEventArgs(e.Action, 
                (e.Element as ControlElement).Object as ColorScale));
        }

        /// <summary>
        /// (Protected, Virtual) Called before a plot area cursor is drawn.
        /// </summary>
        /// <param name="e">A <see cref="BeforeDrawIntensityCursorEventArgs" /> that contains the event data.</param>
        protected virtual void OnBeforeDrawCursor(BeforeDrawIntensityCursorEventArgs e)
        {
            this.ThrowExceptionIfDisposed();
            BeforeDrawIntensityCursorEventHandler h =
                this.Events[XYGraphManager.EventBeforeDrawCursor] as BeforeDrawIntensityCursorEventHandler;
            if (h != null)
                h(this, e);
        }

        /// <summary>
        /// Called before a plot area cursor is drawn.
        /// </summary>
        /// <param name="s">The object that fired the event.</param>
        /// <param name="e">A <see cref="ControlElementDrawEventArgs" /> that contains the event data.</param>
        private void OnBeforeDrawCursor(object s, ControlElementDrawEventArgs e)
        {
            // The cursor is expected to be an IntensityCursor. Otherwise cursor is null and
            // GetBounds throws a NullReferenceException.
            IntensityCursor cursor = e.Element.Object as IntensityCursor;
            Rectangle rect = cursor.GetBounds();
            // Bounds are shifted by the negative of the Graphics translation, so the rectangle
            // lines up with the translated drawing origin that handlers paint into. The casts
            // truncate, for example, an OffsetX of 10.7 moves the rectangle left by 10, not 11.
            using (var transform = e.Graphics.Transform)
            {
                rect.Offset(-(int)transform.OffsetX, -(int)transform.OffsetY);
            }
            BeforeDrawIntensityCursorEventArgs args =
                new BeforeDrawIntensityCursorEventArgs(cursor,
                rect, e.Graphics, e.Bounds, e.Cancel);
            this.OnBeforeDrawCursor(args);
            // Copying Cancel back lets a subscriber suppress drawing of this cursor.
            e.Cancel = args.Cancel;
        }

        /// <summary>
        /// (Protected, Virtual) Called after a plot area cursor is drawn.
        /// </summary>
        /// <param name="e">A <see cref="AfterDrawIntensityCursorEventArgs" /> that contains the event data.</param>
        protected virtual void OnAfterDrawCursor(AfterDrawIntensityCursorEventArgs e)
        {
            this.ThrowExceptionIfDisposed();
            AfterDrawIntensityCursorEventHandler h =
                this.Events[XYGraphManager.EventAfterDrawCursor] as AfterDrawIntensityCursorEventHandler;
            if (h != null)
                h(this, e);
        }

        /// <summary>
        /// Called after a plot area cursor is drawn.
        /// </summary>
        /// <param name="s">The object that fired the event.</param>
        /// <param name="e">A <see cref="ControlElementDrawEventArgs" /> that contains the event data.</param>
        private void OnAfterDrawCursor(object s, ControlElementDrawEventArgs e)
        {
            IntensityCursor cursor = e.Element.Object as IntensityCursor;
            Rectangle rect = cursor.GetBounds();
            // This is the same translation correction as in OnBeforeDrawCursor, so the before and
            // after handlers see the same rectangle for one draw.
            using (var transform = e.Graphics.Transform)
            {
                rect.Offset(-(int)transform.OffsetX, -(int)transform.OffsetY);
            }
            AfterDrawIntensityCursorEventArgs args =
                new AfterDrawIntensityCursorEventArgs(cursor,
                rect, e.Graphics, e.Bounds);
            this.OnAfterDrawCursor(args);
        }

        /// <summary>
        /// (Protected, Virtual) Called before a plot area cursor is moved.
        /// </summary>
        /// <param name="e">A <see cref="BeforeMoveIntensityCursorEventArgs" /> that contains the event data.</param>
        protected virtual void OnBeforeMoveCursor(BeforeMoveIntensityCursorEventArgs e)
        {
            this.ThrowExceptionIfDisposed();
            BeforeMoveIntensityCursorEventHandler h =
                this.Events[XYGraphManager.EventBeforeCursorMove] as
                BeforeMoveIntensityCursorEventHandler;
            if (h != null)
                h(this, e);
        }

        /// <summary>
        /// Called before a plot area cursor is moved.
        /// </summary>
        /// <param name="s">The object that fired the event.</param>
        /// <param name="e">A <see cref="ControlElementCursorMoveEventArgs" /> that contains the event data.</param>
        private void OnBeforeMoveCursor(object s, ControlElementCursorMoveEventArgs e)
        {
            BeforeMoveIntensityCursorEventArgs ea = new 
                BeforeMoveIntensityCursorEventArgs(
                e.Element.Object as IntensityCursor,
                 e.Plot != null ? e.Plot.Object as IntensityPlot : null,
                 e.XPosition, e.YPosition, e.Action, e.Cancel);
            this.OnBeforeMoveCursor(ea);
            // Subscribers can veto the move by setting Cancel, and the manager reads it back from
            // e.
            e.Cancel = ea.Cancel;
        }

        /// <summary>
        /// (Protected, Virtual) Called after a plot area cursor is moved.
        /// </summary>
        /// <param name="e">A <see cref="AfterMoveIntensityCursorEventArgs" /> that contains the event data.</param>
        protected virtual void OnAfterMoveCursor(AfterMoveIntensityCursorEventArgs e)
        {
            this.ThrowExceptionIfDisposed();
            AfterMoveIntensityCursorEventHandler h =
                this.Events[XYGraphManager.EventAfterCursorMove] as
                AfterMoveIntensityCursorEventHandler;
            if (h != null)
                h(this, e);
        }

        /// <summary>
        /// Called after a plot area cursor is moved.
        /// </summary>
        /// <param name="s">The object that fired the event.</param>
        /// <param name="e">A <see cref="ControlElementCursorMoveEventArgs" /> that contains the event data.</param>
        private void OnAfterMoveCursor(object s, ControlElementCursorMoveEventArgs e)
        {
            IntensityCursor cursor = e.Element.Object as IntensityCursor;
            // After a move, the position is read from the cursor itself rather than from the event
            // args, so subscribers see the position the cursor actually holds.
            OnAfterMoveCursor(new AfterMoveIntensityCursorEventArgs(cursor, cursor.XPosition,
                cursor.YPosition, e.Action));
        }

        /// <summary>
        /// (Protected, Virtual) Called after the collection of plot area cursors changes, which occurs when plot area cursors are added or removed.
        /// </summary>
        /// <param name="e">A <see cref="CollectionChangeEventArgs" /> that contains the event data.</param>
        protected virtual void OnCursorsChanged(CollectionChangeEventArgs e)
        {
            this.ThrowExceptionIfDisposed();
            this.RaiseCollectionChangeEvent(e, XYGraphManager.EventCursorsChanged);
        }

        /// <summary>
        /// Called after the collection of plot area cursors changes, which occurs when plot area cursors are added or removed.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">A <see cref="CollectionChangeEventArgs" /> that contains the event data.</param>
        private void OnCursorsChanged(object sender, CollectionChangeEventArgs e)
        {
            OnCursorsChanged(new CollectionChangeEventArgs(e.Action, 
                (e.Element as ControlElement).Object as IntensityCursor));
        }

        private static IntensityPlot GetIntensityPlotFromElement(ControlElement ce)
        {
            IntensityPlot ip = null;
            // ControlElement.Empty is the manager's "no element" value. It is treated like null so
            // that callers get null rather than a wrapper around nothing. A non-null element of
            // another type also yields null through the as cast.
            if (ce != null && ce != ControlElement.Empty)
                ip = ce.Object as IntensityPlot;
            return ip;
        }

        private static IntensityXAxis GetIntensityXAxisFromElement(ControlElement ce)
        {
            IntensityXAxis ixa = null;
            if (ce != null && ce != ControlElement.Empty)
                ixa = ce.Object as IntensityXAxis;
            return ixa;
        }

        private static IntensityYAxis GetIntensityYAxisFromElement(ControlElement ce)
        {
            IntensityYAxis iya = null;
            if (ce != null && ce != ControlElement.Empty)
                iya = ce.Object as IntensityYAxis;
            return iya;
        }

        private static ColorScale GetColorScaleFromElement(ControlElement ce)
        {
            ColorScale cs = null;
            if (ce != null && ce != ControlElement.Empty)
                cs = ce.Object as ColorScale;
            return cs;
        }

        private static IntensityCursor GetIntensityCursorFromElement(ControlElement ce)
        {
            IntensityCursor ic = null;
            if (ce != null && ce != ControlElement.Empty)
                ic = ce.Object as IntensityCursor;
            return ic;
        }

        private static IntensityAnnotation GetIntensityAnnotationFromElement(ControlElement ce)
        {
            IntensityAnnotation ia = null;
            if (ce != null && ce != ControlElement.Empty)
                ia = ce.Object as IntensityAnnotation;
            return ia;
        }

        /// <summary>
        /// Makes sure that a default x axis, y axis and color scale exist and that the plot collection
        /// holds at least <paramref name="firstEmptyPlotIndex"/> plots.
        /// </summary>
        /// <param name="firstEmptyPlotIndex">The number of plots the collection must hold.</param>
        private void InsertElementsSufficientlyAfter(int firstEmptyPlotIndex)
        {
            // Axes and the colour scale are created before plots because each new plot is bound to
            // index 0 of each of them. With an empty axis collection, those indexers would fail.
            this.InsertElementsSufficientlyAtXAxisCollection(1);
            this.InsertElementsSufficientlyAtYAxisCollection(1);
            this.InsertElementsSufficientlyAtColorScaleCollection(1);
            this.InsertElementsSufficientlyAtPlotCollection(firstEmptyPlotIndex);
        }
        
        /// <summary>
        /// Adds plots bound to the default axes and color scale until the plot collection holds
        /// <paramref name="firstEmptyPlotIndex"/> plots.
        /// </summary>
        /// <param name="firstEmptyPlotIndex">The number of plots the collection must hold.</param>
        private void InsertElementsSufficientlyAtPlotCollection(int firstEmptyPlotIndex)
        {
            // Nothing is added when the collection already has enough plots, so existing plots and
            // their bindings are kept. For example, a count of 0 with an argument of 1 adds one
            // plot, at index 0.
            if (firstEmptyPlotIndex > this.Plots.Count)
            {
                for (int i = this.Plots.Count; i < firstEmptyPlotIndex; i++)
                {
                    // New plots are always bound to the default x axis, y axis and colour scale.
                    // The caller never supplies the binding.
                    IntensityPlot plot = new IntensityPlot();
                    plot.XAxis = this.XAxes[DefaultXAxis];
                    plot.YAxis = this.YAxes[DefaultYAxis];
                    plot.ColorScale = this.ColorScales[DefaultColorScale];
                    this.Plots.Add(plot);
                }
            }
        }

        /// <summary>
        /// Adds x axes until the x axis collection holds <paramref name="firstEmptyPlotIndex"/> axes.
        /// </summary>
        /// <param name="firstEmptyPlotIndex">The number of x axes the collection must hold.</param>
        private void InsertElementsSufficientlyAtXAxisCollection(int firstEmptyPlotIndex)
        {
            // Missing axes are appended until Count reaches the argument. For example, a count of
            // 0 with an argument of 1 adds exactly one axis, and a count of 2 adds none.
            if (firstEmptyPlotIndex > this.XAxes.Count)
            {
                for (int i = this.XAxes.Count; i < firstEmptyPlotIndex; i++)
                {
                    IntensityXAxis xAxis = new IntensityXAxis();
                    this.XAxes.Add(xAxis);
                }
            }
        }

        /// <summary>
        /// Adds y axes until the y axis collection holds <paramref name="firstEmptyPlotIndex"/> axes.
        /// </summary>
        /// <param name="firstEmptyPlotIndex">The number of y axes the collection must hold.</param>
        private void InsertElementsSufficientlyAtYAxisCollection(int firstEmptyPlotIndex)
        {
            if (firstEmptyPlotIndex > this.YAxes.Count)
            {
                for (int i = this.YAxes.Count; i < firstEmptyPlotIndex; i++)
                {
                    IntensityYAxis yAxis = new IntensityYAxis();
                    this.YAxes.Add(yAxis);
                }
            }
        }

        /// <summary>
        /// Adds color scales until the color scale collection holds <paramref name="firstEmptyPlotIndex"/> scales.
        /// </summary>
        /// <param name="firstEmptyPlotIndex">The number of color scales the collection must hold.</param>
        private void InsertElementsSufficientlyAtColorScaleCollection(int firstEmptyPlotIndex)
        {
            // Colour scales are topped up to the requested count in the same way as the axes.
            if (firstEmptyPlotIndex > this.ColorScales.Count)
            {
                for (int i = this.ColorScales.Count; i < firstEmptyPlotIndex; i++)
                {
                    ColorScale colorScale = new ColorScale();
                    this.ColorScales.Add(colorScale);
                }
            }
        }

        /// <summary>
        /// Every default index is 0. The high-level Plot methods and the default bindings rely on
        /// this, so changing one value without the matching Insert... call leaves the indexer
        /// pointing past the collection.
        /// </summary>
        internal static int DefaultPlot
        {
            get { return 0; }
        }

        internal static int DefaultXAxis
        {
            get { return 0; }
        }

        internal static int DefaultYAxis
        {
            get { return 0; }
        }

        internal static int DefaultColorScale
        {
            get { return 0; }
        }

        #endregion;

        #region IntensityGraphToolTipHandler class
        /// <summary>
        /// This class turns plot area hover and move events into show and hide requests for the
        /// graph's ToolTipController.
        /// </summary>
        private class IntensityGraphToolTipHandler : ControlEventSourceBase
        {
            /// <summary>
            /// The reference is cleared in DisposeResources after the handlers are removed, so the
            /// handler no longer keeps the graph alive.
            /// </summary>
            private IntensityGraph m_graph; //Release this reference when this class is disposed

            public IntensityGraphToolTipHandler(IntensityGraph graph)
                : base(graph)
            {
                this.m_graph = graph;               
                // Hover shows a tool tip and move hides it, so a tip appears only after the
                // pointer rests and vanishes as soon as it moves.
                this.m_graph.PlotAreaMouseHover += new EventHandler(this.OnPlotAreaMouseHover);
                this.m_graph.PlotAreaMouseMove += new MouseEventHandler(this.OnPlotAreaMouseMove);
            }

            protected override void DisposeResources(bool disposing)
            {
                if (disposing)
                {
                    lock (this)
                    {
                        // The IsDisposed check under the lock keeps a repeated dispose from
                        // unsubscribing on a graph reference that is already null.
                        if (!this.IsDisposed())
                        { 
                            this.m_graph.PlotAreaMouseHover -= new EventHandler(this.OnPlotAreaMouseHover);
                            this.m_graph.PlotAreaMouseMove -= new
                            MouseEventHandler(this.OnPlotAreaMouseMove);
                            this.m_graph = null;
                        }
                    }
                }
                base.DisposeResources(disposing);
            }

            private void ShowPlotToolTip(IntensityPlot plot, Point mouseLocation, 
                double xData, double yData, double zData)
            {
                // Plots with ToolTipsEnabled turned off, and a missing plot, show nothing. No hide
                // request is sent either.
                if (plot != null && plot.ToolTipsEnabled)
                {
                    string toolTip = plot.FormatDataToolTip(xData, yData, zData);
                    this.RaiseRequest(ToolTipRequestEventArgs.Show(toolTip, mouseLocation));
                }
            }

            private void OnPlotAreaMouseHover(object sender, EventArgs e)
            {
                // Control.MousePosition is in screen coordinates, and hit-testing needs client
                // coordinates, so it is converted first.
                Point mouseLocation = m_graph.PointToClient(Control.MousePosition);
                double valueX;
                double valueY;
                double valueZ;

                string description = string.Empty;
                IntensityGraphHitTestInfo info = this.m_graph.HitTest(mouseLocation.X, mouseLocation.Y);
                // Exact matches only: a hit that combines several flags matches neither case, and
                // no tip is shown. Other areas, such as axes or cursors, are ignored.
                switch (info)
                {
                    case IntensityGraphHitTestInfo.Plot:
                        IntensityPlot plot = this.m_graph.GetPlotAtForToolTip(mouseLocation.X,
                            mouseLocation.Y, out valueX, out valueY, out valueZ);
                        ShowPlotToolTip(plot, mouseLocation, valueX, valueY, valueZ);
                        break;
                    case IntensityGraphHitTestInfo.PlotAreaAnnotation:
                        IntensityAnnotation annotation = this.m_graph.GetAnnotationAt(mouseLocation.X,
                            mouseLocation.Y);
                        // Annotations whose ToolTipMode is None show nothing, so FormatToolTip is
                        // reached only for the other modes.
                        if (annotation != null && 
                            annotation.ToolTipMode != AnnotationToolTipMode.None)
                        {
                            description = FormatToolTip(annotation);
                            this.RaiseRequest(ToolTipRequestEventArgs.Show(description, mouseLocation));
                        }
                        break;
                }
            }

            private static string FormatToolTip(IntensityAnnotation annotation)
            {
                string description = string.Empty;
                switch (annotation.ToolTipMode)
                {
                    case AnnotationToolTipMode.None:
                        break;
                    case AnnotationToolTipMode.AutomaticToolTip:
                        // Automatic tips use the data position of a point annotation, or the x and
                        // y ranges of a range annotation. Any other annotation subtype falls
                        // through with an empty string.
                        IntensityPointAnnotation point = annotation as IntensityPointAnnotation;
                        if (point != null)
                        {
                            description = point.FormatDataToolTip(point.XPosition, 
                                point.YPosition);
                            break;
                        }
                        IntensityRangeAnnotation range = annotation as IntensityRangeAnnotation;
                        if (range != null)
                        {
                            description = range.FormatDataToolTip(range.XRange,
                                range.YRange);
                            break;
                        }
                        break;
                    case AnnotationToolTipMode.Caption:
                        description = annotation.Caption;
                        break;
                    case AnnotationToolTipMode.ManualToolTip:
                        description = annotation.ToolTip;
                        break;
                    // A ToolTipMode value outside the defined enum members throws
                    // InvalidEnumArgumentException instead of showing an empty tip.
                    default:
                        throw ExceptionBuilder.InvalidEnumArgument("value", (int)
                            annotation.ToolTipMode,
                            typeof(AnnotationToolTipMode));
                }
                return description;
            }

            private void OnPlotAreaMouseMove(object sender, MouseEventArgs e)
            {
                // Every move inside the plot area sends a hide request, even when no tip is
                // visible.
                this.RaiseRequest(ToolTipRequestEventArgs.Hide());
            }
        }
        #endregion
 
    }
}
