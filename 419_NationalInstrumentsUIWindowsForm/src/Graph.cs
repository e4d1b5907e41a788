using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using NationalInstruments.Restricted;
using NationalInstruments.UI.WindowsForms.Internal;


namespace NationalInstruments.UI.WindowsForms
{
	/// <summary>
	/// Represents a Graph control displaying <see cref="IGraphPlot">graph plots</see>.
	/// </summary>
	public abstract class Graph : ControlBase, IGraph
	{
		/// <summary>
		/// Provides a smarter derived method for Plots collection
		/// </summary>
		/// <returns>An IList representing the Plots collection</returns>
		protected IList GetPlotCollection()
		{
			// Callers outside the assembly reach the overridable internal method through this
			// protected entry point.
			return GetPlotCollectionInternal();
		}
		
		/// <summary>
		/// Internal version of <see cref="GetPlotCollection"/>.
		/// </summary>
		internal virtual IList GetPlotCollectionInternal()
		{
			ThrowExceptionIfDisposed();
		
			// The base implementation checks for disposal and then returns null. Derived graphs
			// override this to supply their actual plot collection.
			return null;
		}

		#region Constructors

		/// <summary>
		/// Initializes a new instance of this class with default settings.
		/// </summary>
		protected Graph()
		{
			// Each property key is wired to its On...Changed method. When the manager reports a
			// change to that property, the matching public event is raised. The keys used here
			// must match the ones passed to RemoveHandler in Dispose.
			PropertyChangedEvents.AddHandler(GraphManager.PropertyPlotAreaBorder, new PropertyChangedNotificationHandler(OnPlotAreaBorderChanged));
			PropertyChangedEvents.AddHandler(GraphManager.PropertyPlotAreaColor, new PropertyChangedNotificationHandler(OnPlotAreaColorChanged));
			PropertyChangedEvents.AddHandler(GraphManager.PropertyPlotAreaImage, new PropertyChangedNotificationHandler(OnPlotAreaImageChanged));
			PropertyChangedEvents.AddHandler(GraphManager.PropertyPlotAreaImageAlignment, new PropertyChangedNotificationHandler(OnPlotAreaImageAlignmentChanged));

			PropertyChangedEvents.AddHandler(GraphManager.PropertyInteractionMode, new PropertyChangedNotificationHandler(OnInteractionModeChanged));
			PropertyChangedEvents.AddHandler(GraphManager.PropertyInteractionModeDefault, new PropertyChangedNotificationHandler(OnInteractionModeDefaultChanged));
			PropertyChangedEvents.AddHandler(GraphManager.PropertySelectionStyle, new PropertyChangedNotificationHandler(OnSelectionStyleChanged));
			PropertyChangedEvents.AddHandler(GraphManager.PropertySelectionColor, new PropertyChangedNotificationHandler(OnSelectionColorChanged));
			PropertyChangedEvents.AddHandler(GraphManager.PropertyZoomFactor, new PropertyChangedNotificationHandler(OnZoomFactorChanged));
			PropertyChangedEvents.AddHandler(GraphManager.PropertyZoomAnimation, new PropertyChangedNotificationHandler(OnZoomAnimationChanged));

			PropertyChangedEvents.AddHandler(GraphManager.PropertyPlotAreaBounds, new PropertyChangedNotificationHandler(OnPlotAreaBoundsChanged));

			// Manager events are forwarded through the private handlers in the Event Forwarders
			// region. Each one subscribed here is paired with a removal in Dispose.
			GraphManager.InteractionHistoryCountChanged += GraphManager_InteractionHistoryCountChanged;
			GraphManager.PlotsChanged += GraphManager_PlotsChanged;
			GraphManager.PlotAreaMouseHover += GraphManager_PlotAreaMouseHover;
			GraphManager.PlotAreaMouseDown += GraphManager_PlotAreaMouseDown;
			GraphManager.PlotAreaMouseMove += GraphManager_PlotAreaMouseMove;
			GraphManager.PlotAreaMouseUp += GraphManager_PlotAreaMouseUp;
			GraphManager.PlotAreaMouseWheel += GraphManager_PlotAreaMouseWheel;
			GraphManager.BeforeDrawPlotArea += GraphManager_BeforeDrawPlotArea;
			GraphManager.AfterDrawPlotArea += GraphManager_AfterDrawPlotArea;
			GraphManager.Zoom += GraphManager_Zoom;
			GraphManager.Pan += GraphManager_Pan;
			GraphManager.ZoomPanUndone += GraphManager_ZoomPanUndone;
			GraphManager.ZoomPanReset += GraphManager_ZoomPanReset;
		}

		#endregion

		private GraphManager GraphManager
		{
			// The cast uses "as", so this is null whenever Manager is not a GraphManager, and
			// every member that dereferences it depends on that.
			get { return Manager as GraphManager; }
		}

		#region Default Settings

		/// <summary>
		/// Provides the default size for the control.
		/// </summary>
		protected override Size DefaultSize
		{
			get
			{
				ThrowExceptionIfDisposed();
				// The default size comes from the manager rather than a fixed value in this class.
				return GraphManager.DefaultGraphSize;
			}
		}

		#endregion

		/// <summary>
		/// Gets the viewable boundaries of the plot area.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Rectangle PlotAreaBounds
		{
			get
			{
				ThrowExceptionIfDisposed();
				// This is read from the manager on every access and has no setter, so it changes
				// only through layout in the manager.
				return GraphManager.PlotAreaBounds;
			}
		}

		/// <summary>
		/// Returns or sets the border that surrounds the plot area.
		/// </summary>
		[Category("Appearance")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Description("The border style of the plot area.")]
		public Border PlotAreaBorder
		{
			get
			{
				ThrowExceptionIfDisposed();
				return GraphManager.PlotAreaBorder;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// A null border is rejected, while PlotAreaImage below accepts null.
				if(value == null)
					throw ExceptionBuilderBase.ArgumentNull("value");
				GraphManager.PlotAreaBorder = value;
			}
		}

		/// <summary>
		/// The designer finds the ShouldSerialize and Reset methods by name through reflection, so
		/// they work while private. Renaming the property requires renaming the pair to match.
		/// </summary>
		private bool ShouldSerializePlotAreaBorder()
		{
			return GraphManager.ShouldSerializeValue(GraphManager.PropertyPlotAreaBorder);
		}

		private void ResetPlotAreaBorder()
		{
			GraphManager.ResetValue(GraphManager.PropertyPlotAreaBorder);
		}

