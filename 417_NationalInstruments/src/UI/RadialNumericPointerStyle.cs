/*
 * Provides the shared drawing and hit-testing logic for radial pointer styles. Draw validates its
 * arguments and, inside a clip scope for the bounds, paints the dial, each range fill, the scale
 * when visible, and then the pointer, always through the style the context currently reports. All
 * spindle, radius and pointer-length geometry comes from a RadialNumericPointerManager that the
 * context supplies through GetService. When that service is absent, the lookups fall back to
 * PointF.Empty, NaN, 0 or SpindlePointLocation.Middle. The GetValid* wrappers turn NaN-style and
 * non-positive radii into exceptions, while the hit tests read the manager's cached values and
 * rebuild the same needle and spindle paths that drawing uses.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using NationalInstruments.UI.Internal;
using NationalInstruments.Restricted;
namespace NationalInstruments.UI
{
    /// <summary>
    /// Provides the abstract base class to write styles.
    /// </summary>
    /// <remarks>
    /// Only applies to the radial numeric pointer.
    /// </remarks>
    [System.Serializable]
    public abstract class RadialNumericPointerStyle : NumericPointerStyle
    {
        /// <summary>
        /// The spindle radius is this fraction of the radius it is given, so a radius of 100 gives
        /// a spindle radius of 15.
        /// </summary>
        private const float SpindleRadiusFactor = .15f;
        /// <summary>
        /// Amount passed to HSLColor.GetComplimentColor when picking the outline colour of the
        /// thick needle.
        /// </summary>
        private const float ReduceLuminance = 0.1F;
        /// <summary>
        /// Used both as the end offset in OffsetPointer and as the position ratio in
        /// GetCoordinatesForWidenedLine, so the needle base sits exactly at the mapped start point.
        /// </summary>
        private const float ThickNeedlePositionFactor = 0;
        private const float ThinNeedlePositionFactor = 0;
        /// <summary>
        /// Side width passed to both widening calls that build the thin needle polygon.
        /// </summary>
        private const float ThinNeedleSideWidth = 1;
        /// <summary>
        /// Position along the thin needle at which the second pair of side points is taken, giving
        /// the polygon its indicator shoulder.
        /// </summary>
        private const float ThinNeedlePointRatio = 0.8f;
        /// <summary>
        /// Tests a point to see if the it is contained in the scale.
        /// </summary>
        /// <param name="context">The context object that displays this instance.</param>
        /// <param name="bounds">The bounds of the control</param>
        /// <param name="x">x coordinate of the test point.</param>
        /// <param name="y">y coordinate of the test point.</param>
        public abstract RadialNumericPointerHitTestInfo HitTest(
            IRadialNumericPointer context,
            Rectangle bounds,
            int x,
            int y);

        /// <summary>
        /// Draws the dial.
        /// </summary>
        /// <param name="context">The context object that displays this instance.</param>
        /// <param name="args">The arguments to use to draw the dial.</param>
        public abstract void DrawDial(
            IRadialNumericPointer context,
            RadialNumericPointerStyleDrawArgs args);

        /// <summary>
        /// Initializes a new instance of the <see cref="RadialNumericPointerStyle"/> class.
        /// </summary>
        protected RadialNumericPointerStyle()
        {
        }

        /// <summary>
        /// Returns the spindle center point.
        /// </summary>
        /// <param name="context">the numeric pointer.</param>
        /// <param name="graphics">the graphics object.</param>
        /// <param name="bounds">the bounds.</param>
        /// <remarks>
        /// This method is only used by RadialNumericPointerStyle.
        /// </remarks>
        public virtual PointF GetSpindlePoint(IRadialNumericPointer context, Graphics graphics, Rectangle bounds)
        {
            // Arguments are validated before the manager lookup, so a bad context or graphics is
            // rejected before any geometry is computed.
            ValidateArgs(context, graphics);
            // Returns PointF.Empty when the context supplies no RadialNumericPointerManager.
            return RadialNumericPointerStyle.GetSpindlePointInternal(context, bounds);
        }

        /// <summary>
        /// Returns the scale radius.
        /// </summary>
        /// <param name="context">the numeric pointer.</param>
        /// <param name="graphics">the graphics object.</param>
        /// <param name="bounds">the bounds.</param>
        /// <remarks>
        /// This method is only used by RadialNumericPointerStyle.
        /// </remarks>
        public virtual float GetScaleRadius(IRadialNumericPointer context, Graphics graphics, Rectangle bounds)
        {
            ValidateArgs(context, graphics);
            // Returns NaN when there is no manager; GetValidScaleRadius turns that NaN into an
            // exception.
            return GetScaleRadiusInternal(context, bounds);
        }

        /// <summary>
        /// Calls GetScaleRadius on the context's current style rather than on this instance, so
        /// subclass overrides apply. The result must pass two checks: MathInternal.IsSpecialValue
        /// must be false, which rejects the NaN returned without a manager, and the radius must be
        /// greater than zero, so a radius of 0 throws.
        /// </summary>
        internal static float GetValidScaleRadius(IRadialNumericPointer context, Graphics graphics, Rectangle bounds)
        {
            // Throws InvalidCast when the context's style is not a RadialNumericPointerStyle.
            RadialNumericPointerStyle style = RadialNumericPointerStyle.ToRadialNumericPointerStyle(context.GetStyle());
            float radius = style.GetScaleRadius(context, graphics, bounds);
            if (MathInternal.IsSpecialValue(radius))
            {
                throw ExceptionBuilder.RadiusDoesNotSupportSpecialValues();
            }
            if (radius <= 0)
            {
                throw ExceptionBuilder.RadiusLessThanOrEqualToZero("radius");
            }
            return radius;
        }
        /// <summary>
        /// Returns the dial radius.
        /// </summary>
        /// <param name="context">the numeric pointer.</param>
        /// <param name="graphics">the graphics object.</param>
        /// <param name="bounds">the bounds.</param>
        /// <remarks>
        /// This method is only used by RadialNumericPointerStyle.
        /// </remarks>
        public virtual float GetDialRadius(IRadialNumericPointer context, Graphics graphics, Rectangle bounds)
        {
            ValidateArgs(context, graphics);
            // Uses the same scale-radius lookup as GetScaleRadius, so the dial radius equals the
            // scale radius unless a subclass overrides this method.
            return GetScaleRadiusInternal(context, bounds);
        }
        /// <summary>
        /// Asks the manager for the radius that accounts for the pointer length mode; the needle
        /// drawing code uses this value as the pointer length.
        /// </summary>
        internal virtual float GetDialRadiusWithPointerLengthMode(IRadialNumericPointer context, Graphics graphics, Rectangle bounds)
        {
            ValidateArgs(context, graphics);
            // Returns NaN when there is no manager.
            return GetScaleRadiusInternalWithPointerLengthMode(context, bounds);
        }
        /// <summary>
        /// Applies the same special-value and positive checks as GetValidScaleRadius to the style's
        /// GetDialRadius, naming "DialRadius" in the error.
        /// </summary>
        internal static float GetValidDialRadius(IRadialNumericPointer context, Graphics graphics, Rectangle bounds)
        {
            RadialNumericPointerStyle style = RadialNumericPointerStyle.ToRadialNumericPointerStyle(context.GetStyle());
            float radius = style.GetDialRadius(context, graphics, bounds);
            if (MathInternal.IsSpecialValue(radius))
            {
                throw ExceptionBuilder.RadiusDoesNotSupportSpecialValues();
            }
            if (radius <= 0)
            {
                throw ExceptionBuilder.RadiusLessThanOrEqualToZero("DialRadius");
            }
            return radius;
        }
        /// <summary>
        /// Validated form of the pointer-length-mode radius, used by DrawThickNeedle and
        /// DrawThinNeedle, so a missing manager makes needle drawing throw.
        /// </summary>
        internal static float GetValidDialRadiusWithPointerLengthMode(IRadialNumericPointer context, Graphics graphics, Rectangle bounds)
        {
            RadialNumericPointerStyle style = RadialNumericPointerStyle.ToRadialNumericPointerStyle(context.GetStyle());
            float radius = style.GetDialRadiusWithPointerLengthMode(context, graphics, bounds);
            if (MathInternal.IsSpecialValue(radius))
            {
                throw ExceptionBuilder.RadiusDoesNotSupportSpecialValues();
            }
            if (radius <= 0)
            {
                throw ExceptionBuilder.RadiusLessThanOrEqualToZero("DialRadius");
            }
            return radius;
        }
        /// <summary>
        /// Returns the dial border radius.
        /// </summary>
        /// <param name="context">the numeric pointer.</param>
        /// <param name="graphics">the graphics object.</param>
        /// <param name="bounds">the bounds.</param>
        /// <remarks>
        /// This method is only used by RadialNumericPointerStyle.
        /// </remarks>
        public virtual float GetDialBorderRadius(IRadialNumericPointer context, Graphics graphics, Rectangle bounds)
        {
            ValidateArgs(context, graphics);
            // Uses the scale-radius lookup as well, so by default the border, dial and scale radii
            // are all the same value.
            return GetScaleRadiusInternal(context, bounds);
        }

        /// <summary>
        /// Validates the style's GetDialBorderRadius the same way and names "BorderRadius" in the
        /// error.
        /// </summary>
        internal static float GetValidDialBorderRadius(IRadialNumericPointer context, Graphics graphics, Rectangle bounds)
        {
            RadialNumericPointerStyle style = RadialNumericPointerStyle.ToRadialNumericPointerStyle(context.GetStyle());
            float radius = style.GetDialBorderRadius(context, graphics, bounds);
            if (MathInternal.IsSpecialValue(radius))
            {
                throw ExceptionBuilder.RadiusDoesNotSupportSpecialValues();
            }
            if (radius <= 0)
            {
                throw ExceptionBuilder.RadiusLessThanOrEqualToZero("BorderRadius");
            }
            return radius;
        }

        /// <summary>
        /// Draws a slider using the specified context, graphics, and bounds.
        /// </summary>
        /// <param name="context">The context object that displays this instance.</param>
        /// <param name="args">The arguments to use to draw the slider.</param>
        /// <param name="value">The value of the numeric pointer.</param>
        public override void Draw(INumericPointer context, NumericPointerStyleDrawArgs args, double value)
        {
            // The value returned by ValidateArgs is the one drawn, not the raw argument.
            value = ValidateArgs(context, args, value);

            Graphics graphics = args.Graphics;
            Rectangle bounds = args.Bounds;
            // Casting up front makes a non-radial context fail with InvalidCast before anything is
            // painted.
            IRadialNumericPointer radial = ToIRadialNumericPointer(context);
            // The style comes from the context rather than this instance, so the dial, scale and
            // pointer are drawn by whatever style the context currently holds.
            RadialNumericPointerStyle style = RadialNumericPointerStyle.ToRadialNumericPointerStyle(context.GetStyle());

            // Every drawing step runs inside the clip scope created for bounds, and that scope is
            // disposed when the using block ends.
            using (GraphicsScope.CreateClipScope(graphics,bounds))
            {
                // SmoothingMode is only switched on here; when AntiAliased is false, the graphics
                // keeps whatever mode it already had.
                if (context.AntiAliased)
                {
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                }
                // The dial is painted first so that range fills, scale and pointer appear on top
                // of it.
                style.DrawDial(radial, new RadialNumericPointerStyleDrawArgs(graphics, bounds));
                // Range fills are drawn in collection order, so a later fill covers an earlier one
                // where they overlap.
                foreach (ScaleRangeFill fill in context.RangeFills)
                {
                    DrawScaleRangeFill(context, args, fill);
                }
                if (context.ScaleVisible)
                {
                    style.DrawScale(context, args);
                }
                // The pointer is drawn last and regardless of ScaleVisible, so it is never hidden
                // by the scale.
                style.DrawPointer(context, args, value);
            }
        }

        /// <summary>
        /// Draws the specified range fill on the graphics using the specfied context.
        /// </summary>
        /// <param name="context">The context object that displays this slide.</param>
        /// <param name="args">The arguments to use to draw the range fill.</param>
        /// <param name="rangeFill">The range fill to draw..</param>
        public override void DrawScaleRangeFill(INumericPointer context, NumericPointerStyleDrawArgs args, ScaleRangeFill rangeFill)
        {
            ValidateArgs(context, args);
            
            // A null range fill throws, whereas a missing manager below just draws nothing.
            if (rangeFill == null)
                throw ExceptionBuilderBase.ArgumentNull("rangeFill");

            RadialNumericPointerManager service = context.GetService(typeof(RadialNumericPointerManager)) as RadialNumericPointerManager;
            if (service == null)
                return;

            IRadialNumericPointer radial = RadialNumericPointerStyle.ToIRadialNumericPointer(context);
            // Calls the virtual GetSpindlePoint, so an override moves the range fill centre too,
            // but the radius comes from the manager's cache.
            PointF spindlePoint = this.GetSpindlePoint(radial, args.Graphics, args.Bounds);

            // Scale radius from the manager
            float radius = service.GetCachedScaleRadius(context.GetStyle(), args.Bounds);
            // The fill args carry the spindle point, cached radius, scale arc and this style, and
            // rangeFill.DrawRadial does the actual painting.
            RadialNumericPointerRangeFillDrawArgs fillArgs = new RadialNumericPointerRangeFillDrawArgs(args.Graphics, args.Bounds, rangeFill, radial, spindlePoint, radius, radial.ScaleArc, this);
            rangeFill.DrawRadial(fillArgs);
        }

        #region Static methods
        /// <summary>
        /// Moves both ends of a pointer line by fixed distances along it; callers pass
        /// -pointerLength as the start offset. A zero-length pointer is returned unchanged, because
        /// its equal endpoints give no direction to offset along.
        /// </summary>
        internal static void OffsetPointer(PointF pointerStart, PointF pointerEnd, float startOffset, float endOffset, out PointF newPointerStart, out PointF newPointerEnd)
        {
            if (pointerStart == pointerEnd)
            {
                // Pointer start = Pointer end, just exit.
                newPointerStart = pointerStart;
                newPointerEnd = pointerEnd;
                return;
            }

            DrawUtility.OffsetLine(pointerStart, pointerEnd, startOffset, endOffset, out newPointerStart, out newPointerEnd);
        }
        /// <summary>
        /// Same as OffsetPointer, but the offsets are ratios handed to
        /// DrawUtility.OffsetLineByRatio; equal endpoints are again returned unchanged.
        /// </summary>
        internal static void OffsetPointerByRatio(PointF pointerStart, PointF pointerEnd, float startOffsetRatio, float endOffsetRatio, out PointF newPointerStart, out PointF newPointerEnd)
        {
            if (pointerStart == pointerEnd)
            {
                // Pointer start = Pointer end, just exit.
                newPointerStart = pointerStart;
                newPointerEnd = pointerEnd;
                return;
            }

            DrawUtility.OffsetLineByRatio(pointerStart, pointerEnd, startOffsetRatio, endOffsetRatio, out newPointerStart, out newPointerEnd);
        }
        /// <summary>
        /// Falls back to PointF.Empty, which is (0,0), when the context supplies no manager.
        /// </summary>
        internal static PointF GetSpindlePointInternal(IRadialNumericPointer context, Rectangle bounds)
        {
            RadialNumericPointerManager manager = context.GetService(typeof(RadialNumericPointerManager)) as RadialNumericPointerManager;
            PointF spindlePoint = PointF.Empty;
            if (manager != null)
            {
                spindlePoint = manager.GetRecommendedSpindlePoint(context.GetStyle(), bounds);
            }
            return spindlePoint;
        }
        internal static float GetScaleRadiusInternal(IRadialNumericPointer context, Rectangle bounds)
        {
            RadialNumericPointerManager manager = context.GetService(typeof(RadialNumericPointerManager)) as RadialNumericPointerManager;
            if (manager != null)
            {
                return manager.GetRecommendedScaleRadius(context.GetStyle(), bounds);
            }
            return float.NaN;
        }
        /// <summary>
        /// Pointer-length-mode counterpart of GetScaleRadiusInternal, with the same NaN fallback.
        /// </summary>
        internal static float GetScaleRadiusInternalWithPointerLengthMode(IRadialNumericPointer context, Rectangle bounds)
        {
            RadialNumericPointerManager manager = context.GetService(typeof(RadialNumericPointerManager)) as RadialNumericPointerManager;
            if (manager != null)
            {
                return manager.GetRecommendedScaleRadiusWithPointerLengthMode(context.GetStyle(), bounds);
            }
            return float.NaN;
        }
        /// <summary>
        /// Delegates to the manager with an explicit spindle point and location, returning NaN
        /// without a manager.
        /// </summary>
        internal static float GetRadiusFromSpindlePoint(IRadialNumericPointer context, Rectangle bounds, PointF spindlePoint, SpindlePointLocation location)
        {
            RadialNumericPointerManager manager = context.GetService(typeof(RadialNumericPointerManager)) as RadialNumericPointerManager;
            if (manager != null)
            {
                return manager.GetRadiusFromSpindlePoint(bounds, spindlePoint, location);
            }
            return float.NaN;
        }
        /// <summary>
        /// Defaults to SpindlePointLocation.Middle when there is no manager.
        /// </summary>
        internal static SpindlePointLocation GetSpindlePointLocation(IRadialNumericPointer context)
        {
            RadialNumericPointerManager manager = context.GetService(typeof(RadialNumericPointerManager)) as RadialNumericPointerManager;
            if (manager != null)
            {
                return manager.GetSpindlePointLocation();
            }
            return SpindlePointLocation.Middle;
        }
        /// <summary>
        /// Hit tests use the manager's cached spindle point rather than the recommended one that
        /// drawing requests, and fall back to PointF.Empty.
        /// </summary>
        internal static PointF GetHitTestSpindlePoint(IRadialNumericPointer context, Rectangle bounds)
        {
            PointF p = PointF.Empty;
            RadialNumericPointerManager manager = context.GetService(typeof(RadialNumericPointerManager)) as RadialNumericPointerManager;
            if (manager != null)
            {
                p = manager.GetCachedSpindlePoint(context.GetStyle(), bounds);
            }
            return p;
        }
        /// <summary>
        /// Cached scale radius for hit testing, or 0 without a manager.
        /// </summary>
        private static float GetHitTestScaleRadius(IRadialNumericPointer context, Rectangle bounds)
        {
            float r = 0;
            RadialNumericPointerManager manager = context.GetService(typeof(RadialNumericPointerManager)) as RadialNumericPointerManager;
            if (manager != null)
            {
                r = manager.GetCachedScaleRadius(context.GetStyle(), bounds);
            }
            return r;
        }
        /// <summary>
        /// Cached dial radius for hit testing, or 0 without a manager.
        /// </summary>
        internal static float GetHitTestDialRadius(IRadialNumericPointer context, Rectangle bounds)
        {
            float r = 0;
            RadialNumericPointerManager manager = context.GetService(typeof(RadialNumericPointerManager)) as RadialNumericPointerManager;
            if (manager != null)
            {
                r = manager.GetCachedDialRadius(context.GetStyle(), bounds);
            }
            return r;
        }
        /// <summary>
        /// Cached pointer length for hit testing, or 0 without a manager; unlike drawing, it is not
        /// validated, so a 0 length yields a degenerate needle instead of an exception.
        /// </summary>
        internal static float GetHitTestPointerLength(IRadialNumericPointer context, Rectangle bounds)
        {
            float pointerLength = 0;
            RadialNumericPointerManager manager = context.GetService(typeof(RadialNumericPointerManager)) as RadialNumericPointerManager;
            if (manager != null)
            {
                pointerLength = manager.GetCachedPointerLength(context.GetStyle(), bounds);
            }
            return pointerLength;
        }

        #region ThickNeedle
        /// <summary>
        /// The length comes from the validated pointer-length-mode radius, so an invalid radius
        /// throws here. The triangle is filled with PointerColor and outlined with that colour's
        /// complement from GetComplimentColor.
        /// </summary>
        internal static void DrawThickNeedle(INumericPointer context, Graphics graphics, Rectangle bounds, double value)
        {
            HSLColor needleColor = new HSLColor(context.PointerColor);
            float pointerLength = RadialNumericPointerStyle.GetValidDialRadiusWithPointerLengthMode(ToIRadialNumericPointer(context), graphics, bounds);

            using (GraphicsPath pointerPath = CreateThickPointerPath(context, bounds, value, pointerLength))
            using (SolidBrush b = new SolidBrush(context.PointerColor))
            using (Pen p = new Pen(needleColor.GetComplimentColor(ReduceLuminance)))
            {
                graphics.FillPath(b, pointerPath);
                graphics.DrawPath(p, pointerPath);
            }
        }
        /// <summary>
        /// Builds the thick needle as a triangle whose base lies across the mapped start point and
        /// whose tip is the start point moved by -pointerLength along the mapped line.
        /// </summary>
        private static GraphicsPath CreateThickPointerPath(INumericPointer context, Rectangle bounds, double value, float pointerLength)
        {
            PointF pointerEndScale, pointerStartScale, pointerEnd, pointerStart;

            // The context's style maps the value to a start and end point of the pointer line.
            MapContextValue(context, bounds, value, out pointerStart, out pointerEnd);

            // The first out parameter receives the offset start point, here stored in
            // pointerEndScale, and the second receives the end, which is offset by 0.
            OffsetPointer(pointerStart, pointerEnd, -pointerLength, ThickNeedlePositionFactor, out pointerEndScale, out pointerStartScale);

            // The offset start point becomes the needle tip.
            pointerEnd = pointerEndScale;

            // Widening at position 0 overwrites pointerEndScale and pointerStartScale with the two
            // base corners beside pointerStart.
            MathInternal.GetCoordinatesForWidenedLine(pointerStart, pointerEnd, ThickNeedlePositionFactor, out pointerEndScale, out pointerStartScale);

            GraphicsPath pointerPath = new GraphicsPath();
            // The polygon is the two base corners plus the tip, in that order.
            pointerPath.AddPolygon(new PointF[] { pointerEndScale, pointerStartScale, pointerEnd });

            return pointerPath;
        }
        /// <summary>
        /// A point outside the triangle is checked again against the thin needle shape, so either
        /// outline counts as a hit.
        /// </summary>
        internal static bool HitTestThickNeedle(IRadialNumericPointer context, Rectangle bounds, int x, int y)
        {
            bool result = false;

            float pointerLength = RadialNumericPointerStyle.GetHitTestPointerLength(context, bounds);

            // Hit testing rebuilds the needle from context.Value, not from any value passed to the
            // draw call.
            using (GraphicsPath pointerPath = CreateThickPointerPath(context, bounds, context.Value, pointerLength))
            {
                if (pointerPath.IsVisible(x, y))
                {
                    result = true;
                }
                else
                {
                    result = HitTestThinNeedle(context, bounds, x, y);
                }
            }
            return result;
        }
        #endregion

        #region ThinNeedle
        /// <summary>
        /// Same length source and validation as DrawThickNeedle, but the path is the thin needle
        /// shape.
        /// </summary>
        internal static void DrawThinNeedle(INumericPointer context, Graphics graphics, Rectangle bounds, double value)
        {
            float pointerLength = RadialNumericPointerStyle.GetValidDialRadiusWithPointerLengthMode(ToIRadialNumericPointer(context), graphics, bounds);
            using (GraphicsPath pointerPath = CreateThinPointerPath(context, bounds, value, pointerLength))
            {
                DrawThinNeedle(pointerPath, graphics, context.PointerColor);
            }
        }
        /// <summary>
        /// Draws a thin needle between two given points, skipping value mapping and length lookup.
        /// </summary>
        internal static void DrawThinNeedle(INumericPointer context, Graphics graphics, PointF pt1, PointF pt2)
        {
            using (GraphicsPath pointerPath = CreateThinPointerPath(pt1, pt2))
            {
                DrawThinNeedle(pointerPath, graphics, context.PointerColor);
            }
        }
        /// <summary>
        /// Fill and outline both use the pointer colour, so the pen stroke just thickens the shape
        /// by its width.
        /// </summary>
        private static void DrawThinNeedle(GraphicsPath pointerPath, Graphics graphics, Color pointerColor)
        {
            using (SolidBrush b = new SolidBrush(pointerColor))
            using (Pen p = new Pen(pointerColor))
            {
                graphics.FillPath(b, pointerPath);
                graphics.DrawPath(p, pointerPath);
            }
        }
        /// <summary>
        /// The thin needle runs from the mapped start point to that point offset by -pointerLength;
        /// the offset end point returned by OffsetPointer is not used.
        /// </summary>
        private static GraphicsPath CreateThinPointerPath(INumericPointer context, Rectangle bounds, double value, float pointerLength)
        {
            PointF pointerStart, pointerEnd;
            MapContextValue(context, bounds, value, out pointerStart, out pointerEnd);

            PointF newPointerStart, newPointerEnd;
            OffsetPointer(pointerStart, pointerEnd, -pointerLength, ThinNeedlePositionFactor, out newPointerStart, out newPointerEnd);

            return CreateThinPointerPath(pointerStart, newPointerStart);
        }
        /// <summary>
        /// Two widenings of the same line with side width ThinNeedleSideWidth supply the points:
        /// position 0 gives the base pair and position 0.8 gives the indicator pair. The five-point
        /// polygon goes from the far point to one indicator point, both base points, then the other
        /// indicator point.
        /// </summary>
        private static GraphicsPath CreateThinPointerPath(PointF pointerStarting, PointF pointerEnding)
        {
            PointF pointerEndScale, pointerStartScale;

            MathInternal.GetCoordinatesForWidenedLine(pointerStarting, pointerEnding, ThinNeedlePositionFactor, ThinNeedleSideWidth, out pointerEndScale, out pointerStartScale);

            PointF pointerIndicator, lineEndPoint;

            MathInternal.GetCoordinatesForWidenedLine(pointerStarting, pointerEnding, ThinNeedlePointRatio, ThinNeedleSideWidth, out pointerIndicator, out lineEndPoint);

            GraphicsPath pointerPath = new GraphicsPath();
            pointerPath.AddPolygon(new PointF[] { pointerEnding, pointerIndicator, pointerEndScale, pointerStartScale, lineEndPoint });
            return pointerPath;
        }

        /// <summary>
        /// Tests a point to see if the it is contained in the Thin needle.
        /// </summary>
        internal static bool HitTestThinNeedle(IRadialNumericPointer context, Rectangle bounds, int x, int y)
        {
            PointF pointerStart, pointerEnd, newPointerStart, newPointerEnd;
            // Pointer length and value come from the cache and context.Value, matching the thick
            // needle hit test.
            float pointerLength = RadialNumericPointerStyle.GetHitTestPointerLength(context, bounds);

            MapContextValue(context, bounds, context.Value, out pointerStart, out pointerEnd);

            OffsetPointer(pointerStart, pointerEnd, -pointerLength, ThinNeedlePositionFactor, out newPointerStart, out newPointerEnd);

            return HitTestThinNeedle(pointerStart, newPointerStart, x, y);
        }
        /// <summary>
        /// A point counts as a hit if it lies inside the thin needle polygon or inside the straight
        /// line between the two points after GraphicsInternal.WidenPath, which gives a margin
        /// around the narrow shape.
        /// </summary>
        internal static bool HitTestThinNeedle(PointF pt1, PointF pt2, int x, int y)
        {
            bool result = false;

            using (GraphicsPath pointerPath = CreateThinPointerPath(pt1, pt2))
            using (GraphicsPath linePath = new GraphicsPath())
            {
                linePath.AddLine(pt1, pt2);
                GraphicsInternal.WidenPath(linePath);

                if (pointerPath.IsVisible(x, y) || linePath.IsVisible(x, y))
                {
                    result = true;
                }
            }

            return result;
        }
        #endregion

        #region Spindle
        /// <summary>
        /// The spindle is centred on the mapped start point for the current value, with radius
        /// SpindleRadiusFactor times the validated scale radius, so a missing manager throws here.
        /// Draw3DCircle receives the ellipse path, the colour and the rectangle's top-left corner.
        /// </summary>
        internal static void DrawSpindleInternal(IRadialNumericPointer radial, Graphics graphics, Rectangle bounds, Color spindleColor)
        {
            PointF startingPoint, endingPoint;
            MapContextValue(radial, bounds, radial.Value, out startingPoint, out endingPoint);
            float radius = RadialNumericPointerStyle.GetValidScaleRadius(radial, graphics, bounds);
            RectangleF spindleRect = CreateSpindleRect(radius, startingPoint);

            using (GraphicsPath spindlePath = CreateSpindlePath(spindleRect))
            {
                PointF point = spindleRect.Location;
                GraphicsInternal.Draw3DCircle(graphics, spindlePath, spindleColor, point);
            }
        }
        private static GraphicsPath CreateSpindlePath(RectangleF spindleRect)
        {
            GraphicsPath spindlePath = new GraphicsPath();
            spindlePath.AddEllipse(spindleRect);
            return spindlePath;
        }
        /// <summary>
        /// For radius 80, the spindle radius is 0.15 × 80 = 12 around spindleCenterPoint.
        /// </summary>
        internal static RectangleF CreateSpindleRect(float radius, PointF spindleCenterPoint)
        {
            float spindleRadius = SpindleRadiusFactor * radius;
            return MathInternal.GetBoundingRectangle(spindleCenterPoint, spindleRadius);
        }
        /// <summary>
        /// When the spindle is hidden, returns false without computing any geometry.
        /// </summary>
        internal static bool HitTestSpindle(IRadialNumericPointer context, Rectangle bounds, int x, int y, bool spindleVisible)
        {
            bool result = false;
            if (spindleVisible)
            {
                PointF startingPoint;
                // Here the radius is the length of the mapped pointer line for the current value,
                // not the scale radius used when drawing the spindle.
                float radius = CalculateCurrentValueRadiusAndCenter(context, bounds, out startingPoint);
                RectangleF spindleRect = RadialNumericPointerStyle.CreateSpindleRect(radius, startingPoint);
                using (GraphicsPath spindlePath = CreateSpindlePath(spindleRect))
                {
                    if (spindlePath.IsVisible(x, y))
                    {
                        result = true;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Maps context.Value and returns the distance from start to end, passing the start point
        /// out as the spindle centre.
        /// </summary>
        private static float CalculateCurrentValueRadiusAndCenter(IRadialNumericPointer context, Rectangle bounds, out PointF startingPoint)
        {
            PointF endingPoint;
            MapContextValue(context, bounds, context.Value, out startingPoint, out endingPoint);
            return (float)MathInternal.CalculateDistance(startingPoint, endingPoint);
        }
        #endregion

        /// <summary>
        /// Throws InvalidCast instead of returning null when the context is not radial.
        /// </summary>
        internal static IRadialNumericPointer ToIRadialNumericPointer(INumericPointer context)
        {
            IRadialNumericPointer radial = context as IRadialNumericPointer;
            if (radial == null)
            {
                throw ExceptionBuilderBase.InvalidCast("context", typeof(INumericPointer), typeof(IRadialNumericPointer));
            }
            return radial;
        }
        /// <summary>
        /// Returns true only when a manager exists and the point is on a min or max label, inside
        /// the scale band (ScaleArea) or in the band's remaining arc (OuterScaleArea). The band
        /// lies between the adjusted radius and that radius plus the scale thickness including the
        /// baseline, centred on the cached spindle point.
        /// </summary>
        internal bool HitTestTotalScaleArea(IRadialNumericPointer context, Rectangle bounds, int x, int y, ref RadialNumericPointerHitTestInfo hitTestInfo)
        {
            RadialNumericPointerManager manager = context.GetService(typeof(RadialNumericPointerManager)) as RadialNumericPointerManager;
            float r = RadialNumericPointerStyle.GetHitTestScaleRadius(context, bounds);
            PointF p = RadialNumericPointerStyle.GetHitTestSpindlePoint(context, bounds);
            if (manager != null)
            {
                RectangleF rectOuterScaleArea;
                // Check whether or not the mouse position is on the Min or Max label.
                if (NumericPointerStyle.IsMinOrMaxLabel(manager, x, y))
                {
                    // A label hit returns true without changing hitTestInfo.
                    return true;
                }
                // Without the manager branch, radius and spindle point default to 0 and
                // PointF.Empty, and the method returns false below.
                r = GetAdjustedRadius(manager, r);
                float outerRadius, innerRadius;
                float scaleThickness = manager.GetScaleThicknessWithBaseLine();

                // calculate the radius to use for the check,
                // the outer radius.
                CalculateInnerAndOuterRadius(r, scaleThickness, out innerRadius, out outerRadius);
                
                // rectOuterScaleArea bounds the circle of innerRadius, while outerRectScaleArea
                // bounds the circle of outerRadius.
                rectOuterScaleArea = MathInternal.GetBoundingRectangle(p, innerRadius);
                RectangleF outerRectScaleArea = MathInternal.GetBoundingRectangle(p, outerRadius);
                // Angles are negated before reaching GraphicsPath.AddArc, whose angles run
                // clockwise.
                float startAngle = -context.ScaleArc.StartAngle;
                float sweepAngle = -context.ScaleArc.SweepAngle;
                // The inner-circle arc of each path takes its angles from
                // context.ScaleArc.Invert().
                Arc invertedScaleArc = context.ScaleArc.Invert();
                float startAngleTotalArea = -invertedScaleArc.StartAngle;
                float sweepAngleTotalArea = -invertedScaleArc.SweepAngle;
                
                // first checks in the scale area.
                using (GraphicsPath pathOuter = new GraphicsPath())
                {
                    using (GraphicsPath pathInner = new GraphicsPath())
                    {
                        pathOuter.AddArc(outerRectScaleArea, startAngle, sweepAngle);
                        pathOuter.AddArc(rectOuterScaleArea, startAngleTotalArea, sweepAngleTotalArea);
                        // The complementary sweep covers the part of the circle outside the scale
                        // arc, making pathInner the rest of the ring.
                        float complimentSweepAngle = MathInternal.GetComplimentSweepAngle(sweepAngle);
                        float complimentSweepAngleTotalArea = -complimentSweepAngle;
                        pathInner.AddArc(outerRectScaleArea, startAngle, complimentSweepAngle);
                        pathInner.AddArc(rectOuterScaleArea, startAngleTotalArea, complimentSweepAngleTotalArea);
                        // The scale band is tested first, so a point inside both paths reports
                        // ScaleArea.
                        if (pathOuter.IsVisible(x, y))
                        {
                            hitTestInfo = RadialNumericPointerHitTestInfo.ScaleArea;
                            return true;
                        }
                        else if (pathInner.IsVisible(x, y))
                        {
                            hitTestInfo = RadialNumericPointerHitTestInfo.OuterScaleArea;
                            return true;
                        }
                        return false;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Subtracts the baseline width only when the baseline is visible, then clamps to at least
        /// 1. For example, radius 50 with width 2 gives 48, and radius 1.5 with width 2 gives -0.5,
        /// which is clamped to 1.
        /// </summary>
        internal virtual float GetAdjustedRadius(RadialNumericPointerManager service, float radius)
        {
            var baseLineWidth = service.ScaleBaseLineVisible ? service.BaseLineWidthInternal : 0;
            radius -= baseLineWidth;
            if (radius < 1)
            {
                radius = 1;
            }
            return radius;
        }
        /// <summary>
        /// The inner edge is the radius itself and the outer edge adds the thickness, so 48 with
        /// thickness 10 gives 48 and 58; subclasses can override this split.
        /// </summary>
        internal virtual void CalculateInnerAndOuterRadius(float radius, float scaleThickness, out float innerRadius, out float outerRadius)
        {
            innerRadius = radius;
            outerRadius = radius + scaleThickness;
        }
        /// <summary>
        /// Tests the whole dial disc by passing a 0 start angle and a 360 sweep.
        /// </summary>
        internal static bool HitTestDialArea(IRadialNumericPointer context, Rectangle bounds, int x, int y)
        {
            return RadialNumericPointerStyle.HitTestDialArea(context, bounds, 0, 360, x, y);
        }
        /// <summary>
        /// Builds a pie on the cached dial radius around the cached spindle point and negates the
        /// angles for GDI+. Without a manager, both radius and centre are zero, giving an empty
        /// pie.
        /// </summary>
        internal static bool HitTestDialArea(IRadialNumericPointer context, Rectangle bounds, float startAngle, float sweepAngle, int x, int y)
        {
            // The EllipseRect
            PointF p = RadialNumericPointerStyle.GetHitTestSpindlePoint(context, bounds);
            float r = RadialNumericPointerStyle.GetHitTestDialRadius(context, bounds);
            RectangleF ellipseScaleRect = MathInternal.GetBoundingRectangle(p, r);
            using (GraphicsPath path = new GraphicsPath())
            {
                // Rectangle.Round snaps the pie bounds to whole pixels, so hits near the rim can
                // differ by up to half a pixel from the float circle.
                path.AddPie(Rectangle.Round(ellipseScaleRect), -startAngle, -sweepAngle);
                return path.IsVisible(x, y);
            }
        }
        /// <summary>
        /// Throws InvalidCast when the style is not a RadialNumericPointerStyle, which makes every
        /// static helper depend on the context holding a radial style.
        /// </summary>
        internal static RadialNumericPointerStyle ToRadialNumericPointerStyle(NumericPointerStyle style)
        {
            RadialNumericPointerStyle radial = style as RadialNumericPointerStyle;
            if (radial == null)
            {
                throw ExceptionBuilderBase.InvalidCast("style", typeof(NumericPointerStyle), typeof(RadialNumericPointerStyle));
            }
            return radial;
        }
        /// <summary>
        /// Dispatches to MapValue on the context's current style rather than this instance, so
        /// drawing and hit testing share one value-to-line mapping.
        /// </summary>
        internal static void MapContextValue(INumericPointer context, Rectangle bounds, double value, out PointF pointerStart, out PointF pointerEnd)
        {
            RadialNumericPointerStyle style = RadialNumericPointerStyle.ToRadialNumericPointerStyle(context.GetStyle());
            style.MapValue(context, bounds, value, out pointerStart, out pointerEnd);
        }
        /// <summary>
        /// Calls the virtual GetSpindlePoint on the context's style, so overrides and argument
        /// validation apply.
        /// </summary>
        internal static PointF GetContextSpindlePoint(IRadialNumericPointer context, Graphics graphics, Rectangle bounds)
        {
            RadialNumericPointerStyle style = RadialNumericPointerStyle.ToRadialNumericPointerStyle(context.GetStyle());
            return style.GetSpindlePoint(context, graphics, bounds);
        }
        #endregion
    }
}
