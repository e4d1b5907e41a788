/*
 * Provides three shared tank styles (flat, raised and raised 3D), each a private nested subclass
 * that works out a tank's fill-area and border rectangles, paints the value fill and its
 * background, and hit-tests points. Drawing and hit-testing both start from a fill-area rectangle
 * produced by CalculateTankFillAreaBounds. CalculateFillBackAreaAndFillArea then splits that
 * rectangle into a value-fill rectangle and up to two background rectangles, which the style draws
 * or tests. The flat and raised styles share a base that adds half-ellipse caps at both ends of
 * the tank; the 3D style paints plain rectangles through Styles3D. Orientation and InvertedScale
 * decide which end of the tank the fill grows from.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Represents the base class for all tank styles.
    /// </summary>
    [Editor("NationalInstruments.UI.Internal.Design.TankStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
    [Serializable]
    [TypeConverter(typeof(TankStyleConverter))]
    public abstract class TankStyle : LinearNumericPointerStyle
    {
        /// <summary>
        /// Each instance is created once when the type initializes, and the matching static
        /// property returns it. Every caller that asks for a style gets the same object. The
        /// instances carry only constants and static data, so sharing them is harmless.
        /// </summary>
        private static readonly TankStyle FlatStyle = new FlatImpl();
        private static readonly TankStyle RaisedStyle = new RaisedImpl();
        private static readonly TankStyle Raised3DStyle = new Raised3DImpl();

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TankStyle"/> class.
        /// </summary>
        protected TankStyle()
        {
        }
        #endregion

        #region Static Properties

        /// <summary>
        /// Gets the singleton instance of <see cref="TankStyle"/> that represents a flat tank style.
        /// </summary>
        /// <value>The singleton instance of <see cref="TankStyle"/> that represents a flat tank style.</value>
        public static TankStyle Flat
        {
            get { return FlatStyle; }
        }

        /// <summary>
        /// Gets the singleton instance of <see cref="TankStyle"/> that represents a raised tank style.
        /// </summary>
        /// <value>The singleton instance of <see cref="TankStyle"/> that represents a raised tank style.</value>
        public static TankStyle Raised
        {
            get { return RaisedStyle; }
        }

        /// <summary>
        /// Gets the singleton instance of <see cref="TankStyle"/> that represents a three-dimensional tank style.
        /// </summary>
        /// <value>The singleton instance of <see cref="TankStyle"/> that represents a three-dimensional raised tank style.</value>
        public static TankStyle Raised3D
        {
            get { return Raised3DStyle; }
        }
        #endregion

        /// <summary>
        /// Gets the actual <see cref="Type"/> of the style.
        /// </summary>
        public sealed override Type UnderlyingType
        {
            // Each nested implementation reports TankStyle here, so code that works by type sees a
            // single style type whichever implementation it holds. Because the property is sealed,
            // the nested classes cannot change this.
            get { return typeof(TankStyle); }
        }

        /// <summary>
        /// Draws the pointer of on a context-specific object inside the specified
        /// rectangle on the specified graphics object.
        /// </summary>
        /// <param name="context">
        /// An object to draw on.
        /// </param>
        /// <param name="args">
        /// An object <see cref="NumericPointerStyleDrawArgs"/> that represents
        /// the arguments of drawing.
        /// </param>
        /// <param name="value">
        /// Value to the context.
        /// </param>
        public override void DrawPointer(INumericPointer context, NumericPointerStyleDrawArgs args, double value)
        {
            value = ValidateArgs(context, args, value);
        }

        #region Private Methods

        /// <summary>
        /// FillMode, FillBaseValue and FillBackColor exist only on ITank, so every drawing and
        /// hit-test path gets the tank through this cast. A context that is not an ITank raises the
        /// invalid-cast exception built by ExceptionBuilderBase; null is never returned.
        /// </summary>
        private static ITank GetTank(INumericPointer context)
        {
            ITank tank = context as ITank;
            if (tank == null)
            {
                throw ExceptionBuilderBase.InvalidCast("context", typeof(INumericPointer), typeof(ITank));
            }
            return tank;
        }
        #endregion

        #region Style implementations

        #region TankBaseImpl

        /// <summary>
        /// Shared hit-test logic for all three styles. Subclasses supply the fill-area rectangle
        /// and the shape tests for the fill and for its background.
        /// </summary>
        private abstract class TankBaseImpl : TankStyle
        {
            /// <summary>
            /// Smallest fill thickness, in pixels, used for hit-testing along the tank axis. A
            /// thinner fill is inflated by this amount on both sides. For example, a vertical fill
            /// 1 pixel high at Y 40 becomes Y 37 with height 7, so a near-empty fill can still be
            /// clicked.
            /// </summary>
            protected const int MinimumFillDimension = 3;

            protected TankBaseImpl()
            {
            }

            protected abstract bool HitTestFill(ILinearNumericPointer context, NumericFillMode fillMode, Rectangle fillAreaBounds, RectangleF fillBounds, int x, int y);

            protected abstract bool HitTestFillBackArea(ILinearNumericPointer context, Rectangle fillAreaBounds, int x, int y);

            protected abstract Rectangle CalculateTankFillAreaBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds);

            /// <summary>
            /// Get an indicaton whether the PointerStyle supports custom BorderBounds.
            /// </summary>
            public override bool SupportsCustomBounds
            {
                // True lets CalculateTankFillAreaBounds and Raised3DImpl.DrawFillArea take the
                // fill area and border from the context when the context reports one of these
                // styles.
                get { return true; }
            }

            /// <summary>
            /// Checks run in a fixed order: scale areas, then pointer, then fill, then fill
            /// background. The first match wins, so a point on the pointer over the fill reports
            /// Pointer. If the context offers no IGraphicsCreationService, the result is None,
            /// because every rectangle here is measured with a Graphics.
            /// </summary>
            public override LinearNumericPointerHitTestInfo HitTest(ILinearNumericPointer context, Rectangle bounds, int x, int y)
            {
                NumericPointerStyle.ValidateArgs(context);

                LinearNumericPointerHitTestInfo hitTestInfo = LinearNumericPointerHitTestInfo.None;
                IGraphicsCreationService graphicsService = context.GetService(typeof(IGraphicsCreationService)) as IGraphicsCreationService;
                if (graphicsService != null)
                {
                    Rectangle fillAreaBounds = Rectangle.Empty;
                    Rectangle minScaleBounds;
                    Rectangle maxScaleBounds;
                    // This Graphics is used only to measure rectangles. It is disposed before the
                    // point tests, which need only the computed rectangles.
                    using (Graphics graphics = graphicsService.CreateGraphics())
                    {
                        Rectangle contextScaleReferenceBounds = LinearNumericPointerStyle.GetContextScaleReferenceBounds(context, graphics, bounds);
                        fillAreaBounds = CalculateTankFillAreaBounds(context, graphics, bounds);

                        LinearNumericPointerStyle.CalculateScaleBounds(context, graphics, bounds, contextScaleReferenceBounds
                            , out minScaleBounds, out maxScaleBounds);
                    }

                    // A point inside either end's scale area never reaches the fill tests. It
                    // reports ScaleArea only when a LinearNumericPointerManager is available and
                    // the point is not on a minimum or maximum label; otherwise the result stays
                    // None.
                    if (minScaleBounds.Contains(x, y) || maxScaleBounds.Contains(x, y))
                    {
                        LinearNumericPointerManager manager = context.GetService(typeof(LinearNumericPointerManager)) as LinearNumericPointerManager;
                        if (manager != null && !IsMinOrMaxLabel(manager, x, y))
                        {
                            hitTestInfo = LinearNumericPointerHitTestInfo.ScaleArea;
                        }
                    }
                    else
                    {
                        ITank tank = GetTank(context);
                        RectangleF fillBackArea1;
                        RectangleF fillBackArea2;
                        RectangleF fillArea;
                        // This overload takes no value argument. Only fillArea is used below; the
                        // background test works on the whole fillAreaBounds rather than on the two
                        // background pieces.
                        LinearNumericPointerStyle.CalculateFillBackAreaAndFillArea(context, bounds, (RectangleF)fillAreaBounds, tank.FillMode, tank.FillBaseValue, out fillBackArea1, out fillBackArea2, out fillArea);
                        if (HitTestPointer(context, tank.FillMode, bounds, x, y))
                        {
                            hitTestInfo = LinearNumericPointerHitTestInfo.Pointer;
                        }
                        else if (HitTestFill(context, tank.FillMode, fillAreaBounds, fillArea, x, y))
                        {
                            hitTestInfo = LinearNumericPointerHitTestInfo.Fill;
                        }
                        else if (HitTestFillBackArea(context, fillAreaBounds, x, y))
                        {
                            hitTestInfo = LinearNumericPointerHitTestInfo.FillBackground;
                        }
                    }
                }
                return hitTestInfo;
            }
        }
        #endregion

        #region FlatImpl and RaisedImpl

        /// <summary>
        /// Shapes the tank as a rectangle with half-ellipse caps at both ends. Each cap's ellipse
        /// rectangle is centred on one end of the fill area and is twice EdgeThickness deep.
        /// </summary>
        private abstract class FlatRaisedBaseImpl : TankBaseImpl
        {
            /// <summary>
            /// The cap rectangle is twice this depth, so with the default of 10 each cap bulges 10
            /// pixels past the fill rectangle's end. RaisedImpl overrides EdgeThickness with 6.
            /// </summary>
            private const int DefaultEdgeThickness = 10;
            /// <summary>
            /// Angles are in degrees, measured clockwise from the positive x axis as GDI+ does with
            /// y pointing down. With a 180 degree sweep, a start of 90 gives the left half of the
            /// ellipse, 270 the right half, 180 the top half and 0 the bottom half.
            /// </summary>
            protected const int LeftArcStartAngle = 90;
            protected const int RightArcStartAngle = 270;
            protected const int TopArcStartAngle = 180;
            protected const int BottomArcStartAngle = 0;
            protected const int CurvedEdgesSweepAngle = 180;

            protected FlatRaisedBaseImpl()
            {
            }

            public virtual int EdgeThickness
            {
                get { return DefaultEdgeThickness; }
            }

            /// <summary>
            /// Flat returns the rectangle unchanged. Raised undoes the trim made by its
            /// InflateByFillThickness, giving back the rows or columns it removed.
            /// </summary>
            public abstract Rectangle RestoreReducedFillAreaBounds(ILinearNumericPointer context, Rectangle fillAreaBounds);

            /// <summary>
            /// Turns a fill area supplied by the context into the rectangle this style draws into,
            /// trimming it to make room for the caps.
            /// </summary>
            public abstract void FixFillAreaBounds(ILinearNumericPointer context, ref Rectangle fillAreaBounds);

            protected abstract void DrawVerticalFillAreas(Graphics graphics, ITank tank, Rectangle bounds, 
                Rectangle fillAreaBounds, RectangleF fillBackArea1, RectangleF fillBackArea2, RectangleF fillArea, double value);

            protected abstract void DrawHorizontalFillAreas(Graphics graphics, ITank tank, Rectangle bounds,
                Rectangle fillAreaBounds, RectangleF fillBackArea1, RectangleF fillBackArea2, RectangleF fillArea, double value);

            protected abstract void CalculateHorizontalFillPathWithFillInMiddle(RectangleF fillBounds, GraphicsPath fillPath, bool isVertical);

            protected abstract void CalculateVerticalFillPathWithFillInMiddle(RectangleF fillBounds, GraphicsPath fillPath, bool isVertical);

            protected abstract void CalculateFillPathWithFillOnTop(Rectangle topEdgeBounds, RectangleF fillBounds, GraphicsPath fillPath);
            
            protected abstract void CalculateFillPathWithFillOnBottom(Rectangle bottomEdgeBounds, RectangleF fillBounds, GraphicsPath fillPath);

            protected abstract void CalculateFillPathWithFillOnRight(Rectangle rightEdgeBounds, RectangleF fillBounds, GraphicsPath fillPath);

            protected abstract void CalculateFillPathWithFillOnLeft(Rectangle leftEdgeBounds, RectangleF fillBounds, GraphicsPath fillPath);

            /// <summary>
            /// Used when the context's style does not support custom bounds. The scale reference
            /// bounds are taken as the fill area after RestoreReducedFillAreaBounds.
            /// </summary>
            private Rectangle GetFillAreaBoundsHelper(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                Rectangle scaleReferenceBounds = GetContextScaleReferenceBounds(context, graphics, bounds);
                return RestoreReducedFillAreaBounds(context, scaleReferenceBounds);
            }

            /// <summary>
            /// For the flat style the border bounds are the same as the fill-area bounds.
            /// RaisedImpl replaces this method.
            /// </summary>
            public override Rectangle GetBorderBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                NumericPointerStyle.ValidateArgs(context, graphics);
                
                return GetFillAreaBounds(context, graphics, bounds);
            }

            /// <summary>
            /// The SupportsCustomBounds check reads the style the context currently reports, not
            /// this instance. Every style in this file returns true, so when the context uses one
            /// of them, the fill area comes from the context and is then trimmed by
            /// FixFillAreaBounds.
            /// </summary>
            protected override Rectangle CalculateTankFillAreaBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                Rectangle fillAreaBounds;
                LinearNumericPointerStyle style = ToLinearNumericPointerStyle(context.GetStyle());
                if (style.SupportsCustomBounds)
                {
                    fillAreaBounds = GetContextFillAreaBounds(context, graphics, bounds);
                    FixFillAreaBounds(context, ref fillAreaBounds);
                }
                else
                {
                    fillAreaBounds = GetFillAreaBoundsHelper(context, graphics, bounds);
                }
                return fillAreaBounds;
            }

            /// <summary>
            /// Computes the fill area, splits it around the value, and passes the pieces to the
            /// drawing method for the tank's orientation. ValidateArgs may replace value, and the
            /// value it returns is the one drawn.
            /// </summary>
            public override void DrawFillArea(ILinearNumericPointer context, LinearNumericPointerStyleDrawArgs args, double value)
            {
                value = ValidateArgs(context, args, value);

                Graphics graphics = args.Graphics;
                Rectangle bounds = args.Bounds;
                Rectangle fillAreaBounds = CalculateTankFillAreaBounds(context, graphics, bounds);

                ITank tank = GetTank(context);

                RectangleF fillBackArea1;
                RectangleF fillBackArea2;
                RectangleF fillArea;
                // Unlike the hit-test call, this overload takes value, so the fill is sized to the
                // value being drawn.
                LinearNumericPointerStyle.CalculateFillBackAreaAndFillArea(context, bounds, (RectangleF)fillAreaBounds, tank.FillMode, tank.FillBaseValue, out fillBackArea1, out fillBackArea2, out fillArea, value);

                if (IsVertical(context))
                {
                    DrawVerticalFillAreas(graphics, tank, bounds, fillAreaBounds, fillBackArea1, fillBackArea2, fillArea, value);
                }
                else
                {
                    DrawHorizontalFillAreas(graphics, tank, bounds, fillAreaBounds, fillBackArea1, fillBackArea2, fillArea, value);
                }
            }

            protected static void AddLeftArc(GraphicsPath leftPath, Rectangle leftEdgeBounds)
            {
                // AddArc is called only when MathInternal.IsRectangleSizeValid accepts the
                // rectangle. Otherwise the path gets no cap and keeps only the parts added by the
                // caller.
                if (MathInternal.IsRectangleSizeValid(leftEdgeBounds))
                {
                    leftPath.AddArc(leftEdgeBounds, LeftArcStartAngle, CurvedEdgesSweepAngle);
                }
            }

            protected static void AddRightArc(GraphicsPath rightPath, Rectangle rightEdgeBounds)
            {
                if (MathInternal.IsRectangleSizeValid(rightEdgeBounds))
                {
                    rightPath.AddArc(rightEdgeBounds, RightArcStartAngle, CurvedEdgesSweepAngle);
                }
            }

            protected static void AddTopArc(GraphicsPath topPath, Rectangle topEdgeBounds)
            {
                if (MathInternal.IsRectangleSizeValid(topEdgeBounds))
                {
                    topPath.AddArc(topEdgeBounds, TopArcStartAngle, CurvedEdgesSweepAngle);
                }
            }

            protected static void AddBottomArc(GraphicsPath bottomPath, Rectangle bottomEdgeBounds)
            {
                if (MathInternal.IsRectangleSizeValid(bottomEdgeBounds))
                {
                    bottomPath.AddArc(bottomEdgeBounds, BottomArcStartAngle, CurvedEdgesSweepAngle);
                }
            }

            /// <summary>
            /// The cap rectangle is centred on the fill's top edge and extends edgeThickness above
            /// and below it. For example, a fill of (10,50,20,100) with thickness 10 gives
            /// (10,40,20,20), so the top half-arc peaks at y 40.
            /// </summary>
            protected static Rectangle CalculateCurvedTopEdgeBounds(Rectangle fillAreaBounds, int edgeThickness)
            {
                return new Rectangle(fillAreaBounds.X, fillAreaBounds.Y - edgeThickness,
                    fillAreaBounds.Width, edgeThickness * 2);
            }

            protected static Rectangle CalculateCurvedBottomEdgeBounds(Rectangle fillAreaBounds, int edgeThickness)
            {
                // For the same fill (10,50,20,100), the bottom edge is 150, so the rectangle is
                // (10,140,20,20) and the lower half-arc reaches y 160.
                return new Rectangle(fillAreaBounds.X, fillAreaBounds.Bottom - edgeThickness,
                    fillAreaBounds.Width, edgeThickness * 2);
            }

            protected static Rectangle CalculateCurvedLeftEdgeBounds(Rectangle fillAreaBounds, int edgeThickness)
            {
                // For a horizontal fill of (50,10,100,20) with thickness 6, the result is
                // (44,10,12,20), so the left half-arc reaches x 44.
                return new Rectangle(fillAreaBounds.X - edgeThickness, fillAreaBounds.Y,
                    edgeThickness * 2, fillAreaBounds.Height);
            }

            protected static Rectangle CalculateCurvedRightEdgeBounds(Rectangle fillAreaBounds, int edgeThickness)
            {
                // For the same fill (50,10,100,20), the right edge is 150, so the rectangle is
                // (144,10,12,20) and the right half-arc reaches x 156.
                return new Rectangle(fillAreaBounds.Right - edgeThickness, fillAreaBounds.Y,
                    edgeThickness * 2, fillAreaBounds.Height);
            }

            /// <summary>
            /// Reports no hit when the context's FillStyle is None. Otherwise the point is tested
            /// against the fill shape, which includes the cap at the end the fill grows from.
            /// </summary>
            protected override bool HitTestFill(ILinearNumericPointer context, NumericFillMode fillMode, Rectangle fillAreaBounds, RectangleF fillBounds, int x, int y)
            {
                bool visible = false;
                if (context.FillStyle != FillStyle.None)
                {
                    using (GraphicsPath path = CalculateFillGraphicsPath(context, fillMode, fillAreaBounds, fillBounds))
                    {
                        visible = path.IsVisible(x, y);
                    }
                }
                return visible;
            }

            /// <summary>
            /// The returned path belongs to the caller, which must dispose it. A fill mode not
            /// listed in either switch leaves the path empty, so IsVisible reports no hit.
            /// </summary>
            private GraphicsPath CalculateFillGraphicsPath(ILinearNumericPointer context, NumericFillMode fillMode, Rectangle fillAreaBounds, RectangleF fillBounds)
            {
                GraphicsPath path = new GraphicsPath();
                if (IsVertical(context))
                {
                    Rectangle topEdgeBounds = CalculateCurvedTopEdgeBounds(fillAreaBounds, EdgeThickness);
                    Rectangle bottomEdgeBounds = CalculateCurvedBottomEdgeBounds(fillAreaBounds, EdgeThickness);
                    // On a vertical tank, ToMaximum grows toward the top unless the scale is
                    // inverted, and ToMinimum is the mirror case. The cap joined to the fill is
                    // the one at the tank end it grows from. ToBaseValue fills from the base
                    // value, away from either end; FlatImpl adds no caps for it, while RaisedImpl
                    // caps both ends of the fill.
                    switch (fillMode)
                    {
                        case NumericFillMode.ToMaximum:
                            if (context.InvertedScale)
                            {
                                CalculateFillPathWithFillOnBottom(bottomEdgeBounds, fillBounds, path);
                            }
                            else
                            {
                                CalculateFillPathWithFillOnTop(topEdgeBounds, fillBounds, path);
                            }
                            break;
                        case NumericFillMode.ToMinimum:
                            if (context.InvertedScale)
                            {
                                CalculateFillPathWithFillOnTop(topEdgeBounds, fillBounds, path);
                            }
                            else
                            {
                                CalculateFillPathWithFillOnBottom(bottomEdgeBounds, fillBounds, path);
                            }
                            break;
                        case NumericFillMode.ToBaseValue:
                            // The true flag tells FlatImpl's padding helper to pad the height.
                            // RaisedImpl ignores the flag.
                            CalculateVerticalFillPathWithFillInMiddle(fillBounds, path, true);
                            break;
                    }
                }
                else
                {
                    Rectangle leftEdgeBounds  = CalculateCurvedLeftEdgeBounds(fillAreaBounds, EdgeThickness);
                    Rectangle rightEdgeBounds = CalculateCurvedRightEdgeBounds(fillAreaBounds, EdgeThickness);
                    switch (fillMode)
                    {
                        // On a horizontal tank, the maximum is at the right end unless the scale
                        // is inverted.
                        case NumericFillMode.ToMaximum:
                            if (context.InvertedScale)
                            {
                                CalculateFillPathWithFillOnLeft(leftEdgeBounds, fillBounds, path);
                            }
                            else
                            {
                                CalculateFillPathWithFillOnRight(rightEdgeBounds, fillBounds, path);
                            }
                            break;
                        case NumericFillMode.ToMinimum:
                            if (context.InvertedScale)
                            {
                                CalculateFillPathWithFillOnRight(rightEdgeBounds, fillBounds, path);
                            }
                            else
                            {
                                CalculateFillPathWithFillOnLeft(leftEdgeBounds, fillBounds, path);
                            }
                            break;
                        case NumericFillMode.ToBaseValue:
                            // The false flag makes FlatImpl pad the width of a thin fill instead
                            // of its height.
                            CalculateHorizontalFillPathWithFillInMiddle(fillBounds, path, false);
                            break;
                    }
                }
                return path;
            }

            /// <summary>
            /// The background target is the whole tank outline, meaning the fill area plus both end
            /// caps, whatever the current value is. It is tested only after the pointer and fill
            /// tests have missed.
            /// </summary>
            protected override bool HitTestFillBackArea(ILinearNumericPointer context, Rectangle fillAreaBounds, int x, int y)
            {
                bool visible = false;
                using (GraphicsPath path = CalculateFillBackAreaGraphicsPath(context, fillAreaBounds))
                {
                    visible = path.IsVisible(x, y);
                }
                return visible;
            }

            private GraphicsPath CalculateFillBackAreaGraphicsPath(ILinearNumericPointer context, Rectangle fillAreaBounds)
            {
                GraphicsPath path = new GraphicsPath();
                if (IsVertical(context))
                {
                    Rectangle topEdgeBounds = CalculateCurvedTopEdgeBounds(fillAreaBounds, EdgeThickness);
                    Rectangle bottomEdgeBounds = CalculateCurvedBottomEdgeBounds(fillAreaBounds, EdgeThickness);
                    CalculateVerticalFillPathWithFillInMiddle(topEdgeBounds, fillAreaBounds, bottomEdgeBounds, path);
                }
                else
                {
                    Rectangle leftEdgeBounds = CalculateCurvedLeftEdgeBounds(fillAreaBounds, EdgeThickness);
                    Rectangle rightEdgeBounds  = CalculateCurvedRightEdgeBounds(fillAreaBounds, EdgeThickness);
                    CalculateHorizontalFillPathWithFillInMiddle(leftEdgeBounds, fillAreaBounds, rightEdgeBounds, path);
                }
                return path;
            }

            /// <summary>
            /// This private four-argument overload is separate from the abstract three-argument
            /// one. It builds the full tank outline from cap, body and cap.
            /// </summary>
            private static void CalculateVerticalFillPathWithFillInMiddle(Rectangle topEdgeBounds, RectangleF fillBounds, Rectangle bottomEdgeBounds, GraphicsPath fillPath)
            {
                AddTopArc(fillPath, topEdgeBounds);
                fillPath.AddRectangle(fillBounds);
                AddBottomArc(fillPath, bottomEdgeBounds);
            }

            private static void CalculateHorizontalFillPathWithFillInMiddle(Rectangle leftEdgeBounds, RectangleF fillBounds, Rectangle rightEdgeBounds, GraphicsPath fillPath)
            {
                AddLeftArc(fillPath, leftEdgeBounds);
                fillPath.AddRectangle(fillBounds);
                AddRightArc(fillPath, rightEdgeBounds);
            }
        }

        /// <summary>
        /// Flat tank: the fill is drawn through LinearNumericDrawStyles and then outlined with a
        /// one-pixel frame.
        /// </summary>
        private class FlatImpl : FlatRaisedBaseImpl
        {
            private static readonly Color FrameTopBottom = SystemColors.WindowFrame;
            /// <summary>
            /// One extra pixel beyond EdgeThickness, giving a border of 11 in each direction when
            /// the fill area is trimmed.
            /// </summary>
            private const int BorderSizeOffset = 1;

            public FlatImpl()
            {
            }

            public override string Name
            {
                get { return "Flat"; }
            }

            public override Rectangle RestoreReducedFillAreaBounds(ILinearNumericPointer context, Rectangle fillAreaBounds)
            {
                // The flat style never trims its fill area, so there is nothing to restore.
                return fillAreaBounds;
            }

            /// <summary>
            /// Both Old and New trim by 11 in each direction through AdjustFillAreaBoundsForBorder.
            /// Old starts from GetScaleReferenceBoundsInternal; New starts from the context's fill
            /// area.
            /// </summary>
            internal override Rectangle GetScaleReferenceBoundsOld(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                Rectangle contextBorderBounds = GetScaleReferenceBoundsInternal(context, graphics, bounds);
                int border = EdgeThickness + BorderSizeOffset;
                return LinearNumericPointerStyle.AdjustFillAreaBoundsForBorder(context, contextBorderBounds, new Size(border, border));
            }

            internal override Rectangle GetScaleReferenceBoundsNew(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                Rectangle contextBorderBounds = GetContextFillAreaBounds(context, graphics, bounds);
                int border = EdgeThickness + BorderSizeOffset;
                return LinearNumericPointerStyle.AdjustFillAreaBoundsForBorder(context, contextBorderBounds, new Size(border, border));
            }

            /// <summary>
            /// The untrimmed scale reference bounds are returned. Because
            /// FlatRaisedBaseImpl.GetBorderBounds forwards here, the flat style's border bounds are
            /// the same rectangle.
            /// </summary>
            public override Rectangle GetFillAreaBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                NumericPointerStyle.ValidateArgs(context, graphics);
                
                Rectangle fillAreaBounds = GetScaleReferenceBoundsInternal(context, graphics, bounds);

                return fillAreaBounds;
            }

            public override void FixFillAreaBounds(ILinearNumericPointer context, ref Rectangle fillAreaBounds)
            {
                int border = EdgeThickness + BorderSizeOffset;
                // The border size is 11 by 11, which is EdgeThickness 10 plus BorderSizeOffset 1,
                // the room the caps and the frame line use around the body.
                fillAreaBounds = LinearNumericPointerStyle.AdjustFillAreaBoundsForBorder(context, fillAreaBounds, new Size(border, border));
            }

            protected override void DrawVerticalFillAreas(Graphics graphics, ITank tank, Rectangle bounds, 
                Rectangle fillAreaBounds, RectangleF fillBackArea1, RectangleF fillBackArea2, RectangleF fillArea, double value)
            {
                Rectangle topEdgeBounds = CalculateCurvedTopEdgeBounds(fillAreaBounds, EdgeThickness);
                Rectangle bottomEdgeBounds = CalculateCurvedBottomEdgeBounds(fillAreaBounds, EdgeThickness);

                // Both paths go into the draw args and are disposed when this block ends, so the
                // draw args must not be kept beyond the call.
                using (GraphicsPath topPath = new GraphicsPath())
                using (GraphicsPath bottomPath = new GraphicsPath())
                {
                    AddTopArc(topPath, topEdgeBounds);
                    AddBottomArc(bottomPath, bottomEdgeBounds);
                    LinearNumericPointerDrawArgs args = new LinearNumericPointerDrawArgs(topPath, bottomPath, fillAreaBounds, fillBackArea1, fillBackArea2, fillArea, topEdgeBounds, bottomEdgeBounds, bounds, value);
                    SmoothingMode oldSmoothingMode = graphics.SmoothingMode;
                    // The smoothing mode is set to Default only while the fill is drawn and
                    // restored afterwards. The frame drawn by DrawRect therefore uses the caller's
                    // own mode.
                    graphics.SmoothingMode = SmoothingMode.Default;
                    NationalInstruments.UI.Internal.LinearNumericDrawStyles.DrawVerticalCaseWithCurvedEnds(graphics, tank, tank.FillMode, args);
                    graphics.SmoothingMode = oldSmoothingMode;
                }

                // The frame is drawn last so that it lies on top of the fill and background.
                DrawRect(graphics, fillAreaBounds, topEdgeBounds, bottomEdgeBounds);
            }

            protected override void DrawHorizontalFillAreas(Graphics graphics, ITank tank, Rectangle bounds, 
                Rectangle fillAreaBounds, RectangleF fillBackArea1, RectangleF fillBackArea2, RectangleF fillArea, double value)
            {
                Rectangle leftEdgeBounds = CalculateCurvedLeftEdgeBounds(fillAreaBounds, EdgeThickness);
                Rectangle rightEdgeBounds = CalculateCurvedRightEdgeBounds(fillAreaBounds, EdgeThickness);

                using (GraphicsPath leftPath = new GraphicsPath())
                using (GraphicsPath rightPath = new GraphicsPath())
                {
                    AddLeftArc(leftPath, leftEdgeBounds);
                    AddRightArc(rightPath, rightEdgeBounds);
                    LinearNumericPointerDrawArgs args = new LinearNumericPointerDrawArgs(leftPath, rightPath, fillAreaBounds, fillBackArea1, fillBackArea2, fillArea, leftEdgeBounds, rightEdgeBounds, bounds, value);
                    SmoothingMode oldSmoothingMode = graphics.SmoothingMode;
                    graphics.SmoothingMode = SmoothingMode.Default;
                    NationalInstruments.UI.Internal.LinearNumericDrawStyles.DrawHorizontalCaseWithCurvedEnds(graphics, tank, tank.FillMode, args);
                    graphics.SmoothingMode = oldSmoothingMode;
                }

                DrawVerticalRect(graphics, fillAreaBounds, leftEdgeBounds, rightEdgeBounds);
            }
            
            /// <summary>
            /// Strokes the vertical tank outline: the top half-arc, the bottom half-arc, and the
            /// left and right side lines. The bottom arc's rectangle is one pixel taller, which
            /// moves its lowest point down a pixel. The side lines end at Bottom - 1, and the right
            /// line sits at Right - 1, because Rectangle.Bottom and Rectangle.Right lie just
            /// outside the rectangle.
            /// </summary>
            private static void DrawRect(Graphics graphics, Rectangle fillAreaBounds, Rectangle topEdgeBounds, Rectangle bottomEdgeBounds)
            {
                using (Pen pen = new Pen(FrameTopBottom))
                {
                    GraphicsInternal.DrawArc(graphics, pen, topEdgeBounds, TopArcStartAngle, CurvedEdgesSweepAngle);
                    Rectangle bottomEdgeBoundsToPaint = new Rectangle(bottomEdgeBounds.Location, new Size(bottomEdgeBounds.Width, bottomEdgeBounds.Height + 1));
                    GraphicsInternal.DrawArc(graphics, pen, bottomEdgeBoundsToPaint, BottomArcStartAngle, CurvedEdgesSweepAngle);
                    graphics.DrawLine(pen, fillAreaBounds.Location, new Point(fillAreaBounds.Left, fillAreaBounds.Bottom - 1));
                    graphics.DrawLine(pen, new Point(fillAreaBounds.Right - 1, fillAreaBounds.Top), new Point(fillAreaBounds.Right - 1, fillAreaBounds.Bottom - 1));
                }
            }

            /// <summary>
            /// Strokes the horizontal tank outline: the left and right half-arcs plus the top and
            /// bottom lines. The right arc's rectangle is one pixel wider, and the lines stop at
            /// Right - 1 and sit at Bottom - 1 for the same exclusive-edge reason.
            /// </summary>
            private static void DrawVerticalRect(Graphics graphics, Rectangle fillAreaBounds, Rectangle leftEdgeBounds, Rectangle rightEdgeBounds)
            {
                using (Pen pen = new Pen(FrameTopBottom))
                {
                    GraphicsInternal.DrawArc(graphics, pen, leftEdgeBounds, LeftArcStartAngle, CurvedEdgesSweepAngle);
                    Rectangle rightEdgeBoundsToPaint = new Rectangle(rightEdgeBounds.Location, new Size(rightEdgeBounds.Width + 1, rightEdgeBounds.Height));
                    GraphicsInternal.DrawArc(graphics, pen, rightEdgeBoundsToPaint, RightArcStartAngle, CurvedEdgesSweepAngle);
                    graphics.DrawLine(pen, fillAreaBounds.Location, new Point(fillAreaBounds.Right - 1, fillAreaBounds.Top));
                    graphics.DrawLine(pen, new Point(fillAreaBounds.Left, fillAreaBounds.Bottom - 1), new Point(fillAreaBounds.Right - 1, fillAreaBounds.Bottom - 1));
                }
            }

            protected override void CalculateHorizontalFillPathWithFillInMiddle(RectangleF fillBounds, GraphicsPath fillPath, bool isVertical)
            {
                CalculateFillPathWithFillInMiddle(fillBounds, fillPath, isVertical);
            }

            protected override void CalculateVerticalFillPathWithFillInMiddle(RectangleF fillBounds, GraphicsPath fillPath, bool isVertical)
            {
                CalculateFillPathWithFillInMiddle(fillBounds, fillPath, isVertical);
            }

            /// <summary>
            /// Pads a fill that is thinner than MinimumFillDimension along the axis before adding
            /// it. For example, a vertical fill of height 2 at Y 40 becomes Y 37 with height 8.
            /// RectangleF is a struct, so the caller's rectangle is not changed.
            /// </summary>
            private static void CalculateFillPathWithFillInMiddle(RectangleF fillBounds, GraphicsPath fillPath, bool isVertical)
            {
                if (isVertical)
                {
                    if (fillBounds.Height < MinimumFillDimension)
                    {
                        fillBounds.Inflate(0, MinimumFillDimension);
                    }
                }
                else
                {
                    if (fillBounds.Width < MinimumFillDimension)
                    {
                        fillBounds.Inflate(MinimumFillDimension, 0);
                    }
                }
                fillPath.AddRectangle(fillBounds);
            }

            /// <summary>
            /// The fill reaches the tank's top end, so the path joins the tank's top cap to the
            /// fill rectangle. The lower end of the fill stays flat in this style.
            /// </summary>
            protected override void CalculateFillPathWithFillOnTop(Rectangle topEdgeBounds, RectangleF fillBounds, GraphicsPath fillPath)
            {
                AddTopArc(fillPath, topEdgeBounds);
                fillPath.AddRectangle(fillBounds);
            }

            protected override void CalculateFillPathWithFillOnBottom(Rectangle bottomEdgeBounds, RectangleF fillBounds, GraphicsPath fillPath)
            {
                fillPath.AddRectangle(fillBounds);
                AddBottomArc(fillPath, bottomEdgeBounds);
            }

            protected override void CalculateFillPathWithFillOnRight(Rectangle rightEdgeBounds, RectangleF fillBounds, GraphicsPath fillPath)
            {
                fillPath.AddRectangle(fillBounds);
                AddRightArc(fillPath, rightEdgeBounds);
            }

            protected override void CalculateFillPathWithFillOnLeft(Rectangle leftEdgeBounds, RectangleF fillBounds, GraphicsPath fillPath)
            {
                AddLeftArc(fillPath, leftEdgeBounds);
                fillPath.AddRectangle(fillBounds);
            }
        }

        /// <summary>
        /// Raised tank: caps are thinner (6 pixels), and 3D edge lines and a filled top or right
        /// ellipse are drawn in a shade of the fill back colour made darker through HSLColor, with
        /// a glare drawn over the body.
        /// </summary>
        private class RaisedImpl : FlatRaisedBaseImpl
        {
            /// <summary>
            /// With BorderSizeOffset 1, the trim border is 7 in each direction. GlareThickness and
            /// GlareThickness1X are the pen widths for the cap arc and the side lines. The 0.2 is
            /// passed to HSLColor.GetDarkColor. FillThickness is the across-axis and end trim used
            /// by GetFillAreaBounds, InflateByFillThickness and RestoreReducedFillAreaBounds.
            /// </summary>
            private const int RaisedEdgeThickness = 6;
            private const int BorderSizeOffset = 1;
            private const float GlareThickness = 4f;
            private const float GlareThickness1X = 2f;
            private const float Fill3DLineIntensityPercentage = 0.2f;
            private const int FillThickness = 2;
            
            public RaisedImpl()
            {
            }

            public override string Name
            {
                get { return "Raised"; }
            }

            public override int EdgeThickness
            {
                get { return RaisedEdgeThickness; }
            }
            
            /// <summary>
            /// Both Old and New trim by 7 and then apply InflateByFillThickness. Old starts from
            /// GetScaleReferenceBoundsInternal; New starts from the context's border bounds.
            /// </summary>
            internal override Rectangle GetScaleReferenceBoundsOld(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                Rectangle contextBorderBounds = GetScaleReferenceBoundsInternal(context, graphics, bounds);
                return GetFillAreaBoundsHelper(context, contextBorderBounds);
            }

            internal override Rectangle GetScaleReferenceBoundsNew(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                Rectangle contextBorderBounds = GetContextBorderBounds(context, graphics, bounds);
                return GetFillAreaBoundsHelper(context, contextBorderBounds);
            }

            /// <summary>
            /// This private two-argument helper is separate from the base class's three-argument
            /// one. For example, if the trim gives a vertical (10,50,20,100), the result is
            /// (10,52,20,98).
            /// </summary>
            private Rectangle GetFillAreaBoundsHelper(ILinearNumericPointer context, Rectangle contextBorderBounds)
            {
                int border = EdgeThickness + BorderSizeOffset;
                contextBorderBounds = LinearNumericPointerStyle.AdjustFillAreaBoundsForBorder(context, contextBorderBounds, new Size(border, border));
                return InflateByFillThickness(context, contextBorderBounds);
            }

            public override Rectangle GetBorderBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                NumericPointerStyle.ValidateArgs(context, graphics);
                
                // Unlike FlatRaisedBaseImpl, the border here is the untrimmed scale reference
                // rectangle, not the fill area.
                return GetScaleReferenceBoundsInternal(context, graphics, bounds);
            }

            /// <summary>
            /// Narrows the rectangle across the tank axis by FillThickness on both sides. A
            /// vertical width of 20 at x 10 becomes x 12 with width 16. Any width under 4 (2 ×
            /// FillThickness) is set to 0 rather than made negative; the same holds for the height
            /// of a horizontal tank.
            /// </summary>
            public override Rectangle GetFillAreaBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                NumericPointerStyle.ValidateArgs(context, graphics);

                Rectangle fillAreaBounds = GetScaleReferenceBoundsInternal(context, graphics, bounds);
                if (IsVertical(context))
                {
                    if (fillAreaBounds.Width < FillThickness * 2)
                    {
                        fillAreaBounds.Width = 0;
                    }
                    else
                    {
                        fillAreaBounds.Inflate(-FillThickness, 0);
                    }
                }
                else
                {
                    if (fillAreaBounds.Height < FillThickness * 2)
                    {
                        fillAreaBounds.Height = 0;
                    }
                    else
                    {
                        fillAreaBounds.Inflate(0, -FillThickness);
                    }
                }

                return fillAreaBounds;
            }

            /// <summary>
            /// Order matters here. The earlier end trim is restored first, the rectangle is widened
            /// across the axis by 2 on each side, and then the helper trims by 7 and reapplies the
            /// end trim, so that trim is not applied twice. For example, a vertical (10,52,20,98)
            /// is restored to (10,50,20,100), inflated to (8,50,24,100), and then passed to the
            /// helper.
            /// </summary>
            public override void FixFillAreaBounds(ILinearNumericPointer context, ref Rectangle fillAreaBounds)
            {
                fillAreaBounds = RestoreReducedFillAreaBounds(context, fillAreaBounds);
                if (IsVertical(context))
                {
                    fillAreaBounds.Inflate(FillThickness, 0);
                }
                else
                {
                    fillAreaBounds.Inflate(0, FillThickness);
                }
                fillAreaBounds = GetFillAreaBoundsHelper(context, fillAreaBounds);
            }

            /// <summary>
            /// The pointer hit area is an ellipse whose rectangle runs from the mapped value point
            /// toward the centre point and is 2 × EdgeThickness (12) thick. Integer division makes
            /// thickness / 2 equal 6. On a vertical tank it is placed around valuePoint.Y; on a
            /// horizontal one it is placed around center.X.
            /// </summary>
            internal override bool DoHitTestPointer(ILinearNumericPointer context, Rectangle bounds, int x, int y)
            {
                PointF valuePoint;
                PointF center;
                LinearNumericPointerStyle.MapContextValue(context, bounds, context.Value, out valuePoint, out center);
                int thickness = EdgeThickness * 2;
                bool visible = false;
                RectangleF pointerShape = RectangleF.Empty;
                using (GraphicsPath path = new GraphicsPath())
                {
                    if (IsVertical(context))
                    {
                        pointerShape = new RectangleF(valuePoint.X, valuePoint.Y - thickness / 2, center.X - valuePoint.X, thickness);
                    }
                    else
                    {
                        pointerShape = new RectangleF(center.X - thickness / 2, center.Y, thickness, valuePoint.Y - center.Y);
                    }
                    path.AddEllipse(pointerShape);
                    visible = path.IsVisible(x, y);
                }
                return visible;
            }

            /// <summary>
            /// The caps are computed from the fill area as received. The body and all three fill
            /// pieces are then narrowed by 2 on each side, while the unnarrowed copy is used for
            /// the outer 3D lines and the solid top ellipse.
            /// </summary>
            protected override void DrawVerticalFillAreas(Graphics graphics, ITank tank, Rectangle bounds, 
                Rectangle fillAreaBounds, RectangleF fillBackArea1, RectangleF fillBackArea2, RectangleF fillArea, double value)
            {
                Rectangle topEdgeBounds = CalculateCurvedTopEdgeBounds(fillAreaBounds, EdgeThickness);
                Rectangle bottomEdgeBounds = CalculateCurvedBottomEdgeBounds(fillAreaBounds, EdgeThickness);

                Rectangle contextFillAreaBoundsNew = fillAreaBounds;
                // For example, a fill area at x 10 with width 20 becomes x 12 with width 16. The
                // 2-pixel strips at the sides are left for the 3D edge lines.
                const int Vertical3DDimension = 2;
                fillAreaBounds.Inflate(-Vertical3DDimension, 0);
                fillBackArea1.Inflate(-Vertical3DDimension, 0);
                fillBackArea2.Inflate(-Vertical3DDimension, 0);
                fillArea.Inflate(-Vertical3DDimension, 0);
                // These rectangles come from the unnarrowed copy, so they have the same values as
                // topEdgeBounds and bottomEdgeBounds.
                Rectangle ellipseArcTopEdgeBounds = CalculateCurvedTopEdgeBounds(contextFillAreaBoundsNew, EdgeThickness);
                Rectangle ellipseArcBottomEdgeBounds = CalculateCurvedBottomEdgeBounds(contextFillAreaBoundsNew, EdgeThickness);

                HSLColor tankColor = new HSLColor(tank.FillBackColor);
                // This darker shade of FillBackColor is used for the 3D fill lines, the solid top
                // ellipse and the edge strokes.
                Color fillColor = tankColor.GetDarkColor(Fill3DLineIntensityPercentage);

                using (GraphicsPath topPath = new GraphicsPath())
                using (GraphicsPath bottomPath = new GraphicsPath())
                {
                    AddTopArc(topPath, topEdgeBounds);
                    AddBottomArc(bottomPath, bottomEdgeBounds);
                    LinearNumericPointerDrawArgs args = new LinearNumericPointerDrawArgs(topPath, bottomPath, fillAreaBounds, fillBackArea1, fillBackArea2, fillArea, topEdgeBounds, bottomEdgeBounds, bounds, value);
                    LinearNumericDrawStyles.DrawVerticalFillArea3D(graphics, tank, tank.FillMode, args, true, fillColor, ellipseArcBottomEdgeBounds, EdgeThickness * 2);
                }

                // The paint order is fill, then glare over the narrowed body, then the solid top
                // ellipse, then the thick bottom arc and side lines. Each step paints over the
                // ones before it.
                DrawRect(graphics, fillAreaBounds, ellipseArcBottomEdgeBounds);

                using (SolidBrush brush = new SolidBrush(fillColor))
                {
                    graphics.FillEllipse(brush, ellipseArcTopEdgeBounds);
                }

                // The unnarrowed rectangle is passed here so that the side lines sit in the
                // 2-pixel strips outside the narrowed body.
                DrawVerticalEdgeInternal(graphics, fillColor, bottomEdgeBounds, contextFillAreaBoundsNew);
            }

            /// <summary>
            /// Strokes the bottom cap arc with the 4-pixel pen after narrowing it by 1 pixel on
            /// each side. The two 2-pixel side lines, at X + 1 and Right - 1, run past Bottom by
            /// half the pen width (1 pixel) to meet the arc.
            /// </summary>
            private static void DrawVerticalEdgeInternal(Graphics graphics, Color color, Rectangle bottomEdgeBounds, Rectangle contextFillAreaBoundsNew)
            {
                using (Pen pen = new Pen(color, GlareThickness))
                using (Pen linePen = new Pen(color, GlareThickness1X))
                {
                    Rectangle bottomEdgeBoundsToPaint = Rectangle.Inflate(bottomEdgeBounds, -BorderSizeOffset, 0);
                    GraphicsInternal.DrawArc(graphics, pen, bottomEdgeBoundsToPaint, BottomArcStartAngle, CurvedEdgesSweepAngle);
                    graphics.DrawLine(linePen, contextFillAreaBoundsNew.X + 1, contextFillAreaBoundsNew.Y, contextFillAreaBoundsNew.Left + 1, contextFillAreaBoundsNew.Bottom + (linePen.Width / 2));
                    graphics.DrawLine(linePen, contextFillAreaBoundsNew.Right - 1, contextFillAreaBoundsNew.Top, contextFillAreaBoundsNew.Right - 1, contextFillAreaBoundsNew.Bottom + (linePen.Width / 2));
                }
            }
            
            /// <summary>
            /// Horizontal counterpart: the left cap arc is shortened by 1 pixel at top and bottom
            /// and stroked with the 4-pixel pen. The top and bottom 2-pixel lines run from X - 1 to
            /// Right, at Top + 1 and Bottom - 1.
            /// </summary>
            private static void DrawHorizontalEdgeInternal(Graphics graphics, Color color, Rectangle leftEdgeBounds, Rectangle contextFillAreaBoundsNew)
            {
                using (Pen pen = new Pen(color, GlareThickness))
                using (Pen linePen = new Pen(color, GlareThickness1X))
                {
                    Rectangle leftEdgeBoundsToPaint = Rectangle.Inflate(leftEdgeBounds, 0, -BorderSizeOffset);
                    GraphicsInternal.DrawArc(graphics, pen, leftEdgeBoundsToPaint, LeftArcStartAngle, CurvedEdgesSweepAngle);
                    graphics.DrawLine(linePen, contextFillAreaBoundsNew.X - 1, contextFillAreaBoundsNew.Y + 1, contextFillAreaBoundsNew.Right, contextFillAreaBoundsNew.Top + 1);
                    graphics.DrawLine(linePen, contextFillAreaBoundsNew.Left - 1, contextFillAreaBoundsNew.Bottom - 1, contextFillAreaBoundsNew.Right, contextFillAreaBoundsNew.Bottom - 1);
                }
            }

            /// <summary>
            /// Builds an open path of the right side going down, the bottom half-arc from right to
            /// left, and the left side going up. The path is passed with angle 0 to
            /// GraphicsInternal.DrawGlare over the body. The arc is skipped when MathInternal
            /// rejects the cap rectangle's size.
            /// </summary>
            private static void DrawRect(Graphics graphics, Rectangle fillAreaBounds, Rectangle edgeBounds)
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddLine(fillAreaBounds.Right - BorderSizeOffset, fillAreaBounds.Top, fillAreaBounds.Right - BorderSizeOffset, fillAreaBounds.Bottom - BorderSizeOffset);
                    if (MathInternal.IsRectangleSizeValid(edgeBounds))
                    {
                        path.AddArc(edgeBounds, 0, CurvedEdgesSweepAngle);
                    }
                    path.AddLine(fillAreaBounds.Left, fillAreaBounds.Bottom - BorderSizeOffset, fillAreaBounds.Left, fillAreaBounds.Top);

                    GraphicsInternal.DrawGlare(graphics, fillAreaBounds, path, 0);
                }
            }

            /// <summary>
            /// Horizontal counterpart: the top line, the left half-arc and the bottom line, passed
            /// to DrawGlare with angle 90.
            /// </summary>
            private static void DrawVerticalRect(Graphics graphics, Rectangle fillAreaBounds, Rectangle edgeBounds)
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddLine(fillAreaBounds.Right - BorderSizeOffset, fillAreaBounds.Top, fillAreaBounds.Left, fillAreaBounds.Top);
                    if (MathInternal.IsRectangleSizeValid(edgeBounds))
                    {    
                        path.AddArc(edgeBounds, LeftArcStartAngle, CurvedEdgesSweepAngle);
                    }
                    path.AddLine(fillAreaBounds.Left , fillAreaBounds.Bottom - BorderSizeOffset, fillAreaBounds.Right, fillAreaBounds.Bottom - BorderSizeOffset);

                    GraphicsInternal.DrawGlare(graphics, fillAreaBounds, path, 90);
                }
            }

            /// <summary>
            /// This method shrinks the rectangle. On a vertical tank the top moves down by
            /// FillThickness while the bottom stays fixed: (10,50,20,100) becomes (10,52,20,98). On
            /// a horizontal tank it narrows by BorderSizeOffset on each side: (50,10,100,20)
            /// becomes (51,10,98,20). RestoreReducedFillAreaBounds reverses both cases exactly.
            /// </summary>
            private static Rectangle InflateByFillThickness(ILinearNumericPointer context, Rectangle contextBorderBounds)
            {
                Rectangle edgeBorderBoundsNew;
                if (IsVertical(context))
                {
                    edgeBorderBoundsNew = new Rectangle(contextBorderBounds.X, contextBorderBounds.Y + FillThickness, contextBorderBounds.Width, contextBorderBounds.Height - FillThickness);
                }
                else
                {
                    edgeBorderBoundsNew = Rectangle.Inflate(contextBorderBounds, -BorderSizeOffset, 0);
                }
                return edgeBorderBoundsNew;
            }

            /// <summary>
            /// Reverses InflateByFillThickness: (10,52,20,98) becomes (10,50,20,100), and
            /// (51,10,98,20) becomes (50,10,100,20).
            /// </summary>
            public override Rectangle RestoreReducedFillAreaBounds(ILinearNumericPointer context, Rectangle fillAreaBounds)
            {
                if (IsVertical(context))
                {
                    return new Rectangle(fillAreaBounds.X, fillAreaBounds.Y - FillThickness, 
                        fillAreaBounds.Width, fillAreaBounds.Height + FillThickness);
                }
                else
                {
                    return Rectangle.Inflate(fillAreaBounds, BorderSizeOffset, 0);
                }
            }

            /// <summary>
            /// Horizontal counterpart of DrawVerticalFillAreas. The caps come from the area as
            /// received, and the body and pieces are narrowed by 2 at top and bottom. Re-inflating
            /// by the same 2 restores the original rectangle for the outer lines. The solid ellipse
            /// goes on the right cap, and the glare path on the left.
            /// </summary>
            protected override void DrawHorizontalFillAreas(Graphics graphics, ITank tank, Rectangle bounds, 
                Rectangle fillAreaBounds, RectangleF fillBackArea1, RectangleF fillBackArea2, RectangleF fillArea, double value)
            {
                Rectangle leftEdgeBounds = CalculateCurvedLeftEdgeBounds(fillAreaBounds, EdgeThickness);
                Rectangle rightEdgeBounds = CalculateCurvedRightEdgeBounds(fillAreaBounds, EdgeThickness);

                HSLColor tankColor = new HSLColor(tank.FillBackColor);
                Color fillColor = tankColor.GetDarkColor(Fill3DLineIntensityPercentage);

                const int Horizontal3DDimension = 2;
                fillAreaBounds.Inflate(0, -Horizontal3DDimension);
                fillBackArea1.Inflate(0, -Horizontal3DDimension);
                fillBackArea2.Inflate(0, -Horizontal3DDimension);
                fillArea.Inflate(0, -Horizontal3DDimension);

                Rectangle contextFillAreaBoundsNew = Rectangle.Inflate(fillAreaBounds, 0, Horizontal3DDimension);
                Rectangle ellipseArcLeftEdgeBounds = CalculateCurvedLeftEdgeBounds(contextFillAreaBoundsNew, EdgeThickness);
                Rectangle ellipseArcRightEdgeBounds = CalculateCurvedRightEdgeBounds(contextFillAreaBoundsNew, EdgeThickness);

                using (GraphicsPath leftPath = new GraphicsPath())
                using (GraphicsPath rightPath = new GraphicsPath())
                {
                    AddLeftArc(leftPath, leftEdgeBounds);
                    AddRightArc(rightPath, rightEdgeBounds);
                    LinearNumericPointerDrawArgs args = new LinearNumericPointerDrawArgs(leftPath, rightPath, fillAreaBounds, fillBackArea1, fillBackArea2, fillArea, leftEdgeBounds, rightEdgeBounds, bounds, value);
                    LinearNumericDrawStyles.DrawHorizontalFillArea3D(graphics, tank, tank.FillMode, args, true, fillColor, ellipseArcLeftEdgeBounds, EdgeThickness * 2);
                }

                DrawVerticalRect(graphics, fillAreaBounds, leftEdgeBounds);

                using (SolidBrush brush = new SolidBrush(fillColor))
                {
                    // The ellipse starts 1 pixel higher and is 1 pixel taller, so its top grows
                    // while its bottom stays where it was.
                    graphics.FillEllipse(brush, ellipseArcRightEdgeBounds.X, ellipseArcRightEdgeBounds.Y - BorderSizeOffset, ellipseArcRightEdgeBounds.Width, ellipseArcRightEdgeBounds.Height + BorderSizeOffset);
                }

                DrawHorizontalEdgeInternal(graphics, fillColor, ellipseArcLeftEdgeBounds, contextFillAreaBoundsNew);
            }


            /// <summary>
            /// For a base-value fill, caps are placed on both ends of the fill itself, not on the
            /// tank's ends. The cap helpers need integer rectangles, so a rounded copy of the fill
            /// is used. The isVertical flag is ignored, and no minimum-size padding is applied
            /// here.
            /// </summary>
            protected override void CalculateVerticalFillPathWithFillInMiddle(RectangleF fillBounds, GraphicsPath fillPath, bool isVertical)
            {
                Rectangle fillBoundsInt = Rectangle.Round(fillBounds);
                Rectangle topEdgeBounds = CalculateCurvedTopEdgeBounds(fillBoundsInt, EdgeThickness);
                AddTopArc(fillPath, topEdgeBounds);
                fillPath.AddRectangle(fillBounds);
                Rectangle bottomEdgeBounds = CalculateCurvedBottomEdgeBounds(fillBoundsInt, EdgeThickness);
                AddBottomArc(fillPath, bottomEdgeBounds);
            }

            /// <summary>
            /// Horizontal counterpart: the left and right caps are centred on the rounded fill's
            /// own left and right edges.
            /// </summary>
            protected override void CalculateHorizontalFillPathWithFillInMiddle(RectangleF fillBounds, GraphicsPath fillPath, bool isVertical)
            {
                Rectangle fillBoundsInt = Rectangle.Round(fillBounds);
                Rectangle leftEdgeBounds = CalculateCurvedLeftEdgeBounds(fillBoundsInt, EdgeThickness);
                AddLeftArc(fillPath, leftEdgeBounds);
                fillPath.AddRectangle(fillBounds);
                Rectangle rightEdgeBounds = CalculateCurvedRightEdgeBounds(fillBoundsInt, EdgeThickness);
                AddRightArc(fillPath, rightEdgeBounds);
            }

            /// <summary>
            /// The tank's top cap closes the end the fill grows from. A second cap, centred on the
            /// rounded fill's bottom edge, shapes the moving surface of the fill.
            /// </summary>
            protected override void CalculateFillPathWithFillOnTop(Rectangle topEdgeBounds, RectangleF fillBounds, GraphicsPath fillPath)
            {
                AddTopArc(fillPath, topEdgeBounds);
                fillPath.AddRectangle(fillBounds);
                Rectangle fillBoundsInt = Rectangle.Round(fillBounds);
                Rectangle bottomEdgeBounds = CalculateCurvedBottomEdgeBounds(fillBoundsInt, EdgeThickness);
                AddBottomArc(fillPath, bottomEdgeBounds);
            }

            /// <summary>
            /// Mirror of the top case: the cap on the rounded fill's top edge shapes the moving
            /// surface, and the tank's bottom cap closes the fixed end.
            /// </summary>
            protected override void CalculateFillPathWithFillOnBottom(Rectangle bottomEdgeBounds, RectangleF fillBounds, GraphicsPath fillPath)
            {
                Rectangle fillBoundsInt = Rectangle.Round(fillBounds);
                Rectangle topEdgeBounds = CalculateCurvedTopEdgeBounds(fillBoundsInt, EdgeThickness);
                AddTopArc(fillPath, Rectangle.Round(topEdgeBounds));
                fillPath.AddRectangle(fillBounds);
                AddBottomArc(fillPath, bottomEdgeBounds);
            }

            /// <summary>
            /// The tank's right cap closes the fixed end, and a cap on the rounded fill's left edge
            /// shapes the moving surface.
            /// </summary>
            protected override void CalculateFillPathWithFillOnRight(Rectangle rightEdgeBounds, RectangleF fillBounds, GraphicsPath fillPath)
            {
                Rectangle fillBoundsInt = Rectangle.Round(fillBounds);
                Rectangle leftEdgeBounds = CalculateCurvedLeftEdgeBounds(fillBoundsInt, EdgeThickness);
                AddLeftArc(fillPath, leftEdgeBounds);
                fillPath.AddRectangle(fillBounds);
                AddRightArc(fillPath, rightEdgeBounds);
            }

            /// <summary>
            /// The tank's left cap closes the fixed end, and a cap on the rounded fill's right edge
            /// shapes the moving surface.
            /// </summary>
            protected override void CalculateFillPathWithFillOnLeft(Rectangle leftEdgeBounds, RectangleF fillBounds, GraphicsPath fillPath)
            {
                AddLeftArc(fillPath, leftEdgeBounds);
                fillPath.AddRectangle(fillBounds);
                Rectangle fillBoundsInt = Rectangle.Round(fillBounds);
                Rectangle rightEdgeBounds = CalculateCurvedRightEdgeBounds(fillBoundsInt, EdgeThickness);
                AddRightArc(fillPath, rightEdgeBounds);
            }
        }

        #endregion

        #region Raised3DImpl

        /// <summary>
        /// 3D tank drawn with Styles3D as plain rectangles, with no end caps. The fill area is
        /// reduced by RaisedEdgeBorderSize, and the border is inflated by the same size around the
        /// scale reference bounds.
        /// </summary>
        private class Raised3DImpl : TankBaseImpl
        {
            /// <summary>
            /// The 4 by 4 edge is used both to reduce the fill area and to inflate the border from
            /// the same starting rectangle.
            /// </summary>
            private static readonly Size RaisedEdgeBorderSize = new Size(4, 4);
            private static readonly Color BorderColor = Color.Red;

            public Raised3DImpl()
            {
            }

            public override string Name
            {
                get { return "Raised3D"; }
            }

            public override bool Is3D
            {
                get { return true; }
            }

            /// <summary>
            /// Unlike the flat and raised styles, a fill area supplied by the context is used as it
            /// is, with no fix-up step.
            /// </summary>
            protected override Rectangle CalculateTankFillAreaBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                Rectangle fillAreaBounds = Rectangle.Empty;

                LinearNumericPointerStyle style = ToLinearNumericPointerStyle(context.GetStyle());
                if (style.SupportsCustomBounds)
                {
                    fillAreaBounds = GetContextFillAreaBounds(context, graphics, bounds);
                }
                else
                {
                    fillAreaBounds = GetFillAreaBoundsHelper(context, graphics, bounds);
                }
                return fillAreaBounds;
            }

            /// <summary>
            /// Used when the context's style lacks custom bounds: the scale reference bounds
            /// reduced by the 4 by 4 edge.
            /// </summary>
            private static Rectangle GetFillAreaBoundsHelper(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                Rectangle contextBorderBounds = GetContextScaleReferenceBounds(context, graphics, bounds);
                return LinearNumericPointerStyle.ReduceFillAreaBoundsByBorder(context, RaisedEdgeBorderSize, contextBorderBounds);
            }

            /// <summary>
            /// Counterpart of the fill-area helper: the same scale reference bounds, inflated by
            /// the 4 by 4 edge instead of reduced.
            /// </summary>
            private static Rectangle GetBorderBoundsHelper(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                Rectangle contextBorderBounds = GetContextScaleReferenceBounds(context, graphics, bounds);
                return LinearNumericPointerStyle.InflateFillAreaBoundsByBorder(context, RaisedEdgeBorderSize, contextBorderBounds);
            }

            internal override Rectangle GetScaleReferenceBoundsOld(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                Rectangle contextBorderBounds = GetScaleReferenceBoundsInternal(context, graphics, bounds);
                // The rectangle is adjusted by the same 4 by 4 edge that GetFillAreaBounds and
                // GetBorderBounds start from.
                return LinearNumericPointerStyle.AdjustFillAreaBoundsForBorder(context, contextBorderBounds, RaisedEdgeBorderSize);
            }

            /// <summary>
            /// The fill area and the border (below) both begin from the same adjusted rectangle.
            /// They differ only in the last step, which reduces it here and inflates it in
            /// GetBorderBounds.
            /// </summary>
            public override Rectangle GetFillAreaBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                NumericPointerStyle.ValidateArgs(context, graphics);

                Rectangle contextBorderBounds = GetScaleReferenceBoundsInternal(context, graphics, bounds);
                contextBorderBounds = LinearNumericPointerStyle.AdjustFillAreaBoundsForBorder(context, contextBorderBounds, RaisedEdgeBorderSize);
                return LinearNumericPointerStyle.ReduceFillAreaBoundsByBorder(context, RaisedEdgeBorderSize, contextBorderBounds);
            }

            public override Rectangle GetBorderBounds(ILinearNumericPointer context, Graphics graphics, Rectangle bounds)
            {
                NumericPointerStyle.ValidateArgs(context, graphics);

                Rectangle contextBorderBounds = GetScaleReferenceBoundsInternal(context, graphics, bounds);
                contextBorderBounds = LinearNumericPointerStyle.AdjustFillAreaBoundsForBorder(context, contextBorderBounds, RaisedEdgeBorderSize);
                return LinearNumericPointerStyle.InflateFillAreaBoundsByBorder(context, RaisedEdgeBorderSize, contextBorderBounds);
            }

            /// <summary>
            /// The border is drawn first and the fill pieces are painted over it. Both rectangles
            /// come from the context when its style supports custom bounds; otherwise they come
            /// from the two private helpers.
            /// </summary>
            public override void DrawFillArea(ILinearNumericPointer context, LinearNumericPointerStyleDrawArgs args, double value)
            {
                value = ValidateArgs(context, args, value);

                Graphics graphics = args.Graphics;
                Rectangle bounds = args.Bounds;
                Rectangle fillAreaBounds;
                Rectangle contextBorderBounds;

                LinearNumericPointerStyle style = ToLinearNumericPointerStyle(context.GetStyle());
                if (style.SupportsCustomBounds)
                {
                    fillAreaBounds = GetContextFillAreaBounds(context, graphics, bounds);

                    contextBorderBounds = GetContextBorderBounds(context, graphics, bounds);
                }
                else
                {
                    fillAreaBounds = GetFillAreaBoundsHelper(context, graphics, bounds);

                    contextBorderBounds = GetBorderBoundsHelper(context, graphics, bounds);
                }
                // The border must come before the fill pieces, because the later drawing covers
                // the border's interior.
                Styles3D.DrawTankBorder(graphics, contextBorderBounds, BorderColor);

                ITank tank = GetTank(context);
                RectangleF fillBackArea1;
                RectangleF fillBackArea2;
                RectangleF fillArea;
                LinearNumericPointerStyle.CalculateFillBackAreaAndFillArea(context, bounds, (RectangleF)fillAreaBounds, tank.FillMode, tank.FillBaseValue, out fillBackArea1, out fillBackArea2, out fillArea, value);

                PointF startPoint;
                PointF endPoint;
                // MapContextValue fixes the value position along the axis. The across-axis
                // coordinates are then replaced so that the line spans the fill's width: vertical
                // tanks use fillArea.X to Right - 1, and horizontal tanks use Bottom - 1 to Top.
                // This line is drawn only when FillMode is None.
                MapContextValue(context, bounds, value, out startPoint, out endPoint);
                if (IsVertical(context))
                {
                    startPoint.X = fillArea.X;
                    endPoint.X = fillArea.Right - 1;
                }
                else
                {
                    startPoint.Y = fillArea.Bottom - 1;
                    endPoint.Y = fillArea.Top;
                }
                DrawInternal(graphics, context, fillArea, fillBackArea1, fillBackArea2, context.FillBackColor, context.FillColor, startPoint, endPoint);
            }
            
            /// <summary>
            /// Vertical pieces are painted directly with Styles3D. Horizontal pieces go through
            /// DrawRaisedRect, which places each piece one pixel left of its rectangle and one
            /// pixel wider, so neighbouring pieces overlap by a column and draw order decides which
            /// one shows there. The order is back1, fill, back2, and it is reversed for an inverted
            /// scale.
            /// </summary>
            private static void DrawInternal(Graphics graphics, ILinearNumericPointer context, RectangleF fillArea, RectangleF fillBackArea1, RectangleF fillBackArea2, 
                Color fillBackColor, Color contextFillColor, PointF startPoint, PointF endPoint)
            {
                bool isVertical = IsVertical(context);
                if (isVertical)
                {
                    Styles3D.DrawTankFillArea(graphics, Rectangle.Round(fillBackArea1), fillBackColor);
                    Styles3D.DrawTankFillArea(graphics, Rectangle.Round(fillBackArea2), fillBackColor);
                    if (context.FillMode != NumericFillMode.None)
                    {
                        Styles3D.DrawTankFillArea(graphics, Rectangle.Round(fillArea), contextFillColor);
                    }
                }
                else
                {
                    Rectangle fillBackArea1Int = Rectangle.Round(fillBackArea1);
                    Rectangle fillBackArea2Int = Rectangle.Round(fillBackArea2);
                    Rectangle fillAreaInt = Rectangle.Round(fillArea);
                    if (context.InvertedScale)
                    {
                        DrawRaisedRect(graphics, fillBackArea2Int, fillBackColor);
                        if (context.FillMode != NumericFillMode.None)
                        {
                            DrawRaisedRect(graphics, fillAreaInt, contextFillColor);
                        }
                        DrawRaisedRect(graphics, fillBackArea1Int, fillBackColor);
                    }
                    else
                    {
                        DrawRaisedRect(graphics, fillBackArea1Int, fillBackColor);
                        if (context.FillMode != NumericFillMode.None)
                        {
                            DrawRaisedRect(graphics, fillAreaInt, contextFillColor);
                        }
                        DrawRaisedRect(graphics, fillBackArea2Int, fillBackColor);
                    }
                }
                // With no fill mode, no value fill is painted, so a one-pixel line in FillColor
                // marks the value across the tank instead.
                if (context.FillMode == NumericFillMode.None)
                {
                    using (Pen pen = new Pen(context.FillColor))
                    {
                        graphics.DrawLine(pen, startPoint, endPoint);
                    }
                }
            }   
            
            /// <summary>
            /// Draws a horizontal 3D piece by rendering a vertical one into a bitmap with swapped
            /// dimensions, then drawing it rotated a quarter turn through the three-point
            /// DrawImage. For example, bounds (20,5,30,10) are widened to 31, the bitmap is 10 by
            /// 31, and the destination points are (50,5), (50,15) and (19,5). Rectangles with zero
            /// or negative size draw nothing.
            /// </summary>
            private static void DrawRaisedRect(Graphics graphics, Rectangle bounds, Color color)
            {
                if (bounds.Width > 0 && bounds.Height > 0)
                {
                    bounds.Width += 1;
                    using (Image rotatedImage = GraphicsInternal.CreateBitmap(bounds.Height, bounds.Width))
                    using (Graphics tempGraphics = Graphics.FromImage(rotatedImage))
                    {
                        Styles3D.DrawTankFillArea(tempGraphics, new Rectangle(0, 0, bounds.Height, bounds.Width), color);
                        graphics.DrawImage(rotatedImage, new Point[] { new Point(bounds.Right - 1, bounds.Top), new Point(bounds.Right - 1, bounds.Bottom), new Point(bounds.Left - 1, bounds.Top) });
                    }
                }
            }
            
            /// <summary>
            /// A thin fill is padded along the axis exactly as in FlatImpl before testing. A hit
            /// then requires the context's own FillMode to be something other than None. The shape
            /// tested is the plain rectangle, since this style has no caps.
            /// </summary>
            protected override bool HitTestFill(ILinearNumericPointer context, NumericFillMode fillMode, Rectangle fillAreaBounds, RectangleF fillBounds, int x, int y)
            {
                if (IsVertical(context))
                {
                    if (fillBounds.Height < MinimumFillDimension)
                    {
                        fillBounds.Inflate(0, MinimumFillDimension);
                    }
                }
                else
                {
                    if (fillBounds.Width < MinimumFillDimension)
                    {
                        fillBounds.Inflate(MinimumFillDimension, 0);
                    }
                }

                bool visible = false;
                if (context.FillMode != NumericFillMode.None)
                {
                    using (GraphicsPath path = new GraphicsPath())
                    {
                        path.AddRectangle(fillBounds);
                        visible = path.IsVisible(x, y);
                    }
                }
                return visible;
            }

            /// <summary>
            /// The background target is the whole fill-area rectangle, without caps, tested only
            /// after the pointer and fill tests have missed.
            /// </summary>
            protected override bool HitTestFillBackArea(ILinearNumericPointer context, Rectangle fillAreaBounds, int x, int y)
            {
                bool visible = false;
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddRectangle(fillAreaBounds);
                    visible = path.IsVisible(x, y);
                }
                return visible;
            }
        }

        #endregion
        #endregion
    }
}
