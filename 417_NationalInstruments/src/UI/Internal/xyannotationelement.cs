using System;
using System.Collections.Generic;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Represents an annotation of an XY plot.
    /// </summary>
    internal abstract class XYAnnotationElement : AnnotationElement, ICloneable, IInteractionItem
    {
        /// <summary>
        /// Both axis defaults are null, so a new annotation cannot map data until both axes are
        /// assigned. ShouldSerializeValue saves an axis only when one has been set.
        /// </summary>
        private static readonly XAxisElement DefaultXAxis = null;
        private static readonly YAxisElement DefaultYAxis = null;

        ///<summary>Identifies the <see cref="XAxis"/> property.</summary>
        public static readonly PropertyKey PropertyXAxis = new PropertyKey("XAxis");
        ///<summary>Identifies the <see cref="YAxis"/> property.</summary>
        public static readonly PropertyKey PropertyYAxis = new PropertyKey("YAxis");
        ///<summary>Identifies the <see cref="HitCursorChanged"/> event.</summary>
        public static readonly object EventHitCursorChanged = new object();

        private IXYDataProvider xyDataProvider;
        private XYDeviceDataManager deviceManager;
        /// <summary>
        /// Holds the bounds captured at the last Layout that got past the CanMap check. It stays
        /// null until then, and IsDirty treats null as dirty.
        /// </summary>
        private XYAnnotationDeviceDataManager s_xYAnnotationDeviceDataManager;
        private XAxisElement xAxis = DefaultXAxis;
        private YAxisElement yAxis = DefaultYAxis;

        /// <summary>
        /// Initializes a new instance of the <see cref="XYAnnotationElement"/> class.
        /// </summary>
        public XYAnnotationElement(object obj) : base(obj)
        {
            // The device manager is built over the provider created on the line above, so that
            // call must come first. Both factories are virtual and run from the constructor,
            // before any derived constructor body has run.
            xyDataProvider = CreateDataManager();
            deviceManager = CreateDeviceDataManager(xyDataProvider);
        }

        /// <summary>
        /// Creates the data manager.
        /// </summary>
        protected virtual IXYDataProvider CreateDataManager()
        {
            return new XYDataManager();
        }

        /// <summary>
        /// Determines whether a point is on or near any part of the annotation element.
        /// </summary>
        /// <param name="x">The x-coordinate of the point to test.</param>
        /// <param name="y">The y-coordinate of the point to test.</param>
        /// <returns><b>true</b> if the point hits the annotation element; <b>false</b> otherwise.</returns>
        public abstract bool HitTest(int x, int y);

        /// <summary>
        /// Releases the unmanaged resources used by the object and optionally releases the
        /// managed resources.
        /// </summary>
        /// <param name="disposing">Indicates whether to release both managed and unmanaged
        /// resources or only unmanaged resources; <b>true</b> releases both managed and
        /// unmanaged resources; <b>false</b> releases only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                lock (this)
                {
                    xAxis = null;
                    yAxis = null;
                }
            }
            
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Gets a value indicating whether this component is dirty or not.
        /// </summary>
        /// <value><b>true</b> if the component is dirty; <b>false</b> otherwise.</value>
        public override bool IsDirty
        {
            get
            {
                bool dirty = false;

                // With no snapshot, no layout has completed with mappable axes, so the element
                // reports dirty to force one. Otherwise the snapshot compares the current Bounds
                // with those recorded.
                if (s_xYAnnotationDeviceDataManager != null)
                {
                    dirty = s_xYAnnotationDeviceDataManager.IsDirty(Bounds, this);
                }
                else
                {
                    dirty = true;
                }
                // Base dirtiness is only consulted when the bounds check finds no change.
                if (!dirty)
                    dirty = base.IsDirty;
                return dirty;
            }
        }

        /// <summary>
        /// Gets or sets the x-axis element associated with the annotation element.
        /// </summary>
        /// <value>
        /// A <see cref="XAxisElement"/> associated with this annotation element.
        /// </value>
        internal XAxisElement XAxis
        {
            get { return xAxis; }
            set
            {
                // The comparison is by reference. Assigning the same axis raises no layout or
                // property events. A different axis changes the data-to-pixel mapping, so layout
                // is invalidated.
                if (!ReferenceEquals(xAxis, value))
                {
                    xAxis = value;
                    OnLayoutChanged();
                    OnPropertyChanged(PropertyXAxis);
                }
            }
        }

        /// <summary>
        /// Gets or sets the y-axis element associated with the annotation element.
        /// </summary>
        /// <value>
        /// A <see cref="YAxisElement"/> associated with this annotation element.
        /// </value>
        internal YAxisElement YAxis
        {
            get { return yAxis; }
            set
            {
                // Same rule as XAxis: only a different instance triggers layout and change events.
                if (!ReferenceEquals(yAxis, value))
                {
                    yAxis = value;
                    OnLayoutChanged();
                    OnPropertyChanged(PropertyYAxis);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the annotation is valid.
        /// </summary>
        /// <value><b>true</b> if both axes are set and belong to the same owner as the
        /// annotation; <b>false</b> otherwise.</value>
        protected override bool IsValid
        {
            get { return CanMap; }
        }

        internal bool CanMap
        {
            get
            {
                // Both axes are needed to map data to pixels. When the annotation has an owner,
                // both axes must belong to that same owner. Without an owner, only their presence
                // is checked.
                if (XAxis == null || YAxis == null)
                    return false;
                if (Owner != null)
                {
                    if (!ReferenceEquals(XAxis.Owner, Owner) || !ReferenceEquals(YAxis.Owner, Owner))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Factory method used to create the device manager.
        /// </summary>
        protected virtual XYDeviceDataManager CreateDeviceDataManager(IXYDataProvider xyDataProvider)
        {
            return new XYDeviceDataManager(xyDataProvider);
        }
        
        #region Public Methods

        /// <summary>
        /// Updates the layout of the control element.
        /// </summary>
        /// <param name="layoutArgs">The layout arguments.</param>
        internal override void Layout(LayoutArgs layoutArgs)
        {
            // Without mappable axes the whole layout is skipped, so Bounds and the dirty snapshot
            // keep their previous values.
            if (!CanMap)
                return;
            
            base.Layout(layoutArgs);
            
            // The snapshot is taken after base layout so that it records the bounds just computed.
            s_xYAnnotationDeviceDataManager = new XYAnnotationDeviceDataManager(Bounds, this);
        }

        /// <summary>
        /// Sets the hit cursor.
        /// </summary>
        /// <param name="x">The x-coordinate.</param>
        /// <param name="y">The y-coordinate.</param>
        /// <returns><b>true</b> if hit cursor is changed; <b>false</b> otherwise.</returns>
        public bool SetHitCursor(int x, int y)
        {
            // Don't change the cursor if an annotation is not
            // visible or if it's not interactive.
            if (!Visible || InteractionMode == AnnotationInteractionMode.None)
                return false;

            // Without a cursor service the cursor is left alone, and false is returned even over
            // the caption.
            ICursorService cursorService = GetService(typeof(ICursorService)) as ICursorService;

            if (cursorService != null)
            {
                // Otherwise, set the drag cursor if we hit the
                // caption.
                if (HitCaption(x, y))
                {
                    // The drag cursor comes from the graph manager's interaction cursor set.
                    XYGraphManager manager = Manager as XYGraphManager;
                    cursorService.Cursor = manager.InteractionMouseCursors.DragAnnotation;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Shifts an item so that its top-left keeps it inside the context. The right and bottom
        /// checks run after the left and top checks, so an item larger than the context is aligned
        /// to the right and bottom edges. Example: left 5, width 50, context 0..40 gives left 40 -
        /// 50 = -10.
        /// </summary>
        protected static PointF AdjustWithinBounds(RectangleF itemBounds, Rectangle contextBounds)
        {
            float newLeft = itemBounds.Left;

            if (newLeft < contextBounds.Left)
            {
                newLeft = contextBounds.Left;
            }

            if (itemBounds.Right > contextBounds.Right)
            {
                newLeft = contextBounds.Right - itemBounds.Width;
            }

            float newTop = itemBounds.Top;

            if (newTop < contextBounds.Top)
            {
                newTop = contextBounds.Top;
            }

            if (itemBounds.Bottom > contextBounds.Bottom)
            {
                newTop = contextBounds.Bottom - itemBounds.Height;
            }

            return new PointF(newLeft, newTop);
        }

        private float captionOffsetX;
        private float captionOffsetY;

        /// <summary>
        /// Called when the interaction item has been activated.
        /// </summary>
        /// <param name="x">The current x-coordinate of the cursor.</param>
        /// <param name="y">The current y-coordinate of the cursor.</param>
        public void OnActivated(int x, int y)
        {
            // Initialize the information for first call of OnActiveMove
            captionOffsetX = (float)(x - CaptionBounds.X);
            captionOffsetY = (float)(y - CaptionBounds.Y);
        }

        /// <summary>
        /// Called while the interaction item is active.
        /// </summary>
        public void OnActiveMove(int x, int y)
        {
            if (InteractionMode == AnnotationInteractionMode.None)
                return;

            // Move caption
            MoveCaptionInteractively(x, y);
        }

        public void MoveCaptionProgrammatically(int x, int y)
        {
            // Get current point
            AnnotationCaptionAlignment alignment = new AnnotationCaptionAlignment(
                CaptionAlignment.Alignment, 0.0F, 0.0F);
            // The caption point computed with zero offsets is the anchor position, and stored
            // alignment offsets are relative to it.
            PointF currentPoint = AnnotationElement.CalculateCaptionPoint(
                Object, Parent.Bounds,
                CenterPoint, CaptionSize, alignment, CaptionAngle);

            // Find offsets
            float dw = x - currentPoint.X;
            // Example: zero-offset point (100, 50) and target (130, 45) give offsets (30, -5).
            float dh = y - currentPoint.Y;
            SetCaptionAlignment(new AnnotationCaptionAlignment(
                CaptionAlignment.Alignment, dw, dh), Action.Programmatic);


        }

        public void MoveCaptionInteractively(int x, int y)
        {
            // Get current point
            AnnotationCaptionAlignment alignment = new AnnotationCaptionAlignment(
                CaptionAlignment.Alignment, 0.0F, 0.0F);
            PointF currentPoint = AnnotationElement.CalculateCaptionPoint(
                Object, Parent.Bounds,
                CenterPoint, CaptionSize, alignment, CaptionAngle);

            // Find offsets
            float captionPointX = x - captionOffsetX - currentPoint.X;
            float captionPointY = y - captionOffsetY - currentPoint.Y;
            alignment = new AnnotationCaptionAlignment(
                CaptionAlignment.Alignment, captionPointX, captionPointY);

            // Get new center point
            PointF newPoint = AnnotationElement.CalculateCaptionPoint(
                Object, Parent.Bounds,
                CenterPoint, CaptionSize, alignment, CaptionAngle);

            // Get caption bounds
            RectangleF captionBounds = new RectangleF(newPoint, CaptionSize);

            // The bounds of the caption might be rotated. Find what the bounds would
            // actually be if we made it angle zero
            PointF center = MathInternal.GetCenterPoint(captionBounds);
            // The caption may be drawn rotated. Unrotating by -CaptionAngle about its center gives
            // the axis-aligned box that is clamped below.
            captionBounds = MathInternal.GetBoundingRectangle( 
                                    MathInternal.RotateRectangle( captionBounds, center, -CaptionAngle) );

            // Adjust the caption offset point so that it does not lie outside graph
            // bounds
            PointF absoluteAdjustPoint = AdjustWithinBounds(captionBounds,
                Parent.Bounds);

            // Find offsets
            float dw = captionPointX + (absoluteAdjustPoint.X - captionBounds.X);
            float dh = captionPointY + (absoluteAdjustPoint.Y - captionBounds.Y);
            SetCaptionAlignment(new AnnotationCaptionAlignment(
                CaptionAlignment.Alignment, dw, dh), Action.ByMouse);

        }


        /// <summary>
        /// Called when the interaction item has been deactivated.
        /// </summary>
        /// <param name="x">The current x-coordinate of the cursor.</param>
        /// <param name="y">The current y-coordinate of the cursor.</param>
        public void OnDeactivated(int x, int y)
        {
        }

        /// <summary>
        /// Called when the interaction item loses focus.
        /// </summary>
        public void OnLostFocus()
        {
        }

        public void SetCaptionPosition(double x, double y)
        {
            // Maps data values to device pixels through each axis, so both axes must be set.
            // Convert.ToInt32 rounds halves to even, for example 2.5 becomes 2.
            double xPosition = XAxis.DataDomain.Map(x, XAxis.DeviceDomain);
            double yPosition = YAxis.DataDomain.Map(y, YAxis.DeviceDomain);

            MoveCaptionProgrammatically(Convert.ToInt32(xPosition), Convert.ToInt32(yPosition));
        }

        #endregion // Public Methods

        #region Public Events

        /// <summary>
        /// Occurs when the hit cursor changes.
        /// </summary>
        public event HitCursorChangedEventHandler HitCursorChanged
        {
            add { AddEventHandler(EventHitCursorChanged, value); }
            remove { RemoveEventHandler(EventHitCursorChanged, value); }
        }

        protected override void OnBeforeDragCaption(ControlElementDragAnnotationCaptionEventArgs e)
        {
            // The handler list is keyed by the event object, so add, remove and raise must all use
            // the same key.
            ControlElementDragAnnotationCaptionEventHandler handler = Events[EventBeforeDragCaption] as ControlElementDragAnnotationCaptionEventHandler;

            if (handler != null)
                handler(this, e);
        }

        public event ControlElementDragAnnotationCaptionEventHandler BeforeDragCaption
        {
            add { AddEventHandler(EventBeforeDragCaption, value); }
            remove { RemoveEventHandler(EventBeforeDragCaption, value); }
        }

        protected override void OnAfterDragCaption(ControlElementDragAnnotationCaptionEventArgs e)
        {
            ControlElementDragAnnotationCaptionEventHandler handler = Events[EventAfterDragCaption] as ControlElementDragAnnotationCaptionEventHandler;

            if (handler != null)
                handler(this, e);
        }

        public event ControlElementDragAnnotationCaptionEventHandler AfterDragCaption
        {
            add { AddEventHandler(EventAfterDragCaption, value); }
            remove { RemoveEventHandler(EventAfterDragCaption, value); }
        }

        #endregion // Public Events
        #region ICloneable Members

        /// <summary>
        /// Copies all core properties from the current instance to
        /// the specified clone.
        /// </summary>
        /// <param name="clone">The clone.</param>
        /// <remarks>
        /// This copies any property that affects appearance or 
        /// behavior.
        /// </remarks>
        protected override void CopyTo(ControlElement clone)
        {
            base.CopyTo(clone);

            // The clone starts without axes. It must be given its own axes, which CanMap then
            // checks against the clone's owner.
            XYAnnotationElement xyClone = clone as XYAnnotationElement;
            // Reset axis so that it checks for owner
            xyClone.xAxis = null;
            xyClone.yAxis = null;
        }
        #endregion

        #region Helper Methods



        /// <summary>
        /// Returns <b>true</b> if a property has changed it's value from
        /// its default; <b>false</b> otherwise. This method also allows you
        /// to customize serialization for a specific object instance.
        /// </summary>
        /// <param name="propertyKey">The propertyKey for the property you want to
        /// serialize because of its value.</param>
        /// <returns><b>true</b> to serialize the property; <b>false</b> otherwise.</returns>
        public override bool ShouldSerializeValue(object propertyKey)
        {
            // An axis is saved only when it is set, because the default is null.
            if (propertyKey == PropertyXAxis)
                return !ReferenceEquals(XAxis, DefaultXAxis);
            else if (propertyKey == PropertyYAxis)
                return !ReferenceEquals(YAxis, DefaultYAxis);
            else
                return base.ShouldSerializeValue(propertyKey);
        }

        /// <summary>
        /// Resets the value of the specified property to its default value.
        /// </summary>
        /// <param name="propertyKey">The propertyKey for the property you wish to reset.</param>
        public override void ResetValue(object propertyKey)
        {
            // Goes through the properties so that layout and change events fire on reset.
            if (propertyKey == PropertyXAxis)
                XAxis = DefaultXAxis;
            else if (propertyKey == PropertyYAxis)
                YAxis = DefaultYAxis;
            else
                base.ResetValue(propertyKey);
        }

        /// <summary>
        /// Maps the point of XY axis.
        /// </summary>
        /// <param name="bounds">The rectangle bounds.</param>
        /// <param name="xData">The x data.</param>
        /// <param name="yData">The y data.</param>
        /// <returns>The pixel coordinate of the data point.</returns>
        protected PointF MapDataPoint(Rectangle bounds, double xData, double yData)
        {
            // Clipping is off, so a point outside the bounds still gets a pixel position.
            PointF[] mappedPoint = MapDataPoints(bounds, new double[] { xData }, new double[] { yData }, false);
            return mappedPoint[0];
        }

        /// <summary>
        /// Maps the point of XY axis.
        /// </summary>
        /// <param name="bounds">The rectangle bounds.</param>
        /// <param name="xData">The x data.</param>
        /// <param name="yData">The y data.</param>
        /// <param name="mappedXData">The mapped x data.</param>
        /// <param name="mappedYData">The mapped y data.</param>
        protected void MapDataPoint(Rectangle bounds, double xData, double yData,
            out double mappedXData, out double mappedYData)
        {
            double[] mappedXData2, mappedYData2;
            MapDataPoints(bounds, new double[] { xData }, new double[] { yData },
                out mappedXData2, out mappedYData2, false);
            // A single input point yields exactly one mapped element.
            mappedXData = mappedXData2[0];
            mappedYData = mappedYData2[0];
        }

        /// <summary>
        /// Maps the array of data points of XY axis.
        /// </summary>
        /// <param name="bounds">The rectangle bounds.</param>
        /// <param name="xData">The x data.</param>
        /// <param name="yData">The y data.</param>
        /// <param name="clipData">Whether to clip the data.</param>
        /// <returns>The array of PointF coordinate of the data points</returns>
        protected virtual PointF[] MapDataPoints(Rectangle bounds, double[] xData, double[] yData, bool clipData)
        {
            // The bounds are contracted before mapping, so data maps onto the contracted area.
            bounds = RectangleInternal.Contract(bounds);

            PointF[] points;
            deviceManager.Map(XAxis.DataDomain, 
                                             YAxis.DataDomain, 
                                             bounds, 
                                             XAxis.Inverted, 
                                             YAxis.Inverted,
                                             xData, yData, 
                                             out points, clipData);
                                            
                                            
            return points;
        }

        protected virtual void MapDataPoints(Rectangle bounds, 
            double[] xData, double[] yData, 
            out double[] mappedXData, out double[] mappedYData,
            bool clipData)
        {
            // Splits the mapped points into parallel arrays with one entry per input point.
            PointF[] mappedPoint = MapDataPoints(bounds, xData, yData, clipData);
            mappedXData = new double[mappedPoint.Length];
            mappedYData = new double[mappedPoint.Length];
            for (int i = 0; i < mappedPoint.Length; i++)
            {
                mappedXData[i] = mappedPoint[i].X;
                mappedYData[i] = mappedPoint[i].Y;
            }
        }


        protected void CoerceAnnotationBounds(Rectangle bounds, double left, double top, double right, double bottom,
                                                    out PointF topLeft, out PointF bottomRight)
        {
            // Top is passed with left and bottom with right, so the caller decides which data
            // values form the upper-left corner.
            topLeft = MapDataPoint( bounds, left, top);
            bottomRight = MapDataPoint( bounds, right, bottom );

            //Hit test the infinity bounds by setting them to max and min values.
            if (left == Double.NegativeInfinity && !this.XAxis.Inverted)
                topLeft.X = GraphicsInternal.MinValue;
            if (left == Double.NegativeInfinity && this.XAxis.Inverted)
                topLeft.X = GraphicsInternal.MaxValue;
            if (right == Double.PositiveInfinity && !this.XAxis.Inverted)
                bottomRight.X = GraphicsInternal.MaxValue;
            if (right == Double.PositiveInfinity && this.XAxis.Inverted)
                bottomRight.X = GraphicsInternal.MinValue;
            if (bottom == Double.NegativeInfinity && !this.YAxis.Inverted)
                bottomRight.Y = GraphicsInternal.MaxValue;
            if (bottom == Double.NegativeInfinity && this.YAxis.Inverted)
                bottomRight.Y = GraphicsInternal.MinValue;
            if (top == Double.PositiveInfinity && !this.YAxis.Inverted)
                topLeft.Y = GraphicsInternal.MinValue;
            if (top == Double.PositiveInfinity && this.YAxis.Inverted)
                topLeft.Y = GraphicsInternal.MaxValue;
        }
        #endregion
    }
}
