/*
 * Draws a linear numeric pointer inside a clip set to the given bounds. It paints in a fixed
 * order: the concrete style's fill area, then each scale range fill, then the scale when it is
 * visible, then the pointer, so each layer covers the ones before it. Most geometry comes from a
 * LinearNumericPointerManager that the context supplies as a service, or from the context's own
 * style, which ToLinearNumericPointerStyle reaches and which throws when that style is not linear.
 * The static CalculateFillBackAreaAndFillArea family maps a value to a pixel position. It then
 * splits the fill area bounds into a filled part and up to two background parts, depending on fill
 * mode, orientation and scale inversion. The remaining helpers shrink or grow bounds for a border
 * and hit-test the pointer with a small padding.
 */
#pragma warning disable 1591
using System.Drawing;
using System.Drawing.Drawing2D;
using System;
using NationalInstruments.Restricted;
using NationalInstruments.Design;
using NationalInstruments.UI.Internal;


namespace NationalInstruments.UI
{
	/// <summary>
	/// Subclasses must supply HitTest and DrawFillArea. A subclass that returns true from
	/// SupportsCustomBounds must also override GetFillAreaBounds and GetBorderBounds, because the
	/// base versions throw and GetScaleReferenceBoundsNew calls both of them.
	/// </summary>
	[Serializable]
	public abstract class LinearNumericPointerStyle : NumericPointerStyle
	{
		#region Static constants

		private const float DarkColorComplimentFactor = 0.2f;

		/// <summary>
		/// Base value used by the overloads that take no fillBaseValue. It only matters for
		/// ToBaseValue fills, where it is first clipped into the context's range.
		/// </summary>
		private const double DefaultFillBaseValue = 0.0;

		/// <summary>
		/// Pixels added on each side of the pointer's mapped segment by DoHitTestPointer, only
		/// along the scale direction.
		/// </summary>
		internal const int HitBufferPadding = 3;
		#endregion

		#region methods
		public abstract LinearNumericPointerHitTestInfo HitTest(ILinearNumericPointer context, Rectangle bounds, int x, int y);
				
		public abstract void DrawFillArea(ILinearNumericPointer context, LinearNumericPointerStyleDrawArgs args, double value);
		#endregion

		#region Constructors
		protected LinearNumericPointerStyle()
		{
		}
		#endregion

		#region Public Members
		#region LinearNumericPointerStyle Members
		/// <summary>
		/// When this is false, GetScaleReferenceBounds asks the LinearNumericPointerManager service
		/// for the bounds instead of combining the two bound methods below.
		/// </summary>
		public virtual bool SupportsCustomBounds
		{
			get
			{
				return false;
			}
		}

		public virtual Rectangle GetFillAreaBounds(ILinearNumericPointer context, 
			Graphics graphics,
			Rectangle bounds)
		{
			throw ExceptionBuilderBase.NotImplemented("Need to implement GetFillAreaBounds method if you override SupportsCustomBounds to return true.");
		}

		public virtual Rectangle GetBorderBounds(ILinearNumericPointer context,
			Graphics graphics,
			Rectangle bounds)
		{
			throw ExceptionBuilderBase.NotImplemented("Need to implement GetBorderBounds method if you override SupportsCustomBounds to return true.");
		}

		public virtual Rectangle GetScaleReferenceBounds(ILinearNumericPointer context,
			Graphics graphics,
			Rectangle bounds)
		{
			NumericPointerStyle.ValidateArgs((INumericPointer)context, graphics);

			// Branches on the context's current style, not on this instance, so a call made
			// through another style object still follows the choice of the context's style.
			LinearNumericPointerStyle style = ToLinearNumericPointerStyle(context.GetStyle());
			if (style.SupportsCustomBounds)
			{
				return GetScaleReferenceBoundsNew(context, graphics, bounds);
			}
			else
			{
				return GetScaleReferenceBoundsOld(context, graphics, bounds);
			}
		}

		internal virtual Rectangle GetScaleReferenceBoundsNew(ILinearNumericPointer context,
			Graphics graphics,
			Rectangle bounds)
		{
			// Both calls go through the context's style and throw unless that style overrides
			// them.
			Rectangle upperBounds = GetContextFillAreaBounds(context, graphics, bounds);
			Rectangle lowerBounds = GetContextBorderBounds(context, graphics, bounds);

			Rectangle scaleReferenceBounds = Rectangle.Empty;
			// Vertical takes left and right from the border bounds and top and bottom from the
			// fill area; horizontal swaps the roles. For example, fill (10,20)-(30,220) and border
			// (5,15)-(35,225) give (5,20)-(35,220) when vertical.
			if(IsVertical(context))
			{
				scaleReferenceBounds = 
					Rectangle.FromLTRB(lowerBounds.Left, 
						upperBounds.Top, 
						lowerBounds.Right, 
						upperBounds.Bottom);
			}
			else
			{
				scaleReferenceBounds = 
					Rectangle.FromLTRB(upperBounds.Left, 
						lowerBounds.Top, 
						upperBounds.Right, 
						lowerBounds.Bottom);
			}

			return scaleReferenceBounds;
		}

