/*
 * Lays out and paints a color scale: the client rectangle is split into a strip for the scale's
 * internal X or Y axis and a strip for the colored bar, and the axis strip is pushed to that
 * internal axis so it can compute its divisions. Drawing asks the ColorScaleElement to draw that
 * axis, then fills high and low clip areas with the scale's high and low colors, then paints the
 * bar span by span from the filtered color map, turning each entry's value into a pixel coordinate
 * through the internal axis. Layout has to run before drawing, because the bar and clip rectangles
 * are read from the rectangles Layout stores. The base class's caption, baseline, tick and label
 * positioning return empty values here. Edit range handles come from the internal axis's minimum
 * and maximum device tick values.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using NationalInstruments;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <include file='Internal/docs.xml' path='docs/classDoc[@name="ColorScaleInnerAxisElement"]/*'/>
	internal class ColorScaleInnerAxisElement : InnerAxisElement
	{
		
		#region FIELDS
		
		/// <summary>
		/// Passed as the axis element when CreateClone builds a copy.
		/// </summary>
		protected static readonly ColorScaleElement DefaultAxisElement;
		
		//this is the fixed position of the inner axis element within the graph
		private const ColorScalePosition position = ColorScalePosition.Right;

		//minimum thickness of the color bar
		internal const int MinimumColorBarThickness = 20;
		internal const int Margin = 1;

		//adds a bit of padding between the top of our colorbar and the axis cross mark
		internal const int EndColorBarDistance = 2;

		/// <summary>
		/// Strip for the internal axis's ticks and labels; Layout sets it and hands a clamped copy
		/// to the internal axis as its bounds.
		/// </summary>
		private Rectangle innerAxisRectangle = Rectangle.Empty;
		/// <summary>
		/// Strip where the bar and the high and low clip areas are painted; Layout sets it and the
		/// drawing and clip rectangle methods read it.
		/// </summary>
		private Rectangle internalAxisRectangle = Rectangle.Empty;
		#endregion
		
		#region CONSTRUCTORS
		
		/// <include file='Internal/docs.xml' path='docs/constructor[@name="ColorScaleInnerAxisElement"]/*'/>
		public ColorScaleInnerAxisElement(object obj, ColorScaleElement axisElement, 
			bool isAxisElementEventListener) : base(obj, axisElement, isAxisElementEventListener)
		{ 
			// Only the border and foreground phases are drawn; the foreground carries the axis,
			// the clip areas and the bar.
			DrawPhases = DrawPhases.Border | DrawPhases.Foreground;
		}
		#endregion
		
		#region PROPERTIES
		
		/// <summary> Property to retrieve the ColorScaleElement associated with this ColorScaleInnerAxisElement.
		/// </summary>
		public ColorScaleElement ColorScaleContainer
		{
			get
			{
				// Yields null when the base axis element is not a ColorScaleElement, and most
				// members here dereference it without a check.
				return this.AxisElement as ColorScaleElement;
			}
		}
		
		/// <summary>
		/// Gets the axis visibility state, taken from the ColorScaleElement.
		/// </summary>
		public override bool Visible
		{
			get
			{
				// Visibility follows the container.
				return ColorScaleContainer.Visible;
			}
			// The assigned value is discarded, so visibility can't be set on this element.
			set{}
		}
		
		protected override XYAxisType AxisType
		{
			get
			{
				return NationalInstruments.Restricted.XYAxisType.Color;
			}
		}
		
		/// <summary> Returns whether the labels expand leftwards.</summary>
		protected override bool LabelExpandsLeftwards
		{
			get
			{
				// For a vertical scale, a Right position selects the Right inner Y element and any
				// other position selects Left; labels expand leftwards when that element's
				// alignment includes Left. A horizontal scale reports false.
				if (ColorScaleContainer.IsVerticalAxis)
				{
					YAxisPosition yyAxisPosition = YAxisPosition.Left;
					if (ColorScaleContainer.Position == ColorScalePosition.Right) 
					{
						yyAxisPosition = YAxisPosition.Right;
					}
					YInnerAxisElement innerAxisElement = ((YAxisElement)ColorScaleContainer.InternalAxisElement).GetCorrectInnerAxisElement(yyAxisPosition);
					return ((innerAxisElement.Alignment & YAxisPosition.Left) == YAxisPosition.Left);
				}
				return false;
			}
		}
		
		public override bool IsLayingOut
		{
			get
			{
				// The layout flag lives on the internal axis's inner element, and the setter
				// writes it only when the value changes.
				return ColorScaleContainer.GetCorrectInternalInnerAxisElement().IsLayingOut;
			}
			set
			{
				if (ColorScaleContainer.GetCorrectInternalInnerAxisElement().IsLayingOut != value)
				{
					ColorScaleContainer.GetCorrectInternalInnerAxisElement().IsLayingOut = value;
				}
			}
		}
		
		#endregion
		
		#region METHODS

		/// <summary>
		/// Left empty because captions are not drawn here (ShouldDrawCaption returns false).
		/// </summary>
		protected override void SetCaptionElementOrientation()
		{
		}

		internal override Size CalculatePreferredSize(LayoutArgs layoutArgs)
		{
			return ColorScaleContainer.GetPreferredSize(layoutArgs);
		}
		
		/// <summary>
		/// Shrinks the client rectangle by one pixel on every side and splits it by orientation and
		/// position into the axis strip and the bar strip. Example: a Top horizontal scale with
		/// client (0,0,200,60) and axis height 25 gives tmp (1,1,198,58), axis strip (3,1,194,25)
		/// and bar (1,26,198,33).
		/// </summary>
		internal override void Layout(LayoutArgs layoutArgs)
		{			
			if (layoutArgs.ClientRectangle == Rectangle.Empty)
			{
				//An empty rectangle, or any rectangle that is too small will cause ranges to crash later because they will not increase as pixels than tick marks dimensions
				//so we force layout on the actual axis here, so that caches are unaffected by layout-ing sizes without specific information related to the ColorScale.
				ColorScaleContainer.GetCorrectInternalInnerAxisElement().Layout(layoutArgs);
				return;
			}
			
			// One-pixel inset on each side, so width and height each lose 2.
			Rectangle tmpRectangle = new Rectangle(layoutArgs.ClientRectangle.Left + 1, layoutArgs.ClientRectangle.Top + 1, layoutArgs.ClientRectangle.Width - 2, layoutArgs.ClientRectangle.Height - 2);

			if (ColorScaleContainer.IsHorizontalAxis)
			{
				XAxisElement actualAxisElement = ColorScaleContainer.InternalAxisElement as XAxisElement;
				// Bottom selects the Bottom inner X element and any other position selects Top;
				// that element's preferred height becomes the axis strip height.
				XAxisPosition xxAxisPosition = XAxisPosition.Top;
				if (ColorScaleContainer.Position == ColorScalePosition.Bottom) 
				{
					xxAxisPosition = XAxisPosition.Bottom;
				}
				int axisHeight = actualAxisElement.GetCorrectInnerAxisElement(xxAxisPosition).CalculatePreferredSize(layoutArgs).Height;

				if (this.ColorScaleContainer.Position == ColorScalePosition.Top)
				{
					// Top: the axis strip sits at the top, inset by EndColorBarDistance at both
					// ends, and the bar takes the remaining height below it.
					this.innerAxisRectangle = new Rectangle(tmpRectangle.X + EndColorBarDistance, tmpRectangle.Y, tmpRectangle.Width - (2 * EndColorBarDistance), axisHeight);
					this.internalAxisRectangle = new Rectangle(tmpRectangle.X, tmpRectangle.Y + axisHeight, tmpRectangle.Width, tmpRectangle.Height - axisHeight);
				}
				else if (this.ColorScaleContainer.Position == ColorScalePosition.Bottom)
				{					
					// Bottom: if at least MinimumColorBarThickness is left above the axis, the bar
					// fills that space and the axis sits at the bottom. Otherwise the bar is held
					// at 20 pixels and the axis starts just below it. Example: height 30 with axis
					// height 25 leaves 5, so the bar is 20 high and the axis starts at Y+20.
					if (tmpRectangle.Height- axisHeight >= MinimumColorBarThickness)
					{
						this.innerAxisRectangle = new Rectangle(tmpRectangle.X + EndColorBarDistance, tmpRectangle.Y + tmpRectangle.Height - axisHeight, tmpRectangle.Width - (2 * EndColorBarDistance), axisHeight);
						this.internalAxisRectangle = new Rectangle(tmpRectangle.X, tmpRectangle.Y, tmpRectangle.Width, tmpRectangle.Height - axisHeight);
					}
					else
					{
						this.innerAxisRectangle = new Rectangle(tmpRectangle.X + EndColorBarDistance, tmpRectangle.Y + MinimumColorBarThickness, tmpRectangle.Width - (2 * EndColorBarDistance), axisHeight);
						this.internalAxisRectangle =  new Rectangle(tmpRectangle.X, tmpRectangle.Y, tmpRectangle.Width, MinimumColorBarThickness);
					}
				}
				
				// Rectangle is a struct, so clamping this copy leaves innerAxisRectangle
				// unchanged.
				Rectangle correctRectangle = this.innerAxisRectangle;
				
				//if the width of ColorScale bar is negative, set it to zero.
				if (correctRectangle.Width < 0)
				{
					correctRectangle.Width = 0;
				}
				else if (correctRectangle.Height < 0)
				{
					//if the height of ColorScale bar is less than zero, set it to zero.
					correctRectangle.Height = 0;
				}
				// The same rectangle goes to the axis and to both of its inner elements, so
				// whichever side is in use lays out in the same strip.
				actualAxisElement.Bounds = correctRectangle;
				actualAxisElement.InnerAxisTop.Bounds = correctRectangle;
				actualAxisElement.InnerAxisBottom.Bounds = correctRectangle;
				
				// Divisions are computed for the axis strip alone, passing the current layout
				// flag.
				actualAxisElement.CalculateDivisionData(new LayoutArgs(layoutArgs.Graphics, correctRectangle), IsLayingOut);
			}
			else if (ColorScaleContainer.IsVerticalAxis)
			{
				YAxisElement actualAxisElement = ColorScaleContainer.InternalAxisElement as YAxisElement;
				// Right selects the Right inner Y element and any other position selects Left;
				// that element's preferred width becomes the axis strip width.
				YAxisPosition yyAxisPosition = YAxisPosition.Left;
				if (ColorScaleContainer.Position == ColorScalePosition.Right) 
				{
					yyAxisPosition = YAxisPosition.Right;
				}
				int axisWidth = actualAxisElement.GetCorrectInnerAxisElement(yyAxisPosition).CalculatePreferredSize(layoutArgs).Width;
				
				if (this.ColorScaleContainer.Position == ColorScalePosition.Left)
				{
					// Left: the axis strip is on the left, inset by EndColorBarDistance at top and
					// bottom, and the bar fills the width to its right.
					this.innerAxisRectangle = new Rectangle(tmpRectangle.X, tmpRectangle.Y + EndColorBarDistance, axisWidth, tmpRectangle.Height - (2 * EndColorBarDistance));
					this.internalAxisRectangle = new Rectangle(tmpRectangle.X + axisWidth, tmpRectangle.Y, tmpRectangle.Width - axisWidth, tmpRectangle.Height);
				}
				else if (this.ColorScaleContainer.Position == ColorScalePosition.Right)
				{
					// Right: the same fallback as Bottom. Example: tmp width 50 with axis width 40
					// leaves 10, so the bar is held at 20 wide at tmp.X and the axis starts at
					// tmp.X+20.
					if (tmpRectangle.Width - axisWidth >= MinimumColorBarThickness)
					{
						this.innerAxisRectangle = new Rectangle(tmpRectangle.X + tmpRectangle.Width - axisWidth, tmpRectangle.Y + EndColorBarDistance, axisWidth, tmpRectangle.Height - (2 * EndColorBarDistance)); 
						this.internalAxisRectangle = new Rectangle(tmpRectangle.X, tmpRectangle.Y, tmpRectangle.Width - axisWidth, tmpRectangle.Height);
					}
					else
					{
						this.innerAxisRectangle = new Rectangle(tmpRectangle.X + MinimumColorBarThickness, tmpRectangle.Y + EndColorBarDistance, axisWidth, tmpRectangle.Height - (2 * EndColorBarDistance));
						this.internalAxisRectangle = new Rectangle(tmpRectangle.X, tmpRectangle.Y, MinimumColorBarThickness, tmpRectangle.Height);
					}
				}
				
				// A clamped copy again, as in the horizontal branch.
				Rectangle correctRectangle = this.innerAxisRectangle;
				if (correctRectangle.Width < 0)
				{
					correctRectangle.Width = 0;
				}
				else if (correctRectangle.Height < 0)
				{
					correctRectangle.Height = 0;
				}
			
				// The axis and both of its inner Y elements share the one strip.
				actualAxisElement.Bounds = correctRectangle;
				actualAxisElement.InnerAxisLeft.Bounds = correctRectangle;
				actualAxisElement.InnerAxisRight.Bounds = correctRectangle;
				actualAxisElement.CalculateDivisionData(new LayoutArgs(layoutArgs.Graphics, correctRectangle), IsLayingOut);	
			}	
		}

		/// <summary>
		/// The caption bounds, baseline, tick endpoints and label origin from the base class all
		/// come back empty; axis rendering goes through ColorScaleContainer.DrawAxis in
		/// DrawForeground.
		/// </summary>
		protected override Rectangle CalculateCaptionBounds(Graphics graphics, Rectangle completeAxisBounds)
		{
			return Rectangle.Empty;
		}

		protected override RectangleF GetBaseLineRectangle(Rectangle bounds)
		{
			return Rectangle.Empty;
		}
		
		public override void CalculateTickStartEndCoordinates(bool tickVisible, float tickStart, float tickLength, Rectangle bounds, 
                                                              out PointF tickStartScreenCoordinate, out PointF tickEndScreenCoordinate)
		{
			tickStartScreenCoordinate = Point.Empty;
			tickEndScreenCoordinate = Point.Empty;
		}
		
		protected override PointF CalculateLabelTopLeftCoordinate(AxisDrawingInfo drawingInfo, PointF tickEndScreenCoordinate)
		{
			return Point.Empty;
		}			

		protected override NationalInstruments.Restricted.ControlElement CreateClone ()
		{
			// The copy gets no owner object, uses DefaultAxisElement and listens to axis element
			// events.
			return new ColorScaleInnerAxisElement(null, DefaultAxisElement, true);
		}

		protected override void DrawForeground(ComponentDrawArgsInternal args)
		{
			//pass this ColorScale's properties into a simulated YAxisElement
			ColorScaleContainer.DrawAxis(new ComponentDrawArgsInternal(new ComponentDrawArgs(args.Graphics, ColorScaleContainer.InternalAxisElement.Bounds)));
			
			// The clip areas and the bar are painted after the axis, so they cover any overlap
			// with it.
			DrawColorScaleSquare(args);
		}
		
		/// <summary>
		/// Walks consecutive pairs of color map entries, converts each value to an integer pixel
		/// coordinate on the internal axis, and fills the span between them across the whole bar
		/// width (vertical) or height (horizontal). Each span starts at the smaller coordinate and
		/// is one pixel longer than the difference, so neighbors share a pixel and the direction
		/// doesn't matter. Example: coordinates 120 and 80 on a vertical scale give a rectangle at
		/// y 80 with height 41.
		/// </summary>
		private void DrawColorBar(ComponentDrawArgsInternal args)
		{
			Graphics graphics = args.Graphics;
			
			IntensityColorMap colorMap = ColorScaleContainer.FilteredColorMap;
			
			ColorMapEntry prevColorMapEntry, currentColorMapEntry;
			double previousDeviceTickValue, currentDeviceTickValue;
			Color previousColor, currentColor;
			
			int x = 0;
			int y = 0;
			int width = 0;
			int height = 0;
			
			
			// The first entry is read before the loop so each pass shifts current into previous; a
			// map of n entries yields n-1 spans.
			currentColorMapEntry = colorMap[0];
			// The cast truncates the fractional pixel coordinate toward zero.
			currentDeviceTickValue = (int)(ColorScaleContainer.InternalAxisElement.GetDeviceTickValue(currentColorMapEntry.Value));
			currentColor = currentColorMapEntry.Color;
			
			for (int i = 0; i < colorMap.Count - 1; i++)
			{
				
				prevColorMapEntry = currentColorMapEntry;
				currentColorMapEntry = colorMap[i + 1];
				
				previousDeviceTickValue = currentDeviceTickValue;
				currentDeviceTickValue = (int)(ColorScaleContainer.InternalAxisElement.GetDeviceTickValue(currentColorMapEntry.Value));
				
				previousColor = currentColor;
				currentColor = currentColorMapEntry.Color;
				
				if (ColorScaleContainer.IsVerticalAxis)
				{
					x = internalAxisRectangle.X;
					
					y = (int)(previousDeviceTickValue);
					width = internalAxisRectangle.Width;
					height = (int)(Math.Abs(previousDeviceTickValue - currentDeviceTickValue)) + 1;
					if (previousDeviceTickValue > currentDeviceTickValue)
					{
						y = (int)currentDeviceTickValue;
					}
					
					if (ColorScaleContainer.InterpolateColor)
					{
						Rectangle colorBarRectangle = new Rectangle(x, y, width, height);
						// The gradient runs from one pixel above the rectangle to just below it;
						// the start color is the current entry's color unless the scale is
						// inverted.
						LinearGradientBrush brush = new LinearGradientBrush(new Point(0, y - 1), new Point(0, y + height), (ColorScaleContainer.Inverted ? previousColor : currentColor), (ColorScaleContainer.Inverted ? currentColor : previousColor));
						graphics.FillRectangle(brush, colorBarRectangle);
						brush.Dispose();
					}
					else
					{			
						Rectangle colorBarRectangle = new Rectangle(x, y, width, height);
						// Without interpolation a span takes the color of its lower-index entry.
						SolidBrush brush = new SolidBrush(previousColor);
						graphics.FillRectangle(brush, colorBarRectangle);
						brush.Dispose();
					}
				}
				else
				{
					x = (int)(previousDeviceTickValue);
					y = internalAxisRectangle.Y;

					width = (int)(Math.Abs(previousDeviceTickValue - currentDeviceTickValue)) + 1;
					height = internalAxisRectangle.Height;
					
					if (previousDeviceTickValue > currentDeviceTickValue)
					{
						x = (int)currentDeviceTickValue;
					}
					
					if (ColorScaleContainer.InterpolateColor)
					{
						// In the horizontal case the start color is the previous entry's color
						// unless the scale is inverted, the reverse of the vertical case.
						LinearGradientBrush brush = new LinearGradientBrush(new Point(x - 1, 0), new Point(x + width, 0), (ColorScaleContainer.Inverted ? currentColor : previousColor), (ColorScaleContainer.Inverted ? previousColor : currentColor));
						Rectangle colorBarRectangle = new Rectangle(x, y, width, height);
						graphics.FillRectangle(brush, colorBarRectangle);
						brush.Dispose();
					}
					else
					{
						Rectangle colorBarRectangle = new Rectangle(x, y, width, height);
						SolidBrush brush = new SolidBrush(previousColor);
						graphics.FillRectangle(brush, colorBarRectangle);
						brush.Dispose();
					}
				}
			}
			
			if (ColorScaleContainer.InterpolateColor == false)
			{
				//in the case where we are not interpolating, the end color collection doesn't see the final mapEntry
				//so it doesn't draw the last region between the second to last map entry and the last map entry
				
				Color lastPrevColor = currentColorMapEntry.Color;
				// A one-pixel line in the last entry's color is drawn across the bar at that
				// entry's coordinate.
				Pen lastPen = new Pen(lastPrevColor);
				if (ColorScaleContainer.IsVerticalAxis)
				{
					graphics.DrawLine(lastPen, new Point(internalAxisRectangle.X, (int)currentDeviceTickValue),
					                  new Point(internalAxisRectangle.X + internalAxisRectangle.Width, (int)currentDeviceTickValue));
				}
				else
				{
					graphics.DrawLine(lastPen, new Point((int)currentDeviceTickValue, internalAxisRectangle.Y),
					                  new Point((int)currentDeviceTickValue, internalAxisRectangle.Y + height));
				}
				lastPen.Dispose();
			}
		}
		
		/// <summary>
		/// High area, then low area, then the bar, so the bar paints over any overlap with the clip
		/// areas.
		/// </summary>
		private void DrawColorScaleSquare(ComponentDrawArgsInternal args)
		{
			Graphics graphics = args.Graphics;
			using (SolidBrush highBrush = new SolidBrush(ColorScaleContainer.HighColor))
				graphics.FillRectangle(highBrush, GetHighClipRectangle());
			using (SolidBrush lowBrush = new SolidBrush(ColorScaleContainer.LowColor))
				graphics.FillRectangle(lowBrush, GetLowClipRectangle());
			
			DrawColorBar(args);
		}
		
		/// <summary>
		/// Area past the axis maximum that is filled with HighColor. Vertical and not inverted: it
		/// runs from the bar's top down to the maximum's pixel. Vertical and inverted: it starts at
		/// that pixel, with a height of EndColorBarDistance plus half the label font height.
		/// Horizontal mirrors this, using half the maximum label's extent. Example: bar top 26 and
		/// maximum at 40 give (x, 26, w, 14).
		/// </summary>
		private Rectangle GetHighClipRectangle()
		{
			Rectangle rectangle = Rectangle.Empty;
			AxisElement actualAxisElement = ColorScaleContainer.InternalAxisElement;
			if (ColorScaleContainer.IsVerticalAxis)
			{
				rectangle = new Rectangle(this.internalAxisRectangle.X, 0, this.internalAxisRectangle.Width, 0);
				if (!actualAxisElement.Inverted)
				{
					rectangle.Y = this.internalAxisRectangle.Y;
					rectangle.Height = (int)Math.Round(actualAxisElement.GetDeviceTickValue(actualAxisElement.ActualRange.Maximum)) - rectangle.Y; 
				}
				else
				{
					rectangle.Y = (int)Math.Round(actualAxisElement.GetDeviceTickValue(actualAxisElement.ActualRange.Maximum));
					rectangle.Height = EndColorBarDistance + (int)Math.Round((double)(actualAxisElement.ScaleMajorDivisions.LabelFont.Height / 2));
				}
			}
			else if (ColorScaleContainer.IsHorizontalAxis)
			{
				rectangle = new Rectangle(0, this.internalAxisRectangle.Y, 0, this.internalAxisRectangle.Height);
				if (!actualAxisElement.Inverted)
				{
					rectangle.X = (int)Math.Round(actualAxisElement.GetDeviceTickValue(actualAxisElement.ActualRange.Maximum));
					rectangle.Width = EndColorBarDistance + (int)Math.Round((actualAxisElement.MaxLabelEnd - actualAxisElement.MaxLabelStart) / 2.0);
				}
				else
				{
					rectangle.X = internalAxisRectangle.X;
					rectangle.Width = (int)Math.Round(actualAxisElement.GetDeviceTickValue(actualAxisElement.ActualRange.Maximum)) - rectangle.X; 
				}										
			}
			
			return rectangle;
		}
		
		/// <summary>
		/// Mirror of GetHighClipRectangle for the axis minimum and LowColor. The side that runs
		/// from the bar's edge to the minimum's pixel is chosen opposite to the high area, so the
		/// two areas sit at opposite ends of the bar.
		/// </summary>
		private Rectangle GetLowClipRectangle()
		{
			Rectangle rectangle = Rectangle.Empty;
			AxisElement actualAxisElement = ColorScaleContainer.InternalAxisElement;
			if (ColorScaleContainer.IsVerticalAxis)
			{
				rectangle = new Rectangle(this.internalAxisRectangle.X, 0, this.internalAxisRectangle.Width, 0);
				if (!actualAxisElement.Inverted)
				{
					rectangle.Y = (int)Math.Round(actualAxisElement.GetDeviceTickValue(actualAxisElement.ActualRange.Minimum));
					rectangle.Height = EndColorBarDistance + (int)Math.Round((double)(actualAxisElement.ScaleMajorDivisions.LabelFont.Height / 2));
				}
				else
				{
					rectangle.Y = this.internalAxisRectangle.Y;
					rectangle.Height = (int)Math.Round(actualAxisElement.GetDeviceTickValue(actualAxisElement.ActualRange.Minimum)) - rectangle.Y; 
				}
			}
			else if (ColorScaleContainer.IsHorizontalAxis)
			{
				rectangle = new Rectangle(0, this.internalAxisRectangle.Y, 0, this.internalAxisRectangle.Height);
				if (!actualAxisElement.Inverted)
				{
					rectangle.X = this.internalAxisRectangle.X;
					rectangle.Width = (int)Math.Round(actualAxisElement.GetDeviceTickValue(actualAxisElement.ActualRange.Minimum)) - rectangle.X; 
				}
				else
				{
					rectangle.X = (int)Math.Round(actualAxisElement.GetDeviceTickValue(actualAxisElement.ActualRange.Minimum));
					rectangle.Width = EndColorBarDistance + (int)Math.Round((actualAxisElement.MaxLabelEnd - actualAxisElement.MaxLabelStart) / 2.0);
				}								
			}
			
			return rectangle;
		}
		
		protected override bool ShouldDrawCaption()
		{
			return false;
		}
		
		/// <summary>
		/// Empty unless the scale is in EditRange mode and visible; otherwise one entry is added
		/// for the minimum and one for the maximum, placed at the internal axis's min and max
		/// device tick values. The index is copied into each entry.
		/// </summary>
		public GraphEditRangeInfoCollection GetColorScaleEditRangeData(int index)
		{
			GraphEditRangeInfoCollection editRangeInfo = new GraphEditRangeInfoCollection();
			if (ColorScaleContainer.InteractionMode == ScaleInteractionMode.EditRange && Visible)
			{
				this.AddEditRangeInfo(editRangeInfo, ColorScaleContainer.InternalAxisElement.MinDeviceTickValue, EditRangeValue.Minimum, ColorScaleContainer.EditRangeMode, ColorScaleContainer.EditRangeNumericFormatMode, ColorScaleContainer.EditRangeDateTimeFormatMode, index);
				this.AddEditRangeInfo(editRangeInfo, ColorScaleContainer.InternalAxisElement.MaxDeviceTickValue, EditRangeValue.Maximum, ColorScaleContainer.EditRangeMode, ColorScaleContainer.EditRangeNumericFormatMode, ColorScaleContainer.EditRangeDateTimeFormatMode, index);
			}
			return editRangeInfo;
		}
		
		/// <summary>
		/// Adds nothing when no drawing info is found at the pixel. Otherwise it formats the tick
		/// value with the division's label format mode, takes the label bounds from the inner Y or
		/// X element on the scale's side, and stores them rounded to integers with the division's
		/// label font.
		/// </summary>
		private void AddEditRangeInfo(GraphEditRangeInfoCollection info, double pixelCoordinate, EditRangeValue editRangeValue, EditRangeMode editRangeMode, NumericFormatMode numericFormatMode, DateTimeFormatMode dateTimeFormatMode, int index)
		{
			AxisDrawingInfo drawInfo = ColorScaleContainer.InternalAxisElement.GetMinMaxDrawingInfo(pixelCoordinate);
			if (drawInfo != null)
			{
				ScaleElement.DivisionBase data = drawInfo.Division;
				
				string label = ColorScaleContainer.InternalAxisElement.GetEditRangeFormattedLabel(data.LabelFormat.Mode, drawInfo.TickValue);
				RectangleF minOrMaxBounds = Rectangle.Empty;
				AxisElement basicAxis = ColorScaleContainer.InternalAxisElement;
				if (ColorScaleContainer.IsVerticalAxis)
				{
					YAxisElement yAxis = basicAxis as YAxisElement;
					YAxisPosition alignment = ColorScaleContainer.GetCorrectYAxisPosition();
					YInnerAxisElement yAxisElement = yAxis.GetCorrectInnerAxisElement(alignment);
					minOrMaxBounds = yAxisElement.GetMinOrMaxBounds(drawInfo);
					this.AddInfoToCollection(info, label, drawInfo.TickValue, Rectangle.Round(minOrMaxBounds), editRangeValue, editRangeMode, numericFormatMode, dateTimeFormatMode, data.LabelFont, index);
				}
				else 
				{
					XAxisElement xAxis = basicAxis as XAxisElement;
					XAxisPosition alignment = ColorScaleContainer.GetCorrectXAxisPosition();
					XInnerAxisElement xAxisElement = xAxis.GetCorrectInnerAxisElement(alignment);
					minOrMaxBounds = xAxisElement.GetMinOrMaxBounds(drawInfo);
					this.AddInfoToCollection(info, label, drawInfo.TickValue, Rectangle.Round(minOrMaxBounds), editRangeValue, editRangeMode, numericFormatMode, dateTimeFormatMode, data.LabelFont, index);
				}
			}
		}
		#endregion
	}
}
