using System;
using System.Collections.Generic;

using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Rectangular range annotation for a complex plot, drawn as fill, outline, arrow and caption.
	/// Layout caches the pixel rectangle and the raw float bounds, which hit testing and drawing
	/// read later, so neither is valid before the first layout.
	/// </summary>
	internal class ComplexRangeAnnotationElement
		: AnnotationElementBase, ICloneable, IComplexFormatProvider
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the ComplexRangeAnnotationElement class
		/// </summary>
		/// <param name="parent">The parent of control element.</param>
		public ComplexRangeAnnotationElement(object parent)
			: base(parent)
		{
			// Set the instance field values.
			m_rangeX = DefaultXRange;
			m_rangeY = DefaultYRange;
			m_rangeColor = DefaultRangeColor;
			m_rangeFillStyle = DefaultRangeFillStyle;
			m_lineColor = DefaultLineColor;
			m_lineStyle = DefaultLineStyle;
			m_lineWidth = DefaultLineWidth;
			m_arrowHeadAlignment = DefaultArrowHeadAlignment;
			m_rangeZOrder = DefaultRangeZOrder;

			// Set the non-persistable instance field values.
			m_rangeRectangle = Rectangle.Empty;
			// Empty until the first layout with bindings; HasValidBounds checks this value for
			// special values, so drawing and hit testing stay off until layout runs.
			m_lastRange = RectangleF.Empty;
			// Starts visible; only layout with auto hide turns it off when the range falls wholly
			// outside the plot area.
			m_visible = true;
			// The formatter receives this instance so it can use the axis label formats exposed
			// through IComplexFormatProvider.
			m_rangeFormatterHelper = new RangeTextFormatter(this);
		}

		#endregion

		#region Properties

		// **********************************
		//  General.
		// **********************************

		public override bool IsInteractive()
		{
			bool hitTest = false;
			if (m_hitTester != null)
			{
				// The hit tester only exists after the first layout, so before that the base check
				// decides alone.
				hitTest = m_hitTester.IsInteractive(this);
			}
			if (!hitTest)
			{
				hitTest = base.IsInteractive();
			}

			return hitTest;
		}

		/// <summary>
		/// Creates a clone of the ControlElement.
		/// </summary>
		/// <returns>The clone of the ControlElement.</returns>
		protected override ControlElement CreateClone()
		{
			return new ComplexRangeAnnotationElement(this);
		}

		private bool IsRangeVisible
		{
			get
			{
				if (!Visible)
				{
					return false;
				}
				return m_visible;
			}
		}

		// **********************************
		//  Range.
		// **********************************

		public Range GetXRange()
		{
			return m_rangeX;
		}

		public void SetXRange(Range value)
		{
			// Setters raise change events only on a real change, so setting the same value again
			// causes no redraw or property notification.
			if (!m_rangeX.Equals(value))
			{
				m_rangeX = value;
				OnAppearanceChanged();
				OnPropertyChanged(XRangeKey);
			}
		}
		
		public Range GetYRange()
		{
			return m_rangeY;
		}

		public void SetYRange(Range value)
		{
			if (!m_rangeY.Equals(value))
			{
				m_rangeY = value;
				OnAppearanceChanged();
				OnPropertyChanged(YRangeKey);
			}
		}

		public bool IsAutoHide()
		{
			return m_autoHide;
		}

		public void SetAutoHide(bool value)
		{
			if (m_autoHide != value)
			{
				m_autoHide = value;
				OnAppearanceChanged();
				OnPropertyChanged(AutoHideKey);
			}
		}

		private Rectangle RangeRectangle
		{
			get
			{
				return m_rangeRectangle;
			}
			set
			{
				m_rangeRectangle = value;
			}
		}

		// **********************************
		//  Range Appearance.
		// **********************************

		public Color GetRangeFillColor()
		{
			return m_rangeColor;
		}

		public void SetRangeFillColor(Color value)
		{
			if (m_rangeColor != value)
			{
				m_rangeColor = value;
				OnAppearanceChanged();
				OnPropertyChanged(RangeFillColorKey);
			}
		}

		public FillStyle GetRangeFillStyle()
		{
			return m_rangeFillStyle;
		}

		public void SetRangeFillStyle(FillStyle value)
		{
			// Fill style, line style and arrow alignment are compared by reference, so two
			// distinct but equivalent instances count as a change.
			if ((object)m_rangeFillStyle != (object)value)
			{
				m_rangeFillStyle = value;
				OnAppearanceChanged();
				OnPropertyChanged(RangeFillStyleKey);
			}
		}

		public Color GetRangeLineColor()
		{
			return m_lineColor;
		}

		public void SetRangeLineColor(Color value)
		{
			if (m_lineColor != value)
			{
				m_lineColor = value;
				OnAppearanceChanged();
				OnPropertyChanged(RangeLineColorKey);
			}
		}

		public LineStyle GetRangeLineStyle()
		{
			return m_lineStyle;
		}

		public void SetRangeLineStyle(LineStyle value)
		{
			if ((object)m_lineStyle != (object)value)
			{
				m_lineStyle = value;
				OnAppearanceChanged();
				OnPropertyChanged(RangeLineStyleKey);
			}
		}

		public float GetRangeLineWidth()
		{
			return m_lineWidth;
		}

		public void SetRangeLineWidth(float value)
		{
			if (m_lineWidth != value)
			{
				m_lineWidth = value;
				OnAppearanceChanged();
				OnPropertyChanged(RangeLineWidthKey);
			}
		}

		public AnnotationZOrder GetRangeZOrder()
		{
			return m_rangeZOrder;
		}

		public void SetRangeZOrder(AnnotationZOrder value)
		{
			if (m_rangeZOrder != value)
			{
				m_rangeZOrder = value;
				OnAppearanceChanged();
				OnPropertyChanged(RangeZOrderKey);
			}
		}

		// **********************************
		//  Arrow Appearance.
		// **********************************

		public BoundsAlignment GetArrowHeadAlignment()
		{
			return m_arrowHeadAlignment;
		}

		public void SetArrowHeadAlignment(BoundsAlignment value)
		{
			if ((object)m_arrowHeadAlignment != (object)value)
			{
				m_arrowHeadAlignment = value;
				OnAppearanceChanged();
				OnPropertyChanged(ArrowHeadAlignmentKey);
			}
		}

		// **********************************
		//  Caption Formatting.
		// **********************************

		public string FormatRange(Range xVal, Range yVal)
		{
			return m_rangeFormatterHelper.CaptionFormat(xVal, yVal);
		}

		FormatString IComplexFormatProvider.ComplexXFormat
		{
			get
			{
				return GetAxisFormatString((AxisInfo)ComplexXAxis);
			}
		}

		FormatString IComplexFormatProvider.ComplexYFormat
		{
			get
			{
				return GetAxisFormatString((AxisInfo)ComplexYAxis);
			}
		}

		/// <summary>
		/// Returns null when the axis is absent. A present axis whose object is not a ComplexAxis
		/// makes the cast yield null and the next line throw.
		/// </summary>
		private static FormatString GetAxisFormatString(AxisInfo axis)
		{
			FormatString divFormatString = null;

			if (axis != null)
			{
				ComplexAxis complexAxis = axis.Object as ComplexAxis;
				divFormatString = complexAxis.MajorDivisions.LabelFormat;
			}

			return divFormatString;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Hit tests the range annotation and its arrow.
		/// </summary>
		/// <param name="x">X-coordinate.</param>
		/// <param name="y">Y-coordinate.</param>
		/// <returns>
		/// <see langword="true"/> if the point (<paramref name="x"/>, <paramref name="y"/>) 
		/// is over the range annotation or its arrow.
		/// </returns>
		public override bool HitTest(int x, int y)
		{
			// Check for a hit on this annotation and it's arrow.
			bool hitTest = false;
			// The arrow is tested only when the point misses the range itself.
			if (HitTestRangeInternal(x, y) || HitTestArrowInternal(x, y))
			{
				hitTest = true;
			}

			return hitTest;
		}

		/// <summary>
		/// Hit tests the range region.
		/// </summary>
		/// <param name="x">X-coordinate.</param>
		/// <param name="y">Y-coordinate.</param>
		/// <returns>
		/// <see langword="true"/> if the point (<paramref name="x"/>, <paramref name="y"/>) 
		/// is inside the region spanned by <see cref="GetXRange"/> and <see cref="GetYRange"/>.
		/// </returns>
		private bool HitTestRangeInternal(double x, double y)
		{
			bool hitTest = false;
			if (HasValidBounds())
			{
				// Pixel positions are mapped back to axis values, so the test compares data values
				// against the X and Y ranges, not pixels against the laid out rectangle.
				double xCoordinate = ComplexXAxis.ScaleMap.MapToCoordinate(x, ComplexXAxis.DefaultRange);
				double yCoordinate = ComplexYAxis.ScaleMap.MapToCoordinate(y, ComplexYAxis.DefaultRange);
				if (GetXRange().Contains(xCoordinate) && GetYRange().Contains(yCoordinate))
				{
					hitTest = true;
				}
			}

			return hitTest;
		}
		
		/// <summary>
		/// Returns <see langword="false"/> when the base check fails or the last laid out
		/// range bounds contain special values.
		/// </summary>
		protected override bool HasValidBounds()
		{
			bool isShowable = base.HasValidBounds();

			// Special values such as infinity or NaN in the last layout make the range invalid
			// even if the base check passes.
			if (isShowable && MathInternal.IsRangeBoundsSpecial(m_lastRange))
			{
				return false;
			}

			return isShowable;
		}

		/// <summary>
		/// Gets the range bounding area in graph space.
		/// </summary>
		/// <returns>
		/// A <see cref="RectangleF"/> object spanned by the points mapped from the minimum of
		/// <see cref="GetXRange"/> and the maximum of <see cref="GetYRange"/> and from the maximum of
		/// <see cref="GetXRange"/> and the minimum of <see cref="GetYRange"/>.
		/// </returns>
		private RectangleF GetRangeBounds(Rectangle graphSpaceRect)
		{
			PointF minPoint = PointF.Empty;
			PointF maxPoint = PointF.Empty;
			// The minimum X is paired with the maximum Y because screen Y grows downward, so this
			// corner is the top left. Example: X 3..7 and Y 3..7 give corners (3,7) and (7,3).
			CoordinateToGraphSpace(graphSpaceRect, GetXRange().Minimum, GetYRange().Maximum, GetXRange().Maximum, GetYRange().Minimum, out minPoint, out maxPoint);

			return RectangleInternal.FromPoints(minPoint, maxPoint);
		}

		private static void CoordinateToGraphSpace(PointF graphSpaceRectOffset, PointF rectangle, float appOffsetX, float appOffsetY, out PointF min, out PointF max)
		{
			// With identical points there is no direction to offset along, so both points are
			// returned as they are.
			if (rectangle == graphSpaceRectOffset)
			{
				min = rectangle;
				max = graphSpaceRectOffset;
				return;
			}

			DrawUtility.OffsetLine(graphSpaceRectOffset, rectangle, appOffsetX, appOffsetY, out min, out max);
		}

		#endregion

		#region Layout

		/// <summary>
		/// Lays out the Range control element.
		/// </summary>
		/// <param name="layoutContext">A structure containing needed layout resources.</param>
		internal override void Layout(LayoutContext layoutContext)
		{
			// Setup layout context.
			base.Layout(layoutContext);
			// Replaced on each layout so hit testing always uses the current geometry.
			m_hitTester = new AnnotationHitTester(this);

			Rectangle graphSpaceRect = layoutContext.Bounds;
			Graphics path = layoutContext.Graphics;

			// Layout the range.
			if (HasBindings)
			{
				m_lastRange = GetRangeBounds(graphSpaceRect);
				// The rounded rectangle drives drawing and auto hide, while the float bounds are
				// kept for the special value checks.
				RangeRectangle = Rectangle.Round(m_lastRange);
				if (!MathInternal.IsRangeBoundsSpecial(m_lastRange))
				{
					// Layout range visibility.
					if (m_autoHide)
					{
						Rectangle range = RangeRectangle;
						// Auto hide only applies when the range lies wholly outside the plot area;
						// a partial overlap stays visible.
						if (  (range.Right < graphSpaceRect.Left)
							||(range.Left > graphSpaceRect.Right)
							||(range.Bottom < graphSpaceRect.Top)
							||(RangeRectangle.Top > graphSpaceRect.Bottom))
						{
							m_visible = false;
							// Returning here leaves the caption and arrow positions from the
							// previous layout, but they are not drawn while the range is hidden.
							return;
						}
					}
					m_visible = true;

					// Layout caption.
					TextSize = AnnotationLayout.MeasureCaption(path, Caption, CaptionFont, CaptionFormat);
					ArrowHeadLocation = AdjustPosition(Object, graphSpaceRect, RangeRectangle, GetArrowHeadAlignment());
					// Head and target start at the same point, then the head is moved back by the
					// offset below.
					ArrowTargetLocation = ArrowHeadLocation;

					PointF caption = AnnotationLayout.GetCaptionLocation(Object, graphSpaceRect,
						CaptionPosition, TextSize, CaptionAnchor, CaptionAlignment);
					CaptionBounds = new RectangleF(caption, TextSize);

					// Layout arrow.
					ArrowTailLocation = AnnotationLayout.GetArrowTailLocation(Object, CaptionBounds,
						CaptionAlignment, ArrowTailAlignment);
					PointF arrowHead = PointF.Empty;
					PointF arrowTail = PointF.Empty;
					// This pulls the arrow head back by half the outline width plus one pixel so
					// it stops outside the border. Example: a width of 1 gives an offset of -1.5.
					CoordinateToGraphSpace(ArrowHeadLocation, ArrowTailLocation, 
						-(GetRangeLineWidth()/2.0f) - 1.0f, 0.0f, out arrowHead, out arrowTail);
					ArrowHeadLocation = arrowHead;
					ArrowTailLocation = arrowTail;

					// Rotate arrow.
					ArrowRotationAngle = AnnotationLayout.GetArrowAngle(CaptionPosition, 
						ArrowTailLocation, CaptionBounds, CaptionAlignment);
				}
			}
		}

		#endregion

		#region Drawing

		/// <summary>
		/// Draws the range annotation, its arrow and its caption.
		/// </summary>
		/// <param name="graphics">The graphics context.</param>
		/// <param name="graphSpaceRect">The graph space rectangle.</param>
		/// <param name="drawBelowPlot">Whether to draw underneath the plot area.</param>
		protected override void DrawRangeAnnotation(Graphics graphics, Rectangle graphSpaceRect, bool drawBelowPlot)
		{
			if (HasValidBounds() && IsRangeVisible)
			{
				SizeF textSize = TextSize;
				Size textActualSize = new Size(Convert.ToInt32(textSize.Width), Convert.ToInt32(TextSize.Height));
				ComplexRangeAnnotationDrawArgs drawArgs = new ComplexRangeAnnotationDrawArgs(Object as ComplexRangeAnnotation,
					ComplexRangeAnnotationPart.Range, 
					ArrowHeadLocation, 
					ArrowTailLocation, 
					CaptionBounds.Location, 
					textActualSize,
					CaptionAlignment);
				ComponentDrawArgsInternal componentArgs = new ComponentDrawArgsInternal(graphics, graphSpaceRect, drawArgs);
				// Each part has its own pre-draw and post-draw hooks, and a true result from
				// pre-draw skips the default drawing for that part only. The shared args are
				// changed per part, so the order is range, arrow, then caption.
				if (!InternalPreDraw(componentArgs))
				{
					DrawRange(graphics, graphSpaceRect, drawBelowPlot);
					InternalPostDraw(componentArgs);
				}

				drawArgs.Part = ComplexRangeAnnotationPart.Arrow;
				if (!InternalPreDraw(componentArgs))
				{
					DrawArrow(graphics, drawBelowPlot);
					InternalPostDraw(componentArgs);
				}
			
				drawArgs.Part = ComplexRangeAnnotationPart.Caption;
				if (!InternalPreDraw(componentArgs))
				{
					DrawCaption(graphics, drawBelowPlot);
					InternalPostDraw(componentArgs);
				}
			}
		}
		
		private void DrawRange(Graphics graphics, Rectangle graphSpaceRect, bool behindPlot)
		{
			// Determine if we should draw the range in front or behind the plot.
			if (((!behindPlot) && (GetRangeZOrder() == AnnotationZOrder.InFrontOfPlot))||(behindPlot && GetRangeZOrder() == AnnotationZOrder.BelowPlot))
			{
				// Draw the range.
				DrawRange(graphics, graphSpaceRect);
			}
		}

		private void DrawRange(Graphics graphics, Rectangle graphSpaceRect)
		{
			Rectangle rect = RangeRectangle;
			Rectangle requestedDataRectangle = new Rectangle(rect.Location, RangeRectangle.Size);

			int leftEdge = requestedDataRectangle.Left;
			int rightEdge = requestedDataRectangle.Right;
			int topEdge = requestedDataRectangle.Top;
			int bottomEdge = requestedDataRectangle.Bottom;

			// Edges at the Int16 limits are treated as unbounded and clamped to the plot area.
			// This affects only the rectangle passed to the brush, not the rectangle that is
			// filled.
			if (requestedDataRectangle.Left == Int16.MinValue)
			{
				leftEdge = graphSpaceRect.Left;
			}
			if (requestedDataRectangle.Top == Int16.MinValue)
			{
				topEdge = graphSpaceRect.Top;
			}
			if (requestedDataRectangle.Right == Int16.MaxValue)
			{
				rightEdge = graphSpaceRect.Right;
			}
			if (requestedDataRectangle.Bottom == Int16.MaxValue)
			{
				bottomEdge = graphSpaceRect.Bottom;
			}

			requestedDataRectangle = new Rectangle(leftEdge,
				topEdge, rightEdge - leftEdge, bottomEdge - topEdge);

			using (Brush fillBrush = GetRangeFillStyle().CreateBrush(this, new FillStyleDrawArgs(requestedDataRectangle, GetRangeFillColor(), GraphicsInternal.GetFillStyleBackColor(GetRangeFillColor()))))
			using (Pen borderPen = GetRangeLineStyle().CreatePen(this, new LineStyleDrawArgs(GetRangeLineColor(), GetRangeLineWidth())))
			{
				Rectangle layoutRectangle = RangeRectangle;
				Rectangle layoutRect = new Rectangle(layoutRectangle.Location, RangeRectangle.Size);
				// Fill uses the expanded rectangle and the outline uses it contracted again, so
				// the border lies on the rounded range rectangle.
				layoutRect = RectangleInternal.Expand(layoutRect);
				graphics.FillRectangle(fillBrush, layoutRect);

				layoutRect = RectangleInternal.Contract(layoutRect);
				graphics.DrawRectangle(borderPen, layoutRect);
			}
		}

		#endregion

		#region Alignment

		/// <summary>
		/// The range rectangle is clipped to the plot area before the arrow head is aligned. When
		/// clipping leaves a negative size, it collapses to zero width or height at the range's own
		/// edge.
		/// </summary>
		private static PointF AdjustPosition(object control, Rectangle rectDataCoordinates, Rectangle annoLayoutRect, BoundsAlignment policy)
		{
			// put it back in data coordinates, so we can compare it to the 
			// plot bounds
			int left = annoLayoutRect.X; 
			int top = annoLayoutRect.Y;
			int width = annoLayoutRect.Width;
			int height = annoLayoutRect.Height;

			// if coordinate is in the bounds, maintain desired size
			// else, resize the last coord 
			if (left < rectDataCoordinates.X)
			{
				left = rectDataCoordinates.X;
			}
			if (annoLayoutRect.Right > rectDataCoordinates.Right)
			{
				width = rectDataCoordinates.Right - left;
				if (width < 0)
				{
					left = annoLayoutRect.Left; 
					width = 0; 
				}
			}
			else
			{
				width = annoLayoutRect.Right - left;
				if (width < 0)
				{
					left = annoLayoutRect.Right; 
					width = 0;
				}
			}

			if (top < rectDataCoordinates.Y)
			{
				top = rectDataCoordinates.Y;
			}
			if (annoLayoutRect.Bottom > rectDataCoordinates.Bottom)
			{
				height = rectDataCoordinates.Bottom - top;
				if (height < 0)
				{
					top = annoLayoutRect.Top;
					height = 0;
				}
			}
			else
			{
				height = annoLayoutRect.Bottom - top;
				if (height < 0)
				{
					top = annoLayoutRect.Bottom;
					height = 0;
				}
			}
			Rectangle rect = new Rectangle(left, top, width, height);
			PointF alignmentTarget = PointF.Empty;
			// Middle center alignment aims at the center of the plot area, while other policies
			// use the center of the clipped range.
			if(policy is BoundsAlignment.MiddleCenterAlignment)
			{
				alignmentTarget = MathInternal.GetCenterPoint(rectDataCoordinates);
			}
			else
			{
				alignmentTarget = MathInternal.GetCenterPoint(rect);
			}

			AlignmentArgs args = new AlignmentArgs(rect, alignmentTarget, SizeF.Empty, 0, 0);

			return policy.AdjustPosition(control, args);
		}
		#endregion

		#region Cloning and Persistence

		/// <summary>
		/// Clones another remote object to this object.
		/// </summary>
		/// <param name="clone">The remote object to clone.</param>
		protected override void CopyTo(ControlElement clone)
		{
			// Only persistable fields are copied; layout state such as the rectangles, the
			// visibility flag and the hit tester is rebuilt when the clone is laid out.
			base.CopyTo(clone);
			ComplexRangeAnnotationElement rceClone = clone as ComplexRangeAnnotationElement;
			rceClone.m_rangeX = m_rangeX;
			rceClone.m_rangeY = m_rangeY;
			rceClone.m_autoHide = m_autoHide;
			rceClone.m_rangeColor = m_rangeColor;
			rceClone.m_rangeFillStyle = m_rangeFillStyle;
			rceClone.m_lineColor = m_lineColor;
			rceClone.m_lineStyle = m_lineStyle;
			rceClone.m_lineWidth = m_lineWidth;
			rceClone.m_arrowHeadAlignment = m_arrowHeadAlignment;
			rceClone.m_rangeZOrder = m_rangeZOrder;
		}

		#endregion

		#region Serialization

		/// <summary>
		/// Determines whether the specified value differs from its default and should be persisted.
		/// </summary>
		/// <param name="valueKey">The property to evaluate.</param>
		/// <returns><see langword="true"/> if the value should be persisted; otherwise, <see langword="false"/>.</returns>
		public override bool ShouldSerializeValue(object valueKey)
		{
			if (valueKey == XRangeKey)
			{
				return GetXRange() != DefaultXRange;
			}
			if (valueKey == YRangeKey)
			{
				return GetYRange() != DefaultYRange;
			}
			if (valueKey == AutoHideKey)
			{
				// The auto hide default is false, so only true is persisted.
				return IsAutoHide();
			}
			if (valueKey == RangeFillColorKey)
			{
				return GetRangeFillColor() != DefaultRangeColor;
			}
			if (valueKey == RangeFillStyleKey)
			{
				return (object)GetRangeFillStyle() != (object)DefaultRangeFillStyle;
			}
			if (valueKey == RangeLineColorKey)
			{
				return GetRangeLineColor() != DefaultLineColor;
			}
			if (valueKey == RangeLineStyleKey)
			{
				return (object)GetRangeLineStyle() != (object)DefaultLineStyle;
			}
			if (valueKey == RangeLineWidthKey)
			{
				return GetRangeLineWidth() != DefaultLineWidth;
			}
			if (valueKey == ArrowHeadAlignmentKey)
			{
				return (object)GetArrowHeadAlignment() != (object)DefaultArrowHeadAlignment;
			}
			if(valueKey == RangeZOrderKey)
			{
				return GetRangeZOrder() != DefaultRangeZOrder;
			}

			return base.ShouldSerializeValue(valueKey);
		}

		/// <summary>
		///  Resets the specified value to its factory default. 
		/// </summary>
		/// <param name="valueKey">The property to reset.</param>
		public override void ResetValue(object valueKey)
		{
			if (valueKey == XRangeKey)
			{
				SetXRange(DefaultXRange);
				return;
			}
			if (valueKey == YRangeKey)
			{
				SetYRange(DefaultYRange);
				return;
			}
			if (valueKey == AutoHideKey)
			{
				// False here must match the default that ShouldSerializeValue assumes for auto
				// hide.
				SetAutoHide(false);
				return;
			}
			if (valueKey == RangeFillColorKey)
			{
				SetRangeFillColor(DefaultRangeColor);
				return;
			}
			if (valueKey == RangeFillStyleKey)
			{
				SetRangeFillStyle(DefaultRangeFillStyle);
				return;
			}
			if (valueKey == RangeLineColorKey)
			{
				SetRangeLineColor(DefaultLineColor);
				return;
			}
			if (valueKey == RangeLineStyleKey)
			{
				SetRangeLineStyle(DefaultLineStyle);
				return;
			}
			if (valueKey == RangeLineWidthKey)
			{
				SetRangeLineWidth(DefaultLineWidth);
				return;
			}
			if (valueKey == ArrowHeadAlignmentKey)
			{
				SetArrowHeadAlignment(DefaultArrowHeadAlignment);
				return;
			}
			if (valueKey == RangeZOrderKey)
			{
				SetRangeZOrder(DefaultRangeZOrder);
				return;
			}
			base.ResetValue(valueKey);
		}

		#endregion
		
		#region Fields		

		// Indicates whether to auto hide the annotation.
		private bool m_autoHide;
		
		// Helper field for formatting.
		private RangeTextFormatter m_rangeFormatterHelper;

		// Hit tester created during layout.
		private AnnotationHitTester m_hitTester;

		#endregion

		#region PropertyKeys

		/// <summary>
		/// Property key for <see cref="GetXRange"/>.
		/// </summary>
		public static readonly PropertyKey XRangeKey = new PropertyKey("XRange");

		/// <summary>
		/// Property key for <see cref="GetYRange"/>.
		/// </summary>
		public static readonly PropertyKey YRangeKey = new PropertyKey("YRange");

		/// <summary>
		/// Property key for <see cref="IsAutoHide"/>.
		/// </summary>
		public static readonly PropertyKey AutoHideKey = new PropertyKey("AutoHide");

		/// <summary>
		/// Property key for <see cref="GetRangeFillColor"/>.
		/// </summary>
		public static readonly PropertyKey RangeFillColorKey = new PropertyKey("RangeFillColor");

		/// <summary>
		/// Property key for <see cref="GetRangeFillStyle"/>.
		/// </summary>
		public static readonly PropertyKey RangeFillStyleKey = new PropertyKey("RangeFillStyle");
		
		/// <summary>
		/// Property key for <see cref="GetRangeLineColor"/>.
		/// </summary>
		public static readonly PropertyKey RangeLineColorKey = new PropertyKey("RangeLineColor");

		/// <summary>
		/// Property key for <see cref="GetRangeLineStyle"/>.
		/// </summary>
		public static readonly PropertyKey RangeLineStyleKey = new PropertyKey("RangeLineStyle");

		/// <summary>
		/// Property key for <see cref="GetRangeLineWidth"/>.
		/// </summary>
		public static readonly PropertyKey RangeLineWidthKey = new PropertyKey("RangeLineWidth");

		/// <summary>
		/// Property key for <see cref="GetArrowHeadAlignment"/>.
		/// </summary>
		public static readonly PropertyKey ArrowHeadAlignmentKey = new PropertyKey("ArrowHeadAlignment");

		/// <summary>
		/// Property key for <see cref="GetRangeZOrder"/>.
		/// </summary>
		public static readonly PropertyKey RangeZOrderKey = new PropertyKey("RangeZOrder");

		#endregion

		#region Defaults

		/// <summary>
		/// Defaults must stay in step with the constructor, ShouldSerializeValue and ResetValue, or
		/// reset values will still be persisted.
		/// </summary>
		private static readonly Range DefaultXRange = new Range(3d, 7d);

		private static readonly Range DefaultYRange = new Range(3d, 7d);

		private static readonly Color DefaultRangeColor = Color.RoyalBlue;

		private static readonly FillStyle DefaultRangeFillStyle = FillStyle.Solid;

		private static readonly Color DefaultLineColor = Color.White;

		private static readonly LineStyle DefaultLineStyle = LineStyle.Solid;

		private const float DefaultLineWidth = 1f;

		private static readonly BoundsAlignment DefaultArrowHeadAlignment = BoundsAlignment.MiddleCenter;

		private static readonly AnnotationZOrder DefaultRangeZOrder = AnnotationZOrder.BelowPlot;

		#endregion

		#region Instance Fields

		// Backing field with the section of the X axis the range should be drawn.
		private Range m_rangeX;

		// Backing field with the section of the Y axis the range should be drawn.
		private Range m_rangeY;

		// Backing field with the color of the region denoted by the range.
		private Color m_rangeColor;

		// Backing field with the fill style of the region denoted by the range.
		private FillStyle m_rangeFillStyle;

		// Backing field with the color of the line outlining the region denoted by the range.
		private Color m_lineColor;

		// Backing field with the line style of the line outlining the region denoted by the range.
		private LineStyle m_lineStyle;

		// Backing field with the width of the line outlining the region denoted by the range.
		private float m_lineWidth;

		// Backing field with the alignment of the arrow head on the range.
		private BoundsAlignment m_arrowHeadAlignment;

		// Backing field with the z-order of the range.
		private AnnotationZOrder m_rangeZOrder;

		// Backing field with is the region is visible.
		private bool m_visible;

		// Backing field with the current range rectangle in graph coordinates.
		private Rectangle m_rangeRectangle;

		// Backing field with the last laid out range bounds in graph coordinates.
		private RectangleF m_lastRange;

		#endregion
	}
}