		internal virtual Rectangle GetScaleReferenceBoundsOld(ILinearNumericPointer context,
			Graphics graphics,
			Rectangle bounds)
		{
			return GetScaleReferenceBoundsInternal(context, graphics, bounds);
		}
		#endregion

		#region NumericPointerStyle Members
		public override void Draw(INumericPointer context, NumericPointerStyleDrawArgs args, double value)
		{
			// The value may come back coerced into range; a value still outside the range throws
			// here, before anything is drawn.
			value = NumericPointerStyle.ValidateArgs(context, args, value);

			Graphics graphics = args.Graphics;
			Rectangle bounds = args.Bounds; 

			// This version of Draw is only available on Linear Styles.
			ILinearNumericPointer linearContext = LinearNumericPointerStyle.ToILinearNumericPointer(context);
			// Both conversions throw InvalidCast when the context or its style is not linear.
			LinearNumericPointerStyle linearStyle = LinearNumericPointerStyle.ToLinearNumericPointerStyle(context.GetStyle());

			// Everything drawn below is clipped to bounds until the scope is disposed.
			using (GraphicsScope.CreateClipScope(graphics, bounds))
			{
				// Smoothing is only switched on here, so a context that is not antialiased keeps
				// whatever mode the Graphics already had.
				if(context.AntiAliased)
				{
					graphics.SmoothingMode = SmoothingMode.AntiAlias;
				}

				// Drawn first so that range fills, scale and pointer paint on top of it; it uses
				// the validated value rather than context.Value.
				linearStyle.DrawFillArea(linearContext, new LinearNumericPointerStyleDrawArgs(graphics, bounds), value);

				foreach (ScaleRangeFill fill in context.RangeFills)
				{
					// Range fills go through this instance, while scale and pointer go through the
					// context's style.
					this.DrawScaleRangeFill(context, args, fill);
				}

				if (context.ScaleVisible)
				{
					linearStyle.DrawScale(context, args);
				}

				// The pointer is drawn last so it stays above every other layer.
				linearStyle.DrawPointer(context, args, value);
			}
		}

		public override void DrawScaleRangeFill(INumericPointer context, NumericPointerStyleDrawArgs args, ScaleRangeFill rangeFill)
		{
			NumericPointerStyle.ValidateArgs(context, args);
			if (rangeFill == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("rangeFill");
			} 

			ILinearNumericPointer linearContext = LinearNumericPointerStyle.ToILinearNumericPointer(context);
			// Without this service no range fill is drawn at all, and no error is raised.
			LinearNumericPointerManager linearNumericPointerManager = context.GetService(typeof(LinearNumericPointerManager)) as LinearNumericPointerManager;
			Graphics graphics = args.Graphics;
			Rectangle bounds = args.Bounds; 
			if (linearNumericPointerManager != null)
			{
				switch(linearContext.ScalePosition)
				{
				// Two-sided scale positions draw the same range fill once against each side's
				// scale bounds.
				case NumericScalePosition.TopBottom:
					DrawScaleRangeFill_HelperMethod(linearContext, graphics, bounds, rangeFill, linearNumericPointerManager, NumericScalePosition.Top);
					DrawScaleRangeFill_HelperMethod(linearContext, graphics, bounds, rangeFill, linearNumericPointerManager, NumericScalePosition.Bottom);
					break;
				case NumericScalePosition.LeftRight:
					DrawScaleRangeFill_HelperMethod(linearContext, graphics, bounds, rangeFill, linearNumericPointerManager, NumericScalePosition.Left);
					DrawScaleRangeFill_HelperMethod(linearContext, graphics, bounds, rangeFill, linearNumericPointerManager, NumericScalePosition.Right);
					break;
				default:
					DrawScaleRangeFill_HelperMethod(linearContext, graphics, bounds, rangeFill, linearNumericPointerManager, linearContext.ScalePosition);
					break;
				}
			}
		}
		 
