/*
 * Keeps a digital waveform's states in a samples-by-signals array wrapped in DigitalData, and
 * offers a view per sample (DigitalWaveformSample) and per signal (DigitalSignal). These views
 * read DigitalData directly and write through SetState. SetState, CopyStates and the metadata
 * setters raise Changed on an InternalStorageService that is created on first use; GetService
 * hands out that same object as the IDigitalWaveformService. Timing, channel name and extended
 * properties are delegated to an AnalogWaveformPropertyManager. Once MakeSamplesReadOnly has run,
 * DigitalData rejects indexer writes, and the service rejects loading new data.
 */
using System;
using System.Diagnostics;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments
{
    /// <summary>
    /// A waveform of digital samples: each sample holds the <see cref="DigitalState"/> of every
    /// signal at one point in time.
    /// </summary>
    [DebuggerDisplay("Samples={Samples.Count}")]
    public sealed class DigitalWaveform : ITimedWaveform
    {
        /// <summary>
        /// LoadDataNoChangedEvent replaces this object as a whole, so views must look it up each
        /// time rather than hold the old instance.
        /// </summary>
        private DigitalData _digitalData;
        /// <summary>
        /// The timing, channel name and extended properties all live here; the digital waveform has
        /// no timing state of its own.
        /// </summary>
        private readonly AnalogWaveformPropertyManager _timing = new AnalogWaveformPropertyManager();
        /// <summary>
        /// Built on the first Samples access and set back to null by LoadDataNoChangedEvent, so the
        /// next access builds a collection over the new data.
        /// </summary>
        private DigitalWaveformSampleCollection _samples;
        /// <summary>
        /// Holds the Changed subscribers; it is created lazily, so a waveform that nobody watches
        /// never allocates it.
        /// </summary>
        private InternalStorageService _storageService;

        /// <summary>
        /// Both counts may be zero, which gives an empty 0-by-0 array; every state starts as the
        /// default DigitalState.
        /// </summary>
        public DigitalWaveform(int sampleCount, int signalCount)
        {
            if (sampleCount < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("sampleCount");
            }
            if (signalCount < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("signalCount");
            }
            // For example, (1000, 8) allocates 1000 rows of 8 states, the first index being the
            // sample and the second the signal.
            _digitalData = new DigitalData(new DigitalState[sampleCount, signalCount]);
        }

        internal DigitalData DigitalData => _digitalData;

        public int SampleCount => _digitalData.SampleCount;

        public Type DataType => typeof(DigitalState);

        /// <summary>
        /// Cached signal views; they are kept across calls so that names set on them persist.
        /// </summary>
        private DigitalSignal[] _signals;

        /// <summary>Gets the waveform's signals (lines), one state column each; a signal keeps its name while the signal count stays.</summary>
        public System.Collections.Generic.IReadOnlyList<DigitalSignal> Signals
        {
            get
            {
                // The cache is rebuilt only when the count differs. For example, loading 4 signals
                // over 8 builds 4 new signals, all with empty names, while loading 8 over 8 keeps
                // the old names.
                if (_signals == null || _signals.Length != _digitalData.SignalCount)
                {
                    _signals = new DigitalSignal[_digitalData.SignalCount];
                    for (int i = 0; i < _signals.Length; i++)
                    {
                        // A signal holds the waveform and its index rather than the array, so it
                        // reads whatever data is current after a load.
                        _signals[i] = new DigitalSignal(this, i);
                    }
                }
                return _signals;
            }
        }

        public DigitalWaveformSampleCollection Samples => _samples ?? (_samples = new DigitalWaveformSampleCollection(this));

        public bool IsPrecisionTimingInitialized => _timing.IsPrecisionTimingInitialized;

        public ExtendedPropertyDictionary ExtendedProperties => _timing.ExtendedProperties;

        public string ChannelName
        {
            get { return _timing.ChannelName; }
            set
            {
                _timing.ChannelName = value;
                // The change is stored first and then reported as Metadata, so handlers see the
                // new name.
                StorageService.OnChanged(new DigitalWaveformChangedEventArgs(this, DigitalChangeType.Metadata));
            }
        }

        public WaveformTiming Timing
        {
            get { return _timing.Timing; }
            set
            {
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }
                // The manager clears its precision timing when this is set, so
                // IsPrecisionTimingInitialized becomes false.
                _timing.Timing = value;
                StorageService.OnChanged(new DigitalWaveformChangedEventArgs(this, DigitalChangeType.Metadata));
            }
        }

        public PrecisionWaveformTiming PrecisionTiming
        {
            get { return _timing.PrecisionTiming; }
            set
            {
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }
                // The manager clears its plain timing when this is set; the plain Timing is then
                // rebuilt from this value when it is next read.
                _timing.PrecisionTiming = value;
                StorageService.OnChanged(new DigitalWaveformChangedEventArgs(this, DigitalChangeType.Metadata));
            }
        }

        /// <summary>Gives the samples as a buffer of <see cref="DigitalSample"/>, one per sample, each holding its own copy of the states.</summary>
        public Buffer<DigitalSample> GetBuffer(bool copy)
        {
            // Each sample gets a fresh states array, so changing the buffer never touches the
            // waveform. For example, 3 samples of 2 signals give 3 DigitalSample objects holding 2
            // states each.
            int sampleCount = _digitalData.SampleCount;
            int signalCount = _digitalData.SignalCount;
            var samples = new DigitalSample[sampleCount];
            for (int sample = 0; sample < sampleCount; sample++)
            {
                var states = new DigitalState[signalCount];
                for (int signal = 0; signal < signalCount; signal++)
                {
                    states[signal] = _digitalData[sample, signal];
                }
                samples[sample] = new DigitalSample(states);
            }
            return BufferPool.Default.GetBuffer(samples, Unit.None);
        }

        public Buffer<PrecisionDateTime> GetPrecisionTimeStampBuffer()
        {
            // The timing produces one time stamp per sample, so the buffer's length follows the
            // current sample count.
            return PrecisionTiming.GetBuffer(_digitalData.SampleCount);
        }

        public Buffer<DateTime> GetTimeStampBuffer()
        {
            return Timing.GetBuffer(_digitalData.SampleCount);
        }

        public override string ToString()
        {
            return CommonExtensions.FormatWithCurrentCulture("{0}: SampleCount={1}, SignalCount={2}", GetType().GetDisplayName(), _digitalData.SampleCount, _digitalData.SignalCount);
        }

        /// <summary>
        /// Reports the flag of the current DigitalData, which a load replaces with a writable one
        /// only when the old one was writable.
        /// </summary>
        bool IWaveform.IsReadOnly => _digitalData.IsReadOnly;

        void IWaveform.MakeSamplesReadOnly()
        {
            _digitalData.MakeReadOnly();
        }

        /// <summary>
        /// Only IDigitalWaveformService is served; any other type gets null.
        /// </summary>
        object IServiceProvider.GetService(Type serviceType)
        {
            return serviceType == typeof(IDigitalWaveformService) ? StorageService : null;
        }

        /// <summary>
        /// Copies a block of states from one waveform to another: <paramref name="count"/> samples of
        /// <paramref name="signalCount"/> signals, from the source's sample and signal start indexes to the destination's
        /// (351's sampling probe pads a waveform by copying its states into a longer one).
        /// </summary>
        /// <param name="source">The waveform copied from.</param>
        /// <param name="sourceStartIndex">The first sample copied.</param>
        /// <param name="sourceSignalStartIndex">The first signal copied.</param>
        /// <param name="destination">The waveform copied to.</param>
        /// <param name="destinationStartIndex">The sample the first copied sample goes to.</param>
        /// <param name="destinationSignalStartIndex">The signal the first copied signal goes to.</param>
        /// <param name="count">The number of samples copied.</param>
        /// <param name="signalCount">The number of signals copied.</param>
        public static void CopyStates(DigitalWaveform source, int sourceStartIndex, int sourceSignalStartIndex, DigitalWaveform destination, int destinationStartIndex, int destinationSignalStartIndex, int count, int signalCount)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            if (destination == null)
            {
                throw new ArgumentNullException(nameof(destination));
            }
            // The error names count first, then signalCount; a negative value in any of the four
            // start indexes is reported as startIndex.
            if (sourceStartIndex < 0 || sourceSignalStartIndex < 0 || destinationStartIndex < 0 || destinationSignalStartIndex < 0 || count < 0 || signalCount < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero(count < 0 ? nameof(count) : signalCount < 0 ? nameof(signalCount) : "startIndex");
            }
            // For example, a source of 10 samples with a start of 8 and a count of 3 reaches 11,
            // which is past 10, so the call throws before anything is copied.
            if (sourceStartIndex + count > source.SampleCount || destinationStartIndex + count > destination.SampleCount)
            {
                throw ExceptionBuilder.ArgumentGreaterThanLength(nameof(count));
            }
            if (sourceSignalStartIndex + signalCount > source._digitalData.SignalCount || destinationSignalStartIndex + signalCount > destination._digitalData.SignalCount)
            {
                throw ExceptionBuilder.ArgumentGreaterThanLength(nameof(signalCount));
            }
            // Each write goes through the DigitalData indexer, so a read-only destination throws
            // on the first write, before any state changes.
            for (int sample = 0; sample < count; sample++)
            {
                for (int signal = 0; signal < signalCount; signal++)
                {
                    destination._digitalData[destinationStartIndex + sample, destinationSignalStartIndex + signal] =
                        source._digitalData[sourceStartIndex + sample, sourceSignalStartIndex + signal];
                }
            }
            // One event covers the whole block and carries the first destination indexes; a copy
            // with zero samples or zero signals raises no event.
            if (count > 0 && signalCount > 0)
            {
                destination.StorageService.OnChanged(new DigitalWaveformChangedEventArgs(destination, destinationStartIndex, destinationSignalStartIndex, DigitalChangeType.SampleData));
            }
        }

        /// <summary>
        /// Shared by the setters of the sample and signal views. A read-only waveform throws in the
        /// indexer, so no event is raised for a write that fails.
        /// </summary>
        internal void SetState(int sampleIndex, int signalIndex, DigitalState state)
        {
            _digitalData[sampleIndex, signalIndex] = state;
            StorageService.OnChanged(new DigitalWaveformChangedEventArgs(this, sampleIndex, signalIndex, DigitalChangeType.SampleData));
        }

        private InternalStorageService StorageService => _storageService ?? (_storageService = new InternalStorageService(this));

        private sealed class InternalStorageService : IDigitalWaveformService
        {
            private readonly DigitalWaveform _waveform;

            public InternalStorageService(DigitalWaveform waveform)
            {
                _waveform = waveform;
            }

            public event DigitalWaveformChangedEventHandler Changed;

            /// <summary>
            /// The event is raised after the swap and flags both sample and signal data, since the
            /// new array may differ in either dimension.
            /// </summary>
            public void LoadData(DigitalState[,] data)
            {
                LoadDataNoChangedEvent(data);
                OnChanged(new DigitalWaveformChangedEventArgs(_waveform, DigitalChangeType.SampleData | DigitalChangeType.SignalData));
            }

            /// <summary>Replaces the states with <paramref name="data"/> (samples by signals), which the waveform keeps without copying.</summary>
            public void LoadDataNoChangedEvent(DigitalState[,] data)
            {
                if (data == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("data");
                }
                // The check is made on the outgoing data, so after MakeSamplesReadOnly no load can
                // replace the states; the new DigitalData starts writable.
                _waveform._digitalData.GuardWritable();
                _waveform._digitalData = new DigitalData(data);
                _waveform._samples = null;
            }

            public DigitalState[,] GetData()
            {
                // Returns the live array, not a copy, so edits made to it show in the waveform
                // without a Changed event.
                return _waveform._digitalData.States;
            }

            /// <summary>
            /// Raises no event; through the manager it also clears any precision timing.
            /// </summary>
            public void SetTimingNoChangedEvent(WaveformTiming timing)
            {
                _waveform._timing.Timing = timing;
            }

            public void SetTimingNoChangedEvent(PrecisionWaveformTiming timing)
            {
                _waveform._timing.PrecisionTiming = timing;
            }

            public void OnChanged(DigitalWaveformChangedEventArgs e)
            {
                if (e == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("e");
                }
                // With no subscribers this does nothing, but a null argument is still rejected.
                Changed?.Invoke(this, e);
            }

            /// <summary>The states are read from the array on every access, so there is nothing cached to drop.</summary>
            public void InvalidateData()
            {
            }
        }
    }

    /// <summary>One sample of a <see cref="DigitalWaveform"/>: the states of all its signals at one time.</summary>
    public sealed class DigitalWaveformSample
    {
        /// <summary>
        /// Built once per sample view; it carries the waveform and index, not the states
        /// themselves.
        /// </summary>
        private readonly DigitalStateCollection _states;

        internal DigitalWaveformSample(DigitalWaveform waveform, int sampleIndex)
        {
            Owner = waveform;
            // The inner view reads DigitalData on every access, so it follows later loads and
            // writes.
            _states = new DigitalStateCollection(new SampleStates(waveform, sampleIndex));
        }

        /// <summary>Gets the waveform the sample belongs to.</summary>
        public DigitalWaveform Owner { get; }

        /// <summary>Gets the states of the sample, one per signal.</summary>
        public DigitalStateCollection States => _states;

        private sealed class SampleStates : DigitalStatesBase
        {
            private readonly DigitalWaveform _waveform;
            private readonly int _sampleIndex;

            public SampleStates(DigitalWaveform waveform, int sampleIndex)
            {
                _waveform = waveform;
                _sampleIndex = sampleIndex;
            }

            /// <summary>
            /// A sample holds one state per signal, so the count is the signal count and changes if
            /// data with another signal count is loaded.
            /// </summary>
            public override int Count => _waveform.DigitalData.SignalCount;

            public override IWaveform Waveform => _waveform;

            public override DigitalState this[int index]
            {
                get
                {
                    // The index is checked against the current count first, so a bad index throws
                    // ArgumentOutOfRange rather than an array index error.
                    CheckIndex(index);
                    return _waveform.DigitalData[_sampleIndex, index];
                }
                set
                {
                    CheckIndex(index);
                    // The write goes through the waveform so that the Changed event fires.
                    _waveform.SetState(_sampleIndex, index, value);
                }
            }

            private void CheckIndex(int index)
            {
                if (index < 0 || index >= Count)
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRange("stateIndex");
                }
            }
        }
    }

    /// <summary>The states behind a <see cref="DigitalStateCollection"/>.</summary>
    internal abstract class DigitalStatesBase
    {
        /// <summary>
        /// Each view has its own lock object, unlike DigitalData, which uses its array.
        /// </summary>
        private readonly object _syncRoot = new object();

        public abstract int Count { get; }

        public abstract IWaveform Waveform { get; }

        public abstract DigitalState this[int index] { get; set; }

        public bool IsSynchronized => false;

        public object SyncRoot => _syncRoot;
    }
}

