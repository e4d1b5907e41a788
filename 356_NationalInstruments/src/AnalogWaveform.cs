/*
 * AnalogWaveform<TData> is a waveform of numeric samples together with its timing, channel name,
 * unit text, scale mode and extended properties. The samples sit in an AnalogData<TData> field and
 * the metadata in a property manager. Public setters validate their input and raise change
 * notifications through OnChanged. The nested InternalStorageService, returned by GetService for
 * IAnalogWaveformService2<TData>, is the route for swapping or resizing the sample storage without
 * copying, and it forwards every change notification to its Changed subscribers. OnChanged creates
 * that service lazily, so notifications go through it even when no caller ever asked for it.
 */
using System;
using System.Diagnostics;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments
{
    /// <summary>
    /// A waveform of real samples with timing, a channel name, a unit description and extended
    /// properties.
    /// </summary>
    /// <typeparam name="TData">The sample type: one of the primitive numeric types.</typeparam>
    [DebuggerDisplay("Samples={SampleCount}")]
    [Serializable]
    public sealed class AnalogWaveform<TData> : ITimedWaveform
    {
        /// <summary>
        /// The samples: an array, a start index and a sample count. InternalStorageService replaces
        /// this field as a whole rather than editing it.
        /// </summary>
        private AnalogData<TData> _analogData;
        /// <summary>
        /// Holds everything except the samples. Because it is serializable, the metadata travels
        /// with the waveform.
        /// </summary>
        private AnalogWaveformPropertyManager _propertyManager = new AnalogWaveformPropertyManager();
        /// <summary>
        /// Excluded from serialization, so after deserialization it is null and StorageService
        /// builds a fresh one; handlers subscribed to the old service's Changed event are not
        /// carried over.
        /// </summary>
        [NonSerialized]
        private InternalStorageService _storageService;

        public AnalogWaveform(int sampleCount)
        {
            // The sample type is checked before the arguments, so an unsupported TData throws even
            // when sampleCount is valid.
            VerifySampleType();
            if (sampleCount < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("sampleCount");
            }
            _analogData = new AnalogData<TData>(sampleCount);
        }

        /// <summary>Creates a waveform of <paramref name="sampleCount"/> samples with room for <paramref name="capacity"/> samples.</summary>
        public AnalogWaveform(int sampleCount, int capacity)
        {
            VerifySampleType();
            if (sampleCount < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("sampleCount");
            }
            if (capacity < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("capacity");
            }
            // Example: (sampleCount 10, capacity 5) throws here; (5, 10) succeeds and gives
            // Capacity 10 with SampleCount 5.
            if (capacity < sampleCount)
            {
                throw ExceptionBuilder.CapacityLessThanNumberOfSamples("capacity");
            }
            _analogData = new AnalogData<TData>(sampleCount, capacity);
        }

        /// <summary>Creates a waveform whose samples are a copy of the given array.</summary>
        public static AnalogWaveform<TData> FromArray1D(TData[] array)
        {
            if (array == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("array");
            }
            // Copying keeps later writes to the caller's array out of the waveform; the internal
            // constructor called next wraps the copy as it is.
            var copy = new TData[array.Length];
            Array.Copy(array, copy, array.Length);
            return new AnalogWaveform<TData>(copy);
        }

        /// <summary>Creates a waveform over the given array, which it keeps without copying.</summary>
        internal AnalogWaveform(TData[] array)
        {
            VerifySampleType();
            WaveformUtility.VerifyArray1D(array);
            // Wraps the whole array from index 0, so SampleCount equals array.Length and Capacity
            // equals it too.
            _analogData = new AnalogData<TData>(array, 0, array.Length);
        }

        public int SampleCount => _analogData.SampleCount;

        public Type DataType => typeof(TData);

        /// <summary>Gets the number of samples the waveform's storage holds from its first sample on.</summary>
        public int Capacity => _analogData.GetData().Length - _analogData.StartIndex;

        /// <summary>Gets the samples of the waveform.</summary>
        public AnalogWaveformSampleCollection<TData> Samples => new AnalogWaveformSampleCollection<TData>(this);

        internal TData GetSample(int sampleIndex) => _analogData[sampleIndex];

        public string ChannelName
        {
            get { return _propertyManager.ChannelName; }
            set
            {
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }
                // The Changed event fires only when the name actually differs, by an ordinal
                // string comparison, so assigning the same name again is silent.
                if (!_propertyManager.ChannelName.Equals(value))
                {
                    _propertyManager.ChannelName = value;
                    OnChanged(new WaveformChangedEventArgs<TData>(this, WaveformChangeType.Label));
                }
            }
        }

        public string UnitDescription
        {
            get { return _propertyManager.UnitDescription; }
            set
            {
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }
                // Unlike ChannelName, this setter raises no Changed event.
                _propertyManager.UnitDescription = value;
            }
        }

        public ExtendedPropertyDictionary ExtendedProperties => _propertyManager.ExtendedProperties;

        /// <summary>Gets whether the timing was last set as a <see cref="PrecisionWaveformTiming"/>.</summary>
        public bool IsPrecisionTimingInitialized => _propertyManager.IsPrecisionTimingInitialized;

        public WaveformTiming Timing
        {
            get { return _propertyManager.Timing; }
            set { SetTiming(value, true); }
        }

        /// <summary>
        /// The public Timing setter passes true; the storage service passes false to set timing
        /// silently.
        /// </summary>
        private void SetTiming(WaveformTiming value, bool raiseChangedEvent)
        {
            if (value == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("value");
            }
            // Checked against the current SampleCount, so the timing has to be set after the
            // samples it describes are in place.
            if (!WaveformUtility.AllTimeStampsValid(value, SampleCount))
            {
                throw ExceptionBuilder.SampleTimeStampOverflow();
            }
            // Irregular timing needs exactly one time stamp per sample. Example: 4 time stamps on
            // a 5-sample waveform throws, while 5 succeeds.
            if (value.SampleIntervalMode == WaveformSampleIntervalMode.Irregular && value.IrregularTimeStampCount != SampleCount)
            {
                throw ExceptionBuilder.InvalidIrregularTimeStampLength();
            }
            _propertyManager.Timing = value;
            if (raiseChangedEvent)
            {
                OnChanged(new WaveformChangedEventArgs<TData>(this, WaveformChangeType.Timing));
            }
        }

        public PrecisionWaveformTiming PrecisionTiming
        {
            get { return _propertyManager.PrecisionTiming; }
            set { SetPrecisionTiming(value, true); }
        }

        private void SetPrecisionTiming(PrecisionWaveformTiming value, bool raiseChangedEvent)
        {
            if (value == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("value");
            }
            // Same rules as SetTiming, applied through the precision timing's own check of whether
            // its time stamps stay in range.
            if (!value.AllTimeStampsValid(SampleCount))
            {
                throw ExceptionBuilder.SampleTimeStampOverflow();
            }
            if (value.SampleIntervalMode == WaveformSampleIntervalMode.Irregular && value.IrregularTimeStampCount != SampleCount)
            {
                throw ExceptionBuilder.InvalidIrregularTimeStampLength();
            }
            // The property manager stores the value and records which of the two timing kinds was
            // set last; IsPrecisionTimingInitialized reports that.
            _propertyManager.PrecisionTiming = value;
            if (raiseChangedEvent)
            {
                OnChanged(new WaveformChangedEventArgs<TData>(this, WaveformChangeType.Timing));
            }
        }

        /// <summary>Gets or sets how <see cref="GetScaledData"/> turns the raw samples into values.</summary>
        public WaveformScaleMode ScaleMode
        {
            get { return _propertyManager.ScaleMode; }
            set
            {
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }
                _propertyManager.ScaleMode = value;
            }
        }

        /// <summary>Returns a copy of every raw sample.</summary>
        public TData[] GetRawData()
        {
            // Full range, so an empty waveform returns an empty array.
            return GetRawData(0, SampleCount);
        }

        public TData[] GetRawData(int sampleIndex, int count)
        {
            if (sampleIndex < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("sampleIndex");
            }
            if (count < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("count");
            }
            // The range must end within the samples. Example: with SampleCount 6, sampleIndex 3
            // and count 4 reach index 7 and throw, while count 3 succeeds.
            if (sampleIndex + count > SampleCount)
            {
                throw ExceptionBuilder.ArrayCapacityOverflow("sampleIndex", "count", "samples");
            }
            // The samples go into a new AnalogData of exactly count samples, and its array is
            // returned, so the result does not share storage with the waveform.
            var copy = new AnalogData<TData>(count);
            AnalogData<TData>.Copy(_analogData, sampleIndex, copy, 0, count);
            return copy.GetData();
        }

        /// <summary>Returns every sample as a double, scaled by <see cref="ScaleMode"/>.</summary>
        public double[] GetScaledData()
        {
            return ScaleMode.GetScaledData(this);
        }

        public DataInfrastructure.Buffer<TData> GetBuffer(bool copy)
        {
            // The copy flag passes straight to the data object; the unit text and extended
            // properties go with the buffer.
            return _analogData.CreateBuffer(copy, UnitDescription, ExtendedProperties);
        }

        public DataInfrastructure.Buffer<PrecisionDateTime> GetPrecisionTimeStampBuffer()
        {
            // The buffer covers one time stamp for each of the current SampleCount samples.
            return PrecisionTiming.GetBuffer(SampleCount);
        }

        public DataInfrastructure.Buffer<DateTime> GetTimeStampBuffer()
        {
            return Timing.GetBuffer(SampleCount);
        }

        public override string ToString()
        {
            return CommonExtensions.FormatWithCurrentCulture("{0}: SampleCount={1}", GetType().GetDisplayName(), SampleCount);
        }

        bool IWaveform.IsReadOnly => _analogData.IsReadOnly;

        void IWaveform.MakeSamplesReadOnly()
        {
            _analogData.MakeReadOnly();
        }

        /// <summary>
        /// Only IAnalogWaveformService2&lt;TData&gt; is served, and asking for it creates the
        /// storage service if needed; any other type gets null.
        /// </summary>
        object IServiceProvider.GetService(Type serviceType)
        {
            return serviceType == typeof(IAnalogWaveformService2<TData>) ? StorageService : null;
        }

        private InternalStorageService StorageService => _storageService ?? (_storageService = new InternalStorageService(this));

        private void OnChanged(WaveformChangedEventArgs<TData> e)
        {
            // A bitwise test, so any change type that includes the Data flag also notifies the
            // data object, not only Data alone.
            if ((e.ChangeType & WaveformChangeType.Data) == WaveformChangeType.Data)
            {
                _analogData.OnChanged();
            }
            // Runs for every change type, so Label and Timing changes reach Changed subscribers
            // too.
            StorageService.OnChangedInternal(e);
        }

        private static void VerifySampleType()
        {
            // The check depends on TData only, so for a given closed type it either always passes
            // or always throws.
            if (!WaveformUtility.IsValidSampleType(typeof(TData)))
            {
                throw ExceptionBuilder.InvalidAnalogWaveformType("TData", typeof(TData).ToString());
            }
        }

        private sealed class InternalStorageService : IAnalogWaveformService2<TData>
        {
            private readonly AnalogWaveform<TData> _waveform;

            public InternalStorageService(AnalogWaveform<TData> waveform)
            {
                _waveform = waveform;
            }

            public event EventHandler<WaveformChangedEventArgs<TData>> Changed;

            public ArraySegment<TData> GetBuffer()
            {
                var data = _waveform._analogData;
                // The segment is a view over the live array that starts at StartIndex, so writes
                // through it change the waveform's samples directly.
                return new ArraySegment<TData>(data.GetData(), data.StartIndex, data.SampleCount);
            }

            public void OnChanged(WaveformChangedEventArgs<TData> e)
            {
                // Lets holders of the service report their own changes; these pass through the
                // same Data-flag handling as the waveform's own.
                if (e == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("e");
                }
                _waveform.OnChanged(e);
            }

            public void OnChangedInternal(WaveformChangedEventArgs<TData> e)
            {
                Changed?.Invoke(this, e);
            }

            /// <summary>Wraps all of <paramref name="data"/> without copying it.</summary>
            public void LoadData(TData[] data) => LoadData(data, 0, data == null ? 0 : data.Length);

            /// <summary>Wraps all of <paramref name="data"/> without copying it or raising the Changed event.</summary>
            public void LoadDataNoChangedEvent(TData[] data) => LoadData(data, 0, data == null ? 0 : data.Length, false);

            /// <summary>Wraps the given range of <paramref name="data"/> without copying it.</summary>
            public void LoadData(TData[] data, int sampleIndex, int sampleCount) => LoadData(data, sampleIndex, sampleCount, true);

            private void LoadData(TData[] data, int sampleIndex, int sampleCount, bool raiseChanged)
            {
                if (data == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("data");
                }
                if (sampleIndex < 0)
                {
                    throw ExceptionBuilder.ArgumentLessThanZero("sampleIndex");
                }
                if (sampleCount < 0)
                {
                    throw ExceptionBuilder.ArgumentLessThanZero("sampleCount");
                }
                if (sampleIndex + sampleCount > data.Length)
                {
                    throw ExceptionBuilder.ArrayCapacityOverflow("sampleIndex", "sampleCount", "samples", "data");
                }
                // The storage is swapped before the event fires, so handlers already see the new
                // samples.
                ReplaceData(new AnalogData<TData>(data, sampleIndex, sampleCount));
                if (raiseChanged)
                {
                    // The event args span samples 0 to sampleCount of the new data.
                    _waveform.OnChanged(new WaveformChangedEventArgs<TData>(_waveform, 0, sampleCount));
                }
            }

            /// <summary>
            /// Growing beyond the room of the storage allocates a new array, and no old samples are carried over;
            /// within it, the same array is re-wrapped. No Changed event is raised.
            /// </summary>
            public ArraySegment<TData> RequestBuffer(int requestedSize)
            {
                var data = _waveform._analogData;
                TData[] array = data.GetData();
                // Room is counted from StartIndex. Example: with an array of 100 and StartIndex 20
                // there are 80 slots; a request for 90 allocates a fresh array of 90, a request
                // for 50 re-wraps the same array from index 20 with 50 samples, and a request
                // equal to SampleCount changes nothing.
                if (array.Length - data.StartIndex < requestedSize)
                {
                    ReplaceData(new AnalogData<TData>(requestedSize));
                }
                else if (requestedSize != data.SampleCount)
                {
                    ReplaceData(new AnalogData<TData>(array, data.StartIndex, requestedSize));
                }
                return GetBuffer();
            }

            public void InvalidateData()
            {
                // Notifies the data object only; Changed subscribers are not told.
                _waveform._analogData.OnChanged();
            }

            public void SetTimingNoChangedEvent(WaveformTiming timing)
            {
                // Runs the same validation as the Timing setter, including the checks against the
                // current SampleCount.
                _waveform.SetTiming(timing, false);
            }

            public void SetTimingNoChangedEvent(PrecisionWaveformTiming timing)
            {
                _waveform.SetPrecisionTiming(timing, false);
            }

            private void ReplaceData(AnalogData<TData> data)
            {
                // A read-only waveform rejects the replacement; readers of the old samples are told.
                _waveform._analogData.GuardWritable();
                // The old data object is notified before it is dropped, then the new one takes its
                // place.
                _waveform._analogData.OnChanged();
                _waveform._analogData = data;
            }
        }
    }
}