		private void DrawScaleRangeFill_HelperMethod(ILinearNumericPointer context, Graphics graphics, Rectangle bounds, ScaleRangeFill rangeFill, LinearNumericPointerManager linearNumericPointerManager, NumericScalePosition position)
		{
			// Scale bounds are requested for this style and a single side, so each side of a
			// two-sided scale gets its own strip.
			Rectangle scaleBounds = linearNumericPointerManager.GetScaleBounds(this, graphics, bounds, position);
			LinearNumericPointerRangeFillDrawArgs rangeFillDrawArgs = new LinearNumericPointerRangeFillDrawArgs(graphics, bounds, scaleBounds, rangeFill, context, position, context.InvertedScale, this);
			rangeFill.DrawLinear(rangeFillDrawArgs);			
		}

		#endregion
		#endregion

		#region Internal Members

		/// <summary>
		/// Returns Rectangle.Empty when the context offers no LinearNumericPointerManager.
		/// </summary>
		internal static Rectangle GetScaleReferenceBoundsInternal(ILinearNumericPointer context, 
			Graphics graphics,
			Rectangle bounds)
		{
			LinearNumericPointerManager linearNumericPointerManager = context.GetService(typeof(LinearNumericPointerManager)) as LinearNumericPointerManager;

			if(linearNumericPointerManager != null)
			{
				return linearNumericPointerManager.GetScaleReferenceBounds(context.GetStyle(), graphics, bounds);
			}
			else
			{
				return Rectangle.Empty;
			}
		}

		internal static void CalculateFillBackAreaAndFillArea(ILinearNumericPointer context, 
			Rectangle bounds,
			RectangleF fillAreaBounds,
			NumericFillMode fillMode,
			out RectangleF fillBackArea,
			out RectangleF fillArea)
		{
			// Same as the next overload, using the context's current Value.
			CalculateFillBackAreaAndFillArea(context,
				bounds,
				fillAreaBounds,
				fillMode,
				out fillBackArea,
				out fillArea,
				context.Value);
									
		}

		internal static void CalculateFillBackAreaAndFillArea(ILinearNumericPointer context, 
			Rectangle bounds,
			RectangleF fillAreaBounds,
			NumericFillMode fillMode,
			out RectangleF fillBackArea,
			out RectangleF fillArea,
			double value)
		{	
			// Receives the second background area, which this overload does not return. Only
			// ToBaseValue sets it to a nonempty rectangle.
			RectangleF fillBackArea2;
			CalculateFillBackAreaAndFillArea(context,
				bounds,
				fillAreaBounds,
				fillMode,
				DefaultFillBaseValue,
				out fillBackArea,
				out fillBackArea2,
				out fillArea,
				value);	
		}

		internal static void CalculateFillBackAreaAndFillArea(ILinearNumericPointer context, 
			Rectangle bounds,
			RectangleF fillAreaBounds,
			NumericFillMode fillMode,
			double fillBaseValue,
			out RectangleF fillBackArea1,
			out RectangleF fillBackArea2,
			out RectangleF fillArea)
		{
			// Same as the full overload, using context.Value as the value.
			CalculateFillBackAreaAndFillArea(context,
				bounds,
				fillAreaBounds,
				fillMode,
				fillBaseValue,
				out fillBackArea1,
				out fillBackArea2,
				out fillArea,
				context.Value);
		}

