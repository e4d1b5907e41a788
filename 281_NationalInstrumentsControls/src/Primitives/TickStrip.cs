namespace NationalInstruments.Controls.Primitives
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Restricted;

    /// <summary>
    /// Provides a lighter-weight element for rendering primitive shapes divided by a <see cref="RelativeScalePanel"/>.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class TickStrip : Drawable
    {
        /// <summary>
        /// Identifies the <see cref="PreferSeparateVisuals"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PreferSeparateVisualsProperty =
            DependencyProperty.Register("PreferSeparateVisuals",
                typeof(bool?),
                typeof(TickStrip),
                new PropertyMetadata(null, OnRenderPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="TickShape"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TickShapeProperty =
            DependencyProperty.Register("TickShape",
                typeof(TickShape),
                typeof(TickStrip),
                new PropertyMetadata(null, OnRenderPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="TickSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TickSizeProperty =
            DependencyProperty.Register("TickSize",
                typeof(Size),
                typeof(TickStrip),
                new PropertyMetadata(Size.Empty, OnMeasurePropertyChanged));

        /// <summary>
        /// Identifies the <see cref="TickBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TickBrushProperty =
            DependencyProperty.Register("TickBrush",
                typeof(Brush),
                typeof(TickStrip),
                new PropertyMetadata(null, OnRenderPropertyChanged));

        private readonly NotifyingCollection<double> _divisions;

        /// <summary>
        /// Initializes a new instance of the <see cref="TickStrip"/> class.
        /// </summary>
        public TickStrip()
        {
            _divisions = new NotifyingCollection<double>();
            // The collection is readonly and never replaced, so this one subscription covers every
            // change for the strip's lifetime.
            _divisions.CollectionChanging += OnDivisionsCollectionChanging;
        }

        /// <summary>
        /// Gets the tick divisions.
        /// </summary>
        public NotifyingCollection<double> Divisions
        {
            get { return _divisions; }
        }

        /// <summary>
        /// Gets or sets whether ticks should preferably be drawn as separate visuals.
        /// </summary>
        public bool? PreferSeparateVisuals
        {
            get { return (bool?)GetValue(PreferSeparateVisualsProperty); }
            set { SetValue(PreferSeparateVisualsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the shape used to draw each tick.
        /// </summary>
        public TickShape TickShape
        {
            get { return (TickShape)GetValue(TickShapeProperty); }
            set { SetValue(TickShapeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the size of each tick.
        /// </summary>
        public Size TickSize
        {
            get { return (Size)GetValue(TickSizeProperty); }
            set { SetValue(TickSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the brush used to draw the ticks.
        /// </summary>
        public Brush TickBrush
        {
            get { return (Brush)GetValue(TickBrushProperty); }
            set { SetValue(TickBrushProperty, value); }
        }

        /// <summary>
        /// Measures this element.
        /// </summary>
        /// <param name="availableSize">The available layout size provided by the layout system.</param>
        /// <returns>The desired size of this element.</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            Size tickSize = TickSize;
            // An unset TickSize is Size.Empty, whose dimensions are negative infinity, so the sum
            // is infinite and the base measure is used. Any infinite dimension does the same.
            // Otherwise the element asks for exactly one tick's size.
            return double.IsInfinity(tickSize.Width + tickSize.Height) ? base.MeasureOverride(availableSize) : tickSize;
        }

        /// <summary>
        /// Draws the element's visual representation.
        /// </summary>
        /// <param name="drawingContext">The drawing context.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            Size tickSize = TickSize;
            Brush tickBrush = TickBrush;
            TickShape tickShape = TickShape;

            var panel = VisualTreeHelper.GetParent(this) as RelativeScalePanel;
            // Drawing needs all of these: a RelativeScalePanel parent to place the divisions, a
            // shape, a brush, at least one division, a Visible state, and a positive, finite tick
            // size. If any one is missing, the strip renders nothing.
            if (panel == null || tickShape == null || tickBrush == null || _divisions.Count == 0 || Visibility != Visibility.Visible || tickSize.Width <= 0 || tickSize.Height <= 0 || double.IsInfinity(tickSize.Width + tickSize.Height))
            {
                return;
            }

            Pen pen;
            Brush brush;
            // Filled shapes are painted with the brush and have no outline. Open shapes get no
            // fill and are stroked with a frozen one-unit pen in the same brush.
            if (tickShape.IsFilled)
            {
                brush = tickBrush;
                pen = null;
            }
            else
            {
                brush = null;
                pen = new Pen(tickBrush, 1).SafeFreeze();
            }

            // Both the preference and the brush go into the decision, so setting
            // PreferSeparateVisuals alone does not fix the outcome.
            bool separateVisuals = ControlConfiguration.UseSeparateVisuals(PreferSeparateVisuals, tickBrush);

            // Divisions whose reference bounds come back empty are dropped. The rest are grouped
            // by their transform, so each group is drawn under a single pushed transform.
            var groupedTickBounds = _divisions.Select((double division) => panel.GetReferenceBounds(this, tickSize, division, RelativeAlignment.Center))
                .Where((Pair<Rect, Matrix> tickBounds) => !tickBounds.Item1.IsEmpty)
                .GroupBy((Pair<Rect, Matrix> tickBounds) => tickBounds.Item2, (Pair<Rect, Matrix> tickBounds) => tickBounds.Item1);
            foreach (var transformedTickBounds in groupedTickBounds)
            {
                Matrix transform = transformedTickBounds.Key;
                // With separate visuals, each tick gets its own geometry and DrawGeometry call.
                // Otherwise every tick sharing a transform is merged into one geometry.
                if (separateVisuals)
                {
                    foreach (Rect boundingBox in transformedTickBounds)
                    {
                        DrawVisuals(drawingContext, tickShape, brush, pen, transform, boundingBox.MakeEnumerable());
                    }
                }
                else
                {
                    DrawVisuals(drawingContext, tickShape, brush, pen, transform, transformedTickBounds);
                }
            }
        }

        private static void DrawVisuals(DrawingContext drawingContext, TickShape shape, Brush fill, Pen pen, Matrix transform, IEnumerable<Rect> boundingBoxes)
        {
            // Nonzero keeps overlapping ticks in a merged geometry filled instead of letting the
            // overlaps cancel out.
            var geometry = new StreamGeometry
            {
                FillRule = FillRule.Nonzero
            };
            using (StreamGeometryContext context = geometry.Open())
            {
                foreach (Rect boundingBox in boundingBoxes)
                {
                    shape.DrawShape(context, boundingBox);
                }
            }

            // The geometry is complete once the context closes, so it is frozen before being
            // handed to the drawing context.
            geometry.Freeze();
            // An identity transform would change nothing, so the push/pop pair is skipped.
            bool hasTransform = !transform.IsIdentity;
            if (hasTransform)
            {
                drawingContext.PushTransform(new MatrixTransform(transform));
            }

            drawingContext.DrawGeometry(fill, pen, geometry);
            if (hasTransform)
            {
                // This Pop matches the PushTransform above and runs under the same condition.
                drawingContext.Pop();
            }
        }

        private void OnDivisionsCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            // The redraw is deferred until the change completes, so OnRender sees the updated
            // divisions rather than the state before the change.
            e.AddChangeCompleteCallback(InvalidateVisual);
        }
    }
}
