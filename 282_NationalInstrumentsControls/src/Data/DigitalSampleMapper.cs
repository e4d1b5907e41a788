/*
 * Converts digital samples into relative vertical positions on a digital axis and back, and pans,
 * zooms, restores and auto-fits that axis. Mapping goes through a DigitalSampleMapperCalculator
 * that is built lazily from cached per-plot screen infos, where each plot is stacked below the
 * bottom of the one before it; Invalidate throws that cache away. Transform, Restore and
 * AdjustRange put a RestoreState in scope, so any Invalidate call made during them is collected
 * and raised afterwards as a single DataMapperChanged event. For cloning, the axis state is
 * captured in a DigitalCloneState and replayed on a ClonedDigitalAxisParent, and
 * DigitalSampleMapperClone copies state only into targets whose state still matches the last
 * synchronized one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Data.Internal;

namespace NationalInstruments.Controls.Data
{
    /// <summary>Defines a mapper between <see cref="DigitalSample" /> and <see cref="IDigitalAxis" /> coordinates.</summary>
    public class DigitalSampleMapper : IDataMapper<DigitalSample>, ICloneableDataMapper
    {
        #region Constants
        
        /// <summary>
        /// Sentinel state, Byte.MaxValue cast to DigitalState, used in inverse mapping to fill the
        /// state lists of hit samples.
        /// </summary>
        internal const DigitalState InvalidDigitalState = (DigitalState)Byte.MaxValue; 
        
        #endregion

        #region Instance Data

        /// <summary>
        /// While Transform, Restore or AdjustRange runs, this holds the state from before the
        /// change. Invalidate then only sets its DataMapperChanged flag instead of raising the
        /// event right away.
        /// </summary>
        private readonly ScopedVariable<RestoreState> _restoreState = new ScopedVariable<RestoreState>("Digital Sample Mapper Restore State", null);
        /// <summary>
        /// Source name that overrides the local source of any DataMapperChanged event raised inside
        /// the scope that sets it.
        /// </summary>
        private readonly ScopedVariable<string> _sourceOperation = new ScopedVariable<string>("Digital Sample Mapper Source Operation", null);

        /// <summary>
        /// Decorates the ToString result; by default it returns the name unchanged.
        /// </summary>
        internal Func<string,string> ApplyTestInfo { get; set; } = s => s;

        private readonly IDigitalAxis _parentInternal;
        /// <summary>
        /// Cached calculator, built on first use by GetCalculator and cleared by every Invalidate
        /// call.
        /// </summary>
        private DigitalSampleMapperCalculator _calculator;
        /// <summary>
        /// Screen layout per plot, indexed by plot index. Each entry is built from the ScreenBottom
        /// of the entry before it, so only a suffix of the list can be dropped and the rest reused.
        /// </summary>
        private readonly List<DigitalPlotScreenInfo> _plotInfos = new List<DigitalPlotScreenInfo>();
        /// <summary>
        /// Screen sizes fetched from the parent on demand; they are reset only by a full
        /// Invalidate(null).
        /// </summary>
        private DigitalAxisScreenSizes? _sizes;

        #endregion

        #region Constructor

        internal DigitalSampleMapper(IDigitalAxis parentInternal)
        {
            // The mapper cannot work without an axis, so a null parent is rejected when the mapper
            // is built.
            DalneLix.NotNull(DalneLix.GuardParam(parentInternal, nameof(parentInternal)));
            _parentInternal = parentInternal;
        }

        #endregion
        
        #region Properties

        /// <summary>Gets the <see cref="DigitalAxis" />.</summary>
        /// <value>The parent.</value>
        public DigitalAxis Parent
        {
            // Null when the parent is only an IDigitalAxis, such as the ClonedDigitalAxisParent
            // used by clones.
            get { return ParentInternal as DigitalAxis; }
        }
        
        internal IDigitalAxis ParentInternal
        {
            get
            {
                return _parentInternal;
            }
        }

        /// <summary>Gets the <see cref="Type" /> of data value that is supported by this data mapper.</summary>
        public Type DataType
        {
            get { return typeof(DigitalSample); }
        }

        /// <summary>Gets the descriptor that describes the data type.</summary>
        public IDataTypeDescriptor<DigitalSample> Descriptor
        {
            get { return DataTypeDescriptors.GetDescriptorInstance<DigitalSample>(); }
        }

        /// <summary>
        /// Setting this writes straight through to the axis, so the axis and every mapper that
        /// reads it see the change.
        /// </summary>
        internal double ScreenOffset { get { return ParentInternal.ScreenOffset; } set { ParentInternal.ScreenOffset = value; } }

        internal double ScaleFactor { get { return ParentInternal.ScaleFactor; } set { ParentInternal.ScaleFactor = value; } }

        /// <summary>
        /// Transform adds offsets divided by ScaleFactor, so multiplying by ScaleFactor gives the
        /// offset in plot-area screen units. Every mapping call passes this scaled value.
        /// </summary>
        private double ScaledScreenOffset { get { return ScreenOffset * ScaleFactor; } }

        private DigitalAxisScaleModes ScaleMode { get { return ParentInternal.ScaleMode; } }

        private double PlotAreaHeight { get { return ParentInternal.PlotAreaHeight; } }

        /// <summary>
        /// Clamps a negative plot area height to zero. A zero height makes TryGetCalculator return
        /// null, which turns off all mapping.
        /// </summary>
        private double SafePlotAreaHeight { get { return Math.Max(0, PlotAreaHeight); } }

        private DigitalAxisScreenSizes Sizes
        {
            get
            {
                // Caches the sizes only once; later changes on the axis are seen only after
                // Invalidate(null) clears the cache.
                if (!_sizes.HasValue)
                {
                    _sizes = ParentInternal.GetScreenSizes();
                }
                return _sizes.Value;
            }
        }
        #endregion

        #region Methods

        /// <inheritdoc />
        public override string ToString()
        {
            var name = "DigitalSampleMapper";
            return ApplyTestInfo(name);
        }

        /// <summary>Gets a <see cref="DigitalSample"/> representing a digital group for the specified plot.</summary>
        /// <param name="plotIndex">Index of the plot.</param>
        public static DigitalSample GetGroupSample(int plotIndex)
        {
            // Builds a group-level sample: it has only a parent index and no state index, so the
            // calculator maps it with the group (negative state index) branch.
            return new DigitalSample(DigitalGroupStatesPlaceholder.Instance, plotIndex);
        }

        /// <summary>Gets an object that can be used to map a large number of digital samples.</summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Requires calculation.")]
        public IDigitalSampleMapperCalculator GetMapperCalculator()
        {
            // The wrapper stores the plot area height and scaled offset as they are now, so later
            // pans or zooms do not affect it. With a zero height the calculator is null and the
            // wrapper returns NaN or false.
            var calculator = TryGetCalculator(out var plotAreaHeight);
            return new DigitalSampleMapperCalculatorWrapper(plotAreaHeight, ScaledScreenOffset, calculator);
        }

        internal double GetRelativeSignalHeight()
        {
            var sizes = Sizes;
            var plotAreaHeight = PlotAreaHeight;
            // Height of one signal row including its padding, given as a fraction of the plot
            // area. For example, a signal height of 20 and padding of 4 in a 240-high area give
            // 0.1. A non-positive area height gives 1.
            var signalFullHeight = sizes.SignalHeight + sizes.SignalPadding;

            return !(plotAreaHeight <= 0) ? signalFullHeight / plotAreaHeight : 1;
        }

        /// <summary>Gets the range of relative data values that are currently visible on the plot.</summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Requires calculation.")]
        public Range<double> GetRelativeDataRange()
        {
            var calculator = TryGetCalculator(out var plotAreaHeight);
            // Returns an empty range when the plot area has no height.
            return calculator?.GetRelativeDataRange(plotAreaHeight, ScaledScreenOffset) ?? new Range<double>();
        }

        internal void Invalidate(int? plotIndex, string source)
        {
            // Every invalidation drops the calculator, because it holds a copy of the plot infos
            // taken when it was built.
            _calculator = null;

            // When plotIndex is null, index is 0 but is unused, because the null branch clears
            // everything.
            var index = plotIndex.GetValueOrDefault();
            if (plotIndex == null)
            {
                // Complete clear. This will prevent reuse of the cached mapping infos, when scale factor changes.
                _plotInfos.Clear();
                _sizes = null;
            }
            else if (index < _plotInfos.Count)
            {
                // Plots from index onward are stacked on the changed plot, so they are all
                // removed. For example, plotIndex 2 with 5 cached infos removes 2 through 4 and
                // keeps 0 and 1, which GetCalculator then extends again. An index at or past the
                // count keeps the whole list.
                _plotInfos.RemoveRange(index, _plotInfos.Count - index);
            }

            // Inside a Transform, Restore or AdjustRange scope, only the change is recorded, so
            // that the scope raises one event at its end instead of one per property change.
            var restoreState = _restoreState.Value;
            if (restoreState != null)
            {
                restoreState.DataMapperChanged = true;
            }
            else
            {
                OnDataMapperChanged(source);
            }
        }
        
        [SuppressMessage("Microsoft.Design", "SA1503:Braces must not be omitted", Justification = "Moving to roslyn")]
        public void Transform(double panFactor, double zoomFactor)
        {
            // Both factors must not be special values, and the zoom factor must also be positive,
            // because ScaleFactor is divided by it.
            DalneLix.NotSpecialValue(DalneLix.GuardParam(panFactor, "panFactor"));
            DalneLix.GuardParam(zoomFactor, "zoomFactor")
                        .NotSpecialValue()
                        .GreaterThanZero();

            // Panning is always allowed. Zoom is ignored unless the scale mode allows interactive
            // change.
            if (!ScaleMode.HasFlag(DigitalAxisScaleModes.InteractiveChange))
            {
                zoomFactor = 1d;
            }

            var safePlotAreaHeight = SafePlotAreaHeight;

            // Any event raised inside these scopes reports the transform source. The RestoreState
            // captures the old offset and scale so event handlers can undo the change.
            using (_sourceOperation.SetValue(DataMapperChangedEventArgs.TransformSource))
            {
                using (_restoreState.SetValue(new RestoreState(ScreenOffset, ScaleFactor)))
                {
                    // Calculates the mouse coordinates in the screen coordinate system.
                    // Pan factor: The screen position of mouse/pan point in relation to the panning radius.(-0.5...+0.5)
                    double panZoomFactor = panFactor + zoomFactor;

                    // The relative screen offset, which must be added to the total_screen_offset to keep the mouse/center
                    // point stationary in one coordinate.
                    double offsetFactor = 1 - panZoomFactor;

                    // The offset moves by the pan/zoom share of the plot height in unscaled units,
                    // using ScaleFactor before the zoom. For example, panFactor 0.2 and zoomFactor
                    // 0.5 give offsetFactor 0.3; with height 400 and ScaleFactor 2, ScreenOffset
                    // grows by 60, and ScaleFactor then becomes 4.
                    ScreenOffset += offsetFactor * safePlotAreaHeight / ScaleFactor;
                    ScaleFactor /= zoomFactor;
                    // Raises DataMapperChanged only if an Invalidate call during this scope set
                    // the flag.
                    RaisedDataMapperChangedForRestoreState(_restoreState.Value);
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "SA1503:Braces must not be omitted", Justification = "Moving to roslyn")]
        public void Restore(object restoreState)
        {
            // Throws unless the argument is a RestoreState produced by this class, for example one
            // taken from earlier event arguments.
            var typedRestoreState = DalneLix.NotNull(DalneLix.GuardParam(restoreState, "restoreState")).Is<RestoreState>();

            using (_sourceOperation.SetValue(DataMapperChangedEventArgs.RestoreSource))
            {
                // A fresh RestoreState holding the values from before the restore is put in scope,
                // so the restore can itself be undone.
                using (_restoreState.SetValue(new RestoreState(ScreenOffset, ScaleFactor)))
                {
                    ScreenOffset = typedRestoreState.Value.ScreenOffset;
                    ScaleFactor = typedRestoreState.Value.ScaleFactor;
                    RaisedDataMapperChangedForRestoreState(_restoreState.Value);
                }
            }
        }

        public bool Contains(DigitalSample value)
        {
            // Maps through the current calculator, so a sample that cannot be mapped gives NaN
            // before the range check.
            var relativeValue = Map(value);
            var visibleRelativeRange = MathUtility.VisibleRelativeRange;
            return visibleRelativeRange.Contains(relativeValue);
        }

        public bool Overlaps(int plotIndex)
        {
            var calculator = TryGetCalculator(out var plotAreaHeight);
            // False when the plot area has no height or the plot index is out of range.
            return calculator?.Overlaps(plotAreaHeight, ScaledScreenOffset, plotIndex) ?? false;
        }

        public bool Overlaps(BufferCollection<DigitalSample> data)
        {
            DalneLix.NotNull(DalneLix.GuardParam(data, nameof(data)));

            var calculator = TryGetCalculator(out var plotAreaHeight);
            if (calculator == null)
            {
                return false;
            }

            var overlaps = false;
            // Stops at the first buffer that overlaps.
            for (var i=0; !overlaps && i<data.Count; ++i)
            {
                var buffer = data[i];

                // A buffer with an Index trait belongs to one plot. Otherwise each sample names
                // its own plot through ParentIndex, and every distinct one is checked.
                var bufferPlotIndex = MathUtility.GetIntegerTrait(buffer.Traits, "Index");

                if (bufferPlotIndex == null)
                {
                    overlaps = buffer.Select(s => s.ParentIndex)
                                     .Distinct()
                                     .Any(parentIndex => calculator.Overlaps(plotAreaHeight, ScaledScreenOffset, parentIndex));
                }
                else
                {
                    overlaps = calculator.Overlaps(plotAreaHeight, ScaledScreenOffset, bufferPlotIndex.Value);
                }
            }

            return overlaps;
        }

        public void AdjustRange(BufferCollection<DigitalSample> data, double minimumMargin, double maximumMargin)
        {
            var dataGuard = DalneLix.NotNull(DalneLix.GuardParam(data, nameof(data)));

            var parent = ParentInternal;
            // Auto-fit needs the plot signal counts that only a graph owner provides, so the
            // mapper refuses to run without one.
            DalneLix.GuardValue(this, "this")
                        .Satisfies(parent.HasGraphParent, "DigitalSampleMapper cannot be used outside of an IDigitalGraph");

            var hasInteractiveTrait = false;
            // The NaN values mean this RestoreState records nothing to go back to; it only
            // collects whether Invalidate ran while the signal counts and scale were updated.
            var restoreState = new RestoreState(double.NaN, double.NaN);

            using (_restoreState.SetValue(restoreState))
            {
                for (var i = 0; i < data.Count; ++i)
                {
                    var buffer = data[i];

                    // Once one buffer has the interactive trait, the later buffers are not checked
                    // for it.
                    if (!hasInteractiveTrait)
                    {
                        hasInteractiveTrait = MathUtility.HasBooleanTrait(buffer.Traits, BufferExtensions.InteractiveDataTrait.Name);
                    }

                    var plotIndexTrait = buffer.Traits.GetNamedTrait(TraitScope.BufferScope, "Index");
                    // Each buffer must carry an integer Index trait naming its plot; the message
                    // says whether the trait is missing or has the wrong type.
                    dataGuard.Satisfies(plotIndexTrait != null && plotIndexTrait.Value is int,
                                        "Buffer {0} in data collection did not have {1} '{2}' trait.", i, plotIndexTrait == null ? "required" : "valid", "Index");

                    var plotIndex = plotIndexTrait.Value.AssertType<int>();
                    var signalCount = buffer.GetSignalCount(i);

                    // Pushes each buffer's signal count to its plot before the range is computed,
                    // so the calculator built below sees the new layout.
                    parent.SetDigitalPlotSignalCount(plotIndex, signalCount);
                }

                var scaleMode = ScaleMode;
                // Rescales when data changes are allowed, or when the data is interactive and
                // interactive changes are allowed.
                if (scaleMode.HasFlag(DigitalAxisScaleModes.DataChange) ||
                    (hasInteractiveTrait && scaleMode.HasFlag(DigitalAxisScaleModes.InteractiveChange)))
                {
                    var calculator = TryGetCalculator(out var plotAreaHeight);
                    if (calculator != null)
                    {
                        // Offset 0 measures the full stacked content. For example, content
                        // spanning screen 0 to 300 in a 400-high area gives the range 0.25 to 1, a
                        // length of 0.75. Adding first-group padding of 20/400 = 0.05 gives 0.8,
                        // so ScaleFactor is multiplied by 1.25.
                        var rawRange = calculator.GetRelativeDataRange(plotAreaHeight, 0d);
                        var rawRangeLength = rawRange.Maximum - rawRange.Minimum;
                        var relativeFirstGroupPadding = Sizes.FirstGroupPadding / plotAreaHeight;
                        var paddedRange = rawRangeLength + relativeFirstGroupPadding;
                        var scaleFactor = 1 / paddedRange;

                        // Scrolls back to the top before scaling so that all plots fit.
                        ScreenOffset = 0d;
                        // A degenerate range would give a non-finite factor; in that case the
                        // scale is left unchanged.
                        if (!scaleFactor.IsSpecialValue())
                        {
                            ScaleFactor *= scaleFactor;
                        }
                    }
                }
            }

            // Interactive data reports the interactive trait name as its source, so listeners can
            // tell it from a plain range adjustment.
            var localSource = hasInteractiveTrait 
                                ? BufferExtensions.InteractiveDataTrait.Name 
                                : DataMapperChangedEventArgs.AdjustRangeSource;

            RaisedDataMapperChangedForRestoreState(restoreState, localSource);
        }

        public Buffer<double> Map(Buffer<DigitalSample> values)
        {
            DalneLix.NotNull(DalneLix.GuardParam(values, nameof(values)));

            if (values.Size == 0)
            {
                // Empty input gives an empty buffer without needing a calculator.
                return BufferPool.Default.GetBuffer<double>(Default<double>.EmptyArray, RelativeValueUnit.Instance);
            }

            var calculator = TryGetCalculator(out var plotAreaHeight);
            if (calculator == null)
            {
                // With a zero plot area height, the result is an invalid buffer of the same length
                // rather than an empty one.
                return BufferExtensions.GetInvalidBuffer<double>(values.Size, RelativeValueUnit.Instance);    
            }

            // A buffer-level Index trait overrides each sample's own ParentIndex.
            var plotIndex = MathUtility.GetIntegerTrait(values.Traits, "Index");
            TryTransform<DigitalSample, double> tryMap = calculator.TryMap(plotAreaHeight, ScaledScreenOffset, plotIndex);
            // Samples that fail to map become NaN and keep the input's traits.
            return values.Transform(tryMap, double.NaN, RelativeValueUnit.Instance, values.Traits);
        }

        public double Map(DigitalSample value)
        {
            var calculator = TryGetCalculator(out var plotAreaHeight);
            if (calculator == null)
            {
                return double.NaN;
            }

            return calculator.Map(value, plotAreaHeight, ScaledScreenOffset);
        }

        public Buffer<DigitalSample> InverseMap(Buffer<double> relativeValues, Unit unit)
        {
            DalneLix.NotNull(DalneLix.GuardParam(relativeValues, nameof(relativeValues)));

            if (relativeValues.Size == 0)
            {
                // Empty input is returned as an empty buffer with the requested unit.
                return BufferPool.Default.GetBuffer<DigitalSample>(Default<DigitalSample>.EmptyArray, unit);
            }

            var calculator = TryGetCalculator(out var plotAreaHeight);
            if (calculator == null)
            {
                return BufferExtensions.GetInvalidBuffer<DigitalSample>(relativeValues.Size, unit);
            }

            TryTransform<double, DigitalSample> tryInverseMap = calculator.TryInverseMap(plotAreaHeight, ScaledScreenOffset);
            // Values that cannot be inverted become default DigitalSample entries.
            return relativeValues.Transform(tryInverseMap, default(DigitalSample), unit, relativeValues.Traits);
        }

        public bool TryInverseMap(double relativeValue, out DigitalSample value)
        {
            var calculator = TryGetCalculator(out var plotAreaHeight);
            // NaN has no screen position, so it fails before the calculator is used.
            if (double.IsNaN(relativeValue) || (calculator == null))
            {
                value = default(DigitalSample);
                return false;
            }

            return calculator.TryInverseMap(relativeValue, out value, plotAreaHeight, ScaledScreenOffset);
        }

        /// <summary>
        /// Immutable snapshot of the plot layout. It maps samples to relative values using the area
        /// height and offset passed on each call, with 1 at the top of the plot area and 0 at the
        /// bottom.
        /// </summary>
        private sealed class DigitalSampleMapperCalculator
        {
            private readonly DigitalAxisScreenSizes _sizes;
            private readonly DigitalPlotScreenInfo[] _plotInfos;
            private readonly double _screenBottom;
            private readonly double _screenTop;

            /// <summary>
            /// The first element seeds the overall top and bottom; an empty list uses a default
            /// info instead. GetCalculator is only reached with a non-zero plot area height, but the plot
            /// list can still be empty. The constructor then takes the union of all plot screen
            /// spans.
            /// </summary>
            public DigitalSampleMapperCalculator(DigitalAxisScreenSizes sizes, DigitalPlotScreenInfo[] plotInfos)
            {
                _sizes = sizes;
                _plotInfos = plotInfos;

                // FirstOrDefault on an empty array gives a default info, so both bounds then come
                // from that default.
                _screenTop = _plotInfos.FirstOrDefault().ScreenTop;
                _screenBottom = _plotInfos.FirstOrDefault().ScreenBottom;
                for (var i = 1; i < _plotInfos.Length; i++)
                {
                    var info = _plotInfos[i];
                    MathUtility.UseIfSmaller(info.ScreenTop, ref _screenTop);
                    MathUtility.UseIfLarger(info.ScreenBottom, ref _screenBottom);
                }
            }

            public Range<double> GetRelativeDataRange(double plotAreaHeight, double screenOffset)
            {
                double relativeTop = _screenTop / plotAreaHeight;
                double relativeBottom = _screenBottom / plotAreaHeight;

                // The center is 1 plus the offset as a fraction of the height, rounded to 5 places
                // so tiny floating errors do not widen the range. The content bounds are then
                // measured down from this center.
                double relativeCenter = 1.0 + Math.Round((screenOffset / plotAreaHeight), 5);
                double relativeVisibleHalfHeight = relativeCenter - relativeTop;

                return new Range<double>(relativeCenter - relativeBottom, relativeVisibleHalfHeight);
            }

            public bool Overlaps(double plotAreaHeight, double screenOffset, int plotIndex)
            {
                // Unknown plot indexes do not overlap, so callers can pass any index.
                if (plotIndex < 0 || plotIndex >= _plotInfos.Length)
                {
                    return false;
                }

                var info = _plotInfos[plotIndex];

                var screenTop = info.ScreenTop - screenOffset;
                var screenBottom = info.ScreenBottom - screenOffset;

                // The plot must be visible and its shifted span must meet the range 0 to
                // plotAreaHeight, including touching edges.
                return info.IsVisible && screenBottom >= 0 && screenTop <= plotAreaHeight;
            }
            
            public TryTransform<DigitalSample, double> TryMap(double plotAreaHeight, double screenOffset, int? plotIndex)
            {
                return (DigitalSample value, out double relativeValue) =>
                    {
                        // A null plot index means each sample's own ParentIndex picks the plot.
                        relativeValue = Map(value, plotAreaHeight, screenOffset, plotIndex ?? value.ParentIndex);
                        return !double.IsNaN(relativeValue);
                    };
            }

            public double Map(DigitalSample value, double plotAreaHeight, double screenOffset)
            {
                return Map(value, plotAreaHeight, screenOffset, value.ParentIndex, value.StateIndex);
            }

            public double Map(DigitalSample value, double plotAreaHeight, double screenOffset, int plotIndex)
            {
                return Map(value, plotAreaHeight, screenOffset, plotIndex, value.StateIndex);
            }

            public double Map(DigitalSample value, double plotAreaHeight, double screenOffset, int plotIndex, int stateIndex)
            {
                if (plotIndex < 0 || plotIndex >= _plotInfos.Length)
                {
                    return double.NaN;
                }

                var info = _plotInfos[plotIndex];

                // Every position starts at the plot's group top; the branches below add offsets
                // within the plot.
                var screenPosition = info.GroupTop;
                if (!info.IsSampleVisible(value, stateIndex))
                {
                    screenPosition = double.NaN;
                }
                else if (stateIndex < 0)
                {
                    var summary = value.Summarize();
                    screenPosition += _sizes.GroupHeight * summary.GetInvertedSummaryRelativeHeight();
                }
                else
                {
                    // Subtracting the collapsed signals counted in the scope from 0 to stateIndex
                    // moves the row up past hidden rows. For example, with GroupTop 100,
                    // SignalOffset 30, padded height 24, stateIndex 3, one collapsed signal,
                    // SignalHeight 20 and an inverted height of 0, the position is 100 + 30 + 48 =
                    // 178; with height 400 and offset 0 that maps to 0.555.
                    var rank = info.CollapsedSignals.InScope(Create.TraitScope(0, stateIndex)).ValueCount;
                    var summary = value.Summarize(stateIndex);
                    screenPosition += info.SignalOffset +
                                      _sizes.SignalPaddedHeight * (stateIndex - rank) +
                                      _sizes.SignalHeight * summary.GetInvertedSummaryRelativeHeight();
                }

                // The mapping to absolute coordinates is done in two steps.
                //
                // 1) First calculate the position at the origin of the data area (at the top of the 
                // DigitalAxis);
                screenPosition -= screenOffset;

                // 2) Invert the scale factor, because the screen coordinates are smaller numerically the higher on 
                // the screen you are and the sample values have the opposite direction.
                return 1 - screenPosition / plotAreaHeight;
            }

            public TryTransform<double, DigitalSample> TryInverseMap(double plotAreaHeight, double screenOffset)
            {
                return (double relativeValue, out DigitalSample value) =>
                    {
                        return TryInverseMap(relativeValue, out value, plotAreaHeight, screenOffset);
                    };
            }

            public bool TryInverseMap(double relativeValue, out DigitalSample value, double plotAreaHeight, double screenOffset)
            {
                // Revert from sample values direction to screen coordinates direction
                relativeValue = 1 - relativeValue;

                // Rounds to 13 places so that a round trip through Map lands exactly on boundaries
                // such as ScreenTop and ScreenBottom.
                var screenPosition = Math.Round((relativeValue * plotAreaHeight) + screenOffset, 13);

                DigitalPlotScreenInfo info = default(DigitalPlotScreenInfo);
                var plotIndex = _plotInfos.Length - 1;
                // Searches from the last plot backward, so at a shared boundary the later plot
                // wins. Hidden plots are skipped.
                for (; plotIndex >= 0; plotIndex--)
                {
                    info = _plotInfos[plotIndex];
                    if (info.IsVisible && screenPosition >= info.ScreenTop && screenPosition <= info.ScreenBottom)
                    {
                        break;
                    }
                }

                // A position that misses every visible plot cannot be inverted.
                if (plotIndex < 0)
                {
                    value = default(DigitalSample);
                    return false;
                }

                var signalsTop = info.GroupTop + info.SignalOffset;
                // Positions above signalsTop fall in the group row and give a group sample;
                // positions from signalsTop down give a signal sample.
                if (screenPosition >= signalsTop)
                {
                    // For example, position 178 with signalsTop 130, padding 4 and padded height
                    // 24 gives signalPosition 52, signalIndex (52 - 2) / 24 = 2, signalStart 48
                    // and positionInSignal 0. That makes relativeHeight 1, which reads as ForceUp.
                    var signalPosition = screenPosition - signalsTop + _sizes.SignalPadding;
                    var signalIndex = (int)((signalPosition - _sizes.SignalPadding / 2) / _sizes.SignalPaddedHeight);
                    var signalStart = signalIndex * _sizes.SignalPaddedHeight;
                    var positionInSignal = signalPosition - signalStart - _sizes.SignalPadding;
                    var relativeHeight = 1 - positionInSignal / _sizes.SignalHeight;
                    // The top quarter of a row reads as up, the bottom quarter as down, and the
                    // middle as off.
                    var state = relativeHeight >= 0.75 ? DigitalState.ForceUp
                                    : relativeHeight <= 0.25
                                        ? DigitalState.ForceDown
                                        : DigitalState.ForceOff;
                    // InvalidDigitalState is the filler for the list, sized to the plot's signal
                    // count. The state is passed together with signalIndex.
                    var states = Create.FixedList(InvalidDigitalState, info.SignalCount, signalIndex, state);
                    value = new DigitalSample(states, plotIndex, signalIndex);
                }
                else
                {
                    // A hit on the group row gives no single signal, so no real state is passed.
                    var states = Create.FixedList(InvalidDigitalState, info.SignalCount);
                    value = new DigitalSample(states, plotIndex);
                }

                return true;
            }
        }

        /// <summary>
        /// Holds a calculator together with a fixed height and offset for mapping many samples. A
        /// null calculator makes every map return NaN and every inverse map return false.
        /// </summary>
        private sealed class DigitalSampleMapperCalculatorWrapper : IDigitalSampleMapperCalculator
        {
            private readonly DigitalSampleMapperCalculator _calculator;

            public DigitalSampleMapperCalculatorWrapper(double plotAreaHeight, double screenOffset, DigitalSampleMapperCalculator calculator)
            {
                PlotAreaHeight = plotAreaHeight;
                ScreenOffset = screenOffset;
                _calculator = calculator;
            }

            public double PlotAreaHeight { get; }

            public double ScreenOffset { get; }

            public double Map(DigitalSample value)
            {
                return _calculator?.Map(value, PlotAreaHeight, ScreenOffset) ?? double.NaN;
            }

            public double Map(DigitalSample value, int plotIndex)
            {
                return _calculator?.Map(value, PlotAreaHeight, ScreenOffset, plotIndex) ?? double.NaN;
            }

            public double Map(DigitalSample value, int plotIndex, int stateIndex)
            {
                return _calculator?.Map(value, PlotAreaHeight, ScreenOffset, plotIndex, stateIndex) ?? double.NaN;
            }

            public bool TryInverseMap(double relativeValue, out DigitalSample value)
            {
                if (_calculator != null)
                {
                    return _calculator.TryInverseMap(relativeValue, out value, PlotAreaHeight, ScreenOffset);
                }

                value = default(DigitalSample);
                return false;
            }

            public override string ToString()
            {
                const string format = "{0}: PlotAreaHeight={1}, ScreenOffset={2}";
                // Drops the leading interface "I" from the name used in the text.
                var traitsValue = nameof(IDigitalSampleMapperCalculator).Substring(1);

                return format.FormatWithCurrentCulture(traitsValue, PlotAreaHeight, ScreenOffset);
            }
        }

        /// <summary>
        /// Offset and scale from before a change, plus a flag set by Invalidate when the change
        /// actually took effect.
        /// </summary>
        private sealed class RestoreState
        {
            public RestoreState(double screenOffset, double scaleFactor)
            {
                ScreenOffset = screenOffset;
                ScaleFactor = scaleFactor;
            }

            public double ScreenOffset { get; }

            public double ScaleFactor { get; }

            /// <summary>
            /// Set by Invalidate while this state is in scope. The
            /// RaisedDataMapperChangedForRestoreState method reads it to decide whether to raise
            /// the event.
            /// </summary>
            public bool DataMapperChanged { get; set; }
        }

        #endregion

        #region Events

        /// <summary>Occurs when the mapper changes the axis.</summary>
        public event EventHandler<DataMapperChangedEventArgs> DataMapperChanged;

        private void OnDataMapperChanged(string localSource)
        {
            // An enclosing Transform, Restore or clone update source takes priority over the local
            // source. The args carry the RestoreState in scope, if any, so handlers can pass it to
            // Restore.
            var args = new DataMapperChangedEventArgs(_sourceOperation.Value ?? localSource,
                                                      _restoreState.Value);
            OnDataMapperChanged(args);
        }

        private void RaisedDataMapperChangedForRestoreState(RestoreState restoreState, string sourceOperation = null)
        {
            // Nothing is raised when nothing was invalidated during the scope.
            if (restoreState.DataMapperChanged)
            {
                OnDataMapperChanged(sourceOperation);
            }
        }

        /// <summary>Raises the <see cref="E:DataMapperChanged" /> event.</summary>
        /// <param name="e">The <see cref="DataMapperChangedEventArgs" /> instance containing the event data.</param>
        protected virtual void OnDataMapperChanged(DataMapperChangedEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, nameof(e)));

            DataMapperChanged?.Invoke(this, e);
        }

        #endregion

        #region Calculator

        private DigitalSampleMapperCalculator GetCalculator(IDigitalAxis parent)
        {
            if (_calculator == null)
            {
                var sizes = Sizes;

                // Extends the cached infos from the first missing plot, stacking each plot at the
                // previous plot's bottom. An empty cache starts at the ScreenBottom of a default
                // info, and index 0 is marked as the first plot.
                var totalAvailable = parent.AllPlotsCount;
                var lastUsed = _plotInfos.LastOrDefault().ScreenBottom;
                for (var index = _plotInfos.Count; index < totalAvailable; index++)
                {
                    var plotInfo = parent.GetDigitalPlotInfo(index);
                    var screenInfo = DigitalPlotScreenInfo.Create(plotInfo, lastUsed, sizes, index == 0);

                    _plotInfos.Add(screenInfo);
                    lastUsed = screenInfo.ScreenBottom;
                }
                
                // Trims infos for plots the axis no longer has.
                if (_plotInfos.Count > totalAvailable)
                {
                    _plotInfos.RemoveRange(totalAvailable, _plotInfos.Count - totalAvailable);
                }
                
                // The calculator gets a copy of the list, so later edits to the cache do not
                // change it.
                _calculator = new DigitalSampleMapperCalculator(sizes, _plotInfos.ToArray());
            }

            return _calculator;
        }

        private DigitalSampleMapperCalculator TryGetCalculator(out double plotAreaHeight)
        {
            plotAreaHeight = SafePlotAreaHeight;
            // A zero-height plot area has no calculator, and every caller treats null as "cannot
            // map".
            return !plotAreaHeight.IsExactly(0) ? GetCalculator(ParentInternal) : null;
        }

        #endregion

        #region CloneState

        /// <summary>
        /// Snapshot of the axis settings that decide mapping. Hashing uses only the core values;
        /// equality also compares the active plot infos.
        /// </summary>
        private struct DigitalCloneState : IEquatable<DigitalCloneState>
        {
            private readonly Triple<double, DigitalAxisScaleModes, Pair<double, DigitalAxisScreenSizes>> _coreState;

            public DigitalCloneState(double plotAreaHeight, 
                                     DigitalAxisScaleModes scaleMode, 
                                     double screenOffset,
                                     DigitalAxisScreenSizes sizes,
                                     ReadOnlyCollection<DigitalPlotInfo> plotInfo, 
                                     int activePlotCount)
            {
                PlotInfo = plotInfo;
                ActivePlotCount = activePlotCount;
                // Height, scale mode, offset and sizes are packed into one triple, so a single
                // Equals or GetHashCode call covers them all.
                _coreState = Create.Triple(plotAreaHeight, scaleMode, Create.Pair(screenOffset, sizes));
            }

            public double PlotAreaHeight => _coreState.Item1;
            public DigitalAxisScaleModes ScaleMode => _coreState.Item2;
            public double ScreenOffset => _coreState.Item3.Item1;
            public DigitalAxisScreenSizes Sizes => _coreState.Item3.Item2;

            public int ActivePlotCount { get; }

            public ReadOnlyCollection<DigitalPlotInfo> PlotInfo { get; }

            public override int GetHashCode()
            {
                // Equal states always hash equal, because equality also needs the core triple to
                // be equal.
                return _coreState.GetHashCode();
            }

            public override bool Equals(object obj)
            {
                return obj is DigitalCloneState && Equals((DigitalCloneState)obj);
            }

            public bool Equals(DigitalCloneState other)
            {
                // Compares only the first ActivePlotCount plot infos, using this instance's count
                // for both sides.
                return _coreState.Equals(other._coreState) && 
                       PlotInfo.Take(ActivePlotCount).SequenceEqual(other.PlotInfo.Take(ActivePlotCount));
            }

            public static bool operator ==(DigitalCloneState left, DigitalCloneState right)
            {
                return left.Equals(right);
            }

            public static bool operator !=(DigitalCloneState left, DigitalCloneState right)
            {
                return !left.Equals(right);
            }
        }

        /// <summary>
        /// Stand-alone axis for a cloned mapper. It is built from a clone state and keeps its own
        /// copy of the plot infos and sizes.
        /// </summary>
        private sealed class ClonedDigitalAxisParent : IDigitalAxis
        {
            public ClonedDigitalAxisParent(bool hasGraphParent, DigitalCloneState state)
            {
                HasGraphParent = hasGraphParent;
                // Copied into its own array so that SetDigitalPlotSignalCount can change it.
                _plotInfo = state.PlotInfo.ToArray();
                ActivePlotCount = state.ActivePlotCount;
                PlotAreaHeight = state.PlotAreaHeight;
                ScaleMode = state.ScaleMode;
                ApplyScreenSizes(state.ScreenOffset, state.Sizes);
            }

            public bool HasGraphParent { get; }

            public object GraphParentForDebugging => "[clone]";

            public double PlotAreaHeight { get; }

            public double ScreenOffset { get; set; }

            public DigitalAxisScaleModes ScaleMode { get; }

            public double ScaleFactor 
            { 
                get
                {
                    return _sizes.ScaleFactor;
                }
                set
                {
                    var origScaleFactor = _sizes.ScaleFactor;
                    // Changing the scale rescales every size in proportion. For example,
                    // GroupHeight 40 at scale 2 becomes 60 at scale 3. Setting the same value
                    // changes nothing.
                    if (!MathUtility.IsExactly(origScaleFactor, value))
                    {
                        _sizes = new DigitalAxisScreenSizes(_sizes.GroupHeight / origScaleFactor * value,
                                                            _sizes.SignalHeight / origScaleFactor * value,
                                                            _sizes.GroupPadding / origScaleFactor * value,
                                                            _sizes.SignalPadding / origScaleFactor * value,
                                                            value);
                    }
                }
            }

            public int AllPlotsCount => _plotInfo.Length;

            public int ActivePlotCount { get; }

            public DigitalPlotInfo GetDigitalPlotInfo(int index)
            {
                return _plotInfo[index];
            }

            public void SetDigitalPlotSignalCount(int index, int signalCount)
            {
                var plot = _plotInfo[index];
                // Plots with empty info keep their signal count.
                if (!plot.IsEmpty)
                {
                    var plotInfo = plot.ChangeCurrentSignalCount(signalCount);
                    _plotInfo[index] = plotInfo;
                }
            }

            [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Implements interface method.")]
            public DigitalAxisScreenSizes GetScreenSizes()
            {
                return _sizes;
            }

            public void ApplyScreenSizes(double screenOffset, DigitalAxisScreenSizes sizes)
            {
                // _sizes is set first, so the ScaleFactor assignment below matches the current
                // value and does not rescale.
                _sizes = sizes;
                ScreenOffset = screenOffset;
                ScaleFactor = sizes.ScaleFactor;
            }

            private readonly DigitalPlotInfo[] _plotInfo;
            private DigitalAxisScreenSizes _sizes;
        }

        /// <summary>
        /// Clone wrapper that copies state between mappers. It copies only when the target's state
        /// still equals the LastUpdateState recorded here.
        /// </summary>
        private sealed class DigitalSampleMapperClone : DataMapperCloneWrapperBase<DigitalSample, DigitalCloneState>
        {
            public DigitalSampleMapperClone(DigitalSampleMapper dataMapper, DigitalSampleMapperClone parent = null)
                : base(dataMapper, parent)
            {
            }
            
            public override DigitalCloneState GetCurrentState()
            {
                return DigitalSampleMapper.GetCloneState();
            }

            protected override void UpdateFromState(DigitalCloneState state)
            {
                DigitalSampleMapper.UpdateFromCloneState(state, false);
            }

            public override IDataMapperClone CreateClone()
            {
                return new DigitalSampleMapperClone(DigitalSampleMapper.Clone(), this);
            }

            public override bool CanUpdate(IDataMapper target)
            {
                // The target can be either another clone wrapper, compared by its last synced
                // state, or a live mapper, compared by its current state.
                return CanUpdate(target as DigitalSampleMapperClone) || CanUpdate(target as DigitalSampleMapper);
            }

            public override void Update(IDataMapper target, bool reset)
            {
                DalneLix.NotNull(DalneLix.GuardParam(target, nameof(target)))
                            .Satisfies(CanUpdate(target), "Cannot update state of the given data mapper.");

                // The state of the mapper this wrapper owns is what gets pushed to the target.
                var currentState = GetCurrentState();

                var targetClone = target as DigitalSampleMapperClone;
                if (targetClone != null)
                {
                    targetClone.UpdateFromState(currentState);
                    // With reset, the target clone treats this state as its new baseline.
                    if (reset)
                    {
                        targetClone.LastUpdateState = currentState;
                    }
                }
                else
                {
                    target.AssertType<DigitalSampleMapper>()
                          .UpdateFromCloneState(currentState, false);
                    // After pushing to a live mapper, this wrapper records the pushed state, so
                    // the next update is checked against it.
                    LastUpdateState = currentState;
                }
            }

            private DigitalSampleMapper DigitalSampleMapper => DataMapper.AssertType<DigitalSampleMapper>();

            private bool CanUpdate(DigitalSampleMapper target)
            {
                return target != null && CanUpdate(target.GetCloneState());
            }

            private bool CanUpdate(DigitalSampleMapperClone target)
            {
                return target != null && CanUpdate(target.LastUpdateState);
            }

            private bool CanUpdate(DigitalCloneState state)
            {
                return LastUpdateState.Equals(state);
            }
        }

        private DigitalCloneState GetCloneState()
        {
            // Copies the plot infos into a new array, so the snapshot is not tied to the live axis
            // collection.
            var plotInfos = new DigitalPlotInfo[ParentInternal.AllPlotsCount];
            for (var i = 0; i < plotInfos.Length; i++)
            {
                plotInfos[i] = ParentInternal.GetDigitalPlotInfo(i);
            }

            // Uses the clamped height and the cached Sizes, matching the values the calculator
            // works with.
            return new DigitalCloneState(SafePlotAreaHeight, ParentInternal.ScaleMode, ParentInternal.ScreenOffset, Sizes, plotInfos.ToReadOnlyCollection(), ParentInternal.ActivePlotCount);
        }

        private void UpdateFromCloneState(DigitalCloneState state, bool creatingClone)
        {
            var parent = ParentInternal;
            // Any DataMapperChanged raised while the state is applied reports the adjust-range
            // source.
            using (_sourceOperation.SetValue(DataMapperChangedEventArgs.AdjustRangeSource))
            {
                parent.ApplyScreenSizes(state.ScreenOffset, state.Sizes);
                if (!creatingClone)
                {
                    // Limits the loop to the smaller of the two plot counts, so states with a
                    // different number of plots can be applied. Empty plot infos are skipped.
                    var plotCount = Math.Min(state.PlotInfo.Count, parent.AllPlotsCount);
                    for (var i = 0; i < plotCount; i++)
                    {
                        var stateInfo = state.PlotInfo[i];

                        if (!stateInfo.IsEmpty)
                        {
                            parent.SetDigitalPlotSignalCount(i, stateInfo.CurrentSignalCount);
                        }
                    }
                }
            }
        }

        private DigitalSampleMapper Clone()
        {
            var state = GetCloneState();

            // The clone runs on a ClonedDigitalAxisParent built from a snapshot of this mapper's
            // state, so changes to the clone stay separate from this axis.
            return new DigitalSampleMapper(new ClonedDigitalAxisParent(ParentInternal.HasGraphParent, state));
        }
        IDataMapperClone ICloneableDataMapper.CreateClone()
        {
            return CreateClone();
        }

        private IDataMapperClone CreateClone()
        {
            var clone = Clone();
            // The wrapper needs a separate instance, because otherwise updates would point at the
            // mapper itself.
            DalneLix.GuardCondition(this != clone, "Clone must return a new data mapper instance.");

            return new DigitalSampleMapperClone(clone);
        }

        #endregion
    }
}
