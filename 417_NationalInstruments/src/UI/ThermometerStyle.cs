namespace NationalInstruments.UI
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Diagnostics;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using NationalInstruments;
	using NationalInstruments.Restricted;

	/// <summary>
	/// Abstract base class for thermometer styles.
	/// </summary>
	/// <include file='Utilities\Styles\RelativeOrientation\Doc\ThermometerStyle.xml' path='docs/class[@name="ThermometerStyle"]/*' />
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[Serializable]
	[TypeConverter(typeof(Converters.ThermometerStyleConverter))]
    [Editor("NationalInstruments.UI.Internal.Design.ThermometerStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
	public abstract class ThermometerStyle : LinearNumericPointerStyle
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ThermometerStyle"/> class.
		/// </summary>
		protected ThermometerStyle()
		{
		}

		/// <summary>
		/// Gets the <see cref="System.Type"/> of this style.
		/// </summary>
		/// <value></value>
		public sealed override Type UnderlyingType
		{
			get { return typeof (ThermometerStyle); }
		}


		/// <summary>
		/// Gets a <see cref="ThermometerStyle"/> that provides the default raised, 3D appearance with a
		/// symmetrical border around the fill. The fill area is constant regardless of the
		/// scale position or value displayed.
		/// </summary>
		/// <value>The style.</value>
		/// <include file='Utilities\Styles\RelativeOrientation\Doc\ThermometerStyle.xml' path='docs/property[@name="Raised3D"]/*' />
		public static ThermometerStyle Raised3D
		{
			get { return Raised3DStyle; }
		}

		/// <summary>
		/// Gets a <see cref="ThermometerStyle"/> that provides a rounded, nonsymmetrical appearance.
		/// The fill area is constant regardless of the scale position or value displayed.
		/// </summary>
		/// <value>The style.</value>
		/// <include file='Utilities\Styles\RelativeOrientation\Doc\ThermometerStyle.xml' path='docs/property[@name="Raised"]/*' />
		public static ThermometerStyle Raised
		{
			get { return RaisedStyle; }
		}

		/// <summary>
		/// Gets a <see cref="ThermometerStyle"/> that provides a flat, nonsymmetrical appearance.
		/// The fill area is constant regardless of the scale position or value displayed.
		/// </summary>
		/// <value>The style.</value>
		/// <include file='Utilities\Styles\RelativeOrientation\Doc\ThermometerStyle.xml' path='docs/property[@name="Flat"]/*' />
		public static ThermometerStyle Flat
		{
			get { return FlatStyle; }
		}

		#region NumericPointerStyle methods
		/// <summary>
		/// Draws the Pointer of the numeric displayed as a thermometer.
		/// </summary>
		/// <param name="context">The numeric pointer to draw for.</param>
		/// <param name="args">The arguments to draw.</param>
		/// <param name="value">The value to draw fill. Must be within value range of the <paramref name="context"/>.</param>
		/// <include file='Utilities\Styles\RelativeOrientation\Doc\ThermometerStyle.xml' path='docs/method[@name="ThermometerStyle.DrawPointer"]/*' />
		public override void DrawPointer(INumericPointer context, NumericPointerStyleDrawArgs args, double value)
		{
			// This override only validates its arguments and draws nothing. All drawing here
			// happens in DrawFillArea.
			value = ValidateArgs(context, args, value);
		}

		/// <summary>
		/// Gets the numeric pointer's <see cref="IThermometer"/>. Throws an exception if the pointer is not a thermometer.
		/// </summary>
		/// <param name="context">The numeric pointer to get the thermometer from.</param>
		/// <exception cref="InvalidCastException">The numeric pointer does not support <see cref="IThermometer"/>.</exception>
		/// <returns>IThermometer</returns>
		private static IThermometer GetThermometer(INumericPointer context)
		{
            // Every style here needs the IThermometer properties, so any other pointer type is
            // rejected with an invalid-cast error.
            IThermometer thermometer = context as IThermometer;
            if (thermometer == null)
            {
                throw ExceptionBuilderBase.InvalidCast("context", typeof(INumericPointer), typeof(IThermometer));
            }
            return thermometer;
		}
		#endregion NumericPointerStyle methods

        /// <summary>
        /// These three instances are shared by every control that uses these styles. For that
        /// reason, they hold no per-control state.
        /// </summary>
        private static readonly ThermometerStyle Raised3DStyle = new ThermometerStyle.Raise3DImpl();
        private static readonly ThermometerStyle RaisedStyle = new ThermometerStyle.RaisedImpl();
        private static readonly ThermometerStyle FlatStyle = new ThermometerStyle.FlatImpl();

		#region ThermometerStyle helper methods
        /// <summary>
        /// Base class that is shared between all ThermometerStyle implementations.
        /// </summary>
        private abstract class ThermometerBaseImpl : ThermometerStyle
        {
            /// <summary>
            /// Calculates the bounds where the fill area of the thermometer is drawn.
            /// </summary>
            protected abstract Rectangle CalculateThermometerFillAreaBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds);

            /// <summary>
            /// Gets the value that indicates whether supports custom bounds.
            /// </summary>
            /// <value><see langword="true"/> if custom bounds are supported; otherwise, <see langword="false"/>.</value>
            public override bool SupportsCustomBounds
            {
                // All thermometer styles report support for custom bounds, so the "Old" bounds
                // paths run only when the context's own style reports otherwise.
                get { return true; }
            }

            /// <summary>
            /// Gets the one pixel wide rectangle that marks the current value across the inner tube.
            /// </summary>
            protected static RectangleF GetFillLineRectangle(ILinearNumericPointer context, Graphics graphics, Rectangle bounds, RectangleF innerTubeBounds, double value)
            {
                PointF startPoint;
                PointF endPoint;
                LinearNumericPointerStyle.MapContextValue(context, bounds, value, out startPoint, out endPoint);

                RectangleF fillLineRectangle;
                if (LinearNumericPointerStyle.IsVertical(context))
                {
                    startPoint.X = innerTubeBounds.X;
                    endPoint.X = innerTubeBounds.Right;
                    // A vertical value line is one pixel high and spans the inner tube width, at
                    // the mapped Y coordinate.
                    fillLineRectangle = new RectangleF(startPoint.X, startPoint.Y, innerTubeBounds.Width, 1);
                }
                else
                {
                    startPoint.Y = innerTubeBounds.Bottom;
                    endPoint.Y = innerTubeBounds.Top;
                    // A horizontal value line is one pixel wide and spans the inner tube height,
                    // at the mapped X coordinate.
                    fillLineRectangle = new RectangleF(endPoint.X, endPoint.Y, 1, innerTubeBounds.Height);
                }
                return fillLineRectangle;
            }
        }

        /// <summary>
        /// Implementation of ThermometerStyle3D
        /// </summary>
        private class Raise3DImpl : ThermometerBaseImpl
        {
            private const int BorderRectangleSize = 10;

            private static readonly Size BorderSize = new Size(BorderRectangleSize, BorderRectangleSize);


            /// <inheritdoc />
            public override string Name
            {
                get { return "Raised3D"; }
            }

            /// <inheritdoc />
            public override bool Is3D
            {
                get { return true; }
            }

            /// <inheritdoc />
            public override LinearNumericPointerHitTestInfo HitTest(ILinearNumericPointer context, Rectangle bounds, int x, int y)
            {
                NumericPointerStyle.ValidateArgs(context);
                LinearNumericPointerHitTestInfo result = LinearNumericPointerHitTestInfo.None;

                IGraphicsCreationService graphicsService = context.GetService(typeof(IGraphicsCreationService)) as IGraphicsCreationService;
                // Without a graphics creation service, no bounds can be measured, and the result
                // is always None.
                if (graphicsService != null)
                {
                    Rectangle scaleReferenceBounds;
                    Rectangle scaleHitTestBounds;
                    Rectangle fillArea;
                    using (Graphics graphics = graphicsService.CreateGraphics())
                    {
                        // First we need a bounds defining the scale.
                        Rectangle scaleBounds = LinearNumericPointerStyle.GetContextScaleReferenceBounds(context, graphics, bounds);
                        // Next we need the bounds of the tube area
                        fillArea = CalculateThermometerFillAreaBounds(context, graphics, bounds);
                        // Finally we need to calculate the actual scale and scale hit test bounds from those two 
                        LinearNumericPointerStyle.CalculateScaleBounds(context, graphics, bounds, scaleBounds, out scaleReferenceBounds, out scaleHitTestBounds);
                    }
                    // The scale area is tested first, so a point on the scale never counts as
                    // pointer or fill. The minimum and maximum labels are excluded from the scale
                    // area.
                    if (scaleReferenceBounds.Contains(x, y) ||
                        scaleHitTestBounds.Contains(x, y))
                    {
                        LinearNumericPointerManager manager = context.GetService(typeof(LinearNumericPointerManager)) as LinearNumericPointerManager;
                        // If there is no manager, a point over the scale reports None instead of
                        // ScaleArea.
                        if (manager != null &&
                            NationalInstruments.UI.NumericPointerStyle.IsMinOrMaxLabel(manager, x, y) == false)
                        {
                            result = LinearNumericPointerHitTestInfo.ScaleArea;
                        }
                    }
                    else
                    {
                        IThermometer thermometer = NationalInstruments.UI.ThermometerStyle.GetThermometer(context);
                        RectangleF fillAreaBounds;
                        RectangleF fillBackAreaBounds;
                        RectangleF fillBounds;

                        LinearNumericPointerStyle.CalculateFillBackAreaAndFillArea(context, bounds, fillArea,
                            thermometer.FillMode, thermometer.FillBaseValue, out fillAreaBounds, out fillBackAreaBounds,
                            out fillBounds, context.Value);

                        // The pointer is tested before fill, so it wins where the two overlap.
                        if (HitTestPointer(context, thermometer.FillMode, bounds, x, y))
                        {
                            result = LinearNumericPointerHitTestInfo.Pointer;
                        }
                        else
                        {
                            // Big ellipsis path on top.
                            using (GraphicsPath topEllipsis = new GraphicsPath())
                            using (GraphicsPath bottomEllipsis = new GraphicsPath())
                            {
                                if (LinearNumericPointerStyle.IsVertical(context))
                                {
                                    Rectangle top = GetTopBorderRectangle(fillArea);
                                    Rectangle bottom = GetBottomBorderRectangle(fillArea);
                                    // The top path is the upper half of the top ellipse. The
                                    // bottom path is the lower half of the bottom ellipse, traced
                                    // in the other direction.
                                    topEllipsis.AddArc(top, 180, 180);
                                    bottomEllipsis.AddArc(bottom, 180, -180);
                                }
                                else
                                {
                                    Rectangle right = GetRightBorderRectangle(fillArea);
                                    Rectangle left = GetLeftBorderRectangle(fillArea);
                                    // In the horizontal case, the right half of the right ellipse
                                    // and the left half of the left ellipse make the end caps.
                                    topEllipsis.AddArc(right, 270, 180);
                                    bottomEllipsis.AddArc(left, 90, 180);
                                }

                                // Fill is tested before the fill background, because the
                                // background path covers the whole tube, including the filled
                                // part.
                                if (Hit3DFillArea(context, thermometer.FillMode, fillBounds, topEllipsis, bottomEllipsis, x, y))
                                {
                                    result = LinearNumericPointerHitTestInfo.Fill;
                                }
                                else if (HitTestFillBackArea(fillArea, topEllipsis, bottomEllipsis, x, y))
                                {
                                    result = LinearNumericPointerHitTestInfo.FillBackground;
                                }
                            }
                        }
                    }
                }
                return result;
            }

            private static Rectangle GetTopBorderRectangle(Rectangle contextFillArea)
            {
                // The top border rectangle is 20 pixels tall, centred on the fill area's top edge.
                // Its upper half-arc therefore covers the 10 pixel border.
                return new Rectangle(contextFillArea.Left, contextFillArea.Top - BorderRectangleSize, contextFillArea.Width, BorderRectangleSize * 2);
            }

            private static Rectangle GetBottomBorderRectangle(Rectangle contextFillArea)
            {
                return new Rectangle(contextFillArea.Left, contextFillArea.Bottom - BorderRectangleSize, contextFillArea.Width, BorderRectangleSize * 2);
            }

            private static Rectangle GetRightBorderRectangle(Rectangle contextFillArea)
            {
                return new Rectangle(contextFillArea.Right - BorderRectangleSize, contextFillArea.Top, BorderRectangleSize * 2, contextFillArea.Height);
            }

            private static Rectangle GetLeftBorderRectangle(Rectangle contextFillArea)
            {
                return new Rectangle(contextFillArea.Left - BorderRectangleSize, contextFillArea.Top, BorderRectangleSize * 2, contextFillArea.Height);
            }

            private static bool Hit3DFillArea(ILinearNumericPointer context, NumericFillMode fillMode, RectangleF fillBounds, GraphicsPath topEllipsis, GraphicsPath bottomEllipsis, int x, int y)
            {
                bool result = false;
                using (GraphicsPath fillei = CreateFillGraphicsPath(context, fillMode, fillBounds, topEllipsis, bottomEllipsis))
                {
                    result = fillei.IsVisible(x, y);
                }
                return result;
            }

            private static bool HitTestFillBackArea(Rectangle fillArea, GraphicsPath topEllipsis, GraphicsPath bottomEllipsis, int x, int y)
            {
                bool result = false;
                using (GraphicsPath backAreaei = CreateFillBackAreaGraphicsPath(fillArea, topEllipsis, bottomEllipsis))
                {
                    result = backAreaei.IsVisible(x, y);
                }
                return result;
            }

            ///<summary>
            ///Gets the scale reference bounds.
            ///</summary>
            internal override Rectangle GetScaleReferenceBoundsOld(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                Rectangle contextFillAreaBounds = LinearNumericPointerStyle.GetScaleReferenceBoundsInternal(context, graphics, bounds);
                return AdjustFillAreaBoundsForBorder(context, contextFillAreaBounds, BorderSize);
            }

            internal override Rectangle GetScaleReferenceBoundsNew(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                // Fill area: The fill area is able to have a border so we need to consider that.
                Rectangle fillArea = LinearNumericPointerStyle.GetContextFillAreaBounds(context, graphics, bounds);
                // Vertically, the scale spans the fill area's length (inside the border caps) and
                // the border area's width. Horizontally, this is swapped.
                fillArea = LinearNumericPointerStyle.AdjustFillAreaBoundsForBorder(context, fillArea, BorderSize);

                // Border Area: The border area is what the custom bounds will define, so this 
                //              is what we use to determine the scale.
                Rectangle borderArea = LinearNumericPointerStyle.GetContextBorderBounds(context, graphics, bounds);

                Rectangle scaleRefBounds = Rectangle.Empty;
                if (LinearNumericPointerStyle.IsVertical(context))
                {
                    scaleRefBounds = Rectangle.FromLTRB(borderArea.Left,
                                                        fillArea.Top,
                                                        borderArea.Right,
                                                        fillArea.Bottom);
                }
                else
                {
                    scaleRefBounds = Rectangle.FromLTRB(fillArea.Left,
                                                        borderArea.Top,
                                                        fillArea.Right,
                                                        borderArea.Bottom);
                }

                return scaleRefBounds;
            }

            private static Rectangle CalculateTubeBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                Rectangle tube = LinearNumericPointerStyle.GetContextScaleReferenceBounds(context, graphics, bounds);
                return tube;
            }

            /// <inheritdoc />
            public override Rectangle GetBorderBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                NumericPointerStyle.ValidateArgs(context, graphics);
                // For Raised3D, the border bounds are the fill area bounds. The caps are drawn
                // outside them.
                return this.GetFillAreaBounds(context, graphics, bounds);
            }

            /// <inheritdoc />
            public override Rectangle GetFillAreaBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                NumericPointerStyle.ValidateArgs(context, graphics);
                return LinearNumericPointerStyle.GetScaleReferenceBoundsInternal(context, graphics, bounds);
            }

            /// <inheritdoc />
            protected override Rectangle CalculateThermometerFillAreaBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                Rectangle fillAreaBounds;
                LinearNumericPointerStyle custStyle = LinearNumericPointerStyle.ToLinearNumericPointerStyle(context.GetStyle());
                if (custStyle.SupportsCustomBounds)
                {
                    fillAreaBounds = LinearNumericPointerStyle.GetContextFillAreaBounds(context, graphics, bounds);
                    fillAreaBounds = LinearNumericPointerStyle.AdjustFillAreaBoundsForBorder(context, fillAreaBounds, BorderSize);
                }
                else
                {
                    fillAreaBounds = CalculateTubeBounds(context, graphics, bounds);
                }
                return fillAreaBounds;
            }

            /// <inheritdoc />
            [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
            [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
            public override void DrawFillArea(ILinearNumericPointer context, LinearNumericPointerStyleDrawArgs args, double value)
            {
                value = NumericPointerStyle.ValidateArgs(context, args, value);

                Graphics graphics = args.Graphics;
                Rectangle bounds = args.Bounds;

                Rectangle fillArea = CalculateThermometerFillAreaBounds(context, graphics, bounds);
                IThermometer thermometer = NationalInstruments.UI.ThermometerStyle.GetThermometer(context);

                RectangleF fillBackAreaTubeBounds;
                RectangleF fillBackAreaBulbBounds;
                RectangleF fillTubeBounds;

                LinearNumericPointerStyle.CalculateFillBackAreaAndFillArea(context, bounds, fillArea,
                    thermometer.FillMode, thermometer.FillBaseValue, out fillBackAreaTubeBounds, out fillBackAreaBulbBounds,
                    out fillTubeBounds, value);

                Rectangle fillBackAreaInnerTube = Rectangle.Round(fillBackAreaTubeBounds);
                Rectangle fillBackAreaInnerBulb = Rectangle.Round(fillBackAreaBulbBounds);
                Rectangle fillAreaInnerTube = Rectangle.Round(fillTubeBounds);

                Rectangle fillBackAreaBorderTube = Rectangle.Empty;
                Rectangle fillBackAreaBorderBulb = Rectangle.Empty;

                //The bounds that are relevant for the border.
                Rectangle fillBackAreaOuterTube = fillArea;
                Rectangle fillAreaOuterTube = fillArea;

                //Calculate the inverted scale border colors.
                Color fillBackBorderTopLeft = context.FillBackColor;
                Color fillBackBorderBottomRight = context.FillBackColor;

                // check if the scale is inverted and if the fillmode in invertedScale = FillArea to scale.Minimum, else if InvertedScale == false fillmode is FillArea to scale.Maximum.
                if (!thermometer.InvertedScale && thermometer.FillMode == NumericFillMode.ToMaximum || thermometer.InvertedScale && thermometer.FillMode == NumericFillMode.ToMinimum)
                {
                    fillBackBorderTopLeft = context.FillColor;
                }
                // check if InvertedScale == false and FillMode is FillArea to scale.Minimum or if InvertedScale is true and FillMode is FillAreaso scale.Maximum. 
                if (!thermometer.InvertedScale && thermometer.FillMode == NumericFillMode.ToMinimum || thermometer.InvertedScale && thermometer.FillMode == NumericFillMode.ToMaximum)
                {
                    fillBackBorderBottomRight = context.FillColor;
                }

                if (LinearNumericPointerStyle.IsVertical(context))
                {
                    // The border cap is BorderRectangleSize (10) pixels tall, directly above the
                    // fill area. The bulb-end cap is the same height, directly below it.
                    fillBackAreaBorderTube = new Rectangle(fillBackAreaOuterTube.Left, fillBackAreaOuterTube.Top - BorderRectangleSize, fillBackAreaOuterTube.Width, BorderRectangleSize);
                    fillBackAreaBorderBulb = new Rectangle(fillAreaOuterTube.Left, fillAreaOuterTube.Bottom, fillAreaOuterTube.Width, BorderRectangleSize);

                    // Draw FillBackColor for FillBackArea
                    Styles3D.DrawThermometer(ThermometerStyle3D.FillArea, graphics, fillBackAreaInnerTube, context.FillBackColor);
                    Styles3D.DrawThermometer(ThermometerStyle3D.FillArea, graphics, fillBackAreaInnerBulb, context.FillBackColor);

                    //Draw the fill unless there is no fill mode.
                    if (context.FillMode != NumericFillMode.None)
                    {
                        // The fill tube is drawn over the background tube and bulb, so the draw
                        // order gives the fill priority.
                        Styles3D.DrawThermometer(ThermometerStyle3D.FillArea, graphics, fillAreaInnerTube, context.FillColor);
                    }
                    Styles3D.DrawThermometer(ThermometerStyle3D.Top, graphics, fillBackAreaBorderTube, fillBackBorderTopLeft);
                    Styles3D.DrawThermometer(ThermometerStyle3D.Bottom, graphics, fillBackAreaBorderBulb, fillBackBorderBottomRight);
                }
                else
                {
                    // In the horizontal case, the caps are 10 pixels wide, placed right of the
                    // fill area and left of it.
                    fillBackAreaBorderTube = new Rectangle(fillBackAreaOuterTube.Right, fillBackAreaOuterTube.Top, BorderRectangleSize, fillBackAreaOuterTube.Height);
                    fillBackAreaBorderBulb = new Rectangle(fillAreaOuterTube.Left - BorderRectangleSize, fillAreaOuterTube.Top, BorderRectangleSize, fillAreaOuterTube.Height);

                    // Draw FillBackColor for FillBackArea
                    DrawThermometerRotated(graphics, ThermometerStyle3D.FillArea, fillBackAreaInnerTube, context.FillBackColor);
                    DrawThermometerRotated(graphics, ThermometerStyle3D.FillArea, fillBackAreaInnerBulb, context.FillBackColor);

                    //Draw the fill unless there is no fill mode.
                    if (context.FillMode != NumericFillMode.None)
                    {
                        DrawThermometerRotated(graphics, ThermometerStyle3D.FillArea, fillAreaInnerTube, context.FillColor);
                    }
                    DrawThermometerRotatedTopLeft(graphics, ThermometerStyle3D.Bottom, fillBackAreaBorderTube, fillBackBorderTopLeft);
                    DrawThermometerRotatedTopLeft(graphics, ThermometerStyle3D.Top, fillBackAreaBorderBulb, fillBackBorderBottomRight);
                }

                // If Fillmode is none we want to draw a line to indicate the current value. However Color.FillColor.FillStyle.Empty is the default FillStyle if not specified.
                // by default ThermometerStyle.Raised3d sets InvertedScale to false so the Empty fillcolor would cause the
                // Line to appear. But if you don't draw it the color should default to ForeColor.
                // We don't want this behavior so we modified this section to wite out the color. The color will be FillColor has fillmode none and fillstyle is empty.
                if (context.FillMode == NumericFillMode.None)
                {

                    RectangleF fillLineRectangle = GetFillLineRectangle(context, graphics, bounds, fillAreaOuterTube, value);

                    Styles3D.DrawThermometer(ThermometerStyle3D.FillArea, graphics,
                        Rectangle.Round(fillLineRectangle),
                        context.FillColor);
                }
            }

            private static void DrawThermometerRotated(Graphics graphics, ThermometerStyle3D thermometerStyle3D, Rectangle rectangle, Color backColor)
            {
                // An empty or negative rectangle is skipped, because a bitmap needs a positive
                // size.
                if (rectangle.Height > 0 && rectangle.Width > 0)
                {
                    // The bitmap is created with width and height swapped. The vertical 3D shape
                    // is drawn upright into it, then rotated while being drawn.
                    using (Image image = GraphicsInternal.CreateBitmap(rectangle.Height, rectangle.Width))
                    using (Graphics imageGraphics = Graphics.FromImage(image))
                    {
                        Styles3D.DrawThermometer(thermometerStyle3D, imageGraphics, new Rectangle(0, 0, rectangle.Height, rectangle.Width), backColor);
                        // DrawImage maps the bitmap's upper-left, upper-right and lower-left
                        // corners to these three points. That rotates it 90 degrees clockwise into
                        // the target rectangle.
                        graphics.DrawImage(image, new Point[] {new Point(rectangle.Right, rectangle.Top),
                                                  new Point(rectangle.Right, rectangle.Bottom),
                                                  new Point(rectangle.Left, rectangle.Top)});
                    }
                }
            }

            private static void DrawThermometerRotatedTopLeft(Graphics graphics, ThermometerStyle3D thermometerStyle3D, Rectangle rectangle, Color backColor)
            {
                if (rectangle.Height > 0 && rectangle.Width > 0)
                {
                    using (Image image = GraphicsInternal.CreateBitmap(rectangle.Height, rectangle.Width))
                    using (Graphics imageGraphics = Graphics.FromImage(image))
                    {
                        Styles3D.DrawThermometer(thermometerStyle3D, imageGraphics, new Rectangle(0, 0, rectangle.Height, rectangle.Width), backColor);
                        // The image is mirrored first. The points then map its upper-left corner
                        // to the bottom-left and its upper-right corner to the top-left, a
                        // counter-clockwise turn. Together these give the mirrored orientation
                        // needed for the end caps.
                        image.RotateFlip(RotateFlipType.RotateNoneFlipX);
                        graphics.DrawImage(image, new Point[] {new Point(rectangle.Left, rectangle.Bottom),
                                                  new Point(rectangle.Left, rectangle.Top),
                                                  new Point(rectangle.Right, rectangle.Bottom)});
                    }
                }
            }

            private static GraphicsPath CreateFillGraphicsPath(ILinearNumericPointer context, NumericFillMode fillMode, RectangleF fillBounds, GraphicsPath topEllipsis, GraphicsPath bottomEllipsis)
            {
                GraphicsPath fillei = new System.Drawing.Drawing2D.GraphicsPath();
                if (LinearNumericPointerStyle.IsVertical(context))
                {
                    switch (fillMode)
                    {
                        case NumericFillMode.None:
                            break;
                        case NumericFillMode.ToMaximum:
                            if (context.InvertedScale)
                            {
                                AddBottomEllipsisToFill(bottomEllipsis, fillBounds, fillei);
                            }
                            else
                            {
                                AddTopEllipsisToFill(topEllipsis, fillBounds, fillei);
                            }
                            break;
                        case NumericFillMode.ToMinimum:
                            if (context.InvertedScale)
                            {
                                AddTopEllipsisToFill(topEllipsis, fillBounds, fillei);
                            }
                            else
                            {
                                AddBottomEllipsisToFill(bottomEllipsis, fillBounds, fillei);
                            }
                            break;
                        case NumericFillMode.ToBaseValue:
                            fillei.AddRectangle(fillBounds);
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    switch (fillMode)
                    {
                        case NumericFillMode.ToMaximum:
                            if (context.InvertedScale)
                            {
                                AddRightEllipsisToFill(bottomEllipsis, fillBounds, fillei);
                            }
                            else
                            {
                                AddLeftEllipsisToFill(topEllipsis, fillBounds, fillei);
                            }
                            break;
                        case NumericFillMode.ToMinimum:
                            if (context.InvertedScale)
                            {
                                AddLeftEllipsisToFill(topEllipsis, fillBounds, fillei);
                            }
                            else
                            {
                                AddRightEllipsisToFill(bottomEllipsis, fillBounds, fillei);
                            }
                            break;
                        case NumericFillMode.ToBaseValue:
                            fillei.AddRectangle(fillBounds);
                            break;
                        case NumericFillMode.None:
                            break;
                        default:
                            break;
                    }
                }
                return fillei;
            }

            private static void AddTopEllipsisToFill(GraphicsPath topEllipsis, RectangleF fillBounds, GraphicsPath fillei)
            {
                fillei.AddPath(topEllipsis, false);
                fillei.AddRectangle(fillBounds);
            }

            private static void AddBottomEllipsisToFill(GraphicsPath bottomEllipsis, RectangleF fillBounds, GraphicsPath fillei)
            {
                fillei.AddPath(bottomEllipsis, false);
                fillei.AddRectangle(fillBounds);
            }

            private static void AddLeftEllipsisToFill(GraphicsPath topEllipsis, RectangleF fillBounds, GraphicsPath fillei)
            {
                fillei.AddPath(topEllipsis, false);
                fillei.AddRectangle(fillBounds);
            }

            private static void AddRightEllipsisToFill(GraphicsPath bottomEllipsis, RectangleF fillBounds, GraphicsPath fillei)
            {
                fillei.AddPath(bottomEllipsis, false);
                fillei.AddRectangle(fillBounds);
            }

            private static GraphicsPath CreateFillBackAreaGraphicsPath(Rectangle fillArea, GraphicsPath topEllipsis, GraphicsPath bottomEllipsis)
            {
                GraphicsPath result = new System.Drawing.Drawing2D.GraphicsPath();
                result.AddPath(topEllipsis, false);
                result.AddRectangle(fillArea);
                result.AddPath(bottomEllipsis, false);

                return result;
            }
        }

        /// <summary>
		/// Base class that is shared between raised and flat ThermometerStyle implementations.
		/// </summary>
        private abstract class FlatRaisedBaseImpl : ThermometerBaseImpl
        {
            #region Constants
            /// <summary>
            /// Defines the diameter of the bulb in relation to the tube. The bulb diameter
            /// is 2 times the diameter of the tube so that its center therefore lies on the
            /// edge of the tube.
            /// </summary>
            protected const float BottomBulbFactor = 2.0f;

            /// <summary>
            /// Defines the offset of the inner tube compared to the outer tube. The bulb
            /// also uses the same offset so the proportions are fixed.
            /// Constant is used for flat thermometers.
            /// </summary>
            private const float InnerTubeOffsetDefault = 0.33f;

            /// <summary>
            /// Defines the offset of the inner bulb compared to the outer bulb for a flat thermometer. 
            /// Constant is used if not overridden in derived classes.
            /// </summary>
            private const float InnerBottomBulbOffsetDefault = 0.2f;
            #endregion Constants

            #region Properties
            /// <summary>
            /// Gets the inner tube offset. This can be overriden in derived classes to return a different value.
            /// </summary>
            /// <value>The inner tube offset.</value>
            protected virtual float InnerTubeOffset
            {
                get { return InnerTubeOffsetDefault; }
            }

            /// <summary>
            /// Gets the inner bottom bulb offset. This can be overriden in derived classes to return a different value.
            /// </summary>
            /// <value>The inner bottom bulb offset.</value>
            protected virtual float InnerBottomBulbOffset
            {
                get { return InnerBottomBulbOffsetDefault; }
            }
            #endregion Properties

            #region Flat and raised thermometer hit test methods
            /// <summary>
            /// Determines whether the fill is visible via the x and y coordinate.
            /// </summary>
            /// <param name="thermometer">The thermometer.</param>
            /// <param name="graphics">The graphics object the context is drawn on.</param>
            /// <param name="fillMode">The fill mode.</param>
            /// <param name="fillAreaBounds">The fill area bounds.</param>
            /// <param name="fillBounds">The fill bounds.</param>
            /// <param name="innerBottomBulbPath">The inner bottom bulb path.</param>
            /// <param name="x">The x coordinate.</param>
            /// <param name="y">The Y coordinate.</param>
            /// <returns>
            /// <see langword="true"/> if the fill is visible at the x and y coordinate; otherwise, <see langword="false"/>.
            /// </returns>
            protected abstract bool HitTestFill(IThermometer thermometer, Graphics graphics,
                NumericFillMode fillMode, Rectangle fillAreaBounds, RectangleF fillBounds,
                GraphicsPath innerBottomBulbPath, int x, int y);

            /// <summary>
            /// Determines whether the background behind the fill is visible via the x and y coordinate. 
            /// The background will be the FillBackColor of the indicator set with the FillStyle.
            /// </summary>
            /// <param name="context">The linear numeric pointer.</param>
            /// <param name="graphics">The graphics object the context is drawn on.</param>
            /// <param name="fillAreaBounds">The fill area bounds.</param>
            /// <param name="innerBottomBulbPath">The inner bottom bulb path.</param>
            /// <param name="x">The x coordinate.</param>
            /// <param name="y">The Y coordinate.</param>
            /// <returns>
            /// <see langword="true"/> if the background is visible at the x and y coordinate; otherwise, <see langword="false"/>.
            /// </returns>
            protected abstract bool HitTestFillBackArea(ILinearNumericPointer context, Graphics graphics,
                RectangleF fillAreaBounds, GraphicsPath innerBottomBulbPath, int x, int y);
            #endregion Flat and raised thermometer hit test methods

            /// <summary>
            /// Derived flat and raised thermometer implementations need to define the inner tube bounds,
            /// since the radius of the bulb also depends on the tube.
            /// </summary>
            protected abstract Rectangle GetInnerTubeBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds, RectangleF fillAreaBounds);

            /// <summary>
            /// Gets the border bounds used when custom bounds are not supported.
            /// </summary>
            protected abstract Rectangle GetBorderBoundsOld(ILinearNumericPointer context, Graphics graphics, Rectangle bounds);

            /// <summary>
            /// Gets the fill area bounds used when custom bounds are not supported.
            /// </summary>
            protected abstract Rectangle GetFillAreaBoundsOld(ILinearNumericPointer context, Graphics graphics, Rectangle bounds);

            /// <summary>
            /// Draws the fill.
            /// </summary>
            /// <remarks>The FillMode in the context decides how the fill is drawn.</remarks>
            /// <param name="context">The context.</param>
            /// <param name="graphics">The graphics.</param>
            /// <param name="backColorBrush">The back color brush.</param>
            /// <param name="fillBrush">The fill brush.</param>
            /// <param name="fillAreaInnerTube">The fill tube bounds.</param>
            protected static void DrawFillArea(ILinearNumericPointer context, Graphics graphics, Brush backColorBrush, Brush fillBrush, RectangleF fillAreaInnerTube)
            {
                // The fill-area of the flat and raised thermometer is drawn quite differently 
                // depending on whether the FillMode is None or not.

                // if no fillmode, the fillarea always draws background colors for flat and raised (like 3d without fillmode).
                // Otherwise, draw each fillarea in fillcolor, so the background is drawn first and on top of it the fillcolor in one solid color
                if (context.FillStyle == FillStyle.None || context.FillMode == NumericFillMode.None)
                {
                    graphics.FillRectangle(backColorBrush, fillAreaInnerTube);
                }
                else
                {
                    graphics.FillRectangle(fillBrush, fillAreaInnerTube);
                }
            }

            ///<summary>
            ///Draws the fill area's bottom bulb.
            ///</summary>
            protected static void DrawBottomBulb(IThermometer thermometer, Graphics graphics, GraphicsPath innerBulbPath, Brush fillBrush, Brush backColorBrush)
            {
                // Since raised thermometer use a constant bulb with not offset both flat and raised call this method at 
                // the end because the raised versions bulb is overdrawn by the backArea. We need to write the full thing now.

                // if this is a value != none and the fill mode is FillToMaximum or inverted FillToMinimum it is part of the front
                // if the value != none and the fill mode is fillToMinmimum or inverted FillToMaximum the bulb should be drawn part of the back
                // if the value == none, the bulb is always part of the back
                if (IsBottomBulbPartOfBackGround(thermometer))
                {
                    graphics.FillPath(backColorBrush, innerBulbPath);
                }
                else
                {
                    graphics.FillPath(fillBrush, innerBulbPath);
                }
            }

            ///<summary>
            ///Determines whether the <paramref name="thermometer"/>' bottom bulb part of background.
            ///</summary>
            /// <param name="thermometer">The thermometer.</param>
            /// <returns>
            /// 	<see langword="true"/> if [is bottom bulb part of background] [the specified thermometer]; otherwise, <see langword="false"/>.
            /// </returns>
            protected static bool IsBottomBulbPartOfBackGround(IThermometer thermometer)
            {
                if (thermometer.FillStyle != FillStyle.None)
                {
                    // This returns false (bulb drawn in fill colour) only when a fill style is set
                    // and the fill runs toward the bulb end. That happens in two cases: ToMinimum
                    // on a normal scale, or ToMaximum on an inverted scale. Every other
                    // combination, including FillMode None, returns true.
                    if ((!thermometer.InvertedScale && thermometer.FillMode != NumericFillMode.ToMaximum)
                        || (thermometer.InvertedScale && thermometer.FillMode != NumericFillMode.ToMinimum))
                    {
                        // The inner test is true only when neither the "inverted and not
                        // ToMaximum" case nor the "normal and not ToMinimum" case holds. Together
                        // with the outer test, that leaves exactly the two bulb-filling
                        // combinations.
                        if (!((thermometer.InvertedScale && thermometer.FillMode != NumericFillMode.ToMaximum)
                            || (!thermometer.InvertedScale && thermometer.FillMode != NumericFillMode.ToMinimum)))
                        {
                            // this is the only case that the bulb is drawn colored
                            return false;
                        }
                    }
                }
                return true;
            }

            /// <summary>
            /// Gets the inner bottom bulb bounds that potentially define the fill bounds.
            /// </summary>
            /// <param name="context">The context.</param>
            /// <param name="graphics">The graphics object the context is drawn on.</param>
            /// <param name="bounds">The bounds.</param>
            /// <param name="fillAreaBounds">The fill area bounds.</param>
            /// <returns>RectangleF</returns>
            protected RectangleF GetInnerBottomBulbBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds, RectangleF fillAreaBounds)
            {
                RectangleF bottomBulbBounds;
                GetBottomBulbRadius(context, graphics, bounds, fillAreaBounds, out bottomBulbBounds);

                // The offset is a negative fraction of the bulb width, so Inflate shrinks the bulb
                // on all sides. For example, a 40 pixel bulb with offset 0.2 loses 8 on each side
                // and becomes 24. With RaisedImpl's offset of 0 the bulb is unchanged.
                float offset = bottomBulbBounds.Width * -InnerBottomBulbOffset;
                bottomBulbBounds.Inflate(offset, offset);

                return bottomBulbBounds;
            }

            /// <summary>
            /// Creates the inner bottom bulb path.
            /// </summary>
            /// <param name="context">The linear numeric pointer.</param>
            /// <param name="graphics">The graphics object the context is drawn on.</param>
            /// <param name="innerBottomBulbBounds">The inner bottom bulb bounds.</param>
            /// <returns>The graphics path created from the bounds.</returns>
            protected static GraphicsPath CreateInnerBottomBulbPath(ILinearNumericPointer context, Graphics graphics, RectangleF innerBottomBulbBounds)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddEllipse(innerBottomBulbBounds);
                return path;
            }

            /// <summary>
            /// Gets the radius of the bottom bulb defined by the <paramref name="fillAreaBounds"/>.
            /// </summary>
            protected static float GetBottomBulbRadius(ILinearNumericPointer context, Graphics graphics, Rectangle bounds, RectangleF fillAreaBounds, out RectangleF bottomBulb)
            {
                float r;  // Radius of the bulb.
                float d;  // Diameter of the bulb.

                if (LinearNumericPointerStyle.IsVertical(context))
                {
                    // With BottomBulbFactor 2, the radius equals the tube width minus 1. For
                    // example, a width of 20 gives r = 19 and a diameter of 38. That makes the
                    // bulb nearly twice as wide as the tube.
                    r = (fillAreaBounds.Width / 2.0f) * BottomBulbFactor - 1;
                    d = r * 2.0f;
                    // The bulb is centred horizontally on the tube. For a width of 20 it starts 9
                    // pixels to the left of the tube (r - width / 2). Before the shift below, its
                    // centre sits on the tube's bottom edge.
                    bottomBulb = new RectangleF(
                        fillAreaBounds.X - (r - fillAreaBounds.Width / 2.0f),
                        fillAreaBounds.Bottom - r,
                        d,
                        d);
                    float deltaX = CalculateLowerPointTangentToCircle(fillAreaBounds.Width / 2.0f, r);

                    // The bulb is pushed down by the chord distance (about 16.16 for width 20).
                    // This puts the point where the bulb meets the tube sides on the tube's bottom
                    // edge, instead of the tube ending inside the circle.
                    bottomBulb.Y = bottomBulb.Y + deltaX;
                }
                else
                {
                    // This is the horizontal case, mirrored from the vertical one. It uses height
                    // in place of width, and the bulb sits on the left (minimum) end.
                    r = (fillAreaBounds.Height / 2.0f) * BottomBulbFactor - 1;
                    d = r * 2.0f;
                    bottomBulb = new RectangleF(
                        fillAreaBounds.X - r,
                        fillAreaBounds.Y - (r - fillAreaBounds.Height / 2.0f),
                        d,
                        d);
                    float deltaY = CalculateLowerPointTangentToCircle(fillAreaBounds.Height / 2.0f, r);

                    // Here the bulb moves left, away from the tube, because the bulb end of a
                    // horizontal thermometer is on the left.
                    bottomBulb.X = bottomBulb.X - deltaY;
                }
                return r;
            }

            /// <summary>
            /// Gets the path used for the thermometer's outline, which
            /// is necessary for flat thermometers to use DrawPath instead
            /// of DrawRectangle.
            /// </summary>
            /// <remarks>
            /// Problem is that the bottom bulb's circle center does not lie inside
            /// the tube. Because of that the plain tube draw would always be visible.
            /// For the tube, the outer border simply is the scale reference bounds and
            /// the radius of the bulb is also given, so all parts are existing.
            /// So the only problem is that the bottom here doesn't connect with a 90 degree
            /// angle.</remarks>
            /// <param name="context">The context.</param>
            /// <param name="graphics">The graphics.</param>
            /// <param name="bounds">The bounds.</param>
            /// <returns>The outer path for the border.</returns>
            protected static GraphicsPath CreateOuterPath(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                GraphicsPath path = new GraphicsPath();

                RectangleF scaleReferenceBounds = LinearNumericPointerStyle.GetContextScaleReferenceBounds(context, graphics, bounds);

                if (LinearNumericPointerStyle.IsVertical(context))
                {
                    RectangleF tube = new RectangleF(
                        scaleReferenceBounds.X, scaleReferenceBounds.Y - scaleReferenceBounds.Width / 2.0f,
                        scaleReferenceBounds.Width, scaleReferenceBounds.Width);

                    RectangleF bottomBulb;
                    float r = GetBottomBulbRadius(context, graphics, bounds, scaleReferenceBounds, out bottomBulb);

                    // To outline a raised thermometer we need the angle that has to be skipped from a bounds.
                    float startAngle = (float)MathInternal.ToDegrees(Math.Asin(scaleReferenceBounds.Width / (2.0f * r)));

                    // Both rectangles are forced to at least 1x1 so that AddArc always receives a
                    // positive size.
                    FlatRaisedBaseImpl.CheckRectangle(ref tube);
                    FlatRaisedBaseImpl.CheckRectangle(ref bottomBulb);

                    // The outline is built in one direction: left wall up, cap, right wall down,
                    // then around the bulb. CloseFigure then joins the end of the bulb arc back to
                    // the start of the left wall.
                    path.AddLine(new PointF(scaleReferenceBounds.X, scaleReferenceBounds.Bottom), scaleReferenceBounds.Location);
                    // The tube's rounded cap is a half circle whose diameter is the tube width. It
                    // is centred on the top edge of the scale reference bounds, so it sticks out
                    // above the scale's maximum.
                    path.AddArc(Rectangle.Round(tube), -180.0f, 180.0f);
                    path.AddLine(new PointF(scaleReferenceBounds.Right, scaleReferenceBounds.Y), new PointF(scaleReferenceBounds.Right, scaleReferenceBounds.Bottom));
                    // The bulb arc starts just past the top of the circle (-90 plus the skipped
                    // angle). It sweeps the full circle minus the opening, so the outline runs
                    // from one tube wall around the bulb to the other.
                    path.AddArc(Rectangle.Round(bottomBulb), -90.0f + startAngle, 360.0f - startAngle * 2.0f);
                    path.CloseFigure();
                }
                else
                {
                    RectangleF tube = new RectangleF(
                        scaleReferenceBounds.Right - scaleReferenceBounds.Height / 2.0f,
                        scaleReferenceBounds.Y,
                        scaleReferenceBounds.Height, scaleReferenceBounds.Height);

                    RectangleF bottomBulb;
                    float r = GetBottomBulbRadius(context, graphics, bounds, scaleReferenceBounds, out bottomBulb);

                    // To outline a raised thermometer we need the angle that has to be skipped from a bounds.
                    float startAngle = (float)MathInternal.ToDegrees(Math.Asin(scaleReferenceBounds.Height / (2.0f * r)));

                    FlatRaisedBaseImpl.CheckRectangle(ref tube);
                    FlatRaisedBaseImpl.CheckRectangle(ref bottomBulb);

                    // This is the horizontal outline: top wall to the right, the cap on the right
                    // end, bottom wall back to the left, and the bulb on the left.
                    path.AddLine(scaleReferenceBounds.Location, new PointF(scaleReferenceBounds.Right, scaleReferenceBounds.Top));
                    path.AddArc(Rectangle.Round(tube), -90.0f, 180.0f);
                    path.AddLine(new PointF(scaleReferenceBounds.Right, scaleReferenceBounds.Bottom), new PointF(scaleReferenceBounds.Left, scaleReferenceBounds.Bottom));
                    path.AddArc(Rectangle.Round(bottomBulb), startAngle, 360.0f - startAngle * 2.0f);
                    path.CloseFigure();
                }

                return path;
            }

            /// <summary>
            /// Returns half the y-Coordinate of the hip point laying on the edge of a
            /// circle, with given offset to the middle point of the circle.
            /// </summary>
            /// <param name="offset">The offset.</param>
            /// <param name="radius">The radius.</param>
            /// <returns></returns>
            private static float CalculateLowerPointTangentToCircle(float offset, float radius)
            {
                // If you calculate a right-angled triangle where one hypotenuse goes
                // to the middle line, hits the circle on the edge and the Pi/4 angle line
                // goes to the middle point of the circle, there are two known points:
                // 1. The middle point of the circle.
                // 2. The point on the circle with Pi/4 offset.
                // So we know the radius of the circle and the angle.
                // We know the offset to the middle line we can calculate the hypotenuse.
                // In a right-angled triangle the hypotenuse is the square root of
                // the sum of the squared adjacent cathetus and the squared opposite cathetus
                // The opposite cathetus is a known value but the adjacent cathetus is
                // not known. But the Cosinus function can be used to calculate
                // the adjacent cathetus easily. So all three parts needed can be calculated.
                // deltaY := square root of (square of length - square of circle-to-line offset)
                double fsquared = Math.Pow(radius, 2) - Math.Pow(offset, 2);
                // If the offset exceeds the radius, the triangle cannot exist. Returning 0 here
                // avoids taking the square root of a negative number, which would give NaN.
                if (fsquared < 0)
                {
                    return 0;
                }
                // This is the other leg of a right triangle with the radius as hypotenuse. For
                // example, with radius 19 and offset 10, sqrt(361 - 100) = sqrt(261), about 16.16.
                return (float)Math.Sqrt(fsquared);
            }

            /// <summary>
            /// Gets the scale reference bounds.
            /// </summary>
            /// <remarks>For 3d rectangular thermometer the fill area bounds is the border area minus 10 pixels on both sides.
            /// For vertical scale which is the base, equals the fill area bounds minus 10 pixels at top and bottom.
            /// For a horizontal scale which is the base equals the fill area bounds minus 10 pixels on left and right side.
            /// As 3D rectangular thermometer always sets the border area bounds in scale(context)'s point of view for scale(context).VerticalScale
            /// the positions of indicator of the 3d rectangular thermometer have to be adjusted accordingly.
            /// Like if the ScalePosition == NumericScalePosition.Right / ScalePosition == NumericScalePosition.Left the fillArea which is the scalebase bounds are contained in the
            /// borderbounds that is 10 pixels larger on left and right side. If ScalePosition == NumericScalePosition.Top / ScalePosition == NumericScalePosition.Bottom the borderBounds are 10 pixels
            /// larger at top and bottom due to the scalebase lying on the borders border</remarks>          
            /// <param name="context">The numeric pointer.</param>
            /// <param name="graphics">The graphics object the context is drawn on.</param>
            /// <param name="bounds">The bounds of the context.</param>
            /// <returns>
            /// Unscaled valid scale reference bounds without padding.
            /// </returns>
            [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
            internal override Rectangle GetScaleReferenceBoundsOld(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {

                Debug.Assert(this is NationalInstruments.UI.ThermometerStyle.RaisedImpl || this is NationalInstruments.UI.ThermometerStyle.FlatImpl, "Implementation must be FlatImpl or RaisedImpl.");

                RectangleF fillAreaBounds = LinearNumericPointerStyle.GetScaleReferenceBoundsInternal(context, graphics, bounds);

                //  In order to make the calculated fillAreaBounds smooth (A curve instead of an arc)
                // We need to calculate for the perfect symmetry of the fillArea respecting the border.
                RectangleF symmetricalFillAreaBounds = MakeSymmetrical(context, fillAreaBounds, bounds);
                return GetThermometerScaleBounds(context, graphics, bounds, symmetricalFillAreaBounds);
            }

            internal override Rectangle GetScaleReferenceBoundsNew(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                // Fill area: It is not a symmetrical rectangle so we need to take the whole fillArea bounds found here.
                Rectangle fillArea = LinearNumericPointerStyle.GetContextFillAreaBounds(context, graphics, bounds);

                // Border Area: Maximimum size the indicator can be. This is what we use to "clip" along the
                //              non-scale axis.
                Rectangle borderArea = LinearNumericPointerStyle.GetContextBorderBounds(context, graphics, bounds);

                // We make the scale reference (what we use for the scale) unsymmetrical for flat and raised.
                Rectangle scaleRefBounds = Rectangle.Empty;
                if (LinearNumericPointerStyle.IsVertical(context))
                {
                    // The top comes from the fill area, so the scale ends where the cap begins.
                    // The bottom comes from the border area, which includes the bulb. This makes
                    // the reference bounds asymmetric along the scale axis.
                    scaleRefBounds = Rectangle.FromLTRB(borderArea.Left,
                                                        fillArea.Top,
                                                        borderArea.Right,
                                                        borderArea.Bottom);
                }
                else
                {
                    // Horizontally, the right edge is the fill area's, at the cap end, and the
                    // left edge is the border area's, which includes the bulb.
                    scaleRefBounds = Rectangle.FromLTRB(borderArea.Left,
                                                        borderArea.Top,
                                                         fillArea.Right,
                                                        borderArea.Bottom);
                }

                return scaleRefBounds;
            }

            /// <summary>
            /// Makes the <paramref name="fillAreaBounds"/> symmetrical in an offset- and area based fillAreaBounds thermometer
            /// </summary>
            /// <param name="context">The context.</param>
            /// <param name="fillAreaBounds">The fill area bounds.</param>
            /// <param name="bounds">The bounds.</param>
            /// <returns></returns>
            protected static RectangleF MakeSymmetrical(ILinearNumericPointer context, RectangleF fillAreaBounds, Rectangle bounds)
            {
                // Each scale position trims the fill area on the side facing the scale by the gap
                // between it and the bounds. Any other position leaves the fill area unchanged.
                RectangleF symmetricalFillAreaBounds = fillAreaBounds;
                float size;
                switch (context.ScalePosition)
                {
                    case NumericScalePosition.Left:
                        // The left is xposition is already symmetrical and rides on tube radius.
                        // no need to change the bounds. Make width smaller by the difference between the boundy and fill area on the left.
                        symmetricalFillAreaBounds = new RectangleF(
                             fillAreaBounds.X,
                             fillAreaBounds.Y,
                             fillAreaBounds.Width - (fillAreaBounds.Left - bounds.Left),
                             fillAreaBounds.Height);
                        break;
                    case NumericScalePosition.Right:
                        // keep position x on the right, but the position is wider than the actual symmetrical position need to make the fillArea wider for the bulb.
                        size = bounds.Right - fillAreaBounds.Right;
                        symmetricalFillAreaBounds = new RectangleF(
                             fillAreaBounds.X + size,
                             fillAreaBounds.Y,
                             fillAreaBounds.Width - size,
                             fillAreaBounds.Height);
                        break;
                    case NumericScalePosition.Top:
                        // remove offset between fillArea and the bounds.
                        size = fillAreaBounds.Top - bounds.Top;
                        symmetricalFillAreaBounds = new RectangleF(
                            fillAreaBounds.X,
                            fillAreaBounds.Y,
                            fillAreaBounds.Width,
                            fillAreaBounds.Height - size);

                        break;
                    case NumericScalePosition.Bottom:
                        // fix position at the bottom. Move y without changing position of the top (remains the same), height is incremented by the distance between the current bottom and the botom bound.
                        size = bounds.Bottom - fillAreaBounds.Bottom;
                        symmetricalFillAreaBounds = new RectangleF(
                             fillAreaBounds.X,
                             fillAreaBounds.Y + size,
                             fillAreaBounds.Width,
                             fillAreaBounds.Height - size);
                        break;
                    default:
                        break;
                }
                // Trimming can leave a zero or negative size; this forces each dimension to at
                // least 1.
                FlatRaisedBaseImpl.CheckRectangle(ref symmetricalFillAreaBounds);

                return symmetricalFillAreaBounds;
            }

            /// <summary>
            /// Calculates the height offset beteen maximumTubeDiameter and the flat thermometer.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "float")]
            private static float CalculateScaleIntersection(ILinearNumericPointer context, float maximumTubeDiameter, RectangleF fillAreaBounds)
            {
                // The constant is 1.5 + sqrt(1 - 1/4) = 1.5 + sqrt(0.75), about 2.366. It is the
                // ratio between the length a thermometer needs along the scale axis and its tube
                // diameter.
                float FlatThermometerToCircleConstant = 1.5f + (float)Math.Sqrt(1 - 1 / Math.Pow(2, 2));
                float currentThermometerPoint;
                if (LinearNumericPointerStyle.IsVertical(context))
                {
                    currentThermometerPoint = fillAreaBounds.Height;
                }
                else
                {
                    currentThermometerPoint = fillAreaBounds.Width;
                }

                //find out if we have a shift
                float precalculationCheck = currentThermometerPoint - (maximumTubeDiameter * FlatThermometerToCircleConstant);
                if (precalculationCheck < 0)
                {
                    return currentThermometerPoint / FlatThermometerToCircleConstant;
                }
                else
                {
                    // When the length is sufficient, the diameter is kept but reduced by one
                    // pixel. For example, 50 becomes 49.
                    return maximumTubeDiameter - 1;
                }
            }

            /// <summary>
            /// Gets the reference scale bounds that ensures that the tube is larger than a maximum size determined by the bulb.
            /// </summary>
            /// <param name="context">The context.</param>
            /// <param name="graphics">The graphics object the context is drawn on.</param>
            /// <param name="bounds">The bounds.</param>
            /// <param name="fillAreaBounds">The symmetrical fillArea bounds.</param>
            /// <returns>Rectangle</returns>
            protected static Rectangle GetThermometerScaleBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds, RectangleF fillAreaBounds)
            {
                IThermometer thermometer = NationalInstruments.UI.ThermometerStyle.GetThermometer(context);
                // The tube diameter is limited to half of MaximumBulbDiameter. This keeps the
                // bulb, which is about twice the tube width, within that maximum.
                float maximumTubeDiameter = thermometer.MaximumBulbDiameter / 2;
                if (LinearNumericPointerStyle.IsVertical(context))
                {
                    // (w / 2) * 2 equals w. The outer diameter starts out as the full width of the
                    // fill area.
                    float fillAreaOuterDiameter = (fillAreaBounds.Width / 2) * 2;
                    // Despite the name, this is the horizontal centre of the fill area.
                    float borderBoundsCenterY = fillAreaBounds.X + fillAreaBounds.Width / 2;
                    if (fillAreaOuterDiameter > maximumTubeDiameter)
                    {
                        fillAreaOuterDiameter = CalculateScaleIntersection(context, maximumTubeDiameter, fillAreaBounds);
                    }

                    // The diameter is also capped by the distance from the fill area's centre to
                    // the left edge of the bounds. This keeps the bulb, which extends about one
                    // tube width to each side, inside the bounds.
                    if (fillAreaOuterDiameter > borderBoundsCenterY - bounds.Left)
                    {
                        fillAreaOuterDiameter = CalculateScaleIntersection(context, borderBoundsCenterY - bounds.Left, fillAreaBounds);
                    }
                    // This again equals the diameter. The tube is then centred across the full
                    // bounds, not just the fill area.
                    fillAreaBounds.Width = ((fillAreaOuterDiameter * 2) / 2);
                    fillAreaBounds.X = bounds.Left + (bounds.Width - fillAreaBounds.Width) / 2;
                    float r = fillAreaBounds.Width / 2;
                    // The cutoff is the chord distance for a circle with a radius equal to the
                    // tube diameter and an offset of half the tube width. It matches the bulb
                    // placement in GetBottomBulbRadius.
                    float cutoff = CalculateLowerPointTangentToCircle(fillAreaBounds.Width / 2, fillAreaOuterDiameter);
                    float height = fillAreaOuterDiameter + cutoff;

                    // The top moves down by the cap radius so the rounded cap stays inside. The
                    // bottom moves up by the bulb length (diameter plus cutoff). For example, a
                    // diameter of 20 gives r = 10 and a cutoff of sqrt(400 - 100), about 17.3. The
                    // height then loses 10 + 20 + 17.3, about 47.3.
                    fillAreaBounds = new RectangleF(
                        fillAreaBounds.X,
                        fillAreaBounds.Y + r,
                        fillAreaBounds.Width,
                        fillAreaBounds.Height - height - r);
                }
                else
                {
                    float fillAreaOuterDiameter = (fillAreaBounds.Height / 2) * 2;
                    float borderBoundsCenterX = fillAreaBounds.Y + fillAreaBounds.Height / 2;
                    if (fillAreaOuterDiameter > maximumTubeDiameter)
                    {
                        fillAreaOuterDiameter = CalculateScaleIntersection(context, maximumTubeDiameter, fillAreaBounds);
                    }
                    // The diameter is capped by the distance from the fill area's vertical centre
                    // to the top of the bounds. This keeps the bulb inside the bounds.
                    if (fillAreaOuterDiameter > borderBoundsCenterX - bounds.Top)
                    {
                        fillAreaOuterDiameter = CalculateScaleIntersection(context, borderBoundsCenterX - bounds.Top, fillAreaBounds);
                    }

                    fillAreaBounds.Height = ((fillAreaOuterDiameter * 2) / 2);
                    // The tube is centred vertically across the full bounds.
                    fillAreaBounds.Y = bounds.Top + (bounds.Height - fillAreaBounds.Height) / 2;
                    float r = fillAreaBounds.Height / 2;
                    float cutoff = CalculateLowerPointTangentToCircle(fillAreaBounds.Height / 2, fillAreaOuterDiameter);
                    float height = fillAreaOuterDiameter + cutoff;

                    // In the horizontal case, the bulb length is taken from the left (bulb) end
                    // and the cap radius from the right end.
                    fillAreaBounds = new RectangleF(
                        fillAreaBounds.X + height,
                        fillAreaBounds.Y,
                        fillAreaBounds.Width - height - r,
                        fillAreaBounds.Height);
                }

                // If the bounds are too small for bulb and cap, the width or height becomes 1 here
                // instead of going negative.
                FlatRaisedBaseImpl.CheckRectangle(ref fillAreaBounds);

                return Rectangle.Round(fillAreaBounds);
            }

            /// <summary>
            /// Gets the inner tube and bulb bounds based on the inner tube and inner bulb bounds.
            /// *Remarks* The bottom inner bulb bulb bounds do not lie within the inner tube bounds
            /// so they can not be used as such. This method takes those bounds and ensures that
            /// they are overlapping, which is needed to get the complete shape of the thermometer.
            /// </summary>
            /// <param name="context">The context.</param>
            /// <param name="graphics">The graphics.</param>
            /// <param name="bounds">The bounds.</param>
            /// <param name="innerTubeBounds">The inner tube bounds.</param>
            /// <param name="innerBulbBounds">The inner bulb bounds.</param>
            /// <returns>The combined inner tube and bulb bounds.</returns>
            protected static RectangleF GetInnerTubeAndBulbBounds(ILinearNumericPointer context, Graphics graphics,
                Rectangle bounds, RectangleF innerTubeBounds, RectangleF innerBulbBounds)
            {
                RectangleF innerBounds;
                if (LinearNumericPointerStyle.IsVertical(context))
                {
                    // The combined bounds span the bulb's full width, from the top of the tube to
                    // the bottom of the bulb. One brush rectangle then covers both shapes.
                    innerBounds = RectangleF.FromLTRB(innerBulbBounds.Left, innerTubeBounds.Top,
                        innerBulbBounds.Right, innerBulbBounds.Bottom);
                }
                else
                {
                    innerBounds = RectangleF.FromLTRB(innerBulbBounds.Left, innerBulbBounds.Top,
                        innerTubeBounds.Right, innerBulbBounds.Bottom);
                }
                // Growing by 1 pixel on each side makes sure the brush area covers the rounded
                // edges of both shapes.
                innerBounds.Inflate(1, 1);
                return innerBounds;
            }

            /// <summary>
            /// Checks the rectangle.
            /// </summary>
            /// <param name="rect">The rectangle.</param>
            /// <returns>
            /// <see langword="true"/> if [the specified rectangle is not valid]; otherwise, <see langword="false"/>.
            /// </returns>
            protected static bool CheckRectangle(ref RectangleF rect)
            {
                bool errFound = false;
                // A width or height of 0 or less becomes 1. The return value reports that a change
                // was made, and callers here ignore it.
                if (rect.Width <= 0)
                {
                    rect.Width = 1;
                    errFound = true;
                }
                if (rect.Height <= 0)
                {
                    rect.Height = 1;
                    errFound = true;
                }

                return errFound;
            }

            /// <summary>
            /// Calculates the bounds where the fill area of the thermometer is drawn.
            /// </summary>
            protected override Rectangle CalculateThermometerFillAreaBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                // Custom bounds take the context's fill area directly. Otherwise, the bounds come
                // from the style-specific calculation.
                Rectangle fillArea;

                LinearNumericPointerStyle custStyle = LinearNumericPointerStyle.ToLinearNumericPointerStyle(context.GetStyle());
                if (custStyle.SupportsCustomBounds)
                {
                    fillArea = LinearNumericPointerStyle.GetContextFillAreaBounds(context, graphics, bounds);
                }
                else
                {
                    fillArea = GetFillAreaBoundsOld(context, graphics, bounds);
                }

                return fillArea;
            }

            /// <summary>
            /// Calculates the bounds where the border of the thermometer is drawn.
            /// 
            /// </summary>
            /// <param name="context">The numeric pointer</param>
            /// <param name="graphics">The graphics</param>
            /// <param name="bounds">The bounds of the numeric pointer</param>
            protected Rectangle CalculateThermometerBorderBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                Rectangle borderBounds = Rectangle.Empty;

                LinearNumericPointerStyle custStyle = LinearNumericPointerStyle.ToLinearNumericPointerStyle(context.GetStyle());
                if (custStyle.SupportsCustomBounds)
                {
                    borderBounds = LinearNumericPointerStyle.GetContextBorderBounds(context, graphics, bounds);
                }
                else
                {
                    borderBounds = this.GetBorderBoundsOld(context, graphics, bounds);
                }

                return borderBounds;
            }

            ///<summary>
            ///Hits the test.
            ///</summary>
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Context checked in ValidateArgs.")]
            [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
            public override LinearNumericPointerHitTestInfo HitTest(ILinearNumericPointer context, Rectangle bounds, int x, int y)
            {
                NumericPointerStyle.ValidateArgs(context);
                LinearNumericPointerHitTestInfo result = LinearNumericPointerHitTestInfo.None;

                IGraphicsCreationService graphicsService = context.GetService(typeof(IGraphicsCreationService)) as IGraphicsCreationService;
                if (graphicsService != null)
                {
                    using (Graphics g = graphicsService.CreateGraphics())
                    {
                        Rectangle contextFillArea = LinearNumericPointerStyle.GetContextScaleReferenceBounds(context, g, bounds);
                        Rectangle thermometerFillArea = CalculateThermometerFillAreaBounds(context, g, bounds);
                        Rectangle scaleReferenceBounds;
                        Rectangle fillArea;
                        LinearNumericPointerStyle.CalculateScaleBounds(context, g, bounds, contextFillArea, out scaleReferenceBounds, out fillArea);
                        if (scaleReferenceBounds.Contains(x, y) ||
                            fillArea.Contains(x, y))
                        {
                            LinearNumericPointerManager manager = context.GetService(typeof(LinearNumericPointerManager)) as LinearNumericPointerManager;
                            if (manager != null &&
                                NationalInstruments.UI.NumericPointerStyle.IsMinOrMaxLabel(manager, x, y) == false)
                            {
                                result = LinearNumericPointerHitTestInfo.ScaleArea;
                            }
                        }
                        else
                        {
                            IThermometer thermometer = NationalInstruments.UI.ThermometerStyle.GetThermometer(context);
                            // The pointer is awkwardly hit test to make it easy to find, because the hit tested area may be very small.
                            // However when clicking on the pointer we want it to actually find a hit only when you are over the actual indicator
                            if (HitTestPointer(thermometer, thermometer.FillMode, bounds, x, y))
                            {
                                result = LinearNumericPointerHitTestInfo.Pointer;
                            }
                            else
                            {
                                RectangleF fillBounds = CalculateFillBounds(context, bounds, thermometerFillArea, thermometer.FillMode, thermometer.FillBaseValue);
                                Rectangle borderBounds = this.CalculateThermometerBorderBounds(context, g, bounds);
                                // The bulb for hit testing comes from the border bounds, the same
                                // source DrawFillArea uses for the flat style.
                                RectangleF innerBottomBulbBounds = GetInnerBottomBulbBounds(context, g, bounds, borderBounds);
                                using (GraphicsPath innerBottomBulbPath = CreateInnerBottomBulbPath(thermometer, g, innerBottomBulbBounds))
                                {
                                    // Fill can be hit because of the value, or because of the selectable background though value is none.
                                    if (this.HitTestFill(thermometer, g, thermometer.FillMode, thermometerFillArea, fillBounds, innerBottomBulbPath, x, y))
                                    {
                                        result = LinearNumericPointerHitTestInfo.Fill;
                                    }
                                    else if (HitTestFillBackArea(context, g, thermometerFillArea, innerBottomBulbPath, x, y))
                                    {
                                        result = LinearNumericPointerHitTestInfo.FillBackground;
                                    }
                                }
                            }
                        }
                    }
                }
                return result;

            }

            private static RectangleF CalculateFillBounds(ILinearNumericPointer context, Rectangle bounds, RectangleF thermometerFillArea, NumericFillMode fillMode, double fillBaseValue)
            {
                RectangleF fillAreaInnerTube;
                RectangleF fillAreaInnerBottomBulb;
                RectangleF fillInnerTube;
                LinearNumericPointerStyle.CalculateFillBackAreaAndFillArea(context, bounds, thermometerFillArea,
                    fillMode, fillBaseValue, out fillAreaInnerTube, out fillAreaInnerBottomBulb, out fillInnerTube, context.Value);
                return fillInnerTube;
            }
        }

        /// <summary>
        /// Defines behavior for a flat thermometer style.
        /// </summary>
        private class FlatImpl : ThermometerStyle.FlatRaisedBaseImpl
        {

            /// <inheritdoc />
            public override string Name
            {
                get { return "Flat"; }
            }

            #region Flat and raised thermometer hit test methods

            /// <inheritdoc />
            protected override bool HitTestFill(IThermometer thermometer, Graphics graphics, NumericFillMode fillMode,
                Rectangle fillAreaBounds, RectangleF fillBounds, GraphicsPath innerBottomBulbPath, int x, int y)
            {
                bool result = false;
                // With no fill style or fill mode, nothing counts as fill, and the point falls
                // through to the background test.
                if (thermometer.FillStyle != FillStyle.None && thermometer.FillMode != NumericFillMode.None)
                {
                    // Check fill bounds, which are a rectangle.
                    result = fillBounds.Contains(x, y);
                    // Check the inner bulb bounds for the filled bottom bulb.
                    if (result == false && IsBottomBulbPartOfBackGround(thermometer) == false)
                    {
                        result = innerBottomBulbPath.IsVisible(x, y);
                    }
                }
                return result;
            }

            /// <inheritdoc />
            protected override bool HitTestFillBackArea(ILinearNumericPointer context, Graphics graphics,
                RectangleF fillAreaBounds, GraphicsPath innerBottomBulbPath, int x, int y)
            {
                return fillAreaBounds.Contains(x, y) ||
                    innerBottomBulbPath.IsVisible(x, y);
            }
            #endregion Flat and raised thermometer hit test methods

            /// <inheritdoc />
            protected override Rectangle GetInnerTubeBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds, RectangleF fillAreaBounds)
            {
                RectangleF innerTubeBounds;
                if (LinearNumericPointerStyle.IsVertical(context))
                {
                    // The negative offset narrows the tube on both sides. For example, a width of
                    // 30 with offset 0.33 loses 9.9 per side, leaving 10.2.
                    float offsetInnerTube = fillAreaBounds.Width * -InnerTubeOffset;
                    // Inflate only in x direction.
                    innerTubeBounds = RectangleF.Inflate(fillAreaBounds, offsetInnerTube, 0);
                    // Make x int and always make the width as even as possible. That ensures that the
                    // bulb tip can cut it off in the middle and it still looks good.
                    innerTubeBounds.X = (float)Restricted.MathInternal.RoundUp(innerTubeBounds.X);
                    innerTubeBounds.Width = (int)Restricted.MathInternal.Round(innerTubeBounds.Width);

                    RectangleF innerBulbBounds = GetInnerBottomBulbBounds(context, graphics, bounds, fillAreaBounds);
                    // Use the middle of a side of the bulb to cut off the inner tube exactly in the middle.
                    // so the tip touches all edges of the tube.
                    float y = innerBulbBounds.Y + innerBulbBounds.Height / 2;
                    innerTubeBounds = RectangleF.FromLTRB(innerTubeBounds.Left, innerTubeBounds.Top, innerTubeBounds.Right, y);
                }
                else
                {
                    // This assignment is overwritten on the next statement.
                    innerTubeBounds = Rectangle.Empty;
                    float offsetInnerTube = fillAreaBounds.Height * -InnerTubeOffset;
                    // Inflate only in y direction
                    innerTubeBounds = RectangleF.Inflate(fillAreaBounds, 0, offsetInnerTube);

                    innerTubeBounds.Y = (float)Restricted.MathInternal.RoundUp(innerTubeBounds.Y);
                    innerTubeBounds.Height = (int)Restricted.MathInternal.Round(innerTubeBounds.Height);

                    RectangleF innerBulbBounds = GetInnerBottomBulbBounds(context, graphics, bounds, fillAreaBounds);
                    // Use the middle of a side of the bulb to cut off the inner tube exactly in the middle
                    // so the tip touches all edges of the tube.
                    float x = innerBulbBounds.X + innerBulbBounds.Width / 2;
                    innerTubeBounds = RectangleF.FromLTRB(x, innerTubeBounds.Top, innerTubeBounds.Right, innerTubeBounds.Bottom);
                }
                return Rectangle.Round(innerTubeBounds);
            }

            /// <inheritdoc />
            protected override Rectangle GetFillAreaBoundsOld(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                RectangleF contextFillArea = LinearNumericPointerStyle.GetContextScaleReferenceBounds(context, graphics, bounds);
                Rectangle fillArea = GetInnerTubeBounds(context, graphics, bounds, contextFillArea);
                return fillArea;
            }

            /// <inheritdoc />
            protected override Rectangle GetBorderBoundsOld(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                Rectangle borderBounds = LinearNumericPointerStyle.GetContextScaleReferenceBounds(context, graphics, bounds);
                return borderBounds;
            }

            /// <inheritdoc />
            public override Rectangle GetFillAreaBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                NumericPointerStyle.ValidateArgs(context, graphics);

                // The flat fill area is the inner tube, derived from the border bounds. It is
                // narrowed by InnerTubeOffset and cut at the bulb centre.
                Rectangle customBounds = LinearNumericPointerStyle.GetContextBorderBounds(context, graphics, bounds);
                return GetInnerTubeBounds(context, graphics, bounds, customBounds);
            }

            /// <inheritdoc />
            public override Rectangle GetBorderBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                NumericPointerStyle.ValidateArgs(context, graphics);
                RectangleF fillAreaBounds = LinearNumericPointerStyle.GetScaleReferenceBoundsInternal(context, graphics, bounds);
                // In order to make the calculated fillAreaBounds smooth (A curve instead of an arc)
                // We need to calculate for the perfect symmetry of the fillArea respecting the border.
                RectangleF symmetricalFillAreaBounds = MakeSymmetrical(context, fillAreaBounds, bounds);

                return GetThermometerScaleBounds(context, graphics, bounds, symmetricalFillAreaBounds);
            }

            /// <inheritdoc />
            public override void DrawFillArea(ILinearNumericPointer context, LinearNumericPointerStyleDrawArgs args, double value)
            {
                value = NumericPointerStyle.ValidateArgs(context, args, value);
                Graphics graphics = args.Graphics;
                Rectangle bounds = args.Bounds;
                RectangleF borderBounds = RectangleF.Empty;
                Rectangle fillArea = Rectangle.Empty;

                LinearNumericPointerStyle custStyle = LinearNumericPointerStyle.ToLinearNumericPointerStyle(context.GetStyle());
                if (custStyle.SupportsCustomBounds)
                {
                    fillArea = LinearNumericPointerStyle.GetContextFillAreaBounds(context, graphics, bounds);
                    borderBounds = LinearNumericPointerStyle.GetContextBorderBounds(context, graphics, bounds);
                }
                else
                {
                    fillArea = GetFillAreaBoundsOld(context, graphics, bounds);
                    borderBounds = GetBorderBoundsOld(context, graphics, bounds);

                }
                IThermometer thermometer = NationalInstruments.UI.ThermometerStyle.GetThermometer(context);
                RectangleF fillBackAreaBounds;
                RectangleF fillBackAreaTubeBounds;
                RectangleF fillTubeBounds;

                LinearNumericPointerStyle.CalculateFillBackAreaAndFillArea(context, bounds, fillArea,
                    thermometer.FillMode, thermometer.FillBaseValue, out fillBackAreaBounds, out fillBackAreaTubeBounds, out fillTubeBounds, value);

                // Calculate the inner bulb bounds from the border bounds.
                RectangleF innerBottomBulbBounds = GetInnerBottomBulbBounds(context, graphics, bounds, borderBounds);
                // Calculate the combined inner tube and bulb bounds.
                RectangleF innerTubeAndBulbBounds = GetInnerTubeAndBulbBounds(context, graphics, bounds, fillArea, innerBottomBulbBounds);

                // Create outer outline path with the border bounds while the
                // inner bulb bounds can be used directly since they
                // are within the outer bounds (Which was not the case for
                // the inner bulb and the outer tube).
                using (GraphicsPath outerPath = CreateOuterPath(context, graphics, bounds))
                using (GraphicsPath innerBottomBulbPath = CreateInnerBottomBulbPath(context, graphics, innerBottomBulbBounds))
                using (Brush fillBrush = context.FillStyle.CreateValidBrush(this, new FillStyleDrawArgs(Rectangle.Round(innerTubeAndBulbBounds), context.FillColor, GraphicsInternal.GetFillStyleBackColor(context.FillColor))))
                using (Brush backColorBrush = new SolidBrush(context.FillBackColor))
                using (Pen outlinePen = new Pen(context.ForeColor))
                {
                    // Draw outline path.
                    graphics.DrawPath(outlinePen, outerPath);
                    // The bulb is drawn before the tube fill, so the tube covers the joint where
                    // the two overlap.
                    DrawBottomBulb(thermometer, graphics, innerBottomBulbPath, fillBrush, backColorBrush);
                    // Draw back fill very symmetrical.
                    DrawFillArea(context, graphics, backColorBrush, fillBrush, fillTubeBounds);
                    // Clear the FillBackAreaInnerBulb and Tube or this will break the actual fill value.
                    graphics.FillRectangle(backColorBrush, fillBackAreaBounds);
                    graphics.FillRectangle(backColorBrush, fillBackAreaTubeBounds);
                }

                // If Fillmode is none we want to draw a line to indicate the current value. However ColorScheme.Empty is the default FillStyle if not specified.
                // by default NationalInstruments.UI.ThermometerStyle sets InvertedScale to false so the Empty fillcolor would cause the
                // Line to appear. But if you don't draw it the color should default to ForeColor.
                // We don't want this behavior so we modified this section to wite out the color. The color will be FillColor has fillmode none and fillstyle is empty.
                if (context.FillStyle == FillStyle.None || context.FillMode == NumericFillMode.None)
                {
                    // The value line is drawn last, on top of every fill.
                    RectangleF fillLineRectangle = GetFillLineRectangle(context, graphics, bounds, fillArea, value);
                    using (Brush SolidBrush = new SolidBrush(context.FillColor))
                    {
                        graphics.FillRectangle(SolidBrush, fillLineRectangle);
                    }
                }
            }
        }

        private class RaisedImpl : FlatRaisedBaseImpl
        {
            #region Constants
            /// <summary>
            /// Zero offsets make the raised inner tube and inner bulb the same size as the outer
            /// ones. This differs from the flat style's 0.33 and 0.2.
            /// </summary>
            private const float InnerBottomBulbOffsetDefault = 0.0f;
            private const float InnerTubeOffsetDefault = 0.0f;

            private const int BorderSize = 10;
            private const int PeriphalHighlightDistance = 45;
            private const int TubeHighlightDistance = 100;

            private const int TubeRotateGlareDegrees = 140;
            #endregion Constants

            /// <inheritdoc />
            public override string Name
            {
                get { return "Raised"; }
            }

            /// <inheritdoc />
            protected override float InnerBottomBulbOffset
            {
                get { return InnerBottomBulbOffsetDefault; }
            }

            /// <inheritdoc />
            protected override float InnerTubeOffset
            {
                get { return InnerTubeOffsetDefault; }
            }

            /// <inheritdoc />
            protected override Rectangle GetBorderBoundsOld(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                // For the raised style, the border and the fill area are the same rectangle.
                return GetFillAreaBoundsOld(context, graphics, bounds);
            }

            /// <inheritdoc />
            protected override Rectangle GetFillAreaBoundsOld(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                //for this style simply return the scale reference bounds.
                Rectangle scaleReferenceBounds = LinearNumericPointerStyle.GetContextScaleReferenceBounds(context, graphics, bounds);

                return scaleReferenceBounds;
            }

            /// <inheritdoc />
            public override Rectangle GetBorderBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                NumericPointerStyle.ValidateArgs(context, graphics);

                return GetFillAreaBounds(context, graphics, bounds);
            }

            /// <inheritdoc />
            public override Rectangle GetFillAreaBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                NumericPointerStyle.ValidateArgs(context, graphics);
                RectangleF fillAreaBounds = LinearNumericPointerStyle.GetScaleReferenceBoundsInternal(context, graphics, bounds);
                // In order to make the calculated fillAreaBounds smooth (A curve instead of an arc)
                // We need to calculate for the perfect symmetry of the fillArea respecting the border.
                RectangleF symmetricalFillAreaBounds = MakeSymmetrical(context, fillAreaBounds, bounds);

                return GetThermometerScaleBounds(context, graphics, bounds, symmetricalFillAreaBounds);
            }

            /// <inheritdoc />
            public override void DrawFillArea(ILinearNumericPointer context, LinearNumericPointerStyleDrawArgs args, double value)
            {
                value = NumericPointerStyle.ValidateArgs(context, args, value);

                Graphics graphics = args.Graphics;
                Rectangle bounds = args.Bounds;

                Rectangle fillArea = Rectangle.Empty;

                LinearNumericPointerStyle custStyle = LinearNumericPointerStyle.ToLinearNumericPointerStyle(context.GetStyle());
                if (custStyle.SupportsCustomBounds)
                {
                    fillArea = LinearNumericPointerStyle.GetContextFillAreaBounds(context, graphics, bounds);
                }
                else
                {
                    fillArea = GetFillAreaBoundsOld(context, graphics, bounds);
                }
                IThermometer thermometer = NationalInstruments.UI.ThermometerStyle.GetThermometer(context);

                RectangleF fillBackAreaBounds;
                RectangleF fillBackAreaTubeBounds;
                RectangleF fillTubeBounds;
                LinearNumericPointerStyle.CalculateFillBackAreaAndFillArea(context, bounds, fillArea,
                    thermometer.FillMode, thermometer.FillBaseValue, out fillBackAreaTubeBounds, out fillBackAreaBounds,
                    out fillTubeBounds, value);

                RectangleF innerBottomBulbBounds = GetInnerBottomBulbBounds(context, graphics, bounds, fillArea);
                RectangleF innerTubeAndBulbBounds = GetInnerTubeAndBulbBounds(context, graphics, bounds, fillArea, innerBottomBulbBounds);

                // The caller's smoothing mode is saved so it can be restored before the outline is
                // drawn, so the outline still gets the caller's antialiasing.
                SmoothingMode graphicsSmoothingMode = graphics.SmoothingMode;
                // Turn off antialiasing to make hatch brush look smoother, makes a huge difference.
                graphics.SmoothingMode = SmoothingMode.Default;
                // Growing the bulb by 1 pixel closes the gap between the bulb and the clipped
                // outline.
                innerBottomBulbBounds.Inflate(1, 1);

                using (GraphicsPath bottomBulbPath = CreateOuterPath(context, graphics, bounds))
                using (GraphicsPath topRoundPath = CreateInnerBottomBulbPath(context, graphics, innerBottomBulbBounds))
                using (Brush fillBrush = context.FillStyle.CreateValidBrush(this, new FillStyleDrawArgs(Rectangle.Round(innerTubeAndBulbBounds), context.FillColor, GraphicsInternal.GetFillStyleBackColor(context.FillColor))))
                using (Brush backColorBrush = new System.Drawing.SolidBrush(context.FillBackColor))
                using (Pen outlinePen = new Pen(context.ForeColor))
                {
                    // All fills and glares are clipped to the outer outline, so the parts that
                    // stick out beyond the cap and bulb are cut off.
                    using (GraphicsScope.CreateClipScope(graphics, bottomBulbPath))
                    {
                        // The bulb and its glare are drawn first so the tube fill painted
                        // afterwards covers the joint between them.
                        DrawFillBackground(thermometer, graphics, innerBottomBulbBounds, topRoundPath, fillBrush, backColorBrush);
                        RectangleF fillAreaShapedInnerTube = GetShapedFillBackAreaBounds(context, fillArea);
                        // In order to have a perfect rounding we need an even rectangle
                        // An odd sized rectangle is off by 1 pixel which causes imperfect rounding
                        if (DoesIndicatorFillMaximum(thermometer))
                        {
                            using (GraphicsPath fillBackAreaROundPath = Create3dRoundPath(context, fillAreaShapedInnerTube))
                            {
                                // When the fill reaches the cap, the cap is drawn with the fill
                                // brush together with the filled part of the tube. The background
                                // is then drawn over the unfilled part without the cap. This order
                                // matters because the later fill paints over the earlier one.
                                FillRectangleExceptPath(graphics, fillBrush, fillAreaShapedInnerTube, fillBackAreaROundPath,
                                    fillTubeBounds, true);
                                FillRectangleExceptPath(graphics, backColorBrush, fillAreaShapedInnerTube, fillBackAreaROundPath,
                                    fillBackAreaTubeBounds, false);
                            }
                        }
                        else
                        {
                            using (GraphicsPath fillBackAreaROundPath = Create3dRoundPath(context, fillAreaShapedInnerTube))
                            {
                                // Otherwise, the fill rectangle is drawn first, and the background
                                // is drawn over it with the cap. This keeps the cap in the back
                                // colour.
                                DrawFillArea(context, graphics, backColorBrush, fillBrush, fillTubeBounds);
                                // Only a horizontal ToBaseValue fill attaches the cap to the
                                // second background rectangle instead of the first. This follows
                                // from which of the two output rectangles ends up at the cap end
                                // in that case.
                                if (LinearNumericPointerStyle.IsVertical(context) ||
                                    thermometer.FillMode != NumericFillMode.ToBaseValue)
                                {
                                    FillRectangleExceptPath(graphics, backColorBrush, fillAreaShapedInnerTube, fillBackAreaROundPath,
                                        fillBackAreaTubeBounds, true);
                                    FillRectangleExceptPath(graphics, backColorBrush, fillAreaShapedInnerTube, fillBackAreaROundPath,
                                        fillBackAreaBounds, false);
                                }
                                else
                                {
                                    FillRectangleExceptPath(graphics, backColorBrush, fillAreaShapedInnerTube, fillBackAreaROundPath,
                                        fillBackAreaTubeBounds, false);
                                    FillRectangleExceptPath(graphics, backColorBrush, fillAreaShapedInnerTube, fillBackAreaROundPath,
                                        fillBackAreaBounds, true);
                                }
                            }
                        }

                        // The glares are drawn last, on top of the fill and still inside the clip.
                        DrawGlares(context, graphics, fillAreaShapedInnerTube);
                        DrawTubeGlare(context, graphics, fillArea);
                    }

                    // If Fillmode is none we want to draw a line to indicate the current value. However ColorScheme.Empty is the default FillStyle if not specified.
                    // by default NationalInstruments.UI.ThermometerStyle sets InvertedScale to false so the Empty fillcolor would cause the
                    // Line to appear. But if you don't draw it the color should default to ForeColor.
                    // We don't want this behavior so we modified this section to wite out the color. The color will be FillColor has fillmode none and fillstyle is empty.
                    if (context.FillStyle == FillStyle.None || context.FillMode == NumericFillMode.None)
                    {
                        // As in the flat style, the value line is drawn whenever there is no
                        // visible fill.
                        RectangleF fillLineRectangle = GetFillLineRectangle(context, graphics, bounds, fillArea, value);
                        using (Brush SolidBrush = new SolidBrush(context.FillColor))
                        {
                            graphics.FillRectangle(SolidBrush, fillLineRectangle);
                        }
                    }

                    // The smoothing mode is restored before the outline, so only the fills were
                    // drawn with smoothing turned off.
                    graphics.SmoothingMode = graphicsSmoothingMode;
                    graphics.DrawPath(outlinePen, bottomBulbPath);
                }
            }

            // While the rectangle size must be even for 3d, we also need to extend it by 1 pixel on the 
            // side that should be flush with the mask as the glare does not fully extend to the mask.
            private static RectangleF GetShapedFillBackAreaBounds(ILinearNumericPointer context, RectangleF fillArea)
            {
                RectangleF fillAreaShapedInnerTube = RectangleF.Empty;
                if (LinearNumericPointerStyle.IsVertical(context))
                {
                    float width = fillArea.Width;
                    // An odd width is made even so the half-circle cap is symmetric. For example,
                    // 15 becomes 16.
                    if (width % 2 != 0)
                    {
                        width = width + 1;
                    }
                    // The shaped rectangle is a square, one width wide and tall. Its top is half
                    // that size above the tube top, so its upper half forms the cap. X starts one
                    // pixel to the left and the width grows by one, so the glare reaches the mask.
                    // For a width of 15 at (10, 50), the result is (9, 42, 16, 16).
                    fillAreaShapedInnerTube = new RectangleF(fillArea.X - 1, fillArea.Y - width / 2, fillArea.Width + 1, width);
                }
                else
                {
                    float height = fillArea.Height;
                    if (height % 2 != 0)
                    {
                        height = height + 1;
                    }
                    // In the horizontal case, the square is centred on the tube's right edge and
                    // extends one pixel upward.
                    fillAreaShapedInnerTube = new RectangleF(fillArea.Right - height / 2, fillArea.Y - 1, height, fillArea.Height + 1);
                }
                return fillAreaShapedInnerTube;
            }

            private static GraphicsPath Create3dRoundPath(ILinearNumericPointer context, RectangleF fillAreaShapedInnerTube)
            {
                Rectangle fillAreaRounded = Rectangle.Round(fillAreaShapedInnerTube);
                GraphicsPath bulbEllipsis = new GraphicsPath();
                // An invalid size returns an empty path. The fill and hit-test calls then simply
                // match nothing.
                if (!(MathInternal.IsRectangleSizeValid(fillAreaRounded)))
                {
                    return bulbEllipsis;
                }
                if (LinearNumericPointerStyle.IsVertical(context))
                {
                    // Only the upper half of the ellipse is added (from -180 through 180 degrees),
                    // forming the rounded cap above the tube.
                    bulbEllipsis.AddArc(fillAreaRounded, -180, 180);
                }
                else
                {
                    // Only the right half of the ellipse is added (from -90 through 180 degrees),
                    // forming the cap at the right end.
                    bulbEllipsis.AddArc(fillAreaRounded, -90, 180);
                }
                return bulbEllipsis;
            }

            [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
            private static void FillRectangleExceptPath(Graphics graphics, Brush brush, RectangleF fillAreaShapedInnerTube,
                GraphicsPath bulbEllipsis, RectangleF rectangleToFill, bool includeEllipsis)
            {
                Rectangle fillAreaRounded = Rectangle.Round(fillAreaShapedInnerTube);
                using (GraphicsPath graphicsPath = new GraphicsPath())
                {
                    // The cap half-ellipse is added only when asked for and when the shaped
                    // rectangle has a valid size. The rectangle itself is always filled.
                    if (includeEllipsis && ((MathInternal.IsRectangleSizeValid(fillAreaRounded))))
                    {
                        graphicsPath.AddPath(bulbEllipsis, false);
                    }
                    graphicsPath.AddRectangle(rectangleToFill);
                    graphics.FillPath(brush, graphicsPath);
                }
            }

            // unlike the flat thermometer, the raised mode's bottom bulb is not offset and is behind
            // the tube and the glare. It is drawn first, followed by a peripheral glare around the bulb.
            [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
            private static void DrawFillBackground(IThermometer thermometer, Graphics graphics,
                RectangleF innerBottomBulbBounds, GraphicsPath topRoundPath, Brush fillBrush, Brush backColorBrush)
            {
                DrawBottomBulb(thermometer, graphics, topRoundPath, fillBrush, backColorBrush);
                // And to finish it off, a peripheral glare around the bulb.
                if (LinearNumericPointerStyle.IsVertical(thermometer))
                {
                    // The bulb glare uses a different constant for each orientation.
                    GraphicsInternal.DrawGlare(graphics, innerBottomBulbBounds, topRoundPath, PeriphalHighlightDistance);
                }
                else
                {
                    GraphicsInternal.DrawGlare(graphics, innerBottomBulbBounds, topRoundPath, TubeRotateGlareDegrees);
                }
            }

            // The last step is to enable clipping and draw the glares on top of
            // whatever to add some glare effect to the tube. 
            private static void DrawGlares(ILinearNumericPointer context, Graphics graphics,
                RectangleF fillAreaShapedInnerTube)
            {
                Debug.Assert(context is IThermometer);

                if (LinearNumericPointerStyle.IsVertical(context))
                {
                    DrawVerticalGlares(graphics, fillAreaShapedInnerTube);
                }
                else
                {
                    DrawHorizontalGlares(graphics, fillAreaShapedInnerTube);
                }
            }

            private static void DrawVerticalGlares(Graphics graphics, RectangleF fillAreaShapedInnerTubeBounds)
            {
                // The peripheral glare is drawn within a region that is half the width of the fill area.
                RectangleF glarePeripheralBounds = new RectangleF(
                    fillAreaShapedInnerTubeBounds.X,
                    fillAreaShapedInnerTubeBounds.Y,
                    fillAreaShapedInnerTubeBounds.Width / 2,
                    fillAreaShapedInnerTubeBounds.Height);

                // Draw the glare around the whole path.
                // We use a clip path to make sure that the glares dont exceed the area being
                // glared over.
                if (MathInternal.IsRectangleSizeValid(fillAreaShapedInnerTubeBounds))
                {
                    using (GraphicsPath glareClipPath = new GraphicsPath())
                    {
                        // The glare is clipped to the upper-left quarter (180 to 270 degrees) of
                        // the cap square.
                        glareClipPath.AddPie(
                            fillAreaShapedInnerTubeBounds.X,
                            fillAreaShapedInnerTubeBounds.Y,
                            fillAreaShapedInnerTubeBounds.Width,
                            fillAreaShapedInnerTubeBounds.Height,
                            180,
                            90);

                        GraphicsInternal.DrawGlare(graphics, glarePeripheralBounds, glareClipPath, 10, .45f, .8f);
                    }
                }
            }

            private static void DrawHorizontalGlares(Graphics graphics, RectangleF fillAreaShapedInnerTubeBounds)
            {
                // The peripheral glare is drawn within a region that is half the height of the fill area.
                RectangleF glarePeripheralBounds = new RectangleF(
                    fillAreaShapedInnerTubeBounds.X - 1,
                    fillAreaShapedInnerTubeBounds.Y,
                    fillAreaShapedInnerTubeBounds.Width + 1,
                    fillAreaShapedInnerTubeBounds.Height / 2);

                // Draw the glare around the whole path.
                // We use a clip path to make sure that the glares dont exceed the area being
                // glared over.
                if (MathInternal.IsRectangleSizeValid(fillAreaShapedInnerTubeBounds))
                {
                    using (GraphicsPath glareClipPath = new GraphicsPath())
                    {
                        // The horizontal glare is clipped to the upper-right quarter (270 to 360
                        // degrees) of the cap square.
                        glareClipPath.AddPie(
                            fillAreaShapedInnerTubeBounds.X,
                            fillAreaShapedInnerTubeBounds.Y,
                            fillAreaShapedInnerTubeBounds.Width,
                            fillAreaShapedInnerTubeBounds.Height,
                            270,
                            90);

                        GraphicsInternal.DrawGlare(graphics, glarePeripheralBounds, glareClipPath, TubeHighlightDistance, .45f, .8f);
                    }
                }
            }

            private static void DrawTubeGlare(ILinearNumericPointer context, Graphics graphics, RectangleF rect)
            {
                if (LinearNumericPointerStyle.IsVertical(context))
                {
                    // The tube glare angle is 0 for vertical tubes and 90 for horizontal ones.
                    GraphicsInternal.DrawGlare(graphics, rect, 0);
                }
                else
                {
                    GraphicsInternal.DrawGlare(graphics, rect, 90);
                }
            }

            /// <inheritdoc />
            protected override Rectangle GetInnerTubeBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds, RectangleF fillAreaBounds)
            {
                // Do not apply an offset to the inner bounds.
                return Rectangle.Round(fillAreaBounds);
            }

            #region Flat and raised thermometer hit test methods

            /// <inheritdoc />
            protected override bool HitTestFill(IThermometer thermometer, Graphics graphics, NumericFillMode fillMode,
                Rectangle fillAreaBounds, RectangleF fillBounds, GraphicsPath innerBottomBulbPath, int x, int y)
            {
                bool result = false;
                if (thermometer.FillStyle != FillStyle.None && thermometer.FillMode != NumericFillMode.None)
                {
                    // Check fill bounds, which are a rectangle.
                    result = fillBounds.Contains(x, y);
                    // For the raised style, the fill can also extend into the cap and the bulb,
                    // which lie outside the rectangle.
                    if (result == false)
                    {
                        RectangleF fillAreaShapedInnerTube = GetShapedFillBackAreaBounds(thermometer, fillAreaBounds);
                        using (GraphicsPath fillBackAreaROundPath = Create3dRoundPath(thermometer, fillAreaShapedInnerTube))
                        {
                            // Check the rounded fill area.
                            if (DoesIndicatorFillMaximum(thermometer))
                            {
                                result = fillBackAreaROundPath.IsVisible(x, y);
                            }

                            // Check the inner bulb bounds for the filled bottom bulb.
                            if (result == false && IsBottomBulbPartOfBackGround(thermometer) == false)
                            {
                                result = innerBottomBulbPath.IsVisible(x, y);
                            }
                            if (result == false)
                            {
                                result = fillBounds.Contains(x, y);
                            }
                        }
                    }
                }
                return result;
            }

            /// <summary>
            /// Checks whether the fill reaches the rounded top of the tube.</summary>
            /// <param name="thermometer">The thermometer to check.</param>
            /// <returns>
            /// <see langword="true"/> if a fill style is set and the fill goes to the end of the tube; otherwise, <see langword="false"/>.
            /// </returns>
            private static bool DoesIndicatorFillMaximum(IThermometer thermometer)
            {
                // This is the opposite end to IsBottomBulbPartOfBackGround. It is true only when
                // the fill runs to the rounded cap end: ToMaximum on a normal scale, or ToMinimum
                // on an inverted scale. A FillStyle of None always gives false.
                return thermometer.FillStyle != FillStyle.None
                    && ((!thermometer.InvertedScale && thermometer.FillMode == NumericFillMode.ToMaximum)
                    || (thermometer.InvertedScale && thermometer.FillMode == NumericFillMode.ToMinimum));
            }

            /// <inheritdoc />
            protected override bool HitTestFillBackArea(ILinearNumericPointer context, Graphics graphics,
                RectangleF fillAreaBounds, GraphicsPath innerBottomBulbPath, int x, int y)
            {
                bool result = false;
                RectangleF fillAreaShapedInnerTube = GetShapedFillBackAreaBounds(context, fillAreaBounds);

                using (GraphicsPath fillBackAreaROundPath = Create3dRoundPath(context, fillAreaShapedInnerTube))
                {
                    // Check the rounded fill area.
                    result = fillBackAreaROundPath.IsVisible(x, y);
                }
                if (result == false)
                {
                    result = innerBottomBulbPath.IsVisible(x, y) || fillAreaBounds.Contains(x, y);
                }
                return result;
            }

            #endregion Flat and raised thermometer hit test methods
        }
        #endregion ThermometerStyle helper methods
    }
}
