/*
 * Models a plot annotation for one complex-valued point, drawn as a shape plus an arrow and a
 * caption, with the real part converted through the axis behind ComplexXFormat and the imaginary
 * part through the one behind ComplexYFormat. Appearance setters store a value and raise
 * OnAppearanceChanged and OnPropertyChanged only when it changes. Layout must run before drawing:
 * it converts the position to pixels, applies AutoHide, caches the shape polygon and places the
 * caption and arrow, and DrawAnnotation then reads those results. ShouldSerializeValue, ResetValue
 * and the constructor share the same defaults, and CopyTo copies the stored fields to another
 * element of this type.
 */
namespace NationalInstruments.UI.Internal
{
    using NationalInstruments.Restricted;
    using System;
    using System.Drawing;
    using System.Drawing.Design;

    internal partial class ComplexPointAnnotationElement : AnnotationElementBase, ICloneable, IComplexFormatProvider, IPropertyValueFilterService
    {
        /// <summary>
        /// Builds one PropertyKey per property; ShouldSerializeValue and ResetValue take the key as
        /// object, so their == tests compare references and only these exact instances match. Line
        /// width 1, offsets 0, rotation 0 and ShapeVisible true are not held in default fields but
        /// written as literals in the constructor, ShouldSerializeValue and ResetValue, so a change
        /// to any of them must be made in all three.
        /// </summary>
        static ComplexPointAnnotationElement()
        {
            PositionKey = new PropertyKey("Position");
            AutoHideKey = new PropertyKey("AutoHide");
            ArrowHeadPositionKey = new PropertyKey("ComplexArrowHeadPosition");
            ShapeFillColorKey = new PropertyKey("ShapeFillColor");
            ShapeFillStyleKey = new PropertyKey("ShapeFillStyle");
            ShapeLineColorKey = new PropertyKey("ShapeLineColor");
            ShapeLineStyleKey = new PropertyKey("ShapeLineStyle");
            ShapeLineWidthKey = new PropertyKey("ShapeLineWidth");
            ShapeZOrderKey = new PropertyKey("ShapeZOrder");
            ShapeSizeKey = new PropertyKey("ShapeSize");
            ShapeStyleKey = new PropertyKey("ShapeStyle");
            ShapeXOffsetKey = new PropertyKey("ShapeXOffset");
            ShapeYOffsetKey = new PropertyKey("ShapeYOffset");
            ShapeRotationKey = new PropertyKey("ShapeRotation");
            ShapeVisibleKey = new PropertyKey("ShapeVisible");
            ToolTipFormatStringKey = new PropertyKey("ToolTipFormatString");
            defaultArrowHeadPosition = ComplexArrowHeadPosition.ShapeBounds;
            defaultFillColor = Color.RoyalBlue;
            defaultFillStyle = FillStyle.Solid;
            defaultLineColor = Color.White;
            defaultLineStyle = LineStyle.Solid;
            defaultZOrder = AnnotationZOrder.BelowPlot;
            defaultSize = new Size(20, 20);
            defaultShapeStyle = ShapeStyle.Diamond;
            defaultPosition = new ComplexDouble(5.0, 5.0);
        }

        /// <summary>
        /// Starts every field at the value ResetValue restores; autoHide, offsets and rotation keep
        /// their zero field defaults, which match false and 0f there. inBounds starts true so the
        /// element counts as shown before the first Layout. The formatter is given this element,
        /// which implements IComplexFormatProvider.
        /// </summary>
        public ComplexPointAnnotationElement(object owner) : base(owner)
        {
            this.position = defaultPosition;
            this.arrowHeadPosition = defaultArrowHeadPosition;
            this.shapeFillColor = defaultFillColor;
            this.shapeFillStyle = defaultFillStyle;
            this.shapeLineColor = defaultLineColor;
            this.shapeLineStyle = defaultLineStyle;
            this.shapeLineWidth = 1f;
            this.shapeZOrder = defaultZOrder;
            this.shapeSize = defaultSize;
            this.shapeStyle = defaultShapeStyle;
            this.shapeVisible = true;
            this.inBounds = true;
            this.dataFormatter = new ComplexDataFormatter(this);
        }

