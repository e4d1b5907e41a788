using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

using DU = NationalInstruments.DataInfrastructure;

namespace NationalInstruments
{
    /// <summary>
    /// Represents spectrum data. The spectrum holds a peak value at every discretely sampled
    /// frequency point. The frequency points are the result of incrementing an initial frequency
    /// value by discrete amounts. As a result, the spectrum sample data holds these peak values
    /// along with the corresponding start frequency and frequency increment data.
    /// </summary>
    /// <typeparam name="TData">A numeric type that holds the peak values.</typeparam>
    [Serializable]
    [DebuggerDisplay("Samples={SampleCount}")]
    public sealed class Spectrum<TData> : IWaveform, ICloneable, ISerializable
    {
        #region Fields

        private const string AnalogDataKey = "AnalogData";
        private const string ExtendedPropertiesKey = "ExtendedProperties";
        private const string CapacityKey = "Capacity";
        private const string StartFrequencyKey = "StartFrequency";
        private const string FrequencyIncrementKey = "FrequencyIncrement";
        private const string DefaultPropertyChannelName = "";
        private const string DefaultPropertyUnitDescription = "";

        private static TData[] EmptyData => EnumerableExtensions.EmptyArray<TData>();

        private AnalogData<TData> _analogData;
        private int _capacity;
        private double _startFrequency;
        private double _frequencyIncrement;
        private InternalStorageService _storageService;
        private ExtendedPropertyDictionary _extendedProperties;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Spectrum{TData}"/> class with the number of samples specified.
        /// </summary>
        /// <param name="sampleCount">
        /// The number of spectrum peak values to include in the spectrum.<br/>
        /// This represents the entire Y-axis of the spectrum.
        /// </param>
        public Spectrum(int sampleCount)
        {
            // TData is checked at run time because the generic constraint cannot limit it to the
            // supported numeric types.
            if (!WaveformUtility.IsValidSpectrumSampleType(typeof(TData)))
            {
                throw ExceptionBuilder.InvalidSpectrumType("TData", typeof(TData).ToString());
            }

            if (sampleCount < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero(nameof(sampleCount));
            }

            _analogData = new AnalogData<TData>(sampleCount);
            _capacity = sampleCount;

            // Initialize all properties to default values.
            ResetProperties();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Spectrum{TData}"/> class with
        /// the number of samples and the capacity specified.
        /// </summary>
        /// <param name="sampleCount">
        /// The number of spectrum peak values to include in the spectrum.<br/>
        /// This represents the entire Y-axis of the spectrum.
        /// </param>
        /// <param name="capacity">
        /// The preallocated number of spectrum peak values that the <see cref="Spectrum{TData}"/> can contain in memory.
        /// </param>
        public Spectrum(int sampleCount, int capacity)
        {
            if (!WaveformUtility.IsValidSpectrumSampleType(typeof(TData)))
            {
                throw ExceptionBuilder.InvalidSpectrumType("TData", typeof(TData).ToString());
            }

            if (sampleCount < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero(nameof(sampleCount));
            }

            if (capacity < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero(nameof(capacity));
            }

            // SampleCount cannot exceed capacity. An equal value is allowed, for example 0 and 0.
            if (capacity < sampleCount)
            {
                throw ExceptionBuilder.CapacityLessThanNumberOfSpectrumSamples(nameof(capacity));
            }

            _analogData = new AnalogData<TData>(sampleCount, capacity);
            _capacity = capacity;

            // Initialize all properties to default values.
            ResetProperties();
        }

        /// <summary>
        /// Both array factories pass freshly built arrays here, so the spectrum takes ownership
        /// without another copy. SampleCount and capacity both equal array.Length.
        /// </summary>
        internal Spectrum(TData[] array) // Called from FromArray1D and FromArray2D. This ctor can take ownership of the array without copying.
        {
            if (!WaveformUtility.IsValidSpectrumSampleType(typeof(TData)))
            {
                throw ExceptionBuilder.InvalidSpectrumType("TData", typeof(TData).ToString());
            }

            WaveformUtility.VerifyArray1D(array);

            // The window starts at 0 and spans the whole array.
            _analogData = new AnalogData<TData>(array, 0, array.Length);
            _capacity = array.Length;

            // Initialize all properties to default values.
            ResetProperties();
        }

        /// <summary>
        /// This resets frequencies to 0 and replaces the property dictionary with one that holds
        /// only empty channel name and unit entries. It does not raise Changed.
        /// </summary>
        internal void ResetProperties()
        {
            _startFrequency = 0;
            _frequencyIncrement = 0;
            CreateDefaultExtendedProperties();
        }

        private void CreateDefaultExtendedProperties()
        {
            _extendedProperties = new ExtendedPropertyDictionary
            {
                { "NI_ChannelName", DefaultPropertyChannelName },
                { "NI_UnitDescription", DefaultPropertyUnitDescription },
            };
        }

        private Spectrum(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull(nameof(info));
            }

            // Capacity is rebuilt from the deserialized SampleCount; the stored Capacity value is
            // not read back.
            _analogData = (AnalogData<TData>)info.GetValue(AnalogDataKey, typeof(AnalogData<TData>));
            _capacity = _analogData.SampleCount;

            _startFrequency = info.GetDouble(StartFrequencyKey);
            _frequencyIncrement = info.GetDouble(FrequencyIncrementKey);

            // A null stored dictionary is replaced with an empty one, so ExtendedProperties is
            // never null after deserialization. The empty dictionary does not have the channel
            // name and unit keys that ResetProperties adds.
            _extendedProperties = (ExtendedPropertyDictionary)info.GetValue(ExtendedPropertiesKey, typeof(ExtendedPropertyDictionary)) ?? new ExtendedPropertyDictionary();
        }

        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the serialized data.
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">
        /// A <see cref="StreamingContext"/> representing the source and destination
        /// of the streamed data.
        /// </param>
        [SecurityCritical]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull(nameof(info));
            }

