using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Security;
using NationalInstruments.Restricted;
using NationalInstruments.Internal;

namespace NationalInstruments
{
    /// <summary>
    /// Represents a collection of <see cref="Spectrum{TData}"/>.
    /// </summary>
    /// <typeparam name="TData">The type of the data contained in the spectrum.</typeparam>
    [Serializable]
    public sealed class SpectrumCollection<TData> : IServiceProvider,
                                              ICollection,
                                              ICloneable,
                                              ISerializable,
                                              ICollection<Spectrum<TData>>
    {
    #region Private fields

        /// <summary>
        /// These key names are the serialized field names; renaming any of them breaks reading
        /// streams written earlier.
        /// </summary>
        private const string DataKey = "Data";
        private const string ItemsKey = "Spectrums";
        private const string CountKey = "Count";
        private const string RecordsKey = "Records";
        private const string ChannelsKey = "Channels";

        /// <summary>
        /// Starts empty rather than null so Count, enumeration and CopyTo work on a collection that
        /// was never loaded.
        /// </summary>
        private Spectrum<TData>[] _items = EmptyItems;
        private int _count;
        private int _records;
        private int _channels;
        private TData[] _data = EmptyData;
        private InternalCollectionService _collectionService;

        private static Spectrum<TData>[] EmptyItems
        {
            [DebuggerStepThrough]
            get { return EnumerableExtensions.EmptyArray<Spectrum<TData>>(); }
        }
        
        private static TData[] EmptyData
        {
            [DebuggerStepThrough]
            get { return EnumerableExtensions.EmptyArray<TData>(); }
        }

        private readonly Object _syncRoot = new Object();

    #endregion //Private fields

    #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SpectrumCollection{TData}"/> class.
        /// </summary>
        public SpectrumCollection()
        {
        }

    #endregion Constructors

    #region Serialization

        private SpectrumCollection(SerializationInfo info, StreamingContext context)
        {
            if(info == null) 
                throw ExceptionBuilderBase.ArgumentNull("info");

            // A null array in the stream falls back to the empty array, keeping the never-null
            // rule for _data and _items.
            _data = (TData[])info.GetValue(DataKey, typeof(TData[])) ?? EmptyData;
            _items = (Spectrum<TData>[])info.GetValue(ItemsKey, typeof(Spectrum<TData>[])) ?? EmptyItems;
            // Count, records and channels are restored as stored and not recomputed, so they stay
            // consistent only if the writer kept _count equal to channels times records.
            _count = (int)info.GetValue(CountKey, typeof(Int32));
            _records = (int)info.GetValue(RecordsKey, typeof(Int32));
            _channels = (int)info.GetValue(ChannelsKey, typeof(Int32));
        }

        /// <summary>
        ///  Required by the <see cref="ISerializable"/> interface. 
        /// </summary>
        [SecurityCritical]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if(info == null) 
                throw ExceptionBuilderBase.ArgumentNull("info");

            info.AddValue(DataKey, _data);
            info.AddValue(ItemsKey, _items);
            info.AddValue(CountKey, _count);
            info.AddValue(RecordsKey, _records);
            info.AddValue(ChannelsKey, _channels);
        }

    #endregion Serialization

    #region Cloning

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A copy of the current instance.</returns>
        /// <seealso cref="System.ICloneable"/>
        public SpectrumCollection<TData> Clone()
        {
            // The buffer is copied so the clone never shares sample storage with this instance.
            TData[] dataCopy = new TData[_data.Length];
            Array.Copy(_data, dataCopy, dataCopy.Length);

            // Each spectrum's start index and length into the shared buffer is recorded, so the
            // clone rebuilds the same layout over the copied buffer.
            int[] samples = new int[Count];
            int[] indexes = new int[Count];
            for (int i = 0; i < Count; i++)
            {
                var analogData = _items[i].AnalogData;
                samples[i] = analogData.SampleCount;
                indexes[i] = analogData.StartIndex;
            }

            // Loading through the service on an empty collection forces fresh spectra, because its
            // zero record and channel counts differ from any non-empty shape.
            SpectrumCollection<TData> copy = new SpectrumCollection<TData>();
            ISpectrumCollectionService<TData> collectionService = copy.GetService<ISpectrumCollectionService<TData>>();
            collectionService.LoadData(dataCopy, Channels, Records, indexes, samples);
            return copy;
        }

        Object ICloneable.Clone()
        {
            return Clone();
        }

    #endregion Cloning

    #region Properties

        /// <summary>
        /// Gets the number of spectra in a single record of the collection.
        /// </summary>
        public Int32 Channels
        {
            [DebuggerStepThrough]
            get { return _channels; }
        }

        /// <summary>
        /// Gets the total number of spectra in the collection.
        /// </summary>
        public Int32 Count
        {
            [DebuggerStepThrough]
            get { return _count; }
        }