namespace NationalInstruments
{
    /// <summary>One signal (line) of a digital waveform: its name and its state in every sample.</summary>
    public sealed class DigitalSignal
    {
        private readonly DigitalWaveform _waveform;
        private readonly int _index;

        internal DigitalSignal(DigitalWaveform waveform, int index)
        {
            _waveform = waveform;
            _index = index;
            // Names start empty rather than null, so ToString returns an empty string for an
            // unnamed signal.
            Name = string.Empty;
        }

        public string Name { get; set; }

        /// <summary>Gets the signal's states, one a sample (419's Boolean array reads a signal through this collection).</summary>
        public DigitalStateCollection States => new DigitalStateCollection(new SignalStates(_waveform, _index));

        private sealed class SignalStates : DigitalStatesBase
        {
            private readonly DigitalWaveform _waveform;
            private readonly int _signalIndex;

            public SignalStates(DigitalWaveform waveform, int signalIndex)
            {
                _waveform = waveform;
                _signalIndex = signalIndex;
            }

            /// <summary>
            /// A signal holds one state per sample, so the count follows the waveform's current
            /// sample count.
            /// </summary>
            public override int Count => _waveform.SampleCount;

            public override IWaveform Waveform => _waveform;

            public override DigitalState this[int index]
            {
                get
                {
                    CheckIndex(index);
                    return _waveform.DigitalData[index, _signalIndex];
                }
                set
                {
                    CheckIndex(index);
                    // The write goes through SetState, which raises a SampleData event with this
                    // sample and signal index.
                    _waveform.SetState(index, _signalIndex, value);
                }
            }

