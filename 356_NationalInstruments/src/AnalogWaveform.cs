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
        private AnalogData<TData> _analogData;
        private AnalogWaveformPropertyManager _propertyManager = new AnalogWaveformPropertyManager();
        [NonSerialized]
        private InternalStorageService _storageService;

        public AnalogWaveform(int sampleCount)
        {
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
            var copy = new TData[array.Length];
            Array.Copy(array, copy, array.Length);
            return new AnalogWaveform<TData>(copy);
        }

        /// <summary>Creates a waveform over the given array, which it keeps without copying.</summary>
        internal AnalogWaveform(TData[] array)
        {
            VerifySampleType();
            WaveformUtility.VerifyArray1D(array);
            _analogData = new AnalogData<TData>(array, 0, array.Length);
        }

        public int SampleCount => _analogData.SampleCount;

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
                _propertyManager.UnitDescription = value;
            }
        }

        public ExtendedPropertyDictionary ExtendedProperties => _propertyManager.ExtendedProperties;

        /// <summary>Gets whether the timing was last set as a <see cref="PrecisionWaveformTiming"/>.</summary>
        public bool IsPrecisionTimingInitialized => _propertyManager.IsPrecisionTimingInitialized;

        public WaveformTiming Timing
        {
            get { return _propertyManager.Timing; }
            set
            {
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }
                if (!WaveformUtility.AllTimeStampsValid(value, SampleCount))
                {
                    throw ExceptionBuilder.SampleTimeStampOverflow();
                }
                if (value.SampleIntervalMode == WaveformSampleIntervalMode.Irregular && value.IrregularTimeStampCount != SampleCount)
                {
                    throw ExceptionBuilder.InvalidIrregularTimeStampLength();
                }
                _propertyManager.Timing = value;
                OnChanged(new WaveformChangedEventArgs<TData>(this, WaveformChangeType.Timing));
            }
        }

        public PrecisionWaveformTiming PrecisionTiming
        {
            get { return _propertyManager.PrecisionTiming; }
            set
            {
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }
                if (!value.AllTimeStampsValid(SampleCount))
                {
                    throw ExceptionBuilder.SampleTimeStampOverflow();
                }
                if (value.SampleIntervalMode == WaveformSampleIntervalMode.Irregular && value.IrregularTimeStampCount != SampleCount)
                {
                    throw ExceptionBuilder.InvalidIrregularTimeStampLength();
                }
                _propertyManager.PrecisionTiming = value;
                OnChanged(new WaveformChangedEventArgs<TData>(this, WaveformChangeType.Timing));
            }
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
            if (sampleIndex + count > SampleCount)
            {
                throw ExceptionBuilder.ArrayCapacityOverflow("sampleIndex", "count", "samples");
            }
            var copy = new AnalogData<TData>(count);
            AnalogData<TData>.Copy(_analogData, sampleIndex, copy, 0, count);
            return copy.GetData();
        }

        /// <summary>Returns a copy of every sample as a double; the waveform keeps no scale, so the values are the raw samples.</summary>
        public double[] GetScaledData()
        {
            return WaveformScaleMode.None.GetScaledData(this);
        }

        public DataInfrastructure.Buffer<TData> GetBuffer(bool copy)
        {
            return _analogData.CreateBuffer(copy, UnitDescription, ExtendedProperties);
        }

        public DataInfrastructure.Buffer<PrecisionDateTime> GetPrecisionTimeStampBuffer()
        {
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

        object IServiceProvider.GetService(Type serviceType)
        {
            return serviceType == typeof(IAnalogWaveformService2<TData>) ? StorageService : null;
        }

        private InternalStorageService StorageService => _storageService ?? (_storageService = new InternalStorageService(this));

        private void OnChanged(WaveformChangedEventArgs<TData> e)
        {
            if ((e.ChangeType & WaveformChangeType.Data) == WaveformChangeType.Data)
            {
                _analogData.OnChanged();
            }
            StorageService.OnChanged(e);
        }

        private static void VerifySampleType()
        {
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
                return new ArraySegment<TData>(data.GetData(), data.StartIndex, data.SampleCount);
            }

            public void OnChanged(WaveformChangedEventArgs<TData> e)
            {
                Changed?.Invoke(this, e);
            }
        }
    }
}