        /// <summary>
        /// The new element is built with this element as its owner argument, so it starts at
        /// constructor defaults; the field-by-field copy is done by CopyTo.
        /// </summary>
        protected override ControlElement CreateClone()
        {
            return new ComplexPointAnnotationElement(this);
        }

        /// <summary>
        /// True only when Visible and the last Layout did not hide the point through AutoHide;
        /// DrawAnnotation returns early when this is false.
        /// </summary>
        private bool IsShown
        {
            get
            {
                if (!this.Visible)
                {
                    return false;
                }
                return this.inBounds;
            }
        }

        /// <summary>
        /// hitFilter is created in Layout, so before the first layout only the base rule applies; a
        /// true answer from the filter skips the base check.
        /// </summary>
        public override bool IsSelectable
        {
            get
            {
                bool isSelectable = false;
                if (this.hitFilter != null)
                {
                    isSelectable = this.hitFilter.a(this);
                }
                if (!isSelectable)
                {
                    isSelectable = base.IsSelectable;
                }
                return isSelectable;
            }
        }

        /// <summary>
        /// Changing the position only raises notifications; the pixel location, polygon and arrow
        /// are recomputed on the next Layout.
        /// </summary>
        public ComplexDouble Position
        {
            get
            {
                return this.position;
            }
            set
            {
                // The equality guard avoids a redraw and a change event when the same value is
                // assigned again; every setter below uses the same guard and order, appearance
                // first, then the property key.
                if (this.position != value)
                {
                    this.position = value;
                    base.OnAppearanceChanged();
                    base.OnPropertyChanged(PositionKey);
                }
            }
        }

        /// <summary>
        /// When true, Layout marks the point out of bounds whenever its pixel lies outside the
        /// layout rectangle, which hides the whole annotation. The default is false, so
        /// ShouldSerializeValue reports it only when true.
        /// </summary>
        public bool AutoHide
        {
            get
            {
                return this.autoHide;
            }
            set
            {
                if (this.autoHide != value)
                {
                    this.autoHide = value;
                    base.OnAppearanceChanged();
                    base.OnPropertyChanged(AutoHideKey);
                }
            }
        }

        /// <summary>
        /// ShapeBounds makes GetArrowStart begin the arrow at the shape location; any other value
        /// asks ShapeStyle.GetFocalPoint for a point on the polygon and falls back to the shape
        /// location when that fails.
        /// </summary>
        public ComplexArrowHeadPosition ArrowHeadPosition
        {
            get
            {
                return this.arrowHeadPosition;
            }
            set
            {
                if (this.arrowHeadPosition != value)
                {
                    this.arrowHeadPosition = value;
                    base.OnAppearanceChanged();
                    base.OnPropertyChanged(ArrowHeadPositionKey);
                }
            }
        }

        /// <summary>
        /// Cached polygon written only by Layout and read by DrawAnnotation and GetArrowStart; it
        /// is derived data, so assigning it raises no notifications.
        /// </summary>
        private PointF[] ShapePoints
        {
            get
            {
                return this.shapePoints;
            }
            set
            {
                this.shapePoints = value;
            }
        }

        public Color ShapeFillColor
        {
            get
            {
                return this.shapeFillColor;
            }
            set
            {
                if (this.shapeFillColor != value)
                {
                    this.shapeFillColor = value;
                    base.OnAppearanceChanged();
                    base.OnPropertyChanged(ShapeFillColorKey);
                }
            }
        }

        public FillStyle ShapeFillStyle
        {
            get
            {
                return this.shapeFillStyle;
            }
            set
            {
                if (this.shapeFillStyle != value)
                {
                    this.shapeFillStyle = value;
                    base.OnAppearanceChanged();
                    base.OnPropertyChanged(ShapeFillStyleKey);
                }
            }
        }

        public Color ShapeLineColor
        {
            get
            {
                return this.shapeLineColor;
            }
            set
            {
                if (this.shapeLineColor != value)
                {
                    this.shapeLineColor = value;
                    base.OnAppearanceChanged();
                    base.OnPropertyChanged(ShapeLineColorKey);
                }
            }
        }

        public LineStyle ShapeLineStyle
        {
            get
            {
                return this.shapeLineStyle;
            }
            set
            {
                if (this.shapeLineStyle != value)
                {
                    this.shapeLineStyle = value;
                    base.OnAppearanceChanged();
                    base.OnPropertyChanged(ShapeLineStyleKey);
                }
            }
        }

