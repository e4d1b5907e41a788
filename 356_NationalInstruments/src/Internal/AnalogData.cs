using System;
using System.Linq;
using System.Security;
using System.Collections.Generic;
using System.Runtime.Serialization;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Internal
{
    /// <summary>
    /// A chunk of waveform data.
    /// </summary>
    /// <typeparam name="TData">The type of data to associate with one sample. </typeparam>
    [Serializable]
    internal sealed class AnalogData<TData> 
        : RawDataStore<TData>, ICloneable, ISerializable
    {
        private const string DataKey = "Data";

        private readonly TData[] _data;
        private readonly int _startIndex;

        private bool _isReadOnly;
        /// <summary>
        /// Not readonly because Append grows it; the array itself never resizes.
        /// </summary>
        private int _sampleCount;
        #region Constructors

        /// <overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="AnalogData{TData}"/> class. 
        /// </summary>
        /// </overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="AnalogData{T}"/> class 
        /// that has the required number of samples.
        /// </summary>
        /// <param name="sampleCount">The number of samples to store.</param>
        public AnalogData(int sampleCount)
        {
            _data = new TData[sampleCount];
            _startIndex = 0;
            _sampleCount = sampleCount;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnalogData{T}"/> class 
        /// using a supplied sample count and capacity.
        /// </summary>
        /// <param name="sampleCount">The number of samples to store.</param>
        /// <param name="capacity">The number of samples space to allocate.</param>
        public AnalogData(int sampleCount, int capacity)
        {
            // Extra capacity beyond sampleCount is room that Append can later fill without
            // reallocating.
            _data = new TData[capacity];
            _startIndex = 0;
            _sampleCount = sampleCount;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnalogData{T}"/> class 
        /// using a supplied array.
        /// </summary>
        /// <param name="data">The array to use as sample storage.</param>
        /// <param name="startIndex">The first sample to use in the array.</param>
        /// <param name="sampleCount">The number of samples, starting at the pointer, to use in the array.</param>
        public AnalogData(TData[] data, int startIndex, int sampleCount)
        {
            // The caller's array is used directly, not copied, so outside writes show through this
            // store.
            _data = data;
            _startIndex = startIndex;
            _sampleCount = sampleCount;
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Initializes a new instance of the <see cref="AnalogData{TData}"/> class.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        private AnalogData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilder.ArgumentNull("info");
            }

            _data = (TData[])info.GetValue(DataKey, typeof(TData[]));
            _startIndex = 0;
            // Only the live samples are serialized, so a deserialized store always starts at 0 and
            // has no spare capacity.
            _sampleCount = _data.Length;
        }

        /// <summary>
        /// Populates a SerializationInfo with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The SerializationInfo to populate with data. </param>
        /// <param name="context">The destination for this serialization.</param>
        [System.Security.SecurityCritical]
        void System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilder.ArgumentNull("info");
            }

            // A trimmed copy is written so the offset and spare capacity are not serialized.
            TData[] travelerData = GetDataTraveler();
            info.AddValue(DataKey, travelerData);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the sample at the specified sample index.
        /// </summary>
        /// <remarks>
        /// Setting a value calls <see cref="AnalogData{T}.OnChanged"/>.
        /// </remarks>
        /// <value><inheritdoc cref="RawDataStore{Byte}.this[Int32]" path="/value" /></value>
        public override TData this[int sampleIndex]
        {
            get
            {
                if (sampleIndex < 0)
                {
                    throw ExceptionBuilder.ArgumentLessThanZero("sampleIndex");
                }
                else if (sampleIndex >= _sampleCount)
                {
                    throw ExceptionBuilder.ArgumentOutOfRange("sampleIndex");
                }

                return _data[_startIndex + sampleIndex];
            }

            set
            {
                // Checked before the range checks, so a read-only store reports that even for a
                // bad index.
                GuardWritable();

                if (sampleIndex < 0)
                {
                    throw ExceptionBuilder.ArgumentLessThanZero("sampleIndex");
                }
                else if (sampleIndex >= _sampleCount)
                {
                    throw ExceptionBuilder.ArgumentOutOfRange("sampleIndex");
                }

                _data[_startIndex + sampleIndex] = value;
                OnChanged();
            }
        }

        /// <summary>
        /// Gets the number of samples in this instance.
        /// </summary>
        public int SampleCount
        {
            get { return _sampleCount; }
        }

        /// <summary>
        /// Gets the start index of the data in this instance for locating it in
        /// the underlying array.
        /// </summary>
        public int StartIndex
        { 
            get { return _startIndex; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is read only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return _isReadOnly; }
        }

        /// <summary>
        /// Makes this instance read only.
        /// </summary>
        public void MakeReadOnly()
        {
            _isReadOnly = true;
        }

        /// <summary>
        /// Throws an exception if this instance is read only.
        /// </summary>
        public void GuardWritable()
        {
            DalneLix.GuardCondition(!_isReadOnly, "The waveform is read-only and cannot be modified.");
        }

        #endregion

        #region RawDataStore<TData> Members

        /// <summary>
        /// Gets the number of samples in this instance.
        /// </summary>
        /// <value><inheritdoc cref="RawDataStore{Byte}.Size" path="/value" /></value>
        public override int Size
        {
            get { return this.SampleCount; }
        }

        /// <summary>
        /// Indicates whether the underlying data changes over time. When this is false, it
        /// means the data is deterministic over time and we can freely make copies of the 
        /// buffer containing this data store.
        /// 
        /// <para>When this is true, we want to treat the data as immutable and ensure that
        /// we do not return copies of the buffer because the buffer contents will change 
        /// in the future.</para>
        /// </summary>
        public override bool IsVolatile 
        {
            // A writable store counts as volatile, so CreateBuffer copies it instead of sharing
            // data that may still change.
            get { return !_isReadOnly; }
        }

        /// <summary>
        /// Indicates whether this data store is writable.
        /// </summary>
        public override bool IsWritable
        {
            get { return !_isReadOnly; }
        }

        /// <summary>
        /// Gets the buffer pool that owns this instance.
        /// </summary>
        public override BufferPool BufferPool
        {
            get { return WaveformBufferPool.Instance; }
        }

        /// <summary>
        /// Adds a reference to this object, indicating it has been added to the
        /// raw data's list of references.
        /// This is not necessary to build without a warning.  It is used to
        /// support an internal diagnostic feature.
        /// </summary>
        public override void AddReference()
        {
        }

        /// <summary>
        /// Removes a reference from this object, indicating it has been removed from the
        /// raw data's list of references.
        /// This is not necessary to build without a warning.  It is used to 
        /// support an internal diagnostic feature.
        /// </summary>
        public override void RemoveReference()
        {
        }

        /// <summary>
        /// Creates a new buffer share or copy this ata store.
        /// </summary>
        /// <param name="copy">True if the new buffer should contain a copy of the data; false to share the same data.</param>
        /// <param name="unitDescription">The unit of the data.</param>
        /// <param name="metadata">The metadata to associate with the new buffer.</param>
        /// <returns>A new buffer.</returns>
        public DataInfrastructure.Buffer<TData> CreateBuffer(bool copy, string unitDescription, ExtendedPropertyDictionary metadata)
        {
            DataInfrastructure.Unit displayUnit = GetDisplayUnitFromString(unitDescription);
            DataInfrastructure.Buffer<TData> buffer;
            if (copy && IsVolatile)
            {
                // ArraySegment implements IEnumerable only from .NET 4.5; on earlier frameworks
                // the cast yields null and a trimmed array copy is used.
                var enumerable = (object)new ArraySegment<TData>(_data, _startIndex, _sampleCount) as IEnumerable<TData> ?? GetDataTraveler();
				buffer = BufferPool.Default.GetBuffer(enumerable, displayUnit); 
                buffer.Traits.Add(WaveformBufferPool.CreateExtendedPropertiesTrait(metadata));
            }
            else
            {
                // Non-volatile data, or a request not to copy, shares this store instead of
                // copying.
                buffer = WaveformBufferPool.Instance.CreateWaveformBuffer(this, displayUnit, metadata);
            }

            return buffer;
        }

        /// <summary>
        /// Creates a new writable buffer, sharing its data.
        /// </summary>
        /// <param name="unitDescription">The unit of the data.</param>
        /// <param name="metadata">The metadata to associate with the new buffer.</param>
        /// <returns>A new writable buffer.</returns>
        public DataInfrastructure.WritableBuffer<TData> CreateWritableBuffer(string unitDescription, ExtendedPropertyDictionary metadata)
        {
            DataInfrastructure.Unit displayUnit = GetDisplayUnitFromString(unitDescription);        
            return WaveformBufferPool.Instance.CreateWritableWaveformBuffer(this, displayUnit, metadata);
        }

        /// <summary>
        /// Returns a deep copy of this raw data store.
        /// </summary>
        /// <returns>The new raw data store.</returns>
        public override RawDataStore<TData> Copy()
        {
            return this.Clone();
        }

        /// <summary>
        /// Attempts to gets the underlying array to which this data store could write if it used
        /// a 'safe' indexed array. If an indexed array is not associated with the buffer, this
        /// returns null.
        /// </summary>
        /// <param name="offset">The start index of the data in the returned underlying array.</param>
        /// <returns>The underlying indexed array, or null if one is not available (or this buffer does not support indexed array access).</returns>
        protected override TData[] GetUnderlyingArrayForIndexer(out int offset)
        {
            // Returns the whole backing array; the caller must add offset and stay within Size.
            offset = _startIndex;
            return _data;
        }
        #endregion

        private static DataInfrastructure.Unit GetDisplayUnitFromString(string unitDescription)
        {
            DataInfrastructure.ScientificUnit scientificUnit;
            DataInfrastructure.ScientificUnit.TryParse(unitDescription, out scientificUnit);
            // An unparsable description yields Unit.None rather than an error.
            return scientificUnit ?? DataInfrastructure.Unit.None;
        }

        private TData[] GetDataTraveler()
        {
            TData[] travelerData = new TData[_sampleCount];
            Array.Copy(_data, _startIndex, travelerData, 0, travelerData.Length);
            return travelerData;
        }
        #region Data Copy and Acquisition Methods

        /// <summary>
        /// Copies data from one <see cref="AnalogData{T}"/> instance to another.
        /// </summary>
        /// <param name="sourceData">The instance to read samples from.</param>
        /// <param name="destinationData">The instance to write samples to.</param>
        /// <param name="sampleCount">The number of samples to copy.</param>
        public static void Copy(AnalogData<TData> sourceData, AnalogData<TData> destinationData, int sampleCount)
        {
            AnalogData<TData>.Copy(sourceData, 0, destinationData, 0, sampleCount);
        }

        /// <summary>
        /// Copies data from one <see cref="AnalogData{T}"/> instance, starting at a certain index, 
        /// to a destination at another index.
        /// </summary>
        /// <param name="sourceData">The instance to read samples from.</param>
        /// <param name="sourceSampleIndex">The first element to read.</param>
        /// <param name="destinationData">The instance to write samples to.</param>
        /// <param name="destinationSampleIndex">The first element to write to.</param>
        /// <param name="sampleCount">The number of samples to copy.</param>
        public static void Copy(
            AnalogData<TData> sourceData, int sourceSampleIndex, 
            AnalogData<TData> destinationData, int destinationSampleIndex,
            int sampleCount)
        {
            // Indices are relative to each store's start; there is no check against sample counts
            // or read-only state.
            Array.Copy(
                sourceData._data, sourceData._startIndex + sourceSampleIndex,
                destinationData._data, destinationData._startIndex + destinationSampleIndex,
                sampleCount);
        }

        /// <summary>
        /// Gets a reference to the array holding the waveform data. 
        /// </summary>
        /// <returns>The data representing the waveform.</returns>
        public TData[] GetData()
        {
            // The full backing array is handed out, including any unused capacity.
            GuardWritable();
            return _data;
        }

        /// <summary>
        /// Appends sample data to the buffer.
        /// </summary>
        /// <param name="data">The new sample data. </param>
        /// <param name="startIndex">The data to start copying from.</param>
        /// <param name="sampleCount">The number of samples to copy.</param>
        public void Append(TData[] data, int startIndex, int sampleCount)
        {
            GuardWritable();
            // Writes past the current count into spare capacity; the array does not grow, so there
            // must be room for sampleCount more samples.
            Array.Copy(data, startIndex, _data, _startIndex + _sampleCount, sampleCount);
            _sampleCount += sampleCount;
            OnChanged();
        }
        #endregion

        #region ICloneable Members
        
        /// <summary>
        /// Creates a clone of this object.
        /// </summary>
        /// <returns>The cloned object.</returns>
        public AnalogData<TData> Clone()
        {
            // The clone is a fresh array sized to the live samples, starting at 0, and is writable
            // even when this store is read-only.
            AnalogData<TData> clonedAnalogData = new AnalogData<TData>(this._sampleCount);
            AnalogData<TData>.Copy(this, clonedAnalogData, clonedAnalogData._sampleCount);
            return clonedAnalogData;
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }
        #endregion

        #region Date Modified Method
        
        /// <summary>
        /// This method causes the datachanged event to fire.
        /// It needs to be called by clients to inform consumers that the underlying data has changed.
        /// </summary>
        public void OnChanged()
        {
            // Called after writes so cached readers of the store see the change.
            Invalidate();
        }
        #endregion
    }
}
