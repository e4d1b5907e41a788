/*
 * Models a rectangular plot annotation spanning an x-range and a y-range, with a caption, an arrow
 * and its own fill and outline styling. Layout turns the data ranges into a pixel rectangle, hides
 * the element when auto-hiding finds it wholly outside the plot, then places the arrow start on
 * the part of the rectangle inside the plot and derives the caption and hit bounds. DrawAnnotation
 * reuses those layout results to paint the rectangle, arrowhead and caption as three parts, each
 * of which the pre-draw hook can suppress. Hit testing converts mouse pixels back to data values
 * and checks the ranges, then the caption. Layout must run before drawing or hit testing, because
 * it fills the cached rectangle, the visibility flag and the hit-test handler.
 */
namespace NationalInstruments.UI.Internal
{
	using System;
	using System.Drawing;
	using NationalInstruments.UI;
	using NationalInstruments;
	using NationalInstruments.Restricted;

	/// <summary>
	/// Represents a two-dimensional rectangular area on a plot.
	/// Defined by the x- and y-Ranges.
	/// </summary>
	internal class RangeAnnotationElement : AnnotationElementBase, ICloneable, IFormatStringProvider
	{
		#region Fields

		/// <summary>
		/// The XRange property uses this key for change notification, serialization and reset, even
		/// though its name suggests an upper bound.
		/// </summary>
		private static readonly PropertyKey PropXUpperBoundKey = new PropertyKey("XRange");
		/// <summary>
		/// The YRange property uses this key for change notification, serialization and reset.
		/// </summary>
		private static readonly PropertyKey PropYUpperBoundKey = new PropertyKey("YRange");
		private static readonly PropertyKey PropAutoHideKey = new PropertyKey("AutoHide");
		private static readonly PropertyKey PropRangeFillColorKey = new PropertyKey("RangeFillColor");
		private static readonly PropertyKey PropRangeFillStyleKey = new PropertyKey("RangeFillStyle");
		private static readonly PropertyKey PropRangeLineColorKey = new PropertyKey("RangeLineColor");
		private static readonly PropertyKey PropRangeLineStyleKey = new PropertyKey("RangeLineStyle");
		private static readonly PropertyKey PropRangeLineWidthKey = new PropertyKey("RangeLineWidth");
		private static readonly PropertyKey PropArrowHeadAlignmentKey = new PropertyKey("ArrowHeadAlignment");
		private static readonly PropertyKey PropRangeZOrderKey = new PropertyKey("RangeZOrder");

		/// <summary>
		/// Default values used by the constructor, by ShouldSerializeValue to skip unchanged
		/// properties, and by ResetValue.
		/// </summary>
		private static readonly Range defaultUXRange = new Range(3d, 7d);
		private static readonly Range defaultUYRange = new Range(3d, 7d);
		private const bool defaultUAutoHide = false;
		private static readonly Color defaultURangeFillColor = Color.RoyalBlue;
		private static readonly FillStyle defaultURangeFillStyle = FillStyle.Solid;
		private static readonly Color defaultURangeLineColor = Color.White;
		private static readonly LineStyle defaultURangeLineStyle = LineStyle.Solid;
		private const float defaultURangeLineWidth = 1f;
		private static readonly BoundsAlignment defaultUArrowHeadAlignment = BoundsAlignment.MiddleCenter;
		private static readonly AnnotationZOrder defaultURangeZOrder = AnnotationZOrder.BelowPlot;

		private Range xRange;
		private Range yRange;
		private bool autohidingEnabled;
		private Color rangeFillColor;
		private FillStyle rangeFillStyle;
		private Color rangeLineColor;
		private LineStyle rangeLineStyle;
		private float rangeLineWidth;
		private BoundsAlignment arrowHeadAlignment;
		private AnnotationZOrder rangeZOrder;
		private RangeLabelFormatter formatter;
		/// <summary>
		/// Rounded pixel rectangle of the range that Layout computes from autoHidingBounds;
		/// DrawShape and AlignCaption work from it.
		/// </summary>
		private Rectangle autoHidingPath;
		/// <summary>
		/// Unrounded pixel rectangle from CalculateAutoHidingPath. It stays empty until the first
		/// Layout, and IsRangeValid consults it.
		/// </summary>
		private RectangleF autoHidingBounds;
		/// <summary>
		/// Set by Layout. It is false only when AutoHide found the rectangle entirely outside the
		/// plot area.
		/// </summary>
		private bool isVisible;
		/// <summary>
		/// Null until the first Layout, which replaces it on every pass.
		/// </summary>
		private HitTestHandler2 hitTestHandler;

