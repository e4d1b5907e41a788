using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.ComponentModel;
using NationalInstruments.Restricted;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    ///  A drawable primitive that draws a line parallel to the direction of a scale.
    /// </summary>

    [
    EditorBrowsable(EditorBrowsableState.Never),
    ]

    public sealed class Baseline : Drawable
    {
        /// <summary>
        /// Identifies the <see cref="Stroke"/> DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty StrokeProperty =
            System.Windows.Shapes.Shape.StrokeProperty.AddOwner(typeof(Baseline),
                new PropertyMetadata(null, OnRenderPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="StrokeThickness"/> DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty =
            System.Windows.Shapes.Shape.StrokeThicknessProperty.AddOwner(typeof(Baseline),
                new PropertyMetadata(1.0, OnMeasurePropertyChanged));

        /// <summary>
        /// Identifies the <see cref="StrokeEndLineCap"/> DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty StrokeEndLineCapProperty =
            System.Windows.Shapes.Shape.StrokeEndLineCapProperty.AddOwner(typeof(Baseline),
                new PropertyMetadata(PenLineCap.Square, OnRenderPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="StrokeStartLineCap"/> DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty StrokeStartLineCapProperty =
            System.Windows.Shapes.Shape.StrokeStartLineCapProperty.AddOwner(typeof(Baseline),
                new PropertyMetadata(PenLineCap.Square, OnRenderPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="RelativeOffset"/> DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty RelativeOffsetProperty =
            DependencyProperty.Register("RelativeOffset", typeof(double), typeof(Baseline),
                new PropertyMetadata(0.0, OnRenderPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="RelativeLength"/> DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty RelativeLengthProperty =
            DependencyProperty.Register("RelativeLength", typeof(double), typeof(Baseline),
                new PropertyMetadata(1.0, OnRenderPropertyChanged));


        /// <summary>
        /// Set only by the binding in the constructor. It stays null unless an ancestor
        /// RelativeRadialScalePanel supplies an ArcSweep, and in that case the line is drawn as an
        /// arc.
        /// </summary>
        private static readonly DependencyProperty ArcSweepProperty =
            DependencyProperty.Register("ArcSweep", typeof(ArcSweep), typeof(Baseline),
                new PropertyMetadata(null, OnLayoutPropertyChanged));

        /// <summary>
        /// Bound from the nearest RelativeScalePanel ancestor. A change re-runs layout because the
        /// layout state can also carry an ArcSweep.
        /// </summary>
        private static readonly DependencyProperty LayoutInfoProperty =
            DependencyProperty.Register("LayoutInfo", typeof(RelativePanelLayoutInfo), typeof(Baseline),
                new PropertyMetadata(RelativePanelLayoutInfo.Empty, OnLayoutPropertyChanged));

        static Baseline()
        {
            // Places every Baseline in the Baseline group of its RelativeScalePanel without any
            // markup setting it.
            RelativeScalePanel.GroupProperty.OverrideMetadata(typeof(Baseline),
                new FrameworkPropertyMetadata(RelativeScalePanelGroup.Baseline));
        }

        /// <summary>
        /// Creates and initializes a new instance of the <see cref="Baseline"/> class.
        /// </summary>
        public Baseline()
        {
            // Binding object tree has to contain a Visual, this is the reason we need to specify special
            // BindingMode.
            RelativeSource relativeSource = new RelativeSource
                (RelativeSourceMode.FindAncestor, typeof(RelativeScalePanel), 1);

            // OneWay, because the panel owns these values and a Baseline only reads them.
            Binding layoutInfoBinding = new Binding
            {
                Path = new PropertyPath(RelativeScalePanel.LayoutInfoProperty),
                RelativeSource = relativeSource,
                Mode = BindingMode.OneWay
            };
            Binding arcSweepBinding = new Binding
            {
                Path = new PropertyPath(RelativeRadialScalePanel.ArcSweepProperty),
                RelativeSource = relativeSource,
                Mode = BindingMode.OneWay
            };

            // Both bindings resolve only once this element is in a visual tree under a
            // RelativeScalePanel. Until then both properties keep their defaults.
            SetBinding(LayoutInfoProperty, layoutInfoBinding);
            SetBinding(ArcSweepProperty, arcSweepBinding);
        }

        /// <summary>
        /// Gets or sets the <see cref="Brush"/> object that specifies the paint used to draw the primitive outline.
        /// </summary>
        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="double"/> specifying the thickness of the primitive.
        /// </summary>
        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="PenLineCap"/> enumerated value that describes the shape at the end of a <see langword="Baseline"/>.
        /// </summary>
        public PenLineCap StrokeEndLineCap
        {
            get { return (PenLineCap)GetValue(StrokeEndLineCapProperty); }
            set { SetValue(StrokeEndLineCapProperty, value); }
        }

        /// <summary>
        /// Gets or sets a <see cref="PenLineCap"/> enumerated value that describes the shape at the start of a <see langword="Baseline"/>.
        /// </summary>
        public PenLineCap StrokeStartLineCap
        {
            get { return (PenLineCap)GetValue(StrokeStartLineCapProperty); }
            set { SetValue(StrokeStartLineCapProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating a normalized (between 0 and 1) offset value from the center of the scale.
        /// Controls the starting point of the line drawn in the baseline.
        /// </summary>
        public double RelativeOffset
        {
            get { return (double)GetValue(RelativeOffsetProperty); }
            set { SetValue(RelativeOffsetProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the normalized (between 0 and 1) length relative to the center of 
        /// the scale that the baseline must extend to. Controls the ending point of the line drawn in the baseline.
        /// </summary>
        public double RelativeLength
        {
            get { return (double)GetValue(RelativeLengthProperty); }
            set { SetValue(RelativeLengthProperty, value); }
        }

        private ArcSweep ArcSweep
        {
            get { return (ArcSweep)GetValue(ArcSweepProperty); }
            set { SetValue(ArcSweepProperty, value); }
        }

        private RelativePanelLayoutInfo LayoutInfo
        {
            get { return (RelativePanelLayoutInfo)GetValue(LayoutInfoProperty); }
            set { SetValue(LayoutInfoProperty, value); }
        }

        /// <summary>
        /// Called to remeasure this <see cref="Drawable"/>.
        /// </summary>
        /// <param name="availableSize">The available size that was given by the layout system.</param>
        /// <returns>The desired size of this <see cref="Drawable"/>.</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // A negative thickness is treated by its magnitude, so -3 measures as 3 by 3.
            double thickness = Math.Abs(StrokeThickness);
            // NaN or infinity cannot size the element, so the base measurement is used instead.
            if (!thickness.IsSpecialValue())
            {
                // Asks only for the stroke width in each direction. The actual line length comes
                // from the arrange size the panel hands out.
                return new Size(thickness, thickness);
            }
            return base.MeasureOverride(availableSize);
        }

        /// <summary>
        /// Represents the method that will handle the Render event raised by this 
        /// <see cref="Drawable"/> when overriden in a derived class.
        /// </summary>
        /// <param name="drawingContext">The drawing instructions for a specific element.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            Brush stroke = Stroke;
            double offset = RelativeOffset;
            double length = RelativeLength;
            double thickness = Math.Abs(StrokeThickness);

            // Nothing is drawn outside a RelativeScalePanel, with no brush, with zero thickness,
            // with a non-finite offset or length, or with a length of exactly zero. A zero length
            // would give a degenerate line or arc.
            if (!(VisualTreeHelper.GetParent(this) is RelativeScalePanel) || stroke == null ||
                (thickness <= 0) || offset.IsSpecialValue() || length.IsSpecialValue() || MathUtility.IsExactly(length, 0))
            {
                return;
            }

            // Frozen because it is rebuilt on every render and never changed afterwards.
            Pen pen = new Pen(stroke, thickness)
            {
                StartLineCap = StrokeStartLineCap,
                EndLineCap = StrokeEndLineCap
            }.SafeFreeze();

            RelativePanelLayoutInfo layoutInfo = LayoutInfo;
            Size renderSize = RenderSize;
            // The directly bound ArcSweep wins. Otherwise the panel's layout state is used, but
            // only when that state is an ArcSweep.
            ArcSweep arcSweep = ArcSweep ?? layoutInfo.State as ArcSweep;

            if (arcSweep != null)
            {
                // The rectangle is inset by half the thickness on each side so the stroke stays
                // inside the render bounds. With a 100x100 size and thickness 4, the arc runs on a
                // 96x96 ellipse at (2,2). Offset and length scale the sweep: a start of 0, sweep
                // of 270 and offset of 0.5 starts at 135 degrees.
                Geometry geometry = CreateArc(new Rect(thickness / 2, thickness / 2, renderSize.Width - thickness,
                    renderSize.Height - thickness), arcSweep.StartAngle + (arcSweep.SweepAngle * offset),
                    arcSweep.SweepAngle * length);
                drawingContext.DrawGeometry(null, pen, geometry);
            }
            else
            {
                Point origin, destination;
                // The longer side is treated as the scale direction, so a square size counts as
                // vertical. The line is centred across the shorter side.
                if (renderSize.Width > renderSize.Height)
                {
                    double centerY = renderSize.Height / 2;
                    // Offset and length are both fractions of the full side, measured from the
                    // same edge. So length is the end position, not a span. With width 200, offset
                    // 0.25 and length 1, the line runs from x 50 to x 200.
                    origin = new Point(renderSize.Width * offset, centerY);
                    destination = new Point(renderSize.Width * length, centerY);
                }
                else
                {
                    double centerX = renderSize.Width / 2;
                    origin = new Point(centerX, renderSize.Height * offset);
                    destination = new Point(centerX, renderSize.Height * length);
                }

                drawingContext.DrawLine(pen, origin, destination);
            }
        }

        /// <summary>
        /// Angles are in degrees, counterclockwise from the positive x axis, as the minus on the
        /// sine shows. A positive sweep is drawn counterclockwise on screen.
        /// </summary>
        private static Geometry CreateArc(Rect rect, double startDegrees, double sweepDegrees)
        {
            Size radius = new Size(rect.Width / 2, rect.Height / 2);

            // A full circle is special-cased: start and end would coincide, and ArcTo would then
            // draw nothing.
            if (MathUtility.AreClose(Math.Abs(sweepDegrees), 360))
            {
                EllipseGeometry ellipse = new EllipseGeometry
                    (new Point(rect.X + radius.Width, rect.Y + radius.Height), radius.Width, radius.Height);
                ellipse.Freeze();
                return ellipse;
            }

            double start = AngleUtility.DegreesToRadians(startDegrees);
            double sweep = AngleUtility.DegreesToRadians(sweepDegrees);

            // start is in radians so make sure to use trig functions when operating with it.
            Point startPoint = new Point(rect.X + radius.Width + (Math.Cos(start) * radius.Width),
                rect.Y + radius.Height - (Math.Sin(start) * radius.Height));
            Point endPoint = new Point(rect.X + radius.Width + (Math.Cos(start + sweep) * radius.Width),
                rect.Y + radius.Height - (Math.Sin(start + sweep) * radius.Height));

            StreamGeometry geometry = new StreamGeometry();
            using (StreamGeometryContext context = geometry.Open())
            {
                // Over 180 degrees, the large-arc flag is needed to pick the longer of the two
                // possible arcs between the points.
                bool largeArc = Math.Abs(sweepDegrees) > 180;
                SweepDirection direction = sweepDegrees > 0 ? SweepDirection.Counterclockwise : SweepDirection.Clockwise;
                // An open, unfilled figure, so only the stroke is rendered.
                context.BeginFigure(startPoint, false, false);
                context.ArcTo(endPoint, radius, 0, largeArc, direction, true, false);
            }
            geometry.Freeze();
            return geometry;
        }
    }
}
