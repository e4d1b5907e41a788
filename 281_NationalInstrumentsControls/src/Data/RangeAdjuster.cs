using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Data;
using NationalInstruments.Data.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Specifies the methodology for adjusting a range. 
    /// </summary>
    [TypeConverter(typeof(EnumObjectConverter<RangeAdjuster>))]
    public abstract class RangeAdjuster : EnumObject
    {
        #region Fields

        /// <summary>
        /// Each method is a single shared instance, so they can be compared by reference and need
        /// no state of their own.
        /// </summary>
        private static readonly RangeAdjuster _noneInstance = new NoneAdjuster();
        private static readonly RangeAdjuster _fitExactlyInstance = new FitExactlyAdjuster();
        private static readonly RangeAdjuster _fitVisibleExactlyInstance = new FitVisibleExactlyAdjuster();
        private static readonly RangeAdjuster _fitLooselyInstance = new FitLooselyAdjuster();
        private static readonly RangeAdjuster _fitVisibleLooselyInstance = new FitVisibleLooselyAdjuster();
        private static readonly RangeAdjuster _continuousChartingInstance = new ContinuousChartingAdjuster();
        private static readonly RangeAdjuster _pagedChartingInstance = new PagedChartingAdjuster();

        /// <summary>
        /// Each maker builds a delegate for a concrete data type at run time, binding the matching
        /// offset and operations types to the object-typed placeholders of the helper it is given.
        /// </summary>
        private static readonly IGenericMaker<Func<IEnumerable<IBuffer>, IDataMapper, IRange>>
            _getAdjustedRangeHelperMaker =
                new GenFunc2Maker
                    <IEnumerable<IBuffer>, IDataMapper, IRange, RangeAdjuster, IOpAddition<object, object>>(
                    GetAdjustedRangeHelper<object, object, IOpAddition<object, object>>);

        private static readonly IGenericMaker<Func<IEnumerable<IBuffer>, IDataMapper, IRange>>
            _getChartAdjustedRangeHelperMaker =
                new GenFunc2Maker
                    <IEnumerable<IBuffer>, IDataMapper, IRange, RangeAdjuster, IOpAddition<object, object>>(
                    GetChartAdjustedRangeHelper<object, object, IOpAddition<object, object>>);

        private static readonly IGenericMaker<Func<IEnumerable<IBuffer>, IDataMapper, IRange>>
            _getPagedChartingRangeHelperMaker =
                new GenFunc2Maker
                    <IEnumerable<IBuffer>, IDataMapper, IRange, RangeAdjuster, IOpAddition<object, object>>(
                    GetPagedChartingRangeHelper<object, object, IOpAddition<object, object>>);

        #endregion

        #region Public Static Properties

        /// <summary>
        /// Returns the singleton of a range adjusting method that doesn't adjust the range.
        /// </summary>
        public static RangeAdjuster None
        {
            get { return _noneInstance; }
        }

        /// <summary>
        /// Returns the singleton of a range adjusting method that adjusts the range to exactly encompass the data.
        /// </summary>
        /// <remarks>
        /// When viewing is enabled on an axis, this property will perform range calculation based 
        /// on the data of the entire plot. If you want to adjust the range once viewing is enabled, 
        /// use the FitVisibleExactly property.
        /// </remarks>
        public static RangeAdjuster FitExactly
        {
            get { return _fitExactlyInstance; }
        }

        /// <summary>
        /// Returns the singleton of a range adjusting method that adjusts the range to exactly encompass the
        /// visible data. 
        /// </summary>
        /// <remarks>
        /// This range adjuster adjusts the viewed range of an axis.
        /// </remarks>
        public static RangeAdjuster FitVisibleExactly
        {
            get { return _fitVisibleExactlyInstance; }
        }

        /// <summary>
        /// Returns the singleton of a range adjusting method that adjusts the range to approximately encompass the data.
        /// </summary>
        /// <remarks>
        /// When viewing is enabled on an axis, this property will perform range calculation based 
        /// on the data of the entire plot. If you want to adjust the range once viewing is enabled, 
        /// use the FitVisibleLoosely property.
        /// </remarks>
        public static RangeAdjuster FitLoosely
        {
            get { return _fitLooselyInstance; }
        }

        /// <summary>
        /// Returns the singleton of a range adjusting method that adjusts the range to approximately encompass the visible data.
        /// </summary>
        /// <remarks>
        /// This range adjuster adjusts the viewed range of an axis.
        /// </remarks>
        public static RangeAdjuster FitVisibleLoosely
        {
            get { return _fitVisibleLooselyInstance; }
        }

        /// <summary>
        /// Returns the singleton of the range adjuster for setting an axis range as data comes in.
        /// </summary>
        public static RangeAdjuster ContinuousChart
        {
            get { return _continuousChartingInstance; }
        }

        /// <summary>
        /// Returns the singleton of the range adjuster that creates a single page of paged charting.
        /// </summary>
        public static RangeAdjuster PagedChart
        {
            get { return _pagedChartingInstance; }
        }

        /// <summary>
        /// Gets a value indicating whether the adjuster requires visible data to operate.
        /// </summary>
        public virtual bool RequiresVisibleData
        {
            get { return false; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets an adjusted range.
        /// </summary>
        /// <typeparam name="TData">
        /// The type of data for the adjusted range.       
        /// </typeparam>
        /// <param name="data">
        /// The data to evaluate.
        /// </param>
        /// <param name="mapper">
        /// The mapper.
        /// </param>
        /// <returns>
        /// The adjusted range.
        /// </returns>
        public Range<TData> GetAdjustedRange<TData>(BufferCollection<TData> data, IRangeDataMapper<TData> mapper)
        {
            // Both arguments are checked here; the Core overrides may assume non-null input.
            DalneLix.NotNull(DalneLix.GuardParam(data, "data"));
            DalneLix.NotNull(DalneLix.GuardParam(mapper, "mapper"));

            return GetAdjustedRangeCore(data, mapper);
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Gets an adjusted range.
        /// </summary>
        /// <typeparam name="TData">
        /// The type of data for the adjusted range.       
        /// </typeparam>
        /// <param name="data">
        /// The data to evaluate.
        /// </param>
        /// <param name="mapper">
        /// The mapper.
        /// </param>
        /// <returns>
        /// The adjusted range.
        /// </returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1006:DoNotNestGenericTypesInMemberSignatures",
            Justification = "This will just have to do for now")]
        protected abstract Range<TData> GetAdjustedRangeCore<TData>(
            IEnumerable<Buffer<TData>> data,
            IRangeDataMapper<TData> mapper);
        #endregion

        #region Private Static Methods
        
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1502:AvoidExcessiveComplexity",
            Justification = "TODO")]
        internal static bool GetMinMax<TData, TOffset, TOperations>(IEnumerable<Buffer<TData>> data, ref TData min, ref TData max)
            where TOperations : struct, IOpComparison<TData>, IOpAddition<TData, TOffset>, IOpSubtraction<TData, TOffset>, IOpScalarMultiplication<TData>, IOpNumeric<TData>
        {
            // Stays true until the first usable value is found; it decides whether a value
            // replaces min and max or is compared with them. Null and empty buffers never change
            // it.
            bool initial = true;
            TOperations operations = new TOperations();

            foreach (Buffer<TData> buffer in data)
            {
                if (buffer == null || buffer.Size == 0)
                {
                    continue;
                }

                NamedIndicesTrait namedIndicesTrait = buffer.Traits.GetTraits<NamedIndicesTrait>().FirstOrDefault();
                MonotonicityTrait monotonicityTrait = buffer.Traits.GetTraits<MonotonicityTrait>().FirstOrDefault();
                if (namedIndicesTrait != null)
                {
                    List<int> indices = namedIndicesTrait.Indices.ToList();
                    if (!indices.IsEmpty())
                    {
                        // A single named index with no prior data keeps the current range width
                        // and centers it on that sample, since one point gives no width of its
                        // own. Example: incoming range 0..10 and the sample 42 give 37..47. This
                        // only applies before any value has been found; after that the index is
                        // folded in like any other.
                        if (indices.Count == 1 && initial)
                        {
                            // The width is taken from the min and max passed in by the caller,
                            // which at this point are still the mapper's current range, so the
                            // helpers must seed min and max with that range for this branch to
                            // keep the width.
                            TOffset rangeWidth = operations.Difference(max, min);
                            // The offset is moved into the data type so it can be halved with
                            // scalar multiplication, then turned back into an offset measured from
                            // zero.
                            TData multiplier = operations.Add(operations.Zero, rangeWidth);
                            TData offset = operations.Multiply(multiplier, 0.5);
                            TOffset halfWidth = operations.Difference(offset, operations.Zero);
                            max = operations.Add(buffer[indices[0]], halfWidth);
                            min = operations.Subtract(buffer[indices[0]], halfWidth);
                            initial = false;
                        }
                        else
                        {
                            foreach (int index in namedIndicesTrait.Indices)
                            {
                                TData val = buffer[index];
                                if (IsSpecialValue(val))
                                {
                                    continue;
                                }

                                if (initial)
                                {
                                    min = val;
                                    max = val;
                                    initial = false;
                                }
                                else if (operations.Compare(val, min) < 0)
                                {
                                    min = val;
                                }
                                else if (operations.Compare(val, max) > 0)
                                {
                                    max = val;
                                }
                            }
                        }
                    }
                }
                else if (monotonicityTrait != null && monotonicityTrait.Monotonicity == Monotonicity.Ascending)
                {
                    // For an ascending buffer the first and last samples are the extremes, so only
                    // the two ends are read. If the first sample is an invalid double the whole
                    // buffer is skipped, even when later samples are valid.
                    if (IsSpecialValue(buffer[0]))
                    {
                        continue;
                    }

                    if (initial)
                    {
                        min = buffer[0];
                        // The last sample is not checked for being invalid, so a trailing NaN or
                        // infinity can become the maximum here.
                        max = buffer[buffer.Size - 1];
                        initial = false;
                    }
                    else
                    {
                        TData dataMin = buffer[0];
                        TData dataMax = buffer[buffer.Size - 1];
                        min = operations.Compare(dataMin, min) < 0 ? dataMin : min;
                        max = operations.Compare(dataMax, max) > 0 ? dataMax : max;
                    }
                }
                else
                {
                    // Asks for an extreme-samples trait covering exactly the whole buffer,
                    // creating it if absent, so the min and max indices come from the trait
                    // instead of a full scan on every call.
                    var scope = new TraitScope(0, buffer.Size);
                    var traitOptions = new TraitQueryOptions
                    {
                        CreateMissingTraits = true,
                        Scope = scope,
                        ScopeComparison = ScopeComparison.Exact,
                        TraitType = typeof(ExtremeSamplesTrait)
                    };
                    var rangeTraits = buffer.Traits.GetTraits(traitOptions).Cast<ExtremeSamplesTrait>();
                    if (rangeTraits.Count() > 0)
                    {
                        // FirstOrDefault yields index 0 when the trait lists no minimum or
                        // maximum, so sample 0 is used in that case.
                        int minIndex = rangeTraits.First().MinimumIndices.FirstOrDefault();
                        TData minVal = buffer[minIndex];
                        int maxIndex = rangeTraits.First().MaximumIndices.FirstOrDefault();
                        TData maxVal = buffer[maxIndex];
                        // When both extremes are invalid values, min and max stay at the caller's
                        // seeds but initial is still cleared below, so the method reports success
                        // with the incoming range.
                        if (!IsSpecialValue(minVal))
                        {
                            if (initial)
                            {
                                min = minVal;
                            }
                            else if (operations.Compare(minVal, min) < 0)
                            {
                                min = minVal;
                            }
                        }

                        if (!IsSpecialValue(maxVal))
                        {
                            if (initial)
                            {
                                max = maxVal;
                            }
                            else if (operations.Compare(maxVal, max) > 0)
                            {
                                max = maxVal;
                            }
                        }

                        initial = false;
                    }
                    else
                    {
                        // Fallback full scan that ignores invalid doubles; a buffer holding only
                        // invalid values leaves min, max and initial unchanged.
                        foreach (TData val in buffer.Where(v => !IsSpecialValue(v)))
                        {
                            if (initial)
                            {
                                initial = false;
                                min = max = val;
                            }
                            else
                            {
                                if (operations.Compare(val, min) < 0)
                                {
                                    min = val;
                                }

                                if (operations.Compare(val, max) > 0)
                                {
                                    max = val;
                                }
                            }
                        }
                    }
                }
            }

            // True only if at least one buffer contributed a value. When it returns false, min and
            // max are left as the caller passed them.
            return !initial;
        }

        /// <summary>
        /// Only double data can hold special values, so every other type is always treated as
        /// valid. Any one special value among the arguments makes the result true.
        /// </summary>
        private static bool IsSpecialValue<T>(params T[] values)
        {
            return typeof(T) == typeof(double) && values.Any(value => DataConverter.Convert<double>(value).IsSpecialValue());
        }

        private static IRange GetAdjustedRangeHelper<TData, TOffset, TOperations>(
            IEnumerable<IBuffer> data, IRangeDataMapper<TData> mapper)
            where TOperations : struct, IOpAddition<TData, TOffset>, IOpSubtraction<TData, TOffset>, IOpComparison<TData>, IOpScalarMultiplication<TData>, IOpNumeric<TData>
        {
            var operations = new TOperations();
            Range<TData> range = mapper.Range;
            TData min = range.Minimum;
            TData max = range.Maximum;

            // The result is ignored: with no usable data min and max keep the current range, so
            // the range is returned unchanged.
            GetMinMax<TData, TOffset, TOperations>(data.Cast<Buffer<TData>>(), ref min, ref max);

            // A zero-width result, such as a single constant value, is widened so the returned
            // range never has equal ends. The data value becomes the midpoint between the old
            // range end and its mirror image. Example: range 0..10 with all data at 4 gives 0..8;
            // with all data at 0 the else branch gives -10..0.
            if (operations.Compare(min, max) == 0)
            {
                // If the data lies above the old minimum, the old minimum is kept as the lower end
                // and the width is mirrored upward; otherwise the old maximum is kept and the
                // width is mirrored downward.
                if (operations.Compare(range.Minimum, max) < 0)
                {
                    TOffset difference = operations.Difference(max, range.Minimum);
                    min = range.Minimum;
                    max = operations.Add(max, difference);
                }
                else
                {
                    TOffset difference = operations.Difference(range.Maximum, max);
                    max = range.Maximum;
                    min = operations.Subtract(min, difference);
                }
            }

            return new Range<TData>(min, max);
        }

        private static IRange GetChartAdjustedRangeHelper<TData, TOffset, TOperations>(
            IEnumerable<IBuffer> data, IRangeDataMapper<TData> mapper)
            where TOperations : struct, IOpAddition<TData, TOffset>, IOpSubtraction<TData, TOffset>, IOpComparison<TData>, IOpNumeric<TData>, IOpScalarMultiplication<TData>
        {
            var operations = new TOperations();
            Range<TData> range = mapper.Range;
            TData min = range.Minimum;
            TData max = range.Maximum;

            GetMinMax<TData, TOffset, TOperations>(data.Cast<Buffer<TData>>(), ref min, ref max);

            // only adjust the plot if the min is too far left
            TOffset span = operations.Difference(range.Maximum, range.Minimum);
            TData adjustedMin = operations.Subtract(max, span);
            int compare = operations.Compare(adjustedMin, max);
            if (compare < 0)
            {
                // The range moves only when the newest maximum leaves the current range or sits on
                // its lower edge; data still inside the range leaves the view where it is.
                if (!range.Contains(max) || operations.Compare(max, range.Minimum) == 0)
                {
                    // clear the plot if we have reached the end
                    if (operations.Compare(adjustedMin, operations.Zero) < 0 ||
                        operations.Compare(adjustedMin, max) > 0)
                    {
                        adjustedMin = operations.Zero;
                        max = operations.Add(adjustedMin, span);
                    }

                    range = new Range<TData>(adjustedMin, max);
                }
            }

            return range;
        }

        private static IRange GetPagedChartingRangeHelper<TData, TOffset, TOperations>(
            IEnumerable<IBuffer> data, IRangeDataMapper<TData> mapper)
            where TOperations : struct, IOpAddition<TData, TOffset>, IOpSubtraction<TData, TOffset>, IOpComparison<TData>, IOpNumeric<TData>, IOpScalarMultiplication<TData>
        {
            var operations = new TOperations();
            Range<TData> range = mapper.Range;
            // Unlike the other helpers, min and max start at default values, so with no usable
            // data max is the default and no new page is started unless the range maximum is at or
            // below it.
            TData min = default(TData);
            TData max = default(TData);

            GetMinMax<TData, TOffset, TOperations>(data.Cast<Buffer<TData>>(), ref min, ref max);

            TOffset span = operations.Difference(range.Maximum, range.Minimum);
            // Once the data reaches the upper bound the range advances by exactly one span.
            // Example: range 0..100 with data max 100 gives 100..200. It moves only one page per
            // call, even when the data has run several pages ahead.
            if (operations.Compare(max, range.Maximum) >= 0)
            {
                range = new Range<TData>(
                    operations.Add(range.Minimum, span),
                    operations.Add(range.Maximum, span));
            }

            return range;
        }
    
        #endregion

        #region RangeAdjuster Implementations
        private sealed class NoneAdjuster : RangeAdjuster
        {
            #region Protected Methods
            /// <summary>
            /// Gets an adjusted range.
            /// </summary>
            /// <typeparam name="TData">
            /// The data type of the range.</typeparam>
            /// <param name="data">
            /// The data to evaluate.
            /// </param>
            /// <param name="mapper">
            /// The mapper.
            /// </param>
            /// <returns>
            /// The adjusted range.
            /// </returns>
            protected override Range<TData> GetAdjustedRangeCore<TData>(
                IEnumerable<Buffer<TData>> data,
                IRangeDataMapper<TData> mapper)
            {
                // Leaves the axis as it is, whatever the data.
                return mapper.Range;
            }
            #endregion

            /// <summary>
            /// Gets the name of the range adjusting methodology.
            /// </summary>
            public override string Name
            {
                get { return "None"; }
            }
        }

        private sealed class FitExactlyAdjuster : RangeAdjuster
        {
            #region Protected Methods
            /// <summary>
            /// Gets an adjusted range.
            /// </summary>
            /// <typeparam name="TData">
            /// The data type of the range.</typeparam>
            /// <param name="data">
            /// The data to evaluate.
            /// </param>
            /// <param name="mapper">
            /// The mapper.
            /// </param>
            /// <returns>
            /// The adjusted range.
            /// </returns>
            protected override Range<TData> GetAdjustedRangeCore<TData>(
                IEnumerable<Buffer<TData>> data,
                IRangeDataMapper<TData> mapper)
            {
                DalneLix.NotNull(DalneLix.GuardParam(data, "data"));
                Func<IEnumerable<IBuffer>, IDataMapper, IRange> del =
                    _getAdjustedRangeHelperMaker.Make(typeof(TData));
                // The helper builds a new Range<TData> from the min and max it finds, so the cast
                // back to the typed range holds for whatever data type the maker was built for.
                return (Range<TData>)del(data.Cast<IBuffer>(), mapper);
            }
            #endregion

            /// <summary>
            /// Gets the name of the range adjusting methodology.
            /// </summary>
            public override string Name
            {
                get { return "FitExactly"; }
            }
        }

        private sealed class FitVisibleExactlyAdjuster : RangeAdjuster
        {
            #region Protected Methods
            /// <summary>
            /// Gets an adjusted range.
            /// </summary>
            /// <typeparam name="TData">
            /// The data type of the range.</typeparam>
            /// <param name="data">
            /// The data to evaluate.
            /// </param>
            /// <param name="mapper">
            /// The mapper.
            /// </param>
            /// <returns>
            /// The adjusted range.
            /// </returns>
            protected override Range<TData> GetAdjustedRangeCore<TData>(
                IEnumerable<Buffer<TData>> data,
                IRangeDataMapper<TData> mapper)
            {
                // Uses the same calculation as FitExactly; it differs only in reporting that it
                // needs visible data, so the caller is expected to pass only the visible buffers.
                return _fitExactlyInstance.GetAdjustedRangeCore(data, mapper);
            }
            #endregion
            /// <summary>
            /// Gets the name of the range adjusting methodology.
            /// </summary>
            public override string Name
            {
                get { return "FitVisibleExactly"; }
            }

            public override bool RequiresVisibleData
            {
                get { return true; }
            }
        }

        private sealed class FitLooselyAdjuster : RangeAdjuster
        {
            #region Protected Methods
            /// <summary>
            /// Gets an adjusted range.
            /// </summary>
            /// <typeparam name="TData">
            /// The data type of the range.</typeparam>
            /// <param name="data">
            /// The data to evaluate.
            /// </param>
            /// <param name="mapper">
            /// The mapper.
            /// </param>
            /// <returns>
            /// The adjusted range.
            /// </returns>
            protected override Range<TData> GetAdjustedRangeCore<TData>(
                IEnumerable<Buffer<TData>> data,
                IRangeDataMapper<TData> mapper)
            {
                // Starts from the exact fit and rounds outward to a step of one tenth of the
                // nearest power of ten of the span. Example: data 3..47 has span 44, log10 is
                // about 1.64 and rounds to 2, so the step is 10 and the range becomes 0..50.
                Range<TData> range = _fitExactlyInstance.GetAdjustedRangeCore(data, mapper);
                TData min = range.Minimum;
                TData max = range.Maximum;

                var power = mapper.Descriptor as IOpPower<TData, TData>;
                var division = mapper.Descriptor as IOpDivision<TData, TData>;
                var continuous = mapper.Descriptor as IOpContinuous<TData>;
                var conversion = mapper.Descriptor as IOpLosslessConversion<double, TData>;
                var subtraction = mapper.Descriptor as IOpSubtraction<TData, TData>;
                var multiplication = mapper.Descriptor as IOpMultiplication<TData, TData>;
                // The rounding runs only when the axis descriptor supplies every operation it
                // needs; otherwise the exact range is returned.
                if (new object[]
                        {
                            power,
                            division,
                            continuous,
                            conversion,
                            subtraction,
                            multiplication
                        }.All(o => o != null))
                {
                    TData range2 = subtraction.Difference(max, min);
                    TData ten = conversion.Convert(10.0);
                    TData magnitude = power.Logarithm(ten, range2);
                    TData magnitudeRounded = continuous.Round(magnitude);
                    TData mod = conversion.Convert(1.0);
                    TData modifiedMagnitude = subtraction.Subtract(magnitudeRounded, mod);
                    TData modifiedPower = power.Power(ten, modifiedMagnitude);
                    TData newMin = multiplication.Multiply(continuous.Floor(division.Divide(min, modifiedPower)), modifiedPower);
                    TData newMax = multiplication.Multiply(continuous.Ceiling(division.Divide(max, modifiedPower)), modifiedPower);
                    // A zero span gives an infinite or NaN logarithm, and then the rounded bounds
                    // are discarded and the exact range is kept.
                    if (!IsSpecialValue(newMin, newMax))
                    {
                        range = new Range<TData>(newMin, newMax);
                    }
                }

                return range;
            }
            #endregion

            /// <summary>
            /// Gets the name of the range adjusting methodology.
            /// </summary>
            public override string Name
            {
                get { return "FitLoosely"; }
            }
        }

        private sealed class FitVisibleLooselyAdjuster : RangeAdjuster
        {
            #region Protected Methods
            /// <summary>
            /// Gets an adjusted range.
            /// </summary>
            /// <typeparam name="TData">
            /// The data type of the range.</typeparam>
            /// <param name="data">
            /// The data to evaluate.
            /// </param>
            /// <param name="mapper">
            /// The mapper.
            /// </param>
            /// <returns>
            /// The adjusted range.
            /// </returns>
            protected override Range<TData> GetAdjustedRangeCore<TData>(
                IEnumerable<Buffer<TData>> data,
                IRangeDataMapper<TData> mapper)
            {
                // Same calculation as FitLoosely; the caller is expected to pass only visible data
                // because this reports that it needs it.
                return _fitLooselyInstance.GetAdjustedRangeCore(data, mapper);
            }
            #endregion

            /// <summary>
            /// Gets the name of the range adjusting methodology.
            /// </summary>
            public override string Name
            {
                get { return "FitVisibleLoosely"; }
            }

            public override bool RequiresVisibleData
            {
                get { return true; }
            }
        }

        private sealed class ContinuousChartingAdjuster : RangeAdjuster
        {
            /// <summary>
            /// Gets the name of the range adjusting methodology.
            /// </summary>
            public override string Name
            {
                get { return "ContinuousChart"; }
            }

            /// <summary>
            /// Gets an adjusted range that follows the most recent data as it comes in.
            /// </summary>
            /// <typeparam name="TData">
            /// The data type of the range.</typeparam>
            /// <param name="data">
            /// The data to evaluate.
            /// </param>
            /// <param name="mapper">
            /// The mapper.
            /// </param>
            /// <returns>
            /// The adjusted range.
            /// </returns>
            protected override Range<TData> GetAdjustedRangeCore<TData>(
                IEnumerable<Buffer<TData>> data,
                IRangeDataMapper<TData> mapper)
            {
                DalneLix.NotNull(DalneLix.GuardParam(data, "data"));
                Func<IEnumerable<IBuffer>, IDataMapper, IRange> del =
                    _getChartAdjustedRangeHelperMaker.Make(typeof(TData));
                return (Range<TData>)del(data.Cast<IBuffer>(), mapper);
            }
        }

        private sealed class PagedChartingAdjuster : RangeAdjuster
        {
            /// <summary>
            /// Gets the name of the range adjusting methodology.
            /// </summary>
            public override string Name
            {
                get { return "PagedChart"; }
            }

            /// <summary>
            /// Gets an adjusted range based on the data specified and starts a new page when the max
            /// of the data reaches the upper bound of the current range.
            /// </summary>
            /// <typeparam name="TData">
            /// The data type of the range.</typeparam>
            /// <param name="data">
            /// The data to evaluate.
            /// </param>
            /// <param name="mapper">
            /// The mapper.
            /// </param>
            /// <returns>
            /// The adjusted range.
            /// </returns>
            protected override Range<TData> GetAdjustedRangeCore<TData>(
                IEnumerable<Buffer<TData>> data,
                IRangeDataMapper<TData> mapper)
            {
                DalneLix.NotNull(DalneLix.GuardParam(data, "data"));
                Func<IEnumerable<IBuffer>, IDataMapper, IRange> del =
                    _getPagedChartingRangeHelperMaker.Make(typeof(TData));
                return (Range<TData>)del(data.Cast<IBuffer>(), mapper);
            }
        }
        #endregion

        /// <summary>
        /// Sealed so that every adjuster reports the base type, letting the enum converter treat
        /// all the singletons as one enumeration.
        /// </summary>
        public sealed override Type UnderlyingType
        {
            get { return typeof(RangeAdjuster); }
        }
    }
}