		/// <summary>
		/// Maps value to pointerStart and pointerEnd, then splits fillAreaBounds. Vertical layouts
		/// use the Y of pointerStart; horizontal layouts use the X of pointerEnd, or of
		/// pointerStart for ToBaseValue. ToMinimum and ToMaximum choose the plain or reversed
		/// helper, and an inverted scale swaps that choice. For example, ToMinimum on a normal
		/// vertical scale fills from the value row down to the bottom edge.
		/// </summary>
		internal static void CalculateFillBackAreaAndFillArea(ILinearNumericPointer context, 
			Rectangle bounds,
			RectangleF fillAreaBounds,
			NumericFillMode fillMode,
			double fillBaseValue,
			out RectangleF fillBackArea1,
			out RectangleF fillBackArea2,
			out RectangleF fillArea,
			double value)
		{
			PointF pointerStart;
			PointF pointerEnd;

			MapContextValue(context, bounds, value, out pointerStart, out pointerEnd);

			// Only ToBaseValue overwrites this; every other mode returns it empty.
			fillBackArea2 = Rectangle.Empty;

			if(IsVertical(context))
			{
				switch(fillMode)
				{
					// None still runs a helper so the out parameters are assigned, then replaces
					// the back area with the whole fill area bounds; fillArea keeps the helper's
					// result.
					case NumericFillMode.None:
						if(!context.InvertedScale)
							FillAreaVertical(fillAreaBounds, pointerStart, 
								out fillBackArea1,
								out fillArea);
						else
							FillAreaVertical_Reversed(fillAreaBounds,
								pointerStart,
								out fillBackArea1,
								out fillArea);

						fillBackArea1 = fillAreaBounds;
						break;

					case NumericFillMode.ToMaximum:
						if(!context.InvertedScale)
							FillAreaVertical_Reversed(fillAreaBounds, pointerStart,
								out fillBackArea1,
								out fillArea);
						else
							FillAreaVertical(fillAreaBounds, pointerStart, 
								out fillBackArea1,
								out fillArea);
						break;

					case NumericFillMode.ToMinimum:
						if(context.InvertedScale)
							FillAreaVertical_Reversed(fillAreaBounds, pointerStart, 
								out fillBackArea1,
								out fillArea);
						else
							FillAreaVertical(fillAreaBounds, pointerStart, 
								out fillBackArea1,
								out fillArea);
						break;					

					case NumericFillMode.ToBaseValue:
						// Clip fill base value
						fillBaseValue = ClipFillBaseValue(fillBaseValue, context.Range);

						PointF valueZeroStart;
						PointF valueZeroEnd;
						// The base value's mapped position becomes the other edge of the filled
						// part, so the fill spans from the base to the value.
						MapContextValue(context, bounds, fillBaseValue, out valueZeroStart, out valueZeroEnd);

						if(context.InvertedScale)
						{
							// Compares the value parameter, so a value passed in picks its fill
							// direction from its own side of the base value.
							if(value >= fillBaseValue)
								FillAreaVertical_Reversed(fillAreaBounds, pointerStart, valueZeroStart, 
									out fillBackArea1, 
									out fillBackArea2,
									out fillArea);
							else
								FillAreaVertical(fillAreaBounds, pointerStart, valueZeroStart, 
									out fillBackArea1, 
									out fillBackArea2,
									out fillArea);
						}
						else
						{
							// On a normal scale, a value at or above the base uses the plain
							// helper. With range 0..10, base 2 and value 7, the fill covers the
							// mapped rows between 2 and 7 and leaves a background band on each
							// side.
							if(value >= fillBaseValue)
								FillAreaVertical(fillAreaBounds, pointerStart, valueZeroStart, 
									out fillBackArea1, 
									out fillBackArea2,
									out fillArea);
							else
								FillAreaVertical_Reversed(fillAreaBounds, pointerStart, valueZeroStart, 
									out fillBackArea1, 
									out fillBackArea2,
									out fillArea);
						}
						break;
				
					// Unrecognized modes return all three areas empty.
					default:
						fillBackArea1 = RectangleF.Empty;
						fillBackArea2 = RectangleF.Empty;
						fillArea = RectangleF.Empty;
						break;
				}
			}
			else
			{
				switch(fillMode)
				{
					case NumericFillMode.None:
						if(!context.InvertedScale)
							FillAreaHorizontal(fillAreaBounds, pointerEnd, 
								out fillBackArea1,
								out fillArea);
						else
							FillAreaHorizontal_Reversed(fillAreaBounds,
								pointerEnd,
								out fillBackArea1,
								out fillArea);

						// As in the vertical case, the whole bounds become the back area.
						fillBackArea1 = fillAreaBounds;
						break;

					case NumericFillMode.ToMaximum:
						if(!context.InvertedScale)
							FillAreaHorizontal_Reversed(fillAreaBounds, pointerEnd,
								out fillBackArea1,
								out fillArea);
						else
							FillAreaHorizontal(fillAreaBounds, pointerEnd, 
								out fillBackArea1,
								out fillArea);
						break;

					case NumericFillMode.ToMinimum:
						if(context.InvertedScale)
							FillAreaHorizontal_Reversed(fillAreaBounds, pointerEnd, 
								out fillBackArea1,
								out fillArea);
						else
							FillAreaHorizontal(fillAreaBounds, pointerEnd, 
								out fillBackArea1,
								out fillArea);
						break;					

					case NumericFillMode.ToBaseValue:
						// Clip fill base value
						fillBaseValue = ClipFillBaseValue(fillBaseValue, context.Range);

						PointF valueZeroStart;
						PointF valueZeroEnd;
						// Horizontal layouts use the X of the base's mapped end point.
						MapContextValue(context, bounds, fillBaseValue, out valueZeroStart, out valueZeroEnd);

						if(context.InvertedScale)
						{
							// An inverted scale swaps the helpers relative to the normal-scale
							// branch below.
							if(value >= fillBaseValue)
								FillAreaHorizontal_Reversed(fillAreaBounds, pointerStart, valueZeroEnd, 
									out fillBackArea1, 
									out fillBackArea2,
									out fillArea);
							else
								FillAreaHorizontal(fillAreaBounds, pointerStart, valueZeroEnd, 
									out fillBackArea1, 
									out fillBackArea2,
									out fillArea);
						}
						else
						{
							if(value >= fillBaseValue)
								FillAreaHorizontal(fillAreaBounds, pointerStart, valueZeroEnd, 
									out fillBackArea1, 
									out fillBackArea2,
									out fillArea);
							else
								FillAreaHorizontal_Reversed(fillAreaBounds, pointerStart, valueZeroEnd, 
									out fillBackArea1, 
									out fillBackArea2,
									out fillArea);
						}
						break;
				
					default:
						fillBackArea1 = RectangleF.Empty;
						fillBackArea2 = RectangleF.Empty;
						fillArea = RectangleF.Empty;
						break;
				}
			}
		}

