/*
 * Keeps the most recent Capacity rows of a two-dimensional stream in a circular row buffer, plus
 * one WrappedHistoryBuffer per column. Append writes rows at _insertIndex, wrapping to row 0 and
 * dropping the oldest rows once full, while TotalCount counts every row ever appended and Count
 * stops at Capacity. The indexer maps logical row 0 to the oldest kept row. UpdateFrom and Copy
 * mirror another HistoryBuffer2D: when the source's Verifier matches the one last copied, only
 * rows added since then are copied, otherwise the history is rebuilt. A change of column count
 * reallocates the storage and the per-column wrappers, then raises WidthChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;


namespace NationalInstruments.DataValues
{

    [DataTypeDescriptor(typeof(HistoryBuffer2DDescriptor<>))]
    public partial class HistoryBuffer2D<T> : I2DHistoryBuffer<T>, ICommonHistoryBufferState
    {
        /// <summary>
        /// Row-major storage of Capacity rows by Width columns; Array.Copy treats it as flat, so
        /// every row offset below is multiplied by Width.
        /// </summary>
        private T[,] _data;
        /// <summary>
        /// Physical row that the next appended row goes to; rows before it, wrapping backwards, are
        /// the newest.
        /// </summary>
        private int _insertIndex;
        private int _newValueCount;
        private object _startValue;
        /// <summary>
        /// Verifier of the source last mirrored by UpdateFrom; null forces the next UpdateFrom to
        /// do a full copy.
        /// </summary>
        private int? _lastCopiedVerifier;

        public HistoryBuffer2D(int capacity) : this(capacity, 0, null)
        {
        }

        public HistoryBuffer2D(int capacity, int totalCount, T[,] data)
        {
            int width;
            int dataSize = GetSize(data, out width);
            // Row counts must match unless totalCount exceeds both the rows given and the
            // capacity; for example, with capacity 10 and 3 rows, a totalCount of 5 throws but 20
            // is accepted.
            if (totalCount != dataSize && totalCount <= Math.Max(dataSize, capacity))
                throw new ArgumentException(
                    "not enough data provided for combination of capacity and totalCount");

            // Without waveform wrapping, the start value is a boxed 0 and SetStartValue is never
            // reached.
            if (WrappedHistoryBuffer<T>.WrapWaveformList == null)
                _startValue = 0;

            Capacity = capacity;

            // Reset gives the new buffer its own Verifier before storage is allocated; Width needs
            // _data, so AllocateBuffer must run before Append.
            Reset();

            _data = AllocateBuffer(capacity, width);
            
            Append(data, totalCount);
        }

        public T this[int index1, int index2]
        {
            get
            {
                if (index1 < 0 || index1 >= Math.Min(Count, Capacity))
                    throw new ArgumentOutOfRangeException(nameof(index1));

                // Shifts the logical row onto the ring: with Capacity 4, Count 4 and _insertIndex
                // 1, logical row 0 maps to 1 + 0 - 4 = -3, then wraps to physical row 1, the
                // oldest.
                index1 = (index1 + _insertIndex - Count);
                if (index1 < 0)
                    index1 += Capacity;
                return _data[index1, index2];
            }
        }

        public override string ToString()
        {
            return FormattableString.Invariant($"{GetType().GetDisplayName()}: Capacity={Capacity}, Count={Count}");
        }

        internal HistoryBuffer2D<T> CloneVerifiers()
        {
            return new HistoryBuffer2D<T>(Capacity)
            {
                Verifier = Verifier,
                _lastCopiedVerifier = _lastCopiedVerifier,
            };
        }

        public HistoryBuffer2D<T> Clone()
        {
            var clone = CloneVerifiers();
            // UpdateFrom may call Reset, which draws a new Verifier; restoring the saved one makes
            // the clone report the same Verifier as the original.
            var oldVerifier = clone.Verifier;
            clone.UpdateFrom(this);
            clone.Verifier = oldVerifier;
            return clone;
        }

        /// <summary>
        /// A clone with a different capacity holds the most recent rows that fit.
        /// </summary>
        public IHistoryBuffer CloneWithNewCapacity(int newCapacity)
        {
            if (newCapacity == Capacity)
                return Clone();

            // Unlike Clone, this buffer keeps its own fresh Verifier, and its null
            // _lastCopiedVerifier makes UpdateFrom take the full-copy path.
            var clone = new HistoryBuffer2D<T>(newCapacity);
            clone.UpdateFrom(this);
            return clone;
        }

        public void UpdateFrom(I2DHistoryBuffer<T> source)
        {
            if (source == null)
            {
                Reset();
                return;
            }

            // Only HistoryBuffer2D sources are supported; any other implementation fails this
            // cast.
            var sourceBuffer = (HistoryBuffer2D<T>) source;
            _startValue = sourceBuffer._startValue;

            int copyCount;
            if (_lastCopiedVerifier == source.Verifier)
            {
                // Incremental path: copies only rows appended since the last mirror; rows that no
                // longer fit are skipped by advancing TotalCount, so with Capacity 4, TotalCount
                // 10 and a source at 17, TotalCount becomes 13 and 4 rows are copied.
                copyCount = source.TotalCount - TotalCount;
                if (copyCount > Capacity)
                {
                    TotalCount += copyCount - Capacity;
                    copyCount = Capacity;
                }
            }
            else
            {
                Reset();
                _lastCopiedVerifier = source.Verifier;

                var count = Math.Min(sourceBuffer.Count, Capacity);
                // TotalCount is set short by the rows about to be copied because Copy adds them
                // back; a source at TotalCount 30 with Capacity 5 starts at 25 and ends at 30.
                TotalCount = sourceBuffer.TotalCount - count;
                copyCount = count;
            }
            
            if (copyCount <= 0)
                return;

            var destinationIndex = _insertIndex;
            // Steps back from the source insert row to the first of the newest copyCount rows:
            // source capacity 8, insert 2, copy 5 gives -3, wrapped to 5, so rows 5, 6, 7, 0, 1
            // are read.
            var sourceIndex = sourceBuffer._insertIndex - copyCount;
            if (sourceIndex < 0)
                sourceIndex += sourceBuffer.Capacity;

            Copy(sourceBuffer, sourceIndex, this, destinationIndex, copyCount);

            // Copy has resized this buffer to the source width, so there is one local wrapper for
            // each source wrapper index.
            var sourceBuffers = sourceBuffer._wrappedBuffers;
            for (int i = 0; i < sourceBuffers.Count; i++)
            {
                _wrappedBuffers[i].UpdateFrom(sourceBuffers[i]);
                _wrappedBuffers[i].ReinitializeDataStores();
            }
        }

        private static void Copy(HistoryBuffer2D<T> sourceBuffer, int sourceIndex,
            HistoryBuffer2D<T> destinationBuffer, int destinationIndex, int length)
        {
            var sourceWidth = sourceBuffer.Width;
            // A width mismatch replaces the destination array and its wrappers, so any rows it
            // held are lost.
            var reallocatedBuffer = sourceWidth != destinationBuffer.Width;
            if (reallocatedBuffer)
                destinationBuffer._data = destinationBuffer.AllocateBuffer(destinationBuffer.Capacity, sourceWidth);
            
            int initialDestinationIndex = destinationIndex;

            int remainingLength = Math.Min(length, destinationBuffer.Capacity);
            int sourceUntilEnd = sourceBuffer.Capacity - sourceIndex;
            int destinationUntilEnd = destinationBuffer.Capacity - destinationIndex;

            // Both rings can wrap at different points, so the copy takes up to three pieces: up to
            // the nearer end, then up to the farther end, then the rest from the fronts.
            var copyLength = Math.Min(Math.Min(sourceUntilEnd, destinationUntilEnd), remainingLength);
            Array.Copy(sourceBuffer._data, sourceIndex*sourceWidth, destinationBuffer._data,
                destinationIndex*sourceWidth, copyLength*sourceWidth);

            remainingLength -= copyLength;
            if (remainingLength != 0)
            {
                sourceIndex = (sourceIndex + copyLength)%sourceBuffer.Capacity;
                destinationIndex = (destinationIndex + copyLength)%destinationBuffer.Capacity;
                // After the first piece one side is at its row 0; the gap between the two ends is
                // how far the second piece can go before the other side wraps too.
                copyLength = Math.Min(Math.Abs(sourceUntilEnd - destinationUntilEnd), remainingLength);
                Array.Copy(sourceBuffer._data, sourceIndex*sourceWidth, destinationBuffer._data,
                    destinationIndex*sourceWidth, copyLength*sourceWidth);

                remainingLength -= copyLength;
                if (remainingLength != 0)
                {
                    sourceIndex = (sourceIndex + copyLength)%sourceBuffer.Capacity;
                    destinationIndex = (destinationIndex + copyLength)%destinationBuffer.Capacity;
                    Array.Copy(sourceBuffer._data, sourceIndex*sourceWidth, destinationBuffer._data,
                        destinationIndex*sourceWidth, remainingLength*sourceWidth);
                }
            }

            var actualLength = Math.Min(length, destinationBuffer.Capacity);
            destinationBuffer.TotalCount += actualLength;
            destinationBuffer.IncrementCount(actualLength);

            // The new-value count is taken from the source instead of from the rows copied here.
            destinationBuffer._newValueCount = sourceBuffer._newValueCount;

            destinationBuffer._insertIndex = (initialDestinationIndex + actualLength)%destinationBuffer.Capacity;

            if (reallocatedBuffer)
                destinationBuffer.OnWidthChanged();
        }

        object IDeepCopyData.DeepCopy()
        {
            return Clone();
        }

        private readonly IList<WrappedHistoryBuffer<T>> _wrappedBuffers = new List<WrappedHistoryBuffer<T>>();

        public void Append(T[,] values, int totalNewRows)
        {
            _newValueCount = totalNewRows;
            int width;
            int dataSize = GetSize(values, out width);

            if (totalNewRows != dataSize && totalNewRows <= Math.Max(dataSize, Capacity))
                throw new ArgumentException(
                    "not enough data provided for combination of capacity and totalNewRows");
        
            // Local appends diverge from any mirrored source, so the next UpdateFrom into this
            // buffer rebuilds it completely.
            _lastCopiedVerifier = null;

            // A different column count resets the history and reallocates; a null values array
            // counts as width 0.
            bool sizeChanged = EnsureAllocatedWidth(width);

            var insertIndex = _insertIndex;

            if (WrappedHistoryBuffer<T>.WrapWaveformList != null && totalNewRows > 0 && values != null)
            {
                for (int i = 0; i < width; i++)
                {
                    T[] arrayToWrap = new T[dataSize];
                    for (int row = 0; row < dataSize; row++)
                        arrayToWrap[row] = values[row, i];

                    var waveformsToAdd = _wrappedBuffers[i].AddWaveforms(arrayToWrap);

                    // TotalCount is still zero for every column in this loop, so the earliest
                    // first-waveform timestamp across all columns is kept.
                    if (TotalCount == 0)
                        SetStartValue(waveformsToAdd[0]);
                }
            }

            TotalCount += totalNewRows;
            IncrementCount(totalNewRows);

            if (values != null)
            {
                // More rows than fit: only the last Capacity rows are kept; with Capacity 4 and 6
                // rows of width 2, copying starts at element 4, rows 2 through 5.
                if (dataSize >= Capacity)
                {
                    _insertIndex = 0;
                    Array.Copy(values, (dataSize - Capacity)*Width, _data, 0, Capacity*Width);
                }
                else if (insertIndex + dataSize > Capacity)
                {
                    // Wrapping append: the tail of the ring is filled first and the remaining rows
                    // continue at row 0; with Capacity 5, insert row 3 and 4 rows, rows go to 3,
                    // 4, 0, 1 and the insert row becomes 2.
                    Array.Copy(values, 0, _data, insertIndex*Width, (Capacity - insertIndex)*Width);
                    Array.Copy(values, (Capacity - insertIndex)*Width, _data, 0, (dataSize - (Capacity - insertIndex))*Width);
                    _insertIndex = (_insertIndex + dataSize)%Capacity;
                }
                else
                {
                    Array.Copy(values, 0, _data, insertIndex*Width, dataSize*Width);
                    _insertIndex = (_insertIndex + dataSize)%Capacity;
                }
            }

            // Wrappers are invalidated after every append, even when values is null and only the
            // counts moved.
            foreach (var wrappedBuffer in _wrappedBuffers)
                wrappedBuffer.Invalidate();

            if (sizeChanged)
                OnWidthChanged();
        }

        public void Append(T[,] values)
        {
            int width;
            int dataSize = GetSize(values, out width);

            Append(values, dataSize);
        }

        public void Append(params ICluster[] clusters)
        {
            Append(clusters.Length, clusters);
        }

        public void Append(int totalNewRows, params ICluster[] clusters)
        {
            // An empty call changes nothing, not even the new-value count.
            if (clusters.Length == 0)
                return;

            // The first cluster fixes the width; each later cluster supplies only that many
            // elements, each cast to T.
            var clusterLength = clusters[0].Count;
            var dataArray = new T[clusters.Length, clusterLength];

            for (int i = 0; i < clusters.Length; i++)
            {
                var cluster = clusters[i];
                for (int j = 0; j < clusterLength; j++)
                    dataArray[i, j] = (T) cluster[j];
            }
            Append(dataArray, totalNewRows);
        }

        public int Width => _data.GetLength(1);

        public event EventHandler WidthChanged;

        private void OnWidthChanged()
        {
            WidthChanged?.Invoke(this, EventArgs.Empty);
        }

        object I2DHistoryBuffer.GetValue(int index1, int index2)
        {
            return this[index1, index2];
        }

        private int _totalCount;
        public int TotalCount
        {
            get { return _totalCount; }
            // Any negative value is stored as Capacity.
            private set { _totalCount = value < 0 ? Capacity : value; }
        }
        public int Count { get; private set; }
        public int Capacity { get; }
        public int Verifier { get; private set; }
        int ICommonHistoryBufferState.NewValueCount
        {
            get { return _newValueCount; }
        }

        object ICommonHistoryBufferState.StartValue
        {
            get { return _startValue; }
        }

        /// <summary>
        /// Gets an enumerator that can enumerate all of the wrapped buffers of this two dimensional history buffer.
        /// </summary>
        /// <returns>An enumerator that can enumerate all of the wrapped buffers of this two dimensional history buffer.</returns>
        public IEnumerator<WrappedHistoryBuffer<T>> GetEnumerator()
        {

            for (int i = 0, count = _wrappedBuffers.Count; i < count; i++)
            {
                yield return _wrappedBuffers[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void Reset()
        {
            // Reset does not clear _data or the wrappers; dropping Count and _insertIndex makes
            // the old rows unreachable.
            Verifier = VerifierGenerator.Next();
            TotalCount = 0;
            Count = 0;
            _insertIndex = 0;

            _lastCopiedVerifier = null;
        }

        private static int GetSize(T[,] data, out int width)
        {
            var size = data?.GetLength(0) ?? 0;
            width = data?.GetLength(1) ?? 0;
            return size;
        }

        /// <summary>
        /// Returns true only when it reallocated, so Append can raise WidthChanged after the new
        /// rows are in place.
        /// </summary>
        private bool EnsureAllocatedWidth(int width)
        {
            if (Width == width)
                return false;

            Reset();

            _data = AllocateBuffer(Capacity, width);
            return true;
        }

        private T[,] AllocateBuffer(int capacity, int width)
        {
            var buffer = new T[capacity, width];
            // The wrappers are rebuilt with the storage, one for each column index.
            _wrappedBuffers.Clear();
            for (int i = 0; i < width; i++)
                _wrappedBuffers.Add(new WrappedHistoryBuffer<T>(this, i));
            return buffer;
        }

        private void IncrementCount(int value)
        {
            Count = Math.Min(Count + value, Capacity);
        }

        private void SetStartValue(ITimedWaveform waveform)
        {
            PrecisionDateTime startTimestamp = (waveform.PrecisionTiming.HasTimeStamp)
                ? waveform.PrecisionTiming.TimeStamp
                : new PrecisionDateTime();

            // Keeps the earliest timestamp seen; a waveform without a timestamp contributes a
            // default PrecisionDateTime.
            PrecisionDateTime? oldStartDate = (PrecisionDateTime?)_startValue;
            if (oldStartDate == null || startTimestamp < oldStartDate)
            {
                _startValue = startTimestamp;
            }
        }
    }
}