            // These key names form the serialized format. Renaming them breaks reading data
            // written earlier.
            info.AddValue(AnalogDataKey, _analogData);

            info.AddValue(CapacityKey, _capacity);
            info.AddValue(StartFrequencyKey, _startFrequency);
            info.AddValue(FrequencyIncrementKey, _frequencyIncrement);
            info.AddValue(ExtendedPropertiesKey, _extendedProperties);
        }
        #endregion

        #region Public

        /// <summary>
        /// Gets the spectrum peaks as a non-writable buffer.
        /// </summary>
        public DU.Buffer<TData> Samples => GetBuffer(false);

        /// <summary>
        /// Gets the number of spectrum peaks that the spectrum contains.
        /// </summary>
        public int SampleCount => _analogData.SampleCount;

        /// <summary>
        /// Gets the <see cref="System.Type"/> of the spectrum data.
        /// </summary>
        public Type DataType => typeof(TData);

        #region Named Properties
        /// <summary>
        /// Gets or sets the name of the external
        /// source from which the spectrum was acquired.
        /// </summary>
        public string ChannelName
        {
            get
            {
                return WaveformUtility.GetExtendedStringProperty(ExtendedProperties, "NI_ChannelName");
            }
            set
            {
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull(nameof(value));
                }
                // Setting the same name again raises no Changed event. A different name raises a
                // Label change.
                if (!ChannelName.Equals(value))
                {
                    WaveformUtility.SetExtendedStringProperty(ExtendedProperties, "NI_ChannelName", value, DefaultPropertyChannelName);
                    OnChanged(new SpectrumChangedEventArgs<TData>(this, SpectrumChangeType.Label));
                }
            }
        }

        /// <summary>
        /// Gets or sets a string description of the units of the spectrum peaks.
        /// </summary>
        public string UnitDescription
        {
            get
            {
                return WaveformUtility.GetExtendedStringProperty(ExtendedProperties, "NI_UnitDescription");
            }
            set
            {
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull(nameof(value));
                }
                // This setter raises no Changed event, unlike ChannelName.
                WaveformUtility.SetExtendedStringProperty(ExtendedProperties, "NI_UnitDescription", value, DefaultPropertyUnitDescription);
            }
        }
        #endregion Named Properties

        /// <summary>
        /// Creates a one-dimensional spectrum with the array specified.
        /// </summary>
        /// <param name="array">
        /// The array values to become the data of the new spectrum.
        /// </param>
        /// <returns>A new spectrum containing the specified data.</returns>
        public static Spectrum<TData> FromArray1D(TData[] array)
        {
            if (array == null)
            {
                throw ExceptionBuilderBase.ArgumentNull(nameof(array));
            }

            // The caller's array is copied first because the internal constructor keeps the array
            // it is given.
            var data = new TData[array.Length];
            Array.Copy(array, data, array.Length);
            return new Spectrum<TData>(data);
        }

        /// <summary>
        /// Creates one or more spectrums with the two-dimensional array specified.<br/>
        /// The number of spectrums created corresponds to the number of rows in the two-dimensional array.
        /// </summary>
        /// <param name="array">
        /// A two-dimensional array specifying the data for one or more spectrums.
        /// </param>
        /// <returns>An array of spectrums containing the specified data.</returns>
        public static Spectrum<TData>[] FromArray2D(TData[,] array)
        {
            if (array == null)
            {
                throw ExceptionBuilderBase.ArgumentNull(nameof(array));
            }

            // Rows become spectrums and columns become samples. A 3 by 4 array gives three
            // spectrums of four samples each. Zero columns gives empty spectrums.
            int numberOfSpectrums = array.GetLength(0);
            int numberOfSamples = array.GetLength(1);
            var spectrums = new Spectrum<TData>[numberOfSpectrums];
            for (int spectrumIndex = 0; spectrumIndex < numberOfSpectrums; spectrumIndex++)
            {
                var data = new TData[numberOfSamples];
                for (int sampleIndex = 0; sampleIndex < numberOfSamples; sampleIndex++)
                {
                    data[sampleIndex] = array[spectrumIndex, sampleIndex];
                }

                spectrums[spectrumIndex] = new Spectrum<TData>(data);
            }
            return spectrums;
        }

        /// <summary>
        /// Copies spectrum peak data from the source spectrum to the destination spectrum.
        /// </summary>
        /// <param name="source">The source spectrum.</param>
        /// <param name="destination">The destination spectrum.</param>
        /// <param name="sampleCount">The number of peaks to copy from the start of the two spectrums.</param>
        public static void CopySamples(Spectrum<TData> source, Spectrum<TData> destination, int sampleCount)
        {
            CopySamples(source, 0, destination, 0, sampleCount);
        }

        /// <summary>
        /// Copies spectrum peak data from the source spectrum to the destination spectrum.
        /// </summary>
        /// <param name="source">The source spectrum.</param>
        /// <param name="sourceSampleIndex">The index of the first peak to be copied in the source spectrum.</param>
        /// <param name="destination">The destination spectrum.</param>
        /// <param name="destinationSampleIndex">The index at which to place the first peak copied from the source spectrum.</param>
        /// <param name="sampleCount">The number of peaks to copy from the source spectrum to the destination spectrum.</param>
        public static void CopySamples(Spectrum<TData> source, int sourceSampleIndex, Spectrum<TData> destination, int destinationSampleIndex, int sampleCount)
        {
            if (source == null)
            {
                throw ExceptionBuilderBase.ArgumentNull(nameof(source));
            }

            if (destination == null)
            {
                throw ExceptionBuilderBase.ArgumentNull(nameof(destination));
            }

            if (sourceSampleIndex < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero(nameof(sourceSampleIndex));
            }

            if (destinationSampleIndex < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero(nameof(destinationSampleIndex));
            }

            if (sampleCount < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero(nameof(sampleCount));
            }

            // Both ranges are checked against SampleCount, not capacity, so a copy cannot write
            // into unused capacity.
            if (sourceSampleIndex + sampleCount > source.SampleCount)
            {
                throw ExceptionBuilder.ArrayCapacityOverflow("sourceSampleIndex", "sampleCount", "samples", "source");
            }

            if (destinationSampleIndex + sampleCount > destination.SampleCount)
            {
                throw ExceptionBuilder.ArrayCapacityOverflow("destinationSampleIndex", "sampleCount", "samples", "destination");
            }

            // Copying raises no Changed event on the destination.
            AnalogData<TData>.Copy(source._analogData, sourceSampleIndex, destination._analogData, destinationSampleIndex, sampleCount);
        }

        /// <summary>
        /// Retrieves a copy of the data in the spectrum.
        /// </summary>
        /// <returns>An array of data elements containing a copy of all spectrum data.</returns>
        public TData[] GetData()
        {
            // The copy is sized to SampleCount, so the result holds only the live window and never
            // spare capacity.
            var data = new AnalogData<TData>(_analogData.SampleCount);
            AnalogData<TData>.Copy(_analogData, data, data.SampleCount);
            return data.GetData();
        }

        /// <summary>
        /// Retrieves a range of data points from the spectrum.
        /// </summary>
        /// <param name="sampleIndex">The index of the first element to be retrieved.</param>
        /// <param name="count">The number of elements to retrieve.</param>
        /// <returns>An array of data elements containing a copy of the spectrum data.</returns>
        public TData[] GetData(int sampleIndex, int count)
        {
            if (sampleIndex < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero(nameof(sampleIndex));
            }

            if (count < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero(nameof(count));
            }

            if (sampleIndex + count > SampleCount)
            {
                throw ExceptionBuilder.ArrayCapacityOverflow(nameof(sampleIndex), nameof(count), "samples");
            }

            var data = new AnalogData<TData>(count);
            AnalogData<TData>.Copy(_analogData, sampleIndex, data, 0, data.SampleCount);
            return data.GetData();
        }

        /// <summary>
        /// Copies a range of data from the spectrum into the specified array.
        /// </summary>
        /// <param name="sampleIndex">The index of the first element to be returned.</param>
        /// <param name="count">The number of elements to copy to the array.</param>
        /// <param name="buffer">The array into which to copy the specified range of spectrum data.</param>
        /// <param name="arrayIndex">The index of the array at which to put the first element of the spectrum data.</param>
        public void GetData(int sampleIndex, int count, TData[] buffer, int arrayIndex)
        {
            if (buffer == null)
            {
                throw ExceptionBuilderBase.ArgumentNull(nameof(buffer));
            }

            if (sampleIndex < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero(nameof(sampleIndex));
            }

            if (count < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero(nameof(count));
            }

            if (arrayIndex < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero(nameof(arrayIndex));
            }

            if (sampleIndex + count > SampleCount)
            {
                throw ExceptionBuilder.ArrayCapacityOverflow(nameof(sampleIndex), nameof(count), "samples");
            }

            if (arrayIndex + count > buffer.Length)
            {
                throw ExceptionBuilder.BufferOverflow(nameof(arrayIndex), nameof(count), nameof(buffer));
            }

            // The caller's buffer is wrapped in place, so the copy writes directly into it
            // starting at arrayIndex.
            var analogData = new AnalogData<TData>(buffer, 0, buffer.Length);
            AnalogData<TData>.Copy(_analogData, sampleIndex, analogData, arrayIndex, count);
        }

        /// <summary>
        /// Creates a copy of a <see cref="Spectrum{TData}"/>.
        /// </summary>
        /// <returns>A copy of the <see cref="Spectrum{TData}"/>.</returns>
        public Spectrum<TData> Clone()
        {
            // The constructor's allocation and default properties are replaced right away by
            // clones of this spectrum's data and properties. The copy's capacity is trimmed to its
            // SampleCount.
            var destination = new Spectrum<TData>(SampleCount);
            destination._analogData = _analogData.Clone();
            destination._extendedProperties = _extendedProperties.Clone();
            destination._capacity = destination._analogData.SampleCount;
            destination._startFrequency = _startFrequency;
            destination._frequencyIncrement = _frequencyIncrement;
            return destination;
        }
        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Gets the extended properties of the spectrum. Stores metadata for a spectrum.
        /// </summary>
        /// <value>The extended properties for a spectrum.</value>
        public ExtendedPropertyDictionary ExtendedProperties => _extendedProperties;

        /// <summary>
        /// Gets the raw data of the spectrum as a non-writable buffer.
        /// </summary>
        /// <param name="copy">If true the underlying data is copied before the buffer is exposed.</param>
        /// <returns>A non-writable buffer containing the sample data.</returns>
        public DU.Buffer<TData> GetBuffer(bool copy)
        {
            // When copy is false, the buffer may share the spectrum's storage. The unit text and
            // properties are attached as they are at the time of the call.
            return _analogData.CreateBuffer(copy, UnitDescription, ExtendedProperties);
        }

        /// <summary>
        /// Gets the raw data of the spectrum as a writable buffer.
        /// </summary>
        /// <returns>A writable buffer containing the sample data.</returns>
        public DU.WritableBuffer<TData> GetWritableBuffer()
        {
            // Asking for a writable buffer on read-only samples fails here, before any buffer is
            // created.
            _analogData.GuardWritable();
            return _analogData.CreateWritableBuffer(UnitDescription, ExtendedProperties);
        }

        /// <summary>
        /// Gets or sets the preallocated number of spectrum peaks that the <see cref="Spectrum{TData}"/> can contain
        /// in memory.
        /// </summary>
        /// <value>A number of samples.</value>
        public int Capacity
        {
            get
            {
                return _capacity;
            }
            set
            {
                if (value < 0)
                {
                    throw ExceptionBuilder.ArgumentLessThanZero(nameof(value));
                }

                if (value < SampleCount)
                {
                    throw ExceptionBuilder.CapacityLessThanNumberOfSpectrumSamples(nameof(value));
                }

                if (value != _capacity)
                {
                    // The new array is sized to the new capacity, but the data window keeps the
                    // current SampleCount. The old samples are copied into the front. Shrinking is
                    // allowed down to SampleCount.
                    var analogData = new AnalogData<TData>(new TData[value], 0, _analogData.SampleCount);
                    AnalogData<TData>.Copy(_analogData, 0, analogData, 0, _analogData.SampleCount);
                    // This goes through the AnalogData setter so the write guard and the change
                    // notification on the old data both run before the swap.
                    AnalogData = analogData;
                    _capacity = value;
                }
            }
        }

        internal AnalogData<TData> AnalogData
        {
            get
            {
                return _analogData;
            }
            private set
            {
                // The guard runs on the data currently held, so a read-only spectrum rejects any
                // replacement, even a null value.
                _analogData.GuardWritable();
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull(nameof(value));
                }

                // The outgoing data is notified before the reference is replaced, so anything tied
                // to the old instance sees the change.
                _analogData.OnChanged();
                _analogData = value;
            }
        }

        /// <summary>
        /// Appends spectrum data to the existing spectrum.<br/>
        /// If the spectrum does not have enough capacity to hold
        /// all the new data, the capacity of the spectrum increases.
        /// </summary>
        /// <param name="data">The data to add to the end of the spectrum.</param>
        /// <exception cref="ArgumentNullException"><paramref name="data"/> is null.</exception>
        public void Append(TData[] data)
        {
            _analogData.GuardWritable();
            if (data == null)
            {
                throw ExceptionBuilderBase.ArgumentNull(nameof(data));
            }

            // An empty array changes nothing and raises no event. The write guard above still
            // throws on read-only data.
            if (data.Length == 0)
            {
                return;
            }

            // Capacity is grown before appending. The event start index is the old SampleCount,
            // found after the append by subtracting data.Length.
            EnsureCapacityForAppend(data.Length, nameof(data));
            AppendWithCapacityCheck(data);
            OnChanged(new SpectrumChangedEventArgs<TData>(this, SampleCount - data.Length, data.Length));
        }

        private void AppendWithCapacityCheck(TData[] data)
        {
            AppendWithCapacityCheck(data, 0, data.Length);
        }

        private void AppendWithCapacityCheck(TData[] data, int sampleIndex, int sampleCount)
        {
            _analogData.Append(data, sampleIndex, sampleCount);
        }

        private void EnsureCapacityForAppend(int NumberOfElementsForAppend, string changedArgumentName)
        {
            try
            {
                // The checked sum turns an int overflow into OverflowException, which is rethrown
                // as a capacity error. Growth sets Capacity to exactly the new total, with no
                // extra headroom. For example, 10 samples plus 5 appended with capacity 12 gives a
                // capacity of 15.
                if (checked(SampleCount + NumberOfElementsForAppend) > _capacity)
                {
                    Capacity = SampleCount + NumberOfElementsForAppend;
                }
            }
            catch (OverflowException)
            {
                throw ExceptionBuilder.NotEnoughSpectrumCapacity(changedArgumentName);
            }
        }

        /// <summary>
        /// Appends a specified spectrum to the spectrum.
        /// Does not append its properties.
        /// If the spectrum does not have enough capacity to hold
        /// all the new data, the capacity of the spectrum increases.
        /// </summary>
        /// <param name="spectrum">Spectrum to append to this spectrum</param>
        /// <exception cref="ArgumentNullException"><paramref name="spectrum"/> is null.</exception>
        public void Append(Spectrum<TData> spectrum)
        {
            if (spectrum == null)
            {
                throw ExceptionBuilderBase.ArgumentNull(nameof(spectrum));
            }

            Append(new Spectrum<TData>[] { spectrum }, nameof(spectrum));
        }

        /// <summary>
        /// Appends an array of spectrums to the spectrum.
        /// Does not append any of the spectrums' properties.
        /// If the spectrum does not have enough capacity to hold
        /// all the new data, the capacity of the spectrum increases.
        /// </summary>
        /// <param name="spectrums">Array of spectrums to append to this spectrum</param>
        /// <exception cref="ArgumentNullException"><paramref name="spectrums"/>
        /// is null, or any of the spectrums inside <paramref name="spectrums"/><br/>
        /// are null.</exception>
        public void Append(Spectrum<TData>[] spectrums)
        {
            if (spectrums == null)
            {
                throw ExceptionBuilderBase.ArgumentNull(nameof(spectrums));
            }

            // All elements are checked before anything is appended, so a null element leaves the
            // spectrum untouched.
            for (int i = 0; i < spectrums.Length; i++)
            {
                if (spectrums[i] == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull(nameof(spectrums));
                }
            }

            Append(spectrums, nameof(spectrums));
        }

        private void Append(Spectrum<TData>[] spectrums, string changedArgumentName)
        {
            _analogData.GuardWritable();
            int originalSampleCount = SampleCount;
            int finalSampleCount = SampleCount;
            // Each count is cached so the copy loop below uses the same counts that were
            // validated. Otherwise appending this spectrum to itself could read a SampleCount that
            // grows during the loop.
            var appendSampleCounts = new int[spectrums.Length];

            for (int i = 0; i < spectrums.Length; i++)
            {
                var spectrum = spectrums[i];
                appendSampleCounts[i] = spectrum.SampleCount;
                finalSampleCount += appendSampleCounts[i];
                // Sample counts are never negative, so a running total that drops below the
                // starting count can only mean int overflow. For example, int.MaxValue plus 1
                // wraps to a negative value.
                if (finalSampleCount < originalSampleCount)
                {
                    throw ExceptionBuilder.NotEnoughWaveformCapacity(changedArgumentName);
                }
            }

            // Capacity is checked once for the whole batch, before anything is copied. This way an
            // overflow or growth failure leaves the spectrum unchanged.
            int numberOfElementsForAppend = finalSampleCount - originalSampleCount;
            EnsureCapacityForAppend(numberOfElementsForAppend, changedArgumentName);

            for (int i = 0; i < spectrums.Length; i++)
            {
                var spectrum = spectrums[i];
                int appendSampleCount = appendSampleCounts[i];
                if (appendSampleCount > 0)
                {
                    // The source array is read from its StartIndex, because an AnalogData may be a
                    // window into a larger array.
                    AppendWithCapacityCheck(spectrum.AnalogData.GetData(), spectrum.AnalogData.StartIndex, appendSampleCount);
                }
                // Extended properties of every appended spectrum are merged, including those of
                // spectrums that have no samples.
                ExtendedProperties.Merge(spectrum.ExtendedProperties);
            }

            // An append that adds zero samples raises no Changed event.
            if (numberOfElementsForAppend > 0)
            {
                OnChanged(new SpectrumChangedEventArgs<TData>(this, originalSampleCount, numberOfElementsForAppend));
            }
        }

        /// <summary>
        /// Gets or sets the frequency of the first spectrum peak.
        /// </summary>
        /// <value>The frequency value.</value>
        public double StartFrequency
        {
            get
            {
                return _startFrequency;
            }
            set
            {
                SetStartFrequency(value, true);
            }
        }

        internal void SetStartFrequency(double startFrequency, bool raiseChangedEvent)
        {
            // Infinity and NaN are rejected so every stored frequency is finite.
            if (double.IsInfinity(startFrequency))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeInfinity("value");
            }

            if (double.IsNaN(startFrequency))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaN("value");
            }

            // Equals is used so an equal value raises no event. The NaN check above keeps NaN from
            // being stored.
            if (!_startFrequency.Equals(startFrequency))
            {
                _startFrequency = startFrequency;
                if (raiseChangedEvent)
                {
                    OnChanged(new SpectrumChangedEventArgs<TData>(this, SpectrumChangeType.Frequency));
                }
            }
        }

        /// <summary>
        /// Gets or sets the frequency increment between the spectrum peaks.
        /// </summary>
        /// <value>The frequency value.</value>
        public double FrequencyIncrement
        {
            get
            {
                return _frequencyIncrement;
            }
            set
            {
                SetFrequencyIncrement(value, true);
            }
        }

        internal void SetFrequencyIncrement(double frequencyIncrement, bool raiseChangedEvent)
        {
            if (double.IsInfinity(frequencyIncrement))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeInfinity("value");
            }
            if (double.IsNaN(frequencyIncrement))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaN("value");
            }
            // A negative increment is rejected. Zero is allowed and is the default.
            if (frequencyIncrement < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("value");
            }
            if (!_frequencyIncrement.Equals(frequencyIncrement))
            {
                _frequencyIncrement = frequencyIncrement;
                if (raiseChangedEvent)
                {
                    OnChanged(new SpectrumChangedEventArgs<TData>(this, SpectrumChangeType.Frequency));
                }
            }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            string name = GetType().Name;
            string fullName = GetType().ToString();
            // A constructed generic type name contains a bracketed argument list. That part is
            // added to the short name, for example "Spectrum`1[System.Double]: SampleCount=4".
            if (fullName.Contains("["))  // In this case the Type is constructed from a generic type
            {
                name += fullName.Substring(fullName.IndexOf("[", StringComparison.Ordinal));
            }
            // The invariant culture keeps the number formatting the same on every locale.
            return string.Format(CultureInfo.InvariantCulture, "{0}: SampleCount={1}", name, SampleCount);
        }

        #endregion

        #region Internal

        internal void OnChanged(SpectrumChangedEventArgs<TData> e)
        {
            // Only changes whose flags include Data mark the sample storage as changed. Label and
            // Frequency changes go straight to listeners.
            if ((e.ChangeType & SpectrumChangeType.Data) == SpectrumChangeType.Data)
            {
                _analogData.OnChanged();
            }

            // Touching StorageService creates the service on first use, so raising an event never
            // needs a null check here.
            StorageService.OnChangedInternal(e);
        }

        #region IWaveform Members

        bool IWaveform.IsReadOnly
        {
            get { return _analogData.IsReadOnly; }
        }

        void IWaveform.MakeSamplesReadOnly()
        {
            _analogData.MakeReadOnly();
        }

        #endregion
        #endregion

        #region IServiceProvider Members - for ISpectrumService
        private InternalStorageService StorageService
        {
            get
            {
                // The service is created lazily and is not serialized; a deserialized spectrum
                // builds a new one with no subscribers.
                if (_storageService == null)
                {
                    _storageService = new InternalStorageService(this);
                }
                return _storageService;
            }
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            // Only ISpectrumService of the same TData is served. Any other type gets null.
            if (serviceType == typeof(ISpectrumService<TData>))
            {
                return StorageService;
            }
            return null;
        }

        /// <summary>
        /// Provides a means for a type to supply children to the service mechanism.
        /// </summary>
        private class InternalStorageService : ISpectrumService<TData>
        {
            private readonly Spectrum<TData> _spectrum;

            public InternalStorageService(Spectrum<TData> spectrum)
            {
                _spectrum = spectrum;
            }

            public void LoadData(TData[] data)
            {
                // A null array is routed to the overload below only to get a length. The overload
                // then throws ArgumentNullException for it.
                LoadData(data, 0, (data ?? EmptyData).Length);
            }

            public void LoadData(TData[] data, int sampleIndex, int sampleCount)
            {
                LoadData(data, sampleIndex, sampleCount, true);
            }

            public void LoadDataNoChangedEvent(TData[] data)
            {
                LoadDataNoChangedEvent(data, 0, (data ?? EmptyData).Length);
            }

            public void LoadDataNoChangedEvent(TData[] data, int sampleIndex, int sampleCount)
            {
                LoadData(data, sampleIndex, sampleCount, false);
            }

            private void LoadData(TData[] data, int sampleIndex, int sampleCount, bool changedEvent)
            {
                if (data == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull(nameof(data));
                }
                if (sampleIndex < 0)
                {
                    throw ExceptionBuilder.ArgumentLessThanZero(nameof(sampleIndex));
                }
                if (sampleCount < 0)
                {
                    throw ExceptionBuilder.ArgumentLessThanZero(nameof(sampleCount));
                }

                if (sampleIndex + sampleCount > data.Length)
                {
                    throw ExceptionBuilder.ArrayCapacityOverflow("sampleIndex", "sampleCount", "samples", "data");
                }

                // The caller's array is wrapped, not copied, so later changes to that array show
                // up in the spectrum. Capacity becomes the window length, not data.Length.
                _spectrum.AnalogData = new AnalogData<TData>(data, sampleIndex, sampleCount);
                _spectrum._capacity = sampleCount;

                if (changedEvent)
                {
                    _spectrum.OnChanged(new SpectrumChangedEventArgs<TData>(_spectrum, 0, sampleCount));
                }
            }

            public void SetStartFrequencyNoChangedEvent(double startFrequency)
            {
                _spectrum.SetStartFrequency(startFrequency, false);
            }

            public void SetFrequencyIncrementNoChangedEvent(double frequencyIncrement)
            {
                _spectrum.SetFrequencyIncrement(frequencyIncrement, false);
            }

            public ArraySegment<TData> RequestBuffer(int requestedSize)
            {
                // Growing replaces the storage with a fresh zeroed array whose SampleCount equals
                // requestedSize. The existing samples are not copied.
                if (_spectrum._capacity < requestedSize)
                {
                    _spectrum._capacity = requestedSize;
                    _spectrum.AnalogData = new AnalogData<TData>(new TData[requestedSize], 0, requestedSize);
                }
                else if (requestedSize != _spectrum.AnalogData.SampleCount)
                {
                    _spectrum.AnalogData = new AnalogData<TData>(_spectrum.AnalogData.GetData(), _spectrum.AnalogData.StartIndex, requestedSize);
                }

                // The returned segment aliases the spectrum's live array, so writes through it
                // change the spectrum without raising any event.
                return GetBuffer();
            }

            public ArraySegment<TData> GetBuffer()
            {
                // The segment covers exactly the current window: StartIndex for SampleCount
                // elements of the backing array.
                return new ArraySegment<TData>(_spectrum.AnalogData.GetData(), _spectrum.AnalogData.StartIndex, _spectrum.AnalogData.SampleCount);
            }

            public int Capacity
            {
                get { return _spectrum._capacity; }
            }

            public event EventHandler<SpectrumChangedEventArgs<TData>> Changed;

            public void OnChanged(int sampleIndex, int sampleCount, SpectrumChangeType changeType)
            {
                var e = new SpectrumChangedEventArgs<TData>(_spectrum, sampleIndex, sampleCount, changeType);
                OnChanged(e);
            }

            public void OnChanged(SpectrumChangedEventArgs<TData> e)
            {
                if (e == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull(nameof(e));
                }

                // Public notifications go through the spectrum so Data changes also mark the
                // analog data as changed before listeners are told.
                _spectrum.OnChanged(e);
            }

            public void OnChangedInternal(SpectrumChangedEventArgs<TData> e)
            {
                if (e == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull(nameof(e));
                }

                // The delegate is copied to a local so a handler removed on another thread between
                // the check and the call cannot cause a null invoke.
                var handler = Changed;
                if (handler != null)
                {
                    handler(this, e);
                }
            }

            public void InvalidateData()
            {
                _spectrum._analogData.OnChanged();
            }
        }
        #endregion IServiceProvider Members - for ISpectrumService
    }
}
