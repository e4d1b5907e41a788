/*
 * Draws the dial and pointer of knob-like radial styles and hit-tests them, taking all geometry
 * from RadialNumericPointerStyle's static helpers, so the pointer's drawn place and hit-tested
 * place come from the same math. DrawDial finds the spindle center and dial radius from the
 * bounds. It then either hands the rounded dial rectangle to a 3D callback or builds an ellipse
 * path, shades it by dial kind and outlines it. DrawPointer draws a needle or a thumb and, on
 * request, the spindle. HitTest checks the pointer, then the scale area, then the dial. The class
 * holds no state; only the two constants shape the thumb.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>The dial a radial style draws under its scale.</summary>
	internal enum RadialDialKind
	{
		Flat,
		Raised,
		Sunken
	}

	/// <summary>The pointer a radial style draws.</summary>
	internal enum RadialPointerKind
	{
		ThinNeedle,
		ThickNeedle,
		Thumb
	}

	/// <summary>
	/// The drawing and hit testing that the knob, gauge and meter styles share (written new: the styles were
	/// declared nowhere in the tree). They are built on RadialNumericPointerStyle's needle, spindle and area
	/// helpers; a 3D style draws its dial with the 3D pictures of Styles3D, the others with GDI+ shading.
	/// </summary>
	internal static class RadialStyleImpl
	{
		/// <summary>
		/// Thumb radius as a fraction of the dial radius: a 100-pixel dial gives a 12-pixel thumb
		/// radius.
		/// </summary>
		private const float ThumbRadiusFactor = 0.12f;
		/// <summary>
		/// Distance of the thumb center from the pointer line's start, as a fraction of the dial
		/// radius: 70 pixels on a 100-pixel dial.
		/// </summary>
		private const float ThumbPositionFactor = 0.7f;

		public static void DrawDial(IRadialNumericPointer context, RadialNumericPointerStyleDrawArgs args, RadialDialKind dial, Action<Graphics, Rectangle, Color> draw3D)
		{
			if (context == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("context");
			}
			if (args == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("args");
			}
			Graphics graphics = args.Graphics;
			PointF center = RadialNumericPointerStyle.GetContextSpindlePoint(context, graphics, args.Bounds);
			float radius = RadialNumericPointerStyle.GetValidDialRadius(context, graphics, args.Bounds);
			RectangleF dialBounds = MathInternal.GetBoundingRectangle(center, radius);
			// A dial with no area, as from bounds too small, draws nothing at all: no 3D picture,
			// no shading, no outline.
			if (dialBounds.Width <= 0 || dialBounds.Height <= 0)
			{
				return;
			}
			// With a 3D callback the dial kind is ignored and no outline is drawn; the callback
			// gets the rounded rectangle and the Control color.
			if (draw3D != null)
			{
				draw3D(graphics, Rectangle.Round(dialBounds), SystemColors.Control);
				return;
			}
			using (GraphicsPath path = new GraphicsPath())
			{
				path.AddEllipse(dialBounds);
				// Raised passes Control and the top-left corner, Sunken the darker ControlDark and
				// the bottom-right corner; Flat has no case and gets only the outline below.
				switch (dial)
				{
					case RadialDialKind.Raised:
						GraphicsInternal.Draw3DCircle(graphics, path, SystemColors.Control, dialBounds.Location);
						break;
					case RadialDialKind.Sunken:
						GraphicsInternal.Draw3DCircle(graphics, path, SystemColors.ControlDark, new PointF(dialBounds.Right, dialBounds.Bottom));
						break;
				}
				using (Pen pen = new Pen(context.ForeColor))
				{
					graphics.DrawPath(pen, path);
				}
			}
		}

		public static void DrawPointer(INumericPointer context, NumericPointerStyleDrawArgs args, double value, RadialPointerKind pointer, bool spindle)
		{
			// From here on the value returned by ValidateArgs is drawn, not the one passed in.
			value = NumericPointerStyle.ValidateArgs(context, args, value);
			IRadialNumericPointer radial = RadialNumericPointerStyle.ToIRadialNumericPointer(context);
			switch (pointer)
			{
				case RadialPointerKind.ThinNeedle:
					RadialNumericPointerStyle.DrawThinNeedle(context, args.Graphics, args.Bounds, value);
					break;
				case RadialPointerKind.ThickNeedle:
					RadialNumericPointerStyle.DrawThickNeedle(context, args.Graphics, args.Bounds, value);
					break;
				case RadialPointerKind.Thumb:
					// The thumb is shaded like a raised dial, in the pointer color, with its
					// bounds' top-left corner as the reference point.
					using (GraphicsPath path = new GraphicsPath())
					{
						path.AddEllipse(GetThumbBounds(radial, args.Graphics, args.Bounds, value));
						GraphicsInternal.Draw3DCircle(args.Graphics, path, context.PointerColor, path.GetBounds().Location);
					}
					break;
			}
			// The spindle is drawn after the pointer, so it lies over the needle's or thumb's
			// base.
			if (spindle)
			{
				RadialNumericPointerStyle.DrawSpindleInternal(radial, args.Graphics, args.Bounds, context.PointerColor);
			}
		}

		/// <summary>The pointer first, then the scale area, then the dial.</summary>
		public static RadialNumericPointerHitTestInfo HitTest(RadialNumericPointerStyle style, IRadialNumericPointer context, Rectangle bounds, int x, int y, RadialPointerKind pointer)
		{
			if (context == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("context");
			}
			bool onPointer;
			switch (pointer)
			{
				case RadialPointerKind.ThickNeedle:
					onPointer = RadialNumericPointerStyle.HitTestThickNeedle(context, bounds, x, y);
					break;
				case RadialPointerKind.Thumb:
					// GetThumbBounds needs a Graphics to find the dial radius, so a throwaway 1x1
					// bitmap supplies one. The thumb is placed at context.Value, the value the
					// control holds.
					using (Bitmap bitmap = new Bitmap(1, 1))
					using (Graphics graphics = Graphics.FromImage(bitmap))
					{
						onPointer = GetThumbBounds(context, graphics, bounds, context.Value).Contains(x, y);
					}
					break;
				// ThinNeedle, and any kind not listed, is tested as a thin needle.
				default:
					onPointer = RadialNumericPointerStyle.HitTestThinNeedle(context, bounds, x, y);
					break;
			}
			if (onPointer)
			{
				return RadialNumericPointerHitTestInfo.Pointer;
			}
			RadialNumericPointerHitTestInfo info = RadialNumericPointerHitTestInfo.None;
			// When it returns true, HitTestTotalScaleArea has stored in info which part of the
			// scale was hit.
			if (style.HitTestTotalScaleArea(context, bounds, x, y, ref info))
			{
				return info;
			}
			return RadialNumericPointerStyle.HitTestDialArea(context, bounds, x, y) ? RadialNumericPointerHitTestInfo.Dial : RadialNumericPointerHitTestInfo.None;
		}

		/// <summary>A thumb is a small circle on the pointer line, inside the dial.</summary>
		private static RectangleF GetThumbBounds(IRadialNumericPointer context, Graphics graphics, Rectangle bounds, double value)
		{
			PointF start, end;
			RadialNumericPointerStyle.MapContextValue(context, bounds, value, out start, out end);
			float dialRadius = RadialNumericPointerStyle.GetValidDialRadius(context, graphics, bounds);
			double length = MathInternal.CalculateDistance(start, end);
			// The factor scales the pointer line so the thumb center lies 0.7 dial radii from its
			// start, whatever the line's length. For example, radius 100 and length 140 give a
			// factor of 0.5, halfway along. A zero-length line gives 0, placing the thumb at the
			// start and avoiding a division by zero.
			float factor = length > 0 ? (float)(dialRadius * ThumbPositionFactor / length) : 0f;
			PointF thumbCenter = new PointF(start.X + (end.X - start.X) * factor, start.Y + (end.Y - start.Y) * factor);
			return MathInternal.GetBoundingRectangle(thumbCenter, dialRadius * ThumbRadiusFactor);
		}
	}
}