		/// <summary>
		/// Returns or sets the color of the plot area.
		/// </summary>
		[Category("Appearance")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Description("The color of the plot area of the graph.")]
		public Color PlotAreaColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return GraphManager.PlotAreaColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				GraphManager.PlotAreaColor = value;
			}
		}

		private bool ShouldSerializePlotAreaColor()
		{
			return GraphManager.ShouldSerializeValue(GraphManager.PropertyPlotAreaColor);
		}

		private void ResetPlotAreaColor()
		{
			GraphManager.ResetValue(GraphManager.PropertyPlotAreaColor);
		}
		
		/// <summary>
		/// Returns or sets the image displayed in the background of the plot area.
		/// </summary>
		[Category("Appearance")]
		[Description("The image that is displayed in the plot area of the graph.")]
		public Image PlotAreaImage
		{
			get
			{
				ThrowExceptionIfDisposed();
				return GraphManager.PlotAreaImage;
			}
			set
			{
				ThrowExceptionIfDisposed();
				GraphManager.PlotAreaImage = value;
			}
		}

		private bool ShouldSerializePlotAreaImage()
		{
			return GraphManager.ShouldSerializeValue(GraphManager.PropertyPlotAreaImage);
		}

		private void ResetPlotAreaImage()
		{
			GraphManager.ResetValue(GraphManager.PropertyPlotAreaImage);
		}

		/// <summary>
		/// Returns or sets the alignment of the image displayed in the plot area.
		/// </summary>
		[Category("Appearance")]
		[Editor("NationalInstruments.UI.Internal.Design.ImageAlignmentEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Description("The alignment of the image that is displayed in the plot area of the graph.")]
		public ImageAlignment PlotAreaImageAlignment
		{
			get
			{
				ThrowExceptionIfDisposed();
				return GraphManager.PlotAreaImageAlignment;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Only named ImageAlignment members are accepted. A cast integer that is not a
				// defined member throws.
				if(!Enum.IsDefined(typeof(ImageAlignment), value))
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(ImageAlignment)); 
				GraphManager.PlotAreaImageAlignment = value;
			}
		}

		private bool ShouldSerializePlotAreaImageAlignment()
		{
			return GraphManager.ShouldSerializeValue(GraphManager.PropertyPlotAreaImageAlignment);
		}

		private void ResetPlotAreaImageAlignment()
		{
			GraphManager.ResetValue(GraphManager.PropertyPlotAreaImageAlignment);
		}

		/// <summary>
		/// Returns or sets the user interaction supported by the graph.
		/// </summary>
		[Category("Behavior")]
		[Description("The user interactions that are supported by the graph.")]
		public GraphInteractionModes InteractionMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return GraphManager.InteractionMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				GraphManager.InteractionMode = value;
			}
		}

		private bool ShouldSerializeInteractionMode()
		{
			return GraphManager.ShouldSerializeValue(GraphManager.PropertyInteractionMode);
		}

		private void ResetInteractionMode()
		{
			GraphManager.ResetValue(GraphManager.PropertyInteractionMode);
		}
		/// <summary>
		/// Returns or sets the default user interaction supported by the graph.
		/// </summary>
		[Category("Behavior")]
		[Description("The user interaction that is enabled on the graph by default.")]
		public GraphDefaultInteractionMode InteractionModeDefault
		{
			get
			{
				ThrowExceptionIfDisposed();
				return GraphManager.InteractionModeDefault;
			}
			set
			{
				// The enum value is checked before disposal here, so an undefined value throws the
				// enum exception even on a disposed control. The other setters check disposal
				// first.
				if(!Enum.IsDefined(typeof(GraphDefaultInteractionMode), value))
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(GraphDefaultInteractionMode)); 
				ThrowExceptionIfDisposed();
				GraphManager.InteractionModeDefault = value;
			}
		}

		private bool ShouldSerializeInteractionModeDefault()
		{
			return GraphManager.ShouldSerializeValue(GraphManager.PropertyInteractionModeDefault);
		}

		private void ResetInteractionModeDefault()
		{
			GraphManager.ResetValue(GraphManager.PropertyInteractionModeDefault);
		}	
		
		/// <summary>
		/// Returns or sets the style with which a selection in the graph is drawn.
		/// </summary>
		[Category("Appearance")]
		[Editor("NationalInstruments.UI.Internal.Design.WindowsForms.GraphSelectionStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Description("The style with which a selection is drawn in the graph.")]
		public SelectionStyle SelectionStyle
		{
			get
			{
				ThrowExceptionIfDisposed();
				return GraphManager.SelectionStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();
				GraphManager.SelectionStyle = value;
			}
		}

		private bool ShouldSerializeSelectionStyle()
		{
			return GraphManager.ShouldSerializeValue(GraphManager.PropertySelectionStyle);
		}

		private void ResetSelectionStyle()
		{
			GraphManager.ResetValue(GraphManager.PropertySelectionStyle);
		}		
		
		
		/// <summary>
		/// Returns or sets the color of a selection in the graph.
		/// </summary>
		[Category("Appearance")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Description("The color of a selection in the graph.")]
		public Color SelectionColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return GraphManager.SelectionColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				GraphManager.SelectionColor = value;
			}
		}

		private bool ShouldSerializeSelectionColor()
		{
			return GraphManager.ShouldSerializeValue(GraphManager.PropertySelectionColor);
		}

		private void ResetSelectionColor()
		{
			GraphManager.ResetValue(GraphManager.PropertySelectionColor);
		}	
		
		/// <summary>
		/// Returns or sets the factor used to zoom around a point when zooming interactively.
		/// </summary>
		[Category("Behavior")]
		[Description("The factor to use to zoom around a point when zooming interactively.")]
		public float ZoomFactor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return GraphManager.ZoomFactor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Zero and negative factors are rejected first. NaN slips past this test because
				// any comparison with NaN is false, so the next check catches it.
				if(value <= 0)
					throw ExceptionBuilderBase.ArgumentOutOfRange("value");
				// Infinity is rejected separately because positive infinity is greater than 0 and
				// so passes the previous check. Only finite positive factors, such as 2.0 or 0.5,
				// reach the manager.
				if(float.IsNaN(value) || float.IsNegativeInfinity(value) || float.IsPositiveInfinity(value))
					throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
				GraphManager.ZoomFactor = value;
			}
		}

		private bool ShouldSerializeZoomFactor()
		{
			return GraphManager.ShouldSerializeValue(GraphManager.PropertyZoomFactor);
		}

		private void ResetZoomFactor()
		{
			GraphManager.ResetValue(GraphManager.PropertyZoomFactor);
		}  	
		
		/// <summary>
		/// Gets a value indicating the number of items on the interaction stack.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Gets a value indicating the number of items on the interaction stack.")]
		public int InteractionHistoryCount
		{
			get
			{
				ThrowExceptionIfDisposed();
				return GraphManager.InteractionHistoryCount;
			}
		}	
			
		/// <summary>
		/// Returns or sets a value indicating whether an animation of a zoom is drawn when zooming interactively.
		/// </summary>
		[Category("Behavior")]
		[Description("Determines whether an animation is drawn when zooming interactively.")]
		public bool ZoomAnimation
		{
			get
			{
				ThrowExceptionIfDisposed();
				return GraphManager.ZoomAnimation;
			}
			set
			{
				ThrowExceptionIfDisposed();
				GraphManager.ZoomAnimation = value;
			}
		}

		private bool ShouldSerializeZoomAnimation()
		{
			return GraphManager.ShouldSerializeValue(GraphManager.PropertyZoomAnimation);
		}

		private void ResetZoomAnimation()
		{
			GraphManager.ResetValue(GraphManager.PropertyZoomAnimation);
		}
		/// <summary>
		/// The mouse cursors used for different interactions with the graph controls.
		/// </summary>
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("The mouse cursors used for different interactions with the graph controls.")]
		public GraphInteractionMouseCursors InteractionMouseCursors
		{
			get
			{
				ThrowExceptionIfDisposed();
				// No setter exists; the designer serialises the cursor settings as content of this
				// existing object.
				return GraphManager.InteractionMouseCursors;
			}
		}

		#region IControl Members

		/// <summary>
		/// Releases the unmanaged resources used by the Graph control and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">
		/// <b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Detaching runs under a lock on this control, and only while the control is not
				// yet disposed. Repeated Dispose calls therefore detach handlers only once.
				lock(this)
				{
					if(!IsDisposed)
					{
						// Mark the manager as disposing before any handler is detached, so the
						// manager knows the control is going away while the teardown below runs.
						GraphManager.IsControlDisposing = true;
						GraphManager.ZoomPanReset -= GraphManager_ZoomPanReset;
						GraphManager.ZoomPanUndone -= GraphManager_ZoomPanUndone;
						GraphManager.Pan -= GraphManager_Pan;
						GraphManager.Zoom -= GraphManager_Zoom;
						GraphManager.AfterDrawPlotArea -= GraphManager_AfterDrawPlotArea;
						GraphManager.BeforeDrawPlotArea -= GraphManager_BeforeDrawPlotArea;
						GraphManager.PlotAreaMouseWheel -= GraphManager_PlotAreaMouseWheel;
						GraphManager.PlotAreaMouseUp -= GraphManager_PlotAreaMouseUp;
						GraphManager.PlotAreaMouseMove -= GraphManager_PlotAreaMouseMove;
						GraphManager.PlotAreaMouseDown -= GraphManager_PlotAreaMouseDown;
						GraphManager.PlotAreaMouseHover -= GraphManager_PlotAreaMouseHover;
						GraphManager.PlotsChanged -= GraphManager_PlotsChanged;
						GraphManager.InteractionHistoryCountChanged -= GraphManager_InteractionHistoryCountChanged;

						// Each removal creates a new delegate over the same target and method.
						// That delegate compares equal to the one added in the constructor, so the
						// original registration is found and removed.
						PropertyChangedEvents.RemoveHandler(GraphManager.PropertyPlotAreaBounds, new PropertyChangedNotificationHandler(OnPlotAreaBoundsChanged));

						PropertyChangedEvents.RemoveHandler(GraphManager.PropertyZoomAnimation, new PropertyChangedNotificationHandler(OnZoomAnimationChanged));
						PropertyChangedEvents.RemoveHandler(GraphManager.PropertyZoomFactor, new PropertyChangedNotificationHandler(OnZoomFactorChanged));
						PropertyChangedEvents.RemoveHandler(GraphManager.PropertySelectionColor, new PropertyChangedNotificationHandler(OnSelectionColorChanged));
						PropertyChangedEvents.RemoveHandler(GraphManager.PropertySelectionStyle, new PropertyChangedNotificationHandler(OnSelectionStyleChanged));
						PropertyChangedEvents.RemoveHandler(GraphManager.PropertyInteractionModeDefault, new PropertyChangedNotificationHandler(OnInteractionModeDefaultChanged));
						PropertyChangedEvents.RemoveHandler(GraphManager.PropertyInteractionMode, new PropertyChangedNotificationHandler(OnInteractionModeChanged));

						PropertyChangedEvents.RemoveHandler(GraphManager.PropertyPlotAreaImageAlignment, new PropertyChangedNotificationHandler(OnPlotAreaImageAlignmentChanged));
						PropertyChangedEvents.RemoveHandler(GraphManager.PropertyPlotAreaImage, new PropertyChangedNotificationHandler(OnPlotAreaImageChanged));
						PropertyChangedEvents.RemoveHandler(GraphManager.PropertyPlotAreaColor, new PropertyChangedNotificationHandler(OnPlotAreaColorChanged));
						PropertyChangedEvents.RemoveHandler(GraphManager.PropertyPlotAreaBorder, new PropertyChangedNotificationHandler(OnPlotAreaBorderChanged));
					}
				}
			}
			// The base class is always disposed, whether disposing is true or false and whether or
			// not the handlers were detached above.
			base.Dispose(disposing);
		}

		#endregion

		/// <summary>
		/// Returns an string representation for this object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			ThrowExceptionIfDisposed();
			// Only the runtime type name is returned, so derived graphs report their own class
			// name.
			return GetType().Name;
		}
		
		#region IGraph Members
		/// <summary>
		/// The interface member delegates to the protected method, so an override of the internal
		/// method also serves IGraph callers.
		/// </summary>
		IList IGraph.GetPlotCollection()
		{
			return GetPlotCollection();
		}
		#endregion
	
		#region Methods

		/// <inheritdoc/>
		internal override ControlBaseManager CreateManager()
		{
			// The manager talks back to this control through the broker wrapped around it.
			return new GraphManager(new WindowsFormsControlBroker(this));
		}

		/// <summary>
		/// Clears all data displayed on the graph.
		/// </summary>
		public void ClearData()
		{
			ThrowExceptionIfDisposed();
			GraphManager.ClearData();
		}

		/// <summary>
		/// Converts point from pixels to virtual coordinates.
		/// </summary>
		/// <param name="point">Specifies the point in pixels to convert into virtual coordinates.</param>
		/// <returns>The virtual coordinates of the point.</returns>
		public PointF PointToVirtual(Point point)
		{
			ThrowExceptionIfDisposed();
			return GraphManager.PointToVirtual(point);
		}

		/// <summary>
		/// Converts point from virtual to pixel coordinates.
		/// </summary>
		/// <param name="virtualPoint">Specifies the point in virtual coordinates to convert into pixels.</param>
		/// <returns>The pixel coordinates of the point.</returns>
		public Point VirtualToPoint(PointF virtualPoint)
		{
			ThrowExceptionIfDisposed();
			return GraphManager.VirtualToPoint(virtualPoint);
		}

		/// <summary>
		/// Converts rectangle from pixels to virtual coordinates.
		/// </summary>
		/// <param name="rectangle">Specifies the rectangle in pixels to convert into virtual coordinates.</param>
		/// <returns>The virtual coordinates of the rectangle.</returns>
		public RectangleF RectangleToVirtual(Rectangle rectangle)
		{
			ThrowExceptionIfDisposed();
			return GraphManager.RectangleToVirtual(rectangle);
		}
		
		/// <summary>
		/// Converts a rectangle from pixels to virtual coordinates.
		/// </summary>
		/// <param name="rectangle">Specifies the rectangle in pixels to convert into virtual coordinates.</param>
		/// <returns>The virtual coordinates of the rectangle.</returns>
		public RectangleF RectangleToVirtual(RectangleF rectangle)
		{
			ThrowExceptionIfDisposed();
			return GraphManager.RectangleToVirtual(rectangle);
		}

		/// <summary>
		/// Converts rectangle from virtual to pixel coordinates.
		/// </summary>
		/// <param name="virtualRectangle">Specifies the rectangle in virtual coordinates to convert into pixels.</param>
		/// <returns>The pixel coordinates of the rectangle.</returns>
		public Rectangle VirtualToRectangle(RectangleF virtualRectangle)
		{
			ThrowExceptionIfDisposed();
			return GraphManager.VirtualToRectangle(virtualRectangle);
		}

		/// <summary>
		/// Zooms the virtual axes by the specified factor around the center of the plot area.
		/// </summary>
		/// <param name="zoomFactor">Specifies the factor by which to zoom the axes.</param>
		public void ZoomAroundPoint(float zoomFactor)
		{
			ThrowExceptionIfDisposed();
			// Same rule as the ZoomFactor setter: the factor must be finite and greater than 0, so
			// 0, -1, NaN and infinities all throw.
			if(zoomFactor <= 0)
				throw ExceptionBuilderBase.ArgumentOutOfRange("zoomFactor");
			if(float.IsNaN(zoomFactor) || float.IsNegativeInfinity(zoomFactor) || float.IsPositiveInfinity(zoomFactor))
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("zoomFactor");
			GraphManager.ZoomAroundPoint(zoomFactor);
		}

		/// <summary>
		/// Zooms the virtual axes by the specified factor around the supplied point.
		/// </summary>
		/// <param name="zoomFactor">Specifies the factor by which to zoom the axes.</param>
		/// <param name="virtualX">Specifies the x-coordinate of point (the x-axis point).</param>
		/// <param name="virtualY">Specifies the y-coordinate of point (the y-axis point).</param>
		public void ZoomAroundPoint(float zoomFactor, float virtualX, float virtualY)
		{
			ThrowExceptionIfDisposed();
			if(zoomFactor <= 0)
				throw ExceptionBuilderBase.ArgumentOutOfRange("zoomFactor");
			if(float.IsNaN(zoomFactor) || float.IsNegativeInfinity(zoomFactor) || float.IsPositiveInfinity(zoomFactor))
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("zoomFactor");
			// The zoom centre must also be finite; NaN or infinite coordinates are rejected before
			// the manager sees them.
			if(float.IsNaN(virtualX) || float.IsNegativeInfinity(virtualX) || float.IsPositiveInfinity(virtualX))
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("virtualX");
			if(float.IsNaN(virtualY) || float.IsNegativeInfinity(virtualY) || float.IsPositiveInfinity(virtualY))
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("virtualY");
			GraphManager.ZoomAroundPoint(zoomFactor,virtualX,virtualY);
		}

		/// <summary>
		/// Zooms the virtual axes by the specified factor around the supplied PointF.
		/// </summary>
		/// <param name="zoomFactor">Specifies the factor by which to zoom the axes.</param>
		/// <param name="virtualPoint">Specifies the point around which to zoom the axes.</param>
		public void ZoomAroundPoint(float zoomFactor, PointF virtualPoint)
		{
			ThrowExceptionIfDisposed();
			if(zoomFactor <= 0)
				throw ExceptionBuilderBase.ArgumentOutOfRange("zoomFactor");
			if(float.IsNaN(zoomFactor) || float.IsNegativeInfinity(zoomFactor) || float.IsPositiveInfinity(zoomFactor))
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("zoomFactor");
			// Only the factor is validated here; the point's coordinates are passed to the manager
			// as given.
			GraphManager.ZoomAroundPoint(zoomFactor,virtualPoint);
		}

		/// <summary>
		/// Zooms the virtual axes to display a rectangular region.
		/// </summary>
		/// <param name="virtualX">
		/// Specifies the minimum x-coordinate of the bounding rectangle that is transformed into plot area bounds.
		/// </param>
		/// <param name="virtualY">
		/// Specifies the minimum y-coordinate of the bounding rectangle that is transformed into plot area bounds.
		/// </param>
		/// <param name="virtualWidth">
		/// Specifies the width in virtual units of the rectangle that is transformed into plot area width pixels.
		/// </param>
		/// <param name="virtualHeight">
		/// Specifies the height in virtual units of the rectangle that is transformed into plot area height pixels.
		/// </param>
		public void ZoomXY(float virtualX, float virtualY, float virtualWidth, float virtualHeight)
		{
			ThrowExceptionIfDisposed();
			// All four values must be finite. Zero or negative widths and heights are not rejected
			// here and are passed on as given.
			if(float.IsNaN(virtualX) || float.IsNegativeInfinity(virtualX) || float.IsPositiveInfinity(virtualX))
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("virtualX");
			if(float.IsNaN(virtualY) || float.IsNegativeInfinity(virtualY) || float.IsPositiveInfinity(virtualY))
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("virtualY");
			if(float.IsNaN(virtualWidth) || float.IsNegativeInfinity(virtualWidth) || float.IsPositiveInfinity(virtualWidth))
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("virtualWidth");
			if(float.IsNaN(virtualHeight) || float.IsNegativeInfinity(virtualHeight) || float.IsPositiveInfinity(virtualHeight))
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("virtualHeight");
			GraphManager.ZoomXY(virtualX, virtualY, virtualWidth, virtualHeight);
		}

		/// <summary>
		/// Zooms the virtual axes to display a rectangular region.
		/// </summary>
		/// <param name="virtualRectangle">
		/// Specifies the bounding rectangle that is transformed into plot area bounds.
		/// </param>
		public void ZoomXY(RectangleF virtualRectangle)
		{
			ThrowExceptionIfDisposed();
			// The rectangle is passed to the manager without the finiteness checks that the
			// four-value overload applies.
			GraphManager.ZoomXY(virtualRectangle);
		}

		/// <summary>
		/// Pans the virtual axes horizontally and vertically by the specified percentage of the 
		/// current virtual visible range.
		/// </summary>
		/// <param name="xFactor">
		/// Specifies the percentage by which to pan the x-axis. Negative percentages result in panning left.
		/// </param>
		/// <param name="yFactor">
		/// Specifies the percentage by which to pan the y-axis. Negative percentages result in panning down.
		/// </param>
		public void PanXY(float xFactor, float yFactor)
		{
			ThrowExceptionIfDisposed();
			// A pan factor may be negative or zero; only NaN and infinities are rejected.
			if(float.IsNaN(xFactor) || float.IsNegativeInfinity(xFactor) || float.IsPositiveInfinity(xFactor))
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("xFactor");
			if(float.IsNaN(yFactor) || float.IsNegativeInfinity(yFactor) || float.IsPositiveInfinity(yFactor))
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("yFactor");
			GraphManager.PanXY(xFactor, yFactor);
		}
		
		/// <summary>
		/// Performs an undo of the last zoom or pan interaction with the graph's 
		/// horizontal and vertical axes.
		/// </summary>
		public void UndoZoomPan()
		{
			ThrowExceptionIfDisposed();
			GraphManager.UndoZoomPan();
		}

		/// <summary>
		/// Resets the horizontal and vertical axes after all zoom and pan interactions.
		/// </summary>
		public void ResetZoomPan()
		{
			ThrowExceptionIfDisposed();
			GraphManager.ResetZoomPan();
		}

		/// <summary>
		/// Suggests drawing the plot area image with the supplied <see cref="ComponentDrawArgs"/>.
		/// </summary>
		/// <param name="args">
		/// The object containing necessary information for drawing, including 
		/// the graphics, the drawing quality, the clipping bounds, etc.
		/// </param>
		public void DrawPlotAreaImage(ComponentDrawArgs args)
		{
			ThrowExceptionIfDisposed();
			if(args == null)
				throw ExceptionBuilderBase.ArgumentNull("args");
				
			// The public draw args are wrapped in the internal args type that the manager's
			// drawing methods accept.
			GraphManager.DrawPlotAreaImage(new ComponentDrawArgsInternal(args));
		}
		
		/// <summary>
		/// Suggests drawing the axes grid lines with the supplied <see cref="ComponentDrawArgs"/>.
		/// </summary>
		/// <param name="args">
		/// The object containing necessary information for drawing, including 
		/// the graphics, the drawing quality, the clipping bounds, etc.
		/// </param>
		public void DrawGridLines(ComponentDrawArgs args)
		{
			ThrowExceptionIfDisposed();
			if(args == null)
				throw ExceptionBuilderBase.ArgumentNull("args");
			GraphManager.DrawGridLines(new ComponentDrawArgsInternal(args));
		}
		
		/// <summary>
		/// Suggests drawing all the components in the plot area with the supplied <see cref="ComponentDrawArgs"/>.
		/// </summary>
		/// <param name="args">
		/// The object containing necessary information for drawing, including 
		/// the graphics, the drawing quality, the clipping bounds, etc.
		/// </param>
		public void DrawPlotAreaComponents(ComponentDrawArgs args)
		{
			ThrowExceptionIfDisposed();
			if(args == null)
				throw ExceptionBuilderBase.ArgumentNull("args");
			GraphManager.DrawPlotAreaComponents(new ComponentDrawArgsInternal(args));
		}
		
		#endregion
		
		#region Raising Property Changed Events

		/// <summary>
		/// Raises the <see cref="InteractionModeChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected virtual void OnInteractionModeChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, GraphManager.PropertyInteractionMode);
		}

		/// <summary>
		/// Raises the <see cref="InteractionModeDefaultChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected virtual void OnInteractionModeDefaultChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, GraphManager.PropertyInteractionModeDefault);
		}
		
		/// <summary>
		/// Raises the <see cref="SelectionStyleChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected virtual void OnSelectionStyleChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, GraphManager.PropertySelectionStyle);
		}
				
		/// <summary>
		/// Raises the <see cref="SelectionColorChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected virtual void OnSelectionColorChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, GraphManager.PropertySelectionColor);
		}
						
		/// <summary>
		/// Raises the <see cref="ZoomFactorChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected virtual void OnZoomFactorChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, GraphManager.PropertyZoomFactor);
		}
						
		/// <summary>
		/// Raises the <see cref="ZoomAnimationChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected virtual void OnZoomAnimationChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, GraphManager.PropertyZoomAnimation);
		}

		/// <summary>
		/// Raises the <see cref="PlotAreaBorderChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected virtual void OnPlotAreaBorderChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, GraphManager.PropertyPlotAreaBorder);
		}

		/// <summary>
		/// Raises the <see cref="PlotAreaColorChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected virtual void OnPlotAreaColorChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, GraphManager.PropertyPlotAreaColor);
		}
		
		/// <summary>
		/// Raises the <see cref="PlotAreaImageChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected virtual void OnPlotAreaImageChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, GraphManager.PropertyPlotAreaImage);
		}
		
		/// <summary>
		/// Raises the <see cref="PlotAreaImageAlignmentChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected virtual void OnPlotAreaImageAlignmentChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, GraphManager.PropertyPlotAreaImageAlignment);
		}
		
		/// <summary>
		/// Raises the <see cref="PlotAreaBoundsChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected virtual void OnPlotAreaBoundsChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, GraphManager.PropertyPlotAreaBounds);
		}
		
		#endregion
		
		#region Raising Events
		
		/// <summary>
		/// Raises the <see cref="PlotsChanged"/> event.
		/// </summary>
		/// <param name="e">Contains the event data.</param>
		protected virtual void OnPlotsChanged(CollectionChangeEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseCollectionChangeEvent(e, GraphManager.EventPlotsChanged);
		}
		
		/// <summary>
		/// Raises the <see cref="PlotAreaMouseDown"/> event.
		/// </summary>
		/// <param name="e">Contains the event data.</param>
		protected virtual void OnPlotAreaMouseDown(MouseEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseMouseEvent(e, GraphManager.EventPlotAreaMouseDown);
		}

		/// <summary>
		/// Raises the <see cref="PlotAreaMouseHover"/> event.
		/// </summary>
		/// <param name="e">Contains the event data.</param>
		protected virtual void OnPlotAreaMouseHover(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaisePlainEvent(e, GraphManager.EventPlotAreaMouseHover);
		}
		
		/// <summary>
		/// Raises the <see cref="PlotAreaMouseMove"/> event.
		/// </summary>
		/// <param name="e">Contains the event data.</param>
		protected virtual void OnPlotAreaMouseMove(MouseEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseMouseEvent(e, GraphManager.EventPlotAreaMouseMove);
		}
		
		/// <summary>
		/// Raises the <see cref="PlotAreaMouseUp"/> event.
		/// </summary>
		/// <param name="e">Contains the event data.</param>
		protected virtual void OnPlotAreaMouseUp(MouseEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseMouseEvent(e, GraphManager.EventPlotAreaMouseUp);
		}
		
		/// <summary>
		/// Raises the <see cref="PlotAreaMouseWheel"/> event.
		/// </summary>
		/// <param name="e">Contains the event data.</param>
		protected virtual void OnPlotAreaMouseWheel(MouseEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseMouseEvent(e, GraphManager.EventPlotAreaMouseWheel);
		}
		
		/// <summary>
		/// Raises the <see cref="BeforeDrawPlotArea"/> event.
		/// </summary>
		/// <param name="e">Contains the event data.</param>
		protected virtual void OnBeforeDrawPlotArea(BeforeDrawEventArgs e)
		{
			ThrowExceptionIfDisposed();
			// The draw events use their own delegate types, so the handler is read straight from
			// the Events list instead of through a shared raise helper.
			BeforeDrawEventHandler handler = Events[GraphManager.EventBeforeDrawPlotArea] as BeforeDrawEventHandler;
			if(handler != null)
				handler(this, e);
		}
		
		/// <summary>
		/// Raises the <see cref="AfterDrawPlotArea"/> event.
		/// </summary>
		/// <param name="e">Contains the event data.</param>
		protected virtual void OnAfterDrawPlotArea(AfterDrawEventArgs e)
		{
			ThrowExceptionIfDisposed();
			AfterDrawEventHandler handler = Events[GraphManager.EventAfterDrawPlotArea] as AfterDrawEventHandler;
			if(handler != null)
				handler(this, e);
		}


		/// <summary>
		/// Raises the <see cref="Pan"/> event.
		/// </summary>
		/// <param name="e">Contains the event data.</param> 		
		protected virtual void OnPan(ActionEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseActionEvent(e, GraphManager.EventPan);
		}
		
		/// <summary>
		/// Raises the <see cref="ZoomPanUndone"/> event.
		/// </summary>
		/// <param name="e">Contains the event data.</param> 	
		protected virtual void OnZoomPanUndone(ActionEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseActionEvent(e, GraphManager.EventZoomPanUndone);
		}
		
		/// <summary>
		/// Raises the <see cref="ZoomPanReset"/> event.
		/// </summary>
		/// <param name="e">Contains the event data.</param>
		protected virtual void OnZoomPanReset(ActionEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseActionEvent(e, GraphManager.EventZoomPanReset);
		}

		/// <summary>
		/// Raises the <see cref="InteractionHistoryCountChanged"/> event.
		/// </summary>
		/// <param name="e">Contains the event data.</param>
		protected virtual void OnInteractionHistoryCountChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaisePlainEvent(e, GraphManager.EventInteractionHistoryCountChanged);
		}
		
		/// <summary>
		/// Raises the <see cref="Zoom"/> event.
		/// </summary>
		/// <param name="e">Contains the event data.</param>
		protected virtual void OnZoom(ActionEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseActionEvent(e, GraphManager.EventZoom);
		}
		
		internal void RaiseActionEvent(ActionEventArgs args, object eventKey)
		{
			// If nothing is subscribed under the key, or the stored delegate is not an
			// ActionEventHandler, nothing is raised.
			ActionEventHandler handler = Events[eventKey] as ActionEventHandler;
		
			if(handler != null)
				handler(this, args);
		}
		
		#endregion
		
		#region Event Registration
		/// <summary>
		/// Occurs when the the interaction mode is changed.
		/// </summary>
		[Category("Property Changed")]
		[Description("Occurs when the interaction mode changes.")]
		public event EventHandler InteractionModeChanged
		{
			// Handlers are stored in Events under the property key itself. This is the same key
			// RaiseEvent is given in OnInteractionModeChanged, so the key used to add and the key
			// used to raise must stay identical.
			add{AddEventHandler(GraphManager.PropertyInteractionMode,value);}
			remove{RemoveEventHandler(GraphManager.PropertyInteractionMode,value);}
		}
		
		/// <summary>
		/// Occurs when the default interaction mode is changed.
		/// </summary>
		[Category("Property Changed")]
		[Description("Occurs when the default interaction mode changes.")]
		public event EventHandler InteractionModeDefaultChanged
		{
			add{AddEventHandler(GraphManager.PropertyInteractionModeDefault,value);}
			remove{RemoveEventHandler(GraphManager.PropertyInteractionModeDefault,value);}
		}
		
		/// <summary>
		/// Occurs when the selection style is changed.
		/// </summary>
		[Category("Property Changed")]
		[Description("Occurs when the selection style changes.")]
		public event EventHandler SelectionStyleChanged
		{
			add{AddEventHandler(GraphManager.PropertySelectionStyle,value);}
			remove{RemoveEventHandler(GraphManager.PropertySelectionStyle,value);}
		}
		
		/// <summary>
		/// Occurs when the selection color is changed.
		/// </summary>
		[Category("Property Changed")]
		[Description("Occurs when the selection color changes.")]
		public event EventHandler SelectionColorChanged
		{
			add{AddEventHandler(GraphManager.PropertySelectionColor,value);}
			remove{RemoveEventHandler(GraphManager.PropertySelectionColor,value);}
		}
		
		/// <summary>
		/// Occurs when the zoom factor is changed.
		/// </summary>
		[Category("Property Changed")]
		[Description("Occurs when the zoom factor changes.")]
		public event EventHandler ZoomFactorChanged
		{
			add{AddEventHandler(GraphManager.PropertyZoomFactor,value);}
			remove{RemoveEventHandler(GraphManager.PropertyZoomFactor,value);}
		}

		/// <summary>
		/// Occurs when the zoom animation is changed.
		/// </summary>
		[Category("Property Changed")]
		[Description("Occurs when zoom animation changes.")]
		public event EventHandler ZoomAnimationChanged
		{
			add{AddEventHandler(GraphManager.PropertyZoomAnimation,value);}
			remove{RemoveEventHandler(GraphManager.PropertyZoomAnimation,value);}
		}

		/// <summary>
		/// Occurs when the plot area color is changed.
		/// </summary>
		[Category("Property Changed")]
		[Description("Occurs when the plot area color changes.")]
		public event EventHandler PlotAreaColorChanged
		{
			add{AddEventHandler(GraphManager.PropertyPlotAreaColor,value);}
			remove{RemoveEventHandler(GraphManager.PropertyPlotAreaColor,value);}
		}
		
		/// <summary>
		/// Occurs when the plot area border is changed.
		/// </summary>
		[Category("Property Changed")]
		[Description("Occurs when the plot area border changes.")]
		public event EventHandler PlotAreaBorderChanged
		{
			add{AddEventHandler(GraphManager.PropertyPlotAreaBorder,value);}
			remove{RemoveEventHandler(GraphManager.PropertyPlotAreaBorder,value);}
		}

		/// <summary>
		/// Occurs when the plot area image is changed.
		/// </summary>
		[Category("Property Changed")]
		[Description("Occurs when the plot area image changes.")]
		public event EventHandler PlotAreaImageChanged
		{
			add{AddEventHandler(GraphManager.PropertyPlotAreaImage,value);}
			remove{RemoveEventHandler(GraphManager.PropertyPlotAreaImage,value);}
		}
		
		/// <summary>
		/// Occurs when the plot area image alignment is changed.
		/// </summary>
		[Category("Property Changed")]
		[Description("Occurs when the plot area image alignment changes.")]
		public event EventHandler PlotAreaImageAlignmentChanged
		{
			add{AddEventHandler(GraphManager.PropertyPlotAreaImageAlignment,value);}
			remove{RemoveEventHandler(GraphManager.PropertyPlotAreaImageAlignment,value);}
		}
		
		/// <summary>
		/// Occurs when the plot area bounds is changed.
		/// </summary>
		[Category("Property Changed")]
		[Description("Occurs when the plot area bounds changes.")]
		public event EventHandler PlotAreaBoundsChanged
		{
			add{AddEventHandler(GraphManager.PropertyPlotAreaBounds,value);}
			remove{RemoveEventHandler(GraphManager.PropertyPlotAreaBounds,value);}
		}

		/// <summary>
		/// Occurs when the content of the plots collection is changed.
		/// </summary>
		[Category("Behavior")]
		[Description("Occurs when the content of the plots collection changes.")]
		public event CollectionChangeEventHandler PlotsChanged
		{
			// The event is stored under the manager's event key, which OnPlotsChanged uses to
			// raise it.
			add{AddEventHandler(GraphManager.EventPlotsChanged, value);}
			remove{RemoveEventHandler(GraphManager.EventPlotsChanged, value);}
		}
		
		/// <summary>
		/// Occurs when a mouse button is pressed while the mouse pointer is over the plot area.
		/// </summary>
		[Category("Mouse")]
		[Description("Occurs when the mouse pointer is over the plot area and a mouse button is pressed.")]
		public event MouseEventHandler PlotAreaMouseDown
		{
			add{AddEventHandler(GraphManager.EventPlotAreaMouseDown,value);}
			remove
			{	
				// Removal runs under the same lock as Dispose, so it cannot interleave with the
				// teardown there.
				lock(this)
				{
					RemoveEventHandler(GraphManager.EventPlotAreaMouseDown,value);
				}
			}
		}

		/// <summary>
		/// Occurs when the mouse pointer is moved over the plot area.
		/// </summary>
		[Category("Mouse")]
		[Description("Occurs when the mouse pointer is moved over the plot area.")]
		public event MouseEventHandler PlotAreaMouseMove
		{
			add{AddEventHandler(GraphManager.EventPlotAreaMouseMove, value);}
			remove{RemoveEventHandler(GraphManager.EventPlotAreaMouseMove, value);}
		}
		
		/// <summary>
		/// Occurs when the mouse hovers over the plot area.
		/// </summary>
		[Category("Mouse")]
		[Description("Occurs when the mouse hovers over the plot area.")]
		public event EventHandler PlotAreaMouseHover
		{
			add{AddEventHandler(GraphManager.EventPlotAreaMouseHover, value);}
			remove{RemoveEventHandler(GraphManager.EventPlotAreaMouseHover, value);}
		}
		
		/// <summary>
		/// Occurs when a mouse button is released while the mouse pointer is over the plot area.
		/// </summary>
		[Category("Mouse")]
		[Description("Occurs when the mouse pointer is over the plot area and a mouse button is released.")]
		public event MouseEventHandler PlotAreaMouseUp
		{
			add{AddEventHandler(GraphManager.EventPlotAreaMouseUp, value);}
			remove{RemoveEventHandler(GraphManager.EventPlotAreaMouseUp, value);}
		}

		/// <summary>
		/// Occurs when the mouse wheel moves while the mouse pointer is on the plot area.
		/// </summary>
		[Category("Mouse")]
		[Description("Occurs when the mouse wheel moves while the mouse pointer is on the plot area.")]
		public event MouseEventHandler PlotAreaMouseWheel
		{
			add{AddEventHandler(GraphManager.EventPlotAreaMouseWheel, value);}
			remove{RemoveEventHandler(GraphManager.EventPlotAreaMouseWheel, value);}
		}
		
		/// <summary>
		/// Occurs before the plot area is drawn.
		/// </summary>
		[Category("Appearance")]
		[Description("Occurs before the plot area is drawn.")]
		public event BeforeDrawEventHandler BeforeDrawPlotArea
		{
			add{AddEventHandler(GraphManager.EventBeforeDrawPlotArea, value);}
			remove{RemoveEventHandler(GraphManager.EventBeforeDrawPlotArea, value);}
		}

		/// <summary>
		/// Occurs after the plot area is drawn.
		/// </summary>
		[Category("Appearance")]
		[Description("Occurs after the plot area is drawn.")]
		public event AfterDrawEventHandler AfterDrawPlotArea
		{
			add{AddEventHandler(GraphManager.EventAfterDrawPlotArea, value);}
			remove{RemoveEventHandler(GraphManager.EventAfterDrawPlotArea, value);}
		}
		
		/// <summary>
		/// Occurs when the graph is zoomed.
		/// </summary>
		[Category("Action")]
		[Description("Occurs when the plot area is zoomed.")]
		public event ActionEventHandler Zoom
		{
			add{AddEventHandler(GraphManager.EventZoom, value);}
			remove{RemoveEventHandler(GraphManager.EventZoom, value);}
		}

		/// <summary>
		/// Occurs when the graph is panned.
		/// </summary>
		[Category("Action")]
		[Description("Occurs when the plot area is panned.")]
		public event ActionEventHandler Pan
		{
			add{AddEventHandler(GraphManager.EventPan, value);}
			remove{RemoveEventHandler(GraphManager.EventPan, value);}
		}
		
		/// <summary>
		/// Occurs when the last zoom or pan operation is reverted.
		/// </summary>
		[Category("Action")]
		[Description("Occurs when the last zoom or pan operation is reverted.")]
		public event ActionEventHandler ZoomPanUndone
		{
			add{AddEventHandler(GraphManager.EventZoomPanUndone, value);}
			remove{RemoveEventHandler(GraphManager.EventZoomPanUndone, value);}
		}
		
		/// <summary>
		/// Occurs when all zoom and pan operations are reset.
		/// </summary>
		[Category("Action")]
		[Description("Occurs when all zoom and pan operations are reset.")]
		public event ActionEventHandler ZoomPanReset
		{
			add{AddEventHandler(GraphManager.EventZoomPanReset, value);}
			remove{RemoveEventHandler(GraphManager.EventZoomPanReset, value);}
		}

		/// <summary>
		/// Occurs when the InteractionHistoryCount is changed.
		/// </summary>
		[Category("Behavior")]
		[Description("Occurs when the interaction history count changes")]
		public event EventHandler InteractionHistoryCountChanged
		{
			add{AddEventHandler(GraphManager.EventInteractionHistoryCountChanged, value);}
			remove{RemoveEventHandler(GraphManager.EventInteractionHistoryCountChanged, value);}
		}

		#endregion

		#region Event Forwarders

		void GraphManager_PlotsChanged(object sender, CollectionChangeEventArgs args)
		{
			// Subscribers get the object wrapped by the manager's element, not the element itself,
			// so the public event speaks in plot objects.
			var element = args.Element as ControlElement;
			OnPlotsChanged(new CollectionChangeEventArgs(args.Action, element.Object));
		}

		void GraphManager_PlotAreaMouseHover(object sender, EventArgs args)
		{
			OnPlotAreaMouseHover(args);
		}

		void GraphManager_PlotAreaMouseDown(object sender, MouseEventArgs args)
		{
			OnPlotAreaMouseDown(args);
		}

		void GraphManager_PlotAreaMouseMove(object sender, MouseEventArgs args)
		{
			OnPlotAreaMouseMove(args);
		}

		void GraphManager_PlotAreaMouseUp(object sender, MouseEventArgs args)
		{
			OnPlotAreaMouseUp(args);
		}

		void GraphManager_PlotAreaMouseWheel(object sender, MouseEventArgs args)
		{
			OnPlotAreaMouseWheel(args);
		}
		
		void GraphManager_BeforeDrawPlotArea(object sender, ControlElementDrawEventArgs args)
		{
			// The public args are a new object built from the manager's args. Changes made by
			// subscribers reach the manager only through what is copied back below.
			BeforeDrawEventArgs drawEventArgs = ToBeforeDrawEventArgs(args);
			OnBeforeDrawPlotArea(drawEventArgs);
			// Copy the cancel flag back so a subscriber that sets Cancel on the public args stops
			// the manager from drawing the plot area. Without this line, the cancel would be lost
			// on the throwaway copy.
			args.Cancel = drawEventArgs.Cancel;
		}

		void GraphManager_Zoom(object sender, ActionEventArgs args)
		{
			OnZoom(args);
		}

		void GraphManager_Pan(object sender, ActionEventArgs args)
		{
			OnPan(args);
		}

		void GraphManager_ZoomPanUndone(object sender, ActionEventArgs args)
		{
			OnZoomPanUndone(args);
		}

		void GraphManager_ZoomPanReset(object sender, ActionEventArgs args)
		{
			OnZoomPanReset(args);
		}

		void GraphManager_InteractionHistoryCountChanged(object sender, EventArgs args)
		{
			OnInteractionHistoryCountChanged(args);
		}

		static BeforeDrawEventArgs ToBeforeDrawEventArgs(ControlElementDrawEventArgs args)
		{
			// The manager's current Cancel value is passed in, so subscribers see whether drawing
			// was already cancelled before they run.
			return new BeforeDrawEventArgs(args.Graphics,args.Bounds, args.Cancel);			
		}

		void GraphManager_AfterDrawPlotArea(object sender, ControlElementDrawEventArgs args)
		{
			OnAfterDrawPlotArea(ToAfterDrawEventArgs(args));
		}

		static AfterDrawEventArgs ToAfterDrawEventArgs(ControlElementDrawEventArgs args)
		{
			return new AfterDrawEventArgs(args.Graphics, args.Bounds);			
		}

		#endregion

		/// <summary>
		/// Indicates whether the specified key is a regular input key or a special system key 
		/// that requires preprocessing.
		/// </summary>
		/// <param name="keyData">One of the Keys values that represent the key to test.</param>
		/// <returns>
		///	<b>True</b> if the specified key is a regular input key; 
		///	otherwise, <b>False</b>.
		/// </returns>
		protected override bool IsInputKey(Keys keyData)
		{
			// Arrow keys are reported as input keys, so the control receives them instead of
			// Windows Forms using them to move focus. Other keys fall through to the base rule.
			if(((keyData & Keys.Up)== Keys.Up)||((keyData & Keys.Down) == Keys.Down)||((keyData & Keys.Left) == Keys.Left)||((keyData & Keys.Right) == Keys.Right)||((keyData & Keys.Up) == Keys.Up)||((keyData & Keys.Down) == Keys.Down))
			{
				return true;
			}
			return base.IsInputKey(keyData);
		}	
	}
}
