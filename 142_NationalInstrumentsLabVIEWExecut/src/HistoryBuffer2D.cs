using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.Restricted;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    /// <summary>
    ///  A simple array implementation of a circular buffer.
    /// </summary>
    /// <typeparam name="T">The type of each data element.</typeparam>
    [DataTypeDescriptor(typeof(HistoryBuffer2DDescriptor<,>))]
    public class HistoryBuffer2D<T> : I2DHistoryBuffer<T>
    {
        /// <summary>
        /// Rows are samples and columns are the width; a width of 0 holds no data but still tracks
        /// counts.
        /// </summary>
        private T[,] _data;
        /// <summary>
        /// Next row to write, in 0..Capacity; a value equal to Capacity wraps to 0 on the next
        /// write.
        /// </summary>
        private int _insertIndex;
        /// <summary>
        /// Verifier of the last source this buffer copied from; 0 means no incremental copy is
        /// possible and the next UpdateFrom starts over.
        /// </summary>
        private int _lastCopiedVerifier = 0;
        /// <summary>
        /// TotalCount of the source at the last UpdateFrom, from which the next incremental copy
        /// counts the source's new rows.
        /// </summary>
        private int _lastCopiedTotalCount;

        //C-sharp event interface to LV.
        public event EventHandler<HistoryBufferDataChangedEventArgs> DataChanged;
        
        /// <summary>
        /// Creates a new instance of the <see cref="HistoryBuffer2D"/> class.
        /// </summary>
        /// <param name="capacity">The desired capacity of the buffer.</param>
        public HistoryBuffer2D(int capacity)
            : this(capacity, null)
        {

        }

        /// <summary>
        /// Creates a new instance of the <see cref="HistoryBuffer2D"/> class.
        /// </summary>
        /// <param name="capacity">The desired capacity of the buffer.</param>
        public HistoryBuffer2D(int capacity, I2DHistoryBuffer<T> data)
        {
            var originalCount = 0;
            var originalTotalCount = 0;

            //The data must be prefilled.
            if (data != null)
            {
                originalTotalCount = data.TotalCount;
                originalCount = data.Count;
            }
            // When the source has wrapped (TotalCount differs from Count) and holds fewer rows
            // than this capacity, the oldest rows needed to fill this buffer are gone.
            if (originalTotalCount != originalCount && originalCount < capacity)
            {
                throw new ArgumentException("not enough data provided for combination of capacity and totalCount");
            }
            Capacity = capacity;
            TotalCount = 0;
            _insertIndex = 0;
            _lastCopiedVerifier = 0;
            var initialWidth = data == null ? 0 : data.Width;
            // Rows are allocated up front at the source width so UpdateFrom can copy without first
            // reallocating.
            _data = AllocateBuffer(capacity, initialWidth);
            UpdateFrom(data);
        }

        /// <summary>
        /// Makes a new buffer with no data that carries the same Verifier and copy marker, so the
        /// next UpdateFrom can append only the new rows.
        /// </summary>
        internal static HistoryBuffer2D<T> CloneVerifiers(HistoryBuffer2D<T> originalBuffer)
        {
            return new HistoryBuffer2D<T>(originalBuffer.Capacity)
            {
                Verifier = originalBuffer.Verifier,
                _lastCopiedVerifier = originalBuffer._lastCopiedVerifier,
            };
        }

        public void Append(T[,] values)
        {
            int appendStartIndex = 0;
            int appendEndIndex = values.GetLength(0);
            // When the block holds at least Capacity rows, only the last Capacity rows are kept
            // and they fill the buffer from slot 0. For example, 10 rows into a capacity of 4
            // copies rows 6 to 9.
            if (values.GetLength(0) >= Capacity)
            {
                _insertIndex = 0;
                appendStartIndex = values.GetLength(0) - Capacity;
            }
            // A change of width drops all history, and the new Verifier tells copies that they
            // must start over.
            if (_data.GetLength(1) != values.GetLength(1))
            {
                //start the buffer over at the new width
                _insertIndex = 0;
                TotalCount = 0;
                Verifier = VerifierGenerator.Next();
                _data = AllocateBuffer(Capacity, values.GetLength(1));
            }
            for (int x = appendStartIndex; x < appendEndIndex; x++)
            {
                AppendValueCore(values, x);
            }
            // TotalCount counts every row ever appended, including rows skipped because they did
            // not fit.
            TotalCount += values.GetLength(0);
            // Appending directly breaks the link to any source, so the next UpdateFrom copies
            // everything.
            _lastCopiedVerifier = 0;
            if (DataChanged != null)
            {
                DataChanged(this, new HistoryBufferDataChangedEventArgs(appendEndIndex));
            }
        }

        public void Append1D(T[] value)
        {
            // Each call adds one row of value.Length columns; a change of width resets the history
            // just as Append does.
            if (_data.GetLength(1) != value.Length)
            {
                //start the buffer over at the new width
                _insertIndex = 0;
                TotalCount = 0;
                Verifier = VerifierGenerator.Next();
                _data = AllocateBuffer(Capacity, value.Length);
            }
            AppendValueCore(value);
            TotalCount += 1;
            _lastCopiedVerifier = 0;
            if (DataChanged != null)
            {
                DataChanged(this, new HistoryBufferDataChangedEventArgs(value.Length));
            }
        }

        private static T[,] AllocateBuffer(int capacity, int width)
        {
            //buffer's second dimension, width, is set to 0 for a "virtual buffer"
            //meaning it isn't backed by anything.
            return new T[capacity,width];
        }

        void AppendValueCore(T[] value)
        {
            // Wrapping happens before the write, so _insertIndex can sit at Capacity between
            // calls.
            if (_insertIndex == Capacity)
            {
                _insertIndex = 0;
            }
            int width = value.GetLength(0);
            for (int i = 0; i < width; i++)
            {
                _data[_insertIndex, i] = value[i];
            }
            _insertIndex++;
        }

        void AppendValueCore(T[,] value, int row)
        {
            if (_insertIndex == Capacity)
            {
                _insertIndex = 0;
            }
            int width = value.GetLength(1);
            for (int i = 0; i < width; i++)
            {
                _data[_insertIndex, i] = value[row, i];
            }
            _insertIndex++;
        }

        void AppendValueCore(I2DHistoryBuffer<T> value, int row)
        {
            if (_insertIndex == Capacity)
            {
                _insertIndex = 0;
            }
            int width = value.Width;
            for (int i = 0; i < width; i++)
            {
                _data[_insertIndex, i] = value[row, i];
            }
            _insertIndex++;
        }

        public void UpdateFrom(I2DHistoryBuffer<T> source)
        {
            int appendCount;
            if (source == null)
            {
                //Set the buffer to an empty state.
                Verifier = VerifierGenerator.Next();
                TotalCount = 0;
                _insertIndex = 0;
                _lastCopiedVerifier = 0;
                appendCount = 0;
            }
            else
            {
                if ((_lastCopiedVerifier != 0) && (_lastCopiedVerifier == source.Verifier))
                {
                    // Same source as last time, so only the rows added since then are copied.
                    appendCount = source.TotalCount - _lastCopiedTotalCount;
                }
                else
                {
                    //Start over from scratch.
                    Verifier = VerifierGenerator.Next();
                    TotalCount = 0;
                    _insertIndex = 0;
                    _lastCopiedVerifier = source.Verifier;
                    appendCount = source.TotalCount;
                }
            }
            if (appendCount > 0)
            {
                // The width is checked only when rows will be copied, so an empty source keeps the
                // current array.
                if (_data.GetLength(1) != source.Width)
                {
                    //start over with new width
                    _data = AllocateBuffer(Capacity, source.Width);
                }
                // For example, with a source TotalCount of 10, a source Capacity of 3 and this
                // Capacity of 5, only the 3 rows the source still holds can be copied.
                if ((appendCount > source.Capacity) && (source.Capacity < Capacity))
                {
                    //This happens in the scenario of reset where we want to propogate the counts,
                    //but the indices have been reset and data for all slots is not present.
                    appendCount = source.Capacity;
                }
                int copyCount = Math.Min(appendCount, Capacity);
                //start index is location in old array
                int startCopyIndex = Math.Min(source.TotalCount, source.Capacity) - copyCount;
                for (int i = 0; i < copyCount; i++)
                {
                    AppendValueCore(source, startCopyIndex);
                    ++startCopyIndex;
                }
                // When fewer rows were copied, TotalCount counts only those, so it stays below the
                // source's and the next copy counts from _lastCopiedTotalCount.
                TotalCount += appendCount;
            }
            if (source != null)
            {
                _lastCopiedTotalCount = source.TotalCount;
            }
        }

        /// <summary>
        /// The indexer into the history buffer.
        /// </summary>
        /// <param name="index1">index 1</param>
        /// <param name="index2">index 2</param>
        /// <returns>The value at the specified index.</returns>
        public T this[int index1, int index2]
        {
            get
            {
                // index1 is logical, with 0 as the oldest row held; the valid range is 0..Count-1.
                if (index1 < 0 || index1 >= Math.Min(TotalCount, Capacity))
                {
                    throw new ArgumentOutOfRangeException("index1");
                }
                else if (TotalCount < Capacity) //Internal index into circular buffer.
                {
                    // Before the buffer wraps, the oldest row is TotalCount slots behind
                    // _insertIndex. That difference goes negative after a width reset or a reset
                    // by UpdateFrom, where _insertIndex can lag.
                    index1 += _insertIndex - TotalCount;
                    if (index1 < 0)
                    {
                        index1 += Capacity;
                    }
                }
                else
                {
                    // Once full, the oldest row sits at _insertIndex, the next slot to be
                    // overwritten.
                    index1 += _insertIndex;
                    if (index1 >= Capacity)
                    {
                        index1 -= Capacity;
                    }
                }
                return _data[index1, index2];
            }
        }

        public int Width
        {
            get { return _data.GetLength(1); }
        }

        public object GetValue(int index1, int index2)
        {
            return this[index1, index2];
        }

        public int Capacity { get; private set; }
        public int TotalCount { get; private set; }
        public int Verifier { get; private set; }

        #region IHistoryBuffer Members

        public int Count
        {
            get { return Math.Min(TotalCount, Capacity); }
        }

        #endregion

        /// <summary>
        /// Yields each held row as a new array, oldest first; changing the buffer during
        /// enumeration does not alter rows already returned.
        /// </summary>
        public IEnumerator<T[]> GetEnumerator()
        {
            var count = Count;
            int insertIndex = _insertIndex - count;
            if (insertIndex < 0)
            {
                insertIndex += Capacity;
            }
            var width = _data.GetLength(1);
            for (int i = 0; i < count; i++)
            {
                T[] newArray = new T[width];
                if (insertIndex >= Capacity)
                {
                    insertIndex -= Capacity;
                }
                for (int j = 0; j < width; j++)
                {
                    newArray[j] = _data[insertIndex, j];
                }
                yield return newArray;
                insertIndex++;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public struct HistoryBuffer2DDescriptor<THistoryBuffer, TData> : IOpMultiSample<THistoryBuffer>
        where THistoryBuffer : I2DHistoryBuffer<TData>
    {
        public THistoryBuffer GetDefaultValue()
        {
            int defaultCapacity = 0;
            // The default value is built through the capacity constructor with a capacity of 0.
            return (THistoryBuffer)Activator.CreateInstance(typeof(THistoryBuffer), defaultCapacity);
        }

        private static readonly ReadOnlyCollection<Type> _dimensionDataTypes = new Type[]
        {
            typeof(double),
            typeof(HistoryBuffer<TData>),
        }.ToReadOnlyCollection();

        public ReadOnlyCollection<Type> GetDimensionDataTypes(THistoryBuffer value, Trait decomposeOption)
        {
            return _dimensionDataTypes;
        }

        public IList<IBuffer> Decompose(THistoryBuffer value, Trait decomposeOption)
        {
            // Each row's index in the history, then one history per column, each holding that column's values, oldest first.
            var rows = value.ToList();
            return new IBuffer[] { BufferPool.Default.GetBuffer(Enumerable.Range(value.TotalCount - rows.Count, rows.Count).Select(i => (double)i), Unit.None), BufferPool.Default.GetBuffer(Enumerable.Range(0, value.Width).Select(column => new HistoryBuffer<TData>(value.Capacity, value.TotalCount, rows.Select(row => row[column]).ToList())), Unit.None) };
        }

        public THistoryBuffer Compose(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            throw new NotSupportedException();
        }

        public IValueObserver<THistoryBuffer> GetValueObserver(THistoryBuffer value)
        {
            return null;
        }
    }
}