		/// <summary>
		/// Pins the base into the range. With range 0..10, -5 becomes 0, 15 becomes 10, and 4 stays
		/// 4.
		/// </summary>
		private static double ClipFillBaseValue(double fillBaseValue, Range range)
		{
			if (fillBaseValue < range.Minimum)
			{
				fillBaseValue = range.Minimum;
			}
			else if (fillBaseValue > range.Maximum)
			{
				fillBaseValue = range.Maximum;
			}

			return fillBaseValue;
		}

		/// <summary>
		/// Produces three bands from top to bottom: back area above valueEnd, fill from valueEnd to
		/// one row past the base, then back area below. Example: bounds Y=20, height 100,
		/// valueEnd.Y=40 and base Y=80 give back1 20..40, fill 40..81 and back2 81..120.
		/// </summary>
		private static void FillAreaVertical(RectangleF fillAreaBounds,
				PointF valueEnd,
				PointF valueZeroStart,
				out RectangleF fillBackArea1,
				out RectangleF fillBackArea2,
				out RectangleF fillArea)
		{
			fillBackArea1 = new RectangleF(
				fillAreaBounds.Location, 
				new SizeF(fillAreaBounds.Width, 
				(valueEnd.Y - fillAreaBounds.Y)));

			// The +1 makes the fill include the base's pixel row. PointF is a struct passed by
			// value, so the caller's point is unchanged.
			valueZeroStart.Y = valueZeroStart.Y + 1;

			fillArea = new RectangleF( 
				new PointF(fillAreaBounds.X, valueEnd.Y), 
				new SizeF(fillAreaBounds.Width, (valueZeroStart.Y - valueEnd.Y)));

			fillBackArea2 = new RectangleF( 
				new PointF(fillAreaBounds.X, valueZeroStart.Y), 
				new SizeF(fillAreaBounds.Width, 
				(fillAreaBounds.Bottom - valueZeroStart.Y)));
		}

		/// <summary>
		/// Same three bands when the base lies above the value. Example: valueEnd.Y=90 and base
		/// Y=60 in bounds 20..120 give back1 20..60, fill 60..91 and back2 91..120.
		/// </summary>
		private static void FillAreaVertical_Reversed(RectangleF fillAreaBounds,
				PointF valueEnd,
				PointF valueZeroStart,
				out RectangleF fillBackArea1,
				out RectangleF fillBackArea2,
				out RectangleF fillArea)
		{
			fillBackArea1 = new RectangleF(fillAreaBounds.Location, 
				new SizeF(fillAreaBounds.Width, (valueZeroStart.Y - fillAreaBounds.Top)));

			fillArea = new RectangleF(new PointF(fillAreaBounds.X, valueZeroStart.Y), 
				new SizeF(fillAreaBounds.Width, valueEnd.Y - (valueZeroStart.Y - 1)));

			// valueEnd is moved only after the fill is built, so the lower back area starts just
			// past the fill's last row.
			valueEnd.Y = valueEnd.Y + 1;				

			fillBackArea2 = new RectangleF(new PointF(fillAreaBounds.X, valueEnd.Y), 
				new SizeF(fillAreaBounds.Width, fillAreaBounds.Bottom - valueEnd.Y));
		}

