using System;
using System.Drawing;
using System.ComponentModel;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Represents a two-dimensional cursor element on the intensity graph and is the help implementation for added properties to IntensityGraphCursor.
	/// </summary>
	internal class IntensityCursorElement : XYCursorElement, IXYZFormatProvider
	{
		/// <summary>
		/// Formats the cursor label according to the owning cursor's LabelDisplay, falling back to
		/// fewer values when the Z value could not be read.
		/// </summary>
		private class XYZCursorDataFormatter : XYZDataFormatter
		{
            private IntensityCursorElement cursorElement;

			public XYZCursorDataFormatter(IntensityCursorElement cursor)
				: base(cursor)
			{
                this.cursorElement = cursor;
			}

			public override string FormatXYZ(double xData, double yData, double zData)
			{
				string label = string.Empty;

				// based on the LabelDisplay, format the label data accordingly
                switch (this.cursorElement.LabelDisplay)
				{
					case IntensityCursorLabelDisplay.ShowXYZ:
						// IsZDataValid is set by GetZData, which GetFormatLabel evaluates as an
						// argument before this method runs, so the flag describes the zData passed
						// in here.
						if (this.cursorElement.IsZDataValid)
						{
							label = base.FormatXYZ(xData, yData, zData);
						}
						else
						{
							label = base.FormatXY(xData, yData);
						}
						break;
					case IntensityCursorLabelDisplay.ShowXY:
						label = base.FormatXY(xData, yData);
						break;
					case IntensityCursorLabelDisplay.ShowXZ:
                        if (this.cursorElement.IsZDataValid)
						{
							// The X/Y formatter is reused for a pair, so Z is printed with the Y
							// format string here rather than the Z format.
							label = base.FormatXY(xData, zData);
						}
						else
						{
							label = base.FormatX(xData);
						}
						break;
					case IntensityCursorLabelDisplay.ShowYZ:
                        if (this.cursorElement.IsZDataValid)
						{
							// Y is formatted with the X format and Z with the Y format, because
							// FormatXY applies its formats by position, not by meaning.
							label = base.FormatXY(yData, zData);
						}
						else
						{
							label = base.FormatY(yData);
						}
						break;
					case IntensityCursorLabelDisplay.ShowX:
						label = base.FormatX(xData);
						break;
					case IntensityCursorLabelDisplay.ShowY:
						label = base.FormatY(yData);
						break;
					// When Z is not valid this case leaves the label empty; there is no X or Y
					// fallback for a Z-only display.
					case IntensityCursorLabelDisplay.ShowZ:
                        if (this.cursorElement.IsZDataValid)
						{
							label = base.FormatZ(zData);
						}
						break;
				}

				return label;
			}
		}

		/// <summary>
		/// Specifies the default value for the LabelDisplay property.
		/// </summary>
		public const IntensityCursorLabelDisplay DefaultLabelDisplay = IntensityCursorLabelDisplay.ShowXYZ;

		/// <summary>
		/// Specifies the default value for the data index, which represents no index is specified.
		/// </summary>
		public const int DefaultDataIndex = -1;

		/// <summary>
		/// Specifies the key used with indexer properties to get and set the label level format string of an IntensityCursorElement as opposed to the X format string.
		/// </summary>
		public static readonly PropertyKey PropertyLabelZFormat = new PropertyKey("LabelZFormat");

		private IntensityCursorLabelDisplay labelDisplay = IntensityCursorLabelDisplay.ShowXYZ;

		/// <summary>
		/// Both indexes are DefaultDataIndex (-1) whenever the cursor sits at a free position
		/// rather than on a data point.
		/// </summary>
		private int dataIndexX;
		private int dataIndexY;

		/// <summary>
		/// Cached by GetZData; it only describes the most recent call, so read it after that call
		/// and before the next move.
		/// </summary>
		private bool isZDataValid;

		#region Constructors
		
		/// <summary>
		/// Constructs a new instance of an <see cref="IntensityCursorElement"/>.
		/// </summary>
		public IntensityCursorElement(object obj)
			: base(obj)
		{
			this.dataIndexX = DefaultDataIndex;
			this.dataIndexY = DefaultDataIndex;
			this.labelDisplay = DefaultLabelDisplay;
		}
		#endregion Constructors

		#region Public Methods
		/// <summary>
		/// Sets the position of the IntensityCursorElement to the specified X and Y data
		/// indexes and automatically moves the Z intensity cursor to the position.
		/// </summary>
		/// <param name="xIndex">X index of the data for the IntensityCursorElement.</param>
		/// <param name="yIndex">Y index of the data for the IntensityCursorElement.</param>
		public void MoveCursor(int xIndex, int yIndex)
		{
			// Index movement needs an intensity plot; otherwise the call does nothing and the
			// position is left unchanged.
			if (this.CanMoveByIndex())
			{
				IntensityPlotElement plot = this.Plot as IntensityPlotElement;
				double xValue, yValue, intensity;
				// The indexes are passed through without a range check here, so callers must keep
				// them inside the plot's history counts.
				plot.GetDataPoint(xIndex, yIndex, out xValue, out yValue, out intensity);
				AttemptMoveCore(this.Plot, xValue, yValue, xIndex, yIndex, false);
			}
		}

		/// <summary>
		/// Attempts to move the IntensityCursorElement a certain number of data points
		/// along the X Axis and returns true if the cursor was able to be moved.
		/// The IntensityCursorElement uses the data points from its current plot to move among.
		/// </summary>
		/// <param name="pointCount">The number of data points to move IntensityCursorElement from its current position. Positive values move toward the right, and 
		/// negative values move toward the left.</param>
		/// <returns>True if the IntensityCursorElement could move to a new position.</returns>
		public bool MoveCursorByIndexX(int pointCount)
		{
			if (this.CanMoveByIndex())
			{
				IntensityPlotElement plot = this.Plot as IntensityPlotElement;
				// The result is clamped to [0, HistoryCountX - 1]. For example, index 8 + 5 with
				// 10 columns gives 9. With an empty history the upper clamp gives -1, and the
				// lower clamp then raises it to 0.
				int newIndex = this.dataIndexX + pointCount;

				if (newIndex >= plot.HistoryCountX)
				{
					newIndex = plot.HistoryCountX - 1;
				}

				if (newIndex < 0)
				{
					newIndex = 0;
				}

				// Returns false when clamping leaves the index unchanged, for example when
				// stepping right while already on the last column.
				if (this.dataIndexX != newIndex)
				{
					this.MoveCursor(newIndex, this.dataIndexY);
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Attempts to move the IntensityCursorElement a certain number of data points
		/// along the Y Axis and returns true if the cursor was able to be moved.
		/// The IntensityCursorElement uses the data points from its current plot to move among.
		/// </summary>
		/// <param name="pointCount">The number of data points to move IntensityCursorElement from its current position. Positive values move toward the right, and 
		/// negative values move toward the left.</param>
		/// <returns>True if the IntensityCursorElement could move to a new position.</returns>
		public bool MoveCursorByIndexY(int pointCount)
		{
			if (this.CanMoveByIndex())
			{
				IntensityPlotElement plot = this.Plot as IntensityPlotElement;
				// Same clamp as the X case, applied to [0, HistoryCountY - 1]. From index 0, a
				// step of -3 stays at 0 and returns false.
				int newIndex = this.dataIndexY + pointCount;

				if (newIndex >= plot.HistoryCountY)
				{
					newIndex = plot.HistoryCountY - 1;
				}

				if (newIndex < 0)
				{
					newIndex = 0;
				}

				if (this.dataIndexY != newIndex)
				{
					this.MoveCursor(this.dataIndexX, newIndex);
					return true;
				}
			}

			return false;
		}

		#endregion Public Methods

		#region Protected methods

		protected override void MoveToClosestPointInPlot(double xValue, double yValue, bool isInteractive, Movement movement)
		{
			int xIndex = -1;
			int yIndex = -1;
			double[] xData, yData;
			double xData1, yData1;

			Rectangle plotBounds = this.Bounds;

			//if the plot is smooth updating and the cursor is
			//the interactive one, offset relative to the bounds's
			//top left
			if (this.Plot.SmoothUpdates && isInteractive)
			{
				plotBounds = RectangleInternal.MoveToOrigin(this.Bounds);
				xValue -= this.Bounds.X;
				yValue -= this.Bounds.Y;
			}

			IntensityPlotElement plot = this.Plot as IntensityPlotElement;
			// if we aren't interactive, get the bitmap coordinates
			if (!isInteractive)
			{
				plot.MapIntensityDataPoint(plotBounds, xValue, yValue, out xValue, out yValue); 
			}

			// get the full set of points we could be cursoring to
			this.GetPoints(plotBounds, out xData, out yData, isInteractive && movement == Movement.XY);
			switch (movement)
			{
				case Movement.XY:
					xIndex = MathInternal.FindClosestPointIndexWithoutSpecialValueCheck(xData, xValue); 
					yIndex = MathInternal.FindClosestPointIndexWithoutSpecialValueCheck(yData, yValue); 
					break;
				case Movement.X:
					xIndex = MathInternal.FindClosestPointIndexWithoutSpecialValueCheck(xData, xValue);
					// A single-axis move keeps the other index. If that index is -1 (free
					// position), the check below skips the move entirely.
					yIndex = this.dataIndexY;
					break;
				case Movement.Y:
					yIndex = MathInternal.FindClosestPointIndexWithoutSpecialValueCheck(yData, yValue);
					xIndex = this.dataIndexX; 
					break;
			}
			if (xIndex >= 0 && yIndex >= 0)
			{
				int closestDataIndexX, closestDataIndexY;
				double closestValueZ;
				// The index found above is turned back into a pixel and hit-tested, so the data
				// value and indexes come from the plot rather than from the pixel.
				plot.HitTest((int)xData[xIndex], (int)yData[yIndex], plotBounds, out xData1, out yData1, out closestValueZ, out closestDataIndexX, out closestDataIndexY);
				if (this.CanMove(xData1, yData1, isInteractive, movement))
				{
					this.AttemptMoveCore(this.Plot, xData1, yData1, closestDataIndexX, closestDataIndexY, isInteractive);
				}
			}
		}

		protected override void MoveToNearestPoint(double xValue, double yValue, bool isInteractive)
		{
			// This service is dereferenced without a null check, so it must be registered whenever
			// nearest-point snapping is used.
			IFindIntensityPlotNearestPointService findPointService = this.GetService(typeof(IFindIntensityPlotNearestPointService)) as IFindIntensityPlotNearestPointService;

			// if we aren't interactive, get the bitmap coordinates
			double xRelative = xValue;
			double yRelative = yValue;
			if (!isInteractive)
			{
				IntensityPlotElement plot = this.Plot as IntensityPlotElement;
				plot.MapIntensityDataPoint(this.Bounds, xValue, yValue, out xRelative, out yRelative);			
			}

			IntensityPlotElement closestPlot;
			int outXIndex, outYIndex;
			findPointService.FindIntensityPlotNearestPoint(xRelative, yRelative, this.Bounds, out closestPlot, out outXIndex, out outYIndex);

			// When no plot or point is found, the cursor falls back to free movement instead of
			// staying where it is.
			if (closestPlot != null && outXIndex >= 0 && outYIndex >= 0)
			{
				double xClosest, yClosest, zClosest;
                closestPlot.GetDataPoint(outXIndex, outYIndex, out xClosest, out yClosest, out zClosest);

                // The move is dropped silently when the nearest point lies outside either axis
                // data domain.
                if (IsValidRange(closestPlot.XAxis.DataDomain, xClosest, isInteractive)
                 && IsValidRange(closestPlot.YAxis.DataDomain, yClosest, isInteractive))
                {
                    this.AttemptMoveCore(closestPlot, xClosest, yClosest, outXIndex, outYIndex, isInteractive);
                }
			}
			else
			{
				this.MoveCursorFreely(xValue, yValue, isInteractive, Movement.XY);
			}
		}

		protected override void MoveCursorFreely(double xValue, double yValue, bool isInteractive, Movement movement)
		{
			// cannot map points to an intensitygraph
			if (CanUpdateMappedPoint() == false)
			{
                // AttemptMove will no matter what move to this location
				this.AttemptMoveCore(this.Plot, xValue, yValue, DefaultDataIndex, DefaultDataIndex, isInteractive);
				return;
			}

			double newXPosition, newYPosition;

			// if we are interactive, translate the given x and y values to relative values within the chart
			if (isInteractive)
			{
				IntensityPlotElement plot = this.Plot as IntensityPlotElement;
				// Interactive input arrives in pixels, so it is converted back to data values
				// before being fitted to the axis domains.
				plot.InverseMapIntensityDataPoint(this.Bounds, xValue, yValue, out xValue, out yValue);
			}

			if (movement == Movement.X || movement == Movement.XY)
			{
                newXPosition = SetFreeRange(this.Plot.XAxis.DataDomain, xValue, isInteractive);
			}
			else //Movement.Y
			{
				newXPosition = this.XPosition;
			}

			if (movement == Movement.Y || movement == Movement.XY)
			{
                newYPosition = SetFreeRange(this.Plot.YAxis.DataDomain, yValue, isInteractive);
			}
			else // Movement.X
			{
				newYPosition = this.YPosition;
			}

			
			// the new positions are not tied to data points, so no indexes are given
			this.AttemptMoveCore(this.Plot, newXPosition, newYPosition, DefaultDataIndex, DefaultDataIndex, isInteractive);
		}

		/// <summary>
		/// This method attempt to move the cursor to a given position that was calculated in one
		/// of the AttemptMoveHelper methods. If it was a successful move then the cursor element is moved.
		/// </summary>
        private void AttemptMoveCore(CartesianPlotElement newPlot, double xValue, double yValue, int indexX, int indexY, bool isInteractive)
		{
			// This does nothing unless position, plot or either index differs. An index-only
			// change still fires the events, so that Z can be looked up again.
			if (xValue != this.XPosition || yValue != this.YPosition || this.Plot != newPlot || this.dataIndexX != indexX || this.dataIndexY != indexY)
			{
                ControlElementCursorMoveEventArgs e = new ControlElementCursorMoveEventArgs(this, newPlot, xValue, yValue, isInteractive ? Action.MouseMove : Action.Code);
				// BeforeMove handlers may cancel the move. Plot, position and indexes are only
				// committed together after that, so they never disagree.
				this.OnBeforeMove(e);
				if (e.Cancel == false)
				{
                    this.SetPlot(newPlot);
					this.SetXYPosition(xValue, yValue);
					this.dataIndexX = indexX;
					this.dataIndexY = indexY;

					// notify listeners about the change
					this.OnAppearanceChanged();

					// fire after move event
					this.OnAfterMove(new ControlElementCursorMoveEventArgs(this, isInteractive ? Action.MouseMove : Action.Code));
				}
			}
		}

		/// <summary>
		/// Gets the xMap and yMap arrays from the associated plot element.
		/// </summary>
		/// <param name="plotBounds">Set to the bounds of the area to draw the plot.</param>
        /// <param name="xMap">Set to the array of x pixel values for the plot. If the plot element is mapping to polar
		/// coordinates, the x values are in cartesian coordinates for each pixel value.</param>
        /// <param name="yMap">Set to the array of y pixel values for the plot. If the plot element is mapping to polar
		/// coordinates, the y values are in cartesian coordinates for each pixel value.</param>
		/// <param name="useUpsample">Set to True to use the upsample value if the plot is IntensityGraph</param>
        private void GetPoints(Rectangle plotBounds, out double[] xMap, out double[] yMap, bool useUpsample)
		{
            IntensityPlotElement plotElement = this.Plot as IntensityPlotElement;
			double [,] zMap;
			// MapIntensityData yields the upsampled pixel map. MapIntensityDataPoints yields one
			// entry per data point.
			if (useUpsample)
			{
				plotElement.MapIntensityData(plotBounds, out xMap, out yMap, out zMap);
			}
			else
			{
				plotElement.MapIntensityDataPoints(plotBounds, out xMap, out yMap, out zMap, false);
			}
		}

		#endregion Protected methods

		#region Public properties

		/// <summary>
		/// Gets and sets what information is shown in the format label of an XYZ cursor.
		/// </summary>
		public IntensityCursorLabelDisplay LabelDisplay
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
					this.OnAppearanceChanged();
                    this.OnPropertyChanged(PropertyLabelDisplay);
				}
			}
		}

		/// <summary>
		/// Gets or sets the format string to use for the Level data in the label of the IntensityCursorElement.
		/// This formatting overrides the format string specified by <see cref="Plot"/>.
		/// </summary>
		public FormatString LabelZFormat
		{
			get 
            { return XYZLabelFormatter.ZFormat; }
			set 
			{
                if (XYZLabelFormatter.ZFormat != value)
                {
                    XYZLabelFormatter.ZFormat = value;

                    OnAppearanceChanged();
                    // The change is reported under PropertyLabelZFormat.
                    OnPropertyChanged(PropertyLabelZFormat);
                }
			}
		}
		#endregion Public properties
		#region Non-public properties

        protected XYZDataFormatter XYZLabelFormatter
		{
			get
			{
                // Null unless CreateLabelFormatter produced an XYZDataFormatter; members that use
                // this property rely on that override.
                return this.XYLabelFormatter as XYZDataFormatter;
			}
		}

		#endregion Non-public properties

		#region IXYZFormatProvider
        FormatString IXYZFormatProvider.ZFormat
        {
            get 
            {
                FormatString newFormat = null;
                // Returns null when there is no plot, so the formatter falls back to its fixed
                // default format.
                CartesianPlotElement cartesianPlot = this.GetCurrentCartesianPlotElement();
                if (cartesianPlot != null)
                {
                    IXYZFormatProvider format = cartesianPlot as IXYZFormatProvider;
                    newFormat = format.ZFormat;
                }

                return newFormat;
            }
        }
		#endregion IXYZFormatProvider
		#region Non-public methods

        protected override XYDataFormatter CreateLabelFormatter()
        {
            return new XYZCursorDataFormatter(this);
        }
		
        /// <summary>
		/// Returns a string representing the x, y and z data of the cursor's current position.
		/// </summary>
		protected override string GetFormatLabel()
		{
            // GetZData is evaluated before FormatXYZ runs, which refreshes IsZDataValid for the
            // label cases.
            return this.XYZLabelFormatter.FormatXYZ(this.GetCurrentXPosition(), this.GetCurrentYPosition(), this.GetZData());
		}

		public void GetCurrentIndexes(out int xIndex, out int yIndex)
		{
			// cannot retrieve indexes
			if (!this.CanMoveByIndex())
			{
				// Without an intensity plot, both indexes are reported as -1 whatever the stored
				// values are.
				xIndex = yIndex = -1;
				return;
			}

			xIndex = this.dataIndexX;
			yIndex = this.dataIndexY;
		}

		/// <summary>
		/// Returns the current plot of the XYCursorElement. This method is intended
		/// to be virtual so that can run inside of DesignMode and return a valid plot
		/// in design time. Since the Plot is not set in designer the element cannot return a 
		/// valid Plot when get_Plot is called.
		/// </summary>
		/// <returns> Returns the current plot of the XYCursorElement.</returns>
		protected override CartesianPlotElement GetCurrentCartesianPlotElement()
		{
			CartesianPlotElement currentPlot = this.Plot;

			// At design time Plot is not assigned, so the plot is read through the component's
			// Plot property descriptor instead.
			if (this.DesignMode)
			{
				PropertyDescriptor property = TypeDescriptor.GetProperties(this.Object)[PropertyPlot.PropertyName];
				IntensityPlot plotComponent = property.GetValue(this.Object) as IntensityPlot;
				if (plotComponent != null)
				{
					currentPlot = plotComponent.IntensityPlotElement;
				}
			}

			return currentPlot;
		}

		/// <summary>
		/// Returns true if the latest Z picked-up data that was cached during a call to <see cref="GetZData"/> is valid.
		/// The value returned may not be relevant after a cursor move occurs, and should be checked after a succesful
		/// call to GetZData.
		/// </summary>
		internal bool IsZDataValid
		{
			get { return this.isZDataValid; }
		}

        /// <summary>
        /// Returns the current Z value of the XYZ cursor.
        /// </summary>
        private double GetZData()
        {
            // NaN with the flag false is what callers see at design time or when the plot has no
            // value at the position.
            double zData = double.NaN;
			this.isZDataValid = false;
			
			if (!this.DesignMode)
			{
				IntensityPlotElement plot = this.Plot as IntensityPlotElement;
                // the xy values are mapped directly into the Z coordinates if the indicies aren't used
				if (this.dataIndexX != DefaultDataIndex && this.dataIndexY != DefaultDataIndex)
				{
					double xValue, yValue;
                    plot.GetDataPoint(this.dataIndexX, this.dataIndexY, out xValue, out yValue, out zData);
                    this.isZDataValid = true;
                }
                else
                {
                    this.isZDataValid = plot.TryGetZValue(this.GetXPosition(), this.GetYPosition(), out zData);
                }
            }

			return zData;
        }

		/// <summary>
		/// Returns true if the given propertyKey should be serialized.
		/// </summary>
		/// <param name="propertyKey">Identifies the member of this class that is being checked for values to serialize.</param>
		/// <returns>True if the test value for the given propertyKey should be serialized; otherwise, false.</returns>
		public override bool ShouldSerializeValue(object propertyKey)
		{
			if (propertyKey == PropertyLabelZFormat)
			{
				return this.XYZLabelFormatter.ShouldSerializeZFormat();
			}
			if (propertyKey == PropertyLabelDisplay)
			{
				return this.labelDisplay != IntensityCursorLabelDisplay.ShowXYZ;
			}
			return base.ShouldSerializeValue (propertyKey);
		}

		/// <summary>
		/// Resets the value identified by the given key to it's default value.
		/// </summary>
		/// <param name="propertyKey">Identifies the member of this class to reset to it's default value.</param> 
		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyLabelZFormat)
			{
				this.XYZLabelFormatter.ResetZFormat();
			}
			else if (propertyKey == PropertyLabelDisplay)
			{
				// Unlike the setter, a reset changes the value without raising appearance or
				// property change notifications.
				this.labelDisplay = IntensityCursorLabelDisplay.ShowXYZ;
			}
			else
			{
				base.ResetValue(propertyKey);
			}
		}

		/// <summary>
		/// Creates a new copy of the current <see cref="IntensityCursorElement"/> element.
		/// </summary>
		/// <returns>A new element of the same type as the current element.</returns>
		protected override ControlElement CreateClone()
		{
			// The clone is built with a null object; CopyTo then copies labelDisplay, while the
			// data indexes keep their -1 defaults.
			return new IntensityCursorElement(null);
		}

		/// <summary>
		/// Copies all the properties of an <see cref="IntensityCursorElement"/> onto a new instance.
		/// </summary>
		/// <param name="clone">The cloned instance to copy properties to.</param>
		protected override void CopyTo(ControlElement clone)
		{
			base.CopyTo (clone);
			IntensityCursorElement xyzClone = clone as IntensityCursorElement;
			xyzClone.labelDisplay = this.labelDisplay;
		}

		protected override XYDataFormatter CloneLabelFormatter(ControlElement clone)
		{
			IntensityCursorElement xyzClone = clone as IntensityCursorElement;
            // The label formatter is cloned against the new cursor, so Z format lookups go to the
            // clone's plot and not this one's.
            return this.XYZLabelFormatter.Clone(xyzClone);
		}
		#endregion Non-public methods
	}
}