            private void CheckIndex(int index)
            {
                if (index < 0 || index >= Count)
                {
                    // Here the reported argument is the sample index, since this view walks along
                    // the samples of one signal.
                    throw ExceptionBuilderBase.ArgumentOutOfRange("sampleIndex");
                }
            }
        }

        public override string ToString() => Name;
    }
}

namespace NationalInstruments.Internal
{
    /// <summary>The states of a digital waveform, indexed by sample and then by signal.</summary>
    internal sealed class DigitalData
    {
        /// <summary>
        /// Dimension 0 is the sample and dimension 1 the signal; SampleCount and SignalCount read
        /// these lengths.
        /// </summary>
        private readonly DigitalState[,] _states;
        /// <summary>
        /// Once set, this flag is never cleared by the code shown; a load only swaps in a new
        /// writable instance while the flag is still false.
        /// </summary>
        private bool _isReadOnly;

        public DigitalData(DigitalState[,] states)
        {
            _states = states;
        }

        public DigitalState[,] States => _states;

        public int SampleCount => _states.GetLength(0);

        public int SignalCount => _states.GetLength(1);

        public bool IsReadOnly => _isReadOnly;

        public bool IsSynchronized => false;

        /// <summary>
        /// The array itself serves as the lock object.
        /// </summary>
        public object SyncRoot => _states;

        public DigitalState this[int sampleIndex, int signalIndex]
        {
            get { return _states[sampleIndex, signalIndex]; }
            set
            {
                // The guard runs before the store, so a read-only waveform keeps its states
                // unchanged.
                GuardWritable();
                _states[sampleIndex, signalIndex] = value;
            }
        }

        public void MakeReadOnly()
        {
            _isReadOnly = true;
        }

        public void GuardWritable()
        {
            if (_isReadOnly)
            {
                throw ExceptionBuilderBase.InvalidOperation("The waveform samples are read-only.");
            }
        }
    }
}