        /// <summary>
        /// Besides stroking the shape outline, the width pulls the arrow start back by half the
        /// width plus one pixel in GetArrowStart. The change test is an exact float comparison.
        /// </summary>
        public float ShapeLineWidth
        {
            get
            {
                return this.shapeLineWidth;
            }
            set
            {
                if (this.shapeLineWidth != value)
                {
                    this.shapeLineWidth = value;
                    base.OnAppearanceChanged();
                    base.OnPropertyChanged(ShapeLineWidthKey);
                }
            }
        }

        /// <summary>
        /// Selects which of the two drawing passes paints the shape: BelowPlot draws in the
        /// below-plot pass, AbovePlot in the other.
        /// </summary>
        public AnnotationZOrder ShapeZOrder
        {
            get
            {
                return this.shapeZOrder;
            }
            set
            {
                if (this.shapeZOrder != value)
                {
                    this.shapeZOrder = value;
                    base.OnAppearanceChanged();
                    base.OnPropertyChanged(ShapeZOrderKey);
                }
            }
        }

        /// <summary>
        /// Used both for the hit-test polygon and for drawing, so the clickable area follows the
        /// drawn size.
        /// </summary>
        public Size ShapeSize
        {
            get
            {
                return this.shapeSize;
            }
            set
            {
                if (this.shapeSize != value)
                {
                    this.shapeSize = value;
                    base.OnAppearanceChanged();
                    base.OnPropertyChanged(ShapeSizeKey);
                }
            }
        }

        public ShapeStyle ShapeStyle
        {
            get
            {
                return this.shapeStyle;
            }
            set
            {
                if (this.shapeStyle != value)
                {
                    this.shapeStyle = value;
                    base.OnAppearanceChanged();
                    base.OnPropertyChanged(ShapeStyleKey);
                }
            }
        }

        /// <summary>
        /// Pixel offset added to the converted position by GetShapeLocation; together with
        /// ShapeYOffset it moves the shape without changing the data position.
        /// </summary>
        public float ShapeXOffset
        {
            get
            {
                return this.shapeXOffset;
            }
            set
            {
                if (this.shapeXOffset != value)
                {
                    this.shapeXOffset = value;
                    base.OnAppearanceChanged();
                    base.OnPropertyChanged(ShapeXOffsetKey);
                }
            }
        }

        public float ShapeYOffset
        {
            get
            {
                return this.shapeYOffset;
            }
            set
            {
                if (this.shapeYOffset != value)
                {
                    this.shapeYOffset = value;
                    base.OnAppearanceChanged();
                    base.OnPropertyChanged(ShapeYOffsetKey);
                }
            }
        }

        /// <summary>
        /// Layout and HitTestShape build the polygon with the negated angle, and DrawShape passes
        /// this value to ShapeStyle.Draw.
        /// </summary>
        public float ShapeRotation
        {
            get
            {
                return this.shapeRotation;
            }
            set
            {
                if (this.shapeRotation != value)
                {
                    this.shapeRotation = value;
                    base.OnAppearanceChanged();
                    base.OnPropertyChanged(ShapeRotationKey);
                }
            }
        }

        /// <summary>
        /// False skips drawing and hit-testing the shape only; the position hit test, arrow and
        /// caption still work. Serialized only when false.
        /// </summary>
        public bool ShapeVisible
        {
            get
            {
                return this.shapeVisible;
            }
            set
            {
                if (this.shapeVisible != value)
                {
                    this.shapeVisible = value;
                    base.OnAppearanceChanged();
                    base.OnPropertyChanged(ShapeVisibleKey);
                }
            }
        }

        /// <summary>
        /// Stored in the data formatter rather than in a field of this class; the setter raises
        /// only the property change, with no appearance change, and compares against the getter so
        /// the formatter's current value is used.
        /// </summary>
        public string ToolTipFormatString
        {
            get
            {
                return this.dataFormatter.FormatString;
            }
            set
            {
                if (this.ToolTipFormatString != value)
                {
                    this.dataFormatter.FormatString = value;
                    base.OnPropertyChanged(ToolTipFormatStringKey);
                }
            }
        }