		/// <summary>
		/// From left to right: back1 up to the base, fill from the base through the value column,
		/// then back2. Example: X=0, width 200, value X=150 and base X=50 give back1 0..50, fill
		/// 50..151 and back2 151..200.
		/// </summary>
		private static void FillAreaHorizontal(RectangleF fillAreaBounds,
			PointF valueEnd,
			PointF valueZeroEnd,
			out RectangleF fillBackArea1,
			out RectangleF fillBackArea2,
			out RectangleF fillArea)
		{
			fillBackArea2 = new RectangleF(
				new PointF(valueEnd.X + 1, fillAreaBounds.Y),
				new SizeF(fillAreaBounds.Right - (valueEnd.X + 1), fillAreaBounds.Height));

			fillArea = new RectangleF(
				new PointF(valueZeroEnd.X, fillAreaBounds.Y),
				new SizeF(valueEnd.X + 1 - valueZeroEnd.X, fillAreaBounds.Height));

			fillBackArea1 = new RectangleF(
				new PointF(fillAreaBounds.X, fillAreaBounds.Y),
				new SizeF(valueZeroEnd.X - fillAreaBounds.X, fillAreaBounds.Height));
		}

		/// <summary>
		/// Mirror case with the value left of the base. Value X=30 and base X=100 give back1 0..30,
		/// fill 30..101 and back2 101..200.
		/// </summary>
		private static void FillAreaHorizontal_Reversed(RectangleF fillAreaBounds,
				PointF valueEnd,
				PointF valueZeroEnd,
				out RectangleF fillBackArea1,
				out RectangleF fillBackArea2,
				out RectangleF fillArea)
		{
			fillBackArea1 = new RectangleF(
				fillAreaBounds.Location, 
				new SizeF(
				(valueEnd.X - fillAreaBounds.Left), 
				fillAreaBounds.Height));

			valueZeroEnd.X = valueZeroEnd.X + 1;
			fillArea = new RectangleF( 
				new PointF(valueEnd.X, fillAreaBounds.Y), 
				new SizeF((valueZeroEnd.X - valueEnd.X), 
				fillAreaBounds.Height));

			fillBackArea2 = new RectangleF( 
				new PointF(valueZeroEnd.X, fillAreaBounds.Y), 
				new SizeF(fillAreaBounds.Right - valueZeroEnd.X, fillAreaBounds.Height));
		}

		/// <summary>
		/// Fills from valueEnd down to the bottom edge, with the back area above. Bounds Y=20,
		/// height 100 and valueEnd.Y=70 give back 20..70 and fill 70..120.
		/// </summary>
		private static void FillAreaVertical(RectangleF fillAreaBounds,
				PointF valueEnd,
				out RectangleF fillBackArea1,
				out RectangleF fillArea)
		{
			fillBackArea1 = new RectangleF(
				fillAreaBounds.Location, 
				new SizeF(fillAreaBounds.Width, 
				(valueEnd.Y - fillAreaBounds.Y)));

			fillArea = new RectangleF( 
				new PointF(fillAreaBounds.X, valueEnd.Y), 
				new SizeF(fillAreaBounds.Width, 
				(fillAreaBounds.Bottom - valueEnd.Y)));
		}

		/// <summary>
		/// Fills from the top edge through the value row. The same input gives fill 20..71 and back
		/// 71..120.
		/// </summary>
		private static void FillAreaVertical_Reversed(RectangleF fillAreaBounds,
				PointF valueEnd,
				out RectangleF fillBackArea1,
				out RectangleF fillArea)
		{
			fillBackArea1 = new RectangleF(
				new PointF(fillAreaBounds.X, valueEnd.Y + 1), 
				new SizeF(fillAreaBounds.Width, 
				(fillAreaBounds.Bottom - valueEnd.Y - 1)));

			fillArea = new RectangleF(
				fillAreaBounds.Location, 
				new SizeF(fillAreaBounds.Width, 
				(valueEnd.Y - fillAreaBounds.Y + 1)));
		}

		/// <summary>
		/// Fills from the left edge through the value column. Bounds X=0, width 200 and value X=150
		/// give fill 0..151 and back 151..200.
		/// </summary>
		private static void FillAreaHorizontal(RectangleF fillAreaBounds,
				PointF valueEnd,
				out RectangleF fillBackArea1,
				out RectangleF fillArea)
		{
			fillBackArea1 = new RectangleF(
				new PointF(valueEnd.X + 1, fillAreaBounds.Y), 
				new SizeF(fillAreaBounds.Right - valueEnd.X - 1, 
				fillAreaBounds.Height));

			fillArea = new RectangleF(
				fillAreaBounds.Location, 
				new SizeF(valueEnd.X - fillAreaBounds.Left + 1, 
				fillAreaBounds.Height));
		}
		
