/*
 * Defines the range adjusters, a fixed set of shared algorithm objects that turn a current range
 * plus buffered data into a new axis range. Callers reach them through the static properties and
 * call GetAdjustedRange, which checks its arguments and dispatches to the protected
 * GetAdjustedRangeCore of the chosen subclass. The fit adjusters find the exact extent of the data
 * from each buffer's extreme-sample traits, optionally round it to nice values, widen it by
 * interval-based margins, expand degenerate results and, in grow mode, union it with the current
 * range. The chart adjusters instead keep the current width and slide or page the window to follow
 * the newest maximum. Generic numeric work is done through lazily built per-type method makers,
 * with a fallback whenever no specialization exists for the data type.
 */
namespace NationalInstruments.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Linq.Expressions;
    using NationalInstruments.Controls.Converters;
    using NationalInstruments.Controls.Data;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.DataInfrastructure;
    using NationalInstruments.DataInfrastructure.Descriptors;
    using NationalInstruments.DataInfrastructure.Primitives;
    using NationalInstruments.Restricted;

    /// <summary>
    /// Represents an algorithm for adjusting a range.
    /// </summary>
    /// <seealso cref="EnumObject" />
    [TypeConverter(typeof(EnumObjectConverter<RangeAdjuster>))]
    [SuppressMessage("Microsoft.Design", "CA1036:{0} should override Equals since it implements IComparable.", Justification = "Implemented by EnumObject.")]
    public abstract class RangeAdjuster : EnumObject
    {
        /// <summary>
        /// These unlocalized fragments are concatenated by FitAdjuster to build adjuster names such
        /// as "FitVisibleExactly" or "GrowLoosely".
        /// </summary>
        internal static readonly string GrowPrefix = LocalizationHelpers.NotLocalized("Grow");
        internal static readonly string FitPrefix = LocalizationHelpers.NotLocalized("Fit");
        internal static readonly string FitVisibleIdentifier = LocalizationHelpers.NotLocalized("Visible");
        internal static readonly string ExactlySuffix = LocalizationHelpers.NotLocalized("Exactly");
        internal static readonly string LooselySuffix = LocalizationHelpers.NotLocalized("Loosely");

        /// <summary>
        /// Lazily created on first use and then shared by every call; each maker turns the
        /// double-typed template method into a delegate for the data type requested.
        /// </summary>
        private static IGenericMaker<Func<IRange, bool, IRange>> _shiftRangeMaker;
        /// <summary>
        /// Backing field for EmptyExtremes, created on first access.
        /// </summary>
        private static ExtremeSamplesTrait _emptyExtremes;
        private static ExtremeSamplesTraitFactory _extremesFactory;
        /// <summary>
        /// Backing field for the interval maker, built the first time a margin is applied.
        /// </summary>
        private static IGenericMaker<Func<IRange, double, double, IEnumerable<object>, IRange>> _applyIntervalMaker;

        /// <summary>
        /// Selects which data a fit adjuster measures and whether its result is merged with the
        /// current range.
        /// </summary>
        private enum FitMode
        {
            /// <summary>
            /// Measures every sample in every buffer.
            /// </summary>
            AllData,
            /// <summary>
            /// Measures only the samples named by each buffer's "Visible Indices" trait.
            /// </summary>
            VisibleData,
            /// <summary>
            /// Measures all data, then unions the result with the current range so the range can
            /// only widen.
            /// </summary>
            Grow
        }

        /// <summary>
        /// Gets a <see cref="RangeAdjuster"/> instance that does not modify the range.
        /// </summary>
        public static RangeAdjuster None
        {
            // Each of these static accessors returns a shared instance, so adjusters are compared
            // and serialized as enumeration-like objects rather than being built per use.
            get { return NoneAdjuster.Instance; }
        }

        /// <summary>
        /// Gets a <see cref="RangeAdjuster"/> instance that returns the smallest range containing all data.
        /// </summary>
        public static RangeAdjuster FitExactly
        {
            get { return FitExactlyAdjuster.Instance; }
        }

        /// <summary>
        /// Gets a <see cref="RangeAdjuster"/> instance that returns a niced range containing all data.
        /// </summary>
        public static RangeAdjuster FitLoosely
        {
            get { return FitLooselyAdjuster.Instance; }
        }

        /// <summary>
        /// Gets a <see cref="RangeAdjuster"/> instance that returns the smallest range containing the visible data.
        /// </summary>
        public static RangeAdjuster FitVisibleExactly
        {
            get { return FitExactlyAdjuster.VisibleInstance; }
        }

        /// <summary>
        /// Gets a <see cref="RangeAdjuster"/> instance that returns a niced range containing the visible data.
        /// </summary>
        public static RangeAdjuster FitVisibleLoosely
        {
            get { return FitLooselyAdjuster.VisibleInstance; }
        }

        /// <summary>
        /// Gets a <see cref="RangeAdjuster"/> instance that grows the range to contain all data.
        /// </summary>
        public static RangeAdjuster GrowExactly
        {
            get { return FitExactlyAdjuster.GrowInstance; }
        }

        /// <summary>
        /// Gets a <see cref="RangeAdjuster"/> instance that grows to a niced range containing all data.
        /// </summary>
        public static RangeAdjuster GrowLoosely
        {
            get { return FitLooselyAdjuster.GrowInstance; }
        }

        /// <summary>
        /// Gets a <see cref="RangeAdjuster"/> instance that fits ranges to chart data that is streamed continuously.
        /// </summary>
        public static RangeAdjuster ContinuousChart
        {
            get { return ChartAdjuster.ContinuousInstance; }
        }

        /// <summary>
        /// Gets a <see cref="RangeAdjuster"/> instance that fits ranges to chart data that is streamed in pages.
        /// </summary>
        public static RangeAdjuster PagedChart
        {
            get { return ChartAdjuster.PagedInstance; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance's algorithm is guaranteed to produce a range which contains the given data range.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if adjusting a range will always produce a range contained within the given data range;
        /// otherwise <see langword="false"/>.
        /// </value>
        public virtual bool FitsAvailableData
        {
            // The base answer is false; only the fit adjusters override it to true.
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance operates on only the visible portion of the data.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if this instance operates on only the visible portion of the data;
        /// otherwise <see langword="false"/>.
        /// </value>
        public virtual bool RequiresVisibleData
        {
            // FitAdjuster returns true here only in VisibleData mode; the chart and none adjusters
            // keep this false.
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance's algorithm is unaffected by entering a new range value.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if adjusting a range will not produce a different range based on range values entered manually;
        /// otherwise <see langword="false"/>.
        /// </value>
        public virtual bool IgnoreDataValueOnRangeChange
        {
            get
            {
                // Most algorithms are dependent on both the range and data values, so assume they're affected by
                // data and market it as such by default.
                return false;
            }
        }

        /// <summary>
        /// Gets the underlying type.
        /// </summary>
        /// <value>
        /// The underlying type.
        /// </value>
        public sealed override Type UnderlyingType
        {
            // Sealed so that every subclass reports RangeAdjuster, which keeps all instances
            // within one enumeration for the type converter.
            get { return typeof(RangeAdjuster); }
        }

        /// <summary>
        /// Returns an adjusted range based on the value and the specified adjuster algorithm.
        /// </summary>
        /// <typeparam name="TData">The type of data contained in the range.</typeparam>
        /// <param name="args">The arguments to the range adjuster.</param>
        /// <returns>
        /// An adjusted range based on the value and the specified adjuster algorithm.
        /// </returns>
        public Range<TData> GetAdjustedRange<TData>(RangeAdjusterArgs<TData> args)
        {
            // Arguments are validated once here, so the subclass cores can assume non-null args.
            DalneLix.NotNull(args.GuardParam("args"));
            return GetAdjustedRangeCore(args);
        }

        /// <summary>
        /// Returns an adjusted range based on the value and the specified adjuster algorithm.
        /// </summary>
        /// <typeparam name="TData">The type of data contained in the range.</typeparam>
        /// <param name="data">The data.</param>
        /// <param name="mapper">The mapper.</param>
        /// <returns>
        /// An adjusted range based on the value and the specified adjuster algorithm.
        /// </returns>
        public Range<TData> GetAdjustedRange<TData>(BufferCollection<TData> data, IRangeDataMapper<TData> mapper)
        {
            // Both inputs are validated before they are wrapped into a RangeAdjusterArgs instance.
            DalneLix.NotNull(data.GuardParam("data"));
            DalneLix.NotNull(mapper.GuardParam("mapper"));

            return GetAdjustedRangeCore(data, mapper);
        }

        /// <summary>
        /// Returns an adjusted range based on the value and the specified adjuster algorithm.
        /// </summary>
        /// <typeparam name="TData">The type of data contained in the range.</typeparam>
        /// <param name="data">The data.</param>
        /// <param name="mapper">The mapper.</param>
        /// <returns>
        /// An adjusted range based on the value and the specified adjuster algorithm.
        /// </returns>
        private Range<TData> GetAdjustedRangeCore<TData>(BufferCollection<TData> data, IRangeDataMapper<TData> mapper)
        {
            // Packages the data and mapper into args so every public entry point reaches the same
            // abstract core.
            return GetAdjustedRangeCore(new RangeAdjusterArgs<TData>(data, mapper));
        }

        /// <summary>
        /// Returns an adjusted range based on the value and the specified adjuster algorithm.
        /// </summary>
        /// <typeparam name="TData">The type of data contained in the range.</typeparam>
        /// <param name="args">The arguments to the range adjuster.</param>
        /// <returns>
        /// An adjusted range based on the value and the specified adjuster algorithm.
        /// </returns>
        protected abstract Range<TData> GetAdjustedRangeCore<TData>(RangeAdjusterArgs<TData> args);

        /// <summary>
        /// Returns the data's exact extent, or the current range unchanged when no buffer supplied
        /// usable extremes, for example when the collection is empty.
        /// </summary>
        private static Range<TData> GetExactRange<TData>(Range<TData> currentRange, BufferCollection<TData> data, bool useVisibleData)
        {
            var exactRange = GetExactRange(currentRange.Comparer, data, useVisibleData);
            return exactRange.HasValue ? exactRange.Value : currentRange;
        }

        /// <summary>
        /// Expands an empty computed range into a usable one by joining its single value to the
        /// current range. When shiftEdgeRange is set and that value lands on an end of the result,
        /// the range is nudged by one unit so the value is not pinned to the edge. A range that is
        /// not empty is returned untouched.
        /// </summary>
        private static Range<TData> GrowEmptyRange<TData>(Range<TData> currentRange, Range<TData> range, bool shiftEdgeRange = false)
        {
            if (!range.IsEmpty)
            {
                return range;
            }

            var comparer = currentRange.Comparer;

            // The minimum of an empty range serves as the single value that has to be shown.
            var single = range.Minimum;

            // When the value already lies inside the current range, the current range is kept as
            // it is.
            if (currentRange.Contains(single))
            {
                range = currentRange;
            }
            else if (comparer.Compare(single, currentRange.Maximum) > 0)
            {
                // Value above the current maximum: the maximum is extended to the value, e.g.
                // current [0,10] with value 15 gives [0,15].
                range = new Range<TData>(currentRange.Minimum, single, comparer);
            }
            else
            {
                // Value below the current minimum: the minimum is extended, e.g. current [0,10]
                // with value -5 gives [-5,10].
                range = new Range<TData>(single, currentRange.Maximum, comparer);
            }

            if (shiftEdgeRange)
            {
                // The value equals an end either because the range was extended to it or because
                // it already sat on the current range's edge.
                var containedMinEqualsClosedMin = (comparer.Compare(single, range.Minimum) == 0);
                var containedMinEqualsClosedMax = (comparer.Compare(single, range.Maximum) == 0);
                if (containedMinEqualsClosedMin || containedMinEqualsClosedMax)
                {
                    // The template lambda only identifies the generic method; it is never invoked
                    // here.
                    if (_shiftRangeMaker == null)
                    {
                        _shiftRangeMaker = GenericMemberUtility.CreateMethodMaker<IRange, bool, IRange>(
                            () => ShiftRange<double, double, DoubleDescriptor>(default(Range<double>), false));
                    }

                    // Make can yield null for a data type with no usable specialization, and then
                    // the unshifted range is kept.
                    var translator = _shiftRangeMaker.Make(typeof(TData));

                    if (translator != null)
                    {
                        // Shifts upward when the value is the maximum and downward when it is the
                        // minimum, moving the range away from the value.
                        range = translator.Invoke(range, containedMinEqualsClosedMax).AssertType<Range<TData>>();
                    }
                }
            }

            return range;
        }

        /// <summary>
        /// Moves a range by one unit of the offset type, guarding each end so a step that loses
        /// precision or overflows leaves that end in place. Shifting up, e.g. [0,10] gives [1,11],
        /// while a point range [5,5] only moves its maximum, giving [5,6] because the new minimum
        /// would not stay below the old maximum. Shifting down, [5,5] gives [4,5].
        /// </summary>
        private static Range<TData> ShiftRange<TData, TOffset, TOperations>(Range<TData> range, bool shiftUp)
            where TOperations : struct,
                IOpComparison<TData>,
                IOpComparison<TOffset>,
                IOpNumeric<TOffset>,
                IOpAddition<TData, TOffset>,
                IOpSubtraction<TData, TOffset>
        {
            var operations = new TOperations();
            bool shift, edgeShift;
            TData newMin, newMax;

            if (shiftUp)
            {
                newMin = operations.Add(range.Minimum, operations.One);
                newMax = operations.Add(range.Maximum, operations.One);

                // The maximum moves only when adding one actually increased it, which fails when
                // the value is too large for one unit to register.
                edgeShift = operations.Compare(newMax, range.Maximum) > 0;
                // The minimum moves only when it changes and stays strictly below the old maximum,
                // and only if the maximum also moved, so the range never collapses or inverts.
                shift = (operations.Compare(newMin, range.Minimum) > 0) &&
                    (operations.Compare(newMin, range.Maximum) < 0) &&
                    edgeShift;
            }
            else
            {
                newMin = operations.Subtract(range.Minimum, operations.One);
                newMax = operations.Subtract(range.Maximum, operations.One);

                // Shifting down, the minimum is the primary end and the maximum moves only when it
                // stays above the old minimum and the minimum moved too.
                shift = operations.Compare(newMin, range.Minimum) < 0;
                edgeShift = (operations.Compare(newMax, range.Maximum) < 0) &&
                            (operations.Compare(newMax, range.Minimum) > 0) &&
                            shift;
            }

            // Built with the operations struct as its comparer; unshifted ends keep their original
            // values.
            return new Range<TData>(
                (shift) ? newMin : range.Minimum,
                (edgeShift) ? newMax : range.Maximum,
                operations);
        }

        /// <summary>
        /// Folds the extremes of every buffer into one range, returning null when no buffer
        /// supplied both a minimum and a maximum index.
        /// </summary>
        private static Range<TData>? GetExactRange<TData>(IOpComparison<TData> comparer, BufferCollection<TData> data, bool useVisibleData)
        {
            // Stays null until the first buffer with usable extremes; a later buffer then widens
            // it, so the buffer order does not change the result.
            Range<TData>? currentRange = null;
            // The query options are created once and reused for every buffer.
            var queryOptions = TraitQueryOptions.CreateTrait<ExtremeSamplesTrait>();
            foreach (var buffer in data)
            {
                // A visible-index extreme trait takes priority; a null result means the whole
                // buffer applies, so the buffer's own extreme-sample trait is used instead.
                var extremes = GetVisibleExtremeIndices(buffer, useVisibleData)
                    ?? buffer.Traits.GetTraits(queryOptions).Cast<ExtremeSamplesTrait>().FirstOrDefault();

                // Buffers whose extremes have no indices, including those set to EmptyExtremes,
                // contribute nothing.
                if ((extremes != null) &&
                    !extremes.MinimumIndexSet.IsEmpty &&
                    !extremes.MaximumIndexSet.IsEmpty)
                {
                    // Only the first index of each set is read, since every index in the set
                    // refers to an equal extreme value.
                    var minIndex = extremes.MinimumIndexSet.Values.First();
                    var maxIndex = extremes.MaximumIndexSet.Values.First();
                    var newMin = buffer[minIndex];
                    var newMax = buffer[maxIndex];

                    if (currentRange.HasValue)
                    {
                        var range = currentRange.Value;
                        // Combined with the running range, e.g. buffers spanning [2,5] and [-1,3]
                        // give [-1,5].
                        newMin = MathUtility.Min(comparer, newMin, range.Minimum);
                        newMax = MathUtility.Max(comparer, newMax, range.Maximum);
                    }

                    currentRange = new Range<TData>(newMin, newMax, comparer);
                }
            }

            return currentRange;
        }

        /// <summary>
        /// A shared extreme trait with empty index sets, returned when no samples are visible so
        /// GetExactRange skips that buffer.
        /// </summary>
        private static ExtremeSamplesTrait EmptyExtremes
        {
            get
            {
                if (_emptyExtremes == null)
                {
                    _emptyExtremes = new ExtremeSamplesTrait(new TraitScope(0), IndexSet.Empty, IndexSet.Empty);
                }

                return _emptyExtremes;
            }
        }

        /// <summary>
        /// A shared factory, created on first use, that merges per-range extreme traits into one.
        /// </summary>
        private static ExtremeSamplesTraitFactory ExtremesFactory
        {
            get
            {
                if (_extremesFactory == null)
                {
                    _extremesFactory = new ExtremeSamplesTraitFactory();
                }

                return _extremesFactory;
            }
        }

        /// <summary>
        /// Visible indices are used only when requested and when the buffer has the "Visible
        /// Indices" trait; otherwise every index counts.
        /// </summary>
        private static IndexSet GetVisibleIndices(TraitSet traits, bool useVisibleData)
        {
            return (useVisibleData && traits.HasBooleanTrait("Visible Indices"))
                ? NamedIndicesTrait.GetAllSets(traits, "Visible Indices")
                : IndexSet.All;
        }

        /// <summary>
        /// Returns the extremes over the visible samples only, null when the index set is
        /// buffer-wide so the caller falls back to the buffer's own trait, or EmptyExtremes when
        /// nothing is visible.
        /// </summary>
        private static ExtremeSamplesTrait GetVisibleExtremeIndices<TData>(Buffer<TData> buffer, bool useVisibleData)
        {
            var indexSet = GetVisibleIndices(buffer.Traits, useVisibleData);
            if (indexSet.Scope.IsBufferScope)
            {
                return null;
            }

            if (indexSet.IsEmpty)
            {
                return EmptyExtremes;
            }

            var queryOptions = TraitQueryOptions.CreateTrait<ExtremeSamplesTrait>();
            // One scoped query is run per contiguous range of the visible index set, and its
            // extreme traits are collected for aggregation.
            var list = new List<Trait>(indexSet.RangeCount);
            foreach (var scope in indexSet.Ranges)
            {
                queryOptions.Scope = scope;
                var traits = buffer.Traits.GetTraits(queryOptions);
                list.AddRange(traits);
            }

            // Aggregation that yields no extreme trait is treated as no visible data rather than
            // as the whole buffer.
            return ExtremesFactory.Aggregate(buffer, list).AssertTypeOrNull<ExtremeSamplesTrait>() ?? EmptyExtremes;
        }

        /// <summary>
        /// Widens a range by margins scaled from the buffers' sampling intervals. Ends of the
        /// adjusted range that equal the exact range take the interval result directly, while ends
        /// the nice rounding already moved keep whichever value reaches farther. For example, exact
        /// [2,8], adjusted [0,10], interval 1 and margins 0.5 give interval range [1.5,8.5], so the
        /// result stays [0,10].
        /// </summary>
        private static Range<TData> ApplyInterval<TData>(
            Range<TData> exactRange,
            Range<TData> adjustedRange,
            RangeAdjusterArgs<TData> args)
        {
            // Collects the distinct values of every "Interval" named trait across all buffers; the
            // set removes duplicates.
            var allIntervals = new HashSet<object>(
                args.Data
                    .SelectMany(buffer => NamedValueTrait.GetNamedTraits(buffer.Traits, "Interval"))
                    .Select(trait => trait.Value));

            if (allIntervals.Count == 0)
            {
                // If all buffers are constant, we can use a default interval.
                if (args.Data.All(buffer => buffer.IsConstant()))
                {
                    allIntervals.Add(1d);
                }
            }

            // If we don't have any intervals to apply just return the adjusted range.
            if (allIntervals.Count == 0)
            {
                // Without any interval, margins have no scale to multiply, so the range is left as
                // adjusted.
                return adjustedRange;
            }

            // Built only on the first call that reaches this point.
            if (_applyIntervalMaker == null)
            {
                _applyIntervalMaker = GenericMemberUtility.CreateMethodMaker<IRange, double, double, IEnumerable<object>, IRange>(
                    () => ApplyInterval<double, double, DoubleDescriptor>(default(Range<double>), 0, 0, null));
            }

            // A null delegate means TData has no numeric specialization, and the margin step is
            // skipped.
            var translator = _applyIntervalMaker.Make(typeof(TData));
            if (translator == null)
            {
                return adjustedRange;
            }

            // The margins come from the args and the interval always grows from the exact data
            // extent, not from the adjusted range.
            var intervalRange = translator.Invoke(exactRange, args.MinimumMargin, args.MaximumMargin, allIntervals)
                .AssertType<Range<TData>>();
            
            var comparer = exactRange.Comparer;
            // A match means the adjusted range left that end alone, as it does when
            // FitExactlyAdjuster passes the exact range twice.
            var minimumsMatch = comparer.Compare(exactRange.Minimum, adjustedRange.Minimum) == 0;
            var maximumsMatch = comparer.Compare(exactRange.Maximum, adjustedRange.Maximum) == 0;

            // The minimum takes the smaller value and the maximum the larger, so margins can widen
            // a nice range but never shrink it.
            return new Range<TData>(
                (minimumsMatch) ? intervalRange.Minimum : MathUtility.Min(comparer, intervalRange.Minimum, adjustedRange.Minimum),
                (maximumsMatch) ? intervalRange.Maximum : MathUtility.Max(comparer, intervalRange.Maximum, adjustedRange.Maximum));
        }

        /// <summary>
        /// Computes the exact range widened by margin times the largest interval. With interval 2
        /// and margins 0.5 and 1, [10,20] becomes [9,22].
        /// </summary>
        private static Range<TData> ApplyInterval<TData, TOffset, TOperations>(
            Range<TData> exactRange,
            double minimumMargin,
            double maximumMargin,
            IEnumerable<object> intervals)
            where TOperations : struct,
                IOpComparison<TData>,
                IOpComparison<TOffset>,
                IOpNumeric<TOffset>,
                IOpAddition<TData, TOffset>,
                IOpSubtraction<TData, TOffset>,
                IOpScalarMultiplication<TOffset>
        {
            var operations = new TOperations();
            // Starts at zero, so negative intervals or ones that fail to convert to TOffset never
            // raise the maximum.
            var maxInterval = operations.Zero;
            foreach (var interval in intervals)
            {
                object tempInterval;
                // Intervals are stored as plain objects, so each is converted to the offset type
                // and values that fail conversion are ignored.
                if (ConversionUtility.TryConvertToType(interval, typeof(TOffset), out tempInterval) == ConversionResult.Success)
                {
                    var value = tempInterval.AssertType<TOffset>();

                    maxInterval = MathUtility.Max<TOffset>(operations, value, maxInterval);
                }
            }

            TOffset newMinMath, newMaxMath;
            // The multiplication can fail, for example on overflow, and each status is checked
            // separately so one end can still widen.
            var marginStatus = operations.TryMultiply(maxInterval, minimumMargin, out newMinMath);
            var otherMarginStatus = operations.TryMultiply(maxInterval, maximumMargin, out newMaxMath);

            var comparisonMin = exactRange.Minimum;
            // The lower margin is subtracted; with a positive margin the result should compare
            // below the exact minimum, so a result on the same side as the margin's sign signals
            // wraparound. A zero margin also hits that check, but only restores the same value.
            var resultMin = operations.Subtract(comparisonMin, newMinMath);

            // If we had an over/underflow, assume 0 and keep the exactly calculated boundary.
            if (!marginStatus.IsSuccess() || (Math.Sign(operations.Compare(resultMin, comparisonMin)) == Math.Sign(operations.Compare(newMinMath, operations.Zero))))
            {
                resultMin = comparisonMin;
            }

            var comparisonMax = exactRange.Maximum;
            // The upper margin is added; here the result must move in the same direction as the
            // margin's sign, otherwise the exact maximum is kept.
            var resultMax = operations.Add(comparisonMax, newMaxMath);

            // If we had an over/underflow, assume 0 and keep the exactly calculated boundary.
            if (!otherMarginStatus.IsSuccess() || (Math.Sign(operations.Compare(resultMax, comparisonMax)) != Math.Sign(operations.Compare(newMaxMath, operations.Zero))))
            {
                resultMax = comparisonMax;
            }

            // The range uses the operations struct as its comparer.
            return new Range<TData>(resultMin, resultMax, operations);
        }

        /// <summary>
        /// A range adjuster that does not change the range.
        /// </summary>
        private sealed class NoneAdjuster : RangeAdjuster
        {
            /// <summary>
            /// The only instance; the private constructor prevents any other.
            /// </summary>
            public static readonly NoneAdjuster Instance = new NoneAdjuster();

            private NoneAdjuster()
            {
            }

            public override string Name
            {
                get { return "None"; }
            }

            protected override Range<TData> GetAdjustedRangeCore<TData>(RangeAdjusterArgs<TData> args)
            {
                // Returns the incoming range unchanged, whatever the data.
                return args.Range;
            }
        }

        /// <summary>
        /// A base range adjuster for algorithms with similar behavior.
        /// </summary>
        private abstract class FitAdjuster : RangeAdjuster
        {
            protected FitAdjuster(FitMode fitMode, bool isExact)
            {
                // Mode must be assigned first because RequiresVisibleData, called on the next
                // lines, reads it.
                Mode = fitMode;
                var modePart = (Mode == FitMode.Grow) ? GrowPrefix : FitPrefix;
                // A null fragment adds nothing to the concatenation, so the name becomes, for
                // example, "FitExactly" or "FitVisibleExactly".
                string strVisible = RequiresVisibleData ? FitVisibleIdentifier : null;
                string boundPart = isExact ? ExactlySuffix : LooselySuffix;
                // Computed once at construction; the sealed getter-only property keeps it fixed.
                Name = modePart + strVisible + boundPart;
            }

            protected FitMode Mode
            {
                get;
            }

            public sealed override string Name
            {
                get;
            }

            public sealed override bool FitsAvailableData
            {
                get { return true; }
            }

            public sealed override bool RequiresVisibleData
            {
                // The Grow mode measures all data, so only VisibleData restricts the measurement.
                get { return Mode == FitMode.VisibleData; }
            }

            /// <summary>
            /// Smallest range covering both inputs, compared with the left range's comparer, e.g.
            /// [0,5] and [3,9] give [0,9].
            /// </summary>
            protected static Range<TData> Union<TData>(Range<TData> left, Range<TData> right)
            {
                var comparer = left.Comparer;
                return new Range<TData>(
                    MathUtility.Min(comparer, left.Minimum, right.Minimum),
                    MathUtility.Max(comparer, left.Maximum, right.Maximum),
                    comparer);
            }
        }

        /// <summary>
        /// A range adjuster that fits a range tightly to data.
        /// </summary>
        private sealed class FitExactlyAdjuster : FitAdjuster
        {
            /// <summary>
            /// One shared instance per fit mode, exposed through the FitExactly, FitVisibleExactly
            /// and GrowExactly properties.
            /// </summary>
            public static readonly FitExactlyAdjuster Instance = new FitExactlyAdjuster(FitMode.AllData);
            public static readonly FitExactlyAdjuster VisibleInstance = new FitExactlyAdjuster(FitMode.VisibleData);
            public static readonly FitExactlyAdjuster GrowInstance = new FitExactlyAdjuster(FitMode.Grow);

            private FitExactlyAdjuster(FitMode fitMode)
                : base(fitMode, true)
            {
            }

            /// <summary>
            /// Sets the range to the exact data extent, widens it by interval margins, expands an
            /// empty result against the current range and, in Grow mode, unions with the current
            /// range.
            /// </summary>
            protected override Range<TData> GetAdjustedRangeCore<TData>(RangeAdjusterArgs<TData> args)
            {
                var range = args.Range;
                var exactRange = GetExactRange(range, args.Data, RequiresVisibleData);

                if (args.HasMargin)
                {
                    // Passing the exact range as both inputs makes both ends match in
                    // ApplyInterval, so the interval-widened range is used directly.
                    exactRange = ApplyInterval(
                        exactRange,
                        exactRange,
                        args);
                }

                // No edge shift here, so a single value may sit exactly on the range edge.
                var newRange = GrowEmptyRange(range, exactRange);
                if (Mode == FitMode.Grow)
                {
                    // Union with the current range means a grow adjuster never shrinks the range,
                    // e.g. current [0,10] and data [5,12] give [0,12].
                    newRange = Union(range, newRange);
                }

                return newRange;
            }
        }

        /// <summary>
        /// A range adjuster that fits a niced range to data.
        /// </summary>
        private sealed class FitLooselyAdjuster : FitAdjuster
        {
            /// <summary>
            /// One shared instance per fit mode, exposed through the FitLoosely, FitVisibleLoosely
            /// and GrowLoosely properties.
            /// </summary>
            public static readonly FitLooselyAdjuster Instance = new FitLooselyAdjuster(FitMode.AllData);
            public static readonly FitLooselyAdjuster VisibleInstance = new FitLooselyAdjuster(FitMode.VisibleData);
            public static readonly FitLooselyAdjuster GrowInstance = new FitLooselyAdjuster(FitMode.Grow);

            /// <summary>
            /// Built eagerly with the type initializer; the chained Cache calls register the listed
            /// time data types with their time descriptors for the maker.
            /// </summary>
            private static readonly IGenericMaker<Func<IRange, IRange>> _getNiceRangeMaker =
                GenericMemberUtility.CreateMethodMaker<IRange, IRange>(
                    () => GetNiceRange<double, double, DoubleDescriptor, double, double, DoubleDescriptor>(default(Range<double>)))
                .Cache(
                    r => r,
                    Tuple.Create(typeof(DateTime), typeof(TimeDescriptor)))
                .Cache(
                    r => r,
                    Tuple.Create(typeof(TimeSpan), typeof(TimeDescriptor)))
                .Cache(
                    r => r,
                    Tuple.Create(typeof(PrecisionDateTime), typeof(PrecisionTimeDescriptor)))
                .Cache(
                    r => r,
                    Tuple.Create(typeof(PrecisionTimeSpan), typeof(PrecisionTimeDescriptor)));

            private FitLooselyAdjuster(FitMode fitMode)
                : base(fitMode, false)
            {
            }

            protected override Range<TData> GetAdjustedRangeCore<TData>(RangeAdjusterArgs<TData> args)
            {
                // The translator is resolved before any data work; null means the type has no nice
                // rounding and the exact extent is used.
                var translator = _getNiceRangeMaker.Make(typeof(TData));

                var range = args.Range;
                var exactRange = GetExactRange(range, args.Data, RequiresVisibleData);

                // The nice range rounds the exact extent outward to round values one decade below
                // its span.
                var fitRange = (translator == null) ? exactRange : (Range<TData>)translator.Invoke(exactRange);

                if (args.HasMargin)
                {
                    // The nice range is widened relative to the exact range, and ends rounding
                    // already moved keep the farther value.
                    fitRange = ApplyInterval(
                        exactRange,
                        fitRange,
                        args);

                    // We use the exact range to attempt to grow from to meet expectations.  Because we exactly
                    // grow and then grow again, we may not fit available data.  If we require fitting data
                    // we clamp the other end later.
                    exactRange = ApplyInterval(
                        exactRange,
                        exactRange,
                        args);
                }

                // Edge shifting is enabled here, so a single data value is moved off the range
                // boundary.
                var newRange = GrowEmptyRange(range, fitRange, true);

                // Runs after margins and before the Grow union, so the clamp to mapper limits
                // works on the fitted range alone.
                newRange = AdjustCoercedRangeToFitData(newRange, args.Mapper, exactRange, args.Data);

                if (Mode == FitMode.Grow)
                {
                    // The current range is the right operand here, but Union is symmetric apart
                    // from which range supplies the comparer.
                    newRange = Union(newRange, range);
                }

                return newRange;
            }

            /// <summary>
            /// Rounds a range outward to multiples of ten to the power one below its rounded
            /// decimal magnitude. For [3,87] the span 84 has log10 about 1.92, rounding to 2, so
            /// the step is 10 and the result is [0,90]. For [0.12,0.47] the span 0.35 has log10
            /// about -0.46, rounding to 0, so the step is 0.1 and the result is [0.1,0.5].
            /// </summary>
            private static Range<TData> GetNiceRange<TData, TOffset, TOperations, TLog, TLogOffset, TLogOperations>(
                Range<TData> range)
                where TOperations : struct,
                    IOpComparison<TData>,
                    IOpComparison<TOffset>,
                    IOpNumeric<TOffset>,
                    IOpAddition<TData, TOffset>,
                    IOpSubtraction<TData, TOffset>,
                    IOpMultiplication<TData, TOffset>,
                    IOpDivision<TData, TOffset>,
                    IOpPower<TOffset, TLog>
                where TLogOperations : struct,
                    IOpContinuous<TLog>,
                    IOpNumeric<TLogOffset>,
                    IOpSubtraction<TLog, TLogOffset>
            {
                var operations = new TOperations();
                var logOperations = new TLogOperations();

                // A span of zero is not excluded here; the zero-scale and finiteness checks below
                // return the original range when the math fails.
                var diff = operations.Difference(range.Maximum, range.Minimum);
                var logVal = operations.Logarithm(operations.Base10, diff);
                var roundedLogVal = logOperations.Round(logVal);
                var finalExp = logOperations.Subtract(roundedLogVal, logOperations.One);
                var scaleFactor = operations.Power(operations.Base10, finalExp);
                // A zero scale would make the divisions below undefined, so the range is returned
                // unchanged.
                if (operations.Compare(scaleFactor, operations.Zero) == 0)
                {
                    return range;
                }

                var newMin = operations.Divide(range.Minimum, scaleFactor);
                var newMax = operations.Divide(range.Maximum, scaleFactor);

                // Continuous types floor the minimum and ceil the maximum onto the grid.
                var continuousMath = operations as IOpContinuous<TData>;
                if (continuousMath != null)
                {
                    newMin = continuousMath.Floor(newMin);
                    newMax = continuousMath.Ceiling(newMax);
                }
                else if (operations.Compare(
                    operations.Zero,
                    operations.Remainder(range.Maximum, scaleFactor)) != 0)
                {
                    // For non-continuous types, the maximum is raised one step when it is not
                    // already a multiple of the scale, while the minimum stays at its quotient.
                    newMax = operations.Add(newMax, operations.One);
                }

                var newRangeMin = operations.Multiply(newMin, scaleFactor);
                var newRangeMax = operations.Multiply(newMax, scaleFactor);
                // Rescaling can overflow or produce non-finite values, and then the unrounded
                // range is kept.
                if (!MathUtility.IsFinite(operations, newRangeMin) ||
                    !MathUtility.IsFinite(operations, newRangeMax))
                {
                    return range;
                }

                return new Range<TData>(newRangeMin, newRangeMax, operations);
            }

            /*
            Verify that the fit data is in bounds for the current clamping limits, and grows the single
            fit point from minimum to maximum to ensure it's in range.  If it is still out of bounds after the
            grow of after the naive expansion to find in-range data fails, then the exact range is used
            instead.
            */
            private Range<TData> AdjustCoercedRangeToFitData<TData>(
                Range<TData> range,
                IRangeDataMapper<TData> mapper,
                Range<TData> exactRange,
                BufferCollection<TData> data)
            {
                // The mapper may clamp the range to its own limits, which can cut off part of the
                // data.
                var coercedFitRange = mapper.CoerceRange(range);
                var comparer = coercedFitRange.Comparer;

                // When clamping lifted the minimum above the data's minimum, the minimum is reset
                // to the exact minimum so that data is not hidden.
                if (comparer.Compare(coercedFitRange.Minimum, exactRange.Minimum) > 0)
                {
                    range = new Range<TData>(exactRange.Minimum, range.Maximum, comparer);
                }

                // Likewise, a clamped maximum below the data's maximum is restored to the exact
                // maximum.
                if (comparer.Compare(coercedFitRange.Maximum, exactRange.Maximum) < 0)
                {
                    range = new Range<TData>(range.Minimum, exactRange.Maximum, comparer);
                }

                // The adjusted range is coerced again to see whether the mapper accepts it.
                var newCoercedRange = mapper.CoerceRange(range);

                // The uncoerced range and its coerced form have no overlap, meaning the mapper
                // moved the range away from every data point.
                if (comparer.Compare(range.Minimum, newCoercedRange.Maximum) > 0 ||
                    comparer.Compare(range.Maximum, newCoercedRange.Minimum) < 0)
                {
                    Log.Warning(
                        Name,
                        "Performing manual search over data range [{0}] to correct disjoint coerced range [{1}] returned by '{2}'.",
                        exactRange,
                        newCoercedRange,
                        mapper);

                    foreach (var buffer in data)
                    {
                        // Invalid samples are skipped by walking their indices alongside the
                        // sample loop, so this relies on those indices coming in ascending order.
                        var invalidIndicesList = NamedIndicesTrait.GetAllIndices(buffer.Traits, "Invalid Samples");
                        var visibleIndices = GetVisibleIndices(buffer.Traits, RequiresVisibleData);

                        int traitIndex = -1;
                        // A cursor of -1 means no invalid index has been read yet; each call
                        // advances it to the next invalid index.
                        int nextInvalidIndex = invalidIndicesList.GetNextIndexValue(ref traitIndex);
                        for (var i = 0; i < buffer.Size; i++)
                        {
                            // When the sample is invalid, it is skipped and the cursor moves to
                            // the next invalid index.
                            if (i == nextInvalidIndex)
                            {
                                nextInvalidIndex = invalidIndicesList.GetNextIndexValue(ref traitIndex);
                                continue;
                            }

                            var value = buffer[i];

                            Range<TData> result;
                            // Only finite, visible samples outside the coerced range are
                            // candidates for growing it.
                            if (MathUtility.IsFinite(comparer, value) && visibleIndices.Contains(i) &&
                                TryGrowRange(newCoercedRange, comparer, value, out result))
                            {
                                var coercedRange = mapper.CoerceRange(result);
                                // A grown range is accepted only when its coerced form still
                                // contains the previous coerced range, so every step keeps or
                                // widens the accepted range.
                                if (comparer.Compare(coercedRange.Minimum, newCoercedRange.Minimum) <= 0 &&
                                    comparer.Compare(coercedRange.Maximum, newCoercedRange.Maximum) >= 0)
                                {
                                    newCoercedRange = coercedRange;
                                }
                            }
                        }
                    }

                    // The search result replaces the range, even when no sample could grow it.
                    range = newCoercedRange;
                }

                return range;
            }

            /// <summary>
            /// Extends whichever end the value lies outside of and returns true; a value inside the
            /// range, ends included, leaves it unchanged and returns false.
            /// </summary>
            private static bool TryGrowRange<TData>(
                Range<TData> range,
                IOpComparison<TData> comparer,
                TData value,
                out Range<TData> grownRange)
            {
                if (comparer.Compare(value, range.Minimum) < 0)
                {
                    grownRange = new Range<TData>(value, range.Maximum, comparer);
                    return true;
                }

                if (comparer.Compare(value, range.Maximum) > 0)
                {
                    grownRange = new Range<TData>(range.Minimum, value, comparer);
                    return true;
                }

                grownRange = range;
                return false;
            }
        }

        /// <summary>
        /// A range adjuster for charting applications.  Produces ranges that appear continuous,
        /// or 'jumpy'.
        /// </summary>
        private sealed class ChartAdjuster : RangeAdjuster
        {
            /// <summary>
            /// The continuous instance slides the window with the data, and the paged instance
            /// jumps it a whole width at a time.
            /// </summary>
            public static readonly ChartAdjuster ContinuousInstance = new ChartAdjuster(true);
            public static readonly ChartAdjuster PagedInstance = new ChartAdjuster(false);

            /// <summary>
            /// Built eagerly; Make resolves them per data type and may return null.
            /// </summary>
            private static readonly IGenericMaker<Func<IRange, IRange, IRange>> _getContinuousRangeMaker =
                GenericMemberUtility.CreateMethodMaker<IRange, IRange, IRange>(
                    () => GetContinuousRange<double, double, DoubleDescriptor>(default(Range<double>), default(Range<double>)));
            private static readonly IGenericMaker<Func<IRange, IRange, IRange>> _getPagedRangeMaker =
                GenericMemberUtility.CreateMethodMaker<IRange, IRange, IRange>(
                    () => GetPagedRange<double, double, DoubleDescriptor>(default(Range<double>), default(Range<double>)));

            private readonly bool _continuous;

            private ChartAdjuster(bool continuous)
            {
                _continuous = continuous;
            }

            public override bool IgnoreDataValueOnRangeChange
            {
                get
                {
                    // A manually entered range is taken as the window to follow, so the chart
                    // adjusters report true.
                    return true;
                }
            }

            public override string Name
            {
                get
                {
                    return _continuous ? "ContinuousChart" : "PagedChart";
                }
            }

            protected override Range<TData> GetAdjustedRangeCore<TData>(RangeAdjusterArgs<TData> args)
            {
                // The continuous or paged strategy is chosen by the flag set at construction.
                var translator = (_continuous ? _getContinuousRangeMaker : _getPagedRangeMaker).Make(typeof(TData));

                var range = args.Range;
                var exactRange = GetExactRange(range, args.Data, RequiresVisibleData);

                Range<TData> chartRange;
                // While the newest maximum is still inside the current window, the window does not
                // move, whatever the data minimum is.
                if (range.Contains(exactRange.Maximum))
                {
                    chartRange = range;
                }
                else if (translator != null)
                {
                    chartRange = (Range<TData>)translator.Invoke(range, exactRange);
                }
                else
                {
                    // Without a numeric specialization, the window falls back to the exact data
                    // extent.
                    chartRange = exactRange;
                }

                if (args.HasMargin)
                {
                    // Margins are measured from the exact data extent and only widen the chart
                    // window.
                    chartRange = ApplyInterval(
                        exactRange,
                        chartRange,
                        args);
                }

                // An empty window, such as one from a single sample, is expanded against the
                // current range.
                return GrowEmptyRange(range, chartRange);
            }

            /// <summary>
            /// Keeps the current width and anchors it to the data. Current [0,10] with data [5,15]
            /// moves up to [5,15], and data [-8,-2] moves down to [-8,2].
            /// </summary>
            private static Range<TData> GetContinuousRange<TData, TOffset, TOperations>(
                Range<TData> currentRange,
                Range<TData> exactRange)
                where TOperations : struct,
                    IOpComparison<TData>,
                    IOpAddition<TData, TOffset>,
                    IOpSubtraction<TData, TOffset>
            {
                var operations = new TOperations();

                var currentDiff = operations.Difference(currentRange.Maximum, currentRange.Minimum);

                // Data at or below the current window on both ends counts as moving down; anything
                // else, including data wider than the window, is anchored at the maximum.
                if (operations.Compare(exactRange.Minimum, currentRange.Minimum) <= 0 &&
                    operations.Compare(exactRange.Maximum, currentRange.Maximum) <= 0)
                {
                    // The range is going down
                    var min = exactRange.Minimum;

                    return new Range<TData>(min, operations.Add(min, currentDiff), operations);
                }
                else
                {
                    // The range is going up
                    var max = exactRange.Maximum;

                    return new Range<TData>(operations.Subtract(max, currentDiff), max, operations);
                }
            }

            /// <summary>
            /// Moves the window by whole widths: with current [0,10], a maximum of 14 gives [10,20]
            /// and -4 gives [-10,0]. A maximum beyond one page in either direction, such as 25,
            /// gives [15,25] instead.
            /// </summary>
            private static Range<TData> GetPagedRange<TData, TOffset, TOperations>(
                Range<TData> currentRange,
                Range<TData> exactRange)
                where TOperations : struct,
                    IOpComparison<TData>,
                    IOpAddition<TData, TOffset>,
                    IOpSubtraction<TData, TOffset>
            {
                var operations = new TOperations();

                var exactMax = exactRange.Maximum;
                var currentMin = currentRange.Minimum;
                var currentMax = currentRange.Maximum;

                var diff = operations.Difference(currentMax, currentMin);

                var newUpperBound = operations.Add(currentMax, diff);
                var newLowerBound = operations.Subtract(currentMin, diff);

                // A maximum past the neighbouring page on either side puts the window with the
                // newest maximum at its upper edge.
                if ((operations.Compare(exactMax, newUpperBound) > 0) ||
                    (operations.Compare(exactMax, newLowerBound) < 0))
                {
                    var min = operations.Subtract(exactMax, diff);
                    return new Range<TData>(min, exactMax, operations);
                }
                else if (operations.Compare(exactMax, currentMax) > 0)
                {
                    // The maximum is within the next page, so the window advances by exactly one
                    // width.
                    return new Range<TData>(currentMax, newUpperBound, operations);
                }
                else
                {
                    // Otherwise the maximum lies below the window within one page, so the window
                    // steps back one width.
                    return new Range<TData>(newLowerBound, currentMin, operations);
                }
            }
        }
    }
}
