using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Represents Cursor graph element. 
    /// </summary>
    internal class XYCursorElement : CursorElement, ILegendItemSource, IXYFormatProvider
    {
        #region Public Constants
        public const double DefaultXPosition = 5;
        public const double DefaultYPosition = 5;
        public const CartesianPlotElement DefaultPlot = null;
        public const XYCursorLabelDisplay DefaultLabelDisplay = XYCursorLabelDisplay.ShowXY;
        #endregion // Public Constants

        #region private Member Variables

        private CartesianPlotElement associatedPlot;
        private double initXPosition;
        private double initYPosition;
        private double xPosition;
        private double yPosition;
        private int index = -1;
        private XYDataFormatter labelFormatter;
        private XYCursorLabelDisplay labelDisplay;
        #endregion // Class Variables

        #region Constructors
        /// <override/>
        public XYCursorElement(object obj)
            : base(obj)
        {
            // No plot at the start, so the cursor moves freely until a plot is assigned.
            associatedPlot = null;
            // The start values 5 match DefaultXPosition and DefaultYPosition, so a new cursor does
            // not serialize its position.
            this.initYPosition = this.yPosition = 5;
            this.initXPosition = this.xPosition = 5;
            // An index of -1 means the cursor is not attached to any data point.
            index = -1;
            // Virtual call made from the constructor; an override runs before the derived
            // constructor body has run.
            this.labelFormatter = this.CreateLabelFormatter();
            this.labelDisplay = XYCursorLabelDisplay.ShowXY;
        }

        /// <summary>
        /// Creates the formatter used for the cursor labels.
        /// </summary>
        /// <returns>The label formatter.</returns>
        protected virtual XYDataFormatter CreateLabelFormatter()
        {
            return new XYCursorDataFormatter(this);
        }

        /// <summary>
        /// Class which formats the display of the cursor text based on the display requested.
        /// </summary>
        private class XYCursorDataFormatter : XYDataFormatter
        {
            private XYCursorElement cursor;
            public XYCursorDataFormatter(XYCursorElement cursor) : base(cursor)
            {
                this.cursor = cursor;
            }
            public override string FormatXY(double xData, double yData)
            {
                string label = string.Empty;
                // Any LabelDisplay value other than the three handled here gives an empty label.
                switch (cursor.LabelDisplay)
                {
                    case XYCursorLabelDisplay.ShowXY:
                        label = base.FormatXY(xData, yData);
                        break;
                    case XYCursorLabelDisplay.ShowX:
                        label = base.FormatX(xData);
                        break;
                    case XYCursorLabelDisplay.ShowY:
                        label = base.FormatY(yData);
                        break;

                }
                return label;
            }
        }
        #endregion // Constructors

        #region Dispose

        /// <override/>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooks from the plot's events first, so the plot no longer calls back into the
                // disposed cursor.
                this.UnregisterPlotCallbacks();
                this.associatedPlot = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The x position of the cursor on the plot in plot data coordinates.
        /// </summary>
        public double XPosition
        {
            get
            {
                return this.xPosition;
            }
            set
            {
                // During initialization the value is always stored in initXPosition; otherwise
                // only a change from the current position moves the cursor.
                if (IsInitializing || this.xPosition != value)
                {
                    // MoveCursor will update the value display if it is active
                    if (IsInitializing)
                    {
                        this.initXPosition = value;
                    }
                    else
                    {
                        // Snapping may replace the requested X, so XPosition can read back a
                        // different value than the one just set.
                        this.MoveCursorX(value, false/*isInteracitve*/);
                        OnPropertyChanged(PropertyXPosition);
                    }
                }
            }
        }

        /// <summary>
        /// The y position of the cursor on the plot in plot data coordinates.
        /// </summary>
        public double YPosition
        {
            get
            {
                return this.yPosition;
            }
            set
            {
                if (this.IsInitializing || this.yPosition != value)
                {
                    // MoveCursor will update the value display if it is active
                    if (this.IsInitializing)
                    {
                        this.initYPosition = value;
                    }
                    else
                    {
                        // As with X, snapping may move the cursor to a data point rather than to
                        // the requested Y.
                        MoveCursorY(value, false/*isInteracitve*/);
                        OnPropertyChanged(PropertyYPosition);
                    }
                }
            }
        }

        /// <summary>
        /// The plot the cursor is associated with.
        /// The type of plot element assigned determines the kind of data format provider as well as limits the type of snap mode available.
        /// Setting this to a non-null CartesianPlotElement will cause this cursor to be anchored to the specified plot.
        /// Setting this property to <see langword="null"/> will cause this cursor to use its own X and Y positions.
        /// </summary>
        public CartesianPlotElement Plot
        {
            get
            {
                return this.associatedPlot;
            }
            set
            {
                if (this.associatedPlot != value)
                {
                    // unregister with existing plot
                    this.UnregisterPlotCallbacks();

                    this.associatedPlot = value;

                    this.RegisterPlotCallbacks();

                    // When the set to a new plot, the position needs to be adjust accordingly.
                    if(CanUpdateMappedPoint(value) && value.HistoryCount > 0)
                    {
                        ChangePositionToNewPlot();
                    }
                    this.OnAppearanceChanged();
                    this.OnPropertyChanged(PropertyPlot);
                }
            }
        }
        protected bool IsDataEmpty
        {
            get
            {
                // Throws when there is no plot; callers check the plot first.
                return (this.Plot.HistoryCount == 0);
            }
        }
        protected XYDataFormatter XYLabelFormatter
        {
            get
            {
                return this.labelFormatter;
            }
        }

        /// <summary>
        /// The label display property, selects whether to display X coordinate, Y coordinate or both.
        /// </summary>
        public XYCursorLabelDisplay LabelDisplay
        {
            get
            {
                return this.labelDisplay;
            }
            set
            {
                if (this.labelDisplay != value)
                {
                    this.labelDisplay = value;

                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyLabelDisplay);
                }
            }
        }
        /// <summary>
        /// The format string used to display the X position data.
        /// </summary>
        /// <remarks>
        /// This value can be a valid format string to use that format or null to inherit the format
        /// string from the associated plot.
        /// </remarks>
        public FormatString LabelXFormat
        {
            get
            {
                return this.labelFormatter.XFormat;
            }
            set
            {
                if (this.labelFormatter.XFormat != value)
                {
                    this.labelFormatter.XFormat = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyLabelXFormat);
                }
            }
        }

        /// <summary>
        /// The format string used to display the Y position data.
        /// </summary>
        /// <remarks>
        /// This value can be a valid format string to use that format or null to inherit the format
        /// string from the associated plot.
        /// </remarks>
        public FormatString LabelYFormat
        {
            get
            {
                return this.labelFormatter.YFormat;
            }
            set
            {
                if (this.labelFormatter.YFormat != value)
                {
                    this.labelFormatter.YFormat = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyLabelYFormat);
                }
            }
        }

        /// <summary>
        /// The format string to display the X Position data.  
        /// This represents the XFormat the cursor uses otherwise inherits the XFormat
        /// the XYPlotElement uses.
        /// </summary>
        FormatString IXYFormatProvider.XFormat
        {
            get
            {
                FormatString retValue = null;
                CartesianPlotElement plot = this.GetCurrentCartesianPlotElement();
                if (plot != null)
                {
                    IXYFormatProvider iel = (IXYFormatProvider)plot;
                    retValue = iel.XFormat;
                }
                return retValue;
            }
        }

        /// <summary>
        /// The format string to display the Y Position data.  
        /// This represents the YFormat the cursor uses otherwise inherits the YFormat
        /// the XYPlotElement uses.
        /// </summary>
        FormatString IXYFormatProvider.YFormat
        {
            get
            {
                FormatString retValue = null;
                CartesianPlotElement plot = this.GetCurrentCartesianPlotElement();
                if (plot != null)
                {
                    IXYFormatProvider iel = (IXYFormatProvider)plot;
                    retValue = iel.YFormat;
                }
                return retValue;
            }
        }
        #endregion

        #region Protected Methods

        /// <override/>
        protected sealed override void DrawLabel(Graphics graphics, PointF mappedPoint, Rectangle contextBounds)
        {
            // The label is drawn only while the cursor's mapped point is inside the drawing area.
            if (this.LabelVisible && ((RectangleF)contextBounds).Contains(mappedPoint))
            {
                string label = this.GetFormatLabel();
                SizeF labelSize = graphics.MeasureString(label, this.LabelFont);
                // Half the point size is passed as padding so the label sits next to the point
                // marker rather than on top of it.
                PointF labelLocation = this.LabelAlignment.AdjustPosition(this.Object,
                                                        new AlignmentArgs(contextBounds, mappedPoint,
                                                            labelSize.ToSize(), this.PointSize.Width / 2f, this.PointSize.Height / 2f));
       
                using (Brush labelBackRegion = new SolidBrush(this.LabelBackColor))
                using (Brush labeTextRegion = new SolidBrush(this.LabelForeColor))
                {
                    graphics.FillRectangle(labelBackRegion, new RectangleF(labelLocation, labelSize));
                    graphics.DrawString(label, this.LabelFont, labeTextRegion, labelLocation);
                }
            }
        }

        /// <summary>
        /// Get string to draw in label from current XPosition and YPosition.
        /// </summary>
        protected virtual string GetFormatLabel()
        {
            return this.FormatLabel(this.GetCurrentXPosition(), this.GetCurrentYPosition());
        }

        /// <override/>
        public override void DrawLegendItem(ComponentDrawArgs args)
        {
            if (args == null || args.Graphics == null)
                return;

            // Legend Item Block for the cursor
            Graphics graphics = args.Graphics;
            // The legend swatch is drawn inside a sunken border, filled with the plot area color,
            // or black without an XY graph manager.
            Rectangle region = Border.SunkenLite.GetInnerRectangle(args.Bounds);
            XYGraphManager manager = Manager as XYGraphManager;
            Color interiorColor = (manager != null) ? manager.PlotAreaColor : Color.Black;

            using (Brush b = new SolidBrush(interiorColor))
                graphics.FillRectangle(b, new Rectangle(region.X, region.Y, region.Width, region.Height));

            // Integer halves: a region 15 wide at X 10 centers at 17.
            PointF legendLocationCenter = new PointF((float)(region.X + region.Width / 2), (float)(region.Y + region.Height / 2));

            DrawPoint(graphics, legendLocationCenter);
            DrawCrosshairs(graphics, legendLocationCenter, region);

            IGraph graph = Manager != null ? Manager.Object as IGraph : null;
            Border.SunkenLite.Draw(graph, new BorderDrawArgs(graphics, args.Bounds));
        }

        /// <override/> 
        protected override void OnManagerChanged(EventArgs e)
        {
            base.OnManagerChanged(e);

            // Without a manager the plot's handlers are removed; when a manager returns they are
            // added back only if missing, so a handler is never attached twice.
            if (this.Plot != null)
            {
                if (this.Manager == null)
                {
                    this.Plot.PropertyChanged -= this.OnPlotPropertyChanged;
                    this.Plot.DataChanged -= this.OnDataChanged;
                }
                else
                {
                    if (!ContainsDelegate(this.Plot.Events[EventPropertyChanged], new NationalInstruments.Restricted.PropertyChangedEventHandler(this.OnPlotPropertyChanged)))
                    {
                        this.Plot.PropertyChanged += this.OnPlotPropertyChanged;
                    }

                    if (!ContainsDelegate(this.Plot.Events[PlotElement.EventDataChanged], new ControlElementEventHandler(this.OnDataChanged)))
                    {
                        this.Plot.DataChanged += this.OnDataChanged;
                    }
                }
            }
        }
        void OnDataChanged(object sender, ControlElementEventArgs e)
        {
            // After the plot's data changes, the cursor is moved again to its current position,
            // which snaps it again to the new data.
            this.ResetCursor();
        }

        private void OnPlotPropertyChanged(object sender, NationalInstruments.Restricted.PropertyChangedEventArgs eventArgs)
        {
            if (sender == Plot)
            {
                if (eventArgs.PropertyKey == PlotElement.PropertyIsValidState)
                {
                    // Resets only when the plot becomes valid; while it is invalid, mapping is not
                    // possible.
                    if (this.Plot.IsValidState)
                    {
                        this.ResetCursor();
                    }
                }
                else if (eventArgs.PropertyKey == CartesianPlotElement.PropertySnappable)
                {
                    this.ResetCursor();
                }
            }
        }

        private void UnregisterPlotCallbacks()
        {
            if (this.Plot != null)
            {
                this.Plot.PropertyChanged -= this.OnPlotPropertyChanged;
                this.Plot.DataChanged -= this.OnDataChanged;
            }
        }

        private void RegisterPlotCallbacks()
        {
            if (this.Plot != null)
            {
                this.Plot.PropertyChanged += this.OnPlotPropertyChanged;
                this.Plot.DataChanged += this.OnDataChanged;
            }
        }

        /// <override/>
        protected override double GetXPosition()
        {
            return XPosition;
        }

        /// <override/>
        protected override double GetYPosition()
        {
            return YPosition;
        }

        /// <summary>
        /// Converts input mapped data point into data space coordinates.
        /// </summary>
        /// <param name="mappedData">the point we are going to invert mapping</param>
        /// <param name="xData">the x data</param>
        /// <param name="bounds"> Bounds used in mapping of the points</param>
        /// <param name="yData">the y data</param>
        protected void InverseMap(PointF mappedData, Rectangle bounds, out double xData, out double yData)
        {
            // Callers must assign a plot first; in release builds a null plot throws here.
            Debug.Assert(Plot != null, "Sanity check");
            Plot.InverseMapDataPoint(mappedData, bounds, out xData, out yData);
        }
    
        /// <override/>
        protected override void OnSnapModeChanged()
        {
            ResetCursor();
        }

        /// <override/>
        protected override void OnVisibleChanged()
        {
            base.OnVisibleChanged();
            if (Visible)
                ResetCursor();
        }

        /// <override/>
        public override void ResetCursor()
        {
            // Moves to the current position again, so the snap mode and plot data are applied
            // again without changing the requested coordinates.
            MoveCursorXY(XPosition, YPosition, false);
        }

        /// <summary>
        /// Adjusts the cursor to the plot when this cursor is set to a new plot
        /// </summary>
        protected void ChangePositionToNewPlot()
        {
            // Free mode keeps the existing coordinates when a plot is assigned.
            if (this.SnapMode == CursorSnapMode.NearestPoint ||
                this.SnapMode == CursorSnapMode.ToPlot)
            {
                if (this.Plot.Snappable)
                {
                    MoveToClosestPointInPlot(XPosition, YPosition, false/*isInteractive*/, Movement.XY);
                }
            }
        }
        private void GetPlotDataPoints(Rectangle bounds, out double[] mappedXPoints,
                                       out double[] mappedYPoints, bool mapped)
        {
            // With mapped true the data is first mapped to pixels through Map; otherwise
            // MapDataPoints is called with its last argument false.
            if (mapped)
            {
                PointF[] mappedPoints;
                Plot.Map(bounds, out mappedPoints);
                mappedXPoints = new double[mappedPoints.Length];
                mappedYPoints = new double[mappedPoints.Length];
                for (int i = 0; i < mappedPoints.Length; ++i)
                {
                    mappedXPoints[i] = mappedPoints[i].X;
                    mappedYPoints[i] = mappedPoints[i].Y;
                }
            }
            else
            {
                Plot.MapDataPoints(bounds, out mappedXPoints, out mappedYPoints, false);
            }
        }
        /// <summary>
        /// Determines if Domain contains Testvalue when the Movement is called.
        /// </summary>
        /// <param name="domain">A given interval</param>
        /// <param name="testValue">A current test value</param>
        /// <param name="isInteractive">Whether the movement is interactive</param>
        /// <returns>false if an interactive movement lies outside the domain; otherwise true</returns>
        protected static bool IsValidRange(Domain domain, double testValue, bool isInteractive)
        {
            if (isInteractive)
            {
                // Written as negated comparisons so a NaN test value counts as out of range.
                if (!(testValue <= domain.End) || !(testValue >= domain.Start))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Determines the Min and Max if the the value lies outside.
        /// </summary>
        /// <param name="domain">A given interval</param>
        /// <param name="testValue">A current test value</param>
        /// <param name="isInteractive">A boolean</param>
        /// <returns>An adjusted value</returns>
        protected static double SetFreeRange(Domain domain, double testValue, bool isInteractive)
        {
            // Programmatic moves are never clamped; only mouse moves are kept inside the axis
            // domain.
            if (isInteractive)
            {
                if (testValue > domain.End)
                    return domain.End;
                else if (testValue < domain.Start)
                    return domain.Start;
            }
            return testValue;
        }
        private void InternalMoveCursorXY(CartesianPlotElement newPlot, double newXPosition, double newYPosition, int newclosestPointIndex, bool isInteractive)
        {
            // if any move occurs, then the values should be changed
            if (newXPosition != this.XPosition || newYPosition != this.YPosition || this.associatedPlot != newPlot || this.index != newclosestPointIndex)
            {
                ControlElementCursorMoveEventArgs e = new ControlElementCursorMoveEventArgs(this, newPlot, newXPosition, newYPosition, isInteractive ? Action.Interactive : Action.Programmatic);
                this.OnBeforeMove(e);
                // A BeforeMove handler can cancel, leaving plot, position and index unchanged.
                if (!e.Cancel)
                {
                    // The plot is set before the position, so AfterMove handlers see a consistent
                    // pair.
                    SetPlot(newPlot);
                    SetXYPosition(newXPosition, newYPosition);
                    this.index = newclosestPointIndex;
                    OnAppearanceChanged();
                    this.OnAfterMove(new ControlElementCursorMoveEventArgs(this, isInteractive ? Action.Interactive : Action.Programmatic));
                }
            }
        }

        /// <summary>
        /// Sets the associated plot.
        /// </summary>
        protected void SetPlot(CartesianPlotElement newPlot)
        {
            // Unhooks and then hooks again even when the plot is unchanged, so the cursor holds a
            // single subscription on that plot.
            this.UnregisterPlotCallbacks();
            if (this.associatedPlot != newPlot)
            {
                this.associatedPlot = newPlot;
                OnPropertyChanged(PropertyPlot);
            }
            this.RegisterPlotCallbacks();
        }

        /// <summary>
        /// Sets the x and y positions.
        /// </summary>
        /// <param name="newXValue">The new X value.</param>
        /// <param name="newYValue">The new Y value.</param>
        protected void SetXYPosition(double newXValue, double newYValue)
        {
            this.xPosition = newXValue;
            this.yPosition = newYValue;
        }

        /// <summary>
        /// Moves the X position of the cursor
        /// </summary>
        /// <param name="newXPosition">new X data position of cursor</param>
        /// <param name="isInteractive">movement interative or not</param>
        private void MoveCursorX(double newXPosition, bool isInteractive)
        {
            // The Y of 0 only matters for Y matching; moving along X matches on X alone.
            double newYPosition = 0;
            if (this.SnapMode == CursorSnapMode.ToPlot || this.SnapMode == CursorSnapMode.NearestPoint)
            {
                if (this.CanUpdateMappedPoint() && this.associatedPlot.Snappable && !IsDataEmpty)
                {
                    // X-only snapping picks the data point whose X is nearest and takes that
                    // point's Y as well.
                    MoveToClosestPointInPlot(newXPosition, newYPosition, isInteractive, Movement.X);
                    return;
                }
            }
            MoveCursorFreely(newXPosition, YPosition, isInteractive, Movement.X);
        }

        /// <summary>
        /// Moves the Y position of the cursor
        /// </summary>
        /// <param name="newYPosition">new Y data position of cursor</param>
        /// <param name="isInteractive">movement interative or not</param>
        private void MoveCursorY(double newYPosition,  bool isInteractive)
        {
            // The X of 0 is ignored, since Y-only snapping matches only on Y.
            double newXPosition = 0;
            if (this.SnapMode == CursorSnapMode.ToPlot || this.SnapMode == CursorSnapMode.NearestPoint)
            {
                if (this.CanUpdateMappedPoint() && this.associatedPlot.Snappable && !IsDataEmpty)
                {
                    MoveToClosestPointInPlot(newXPosition, newYPosition, isInteractive, Movement.Y);
                    return;
                }
            }
            MoveCursorFreely(XPosition, newYPosition, isInteractive, Movement.Y);
        }

        /// <summary>
        /// Change the data values on the cursor to the given X and Y data values.
        /// </summary>
        /// <remarks>
        /// This version of move cursor takes both x and y data values as input.
        /// </remarks>
        /// <param name="xValue">X data space value to move the cursor</param>
        /// <param name="yValue">Y data space value to move the cursor</param>
        /// <param name="isInteractive"><see langword="true"/> if this move will be part of an interactive move using the mouse;
        /// <see langword="false"/> if the move is programmatic.</param>
        public void MoveCursorXY(double xValue, double yValue, bool isInteractive)
        {
            //If this cursor is snapped to the plot, attempt to use a snap plot algorithim to move to a position.
            if (this.SnapMode == CursorSnapMode.ToPlot && CanUpdateMappedPoint() && this.associatedPlot.Snappable && !IsDataEmpty)
            {
                // This snap mode creates an association with the closest data point in the plot from the x and y values passed.
                MoveToClosestPointInPlot(xValue, yValue, isInteractive, Movement.XY);
                return;
            }
            else if (this.SnapMode == CursorSnapMode.NearestPoint && CanUpdateMappedPoint())
            {
                //This snap mode creates an association with the nearest data point in the plot figure that it finds.
                MoveToNearestPoint(xValue, yValue, isInteractive);
                return;
            }

            //This code simply moves to a point in the plot without snapping to anything
            MoveCursorFreely(xValue, yValue, isInteractive, Movement.XY);
        }


        /// <summary>
        /// Moves to a point that is closest to the point provided as movement specifies.
        /// </summary>
        /// <param name="xValue">The x value to move to.</param>
        /// <param name="yValue">The y value to move to.</param>
        /// <param name="isInteractive">Whether the movement is interactive.</param>
        /// <param name="movement">The direction of the movement.</param>
        protected virtual void MoveToClosestPointInPlot(double xValue, double yValue, bool isInteractive, Movement movement)
        {
            // Try to snap the position of the cursor to the nearest point on the plot from our current position.
            int closestPointIndex = -1;
            double[] mappedXPoints;
            double[] mappedYPoints;
            double newXPosition, newYPosition;
            Rectangle bounds = this.Bounds;
            // With smooth updates the mouse point is shifted into bounds moved to the origin, so
            // it matches plot points mapped into those bounds.
            if (this.Plot.SmoothUpdates && isInteractive)
            {
                bounds = RectangleInternal.MoveToOrigin(Bounds);
                xValue -= Bounds.X;
                yValue -= Bounds.Y;
            }
            // Programmatic values are data coordinates and are mapped to pixels here, so all
            // matching below happens in pixel space.
            if (!isInteractive)
            {
                Plot.MapDataPoint(bounds, xValue, yValue, out xValue, out yValue);
            }
            // Only interactive XY moves map the points through Map; every other case uses
            // MapDataPoints.
            GetPlotDataPoints(bounds, out mappedXPoints, out mappedYPoints, isInteractive && movement == Movement.XY);
            switch (movement)
            {
                case Movement.XY:
                    MathInternal.CalculateMinimumDistance(mappedXPoints, mappedYPoints, xValue, yValue, out closestPointIndex);
                    break;
                case Movement.X:
                    closestPointIndex = MathInternal.FindClosestPointIndex(mappedXPoints, xValue);
                    break;
                case Movement.Y:
                    closestPointIndex = MathInternal.FindClosestPointIndex(mappedYPoints, yValue);
                    break;
            }

            // A negative index means no point was matched, and the cursor stays where it is.
            if (closestPointIndex >= 0)
            {
                int closestPointIndexTemp;
                // Hit-testing at the pixel of the matched point, with zero distance, turns it back
                // into data coordinates and gives the plot's own index.
                this.Plot.HitTest((int)mappedXPoints[closestPointIndex], (int)mappedYPoints[closestPointIndex], 0/*distance*/, bounds, out newXPosition, out newYPosition, out closestPointIndexTemp);
                if (CanMove(newXPosition, newYPosition, isInteractive, movement))
                {
                    InternalMoveCursorXY(this.associatedPlot, newXPosition, newYPosition, closestPointIndexTemp, isInteractive);
                }
            }
        }
        /// <summary>
        /// Called by <see cref="MoveToClosestPointInPlot"/>
        /// </summary>
        /// <returns>true if the new position lies in a valid range for the movement</returns>
        protected bool CanMove(double newXPosition, double newYPosition, bool isInteractive, Movement movement)
        {
            switch (movement)
            {
                case Movement.XY:
                    // For XY moves both coordinates must be inside their domains; single-axis
                    // moves test only their own axis.
                    if (IsValidRange(this.Plot.XAxis.DataDomain, newXPosition, isInteractive)
                        && IsValidRange(this.Plot.YAxis.DataDomain, newYPosition, isInteractive))
                        return true;
                    break;
                case Movement.X:
                    if(IsValidRange(this.Plot.XAxis.DataDomain, newXPosition, isInteractive))
                        return true;
                    break;
                case Movement.Y:
                    if (IsValidRange(this.Plot.YAxis.DataDomain, newYPosition, isInteractive))
                        return true;
                    break;
            }
            return false;
        }
        /// <summary>
        /// Finds the closest point to the specified (x, y) values; moves the cursor to the 
        /// nearest point relative to the x,y parameters to find.
        /// </summary>
        protected virtual void MoveToNearestPoint(double xValue, double yValue, bool isInteractive)
        {
            // Retrieve the nearest point service.
            IFindPlotNearestPointService findNearestService = GetService(typeof(IFindPlotNearestPointService)) as IFindPlotNearestPointService;

            if (findNearestService != null)
            {
                // Interactive values are already pixels; programmatic values are data and are
                // mapped first.
                double xMapped = xValue;
                double yMapped = yValue;

                if (!isInteractive)
                    Plot.MapDataPoint(Bounds, xValue, yValue, out xMapped, out yMapped);

                CartesianPlotElement foundPlot;
                int foundIndex;

                findNearestService.FindPlotNearestPoint(xMapped, yMapped, Bounds, out foundPlot, out foundIndex);

                // A point that is found but lies outside an axis domain during a mouse move leaves
                // the cursor where it is, rather than falling back to a free move.
                if (foundPlot != null && foundIndex >= 0)
                {
                    double foundX, foundY;

                    foundPlot.GetDataPoint(foundIndex, out foundX, out foundY);

                    if (IsValidRange(foundPlot.XAxis.DataDomain, foundX, isInteractive)
                        && IsValidRange(foundPlot.YAxis.DataDomain, foundY, isInteractive))
                    {
                        InternalMoveCursorXY(foundPlot, foundX, foundY, foundIndex, isInteractive);
                        return;
                    }
                }
                else //if no point was found, ignore the styles
                {
                    // No point found on any plot, so the move goes ahead without snapping.
                    MoveCursorFreely(xValue, yValue, isInteractive, Movement.XY);
                    return;
                }
            }
            else
            {
                MoveCursorFreely(xValue, yValue, isInteractive, Movement.XY);
            }
        }
        /// <summary>
        /// Called by all the move functions to move the XY position freely.
        /// </summary>
        protected virtual void MoveCursorFreely(double xValue, double yValue, bool isInteractive, Movement movement)
        {

            // Snapping is not active or the mapping transform was not valid, just move to the specified position.
            if (!CanUpdateMappedPoint())
            {
                // Without a mappable plot the values are stored as given: no inverse mapping and
                // no clamping, even for mouse moves.
                InternalMoveCursorXY(Plot, xValue, yValue, this.index, isInteractive);
                return;
            }
            if (isInteractive)
            {
                // Mouse coordinates are pixels, so they are turned into data values before being
                // clamped to the axes.
                InverseMap(new PointF((float)xValue, (float)yValue), Bounds, out xValue, out yValue);
            }

            double testXValue = 0.0;
            double testYValue = 0.0;
            if (movement == Movement.X || movement == Movement.XY)
            {
                testXValue = SetFreeRange(this.Plot.XAxis.DataDomain, xValue, isInteractive);
            }
            else
                testXValue = XPosition;

            if (movement == Movement.Y || movement == Movement.XY)
            {
                testYValue = SetFreeRange(this.Plot.YAxis.DataDomain, yValue, isInteractive);
            }
            else
                testYValue = YPosition;

            InternalMoveCursorXY(Plot, testXValue, testYValue, this.index, isInteractive);
        }
        #endregion

        #region Cursor value access by index
        /// <summary>
        /// Checks if the cursor can snap to the Data Index
        /// </summary>
        /// <returns>false if the cursor can not snap to the point's Index else true</returns>
        public bool CanMoveByIndex()
        {
            if (Plot != null)
            {
                if (this.SnapMode == CursorSnapMode.NearestPoint || this.SnapMode == CursorSnapMode.ToPlot)
                {
                    if (!this.IsDataEmpty)
                        return Plot.Snappable;
                }
            }
            return false;
        }
        /// <summary>
        /// Gets the index for the current cursor position.
        /// </summary>
        /// <returns> An index into the data that a cursor has snapped to for a particular plot.</returns>
        /// <seealso cref="CanMoveByIndex"/>
        public int GetCurrentIndex()
        {
            if (!CanMoveByIndex())
                return -1;
            return index;
        }
        /// <summary>
        /// Moves the Cursor to the data specified by the index. <seealso cref="CanMoveByIndex"/>.
        /// </summary>
        /// <param name="index">Index of data you want to move the cursor to.</param>
        public void MoveCursor(int index)
        {
            if (CanMoveByIndex())
            {
                double xValue, yValue;
                // The index is passed to the plot without a range check; callers must keep it
                // below HistoryCount.
                Plot.GetDataPoint(index, out xValue, out yValue);
                InternalMoveCursorXY(Plot, xValue, yValue, index, false);
            }
        }
        /// <summary>
        /// Moves the cursor to the data at an offset from the current position. A negative offset moves to an earlier data point,
        /// and a positive offset moves to a later data point. When the cursor goes past the endoints, it caps it to the first or last 
        /// point. Returns false if the cursor does not move at all.
        /// </summary>
        /// <param name="pointCount">The offset from the current position.</param>
        public bool MoveCursorByIndex(int pointCount)
        {
            bool retVal = false;
            if (CanMoveByIndex())
            {
                // The offset is clamped to the data range: with 10 points, index 8 and offset +5
                // gives 9, and offset -20 gives 0.
                int result = index + pointCount;
                if (result >= Plot.HistoryCount)
                    result = Plot.HistoryCount - 1;
                if (result < 0)
                    result = 0;

                // Reports false when clamping leaves the index where it was, for example when
                // already at the last point.
                if(index != result) retVal = true;

                if (retVal)
                    MoveCursor(result);
            }
            return retVal;
        }
        #endregion	
    
        #region Formatting functions

        /// <summary>
        /// Gets the current label of the cursor.
        /// </summary>
        public string FormatLabel()
        {
            return this.FormatLabel(XPosition, YPosition);
        }

        /// <summary>
        /// Generates a string representation of the cursor at the specified data values.
        /// </summary>
        /// <param name="xData">x data to check</param>
        /// <param name="yData">y data to check</param>
        /// <returns>Cursor label string representation</returns>
        public string FormatLabel(double xData, double yData)
        {
            return this.labelFormatter.FormatXY(xData, yData);
        }
      
        #endregion
        
        #region Mapping Utitities
        /// <summary>
        /// Gets the mapped point
        /// </summary>
        /// <param name="bounds">The bounding rectangle which may be from the source.</param>
        /// <returns>The cursor position mapped into the bounds.</returns>
        protected override PointF GetMappedPoint(Rectangle bounds)
        {
            // Throws when there is no plot; the base class is expected to check
            // CanUpdateMappedPoint first.
            return Plot.MapDataPoint(bounds, XPosition, YPosition);
        }
    
        /// <summary>
        /// Validates the state of the element.
        /// </summary>
        [Conditional("DEBUG")]
        protected void ValidateCursor()
        {
            CartesianPlotElement plot = this.Plot;
            Debug.Assert(plot != null, "Cursor does not have an associated plot.");
        }
        #endregion
        
        #region Valid Mapped Position for the Plot and Cursor
        /// <summary>
        /// Checks to see if it is valid to update the index
        /// </summary>
        /// <param name="bounds">the bounds to use</param>
        /// <returns>true if the mapped point can be updated</returns>
        protected override bool CanUpdateMappedPoint(Rectangle bounds)
        {
            return this.CanUpdateMappedPoint(this.Plot, bounds);
        }
        /// <summary>
        /// Checks to see if it is valid to update the index
        /// </summary>
        /// <param name="plot">Plot element</param>
        /// <returns>true if the mapped point can be updated</returns>
        protected bool CanUpdateMappedPoint(CartesianPlotElement plot)
        {
            return this.CanUpdateMappedPoint(plot, this.Bounds);
        }
        /// <summary>
        /// Checks to see if it is valid to update the index
        /// </summary>
        /// <param name="bounds">Plot Bounds</param>
        /// <param name="plot">Plot element</param>
        protected bool CanUpdateMappedPoint(CartesianPlotElement plot, Rectangle bounds)
        {
            // Mapping is impossible with empty bounds, no plot, a plot owned by another graph, or
            // a plot in an invalid state.
            if (bounds == Rectangle.Empty)
                return false;
            if (plot == null)
                return false;
            if ((Owner != null) && ((plot.Owner) != Owner))
                return false;
            if (!plot.IsValidState)
                return false;

            return true;
        }
        #endregion

        #region Design time helper functions

        /// <summary>
        /// returns the current XPosition at design-time
        /// </summary>
        protected double GetCurrentXPosition()
        {
            double x = XPosition;
            if (DesignMode)
            {
                // In the designer the property grid value is shown, so the label follows edits
                // made there.
                x = Evaluate(PropertyXPosition.PropertyName, x);
            }
            return x;
        }
        /// <summary>
        /// returns the current YPosition at design-time
        /// </summary>
        protected double GetCurrentYPosition()
        {
            double y = YPosition;
            if (DesignMode)
            {
                y = Evaluate(PropertyYPosition.PropertyName, y);
            }
            return y;
        }
      
    	/// <summary>
    	/// Gets the plot assigned to this cursor at design-time.
    	/// </summary>
    	/// <returns>the plot element that the user assigned at design time to this cursor</returns>
        protected virtual CartesianPlotElement GetCurrentCartesianPlotElement()
        {
            CartesianPlotElement plotElement = this.Plot;
            if (DesignMode)
            {
                PropertyDescriptor plotPropertyDescriptor = TypeDescriptor.GetProperties(Object)[PropertyPlot.PropertyName];

                // A Plot value that is not an XYPlot leaves the run-time plot in place.
                XYPlot plot = plotPropertyDescriptor.GetValue(Object) as XYPlot;
                if (plot != null)
                    plotElement = plot.XYPlotElement;
            }

            return plotElement;
        }

        /// <summary>
        /// Evaluates a property given the ComponentModel data
        /// </summary>
        /// <param name="propertyName">name of the property</param>
        /// <param name="defaultValue">the value that it grab if it can't find it or it's not in design mode.</param>
        /// <returns>the value of the property or default value if not a vaild property</returns>
        private double Evaluate(string propertyName, double defaultValue)
        {
            double newValue = defaultValue;
            PropertyDescriptor plotPropertyDescriptor = TypeDescriptor.GetProperties(Object)[propertyName];
            if(plotPropertyDescriptor != null)
            {
                // The cast assumes a double-valued property; other types throw here.
                newValue = (double)plotPropertyDescriptor.GetValue(Object);
            }
            return newValue;
        }
        #endregion of design time helper functions

        #region protected member methods
        /// <override/>
        protected override ControlElement CreateClone()
        {
            // A clone is created without an owner; CopyTo fills in its state.
            return new XYCursorElement(null);
        }

        /// <override/>
        public override bool ShouldSerializeValue(object propertyKey)
        {   
            if(propertyKey == PropertyXPosition)
            {
                return (this.XPosition != DefaultXPosition);
            }
            else if(propertyKey == PropertyYPosition)
            {
                return (this.YPosition != DefaultYPosition);
            }
            else if(propertyKey == PropertyPlot)
            {
                return(this.Plot != null);
            }
            else if (propertyKey == PropertyLabelXFormat)
            {
                return this.labelFormatter.ShouldSerializeXFormat();
            }
            else if(propertyKey == PropertyLabelYFormat)
            {
                return this.labelFormatter.ShouldSerializeYFormat();
            }
            else if (propertyKey == PropertyLabelDisplay)
            {
                return (LabelDisplay != DefaultLabelDisplay);
            }
            return base.ShouldSerializeValue(propertyKey);
        }
        /// <override/>
        public override void ResetValue(object propertyKey)
        {
            if (propertyKey == PropertyXPosition)
                XPosition = DefaultXPosition;
            else if (propertyKey == PropertyYPosition)
                YPosition = DefaultYPosition;
            else if (propertyKey == PropertyPlot)
                Plot = (CartesianPlotElement)DefaultPlot;
            else if (propertyKey == PropertyLabelXFormat)
                this.labelFormatter.ResetXFormat();
            else if (propertyKey == PropertyLabelYFormat)
                this.labelFormatter.ResetYFormat();
            else if (propertyKey == PropertyLabelDisplay)
            {
                LabelDisplay = DefaultLabelDisplay;
            }
            else
                base.ResetValue(propertyKey);
        }
        /// <summary>
        /// Copies values from this object's properties to the
        /// clone's properties. Also copies inherited properties
        /// from the base classes.
        /// </summary>
        /// <param name="clone">A copy of this element.</param>
        protected override void CopyTo(ControlElement clone)
        {
            base.CopyTo(clone);

            XYCursorElement cursor = (XYCursorElement)clone;
            // A clone is never attached to this cursor's plot and holds no callbacks on it; the
            // plot must be assigned again.
            cursor.associatedPlot = null;
            cursor.xPosition = this.xPosition;
            cursor.yPosition = this.yPosition;
            // The formatter is cloned against the clone, so inherited formats come from the copy
            // and not from this cursor.
            cursor.labelFormatter = CloneLabelFormatter(clone);
            cursor.labelDisplay = this.labelDisplay;
        }

        /// <summary>
        /// Makes a clone of the XYDataFormatter that it returns.
        /// </summary>
        protected virtual XYDataFormatter CloneLabelFormatter(ControlElement clone)
        {
            return this.labelFormatter.Clone(clone as XYCursorElement);
        }
        /// <override/>
        protected override void OnActiveMove(int x, int y)
        {
            switch (DragAction)
            {
                case DragType.Center:
                    // Mouse coordinates are pixels; isInteractive true makes the move methods
                    // treat them as pixels and clamp them to the axes.
                    MoveCursorXY(x, y, true);
                    break;
                case DragType.Horizontal:
                    MoveCursorX(x, true);
                    break;
                case DragType.Vertical:
                    MoveCursorY(y, true);
                    break;
            }
        }

        /// <override/>
        public override void BeginInit()
        {
            base.BeginInit();
            // The init positions start at the current ones, so EndInit leaves a position that was
            // not assigned during initialization where it is.
            this.initXPosition = this.xPosition;
            this.initYPosition = this.yPosition;
        }

        /// <override/>
        public override void EndInit()
        {
            base.EndInit();

            // Init positions are applied only after base initialization, so snapping sees the
            // final plot and settings.
            this.XPosition = this.initXPosition;
            this.YPosition = this.initYPosition;
        }
        #endregion

        #region Protected movement enum

        /// <summary>
        /// Enum for controling movement of the cursor.
        /// </summary>
        protected enum Movement
        {
            X,
            Y,
            XY
        }
        #endregion

        #region Events

        /// <summary>
        ///  Raises the BeforeMove event.
        /// </summary>
        protected virtual void OnBeforeMove(ControlElementCursorMoveEventArgs e)
        {
            ControlElementCursorMoveEventHandler eventHandler = this.Events[EventBeforeMove] as ControlElementCursorMoveEventHandler;
            if (eventHandler != null)
                eventHandler(this, e);
        }

        /// <summary>
        /// Raised before the move of the cursor.
        /// </summary>        
        public event ControlElementCursorMoveEventHandler BeforeMove
        {
            add { AddEventHandler(EventBeforeMove, value); }
            remove { RemoveEventHandler(EventBeforeMove, value); }
        }

        /// <summary>
        ///  Raises the AfterMove event
        /// </summary>
        protected virtual void OnAfterMove(ControlElementCursorMoveEventArgs e)
        {
            ControlElementCursorMoveEventHandler eventHandler = this.Events[EventAfterMove] as ControlElementCursorMoveEventHandler;
            if (eventHandler != null)
                eventHandler(this, e);
        }

        /// <summary>
        /// Raised after the move of the cursor.
        /// </summary>
        public event ControlElementCursorMoveEventHandler AfterMove
        {
            add { AddEventHandler(EventAfterMove, value); }
            remove { RemoveEventHandler(EventAfterMove, value); }
        }
        #endregion

        #region Property keys and event keys
        /// <summary>
        /// Property key for X Posiiton.
        /// </summary>
        public static readonly PropertyKey PropertyXPosition = new PropertyKey("XPosition");
        /// <summary>
        /// Property key for Y Position.
        /// </summary>
        public static readonly PropertyKey PropertyYPosition = new PropertyKey("YPosition");
        /// <summary>
        /// Property key for Plot.
        /// </summary>
        public static readonly PropertyKey PropertyPlot = new PropertyKey("Plot");
        /// <summary>
        /// Format string for the cursors x label.
        /// </summary>
        public static readonly PropertyKey PropertyLabelXFormat = new PropertyKey("LabelXFormat");
        /// <summary>
        /// Format string for the cursors y label.
        /// </summary>
        public static readonly PropertyKey PropertyLabelYFormat = new PropertyKey("LabelYFormat");
        /// <summary>
        /// Controls which part of the cursor's xy position will be displayed
        /// </summary>
        public static readonly PropertyKey PropertyLabelDisplay = new PropertyKey("LabelDisplay");
        /// <summary>
        /// Event assoicated with the BeforeMove Event
        /// </summary>
        public static readonly object EventBeforeMove = new object();
        /// <summary>
        /// Event assoicated with the AfterMove Event
        /// </summary>
        public static readonly object EventAfterMove = new object();
        #endregion
    }
}
