using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Data.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Decimates single shot data before mapping it, for performance. Includes
    /// support for caching the decimated data for dynamic ranges.
    /// </summary>
    internal sealed class PreMapOptimizationStep : IPipelineStep, IDisposable
    {
        #region Fields

        /// <summary>
        /// Used to get the caching overlap between buffers.
        /// </summary>
        private static readonly IGenericMaker<Func<IBuffer, IBuffer, IRangeDataMapper, Pair<int, int>>> _getCacheOverlapMaker;

        /// <summary>
        /// Used to determine if the cached range is compatible with the range
        /// from the current data.
        /// </summary>
        private static readonly IGenericMaker<Func<IDataMapper, IRange, bool, bool>> _isCachedRangeCompatibleMaker;

        /// <summary>
        /// Query the buffer for its attached <see cref="ExtremeSamplesTrait"/>.
        /// This is expected to be attached during decimation only for vertical
        /// series, and is required when mapping with vertically sorted series
        /// and highlight extremes.
        /// </summary>
        private static readonly TraitQueryOptions _createExtremeSamplesTrait;

        /// <summary>
        /// Query all values that are available in the local and global scopes.
        /// </summary>
        private static readonly TraitQueryOptions _getGlobalScopeTraits;

        /// <summary>
        /// Used to indicate that the data were already decimated and should
        /// not be decimated again after mapping.
        /// </summary>
        private static readonly NamedValueTrait _disablePostMappingDecimation;

        /// <summary>
        /// The decimation to use. If null, then no decimation is performed.
        /// </summary>
        private readonly DataDecimation _decimation;

        /// <summary>
        /// The horizontal buffer indices to optimize.
        /// </summary>
        private readonly int[] _horizontalIndices;

        /// <summary>
        /// The vertical buffer indices to optimize.
        /// </summary>
        private readonly int[] _verticalIndices;

        /// <summary>
        /// The previously processed buffers, only for single chart data.
        /// </summary>
        private BufferCollection _cachedDecimatedChartData;

        /// <summary>
        /// The range associated with the <see cref="_cachedDecimatedChartData"/>.
        /// </summary>
        private IRange _cachedRange;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes the <see cref="PreMapOptimizationStep"/> type.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "You have to call .Create() on returned value before using it to actually initialize fields. Compiler doesn't allow you to do that inline")]
        static PreMapOptimizationStep()
        {
            // Compiled generic callers let the typed overloads be invoked from untyped mappers and
            // buffers, selected by data type at run time.
            _getCacheOverlapMaker = GenericMemberUtility.CreateMethodMaker<IBuffer, IBuffer, IRangeDataMapper, Pair<int, int>>(() => GetCacheOverlap<int>(null, null, null));
            _isCachedRangeCompatibleMaker = GenericMemberUtility.CreateMethodMaker<IDataMapper, IRange, bool, bool>(() => IsCachedRangeCompatible<int>(null, default(Range<int>), false));
            _createExtremeSamplesTrait = TraitQueryOptions.CreateTrait<ExtremeSamplesTrait>();
            // Matches every trait in the stream scope (the default query).
            _getGlobalScopeTraits = new TraitQueryOptions();
            // Read by DataDecimation under the name that ChartIndexData sets to true.
            _disablePostMappingDecimation = new NamedValueTrait(BufferExtensions.EnablePostMappingDecimation, false);

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PreMapOptimizationStep"/> class.
        /// </summary>
        /// <param name="optimize">Whether or not optimization should be performed.</param>
        /// <param name="requirements">The data requirements for decimation.</param>
        /// <param name="dimensions">The number of dimensions in the contract.</param>
        /// <param name="horizontalIndices">The horizontal buffer indices to decimate.</param>
        /// <param name="verticalIndices">The vertical buffer indices to decimate.</param>
        public PreMapOptimizationStep(bool optimize, DataRequirements requirements, int dimensions, IList<int> horizontalIndices, IList<int> verticalIndices)
        {
            // Without both flags, _decimation stays null and the index arrays stay empty, so the
            // step passes data through unchanged.
            if (optimize && requirements.HasOptimization) 
            {
                _decimation = requirements.Decimation;
                _horizontalIndices = horizontalIndices.ToArray();
                _verticalIndices = verticalIndices.ToArray();
            }
            else
            {
                _horizontalIndices = Default<int>.EmptyArray;
                _verticalIndices = Default<int>.EmptyArray;
            }

            // The contract has the same number of inputs and outputs, since buffers are replaced
            // one for one.
            Contracts = PipelineContractCollection.ForSingleContract(new PipelineContract(dimensions, dimensions), false);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the contracts handled by this step.
        /// </summary>
        public PipelineContractCollection Contracts { get; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Disposes of any cached decimated data.
        /// </summary>
        public void Dispose()
        {
            // Goes through the setter, so the cached buffers are disposed.
            CachedDecimatedChartData = null;
        }

        /// <summary>
        /// Decimates the supplied data.
        /// </summary>
        /// <param name="data">The data to decimate.</param>
        public void Invoke(PipelineDataSet data)
        {
            using (var incomingData = new BufferCollection(data.ExtractAll<IBuffer>()))
            {
                IRangeDataMapper xMapper;
                IRangeDataMapper yMapper;
                var compatibility = CacheCompatibility.Incompatible;
                var context = GetContext(incomingData, out xMapper, out yMapper, out compatibility);

                using (var decimatedData = DecimateAndCacheData(incomingData, context, xMapper, yMapper, compatibility))
                {
                    // Readable buffers are taken before decimatedData is disposed at the end of
                    // the using block.
                    data.PublishAll(UseBufferOps.GetReadableBuffers(decimatedData));
                }
            }
        }

        #endregion

        #region Private Static Properties

        /// <summary>
        /// The <see cref="BufferLifetimeOperations"/> to perform on the buffers
        /// when caching them.
        /// </summary>
        private static BufferLifetimeOperations CacheBufferOps
        {
            get { return BufferLifetimeOperations.CachedBuffersAndTraits; }
        }

        /// <summary>
        /// The <see cref="BufferLifetimeOperations"/> to perform on the buffers
        /// when keeping only the buffers.
        /// </summary>
        private static BufferLifetimeOperations UseBufferOps
        {
            get { return BufferLifetimeOperations.BuffersOnly; }
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Gets a collection of buffers containing all cached data, or an empty
        /// collection if no data is cached.
        /// </summary>
        private BufferCollection CachedDecimatedChartData
        {
            // Returns an empty collection rather than null, so callers can check Count and indexes
            // without a null test.
            get { return _cachedDecimatedChartData ?? BufferCollection.Empty; }
            set 
            {
                if (_cachedDecimatedChartData != value)
                {
                    // The old cache is disposed before it is replaced. The inequality check keeps
                    // the step from disposing a collection that is being re-assigned to itself.
                    _cachedDecimatedChartData.SafeDispose();
                    _cachedDecimatedChartData = value;
                }
            }
        }

        #endregion

        #region Private Static Methods

        /// <summary>
        /// Gets the x values from both the cached data and the newly decimated
        /// data, then finds where there is overlap between them. Essentially,
        /// this locates the values from which the no longer visible cached data
        /// must be removed and new decimated data must be added.
        /// </summary>
        /// <typeparam name="TData">The type of the data.</typeparam>
        /// <param name="cachedHorizontalData">The horizontal data that was previously decimated.</param>
        /// <param name="newHorizontalData">The new horizontal data.</param>
        /// <param name="xMapper">The x-axis data mapper.</param>
        /// <returns>A <see cref="Pair"/> containing the start and end points for inserting new data.</returns>
        private static Pair<int, int> GetCacheOverlap<TData>(Buffer<TData> cachedHorizontalData, Buffer<TData> newHorizontalData, IRangeDataMapper<TData> xMapper)
        {
            // The search key for the cached buffer is the first new horizontal value, not a cached
            // one. It finds where cached data that is still visible begins. The cached maximum
            // then finds where the not-yet-decimated new data begins.
            var cachedHorizontalMin = newHorizontalData[0];
            var cachedHorizontalMax = cachedHorizontalData[cachedHorizontalData.Size - 1];
            var comparer = xMapper.Range.Comparer;

            int cachedLocation;
            cachedHorizontalData.BinarySearch(cachedHorizontalMin, comparer, out cachedLocation);
            int newLocation;
            var newOffset = newHorizontalData.BinarySearch(cachedHorizontalMax, comparer, out newLocation);

            // A negative cached location from the search is clamped to 0, so the whole cache is
            // kept. The new insert index adds the search offset to the location, which lets the
            // caller check it against 0 and the buffer size.
            return Create.Pair(Math.Max(0, cachedLocation), newLocation + newOffset);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Gets the association between horizontal and vertical collections based
        /// on the <see cref="ProcessingContextTrait"/> instances attached to the
        /// buffers in the respective collections, or <c>null</c> if there were no
        /// <see cref="ProcessingContextTrait"/> instances found.
        /// </summary>
        /// <param name="data">The buffers to use to find scale information.</param>
        /// <param name="xMapper">The x mapper.</param>
        /// <param name="yMapper">The y mapper.</param>
        /// <param name="compatibility">The compatibility of the cache with the incoming data.</param>
        /// <returns>The context that was fetched or <c>null</c>.</returns>
        private ProcessingContextTrait GetContext(BufferCollection data, out IRangeDataMapper xMapper, out IRangeDataMapper yMapper, out CacheCompatibility compatibility)
        {
            if (_decimation == null)
            {
                xMapper = null;
                yMapper = null;
                compatibility = CacheCompatibility.Incompatible;
                return null;
            }

            // Only the first horizontal and vertical indices are used. When _decimation is set,
            // the index arrays came from the constructor's lists and must be non-empty.
            var horizontalIndex = _horizontalIndices[0];
            var verticalIndex = _verticalIndices[0];
            var horizontalBuffer = data[horizontalIndex];
            var verticalBuffer = data[verticalIndex];
            var horizontal = ProcessingContextTrait.Get(horizontalBuffer.Traits);
            var vertical = ProcessingContextTrait.Get(verticalBuffer.Traits);

            if (horizontal == null || vertical == null)
            {
                xMapper = null;
                yMapper = null;
            }
            else
            {
                horizontal.DataMapper.TryUnwrapTo(out xMapper);
                vertical.DataMapper.TryUnwrapTo(out yMapper);
            }

            // if we had a compatible chart range, we don't need to give Decimate any of the
            // chart data so we end up using the full time range
            int? newSamplesCount;
            // Caching is attempted only for a linear x mapper, a single horizontal buffer, and
            // buffers that carry chart traits. Everything else is decimated in full on every
            // update.
            if (xMapper is ILinearDataMapper && _horizontalIndices.Length == 1 && IsChartData(horizontalBuffer.Traits, out newSamplesCount))
            {
                // A missing sample count is treated as no new data.
                bool hasNewChartData = newSamplesCount.HasValue && newSamplesCount.Value > 0;
                compatibility = IsCachedRangeCompatible(xMapper, hasNewChartData)
                 ? CacheCompatibility.CompatibleChart
                 : CacheCompatibility.IncompatibleChart;
            }
            else
            {
                compatibility = CacheCompatibility.Incompatible;
            }

            // The horizontal buffer's context is returned. It is null whenever either buffer lacks
            // a ProcessingContextTrait.
            return horizontal;
        }

        /// <summary>
        /// Gets a value indicating whether the given buffer represents chart
        /// data.
        /// </summary>
        /// <param name="horizontalTraits">The horizontal buffer's traits containing chart information.</param>
        /// <param name="newSamplesCount">The new samples count from the chart state trait.</param>
        /// <returns>Whether the given traits are from chart data.</returns>
        private static bool IsChartData(TraitSet horizontalTraits, out int? newSamplesCount)
        {
            newSamplesCount = MathUtility.GetIntegerTrait(horizontalTraits, "New Samples Count");
            // A buffer counts as chart data if it has a new-samples count or a verifier, even when
            // the count is absent.
            return newSamplesCount.HasValue || MathUtility.GetIntegerTrait(horizontalTraits, BufferExtensions.Verifier).HasValue;
        }

        /// <summary>
        /// Processes the vertical data which will undergo a yMapper vertical
        /// adjustment attempt.
        /// </summary>
        /// <param name="decimatedData">The buffers to use to find the vertical buffers.</param>
        /// <param name="verticalIndices">An index into the vertical buffers.</param>
        private static void EnsureExtremeSamplesTraits(BufferCollection decimatedData, int[] verticalIndices)
        {
            foreach(var index in verticalIndices)
            {
                var buffer = decimatedData[index];
                IRangeDataMapper yMapper;
                var context = ProcessingContextTrait.Get(buffer.Traits);
                // we could generate extremes for any mapper, but we know only numerical ones actually do it
                if (context != null && context.UseBufferForAdjusting && context.DataMapper.TryUnwrapTo(out yMapper) &&
                    yMapper.RangeAdjuster != RangeAdjuster.None)
                {
                    buffer.Traits.GetTraits(_createExtremeSamplesTrait);
                }
            }
        }

        /// <summary>
        /// Takes a trait from the old data and maybe gives it to the new
        /// data when the join traits are run.
        /// </summary>
        /// <param name="trait">The trait to maybe add to the new buffer.</param>
        /// <returns>Whether to actually add the given trait to the new buffer.</returns>
        private static Trait FilterSlicedJoinTraits(Trait trait)
        {
            // Every other trait is discarded during the join, since its scope describes only one
            // of the two joined buffers.
            return trait is ExtremeSamplesTrait || trait.Scope.IsGlobalScope() ? trait : null;
        }

        /// <summary>
        /// Joins all of the given buffers into a single buffer.
        /// </summary>
        /// <param name="existingDecimatedData">The buffer with the data in it.</param>
        /// <param name="newDecimatedData">The new data to add.</param>
        /// <returns>A new buffer with all of the data conjoined.</returns>
        private static IBuffer JoinBuffers(IBuffer existingDecimatedData, IBuffer newDecimatedData)
        {
            var joined = BufferExtensions.JoinBuffers(new IBuffer[] { existingDecimatedData, newDecimatedData }, FilterSlicedJoinTraits, false);
            return joined;
        }

        /// <summary>
        /// Restores the traits that did not come as part of the newly
        /// decimated data from the old data collection in one at a time.
        /// </summary>
        /// <param name="data">The data to decimate.</param>
        /// <param name="decimatedData">The buffers that will have their global traits restored.</param>
        private static void RestoreGlobalTraits(BufferCollection data, BufferCollection decimatedData)
        {
            for (var i = 0; i < decimatedData.Count; i++)
            {
                var dataBuffer = data[i];
                var decimatedBuffer = decimatedData[i];
                // Chart state traits are skipped. LazyLoading is set to Skip in the query options,
                // so unloaded lazy traits are not forced to load here.
                var restoredTraits = dataBuffer.Traits.GetTraits(_getGlobalScopeTraits).Where(trait => !DefaultDataItemDescription.IsChartState(trait));
                decimatedBuffer.Traits.AddRange(restoredTraits);
            }
        }

        /// <summary>
        /// Decimates the data. If possible, it uses a cached decimation in
        /// order to facilitate dynamic ranges.
        /// </summary>
        /// <param name="data">The raw data to decimate.</param>
        /// <param name="context">The context with min/max information.</param>
        /// <param name="xMapper">The x-axis data mapper.</param>
        /// <param name="yMapper">The y-axis data mapper.</param>
        /// <param name="compatibility">The cache compatibility.</param>
        /// <returns>A cloneable structure containing the decimated data.</returns>
        private BufferCollection DecimateAndCacheData(BufferCollection data, ProcessingContextTrait context, IRangeDataMapper xMapper, IRangeDataMapper yMapper, CacheCompatibility compatibility)
        {
            // Context is only null when the mappers are also null, so the short-circuit keeps
            // context from being dereferenced. An invalid render area size leaves the data
            // undecimated.
            if (_decimation == null || xMapper == null || yMapper == null || !context.IsRenderAreaSizeValid)
            {
                return data;
            }

            BufferCollection decimatedData;
            // Falls back to a full decimation when the cache is unusable or the incremental path
            // fails.
            if (compatibility != CacheCompatibility.CompatibleChart || !TryDecimateAndCacheChartData(data, context, xMapper, yMapper, out decimatedData))
            {
                decimatedData = _decimation.Decimate(data, _horizontalIndices, _verticalIndices, xMapper, yMapper, context.RenderAreaSize);

                // Both chart outcomes, compatible and incompatible, record a new cache and range
                // after a full decimation. Non-chart data never does.
                if (compatibility != CacheCompatibility.Incompatible)
                {
                    _cachedRange = xMapper.GetRange();
                    // The result is cached only when decimation actually shrank the data.
                    // Otherwise null is assigned, which disposes any previous cache, and the next
                    // update decimates from scratch.
                    CachedDecimatedChartData = decimatedData[0].Size < data[0].Size
                        ? CacheBufferOps.GetReadableBuffers(decimatedData)
                        : null;
                }
            }

            // Every horizontal buffer is marked, including those returned from the cached path.
            foreach (var index in _horizontalIndices)
            {
                // Make sure downstream decimation doesn't re-decimate the data now that we've got a much smaller data set.
                decimatedData[index].Traits.Add(_disablePostMappingDecimation);
            }

            return decimatedData;
        }

        /// <summary>
        /// Gets a value indicating whether the cached range is compatible with
        /// the current range.
        /// </summary>
        /// <param name="xMapper">The x mapper.</param>
        /// <param name="hasNewChartData">Indicates whether there is new chart data.</param>
        /// <returns>Whether the cached range is compatible or not.</returns>
        private bool IsCachedRangeCompatible(IRangeDataMapper xMapper, bool hasNewChartData)
        {
            // Dispatches to the generic overload for the mapper's data type.
            var compatibility = _isCachedRangeCompatibleMaker.Make(xMapper.DataType);
            // With no cached range, the cache is always incompatible.
            return _cachedRange != null && compatibility(xMapper, _cachedRange, hasNewChartData);
        }

        /// <summary>
        /// Gets a value indicating whether the cached range is compatible with
        /// the current range.
        /// </summary>
        /// <typeparam name="TData">The type of the data.</typeparam>
        /// <param name="xMapper">The x mapper.</param>
        /// <param name="cachedRange">The cached range.</param>
        /// <param name="hasNewChartData">Indicates whether there is new chart data.</param>
        /// <returns>Whether the cached range is compatible or not.</returns>
        private static bool IsCachedRangeCompatible<TData>(IDataMapper<TData> xMapper, Range<TData> cachedRange, bool hasNewChartData)
        {
            var cachedMin = xMapper.Map(cachedRange.Minimum);
            var cachedMax = xMapper.Map(cachedRange.Maximum);
            var cachedDifference = Math.Abs(cachedMax - cachedMin);
            // The cached range is mapped through the current mapper into relative units. A span of
            // 1.0 means the cache covers exactly one visible width, so the axis zoom has not
            // changed since the cache was built. Any other span forces a full decimation.
            var isCompatible = MathUtility.AreClose(1.0, cachedDifference);

            // if we already have chart data to consume, don't bypass decimating it
            if (isCompatible && !hasNewChartData)
            {
                // With no new samples to consume, the cache is reusable only if it also sits
                // exactly on the visible relative range. A span of 1.0 that has shifted in
                // position fails here.
                isCompatible =
                    MathUtility.IsExactly(cachedMin, MathUtility.VisibleRelativeRange.Minimum) &&
                    MathUtility.IsExactly(cachedMax, MathUtility.VisibleRelativeRange.Maximum);
            }
            return isCompatible;
            
        }

        /// <summary>
        /// Attempts to decimate and cache the chart data.
        /// </summary>
        /// <param name="data">The raw data to decimate.</param>
        /// <param name="context">The context with min/max information.</param>
        /// <param name="xMapper">The x-axis data mapper.</param>
        /// <param name="yMapper">The y-axis data mapper.</param>
        /// <param name="decimatedData">The decimated chart data.</param>
        /// <returns>Whether the decimation was successful.</returns>
        [SuppressMessage("Microsoft.Design", "SA1503:Braces must not be omitted", Justification = "Moving to roslyn")]
        private bool TryDecimateAndCacheChartData(BufferCollection data, ProcessingContextTrait context, IRangeDataMapper xMapper, IRangeDataMapper yMapper, out BufferCollection decimatedData)
        {
            // Read once, because later assignments to CachedDecimatedChartData dispose the
            // previous collection.
            var cached = CachedDecimatedChartData;

            // There hasn't yet been a decimation to cache.
            if (cached.Count != data.Count || cached[0].Size == 0)
            {
                decimatedData = null;
                return false;
            }

            var horizontalIndex = _horizontalIndices[0];
            var horizontalBuffer = data[horizontalIndex];
            // The cached buffer at the same horizontal index is compared against the incoming one.
            var chartBuffer = cached[horizontalIndex];

            // can't use a cached decimation unless chart 'generation' is the same.
            var verifier = MathUtility.GetIntegerTrait(horizontalBuffer.Traits, BufferExtensions.Verifier);
            var chartVerifier = MathUtility.GetIntegerTrait(chartBuffer.Traits, BufferExtensions.Verifier);
            // A verifier mismatch means the chart buffer is a different generation, so its cached
            // decimation cannot be extended.
            if (chartVerifier != verifier)
            {
                decimatedData = null;
                return false;
            }

            // Find the indices of previously plotted data which are not visible after the current range adjustment.
            var offsets = _getCacheOverlapMaker.Make(xMapper.DataType)(chartBuffer, horizontalBuffer, xMapper);
            // Item1 is where still-visible cached data starts, and Item2 is where uncached new
            // data starts.
            var chartInsertIndex = offsets.Item1;
            var newInsertIndex = offsets.Item2;

            // The new data does not overlap the cached data.
            if (chartInsertIndex >= chartBuffer.Size || newInsertIndex <= 0 || newInsertIndex >= horizontalBuffer.Size)
            {
                decimatedData = null;
                return false;
            }

            // Slice the data which is not present in the cache.
            using (var ungraphedData = data.Slice(newInsertIndex, horizontalBuffer.Size - newInsertIndex))
            {
                // Decimate only the uncached horizontal and corresponding vertical.
                using (var newDecimatedData = _decimation.Decimate(ungraphedData, _horizontalIndices, _verticalIndices, xMapper, yMapper, context.RenderAreaSize))
                using (var slicedChartData = cached.Slice(chartInsertIndex, chartBuffer.Size - chartInsertIndex))
                {
                    // Insert the new data.
                    decimatedData = slicedChartData.Transform(newDecimatedData, (i, b, s) => JoinBuffers(b, s[i]));
                    // The join keeps only extreme-sample and global traits. Global traits from the
                    // incoming buffers at the same indices are re-added here, skipping chart
                    // state.
                    RestoreGlobalTraits(data, decimatedData);

                    // Cache the new data only if some was decimated away. Note that this makes the (reasonable) assumption that
                    // all horizontal data for a given chart has the same number of values.
                    if (newDecimatedData[horizontalIndex].Size < ungraphedData[horizontalIndex].Size)
                    {
                        // Captured before EnsureExtremeSamplesTraits and the linear-data trait
                        // change the trait set. The filter below uses this size.
                        var oldSize = decimatedData[0].Size;
                        // Extreme-sample traits are attached to vertical buffers whose mapper
                        // adjusts its range, before the result is cached.
                        EnsureExtremeSamplesTraits(decimatedData, _verticalIndices);
                        // The linear-data flag is carried over from the new decimation to the
                        // joined buffer.
                        if (MathUtility.HasBooleanTrait(newDecimatedData[0].Traits, BufferExtensions.DecimatedLinearDataTrait.Name))
                        {
                            decimatedData[0].Traits.Add(BufferExtensions.DecimatedLinearDataTrait);
                        }

                        // The old size is measured before new traits are added. Traits whose scope
                        // is shorter than the joined data came from the old cache's smaller
                        // extent, so they are dropped from the new cache.
                        CachedDecimatedChartData = CacheBufferOps.GetReadableBuffers(decimatedData, // Filter out temporal data traits from the old cache.
                            trait => trait.Scope.Length < oldSize ? null : trait);
                    }

                    // If some data was culled, cache from the first insertion point.
                    else if (chartInsertIndex > 0)
                    {
                        // Nothing new was decimated away, so no joined result is cached. If
                        // leading cached data scrolled out of view, the cache is trimmed to the
                        // still-visible slice.
                        CachedDecimatedChartData = CacheBufferOps.GetReadableBuffers(slicedChartData);
                    }
                }
            }

            // Reaching this point always means decimatedData was assigned.
            return decimatedData != null;
        }
        #endregion

        #region Enumerations

        /// <summary>
        /// The type of compatibility the cache had with incoming data.
        /// </summary>
        private enum CacheCompatibility { Incompatible, CompatibleChart, IncompatibleChart}

        #endregion
    }
}