        /// <summary>
        /// Formatting is left entirely to the data formatter.
        /// </summary>
        public string FormatComplex(ComplexDouble value)
        {
            return this.dataFormatter.FormatComplex(value);
        }

        /// <summary>
        /// Supplies the major-division label format of the axis used for the real part, or null
        /// when there is no such axis.
        /// </summary>
        FormatString IComplexFormatProvider.ComplexXFormat
        {
            get
            {
                return GetLabelFormat(this.ab());
            }
        }

        /// <summary>
        /// Same as ComplexXFormat, but for the axis used for the imaginary part.
        /// </summary>
        FormatString IComplexFormatProvider.ComplexYFormat
        {
            get
            {
                return GetLabelFormat(this.ad());
            }
        }

        /// <summary>
        /// A null axis gives a null format; otherwise the axis object is read as a ComplexAxis and
        /// its major-division label format is returned.
        /// </summary>
        private static FormatString GetLabelFormat(AxisInfo axis)
        {
            FormatString format = null;
            if (axis != null)
            {
                ComplexAxis complexAxis = axis.Object as ComplexAxis;
                format = complexAxis.MajorDivisions.LabelFormat;
            }
            return format;
        }

        /// <summary>
        /// The tests run in order and stop at the first hit: the point itself, then the shape
        /// polygon, then the AnnotationLayout test.
        /// </summary>
        public override bool HitTest(int x, int y)
        {
            bool isHit = false;
            if ((this.HitTestPosition(x, y) || this.HitTestShape(x, y)) || ((AnnotationLayout) this).f(x, y))
            {
                isHit = true;
            }
            return isHit;
        }

        /// <summary>
        /// Accepts a square of 2 pixels on every side of the converted position, edges included; a
        /// point at pixel (100, 50) is hit for x from 98 to 102 and y from 48 to 52. Nothing is hit
        /// while the location is invalid.
        /// </summary>
        private bool HitTestPosition(double x, double y)
        {
            bool isHit = false;
            if (this.IsLocationValid)
            {
                double pixelX = this.ab().a5().a(this.Position.Real, this.ab().a3());
                double pixelY = this.ad().a5().a(this.Position.Imaginary, this.ad().a3());
                if ((((x <= (pixelX + 2.0)) && (x >= (pixelX - 2.0))) && (y <= (pixelY + 2.0))) && (y >= (pixelY - 2.0)))
                {
                    isHit = true;
                }
            }
            return isHit;
        }

        /// <summary>
        /// Builds the polygon the same way Layout does and tests whether the mouse point, converted
        /// to float, lies inside it; a hidden shape or invalid location never hits.
        /// </summary>
        private bool HitTestShape(double x, double y)
        {
            bool isHit = false;
            if (this.ShapeVisible && this.IsLocationValid)
            {
                double pixelX = this.ab().a5().a(this.Position.Real, this.ab().a3());
                double pixelY = this.ad().a5().a(this.Position.Imaginary, this.ad().a3());
                this.GetShapeLocation(pixelX, pixelY);
                PointF[] points = this.ShapeStyle.GetPoints(this.an(), this.ShapeSize, (float) (-this.ShapeRotation));
                isHit = MathInternal.Contains(points, new PointF(Convert.ToSingle(x), Convert.ToSingle(y)));
            }
            return isHit;
        }

        /// <summary>
        /// Adds the offsets to a pixel position; with the position at pixel (100, 50) and offsets
        /// (10, -5) the shape sits at (110, 45).
        /// </summary>
        private PointF GetShapeLocation(double x, double y)
        {
            PointF ef = new PointF(Convert.ToSingle(x), Convert.ToSingle(y));
            ef.X += Convert.ToSingle(this.ShapeXOffset);
            ef.Y += Convert.ToSingle(this.ShapeYOffset);
            return ef;
        }

        /// <summary>
        /// Adds one rule to the base check: a point that MathInternal.IsPointSpecial flags for an()
        /// makes the location invalid, which stops hit testing, layout of the arrow and caption,
        /// and drawing.
        /// </summary>
        protected override bool IsLocationValid
        {
            get
            {
                bool isValid = base.IsLocationValid;
                if (isValid && MathInternal.IsPointSpecial(this.an()))
                {
                    return false;
                }
                return isValid;
            }
        }

