using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using System.Security;

using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments
{
    /// <summary>Represents a collection of <see cref="ComplexWaveform{TData}"/> objects arranged in
    ///     a channel / record pattern.</summary>
    [Serializable]
    public sealed class ComplexWaveformCollection<TData> : ICloneable, ISerializable, IServiceProvider, ICollection, ICollection<ComplexWaveform<TData>>
    {
        /// <summary>
        /// These key strings are the names written into the serialized form. Renaming one stops
        /// previously serialized streams from deserializing.
        /// </summary>
        private const string DataKey = "Data";
        private const string ItemsKey = "Waveforms";
        private const string CountKey = "Count";
        private const string RecordsKey = "Records";
        private const string ChannelsKey = "Channels";

        private int _count;
        private int _records;
        private int _channels;
        /// <summary>
        /// Both arrays start empty rather than null. That lets Count, the indexers, enumeration and
        /// CopyTo work on a new collection before any load.
        /// </summary>
        private ComplexWaveform<TData>[] _items = EmptyItems;
        private TData[] _data = EmptyData;
        private readonly object _syncRoot = new object();

        #region Construction/Deserialization

        /// <summary>Constructs a new instance of this class.</summary>
        public ComplexWaveformCollection()
        {
        }

        /// <summary>
        /// Null arrays in the stream fall back to the empty arrays, so _data and _items are never
        /// null afterward. The service field is not written by GetObjectData, so it is rebuilt
        /// lazily on first request.
        /// </summary>
        private ComplexWaveformCollection(SerializationInfo info, StreamingContext context)
        {
            if (info == null) throw ExceptionBuilderBase.ArgumentNull("info");
            _data = (TData[])info.GetValue(DataKey, typeof(TData[])) ?? EmptyData;
            _items = (ComplexWaveform<TData>[])info.GetValue(ItemsKey, typeof(ComplexWaveform<TData>[])) ?? EmptyItems;
            _count = (int)info.GetValue(CountKey, typeof(int));
            _records = (int)info.GetValue(RecordsKey, typeof(int));
            _channels = (int)info.GetValue(ChannelsKey, typeof(int));
        }

        [SecurityCritical]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null) throw ExceptionBuilderBase.ArgumentNull("info");
            info.AddValue(DataKey, _data);
            info.AddValue(ItemsKey, _items);
            info.AddValue(CountKey, _count);
            info.AddValue(RecordsKey, _records);
            info.AddValue(ChannelsKey, _channels);
        }

        #endregion

        #region Clone

        /// <summary>Creates a deep copy of this collection.</summary>
        /// <returns>
        ///     <para>Type: <see cref="ComplexWaveformCollection{TData}"/></para>
        ///     <para>The copy of this collection.</para>
        /// </returns>
        public ComplexWaveformCollection<TData> Clone()
        {
            // The buffer is copied so the clone shares no storage with this collection. Each
            // waveform's window into the buffer is then recreated on the copy.
            var data = new TData[_data.Length];
            Array.Copy(_data, data, data.Length);
            var indices = new int[Count];
            var lengths = new int[Count];
            for (var i = 0; i < Count; i++)
            {
                var complexData = _items[i].ComplexData;
                indices[i] = complexData.SampleCount;
                lengths[i] = complexData.StartIndex;
            }
            var collection = new ComplexWaveformCollection<TData>();
            var service = collection.GetService<IComplexWaveformCollectionService<TData>>();
            // Each waveform's StartIndex reaches LoadData as its index and its SampleCount as its
            // length. That gives the clone the same windows at the same offsets in the copied
            // buffer.
            service.LoadData(data, Channels, Records, lengths, indices);
            return collection;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion

        #region Strongly Typed Members

        /// <summary>Gets the number of channels in the collection.</summary>
        /// <value>
        ///     <para>Type: <see cref="System.Int32"/></para>
        ///     <para>The number of channels in the collection.</para>
        /// </value>
        public int Channels
        {
            get { return _channels; }
        }

        /// <summary>Gets the number of waveforms in the collection.</summary>
        /// <value>
        ///     <para>Type: <see cref="System.Int32"/></para>
        ///     <para>The number of waveforms in the collection.</para>
        /// </value>
        public int Count
        {
            get { return _count; }
        }

        /// <summary>Gets the number of records in the collection.</summary>
        /// <value>
        ///     <para>Type: <see cref="System.Int32"/></para>
        ///     <para>The number of records in the collection.</para>
        /// </value>
        public int Records
        {
            get { return _records; }
        }

        /// <summary>Gets the <see cref="ComplexWaveform{TData}"/> at the specified index.</summary>
        /// <value>
        ///     <para>Type: <see cref="ComplexWaveform{TData}"/></para>
        ///     <para>The <see cref="ComplexWaveform{TData}"/> at the specified index.</para>
        /// </value>
        /// <param name="index">Specifies the zero-based index of the waveform to get.</param>
        /// <exception cref="IndexOutOfRangeException"><paramref name="index"/> is out of
        ///     range.</exception>
        public ComplexWaveform<TData> this[int index]
        {
            get
            {
                if (index >= Count || index < 0) throw new IndexOutOfRangeException();
                return _items[index];
            }
        }

        /// <summary>Gets the <see cref="ComplexWaveform{TData}"/> at the specified record and
        ///     channel indices.</summary>
        /// <value>
        ///     <para>Type: <see cref="ComplexWaveform{TData}"/></para>
        ///     <para>The <see cref="ComplexWaveform{TData}"/> at the specified record and channel
        ///         indices.</para>
        /// </value>
        /// <param name="recordIndex">Specifies the zero-based index of the record containing the
        ///     waveform to get.</param>
        /// <param name="channelIndex">Specifies the zero-based index of the channel in the record
        ///     specified by <paramref name="recordIndex"/> containing the waveform to get.</param>
        /// <exception cref="IndexOutOfRangeException"><paramref name="recordIndex"/> or
        ///     <paramref name="channelIndex"/> is out of range.</exception>
        public ComplexWaveform<TData>
            this[int recordIndex, int channelIndex]
        {
            get
            {
                // Record and channel are checked separately so an oversized channelIndex cannot
                // spill into the next record.
                if (recordIndex >= Records || recordIndex < 0) throw new IndexOutOfRangeException();
                if (channelIndex < 0 || channelIndex >= Channels) throw new IndexOutOfRangeException();
                // Waveforms are stored record-major. With Channels = 3, record 2, channel 1 sits
                // at 2 * 3 + 1 = 7.
                return _items[(recordIndex * Channels) + channelIndex];
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsSynchronized
        {
            get { return false; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public object SyncRoot
        {
            get { return _syncRoot; }
        }

        /// <summary>Copies the value of this collection to the specified array starting at the
        ///     specified index.</summary>
        /// <param name="array">The destination array.</param>
        /// <param name="arrayIndex">The zero based index at which copying begins.</param>
        /// <exception cref="ArgumentNullException"><paramref name="array"/> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">The index is less than 0 or greater than
        ///     the array's length.</exception>
        /// <exception cref="ArgumentException">There is not enough space available in
        ///     <paramref name="array"/>.</exception>
        public void CopyTo(ComplexWaveform<TData>[] array, int arrayIndex)
        {
            if (array == null) throw ExceptionBuilderBase.ArgumentNull("array");
            if (arrayIndex < 0) throw ExceptionBuilder.ArgumentLessThanZero("arrayIndex");
            // An index equal to the array length is rejected except for 0 on an empty array. That
            // lets an empty collection copy into an empty array.
            if (arrayIndex >= array.Length && (arrayIndex != 0 || array.Length != 0)) throw ExceptionBuilder.ArgumentGreaterThanLength("arrayIndex");
            if (Count > (array.Length - arrayIndex)) throw ExceptionBuilder.NotEnoughCapacity("array");
            // After any load, _items holds exactly Count waveforms, so the capacity check above
            // covers the whole copy.
            _items.CopyTo(array, arrayIndex);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        void ICollection.CopyTo(Array array, int index)
        {
            // Only the element type is checked here. Index and space are left to Array.CopyTo,
            // which throws its own exceptions.
            WaveformUtility.VerifyArray1DIsAssignable(array, typeof(ComplexWaveform<TData>));
            _items.CopyTo(array, index);
        }

        /// <summary>Gets an enumerator that can iterate through all of the waveforms in this
        ///     collection.</summary>
        /// <returns>
        ///     <para>Type: <see cref="IEnumerator"/></para>
        ///     <para>An enumerator that can iterate through all of the waveforms in this collection.</para>
        /// </returns>
        public IEnumerator GetEnumerator()
        {
            IEnumerable<ComplexWaveform<TData>> e = _items;
            return e.GetEnumerator();
        }

        IEnumerator<ComplexWaveform<TData>> IEnumerable<ComplexWaveform<TData>>.GetEnumerator()
        {
            IEnumerable<ComplexWaveform<TData>> e = _items;
            return e.GetEnumerator();
        }

        #endregion

        bool ICollection<ComplexWaveform<TData>>.IsReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// The shape changes only through the load service, so Add, Remove and Clear always throw.
        /// </summary>
        bool ICollection<ComplexWaveform<TData>>.Remove(ComplexWaveform<TData> item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        bool ICollection<ComplexWaveform<TData>>.Contains(ComplexWaveform<TData> item)
        {
            // A null item throws instead of returning false. Array.IndexOf compares the other
            // items with Equals.
            if (item == null) throw ExceptionBuilderBase.ArgumentNull("item");
            int index = Array.IndexOf(_items, item);
            return index >= 0;
        }

        void ICollection<ComplexWaveform<TData>>.Clear()
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        void ICollection<ComplexWaveform<TData>>.Add(ComplexWaveform<TData> item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        #region Internal Service

        private InternalCollectionService _collectionService;

        private InternalCollectionService CollectionService
        {
            get
            {
                // The service is created once and reused, so every GetService call returns the
                // same service bound to this collection. There is no lock around the creation.
                if (_collectionService == null)
                {
                    _collectionService = new InternalCollectionService(this);
                }
                return _collectionService;
            }
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            // Only the collection service is offered; any other type yields null.
            if (serviceType == typeof(IComplexWaveformCollectionService<TData>))
            {
                return CollectionService;
            }
            return null;
        }

        private static ComplexWaveform<TData>[] EmptyItems
        {
            get { return EnumerableExtensions.EmptyArray<ComplexWaveform<TData>>(); }
        }

        private static TData[] EmptyData
        {
            get { return EnumerableExtensions.EmptyArray<TData>(); }
        }

        private class InternalCollectionService : IComplexWaveformCollectionService<TData>
        {
            private readonly ComplexWaveformCollection<TData> _collection;

            public InternalCollectionService(ComplexWaveformCollection<TData> collection)
            {
                _collection = collection;
            }

            /// <summary>
            /// This is the first step of every load. It installs the new buffer and makes _items
            /// match the requested geometry. The caller then points each waveform into the buffer.
            /// </summary>
            private void PrepareForLoad(TData[] data, int channelCount, int recordCount)
            {
                if (data == null) throw ExceptionBuilderBase.ArgumentNull("data");
                if (channelCount < 0) throw ExceptionBuilder.ArgumentLessThanZero("channelCount");
                if (recordCount < 0) throw ExceptionBuilder.ArgumentLessThanZero("recordCount");

                // Update this collection's view into the data array.
                _collection._data = data;

                // Para: If there is no change in geometry, then go ahead and just update the data
                // in the waveforms.
                if (_collection._records == recordCount & _collection._channels == channelCount)
                {
                    // When the geometry is unchanged, the existing waveform objects are kept, so
                    // references handed out earlier stay in the collection. Only ResetProperties
                    // runs on each before it is reloaded.
                    for (int i = 0; i < _collection.Count; i++)
                    {
                        var waveform = _collection._items[i];
                        waveform.ResetProperties();
                    }
                    return;
                }

                // Para: If we are changing the geometry, reset the record and channel count and
                // create new waveforms. We do not change the _data array, as that has to point to
                // the shared memory buffer that we just received from external code.
                _collection._records = recordCount;
                _collection._channels = channelCount;
                // Count follows from the geometry: 4 records of 2 channels give 8 waveforms. Zero
                // for either count yields an empty collection.
                _collection._count = channelCount * recordCount;
                _collection._items = new ComplexWaveform<TData>[_collection.Count];
                for (int i = 0; i < _collection.Count; i++)
                {
                    // New waveforms start with no samples; the caller's loop loads their data
                    // right after.
                    _collection._items[i] = new ComplexWaveform<TData>(0);
                }
            }

            public void LoadData(TData[] data, int channelCount, int recordCount, int sampleCount)
            {
                // If we have been given empty data, that's OK. But we can't have a non-zero sample
                // count that is larger than the size of the array.
                if (sampleCount > data.Length)
                {
                    // Each waveform takes sampleCount elements, so a chunk longer than the whole
                    // buffer is rejected before the buffer is installed.
                    throw ExceptionBuilder.ArrayCapacityOverflow("0", "sampleCount", "samples", "data");
                }

                // This must run before the loop, since it may replace _items with new waveforms.
                PrepareForLoad(data, channelCount, recordCount);

                // Para: For each waveform in the collection, load the next chunk of data.
                for (int i = 0; i < _collection.Count; i++)
                {
                    var waveform = _collection._items[i];
                    var service = waveform.GetService<IComplexWaveformService2<TData>>();
                    // Waveform i starts at i * sampleCount. With sampleCount 100 and 3 channels,
                    // record 1, channel 1 (i = 4) starts at element 400.
                    service.LoadData(_collection._data, i * sampleCount, sampleCount);
                }
            }

            public void LoadData(TData[] data, int channelCount, int recordCount, int[] indexes, int[] lengths)
            {
                if (indexes == null) throw ExceptionBuilderBase.ArgumentNull("indexes");
                if (lengths == null) throw ExceptionBuilderBase.ArgumentNull("lengths");
                // There must be one index and one length per waveform, in the same record-major
                // order as the two-index indexer.
                if (indexes.Length != channelCount * recordCount || lengths.Length != indexes.Length)
                {
                    throw ExceptionBuilder.ArrayLengthsNotEqual();
                }

                PrepareForLoad(data, channelCount, recordCount);

                // Para: This is the case where we did not get a sample count. We iterate through
                // the arrays we got with per-waveform data, and set up each waveform individually
                for (int i = 0; i < _collection.Count; i++)
                {
                    var waveform = _collection._items[i];
                    var service = waveform.GetService<IComplexWaveformService2<TData>>();
                    // Each waveform gets its own start and length, so the windows need not be
                    // equal in size or contiguous.
                    service.LoadData(_collection._data, indexes[i], lengths[i]);
                }
            }

            /// <summary>
            /// This matches the sample-count LoadData, except the waveforms are loaded without
            /// raising changed events.
            /// </summary>
            public void LoadDataNoChangedEvent(TData[] data, int channelCount, int recordCount, int sampleCount)
            {
                // If we have been given empty data, that's OK. But we can't have a non-zero sample
                // count that is larger than the size of the array.
                if (sampleCount > data.Length)
                {
                    throw ExceptionBuilder.ArrayCapacityOverflow("0", "sampleCount", "samples", "data");
                }

                PrepareForLoad(data, channelCount, recordCount);

                // Para: For each waveform in the collection, load the next chunk of data.
                for (int i = 0; i < _collection.Count; i++)
                {
                    var waveform = _collection._items[i];
                    var service = waveform.GetService<IComplexWaveformService2<TData>>();
                    service.LoadDataNoChangedEvent(_collection._data, i * sampleCount, sampleCount);
                }
            }

            /// <summary>
            /// This matches the index/length LoadData, except the waveforms are loaded without
            /// raising changed events.
            /// </summary>
            public void LoadDataNoChangedEvent(TData[] data, int channelCount, int recordCount, int[] indexes, int[] lengths)
            {
                if (indexes == null) throw ExceptionBuilderBase.ArgumentNull("indexes");
                if (lengths == null) throw ExceptionBuilderBase.ArgumentNull("lengths");
                if (indexes.Length != channelCount * recordCount || lengths.Length != indexes.Length)
                {
                    throw ExceptionBuilder.ArrayLengthsNotEqual();
                }

                PrepareForLoad(data, channelCount, recordCount);

                // Para: This is the case where we did not get a sample count. We iterate through
                // the arrays we got with per-waveform data, and set up each waveform individually
                for (int i = 0; i < _collection.Count; i++)
                {
                    var waveform = _collection._items[i];
                    var service = waveform.GetService<IComplexWaveformService2<TData>>();
                    service.LoadDataNoChangedEvent(_collection._data, indexes[i], lengths[i]);
                }
            }

            public void SetTimingNoChangedEvent(PrecisionWaveformTiming[] timings)
            {
                if (timings == null) throw ExceptionBuilderBase.ArgumentNull("timings");
                // The array must hold either one timing shared by every waveform or one timing per
                // waveform. Any other length throws.
                if (timings.Length != 1 && timings.Length != _collection.Count)
                {
                    throw ExceptionBuilder.ArgumentGreaterThanLength("timings");
                }

                for (int i = 0; i < _collection.Count; i++)
                {
                    var waveform = _collection._items[i];
                    var service = waveform.GetService<IComplexWaveformService2<TData>>();
                    // With a single timing, every waveform receives that same value; otherwise
                    // waveform i takes timings[i].
                    var value = timings[timings.Length == 1 ? 0 : i];
                    service.SetTimingNoChangedEvent(value);
                }
            }

            /// <summary>
            /// Raises a changed event on every waveform covering samples 0 to SampleCount. This is
            /// the notification the NoChangedEvent methods leave out.
            /// </summary>
            public void OnChanged(WaveformChangeType changeType)
            {
                for (int i = 0; i < _collection.Count; i++)
                {
                    var waveform = _collection._items[i];
                    var service = waveform.GetService<IComplexWaveformService2<TData>>();
                    var e = new WaveformChangedEventArgs<TData>(waveform, 0, waveform.SampleCount, changeType);
                    service.OnChanged(e);
                }
            }

            public TData[] GetData()
            {
                // Returns the held array itself, the one passed to the last load, not a copy.
                return _collection._data;
            }
        }

        #endregion
    }
}
