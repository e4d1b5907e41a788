using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;
#pragma warning disable 612,618
#pragma warning disable 1591
namespace NationalInstruments.Controls.Rendering
{
    using NationalInstruments.Controls.Data;

    /// <summary>
    /// Provides base renderer for digital plots.
    /// </summary>
    public abstract class DigitalPlotRendererBase : PlotRenderer
    {
        #region Static Fields

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "Static constructor is needed to ensure whenever this field references in event handler, _sampleLengthDependentData is already initialized.")]
        static DigitalPlotRendererBase()
        {
            // The legend uses a fixed two-point buffer so CalculateLines always sees valid
            // position data.
            _legendPositionData = BufferPool.Default.GetBuffer(new[] { DigitalPlotRendererBase.RelativeMinimumBound, 1d }, RelativeValueUnit.Instance);

            var legendData = new DigitalSample[2];
            // The legend sample is force-off, so a signal legend is drawn at the off level.
            legendData[0] = new DigitalSample(new[] { DigitalState.ForceOff });
            legendData[1] = legendData[0];
            _legendDigitalData = BufferPool.Default.GetBuffer(legendData, Unit.None);
        }

        #endregion

        #region Privates

        private const int DashLineDataIndex = 4;
        private const double MinimumFontSize = 7d;
        private const double MinimumPixelWidthForValue = 2d;

        /// <summary>
        /// The relative position of the plot area's near edge, where the legend's example sample starts.
        /// </summary>
        internal const double RelativeMinimumBound = 0d;

        private static readonly Buffer<double> _legendPositionData;
        private static readonly Buffer<DigitalSample> _legendDigitalData;

        private static readonly DoubleCollection _dashArray = new DoubleCollection(new[] { 1.0, 1.0 });

        private static readonly DataRequirements _dataRequirements = new DataRequirements(
            DataCulling.None,
            DataDecimation.None,
            new DataDimension(DataDimensionSource.IndexData, DataDimensionScale.IndependentScale),
            new DataDimension(DataDimensionSource.SampleData, DataDimensionScale.DependentScale));
        #endregion

        #region Abstracts

        /// <summary>
        /// Renders the assigned static resources using the specified render arguments.
        /// Implement this method to render custom content on a digital graph.
        /// </summary>
        /// <param name="renderArgs">The <see cref="NationalInstruments.Controls.Rendering.DigitalPlotRenderArgs"/> instance containing
        /// the event data.</param>
        abstract protected void RenderGraphCore(DigitalPlotRenderArgs renderArgs);

        #endregion Abstracts

        #region Overrides

        public sealed override DataRequirements GetDataRequirements()
        {
            return _dataRequirements;
        }

        protected sealed override void RenderGraphCore(PlotRenderArgs renderArgs)
        {
            var digitalPlotRenderArgs = renderArgs.GuardParam("renderArgs").Is<DigitalPlotRenderArgs>().Value;

            RenderGraphCore(digitalPlotRenderArgs);
        }

        #endregion

        #region Implementation

        internal override IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof(DigitalPlotRendererBase));
        }

        private static DigitalPlot GuardDrawArgs(DigitalPlotRenderArgs renderArgs, RenderTargetOptions options)
        {
            var plot = renderArgs?.DigitalPlot;
            renderArgs.NotNull("renderArgs")
                .Satisfies(plot?.GraphParent != null, "Cannot render plot outside of digital graph.")
                .Satisfies(renderArgs.RenderTarget.Owner != null, "Cannot use render target without owner.");
            options.NotNull("options");
            return plot;
        }

        /// <summary>
        /// This gets a universal width for the first element that applies
        /// to all transitions on this specific plot. Note: is only accurate when the horizontal axis has
        /// its DataMapper initialized.
        /// </summary>
        /// <param name="traits">The traits (likely from the positionBuffer)</param>
        private static double GetRelativeInterval(TraitSet traits)
        {
            var intervalTrait = traits.GetTraits<RelativeIntervalTrait>().FirstOrDefault();
            intervalTrait.GuardValue("renderArgs")
                .Satisfies(intervalTrait != null,
                    "Buffer did not contain required relative interval trait. Ensure default interval has been set to a valid value.");

            // The width is sampled at the midpoint of the interval trait. As the summary notes,
            // this depends on the axis mapper being initialized.
            var interval = intervalTrait.GetRelativeInterval(0.5);
            double lowerBound, upperBound;
            interval.Apply(0.5, out lowerBound, out upperBound);
            return Math.Abs(upperBound - lowerBound);
        }

        private static double? GetPresenterFontSize(double controlFontSize, double renderSize)
        {
            // Value draws on top of render target, text needs to fit within current bounds.
            var fontSize = Math.Min(controlFontSize, renderSize - 2);
            return fontSize >= MinimumFontSize ? (double?)fontSize : null;
        }

        private static bool IsGroup(int signalIndex)
        {
            // Group samples use a negative state index. Signal samples use their signal number.
            return signalIndex < 0;
        }

        internal static CachedDigitalData CalculateLines(
            NationalInstruments.DataInfrastructure.Buffer<double> positionData,
            NationalInstruments.DataInfrastructure.Buffer<DigitalSample> digitalData,
            IDigitalSampleMapperCalculator calculator,
            DigitalSample baseSample,
            double renderTargetWidth,
            double relativeHorizontalOffset,
            double? desiredPositionOffset,
            bool enhanced,
            bool drawValues)
        {
            // For performance reasons we are caching the calculation on the buffer if possible.
            var traitKey = string.Format(
                CultureInfo.InvariantCulture,
#pragma warning disable DE0006 // API is not localizable
                LocalizationHelpers.NotLocalized("DigitalPlotRendererBase {0} (enhanced={1}, draw values={2}):"),
#pragma warning restore DE0006 // API is not localizable
                baseSample.StateIndex, enhanced, drawValues);

            var lineDataTrait = NamedValueTrait.GetNamedTrait(positionData.Traits, TraitScope.BufferScope, traitKey);
            if (lineDataTrait != null)
            {
                // A hit returns lines computed for an earlier render width and offset. The cache
                // is keyed only by the string, so width changes rely on the buffer and its traits
                // being replaced.
                return (CachedDigitalData)lineDataTrait.Value;
            }

            // To support values, tracking the location of X/Y pairs is required.
            var sampleBoundsList = drawValues ? new List<SingleSampleBounds>() : null;

            var baseSampleIndex = baseSample.StateIndex;
            var isGroup = IsGroup(baseSampleIndex);
            var relativeInterval = GetRelativeInterval(positionData.Traits);
            var minimumRelativeWidth = MinimumPixelWidthForValue / renderTargetWidth;
            // This mixes a pixel count with a relative interval before scaling by width. It is
            // only passed to the manager to size slashes.
            var minimumVisibleRelativeInterval = Math.Min(MinimumPixelWidthForValue, relativeInterval) * renderTargetWidth;
            var relativeOffset = relativeInterval * relativeHorizontalOffset;
            var desiredOffset = enhanced && isGroup ?
                desiredPositionOffset ?? Math.Min(relativeInterval / 3.0, 4.0 / renderTargetWidth) : 0.0;

            var monotonicity = MonotonicityTrait.GetMonotonicity(positionData.Traits);
            // For decreasing positions the interval and offsets are negated so bars still extend
            // in buffer order.
            if (monotonicity == Monotonicity.Decreasing)
            {
                relativeInterval = -relativeInterval;
                relativeOffset = -relativeOffset;
                desiredOffset = -desiredOffset;
            }

            using (var manager = new RelativeDataManager(calculator, baseSample, relativeInterval, minimumVisibleRelativeInterval, digitalData.Size))
            {
                var summaryHigh = manager[DigitalSummary.High];
                var summaryLow = manager[DigitalSummary.Low];
                // The plot's whole band lies outside the 0..1 visible range, so nothing is
                // computed or cached.
                if (summaryHigh < 0.0 || summaryLow > 1.0)
                {
                    return CachedDigitalData.Empty;
                }

                var summarySpan = summaryHigh - summaryLow;
                var summaryCenter = summaryLow + summarySpan / 2;

                var lastPixelBoundary = double.NegativeInfinity;
                var nextPixelBoundary = 0.0;
                var isPixelColumnFilled = false;

                int visibleStartIndex, visibleEndIndex;
                GetOnScreenDataIndices(positionData, monotonicity, relativeOffset, out visibleStartIndex, out visibleEndIndex);

                var position = positionData[visibleStartIndex];
                UpdatePixelBoundaries(position, renderTargetWidth, ref lastPixelBoundary, ref nextPixelBoundary);

                var barStart = double.NaN;
                var barEnd = double.NaN;

                var summary = DigitalSummary.None;
                var sample = default(DigitalSample);
                var sampleStartIndex = -1; // Partial display of signals will result in sample array using -1 here.
                for (int i = visibleStartIndex; i <= visibleEndIndex; i++)
                {
                    var prevPosition = position;
                    var adjustedOffset = desiredOffset;
                    if (i < visibleEndIndex)
                    {
                        position = positionData[i + 1];
                        // There is always a map one index at a time, don't let offset move beyond 50%
                        var halfInterval = (position - prevPosition) / 2.0;
                        // Limits the slant to half the distance to the next sample so adjacent
                        // transitions cannot cross.
                        if (Math.Abs(desiredOffset) > Math.Abs(halfInterval))
                        {
                            adjustedOffset = halfInterval;
                        }
                    }

                    var currentPosition = prevPosition - relativeOffset;
                    barEnd = currentPosition - adjustedOffset;

                    var nextSample = digitalData[i];
                    var nextSummary = nextSample.Summarize(baseSampleIndex, enhanced);

                    // Skipped samples do not move the bar start, so the previous value stretches
                    // over them.
                    if (nextSummary == DigitalSummary.None)
                    {
                        // Skip columns where the sample is not valid. Barrier samples can cause this.
                        continue;
                    }

                    // Merging returns true when the column shows nothing new. With values drawn,
                    // signals merge only identical samples so every distinct value keeps its own
                    // label bounds.
                    if (isGroup ?
                        DecimateGroup(sample, nextSample, summary, nextSummary, barEnd, currentPosition, lastPixelBoundary, nextPixelBoundary, ref isPixelColumnFilled) :
                        drawValues ?
                        sample == nextSample : // Not pixel decimated when rendering.
                        DecimateSignal(summary, nextSummary, barEnd, currentPosition, lastPixelBoundary, nextPixelBoundary, ref isPixelColumnFilled))
                    {
                        continue; // Column can be merged, take over next sample.
                    }

                    // Sample needs to be added to columns, update upper and lower pixel boundaries.
                    UpdatePixelBoundaries(currentPosition, renderTargetWidth, ref lastPixelBoundary, ref nextPixelBoundary);

                    // The first valid sample has no previous bar to close.
                    if (sampleStartIndex >= 0)
                    {
                        currentPosition += adjustedOffset;
                        manager.EndPreviousValue(barEnd, summary, currentPosition, nextSummary);

                        // Compare-unknown bars are slashed and carry no value label.
                        if (drawValues && summary != DigitalSummary.CompareUnknownSignal)
                        {
                            Point relativePosition;
                            Size relativeBounds;
                            if (TryGetOnScreenRelativeBounds(barEnd, barStart, summaryCenter, summarySpan, minimumRelativeWidth,
                                out relativePosition, out relativeBounds))
                            {
                                sampleBoundsList.Add(new SingleSampleBounds(sampleStartIndex, relativePosition, relativeBounds));
                            }
                        }
                    }

                    manager.BeginCurrentValue(summary, currentPosition, nextSummary);

                    summary = nextSummary;
                    sample = nextSample;
                    sampleStartIndex = i;
                    barStart = currentPosition;
                }

                // The last bar is extended by one interval, because the final sample is drawn with
                // the width of a full column.
                barEnd += relativeInterval + desiredOffset;
                manager.EndLastValue(barEnd, summary);

                // A negative start index means no valid sample was found, so no label is produced.
                if (sampleStartIndex >= 0 && drawValues && summary != DigitalSummary.CompareUnknownSignal)
                {
                    Point relativePosition;
                    Size relativeBounds;
                    if (TryGetOnScreenRelativeBounds(barEnd, barStart, summaryCenter, summarySpan, minimumRelativeWidth,
                            out relativePosition, out relativeBounds))
                    {
                        sampleBoundsList.Add(new SingleSampleBounds(sampleStartIndex, relativePosition, relativeBounds));
                    }
                }

                var value = new CachedDigitalData(manager.GetRelativeValues(), sampleBoundsList);
                lineDataTrait = new NamedValueTrait(TraitScope.BufferScope, traitKey, value);
                positionData.Traits.Add(lineDataTrait);
                return value;
            }
        }

        /// <summary>
        /// Check midpoints of signals to determine if they should be drawn on screen. This is purposely
        /// conservative of rendering small values to ensure the operation is fast in all cases. On of the 'last' or
        /// 'current' value can exceed the actual render bounds of 0 - 100% without issue.
        /// </summary>
        /// <param name="last">The midpoint of the last signal value.</param>
        /// <param name="current">The midpoint of the current signal value.</param>
        /// <param name="yCenter">The center line for the render region.</param>
        /// <param name="height">The height of the render region.</param>
        /// <param name="minimumRelativeWidth">The minimum relative width to rendering a value of.</param>
        /// <param name="relativePosition">The relative position on screen where the value should be placed.</param>
        /// <param name="relativeBounds">The relative region on screen where the value should not overlap.</param>
        /// <returns><c>true</c> if the value should be drawn; otherwise, <c>false</c>.</returns>
        internal static bool TryGetOnScreenRelativeBounds(double last, double current, double yCenter, double height, double minimumRelativeWidth,
            out Point relativePosition, out Size relativeBounds)
        {
            // Course rejection if the signal is not near the plot area.
            if (last > current)
            {
                Pair.Swap(ref last, ref current);
            }

            // Clips to the visible 0..1 range so the label centres on the visible part of a partly
            // visible bar.
            if (last < 0.0) last = 0.0;
            if (current > 1.0) current = 1.0;

            var width = current - last;
            // Do not draw small pulses.
            if (width <= minimumRelativeWidth)
            {
                relativePosition = default(Point);
                relativeBounds = default(Size);
                return false;
            }

            var center = last + width * .5;
            relativePosition = new Point(center, yCenter);
            relativeBounds = new Size(width, height);
            return true;
        }

        private static void GetOnScreenDataIndices(Buffer<double> positionData, Monotonicity monotonicity,
            double horizontalOffset, out int startIndex, out int endIndex)
        {
            if (monotonicity == Monotonicity.NonMonotonic)
            {
                // No monotonicity trait, all points need to be rendered. (slow)
                startIndex = 0;
                endIndex = positionData.Size - 1;
                return;
            }

            // Use binary search to find points that lie on screen.
            int indexBefore;
            // BinarySearch reports neighbouring indices through its out values. Starting one index
            // earlier keeps the sample whose bar enters the left edge.
            positionData.BinarySearch(MathUtility.VisibleRelativeRange.Minimum + horizontalOffset, default(DoubleDescriptor), out indexBefore);
            int indexAfter;
            positionData.BinarySearch(MathUtility.VisibleRelativeRange.Maximum + horizontalOffset, default(DoubleDescriptor), out indexAfter);

            // Reversed buffers yield the indices in reverse order, and swapping them keeps start
            // at or below end.
            if (indexBefore > indexAfter)
            {
                // Handle cases where the oscilloscope buffer is reversed.
                Pair.Swap(ref indexBefore, ref indexAfter);
            }

            // Clamp data to only include the buffer's available indices.
            startIndex = (indexBefore - 1).Clamp(0, positionData.Size - 1);
            endIndex = indexAfter.Clamp(0, positionData.Size - 1);
        }

        private static bool DecimateGroup(DigitalSample lastSample, DigitalSample sample,
            DigitalSummary lastSummary, DigitalSummary summary, double lastPosition, double position,
            double lastPixelBoundary, double nextPixelBoundary, ref bool isPixelColumnFilled)
        {
            return sample == lastSample;
        }

        private static bool DecimateSignal(DigitalSummary lastSummary, DigitalSummary summary, double lastPosition, double position,
            double lastPixelBoundary, double nextPixelBoundary, ref bool isPixelColumnFilled)
        {
            return summary == lastSummary;
        }

        private static void UpdatePixelBoundaries(double position, double renderTargetWidth, ref double lastPixelBoundary, ref double nextPixelBoundary)
        {
            // Skips recomputing while the position stays in the current half-pixel column.
            if (lastPixelBoundary <= position && position < nextPixelBoundary)
            {
                return;
            }

            // Two decision columns per pixel.
            int indexPosition = (int)(position * renderTargetWidth * MinimumPixelWidthForValue);
            lastPixelBoundary = indexPosition / renderTargetWidth / MinimumPixelWidthForValue;
            nextPixelBoundary = (indexPosition + 1) / renderTargetWidth / MinimumPixelWidthForValue;
        }

        private static DigitalSummary Reverse(DigitalSummary summary)
        {
            // Mirrors Low and High around Off. This relies on the enum values of Low and High
            // being symmetric around 2.
            return (DigitalSummary)(byte)(4 - (byte)summary);
        }

        private static bool IsSpecialSignalValue(DigitalSummary summary)
        {
            // Values above High are the signal-only special states (compare unknown and force
            // off).
            return (byte)summary > 4;
        }
        #endregion

        #region Static API

        /// <summary>
        /// Draw a signal legend render update.
        /// </summary>
        /// <param name="renderArgs">The render update.</param>
        /// <param name="options">Options to use when drawing.</param>
        /// <param name="enhanced">Whether or not to present enhanced group appearance.</param>
        public static void DrawLegend(LegendRenderArgs renderArgs, RenderTargetOptions options, bool enhanced)
        {
            renderArgs.NotNull("renderArgs");
            options.NotNull("options");
            var renderTarget = renderArgs.RenderTarget;

            // Supply one dummy sample with which to create the legend.
            var sample = renderArgs.Context is DigitalSignalPlot
                    ? new DigitalSample(new DigitalState[1], 0, 0)
                    : default(DigitalSample);

            // State index will always be 0, this uses slightly more memory but ensures the
            // Code path is robust.
            var relativeValues = CalculateLines(_legendPositionData, _legendDigitalData, null, sample,
                renderArgs.GlyphSize.Width - MinimumPixelWidthForValue, 0.0, null, enhanced, false).RelativeValues;

            var x = relativeValues[0];
            var y = relativeValues[1];

            renderTarget.DrawLines(options, x, y);
        }

        /// <summary>
        /// Draw a digital group render update.
        /// </summary>
        /// <param name="renderArgs">The render update.</param>
        /// <param name="options">Options to use when drawing.</param>
        /// <param name="valuePresenter">The value presenter to use in drawing values.</param>
        /// <param name="relativeHorizontalOffset">Buffer position offset relative to the physical coordinates of the graph.
        /// Zero defines no offset, one buffer interval. Useful when dealing with delay in display.</param>
        /// <param name="enhanced">Whether or not to present enhanced group appearance.</param>
        public static void DrawGroup(DigitalPlotRenderArgs renderArgs, RenderTargetOptions options,
            ValuePresenter valuePresenter, double relativeHorizontalOffset, bool enhanced)
        {
            // Guard for defined render args.
            var digitalPlot = GuardDrawArgs(renderArgs, options);
            // No relative data means nothing to draw.
            if (renderArgs.RelativeData.Size == 0)
            {
                return;
            }

            var positionData = renderArgs.RelativeData[0];
            var digitalData = renderArgs.DigitalData;

            var graph = digitalPlot.GraphParent;
            var calculator = graph.DigitalAxis.GetDataMapper().GetMapperCalculator();
            var renderTarget = renderArgs.RenderTarget;

            var renderTargetWidth = graph.GetPlotAreaSize(false).Width;
            var relativeForwardWidth = renderArgs.GroupTransitionWidth / renderTargetWidth;
            var baseSample = new DigitalSample(null, digitalPlot.Index);

            var cachedData = CalculateLines(positionData, digitalData, calculator, baseSample,
                renderTargetWidth, relativeHorizontalOffset, relativeForwardWidth, enhanced, valuePresenter != null);

            var relativeValues = cachedData.RelativeValues;

            // An empty result means the band was off screen or no samples were valid.
            if (relativeValues.IsEmpty()) // Calculated no data was visible.
            {
                return;
            }

            if (valuePresenter != null)
            {
                var control = graph.AssertType<Control>();
                var digitalHeight = calculator.GetScreenRenderHeight(digitalPlot.Index, -1);
                var presenterFontSize = GetPresenterFontSize(control.FontSize, digitalHeight);
                var presenterArgs = new ValuePresenterArgs(renderArgs, CultureInfo.CurrentCulture, control.Foreground, presenterFontSize);

                foreach (var value in cachedData.SampleBounds)
                {
                    var valueSample = digitalData[value.SampleStartIndex];
                    renderTarget.DrawValue(valuePresenter, presenterArgs, valueSample, value.RelativePosition,
                        PointAlignment.MiddleCenter, default(Vector), value.RelativeBounds);
                }
            }

            var x = relativeValues[0];
            var y = relativeValues[1];

            renderTarget.DrawLines(options, x, y);
        }

        /// <summary>
        /// Draw a digital signals render update.
        /// </summary>
        /// <param name="renderArgs">The render update.</param>
        /// <param name="options">Options to use when drawing.</param>
        /// <param name="valuePresenter">The value presenter to use in drawing values.</param>
        /// <param name="relativeHorizontalOffset">Buffer position offset relative to the physical coordinates of the graph.
        /// Zero defines no offset, one buffer interval. Useful when dealing with delay in display.</param>
        /// <param name="enhanced">Whether or not to present enhanced group appearance.</param>
        public static void DrawSignals(DigitalPlotRenderArgs renderArgs, RenderTargetOptions options,
            ValuePresenter valuePresenter, double relativeHorizontalOffset, bool enhanced)
        {
            // Guard for defined render args.
            var digitalPlot = GuardDrawArgs(renderArgs, options);
            var digitalData = renderArgs.DigitalData;
            var signalCount = digitalData.GetSignalCount();

            if (renderArgs.RelativeData.Size == 0)
            {
                return;
            }

            // Use a dash line style for ForceOff conveyance
            RenderTargetOptions dashStyleOptions = null;
            ValuePresenterArgs presenterArgs = null;
            var positionData = renderArgs.RelativeData[0];

            var graph = digitalPlot.GraphParent;
            var plotArea = graph.GetPlotAreaSize(false);
            var calculator = graph.DigitalAxis.GetDataMapper().GetMapperCalculator();
            var renderTarget = renderArgs.RenderTarget;
            var renderTargetWidth = plotArea.Width;

            // One shared state array is reused across the loop. Each signal sample differs only by
            // its state index.
            var signalArray = Create.FixedList(DigitalState.ForceOff, signalCount);

            for (int s = 0; s < signalCount; s++)
            {
                // Signals without a signal plot entry are treated as visible.
                var visibility = digitalPlot.AllSignalPlots.ElementAtOrDefault(s)?.Visibility ?? Visibility.Visible;
                if (visibility != Visibility.Visible)
                    continue;

                var currentSample = new DigitalSample(signalArray, digitalPlot.Index, s);

                var cachedData = CalculateLines(positionData, digitalData, calculator, currentSample,
                    renderTargetWidth, relativeHorizontalOffset, null, enhanced, valuePresenter != null);

                var relativeValues = cachedData.RelativeValues;
                // A fifth buffer exists only when force-off data was produced, and only then is a
                // dashed style needed. It is created once and shared.
                if (dashStyleOptions == null && relativeValues.Count > DashLineDataIndex)
                {
                    dashStyleOptions = options.Update(RenderTargetOption.CreateValue(RenderTargetOptionsProperty.StrokeDashArray, _dashArray));
                }

                if (valuePresenter != null)
                {
                    // Presenter arguments are built once, using the first visible signal's height
                    // for all signals.
                    if (presenterArgs == null)
                    {
                        var control = graph.AssertType<Control>();
                        var digitalHeight = calculator.GetScreenRenderHeight(digitalPlot.Index, s);
                        var presenterFontSize = GetPresenterFontSize(control.FontSize, digitalHeight);
                        presenterArgs = new ValuePresenterArgs(renderArgs, CultureInfo.CurrentCulture, control.Foreground, presenterFontSize);
                    }

                    foreach (var value in cachedData.SampleBounds)
                    {
                        var valueSample = digitalData[value.SampleStartIndex];
                        var valueState = valueSample[s];
                        renderTarget.DrawValue(valuePresenter, presenterArgs, valueState, value.RelativePosition,
                            PointAlignment.MiddleCenter, default(Vector), value.RelativeBounds);
                    }
                }

                for (int i = 0; i < relativeValues.Count; i += 2)
                {
                    var x = relativeValues[i];
                    var y = relativeValues[i + 1];
                    // Sets 0 and 1 (main track and slashes) are solid. Set 2 and above, the
                    // force-off segments, are dashed.
                    var operationOptions = i < DashLineDataIndex ? options : dashStyleOptions;
                    renderTarget.DrawLines(operationOptions, x, y);
                }
            }
        }
        #endregion
        #region Support

        private sealed class RelativeDataManager : IDisposable
        {
            public RelativeDataManager(IDigitalSampleMapperCalculator calculator, DigitalSample baseSample, double relativeInterval, double intervalWidth, int size)
            {
                var isGroup = IsGroup(baseSample.StateIndex);
                double value, halfRenderRange;
                if (calculator == null)
                {
                    // Without a calculator (the legend path), the waveform fills 0.05 to 0.95 of
                    // the glyph around a center of 0.5.
                    value = 0.5;
                    halfRenderRange = 0.45;
                }
                else
                {
                    halfRenderRange = calculator.GetRelativeRenderHeight(baseSample.ParentIndex, baseSample.StateIndex) / 2.0;
                    value = calculator.Map(baseSample);
                }

                // This table is indexed by the DigitalSummary value, as the indexer shows, so its
                // order must match the enum: None maps to NaN, Low to the bottom edge, Off to the
                // center, and High to the top edge.
                _summaryValues = new[]
                {
                    double.NaN,
                    value - halfRenderRange,
                    value,
                    value + halfRenderRange,
                };

                _size = size;

                // Groups simply use a pair of stacking side by side waveform edges.
                _relativeInterval = relativeInterval;
                if (isGroup)
                {
                    _slashCount = 0;
                    // Groups fill one shared buffer from its middle outward: the forward track
                    // grows up from stateIndex - 1 and the backward track grows down from
                    // stateIndex. Both tracks then read as one contiguous slice from BackwardIndex
                    // to ForwardIndex.
                    var stateIndex = MaximumSize / 2;
                    _indices = new[] { stateIndex - 1, stateIndex };
                }
                else
                {
                    // Slash up to 20 pixels wide per column.
                    _slashCount = Math.Max(1, (int)Math.Ceiling(intervalWidth / MaximumSlashWidth));
                    // Signals use three sets (main, compare-unknown slashes, force-off). Each
                    // index starts at -1 so the first pre-increment writes to slot 0.
                    _indices = Create.Array(-1, 3);
                }

                // The start indices are kept so GetRelativeValues can see that no point was ever
                // written and return the empty collection.
                _startIndices = _indices.ToArray();

                _lineBreaks = new List<int>();
                _buffers = new LazyLocalMap<int, WritableBuffer<double>>(CreateBuffer);
                _xBuffer = _buffers[0].TryGetArrayIndexer().AssertValue();
                _yBuffer = _buffers[1].TryGetArrayIndexer().AssertValue();
            }

            public void Dispose()
            {
                _buffers.CurrentValues.DisposeAll();
                _buffers.Clear();
            }

            public BufferCollection<double> GetRelativeValues()
            {
                if (_indices.SequenceEqual(_startIndices))
                {
                    return RelativeDataCollection.Empty;
                }

                var setSize = _buffers.CurrentKeys.Max() + 1;

                var localSet = Enumerable.Range(0, setSize).Select(GetRelativeValues);
                return new BufferCollection<double>(localSet);
            }

            private Buffer<double> GetRelativeValues(int bufferIndex)
            {
                WritableBuffer<double> internalBuffer;
                if (!_buffers.TryGetCurrent(bufferIndex, out internalBuffer))
                {
                    return BufferPool.GetEmptyBuffer<double>();
                }

                var setIndex = bufferIndex / 2;
                // A group's points span BackwardIndex..ForwardIndex in buffer 0 and 1. Other sets
                // always start at 0.
                var firstIndex = IsGroup ? BackwardIndex : 0; // Signals operate on the forward buffer only.
                // The length comes from the last written index, so unwritten tail slots in the
                // pooled buffer are excluded.
                var length = _indices[setIndex] + 1 - firstIndex;

                using (var buffer = internalBuffer.MakeReadable())
                {
                    var lineBreaks = GetLineBreaks(setIndex, length);
                    if (lineBreaks != null)
                    {
                        // The trait marks indices where DrawLines must lift the pen so separate
                        // segments are not joined.
                        var linesTrait = new NamedIndicesTrait(new TraitScope(0, buffer.Size), "Remove Locations", lineBreaks);
                        buffer.Traits.Add(linesTrait);
                    }
                    return buffer.Slice(firstIndex, length);
                }
            }

            private IEnumerable<int> GetLineBreaks(int setIndex, int length)
            {
                if (setIndex == 0)
                {
                    return _lineBreaks.Count != 0 ? _lineBreaks : null;
                }

                // Use the set (length / 2 - 1) to be in terms of offset per pair.
                var count = (length - 1) / 2;
                return count <= 0 ? null : Enumerable.Range(1, count).Select(i => i * 2);
            }

            [SuppressMessage("Microsoft.Design", "CA1043:Use Integral Or String Argument For Indexers", Justification = "Enum used as an integer type.")]
            public double this[DigitalSummary summary]
            {
                get { return _summaryValues[(int)summary]; }
            }

            private int MaximumSize
            {
                get
                {
                    // Signals write at most two points per column, one when a value begins and one
                    // when it ends.
                    if (!IsGroup)
                    {
                        // Two points per column.
                        return 2 * _size;
                    }

                    // 2 * 4 + 1 = 9, a single column of groups is no slash 4 * positions each.
                    return 4 * _size + 1;
                }
            }

            private bool IsGroup
            {
                get { return _slashCount == 0; }
            }

            private int ForwardIndex
            {
                get { return _indices[0]; }
            }

            private int BackwardIndex
            {
                get { return _indices[1]; }
            }

            private WritableBuffer<double> CreateBuffer(int bufferIndex)
            {
                // Size of each buffer is based on the number of samples being visualized. To avoid a O(n) scan, use
                // a ceiling of the maximum number of valid data points that are combined in all cases.
                int size;
                // Bounds the number of columns that a side buffer could need. A ForwardIndex of -1
                // gives exactly _size.
                var length = _size - (1 + ForwardIndex) / 2;

                switch (bufferIndex / 2)
                {
                    case 0:
                    default:
                        {
                            // Main forward buffer, slash plus 4 * length per signal.
                            size = MaximumSize;
                            break;
                        }
                    case 1:
                        {
                            // Slash buffer, if slashes are used they are _slashCount * the possible length.
                            size = 2 * _slashCount * length;
                            break;
                        }
                    case 2:
                        {
                            // Extra state pair for ForceOff signal... length / 2 + length / 2 + length % 2
                            size = length + length % 2;
                            break;
                        }
                }

                return BufferPool.Default.GetWritableBuffer<double>(size, RelativeValueUnit.Instance);
            }

            // Single forward track methods for digital data. Collect data from ForceOff signals by using the
            // forceOffIndex. (+1 for x buffer, 0 for y)
            private void AddForwardPoint(double x, double y)
            {
                var index = ++_indices[0];
                _xBuffer[index] = x;
                _yBuffer[index] = y;
            }

            private void AddBackwardPoint(double x, double y)
            {
                var index = --_indices[1];
                _xBuffer[index] = x;
                _yBuffer[index] = y;
            }

            private void AddForwardPoint(double x, double y, int setIndex)
            {
                var set = 2 * setIndex;
                var xBuffer = _buffers[set]; // Is used for the CompareUnknown signal plot.
                var yBuffer = _buffers[set + 1];

                ref var index = ref _indices[setIndex];

                var position = ++index;
                xBuffer[position] = x;
                yBuffer[position] = y;
            }

            private void AddBreak(bool forward)
            {
                // A forward break falls just after the last forward point. A backward break falls
                // at the current backward end.
                var position = forward ? 1 + ForwardIndex : BackwardIndex;
                // The list stays sorted. The complement of the BinarySearch result gives the
                // insertion point when the position is absent.
                var index = ~_lineBreaks.BinarySearch(position);
                _lineBreaks.Insert(index, position);
            }

            public void BeginCurrentValue(DigitalSummary lastSummary, double position, DigitalSummary summary)
            {
                if (summary == DigitalSummary.MixedGroup)
                {
                    switch (lastSummary)
                    {
                        case DigitalSummary.Low:
                        case DigitalSummary.High:
                        {
                            // Single transition, fill forward or backward track.
                            if (_forwardSummary == DigitalSummary.None)
                            {
                                // On the first transition into a mixed group, the track that had
                                // no data takes the opposite level so the two tracks diverge into
                                // the group's crossing shape.
                                var opposedSummary = Reverse(lastSummary);
                                AddForwardPoint(position, this[opposedSummary]);
                                _forwardSummary = opposedSummary;
                                _backwardSummary = lastSummary;
                            }
                            else
                            {
                                var opposedSummary = Reverse(lastSummary);
                                AddBackwardPoint(position, this[opposedSummary]);
                                _backwardSummary = opposedSummary;
                                _forwardSummary = lastSummary;
                            }
                            break;
                        }
                        default:
                        {
                            // Consecutive mixed columns swap tracks so that each track alternates
                            // high and low, drawing crossing edges.
                            if (lastSummary == DigitalSummary.MixedGroup)
                            {
                                // Multiple adjacent transitions. No track is preferential, just swap them.
                                Pair.Swap(ref _forwardSummary, ref _backwardSummary);
                            }
                            else
                            {
                                // No data on either track (e.g. starting sample)
                                _forwardSummary = DigitalSummary.High;
                                _backwardSummary = DigitalSummary.Low;
                            }
                            AddForwardPoint(position, this[_forwardSummary]);
                            AddBackwardPoint(position, this[_backwardSummary]);
                            break;
                        }
                    }
                    return;
                }

                if (IsSpecialSignalValue(summary))
                {
                    if (summary == DigitalSummary.CompareUnknownSignal)
                    {
                        // Starting slash mode for compare unknown, use a forward track only.
                        if (!IsSpecialSignalValue(lastSummary))
                        {
                            AddBreak(true);
                        }
                        AddForwardPoint(position, this[DigitalSummary.Low], CompareUnknownSetIndex);
                        _forwardSummary = DigitalSummary.None;
                        return;
                    }

                    // Consecutive force-off samples merge into one dashed segment, so only the
                    // first writes a start point.
                    if (lastSummary != DigitalSummary.ForceOffSignal)
                    {
                        var offBoundary = this[DigitalSummary.Off];
                        if (!IsSpecialSignalValue(lastSummary))
                        {
                            // The main track is drawn down to the off level, then broken, so the
                            // solid line meets the dashed segment without continuing through it.
                            AddForwardPoint(position, offBoundary);
                            AddBreak(true);
                        }
                        AddForwardPoint(position, offBoundary, ForceOffSetIndex);
                        _forwardSummary = DigitalSummary.Off;
                        return;
                    }
                }
                else
                {
                    if (_backwardSummary != DigitalSummary.None)
                    {
                        // Use alternating tracks, push onto the backward track.
                        AddBackwardPoint(position, this[summary]);
                        _backwardSummary = summary;
                        return;
                    }

                    // Otherwise push the value onto the forward track as a high-low or low-high transition
                    AddForwardPoint(position, this[summary]);
                    _forwardSummary = summary;
                    return;
                }
            }

            public void EndPreviousValue(double lastPosition, DigitalSummary lastSummary, double position, DigitalSummary summary)
            {
                if (summary == DigitalSummary.MixedGroup)
                {
                    if (lastSummary == DigitalSummary.MixedGroup)
                    {
                        // Multiple adjacent transitions, use a pair to address both waveforms.
                        AddForwardPoint(lastPosition, this[_forwardSummary]);
                        AddBackwardPoint(lastPosition, this[_backwardSummary]);
                    }
                    else
                    {
                        var isFirst = _forwardSummary == DigitalSummary.None;
                        AddBreak(isFirst);

                        var lastValue = this[lastSummary];
                        AddForwardPoint(lastPosition, lastValue);
                        AddBackwardPoint(lastPosition, lastValue);
                    }
                    return;
                }

                // Starting transition from mixed group, fill forward or backward track and continue.
                if (lastSummary == DigitalSummary.MixedGroup)
                {
                    if (_forwardSummary != summary)
                    {
                        // Extending forward transition, ending on a different value.
                        AddForwardPoint(lastPosition, this[_forwardSummary]);
                        // When leaving a group toward force-off, the forward track is left open
                        // for the off handling to continue.
                        if (summary != DigitalSummary.Off)
                        {
                            AddForwardPoint(position, this[summary]);
                            _forwardSummary = DigitalSummary.None;
                        }
                    }
                    if (_backwardSummary != summary)
                    {
                        // Extending backward transition, ending on a different value.
                        AddBackwardPoint(lastPosition, this[_backwardSummary]);
                        AddBackwardPoint(position, this[summary]);
                        _backwardSummary = DigitalSummary.None;
                    }

                    return;
                }

                if (IsSpecialSignalValue(lastSummary))
                {
                    if (lastSummary == DigitalSummary.CompareUnknownSignal)
                    {
                        EndCompareUnknownSlashBlock(position);
                    }
                    else if (summary != DigitalSummary.ForceOffSignal)
                    {
                        var offBoundary = this[DigitalSummary.Off];
                        AddForwardPoint(lastPosition, offBoundary, ForceOffSetIndex);
                        // When force-off is followed directly by compare-unknown, the main track
                        // stays broken.
                        if (summary != DigitalSummary.CompareUnknownSignal)
                        {
                            // Slash mode is ending and feeding back into the main track.
                            AddForwardPoint(lastPosition, offBoundary);
                        }
                    }
                    _forwardSummary = summary;
                    return;
                }

                if (_backwardSummary != DigitalSummary.None)
                {
                    // Use alternating tracks, push onto the backward track.
                    AddBackwardPoint(lastPosition, this[lastSummary]);
                    _backwardSummary = summary;
                    return;
                }

                // Otherwise push the value onto the forward track as a high-low or low-high transition
                AddForwardPoint(lastPosition, this[lastSummary]);
                _forwardSummary = summary;
            }

            public void EndLastValue(double lastPosition, DigitalSummary lastSummary)
            {
                if (IsSpecialSignalValue(lastSummary))
                {
                    if (lastSummary == DigitalSummary.CompareUnknownSignal)
                    {
                        EndCompareUnknownSlashBlock(lastPosition);
                    }
                    else
                    {
                        AddForwardPoint(lastPosition, this[DigitalSummary.Off], ForceOffSetIndex);
                    }
                    return;
                }

                if (_forwardSummary != DigitalSummary.None)
                {
                    // Term is needed to close open-ended signals on the forward track.
                    AddForwardPoint(lastPosition, this[_forwardSummary]);
                }

                if (_backwardSummary != DigitalSummary.None)
                {
                    AddBackwardPoint(lastPosition, this[_backwardSummary]);
                }

                if (lastSummary == DigitalSummary.MixedGroup)
                {
                    // Closes the group shape by joining the tracks. The choice depends on whether
                    // the backward track has moved below slot 1.
                    if (BackwardIndex > 1)
                    {
                        AddBackwardPoint(lastPosition, this[_forwardSummary]);
                    }
                    else
                    {
                        AddForwardPoint(lastPosition, this[_backwardSummary]);
                    }
                }
            }

            private void EndCompareUnknownSlashBlock(double position)
            {
                var low = this[DigitalSummary.Low];
                var high = this[DigitalSummary.High];

                // Each slash covers one column's interval split evenly. This is negative when the
                // interval was negated for decreasing positions, so the slashes follow the buffer
                // direction.
                var slashDuration = _relativeInterval / _slashCount;
                // The start of the slash block is the last x value written to the compare-unknown
                // set, which is the point added in BeginCurrentValue.
                var slashingPosition = _buffers[2 * CompareUnknownSetIndex][_indices[CompareUnknownSetIndex]];

                var slashCount = (int)Math.Round((position - slashingPosition) / _relativeInterval);

                var length = _slashCount * slashCount;
                for (int i = 0; i < length; i++)
                {
                    // The first slash starts at the point written when the compare-unknown block
                    // began, so only later slashes add their own low starting point. This gives a
                    // sawtooth of low-to-high diagonals.
                    if (i > 0)
                    {
                        AddForwardPoint(slashingPosition, low, CompareUnknownSetIndex);
                    }
                    slashingPosition += slashDuration;
                    AddForwardPoint(slashingPosition, high, CompareUnknownSetIndex);
                }
            }

            private readonly double[] _summaryValues;

            private readonly LazyLocalMap<int, WritableBuffer<double>> _buffers;

            private WritableBuffer<double>.ArrayDataStoreIndexer _xBuffer;

            private WritableBuffer<double>.ArrayDataStoreIndexer _yBuffer;

            private readonly List<int> _lineBreaks;

            private readonly double _relativeInterval;

            private readonly int _size;

            private readonly int _slashCount;

            private readonly int[] _indices;

            private readonly int[] _startIndices;

            private DigitalSummary _forwardSummary;

            private DigitalSummary _backwardSummary;

            private const bool Forward = true;

            // For state 1, use a secondary buffer just for the diagonal line segments.
            private const int CompareUnknownSetIndex = 1; // index * 2 = 2, use Xbuffer2, Ybuffer2

            const int ForceOffSetIndex = 2; // index * 2 = 4, use Xbuffer3, Ybuffer3

            const double MaximumSlashWidth = 20;
        }

        internal sealed class CachedDigitalData : IDisposable
        {
            /// <summary>
            /// Render return for a value which is entirely off screen.
            /// </summary>
            public static readonly CachedDigitalData Empty = new CachedDigitalData(RelativeDataCollection.Empty, Default<SingleSampleBounds>.EmptyList);

            public BufferCollection<double> RelativeValues { get; }

            public ICollection<SingleSampleBounds> SampleBounds { get; }

            public CachedDigitalData(BufferCollection<double> relativeValues, ICollection<SingleSampleBounds> sampleBounds)
            {
                RelativeValues = relativeValues;
                SampleBounds = sampleBounds;
            }

            public void Dispose()
            {
                // Disposes the line buffers. The Empty instance shares the common empty
                // collection.
                BufferLifetimeOperations.BuffersAndTraits.DisposeAllBuffers(RelativeValues);
            }
        }

        internal struct SingleSampleBounds
        {
            public int SampleStartIndex { get; }

            public Point RelativePosition { get; }

            public Size RelativeBounds { get; }

            public SingleSampleBounds(int sampleStartIndex, Point relativePosition, Size relativeBounds)
            {
                SampleStartIndex = sampleStartIndex;
                RelativePosition = relativePosition;
                RelativeBounds = relativeBounds;
            }
        }

        public override SupportedRenderModes SupportedRenderModes => SupportedRenderModes.All;
        #endregion
    }
}
