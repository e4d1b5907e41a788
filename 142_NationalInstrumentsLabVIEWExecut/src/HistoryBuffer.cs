using System.Collections;
using System.Collections.Generic;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using System;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    /// <summary>
    /// A fixed-capacity ring buffer that holds the newest Capacity values. TotalCount counts every
    /// value in the current accumulation cycle, and Verifier identifies that cycle so copies can
    /// resume incrementally.
    /// </summary>
    [DataTypeDescriptor(typeof(HistoryBuffer1DDescriptor<,>))]
    public class HistoryBuffer<T> : IHistoryBuffer<T>
    {
        #region Istance Members
        /// <summary>
        /// Ring storage whose length always equals Capacity.
        /// </summary>
        private T[] _data;
        /// <summary>
        /// Slot for the next write, in the range 0..Capacity. It rests at Capacity after a fill and
        /// wraps on the next append.
        /// </summary>
        private int _insertIndex;
        /// <summary>
        /// Verifier of the source last copied by UpdateFrom. 0 means no incremental copy is
        /// possible, and every Append resets it.
        /// </summary>
        private int _lastCopiedVerifier;
        /// <summary>
        /// TotalCount of the source at the last UpdateFrom, from which the next incremental copy
        /// counts the source's new values.
        /// </summary>
        private int _lastCopiedTotalCount;
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a new instance of <see cref="HistoryBuffer{T}"/> with a new verifier value.
        /// </summary>
        /// <param name="capacity">The maximum number of elements to allow in this instance's local buffer.</param>
        public HistoryBuffer(int capacity)
            : this(capacity, 0, null)
        { }

        /// <summary>
        /// Creates a new instance of <see cref="HistoryBuffer{T}"/> with a new verifier value.
        /// </summary>
        /// <param name="capacity">The maximum number of elements to allow in this instance's local buffer.</param>
        /// <param name="totalCount">The total number of elements obtained from the start of some prior accumulation cycle until the current
        /// point of access.</param>
        /// <param name="data">List containing data.</param>
        public HistoryBuffer(int capacity, int totalCount, IList<T> data)
        {
            var inputCount = (data == null) ? 0 : data.Count;
            // totalCount must equal the number of items supplied, unless more were counted than
            // supplied and the items supplied fill the capacity. With capacity 5 and totalCount
            // 100, five items pass and three throw.
            if (totalCount != inputCount && !(totalCount > inputCount && inputCount >= capacity))
            {
                throw new ArgumentException("not enough data provided for combination of capacity and totalCount");
            }

            Capacity = capacity;
            TotalCount = totalCount;
            // A new random verifier starts a new accumulation cycle.
            Verifier = VerifierGenerator.Next();
            _lastCopiedVerifier = 0;

            _data = new T[capacity];
            int copyOut = Math.Min(inputCount, capacity);

            if (copyOut != 0)
            {
                // Only the newest items are kept: 8 inputs with capacity 5 give start 3, copying
                // inputs 3..7 into slots 0..4.
                int start = inputCount - copyOut;

                for (int i = 0; i < copyOut; i++)
                {
                    _data[i] = data[start];
                    start++;
                }
            }

            // When full this equals Capacity, so the next append wraps to slot 0 and overwrites
            // the oldest value.
            _insertIndex = copyOut;
        }

        /// <summary>
        /// Creates a new instance of <see cref="HistoryBuffer{T}" /> whose verifier values are the same as <paramref name="originalBuffer"/>.
        /// </summary>
        /// <param name="originalBuffer">The buffer whose verifier value will be copied.</param>
        /// <returns></returns>
        internal static HistoryBuffer<T> CloneVerifiers(HistoryBuffer<T> originalBuffer)
        {
            // Only the verifiers are shared; the clone starts with no data and a TotalCount of 0.
            return new HistoryBuffer<T>(originalBuffer.Capacity)
            {
                Verifier = originalBuffer.Verifier,
                _lastCopiedVerifier = originalBuffer._lastCopiedVerifier
            };
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Gets <see cref="Capacity"/>.
        /// </summary>
        public int Capacity { get; private set; }

        /// <summary>
        /// Gets the number of times you have <see cref="Append(T)"/>.
        /// </summary>
        public int TotalCount { get; private set; }

        /// <summary>
        /// Gets the gets the integer that indicates uniqueness of the buffer's accumulation cycle.
        /// </summary>
        public int Verifier { get; private set; }

        /// <inheritdoc/>
        public void UpdateFrom(IHistoryBuffer<T> source)
        {
            int valuesToCopy;
            // A null source empties this buffer and starts a new cycle.
            if (source == null)
            {
                this.Verifier = VerifierGenerator.Next();
                this.TotalCount = 0;
                this._insertIndex = 0;
                this._lastCopiedVerifier = 0;
                valuesToCopy = 0;
            }
            else if (this._lastCopiedVerifier != 0 && this._lastCopiedVerifier == source.Verifier)
            {
                // Same source cycle as the last copy, so only values added since then are copied:
                // a source total of 120 against 100 at the last copy copies 20.
                valuesToCopy = source.TotalCount - this._lastCopiedTotalCount;
            }
            else
            {
                // The source is new or has restarted its cycle, so a fresh cycle starts here and
                // everything the source holds is taken.
                this.Verifier = VerifierGenerator.Next();
                this.TotalCount = 0;
                this._insertIndex = 0;
                this._lastCopiedVerifier = source.Verifier;
                valuesToCopy = source.TotalCount;
            }

            if (valuesToCopy > 0)
            {
                if (valuesToCopy > source.Capacity && source.Capacity < this.Capacity)
                {
                    // If source data has a capacity smaller than this buffer's capacity and there are more unCopiedValues than the source history buffer's capacity,
                    // Then we cannot know whether the value is lost before or after uncopied, so we just copy the values in the source history buffer's capacity.
                    valuesToCopy = source.Capacity;
                }

                int valuesToCopyOut = Math.Min(valuesToCopy, this.Capacity);
                // Index into the source's visible items of the first value to copy. With source
                // capacity 10, total 120 and 4 to copy, it starts at 6, so the last 4 values are
                // taken.
                int beginCopy = Math.Min(source.TotalCount, source.Capacity) - valuesToCopyOut;
                for (int i = 0; i < valuesToCopyOut; i++)
                {
                    AppendValueCore(source[beginCopy]);
                    beginCopy++;
                }

                // Advances by valuesToCopy, which can exceed the number actually stored once it is
                // larger than Capacity.
                this.TotalCount += valuesToCopy;
            }
            if (source != null)
            {
                this._lastCopiedTotalCount = source.TotalCount;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Appends the specified enumerable to our buffer.
        /// </summary>
        public void Append(IEnumerable<T> values)
        {
            int appended = 0;
            foreach (var value in values)
            {
                AppendValueCore(value);
                appended++;
            }
            TotalCount += appended;

            // A local append diverges from any source, so the next UpdateFrom restarts the cycle
            // instead of copying a difference.
            _lastCopiedVerifier = 0;
            if (DataChanged != null)
            {
                // Fires even when the enumerable was empty, with a count of 0.
                DataChanged(this, new HistoryBufferDataChangedEventArgs(appended));
            }
        }

        /// <summary>
        /// Appends the specified value to our buffer.
        /// </summary>
        public void Append(T value)
        {
            AppendValueCore(value);
            TotalCount += 1;

            _lastCopiedVerifier = 0;
            if (DataChanged != null)
            {
                DataChanged(this, new HistoryBufferDataChangedEventArgs(1));
            }
        }

        /// <summary>
        /// Appends the specified value to our buffer without firing <see cref="DataChanged"/> or modifying <see cref="TotalCount"/>.
        /// </summary>
        private void AppendValueCore(T value)
        {
            // The wrap happens before the write, which is why _insertIndex can sit at Capacity
            // between appends.
            if (_insertIndex == Capacity)
            {
                // If insertion is going to push us over our capacity, then we need to wrap around to the front of the array (a.k.a. circular buffer).
                _insertIndex = 0;
            }
            _data[_insertIndex] = value;
            _insertIndex++;
        }
        #endregion

        #region DataChanged event
        /// <summary>
        /// Event fired when data is changed / add to the history buffer.
        /// </summary>
        public event EventHandler<HistoryBufferDataChangedEventArgs> DataChanged;
        #endregion

        #region IList<T> Interface
        /// <summary>
        /// Returns the zero-based index of the first encountered item in this buffer.
        ///
        /// This function finds the first item in the buffer that equals the passed argument.
        /// </summary>
        public int IndexOf(T item)
        {
            // The returned index is logical: 0 is the oldest value held. Object.Equals allows null
            // items.
            int index = 0;
            foreach (var t in this)
            {
                if (Object.Equals(t, item))
                {
                    return index;
                }
                index += 1;
            }
            return -1;
        }

        /// <summary>
        /// Throws an exception, as this buffer can only be updated via the Update and Append(T) methods.
        /// </summary>
        /// <param name="item">Value</param>
        /// <param name="index">Index where insert</param>
        /// <exception cref="T:System.InvalidOperationException">
        /// The <see cref="T:System.Collections.Generic.IList`1"/> is read-only.
        /// </exception>
        public void Insert(int index, T item)
        {
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// Throws an exception, as this buffer can only be updated via the Update and Append(T) methods.
        /// </summary>
        /// <param name="index">Index where remove</param>
        /// <exception cref="T:System.InvalidOperationException">
        /// The <see cref="T:System.Collections.Generic.IList`1"/> is read-only.
        /// </exception>
        public void RemoveAt(int index)
        {
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// Gets and sets the item in the buffer at the given index.
        /// Set throws an exception, as this buffer can only be updated via the Update and Append(T) methods.
        /// </summary>
        /// <param name="index">the zero-based index into the buffer of the item to retrieve or change</param>
        /// <exception cref="System.ArgumentOutOfRangeException"> if index is outside the range [0, Count - 1]</exception> 
        public T this[int index]
        {
            get
            {
                // Logical index 0 is the oldest value held, and Count - 1 is the newest.
                if (index < 0 || index >= Math.Min(TotalCount, Capacity))
                {
                    throw new ArgumentOutOfRangeException("index");
                }
                if (TotalCount < Capacity)
                {
                    // Not yet full: the oldest value sits TotalCount slots behind the insert
                    // point. With Capacity 5, TotalCount 3 and insert 3, index 0 maps to slot 0.
                    index += _insertIndex - TotalCount;
                    if (index < 0)
                    {
                        index += Capacity;
                    }
                }
                else
                {
                    // Full: the oldest value is in the slot that will be overwritten next. With
                    // Capacity 5 and insert 2, index 0 maps to slot 2 and index 3 wraps to slot 0.
                    index += _insertIndex;
                    if (index >= Capacity)
                    {
                        index -= Capacity;
                    }
                }
                return _data[index];
            }
            set
            {
                throw new System.InvalidOperationException();
            }
        }

        /// <summary>
        /// Throws an exception, as this buffer can only be updated via the Update and Append(T) methods.
        /// </summary>
        /// <param name="item">Value</param>
        /// <exception cref="T:System.InvalidOperationException">
        /// The <see cref="T:System.Collections.Generic.IList`1"/> is read-only.
        /// </exception>
        public void Add(T item)
        {
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// Throws an exception, as this buffer can only be updated via the Update and Append(T) methods.
        /// </summary>
        /// <exception cref="T:System.InvalidOperationException">
        /// The <see cref="T:System.Collections.Generic.IList`1"/> is read-only.
        /// </exception>
        public void Clear()
        {
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// Returns true if the buffer contains the given item, false otherwise.
        /// </summary>
        public bool Contains(T item)
        {
            foreach (var t in this)
            {
                if (Object.Equals(t, item))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies all the items in this buffer to the given array, starting at the given array index.
        /// </summary>
        /// <param name="array">Array to copy to</param>
        /// <param name="arrayIndex">Index to start copying to</param>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <paramref name="arrayIndex"/> is out of the range of <paramref name="array"/>
        /// </exception>
        public void CopyTo(T[] array, int arrayIndex)
        {
            // Writes Count items from oldest to newest, starting at arrayIndex.
            foreach (var t in this)
            {
                array[arrayIndex++] = t;
            }
        }

        /// <summary>
        /// Gets the number of items in the buffer.
        /// </summary>
        public int Count => Math.Min(TotalCount, Capacity);

        /// <summary>
        /// Returns true, as this buffer can only be updated via the Update and Append(T) methods.
        /// </summary>
        public bool IsReadOnly => true;

        /// <summary>
        /// Throws an exception, as this buffer can only be updated via the Update and Append(T) methods.
        /// </summary>
        /// <exception cref="T:System.InvalidOperationException">
        /// The <see cref="T:System.Collections.Generic.IList`1"/> is read-only.
        /// </exception>
        public bool Remove(T item)
        {
            throw new System.InvalidOperationException();
        }
        #endregion

        #region IEnumerator<T> Interface
        /// <summary>
        /// Gets the enumerator for this buffer.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            // we first calculate the numVals we need to return:
            // we either return the Capacity or (if we haven't completely filled the buffer) the TotalCount.
            // then we pick the index to start reading from in our circular buffer.
            int numVals = Count;
            // With Capacity 5, insert 2 and Count 5, the start is -3, which wraps to slot 2.
            int index = _insertIndex - numVals;
            if (index < 0)
            {
                index += Capacity;
            }

            // read numVals, jump back to the front of the array to read more if the capacity of the buffer requires it.
            for (var i = 0; i < numVals; i++)
            {
                // The wrap check comes before the read, so a start at Capacity reads slot 0.
                if (index >= Capacity)
                {
                    index -= Capacity;
                }
                yield return _data[index];
                index += 1;
            }
        }

        /// <summary>
        /// The non-generic enumerator yields the same oldest-to-newest sequence.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        #endregion
    }
}
