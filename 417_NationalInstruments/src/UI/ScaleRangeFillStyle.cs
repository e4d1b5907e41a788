using System;
using NationalInstruments;
using NationalInstruments.UI.Internal;
using NationalInstruments.Restricted;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Drawing.Drawing2D;
#region Using directives

using NationalInstruments.UI.Converters;

#endregion

namespace NationalInstruments.UI
{
	/// <summary>
	/// Defines the style to use for range filling.
	/// </summary>
	[Editor("NationalInstruments.UI.Internal.Design.ScaleRangeFillStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
	[TypeConverter(typeof(ScaleRangeFillStyleConverter))]
	[Serializable]
	public abstract class ScaleRangeFillStyle : IServiceProvider
	{
		
		#region Protected Static and Constant Data
		
		/// <summary>
		/// The default linear gradient offset for color transition.
		/// </summary>
		internal const double DefaultGradientOffset = 0.5;
		internal static readonly Color DefaultSolidColor = Color.Green;
		internal static readonly Color DefaultMinimumColor = Color.Green;
		internal static readonly Color DefaultMaximumColor = Color.Yellow;
		internal static readonly FillStyle DefaultFillStyle = FillStyle.Divot;
		internal static readonly Color DefaultFillStyleColor = Color.Green;
		#endregion
		
		#region Internal Methods
		
		/// <summary>
		/// Draws a range fill.
		/// </summary>
		/// <param name="args">The arguments to draw with.</param>
		/// <param name="rangeFill">The range fill to draw.</param>
		internal abstract void Draw(ComponentDrawArgsInternal args, RangeFill rangeFill);
		
		#endregion
		

		#region Private Constructors and Finalizer
		/// <summary>
		/// The constructor is private, so only the nested Solid, Gradient and FillStyle types can
		/// derive from this class. Instances are created only through the static Create methods.
		/// </summary>
		private ScaleRangeFillStyle()
		{}
		#endregion
		
		private sealed class SolidImpl : ScaleRangeFillStyle
		{
			public SolidImpl(Color color)
			{
				m_color = color;
			}

			private Color m_color;

			#region Overrides

			
            /// <summary>
            /// Determines whether the specified object is equal to the current <see cref="ScaleRangeFillStyle"/>.
			/// </summary>
			/// <returns>
			/// true if the specified object is equal to the current <see cref="ScaleRangeFillStyle"/>; otherwise, false.
			/// </returns>
			/// <param name="obj">The object to compare with the current <see cref="ScaleRangeFillStyle"/>.</param>
			/// <filterpriority>2</filterpriority>
			public override bool Equals(object obj)
			{
				bool equals = false;
				if (obj is SolidImpl other)
				{
					equals = other.m_color == m_color;
				}
				return equals; //Do not use short notation else analysis complains; potential change
			}
			
			/// <summary>
			/// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/> is suitable for use in hashing algorithms and data structures such as a hash table.
			/// </summary>
			/// <returns>
			/// A hash code for the current <see cref="M:System.Object.GetHashCode"/>.
			/// </returns>
			/// <filterpriority>2</filterpriority>
			public override int GetHashCode()
			{
				// Equality compares the stored color, and the hash comes from that same color.
				// Two equal styles therefore have equal hash codes.
				return m_color.GetHashCode();
			}
			#endregion

			#region Internal Methods
			internal override ScaleRangeFillStyleDescriptor GetDescriptor()
			{
				ScaleRangeFillStyleDescriptor descriptor = new ScaleRangeFillStyleDescriptor(ScaleRangeFillStyleType.Solid);
				descriptor.SolidColor = m_color;
				return descriptor;
			}
			
			internal override void Draw(ComponentDrawArgsInternal args, RangeFill rangeFill)
			{
				// A null context is passed here because this path has no pointer context.
				using (SolidBrush brush = new SolidBrush(m_color))
					args.Graphics.FillRectangle(brush, args.Bounds);
				// The bounds are used instead of the range fill because they allow
				// mirroring of the range fills and determine where the
				// fill should be drawn and how much of it there should be.
			}
			
			internal override void DrawLinear(ILinearRangeFillDrawInfo info)
			{
				Graphics graphics = info.Graphics;
				Rectangle scaleBounds = info.ScaleBounds;
				ScaleRangeFill rangeFill = info.RangeFill;

				if (rangeFill.Visible)
				{
					if (scaleBounds != Rectangle.Empty || scaleBounds.Size != Size.Empty)
					{
						RectangleF bounds = ScaleRangeFillStyle.GetLinearRangeFillBounds(info);
						
						using (SolidBrush brush = new SolidBrush(m_color))
							graphics.FillRectangle(brush, bounds);
					}
				}
			}
			
			internal override void DrawRadial(IRadialRangeFillDrawInfo info)
			{
				Graphics graphics = info.Graphics;
				Rectangle bounds = info.Bounds;
				ScaleRangeFill rangeFill = info.RangeFill;
				
				if (rangeFill.Visible)
				{
					if (bounds != Rectangle.Empty || bounds.Size != Size.Empty)
					{
						float sweepAngle;
						float startAngle;
						float fillAngle;
						ScaleRangeFillStyle.GetRadialStartAndSweepAngles(info, out startAngle, out sweepAngle, out fillAngle);
						if (sweepAngle != 0.0)
						{
							// The technique used to fill is to "chunk" the angle into a series of small lines
							// or rectangles and draw them.  Neither of these chunks are perfectly straight
							// so they may overlap (lines) or have gaps (rectangles) depending on the angle.
							// For both the line and rectangle we need to find the position of the next pixel to be drawn.
							// This is determined by using the radius of the circle drawn from the angle.

							float fillWidth = ScaleRangeFillStyle.GetRadialFillWidth(info);

							// Find how many steps we must go to reach the end.
							int numberOfSteps = GetNumberOfRadialFillSteps(info.Radius, sweepAngle);
							float step = GetRadialRangeFillStep(sweepAngle, numberOfSteps);
							float angleToDraw = ScaleRangeFillStyle.GetRadialRangeFillLineStep(sweepAngle, step);
							float angle = startAngle;
							
							using (SolidBrush solidBrush = new SolidBrush(this.m_color))
							{
								using (Pen pen = new Pen(this.m_color))
								{
									// The loop bound is a float, so a fractional chunk count draws
									// one more chunk for the remainder. For example, a count of
									// 10.2 draws 11 chunks.
									for (int index = 0; index < step; ++index)
									{
										Line line = ScaleRangeFillStyle.GetRadialRangeChunk(info, angle, rangeFill.Distance, fillWidth);
										// A band one pixel wide or less is drawn as small square
										// fills. A DrawLine from start to start + width - 1 would
										// have almost no length.
										if (Math.Abs(fillWidth) <= 1.0)
											DrawSolidChunk(graphics, solidBrush, line.StartPoint, fillWidth);
										else
											DrawChunk(graphics, pen, line);
										angle += angleToDraw;
									}
								}
							}
						}
					}
				}
			}
			
		private static void DrawChunk(Graphics graphics, Pen pen, Line line)
		{
			graphics.DrawLine(pen, line.StartPoint, line.EndPoint);
		}

		private static void DrawSolidChunk(Graphics graphics, SolidBrush solidBrush, PointF start, float size)
		{
			size = Math.Abs(size);
			graphics.FillRectangle(solidBrush, new RectangleF(start, new SizeF(size, size)));
		}
			
			#endregion
		}
		
		private sealed class GradientImpl : ScaleRangeFillStyle
		{
			private double gradientOffset;
			
			public GradientImpl(Color minimumColor, Color maximumColor) : this(minimumColor, maximumColor, ScaleRangeFillStyle.DefaultGradientOffset)
			{}
			
			public GradientImpl(Color minimumColor, Color maximumColor, double gradientOffset)
			{
				m_minimumColor = minimumColor;
				m_maximumColor = maximumColor;
				this.gradientOffset = gradientOffset;
			}
			
			private Color m_minimumColor;
			private Color m_maximumColor;
			
		
		#region Overrides
			/// <summary>
			/// Determines whether the specified object is equal to the current <see cref="ScaleRangeFillStyle"/>.
			/// </summary>
			/// <returns>
			/// true if the specified object is equal to the current <see cref="ScaleRangeFillStyle"/>; otherwise, false.
			/// </returns>
			/// <param name="obj">The object to compare with the current <see cref="ScaleRangeFillStyle"/>.</param>
			/// <filterpriority>2</filterpriority>
			public override bool Equals(object obj)
			{
				bool equals = false;
				if (obj is GradientImpl other)
				{
					equals = other.m_minimumColor == m_minimumColor &&
						other.m_maximumColor == m_maximumColor &&
						other.gradientOffset == gradientOffset;
				}
			 	return equals; //Do not use shorthand notation to satisfy caller analysis; potential change
			}
			
			/// <summary>
			/// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/> is suitable for use in hashing algorithms and data structures such as a hash table.
			/// </summary>
			/// <returns>
			/// A hash code for the current <see cref="M:System.Object.GetHashCode"/>.
			/// </returns>
			/// <filterpriority>2</filterpriority>
			public override int GetHashCode()
			{
				return m_minimumColor.GetHashCode() ^ m_maximumColor.GetHashCode();
			}
		#endregion
		
		#region Internal Methods
			
			internal override ScaleRangeFillStyleDescriptor GetDescriptor()
			{
				ScaleRangeFillStyleDescriptor descriptor = new ScaleRangeFillStyleDescriptor(ScaleRangeFillStyleType.Gradient);
				descriptor.MinimumColor = m_minimumColor;
				descriptor.MaximumColor = m_maximumColor;
				descriptor.GradientOffset = gradientOffset;
				return descriptor;
			}
			
			internal override void Draw(ComponentDrawArgsInternal args, RangeFill rangeFill)
			{
				Rectangle bounds = args.Bounds;
				if (bounds.Width != 0 && bounds.Height != 0)
				{
					using (LinearGradientBrush brush = CreateLinearGradientBrush(args.Bounds, m_minimumColor, m_maximumColor, LinearGradientMode.Horizontal, gradientOffset))
					{
						// TileFlipX mirrors the gradient past the bounds. This keeps the blend
						// continuous when the fill is mirrored.
						brush.WrapMode = WrapMode.TileFlipX; 
						args.Graphics.FillRectangle(brush, args.Bounds);
					}
				}
				// The bounds are used instead of the range fill because they allow
				// mirroring of the range fills and determine where the
				// fill should be drawn and how much of it there should be.
			}
			
			internal override void DrawLinear(ILinearRangeFillDrawInfo info)
			{
				Graphics graphics = info.Graphics;
				Rectangle scaleBounds = info.ScaleBounds;
				ScaleRangeFill rangeFill = info.RangeFill;

				if (rangeFill.Visible)
				{
					if (scaleBounds != Rectangle.Empty || scaleBounds.Size != Size.Empty)
					{
						RectangleF bounds = ScaleRangeFillStyle.GetLinearRangeFillBounds(info);
						if (bounds.Width != 0f && bounds.Height != 0)
						{
							double offset = gradientOffset;
							Color color1 = Color.Empty;
							Color color2 = Color.Empty;
							// For any other position the bounds come back empty from
							// GetLinearRangeFillBounds, so the size check above already returned.
							// These defaults are therefore never used to paint.
							LinearGradientMode linearGradientMode = LinearGradientMode.BackwardDiagonal;
							switch (info.Position)
							{
								case NumericScalePosition.Left:
								case NumericScalePosition.Right:
									// On a Left or Right scale the values run up and down, so the
									// gradient is vertical. When the scale is not inverted the
									// larger values sit higher, at the top of the rectangle, so
									// the colors are swapped and the offset is mirrored. For
									// example, an offset of 0.3 becomes 0.7.
									GetLinearGradientBrushHorizontalOptions(info.Inverted, out color1, out color2, out offset, out linearGradientMode);
									break;
								case NumericScalePosition.Bottom:
								case NumericScalePosition.Top:
									// On a Top or Bottom scale the values run left to right, so
									// the gradient is horizontal. Only an inverted scale needs the
									// colors swapped and the offset mirrored.
									GetLinearGradientBrushVerticalOptions(info.Inverted, out color1, out color2, out offset, out linearGradientMode);
									break;
								case NumericScalePosition.LeftRight:
								case NumericScalePosition.TopBottom:
								case NumericScalePosition.ExtremesAndCenter:
								default:
									break;
							}
							
							using (LinearGradientBrush brush = CreateLinearGradientBrush(bounds, color1, color2, linearGradientMode, offset))
							{
								graphics.FillRectangle(brush, bounds);
							}
						}
					}
				}
			}			
			
            private void GetLinearGradientBrushHorizontalOptions(
				bool inverted, out Color color1, out Color color2, out double offset, out LinearGradientMode linearGradientMode)
			{
				if (inverted)
				{
					color1 = m_minimumColor;
					color2 = m_maximumColor;
					offset = gradientOffset;
				}
				else
				{
					color1 = m_maximumColor;
					color2 = m_minimumColor;
					offset = 1 - gradientOffset;
				}
				linearGradientMode = LinearGradientMode.Vertical;
			}

			private void GetLinearGradientBrushVerticalOptions(
				bool inverted, out Color color1, out Color color2, out double offset, out LinearGradientMode linearGradientMode)
			{
				if (inverted)
				{
					color1 = m_maximumColor;
					color2 = m_minimumColor;
					offset = 1 - gradientOffset;
				}
				else
				{
					color1 = m_minimumColor;
					color2 = m_maximumColor;
					offset = gradientOffset;
				}
				linearGradientMode = LinearGradientMode.Horizontal;
			}
			
			/// <summary>
			/// Creates a linear gradient brush.
			/// </summary>
			private static LinearGradientBrush CreateLinearGradientBrush(RectangleF bounds, Color color1, Color color2, LinearGradientMode mode, double offset)
			{
			// LinearGradientBrush throws when the rectangle has zero width or height. Callers
			// therefore check both sizes before they call this method.
			LinearGradientBrush brush = new LinearGradientBrush(bounds, color1, color2, mode);

			// Define the blend gradient settings.
			const float zeroFactor = 0;
			const float zeroPosition = 0;
			const float halfFactor = .5f;
			const float oneFactor = 1f;
			const float onePosition = 1f;

			float[] factors = new float[3];
			factors[0] = zeroFactor;
			factors[1] = halfFactor;
			factors[2] = oneFactor;

			float[] offsets = new float[3];
			offsets[0] = zeroPosition;
			// The blend reaches the halfway mix at the given offset instead of at the centre. For
			// example, with an offset of 0.2 the two colors are half mixed a fifth of the way
			// across the bounds. Blend positions must start at 0 and end at 1, which the outer
			// entries keep.
			offsets[1] = (float)offset;
			offsets[2] = onePosition;

			Blend blend = new Blend();
			blend.Factors = factors;
			blend.Positions = offsets;

			brush.Blend = blend;

			return brush;
		}
			
			internal override void DrawRadial(IRadialRangeFillDrawInfo info)
			{
				Graphics graphics = info.Graphics;
				Rectangle bounds = info.Bounds;
				ScaleRangeFill rangeFill = info.RangeFill;

				if (rangeFill.Visible)
				{
					if (bounds != Rectangle.Empty || bounds.Size != Size.Empty)
					{
						float gradientStartAngle;
						float startAngle;
						float sweepAngle;
						GetRadialStartAndSweepAngles(info, out startAngle, out sweepAngle, out gradientStartAngle);
						if (sweepAngle != 0.0)
						{
							// The sweep from the start of the fill to the color transition.
							float sweepFromOffset = ProgressSweepAngle(info, gradientStartAngle);
							float fillWidth = GetRadialFillWidth(info);
							// The color halfway between the minimum and maximum colors.
							Color middleColor = InterpolateColor(m_minimumColor, m_maximumColor, 1, 2f);
							
							// Find how many steps we must go to reach the end.
							int numberOfSteps = GetNumberOfRadialFillSteps(info.Radius, sweepAngle);
							float brushSteps = GetRadialRangeFillStep(sweepFromOffset, numberOfSteps);
							float step = GetRadialRangeFillStep(sweepAngle, numberOfSteps);
							float angleToDraw = ScaleRangeFillStyle.GetRadialRangeFillLineStep(sweepAngle, step);
							float angle = startAngle;
							
							Color color;

							// Both the brush and the pen start empty. Their color is set for each
							// chunk before it is drawn, so a single GDI object of each kind is
							// reused for the whole arc.
							using (SolidBrush solidBrush = new SolidBrush(Color.Empty))
							{
								using (Pen pen = new Pen(Color.Empty))
								{
									// Brush 1 goes from the minimum color to the middle color.
									for (int index = 0; index < brushSteps; ++index)
									{
										color = InterpolateColor(m_minimumColor, middleColor, index, brushSteps);
										Line line = ScaleRangeFillStyle.GetRadialRangeChunk(info, angle, rangeFill.Distance, fillWidth);
										if (Math.Abs(fillWidth) <= 1.0)
											DrawSolidChunk(graphics, solidBrush, color, line.StartPoint, fillWidth);
										else
											DrawChunk(graphics, pen, color, line);
										angle += angleToDraw;
									}
									
									// Brush 2 starts at the color transition and goes from the middle color to the maximum color.
									angle = startAngle + sweepFromOffset;
									// The second half covers the rest of the sweep, so together
									// the two halves always cover the whole sweep. It uses the
									// same per-degree density as the first half, so both halves
									// keep the same chunk spacing.
									brushSteps = Math.Abs(sweepAngle - sweepFromOffset) * numberOfSteps;
									for (int index = 0; index < brushSteps; ++index)
									{
										color = InterpolateColor(middleColor, m_maximumColor, index, brushSteps);
										Line line = ScaleRangeFillStyle.GetRadialRangeChunk(info, angle, rangeFill.Distance, fillWidth);
										if (Math.Abs(fillWidth) <= 1.0)
											DrawSolidChunk(graphics, solidBrush, color, line.StartPoint, fillWidth);
										else
											DrawChunk(graphics, pen, color, line);
										angle += angleToDraw;
									}
								}
							}
						}
					}
				}
			}
			
			private float ProgressSweepAngle(IRadialRangeFillDrawInfo info, float gradientStartAngle)
			{
				ScaleRangeFill rangeFill = info.RangeFill;
				float firstAngle = info.MapToAngle(rangeFill.Range.Minimum + (rangeFill.Range.Maximum - rangeFill.Range.Minimum) * gradientOffset);
				float sweepFromMin = MathInternal.ToSweepAngle(gradientStartAngle, firstAngle, info.Arc.SweepAngle);
				return GraphicsInternal.ToDeviceSweepAngle(sweepFromMin);
			}

			private static Color InterpolateColor(Color minimumColor, Color maximumColor, int step, float totalSteps)
			{
				// Each channel moves linearly from the first color toward the second as step goes
				// from 0 to totalSteps. For example, red going from 0 to 255 over 10 steps is
				// about 128 at step 5. The result is clamped so rounding cannot leave the 0 to 255
				// range that Color.FromArgb requires.
				int alpha = ClampValueTo256(minimumColor.A + Convert.ToInt32(Convert.ToInt32(step * (maximumColor.A - minimumColor.A)) / totalSteps));
				int red = ClampValueTo256(minimumColor.R + Convert.ToInt32(Convert.ToInt32(step * (maximumColor.R - minimumColor.R)) / totalSteps));
				int green = ClampValueTo256(minimumColor.G + Convert.ToInt32(Convert.ToInt32(step * (maximumColor.G - minimumColor.G)) / totalSteps));
				int blue = ClampValueTo256(minimumColor.B + Convert.ToInt32(Convert.ToInt32(step * (maximumColor.B - minimumColor.B)) / totalSteps));
				return Color.FromArgb(alpha, red, green, blue);
			}
			
			private static int ClampValueTo256(int value)
			{
				if (value < 0)
					value = 0;
				else if (value > 255)
					value = 255;
				return value;
			}
			
			private static void DrawChunk(Graphics graphics, Pen pen, Color color, Line line)
			{
				pen.Color = color;
				graphics.DrawLine(pen, line.StartPoint, line.EndPoint);
			}

			private static void DrawSolidChunk(Graphics graphics, SolidBrush solidBrush, Color color, PointF start, float size)
			{
				solidBrush.Color = color;
				size = Math.Abs(size);
				graphics.FillRectangle(solidBrush, new RectangleF(start, new SizeF(size, size)));
			}
			
			#endregion
		}

		private sealed class FillStyleImpl : ScaleRangeFillStyle
		{
			public FillStyleImpl(FillStyle fillStyle, Color color)
			{
				m_fillStyle = fillStyle;
				m_color = color;
			}
			
			private FillStyle m_fillStyle;
			private Color m_color;
			
		#region Overrides
			/// <summary>
			/// Determines whether the specified object is equal to the current <see cref="ScaleRangeFillStyle"/>.
			/// </summary>
			/// <returns>
			/// true if the specified object is equal to the current <see cref="ScaleRangeFillStyle"/>; otherwise, false.
			/// </returns>
			/// <param name="obj">The object to compare with the current <see cref="ScaleRangeFillStyle"/>.</param>
			/// <filterpriority>2</filterpriority>
			public override bool Equals(object obj)
			{
				bool equals = false;
				if (obj is FillStyleImpl other)
				{
					equals = other.m_fillStyle.Equals(m_fillStyle) &&
						other.m_color == m_color;
				}
				return equals; // Do not use shorthand notation to satisfy caller analysis; potential change
			}
			
			/// <summary>
			/// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/> is suitable for use in hashing algorithms and data structures such as a hash table.
			/// </summary>
			/// <returns>
			/// A hash code for the current <see cref="M:System.Object.GetHashCode"/>.
			/// </returns>
			/// <filterpriority>2</filterpriority>
			public override int GetHashCode()
			{
				return m_color.GetHashCode();
			}
		#endregion
			
		#region Internal Methods		
			
			internal override ScaleRangeFillStyleDescriptor GetDescriptor()
			{
				ScaleRangeFillStyleDescriptor descriptor = new ScaleRangeFillStyleDescriptor(ScaleRangeFillStyleType.FillStyle);
				descriptor.FillStyle = m_fillStyle;
				descriptor.FillStyleColor = m_color;
				return descriptor;
			}

			private Brush CreateFillStyleBrush(object context, Rectangle bounds)
			{
				return m_fillStyle.CreateBrush(context, new FillStyleDrawArgs(bounds, m_color,
				GraphicsInternal.GetFillStyleBackColor(m_color)));
			}
			
			internal override void Draw(ComponentDrawArgsInternal args, RangeFill rangeFill)
			{
				using (Brush brush = CreateFillStyleBrush(null, args.Bounds))
					args.Graphics.FillRectangle(brush, args.Bounds);
				// The bounds are used instead of the range fill because they allow
				// mirroring of the range fills and determine where the
				// fill should be drawn and how much of it there should be.
			}
			
			internal override void DrawLinear(ILinearRangeFillDrawInfo info)
			{
				Graphics graphics = info.Graphics;
				Rectangle scaleBounds = info.ScaleBounds;
				ScaleRangeFill rangeFill = info.RangeFill;

				if (rangeFill.Visible)
				{
					if (scaleBounds != Rectangle.Empty || scaleBounds.Size != Size.Empty)
					{
						// Pattern brushes take integer bounds, so the float band is rounded. The
						// same rectangle is used for both the brush and the fill so that they line
						// up.
						Rectangle bounds = Rectangle.Round(ScaleRangeFillStyle.GetLinearRangeFillBounds(info));
						using (Brush brush = this.CreateFillStyleBrush(info.Context, bounds))
						{
							graphics.FillRectangle(brush, bounds);
						}
					}
				}
			}
			
			internal override void DrawRadial(IRadialRangeFillDrawInfo info)
			{
				Graphics graphics = info.Graphics;
				Rectangle bounds = info.Bounds;
				ScaleRangeFill rangeFill = info.RangeFill;

				if (rangeFill.Visible)
				{
					if (bounds != Rectangle.Empty || bounds.Size != Size.Empty)
					{
						RectangleF boundsF = ScaleRangeFillStyle.GetRadialStrategyRangeFillBounds(info);
						RectangleF fillBounds = ScaleRangeFillStyle.GetRadialFillBounds(boundsF, info);

						float fillAngle;
						float startAngle;
						float sweepAngle;
						ScaleRangeFillStyle.GetRadialStartAndSweepAngles(info, out startAngle, out sweepAngle, out fillAngle);
						if (sweepAngle != 0.0)
						{
							float fillWidth = ScaleRangeFillStyle.GetRadialFillWidth(info);
							
							// The technique used to fill is to "chunk" the angle into a series of small lines
							// or rectangles and draw them.  Neither of these chunks are perfectly straight
							// so they may overlap (lines) or have gaps (rectangles) depending on the angle.
							// For both the line and rectangle we need to find the position of the next pixel to be drawn.
							// This is determined by using the radius of the circle drawn from the angle.

							// Find how many steps we must go to reach the end.
							int numberOfSteps = GetNumberOfRadialFillSteps(info.Radius, sweepAngle);
							float step = GetRadialRangeFillStep(sweepAngle, numberOfSteps);
							float stepTimesTwo = ScaleRangeFillStyle.GetRadialRangeFillLineStep(sweepAngle, step);
							float angle = startAngle;
							
							RectangleF maximumBounds;
							RectangleF minimumBounds;
							ScaleRangeFillStyle.GetMaximumMinimum(boundsF, fillBounds, out maximumBounds, out minimumBounds);
							
							// One pattern brush built over the whole ring is shared by every
							// chunk. The pattern therefore lines up across the arc instead of
							// restarting with each chunk.
							using (Brush boundsBrush = CreateFillStyleBrush(info.Context, Rectangle.Round(maximumBounds)))
							using (Pen pen = new Pen(boundsBrush))																				   				
							{
								for (int index = 0; index < step; ++index)
								{
									Line line = ScaleRangeFillStyle.GetRadialRangeChunk(info, angle, rangeFill.Distance, fillWidth);
									if (Math.Abs(fillWidth) <= 1.0)
										DrawChunk(graphics, boundsBrush, line.StartPoint, fillWidth);
									else
										DrawChunk(graphics, pen, line);
									angle += stepTimesTwo;
								}
							}
						}
					}
				}
			}

		private static void DrawChunk(Graphics graphics, Brush fillBrush, PointF start, float size)
		{
			size = Math.Abs(size);
			graphics.FillRectangle(fillBrush, new RectangleF(start, new SizeF(size, size)));
		}

		private static void DrawChunk(Graphics graphics, Pen pen, Line line)
		{
			graphics.DrawLine(pen, line.StartPoint, line.EndPoint);
		}
		
		#endregion
		}

		#region Public Static Data and Constructors and Finalizers
		
		/// <summary>
		/// Creates a new solid color style.
		/// </summary>
		/// <param name="color">Initial color.</param>
		/// <returns>An Scale range fill style.</returns>
		public static ScaleRangeFillStyle CreateSolidStyle(Color color)
		{
			return new ScaleRangeFillStyle.SolidImpl(color);
		}

		/// <summary>
		/// Creates a new two tone (minimum and maximum) linear gradient style.
		/// </summary>
		/// <param name="minimumColor">Minimum color.</param>
		/// <param name="maximumColor">Maximum color.</param>
		/// <returns>A Scale range fill style.</returns>
		public static ScaleRangeFillStyle CreateGradientStyle(Color minimumColor, Color maximumColor)
		{
			return new ScaleRangeFillStyle.GradientImpl(minimumColor, maximumColor);
		}
		/// <summary>
		/// Creates a new two tone (minimum and maximum) linear gradient style.
		/// </summary>
		/// <param name="minimumColor">Minimum color.</param>
		/// <param name="maximumColor">Maximum color.</param>
		/// <param name="gradientOffset">Offset in percent of gradient.</param>
		/// <returns>A Scale range fill style.</returns>
		public static ScaleRangeFillStyle CreateGradientStyle(Color minimumColor, Color maximumColor, double gradientOffset)
		{
			// The offset is a fraction from 0 to 1 along the band. NaN and infinities are rejected
			// along with values outside that range.
			if (gradientOffset < 0.0 || gradientOffset > 1.0 || MathInternal.IsSpecialValue(gradientOffset))
				throw ExceptionBuilderBase.ArgumentOutOfRange("gradientOffset");
			return new ScaleRangeFillStyle.GradientImpl(minimumColor, maximumColor, gradientOffset);
		}
		
		/// <summary>
		/// Creates a new style based on FillStyle.  When the range fill is draw the FillStyle.CreateBrush is called.
		/// </summary>
		/// <param name="fillStyle">Style used for filling the range fill.</param>
		/// <param name="color">Use of the parameter varies by FillStyle.</param>
		/// <returns>A Scale range fill style.</returns>
		public static ScaleRangeFillStyle CreateStyleFromFillStyle(FillStyle fillStyle, Color color)
		{
			if (fillStyle == null)
				throw ExceptionBuilderBase.ArgumentNull("fillStyle");
			return new ScaleRangeFillStyle.FillStyleImpl(fillStyle, color);
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="ScaleRangeFillStyle"/>.
		/// </returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Returns the name of the type of this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.String"/> containing the type name.
		/// </returns>
		public override string ToString()
		{
			return GetType().Name;
		}
		#endregion

		#region Interface Implementations		
			
		/// <summary>
		/// Gets the service object of the specified type.
		/// </summary>
		object IServiceProvider.GetService(Type serviceType)
		{
			return GetService(serviceType);
		}

		/// <summary>
		/// Gets the service object of the specified type.
		/// </summary>
		protected object GetService(Type serviceType)
		{
			// Designers and converters get a descriptor of the style's settings through this
			// service. Any other requested type gives null.
			if (serviceType == typeof(ScaleRangeFillStyleDescriptor))
				return GetDescriptor();
			return null;
		}

		internal virtual ScaleRangeFillStyleDescriptor GetDescriptor()
		{
			return ScaleRangeFillStyleDescriptor.Default;
		}
		#endregion

		#region Virtual Protected Methods
		
		internal virtual void DrawLinear(ILinearRangeFillDrawInfo info)
		{
		}
			
		internal virtual void DrawRadial(IRadialRangeFillDrawInfo info)
		{
		}
		#endregion
		
		#region Protected Static Methods
		
		/// <summary>
		/// Determines the linear bounds of the RangeFill.
		/// </summary>
		/// <param name="info">The info of the linear range fill to draw.</param>
		/// <returns>The rectangle bounds of the range fill.</returns>
		internal static RectangleF GetLinearRangeFillBounds(ILinearRangeFillDrawInfo info)
		{
			Rectangle scaleBounds = info.ScaleBounds;
			ScaleRangeFill rangeFill = info.RangeFill;
			NumericScalePosition position = info.Position;

			float start = info.Map(rangeFill.Range.Minimum);
			float end = info.Map(rangeFill.Range.Maximum);
			float left = 0, top = 0, right = 0, bottom = 0;
			float baseLineOffset = 0;
			
			// The scale baseline width moves the band off the baseline. On Left and Top positions
			// the band extends toward smaller coordinates, so the offset is negated there.
			LinearNumericPointerManager manager = (info.Context as ILinearNumericPointer).GetService(typeof(LinearNumericPointerManager)) as LinearNumericPointerManager;
			if (manager != null)
			{
				baseLineOffset = manager.ScaleBaseLineWidth;
				if (position == NumericScalePosition.Left || position == NumericScalePosition.Top)
				{
					baseLineOffset = -baseLineOffset;
				}
			}
			
			switch (position)
			{
				case NumericScalePosition.Left:
					// On vertical scales a larger value maps to a smaller y. Without inversion,
					// the mapped maximum is therefore the top of the band.
					GetInvertedCorrectPosition(start, end, info.Inverted, out top, out bottom);
					right = scaleBounds.Right - rangeFill.Distance + baseLineOffset;
					left = right - rangeFill.Width;
					break;
				case NumericScalePosition.Right:
					GetInvertedCorrectPosition(start, end, info.Inverted, out top, out bottom);
					left = scaleBounds.Left + rangeFill.Distance + baseLineOffset;
					right = left + rangeFill.Width;
					break;
				case NumericScalePosition.Top:
					// On horizontal scales a larger value maps to a larger x unless the scale is
					// inverted.
					GetNonInvertedCorrectPosition(start, end, info.Inverted, out left, out right);
					bottom = scaleBounds.Bottom - rangeFill.Distance + baseLineOffset;
					top = bottom - rangeFill.Width;
					break;
				case NumericScalePosition.Bottom:
					GetNonInvertedCorrectPosition(start, end, info.Inverted, out left, out right);
					top = scaleBounds.Top + rangeFill.Distance + baseLineOffset;
					bottom = top + rangeFill.Width;
					break;
				// The remaining positions are not filled.
				case NumericScalePosition.TopBottom:
				case NumericScalePosition.ExtremesAndCenter:
				case NumericScalePosition.LeftRight:
				default:
					break;								
			}
			// Every value stays zero for a position with no case of its own, so an empty rectangle
			// comes back.
			return RectangleF.FromLTRB(left, top, right, bottom); 
		}

		private static void GetInvertedCorrectPosition(float min, float max, bool inverted, out float minResult, out float maxResult)
		{
			if (inverted)
			{
				minResult = min;
				maxResult = max;
			}
			else
			{
				minResult = max;
				maxResult = min;
			}
		}

		private static void GetNonInvertedCorrectPosition(float min, float max, bool inverted, out float minResult, out float maxResult)
		{
			if (inverted)
			{
				minResult = max;
				maxResult = min;
			}
			else
			{
				minResult = min;
				maxResult = max;
			}
		}
		
		
		private static RectangleF GetRadialStrategyRangeFillBounds(IRadialRangeFillDrawInfo info)
		{
			ScaleRangeFill rangeFill = info.RangeFill;
			RectangleF bounds = info.ScaleBounds;
			float offset = rangeFill.Distance;
			bounds.Inflate(offset, offset);
			return bounds;
		}

		private static RectangleF GetRadialFillBounds(RectangleF boundsF, IRadialRangeFillDrawInfo info)
		{
			ScaleRangeFill rangeFill = info.RangeFill;
			// When the scale is inside, the band grows toward the spindle, so the ring shrinks by
			// the width instead of growing.
			float offset = info.IsScaleInside ? - rangeFill.Width : rangeFill.Width;
			RectangleF result = Rectangle.Round(RectangleF.Inflate(boundsF, offset, offset));
			return result;
		}
		private static void GetMaximumMinimum(RectangleF first, RectangleF second, out RectangleF maximum, out RectangleF min)
		{
			// Because the band may lie inside or outside the scale ring, the enclosing rectangle
			// is picked. The pattern brush is then sized to cover every chunk.
			if (first.Contains(second))
			{
				maximum = first;
				min = second;
			}
			else
			{
				maximum = second;
				min = first;
			}
		}

		/// <summary>
		/// Determines the radial start and sweep angles for the range left to be drawn.
		/// </summary>
		private static void GetRadialStartAndSweepAngles(IRadialRangeFillDrawInfo info, out float startAngle, out float sweepAngle)
		{
			GetRadialStartAndSweepAngles(info, out startAngle, out sweepAngle, out _);
		}

		/// <summary>
		/// Determines the radial start and sweep angles for the range left to be drawn.
		/// </summary>
		private static void GetRadialStartAndSweepAngles(IRadialRangeFillDrawInfo info, out float startAngle, out float sweepAngle, out float fillAngle)
		{
			ScaleRangeFill rangeFill = info.RangeFill;
			float start = info.MapToAngle(rangeFill.Range.Minimum);
			float end = info.MapToAngle(rangeFill.Range.Maximum);
			fillAngle = start;
			// fillAngle keeps the angle in scale space for use in the gradient calculation.
			// startAngle and sweepAngle are converted to device space for drawing.
			startAngle = GraphicsInternal.ToDeviceAngle(fillAngle);
			sweepAngle = GraphicsInternal.ToDeviceSweepAngle(MathInternal.ToSweepAngle(start, end, info.Arc.SweepAngle));
		}

		private static Line GetRadialRangeChunk(IRadialRangeFillDrawInfo info, float angle, float range, float width)
		{
			PointF center = info.SpindlePoint;
			// The chunk begins at the scale radius pushed outward by the range fill distance.
			float offset = info.Radius + range;
			PointF start = MathInternal.PolarToCartesian(offset, angle);
			start.X += center.X;
			start.Y += center.Y;
			// The end point is one pixel short of the full width because the pen stroke itself
			// covers the last pixel. A negative width, used when the scale is inside, makes the
			// chunk point toward the spindle.
			PointF end = MathInternal.PolarToCartesian(offset + width - 1, angle);
			end.X += center.X;
			end.Y += center.Y;
			
			return new Line(start, end);
		}
		
		private static float GetRadialFillWidth(IRadialRangeFillDrawInfo info)
		{
			float width;
			if (info.IsScaleInside)
				width = -info.RangeFill.Width;
			else
				width = info.RangeFill.Width;
			return width;
		}
		
		/// <summary>
		/// Gets the number of steps to take when drawing the arc of the radial range.
		/// </summary>
		private static int GetNumberOfRadialFillSteps(float radius, float angle)
		{
			// Converts the arc length into a chunk density per degree: circumference over the
			// angle, times two, rounded up. Because the call receives the sweep as its angle, the
			// result grows with the radius. A result of zero, for example from a zero radius, is
			// raised to one so the step counts built from it are not zero.
			int numberOfSteps = Math.Abs(Convert.ToInt32(Math.Ceiling(MathInternal.GetCircumference(radius, angle) / angle * 2)));
			if (numberOfSteps == 0)
				numberOfSteps = 1;
			return numberOfSteps;
		}
		
		/// <summary>
		/// Angle to step around the arc for each chunk of the fill.
		/// </summary>
		private static float GetRadialRangeFillLineStep(float angle, float step)
		{
			// The sign of the sweep is kept here, so the angle walks clockwise or counterclockwise
			// to match the direction of the scale. For example, a -90 degree sweep over 360 chunks
			// gives -0.25 degrees per chunk.
			return angle / step;
		}
		
		/// <summary>
		/// Number of chunks to draw around the arc in the fill.
		/// </summary>
		private static float GetRadialRangeFillStep(float angle, int numberOfSteps)
		{
			// The chunk count is the absolute sweep times the per-degree density, so a sweep of
			// -90 degrees and one of 90 degrees draw the same number of chunks. For example, a 90
			// degree sweep with a density of 4 gives 360 chunks.
			return Math.Abs(angle) * numberOfSteps; // Absolute because only the magnitude of the angle matters here
		}
		#endregion
	}
}
