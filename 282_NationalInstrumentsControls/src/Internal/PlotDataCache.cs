/*
 * Maps plot indices to cached PlotData through three implementations. Empty is a shared cache that
 * is always empty and rejects Update. Single caches only plot 0, and Default caches any index. On
 * Update, an entry is replaced only when the incoming Data compares unequal to the cached Data.
 * The buffers of the replaced copy are then disposed and the new data is copied with the
 * CachedBuffersAndTraits operations. The dictionary interface members all route through
 * TryGetPlotData and GetEnumerator.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Class for caching PlotData from a DataModel's OnDataChanged call that conditionalizes cache invalidation based on new buffer containers.
    /// </summary>
    internal abstract class PlotDataCache : IReadOnlyDictionary<int, PlotData>
    {
        public abstract int Count { get; }
        public bool Contains(int plotIndex)
        {
            return TryGetPlotData(plotIndex, out var plotData);
        }
        public abstract bool TryGetPlotData(int plotIndex, out PlotData plotData);

        /// <returns>If any plot data was cached</returns>
        public abstract bool Update(IReadOnlyDictionary<int, PlotData> plotData);
        
        public abstract IEnumerator<KeyValuePair<int, PlotData>> GetEnumerator();

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:Identifier 'Single' contains type name", Justification = "Not related to System.Single.")]
        public static PlotDataCache Single()
        {
            return new SingleImpl();
        }
        /// <summary>
        /// One shared instance; calling Update on it throws NotSupported.
        /// </summary>
        public static readonly PlotDataCache Empty = new EmptyImpl();
        public static PlotDataCache Default()
        {
            return new DefaultImpl();
        }
        /// <summary>
        /// Used both to copy incoming data and to dispose cached buffers, so copies and disposals
        /// stay paired.
        /// </summary>
        private static BufferLifetimeOperations CacheBufferOps => BufferLifetimeOperations.CachedBuffersAndTraits;

        #region IReadOnlyDictionary support
        IEnumerable<int> IReadOnlyDictionary<int, PlotData>.Keys => this.Select(kvp => kvp.Key);
        IEnumerable<PlotData> IReadOnlyDictionary<int, PlotData>.Values => this.Select(kvp => kvp.Value);
        /// <summary>
        /// Throws KeyNotFound instead of returning the empty PlotData that TryGetPlotData supplies
        /// on a miss.
        /// </summary>
        PlotData IReadOnlyDictionary<int, PlotData>.this[int key]
        {
            get
            {
                if (!TryGetPlotData(key, out var plotData))
                    throw ExceptionBuilder.KeyNotFound();
                return plotData;
            }
        }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        bool IReadOnlyDictionary<int, PlotData>.ContainsKey(int key) => Contains(key);
        bool IReadOnlyDictionary<int, PlotData>.TryGetValue(int key, out PlotData value) => TryGetPlotData(key, out value);
        #endregion

        #region PlotDataCaches

        private sealed class EmptyImpl : PlotDataCache
        {
            public override int Count => 0;

            public override bool TryGetPlotData(int plotIndex, out PlotData plotData)
            {
                plotData = PlotData.Empty;
                return false;
            }

            public override bool Update(IReadOnlyDictionary<int, PlotData> plotData) 
                => throw ExceptionBuilderBase.NotSupported();

            public override IEnumerator<KeyValuePair<int, PlotData>> GetEnumerator()
            {
                yield break;
            }
        }

        private sealed class SingleImpl : PlotDataCache
        {
            /// <summary>
            /// Null until a plot 0 entry is first cached.
            /// </summary>
            private PlotData? _plotData;
            public override int Count => _plotData.HasValue ? 1 : 0;

            public override bool TryGetPlotData(int plotIndex, out PlotData plotData)
            {
                plotData = _plotData ?? PlotData.Empty;
                // Any index other than 0 reports a miss, even when data is cached.
                return plotIndex == 0 && _plotData.HasValue;
            }

            /// <summary>
            /// Keys other than 0 are ignored. Returns true whenever key 0 is present, even if its
            /// Data was unchanged and nothing was copied; empty data is cached rather than removed.
            /// </summary>
            public override bool Update(IReadOnlyDictionary<int, PlotData> plotData)
            {
                if (plotData.TryGetValue(0, out var newPlotData))
                {
                    if (_plotData?.Data != newPlotData.Data)
                    {
                        CacheBufferOps.DisposeAllBuffers(_plotData?.Buffers);
                        _plotData = newPlotData.Copy(CacheBufferOps);
                    }
                    return true;
                }       
                return false;
            }

            public override IEnumerator<KeyValuePair<int, PlotData>> GetEnumerator()
            {
                if (_plotData.HasValue) yield return Create.Dictionary(0, _plotData.Value);
            }
        }

        private sealed class DefaultImpl : PlotDataCache
        {
            #region Data Members

            private readonly Dictionary<int, PlotData> _plotData = new Dictionary<int, PlotData>();

            #endregion

            #region Overridden Members

            /// <summary>
            /// Get the PlotData for this PlotIndex
            /// </summary>
            /// <param name="plotIndex">The requested plotIndex.</param>
            /// <param name="plotData">The resulting PlotData.</param>
            public override bool TryGetPlotData(int plotIndex, out PlotData plotData)
            {
                return _plotData.TryGetValue(plotIndex, out plotData);
            }

            /// <summary>
            /// Count indicating the number of plots we have
            /// </summary>
            public override int Count => _plotData.Count;

            #endregion

            #region Methods

            /// <summary>
            /// Cache array index data.
            /// </summary>
            /// <param name="plotIndex">Index to cache data at.</param>
            /// <param name="data">Data to cache.</param>
            private void CacheData(int plotIndex, PlotData data)
            {
                // An equal Data means the cached copy is kept and nothing is disposed.
                if (_plotData.TryGetValue(plotIndex, out var cachedData))
                {
                    if (cachedData.Data == data.Data)
                        return;
                    CacheBufferOps.DisposeAllBuffers(cachedData.Buffers);
                }

                // Empty data drops the entry, after its old buffers were disposed above, instead
                // of caching an empty copy.
                if (data.IsEmpty)
                {
                    _plotData.Remove(plotIndex);
                    return;
                }
                _plotData[plotIndex] = data.Copy(CacheBufferOps);
            }

            /// <summary>
            /// Update the list of available plot data.
            /// </summary>
            /// <param name="plotData">Plot data to set the available plots to.</param>
            /// <returns>If there were any plot updates.</returns>
            public override bool Update(IReadOnlyDictionary<int, PlotData> plotData)
            {
                foreach (var kvp in plotData)
                    CacheData(kvp.Key, kvp.Value);

                // True whenever the input has any entries, even when all of them matched cached
                // Data.
                return plotData.Count > 0;
            }

            #endregion

            #region Implementation of IEnumerable<KeyValuePair<int,PlotData>>

            /// <summary>
            /// Returns an enumerator that iterates through the collection.
            /// </summary>
            /// <returns>
            /// An <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
            /// </returns>
            /// <filterpriority>1</filterpriority>
            public override IEnumerator<KeyValuePair<int, PlotData>> GetEnumerator()
            {
                return _plotData.GetEnumerator();
            }

            #endregion
        }
        #endregion
    }
}