		#endregion

		#region Construction

		/// <summary>
		/// Constructs a new instance of the RangeAnnotationElement class.
		/// </summary>
		/// <param name="context">The context to which this object belongs.</param>
		public RangeAnnotationElement(object context)
			: base(context)
		{
			xRange = defaultUXRange;
			yRange = defaultUYRange;
			rangeFillColor = defaultURangeFillColor;
			rangeFillStyle = defaultURangeFillStyle;
			rangeLineColor = defaultURangeLineColor;
			rangeLineStyle = defaultURangeLineStyle;
			rangeLineWidth = defaultURangeLineWidth;
			arrowHeadAlignment = defaultUArrowHeadAlignment;
			rangeZOrder = defaultURangeZOrder;
			autoHidingPath = Rectangle.Empty;
			autoHidingBounds = RectangleF.Empty;
			isVisible = true;
			// The formatter receives this element, which also implements IFormatStringProvider and
			// supplies the axis label formats below.
			formatter = new RangeLabelFormatter(this);
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Copies the internal data of an existing control to a new control.
		/// </summary>
		/// <returns></returns>
		protected override Restricted.ControlElement CreateClone()
		{
			// The new element gets this instance as its context. CopyTo below transfers the
			// range-specific fields onto a target of this type.
			return new RangeAnnotationElement(this);
		}

		public override bool HasCustomHitTest
		{
			get
			{
				// The handler is asked first. When it is missing (before any Layout) or declines,
				// the base class decides.
				bool result = false;
				if (hitTestHandler != null)
				{
					result = hitTestHandler.Handles(this);
				}

				if (!result)
				{
					result = base.HasCustomHitTest;
				}

				return result;
			}
		}

		#endregion

		#region Properties
		#region Public

		/// <summary>
		/// Gets or sets the XRange of the control.
		/// </summary>
		public Range XRange
		{
            get { return xRange; }
			set 
			{
            // An assignment equal to the current range raises no notifications. Otherwise the
            // appearance change is signalled before the property change.
            if (!xRange.Equals(value))
				{
               xRange = value;
					OnAppearanceChanged();
               OnPropertyChanged(PropXUpperBoundKey);
				}            
			}
		}

		/// <summary>
		/// Gets or sets the YRange of the control.
		/// </summary>
		public Range YRange
		{
            get { return yRange; }
			set 
			{
            if (!yRange.Equals(value))
				{
               yRange = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropYUpperBoundKey);
				}             
			}
		}

		/// <summary>
		/// Sets or gets a value that determines whether the plot will hide the annotation as soon
		/// as the boundaries of the Annotation are completely outside the plot area.
		/// </summary>
		public bool AutoHide
		{
			get
			{ return autohidingEnabled; }
			set
			{
				if(autohidingEnabled != value)
				{
					autohidingEnabled = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropAutoHideKey);
				}
			}
		}

		#endregion

		#region Internal

		private bool Visibility
		{
			get
			{
				// Both the base Visible flag and the auto-hide result from Layout must allow
				// drawing.
				if (!Visible)
					return false;

				if (!isVisible)
					return false;

				return true;
			}
		}
		
		private Rectangle AutoHidingPath
		{
			get
			{
				return autoHidingPath;
			}
			set
			{
				autoHidingPath = value;
			}
		}
		#endregion

		#region Appearance Properties