        /// <summary>
        /// Gets the number of spectra in a single channel of the collection.
        /// </summary>
        public Int32 Records
        {
            [DebuggerStepThrough]
            get { return _records; }
        }

        /// <summary>
        /// Gets the <see cref="Spectrum{TData}"/> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get.</param>
        /// <returns>The element at the specified index.</returns>
        public Spectrum<TData> this[Int32 index]
        {
            [DebuggerStepThrough]
            get
            {
                if(index >= Count || index < 0) 
                    throw new IndexOutOfRangeException();

                return _items[index];
            }
        }

        /// <summary>
        /// Gets the <see cref="Spectrum{TData}"/> at the specified row and column indexes.
        /// </summary>
        /// <param name="recordIndex">The row index of the spectrum.</param>
        /// <param name="channelIndex">The column index of the spectrum.</param>
        public Spectrum<TData> this[Int32 recordIndex, Int32 channelIndex]
        {
            [DebuggerStepThrough]
            get
            {
                if(recordIndex >= Records || recordIndex < 0) 
                    throw new IndexOutOfRangeException();
                if(channelIndex < 0 || channelIndex >= Channels) 
                    throw new IndexOutOfRangeException();

                // Items are stored record-major: with 4 channels, record 2 channel 1 is at index 2
                // * 4 + 1 = 9.
                return _items[recordIndex * Channels + channelIndex];
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether access to the <see cref="SpectrumCollection{TData}"/>
        /// is synchronized (thread safe).
        /// </summary>
        /// <returns>This method always returns false.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Boolean IsSynchronized
        {
            [DebuggerStepThrough]
            get { return false; }
        }

        /// <summary>
        /// Gets an object that can be used to synchronize access to the <see cref="SpectrumCollection{TData}"/>.
        /// </summary>
        /// <returns>An object that contains this instance.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Object SyncRoot
        {
            [DebuggerStepThrough]
            get { return _syncRoot; }
        }

    #endregion Properties

    #region CopyTo

        /// <summary>
        /// Copies the elements of the <see cref="SpectrumCollection{TData}"/> to an array of <see cref="Spectrum{TData}"/>.
        /// </summary>
        /// <param name="array">
        /// An array of <see cref="Spectrum{TData}"/> that is the destination of the elements copied from <see cref="SpectrumCollection{TData}"/>.
        /// </param>
        /// <param name="arrayIndex">
        /// The zero-based index in <paramref name="array"/> at which copying begins.
        /// </param>
        public void CopyTo(Spectrum<TData>[] array, Int32 arrayIndex)
        {
            if(array == null) 
                throw ExceptionBuilderBase.ArgumentNull("array");
            if(arrayIndex < 0) 
                throw ExceptionBuilder.ArgumentLessThanZero("arrayIndex");
            // An index equal to the length is accepted only for an empty destination at index 0,
            // so copying an empty collection into an empty array succeeds.
            if(arrayIndex >= array.Length && !(arrayIndex == 0 && array.Length == 0)) 
                throw ExceptionBuilder.ArgumentGreaterThanLength("arrayIndex");
            if(Count > array.Length - arrayIndex) 
                throw ExceptionBuilder.NotEnoughCapacity("array");

            // Copies the whole backing array; the capacity check above relies on _items.Length
            // matching Count.
            _items.CopyTo(array, arrayIndex); // takes care of other exceptions
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        void ICollection.CopyTo(Array array, Int32 index)
        {
            WaveformUtility.VerifyArray1DIsAssignable(array, typeof(Spectrum<TData>));
            _items.CopyTo(array, index); // takes care of all exceptions
        }        
        
    #endregion CopyTo

    #region IEnumerable

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>An <see cref="T:System.Collections.Generic.IEnumerator`1"></see> object that can be used to iterate through the collection.</returns>
        public IEnumerator GetEnumerator()
        {
            // Going through the generic interface makes the array hand out a typed enumerator even
            // from the non-generic method.
            IEnumerable<Spectrum<TData>> items = _items;
            return items.GetEnumerator();
        }

        IEnumerator<Spectrum<TData>> IEnumerable<Spectrum<TData>>.GetEnumerator()
        {
            IEnumerable<Spectrum<TData>> items = _items;
            return items.GetEnumerator();
        }

    #endregion IEnumerable

    #region ICollection<Spectrum<TData>>

        /// <summary>
        /// Read-only because membership changes only through the collection service's load methods,
        /// which rebuild the grid as a whole.
        /// </summary>
        Boolean ICollection<Spectrum<TData>>.IsReadOnly
        {
            [DebuggerStepThrough]
            get { return true; }
        }

        Boolean ICollection<Spectrum<TData>>.Remove(Spectrum<TData> item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        Boolean ICollection<Spectrum<TData>>.Contains(Spectrum<TData> item)
        {
            if(item == null) throw ExceptionBuilderBase.ArgumentNull("item");

            // Array.IndexOf compares with Equals, so membership follows Spectrum's equality and
            // not only reference identity.
            Int32 itemIndex = Array.IndexOf(_items, item);
            return itemIndex >= 0;
        }

        void ICollection<Spectrum<TData>>.Clear()
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        void ICollection<Spectrum<TData>>.Add(Spectrum<TData> item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

    #endregion ICollection<Spectrum<TData>>

    #region IServiceProvider

        private InternalCollectionService CollectionService
        {
            get
            {
                // Created lazily and cached, so every GetService call returns the same service
                // bound to this collection; it is not serialized.
                if (_collectionService == null)
                {
                    _collectionService = new InternalCollectionService(this);
                }

                return _collectionService;
            }
        }

        /// <summary>
        /// Returns an object that implements the specified service.
        /// </summary>
        /// <param name="serviceType">An object that specifies the type of service object to retrieve.</param>
        /// <returns>An object that implements the specified service.</returns>
        Object IServiceProvider.GetService(Type serviceType)
        {
            // Only the collection service is handed out; any other requested type yields null.
            if (serviceType == typeof(ISpectrumCollectionService<TData>))
                return CollectionService;

            return null;
        }

    #endregion IServiceProvider

        private class InternalCollectionService : ISpectrumCollectionService<TData>
        {
            private readonly SpectrumCollection<TData> _collection;

            public InternalCollectionService(SpectrumCollection<TData> collection)
            {
                _collection = collection;
            }

            /// <summary>
            /// Checks the arguments, swaps in the new buffer and makes sure the item array matches
            /// the requested shape before the callers assign each spectrum's slice.
            /// </summary>
            private void PrepareLoadData(TData[] data, Int32 channelCount, Int32 recordCount)
            {
                if(data == null) 
                    throw ExceptionBuilderBase.ArgumentNull("data");

                if (channelCount < 0)
                    throw ExceptionBuilder.ArgumentLessThanZero("channelCount");

                if (recordCount < 0)
                    throw ExceptionBuilder.ArgumentLessThanZero("recordCount");

                // The caller's array is kept by reference, not copied, so later writes to it show
                // up in the spectra.
                _collection._data = data;

                // if the record and channel counts are the same, retain the existing
                // objects in the collection.
                if (_collection._records == recordCount && _collection._channels == channelCount)
                {
                    // Reusing existing spectra when the shape is unchanged keeps references held
                    // by callers valid; only their properties are reset.
                    for (Int32 i = 0; i < _collection.Count; i++)
                    {
                        //Don't use ISpectrumService, this allows for backward
                        //compatibility with Skyline.
                        _collection._items[i].ResetProperties();
                    }
                }
                else
                {
                    _collection._records = recordCount;
                    _collection._channels = channelCount;
                    // A zero channel or record count gives an empty collection with no spectra.
                    _collection._count = channelCount * recordCount;

                    _collection._items = new Spectrum<TData>[_collection.Count];
                    for (Int32 i = 0; i < _collection.Count; i++)
                    {
                        _collection._items[i] = new Spectrum<TData>(0);
                    }
                }
            }

            public void LoadData(
                TData[] data,
                Int32 channelCount,
                Int32 recordCount,
                Int32 sampleCount)
            {
                // Only a single block's length is checked here; the check does not cover Count
                // blocks of sampleCount laid end to end.
                if (sampleCount > data.Length)
                    throw ExceptionBuilder.ArrayCapacityOverflow("0", "sampleCount", "samples", "data");

                // Must run before the loop, which reads _collection.Count and _items as reshaped
                // by this call.
                PrepareLoadData(data, channelCount, recordCount);
                for (Int32 i = 0; i < _collection.Count; i++)
                {
                    ISpectrumService<TData> spectrumService = _collection._items[i].GetService<ISpectrumService<TData>>();
                    // Spectrum i takes the i-th contiguous block: with sampleCount 512, spectrum 3
                    // starts at 1536.
                    spectrumService.LoadData(_collection._data, i * sampleCount, sampleCount);
                }
            }

            public void LoadData(
                TData[] data,
                Int32 channelCount,
                Int32 recordCount,
                Int32[] indexes,
                Int32[] lengths)
            {
                if (indexes == null)
                    throw ExceptionBuilderBase.ArgumentNull("indexes");

                if (lengths == null)
                    throw ExceptionBuilderBase.ArgumentNull("lengths");

                // One start index and one length per spectrum; e.g. 2 channels by 3 records need
                // exactly 6 entries in each array.
                if (indexes.Length != channelCount * recordCount ||
                    lengths.Length != indexes.Length)
                    throw ExceptionBuilder.ArrayLengthsNotEqual();

                PrepareLoadData(data, channelCount, recordCount);
                for (Int32 i = 0; i < _collection.Count; i++)
                {
                    ISpectrumService<TData> spectrumService = _collection._items[i].GetService<ISpectrumService<TData>>();
                    // Slices can sit anywhere in the buffer, may overlap and may have different
                    // lengths.
                    spectrumService.LoadData(_collection._data, indexes[i], lengths[i]);
                }
            }

            public void LoadDataNoChangedEvent(
                TData[] data,
                Int32 channelCount,
                Int32 recordCount,
                Int32 sampleCount)
            {
                if (sampleCount > data.Length)
                    throw ExceptionBuilder.ArrayCapacityOverflow("0", "sampleCount", "samples", "data");

                // Same layout as LoadData but each spectrum is loaded through the variant that
                // raises no changed event; OnChanged can announce the change afterwards.
                PrepareLoadData(data, channelCount, recordCount);
                for (Int32 i = 0; i < _collection.Count; i++)
                {
                    ISpectrumService<TData> spectrumService = _collection._items[i].GetService<ISpectrumService<TData>>();
                    spectrumService.LoadDataNoChangedEvent(_collection._data, i * sampleCount, sampleCount);
                }
            }

            public void LoadDataNoChangedEvent(
                TData[] data,
                Int32 channelCount,
                Int32 recordCount,
                Int32[] indexes,
                Int32[] lengths)
            {
                if (indexes == null)
                    throw ExceptionBuilderBase.ArgumentNull("indexes");

                if (lengths == null)
                    throw ExceptionBuilderBase.ArgumentNull("lengths");

                if (indexes.Length != channelCount * recordCount ||
                    lengths.Length != indexes.Length)
                    throw ExceptionBuilder.ArrayLengthsNotEqual();

                PrepareLoadData(data, channelCount, recordCount);
                for (Int32 i = 0; i < _collection.Count; i++)
                {
                    ISpectrumService<TData> spectrumService = _collection._items[i].GetService<ISpectrumService<TData>>();
                    spectrumService.LoadDataNoChangedEvent(_collection._data, indexes[i], lengths[i]);
                }
            }

            /// <summary>
            /// This method does not cause the collection to change its data buffer like the
            /// LoadData* methods.
            /// </summary>
            public void SetStartFrequencyNoChangedEvent(Double[] startFrequency)
            {
                if (startFrequency == null)
                    throw ExceptionBuilderBase.ArgumentNull("startFrequency");

                // Accepts either one value applied to every spectrum or exactly one value per
                // spectrum in collection order.
                if(startFrequency.Length != 1 && startFrequency.Length != _collection.Count)
                    throw ExceptionBuilder.ArgumentGreaterThanLength("startFrequency");

                for (Int32 i = 0; i < _collection.Count; i++)
                {
                    ISpectrumService<TData> spectrumService = _collection._items[i].GetService<ISpectrumService<TData>>();
                    // A single-element array is broadcast to every spectrum.
                    Double originFrequency = startFrequency[startFrequency.Length == 1 ? 0 : i];

                    spectrumService.SetStartFrequencyNoChangedEvent(originFrequency);
                }
            }

            /// <summary>
            /// This method does not cause the collection to change its data buffer like the
            /// LoadData* methods.
            /// </summary>
            public void SetFrequencyIncrementNoChangedEvent(Double[] frequencyIncrement)
            {
                if (frequencyIncrement == null)
                    throw ExceptionBuilderBase.ArgumentNull("frequencyIncrement");

                // Same rule as the start frequency: one shared value or one per spectrum.
                if (frequencyIncrement.Length != 1 && frequencyIncrement.Length != _collection.Count)
                    throw ExceptionBuilder.ArgumentGreaterThanLength("frequencyIncrement");

                for (Int32 i = 0; i < _collection.Count; i++)
                {
                    ISpectrumService<TData> spectrumService = _collection._items[i].GetService<ISpectrumService<TData>>();
                    Double deltaFrequency = frequencyIncrement[frequencyIncrement.Length == 1 ? 0 : i];

                    spectrumService.SetFrequencyIncrementNoChangedEvent(deltaFrequency);
                }
            }

            public void OnChanged(SpectrumChangeType changeType)
            {
                // Raises one event per spectrum covering all of its samples, after silent loads or
                // frequency updates.
                for (Int32 i = 0; i < _collection.Count; i++)
                {
                    var item = _collection._items[i];
                    ISpectrumService<TData> spectrumService = item.GetService<ISpectrumService<TData>>();
                    SpectrumChangedEventArgs<TData> args = new SpectrumChangedEventArgs<TData>(item, 0, item.SampleCount, changeType);

                    spectrumService.OnChanged(args);
                }
            }

            public TData[] GetData()
            {
                // Returns the live shared buffer, not a copy.
                return _collection._data;
            }
        }
    }
}
