using System;
using System.Collections.Generic;

using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a graticule, a grid of lines drawn at set intervals.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly",
        MessageId = "Graticule", Justification = "It's spelled correctly")]
    public sealed class Graticule : FrameworkContentElement, IRenderable
    {
        /// <summary>
        /// Every fifth step along an axis is a division line and the four between are ticks. With
        /// ticks hidden, the walk steps one division at a time.
        /// </summary>
        private const int TicksPerDivision = 5;
        /// <summary>
        /// Positions are relative, from 0 to 1. So 0.5 is the center on both axes, where ticks sit
        /// and where mirroring starts.
        /// </summary>
        private const double RelativeCenter = .5;
        /// <summary>
        /// Added to the stroke thickness, so a stroke of 1 gives ticks of length 7.
        /// </summary>
        private const double TickBaseLength = 6;

        /// <summary>
        /// Built once per instance and shared by every division and tick drawn.
        /// </summary>
        private readonly RenderTargetOptions _renderOptions;
        #region Dependency Properties

        /// <summary>Identifies the <see cref="Stroke"/> dependency property.</summary>
        public static readonly DependencyProperty StrokeProperty = Shape.StrokeProperty.AddOwner(
            typeof(Graticule),
            new PropertyMetadata(Brushes.Black, OnVisualPropertyChanged));

        /// <summary>Identifies the <see cref="StrokeThickness"/> dependency property.</summary>
        public static readonly DependencyProperty StrokeThicknessProperty = Shape.StrokeThicknessProperty.AddOwner(
            typeof(Graticule),
            new PropertyMetadata(1.0, OnVisualPropertyChanged));

        /// <summary>Identifies the <see cref="DivisionVisibility"/> dependency property.</summary>
        public static readonly DependencyProperty DivisionVisibilityProperty = DependencyProperty.Register(
            nameof(DivisionVisibility),
            typeof(Visibility),
            typeof(Graticule),
            new PropertyMetadata(Visibility.Visible, OnVisualPropertyChanged),
            DependencyPropertyCallbacks.IsValidEnum<Visibility>);

        /// <summary>Identifies the <see cref="TickVisibility"/> dependency property.</summary>
        public static readonly DependencyProperty TickVisibilityProperty = DependencyProperty.Register(
            nameof(TickVisibility),
            typeof(Visibility),
            typeof(Graticule),
            new PropertyMetadata(Visibility.Visible, OnVisualPropertyChanged),
            DependencyPropertyCallbacks.IsValidEnum<Visibility>);

        /// <summary>Identifies the <see cref="HorizontalSegments"/> dependency property.</summary>
        public static readonly DependencyProperty HorizontalSegmentsProperty = DependencyProperty.Register(
            nameof(HorizontalSegments),
            typeof(double),
            typeof(Graticule),
            new UIPropertyMetadata(10.0, OnVisualPropertyChanged, CoerceSegments),
            DependencyPropertyCallbacks.IsNotSpecialValue<double>);

        /// <summary>Identifies the <see cref="VerticalSegments"/> dependency property.</summary>
        public static readonly DependencyProperty VerticalSegmentsProperty = DependencyProperty.Register(
            nameof(VerticalSegments),
            typeof(double),
            typeof(Graticule),
            new UIPropertyMetadata(8.0, OnVisualPropertyChanged, CoerceSegments),
            DependencyPropertyCallbacks.IsNotSpecialValue<double>);

        #endregion
        #region Construction

        static Graticule()
        {
            // Puts the graticule in the layer below plots by default, so its lines do not cover
            // plotted data.
            LayeredGraph.PositionProperty.OverrideMetadata(
                typeof(Graticule),
                new FrameworkPropertyMetadata(GraphLayerPosition.BelowPlots));
        }

        /// <summary>Initializes a new instance of the <see cref="Graticule"/> class.</summary>
        public Graticule()
        {
            // Stroke and thickness come from the dependency properties through bindings. The
            // z-index is a fixed value, low enough to place the graticule under other content on
            // the same target.
            _renderOptions = new RenderTargetOptions(
                this,
                RenderTargetOption.CreateBinding(RenderTargetOptionsProperty.Stroke, StrokeProperty),
                RenderTargetOption.CreateBinding(RenderTargetOptionsProperty.StrokeThickness, StrokeThicknessProperty),
                RenderTargetOption.CreateValue(RenderTargetOptionsProperty.ZIndex, -100000));
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Gets or sets the <see cref="Brush"/> that specifies how the object's stroke is painted.
        /// </summary>
        /// <seealso cref="StrokeProperty"/>
        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        /// <summary>Gets or sets a value that is used to draw each line of this graticule.</summary>
        /// <seealso cref="StrokeThicknessProperty"/>
        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        /// <summary>Gets or sets a value that specifies the visibility of this graticule's division lines.</summary>
        /// <seealso cref="DivisionVisibilityProperty"/>
        public Visibility DivisionVisibility
        {
            get { return (Visibility)GetValue(DivisionVisibilityProperty); }
            set { SetValue(DivisionVisibilityProperty, value); }
        }

        /// <summary>Gets or sets a value that specifies the visibility of ticks along the axes.</summary>
        /// <seealso cref="TickVisibilityProperty"/>
        public Visibility TickVisibility
        {
            get { return (Visibility)GetValue(TickVisibilityProperty); }
            set { SetValue(TickVisibilityProperty, value); }
        }

        /// <summary>Gets or sets a value indicating the number of horizontal segments into which to divide this graticule.</summary>
        /// <seealso cref="HorizontalSegmentsProperty"/>
        public double HorizontalSegments
        {
            get { return (double)GetValue(HorizontalSegmentsProperty); }
            set { SetValue(HorizontalSegmentsProperty, value); }
        }

        /// <summary>Gets or sets a value indicating the number of vertical segments into which to divide this graticule.</summary>
        /// <seealso cref="VerticalSegmentsProperty"/>
        public double VerticalSegments
        {
            get { return (double)GetValue(VerticalSegmentsProperty); }
            set { SetValue(VerticalSegmentsProperty, value); }
        }

        #endregion

        #region IRenderable Members

        /// <summary>Occurs when <see cref="IRenderable" /> is invalidated in some way. E.g., after a dependency property is changed. </summary>
        public event EventHandler<RenderInvalidatedEventArgs> Invalidated;

        /// <summary>
        /// Gets values indicating the modes supported by this renderable (e.g., image/geometry/bitmap/custom).
        /// </summary>
        public SupportedRenderModes SupportedRenderModes => SupportedRenderModes.All;

        void IRenderable.Render(RenderArgs renderArgs)
        {
            var target = renderArgs.RenderTarget;
            // A negative thickness is drawn at its magnitude.
            double thickness = Math.Abs(StrokeThickness);
            // Nothing is drawn into an empty target or with zero-width lines.
            if (target.Size.IsEffectivelyEmpty() || thickness.IsExactly(0))
            {
                return;
            }

            bool showDivisions = DivisionVisibility == Visibility.Visible;
            bool showTicks = TickVisibility == Visibility.Visible;
            if (!showDivisions && !showTicks)
            {
                return;
            }

            // NaN marks ticks as off. DrawDivisionsAndTicks then steps by whole divisions and
            // never reaches DrawTick, because divisions must be showing to get here.
            double tickLength = showTicks ? (thickness + TickBaseLength) : double.NaN;
            // Horizontal segments are spaced along x, so they are drawn as vertical lines, and
            // vertical segments as horizontal lines.
            DrawDivisionsAndTicks(target, _renderOptions, HorizontalSegments, Orientation.Vertical, showDivisions, tickLength);
            DrawDivisionsAndTicks(target, _renderOptions, VerticalSegments, Orientation.Horizontal, showDivisions, tickLength);
        }

        #endregion

        /// <summary>
        /// Gets a string representation of this object.
        /// </summary>
        public override string ToString()
        {
            // E.g. Graticule: Segments=10×8
            return $"{GetType().GetDisplayName()}: Segments={HorizontalSegments}×{VerticalSegments}";
        }

        private void OnInvalidated(RenderInvalidatedEventArgs e)
        {
            // Handlers never see a null argument; a null e fails validation before any is invoked.
            DalneLix.NotNull(DalneLix.GuardParam(e, nameof(e)));
            Invalidated?.Invoke(this, e);
        }

        private static object CoerceSegments(DependencyObject sender, object baseValue)
        {
            double newSegments = baseValue.AssertType<double>();
            // Negative counts become 0, which draws nothing in that direction. Fractional counts
            // pass through unchanged.
            return Math.Max(0, newSegments);
        }

        private static void OnVisualPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Each property registered with this callback raises Invalidated as a visual change,
            // so subscribers can redraw.
            sender.AssertType<Graticule>().OnInvalidated(RenderInvalidatedEventArgs.VisualChange);
        }

        /// <summary>
        /// Draws one direction's division lines and ticks, mirrored about the center. For 10
        /// segments, division lines land at 0.1 through 0.9 in steps of 0.1, and each of the four
        /// steps between them gets a tick on the center axis.
        /// </summary>
        private static void DrawDivisionsAndTicks(
            IRenderTarget renderTarget,
            RenderTargetOptions renderOptions,
            double segmentCount,
            Orientation orientation,
            bool showDivisions,
            double tickLength)
        {
            // Zero also covers negatives after coercion, and returning here avoids dividing by
            // zero below.
            if (segmentCount.IsExactly(0))
            {
                return;
            }

            // Without ticks, only the division steps need visiting.
            int ticksPerDivision = double.IsNaN(tickLength) ? 1 : TicksPerDivision;

            // Draw only half plus one; the rest is symmetric around the middle
            int halfTickCount = (int)Math.Ceiling(segmentCount / 2) + 1;

            // Upper bound on steps. It always exceeds the step where the center check breaks,
            // since (ceil(n/2)+1)/n > 1/2. For 10 segments: halfTickCount 6, bound 30, break at
            // 25.
            int ticks = halfTickCount * ticksPerDivision;
            // Steps across the full width: 10 segments × 5 gives 50, so each step moves 0.02.
            double ticksPerDivisionAndHalf = segmentCount * ticksPerDivision;

            // Room for two mirrored positions per division plus the shared center. For 10 segments
            // that is 11, of which 9 are used.
            int divisions = Math.Max(0, 2 * halfTickCount - 1);
            // Stays null when divisions are hidden; every use is behind the same flag.
            var divisionLines = showDivisions ? new List<double>(divisions) : null;

            for (int i = 0; i < ticks; i++)
            {
                // Distance from the center, growing outward with each step.
                double halfPosition = i / ticksPerDivisionAndHalf;
                // Stops before the edges, so positions 0 and 1 are never drawn.
                if (halfPosition >= RelativeCenter)
                {
                    break;
                }

                double firstPosition = RelativeCenter - halfPosition;
                double secondPosition = RelativeCenter + halfPosition;

                // With divisions hidden, division steps fall to the else branch and get ticks as
                // well.
                if (showDivisions && i % ticksPerDivision == 0)
                {
                    divisionLines.Add(firstPosition);
                    // At step 0 both positions are the center, and adding it once avoids a doubled
                    // line.
                    if (secondPosition > firstPosition)
                    {
                        divisionLines.Add(secondPosition);
                    }
                }
                else
                {
                    DrawTick(renderTarget, renderOptions, orientation, tickLength, firstPosition);
                    // At step 0 with divisions hidden, the center tick is drawn twice.
                    DrawTick(renderTarget, renderOptions, orientation, tickLength, secondPosition);
                }
            }

            if (showDivisions)
            {
                // All division lines go to the target in one call after the loop.
                DrawDivisions(renderTarget, renderOptions, orientation, divisionLines);
            }
        }

        private static void DrawDivisions(
            IRenderTarget renderTarget,
            RenderTargetOptions renderOptions,
            Orientation orientation,
            IEnumerable<double> divisions)
        {
            // The pooled buffer holds relative positions and is disposed once drawing returns.
            using (var buffer = BufferPool.Default.GetBuffer(divisions, RelativeValueUnit.Instance))
            {
                renderTarget.DrawConstantLines(renderOptions, orientation, buffer);
            }
        }

        /// <summary>
        /// Draws one tick on the center axis at the given relative position along it.
        /// </summary>
        private static void DrawTick(
            IRenderTarget renderTarget,
            RenderTargetOptions renderOptions,
            Orientation orientation,
            double tickLength,
            double relativePosition)
        {
            // NOTE: Though minor ticks look nice, especially with one per pixel, they have
            // some rendering glitches. E.g. 0.49 ends up being snapped to 50 while 0.51
            // ends up staying at 0.51, causing a one-pixel gap.
            var tickPosition = orientation.IsHorizontal()
                                   ? new Point(RelativeCenter, relativePosition)
                                   : new Point(relativePosition, RelativeCenter);
            renderTarget.DrawConstantLine(renderOptions, orientation, tickPosition, 0, tickLength, tickLength);
        }
    }
}