		/// <summary>
		/// Sets or gets the fill color of the range area rectangle.
		/// </summary>
		public Color RangeFillColor
		{
			get
			{ return rangeFillColor; }
			set
			{
				if(rangeFillColor != value)
				{
					rangeFillColor = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropRangeFillColorKey);
				}
			}
		}

		/// <summary>
		/// Sets or gets the fill style of the range area rectangle.
		/// </summary>
		public FillStyle RangeFillStyle
		{
			get
			{ return rangeFillStyle; }
			set
			{
				if(rangeFillStyle != value)
				{
					rangeFillStyle = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropRangeFillStyleKey);
				}
			}
		}


		/// <summary>
		/// Sets or gets the line color of the range area rectangle.
		/// </summary>
		public Color RangeLineColor
		{
			get
			{ return rangeLineColor; }
			set
			{
				if(rangeLineColor != value)
				{
					rangeLineColor = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropRangeLineColorKey);
				}
			}
		}

		/// <summary>
		/// Sets or gets the line style of the range area rectangle.
		/// </summary>
		public LineStyle RangeLineStyle
		{
			get
			{ return rangeLineStyle; }
			set
			{
				if(rangeLineStyle != value)
				{
					rangeLineStyle = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropRangeLineStyleKey);
				}
			}
		}

		/// <summary>
		/// Sets or gets the width of the range area rectangle.
		/// </summary>
		public float RangeLineWidth
		{
			get
			{ return rangeLineWidth; }
			set
			{
				if(rangeLineWidth != value)
				{
					rangeLineWidth = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropRangeLineWidthKey);
				}
			}
		}


		/// <summary>
		/// Sets or gets the Z-Order of the range area rectangle.
		/// </summary>
		public AnnotationZOrder RangeZOrder
		{
			get
			{ return rangeZOrder; }
			set
			{
				if(rangeZOrder != value)
				{
					rangeZOrder = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropRangeZOrderKey);
				}
			}
		}

		/// <summary>
		/// Sets or gets a value indicating how the area rectangle boundaries are aligned to the
		/// edges of the plot rectangle.
		/// </summary>
		public BoundsAlignment ArrowHeadAlignment
		{
			get
			{ return arrowHeadAlignment; }
			set
			{
				if(arrowHeadAlignment != value)
				{
					arrowHeadAlignment = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropArrowHeadAlignmentKey);
				}
			}
		}
		#endregion

		#region Public
		/// <summary>
		/// Returns the string that is displayed on the caption.
		/// </summary>
		/// <param name="xFinalValue">the x-range to be formatted</param>
		/// <param name="yFinalValue">the y-range to be formatted</param>
		public string FormatRangeLabel(Range xFinalValue, Range yFinalValue)
		{
			return formatter.CreateCaption(xFinalValue, yFinalValue);
		}
		#endregion

		#region Private

		FormatString IFormatStringProvider.XCaptionFormat
		{
			get {
				return GetAnnotationFormat(XAxis);
			}
		}

		FormatString IFormatStringProvider.YCaptionFormat
		{
			get {
				return GetAnnotationFormat(YAxis);
			}
		}

		private static FormatString GetAnnotationFormat(AxisInfo mapping)
		{
			// This returns null when the annotation has no axis info. Otherwise it takes the
			// major-division label format of the mapped axis.
			FormatString format = null;
			if (mapping != null)
			{
				Axis axis = mapping.Object as Axis;
				format = axis.MajorDivisions.LabelFormat;
			}

			return format;
		}

		/// <summary>
		/// Checks whether the mouse point lies on this object.
		/// </summary>
		/// <param name="mouseX">The canvas x-coordinate to be verified.</param>
		/// <param name="mouseY">The canvas y-coordinate to be verified.</param>
		/// <returns>True, if the point is within the area formed by the x-and y-Ranges or on the caption.</returns>
		public override bool HitTest(int mouseX, int mouseY)
		{
			// The range area is tested before the caption, so a point inside both counts as a
			// range hit. The result is the same either way.
			if (IsWithinRange(mouseX, mouseY))
			{
                return true;
            }

            if (IsWithinCaption(mouseX, mouseY))
            {
                return true;
            }

			return false;
		}

        private bool IsWithinRange(double mouseX, double mouseY)
        {
            if (!IsRangeValid)
                return false;
            
            // Mouse pixels are mapped back into data coordinates, so the test uses the data ranges
            // and not the rounded pixel rectangle. For example, with a linear x mapping where
            // pixel 0 to 100 covers data 0 to 10, mouseX 50 gives 5, which lies inside the default
            // range 3 to 7.
            double mX = XAxis.Mapping.CanvasToStorage(mouseX, XAxis.CanvasRange);
            double mY = YAxis.Mapping.CanvasToStorage(mouseY, YAxis.CanvasRange);

            if (XRange.Contains(mX) && YRange.Contains(mY))
                return true;

            return false;
        }

		protected override bool IsRangeValid
		{ 
			get
			{
				// Besides the base check, the range is treated as invalid when the pixel bounds
				// from the last Layout hold special values. Drawing and range hit testing then do
				// nothing.
				bool initialized = base.IsRangeValid;
				if (initialized && MathInternal.IsRangeBoundsSpecial(autoHidingBounds))
					return false;

				return initialized;
			}
		}

        private RectangleF CalculateAutoHidingPath(Rectangle plotRectangle)
		{
			// FromPoint is the corner at (x minimum, y maximum) and ToPoint the corner at (x
			// maximum, y minimum). On a non-inverted y axis the data maximum maps to the smaller
			// pixel y, so FromPoint is the top-left corner.
			PointF FromPoint = CoordinatesToPixel(plotRectangle, xRange.Minimum, yRange.Maximum);
			PointF ToPoint = CoordinatesToPixel(plotRectangle, xRange.Maximum, yRange.Minimum);

            // An infinite bound has no pixel position, so it is replaced by the graphics extreme
            // on the side where that bound lies, and inversion flips that side. For example, if
            // yRange.Maximum is positive infinity on a non-inverted y axis, FromPoint.Y becomes
            // the minimum value, which pushes the top edge beyond any plot top.
            if (xRange.Minimum == Double.NegativeInfinity && !XAxis.IsInverted)
                FromPoint.X = GraphicsInternal.MinValue;

            if (xRange.Minimum == Double.NegativeInfinity && XAxis.IsInverted)
                FromPoint.X = GraphicsInternal.MaxValue;

            if (xRange.Maximum == Double.PositiveInfinity && !XAxis.IsInverted)
                ToPoint.X = GraphicsInternal.MaxValue;

            if (xRange.Maximum == Double.PositiveInfinity && XAxis.IsInverted)
                ToPoint.X = GraphicsInternal.MinValue;

            if (yRange.Minimum == Double.NegativeInfinity && !YAxis.IsInverted)
                ToPoint.Y = GraphicsInternal.MaxValue;

            if (yRange.Minimum == Double.NegativeInfinity && YAxis.IsInverted)
                ToPoint.Y = GraphicsInternal.MinValue;

            if (yRange.Maximum == Double.PositiveInfinity && !YAxis.IsInverted)
                FromPoint.Y = GraphicsInternal.MinValue;

            if (yRange.Maximum == Double.PositiveInfinity && YAxis.IsInverted)
                FromPoint.Y =GraphicsInternal.MaxValue;

			// The rectangle is built from the two corner points and returned without clipping to
			// the plot.
			RectangleF annotationAutohidingPath = RectangleInternal.FromPoints(FromPoint, ToPoint);
			return annotationAutohidingPath;
		}

		private static void CalcHitPoints(PointF from, PointF to, float offX, float offY, out PointF start, out PointF end)
		{
			// Equal points give no line direction to offset along, so they are returned unchanged.
			if (from == to)
			{
				start = from;
				end = to;
			}
			else
			{
                DrawUtility.OffsetLine(from, to, offX, offY, out start, out end);
      }
		}
		#endregion
		#endregion

		#region Layout Members

        internal override void Layout(LayoutContext context)
        {
            base.Layout(context);

            // A fresh handler is created on every layout pass, before the PlotAnnotations check,
            // so HasCustomHitTest has one even when nothing is laid out.
            hitTestHandler = new HitTestHandler2(this);
            Rectangle plotRectangle = context.PlotRectangle;
            Graphics g = context.Graphics;

            // When annotations are not plotted, the pixel caches and isVisible keep their values
            // from the previous pass.
            if(!PlotAnnotations)
                return;

            autoHidingBounds = CalculateAutoHidingPath(plotRectangle);
            AutoHidingPath = Rectangle.Round(autoHidingBounds);

            // Bounds with special values stop layout here. IsRangeValid then reports false, so
            // DrawAnnotation exits and IsWithinRange returns false.
            if (MathInternal.IsRangeBoundsSpecial(autoHidingBounds))
                return;

            if (AutoHide)
            {
                // The element is hidden only when it lies wholly outside the plot on at least one
                // side. For example, with the plot spanning x 0 to 100, a range rectangle from x
                // 120 to 150 has Left 120, which is greater than Right 100, so it is hidden. A
                // rectangle from 90 to 150 stays visible.
                if (AutoHidingPath.Right < plotRectangle.Left ||
                    AutoHidingPath.Left > plotRectangle.Right ||
                    AutoHidingPath.Bottom < plotRectangle.Top||
                    AutoHidingPath.Top > plotRectangle.Bottom)
                {
                    isVisible = false;
                    return;
                }
            }

            isVisible = true;

            // The caption size must be measured before GetCaptionLocation uses it.
            CaptionSize = AnnotationLayout.MeasureCaption(g, CaptionFont, CaptionText, CaptionMaximumWidth);
            // The arrow starts on the clipped range rectangle, and the anchor point takes this
            // position before the hit-point offset moves ArrowStart.
            ArrowStart = AlignCaption(Object, plotRectangle, AutoHidingPath, ArrowHeadAlignment);
            base.AnchorPoint = ArrowStart;

            PointF captionLocation = AnnotationLayout.GetCaptionLocation(Object, plotRectangle, CaptionAlignment, CaptionSize, CaptionOffset, CaptionWithoutDefault);
            base.CaptionBounds = new RectangleF(captionLocation, CaptionSize);
            // ArrowEnd is computed from CaptionRectangle, after CaptionBounds has been assigned.
            ArrowEnd = AnnotationLayout.GetArrowEnd(Object, CaptionRectangle, CaptionWithoutDefault, ArrowEndAlignment);

            // Hit testing
            PointF hitStart, hitEnd;
            // The offset grows with the outline width. For the default width 1 it is -(1 / 2) - 1
            // = -1.5 pixels along x. The offset endpoints overwrite ArrowStart and ArrowEnd, which
            // drawing and HitBounds then use.
            CalcHitPoints(ArrowStart, ArrowEnd, -(RangeLineWidth / 2.0F) - 1.0F, 0.0F, out hitStart, out hitEnd);
            ArrowStart = hitStart;
            ArrowEnd = hitEnd;
            HitBounds = AnnotationLayout.GetHitBounds(CaptionAlignment, ArrowEnd, CaptionRectangle, CaptionWithoutDefault);
		}


        /// <summary>
		/// Draws this object in the componentContext
		/// </summary>
		/// <param name="g">The graphics context of the control.</param>
		/// <param name="plotRectangle">The plot area rectangle.</param>
        ///<param name="aboveAxes"></param>
        protected override void DrawAnnotation(Graphics g, Rectangle plotRectangle, bool aboveAxes)
        {
			if(!IsRangeValid) return;
            if(!Visibility) return;

            // Convert.ToInt32 rounds to the nearest integer and sends halves to the even
            // neighbour, so a width of 10.5 becomes 10 and 11.5 becomes 12.
            Size captionSize = new Size(Convert.ToInt32(CaptionSize.Width), Convert.ToInt32(CaptionSize.Height));
            RangeAnnotationDrawArgs drawArgs = new RangeAnnotationDrawArgs(Object as XYRangeAnnotation, XYRangeAnnotationPart.Range, ArrowStart, ArrowEnd, CaptionRectangle.Location, captionSize, CaptionWithoutDefault);
            ComponentDrawArgsInternal args = new ComponentDrawArgsInternal(g, plotRectangle, drawArgs);

            // The range, arrow and caption are drawn in that order. When InternalPreDraw returns
            // true for a part, both its default drawing and InternalPostDraw are skipped. The same
            // drawArgs object is reused, with only Part changed between the three calls.
            if (!InternalPreDraw(args))
            {
                DrawRangeRectangle(g, plotRectangle, aboveAxes);
                InternalPostDraw(args);
            }

            drawArgs.Part = XYRangeAnnotationPart.Arrow;
            if (!InternalPreDraw(args))
            {
                this.DrawArrowhead(g, aboveAxes);
                InternalPostDraw(args);
            }

            drawArgs.Part = XYRangeAnnotationPart.Caption;
            if (!InternalPreDraw(args))
            {
                DrawCaption(g, aboveAxes);
                InternalPostDraw(args);
            }
        }

		#region Drawing Methods

        private void DrawRangeRectangle(Graphics g, Rectangle plotRectangle, bool aboveAxes)
        {
            // This method is called for both the below-axes and above-axes passes. An AbovePlot
            // range is drawn in the pass where aboveAxes is false, a BelowPlot range in the pass
            // where it is true, and any other z-order value draws nothing.
            if(!aboveAxes && RangeZOrder == AnnotationZOrder.AbovePlot ||
                aboveAxes && RangeZOrder == AnnotationZOrder.BelowPlot)
                DrawShape(g, plotRectangle);
        }

		private void DrawShape(Graphics g, Rectangle plotRect)
		{
			Rectangle shape = AutoHidingPath;
			int x = shape.Left;
			int ex = shape.Right;
			int y = shape.Top;
			int ey = shape.Bottom;

			// An edge sitting exactly at -32768 or 32767 is replaced by the matching plot edge, so
			// the shape drawn for such a range ends at the plot boundary.
			if (shape.Left == -32768)
			{
				x = plotRect.Left;
			}
		
			if (shape.Top == -32768)
			{
				y = plotRect.Top;
			}

			if (shape.Right == 32767)
			{
				ex = plotRect.Right;
			}

			if (shape.Bottom == 32767)
			{
				ey = plotRect.Bottom;
			}

			shape = new Rectangle(x, y, ex - x, ey - y);

			
				using (Brush brush = RangeFillStyle.CreateBrush(this, new FillStyleDrawArgs(shape, RangeFillColor, GraphicsInternal.GetFillStyleBackColor(RangeFillColor))))
				using (Pen pen = RangeLineStyle.CreatePen(this, new LineStyleDrawArgs(RangeLineColor, RangeLineWidth)))
				{
					Rectangle tempShape = shape;
					Rectangle selectedShape = new Rectangle(tempShape.Location, tempShape.Size);
					// GDI+ FillRectangle covers width by height pixels, while DrawRectangle's
					// outline spans one pixel more in each direction. Widening the fill by one
					// pixel first makes it cover the same area as the outline drawn afterwards at
					// the original size.
					selectedShape.Width++;
					selectedShape.Height++;

					g.FillRectangle(brush, selectedShape);
					selectedShape.Width--;
					selectedShape.Height--;
					g.DrawRectangle(pen, selectedShape);
				}
		}

		/// <summary>
		/// Clips the range rectangle to the plot area and aligns a point on it.
		/// </summary>
		/// <param name="context">The context used for the alignment.</param>
		/// <param name="plotArea">The plot area rectangle.</param>
		/// <param name="rangeRectangle">The rectangle of the range area.</param>
		/// <param name="arrowAlignment">The type of alignment.</param>
		/// <returns>The resulting aligned position.</returns>
        private static PointF AlignCaption(object context, Rectangle plotArea, Rectangle rangeRectangle, BoundsAlignment arrowAlignment)
		{
			// The range rectangle is clipped to the plot area edge by edge. If the range lies
			// wholly outside on one side, that dimension collapses to zero at the range edge
			// nearest the plot. For example, with the plot spanning x 0 to 100 and a range
			// spanning 150 to 200, the width 100 - 150 is negative, so left stays at 150 and width
			// becomes 0. With a range from -50 to -10, left is first clamped to 0, then the width
			// -10 is negative, so left becomes -10.
			int left = rangeRectangle.X;
			int top = rangeRectangle.Y;
			int width = rangeRectangle.Width;
			int height = rangeRectangle.Height;

			// to the left inside of the bounds rect
			if (left < plotArea.X)
				left = plotArea.X;

			// to the right inside of the bounds rect
			if (rangeRectangle.Right > plotArea.Right)
			{
				width = plotArea.Right - left;
				if (width < 0)
				{
					left = rangeRectangle.Left;
					width = 0;
				}
			}
			else
			{
				width = rangeRectangle.Right - left;
				if (width < 0)
				{
					left = rangeRectangle.Right;
					width = 0;
				}
			}
	
			// above of the top
			if (top < plotArea.Y)
				top = plotArea.Y;

			// under the bottom
			if (rangeRectangle.Bottom > plotArea.Bottom)
			{
				height = plotArea.Bottom - top;
				if (height < 0)
				{
					top = rangeRectangle.Top; 
					height = 0;
				}
			}
			else
			{
				height = rangeRectangle.Bottom - top;
				if (height < 0)
				{
					top = rangeRectangle.Bottom; 
					height = 0;
				}
			}

			Rectangle rangeInPlotArea = new Rectangle(left, top, width, height);

			// for BoundsAlignment.Fit: use the center of the plot area
			PointF expectedCenterPoint = PointF.Empty;
			// Fit aims at the centre of the whole plot area. Every other alignment aims at the
			// centre of the clipped range.
			if (arrowAlignment == BoundsAlignment.Fit)
			{
                expectedCenterPoint = MathInternal.GetCenterPoint(plotArea);
			}
			else
			{
                expectedCenterPoint = MathInternal.GetCenterPoint(rangeInPlotArea);
			}
			AlignmentArgs args = new AlignmentArgs(rangeInPlotArea, expectedCenterPoint, SizeF.Empty, 0.0F, 0.0F);

			// Align the Bounds
			return arrowAlignment.AdjustPosition(context, args);
		}

		#endregion

		#region Serialization & Copy

		protected override void CopyTo(Restricted.ControlElement target)
		{
			// Only the stored range and style settings are copied. The formatter, pixel caches,
			// hit-test handler and visibility flag are not copied, since the constructor or the
			// next Layout supplies them.
			base.CopyTo (target);
			RangeAnnotationElement annotation = target as RangeAnnotationElement;
			annotation.xRange = xRange;
			annotation.yRange = yRange;
			annotation.autohidingEnabled = autohidingEnabled;
			annotation.rangeFillColor= rangeFillColor;
			annotation.rangeFillStyle = rangeFillStyle;
			annotation.rangeLineColor= rangeLineColor;
			annotation.rangeLineStyle = rangeLineStyle;
			annotation.rangeLineWidth = rangeLineWidth;
			annotation.arrowHeadAlignment = arrowHeadAlignment;
			annotation.rangeZOrder = rangeZOrder;
		}
		#endregion

		#endregion

		#region ShallSerializeValue, ResetValue

		public override bool ShouldSerializeValue(object key)
		{
			// Keys are compared with == on object, which is reference equality, so callers must
			// pass these same static key instances. Any other key goes to the base class.
			if (key == PropXUpperBoundKey)
				return XRange != defaultUXRange;

			if (key == PropYUpperBoundKey)
				return YRange != defaultUYRange;

			if (key == PropAutoHideKey)
				return AutoHide != defaultUAutoHide;

			if (key == PropRangeFillColorKey)
				return RangeFillColor != defaultURangeFillColor;

			if (key == PropRangeFillStyleKey)
				return RangeFillStyle != defaultURangeFillStyle;

			if (key == PropRangeLineColorKey)
				return RangeLineColor != defaultURangeLineColor;

			if (key == PropRangeLineStyleKey)
				return RangeLineStyle != defaultURangeLineStyle;

			if (key == PropRangeLineWidthKey)
				return RangeLineWidth != defaultURangeLineWidth;

			if (key == PropArrowHeadAlignmentKey)
				return ArrowHeadAlignment != defaultUArrowHeadAlignment;
		
			if (key == PropRangeZOrderKey)
				return RangeZOrder != defaultURangeZOrder;

			return base.ShouldSerializeValue(key);
		}

		public override void ResetValue(object key)
		{
			if (key == PropXUpperBoundKey)
			{
				// Each reset goes through the public setter, so notifications are raised only when
				// the current value differs from the default.
				XRange = defaultUXRange;
				return;
			}

			if (key == PropYUpperBoundKey)
			{
				YRange = defaultUYRange;
				return;
			}

			if (key == PropAutoHideKey)
			{
				AutoHide = defaultUAutoHide;
				return;
			}


			if (key == PropRangeFillColorKey)
			{
				RangeFillColor = defaultURangeFillColor;
				return;
			}

			if (key == PropRangeFillStyleKey)
			{
				RangeFillStyle = defaultURangeFillStyle;
				return;
			}

			if (key == PropRangeLineColorKey)
			{
				RangeLineColor = defaultURangeLineColor;
				return;
			}

			if (key == PropRangeLineStyleKey)
			{
				RangeLineStyle = defaultURangeLineStyle;
				return;
			}

			if (key == PropRangeLineWidthKey)
			{
				RangeLineWidth = defaultURangeLineWidth;
				return;
			}

			if (key == PropArrowHeadAlignmentKey)
			{
				ArrowHeadAlignment = defaultUArrowHeadAlignment;
				return;
			}

			if (key == PropRangeZOrderKey)
			{
				RangeZOrder = defaultURangeZOrder;
				return;
			}

			// Keys this class does not own are handed to the base class.
			base.ResetValue (key);
		}

		#endregion
	}
}
