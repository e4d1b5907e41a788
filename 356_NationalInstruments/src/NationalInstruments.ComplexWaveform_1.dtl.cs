using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Security;

using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments
{
    /// <summary>Represents a sequence of complex-number samples acquired at a sampling rate.</summary>
    /// <typeparam name="TData">The complex data type of the waveform. This must be either <see cref="ComplexDouble"/>, <see cref="ComplexInt16"/>, or <see cref="ComplexSingle"/>.</typeparam>
    [DebuggerDisplay("Samples={SampleCount}")]
    [Serializable]
    public sealed partial class ComplexWaveform<TData> : ITimedWaveform, ICloneable, ISerializable
    {
        /// <summary>
        /// These keys name the entries written by GetObjectData and read back by the serialization
        /// constructor. Both must agree, and renaming one makes previously serialized waveforms
        /// unreadable.
        /// </summary>
        private const string ComplexDataKey = "ComplexData";
        private const string PropertyManagerKey = "PropertyManager";

        private AnalogData<TData> _complexData;
        private int _capacity;

        private ComplexWaveformSampleCollection<TData> _samples;

        private InternalStorageService _storageService;
        private AnalogWaveformPropertyManager _propertyManager;

        private static TData[] EmptyData
        {
            get
            {
                return EnumerableExtensions.EmptyArray<TData>();
            }
        }

        /// <summary>Initializes a new instance of the ComplexWaveform(Of T) class that has the specified number of initialized complex-number samples and is set to exactly fit that number of samples.</summary>
        /// <param name="sampleCount">The number of samples in the new waveform.</param>
        public ComplexWaveform(int sampleCount)
        {
            // C# generic constraints cannot restrict TData to a fixed set of types, so the allowed
            // types are checked at run time in these constructors.
            if (!WaveformUtility.IsValidComplexSampleType(typeof(TData)))
            {
                throw ExceptionBuilder.InvalidComplexWaveformType("TData", typeof(TData).ToString());
            }

            if (sampleCount < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("sampleCount");
            }

            // Zero samples is allowed and gives an empty waveform with capacity zero.
            _complexData = new AnalogData<TData>(sampleCount);
            _capacity = sampleCount;

            ResetProperties();
        }

        /// <summary>Initializes a new instance of the ComplexWaveform(Of T) class that has the specified number of initialized complex-number samples and is set to have the specified samples storage capacity.</summary>
        /// <param name="sampleCount">The number of samples in the new waveform.</param>
        /// <param name="capacity">The number of complex-number samples the new waveform can contain without resizing the array holding the samples.</param>
        public ComplexWaveform(int sampleCount, int capacity)
        {
            if (!WaveformUtility.IsValidComplexSampleType(typeof(TData)))
            {
                throw ExceptionBuilder.InvalidComplexWaveformType("TData", typeof(TData).ToString());
            }

            if (sampleCount < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("sampleCount");
            }

            if (capacity < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("capacity");
            }

            // Capacity must hold at least the initial samples; equal values are allowed.
            if (capacity < sampleCount)
            {
                throw ExceptionBuilder.CapacityLessThanNumberOfSamples("capacity");
            }

            _complexData = new AnalogData<TData>(sampleCount, capacity);
            _capacity = capacity;

            ResetProperties();
        }

        /// <summary>
        /// FromArray1D and FromArray2D each pass a freshly made array here, so no array held by
        /// their callers reaches this constructor.
        /// </summary>
        internal ComplexWaveform(TData[] array)
        {
            if (!WaveformUtility.IsValidComplexSampleType(typeof(TData)))
            {
                throw ExceptionBuilder.InvalidComplexWaveformType("TData", typeof(TData).ToString());
            }

            WaveformUtility.VerifyArray1D(array);

            _complexData = new AnalogData<TData>(array, 0, array.Length);
            _capacity = array.Length;

            ResetProperties();
        }

        /// <summary>
        /// Replaces all properties with a new manager, discarding the previous channel name, units,
        /// timing, scale mode and extended properties.
        /// </summary>
        internal void ResetProperties()
        {
            _propertyManager = new AnalogWaveformPropertyManager();
        }

        #region ISerializable Members

        private ComplexWaveform(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("info");
            }

            _complexData = (AnalogData<TData>)info.GetValue(ComplexDataKey, typeof(AnalogData<TData>));
            // Capacity is not serialized, so a deserialized waveform reports Capacity equal to its
            // SampleCount. Samples and the storage service are rebuilt on demand.
            _capacity = _complexData.SampleCount;

            _propertyManager = (AnalogWaveformPropertyManager)info.GetValue(PropertyManagerKey, typeof(AnalogWaveformPropertyManager));
        }

        [SecurityCritical]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("info");
            }

            // Only the sample data and the property manager are written. Timing, channel name,
            // units, scale mode and extended properties all travel inside the property manager.
            info.AddValue(ComplexDataKey, _complexData);
            info.AddValue(PropertyManagerKey, _propertyManager);
        }

        #endregion

        internal AnalogData<TData> ComplexData
        {
            get
            {
                return _complexData;
            }
            // Every replacement of the sample storage goes through this setter: Capacity, LoadData
            // and RequestBuffer.
            private set
            {
                // Writability is checked on the outgoing data before anything else. A read-only
                // waveform therefore rejects replacement even when the value is null, and stays
                // unchanged.
                _complexData.GuardWritable();

                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }

                // The outgoing data object is notified before the swap. The cached Samples
                // collection is then dropped so it is rebuilt over the new data.
                _complexData.OnChanged();

                _complexData = value;

                ResetCollections();
            }
        }

        /// <summary>Gets the collection of samples in the waveform.</summary>
        public ComplexWaveformSampleCollection<TData> Samples
        {
            // Created on first access and cached. Appending or replacing the data sets it back to
            // null, so the next access wraps the current data.
            get
            {
                if (_samples == null)
                {
                    _samples = new ComplexWaveformSampleCollection<TData>(this);
                }
                return _samples;
            }
        }

        /// <summary>Gets the number of samples in the waveform.</summary>
        public int SampleCount
        {
            get { return _complexData.SampleCount; }
        }

        /// <summary>Gets or sets the waveform scale mode.</summary>
        /// <returns>The waveform scale mode.</returns>
        /// <exception cref="ArgumentNullException">The value cannot be a null reference (Nothing in Visual Basic)</exception>
        public ComplexWaveformScaleMode ScaleMode
        {
            get
            {
                return _propertyManager.ComplexScaleMode;
            }
            set
            {
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }

                _propertyManager.ComplexScaleMode = value;
            }
        }

        #region IWaveform Properties

        /// <summary>Gets the type of data stored by the waveform.</summary>
        /// <returns>A <see cref="Type"/> representing the type of data being stored in the waveform.</returns>
        public Type DataType
        {
            get { return typeof(TData); }
        }

        /// <summary>Gets or sets the name of the channel that generated the waveform.</summary>
        public string ChannelName
        {
            get
            {
                return _propertyManager.ChannelName;
            }
            set
            {
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }

                // Equals is called on the stored name, and this setter never stores null. A Label
                // change is raised only when the name actually differs.
                if (!_propertyManager.ChannelName.Equals(value))
                {
                    _propertyManager.ChannelName = value;
                    OnChanged(new WaveformChangedEventArgs<TData>(this, WaveformChangeType.Label));
                }
            }
        }

        /// <summary>Gets or sets a string describing the unit of measurement for the waveform data.</summary>
        /// <returns>A string describing the unit of measurement for the waveform data.</returns>
        /// <exception cref="ArgumentNullException">The value cannot be a null reference (Nothing in Visual Basic).</exception>
        public string UnitDescription
        {
            get
            {
                return _propertyManager.UnitDescription;
            }
            set
            {
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }

                // Unlike ChannelName, changing the unit raises no Changed event.
                _propertyManager.UnitDescription = value;
            }
        }

        #endregion

        /// <summary>Gets or sets the precision timing information for the waveform.</summary>
        /// <returns>A precision timing object that contains the waveform timing information.</returns>
        /// <exception cref="ArgumentNullException">The value cannot be a null reference (Nothing in Visual Basic)</exception>
        public PrecisionWaveformTiming PrecisionTiming
        {
            get
            {
                return _propertyManager.PrecisionTiming;
            }
            set
            {
                // Make sure the user isn't passing in null.
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }

                SetPrecisionTiming(value, true);
            }
        }

        /// <summary>
        /// Both checks run before anything is stored, so rejected timing never replaces the current
        /// one. raiseChangedEvent is false only when called from SetTimingNoChangedEvent.
        /// </summary>
        internal void SetPrecisionTiming(PrecisionWaveformTiming timing, bool raiseChangedEvent)
        {
            // Make sure the new timing setting won't cause the sample timestamps to overlap.
            if (!timing.AllTimeStampsValid(SampleCount))
            {
                throw ExceptionBuilder.SampleTimeStampOverflow();
            }

            // Irregular timing must provide one time stamp per sample
            if (timing.SampleIntervalMode == WaveformSampleIntervalMode.Irregular && timing.IrregularTimeStampCount != SampleCount)
            {
                // For example, a 10-sample waveform needs exactly 10 irregular time stamps; more
                // or fewer are rejected.
                throw ExceptionBuilder.InvalidIrregularTimeStampLength();
            }

            // store the value
            if (!_propertyManager.PrecisionTiming.Equals(timing))
            {
                // Assigning timing equal to the current one is a no-op and raises no event.
                _propertyManager.PrecisionTiming = timing;
                if (raiseChangedEvent)
                {
                    OnChanged(new WaveformChangedEventArgs<TData>(this, WaveformChangeType.Timing));
                }
            }
        }

        /// <summary>Gets the extended properties of the waveform.</summary>
        public ExtendedPropertyDictionary ExtendedProperties
        {
            get
            {
                return _propertyManager.ExtendedProperties;
            }
        }

        private void ResetCollections()
        {
            _samples = null;
        }

        #region IWaveform Methods

        /// <summary>Creates a new instance of the ComplexWaveform(Of T) class from the specified one-dimensional array of complex-number samples.</summary>
        /// <returns>A new instance of the ComplexWaveform(Of T) class.</returns>
        /// <param name="array">A one-dimensional Array of complex-number samples. This cannot be a null reference (Nothing in Visual Basic).</param>
        /// <exception cref="ArgumentNullException">The specified array is a null reference (Nothing in Visual Basic).</exception>
        public static ComplexWaveform<TData> FromArray1D(TData[] array)
        {
            if (array == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("array");
            }
            
            // The caller's array is copied first, so later changes to it cannot reach the
            // waveform's samples.
            var copy = new TData[array.Length];
            Array.Copy(array, copy, array.Length);

            var wfm = new ComplexWaveform<TData>(copy);
            return wfm;
        }

        /// <summary>Creates an array of ComplexWaveform(Of T) instances from the specified rectangular (two-dimensional) array of complex-number samples.</summary>
        /// <returns>An array of ComplexWaveform(Of T) instances.</returns>
        /// <param name="array">A two-dimensional, rectangular array of complex-number samples.</param>
        /// <exception cref="ArgumentNullException">The specified array is a null reference (Nothing in Visual Basic).</exception>
        public static ComplexWaveform<TData>[] FromArray2D(TData[,] array)
        {
            if (array == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("array");
            }

            // Each row becomes one waveform whose samples are that row's columns. For example, a
            // 3-by-4 array gives 3 waveforms of 4 samples each, and 0 rows gives an empty result
            // array.
            int rows = array.GetLength(0);
            int columns = array.GetLength(1);
            ComplexWaveform<TData>[] result = new ComplexWaveform<TData>[rows];

            for (int row = 0; row < rows; row++)
            {
                TData[] copy = new TData[columns];
                for (int column = 0; column < columns; column++)
                {
                    copy[column] = array[row, column];
                }
                result[row] = new ComplexWaveform<TData>(copy);
            }

            return result;
        }

        /// <summary>Copies a range (subset) of the complex-number samples of the specified waveform to another waveform.</summary>
        /// <param name="sourceWaveform">The ComplexWaveform(Of T) whose complex-number samples you want to copy.</param>
        /// <param name="destinationWaveform">The ComplexWaveform(Of T) to which you want to copy the samples.</param>
        /// <param name="sampleCount">The number of samples in the source waveform to copy.</param>
        /// <exception cref="ArgumentNullException">The sourceWaveform is a null reference (Nothing in Visual Basic).<para>The destinationWaveform is a null reference (Nothing in Visual Basic).</para></exception>
        /// <exception cref="ArgumentOutOfRangeException">sampleCount is less than zero.</exception>
        public static void CopySamples(ComplexWaveform<TData> sourceWaveform, ComplexWaveform<TData> destinationWaveform, int sampleCount)
        {
            CopySamples(sourceWaveform, 0, destinationWaveform, 0, sampleCount);
        }

        /// <summary>Copies a range (subset) of the complex-number samples from a specified starting index of one waveform to a specified starting index in another waveform.</summary>
        /// <param name="sourceWaveform">The ComplexWaveform(Of T) whose complex-number samples you want to copy.</param>
        /// <param name="sourceSampleIndex">The index in the source waveform to start copying.</param>
        /// <param name="destinationWaveform">The ComplexWaveform(Of T) to which you want to copy the samples.</param>
        /// <param name="destinationSampleIndex">The index in the destination waveform to start copying to.</param>
        /// <param name="sampleCount">The number of samples in the source waveform to copy.</param>
        /// <exception cref="ArgumentNullException">The sourceWaveform cannot be a null reference (Nothing in Visual Basic).<para>The destinationWaveform cannot be a null reference (Nothing in Visual Basic).</para></exception>
        /// <exception cref="ArgumentOutOfRangeException">sampleCount, sourceSampleIndex, or destinationSampleIndex is less than zero.<para>sourceSampleIndex plus sampleCount is greater than the number of samples in the source waveform.</para><para>destinationSampleIndex plus sampleCount is greater than the number of samples in the destination waveform.</para></exception>
        public static void CopySamples(ComplexWaveform<TData> sourceWaveform, int sourceSampleIndex, ComplexWaveform<TData> destinationWaveform, int destinationSampleIndex, int sampleCount)
        {
            if (sourceWaveform == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("sourceWaveform");
            }
            if (destinationWaveform == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("destinationWaveform");
            }
            if (sourceSampleIndex < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("sourceSampleIndex");
            }
            if (destinationSampleIndex < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("destinationSampleIndex");
            }
            if (sampleCount < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("sampleCount");
            }
            // Ranges are checked against SampleCount, not Capacity, so copying never lengthens
            // either waveform.
            if (sourceSampleIndex + sampleCount > sourceWaveform.SampleCount)
            {
                throw ExceptionBuilder.ArrayCapacityOverflow("sourceSampleIndex", "sampleCount", "samples", "sourceWaveform");
            }
            if (destinationSampleIndex + sampleCount > destinationWaveform.SampleCount)
            {
                throw ExceptionBuilder.ArrayCapacityOverflow("destinationSampleIndex", "sampleCount", "samples", "destinationWaveform");
            }

            // Only samples are copied; the timing and properties of both waveforms are left as
            // they are.
            AnalogData<TData>.Copy(sourceWaveform._complexData, sourceSampleIndex, destinationWaveform._complexData, destinationSampleIndex, sampleCount);
        }

        /// <summary>Gets the complex-number samples in the waveform.</summary>
        /// <returns>An array containing the complex-number samples.</returns>
        public TData[] GetRawData()
        {
            return GetRawData(0, _complexData.SampleCount);
        }

        /// <summary>Gets a range (subset) of complex-number samples from the array that contains the waveform's complex-number samples.</summary>
        /// <returns>An array containing a range (subset) of complex-number samples from the array that contains the waveform's complex-number samples.</returns>
        /// <param name="sampleIndex">The index in the array that contains the waveform's complex-number samples at which retrieval begins.</param>
        /// <param name="count">The number of complex-number samples from the array that contains the waveform's complex-number samples to retrieve.</param>
        /// <exception cref="ArgumentOutOfRangeException">sampleIndex or count is less than zero.<para>-or-</para><para>sampleIndex plus count is greater than the number of samples in the waveform.</para></exception>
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

            // A fresh data object receives the copy, so the returned array is separate from the
            // waveform's own storage.
            AnalogData<TData> copySource = new AnalogData<TData>(count);
            AnalogData<TData>.Copy(_complexData, sampleIndex, copySource, 0, copySource.SampleCount);

            return copySource.GetData();
        }

        /// <summary>Copies a range (subset) of complex-number samples from the array that contains the waveform's complex-number samples to the specified buffer, starting at the specified location in the buffer.</summary>
        /// <param name="sampleIndex">The index in the array that contains the waveform's complex-number samples at which retrieval begins.</param>
        /// <param name="count">The number of complex-number samples from the array that contains the waveform's complex-number samples to retrieve.</param>
        /// <param name="buffer">An array buffer to which the complex-number samples are copied.</param>
        /// <param name="arrayIndex">The index in the buffer at which storing begins.</param>
        /// <exception cref="ArgumentNullException">The buffer cannot be a null reference (Nothing in Visual Basic).</exception>
        /// <exception cref="ArgumentOutOfRangeException">sampleIndex or count or arrayIndex is less than zero.<para>-or-</para><para>sampleIndex plus count is greater than the number of samples in the waveform.</para><para>-or-</para><para>arrayIndex plus count is greater than the number of samples in the buffer.</para></exception>
        public void GetRawData(int sampleIndex, int count, TData[] buffer, int arrayIndex)
        {
            if (buffer == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("buffer");
            }

            if (sampleIndex < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("sampleIndex");
            }

            if (count < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("count");
            }

            if (arrayIndex < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("arrayIndex");
            }

            if (sampleIndex + count > this.SampleCount)
            {
                throw ExceptionBuilder.ArrayCapacityOverflow("sampleIndex", "count", "samples");
            }

            if (arrayIndex + count > buffer.Length)
            {
                throw ExceptionBuilder.BufferOverflow("arrayIndex", "count", "buffer");
            }

            // The whole buffer is wrapped, so arrayIndex counts from its start. For example,
            // arrayIndex 2 with count 3 needs a buffer of at least 5 elements.
            AnalogData<TData> destination = new AnalogData<TData>(buffer, 0, buffer.Length);
            AnalogData<TData>.Copy(_complexData, sampleIndex, destination, arrayIndex, count);
        }

        /// <summary>Gets a copy of all the complex-number samples in the waveform scaled according to the waveform's scale mode.</summary>
        /// <returns>An array containing the scaled complex-number samples in the waveform.</returns>
        /// <exception cref="InvalidOperationException">The waveform's complex-number type cannot support the waveform's scale mode.</exception>
        public ComplexDouble[] GetScaledData()
        {
            return ScaleMode.GetScaledData<TData>(this);
        }

        /// <summary>Gets a range (subset) of scaled complex-number samples starting from the specified sample index on the waveform.</summary>
        /// <param name="sampleIndex">The index in the array that contains the waveform's samples at which retrieval begins.</param>
        /// <param name="count">The number of complex-number samples from the array that contains the waveform's complex-number samples to retrieve.</param>
        /// <returns>An array containing a range (subset) of complex-number samples from the array that contains the waveform's complex-number samples.</returns>
        /// <exception cref="ArgumentOutOfRangeException">sampleIndex or count is less than zero.<para>-or-</para><para>sampleIndex plus count is greater than the number of samples in the waveform.</para></exception>
        /// <exception cref="InvalidOperationException">The waveform's complex-number type cannot support the waveform's scale mode.</exception>
        public ComplexDouble[] GetScaledData(int sampleIndex, int count)
        {
            return ScaleMode.GetScaledData<TData>(this, sampleIndex, count);
        }

        /// <summary>Copies a range (subset) of scaled complex-number samples starting from the specified sample index on the waveform to the specified double-precision complex-number buffer.</summary>
        /// <param name="sampleIndex">The index in the array that contains the waveform's complex-number samples at which retrieval begins.</param>
        /// <param name="count">The number of complex-number samples from the array that contains the waveform's complex-number samples to retrieve.</param>
        /// <param name="buffer">A double-precision complex-number buffer to which copy the complex-number samples.</param>
        /// <param name="arrayIndex">The index in the target array at which storing should begin.</param>
        /// <exception cref="ArgumentNullException">The buffer cannot be a null reference (Nothing in Visual Basic).</exception>
        /// <exception cref="ArgumentOutOfRangeException">sampleIndex or count or arrayIndex is less than zero.<para>-or-</para><para>sampleIndex plus count is greater than the number of samples in the waveform.</para><para>-or-</para><para>arrayIndex plus count is greater than the number of samples in the buffer.</para></exception>
        /// <exception cref="InvalidOperationException">The waveform's complex-number type cannot support the waveform's scale mode.</exception>
        public void GetScaledData(int sampleIndex, int count, ComplexDouble[] buffer, int arrayIndex)
        {
            ScaleMode.GetScaledData<TData>(this, sampleIndex, count, buffer, arrayIndex);
        }

        /// <summary>Copies a range (subset) of scaled complex-number samples starting from the specified sample index on the waveform to the specified single-precision complex-number buffer.</summary>
        /// <param name="sampleIndex">The index in the array that contains the waveform's complex-number samples at which retrieval begins.</param>
        /// <param name="count">The number of complex-number samples from the array that contains the waveform's complex-number samples to retrieve.</param>
        /// <param name="buffer">A single-precision complex-number buffer to which copy the complex-number samples.</param>
        /// <param name="arrayIndex">The index in the target array at which storing should begin.</param>
        /// <exception cref="ArgumentNullException">The buffer cannot be a null reference (Nothing in Visual Basic).</exception>
        /// <exception cref="ArgumentOutOfRangeException">sampleIndex or count or arrayIndex is less than zero.<para>-or-</para><para>sampleIndex plus count is greater than the number of samples in the waveform.</para><para>-or-</para><para>arrayIndex plus count is greater than the number of samples in the buffer.</para></exception>
        /// <exception cref="InvalidOperationException">The waveform's complex-number type cannot support the waveform's scale mode.</exception>
        public void GetScaledData(int sampleIndex, int count, ComplexSingle[] buffer, int arrayIndex)
        {
            ScaleMode.GetScaledData<TData>(this, sampleIndex, count, buffer, arrayIndex);
        }

        /// <summary>Creates a copy of the waveform.</summary>
        /// <returns>A copy of the waveform.</returns>
        public ComplexWaveform<TData> Clone()
        {
            // The clone gets cloned data and properties, and its capacity is trimmed to the sample
            // count. It starts with no Samples collection or storage service, so this waveform's
            // Changed subscribers are not carried over.
            ComplexWaveform<TData> result = new ComplexWaveform<TData>(this.SampleCount);
            result._complexData = _complexData.Clone();
            result._propertyManager = _propertyManager.Clone();
            result._capacity = result._complexData.SampleCount;

            return result;
        }

        /// <summary>Creates an object that is a copy of the current instance.</summary>
        /// <returns>A new ComplexWaveform(Of T) object that is a copy of the current instance.</returns>
        /// <filterpriority>2</filterpriority>
        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>Retrieves an array of all the precision time stamps of the waveform, with each element representing the time stamp of the corresponding sample.</summary>
        /// <returns>An array of the time stamps of the waveform.</returns>
        public PrecisionDateTime[] GetPrecisionTimeStamps()
        {
            return PrecisionTiming.GetTimeStamps(SampleCount);
        }

        /// <summary>Retrieves a range of precision time stamps of the waveform.</summary>
        /// <returns>An array of the time stamps of the waveform.</returns>
        /// <param name="sampleIndex">The index in the array that contains the waveform's samples at which retrieval begins.</param>
        /// <param name="count">The number of samples to retrieve.</param>
        /// <exception cref="ArgumentOutOfRangeException">sampleIndex or count is less than zero.<para>-or-</para><para>sampleIndex plus count is greater than the number of samples in the waveform</para></exception>
        public PrecisionDateTime[] GetPrecisionTimeStamps(int sampleIndex, int count)
        {
            // Here count is checked before sampleIndex, the reverse of GetRawData. This decides
            // which argument is named when both are negative.
            if (count < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("count");
            }

            if (sampleIndex < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("sampleIndex");
            }

            if (sampleIndex + count > SampleCount)
            {
                throw ExceptionBuilder.ArrayCapacityOverflow("sampleIndex", "count", "samples", "this waveform");
            }

            return PrecisionTiming.GetTimeStamps(sampleIndex, count);
        }

        /// <summary>Retrieves a range of precision time stamps of the waveform copied to the specified precision time stamp buffer.</summary>
        /// <param name="sampleIndex">The index in the array that contains the waveform's complex samples at which retrieval begins.</param>
        /// <param name="count">The number of samples to retrieve.</param>
        /// <param name="buffer">A time stamp array buffer where the time stamps are copied.</param>
        /// <param name="arrayIndex">The index in the buffer at which storing should begin.</param>
        /// <exception cref="ArgumentNullException">The buffer cannot be a null reference (Nothing in Visual Basic).</exception>
        /// <exception cref="ArgumentOutOfRangeException">sampleIndex or count or arrayIndex is less than zero.<para>-or-</para><para>sampleIndex plus count is greater than the number of samples in the waveform.</para><para>-or-</para><para>arrayIndex plus count is greater than the number of samples in the buffer.</para></exception>
        public void GetPrecisionTimeStamps(int sampleIndex, int count, PrecisionDateTime[] buffer, int arrayIndex)
        {
            if (buffer == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("buffer");
            }

            if (count < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("count");
            }

            if (sampleIndex < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("sampleIndex");
            }

            if (sampleIndex + count > SampleCount)
            {
                throw ExceptionBuilder.ArrayCapacityOverflow("sampleIndex", "count", "samples", "this waveform");
            }

            PrecisionTiming.GetTimeStamps(sampleIndex, count, buffer, arrayIndex);
        }

        /// <summary>Obtains an object that can be used to read the contents of the waveform without changing the waveform's state.</summary>
        /// <returns>A struct describing the waveform data and associated properties.</returns>
        /// <param name="copy">Specify <see langword="true"/> if you want to prevent modifications to the waveform while this buffer is in use. If you set this parameter to <see langword="false"/>, you must ensure the waveform is not modified while the buffer is in use to prevent data corruption.</param>
        public DataInfrastructure.Buffer<TData> GetBuffer(bool copy)
        {
            return _complexData.CreateBuffer(copy, UnitDescription, ExtendedProperties);
        }

        /// <summary>Obtains an object that can be used to modify the contents of the waveform.</summary>
        /// <returns>A struct describing the waveform data and associated properties.</returns>
        /// <exception cref="InvalidOperationException">The waveform is read-only.</exception>
        public DataInfrastructure.WritableBuffer<TData> GetWritableBuffer()
        {
            // Checked here so a read-only waveform fails before a writable buffer is handed out.
            this._complexData.GuardWritable();

            return this._complexData.CreateWritableBuffer(UnitDescription, ExtendedProperties);
        }

        /// <summary>Gets the timing information for the waveform.</summary>
        /// <returns>A buffer of <see cref="PrecisionDateTime"/> structures that describe the timing information for each sample.</returns>
        public DataInfrastructure.Buffer<PrecisionDateTime> GetPrecisionTimeStampBuffer()
        {
            return PrecisionTiming.GetBuffer(SampleCount);
        }

        /// <summary>Gets or sets the number of complex-number samples that the waveform can contain.</summary>
        /// <seealso cref="ComplexWaveform{TData}.SampleCount"/>
        /// <exception cref="ArgumentOutOfRangeException">The capacity is set to a value that is less than &lt;see ref="ComplexWaveform(Of TData).SampleCount"/&gt;.</exception>
        public int Capacity
        {
            get
            {
                return this._capacity;
            }
            set
            {
                if (value < 0)
                {
                    throw ExceptionBuilder.ArgumentLessThanZero("value");
                }

                if (value < SampleCount)
                {
                    throw ExceptionBuilder.CapacityLessThanNumberOfSamples("value");
                }

                // Setting the current value again is a no-op and allocates nothing.
                if (value != _capacity)
                {
                    // The new array has exactly the requested capacity and receives the current
                    // samples. For example, 5 samples with Capacity set to 8 gives an 8-element
                    // array whose first 5 elements hold the samples. Shrinking is allowed down to
                    // SampleCount.
                    TData[] newData = new TData[value];

                    // The capacity must be at least the number of samples in the waveform.
                    AnalogData<TData> newAnalogData = new AnalogData<TData>(
                        newData,
                        0,
                        _complexData.SampleCount);

                    AnalogData<TData>.Copy(_complexData, 0, newAnalogData, 0, _complexData.SampleCount);
                    // Assigning through ComplexData guards writability, notifies the old data and
                    // clears the cached Samples. _capacity is only updated once that assignment
                    // succeeds.
                    this.ComplexData = newAnalogData;

                    _capacity = value;
                }
            }
        }

        /// <summary>Adds a range of complex-number samples to the end of the waveform.</summary>
        /// <param name="data">An array of complex-number samples to add to the end of the waveform.</param>
        /// <exception cref="ArgumentNullException">The data cannot be a null reference (Nothing in Visual Basic).</exception>
        /// <exception cref="InvalidOperationException"><see cref="ComplexWaveform(Of TData).PrecisionTiming"/> <see cref="PrecisionWaveformTiming.SampleIntervalMode">SampleIntervalMode</see> is set to <see cref="WaveformSampleIntervalMode.Irregular">WaveformSampleIntervalMode.Irregular</see>.</exception>
        public void Append(TData[] data)
        {
            // Writability is checked before the arguments, so a read-only waveform throws even for
            // null or empty data.
            _complexData.GuardWritable();

            if (data == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("data");
            }

            // An empty array returns before the timing check. Appending nothing to an
            // irregular-timed waveform therefore succeeds and raises no event.
            if (data.Length == 0)
            {
                return;
            }

            // This overload supplies no time stamps, so irregular timing would lose its
            // one-stamp-per-sample match.
            if (PrecisionTiming.SampleIntervalMode == WaveformSampleIntervalMode.Irregular)
            {
                throw ExceptionBuilder.TimingMustBeRegularOrNoneForAppend();
            }

            // Capacity grows to exactly the new total, with no headroom. For example, 10 samples
            // at capacity 10 plus 4 appended gives capacity 14.
            ChangeCapacityForAppend(data.Length, "data");

            AppendSamples(data);

            // The event range starts at the old sample count: 10 existing samples plus 4 appended
            // reports index 10, count 4.
            OnChanged(new WaveformChangedEventArgs<TData>(this, SampleCount - data.Length, data.Length));
        }

        private void AppendSamples(TData[] inputData)
        {
            Append(inputData, 0, inputData.Length);
        }

        private void Append(TData[] inputData, int inputOffset, int inputCount)
        {
            _complexData.Append(inputData, inputOffset, inputCount);
            _samples = null;
        }

        private void ChangeCapacityForAppend(int newSampleCount, string appendedWaveformParamName)
        {
            try
            {
                // checked turns an int overflow of the total into OverflowException, which is
                // reported as insufficient capacity under the caller's parameter name. Capacity
                // only ever grows here.
                int requiredCapacity = checked(SampleCount + newSampleCount);
                if (requiredCapacity > _capacity)
                {
                    this.Capacity = requiredCapacity;
                }
            }
            catch (OverflowException)
            {
                throw ExceptionBuilder.NotEnoughWaveformCapacity(appendedWaveformParamName);
            }
        }

        /// <summary>Appends a range of complex-number samples and corresponding time stamps to the end of the waveform. The time array defines the time intervals between samples.</summary>
        /// <param name="data">An array of complex-number samples that you want to add to the end of the waveform.</param>
        /// <param name="timeStamps">An array that defines the time intervals between samples.</param>
        /// <exception cref="ArgumentNullException">Either the data or the timeStamps parameter is a null reference (Nothing in Visual Basic).</exception>
        /// <exception cref="ArgumentException">The data and timeStamps parameters do not have the same number of elements.</exception>
        /// <exception cref="InvalidOperationException"><see cref="ComplexWaveform(Of TData).PrecisionTiming">PrecisionTiming</see> <see cref="PrecisionWaveformTiming.SampleIntervalMode">SampleIntervalMode</see> is not set to <see cref="WaveformSampleIntervalMode.Irregular">WaveformSampleIntervalMode.Irregular</see>.</exception>
        /// <exception cref="CapacityExceededException">The operation would have exceeded the capacity of the waveform.</exception>
        public void Append(TData[] data, PrecisionDateTime[] timeStamps)
        {
            _complexData.GuardWritable();

            if (data == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("data");
            }
            if (timeStamps == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("timeStamps");
            }
            if (data.Length != timeStamps.Length)
            {
                throw ExceptionBuilder.ArrayLengthsNotEqual();
            }
            // Unlike the data-only overload, the timing mode is checked before the empty test, so
            // even empty arrays require irregular timing.
            if (PrecisionTiming.SampleIntervalMode != WaveformSampleIntervalMode.Irregular)
            {
                throw ExceptionBuilder.TimingMustBeIrregular();
            }

            if (data.Length == 0)
            {
                return;
            }

            ChangeCapacityForAppend(data.Length, "data");

            // Time stamps are appended to the timing before the samples are appended. The event
            // flags both data and timing.
            PrecisionWaveformTiming sourceTiming = PrecisionWaveformTiming.CreateWithIrregularInterval(timeStamps);
            _propertyManager.AppendPrecisionTiming(sourceTiming);

            AppendSamples(data);

            OnChanged(new WaveformChangedEventArgs<TData>(this, SampleCount - data.Length, data.Length, WaveformChangeType.Data | WaveformChangeType.Timing));
        }

        /// <summary>Appends a waveform to the end of the waveform.</summary>
        /// <param name="waveform">The waveform to append.</param>
        /// <exception cref="ArgumentNullException">The waveform cannot be a null reference (Nothing in Visual Basic).</exception>
        public void Append(ComplexWaveform<TData> waveform)
        {
            if (waveform == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            }

            AppendCore(new[] { waveform }, "waveform");
        }

        /// <summary>Copies the values of waveforms to the end of the waveform.</summary>
        /// <param name="waveforms">An array of waveforms to append.</param>
        /// <exception cref="ArgumentNullException">The waveforms parameter or any of its elements are null references (Nothing in Visual Basic).</exception>
        public void Append(ComplexWaveform<TData>[] waveforms)
        {
            if (waveforms == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveforms");
            }
            // Every element is checked before anything is appended, so a null entry leaves this
            // waveform unchanged.
            for (int index = 0; index < waveforms.Length; index++)
            {
                if (waveforms[index] == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("waveforms");
                }
            }

            AppendCore(waveforms, "waveforms");
        }

        private void AppendCore(ComplexWaveform<TData>[] waveforms, string appendedWaveformParamName)
        {
            _complexData.GuardWritable();

            // Determine the destination capacity required to append all waveforms passed in
            int originalSampleCount = SampleCount;
            int requiredCapacity = SampleCount;

            // Counts are captured before any samples are added. Each entry then contributes
            // exactly the samples it had when the append began, even if appending an earlier entry
            // changes a later one.
            int[] sourceSampleCount = new int[waveforms.Length];
            for (int waveformIndex = 0; waveformIndex < waveforms.Length; waveformIndex++)
            {
                ComplexWaveform<TData> waveform = waveforms[waveformIndex];
                sourceSampleCount[waveformIndex] = waveform.SampleCount;
                requiredCapacity += sourceSampleCount[waveformIndex];

                // The number of samples in the destination waveform is less than the original sample count, which indicates an overflow has occurred.
                if (requiredCapacity < originalSampleCount)
                {
                    throw ExceptionBuilder.NotEnoughWaveformCapacity(appendedWaveformParamName);
                }
            }

            // Checks every source's timing against this waveform before any data or capacity
            // changes, so a timing mismatch leaves this waveform untouched. requiredCapacity is
            // the total sample count after the append.
            SetCapacityForAppend(waveforms, requiredCapacity);

            int samplesToAdd = requiredCapacity - originalSampleCount;
            // The overflow check above already covered this sum, so the checked addition inside
            // cannot fail here. Capacity grows to exactly the new total.
            ChangeCapacityForAppend(samplesToAdd, appendedWaveformParamName);

            // We handle any post data append events once all the samples have been copied
            bool hasIrregularTiming = false;

            // Append the samples
            for (int waveformIndex = 0; waveformIndex < waveforms.Length; waveformIndex++)
            {
                ComplexWaveform<TData> waveform = waveforms[waveformIndex];
                int waveformSampleCount = sourceSampleCount[waveformIndex];

                // A source with no samples adds neither timing nor samples, but its extended
                // properties are still merged below.
                if (waveformSampleCount > 0)
                {
                    // CheckTiming has already made the source and target modes agree, so this
                    // branch runs for every non-empty source exactly when this waveform is
                    // irregular. Each source's stamps are appended before its samples.
                    if (waveform.PrecisionTiming.SampleIntervalMode == WaveformSampleIntervalMode.Irregular)
                    {
                        _propertyManager.AppendPrecisionTiming(waveform.PrecisionTiming);
                        hasIrregularTiming = true;
                    }
                    Append(waveform.ComplexData.GetData(), waveform.ComplexData.StartIndex, waveformSampleCount);
                }

                ExtendedProperties.Merge(waveform.ExtendedProperties);
            }

            // Merging extended properties alone raises no Changed event. The single event covers
            // the whole appended range, starting at the old sample count.
            if (samplesToAdd > 0)
            {
                WaveformChangeType changeType = WaveformChangeType.Data;
                if (hasIrregularTiming)
                {
                    changeType |= WaveformChangeType.Timing;
                }
                OnChanged(new WaveformChangedEventArgs<TData>(this, originalSampleCount, samplesToAdd, changeType));
            }
        }

        private void SetCapacityForAppend(ComplexWaveform<TData>[] waveforms, int requiredSampleCount)
        {
            foreach (var waveform in waveforms)
            {
                this.CheckTiming(waveform, requiredSampleCount);
            }
        }

        private void CheckTiming(ComplexWaveform<TData> waveform, int requiredSampleCount)
        {
            PrecisionWaveformTiming targetTiming = this.PrecisionTiming;

            bool targetWaveformIsIrregular = targetTiming.SampleIntervalMode == WaveformSampleIntervalMode.Irregular;

            bool sourceWaveformIsIrregular = waveform.PrecisionTiming.SampleIntervalMode == WaveformSampleIntervalMode.Irregular;

            // If both sample interval modes aren't equal, this is invalid
            if (targetWaveformIsIrregular != sourceWaveformIsIrregular)
            {
                throw ExceptionBuilder.WaveformTimingDoesNotMatch("waveform");
            }

            if (targetWaveformIsIrregular)
            {
                // For irregular timing, VerifyAppendedTiming decides whether the source's stamps
                // may follow this waveform's.
                targetTiming.VerifyAppendedTiming(waveform.PrecisionTiming);
            }
            else
            {
                // For regular or no timing, the time stamps must stay valid for the total sample
                // count after the append, not just for the source's samples.
                if (!targetTiming.AllTimeStampsValid(requiredSampleCount))
                {
                    throw ExceptionBuilder.SampleTimeStampOverflow();
                }
            }
        }

        #endregion

        #region IWaveform Members
        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            return CommonExtensions.FormatWithCurrentCulture("{0}: SampleCount={1}", GetType().GetDisplayName(), SampleCount);
        }

        #endregion

        internal void OnChanged(WaveformChangedEventArgs<TData> e)
        {
            // Only data changes notify the data object; timing or label changes go straight to the
            // Changed subscribers.
            if ((e.ChangeType & WaveformChangeType.Data) == WaveformChangeType.Data)
            {
                _complexData.OnChanged();
            }

            // The storage service is created on first use, so raising an event creates it if
            // nothing has done so yet.
            this.StorageService.OnChangedInternal(e);
        }

        #region IWaveformInternal Members

        bool IWaveform.IsReadOnly
        {
            get { return this._complexData.IsReadOnly; }
        }

        void IWaveform.MakeSamplesReadOnly()
        {
            // Only the samples become read-only. The ChannelName, UnitDescription, PrecisionTiming
            // and ScaleMode setters perform no writability check.
            this._complexData.MakeReadOnly();
        }

        private InternalStorageService StorageService
        {
            get
            {
                // Created lazily and then kept, so Changed subscribers attached through GetService
                // stay attached to this instance.
                if (_storageService == null)
                {
                    _storageService = new InternalStorageService(this);
                }
                return _storageService;
            }
        }

        #endregion

        #region IServiceProvider Members

        object IServiceProvider.GetService(Type serviceType)
        {
            // Both service interfaces resolve to the same instance; any other type yields null.
            if (serviceType == typeof(IComplexWaveformService<TData[]>) || serviceType == typeof(IComplexWaveformService2<TData>))
            {
                return StorageService;
            }

            return null;
        }

        #endregion
    }
}
