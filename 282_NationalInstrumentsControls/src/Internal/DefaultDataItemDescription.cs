/*
 * Describes one plot's data for the graph pipeline: it assigns each data dimension the renderer
 * requires to a source dimension index, records which scales read each source dimension, and keeps
 * a cache of the plot's raw buffers. Setting the renderer through UpdatePlotRenderer resets
 * Requirements and the cached Args, so it must come before CreateDimensionMapping.
 * CreateDimensionMapping must run before GetSourceDimension or GetScales is queried. The raw data
 * cache is filled by SetRawData and read back as fresh readable buffers by GetRawData. It is
 * dropped when the data source changes, when disposal is detected, or on dispose.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.Data;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    internal sealed class DefaultDataItemDescription : DataItemDescription
    {
        /// <summary>
        /// Formats the data index with the invariant culture, so index 12 always yields "12"
        /// whatever the current culture.
        /// </summary>
        public static readonly Func<DefaultDataItemDescription, string> DescriptionToDataIndex =
            d => d.DataIndex.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Source of default value 0 tagged as an index buffer; used when a dimension's computed
        /// source index would be negative.
        /// </summary>
        private static readonly DataDimensionSource _fallbackIndexSource =
            DataDimensionSource.WithTraits(DataDimensionSource.FromDefaultValue(0d), IndexBufferTrait.Instance);

        /// <summary>
        /// Returning null drops the trait, so only traits that IsChartState rejects survive this
        /// filter.
        /// </summary>
        internal static readonly Func<Trait, Trait> PurgeChartState = trait => IsChartState(trait) ? null : trait;

        /// <summary>
        /// Applied when caching raw data, so cached buffers carry neither chart-state traits nor
        /// caching-service traits.
        /// </summary>
        private static readonly Func<Trait, Trait> RawDataCacheTraitFilter
            = BufferLifetimeOperations.CombineTraitFilters(PurgeChartState, CachingServiceTrait.FilterCacheTraits);

        private readonly Dictionary<DataDimension, int> _dataDimensionToSourceDimension = new Dictionary<DataDimension, int>();
        /// <summary>
        /// Indexing creates an empty set through the factory, so scales can be added to a source
        /// dimension without registering it first.
        /// </summary>
        private readonly LazyLocalMap<int, ISet<IScale>> _sourceDimensionToScales
            = new LazyLocalMap<int, ISet<IScale>>(_ => new HashSet<IScale>());

        private DataDimensionArgs _args;
        private BufferCollection _rawDataCache;
        private PlotRenderer _renderer;

        public DefaultDataItemDescription(IQueryableGraph owner, int dataIndex) : base(owner, dataIndex)
        {
            ResetBypassMapping();
        }

        public PlotRenderer Renderer
        {
            get
            {
                return _renderer;
            }

            private set
            {
                // Assigning the same renderer again does not reset the cached Args or
                // Requirements.
                if (_renderer == value)
                    return;

                _renderer = value;
                OnRendererChanged();
            }
        }

        public IPlot Plot { get; private set; }

        public DataRequirements Requirements { get; private set; }

        public DataDimensionArgs Args
        {
            get
            {
                var owner = GraphOwner;
                // The cached args are rebuilt when none exist, when DataIndex is past the end of
                // AllPlots, or when the plot at DataIndex is no longer the one the args were built
                // for.
                if (_args == null || DataIndex >= owner.AllPlots.Count || owner.AllPlots[DataIndex] != _args.Plot)
                {
                    // When DataIndex is out of range, the plot last passed to UpdatePlotRenderer
                    // is used instead.
                    _args = _renderer.GetValueOrDefault(r => new DataDimensionArgs(r, DataIndex < owner.AllPlots.Count ? owner.AllPlots[DataIndex] : Plot, owner));
                }

                return _args;
            }
        }

        public bool HasRenderableData => DataSource != null && Requirements != null;

        public bool BypassMapping { get; set; }

        public void ResetBypassMapping()
        {
            var doOwner = Owner as System.Windows.DependencyObject;
            // Owners that are not dependency objects always turn bypass mapping off.
            BypassMapping = doOwner != null && doOwner.GetValue(GraphConfiguration.AttemptRawDataRenderingProperty).AssertType<bool>();
        }

        public void UpdatePlotRenderer(IPlot plot, PlotRenderer renderer)
        {
            Plot = plot;
            Renderer = renderer;
        }

        public int GetDimensionOffset(int totalDataCount, int firstSampleDataIndex)
        {
            int dimensionOffset;
            // Runs the same reference scan as CreateDimensionMapping and keeps only the computed
            // offset.
            GetDataReferences(totalDataCount, firstSampleDataIndex, out dimensionOffset);
            return dimensionOffset;
        }

        public void CreateDimensionMapping(int totalDataCount, int firstSampleDataIndex, Func<Type, DataDimensionSource, int> getUnassignedIndex)
        {
            // Both maps are cleared first, so repeated calls rebuild the mapping instead of adding
            // to it.
            _dataDimensionToSourceDimension.Clear();
            _sourceDimensionToScales.Clear();

            int dimensionOffset;
            var references = GetDataReferences(totalDataCount, firstSampleDataIndex, out dimensionOffset);
            int leftoverIndicesToShift = Math.Max(0, -dimensionOffset);
            int shiftedRight = 0;
            var dataDimensionCollection = Requirements.Dimensions;
            var indexedReferences = new Dictionary<PlotDimensionReference?, int>();
            for (int i = 0; i < references.Length; i++)
            {
                var d = dataDimensionCollection[i];
                var dataReference = references[i];
                var xyScale = d.Scale.GetScale(Args);
                var dataMapper = xyScale.GetDataMapper(GraphOwner);
                // Offset plus the number of distinct references seen so far. With offset 0 and two
                // distinct references, the dimensions get 0 and then 1.
                int addedCount = dimensionOffset + indexedReferences.Count;

                int sourceDimension;
                int prevDim;
                // A dimension repeating an earlier reference reuses that source index, so its
                // scales join the same set.
                if (dataReference.HasValue && indexedReferences.TryGetValue(dataReference, out prevDim))
                {
                    sourceDimension = prevDim;
                }
                else if (shiftedRight < leftoverIndicesToShift && addedCount + leftoverIndicesToShift < firstSampleDataIndex)
                {
                    // Shift this to the first sample so integer indices for other scales line up.
                    sourceDimension = addedCount + leftoverIndicesToShift;
                    // Bounded by leftoverIndicesToShift, so at most that many dimensions are moved
                    // forward.
                    shiftedRight++;
                }
                else if (addedCount - shiftedRight < 0)
                {
                    // The index would still be negative after shifting, so the caller allocates a
                    // new index backed by the default-0 source.
                    sourceDimension = getUnassignedIndex(dataMapper.DataType, _fallbackIndexSource);
                }
                else if (addedCount < totalDataCount)
                {
                    // Integer indices
                    sourceDimension = addedCount;
                }
                else if (!dataReference.HasValue)
                {
                    // Past the available data with no reference, the caller allocates an index
                    // from the dimension's own source.
                    sourceDimension = getUnassignedIndex(dataMapper.DataType, d.Source);
                }
                else if (dataReference.Value.PlotIndex == DataIndex)
                {
                    // Another data dimension of the same plot.
                    sourceDimension = dimensionOffset + dataReference.Value.Dimension;
                }
                else
                {
                    // A reference to another plot's dimension beyond the available data cannot be
                    // mapped.
                    throw ExceptionBuilder.NotSupported(LocalizationHelpers.NotLocalized("Indexed plot data requirement not yet supported: ") + dataReference);
                }

                // Dictionary.Add throws if the same data dimension occurs twice in
                // Requirements.Dimensions.
                _dataDimensionToSourceDimension.Add(d, sourceDimension);
                _sourceDimensionToScales[sourceDimension].Add(xyScale);

                if (dataReference.HasValue)
                {
                    // Recorded after assignment so later dimensions with the same reference take
                    // the first branch.
                    indexedReferences[dataReference] = sourceDimension;
                }
            }
        }

        public int GetSourceDimension(DataDimension dataDimension)
        {
            // Throws KeyNotFoundException for a dimension not mapped by the last
            // CreateDimensionMapping call.
            return _dataDimensionToSourceDimension[dataDimension];
        }

        public void AddScale(int sourceDimension, IScale scale)
        {
            _sourceDimensionToScales[sourceDimension].Add(scale);
        }

        public IEnumerable<IScale> GetScales(int sourceDimension)
        {
            return _sourceDimensionToScales[sourceDimension];
        }

        public IScale[] GetAllScales()
        {
            var result = new List<IScale>();
            // A scale used by several source dimensions appears once per dimension in the result.
            foreach (var set in _sourceDimensionToScales.CurrentValues)
            {
                result.AddRange(set);
            }

            return result.ToArray();
        }

        public BufferCollection GetRawData()
        {
            bool temp;
            return GetRawData(out temp);
        }

        public BufferCollection GetRawData(out bool disposed)
        {
            // A single disposed cached buffer invalidates the whole cache: it is disposed and null
            // is returned with disposed set to true.
            if (_rawDataCache != null && _rawDataCache.Any(b => b.IsDisposed))
            {
                // This should never happen, but is possible if the layered graph is not reset correctly across uses.
                DisposeRawDataCache();
                disposed = true;
                return null;
            }

            try
            {
                // Each call hands out new readable buffers, each tagged with a CachingServiceTrait
                // over the cached buffer's traits. An empty cache yields null with disposed false.
                var result = _rawDataCache?.Transform((object) null,
                    (i, buffer, _) =>
                    {
                        var readable = buffer.GetReadable();
                        readable.Traits.Add(new CachingServiceTrait(buffer.Traits));
                        return readable;
                    });
                disposed = false;
                return result;
            }
            catch (ObjectDisposedException ex)
            {
                // A buffer disposed during the transform is handled like the disposed case above.
                Log.Warning("Data Caching", "Could not retrieve cached data for plot {0} due to volatile data source change: {1}", DataIndex, ex);
                DisposeRawDataCache();
                disposed = true;
                return null;
            }
        }

        public void SetRawData(IList<IBuffer> rawData)
        {
            // The previous cache is released before readable, filtered copies of the new buffers
            // replace it.
            DisposeRawDataCache();
            _rawDataCache = CacheBufferOps.GetReadableBuffers(rawData, RawDataCacheTraitFilter);
        }

        /// <summary>
        /// Cached buffers belong to the old data source, so they are discarded.
        /// </summary>
        protected override void OnDataSourceChanged() => DisposeRawDataCache();

        protected override void DisposeCore()
        {
            DisposeRawDataCache();
            base.DisposeCore();
        }

        internal static bool IsChartState(Trait trait)
        {
            var namedValue = trait as NamedValueTrait;
            if (namedValue == null)
            {
                return false;
            }

            // Ordinal comparison, so names must match exactly, including case.
            return namedValue.Name.OrdinalEqual("New Samples Count") ||
                   namedValue.Name.OrdinalEqual(BufferExtensions.Aggregator);
        }

        private static BufferLifetimeOperations CacheBufferOps => BufferLifetimeOperations.CachedBuffersAndTraits;

        private IQueryableGraph GraphOwner => Owner.AssertType<IQueryableGraph>();

        private PlotDimensionReference?[] GetDataReferences(int totalDataCount, int firstSampleDataIndex, out int dimensionOffset)
        {
            var dataDimensionCollection = Requirements.Dimensions;
            var references = new PlotDimensionReference?[dataDimensionCollection.Count];
            for (int i = 0; i < references.Length; i++)
            {
                var d = dataDimensionCollection[i];
                var reference = new PlotDimensionReference(DataIndex, i);
                var dataReference = d.Source.GetPlotDimensionReference(reference, Args);
                references[i] = dataReference;
            }

            // Nulls are removed, so the count covers only distinct plot-dimension references.
            var hashSet = new HashSet<PlotDimensionReference?>(references);
            hashSet.Remove(null);
            int dimensionCount = hashSet.Count;

            int totalRemovedDataCount = totalDataCount - firstSampleDataIndex;
            // With 3 data items, first sample at 1 and 2 references, 2 >= 2 gives offset 1. With 1
            // item, first sample at 1 and 2 references, 0 < 2 gives 1 - 2 = -1, which
            // CreateDimensionMapping shifts forward.
            dimensionOffset = totalRemovedDataCount >= dimensionCount ? firstSampleDataIndex : totalDataCount - dimensionCount;

            return references;
        }

        private void OnRendererChanged()
        {
            // Forces the next Args read to rebuild its args from the new renderer.
            _args = null;
            Requirements = _renderer.GetValueOrDefault(r => r.GetDataRequirements());
        }

        private void DisposeRawDataCache()
        {
            CacheBufferOps.DisposeAllBuffers(_rawDataCache);
            // Clearing the field makes GetRawData return null until SetRawData runs again.
            _rawDataCache = null;
        }
    }
}