        /// <summary>
        /// Runs on every layout pass and replaces the hit filter each time. When the location is
        /// invalid or AutoHide hides the point, the method returns before the polygon, caption and
        /// arrow are updated, so they keep values from an earlier pass; inBounds false also makes
        /// IsShown false, so nothing is drawn.
        /// </summary>
        internal override void Layout(LayoutContext context)
        {
            base.Layout(context);
            this.hitFilter = new AnnotationHitFilter(this);
            Rectangle rectangle = context.b();
            Graphics graphics = context.a();
            if (this.ac())
            {
                double pixelX;
                double pixelY;
                this.a(rectangle, this.Position.Real, this.Position.Imaginary, out pixelX, out pixelY);
                base.b(this.GetShapeLocation(pixelX, pixelY));
                if (this.IsLocationValid)
                {
                    // Comparisons are strict, so a pixel exactly on an edge stays visible; with a
                    // rectangle from 0 to 200, x = 200 is kept and x = 200.5 hides the annotation.
                    if (this.AutoHide && ((((pixelX < rectangle.Left) || (pixelX > rectangle.Right)) || (pixelY < rectangle.Top)) || (pixelY > rectangle.Bottom)))
                    {
                        this.inBounds = false;
                        return;
                    }
                    this.inBounds = true;
                    // The polygon is computed here, before GetArrowStart below reads it, so the
                    // arrow and the later draw use the polygon from this pass.
                    this.ShapePoints = this.ShapeStyle.GetPoints(this.an(), this.ShapeSize, (float) (-this.ShapeRotation));
                    ((AnnotationLayout)this).a(AnnotationLayout.a(graphics, this.am(), this.ay(), this.au()));
                    PointF empty = AnnotationLayout.a(base.Object, rectangle, this.an(), this.ao(), this.@as(), this.az());
                    base.b(new RectangleF(empty, this.ao()));
                    ((AnnotationLayout)this).a(AnnotationLayout.a(base.Object, this.af(), this.az(), this.ae()));
                    // The arrow start depends on the polygon just cached, ArrowHeadPosition and
                    // ShapeLineWidth; changing any of them takes effect at the next Layout.
                    base.c(GetArrowStart(this.an(), this.ak(), this.ShapePoints, this.ArrowHeadPosition, this.ShapeLineWidth));
                    base.d(AnnotationLayout.a(this.an(), this.ak(), this.af(), this.az()));
                }
            }
        }

        /// <summary>
        /// One set of draw args is reused for three parts in fixed order: shape, arrow, caption. A
        /// true result from InternalPreDraw skips that part's default drawing and its
        /// InternalPostDraw, but the later parts still get their turn. Each part receives
        /// drawingBelowPlot, so it is asked to draw in both passes.
        /// </summary>
        protected override void DrawAnnotation(Graphics graphics, Rectangle bounds, bool drawingBelowPlot)
        {
            if (!this.IsLocationValid || !this.IsShown)
            {
                return;
            }
            SizeF sizef = this.ao();
            // Convert.ToInt32 rounds half to even, so a width of 10.5 becomes 10 and 11.5 becomes
            // 12.
            Size size = new Size(Convert.ToInt32(sizef.Width), Convert.ToInt32(this.ao().Height));
            ComplexPointAnnotationDrawArgs args = new ComplexPointAnnotationDrawArgs(this.Object as ComplexPointAnnotation, ComplexPointAnnotationPart.Shape, this.a3(), this.ak(), this.af().Location, size, this.az(), this.an(), this.ShapeSize, this.ShapePoints);
            ComponentDrawArgsInternal drawArgs = new ComponentDrawArgsInternal(graphics, bounds, args);
            if (!this.InternalPreDraw(drawArgs))
            {
                this.DrawShapeInZOrder(graphics, drawingBelowPlot);
                this.InternalPostDraw(drawArgs);
            }
            // The same args object is kept and only its Part is switched for the arrow pass.
            args.Part = ComplexPointAnnotationPart.Arrow;
            if (!this.InternalPreDraw(drawArgs))
            {
                this.c(graphics, drawingBelowPlot);
                this.InternalPostDraw(drawArgs);
            }
            args.Part = ComplexPointAnnotationPart.Caption;
            if (!this.InternalPreDraw(drawArgs))
            {
                this.b(graphics, drawingBelowPlot);
                this.InternalPostDraw(drawArgs);
            }
        }

