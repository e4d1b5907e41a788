using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// This decorator is used by the <see cref="NationalInstruments.Controls.ColorScaleMarker"/> to provide a pointer layout.
    /// </summary>
    public sealed class ColorScaleMarkerPointer : Decorator
    {
        /// <summary>Identifies the <see cref="RenderFocused"/> dependency property.</summary>
        public static readonly DependencyProperty RenderFocusedProperty =
            DependencyProperty.Register("RenderFocused",
                                        typeof(bool),
                                        typeof(ColorScaleMarkerPointer),
                                        new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>The dependency property for the FocusBrushProperty</summary>
        public static readonly DependencyProperty FocusBrushProperty =
            DependencyProperty.Register("FocusBrush",
                                        typeof(Brush),
                                        typeof(ColorScaleMarkerPointer),
                                        new FrameworkPropertyMetadata(SystemColors.HighlightBrush, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets the maximum height possible of the decorator based on its arranged height.
        /// </summary>
        public static double MaximumHeight
        {
            get => _maximumHeight;
            private set
            {
                // The value only ever grows. Smaller or equal heights are ignored, so the event
                // fires only when the height increases, never on a shrink.
                if (value > _maximumHeight)
                {
                    _maximumHeight = value;
                    // The event is static, so the sender is the type rather than an instance. The
                    // empty delegate initializer means this invoke never needs a null check.
                    MaximumHeightChanged(typeof(ColorScaleMarkerPointer), EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether or not to render the pointer shape differently for focus.
        /// </summary>
        public bool RenderFocused
        {
            get
            {
                return (bool)GetValue(RenderFocusedProperty);
            }
            set
            {
                SetValue(RenderFocusedProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the brush used to fill the pointer shape when it is rendered focused.
        /// </summary>
        public Brush FocusBrush
        {
            get
            {
                return (Brush)GetValue(FocusBrushProperty);
            }
            set
            {
                SetValue(FocusBrushProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the pointer length. This determines how far the pointer should travel out from
        /// arranged bounds.
        /// </summary>
        public double PointerLength { get; set; }

        /// <summary>
        /// Fires when the MaximumHeight value is changed.
        /// </summary>
        public static event EventHandler MaximumHeightChanged = delegate { };

        /// <summary>
        /// Layout defintion to measure child with proper width.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            // The pointer tip takes PointerLength of horizontal space, so the child is measured
            // without it and the width is added back afterwards. If the constraint is narrower
            // than PointerLength, the width passed down goes negative.
            constraint.Width -= PointerLength;

            var size = base.MeasureOverride(constraint);

            size.Width += PointerLength;

            return size;
        }

        /// <summary>
        /// Layout definition to account for width of pointer.
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            var child = Child;

            if (child != null)
            {
                // The child starts at x = PointerLength. For example, with an arrange width of 50
                // and a PointerLength of 8, the child gets the rectangle (8, 0, 42, height).
                var availableBounds = new Rect(PointerLength, 0, arrangeSize.Width - PointerLength, arrangeSize.Height);
                child.Arrange(availableBounds);
            }

            // This is static, so it holds the tallest height any pointer instance has been
            // arranged at. It is updated on every arrange, even when there is no child.
            MaximumHeight = arrangeSize.Height;

            return arrangeSize;
        }

        /// <summary>
        /// Draws a pointer shape around the child.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            var width = ActualWidth;
            var height = ActualHeight;

            var strokeBrush = Core.PlatformBrushes.NIBlackBrush.Brush;
            // When focused, FocusBrush replaces the normal fill, while the stroke stays the same.
            // RenderFocused and FocusBrush both use AffectsRender, so changing either redraws the
            // pointer.
            var fillBrush = RenderFocused ? FocusBrush : Core.PlatformBrushes.NIButtonFill.Brush;

            var points = new[]
            {
                new Point(PointerLength, 0),
                new Point(width, 0),
                new Point(width, height),
                new Point(PointerLength, height)
            };
            // The figure starts at the tip (0, height/2) and runs through the four corner points
            // of the body. The closed flag draws the final edge back to the tip, which forms the
            // arrow. With a height of 20, the tip sits at (0, 10).
            var pathFigure = new PathFigure(new Point(0, height / 2), new[] { new PolyLineSegment(points, true) }, true);
            var pathGeometry = new PathGeometry(new[] { pathFigure });

            drawingContext.DrawGeometry(fillBrush, new Pen(strokeBrush, 0.5), pathGeometry);
        }

        /// <summary>
        /// Private field holding the maximum height value.
        /// Control should only ever grow to its greatest
        /// rendered height.
        /// </summary>
        private static double _maximumHeight;
    }
}
