using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Provides access to history buffer data.
    /// </summary>
    /// <typeparam name="T">The data type of the history buffer.</typeparam>
    [SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface")]  // This class is enumerable.
    [NationalInstruments.DataInfrastructure.Descriptors.DataTypeDescriptorAttribute(typeof(HistoryBuffer1DDescriptor<>))]
    public sealed class WrappedHistoryBuffer<T> : IWrappedHistoryBuffer, IHistoryBufferChanged, IReadOnlyList<T>
    {
        /// <summary>
        /// A function that converts the array of elements to a list of <see cref="ITimedWaveform" />'s.
        /// </summary>
        internal static readonly Func<IReadOnlyList<T>, IReadOnlyList<ITimedWaveform>> WrapWaveformList;

        /// <summary>
        /// A function that decomposes a <see cref="WrappedHistoryBuffer{T}" /> into an array of 
        /// <see cref="IBuffer" />'s.
        /// </summary>
        private static readonly Func<WrappedHistoryBuffer<T>, IBuffer[]> _decompose;

        /// <summary>
        /// A function that decomposes a <see cref="ITimedWaveform" /> array into an array of 
        /// <see cref="IBuffer" />'s.
        /// </summary>
        private static readonly Func<T[], int, IBuffer, IBuffer, IBuffer[]> _decomposeWaveforms;

        /// <summary>
        /// The data types that are decomposed from this data type.  These are not T, but are in the form
        /// PlotData[].
        /// </summary>
        private static readonly ReadOnlyCollection<Type> _dimensionDataTypes;

        /// <summary>
        /// The data store that holds the underlying buffer data.
        /// </summary>
        private RawDataStore<T> _dataStore;

        /// <summary>
        /// This history buffer object's Y index into its 2D history buffer owner.
        /// </summary>
        private readonly int _plotIndex;

        /// <summary>
        /// The history buffer that owns this buffer.
        /// </summary>
        private readonly ICommonHistoryBufferState _owner;

        /// <summary>
        /// Sample count carried over from a source buffer by UpdateFrom; read and written through
        /// IWrappedHistoryBuffer.PreviousSampleCount.
        /// </summary>
        private int _previousSampleCount;
        /// <summary>
        /// Number of indices the cached joins and removals must move by; zero means the cached
        /// traits are reused unchanged.
        /// </summary>
        private int _shiftAmount;

        /// <summary>
        /// This contains the sample buffers from the history buffer that are decomposed 
        /// into a WaveformHistoryBuffer OperationDescriptor.
        /// </summary>
        private IBuffer _waveformSampleBuffer;

        /// <summary>
        /// This contains the waveform timing buffers from the history buffer that are
        /// decomposed into NamedIntegerTraits, PrecisionDates and PrecisionTime Spans.
        /// </summary>
        private IBuffer _waveformTimingBuffer;

        /// <summary>
        /// This contains the waveform buffer cache of intervals attributes which requires Decomposition
        /// and reconstruction of the NamedIntegerTrait collection for each Decompose request.
        /// </summary>
        private WaveformDataStoreHelper _dataStoreHelper;

        /// <summary>
        /// Flag to include the "New Samples Count" trait only on the first call to Decompose.
        /// Ideally, we would add this in the observer notification event but observers are
        /// Dispatched in priority order. Since metadata observers are processed before the 
        /// History Buffer Observer, the metadata observer may miss the NewSampleCount Trait.
        /// </summary>
        private bool _addedTrait;

        /// <summary>
        /// Keeps track of the last seen total count, and signals that the history was reset, if it ever got
        /// smaller in the subsequent integrations. In other words, this is tracking if a reset event occurred
        /// since the last integration.
        /// </summary>
        private int _totalCount;

        /// <summary>
        /// Tracks the NamedIntegerTrait that points to the joins between waveforms in the history buffer.
        /// </summary>
        private NamedIndicesTrait _joinsTrait;

        /// <summary>
        /// Tracks the NamedIntegerTrait that points to the removals between waveforms in the history buffer.
        /// </summary>
        private NamedIndicesTrait _removalsTrait;

        /// <summary>
        /// Gets the data store helper object for WaveformDataType storage.
        /// </summary>
        internal WaveformDataStoreHelper DataStoreHelper
        {
            get { return this._dataStoreHelper; }
            private set { this._dataStoreHelper = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WrappedHistoryBuffer{T}"/> class.
        /// </summary>
        /// <param name="owner">The buffer that represents the owning buffer.</param>
        /// <param name="plotNumber">The index corresponding to a row in the 2D History Buffer.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "plotNumber", Justification = "Could be used in the future.")]
        public WrappedHistoryBuffer(IHistoryBuffer owner, int plotNumber)
        {
            // The cast throws if the owner does not also implement ICommonHistoryBufferState, so
            // every owner must implement both interfaces.
            this._owner = (ICommonHistoryBufferState)owner;
            this.DataStoreHelper = new WaveformDataStoreHelper();
            // Leaves the data store null when the owner is neither a 2D nor a 1D history buffer of
            // T; DecomposeHistoryBuffer then returns empty buffers.
            InitializeDataStore(owner, plotNumber);
            this._plotIndex = plotNumber;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return FormattableString.Invariant($"{GetType().GetDisplayName()}: Capacity={this._owner.Capacity}, Count={this.Count}");
        }

        /// <summary>
        /// Copy non-immutable state to this instance from the source buffer.
        /// </summary>
        /// <param name="sourceBuffer">The buffer to copy from.</param>
        public void UpdateFrom(WrappedHistoryBuffer<T> sourceBuffer)
        {
            // Only mutable tracking state is copied; the owner, plot index and data store of this
            // instance are kept.
            this._previousSampleCount = sourceBuffer._previousSampleCount;
            this._totalCount = sourceBuffer._totalCount;
            this._joinsTrait = sourceBuffer._joinsTrait;
            this._removalsTrait = sourceBuffer._removalsTrait;

            // A new helper is built from the source's helper, so later additions here do not go
            // through the source's helper instance.
            this._dataStoreHelper = new WaveformDataStoreHelper(sourceBuffer.DataStoreHelper);

            // The sample buffer is copied under the same check because the two are always assigned
            // as a pair.
            if (sourceBuffer._waveformTimingBuffer != null)
            {
                this._waveformTimingBuffer = sourceBuffer._waveformTimingBuffer.GetReadable();
                this._waveformSampleBuffer = sourceBuffer._waveformSampleBuffer.GetReadable();
            }
        }

        /// <summary>
        /// Reinitializes the data stores of this buffer, fetching the latest view of the data store from the backend storage.
        /// </summary>
        internal void ReinitializeDataStores()
        {
            // recreate data store
            InitializeDataStore(this._owner, this._plotIndex);
        }

        /// <summary>
        /// Invalidates data from the buffer.
        /// </summary>
        public void Invalidate()
        {
            // Clearing the flag makes the next decomposition attach "New Samples Count" again.
            this._addedTrait = false;

            this._dataStore.As<IHistoryDataStore>()?.InvalidateDataStore();

            // Observers decompose on this event, so the store must be invalidated before it is
            // raised.
            OnDataChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Determine if there is a gap between previous waveform and current waveforms.
        /// </summary>
        /// <param name="previous">The previous timed waveform.</param>
        /// <param name="current">The current timed waveform.</param>
        /// <param name="isSignificantGap">Determines whether a gap exists between two waveforms.</param>
        /// <returns>True if the time interval does not match 0, 1+ deltaT over-the previous waveform's end time, false otherwise.</returns>
        private static bool HasTimingGap(ITimedWaveform previous, ITimedWaveform current, out bool isSignificantGap)
        {
            var previousTiming = previous.PrecisionTiming;
            var currentTiming = current.PrecisionTiming;

            // NOTE: Should only be called when previous != null and has more than 1 sample.

            var deltaT = previousTiming.SampleInterval;  // we know this is equal to current.PrecisionTiming.SampleInterval;
            // With previous=[t0, dt=1s, 10 samples], its last sample is at t0+9s; a continuous
            // current waveform starts at t0+10s, so timeDiff equals deltaT.
            var lastIndex = previous.SampleCount - 1;
            var lastTime = previousTiming.TimeStamp + PrecisionTimeSpan.FromSeconds(lastIndex * deltaT.TotalSeconds);
            var timeDiff = currentTiming.TimeStamp - lastTime;
            // A change of sample interval alone counts as a gap even when the start times line up.
            var hasGap = deltaT != currentTiming.SampleInterval || timeDiff != deltaT;

            // Significant only when time runs backwards, or the gap exceeds two intervals: with
            // dt=1s, timeDiff=3s gives 3-1=2>1.
            isSignificantGap = !hasGap ? false
                : timeDiff < PrecisionTimeSpan.Zero || timeDiff - deltaT > deltaT;

            return hasGap;
        }

        private void InitializeDataStore(IHistoryBuffer historyBuffer, int plotIndex)
        {
            if (historyBuffer is I2DHistoryBuffer<T> j)
            {
                this._dataStore = new RowDataStore<T>(j, plotIndex);
            }
            else if (historyBuffer is IHistoryBuffer<T> p)
            {
                this._dataStore = new HistoryBufferDataStore<T>(p);
            }
        }

        /// <summary>
        /// Decompose waveforms data and metadata over a time range split into the minimum number of disjoint blocks.
        /// </summary>
        /// <param name="waveforms">The waveforms history buffer.</param>
        /// <param name="count">The number of waveforms to decompose.</param>
        /// <param name="cachedTimingBuffer">A cache timing buffer.</param>
        /// <param name="cachedSampleBuffer">A cache sample buffer.</param>
        /// <returns>A buffer array containing waveform timing and sample buffers.</returns>
        private static IBuffer[] DecomposeWaveforms<TSample, TWaveform, TOperations>(
            TWaveform[] waveforms, int count, Buffer<PrecisionDateTime> cachedTimingBuffer, Buffer<TSample> cachedSampleBuffer)
            where TWaveform : ITimedWaveform
            where TOperations : struct, IOpMultiSample<TWaveform>
        {
            IBuffer decomposedTimingBuffer;
            IBuffer decomposedSampleBuffer;

            if (waveforms.Length > 0)
            {
                var operations = new TOperations();
                var trait = (Trait)null;
                // One slot per waveform plus one for the cached buffer placed in front of them.
                var n = 1 + waveforms.Length;

                var timingBuffers = new List<Buffer<PrecisionDateTime>>(n);
                var sampleBuffers = new List<Buffer<TSample>>(n);

                if (cachedTimingBuffer != null)
                {
                    timingBuffers.Add(cachedTimingBuffer.GetReadable(t => null));
                    sampleBuffers.Add(cachedSampleBuffer.GetReadable(t => null));
                }

                // Only the last count waveforms are decomposed; the earlier ones are assumed to be
                // already held in the cached buffers.
                var startIndex = waveforms.Length - count;

                for (int i = startIndex; i < waveforms.Length; i++)
                {
                    var waveform = waveforms[i];
                    Log.Assert(708394024, (int)waveform.PrecisionTiming.SampleIntervalMode != (int)WaveformSampleIntervalMode.None,
                        "History buffer requires waveforms to use precision timing.");

                    var subBuffers = operations.Decompose(waveform, trait);
                    using (var awBuffer = (Buffer<PrecisionDateTime>)subBuffers[0])
                    using (var asBuffer = (Buffer<TSample>)subBuffers[1])
                    {
                        // The readable copies are taken before the using blocks dispose the
                        // decomposed sub-buffers.
                        timingBuffers.Add(awBuffer.GetReadable(t => null));
                        sampleBuffers.Add(asBuffer.GetReadable(t => null));
                    }
                }

                // The cached buffer comes first, so the joined result keeps history order with the
                // new waveforms appended.
                decomposedTimingBuffer = BufferPool.Join(timingBuffers, Unit.None);
                decomposedSampleBuffer = BufferPool.Join(sampleBuffers, Unit.None);

                // The joined buffers are separate results, so the parts, including the cached
                // ones, are disposed here.
                timingBuffers.DisposeAll();
                sampleBuffers.DisposeAll();
            }
            else if (cachedTimingBuffer != null)
            {
                decomposedTimingBuffer = cachedTimingBuffer.GetReadable();
                decomposedSampleBuffer = cachedSampleBuffer.GetReadable();
            }
            else
            {
                // With no waveforms and no cache both results are null; callers must accept null
                // timing and sample buffers.
                decomposedSampleBuffer = null;
                decomposedTimingBuffer = null;
            }

            return new IBuffer[] { decomposedTimingBuffer, decomposedSampleBuffer };
        }

        /// <summary>
        /// Adds new data.
        /// </summary>
        /// <param name="newWaveforms">The new waveform history buffer data.</param>
        internal IReadOnlyList<ITimedWaveform> AddWaveforms(T[] newWaveforms)
        {
            var waveforms = WrapWaveformList(newWaveforms);
            // A positive return means the history wrapped and that many leading entries are
            // dropped from the cached buffers.
            var removedCount = this.DataStoreHelper.AddWaveforms(waveforms, this);
            if (removedCount > 0)
            {
                // If we detected the history buffer has wrapped around, decompose the entire buffer.
                var count = removedCount;
                // Assumes the cached timing buffer is not null whenever elements were removed.
                var sliceSize = this._waveformTimingBuffer.Size - count;
                if (sliceSize == 0)
                {
                    // When everything is removed the slice is empty; the offset is reset to zero
                    // so the slice starts at the beginning.
                    count = 0;
                }

                // The using blocks dispose the old buffers once the slices replacing them have
                // been taken.
                using (var awBuffer = this._waveformTimingBuffer)
                using (var asBuffer = this._waveformSampleBuffer)
                {
                    this._waveformTimingBuffer = awBuffer.Slice(count, sliceSize);
                    this._waveformSampleBuffer = asBuffer.Slice(count, sliceSize);
                }
            }

            // Decompose only the added or newly created waveform history buffer elements.
            using (var awBuffer = this._waveformTimingBuffer)
            using (var asBuffer = this._waveformSampleBuffer)
            {
                // At most Capacity waveforms can stay in the history, so any newer waveforms
                // beyond that are not decomposed.
                var min = Math.Min(newWaveforms.Length, _owner.Capacity);
                // The old cached buffers are passed in and disposed after the join, so only the
                // returned buffers stay valid.
                var decomposedBuffers = _decomposeWaveforms(newWaveforms, min, awBuffer, asBuffer);
                this._waveformTimingBuffer = decomposedBuffers[0];
                this._waveformSampleBuffer = decomposedBuffers[1];
            }

            return waveforms;
        }

        /// <summary>
        /// Decompose waveform history data and metadata buffers.
        /// </summary>
        /// <param name="historyBuffer">History buffer.</param>
        /// <returns>An array of compositions that represent the decomposition a waveform history buffer.</returns>
        private static IBuffer[] DecomposeHistoryBuffer(WrappedHistoryBuffer<T> historyBuffer)
        {
            var commonHistoryBufferState = historyBuffer._owner;
            var currentBuffer = historyBuffer._dataStore;
            if (currentBuffer == null)
            {
                return new IBuffer[] { BufferPool.GetEmptyBuffer<int>(), BufferPool.GetEmptyBuffer<T>() };
            }

            // What we have now is the number of old (unremoved) samples.
            var unremovedSampleCount = currentBuffer.Size;

            // The index buffer starts at TotalCount minus the retained size; e.g. TotalCount 1000
            // with 200 retained gives indices 800 to 999.
            var timingBuffer = DescriptorUtility.Create1DIndexBuffer(unremovedSampleCount, commonHistoryBufferState.TotalCount - unremovedSampleCount);
            var sampleBuffer = DescriptorUtility.CreateBuffer(currentBuffer, Unit.None);
            // A repeat decomposition in the same cycle reports zero new samples.
            var sampleCountTraitValue = historyBuffer._addedTrait ? 0 : commonHistoryBufferState.NewValueCount;

            if (!historyBuffer._addedTrait)
            {
                // For front panel buffer there's no need to add the trait since its Decomposed at most once per 
                // front panel cycle (100 ms)
                var t = new NamedValueTrait("New Samples Count", sampleCountTraitValue);

                timingBuffer.Traits.Add(t);
                sampleBuffer.Traits.Add(t);

                historyBuffer._addedTrait = true;
            }

            // Track how many indices are currently cached.
            if (commonHistoryBufferState.TotalCount > 0)
            {
                var cachedStarTrait = new NamedValueTrait("Cached Start", commonHistoryBufferState.StartValue);

                timingBuffer.Traits.Add(cachedStarTrait);
            }

            // A smaller total than last seen can only follow a reset, so the reset is flagged on
            // the timing buffer.
            if (historyBuffer._totalCount > commonHistoryBufferState.TotalCount)
            {
                // Signal that the history was reset if its last known total count is greater than the current total count 
                var hasReset = new NamedValueTrait("HasReset", true);
                timingBuffer.Traits.Add(hasReset);
            }

            // Keep track of the most recent total count.
            historyBuffer._totalCount = commonHistoryBufferState.TotalCount;

            var intervalTrait = new NamedValueTrait("Valid Interval", true);
            timingBuffer.Traits.Add(intervalTrait);

            var verifierTrait = new NamedValueTrait("Verifier", commonHistoryBufferState.Verifier);
            timingBuffer.Traits.Add(verifierTrait);

            return new IBuffer[] { timingBuffer, sampleBuffer };
        }

        /// <summary>
        /// Gets the previous waveform for the given index.
        /// </summary>
        /// <param name="waveforms">The array of <see cref="ITimedWaveform" />'s.</param>
        /// <param name="startIndex">The current start index.</param>
        /// <returns>The waveform that precede the start index.</returns>
        private static ITimedWaveform GetPreviousWaveform(IReadOnlyList<ITimedWaveform> waveforms, int startIndex)
        {
            var previousIndex = startIndex - 1;
            // With fewer than two waveforms there is no previous waveform to compare, so null is
            // returned.
            return previousIndex >= 0 && waveforms.Count >= 2 ? waveforms[previousIndex] : null;
        }

        private IEnumerable<NamedValueTrait> GetWaveformBufferIntervalTraits()
        {
            var traits = new List<NamedValueTrait>();
            var startIndex = 0;

            foreach (var helper in this.DataStoreHelper.IntervalCache)
            {
                var length = helper.IntervalLength;

                if (length > 0)
                {
                    // Each interval trait covers a consecutive run of waveforms; zero-length
                    // entries add no trait and do not move the start.
                    traits.Add(new NamedValueTrait(new TraitScope(startIndex, length), "Interval", helper.Interval));
                }

                startIndex += length;
            }

            return traits;
        }

        private bool IsDegenerateSinglePointWaveformSet(ITimedWaveform current, ITimedWaveform previous)
        {
            // True only when the helper holds one run of single-sample waveforms covering the
            // whole buffer and the current point does not follow the previous one by exactly one
            // interval.
            return this.DataStoreHelper.IndexerInfo.Count == 1
                && this.DataStoreHelper.IndexerInfo[0].WaveformCount == this.Count
                && this.DataStoreHelper.IndexerInfo[0].WaveformLength == 1
                && (previous == null || (previous.PrecisionTiming.StartTime + previous.PrecisionTiming.SampleInterval != current.PrecisionTiming.StartTime));
        }

        private void UpdateJoinsAndRemovals(IReadOnlyList<ITimedWaveform> waveforms, int startIndex, int finalBufferSize)
        {
            NamedIndicesTrait joins, removals;
            ITimedWaveform previous;

            this.GetShiftedJoinsAndRemovals(waveforms, startIndex, out previous, out joins, out removals, out var sampleStart);

            var newJoins = new List<int>();
            var newRemovals = new List<int>();

            // The is the main algorithm that computes time gaps between waveforms. 
            for (int i = waveforms.Count, j = startIndex; j < i; j++)
            {
                var current = waveforms[j];

                // Single-sample previous waveforms are skipped because they have no last sample
                // distinct from the first to measure a gap from.
                if (previous != null && previous.SampleCount > 1 && WrappedHistoryBuffer<T>.HasTimingGap(previous, current, out var isSignificant))
                {
                    // Positions are sample offsets from the start of the buffer, not waveform
                    // indices.
                    newJoins.Add(sampleStart);

                    if (isSignificant)
                    {
                        newRemovals.Add(sampleStart);
                    }
                }

                previous = current;
                sampleStart += current.SampleCount;
            }

            // Traits are replaced only when new gaps were found; otherwise the shifted cached
            // traits are kept.
            this._joinsTrait = UpdateNamedIndicesTrait(joins, newJoins, finalBufferSize, "Join Locations");
            this._removalsTrait = UpdateNamedIndicesTrait(removals, newRemovals, finalBufferSize, "Remove Locations");
        }

        // Computes shifted joins from the cached joins and the new waveform indices.
        private void GetShiftedJoinsAndRemovals(IReadOnlyList<ITimedWaveform> waveforms, int startIndex, out ITimedWaveform previousWaveform, out NamedIndicesTrait joinsTrait, out NamedIndicesTrait removalsTrait, out int cumulativeSamplesCount)
        {
            cumulativeSamplesCount = 0;
            previousWaveform = WrappedHistoryBuffer<T>.GetPreviousWaveform(waveforms, startIndex);
            // Without a previous waveform the cached joins and removals are dropped and counting
            // starts from sample zero.
            if (previousWaveform == null)
            {
                joinsTrait = null;
                removalsTrait = null;
                return;
            }

            // The sample offset of startIndex is the total of the samples of all earlier
            // waveforms.
            for (int i = 0; i < startIndex; i++)
            {
                cumulativeSamplesCount += waveforms[i].SampleCount;
            }

            joinsTrait = this._joinsTrait;
            removalsTrait = this._removalsTrait;
            int shift = this._shiftAmount;

            if (shift == 0 || joinsTrait == null)
            {
                return;
            }

            var traitScope = joinsTrait.Scope;

            // The scope moves by shift and the indices by minus shift, rebasing the cached
            // positions after samples left the front of the buffer.
            var updatedScope = new TraitScope(traitScope.StartIndex.Value + shift, traitScope.Length.Value);

            joinsTrait = (NamedIndicesTrait)joinsTrait.Slice(updatedScope, -shift, true);

            if (removalsTrait != null)
            {
                removalsTrait = (NamedIndicesTrait)removalsTrait.Slice(updatedScope, -shift, true);
            }
        }

        private static NamedIndicesTrait UpdateNamedIndicesTrait(NamedIndicesTrait currentTrait, List<int> newIndices, int finalBufferSize, string traitName)
        {
            if (newIndices.Count == 0)
            {
                return currentTrait;
            }

            // A null current trait contributes no indices, so the result holds only the new ones.
            var existingIndices = currentTrait?.IndexSet ?? IndexSet.Empty;
            var additionalIndices = IndexSet.Create(newIndices);

            var updatedIndices = existingIndices.IsEmpty ? additionalIndices : IndexSet.Union(new[] { existingIndices, additionalIndices });
            // The scope always spans the whole final buffer, so the trait covers every sample.
            return new NamedIndicesTrait(new TraitScope(0, finalBufferSize), traitName, updatedIndices);
        }

        private static IBuffer[] DecomposeWaveformHistoryBuffer<TSample>(WrappedHistoryBuffer<T> historyBuffer)
        {
            return historyBuffer.DecomposeWaveformHistoryBuffer<TSample>();
        }

        private IBuffer[] DecomposeWaveformHistoryBuffer<TSample>()
        {
            var waveforms = WrappedHistoryBuffer<T>.WrapWaveformList(this);

            var waveformCount = waveforms.Count;
            if (waveformCount == 0)
            {
                return new IBuffer[] { BufferPool.GetEmptyBuffer<PrecisionDateTime>(), BufferPool.GetEmptyBuffer<TSample>() };
            }

            var commonHistoryBufferState = this._owner;

            // How many waveforms do we need to decompose, generally this is 1, except during a catch-up update.  If the 
            // buffer wraps around, then we just re-decompose everything.  
            var decomposeCount = Math.Min(waveformCount, this._addedTrait ? 0 : commonHistoryBufferState.NewValueCount);

            // Find the current starting index, this could be different than before because of the removal of elements that
            // wrapped around the history buffer.
            var startIndex = decomposeCount == 0 ? 0 : waveformCount - decomposeCount;

            // Calculate total samples for the waveforms we need to decompose.
            var totalSampleCount = 0;

            var previousWaveform = GetPreviousWaveform(waveforms, startIndex);

            var degenerateCheck = true;
            for (int i = startIndex; i < waveformCount; i++)
            {
                var current = waveforms[i];

                // Track whether this is a degenerate history buffer containing only single-point waveforms that are considered discontinuous
                degenerateCheck &= IsDegenerateSinglePointWaveformSet(current, previousWaveform);

                previousWaveform = current;
                totalSampleCount += current.SampleCount;
            }

            // We always decompose the entire timing history buffer, because we need it to cache the sample start/end indices,
            // so the cost is approximate to the decomposition of the data buffer.
            var timingBuffer = this._waveformTimingBuffer.GetReadable(t => null);
            // Assumes _waveformTimingBuffer was filled by AddWaveforms; the count check above only
            // covers an empty list.
            timingBuffer.Traits.Add(MonotonicityTrait.StreamIncreasingSequence);
            timingBuffer.Traits.Add(new NamedValueTrait("Stride", 1));
            timingBuffer.Traits.Add(new NamedValueTrait("Verifier", commonHistoryBufferState.Verifier));
            timingBuffer.Traits.Add(new NamedValueTrait("Cached Start", commonHistoryBufferState.StartValue));

            // Dont caclulate waveform timing interval information for isolated history buffers.
            if (!degenerateCheck)
            {
                timingBuffer.Traits.Add(new NamedValueTrait("Valid Interval", true));
                var intervalTraits = GetWaveformBufferIntervalTraits();
                timingBuffer.Traits.UnionWith(intervalTraits);
            }

            // Same reset check as for value buffers: a shrinking total means the history was
            // reset.
            if (_totalCount > commonHistoryBufferState.TotalCount)
            {
                var hasReset = new NamedValueTrait("HasReset", true);
                timingBuffer.Traits.Add(hasReset);
            }

            // Keep track of the most recent total count.
            _totalCount = commonHistoryBufferState.TotalCount;

            // The sample buffer must be decomposed last once the necessary decomposition information has been computed.
            var sampleBuffer = (Buffer<TSample>)_waveformSampleBuffer.GetReadable(t => null);

            // This metadata is implied by the template FormatString on the observer on Waveform; 
            // but since we make the decision earlier, we just mirror that metadata here.
            // Essentially, get the right hand side of "CommonWaveformAttribute.Metadata(ExtendedProperties).<ExtendedPropertyMetadata>.DefaultValue"
            sampleBuffer.Traits.Add(new NamedValueTrait("Metadata", previousWaveform.ExtendedProperties));

            // For front panel buffer there's no need to add the trait since its Decomposed at most once per 
            // front panel cycle (100 ms).
            if (!this._addedTrait)
            {
                var sampleCountTraitValue = new NamedValueTrait("New Samples Count", totalSampleCount);
                timingBuffer.Traits.Add(sampleCountTraitValue);
                sampleBuffer.Traits.Add(sampleCountTraitValue);

                this._addedTrait = true;
            }

            if (!degenerateCheck)
            {
                // Joins are computed with the final timing size so the trait scope matches the
                // returned buffers.
                this.UpdateJoinsAndRemovals(waveforms, startIndex, timingBuffer.Size);

                if (this._joinsTrait != null)
                {
                    timingBuffer.Traits.Add(this._joinsTrait);
                    sampleBuffer.Traits.Add(this._joinsTrait);

                    // Removals are only attached along with joins; every removal is also recorded
                    // as a join.
                    if (this._removalsTrait != null)
                    {
                        timingBuffer.Traits.Add(this._removalsTrait);
                        sampleBuffer.Traits.Add(this._removalsTrait);
                    }
                }
            }

            return new IBuffer[] { timingBuffer, sampleBuffer };
        }

        void IHistoryBufferChanged.IncludeNewSamplesCountTrait()
        {
            // The next decomposition reports the new sample count again.
            this._addedTrait = false;
        }

        ReadOnlyCollection<Type> IHistoryBufferChanged.GetDataTypes()
        {
            return _dimensionDataTypes;
        }

        IBuffer[] IHistoryBufferChanged.GetDataBuffers(Trait decomposeOption)
        {
            return _decompose(this);
        }

        /// <summary>
        /// Occurs when the value of array instance changes.
        /// </summary>
        public event EventHandler DataChanged;

        /// <summary>
        /// A method that adds handler to the DataChanged event.  This allows subclasses can be notified
        /// of the change without using an event handler delegate.  This pattern is required to enforce the
        /// threading policy specified in the Data Infrastructure Design.
        /// </summary>
        /// <param name="e">Event Arguments that are given when the event is raised.</param>
        private void OnDataChanged(EventArgs e)
        {
            // Runs the handlers on the calling thread; observers decompose synchronously inside
            // it.
            this.DataChanged?.Invoke(this, e);
        }

        /// <inheritdoc/>
        int IWrappedHistoryBuffer.PreviousSampleCount
        {
            get { return this._previousSampleCount; }
            set { this._previousSampleCount = value; }
        }

        /// <inheritdoc/>
        int IWrappedHistoryBuffer.ShiftAmount
        {
            get { return this._shiftAmount; }
            set { this._shiftAmount = value; }
        }

        /// <inheritdoc/>
        IHistoryBuffer IWrappedHistoryBuffer.Owner
        {
            get { return this._owner; }
        }

        int IWrappedHistoryBuffer.GetSampleCount(int index)
        {
            return ((IWaveform)this[index]).SampleCount;
        }

        #region IEnumerable<T> Members

        /// <summary>
        /// Gets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element.</param>
        /// <returns>The element at the specified index.</returns>
        public T this[int index]
        {
            get
            {
                // A 2D owner is read at this plot's row; otherwise the owner is read as a 1D
                // buffer.
                if (this._owner is I2DHistoryBuffer<T> t)
                {
                    return t[index, this._plotIndex];
                }
                else if (this._owner is IHistoryBuffer<T> t2)
                {
                    return t2[index];
                }

                // Reached only when the owner has no element type T.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Gets the number of readable values in this history buffer object.
        /// </summary>
        public int Count => this._owner?.Count ?? 0;

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>An <see cref="IEnumerator"/> object that can be used to iterate through the collection.</returns>
        public IEnumerator<T> GetEnumerator()
        {
            int i = 0;
            // Count is read on each step, so the number of items can change while enumerating.
            while (i < this.Count)
            {
                yield return this[i];
                i += 1;
            }
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>An <see cref="IEnumerator"/> object that can be used to iterate through the collection.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }
}