        /// <summary>
        /// Called in both passes; the shape is drawn only when the pass matches ShapeZOrder, so it
        /// appears exactly once per paint for AbovePlot or BelowPlot.
        /// </summary>
        private void DrawShapeInZOrder(Graphics graphics, bool drawingBelowPlot)
        {
            if ((!drawingBelowPlot && (this.ShapeZOrder == AnnotationZOrder.AbovePlot)) || (drawingBelowPlot && (this.ShapeZOrder == AnnotationZOrder.BelowPlot)))
            {
                this.DrawShape(graphics);
            }
        }

        /// <summary>
        /// Draws regardless of z-order; only ShapeVisible is checked, and the rotation is passed as
        /// stored.
        /// </summary>
        protected void DrawShape(Graphics graphics)
        {
            if (this.ShapeVisible)
            {
                this.ShapeStyle.Draw(this.Object, new ShapeStyleDrawArgs(graphics, this.ShapeSize, this.an(), this.ShapeRotation, this.ShapeFillStyle, this.ShapeLineStyle, this.ShapeFillColor, this.ShapeLineColor, this.ShapeLineWidth));
            }
        }

        /// <summary>
        /// Picks the start point by ArrowHeadPosition, then moves it toward the target by half the
        /// line width plus one pixel so the arrow does not overlap the outline; a width of 1 gives
        /// an offset of -1.5. When the start already equals the target the line has no direction
        /// and is left untouched. Only the start is returned; the adjusted target is discarded.
        /// </summary>
        private static PointF GetArrowStart(PointF shapeLocation, PointF target, PointF[] points, ComplexArrowHeadPosition headPosition, float lineWidth)
        {
            PointF empty = PointF.Empty;
            if (headPosition == ComplexArrowHeadPosition.ShapeBounds)
            {
                empty = shapeLocation;
            }
            else if (!ShapeStyle.GetFocalPoint(points, shapeLocation, target, out empty))
            {
                empty = shapeLocation;
            }
            if (empty != target)
            {
                float endOffset = 0f;
                DrawUtility.OffsetLine(empty, target, (-lineWidth / 2f) - 1f, endOffset, out empty, out target);
            }
            return empty;
        }

        /// <summary>
        /// Fields are written directly, bypassing the setters, so the target raises no change
        /// notifications. Layout results such as inBounds, the polygon and the hit filter are not
        /// copied; the target's own Layout sets them. The format string is copied only when it
        /// would be serialized, otherwise the target keeps its own formatter value.
        /// </summary>
        protected override void CopyTo(ControlElement target)
        {
            base.CopyTo(target);
            ComplexPointAnnotationElement element = target as ComplexPointAnnotationElement;
            element.position = this.position;
            element.autoHide = this.autoHide;
            element.arrowHeadPosition = this.arrowHeadPosition;
            element.shapeFillColor = this.shapeFillColor;
            element.shapeFillStyle = this.shapeFillStyle;
            element.shapeLineColor = this.shapeLineColor;
            element.shapeLineStyle = this.shapeLineStyle;
            element.shapeLineWidth = this.shapeLineWidth;
            element.shapeZOrder = this.shapeZOrder;
            element.shapeSize = this.shapeSize;
            element.shapeStyle = this.shapeStyle;
            element.shapeXOffset = this.shapeXOffset;
            element.shapeYOffset = this.shapeYOffset;
            element.shapeRotation = this.shapeRotation;
            element.shapeVisible = this.shapeVisible;
            if (this.dataFormatter.ShouldSerializeFormatString())
            {
                element.dataFormatter.FormatString = this.dataFormatter.FormatString;
            }
        }

