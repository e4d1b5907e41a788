/*
 * Provides three slide-knob looks for a linear numeric pointer and handles both their painting and
 * their mouse hit testing. The abstract SlideStyle hands out one shared instance of each private
 * implementation. SlideBaseImpl holds the common pointer-rectangle math and a fixed hit-test
 * order, while the sunken style and the raised rounded-grip pair supply their own fill-area
 * bounds, fill drawing and pointer shapes. Each draw or hit-test call first checks its arguments
 * and casts the context to ISlide, then maps the value to pixel positions through
 * LinearNumericPointerStyle helpers and paints or tests with GDI+ rectangles and paths. The styles
 * keep only static and constant data, so one instance can serve any number of pointers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Reflection;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Specifies a style for a NumericPointer that has the appearance of a slide knob.
    /// </summary>
    /// <remarks>
    /// When the NumericPointer is placed opposite the scale, this style resembles a potentiometer. On the other hand, when attached to the scale, the style resembles an analog calculator.
    /// </remarks>
    [TypeConverter(typeof(NationalInstruments.UI.Converters.SlideStyleConverter))]
    [Editor("NationalInstruments.UI.Internal.Design.SlideStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
    [Serializable]
    public abstract class SlideStyle : LinearNumericPointerStyle
    {
        #region Fields
        /// <summary>
        /// Each style is created once, at type initialization, as a static singleton. The public
        /// properties return these same objects, so two pointers set to the same style hold the
        /// same reference.
        /// </summary>
        private static readonly SlideStyle SunkenWithGripStyle = new SunkenWithGripImpl();
        private static readonly SlideStyle RaisedWithRoundedGripStyle = new RaisedWithRoundedGripImpl();
        private static readonly SlideStyle RaisedWithRoundedGrip3DStyle = new RaisedWithRoundedGrip3DImpl();
        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="SlideStyle"/> class.
        /// </summary>
        protected SlideStyle()
        {
        }
        #endregion

        /// <summary>
        /// Gets the underlying type of the style.
        /// </summary>
        /// <value>
        /// The style's underlying type.
        /// </value>
        public sealed override Type UnderlyingType
        {
            // Sealed so that all three private implementations report SlideStyle as their type,
            // whichever concrete class is behind the instance.
            get
            {
                return typeof(SlideStyle);
            }
        }

        #region Element

        /// <summary>
        /// Gets the sunken with grip slide style.
        /// </summary>
        /// <value>
        /// A <see cref="SlideStyle"/> representing the sunken with grip slide style.
        /// </value>
        public static SlideStyle SunkenWithGrip
        {
            // Returns the shared instance from the static field rather than a new object, so
            // repeated reads give the same reference; the other two style properties work the same
            // way.
            get
            {
                return SunkenWithGripStyle;
            }
        }

        /// <summary>
        /// Gets the raised with rounded grip slide style.
        /// </summary>
        /// <value>
        /// A <see cref="SlideStyle"/> representing the raised with rounded grip slide style.
        /// </value>
        public static SlideStyle RaisedWithRoundedGrip
        {
            get
            {
                return RaisedWithRoundedGripStyle;
            }
        }

        /// <summary>
        /// Gets the raised with rounded grip 3D slide style.
        /// </summary>
        /// <value>
        /// A <see cref="SlideStyle"/> representing the raised with rounded grip 3D slide style.
        /// </value>
        public static SlideStyle RaisedWithRoundedGrip3D
        {
            get
            {
                return RaisedWithRoundedGrip3DStyle;
            }
        }
        #endregion

        /// <summary>
        /// Draw and hit-test members work through ISlide members such as Value and FillBaseValue,
        /// so they call this first. A context that is not an ISlide, including null, ends in the
        /// exception built by ExceptionBuilderBase instead of failing later on a null reference.
        /// </summary>
        private static ISlide CastToSlide(INumericPointer context)
        {
            ISlide slide = context as ISlide;
            if (slide == null)
            {
                throw ExceptionBuilderBase.InvalidCast("context", typeof(INumericPointer), typeof(ISlide));
            }
            return slide;
        }

        #region private class SlideBaseImpl
        /// <summary>
        /// Base for every concrete slide. It fixes the hit-test order and builds the pointer
        /// rectangle from a value, and it leaves to subclasses the pointer margin, the fill-area
        /// bounds, and the shape-specific pointer and fill tests.
        /// </summary>
        private abstract class SlideBaseImpl : SlideStyle
        {
            #region Construction
            protected SlideBaseImpl()
            {
            }
            #endregion

            /// <summary>
            /// Pixels reserved on one side of the track. CalculatePointerBounds uses half of it to
            /// extend both-sided pointers, and AdjustFillAreaBoundsForPointerMargin trims all of it
            /// from one edge of a one-sided fill area. The sunken style returns 0 and the rounded
            /// styles return 10.
            /// </summary>
            protected abstract int PointerMargin
            {
                get;
            }

            /// <summary>
            /// Gets a value indicating whether this style supports custom fill area and border bounds calculations <see cref="NumericPointerStyle.CalculateFillAreaBounds"/>
            /// and <see cref="NumericPointerStyle.CalculateBorderBounds"/> and whether the fillAreaBounds and borderBounds returned by the <see cref="GetReferenceArea"/> method are meaningful.
            /// </summary>
            public override bool SupportsCustomBounds
            {
                get
                {
                    return true;
                }
            }

            /// <summary>
            /// Returns the fill area in the coordinates that HitTest compares against the mouse
            /// point. Each subclass chooses between the context style's custom bounds and its own
            /// computation.
            /// </summary>
            protected abstract Rectangle CalculateSlideFillAreaBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds);

            /// <summary>
            /// Maps value to the segment that crosses the track at that value, turns the segment
            /// into a rectangle, then thickens it across the track by pointerThickness. Example for
            /// a Left slide with thickness 30: if value maps to from (10, 50) and to (40, 50), the
            /// rectangle is (10, 50)-(40, 50) with no height, and inflating by (0, 15) gives X 10,
            /// Y 35, width 30, height 30.
            /// </summary>
            protected RectangleF CalculatePointerBounds(ISlide slide, Rectangle bounds, double value, float pointerThickness)
            {
                PointF from;
                PointF to;

                LinearNumericPointerStyle.MapContextValue(slide, bounds, value, out from, out to);

                RectangleF retVal = Rectangle.Empty;
                float halfThickness = pointerThickness / (float)2.0;
                SizeF delta = SizeF.Empty;
                // For Left, Right and LeftRight the segment runs sideways, so the thickness goes
                // into the height. For Top, Bottom and TopBottom it runs up and down, so the
                // thickness goes into the width. The top and bottom cases use to as the first
                // corner, while the others use from.
                switch (slide.ScalePosition)
                {
                    // An unexpected position only trips Debug.Fail in debug builds. In release
                    // builds the rectangle and the inflation both stay empty, so the result is an
                    // empty rectangle.
                    default:
                        Debug.Fail("Should never be here - out of range.");
                        break;

                    case NumericScalePosition.LeftRight:
                        // With the scale on both sides, the pointer reaches PointerMargin / 2 past
                        // the right end, using integer division. A margin of 10 gives 5 extra
                        // pixels for the rounded styles, and a margin of 0 gives none for the
                        // sunken style.
                        retVal = RectangleF.FromLTRB(from.X, from.Y, to.X + PointerMargin / 2, to.Y);
                        delta = new SizeF(0, halfThickness);
                        break;

                    case NumericScalePosition.Right:
                        retVal = RectangleF.FromLTRB(from.X, from.Y, to.X, to.Y);
                        delta = new SizeF(0, halfThickness);
                        break;

                    case NumericScalePosition.Left:
                        retVal = RectangleF.FromLTRB(from.X, from.Y, to.X, to.Y);
                        delta = new SizeF(0, halfThickness);
                        break;

                    case NumericScalePosition.Top:
                        retVal = RectangleF.FromLTRB(to.X, to.Y, from.X, from.Y);
                        delta = new SizeF(halfThickness, 0);
                        break;

                    case NumericScalePosition.Bottom:
                        retVal = RectangleF.FromLTRB(to.X, to.Y, from.X, from.Y);
                        delta = new SizeF(halfThickness, 0);
                        break;

                    case NumericScalePosition.TopBottom:
                        // The same half-margin extension as the LeftRight case, applied upward
                        // past the top end.
                        retVal = RectangleF.FromLTRB(to.X, to.Y - PointerMargin / 2, from.X, from.Y);
                        delta = new SizeF(halfThickness, 0);
                        break;
                }

                // Inflate grows both sides by delta, so the total thickness equals
                // pointerThickness, for example 14 pixels for the rounded styles.
                retVal.Inflate(delta);

                return retVal;
            }
            /// <summary>
            /// Tests only the pointer shape at the slide's current Value. HitTest calls it after
            /// the scale test and before the fill tests.
            /// </summary>
            protected abstract bool HitTestPointer(ISlide slide, Rectangle bounds, int x, int y);

            /// <summary>
            /// Reports one region per point, tried in this order: scale or scale label, pointer,
            /// fill, fill background, and None when nothing matches. The first match wins, so a
            /// point on a pointer lying over the fill counts as Pointer, and a point in the filled
            /// part counts as Fill rather than FillBackground.
            /// </summary>
            public override LinearNumericPointerHitTestInfo HitTest(ILinearNumericPointer context, 
                Rectangle bounds, int x, int y)
            {
                NumericPointerStyle.ValidateArgs(context);
                LinearNumericPointerHitTestInfo retVal = LinearNumericPointerHitTestInfo.None;
                // The bounds are computed with a Graphics. When the context offers no
                // IGraphicsCreationService, the three rectangles stay empty, so the scale test
                // never matches and the fill tests run against an empty fill area.
                IGraphicsCreationService graphicsService = context.GetService(typeof (IGraphicsCreationService)) as IGraphicsCreationService;
                Rectangle fillAreaBounds = Rectangle.Empty;
                Rectangle scaleBounds = Rectangle.Empty;
                Rectangle scaleLabelBounds = Rectangle.Empty;
                if (graphicsService != null)
                {
                    // The Graphics exists only for the bound calculations and is disposed before
                    // any test against x and y.
                    using (Graphics graphics = graphicsService.CreateGraphics())
                    {
                        Rectangle scaleRefBounds = 
                            LinearNumericPointerStyle.GetContextScaleReferenceBounds(context, graphics, bounds);
                        fillAreaBounds = CalculateSlideFillAreaBounds(context, graphics, bounds);
                        LinearNumericPointerStyle.CalculateScaleBounds(context, graphics, bounds, scaleRefBounds, out scaleBounds, out scaleLabelBounds);
                    }
                }
                // A point on the scale or its labels never falls through to the pointer tests. It
                // yields ScaleArea only when a LinearNumericPointerManager is available and the
                // point is not on the minimum or maximum label; otherwise it yields None.
                if (scaleBounds.Contains(x, y) || scaleLabelBounds.Contains(x, y))
                {
                    LinearNumericPointerManager manager = context.GetService(typeof(LinearNumericPointerManager)) as LinearNumericPointerManager;
                    if (manager != null && NumericPointerStyle.IsMinOrMaxLabel(manager, x, y) == false)
                    {
                        retVal = LinearNumericPointerHitTestInfo.ScaleArea;
                    }
                }
                else
                {
                    // The cast, and its exception for a non-ISlide context, is reached only for
                    // points outside the scale and its labels.
                    ISlide slide = CastToSlide(context);
                    if (HitTestPointer(slide, bounds, x, y))
                    {
                        retVal = LinearNumericPointerHitTestInfo.Pointer;
                    }
                    else
                    {
                        RectangleF fillBackArea1;
                        RectangleF fillBackArea2;
                        RectangleF fillArea;
                        // fillAreaBounds is passed by ref because an override may replace it, as
                        // the sunken style does. The replaced value is what the fill and
                        // fill-background tests then receive.
                        CalculateFillAreas(slide, bounds, ref fillAreaBounds, out fillBackArea1, out fillBackArea2, out fillArea);
                        if (HitTestFill(context, slide.FillMode, fillAreaBounds, fillArea, x,y))
                        {
                            retVal = LinearNumericPointerHitTestInfo.Fill;
                        }
                        else
                        {
                            if (HitTestFillBackArea(context, fillAreaBounds, x,y))
                            {
                                retVal = LinearNumericPointerHitTestInfo.FillBackground;
                            }
                        }
                    }
                }
                return retVal;
            }

            /// <summary>
            /// Splits the fill area into the filled part and two background parts, based on the
            /// fill mode and the base value. This default passes no explicit value, while the
            /// sunken override passes slide.Value.
            /// </summary>
            protected virtual void CalculateFillAreas(ISlide slide, Rectangle bounds, ref Rectangle fillAreaBounds, out RectangleF fillBackArea1, out RectangleF fillBackArea2, out RectangleF fillArea)
            {
                LinearNumericPointerStyle.CalculateFillBackAreaAndFillArea(slide, bounds, 
                    fillAreaBounds, slide.FillMode, slide.FillBaseValue, out fillBackArea1, 
                    out fillBackArea2, out fillArea);
            }

            /// <summary>
            /// Trims PointerMargin from one edge and keeps the opposite edge in place: the right
            /// edge for Left, the left edge for Right, the bottom edge for Top and the top edge for
            /// Bottom. Both-sided positions come back unchanged, and an unlisted position gives
            /// Rectangle.Empty. Example with margin 10 on (0, 0, 50, 200): Left gives (0, 0, 40,
            /// 200) and Right gives (10, 0, 40, 200).
            /// </summary>
            protected Rectangle AdjustFillAreaBoundsForPointerMargin(Rectangle fillAreaBounds, NumericScalePosition position)
            {
                Rectangle adjustedBounds = Rectangle.Empty;
                switch (position)
                {
                    case NumericScalePosition.Left:
                        adjustedBounds = new Rectangle(fillAreaBounds.Location, new Size(fillAreaBounds.Width - PointerMargin, fillAreaBounds.Height));
                        break;

                    case NumericScalePosition.Right:
                        adjustedBounds = new Rectangle(fillAreaBounds.X + PointerMargin, fillAreaBounds.Y, fillAreaBounds.Width - PointerMargin, fillAreaBounds.Height);
                        break;

                    case NumericScalePosition.LeftRight:
                        adjustedBounds = fillAreaBounds;
                        break;

                    case NumericScalePosition.Top:
                        adjustedBounds = new Rectangle(fillAreaBounds.Location, new Size(fillAreaBounds.Width, fillAreaBounds.Height - PointerMargin));
                        break;

                    case NumericScalePosition.Bottom:
                        adjustedBounds = new Rectangle(fillAreaBounds.X, fillAreaBounds.Y + PointerMargin, fillAreaBounds.Width, fillAreaBounds.Height - PointerMargin);
                        break;

                    case NumericScalePosition.TopBottom:
                        adjustedBounds = fillAreaBounds;
                        break;
                }
                return adjustedBounds;
            }

            /// <summary>
            /// Both tests receive the fill area as CalculateFillAreas left it, and fillBounds is
            /// the filled part from that same call.
            /// </summary>
            protected abstract bool HitTestFill(ILinearNumericPointer context, NumericFillMode fillMode, Rectangle fillAreaBounds, RectangleF fillBounds, int x, int y);
            protected abstract bool HitTestFillBackArea(ILinearNumericPointer context, Rectangle fillAreaBounds, int x, int y);
        }
        /// <summary>
        /// Sunken track with a rectangular, gradient-filled pointer that carries a two-line grip
        /// and a drop shadow. The track has a sunken border and a thin sunken bar along its middle,
        /// running between the two range ends.
        /// </summary>
        private class SunkenWithGripImpl : SlideBaseImpl
        {
            #region Constants
            /// <summary>
            /// Border width around the fill area. The painted pointer is also shortened by this
            /// amount at each end of its length.
            /// </summary>
            static readonly Size smallBorderSize = new Size(2, 2);
            /// <summary>
            /// Offsets in pixels that DrawPointer hands to the GraphicsInternal shadow helpers.
            /// </summary>
            const float shadowXOffset = 3.0f;
            const float shadowYOffset = 3.0f;
            const float maximumShadowYOffset = 8.0f;
            /// <summary>
            /// Inflating by this value on both sides makes the middle bar 4 pixels thick.
            /// </summary>
            const float slidingBarHalfThickness = 2.0f;
            static readonly Color lightLightColor = SystemColors.ControlLightLight;
            static readonly Color darkDarkColor = SystemColors.ControlDarkDark;
            /// <summary>
            /// Pointer thickness along the track. Because this style's PointerMargin is 0, its
            /// pointer never extends past the track ends.
            /// </summary>
            const float minPointerThickness = 30.0f;
            const int minPointerMargin = 0;
            /// <summary>
            /// Margin size for this style's scale reference bounds. AdjustScaleReferenceBounds
            /// passes it negated, while GetScaleReferenceBoundsOld and GetScaleReferenceBoundsNew
            /// pass a positive 15 by 15 literal.
            /// </summary>
            const int scaleReferenceMargin = 15;
            #endregion

            protected override int PointerMargin
            {
                get
                {
                    return minPointerMargin;
                }
            }

            public override string Name
            {
                get
                {
                    return "SunkenWithGrip";
                }
            }

            /// <summary>
            /// Paints the shadow first and the pointer second, so the pointer covers the part of
            /// the shadow beneath it. The fill area given to the shadow helper comes from the
            /// context's current style when that style supports custom bounds, and from this
            /// style's scale computation otherwise.
            /// </summary>
            public override void DrawPointer(INumericPointer context, NumericPointerStyleDrawArgs args, double value)
            {
                value = NumericPointerStyle.ValidateArgs(context, args, value);
                Graphics graphics = args.Graphics;
                Rectangle bounds = args.Bounds;
                ISlide slide = CastToSlide(context);

                RectangleF pointerBounds = CalculatePointerBounds(slide, bounds, value, minPointerThickness);
                Rectangle fillAreaBounds;
                LinearNumericPointerStyle pointerStyle = LinearNumericPointerStyle.ToLinearNumericPointerStyle(context.GetStyle());
                if (pointerStyle.SupportsCustomBounds)
                {
                    fillAreaBounds = LinearNumericPointerStyle.GetContextFillAreaBounds(slide, graphics, bounds);
                }
                else
                {
                    fillAreaBounds = CalculateScaleFillAreaBounds(slide, graphics, bounds);
                }

                // On a vertical slide the pointer runs sideways, so it is shortened by 2 pixels at
                // its left and right ends; a 40-pixel-long pointer becomes 36. On a horizontal
                // slide the same trim applies to its top and bottom ends.
                if (LinearNumericPointerStyle.IsVertical(slide))
                {
                    pointerBounds.Inflate(-smallBorderSize.Width, 0);
                    GraphicsInternal.DrawHorizontalShadow(graphics, pointerBounds, fillAreaBounds, shadowXOffset, maximumShadowYOffset, shadowXOffset, GraphicsInternal.GetShadowColor(slide.FillBackColor));
                }
                else
                {
                    pointerBounds.Inflate(0, -smallBorderSize.Height);
                    GraphicsInternal.DrawVerticalShadow(graphics, pointerBounds, fillAreaBounds, shadowXOffset, shadowYOffset, maximumShadowYOffset, GraphicsInternal.GetShadowColor(slide.FillBackColor));
                }

                DrawSlidePointer(slide, graphics, pointerBounds, context.PointerColor);
            }

            /// <summary>
            /// Paints in order: a linear gradient of pointerColor from the rounded top-left to the
            /// bottom-right corner, then the grip lines, then the raised border on top. The border
            /// rectangle is one pixel larger in width and height than the filled one, and it is
            /// skipped when that size is not positive.
            /// </summary>
            static void DrawSlidePointer(ILinearNumericPointer context, Graphics graphics, RectangleF pointerBounds, Color pointerColor)
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddRectangle(pointerBounds);
                    Rectangle rect = Rectangle.Round(pointerBounds);
                    GraphicsInternal.DrawLinearGradient(graphics, path, pointerColor, rect.Location, new Point(rect.Right, rect.Bottom));
                }
                DrawGrip(context, graphics, pointerBounds);
                pointerBounds.Width += 1;
                pointerBounds.Height += 1;
                if (pointerBounds.Width > 0 && pointerBounds.Height > 0)
                {
                    Border.RaisedLite.Draw(context, new BorderDrawArgs(graphics, Rectangle.Round(pointerBounds)));
                }
            }

            /// <summary>
            /// Draws two one-pixel lines side by side through the middle of the pointer, light
            /// first and dark second, across the full pointer length. Example on a vertical slide
            /// with pointer Y 100 and height 30: halfHeight is 15, so the light line is at Y 114
            /// and the dark line at Y 115.
            /// </summary>
            static void DrawGrip(ILinearNumericPointer context, Graphics graphics, RectangleF pointerBounds)
            {
                PointF lineFromPoint1 = PointF.Empty;
                PointF lineFromPoint2 = PointF.Empty;
                PointF lineToPoint1 = PointF.Empty;
                PointF lineToPoint2 = PointF.Empty;
                if (LinearNumericPointerStyle.IsVertical(context))
                {
                    float halfHeight = pointerBounds.Height/2;
                    lineFromPoint1 = new PointF(pointerBounds.X, pointerBounds.Y + halfHeight - 1);
                    lineFromPoint2 = new PointF(pointerBounds.Right, pointerBounds.Y + halfHeight - 1);
                    lineToPoint1 = new PointF(pointerBounds.X, pointerBounds.Y + halfHeight);
                    lineToPoint2 = new PointF(pointerBounds.Right, pointerBounds.Y + halfHeight);
                }
                else
                {
                    float halfWidth = pointerBounds.Width / 2;
                    lineFromPoint1 = new PointF(pointerBounds.X + halfWidth - 1, pointerBounds.Y);
                    lineFromPoint2 = new PointF(pointerBounds.X + halfWidth - 1, pointerBounds.Bottom);
                    lineToPoint1 = new PointF(pointerBounds.X + halfWidth, pointerBounds.Y);
                    lineToPoint2 = new PointF(pointerBounds.X + halfWidth, pointerBounds.Bottom);
                }
                using (Pen pen = new Pen(lightLightColor))
                {
                    graphics.DrawLine(pen, lineFromPoint1, lineFromPoint2);
                    pen.Color = darkDarkColor;
                    graphics.DrawLine(pen, lineToPoint1, lineToPoint2);
                }
            }

            /// <summary>
            /// The margin is negated before AdjustFillAreaBoundsForBorder, which is the opposite
            /// sign from the border sizes that GetFillAreaBounds passes to the same helper.
            /// </summary>
            static Rectangle AdjustScaleReferenceBounds(ILinearNumericPointer context, Rectangle referenceBounds)
            {
                int margin = scaleReferenceMargin;
                return LinearNumericPointerStyle.AdjustFillAreaBoundsForBorder(context, referenceBounds, new Size(-margin, -margin));
            }

            /// <summary>
            /// Takes the context's scale reference bounds and applies the 15-pixel margin. Both
            /// inner bound helpers below start from this result.
            /// </summary>
            static Rectangle CalculateScaleFillAreaBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                Rectangle referenceBounds = LinearNumericPointerStyle.GetContextScaleReferenceBounds(context, graphics, bounds);
                return AdjustScaleReferenceBounds(context, referenceBounds);
            }

            /// <summary>
            /// Both inner helpers start from the same rectangle. This one reduces it by
            /// smallBorderSize, and CalculateSlideBorderBoundsInner inflates it. Together they give
            /// the fill and border rectangles DrawFillArea uses when the current style has no
            /// custom bounds.
            /// </summary>
            static Rectangle CalculateSlideFillAreaBoundsInner(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                Rectangle fillAreaBounds = CalculateScaleFillAreaBounds(context, graphics, bounds);
                return LinearNumericPointerStyle.ReduceFillAreaBoundsByBorder(context, smallBorderSize, fillAreaBounds);
            }
            static Rectangle CalculateSlideBorderBoundsInner(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                Rectangle fillAreaBounds = CalculateScaleFillAreaBounds(context, graphics, bounds);
                return LinearNumericPointerStyle.InflateFillAreaBoundsByBorder(context, smallBorderSize, fillAreaBounds);
            }
            /// <summary>
            /// Starts from the internal scale reference bounds rather than the margin-adjusted
            /// ones, then applies smallBorderSize twice: once through AdjustFillAreaBoundsForBorder
            /// and once through ReduceFillAreaBoundsByBorder.
            /// </summary>
            public override Rectangle GetFillAreaBounds(ILinearNumericPointer context, Graphics graphics, 
                Rectangle bounds)
            {
                NumericPointerStyle.ValidateArgs(context, graphics);
                Rectangle fillAreaBounds = LinearNumericPointerStyle.GetScaleReferenceBoundsInternal(context, graphics, bounds);
                fillAreaBounds = LinearNumericPointerStyle.AdjustFillAreaBoundsForBorder(context, fillAreaBounds, smallBorderSize);
                return LinearNumericPointerStyle.ReduceFillAreaBoundsByBorder(context, smallBorderSize, fillAreaBounds);
            }
            /// <summary>
            /// Returns the internal scale reference bounds unchanged as the border bounds.
            /// </summary>
            public override Rectangle GetBorderBounds(ILinearNumericPointer context, Graphics graphics, 
                Rectangle bounds)
            {
                NumericPointerStyle.ValidateArgs(context, graphics);
                Rectangle fillAreaBounds = LinearNumericPointerStyle.GetScaleReferenceBoundsInternal(context, graphics, bounds);
                return fillAreaBounds;
            }

            /// <summary>
            /// Gets the scale reference bounds that match those of FillArea in 7.0.
            /// </summary>
            internal override Rectangle GetScaleReferenceBoundsOld(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                // Applies the 2-pixel border adjustment and then the 15 by 15 adjustment to the
                // internal reference bounds.
                Rectangle referenceBounds = LinearNumericPointerStyle.GetScaleReferenceBoundsInternal(context, graphics, bounds);
                Rectangle fillAreaBounds = LinearNumericPointerStyle.AdjustFillAreaBoundsForBorder(context, referenceBounds, smallBorderSize);
                return LinearNumericPointerStyle.AdjustFillAreaBoundsForBorder(context, fillAreaBounds, new Size(15, 15));
            }

            /// <summary>
            /// Gets the scale reference bounds that match those of FillArea in 8.0.
            /// </summary>
            internal override Rectangle GetScaleReferenceBoundsNew(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                // Starts from the base class result and applies only the 15 by 15 adjustment,
                // without the border step that GetScaleReferenceBoundsOld takes.
                Rectangle referenceBounds = base.GetScaleReferenceBoundsNew(context, graphics, bounds);
                return LinearNumericPointerStyle.AdjustFillAreaBoundsForBorder(context, referenceBounds, new Size(15, 15));
            }

            /// <summary>
            /// The hit area is the full rectangle at thickness 30 for the current Value. It does
            /// not include the smallBorderSize trim applied when painting, so it reaches 2 pixels
            /// further at each end than the painted pointer.
            /// </summary>
            protected override bool HitTestPointer(ISlide slide, Rectangle bounds, int x, int y)
            {
                RectangleF pointerBounds = CalculatePointerBounds(slide, bounds, slide.Value, minPointerThickness);
                bool hit = false;
                using (var path = new GraphicsPath())
                {
                    path.AddRectangle(pointerBounds);
                    hit = path.IsVisible(x, y);
                }
                return hit;
            }

            /// <summary>
            /// Replaces the caller's fillAreaBounds with the margin-adjusted, border-adjusted
            /// rectangle, and computes the filled and background parts for slide.Value inside it.
            /// HitTest then tests the fill and the background against this replaced rectangle.
            /// </summary>
            protected override void CalculateFillAreas(ISlide slide, Rectangle bounds, ref Rectangle fillAreaBounds, out RectangleF fillBackArea1, out RectangleF fillBackArea2, out RectangleF fillArea)
            {
                fillAreaBounds = AdjustScaleReferenceBounds(slide, fillAreaBounds);
                Rectangle borderBounds;
                LinearNumericPointerStyle.AdjustFillAreaAndBorderBoundsForBorder(slide, smallBorderSize, ref fillAreaBounds, out borderBounds);
                LinearNumericPointerStyle.CalculateFillBackAreaAndFillArea(slide, bounds, 
                    fillAreaBounds, slide.FillMode, slide.FillBaseValue, out fillBackArea1, 
                    out fillBackArea2, out fillArea, slide.Value);
            }

            /// <summary>
            /// When the context's fill mode is None, no point counts as fill. Otherwise this is
            /// plain containment in the filled part's rectangle.
            /// </summary>
            protected override bool HitTestFill(ILinearNumericPointer context, NumericFillMode fillMode, Rectangle fillAreaBounds, RectangleF fillBounds, int x, int y)
            {
                bool retVal = false;
                if (context.FillMode != NumericFillMode.None)
                {
                    retVal = fillBounds.Contains(x, y);
                }
                return retVal;
            }

            /// <summary>
            /// The whole fill area counts here. Points in the filled part have already been
            /// reported as Fill unless the fill mode is None.
            /// </summary>
            protected override bool HitTestFillBackArea(ILinearNumericPointer context, Rectangle fillAreaBounds, int x, int y)
            {
                return fillAreaBounds.Contains(x, y);
            }

            /// <summary>
            /// Used by HitTest. It makes the same custom-bounds choice as DrawFillArea but returns
            /// only the fill rectangle.
            /// </summary>
            protected override Rectangle CalculateSlideFillAreaBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                Rectangle fillAreaBounds;
                LinearNumericPointerStyle pointerStyle = LinearNumericPointerStyle.ToLinearNumericPointerStyle(context.GetStyle());
                if (pointerStyle.SupportsCustomBounds)
                {
                    fillAreaBounds = LinearNumericPointerStyle.GetContextFillAreaBounds(context, graphics, bounds);
                }
                else
                {
                    fillAreaBounds = CalculateSlideFillAreaBoundsInner(context, graphics, bounds);
                }
                return fillAreaBounds;
            }


            [SuppressMessage("Microsoft.Design", "CA1502:AvoidExcessiveComplexity", Justification = "The nature of this method leads it to having high complexity, as it combines the handling of multiple enums.")]
            [SuppressMessage("Microsoft.Design", "CA1502:AvoidExcessiveComplexity", Justification = "The nature of this method leads it to having high complexity, as it combines the handling of multiple enums.")]
            public override void DrawFillArea(ILinearNumericPointer context, LinearNumericPointerStyleDrawArgs args, double value)
            {
                // Draws in three layers: the sunken border, then the fill and background
                // rectangles, then the middle bar, which therefore shows on top of the fill.
                value = NumericPointerStyle.ValidateArgs(context, args, value);

                Graphics graphics = args.Graphics;
                Rectangle bounds = args.Bounds;
                Rectangle fillAreaBounds;
                Rectangle borderBounds;
                LinearNumericPointerStyle pointerStyle = LinearNumericPointerStyle.ToLinearNumericPointerStyle(context.GetStyle());
                if (pointerStyle.SupportsCustomBounds)
                {
                    fillAreaBounds = LinearNumericPointerStyle.GetContextFillAreaBounds(context, graphics, bounds);
                    borderBounds = LinearNumericPointerStyle.GetContextBorderBounds(context, graphics, bounds);
                }
                else
                {
                    fillAreaBounds = CalculateSlideFillAreaBoundsInner(context, graphics, bounds);
                    borderBounds = CalculateSlideBorderBoundsInner(context, graphics, bounds);
                }

                // The border is skipped when its rectangle has no positive width or height.
                if (borderBounds.Width > 0 && borderBounds.Height > 0)
                {
                    Border.Sunken.Draw(context, new BorderDrawArgs(graphics, borderBounds));
                }

                ISlide slide = CastToSlide(context);
               
                // Now draw the fill rectangles
                RectangleF fillBackArea1;
                RectangleF fillBackArea2;
                RectangleF fillArea;
                // The parts follow value, the value being drawn, which is passed in separately
                // from slide.Value.
                LinearNumericPointerStyle.CalculateFillBackAreaAndFillArea(context, bounds, 
                    fillAreaBounds, slide.FillMode, slide.FillBaseValue, out fillBackArea1, 
                    out fillBackArea2, out fillArea, value);

                // The positions of Range.Minimum and Range.Maximum set the two ends of the middle
                // bar. Only the first point of each mapped pair is used.
                PointF topOfScale;
                PointF bottomOfScale;
                LinearNumericPointerStyle.MapContextValue(slide, bounds, context.Range.Minimum, out topOfScale, out bottomOfScale);

                PointF topOfFill;
                PointF bottomOfFill;
                LinearNumericPointerStyle.MapContextValue(slide, bounds, context.Range.Maximum, out topOfFill, out bottomOfFill);

                // The context's FillStyle builds the fill brush over fillAreaBounds from FillColor
                // and a back color derived from it. Both brushes are disposed at the end of their
                // using blocks.
                using (Brush fillBrush = context.FillStyle.CreateValidBrush(this, new FillStyleDrawArgs(fillAreaBounds, context.FillColor, GraphicsInternal.GetFillStyleBackColor(context.FillColor))))
                {
                    using (Brush backColorBrush = new SolidBrush(context.FillBackColor))
                    {
                        // With no fill style or no fill mode, the whole area is painted in
                        // FillBackColor. Otherwise the filled part gets the fill brush and both
                        // background parts get FillBackColor.
                        if ((context.FillStyle == FillStyle.None) || (slide.FillMode == NumericFillMode.None))
                        {
                            graphics.FillRectangle(backColorBrush, fillAreaBounds);
                        }
                        else
                        {
                            graphics.FillRectangle(fillBrush, fillArea);
                            graphics.FillRectangle(backColorBrush, fillBackArea1);
                            graphics.FillRectangle(backColorBrush, fillBackArea2);
                        }
                    }
                }

                DrawSlidingBarForSunkenWithGripStyle(slide, graphics, fillAreaBounds, topOfScale, topOfFill);
            }

            /// <summary>
            /// Builds a bar 4 pixels thick along the center line of the fill area, running between
            /// the mapped minimum and maximum positions. InvertedScale swaps which mapped end is
            /// used as the top or left end of the bar.
            /// </summary>
            static void DrawSlidingBarForSunkenWithGripStyle(ISlide slide, Graphics graphics, Rectangle fillAreaBounds, PointF topOfScale, PointF topOfFill)
            {
                RectangleF rectF = RectangleF.Empty;
                SizeF delta = SizeF.Empty;
                if (LinearNumericPointerStyle.IsVertical(slide))
                {
                    float top = 0.0f;
                    float bottom = 0.0f;
                    if (slide.InvertedScale)
                    {
                        top = topOfScale.Y;
                        bottom = topOfFill.Y;
                    }
                    else
                    {
                        top = topOfFill.Y;
                        bottom = topOfScale.Y;
                    }
                    // Example: a fill area with X 20 and width 11 gives a center of 20 + 11 / 2 =
                    // 25 in integer division. Inflating the zero-width rectangle at X 25 by 2
                    // spans X 23 to 27. The + 1 on the far end adds one more pixel of length.
                    rectF = RectangleF.FromLTRB(fillAreaBounds.X + fillAreaBounds.Width / 2, top, fillAreaBounds.X + fillAreaBounds.Width / 2, bottom + 1);
                    delta = new SizeF(slidingBarHalfThickness, 0);
                }
                else
                {
                    float left = 0.0f;
                    float right = 0.0f;

                    if (slide.InvertedScale)
                    {
                        left = topOfFill.X;
                        right = topOfScale.X;
                    }
                    else
                    {
                        left = topOfScale.X;
                        right = topOfFill.X;
                    }
                    rectF = RectangleF.FromLTRB(left, fillAreaBounds.Y + fillAreaBounds.Height / 2, right + 1, fillAreaBounds.Y + fillAreaBounds.Height / 2);
                    delta = new SizeF(0, slidingBarHalfThickness);
                }
                rectF.Inflate(delta);
                // Skipped when the rectangle has no positive size, for example when both range
                // ends map to the same point.
                if (rectF.Width > 0 && rectF.Height > 0)
                {
                    Border.SunkenLite.Draw(slide, new BorderDrawArgs(graphics, Rectangle.Round(rectF)));
                }
            }
        }
        /// <summary>
        /// Shared code for the two raised styles: a fill area with rounded caps at both ends of the
        /// track, a tapered pointer 14 pixels thick, and path-based hit tests that follow those
        /// curved shapes.
        /// </summary>
        private abstract class RaisedWithRoundedGripBaseImpl : SlideBaseImpl
        {
            #region Constants
            /// <summary>
            /// With this margin of 10, one-sided fill areas lose 10 pixels on one edge, and
            /// both-sided pointers extend 5 pixels past the track.
            /// </summary>
            const int minPointerMargin =10;
            /// <summary>
            /// Used by both DrawPointer overrides and by HitTestPointer, so the painted pointer and
            /// its hit area come from the same rectangle.
            /// </summary>
            protected const float PointerThickness = 14.0f;
            /// <summary>
            /// Upper limit for the cap diameter. A thinner fill area uses its own width or height
            /// instead.
            /// </summary>
            const int maximumCornerDiameter = 10;
            const float angle90 = 90.0f;
            #endregion

            protected RaisedWithRoundedGripBaseImpl()
            {
            }

            protected override int PointerMargin
            {
                get
                {
                    return minPointerMargin;
                }
            }

            /// <summary>
            /// Used when the current style has no custom bounds. It returns the context's scale
            /// reference bounds minus the pointer margin on one edge.
            /// </summary>
            Rectangle CalculateSlideFillAreaBoundsInner(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                Rectangle referenceBounds = LinearNumericPointerStyle.GetContextScaleReferenceBounds(context, graphics, bounds);
                return AdjustFillAreaBoundsForPointerMargin(referenceBounds, context.ScalePosition);
            }

            /// <summary>
            /// The public fill bounds trim the pointer margin from the internal reference bounds,
            /// while GetBorderBounds returns those reference bounds untouched. For one-sided
            /// positions, the border therefore reaches PointerMargin beyond the fill on the trimmed
            /// edge.
            /// </summary>
            public override Rectangle GetFillAreaBounds(ILinearNumericPointer context, Graphics graphics, 
                Rectangle bounds)
            {
                NumericPointerStyle.ValidateArgs(context, graphics);
                Rectangle referenceBounds = LinearNumericPointerStyle.GetScaleReferenceBoundsInternal(context, graphics, bounds);
                return AdjustFillAreaBoundsForPointerMargin(referenceBounds, context.ScalePosition);
            }

            public override Rectangle GetBorderBounds(ILinearNumericPointer context, Graphics graphics, 
                Rectangle bounds)
            {
                NumericPointerStyle.ValidateArgs(context, graphics);
                return LinearNumericPointerStyle.GetScaleReferenceBoundsInternal(context, graphics, bounds);
            }

            /// <summary>
            /// Gets the scale reference bounds that match those of FillArea in 7.0.
            /// </summary>
            internal override Rectangle GetScaleReferenceBoundsOld(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                // Applies a 7 by 7 border adjustment to the internal reference bounds.
                // GetScaleReferenceBoundsNew applies the same adjustment to the base result, and
                // CalculateSlideFillAreaBounds applies it to custom fill bounds.
                Rectangle referenceBounds = LinearNumericPointerStyle.GetScaleReferenceBoundsInternal(context, graphics, bounds);
                return LinearNumericPointerStyle.AdjustFillAreaBoundsForBorder(context, referenceBounds, new Size(7, 7));
            }

            /// <summary>
            /// Gets the scale reference bounds that match those of FillArea in 8.0.
            /// </summary>
            internal override Rectangle GetScaleReferenceBoundsNew(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                Rectangle referenceBounds = base.GetScaleReferenceBoundsNew(context, graphics, bounds);
                return LinearNumericPointerStyle.AdjustFillAreaBoundsForBorder(context, referenceBounds, new Size(7, 7));
            }

            /// <summary>
            /// With custom bounds, the context's fill bounds also get the 7 by 7 adjustment;
            /// without them, the margin-trimmed reference bounds are used. DrawFillArea and HitTest
            /// both call this, so drawing and hit testing share one rectangle.
            /// </summary>
            protected override Rectangle CalculateSlideFillAreaBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                Rectangle fillAreaBounds;
                LinearNumericPointerStyle pointerStyle = LinearNumericPointerStyle.ToLinearNumericPointerStyle(context.GetStyle());
                if (pointerStyle.SupportsCustomBounds)
                {
                    fillAreaBounds = LinearNumericPointerStyle.GetContextFillAreaBounds(context, graphics, bounds);
                    fillAreaBounds = LinearNumericPointerStyle.AdjustFillAreaBoundsForBorder(context, fillAreaBounds, new Size(7, 7));
                }
                else
                {
                    fillAreaBounds = CalculateSlideFillAreaBoundsInner(context, graphics, bounds);
                }
                return fillAreaBounds;
            }
            [SuppressMessage("Microsoft.Design", "CA1502:AvoidExcessiveComplexity", Justification = "The nature of this method leads it to having high complexity, as it combines the handling of multiple enums.")]
            public override void DrawFillArea(ILinearNumericPointer context, LinearNumericPointerStyleDrawArgs args, double value)
            {
                // Computes the parts for the drawn value, then passes the rounded-cap drawing to
                // the vertical or horizontal helper. drawFill tells the glare step whether to
                // include the second cap.
                value = NumericPointerStyle.ValidateArgs(context, args, value);
                Graphics graphics = args.Graphics;
                Rectangle bounds = args.Bounds;
                ISlide slide = CastToSlide(context);

                Rectangle fillAreaBounds = CalculateSlideFillAreaBounds(context, graphics, bounds);

                RectangleF fillBackArea1;
                RectangleF fillBackArea2;
                RectangleF fillArea;
                LinearNumericPointerStyle.CalculateFillBackAreaAndFillArea(context, bounds, 
                    fillAreaBounds, slide.FillMode, slide.FillBaseValue, out fillBackArea1, 
                    out fillBackArea2, out fillArea, value);

                bool drawFill = DrawFill(slide);
                if (LinearNumericPointerStyle.IsVertical(context))
                {
                    DrawVerticalCase(slide, graphics, drawFill, fillAreaBounds, fillBackArea1, fillBackArea2, fillArea, bounds, value);
                }
                else
                {
                    DrawHorizontalCase(slide, graphics, drawFill, fillAreaBounds, fillBackArea1, fillBackArea2, fillArea, bounds, value);
                }
            }

            #region Vertical

            /// <summary>
            /// The cap diameter for a vertical track is the fill width, capped at 10. Example: a
            /// width of 6 gives a diameter of 6 and a half diameter of 3. A width of 0 or less
            /// gives a diameter that is not positive, and the callers then draw or build nothing.
            /// </summary>
            static int CalculateCornerDiameter(Rectangle fillAreaBounds)
            {
                int maxCornerDiameter = maximumCornerDiameter;
                if (fillAreaBounds.Width < maxCornerDiameter)
                {
                    maxCornerDiameter = fillAreaBounds.Width;
                }
                return maxCornerDiameter;
            }
            /// <summary>
            /// The caps lie outside fillAreaBounds, each halfDiameter deep, one above the top edge
            /// and one below the bottom edge. Both cap paths are created here and disposed after
            /// the shared drawer and the glare have used them.
            /// </summary>
            static void DrawVerticalCase(ISlide slide, Graphics graphics, bool drawFill, Rectangle fillAreaBounds, RectangleF fillBackArea1, RectangleF fillBackArea2, RectangleF fillArea, Rectangle bounds, double value)
            {
                int cornerDiameter = CalculateCornerDiameter(fillAreaBounds);
                if (cornerDiameter > 0)
                {
                    int halfDiameter = cornerDiameter / 2;
                    Rectangle topRect = CreateTopRectangle(fillAreaBounds, halfDiameter);
                    Rectangle bottomRect = CreateBottomRectangle(fillAreaBounds, halfDiameter);
                    using (GraphicsPath taperedPath1 = CreateTopTaperedPath(topRect, cornerDiameter, halfDiameter))
                    {
                        using (GraphicsPath taperedPath2 = CreateBottomTaperedPath(bottomRect, cornerDiameter, halfDiameter))
                        {
                            LinearNumericPointerDrawArgs args2 = new LinearNumericPointerDrawArgs(taperedPath1, taperedPath2, fillAreaBounds, fillBackArea1, fillBackArea2, fillArea, topRect, bottomRect, bounds, value);
                            LinearNumericDrawStyles.DrawVerticalCaseWithCurvedEnds(graphics, slide, slide.FillMode, args2);
                            DrawGlare(graphics, drawFill, fillAreaBounds, taperedPath1, taperedPath2, 0);
                        }
                    }
                }
            }

            /// <summary>
            /// Fill counts as drawn only when neither the fill mode nor the fill style is None.
            /// </summary>
            static bool DrawFill(ISlide slide)
            {
                return (slide.FillMode != NumericFillMode.None && slide.FillStyle != FillStyle.None);
            }

            /// <summary>
            /// The glare always covers the first cap path, the top or left one, and adds the second
            /// only when fill is drawn. The vertical case passes angle 0 and the horizontal case
            /// passes 90.
            /// </summary>
            static void DrawGlare(Graphics graphics, bool drawFill, Rectangle fillAreaBounds, GraphicsPath taperedPath1, GraphicsPath taperedPath2, float angle)
            {
                using (GraphicsPath currentPath = new GraphicsPath())
                {
                    currentPath.AddPath(taperedPath1, false);
                    if (drawFill)
                    {
                        currentPath.AddPath(taperedPath2, false);
                    }
                    GraphicsInternal.DrawGlare(graphics, fillAreaBounds, currentPath, angle);
                }
            }
            /// <summary>
            /// A band of halfDiameter pixels directly above the fill area, spanning its full width.
            /// </summary>
            static Rectangle CreateTopRectangle(Rectangle fillAreaBounds, int halfDiameter)
            {
                return new Rectangle(fillAreaBounds.Left, fillAreaBounds.Top - halfDiameter, fillAreaBounds.Width, halfDiameter);
            }
            /// <summary>
            /// Top cap: a quarter arc rising from the left, an optional straight top edge, and a
            /// quarter arc down to the right. The arc square is cornerDiameter tall, so it reaches
            /// halfDiameter into the fill area below topRect. Example with fill area (0, 20, 10,
            /// 100): topRect is (0, 15, 10, 5), and the arcs form a half circle of radius 5
            /// centered at (5, 20). Since 10 - 5 - (0 + 5) is 0, no line is added.
            /// </summary>
            static GraphicsPath CreateTopTaperedPath(Rectangle topRect, int cornerDiameter, int halfDiameter)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddArc(topRect.Left, topRect.Top, cornerDiameter, cornerDiameter, 180.0f, 90.0f);
                if (topRect.Right - halfDiameter - (topRect.Left + halfDiameter) > 0)
                    path.AddLine(topRect.Left + halfDiameter, topRect.Top, topRect.Right - halfDiameter, topRect.Top);
                path.AddArc(topRect.Right - cornerDiameter, topRect.Top, cornerDiameter, cornerDiameter, 270.0f, 90.0f);
                return path;
            }

            /// <summary>
            /// A band of halfDiameter pixels directly below the fill area.
            /// </summary>
            static Rectangle CreateBottomRectangle(Rectangle fillAreaBounds, int halfDiameter)
            {
                return new Rectangle(fillAreaBounds.Left, fillAreaBounds.Bottom, fillAreaBounds.Width, halfDiameter);
            }
            /// <summary>
            /// Mirror of the top cap. The negative sweeps curve from the left side down to the
            /// bottom and on to the right, and the bottom line is inset by 1 pixel at each end.
            /// Continuing the fill area (0, 20, 10, 100): bottomRect is (0, 120, 10, 5) and the arc
            /// square is (0, 115, 10, 10), giving a lower half circle centered at (5, 120).
            /// </summary>
            static GraphicsPath CreateBottomTaperedPath(Rectangle bottomRect, int cornerDiameter, int halfDiameter)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddArc(bottomRect.Left, bottomRect.Bottom - cornerDiameter, cornerDiameter, cornerDiameter, 180.0f, -90.0f);
                if (bottomRect.Right - halfDiameter - (bottomRect.Left + halfDiameter) > 0)
                    path.AddLine(bottomRect.Left + halfDiameter + 1, bottomRect.Bottom, bottomRect.Right - halfDiameter - 1, bottomRect.Bottom);
                path.AddArc(bottomRect.Right - cornerDiameter, bottomRect.Bottom - cornerDiameter, cornerDiameter, cornerDiameter, 90.0f, -90.0f);
                return path;
            }

            #endregion

            #region Horizontal

            /// <summary>
            /// Horizontal counterpart of CalculateCornerDiameter, based on the fill height instead
            /// of the width.
            /// </summary>
            static int CalculateCornerDiameterHorizontal(Rectangle fillAreaBounds)
            {
                int maxCornerDiameter = maximumCornerDiameter;
                if (fillAreaBounds.Height < maxCornerDiameter)
                {
                    maxCornerDiameter = fillAreaBounds.Height;
                }
                return maxCornerDiameter;
            }
            /// <summary>
            /// Same steps as DrawVerticalCase, with caps to the left and right of the fill area and
            /// a glare angle of 90.
            /// </summary>
            static void DrawHorizontalCase(ISlide slide, Graphics graphics, bool drawFill, Rectangle fillAreaBounds, RectangleF fillBackArea1, RectangleF fillBackArea2, RectangleF fillArea, Rectangle bounds, double value)
            {
                int cornerDiameter = CalculateCornerDiameterHorizontal(fillAreaBounds);
                if (cornerDiameter > 0)
                {
                    int halfDiameter = cornerDiameter / 2;
                    Rectangle leftRect = CreateLeftRectangle(fillAreaBounds, halfDiameter);
                    Rectangle rightRect = CreateRightRectangle(fillAreaBounds, halfDiameter);
                    using (GraphicsPath taperedPath1 = CreateLeftTaperedPath(leftRect, cornerDiameter, halfDiameter))
                    {
                        using (GraphicsPath taperedPath2 = CreateRightTaperedPath(rightRect, cornerDiameter, halfDiameter))
                        {
                            LinearNumericPointerDrawArgs args2 = new LinearNumericPointerDrawArgs(taperedPath1, taperedPath2, fillAreaBounds, fillBackArea1, fillBackArea2, fillArea, leftRect, rightRect, bounds, value);
                            LinearNumericDrawStyles.DrawHorizontalCaseWithCurvedEnds(graphics, slide, slide.FillMode, args2);
                            DrawGlare(graphics, drawFill, fillAreaBounds, taperedPath1, taperedPath2, angle90);
                        }
                    }
                }
            }

            /// <summary>
            /// A band of halfDiameter pixels directly right of the fill area.
            /// </summary>
            static Rectangle CreateRightRectangle(Rectangle fillAreaBounds, int halfDiameter)
            {
                return new Rectangle(fillAreaBounds.Right, fillAreaBounds.Top, halfDiameter, fillAreaBounds.Height);
            }

            /// <summary>
            /// Right cap: each arc square starts halfDiameter left of rightRect, so the arcs join
            /// the fill area, and a straight right edge runs between them when the height leaves
            /// room. Example with height 10, diameter 10 and halfDiameter 5: 10 - 5 - 5 is 0, so no
            /// line is added and the two arcs form a right half circle.
            /// </summary>
            static GraphicsPath CreateRightTaperedPath(Rectangle rightRect, int cornerDiameter, int halfDiameter)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddArc(rightRect.Left - halfDiameter, rightRect.Top, cornerDiameter, cornerDiameter, 270.0f, angle90);
                if (rightRect.Bottom - halfDiameter - (rightRect.Top + halfDiameter) > 0)
                    path.AddLine(rightRect.Right, rightRect.Top + halfDiameter, rightRect.Right, rightRect.Bottom - halfDiameter);
                path.AddArc(rightRect.Left - halfDiameter, rightRect.Bottom - cornerDiameter, cornerDiameter, cornerDiameter, 0f, angle90);
                return path;
            }

            /// <summary>
            /// A band of halfDiameter pixels directly left of the fill area.
            /// </summary>
            static Rectangle CreateLeftRectangle(Rectangle fillAreaBounds, int halfDiameter)
            {
                return new Rectangle(fillAreaBounds.Left - halfDiameter, fillAreaBounds.Top, halfDiameter, fillAreaBounds.Height);
            }

            /// <summary>
            /// Left cap: negative sweeps run from the top round to the left side and from the left
            /// side round to the bottom, joined by a straight left edge when the height exceeds the
            /// diameter.
            /// </summary>
            static GraphicsPath CreateLeftTaperedPath(Rectangle leftRect, int cornerDiameter, int halfDiameter)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddArc(leftRect.Left, leftRect.Top, cornerDiameter, cornerDiameter, 270f, -90.0f);
                if (leftRect.Bottom - halfDiameter - (leftRect.Top + halfDiameter) > 0)
                    path.AddLine(leftRect.Left, leftRect.Top + halfDiameter, leftRect.Left, leftRect.Bottom - halfDiameter);
                path.AddArc(leftRect.Left, leftRect.Bottom - cornerDiameter, cornerDiameter, cornerDiameter, 180f, -90.0f);
                return path;
            }
            #endregion

            /// <summary>
            /// The hit area is the tapered path built for the current Value, the same shape the
            /// flat style fills. The 3D style paints through Styles3D but is tested against this
            /// path as well.
            /// </summary>
            protected override bool HitTestPointer(ISlide slide, Rectangle bounds, int x, int y)
            {
                // Use polygon as hit test region
                bool retVal = false;
                RectangleF pointerBounds = CalculatePointerBounds(slide, bounds, slide.Value, PointerThickness);
                using (GraphicsPath path = CreateTaperedPointer(slide.ScalePosition, pointerBounds))
                {
                    retVal = path.IsVisible(x, y);
                }
                return retVal;
            }

            /// <summary>
            /// Fill is hit testable only when a fill style is set. A fill mode outside the three
            /// handled cases gives an empty path, which contains no point.
            /// </summary>
            protected override bool HitTestFill(ILinearNumericPointer context, NumericFillMode fillMode, Rectangle fillAreaBounds, RectangleF fillBounds, int x, int y)
            {
                bool retVal = false;
                if (context.FillStyle != FillStyle.None)
                {
                    using (GraphicsPath filledPath = GetFilledPath(context, fillMode, fillAreaBounds, fillBounds))
                    {
                        retVal = filledPath.IsVisible(x, y);
                    }
                }
                return retVal;
            }
            /// <summary>
            /// The background area is the fill rectangle plus both caps. When the cap diameter is
            /// not positive the path is empty and no point is hit.
            /// </summary>
            protected override bool HitTestFillBackArea(ILinearNumericPointer context, Rectangle fillAreaBounds, int x, int y)
            {
                bool retVal = false;
                using (GraphicsPath backFillPath = GetBackFilledPath(context, fillAreaBounds))
                {
                    retVal = backFillPath.IsVisible(x, y);
                }
                return retVal;
            }

            /// <summary>
            /// Returns a new path that the caller owns and disposes.
            /// </summary>
            static GraphicsPath GetBackFilledPath(ILinearNumericPointer context, Rectangle fillAreaBounds)
            {
                GraphicsPath backFillPath = new GraphicsPath();
                if (LinearNumericPointerStyle.IsVertical(context))
                {
                    int difference = CalculateCornerDiameter(fillAreaBounds);
                    if (difference > 0)
                    {
                        int halfDifference = difference / 2;
                        Rectangle topRect = CreateTopRectangle(fillAreaBounds, halfDifference);
                        Rectangle bottomRect = CreateBottomRectangle(fillAreaBounds, halfDifference);
                        using (GraphicsPath taperedPath1 = CreateTopTaperedPath(topRect, difference, halfDifference))
                        {
                            using (GraphicsPath taperedPath2 = CreateBottomTaperedPath(bottomRect, difference, halfDifference))
                            {
                                backFillPath.AddPath(taperedPath1, false);
                                backFillPath.AddRectangle(fillAreaBounds);
                                backFillPath.AddPath(taperedPath2, false);
                            }
                        }
                    }
                }
                else
                {
                    int difference = CalculateCornerDiameterHorizontal(fillAreaBounds);
                    if (difference > 0)
                    {
                        int halfDifference = difference / 2;
                        Rectangle leftRect = CreateLeftRectangle(fillAreaBounds, halfDifference);
                        Rectangle rightRect = CreateRightRectangle(fillAreaBounds, halfDifference);
                        using (GraphicsPath taperedPath1 = CreateLeftTaperedPath(leftRect, difference, halfDifference))
                        {
                            using (GraphicsPath taperedPath2 = CreateRightTaperedPath(rightRect, difference, halfDifference))
                            {
                                backFillPath.AddPath(taperedPath1, false);
                                backFillPath.AddRectangle(fillAreaBounds);
                                backFillPath.AddPath(taperedPath2, false);
                            }
                        }
                    }
                }
                return backFillPath;
            }
            /// <summary>
            /// Builds the filled region as the filled rectangle plus one cap. On a vertical track,
            /// ToMaximum joins the top cap and ToMinimum the bottom cap; on a horizontal track,
            /// ToMaximum joins the right cap and ToMinimum the left. InvertedScale swaps the cap in
            /// each case, and ToBaseValue uses the rectangle alone.
            /// </summary>
            [SuppressMessage("Microsoft.Design", "CA1502:AvoidExcessiveComplexity", Justification = "The nature of this method leads it to having high complexity, as it combines the handling of multiple enums.")]
            [SuppressMessage("Microsoft.Design", "CA1502:AvoidExcessiveComplexity", Justification = "The nature of this method leads it to having high complexity, as it combines the handling of multiple enums.")]
            static GraphicsPath GetFilledPath(ILinearNumericPointer context, NumericFillMode fillMode, Rectangle fillAreaBounds, RectangleF fillBounds)
            {
                GraphicsPath filledPath = new GraphicsPath();
                if (LinearNumericPointerStyle.IsVertical(context))
                {
                    int difference = CalculateCornerDiameter(fillAreaBounds);
                    if (difference > 0)
                    {
                        int halfDifference = difference / 2;
                        Rectangle topRect = CreateTopRectangle(fillAreaBounds, halfDifference);
                        Rectangle bottomRect = CreateBottomRectangle(fillAreaBounds, halfDifference);
                        using (GraphicsPath taperedPath1 = CreateTopTaperedPath(topRect, difference, halfDifference))
                        {
                            using (GraphicsPath taperedPath2 = CreateBottomTaperedPath(bottomRect, difference, halfDifference))
                            {
                                switch (fillMode)
                                {
                                    case NumericFillMode.ToMaximum:
                                        if (context.InvertedScale)
                                        {
                                            AddToFilledPath(taperedPath2, fillBounds, filledPath);
                                        }
                                        else
                                        {
                                            AddToFilledPath(taperedPath1, fillBounds, filledPath);
                                        }
                                        break;

                                    case NumericFillMode.ToMinimum:
                                        if (context.InvertedScale)
                                        {
                                            AddToFilledPath(taperedPath1, fillBounds, filledPath);
                                        }
                                        else
                                        {
                                            AddToFilledPath(taperedPath2, fillBounds, filledPath);
                                        }
                                        break;

                                    case NumericFillMode.ToBaseValue:
                                        filledPath.AddRectangle(fillBounds);
                                        break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    int difference = CalculateCornerDiameterHorizontal(fillAreaBounds);
                    if (difference > 0)
                    {
                        int halfDifference = difference / 2;
                        Rectangle leftRect = CreateLeftRectangle(fillAreaBounds, halfDifference);
                        Rectangle rightRect = CreateRightRectangle(fillAreaBounds, halfDifference);
                        using (GraphicsPath taperedPath1 = CreateLeftTaperedPath(leftRect, difference, halfDifference))
                        {
                            using (GraphicsPath taperedPath2 = CreateRightTaperedPath(rightRect, difference, halfDifference))
                            {
                                switch (fillMode)
                                {
                                    case NumericFillMode.ToMaximum:
                                        if (context.InvertedScale)
                                        {
                                            AddToFilledPath(taperedPath1, fillBounds, filledPath);
                                        }
                                        else
                                        {
                                            AddToFilledPath(taperedPath2, fillBounds, filledPath);
                                        }
                                        break;

                                    case NumericFillMode.ToMinimum:
                                        if (context.InvertedScale)
                                        {
                                            AddToFilledPath(taperedPath2, fillBounds, filledPath);
                                        }
                                        else
                                        {
                                            AddToFilledPath(taperedPath1, fillBounds, filledPath);
                                        }
                                        break;

                                    case NumericFillMode.ToBaseValue:
                                        filledPath.AddRectangle(fillBounds);
                                        break;
                                }
                            }
                        }
                    }
                }

                return filledPath;
            }

            /// <summary>
            /// Adds the rectangle and the cap as separate figures, since AddPath is called with
            /// connect set to false. The cap path remains owned by the caller's using block.
            /// </summary>
            [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times", Justification="DOTNET-707")]
            static void AddToFilledPath(GraphicsPath taperedPath, RectangleF bounds, GraphicsPath filledPath)
            {
                filledPath.AddRectangle(bounds);
                filledPath.AddPath(taperedPath, false);
            }


            /// <summary>
            /// Returns a new path, owned by the caller, for a pointer that is rounded at one end
            /// and tapers to a tip at the other. The tip sits on the left, right, top or bottom
            /// edge, depending on the position.
            /// </summary>
            protected static GraphicsPath CreateTaperedPointer(NumericScalePosition position, RectangleF pointerBounds)
            {
                GraphicsPath path = new GraphicsPath();
                switch (position)
                {
                    default:
                        Debug.Fail("Should not be here - pointer position out of range");
                        break;

                    case NumericScalePosition.Right:
                        {
                            // For Right, the pointer's length runs horizontally. A half circle of
                            // diameter Height rounds the left end, and the right half of an
                            // ellipse tapers to a tip at the right edge. The ellipse box is
                            // centered at Left + adjustment / 2, where the half circle's center
                            // is. Example: 60 by 14 at Left 0 gives a half circle over 0 to 14 and
                            // an ellipse box (-46, Top, 106, 14), centered at 7 and reaching 60.
                            float adjustment = pointerBounds.Height;
                            RectangleF arcBounds;
                            // When the pointer is shorter than three times its thickness, for
                            // example 30 by 14 where 30 is less than 42, the round end is dropped.
                            // The right half of an ellipse box (-30, Top, 60, 14) then spans 0 to
                            // 30 on its own.
                            if (pointerBounds.Width < 3 * pointerBounds.Height)
                            {
                                // Remove vertices altogether if we cannot display
                                adjustment = 0;
                            }
                            else
                            {
                                arcBounds = new RectangleF(pointerBounds.Left, pointerBounds.Top,
                                    pointerBounds.Height, pointerBounds.Height);

                                // Widen RectangleF if degenerate so that Arc points will be visible
                                arcBounds = EnsureMinimumDegenerateArcBounds(arcBounds);
                                path.AddArc(arcBounds, 90.0f, 180.0f);
                            }
                            RectangleF arcBounds2 = new RectangleF(
                                pointerBounds.Left - pointerBounds.Width + adjustment, pointerBounds.Top,
                                pointerBounds.Width * 2 - adjustment, pointerBounds.Height);

                            // Widen RectangleF if degenerate so that Arc points will be visible
                            arcBounds2 = EnsureMinimumDegenerateArcBounds(arcBounds2);
                            path.AddArc(arcBounds2, 270.0f, 180.0f);
                            break;
                        }
                    case NumericScalePosition.Left:
                    case NumericScalePosition.LeftRight:
                        {
                            // Left and LeftRight mirror the Right case: the half circle sits at
                            // the right end, and the left half of the ellipse tapers to a tip at
                            // the left edge.
                            float adjustment = pointerBounds.Height;
                            RectangleF arcBounds;
                            if (pointerBounds.Width < 3 * pointerBounds.Height)
                            {
                                // Remove vertices altogether if we cannot display
                                adjustment = 0;
                            }
                            else
                            {
                                arcBounds = new RectangleF(pointerBounds.Right - pointerBounds.Height, pointerBounds.Top,
                                    pointerBounds.Height, pointerBounds.Height);

                                // Widen RectangleF if degenerate  so that Arc points will be visible
                                arcBounds = EnsureMinimumDegenerateArcBounds(arcBounds);
                                path.AddArc(arcBounds, 270.0f, 180.0f);
                            }
                            RectangleF arcBounds2 = new RectangleF(
                                pointerBounds.Left, pointerBounds.Top,
                                pointerBounds.Width * 2 - adjustment, pointerBounds.Height);

                            // Widen RectangleF if degenerate  so that Arc points will be visible
                            arcBounds2 = EnsureMinimumDegenerateArcBounds(arcBounds2);
                            path.AddArc(arcBounds2, 90.0f, 180.0f);
                            break;
                        }
                    case NumericScalePosition.Top:
                        {
                            // Top uses the width as the thickness. The half circle rounds the
                            // bottom end, placed 1 pixel higher than its ellipse's center, and the
                            // upper half of the ellipse tapers to a tip at the top edge.
                            float adjustment = pointerBounds.Width;
                            RectangleF arcBounds;
                            if (pointerBounds.Height < 3 * pointerBounds.Width)
                            {
                                // Remove vertices altogether if we cannot display
                                adjustment = 0;
                            }
                            else
                            {
                                arcBounds = new RectangleF(pointerBounds.Left, pointerBounds.Bottom -1 - pointerBounds.Width,
                                    pointerBounds.Width, pointerBounds.Width);

                                // Widen RectangleF if degenerate  so that Arc points will be visible
                                arcBounds = EnsureMinimumDegenerateArcBounds(arcBounds);
                                path.AddArc(arcBounds, 0.0f, 180.0f);
                            }
                            RectangleF arcBounds2 = new RectangleF(
                                pointerBounds.Left, pointerBounds.Top,
                                pointerBounds.Width, pointerBounds.Height * 2 - adjustment);

                            // Widen RectangleF if degenerate  so that Arc points will be visible
                            arcBounds2 = EnsureMinimumDegenerateArcBounds(arcBounds2);
                            path.AddArc(arcBounds2, 180.0f, 180.0f);
                            break;
                        }
                    case NumericScalePosition.Bottom:
                    case NumericScalePosition.TopBottom:
                        {
                            // Bottom and TopBottom: the half circle rounds the top end, and the
                            // lower half of the ellipse tapers to a tip at the bottom edge.
                            float adjustment = pointerBounds.Width;
                            RectangleF arcBounds;
                            if (pointerBounds.Height < 3 * pointerBounds.Width)
                            {
                                // Remove vertices altogether if we cannot display
                                adjustment = 0;
                            }
                            else
                            {
                                arcBounds = new RectangleF(pointerBounds.Left, pointerBounds.Top,
                                    pointerBounds.Width, pointerBounds.Width);

                                // Widen RectangleF if degenerate  so that Arc points will be visible
                                arcBounds = EnsureMinimumDegenerateArcBounds(arcBounds);
                                path.AddArc(arcBounds, 180.0f, 180.0f);
                            }
                            RectangleF arcBounds2 = new RectangleF(
                                pointerBounds.Left, pointerBounds.Top - pointerBounds.Height + adjustment,
                                pointerBounds.Width, pointerBounds.Height * 2 - adjustment);

                            // Widen RectangleF if degenerate  so that Arc points will be visible
                            arcBounds2 = EnsureMinimumDegenerateArcBounds(arcBounds2);
                            path.AddArc(arcBounds2, 0.0f, 180.0f);
                            break;
                        }
                }
                return path;
            }

            /// <summary>
            /// Raises any dimension under 2 to exactly 2 and leaves the position unchanged. A box
            /// 0.5 wide becomes 2 wide, and a 14 by 14 box is untouched.
            /// </summary>
            static RectangleF EnsureMinimumDegenerateArcBounds(RectangleF arcBounds)
            {
                if (arcBounds.Width < 2)
                {
                    arcBounds.Width = 2;
                }
                if (arcBounds.Height < 2)
                {
                    arcBounds.Height = 2;
                }
                return arcBounds;
            }
        }
        
        #region Raised
        /// <summary>
        /// Flat raised style: the tapered pointer path is filled with the pointer color and then
        /// given a glare.
        /// </summary>
        private class RaisedWithRoundedGripImpl : RaisedWithRoundedGripBaseImpl
        {
            #region Constants
            /// <summary>
            /// Glare angles passed to DrawGlare. The horizontal value is the default, and the
            /// vertical value replaces it when the slide is vertical.
            /// </summary>
            const float horizontalGlareAngle = 70.0f;
            const float verticalGlareAngle = -30.0f;
            #endregion
            
            public override string Name
            {
                get
                {
                    return "RaisedWithRoundedGrip";
                }
            }

            /// <summary>
            /// Uses the same CalculatePointerBounds and CreateTaperedPointer calls as
            /// HitTestPointer, so the painted pointer matches its hit area. The glare is drawn
            /// after the fill, so it shows on top of it.
            /// </summary>
            public override void DrawPointer(INumericPointer context, NumericPointerStyleDrawArgs args, double value)
            {
                value = NumericPointerStyle.ValidateArgs(context, args, value);
                Graphics graphics = args.Graphics;
                Rectangle bounds = args.Bounds;
                ISlide slide = CastToSlide(context);

                RectangleF pointerBounds;
                pointerBounds = CalculatePointerBounds(slide, bounds, value, PointerThickness);
                using (GraphicsPath graphicsPath = CreateTaperedPointer(slide.ScalePosition, pointerBounds))
                {
                    using (SolidBrush sb = new SolidBrush(context.PointerColor))
                    {
                        graphics.FillPath(sb, graphicsPath);
                        float angle = horizontalGlareAngle;
                        if (LinearNumericPointerStyle.IsVertical(slide))
                        {
                            angle = verticalGlareAngle;
                        }
                        GraphicsInternal.DrawGlare(graphics, pointerBounds, graphicsPath, angle);
                    }
                }
            }
        }
        /// <summary>
        /// 3D raised style: it shares the fill area and hit tests of the flat style, but its
        /// pointer is painted by Styles3D.DrawSlidePointer, and Is3D reports true.
        /// </summary>
        private class RaisedWithRoundedGrip3DImpl : RaisedWithRoundedGripBaseImpl
        {
            public override string Name
            {
                get
                {
                    return "RaisedWithRoundedGrip3D"; 
                }
            }
            public override bool Is3D
            {
                get
                {
                    return true;
                }
            }
            /// <summary>
            /// Rounds the float pointer rectangle to whole pixels, because the 3D drawer and the
            /// temporary bitmaps take an integer Rectangle.
            /// </summary>
            public override void DrawPointer(INumericPointer context, NumericPointerStyleDrawArgs args, double value)
            {
                value = NumericPointerStyle.ValidateArgs(context, args, value);
                Graphics graphics = args.Graphics;
                Rectangle bounds = args.Bounds;
                ISlide slide = CastToSlide(context);

                RectangleF pointerBounds = CalculatePointerBounds(slide, bounds, value, PointerThickness);
                DrawPointerStyleForRaisedWithRoundedGripStyle(slide.ScalePosition, graphics, Rectangle.Round(pointerBounds), context.PointerColor);
            }

            /// <summary>
            /// Styles3D is asked only for its Left and Bottom pointers. Right and Top are made by
            /// drawing one of those into a temporary bitmap of the pointer's size and flipping it,
            /// while LeftRight and TopBottom reuse Left and Bottom directly.
            /// </summary>
            static void DrawPointerStyleForRaisedWithRoundedGripStyle(NumericScalePosition position, Graphics graphics, Rectangle pointerBounds, Color pointerColor)
            {
                switch (position)
                {
                    case NumericScalePosition.Left:
                        NationalInstruments.Restricted.Styles3D.DrawSlidePointer(NationalInstruments.Restricted.SlidePointerStyle3D.Left, graphics, pointerBounds, pointerColor);
                        break;

                    case NumericScalePosition.Right:
                        // The Left pointer is drawn at the bitmap origin, mirrored horizontally,
                        // and then copied into the pointer bounds. The bitmap and its Graphics are
                        // disposed afterwards.
                        using (Image temp = GraphicsInternal.CreateBitmap(pointerBounds.Width, pointerBounds.Height))
                        {
                            using (Graphics tempGraphics = Graphics.FromImage(temp))
                            {
                                NationalInstruments.Restricted.Styles3D.DrawSlidePointer(NationalInstruments.Restricted.SlidePointerStyle3D.Left, tempGraphics, new Rectangle(0, 0, pointerBounds.Width, pointerBounds.Height), pointerColor);
                                temp.RotateFlip(RotateFlipType.RotateNoneFlipX);
                                graphics.DrawImage(temp, pointerBounds);
                            }
                        }
                        break;

                    case NumericScalePosition.Top:
                        using (Image temp = GraphicsInternal.CreateBitmap(pointerBounds.Width, pointerBounds.Height))
                        {
                            using (Graphics tempGraphics = Graphics.FromImage(temp))
                            {
                                NationalInstruments.Restricted.Styles3D.DrawSlidePointer(NationalInstruments.Restricted.SlidePointerStyle3D.Bottom, tempGraphics, new Rectangle(0, 0, pointerBounds.Width, pointerBounds.Height), pointerColor);
                                // Rotate180FlipX gives the same result as a vertical flip, so the
                                // Bottom pointer appears upside down at the Top position.
                                temp.RotateFlip(RotateFlipType.Rotate180FlipX);
                                graphics.DrawImage(temp, pointerBounds);
                            }
                        }
                        break;

                    case NumericScalePosition.Bottom:
                    case NumericScalePosition.TopBottom:
                        NationalInstruments.Restricted.Styles3D.DrawSlidePointer(NationalInstruments.Restricted.SlidePointerStyle3D.Bottom, graphics, pointerBounds, pointerColor);
                        break;

                    case NumericScalePosition.LeftRight:
                        NationalInstruments.Restricted.Styles3D.DrawSlidePointer(NationalInstruments.Restricted.SlidePointerStyle3D.Left, graphics, pointerBounds, pointerColor);
                        break;

                    // An unexpected position only trips Debug.Fail in debug builds, and in release
                    // builds nothing is drawn.
                    default:
                        Debug.Fail("Should never get here - position out of range.");
                        break;
                }
            }
        }
        #endregion 

        #endregion
    }
}
