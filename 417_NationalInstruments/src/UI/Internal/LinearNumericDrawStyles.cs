using System.Drawing;
using System.Drawing.Drawing2D;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Static drawing routines only; the private constructor prevents instances. Each case paints
	/// the background first and the liquid after it, so the liquid lies on top.
	/// </summary>
	internal class LinearNumericDrawStyles
	{
		#region Constants

		/// <summary>
		/// Difference of lightness between normal fill colors and 3-D fill colors in type HSLColor.
		/// </summary>
		private const float DEFAULT_COLOR_DIFFERENCE = 0.2f;

		/// <summary>
		/// The default 3-D symmetry.
		/// </summary>
		private const bool SYMMETRY_DEFAULT = false;

		#endregion Constants

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="LinearNumericDrawStyles"/> class.
		/// </summary>
		private LinearNumericDrawStyles()
		{
		}

		#endregion Construction

		#region Static Methods

		/// <summary>
		/// Draws the <see cref="LinearNumericPointer"/> case.
		/// </summary>
		/// <param name="graphics"><see cref="Graphics"/> representing the graphics context to draw into.</param>
		/// <param name="context"><see cref="LinearNumericPointer"/> containing parameters to draw into.</param>
		/// <param name="fillMode"><see cref="NumericFillMode"/> describing the case drawing mode.</param>
		/// <param name="drawArgs">The draw arguments for the linear pointer.</param>
		public static void DrawVerticalCaseWithCurvedEnds(Graphics graphics, ILinearNumericPointer context, NumericFillMode fillMode, LinearNumericPointerDrawArgs drawArgs)
		{
			// Passing false for the 3-D flag means the empty border colour, empty bounds and zero
			// thickness are never read.
			DrawVerticalFillArea3D(graphics, context, fillMode, drawArgs, false, Color.Empty, Rectangle.Empty, 0);
		}

		/// <summary>
		/// Converts and sets fill mode and fill area.
		/// </summary>
		/// <param name="fillStyle"><see cref="FillStyle"/> property value</param>
		/// <param name="fillMode"><see cref="NumericFillMode"/> describing the current fill mode</param>
		/// <param name="fillBackArea"><see cref="RectangleF"/> fill back area rectangle</param>
		/// <param name="fillBackArea2"><see cref="RectangleF"/> fill back second area rectangle</param>
		/// <param name="fillArea"><see cref="RectangleF"/> fill area rectangle</param>
		/// <param name="outputFillMode"><see cref="NumericFillMode"/> describing the output fill mode</param>
		/// <param name="outputFillArea"><see cref="RectangleF"/> output fill area rectangle</param>
		private static void GetFillModeAndFillArea(FillStyle fillStyle, NumericFillMode fillMode, RectangleF fillBackArea, RectangleF fillBackArea2, RectangleF fillArea, out NumericFillMode outputFillMode, out RectangleF outputFillArea)
		{
			// A FillStyle of None while a fill mode is set paints no liquid: the back area and the
			// fill area merge into one background area and the mode drops to None.
			if (((fillStyle == FillStyle.None)
				&& (fillMode != NumericFillMode.None)))
			{
				outputFillArea = RectangleF.Union(fillBackArea, fillArea);
				outputFillMode = NumericFillMode.None;
				// The second back area is merged only if it has a valid size, so an empty
				// rectangle cannot widen the union.
				if (MathInternal.IsRectangleSizeValid(fillBackArea2))
				{
					outputFillArea = RectangleF.Union(outputFillArea, fillBackArea2);
				}
			}
			else
			{
				outputFillMode = fillMode;
				outputFillArea = fillBackArea;
			}
		}

		/// <summary>
		/// Draws the <see cref="LinearNumericPointer"/> vertical case with 3D appearance.
		/// </summary>
		/// <param name="graphics"><see cref="Graphics"/> representing the graphics context to draw into.</param>
		/// <param name="context"><see cref="LinearNumericPointer"/> containing parameters to draw into.</param>
		/// <param name="fillMode"><see cref="NumericFillMode"/> describing the case drawing mode.</param>
		/// <param name="drawArgs">The draw arguments for the linear numeric pointer.</param>
		/// <param name="draw3DAppearance">Indicates if the 3-D effect shall appear.</param>
		/// <param name="borderColor">Color of border.</param>
		/// <param name="bottomBoundsAdjustedForBorder">Bounds adjusted for drawing the liquid surface with correct width including border.</param>
		/// <param name="liquidSurfaceThickness">Thickness of liquid surface.</param>
		public static void DrawVerticalFillArea3D(Graphics graphics,
			ILinearNumericPointer context,
			NumericFillMode fillMode,
			LinearNumericPointerDrawArgs drawArgs,
			bool draw3DAppearance,
			Color borderColor,
			Rectangle bottomBoundsAdjustedForBorder,
			int liquidSurfaceThickness)
		{
			Color liquidColor = context.FillColor;
			
			NumericFillMode outputFillMode;
			RectangleF outputArea;
			GetFillModeAndFillArea(context.FillStyle, fillMode, drawArgs.FillBackArea, drawArgs.FillBackArea2, drawArgs.FillArea, out outputFillMode, out outputArea);
			// The merged area replaces the back area in drawArgs, so the drawing routines below
			// and any later reader of drawArgs see the merged area.
			drawArgs.FillBackArea = outputArea;

			switch (outputFillMode)
			{
				#region NumericFillMode.None

				case NumericFillMode.None:
					{
						DrawVerticalNoFillArea(graphics, context, drawArgs, draw3DAppearance, borderColor, bottomBoundsAdjustedForBorder, liquidSurfaceThickness);
						break;
					}
				#endregion

				#region NumericFillMode.ToMaximum

				// With an inverted scale, ToMaximum fills toward the opposite end, so it uses the
				// routine that ToMinimum uses on a normal scale.
				case NumericFillMode.ToMaximum:
					if (context.InvertedScale)
					{
						DrawVerticalToMinimumOrToMaximum(graphics, context, drawArgs, draw3DAppearance, borderColor, liquidColor, liquidSurfaceThickness);
					}
					else
					{
						DrawVerticalToMaximumOrToMinimumWithCurvedEnds(graphics, context, drawArgs, borderColor, bottomBoundsAdjustedForBorder, liquidColor, draw3DAppearance, liquidSurfaceThickness);
					}
					break;

				#endregion

				#region NumericFillMode.ToMinimum

				case NumericFillMode.ToMinimum:
					if (context.InvertedScale)
					{
						DrawVerticalToMaximumOrToMinimumWithCurvedEnds(graphics, context, drawArgs, borderColor, bottomBoundsAdjustedForBorder, liquidColor, draw3DAppearance, liquidSurfaceThickness);
					}
					else
					{
						DrawVerticalToMinimumOrToMaximum(graphics, context, drawArgs, draw3DAppearance, borderColor, liquidColor, liquidSurfaceThickness);
					}
					break;

				#endregion

				#region NumericFillMode.ToBaseValue

				case NumericFillMode.ToBaseValue:
					DrawVerticalToBaseValue(context,
						graphics, drawArgs, borderColor, bottomBoundsAdjustedForBorder, liquidColor, draw3DAppearance, liquidSurfaceThickness);
					break;

				#endregion

			}
		}

		/// <summary>
		/// Draws the <see cref="LinearNumericPointer"/> case.
		/// </summary>
		/// <param name="graphics"><see cref="Graphics"/> representing the graphics context to draw into.</param>
		/// <param name="context"><see cref="LinearNumericPointer"/> containing parameters to draw into.</param>
		/// <param name="fillMode"><see cref="NumericFillMode"/> describing the case drawing mode.</param>
		/// <param name="drawArgs">The draw arguments for the linear numeric pointer.</param>
		public static void DrawHorizontalCaseWithCurvedEnds(Graphics graphics, ILinearNumericPointer context, NumericFillMode fillMode, LinearNumericPointerDrawArgs drawArgs)
		{
			// As in the vertical case, the 3-D parameters are placeholders that are not read when
			// the flag is false.
			DrawHorizontalFillArea3D(graphics, context, fillMode, drawArgs, false, Color.Empty, Rectangle.Empty, 0);
		}

		/// <summary>
		/// Draws the <see cref="LinearNumericPointer"/> horizontal case with 3D appearance.
		/// </summary>
		/// <param name="graphics"><see cref="Graphics"/> representing the graphics context to draw into.</param>
		/// <param name="context"><see cref="LinearNumericPointer"/> containing parameters to draw into.</param>
		/// <param name="fillMode"><see cref="NumericFillMode"/> describing the case drawing mode.</param>
		/// <param name="drawArgs">The draw arguments for the linear numeric pointer.</param>
		/// <param name="draw3DAppearance">Indicates if the 3-D effect shall appear.</param>
		/// <param name="borderColor">Color of border.</param>
		/// <param name="leftBoundsAdjustedForBorder">Bounds adjusted for drawing the liquid surface with correct width including border.</param>
		/// <param name="liquidSurfaceThickness">Thickness of liquid surface.</param>
		public static void DrawHorizontalFillArea3D(Graphics graphics,
			ILinearNumericPointer context,
			NumericFillMode fillMode,
			LinearNumericPointerDrawArgs drawArgs,
			bool draw3DAppearance,
			Color borderColor,
			Rectangle leftBoundsAdjustedForBorder,
			int liquidSurfaceThickness)
		{
			Color liquidColor = context.FillColor;

			NumericFillMode outputFillMode;
			RectangleF outputArea;
			GetFillModeAndFillArea(context.FillStyle, fillMode, drawArgs.FillBackArea, drawArgs.FillBackArea2, drawArgs.FillArea, out outputFillMode, out outputArea);
			drawArgs.FillBackArea = outputArea;

			switch (outputFillMode)
			{
				#region NumericFillMode.None

				case NumericFillMode.None:
					DrawHorizontalNoFillArea(graphics, context, drawArgs, draw3DAppearance, borderColor, leftBoundsAdjustedForBorder, liquidSurfaceThickness);
					break;

				#endregion

				#region NumericFillMode.ToMaximum

				// The inverted-scale swap mirrors the vertical case so that the liquid always
				// grows from the scale end the mode names.
				case NumericFillMode.ToMaximum:
					if (context.InvertedScale)
					{
						DrawHorizontalToMinimumOrToMaximum(graphics, context, drawArgs, borderColor, liquidColor, draw3DAppearance, liquidSurfaceThickness);
					}
					else
					{
						DrawHorizontalToMaximumOrToMinimum(graphics, context, drawArgs, borderColor, leftBoundsAdjustedForBorder, liquidColor, draw3DAppearance, liquidSurfaceThickness);
					}
					break;

				#endregion

				#region NumericFillMode.ToMinimum

				case NumericFillMode.ToMinimum:
					if (context.InvertedScale)
					{
						DrawHorizontalToMaximumOrToMinimum(graphics, context, drawArgs, borderColor, leftBoundsAdjustedForBorder, liquidColor,  draw3DAppearance, liquidSurfaceThickness);
					}
					else
					{
						DrawHorizontalToMinimumOrToMaximum(graphics, context, drawArgs, borderColor, liquidColor, draw3DAppearance, liquidSurfaceThickness);
					}
					break;

				#endregion

				#region NumericFillMode.ToBaseValue

				case NumericFillMode.ToBaseValue:
					DrawHorizontalToBaseValue(context, graphics, drawArgs, borderColor, leftBoundsAdjustedForBorder, liquidColor, draw3DAppearance, liquidSurfaceThickness);
					break;

				#endregion
			}
		}

		/// <summary>
		/// Indicating if the <see cref="LinearNumericPointer.ScalePosition"/> is vertical or horizontal.
		/// </summary>
		/// <param name="context"><see cref="ILinearNumericPointer"/> containing parameters to draw into.</param>
		/// <returns>true for vertical, false for horizontal.</returns>
		public static bool IsVertical(ILinearNumericPointer context)
		{
			// Any scale position other than Left, Right or LeftRight counts as horizontal.
			return context.ScalePosition == NumericScalePosition.Left || context.ScalePosition == NumericScalePosition.Right || context.ScalePosition == NumericScalePosition.LeftRight;
		}

		/// <summary>
		/// Draws the full half-ellipse or full ellipse on the right bottom of the liquid surface for vertical scale position.
		/// </summary>
		/// <param name="context"><see cref="LinearNumericPointer"/> containing parameters to draw into.</param>
		/// <param name="graphics"><see cref="Graphics"/> representing the graphics context to draw into.</param>
		/// <param name="borderColor">Color of border.</param>
		/// <param name="fillArea"><see cref="Rectangle"/> representing the area containing the liquid.</param>
		private static void DrawBottomOrLeftSmallEllipse(ILinearNumericPointer context, Graphics graphics, Color borderColor, Rectangle fillArea)
		{
			// Only a vertical pointer draws here; the call does nothing in the horizontal case, so
			// callers may call it without checking orientation.
			if (IsVertical(context))
			{
				using (SolidBrush borderColorBrush = new SolidBrush(borderColor))
				{
					// The ellipse starts one pixel lower and is one pixel shorter, keeping its top
					// edge inside the border line.
					Rectangle smallEllipseBounds = new Rectangle(fillArea.X, fillArea.Y + 1, fillArea.Width, fillArea.Height - 1);
					// Rectangles too small to be valid are skipped so FillEllipse is not given a
					// degenerate size.
					if (MathInternal.IsRectangleSizeValid(smallEllipseBounds))
					{
						graphics.FillEllipse(borderColorBrush, smallEllipseBounds);
					}
				}
			}
		}

		/// <summary>
		/// Draws the full half-ellipse or full ellipse on the left bottom of the liquid surface for horizontal scale position.
		/// </summary>
		/// <param name="context"><see cref="LinearNumericPointer"/> containing parameters to draw into.</param>
		/// <param name="graphics"><see cref="Graphics"/> representing the graphics context to draw into.</param>
		/// <param name="borderColor">Color of border.</param>
		/// <param name="fillArea"><see cref="Rectangle"/> representing the area containing the liquid.</param>
		private static void DrawTopOrRightSmallEllipse(ILinearNumericPointer context, Graphics graphics, Color borderColor, Rectangle fillArea)
		{
			// The horizontal counterpart; it does nothing for a vertical pointer.
			if (!IsVertical(context))
			{
				using (SolidBrush borderColorBrush = new SolidBrush(borderColor))
				{
					// Shifting one pixel left lets the ellipse reach the border that lies left of
					// the given bounds.
					Rectangle smallEllipseBounds = new Rectangle(fillArea.X - 1, fillArea.Y, fillArea.Width, fillArea.Height);
					if (MathInternal.IsRectangleSizeValid(smallEllipseBounds))
					{
						graphics.FillEllipse(borderColorBrush, smallEllipseBounds);
					}
				}
			}
		}

		/// <summary>
		/// Draws the case in vertical case showing no fill area.
		/// </summary>
		/// <param name="graphics"><see cref="Graphics"/> representing the graphics context to draw into.</param>
		/// <param name="context"><see cref="LinearNumericPointer"/> containing parameters to draw into.</param>
		/// <param name="drawArgs">The draw arguments for the linear numeric pointer.</param>
		/// <param name="draw3DAppearance">Indicates if the 3-D effect shall appear.</param>
		/// <param name="borderColor">Color of border.</param>
		/// <param name="bottomLeftOrLeftBoundsAdjustedForBorder">Bounds adjusted for drawing the liquid surface with correct width including border.</param>
		/// <param name="liquidSurfaceThickness">Thickness of liquid surface.</param>
		private static void DrawVerticalNoFillArea(Graphics graphics, ILinearNumericPointer context, LinearNumericPointerDrawArgs drawArgs, bool draw3DAppearance, Color borderColor, Rectangle bottomLeftOrLeftBoundsAdjustedForBorder, int liquidSurfaceThickness)
		{
			GraphicsPath leftOrTopPath = drawArgs.LeftOrTopPath;
			GraphicsPath rightOrBottomPath = drawArgs.RightOrBottomPath;

			RectangleF fillBackArea = drawArgs.FillBackArea;
			RectangleF fillArea = drawArgs.FillArea;

			// Both paths are filled as one, so the background covers the back area and any shape
			// already in the second path in a single fill.
			leftOrTopPath.AddRectangle(fillBackArea);
			// An empty second path is not appended, which would only add an empty figure.
			if (rightOrBottomPath.PointCount > 0)
			{
				leftOrTopPath.AddPath(rightOrBottomPath, true);
			}

			LinearNumericPointerStyle linearNumericPointerStyle;
			using (SolidBrush backgroundBrush = new SolidBrush(context.FillBackColor))
			{
				graphics.FillPath(backgroundBrush, leftOrTopPath);
			}

			if (draw3DAppearance)
			{
				// The end ellipse is drawn after the background so the background fill does not
				// cover it.
				DrawBottomOrLeftSmallEllipse(context, graphics, borderColor, bottomLeftOrLeftBoundsAdjustedForBorder);
			}

			linearNumericPointerStyle = context.GetStyle() as LinearNumericPointerStyle;

			if (linearNumericPointerStyle != null)
			{
				PointF startScale;
				PointF endScale;

				// Only the value position along the scale is used; across the scale, the marker
				// spans exactly the fill area width.
				LinearNumericPointerStyle.MapContextValue(context, drawArgs.Bounds, drawArgs.Value, out startScale, out endScale);

				startScale.X = fillArea.X;
				endScale.X = fillArea.Right;

				if (draw3DAppearance)
				{
					// In 3-D the value is shown as a lighter ellipse surface; otherwise it is a
					// one-pixel line in the fill colour.
					DrawVerticalLinearLine(graphics, context, startScale, endScale, liquidSurfaceThickness);
				}
				else
				{
					DrawMarker(context, graphics, startScale, endScale);
				}
			}
		}

		/// <summary>
		/// Draws the case in vertical case to <see cref="NumericFillMode.ToMinimum"/> and <see cref="NumericFillMode.ToMaximum"/>.
		/// </summary>
		/// <param name="graphics"><see cref="Graphics"/> representing the graphics context to draw into.</param>
		/// <param name="context"><see cref="LinearNumericPointer"/> containing parameters to draw into.</param>
		/// <param name="drawArgs">The draw arguments for the linear numeric pointer.</param>
		/// <param name="borderColor">Color of border.</param>
		/// <param name="bottomLeftOrLeftBoundsAdjustedForBorder">Bounds adjusted for drawing the liquid surface with correct width including border.</param>
		/// <param name="liquidColor">Color of liquid.</param>
		/// <param name="draw3DAppearance">Indicates if the 3-D effect shall appear.</param>
		/// <param name="liquidSurfaceThickness">Thickness of liquid surface.</param>
		private static void DrawVerticalToMaximumOrToMinimumWithCurvedEnds(Graphics graphics, ILinearNumericPointer context, LinearNumericPointerDrawArgs drawArgs, Color borderColor, Rectangle bottomLeftOrLeftBoundsAdjustedForBorder, Color liquidColor, bool draw3DAppearance, int liquidSurfaceThickness)
		{
			// The brush bounds include the top edge so a gradient fill covers the curved end and
			// not just the rectangle.
			Rectangle actualFillAreaBounds = Rectangle.Union(drawArgs.ActualFillAreaBounds, drawArgs.LeftOrTopEdgeBounds);

			DrawFilledAreaWithCurvedEndsInDifferentColors(
				graphics,
				context,
				drawArgs.LeftOrTopPath,
				drawArgs.RightOrBottomPath,
				actualFillAreaBounds,
				drawArgs.FillBackArea,
				drawArgs.FillArea,
				draw3DAppearance,
				borderColor,
				bottomLeftOrLeftBoundsAdjustedForBorder,
				liquidColor);

            if (draw3DAppearance)
			{
				// The highlight is drawn last so the lighter half-ellipse at the bottom of the
				// liquid stays visible above it.
				DrawBottomHighlightingEllipse(graphics, context, actualFillAreaBounds, drawArgs.FillArea, liquidColor, liquidSurfaceThickness);
			}
		}

		/// <summary>
		/// Draws the case in vertical case to <see cref="NumericFillMode.ToBaseValue"/>.
		/// </summary>
		/// <param name="context"><see cref="LinearNumericPointer"/> containing parameters to draw into.</param>
		/// <param name="graphics"><see cref="Graphics"/> representing the graphics context to draw into.</param>
		/// <param name="drawArgs">The draw arguments for the linear numeric pointer.</param>
		/// <param name="borderColor">Color of border.</param>
		/// <param name="bottomLeftOrLeftBoundsAdjustedForBorder">Bounds adjusted for drawing the liquid surface with correct width including border.</param>
		/// <param name="liquidColor">Color of liquid.</param>
		/// <param name="draw3DAppearance">Indicates if the 3-D effect shall appear.</param>
		/// <param name="liquidSurfaceThickness">Thickness of liquid surface.</param>
		private static void DrawVerticalToBaseValue(ILinearNumericPointer context, Graphics graphics, LinearNumericPointerDrawArgs drawArgs, Color borderColor, Rectangle bottomLeftOrLeftBoundsAdjustedForBorder, Color liquidColor, bool draw3DAppearance, int liquidSurfaceThickness)
		{
			Color backgroundColor = context.FillBackColor;

			drawArgs.LeftOrTopPath.AddRectangle(drawArgs.FillBackArea);
			// ToBaseValue uses two back areas, one on each side of the liquid, so both paths
			// receive a rectangle.
			drawArgs.RightOrBottomPath.AddRectangle(drawArgs.FillBackArea2);

			Rectangle actualFillAreaBounds = Rectangle.Union(drawArgs.ActualFillAreaBounds, drawArgs.RightOrBottomEdgeBounds);

			using (SolidBrush backgroundBrush = new SolidBrush(backgroundColor))
			{
				using (Brush liquidBrush = context.FillStyle.CreateValidBrush(context, new FillStyleDrawArgs(actualFillAreaBounds, liquidColor, GraphicsInternal.GetFillStyleBackColor(liquidColor))))
				{
					// Order matters: the second back area, then the end ellipse, then the liquid,
					// then the first back area. Drawing the first back area last keeps the liquid
					// from covering it.
					graphics.FillPath(backgroundBrush, drawArgs.RightOrBottomPath);
					if (draw3DAppearance)
					{
						DrawBottomOrLeftSmallEllipse(context, graphics, borderColor, bottomLeftOrLeftBoundsAdjustedForBorder);
					}
					graphics.FillRectangle(liquidBrush, drawArgs.FillArea);
					graphics.FillPath(backgroundBrush, drawArgs.LeftOrTopPath);

				}
			}

			if (draw3DAppearance)
			{
				DrawBottomHighlightingEllipse(graphics, context, actualFillAreaBounds, drawArgs.FillArea, liquidColor, liquidSurfaceThickness);
                // The surface line is drawn at the top edge of the fill area, where the liquid
                // ends.
                DrawVerticalLinearLine(graphics, context, drawArgs.FillArea, liquidSurfaceThickness);
			}

			// The fill area is added to the first path after drawing, so later users of drawArgs
			// find the liquid in that path.
			drawArgs.LeftOrTopPath.AddRectangle(drawArgs.FillArea);
		}

		/// <summary>
		/// Draws the case in horizontal case to <see cref="NumericFillMode.ToBaseValue"/>.
		/// </summary>
		/// <param name="context"><see cref="LinearNumericPointer"/> containing parameters to draw into.</param>
		/// <param name="graphics"><see cref="Graphics"/> representing the graphics context to draw into.</param>
		/// <param name="drawArgs">The draw arguments for the linear numeric pointer.</param>
		/// <param name="borderColor">Color of border.</param>
		/// <param name="leftBoundsAdjustedForBorder">Bounds adjusted for drawing the liquid surface with correct width including border.</param>
		/// <param name="liquidColor">Color of liquid.</param>
		/// <param name="draw3DAppearance">Indicates if the 3-D effect shall appear.</param>
		/// <param name="liquidSurfaceThickness">Thickness of liquid surface.</param>
		private static void DrawHorizontalToBaseValue(ILinearNumericPointer context, Graphics graphics, LinearNumericPointerDrawArgs drawArgs, Color borderColor, Rectangle leftBoundsAdjustedForBorder, Color liquidColor, bool draw3DAppearance, int liquidSurfaceThickness)
		{
			Color backgroundColor = context.FillBackColor;

			drawArgs.LeftOrTopPath.AddRectangle(drawArgs.FillBackArea);
			drawArgs.RightOrBottomPath.AddRectangle(drawArgs.FillBackArea2);

			// Unlike the vertical case, the brush bounds extend toward the left or top edge, where
			// a horizontal tank has its curved end.
			Rectangle actualFillAreaBounds = Rectangle.Union(drawArgs.ActualFillAreaBounds, drawArgs.LeftOrTopEdgeBounds);

			using (SolidBrush backgroundBrush = new SolidBrush(backgroundColor))
			{
				using (Brush liquidBrush = context.FillStyle.CreateValidBrush(context, new FillStyleDrawArgs(actualFillAreaBounds, liquidColor, GraphicsInternal.GetFillStyleBackColor(liquidColor))))
				{
					// Here the first path is filled before the ellipse and the second last,
					// mirroring the vertical order with the sides swapped.
					graphics.FillPath(backgroundBrush, drawArgs.LeftOrTopPath);
					if (draw3DAppearance)
					{
						DrawTopOrRightSmallEllipse(context, graphics, borderColor, leftBoundsAdjustedForBorder);
					}
					graphics.FillRectangle(liquidBrush, drawArgs.FillArea);
					graphics.FillPath(backgroundBrush, drawArgs.RightOrBottomPath);
				}
			}

			if (draw3DAppearance)
			{
				DrawLeftHighlightingEllipse(graphics, context, actualFillAreaBounds, drawArgs.FillArea, liquidColor, liquidSurfaceThickness);
				DrawHorizontalLinearLine(graphics, context, drawArgs.FillArea, liquidSurfaceThickness);
			}

			// As in the vertical case, the fill area is added to the first path after drawing.
			drawArgs.LeftOrTopPath.AddRectangle(drawArgs.FillArea);
		}

		/// <summary>
		/// Draws the case in horizontal case to <see cref="NumericFillMode.ToMinimum"/> and <see cref="NumericFillMode.ToMaximum"/> with an inverted scale.
		/// </summary>
		/// <param name="graphics"><see cref="Graphics"/> representing the graphics context to draw into.</param>
		/// <param name="context"><see cref="LinearNumericPointer"/> containing parameters to draw into.</param>
		/// <param name="drawArgs">The draw arguments for the linear numeric pointer.</param>
		/// <param name="borderColor">Color of border.</param>
		/// <param name="liquidColor">Color of liquid.</param>
		/// <param name="draw3DAppearance">Indicates if the 3-D effect shall appear.</param>
		/// <param name="liquidSurfaceThickness">Thickness of liquid surface.</param>
		private static void DrawHorizontalToMinimumOrToMaximum(Graphics graphics, ILinearNumericPointer context, LinearNumericPointerDrawArgs drawArgs, Color borderColor, Color liquidColor, bool draw3DAppearance, int liquidSurfaceThickness)
		{
			// These bounds are not widened by an edge, and the adjusted bounds are empty because
			// the end ellipse is not drawn for this direction.
			DrawFilledAreaWithCurvedEndsInDifferentColors(
				graphics,
				context,
				drawArgs.LeftOrTopPath,
				drawArgs.RightOrBottomPath,
				drawArgs.ActualFillAreaBounds,
				drawArgs.FillBackArea,
				drawArgs.FillArea,
				draw3DAppearance,
				borderColor,
				Rectangle.Empty,
				liquidColor);

			if (draw3DAppearance)
			{
				DrawHorizontalLinearLine(graphics, context, drawArgs.FillArea, liquidSurfaceThickness);
			}
		}

		/// <summary>
		/// Draws the case in horizontal case to <see cref="NumericFillMode.ToMaximum"/> and <see cref="NumericFillMode.ToMinimum"/>.
		/// </summary>
		/// <param name="graphics"><see cref="Graphics"/> representing the graphics context to draw into.</param>
		/// <param name="context"><see cref="LinearNumericPointer"/> containing parameters to draw into.</param>
		/// <param name="drawArgs">The draw arguments for the linear numeric pointer.</param>
		/// <param name="borderColor">Color of border.</param>
		/// <param name="bottomLeftOrLeftBoundsAdjustedForBorder">Bounds adjusted for drawing the liquid surface with correct width including border.</param>
		/// <param name="liquidColor">Color of liquid.</param>
		/// <param name="draw3DAppearance">Indicates if the 3-D effect shall appear.</param>
		/// <param name="liquidSurfaceThickness">Thickness of liquid surface.</param>
		private static void DrawHorizontalToMaximumOrToMinimum(Graphics graphics, ILinearNumericPointer context, LinearNumericPointerDrawArgs drawArgs, Color borderColor, Rectangle bottomLeftOrLeftBoundsAdjustedForBorder, Color liquidColor, bool draw3DAppearance, int liquidSurfaceThickness)
		{
			// The widened bounds are used for both the fill brush and the highlight.
			Rectangle actualFillAreaBounds = Rectangle.Union(drawArgs.ActualFillAreaBounds, drawArgs.LeftOrTopEdgeBounds);

			DrawFillAreaWithCurvedEnds(
				graphics,
				context,
				drawArgs.LeftOrTopPath,
				drawArgs.RightOrBottomPath,
				actualFillAreaBounds,
				drawArgs.FillBackArea,
				drawArgs.FillArea,
				draw3DAppearance,
				borderColor,
				bottomLeftOrLeftBoundsAdjustedForBorder,
				liquidColor);

			if (draw3DAppearance)
			{
                DrawLeftHighlightingEllipse(graphics, context, actualFillAreaBounds, drawArgs.FillArea, liquidColor, liquidSurfaceThickness);
			}
		}

		/// <summary>
		/// Draws the fill back area and the liquid, with the liquid in the first path and the fill back area in the second path.
		/// </summary>
		/// <param name="graphics"><see cref="Graphics"/> representing the graphics context to draw into.</param>
		/// <param name="context"><see cref="LinearNumericPointer"/> containing parameters to draw into.</param>
		/// <param name="bottomLeftOrLeftPath"><see cref="GraphicsPath"/> that receives the fill area.</param>
		/// <param name="topRightOrRightPath"><see cref="GraphicsPath"/> that receives the fill back area.</param>
		/// <param name="actualFillAreaBounds"><see cref="Rectangle"/> representing the correct area containing the liquid.</param>
		/// <param name="fillBackArea"><see cref="RectangleF"/> containing the first part of the fill back area.</param>
		/// <param name="fillArea"><see cref="RectangleF"/> containing the fill area.</param>
		/// <param name="draw3DAppearance">Indicates if the 3-D effect shall appear.</param>
		/// <param name="borderColor">Color of border.</param>
		/// <param name="fillBackADjustedForBorder">Adjusted for drawing the rectangle and half-ellipse fill erea back.</param>
		/// <param name="liquidColor">Color of liquid.</param>
		private static void DrawFilledAreaWithCurvedEndsInDifferentColors(Graphics graphics, ILinearNumericPointer context, GraphicsPath bottomLeftOrLeftPath, GraphicsPath topRightOrRightPath, Rectangle actualFillAreaBounds, RectangleF fillBackArea, RectangleF fillArea, bool draw3DAppearance, Color borderColor, Rectangle fillBackADjustedForBorder, Color liquidColor)
		{
			Color backgroundColor = context.FillBackColor;

			// The liquid goes in the first path and the back area in the second;
			// DrawFillAreaWithCurvedEnds uses the opposite assignment.
			bottomLeftOrLeftPath.AddRectangle(fillArea);
			topRightOrRightPath.AddRectangle(fillBackArea);

			using (SolidBrush backgroundBrush = new SolidBrush(backgroundColor))
			{
				using (Brush liquidBrush = context.FillStyle.CreateValidBrush(context, new FillStyleDrawArgs(actualFillAreaBounds, liquidColor, GraphicsInternal.GetFillStyleBackColor(liquidColor))))
				{
					// The background is filled before the liquid so the liquid is painted over any
					// overlap.
					graphics.FillPath(backgroundBrush, topRightOrRightPath);
					if (draw3DAppearance)
					{
						// This helper draws only when the pointer is vertical, so the call does
						// nothing for a horizontal pointer.
						DrawBottomOrLeftSmallEllipse(context, graphics, borderColor, fillBackADjustedForBorder);
					}
					graphics.FillPath(liquidBrush, bottomLeftOrLeftPath);
				}
			}
		}

		/// <summary>
		/// Draws the fill back area and the liquid, with the fill back area in the first path and the liquid in the second path.
		/// </summary>
		/// <param name="graphics"><see cref="Graphics"/> representing the graphics context to draw into.</param>
		/// <param name="context"><see cref="LinearNumericPointer"/> containing parameters to draw into.</param>
		/// <param name="bottomLeftOrLeftPath"><see cref="GraphicsPath"/> that receives the fill back area.</param>
		/// <param name="topRightOrRightPath"><see cref="GraphicsPath"/> that receives the fill area.</param>
		/// <param name="actualFillAreaBounds"><see cref="Rectangle"/> representing the correct area containing the liquid.</param>
		/// <param name="fillBackArea"><see cref="RectangleF"/> containing the first part of the fill back area.</param>
		/// <param name="fillArea"><see cref="RectangleF"/> containing the fill area.</param>
		/// <param name="draw3DAppearance">Indicates if the 3-D effect shall appear.</param>
		/// <param name="borderColor">Color of border.</param>
		/// <param name="bottomLeftOrLeftBoundsAdjustedForBorder">Adjusted for drawing the rectangle and half-ellipse fill erea back.</param>
		/// <param name="liquidColor">Color of liquid.</param>
		private static void DrawFillAreaWithCurvedEnds(Graphics graphics, ILinearNumericPointer context, GraphicsPath bottomLeftOrLeftPath, GraphicsPath topRightOrRightPath, Rectangle actualFillAreaBounds, RectangleF fillBackArea, RectangleF fillArea, bool draw3DAppearance, Color borderColor, Rectangle bottomLeftOrLeftBoundsAdjustedForBorder, Color liquidColor)
		{
			Color backgroundColor = context.FillBackColor;

			bottomLeftOrLeftPath.AddRectangle(fillBackArea);
			topRightOrRightPath.AddRectangle(fillArea);

			using (SolidBrush backgroundBrush = new SolidBrush(backgroundColor))
			{
				using (Brush liquidBrush = context.FillStyle.CreateValidBrush(context, new FillStyleDrawArgs(actualFillAreaBounds, liquidColor, GraphicsInternal.GetFillStyleBackColor(liquidColor))))
				{
					graphics.FillPath(backgroundBrush, bottomLeftOrLeftPath);
					if (draw3DAppearance)
					{
						// This helper draws only when the pointer is horizontal, so on a vertical
						// pointer no end ellipse is drawn.
						DrawTopOrRightSmallEllipse(context, graphics, borderColor, bottomLeftOrLeftBoundsAdjustedForBorder);
					}
					graphics.FillPath(liquidBrush, topRightOrRightPath);
				}
			}
		}

		/// <summary>
		/// Draws the case in horizontal case showing no fill area.
		/// </summary>
		/// <param name="graphics"><see cref="Graphics"/> representing the graphics context to draw into.</param>
		/// <param name="context"><see cref="LinearNumericPointer"/> containing parameters to draw into.</param>
		/// <param name="drawArgs">The draw arguments for the linear numeric pointer.</param>
		/// <param name="draw3DAppearance">Indicates if the 3-D effect shall appear.</param>
		/// <param name="borderColor">Color of border.</param>
		/// <param name="bottomLeftOrLeftBoundsAdjustedForBorder">Bounds adjusted for drawing the liquid marker with correct width including border.</param>
		/// <param name="liquidSurfaceThickness">Thickness transformed value containing the fill value for the linear numeric pointer marker.</param>
		private static void DrawHorizontalNoFillArea(Graphics graphics, ILinearNumericPointer context, LinearNumericPointerDrawArgs drawArgs, bool draw3DAppearance, Color borderColor, Rectangle bottomLeftOrLeftBoundsAdjustedForBorder, int liquidSurfaceThickness)
		{
			GraphicsPath bottomLeftOrLeftPath = drawArgs.LeftOrTopPath;
			GraphicsPath topRightOrRightPath = drawArgs.RightOrBottomPath;
			RectangleF fillBackArea = drawArgs.FillBackArea;
			RectangleF fillArea = drawArgs.FillArea;

			bottomLeftOrLeftPath.AddRectangle(fillBackArea);
			if (topRightOrRightPath.PointCount > 0)
			{
				bottomLeftOrLeftPath.AddPath(topRightOrRightPath, true);
			}

            LinearNumericPointerStyle linearNumericPointerStyle;
			using (SolidBrush backgroundBrush = new SolidBrush(context.FillBackColor))
			{
				graphics.FillPath(backgroundBrush, bottomLeftOrLeftPath);
			}
			if (draw3DAppearance)
			{
                DrawTopOrRightSmallEllipse(context, graphics, borderColor, bottomLeftOrLeftBoundsAdjustedForBorder);
			}
			linearNumericPointerStyle = context.GetStyle() as LinearNumericPointerStyle;

			if (linearNumericPointerStyle != null)
			{
				PointF startScale;
				PointF endScale;
				LinearNumericPointerStyle.MapContextValue(context, drawArgs.Bounds, drawArgs.Value, out startScale, out endScale);

				// For a horizontal pointer the marker runs from the bottom to the top of the fill
				// area at the mapped X position.
				startScale.Y = fillArea.Bottom;
				endScale.Y = fillArea.Top;

				if (draw3DAppearance)
				{
					DrawHorizontalLinearLine(graphics, context, startScale, endScale, liquidSurfaceThickness);
				}
				else
				{
					DrawMarker(context, graphics, startScale, endScale);
				}
			}
		}

		/// <summary>
		/// Draws the case in vertical case to <see cref="NumericFillMode.ToMinimum"/> and <see cref="NumericFillMode.ToMaximum"/> with an inverted scale.
		/// </summary>
		/// <param name="graphics"><see cref="Graphics"/> representing the graphics context to draw into.</param>
		/// <param name="context"><see cref="LinearNumericPointer"/> containing parameters to draw into.</param>
		/// <param name="drawArgs">The draw arguments for the linear numeric pointer.</param>
		/// <param name="draw3DAppearance">Indicates if the 3-D effect shall appear.</param>
		/// <param name="borderColor">Color of border.</param>
		/// <param name="liquidColor">Color of liquid.</param>
		/// <param name="liquidSurfaceThickness">Thickness of liquid surface.</param>
		private static void DrawVerticalToMinimumOrToMaximum(Graphics graphics, ILinearNumericPointer context, LinearNumericPointerDrawArgs drawArgs, bool draw3DAppearance, Color borderColor, Color liquidColor, int liquidSurfaceThickness)
		{
			Rectangle actualFillAreaBounds = Rectangle.Union(drawArgs.ActualFillAreaBounds, drawArgs.RightOrBottomEdgeBounds);

			DrawFillAreaWithCurvedEnds(
				graphics,
				context,
				drawArgs.LeftOrTopPath,
				drawArgs.RightOrBottomPath,
				actualFillAreaBounds,
				drawArgs.FillBackArea,
				drawArgs.FillArea,
				draw3DAppearance,
				borderColor,
				Rectangle.Empty,
				liquidColor);

			if (draw3DAppearance)
			{
				// The surface uses the top of the fill area, which for this branch is where the
				// liquid ends.
				DrawVerticalLinearLine(graphics, context, drawArgs.FillArea, liquidSurfaceThickness);
			}
		}

		/// <summary>
		/// Draws the marker for the <see cref="LinearNumericPointer"/>.
		/// </summary>
		/// <param name="context"><see cref="LinearNumericPointer"/> containing parameters to draw into.</param>
		/// <param name="graphics"><see cref="Graphics"/> representing the graphics context to draw into.</param>
        /// <param name="startScale">Transformed <see cref="PointF"/> containing the starting value for the linear numeric pointer.</param>
		/// <param name="endScale">Transformed <see cref="PointF"/> containing the fill value for the linear numeric pointer marker.</param>
		private static void DrawMarker(ILinearNumericPointer context, Graphics graphics, PointF startScale, PointF endScale)
		{
			using (Pen markerPen = new Pen(context.FillColor))
			{
				graphics.DrawLine(markerPen, startScale, endScale);
			}
		}

		/// <summary>
		/// Draws the liquid surface between two points for a vertical <see cref="LinearNumericPointer"/>.
		/// </summary>
		/// <param name="graphics"><see cref="Graphics"/> representing the graphics context to draw into.</param>
		/// <param name="context"><see cref="LinearNumericPointer"/> containing parameters to draw into.</param>
        /// <param name="startScale">Transformed <see cref="PointF"/> containing the starting value for the linear numeric pointer.</param>
		/// <param name="endScale">Transformed <see cref="PointF"/> containing the fill value for the linear numeric pointer marker.</param>
		/// <param name="liquidSurfaceThickness">Thickness of liquid surface.</param>
		private static void DrawVerticalLinearLine(Graphics graphics, ILinearNumericPointer context, PointF startScale, PointF endScale, int liquidSurfaceThickness)
		{
			// The surface is centred on the value position. Example: thickness 6 at y 50 covers y
			// 47 to 53; an odd thickness is halved with integer division, so 5 starts 2 pixels
			// above.
			RectangleF markerArea = new RectangleF(startScale.X, startScale.Y - (liquidSurfaceThickness / 2), endScale.X - startScale.X, liquidSurfaceThickness);
			DrawLinearLine(graphics, context, markerArea);
		}

		/// <summary>
		/// Draws the liquid surface at the top of the area for a vertical <see cref="LinearNumericPointer"/>.
		/// </summary>
		/// <param name="graphics"><see cref="Graphics"/> representing the graphics context to draw into.</param>
		/// <param name="context"><see cref="LinearNumericPointer"/> containing parameters to draw into.</param>
		/// <param name="markerArea"><see cref="RectangleF"/> representing the marker area containing the liquid.</param>
		/// <param name="liquidSurfaceThickness">Thickness of liquid surface.</param>
		private static void DrawVerticalLinearLine(Graphics graphics, ILinearNumericPointer context, RectangleF markerArea, int liquidSurfaceThickness)
		{
			RectangleF surfaceArea = new RectangleF(markerArea.X, markerArea.Y - (liquidSurfaceThickness / 2), markerArea.Width, liquidSurfaceThickness);

			DrawLinearLine(graphics, context, surfaceArea);
		}

		/// <summary>
		/// Draws the liquid surface between two points for a horizontal <see cref="LinearNumericPointer"/>.
		/// </summary>
		/// <param name="graphics"><see cref="Graphics"/> representing the graphics context to draw into.</param>
		/// <param name="context"><see cref="LinearNumericPointer"/> containing parameters to draw into.</param>
        /// <param name="startScale">Transformed <see cref="PointF"/> containing the starting value for the linear numeric pointer.</param>
		/// <param name="endScale">Transformed <see cref="PointF"/> containing the fill value for the linear numeric pointer marker.</param>
		/// <param name="liquidSurfaceThickness">Thickness of liquid surface.</param>
		private static void DrawHorizontalLinearLine(Graphics graphics, ILinearNumericPointer context, PointF startScale, PointF endScale, int liquidSurfaceThickness)
		{
			// The height is the start Y minus the end Y, so it is positive only when the start
			// point lies below the end point.
			RectangleF markerArea = new RectangleF(endScale.X - (liquidSurfaceThickness / 2), endScale.Y, liquidSurfaceThickness, startScale.Y - endScale.Y);
			DrawLinearLine(graphics, context, markerArea);
		}

		/// <summary>
		/// Draws the liquid surface at the right of the area for a horizontal <see cref="LinearNumericPointer"/>.
		/// </summary>
		/// <param name="graphics"><see cref="Graphics"/> representing the graphics context to draw into.</param>
		/// <param name="context"><see cref="LinearNumericPointer"/> containing parameters to draw into.</param>
		/// <param name="markerArea"><see cref="RectangleF"/> representing the marker area containing the liquid.</param>
		/// <param name="liquidSurfaceThickness">Thickness of liquid surface.</param>
		private static void DrawHorizontalLinearLine(Graphics graphics, ILinearNumericPointer context, RectangleF markerArea, int liquidSurfaceThickness)
		{
			// The surface is moved one pixel further left and made one pixel taller so it overlaps
			// the right end of the liquid and the border line.
			RectangleF surfaceArea = new RectangleF(markerArea.Right - (1 + liquidSurfaceThickness / 2), markerArea.Y - 1, liquidSurfaceThickness, markerArea.Height + 1);
			DrawLinearLine(graphics, context, surfaceArea);
		}

		/// <summary>
		/// Draws the fill area for the marker for the <see cref="LinearNumericPointer"/>.
		/// </summary>
		/// <param name="graphics"><see cref="Graphics"/> representing the graphics context to draw into.</param>
		/// <param name="context"><see cref="LinearNumericPointer"/> containing parameters to draw into.</param>
		/// <param name="markerArea"><see cref="RectangleF"/> representing the marker area containing the liquid.</param>
		private static void DrawLinearLine(Graphics graphics, ILinearNumericPointer context, RectangleF markerArea)
		{
			HSLColor hSLColor = new HSLColor(context.FillColor);
			// The surface is the fill colour made lighter by DEFAULT_COLOR_DIFFERENCE in HSL
			// space, so it always contrasts with the liquid whatever its hue.
			Color highLightColor = hSLColor.GetLighterColor(DEFAULT_COLOR_DIFFERENCE);
			using (GraphicsPath highlightingEllipsePath = new GraphicsPath())
			{
				using (Brush highlightingBrush = new SolidBrush(highLightColor))
				{					
					highlightingEllipsePath.AddEllipse(markerArea);
					graphics.FillPath(highlightingBrush, highlightingEllipsePath);
				}
			}
		}

		/// <summary>
		/// Draws the half-ellipse on the bottom of the liquid in vertical case.
		/// </summary>
		/// <param name="graphics"><see cref="Graphics"/> representing the graphics context to draw into.</param>
		/// <param name="context"><see cref="ILinearNumericPointer"/> containing parameters to draw into.</param>
		/// <param name="fillAreaBoundsAdjustedForBorder">Adjusted fill area bounds for drawing the liquid marker with correct width including border.</param>
		/// <param name="fillArea">Transformed value containing the fill value for the linear numeric pointer marker.</param>
        /// <param name="liquidColor">Color of liquid.</param>
        /// <param name="endEllipseThickness">Thickness of end surface ellipses.</param>
		private static void DrawBottomHighlightingEllipse(Graphics graphics, ILinearNumericPointer context, Rectangle fillAreaBoundsAdjustedForBorder, RectangleF fillArea, Color liquidColor, int endEllipseThickness)
		{
			// The half-ellipse is centred on the bottom edge, one pixel up, and AddArc from 0 to
			// 180 degrees draws its lower half.
			RectangleF topHighlightingEllipseArea = new RectangleF(fillArea.X, fillArea.Bottom - 1 - (endEllipseThickness / 2), fillArea.Width, endEllipseThickness);

			using (GraphicsPath highlightingEllipsePath = new GraphicsPath())
			{
				using (Brush highlightingBrush = context.FillStyle.CreateValidBrush(context, new FillStyleDrawArgs(fillAreaBoundsAdjustedForBorder, liquidColor, GraphicsInternal.GetFillStyleBackColor(liquidColor))))
				{

					// A rectangle that rounds to an invalid size adds no arc, so the path stays
					// empty and the fill paints nothing.
					if (MathInternal.IsRectangleSizeValid(Rectangle.Round(topHighlightingEllipseArea)))
					{
						highlightingEllipsePath.AddArc(topHighlightingEllipseArea, 0.0F, 180.0F);
					}

					graphics.FillPath(highlightingBrush, highlightingEllipsePath);
				}
			}
		}

		/// <summary>
		/// Draws the half-ellipse on the left of the liquid in horizontal case.
		/// </summary>
		/// <param name="graphics"><see cref="Graphics"/> representing the graphics context to draw into.</param>
		/// <param name="context"><see cref="ILinearNumericPointer"/> containing parameters to draw into.</param>
		/// <param name="fillAreaBoundsAdjustedForBorder">Adjusted fill area bounds for drawing the liquid marker with correct width including border.</param>
		/// <param name="fillArea"><see cref="RectangleF"/> representing the area containing the liquid.</param>
        /// <param name="liquidColor">Color of liquid.</param>
        /// <param name="liquidSurfaceThickness">Thickness of liquid surface.</param>
		private static void DrawLeftHighlightingEllipse(Graphics graphics, ILinearNumericPointer context, Rectangle fillAreaBoundsAdjustedForBorder, RectangleF fillArea, Color liquidColor, int liquidSurfaceThickness)
		{
			// The ellipse is centred on the left edge of the fill area and is as tall as the
			// liquid.
			RectangleF topHighlightingEllipseArea = new RectangleF(fillArea.X - (liquidSurfaceThickness / 2), fillArea.Top, liquidSurfaceThickness, fillArea.Height);

			using (GraphicsPath highlightingEllipsePath = new GraphicsPath())
			{
				using (Brush highlightingBrush = context.FillStyle.CreateValidBrush(context, new FillStyleDrawArgs(fillAreaBoundsAdjustedForBorder, liquidColor, GraphicsInternal.GetFillStyleBackColor(liquidColor))))
				{

					if (MathInternal.IsRectangleSizeValid(Rectangle.Round(topHighlightingEllipseArea)))
					{
						// The sweep of 190 degrees from 80 covers the left half plus a few
						// degrees, which avoids a gap where the arc meets the liquid.
						highlightingEllipsePath.AddArc(topHighlightingEllipseArea, 80.0F, 190.0F);
					}

					graphics.FillPath(highlightingBrush, highlightingEllipsePath);
				}
			}
		}

		#endregion Static Methods
	}
}