		/// <summary>
		/// Fills from the value to the right edge, with no extra pixel added. Value X=150 gives
		/// back 0..150 and fill 150..200.
		/// </summary>
		private static void FillAreaHorizontal_Reversed(RectangleF fillAreaBounds,
				PointF valueEnd,
				out RectangleF fillBackArea1,
				out RectangleF fillArea)
		{
			fillBackArea1 = new RectangleF(
				fillAreaBounds.Location, 
				new SizeF(
				(valueEnd.X - fillAreaBounds.Left), 
				fillAreaBounds.Height));

			fillArea = new RectangleF(
				new PointF(valueEnd.X, fillAreaBounds.Y), 
				new SizeF(
				(fillAreaBounds.Right - valueEnd.X), 
				fillAreaBounds.Height));
		}

		/// <summary>
		/// Shrinks the fill area along the scale direction by the border size at both ends; if two
		/// borders would not fit, it halves the length instead. Vertical example: height 100 with
		/// border height 6 gives Y+6 and height 88, while height 10 with border height 6 gives
		/// height 0.
		/// </summary>
		internal static Rectangle AdjustFillAreaBoundsForBorder(ILinearNumericPointer context,
			Rectangle fillAreaBounds,
			Size borderSize)
		{
			if(IsVertical(context)) 
			{ 			
				// fill area bounds not big enough for border bounds, just remove some of fill area bounds
				if (fillAreaBounds.Height < (2 * borderSize.Height))
				{
					fillAreaBounds.Inflate(0, -(fillAreaBounds.Height / 2));								
				}
				else
				{
					fillAreaBounds.Inflate(0, -(borderSize.Height));						
				}					
			}
			else
			{
				if (fillAreaBounds.Width < (2 * borderSize.Width))
				{
					fillAreaBounds.Inflate(-(fillAreaBounds.Width / 2), 0);								
				}
				else
				{
					fillAreaBounds.Inflate(-(borderSize.Width), 0);						
				}
			}
			
			return fillAreaBounds;
		}

		/// <summary>
		/// Border bounds grow along the scale direction by the border size at each end, while the
		/// fill area shrinks across it. Example: a vertical fill 20 wide and 100 high with border
		/// (4,6) gives border bounds 20 by 112 and a fill 12 wide.
		/// </summary>
		internal static void AdjustFillAreaAndBorderBoundsForBorder(ILinearNumericPointer context,
			Size borderSize,
			ref Rectangle fillAreaBounds,
			out Rectangle borderBounds)
		{			
			borderBounds = fillAreaBounds;				

			if(IsVertical(context)) 
			{ 			
				borderBounds.Inflate(0, borderSize.Height);
				fillAreaBounds.Inflate(-(borderSize.Width), 0);
			}
			else
			{
				borderBounds.Inflate(borderSize.Width, 0);
				fillAreaBounds.Inflate(0, -borderSize.Height);
			}
		}

		/// <summary>
		/// Shrinks only the cross axis, matching the fill-area step of
		/// AdjustFillAreaAndBorderBoundsForBorder.
		/// </summary>
		internal static Rectangle ReduceFillAreaBoundsByBorder(ILinearNumericPointer context,
			Size borderSize,
			Rectangle fillAreaBounds)
		{
			if(IsVertical(context)) 
			{ 			
				fillAreaBounds.Inflate(-borderSize.Width, 0);
			}
			else
			{
				fillAreaBounds.Inflate(0, -borderSize.Height);
			}

			return fillAreaBounds;
		}

		/// <summary>
		/// Grows only the length axis, matching the border step of
		/// AdjustFillAreaAndBorderBoundsForBorder.
		/// </summary>
		internal static Rectangle InflateFillAreaBoundsByBorder(ILinearNumericPointer context,
			Size borderSize,
			Rectangle fillAreaBounds)
		{
			if(IsVertical(context)) 
			{ 			
				fillAreaBounds.Inflate(0, borderSize.Height);
			}
			else
			{
				fillAreaBounds.Inflate(borderSize.Width, 0);
			}

			return fillAreaBounds;
		}

		internal static bool IsVertical(ILinearNumericPointer context)
		{
			return LinearNumericDrawStyles.IsVertical(context);
		}