        /// <summary>
        /// A value is serialized only when it differs from its default: AutoHide only when true,
        /// ShapeVisible only when false, the tooltip format when the formatter says so. Keys not
        /// listed here go to the base class.
        /// </summary>
        public override bool ShouldSerializeValue(object key)
        {
            if (key == PositionKey)
            {
                return (this.Position != defaultPosition);
            }
            if (key == AutoHideKey)
            {
                return this.AutoHide;
            }
            if (key == ArrowHeadPositionKey)
            {
                return (this.ArrowHeadPosition != defaultArrowHeadPosition);
            }
            if (key == ShapeFillColorKey)
            {
                return (this.ShapeFillColor != defaultFillColor);
            }
            if (key == ShapeFillStyleKey)
            {
                return (this.ShapeFillStyle != defaultFillStyle);
            }
            if (key == ShapeLineColorKey)
            {
                return (this.ShapeLineColor != defaultLineColor);
            }
            if (key == ShapeLineStyleKey)
            {
                return (this.ShapeLineStyle != defaultLineStyle);
            }
            if (key == ShapeLineWidthKey)
            {
                return (this.ShapeLineWidth != 1f);
            }
            if (key == ShapeZOrderKey)
            {
                return (this.ShapeZOrder != defaultZOrder);
            }
            if (key == ShapeSizeKey)
            {
                return (this.ShapeSize != defaultSize);
            }
            if (key == ShapeStyleKey)
            {
                return (this.ShapeStyle != defaultShapeStyle);
            }
            if (key == ShapeXOffsetKey)
            {
                return (this.ShapeXOffset != 0f);
            }
            if (key == ShapeYOffsetKey)
            {
                return (this.ShapeYOffset != 0f);
            }
            if (key == ShapeRotationKey)
            {
                return (this.ShapeRotation != 0f);
            }
            if (key == ShapeVisibleKey)
            {
                return !this.ShapeVisible;
            }
            if (key == ToolTipFormatStringKey)
            {
                return this.dataFormatter.ShouldSerializeFormatString();
            }
            return base.ShouldSerializeValue(key);
        }

        /// <summary>
        /// Resets go through the public setters, so a value that really changes raises the usual
        /// notifications; the tooltip format is reset on the formatter directly, so no
        /// ToolTipFormatStringKey change is raised here.
        /// </summary>
        public override void ResetValue(object key)
        {
            if (key == PositionKey)
            {
                this.Position = defaultPosition;
            }
            else if (key == AutoHideKey)
            {
                this.AutoHide = false;
            }
            else if (key == ArrowHeadPositionKey)
            {
                this.ArrowHeadPosition = defaultArrowHeadPosition;
            }
            else if (key == ShapeFillColorKey)
            {
                this.ShapeFillColor = defaultFillColor;
            }
            else if (key == ShapeFillStyleKey)
            {
                this.ShapeFillStyle = defaultFillStyle;
            }
            else if (key == ShapeLineColorKey)
            {
                this.ShapeLineColor = defaultLineColor;
            }
            else if (key == ShapeLineStyleKey)
            {
                this.ShapeLineStyle = defaultLineStyle;
            }
            else if (key == ShapeLineWidthKey)
            {
                this.ShapeLineWidth = 1f;
            }
            else if (key == ShapeZOrderKey)
            {
                this.ShapeZOrder = defaultZOrder;
            }
            else if (key == ShapeSizeKey)
            {
                this.ShapeSize = defaultSize;
            }
            else if (key == ShapeStyleKey)
            {
                this.ShapeStyle = defaultShapeStyle;
            }
            else if (key == ShapeXOffsetKey)
            {
                this.ShapeXOffset = 0f;
            }
            else if (key == ShapeYOffsetKey)
            {
                this.ShapeYOffset = 0f;
            }
            else if (key == ShapeRotationKey)
            {
                this.ShapeRotation = 0f;
            }
            else if (key == ShapeVisibleKey)
            {
                this.ShapeVisible = true;
            }
            else if (key == ToolTipFormatStringKey)
            {
                this.dataFormatter.ResetFormatString();
            }
            else
            {
                base.ResetValue(key);
            }
        }

        /// <summary>
        /// Returns true only for FormatStringMode.DateTime; any other mode and any value of another
        /// type give false.
        /// </summary>
        public bool ShouldFilterPropertyValue(object value)
        {
            bool shouldFilter = false;
            if (value is FormatStringMode)
            {
                FormatStringMode mode = (FormatStringMode) value;
                if (mode == FormatStringMode.DateTime)
                {
                    shouldFilter = true;
                }
            }
            return shouldFilter;
        }

    }
}
