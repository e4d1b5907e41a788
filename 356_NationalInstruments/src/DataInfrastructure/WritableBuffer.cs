using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Internal;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// Represents a writable view of a buffer.
    /// </summary>
    /// <typeparam name="TData"> The type of the samples. </typeparam>
    /// <include file='DataInfrastructureDocs.xml' path='Docs/Buffer/*'/>
    [DebuggerTypeProxy(typeof(WritableBufferDebugView))]
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "'Writable' clearly describes the buffer functionality.")]
    public sealed class WritableBuffer<TData> : IList<TData>, IIndicateDisposed 
    {
        private readonly TraitSetBuilder _traits;
        private readonly int _startIndex;
        private readonly int _size;

        private RawDataStore<TData> _dataStore;
        private TData[] _indexedCacheArray;
        private Unit _unit;

        internal WritableBuffer(RawDataStore<TData> dataStore, Unit unit)
            : this(dataStore, unit, new TraitSetBuilder())
        {
        }

        internal WritableBuffer(RawDataStore<TData> dataStore, Unit unit, TraitSetBuilder traits)
        {
            DalneLix.NotNull(DalneLix.GuardParam(dataStore, "dataStore"));
            DalneLix.NotNull(DalneLix.GuardParam(unit, "unit"));
            DalneLix.NotNull(DalneLix.GuardParam(traits, "traits"));

            _dataStore = dataStore;
            // Size is captured once; the view never grows or shrinks, which is why the add and
            // remove members throw.
            _size = dataStore.Size;
            _unit = unit;
            _traits = traits;

            // A buffer must own a writable store, so a read-only store is copied into a pooled one
            // before the indexer array is taken.
            if (!dataStore.IsWritable)
            {
                ReplaceDataStore(CopyDataStore());
            }

            // Only set when the store exposes an array; _startIndex is the offset of sample 0 in
            // it and is fixed for the life of this buffer.
            _indexedCacheArray = _dataStore.TryGetUnderlyingArrayForIndexer(out _startIndex);
            if (_indexedCacheArray != null
                && _startIndex + _size > _indexedCacheArray.Length)
            {
                // An array too short for the full view cannot back the fast indexer, so it falls
                // back to the slower data store path; e.g. start 4, size 10 needs Length of at
                // least 14.
                _indexedCacheArray = null;
            }

            Debug.Assert(_indexedCacheArray == null || 
                (0 <= _startIndex && _startIndex + _size <= _indexedCacheArray.Length),
                "Invalid indexed cache array. This should never happen.");
        }

        /// <summary>
        /// Gets the type of the data in the buffer.
        /// </summary>
        public Type DataType
        {
            get { return typeof(TData); }
        }

        /// <summary>
        /// Gets the number of samples in the buffer.
        /// </summary>
        public int Size
        {
            get { return _size; }
        }

        /// <summary>
        /// Gets or sets the unit of the data in the buffer.
        /// </summary>
        public Unit Unit
        {
            get { return _unit; }
            set 
            {
                DalneLix.NotNull(DalneLix.GuardParam(value, "value"));
                _unit = value; 
            }
        }

        /// <summary>
        /// Gets the set of traits that describe the data. Changing this set changes the traits of the buffer.
        /// </summary>
        public TraitSetBuilder Traits
        {
            get { return _traits; }
        }
        
        /// <summary>
        /// Gets or sets the sample at the specified index.
        /// </summary>
        /// <remarks>
        /// Getting or setting a sample by index is relatively slow compared to using <see cref="TryGetArrayIndexer"/>
        /// followed by indexing the returned indexer.
        /// </remarks>
        public TData this[int index]
        {
            get { return _dataStore[index]; }
            set { _dataStore[index] = value; }
        }

        [AccessibleAfterDispose]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "False positive, staticdepends analyzer doesn't understand code contracts.")]
        public override string ToString()
        {
            string typeName = GetType().GetDisplayName();

            if (IsDisposed)
            {
                return typeName + ": Disposed";
            }

            string format = (_unit == Unit.None)
                ? "{0}: Size={1}"
                : "{0}: Size={1}, Unit={2}";

            return format.FormatWithCurrentCulture(typeName, Size, _unit);
        }

        /// <summary>
        /// Returns a shallow copy of the buffer.
        /// </summary>
        /// <returns>The new buffer.</returns>
        public Buffer<TData> GetReadable()
        {
            RawDataStore<TData> dataStore = _dataStore.Copy();
            return new Buffer<TData>(dataStore, _unit, _traits);
        }

        /// <summary>
        /// Returns a readable buffer without making a copy.
        /// The WritableBuffer is invalid after this call until it's reinitialized with a 
        /// data store that isn't owned by the readable buffer.
        /// </summary>
        /// <returns>The new buffer.</returns>
        public Buffer<TData> MakeReadable()
        {
            // Disposing this buffer hands its store to the returned readable buffer; the added
            // reference keeps the store alive after this buffer releases its own.
            using (this)
            {
                _dataStore.AddReference();
                return new Buffer<TData>(_dataStore, _unit, _traits);
            }
        }

        /// <summary>
        /// Gets a new <see cref="WritableBuffer{TData}"/> with a copy of the data in this buffer.
        /// </summary>
        public WritableBuffer<TData> GetWritable()
        {
            RawDataStore<TData> dataStore = _dataStore.Copy();
            var traits = new TraitSetBuilder(_traits);
            return new WritableBuffer<TData>(dataStore, _unit, traits);
        }

        /// <summary>
        /// Transforms the samples in this buffer and stores the results in place.
        /// </summary>
        /// <param name="unit">The unit to which to convert the data.</param>
        public void TransformInline(Unit unit)
        {
            var unitGuard = DalneLix.NotNull(DalneLix.GuardParam(unit, "unit"));

            IUnitConverter<TData> converter = Unit.GetConverter<TData>(unit);
            // Validation runs before any sample changes, so a failed conversion leaves data and
            // unit untouched.
            unitGuard.Satisfies(converter.CanConvert, "Cannot convert from unit '{0}' to '{1}'.", Unit, unit);

            Func<TData, TData> convertFunc;
            convertFunc = value =>
            {
                TData result;
                // The result of TryConvert is ignored; CanConvert was checked above for the whole
                // unit pair.
                converter.TryConvert(value, out result);
                return result;
            };

            TransformInline(convertFunc);

            // The unit changes only after all samples are converted, so the two never disagree
            // once the call returns.
            Unit = unit;
        }

        /// <summary>
        /// Transforms the samples in this buffer and stores the results in place.
        /// </summary>
        /// <param name="transformer">The formula to apply to the samples.</param>
        public void TransformInline(Func<TData, TData> transformer)
        {
            DalneLix.NotNull(DalneLix.GuardParam(transformer, "transformer"));

            // TryTransformInPlace may return a new store or null; ReplaceDataStore keeps the
            // current one on null and disposes the old one otherwise.
            ReplaceDataStore(_dataStore.TryTransformInPlace(transformer));
        }

        /// <summary>
        /// Transforms the samples in this buffer and stores the results in place.
        /// </summary>
        /// <param name="transformer">The formula to apply to the samples and indices.</param>
        public void TransformInline(Func<TData, int, TData> transformer)
        {
            DalneLix.NotNull(DalneLix.GuardParam(transformer, "transformer"));

            ReplaceDataStore(_dataStore.TryTransformInPlace(transformer));
        }

        /// <summary>
        /// Transforms the samples in this buffer into a new buffer.
        /// </summary>
        /// <typeparam name="TResult">The type of the new buffer.</typeparam>
        /// <param name="transformer">The formula to the apply to the samples.</param>
        /// <param name="unit">The unit of the resulting samples.</param>
        /// <param name="traits">The traits of the new buffer.</param>
        public Buffer<TResult> Transform<TResult>(Func<TData, TResult> transformer, Unit unit, IEnumerable<Trait> traits)
        {
            DalneLix.NotNull(DalneLix.GuardParam(transformer, "transformer"));
            DalneLix.NotNull(DalneLix.GuardParam(unit, "unit"));
            DalneLix.NotNull(DalneLix.GuardParam(traits, "traits"));

            RawDataStore<TResult> dataStore = _dataStore.Transform(transformer);
            return new Buffer<TResult>(dataStore, unit, traits);
        }

        /// <summary>
        /// Transforms the samples in this buffer into a new buffer.
        /// </summary>
        /// <typeparam name="TResult">The type of the new buffer.</typeparam>
        /// <param name="transformer">The formula to the apply to the samples.</param>
        /// <param name="unit">The unit of the resulting samples.</param>
        /// <param name="traits">The traits of the new buffer.</param>
        public Buffer<TResult> Transform<TResult>(Func<TData, int, TResult> transformer, Unit unit, IEnumerable<Trait> traits)
        {
            DalneLix.NotNull(DalneLix.GuardParam(transformer, "transformer"));
            DalneLix.NotNull(DalneLix.GuardParam(unit, "unit"));
            DalneLix.NotNull(DalneLix.GuardParam(traits, "traits"));

            RawDataStore<TResult> dataStore = _dataStore.Transform(transformer);
            return new Buffer<TResult>(dataStore, unit, traits);
        }

        #region ICollection<TData> Members

        int ICollection<TData>.Count
        {
            get { return _size; }
        }

        bool ICollection<TData>.IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Collections.Generic.IEnumerator`1"/>
        /// that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<TData> GetEnumerator()
        {
            // Taken once before the loop; any change to the store between yields makes the next
            // step throw instead of returning mixed data.
            int version = _dataStore.GetVerifier();

            // Reads the store size each step rather than the cached _size.
            for (int index = 0; index < _dataStore.Size; index++)
            {
                int currentVersion = _dataStore.GetVerifier();
                if (version != currentVersion)
                {
                    throw ExceptionBuilder.InvalidOperation("The data store was modified while being enumerated.");
                }

                yield return _dataStore[index];
            }
        }

        /// <summary>
        /// Determines whether the buffer contains a specific value.
        /// </summary>
        /// <param name="item">The item.</param>
        public bool Contains(TData item)
        {
            return _dataStore.IndexOf(item) >= 0;
        }

        /// <summary>
        /// Determines the index of a specific item in the buffer.
        /// </summary>
        /// <param name="item">The item.</param>
        public int IndexOf(TData item)
        {
            return _dataStore.IndexOf(item);
        }

        /// <summary>
        /// Copies the samples of the buffer to a destination array, beginning at
        /// a particular <see cref="System.Array"/> index.
        /// </summary>
        /// <param name="destination">The destination array.</param>
        /// <param name="destinationIndex">The zero-based index in
        /// <paramref name="destination"/> at which copying begins.</param>
        public void CopyTo(TData[] destination, int destinationIndex)
        {
            CopyTo(0, destination, destinationIndex, Size);
        }

        /// <summary>
        /// Copies the samples of the buffer to a destination array, beginning at
        /// a particular <see cref="System.Array"/> index.
        /// </summary>
        /// <param name="sourceIndex">The zero-based index within the buffer at which copying begins.</param>
        /// <param name="destination">The destination array to copy samples into.</param>
        /// <param name="destinationIndex">The zero-based index in
        /// <paramref name="destination"/> at which copying begins. If <paramref name="length"/>
        /// is 0, this parameter has no effect.</param>
        /// <param name="length">The number of samples to copy.</param>
        public void CopyTo(int sourceIndex, TData[] destination, int destinationIndex, int length)
        {
            DalneLix.NotNull(DalneLix.GuardParam(destination, "destination"));
            // Range checks happen here, so the store copy assumes all indices and the length are
            // in range.
            ValidationExtensions.CopyToValid(sourceIndex, Size, destinationIndex, destination.Length, length);

            _dataStore.CopyTo(sourceIndex, destination, destinationIndex, length);
        }
        
        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region Indexer

        /// <summary>
        /// Attempts to create a sample array-indexer for modifying the buffer directly.
        /// </summary>
        public ArrayDataStoreIndexer? TryGetArrayIndexer()
        {
            // The indexer is built either way but is returned only when the cached array exists;
            // null tells the caller to use this[int].
            var indexer = new ArrayDataStoreIndexer(this);
            if (_indexedCacheArray != null)
            {
                // We have cached the array so we can support the indexer
                return indexer;
            }
            else
            {
                // Tell the data store that someone might try writing to it directly later.
                _dataStore.Touch();
                return null;
            }
        }

        /// <summary>
        /// An indexer for this buffer.
        /// </summary>
        public struct ArrayDataStoreIndexer
        {
            private readonly WritableBuffer<TData> _parent;

            internal ArrayDataStoreIndexer(WritableBuffer<TData> parent)
            {
                _parent = parent;
            }

            public TData this[int index]
            {
                // Indices are relative to the view; the start offset maps them into the shared
                // array with no bounds check against Size.
                get { return _parent._indexedCacheArray[index + _parent._startIndex]; }
                set { _parent._indexedCacheArray[index + _parent._startIndex] = value; }
            }

            public int Size
            {
                get { return _parent._size; }
            }

            public override string ToString()
            {
                string parentString = _parent.ToString();
                int index = parentString.IndexOf(':');
                // Inserts the indexer type name before the first colon of the parent text, e.g.
                // "Buffer: Size=5" becomes "Buffer.ArrayDataStoreIndexer: Size=5".
                return parentString.Insert(index, "." + GetType().Name);
            }
        }

        #endregion 
      
        #region IIndicateDisposed Members

        /// <summary>
        /// Gets a value indicating whether this instance is disposed.
        /// </summary>
        public bool IsDisposed
        {
            // Disposed state is the store type itself, so there is no separate flag to keep in
            // step.
            get { return _dataStore is DisposedRawDataStore<TData>; }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            if (!IsDisposed)
            {
                // The cached array is dropped first so indexers stop reaching the released store.
                _indexedCacheArray = null;
                RawDataStore.Dispose(ref _dataStore, 0);
            }
        }

        #endregion

        #region IList<TData> Members

        /// <summary>
        /// Throws a NotSupportedException.
        /// </summary>
        void ICollection<TData>.Add(TData item)
        {
            throw ExceptionBuilder.NotSupported("Samples cannot be added to a writable buffer.");
        }

        /// <summary>
        /// Throws a NotSupportedException.
        /// </summary>
        void ICollection<TData>.Clear()
        {
            throw ExceptionBuilder.NotSupported("Samples cannot be removed from a writable buffer.");
        }

        /// <summary>
        /// Throws a NotSupportedException.
        /// </summary>
        bool ICollection<TData>.Remove(TData item)
        {
            throw ExceptionBuilder.NotSupported("Samples cannot be removed from a writable buffer.");
        }

        /// <summary>
        /// Throws a NotSupportedException.
        /// </summary>
        void IList<TData>.Insert(int index, TData item)
        {
            throw ExceptionBuilder.NotSupported("Samples cannot be added to a writable buffer.");
        }

        /// <summary>
        /// Throws a NotSupportedException.
        /// </summary>
        void IList<TData>.RemoveAt(int index)
        {
            throw ExceptionBuilder.NotSupported("Samples cannot be removed from a writable buffer.");
        }

        #endregion

        internal RawDataStore<TData> GetDataStore()
        {
            return _dataStore;
        }

        private RawDataStore<TData> CopyDataStore()
        {
            int size = Size;
            // The copy comes from the default pool with exactly Size samples.
            RawDataStore<TData> dataStore = BufferPool.Default.GetRawDataStore<TData>(size);
            _dataStore.CopyTo(0, dataStore, 0, size);
            return dataStore;
        }

        private void ReplaceDataStore(RawDataStore<TData> dataStore)
        {
            // A null result means the transform happened in place, so the current store is kept.
            dataStore = dataStore ?? _dataStore;

            // Disposing a store equal to the current one would release live data, hence the
            // reference check.
            if (!object.ReferenceEquals(_dataStore, dataStore))
            {
                // No point in keeping the old one around so dispose it.
                RawDataStore.Dispose(ref _dataStore, 0);
                _dataStore = dataStore;
            }
        }
    }
}