		/// <summary>
		/// Throws InvalidCast instead of returning null, so callers need no null check.
		/// </summary>
		internal static ILinearNumericPointer ToILinearNumericPointer(INumericPointer context)
		{
			ILinearNumericPointer linearContext = context as ILinearNumericPointer;
			if (linearContext == null)
			{
				throw ExceptionBuilderBase.InvalidCast("context", typeof(INumericPointer), typeof(ILinearNumericPointer));
			}

			return linearContext;
		}

		/// <summary>
		/// Both outputs stay Rectangle.Empty when the context has no LinearNumericPointerManager.
		/// </summary>
		internal static void CalculateScaleBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds, Rectangle fillAreaBounds, out Rectangle leftOrTopBounds, out Rectangle rightOrBottomBounds)
		{
			leftOrTopBounds = Rectangle.Empty;
			rightOrBottomBounds = Rectangle.Empty;

			LinearNumericPointerManager manager = context.GetService(typeof(LinearNumericPointerManager)) as LinearNumericPointerManager;
			if (manager != null)
			{
				manager.CalculateScaleBounds(graphics, fillAreaBounds, out leftOrTopBounds, out rightOrBottomBounds);
			}
		}

		internal static LinearNumericPointerStyle ToLinearNumericPointerStyle(NumericPointerStyle style)
		{
			LinearNumericPointerStyle linearStyle = style as LinearNumericPointerStyle;
			if (linearStyle == null)
			{
				throw ExceptionBuilderBase.InvalidCast("style", typeof(NumericPointerStyle), typeof(LinearNumericPointerStyle));
			}

			return linearStyle;
		}

		/// <summary>
		/// These three helpers dispatch through the context's current style rather than through
		/// this instance.
		/// </summary>
		internal static Rectangle GetContextScaleReferenceBounds(ILinearNumericPointer context,
			Graphics graphics, 
			Rectangle bounds)
		{
			LinearNumericPointerStyle style = LinearNumericPointerStyle.ToLinearNumericPointerStyle(context.GetStyle());
			return style.GetScaleReferenceBounds(context, graphics, bounds);
		}

		/// <summary>
		/// Throws NotImplemented unless the context's style overrides GetFillAreaBounds.
		/// </summary>
		internal static Rectangle GetContextFillAreaBounds(ILinearNumericPointer context,
			Graphics graphics, 
			Rectangle bounds)
		{
			LinearNumericPointerStyle style = LinearNumericPointerStyle.ToLinearNumericPointerStyle(context.GetStyle());
			return style.GetFillAreaBounds(context, graphics, bounds);
		}

		internal static Rectangle GetContextBorderBounds(ILinearNumericPointer context,
			Graphics graphics, 
			Rectangle bounds)
		{
			LinearNumericPointerStyle style = LinearNumericPointerStyle.ToLinearNumericPointerStyle(context.GetStyle());
			return style.GetBorderBounds(context, graphics, bounds);
		}

		/// <summary>
		/// Goes through the style's virtual MapValue, so a style that overrides it changes the
		/// mapping every fill calculation here relies on.
		/// </summary>
		internal static void MapContextValue(INumericPointer context, Rectangle bounds, double value, out PointF pointerStart, out PointF pointerEnd)
		{
			LinearNumericPointerStyle style = ToLinearNumericPointerStyle(context.GetStyle());
			style.MapValue(context, bounds, value, out pointerStart, out pointerEnd);
		}

		internal bool HitTestPointer(ILinearNumericPointer context, NumericFillMode fillMode, Rectangle bounds, int x, int y)
		{
			return DoHitTestPointer(context, bounds, x, y);			
		}

		/// <summary>
		/// Builds a rectangle between the mapped start and end points of the current value and pads
		/// it along the scale direction. Vertical example: start (10,50) and end (30,50) give a
		/// zero-height box padded to cover Y from 47 up to 53.
		/// </summary>
		internal virtual bool DoHitTestPointer(ILinearNumericPointer context, Rectangle bounds, int x, int y)
		{
			PointF start;
			PointF end;

			MapContextValue(context, bounds, context.Value, out start, out end);

			RectangleF hitBuffer = RectangleF.Empty;
			if (IsVertical(context))
			{
				hitBuffer = RectangleF.FromLTRB(start.X, start.Y, end.X, end.Y);
				hitBuffer.Inflate(0, HitBufferPadding);
			}
			else
			{
				// The horizontal case takes end as the left-top corner and start as the
				// right-bottom corner.
				hitBuffer = RectangleF.FromLTRB(end.X, end.Y, start.X, start.Y);
				hitBuffer.Inflate(HitBufferPadding, 0);
			}

			return hitBuffer.Contains(x, y);
		}
		#endregion
	}
}
