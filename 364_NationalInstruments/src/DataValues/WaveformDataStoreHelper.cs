using System;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.DataValues
{   
    /// <summary>
    /// Caches information about the WaveformDataStore.  This data will need to be updated 
    /// whenever data is added to the WaveformDataStore.  
    /// </summary>
    /// <remarks>
    /// This class is used for optimization purposes so we can quickly access information about WaveformDataStore
    /// instead of iterating through the wrapped history buffer.
    /// </remarks>
    internal sealed class WaveformDataStoreHelper
    {
        private readonly IList<WaveformIndexerInfo> _indexerHelper = new List<WaveformIndexerInfo>();
        private readonly IList<WaveformIntervalCache> _intervalCache = new List<WaveformIntervalCache>();        
        private int _size;

        /// <summary>
        /// Constructs a default WaveformDataStoreHelper object.
        /// </summary>
        public WaveformDataStoreHelper()
        {
        }

        /// <summary>
        /// Constructs a WaveformDataStoreHelper object by copying data from another WaveformDataStoreHelper.
        /// </summary>
        /// <param name="helper">The WaveformDataStoreHelper to copy data from.</param>
        public WaveformDataStoreHelper(WaveformDataStoreHelper helper)
        {
            // Copies into this instance's own lists, so later changes to either helper do not
            // affect the other; the entries themselves are immutable tuples.
            EnumerableHelper.AddRange(IndexerInfo, helper.IndexerInfo);
            EnumerableHelper.AddRange(IntervalCache, helper.IntervalCache);
            _size = helper._size;
        }

        /// <summary>
        /// Property to store information about all waveforms in the WaveformDataStore
        /// </summary>
        /// <remarks>
        /// This collection holds special TupleData value containing information about the waveforms in the WaveformDataStore.
        /// Each TupleData element contains the pattern (count, length).  'count' is referring to how many waveforms exists in
        /// the WaveformDataStore with the corresponding 'length'.  For example if we added 3 1D waveforms to the
        /// WaveformDataStore with lengths of 3, 3, 4 respectively, the resulting collection would like this:
        /// (2, 3), (1, 4).
        /// </remarks>
        public IList<WaveformIndexerInfo> IndexerInfo
        {
            get
            {
                return _indexerHelper;
            }               
        }

        /// <summary>
        /// Property to store information about the total duration of all the waveforms that have the same Interval.
        /// </summary>
        /// <remarks>
        /// This collection holds special TupleData value containing information used to calculate the IDuration of a waveform.
        /// Each TupleData element contains the pattern (count, totalLength, interval).  'count' refers to how many waveforms
        /// have interval 'interval'.  'totalLength' refers to the combined lengths of the waveform resulting from the waveform.
        /// For example if we added 2 1D waveforms to the WaveformDataStore each containing of 3 elements both with Interval equal
        /// to the TimeSpan of 4ms (4ms, 3), and 3 2D waveforms (each with 4 samples) containing 8ms Interval ((8ms, 12), (8ms, 24)).
        /// </remarks>
        public IList<WaveformIntervalCache> IntervalCache
        {
            get
            {
                return _intervalCache;
            }
        }

        /// <summary>
        /// Updates the IndexerInfo (information on waveforms) and the IntervalCache collections.
        /// </summary>
        /// <param name="newWaveforms">The new IList of waveforms to be added</param>
        /// <param name="historyBuffer">The rolling buffer where the wavforms are stored</param>
        /// <returns>Count of the number of elements removed</returns>
        public int AddWaveforms(IReadOnlyList<ITimedWaveform> newWaveforms,
            IWrappedHistoryBuffer historyBuffer)
        {
            // An empty batch leaves the caches and the buffer shift untouched.
            if (newWaveforms.Count == 0)
                return 0;

            // Compute size and number of elements to remove from cache, based on rolling capacity.
            int numElementsToRemove = 0;
            int numElementsToAdd = newWaveforms.Count;
            
            IHistoryBuffer historyBufferObject = historyBuffer.Owner;
            // Counts here are waveforms, not samples; the removal count is capped at capacity.
            // Example: capacity 10, count 8, adding 5 removes 3.
            if (historyBufferObject.Count >= historyBufferObject.Capacity)
            {
                // When we're at capacity, always remove as many elements as we're adding.
                numElementsToRemove = Math.Min(numElementsToAdd, historyBufferObject.Capacity);
            }
            else if (historyBufferObject.Count + numElementsToAdd > historyBufferObject.Capacity)
            {
                // If we are near capacity, remove as many elements as necessary to stay in bounds.
                // This may result in removing zero elements.
                numElementsToRemove = Math.Min(
                    historyBufferObject.Count + numElementsToAdd - historyBufferObject.Capacity,
                    historyBufferObject.Capacity);
            }

            // Remove necessary number of elements
            int size = RemoveWaveforms(numElementsToRemove, numElementsToAdd, historyBuffer);

            // Create new local cache to hold information on the newly added waveforms.
            IList<WaveformIndexerInfo> newIndexerHelper = new List<WaveformIndexerInfo>();
            IList<WaveformIntervalCache> newIntervalCache = new List<WaveformIntervalCache>();

            int indexQueueIndex = 0;
            int intervalQueueIndex = 0;

            // Waveforms beyond the rolling capacity would be removed right away, so skip the oldest ones.
            int rollingBufferRemoveIndex = newWaveforms.Count > historyBufferObject.Capacity
                ? newWaveforms.Count - historyBufferObject.Capacity 
                : 0;

            // Capture information about the waveforms being newly added 
            ITimedWaveform waveform1 = newWaveforms[rollingBufferRemoveIndex];
            WaveformIndexerInfo indexerInfo1 = new WaveformIndexerInfo(1, waveform1.SampleCount);
            WaveformIntervalCache intervalInfo1 = new WaveformIntervalCache(1, waveform1.SampleCount, 
                waveform1.PrecisionTiming.SampleInterval);
            newIndexerHelper.Add(indexerInfo1);
            newIntervalCache.Add(intervalInfo1);
            // Counts samples of the waveforms actually kept, which feeds _size and the shift
            // amount below.
            int totalNewDurationSize = waveform1.SampleCount;

            for (int currentIndex = 1 + rollingBufferRemoveIndex; 
                currentIndex < newWaveforms.Count; ++currentIndex)
            {
                ITimedWaveform waveform2 = newWaveforms[currentIndex];
                WaveformIndexerInfo indexerInfo2 = new WaveformIndexerInfo(1, waveform2.SampleCount);
                
                // Update the waveform information holding the combined information about all waveforms that exist
                // in the WaveformDataStore.
                // If the length has not changed since the last time info was updated just update
                // count in the existing IndexerInfo WaveformInformation element (saves memory).
                WaveformIndexerInfo oldIndexerInfo = newIndexerHelper[indexQueueIndex];
                // Run-length encoding: consecutive waveforms of equal length share one entry.
                // Lengths 3, 3, 4 give (2, 3), (1, 4).
                if (indexerInfo2.WaveformLength == oldIndexerInfo.WaveformLength)
                {   
                    newIndexerHelper[indexQueueIndex] =
                        new WaveformIndexerInfo(oldIndexerInfo.WaveformCount + 1, oldIndexerInfo.WaveformLength);
                }
                else
                {
                    newIndexerHelper.Add(indexerInfo2);
                    indexQueueIndex++;
                }

                // Update the UniformInterval holding the combined duration for waveforms.
                WaveformIntervalCache intervalInfo2 = new WaveformIntervalCache(1, waveform2.SampleCount, 
                    waveform2.PrecisionTiming.SampleInterval);
                WaveformIntervalCache oldIntervalInfo = newIntervalCache[intervalQueueIndex];
                // Intervals are merged the same way; totals sum sample counts. Two waveforms of 3
                // samples at 4 ms give (2, 6, 4 ms).
                if (intervalInfo2.Interval == oldIntervalInfo.Interval)
                {
                    newIntervalCache[intervalQueueIndex] =
                        new WaveformIntervalCache(oldIntervalInfo.WaveformCount + 1,
                            oldIntervalInfo.IntervalLength + waveform2.SampleCount, oldIntervalInfo.Interval);
                }
                else
                {
                    newIntervalCache.Add(intervalInfo2);
                    intervalQueueIndex++;
                }

                // Keep size updated with newly added waveform sizes. 
                totalNewDurationSize += waveform2.SampleCount;
            }

            // Joins the new run to the last stored run when lengths match, so the cache stays
            // maximally merged across calls.
            if (_indexerHelper.Count > 0 && newIndexerHelper[0].WaveformLength ==
                _indexerHelper[_indexerHelper.Count - 1].WaveformLength)
            {
                // First waveform being added is the same length as the last waveform in the 
                // WaveformDataStore. Therefore the waveforms should be summarized as waveform pairs.
                WaveformIndexerInfo latestInfo = newIndexerHelper[0];
                WaveformIndexerInfo oldInfo = _indexerHelper[_indexerHelper.Count - 1];
                _indexerHelper[_indexerHelper.Count - 1] =
                    new WaveformIndexerInfo(latestInfo.WaveformCount + oldInfo.WaveformCount,
                        latestInfo.WaveformLength);
                // The first new entry has just been folded into the last stored one, so only the
                // rest are appended.
                EnumerableHelper.AddRange(_indexerHelper, newIndexerHelper.Where((x, index) => index > 0));
            }
            else
            {
                EnumerableHelper.AddRange(_indexerHelper, newIndexerHelper);
            }
            

            // Update intervalInfo
            if (_intervalCache.Count > 0 && newIntervalCache[0].Interval == 
                _intervalCache[_intervalCache.Count-1].Interval)
            {
                // The first waveform being added has the same interval and 
                // therefore should be summarized into previously added waveform tuple 
                WaveformIntervalCache latestInterval = newIntervalCache[0];
                WaveformIntervalCache oldInterval = _intervalCache[_intervalCache.Count - 1];
                _intervalCache[_intervalCache.Count - 1] =
                    new WaveformIntervalCache(
                        latestInterval.WaveformCount + oldInterval.WaveformCount,
                        latestInterval.IntervalLength + oldInterval.IntervalLength,
                        latestInterval.Interval);
                EnumerableHelper.AddRange(_intervalCache, newIntervalCache.Where((x, index) => index > 0));
            }
            else
            {
                EnumerableHelper.AddRange(_intervalCache, newIntervalCache);
            }

            // _size was already reduced by removals, so after this it is the sample total of the
            // waveforms now cached.
            _size += totalNewDurationSize;
            
            // As elements are added to the historyBuffer the start changes, and the cache 
            // doesn't know this. Therefore we need to inform it to update accordingly
            // so that we map data to the correct interval
            historyBuffer.ShiftAmount = historyBuffer.PreviousSampleCount + totalNewDurationSize - _size;
            historyBuffer.PreviousSampleCount = _size;
            
            // Returns samples removed, not the number of waveforms.
            return size;
        }

        /// <summary>
        /// Updates the IndexerInfo (information on waveforms) and the IntervalCache collections after removal
        /// of the necessary number of elements.
        /// </summary>
        /// <param name="numToRemove">Number of elements to be removed from the WaveformDataStore</param>
        /// <param name="numNewElements">Number of new elements to be added</param>
        /// <param name="historyBuffer">The rolling buffer where the wavforms are stored</param>
        /// <returns>Count of the number of elements removed</returns>
        int RemoveWaveforms(int numToRemove, int numNewElements, IWrappedHistoryBuffer historyBuffer)
        {
            // The removal count is in waveforms; nothing cached means nothing to decrement.
            if (numToRemove == 0 || _indexerHelper.Count == 0)
                return 0;

            int numRemoved = 0;
            int removalQueueIndex = 0;
            int numElementsToDecrement = 0;
            
            // The while loop iterates through the waveform indexer and removes  
            // waveforms until we have removed the total quantity number of waveforms.
            // If the number of elements being added is greater than the total capacity then
            // we don't care about the older elements. So a shortcut is used.
            if (numNewElements >= historyBuffer.Owner.Capacity)
            {
                numElementsToDecrement = _size;
                _indexerHelper.Clear();
                _intervalCache.Clear();
                _size = 0;
                return numElementsToDecrement;
            }

            // removalQueueIndex is never advanced; the loop ends when the count is met or the
            // indexer list is empty.
            while (numRemoved != numToRemove && removalQueueIndex < _indexerHelper.Count)
            {
                WaveformIndexerInfo element = _indexerHelper[0];
                // Partial run: only part of the oldest run is dropped. Example: run (3, 4) with 2
                // to remove becomes (1, 4) and frees 8 samples.
                if (numToRemove - numRemoved < element.WaveformCount)
                {
                    numElementsToDecrement += (numToRemove - numRemoved) * element.WaveformLength;
                    _indexerHelper[0] =
                        new WaveformIndexerInfo(element.WaveformCount - (numToRemove - numRemoved),
                            element.WaveformLength);
                    numRemoved = numToRemove;
                }
                else
                {
                    numRemoved += element.WaveformCount;
                    numElementsToDecrement += (element.WaveformCount * element.WaveformLength);
                    _indexerHelper.RemoveAt(0);
                }
            }

            // Subtracted after the indexer loop because the interval loop below does not change
            // the size.
            _size -= numElementsToDecrement;

            // With the intervals the removing elements is a bit different since we need to 
            // calculate the total duration of the waveform being removed before
            // removing it from the collection if we are only partially removing elements.
            numRemoved = 0;
            removalQueueIndex = 0;
            while (numRemoved != numToRemove && removalQueueIndex < _intervalCache.Count)
            {
                WaveformIntervalCache element = _intervalCache[0];
                if (numToRemove - numRemoved < element.WaveformCount)
                {
                    // This case will occur when there are two 1-D waveforms with the same interval
                    // and only one needs to be removed, total duration is 7seconds (2 * 3.5), and
                    // after removing waveform 1 total duration is 3.5 seconds.
                    int sizeToRemove = 0;
                    
                    for (int i = numRemoved; i < numToRemove; i++)
                    {
                        // Sample counts are read from the buffer by waveform position, since the
                        // interval entry only stores a combined total.
                        sizeToRemove += historyBuffer.GetSampleCount(i);
                    }

                    _intervalCache[0] = new WaveformIntervalCache(
                        element.WaveformCount - (numToRemove - numRemoved),
                        element.IntervalLength - sizeToRemove, element.Interval);
                    numRemoved = numToRemove;
                }
                else
                {
                    numRemoved += element.WaveformCount;
                    _intervalCache.RemoveAt(0);
                }
            }

            return numElementsToDecrement;
        }
    }

    /// <summary>
    /// Immutable (count, length) run; updates always replace the entry with a new instance.
    /// </summary>
    internal class WaveformIndexerInfo : Tuple<int,int>
    {
        public WaveformIndexerInfo(int waveformCount, int waveformLength)
        : base(waveformCount, waveformLength)
        {}

        public int WaveformCount
        {
            get { return Item1; }
        }
        public int WaveformLength
        {
            get { return Item2; }
        }
    }

    /// <summary>
    /// Immutable (count, total samples, interval) run for waveforms sharing one sample interval.
    /// </summary>
    internal class WaveformIntervalCache : Tuple<int, int, PrecisionTimeSpan>
    {
        public WaveformIntervalCache(int waveformCount, int totalIntervalLength, PrecisionTimeSpan interval)
            : base(waveformCount, totalIntervalLength, interval)
        { }

        public int WaveformCount
        {
            get { return Item1; }
        }
        public int IntervalLength
        {
            get { return Item2; }
        }
        public PrecisionTimeSpan Interval
        {
            get { return Item3; }
        }
    }
}
