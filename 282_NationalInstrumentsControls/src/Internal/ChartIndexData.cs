/*
 * Holds a chart's index values either as a Buffer, preferably an interval buffer generated from a
 * start value and an interval, or else as a ChartDataStore ring buffer holding each value.
 * AddValues and UpdateCapacity first ask BufferOps for a replacement buffer. A null answer makes
 * UpdateBuffer copy the valid values into a new store, dispose the buffer and send later calls to
 * the store until Clear. BufferOperations accepts appended values only when they equal what an
 * interval buffer predicts at their positions, or when a join of sequence buffers passes its
 * check.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Once values have been added, only one of _buffer and _dataStore is non-null. Size, not the
    /// buffer's own length, says how many leading values are valid.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1812:ChartIndexData<TIndexData> is an internal class that is apparently never instantiated. If so, remove the code from the assembly. If this class is intended to contain only static members, make it static (Shared in Visual Basic).", Justification="Moving to roslyn")]
    internal sealed class ChartIndexData<TIndexData>
    {
        /// <summary>
        /// Static in a generic class, so there is one instance per TIndexData, made on first use by
        /// BufferOps.
        /// </summary>
        static IBufferOperations _bufferOps;

        /// <summary>
        /// Reused by Add so that a single value goes through AddValues without a new array each
        /// time.
        /// </summary>
        readonly TIndexData[] _singleValue = new TIndexData[1];

        ChartDataStore<TIndexData> _dataStore;
        Buffer<TIndexData> _buffer;

        public ChartIndexData(int capacity)
        {
            Capacity = capacity;
        }

        public int Size { get; private set; }

        public int Capacity { get; private set; }

        public TIndexData this[int index]
        {
            get
            {
                if (_buffer == null)
                {
                    if (_dataStore == null)
                    {
                        return Default<TIndexData>.EmptyArray[index];
                    }

                    return _dataStore[index];
                }

                return _buffer[index];
            }
        }

        /// <summary>
        /// The caller owns and disposes the result. A stored buffer is sliced to Size because an
        /// interval buffer may be longer than the valid data. Empty and store-backed results also
        /// get the post-mapping decimation trait, and every result is marked stream increasing.
        /// </summary>
        public Buffer<TIndexData> CreateIndexBuffer(bool markIndexData)
        {
            Buffer<TIndexData> returnBuffer;
            if (_buffer != null)
            {
                returnBuffer = _buffer.Slice(0, Size);
            }
            else
            {
                if (_dataStore == null)
                {
                    returnBuffer = BufferPool.GetEmptyBuffer<TIndexData>();
                }
                else
                {
                    returnBuffer = CustomBufferPool.CreateCustomBuffer(_dataStore, Unit.None);
                }

                returnBuffer.Traits.Add(new NamedValueTrait(BufferExtensions.EnablePostMappingDecimation, true));
            }

            if (markIndexData)
            {
                returnBuffer.Traits.Add(IndexBufferTrait.Instance);
            }

            returnBuffer.Traits.Add(MonotonicityTrait.StreamIncreasing);
            return returnBuffer;
        }

        /// <summary>
        /// With both representations gone, the next AddValues tries the buffer path again.
        /// </summary>
        public void Clear()
        {
            FrameworkExtensions.SafeDispose(ref _buffer);
            _dataStore = null;
            Size = 0;
        }

        public void Add(TIndexData value)
        {
            _singleValue[0] = value;
            AddValues(_singleValue);
        }

        /// <summary>
        /// Example: Capacity 5, Size 4 and three values accepted by the buffer give Size min(5, 7)
        /// = 5. On the store path, Size is read from the store.
        /// </summary>
        public void AddValues(IList<TIndexData> values)
        {
            int newSize;

            // TryUpdateBuffer fails whenever the store exists. When the buffer cannot take the
            // values, UpdateBuffer has already built the store from the old values, so the new
            // values are appended there.
            if (TryUpdateBuffer(values))
            {
                newSize = Math.Min(Capacity, Size + values.Count);
            }
            else
            {
                _dataStore.AddValues(values);
                newSize = _dataStore.Size;
            }

            Size = newSize;
        }

        public void UpdateCapacity(int newCapacity)
        {
            // Set first because UpdateBuffer builds a fallback store with Capacity, which must
            // already be the new value.
            Capacity = newCapacity;

            // With no values there is nothing to resize, and the next append uses the new
            // Capacity.
            if (Size == 0)
            {
                return;
            }

            int newSize;

            // Fails when no buffer exists. If the buffer cannot be resized, the store built in
            // UpdateBuffer already has the new capacity and keeps its values through the call
            // below.
            if (TryResizeBuffer(newCapacity))
            {
                newSize = Math.Min(newCapacity, Size);
            }
            else
            {
                _dataStore.UpdateCapacity(newCapacity);
                newSize = _dataStore.Size;
            }

            Size = newSize;
        }

        /// <summary>
        /// Built once for TIndexData by the type maker from the generic BufferOperations&lt;,&gt;
        /// definition, with EmptyBufferOperations also passed to it.
        /// </summary>
        static IBufferOperations BufferOps
        {
            get
            {
                if (_bufferOps == null)
                {
                    _bufferOps = GenericMemberUtility
                        .CreateTypeMaker<IBufferOperations>(typeof (BufferOperations<,>), typeof (EmptyBufferOperations))
                        .Make(typeof (TIndexData))();
                }

                return _bufferOps;
            }
        }

        internal void InvalidateDataStore()
        {
            if (_dataStore != null)
            {
                _dataStore.InvalidateDataStore();
            }
        }

        /// <summary>
        /// Once the store exists this returns false without asking BufferOps, so data that fell
        /// back to the store stays there until Clear.
        /// </summary>
        bool TryUpdateBuffer(IList<TIndexData> values)
        {
            if (_dataStore != null)
            {
                return false;
            }

            Buffer<TIndexData> result = BufferOps.TryUpdateBuffer(_buffer, Size, Capacity, values);
            return UpdateBuffer(result);
        }

        bool TryResizeBuffer(int newCapacity)
        {
            if (_buffer == null)
            {
                return false;
            }

            Buffer<TIndexData> result = BufferOps.TryResizeBuffer(_buffer, Size, newCapacity);
            return UpdateBuffer(result);
        }

        /// <summary>
        /// With a null newBuffer, the valid values are read through CreateIndexBuffer before
        /// _buffer is disposed, because that call slices _buffer. If the new store is smaller than
        /// Size, it keeps only the newest values. When newBuffer is the current buffer, nothing is
        /// disposed. Returns true only when a buffer remains.
        /// </summary>
        bool UpdateBuffer(Buffer<TIndexData> newBuffer)
        {
            if (newBuffer == null)
            {
                using (Buffer<TIndexData> buffer = CreateIndexBuffer(false))
                {
                    _dataStore = new ChartDataStore<TIndexData>(Capacity);
                    _dataStore.AddValues(buffer);
                }
            }

            if (!ReferenceEquals(_buffer, newBuffer))
            {
                _buffer.SafeDispose();
                _buffer = newBuffer;
            }

            return _buffer != null;
        }

        /// <summary>
        /// Returns null for both operations, so every request ends in the store.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1812:ChartIndexData<TIndexData>.EmptyBufferOperations is an internal class that is apparently never instantiated. If so, remove the code from the assembly. If this class is intended to contain only static members, make it static (Shared in Visual Basic).", Justification="Moving to roslyn")]
        sealed class EmptyBufferOperations : IBufferOperations
        {
            public Buffer<TIndexData> TryResizeBuffer(Buffer<TIndexData> current, int size, int newCapacity)
            {
                return null;
            }

            public Buffer<TIndexData> TryUpdateBuffer(Buffer<TIndexData> current, int size, int capacity, IList<TIndexData> values)
            {
                return null;
            }
        }

        /// <summary>
        /// Works on index values that TOperations can compare, subtract and offset. A null result
        /// from either method means the values cannot stay in a buffer.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1812:ChartIndexData<TIndexData>.BufferOperations<TOffset, TOperations> is an internal class that is apparently never instantiated. If so, remove the code from the assembly. If this class is intended to contain only static members, make it static (Shared in Visual Basic).", Justification="Moving to roslyn")]
        sealed class BufferOperations<TOffset, TOperations> : IBufferOperations
            where TOperations : struct,
                IOpComparison<TIndexData>,
                IOpNumeric<TOffset>,
                IOpSubtraction<TIndexData, TOffset>,
                IOpAddition<TIndexData, TOffset>,
                IOpAddition<TOffset, TOffset>,
                IOpScalarMultiplication<TOffset>
        {
            static readonly TOperations Ops = new TOperations();

            public Buffer<TIndexData> TryResizeBuffer(Buffer<TIndexData> current, int size, int newCapacity)
            {
                Buffer<TIndexData> result;
                // Example: size 10 and newCapacity 4 give offset 6, so the newest four values are
                // kept by slicing. A negative offset means the buffer grows.
                int sourceOffset = size - newCapacity;

                if (sourceOffset >= 0)
                {
                    result = current.Slice(sourceOffset, newCapacity);
                }
                else if (IsJoinBuffer(current))
                {
                    // A join buffer is kept as it is, and the caller limits Size to
                    // min(newCapacity, Size).
                    result = current;
                }
                else
                {
                    // Otherwise the buffer is regenerated at the larger length from its first
                    // value and its Interval trait.
                    TIndexData start = current[0];
                    TOffset interval = GetInterval(current);
                    result = TryCreateIntervalBuffer(newCapacity, start, interval);
                }

                return result;
            }

            /// <summary>
            /// The candidate is the current buffer when it is a join buffer or still has room;
            /// otherwise it is a new interval buffer of length capacity. heuristicSize is the
            /// position in the candidate where the kept values must appear. If that check fails, a
            /// sequence buffer of values may instead be joined onto the old values. A capacity of 1
            /// or less always returns null.
            /// </summary>
            [SuppressMessage("Microsoft.Design", "SA1503:Braces must not be omitted", Justification="Moving to roslyn")]
            public Buffer<TIndexData> TryUpdateBuffer(Buffer<TIndexData> current, int size, int capacity, IList<TIndexData> values)
            {
                if (capacity <= 1)
                {
                    return null;
                }

                #region Transform capacity, destination index, and offset-interval parameters

                int valuesLength = values.Count;
                // Values before offsetIndex are pushed out by later ones. Example: capacity 5 and
                // eight values give 3, so only values 3 to 7 are checked.
                int offsetIndex = Math.Max(0, valuesLength - capacity);

                Buffer<TIndexData> resultBuffer;
                int heuristicSize;

                if (IsJoinBuffer(current))
                {
                    // IsJoinBuffer check MUST PRECEDE size verification and IsEmptyOrIndeterminate verification
                    // join buffers can be of any size, and their indeterminacity has no effect on the operation

                    resultBuffer = current;
                    // Because heuristicSize equals the buffer's length, VerifyIntervalBuffer
                    // reports it invalid, so a join buffer always goes on to the join step or to
                    // null.
                    heuristicSize = current.Size;
                }
                else if (size > 1 && (size + valuesLength <= capacity))
                {
                    // if the buffer can be expanded by the amount being appended, process it as though it were a fresh buffer

                    resultBuffer = current;
                    // The appended values must match what the current buffer already holds from
                    // index size onward.
                    heuristicSize = size;
                }
                else
                {
                    TIndexData startValue;
                    TOffset interval;

                    // When the new values fill the capacity, every old value is pushed out, so the
                    // buffer is built from the values alone and checked from index 0.
                    if (current == null || (valuesLength >= capacity))
                    {
                        heuristicSize = 0;
                        startValue = values[offsetIndex];
                        
                        // if there are not at least 2 values, a calculation cannot be made, so 1 is used
                        interval = valuesLength == 1
                            ? Ops.One
                            : Ops.Difference(values[offsetIndex + 1], startValue);
                    }
                    else
                    {
                        // Keeps as many of the newest old values as leave room for the new ones.
                        // Example: capacity 10, size 8 and four values give 8 - min(6, 8) = 2. The
                        // new buffer starts at current[2], and the values are checked at positions
                        // 6 to 9.
                        int currentMinIndex = size - Math.Min(capacity - valuesLength, size);

                        heuristicSize = size - currentMinIndex;
                        startValue = current[currentMinIndex];
                        // With a single old value, the interval comes from that value and the
                        // first new one. Otherwise it is the current buffer's Interval trait.
                        interval = size == 1
                            ? Ops.Difference(values[0], startValue)
                            : GetInterval(current);
                    }

                    resultBuffer = TryCreateIntervalBuffer(capacity, startValue, interval);
                }

                #endregion

                Buffer<TIndexData> valuesSequenceBuffer;
                bool isBufferValid = VerifyIntervalBuffer(values, resultBuffer, offsetIndex, heuristicSize, out valuesSequenceBuffer);

                // Joining needs an old buffer and a values buffer with sequence information whose
                // Allow Joins value is absent or true.
                if (!isBufferValid && current != null && AllowJoins(valuesSequenceBuffer))
                {
                    SafeDisposeResult(resultBuffer, current);

                    using (Buffer<TIndexData> oldValues = current.Slice(0, size))
                    using (Buffer<TIndexData> result = BufferPool.Join(new[] { oldValues, valuesSequenceBuffer }, valuesSequenceBuffer.Unit))
                    {
                        // The joined buffer is cut to its newest capacity values.
                        int finalCount = Math.Min(capacity, result.Size);
                        int finalOffset = result.Size - finalCount;
                        resultBuffer = result.Slice(finalOffset, finalCount);

                        isBufferValid = ValidateJoinBuffer(current, size, valuesSequenceBuffer);
                    }
                }

                if (!isBufferValid)
                {
                    SafeDisposeResult(resultBuffer, current);
                    resultBuffer = null;
                }

                return resultBuffer;
            }

            static bool IsJoinBuffer(Buffer<TIndexData> buffer)
            {
                if (buffer == null)
                {
                    return false;
                }

                // A buffer counts as joined when it carries more than one Interval trait.
                return NamedValueTrait.GetNamedTraits(buffer.Traits, "Interval").Skip(1).Any();
            }

            static bool AllowJoins(Buffer<TIndexData> buffer)
            {
                if (buffer == null)
                {
                    return false;
                }

                bool? allowJoins = (bool?)NamedValueTrait
                    .GetNamedValue(buffer.Traits, TraitScope.BufferScope, "Allow Joins");

                // A missing Allow Joins value counts as allowed.
                if (allowJoins == null)
                {
                    return true;
                }

                return allowJoins.Value;
            }

            /// <summary>
            /// Never disposes the caller's current buffer, which the candidate may be.
            /// </summary>
            static void SafeDisposeResult(Buffer<TIndexData> result, Buffer<TIndexData> current)
            {
                if (!ReferenceEquals(result, current))
                {
                    result.SafeDispose();
                }
            }

            static TOffset GetInterval(Buffer<TIndexData> current)
            {
                return NamedValueTrait
                    .GetNamedValue(current.Traits, TraitScope.BufferScope, "Interval")
                    .AssertType<TOffset>();
            }

            static Buffer<TIndexData> TryCreateIntervalBuffer(int capacity, TIndexData start, TOffset interval)
            {
                try
                {
                    return SequenceBufferPool.CreateIntervalBuffer<TIndexData, TOffset, TOperations>(capacity, Unit.None, start, interval, 1);
                }
                catch (ArgumentOutOfRangeException)
                {
                    // this is just an optimization to try to provide an interval buffer rather than
                    // a packed buffer. If it fails, we can just go with a packed buffer.
                    return null;
                }
            }

            /// <summary>
            /// values[startIndex] is compared with result[validationOffset], and so on in step. The
            /// check fails at once if result is null or validationOffset is not inside it.
            /// valuesSequenceBuffer stays non-null only for a values buffer with non-empty sequence
            /// information, which is what allows a join. For one regular sequence matching result's
            /// stride and interval, only indices below that stride are compared.
            /// </summary>
            static bool VerifyIntervalBuffer(IList<TIndexData> values, Buffer<TIndexData> result, int startIndex, int validationOffset, out Buffer<TIndexData> valuesSequenceBuffer)
            {
                bool isValid = result != null && validationOffset < result.Size;
                int valuesLength = values.Count;
                valuesSequenceBuffer = values as Buffer<TIndexData>;

                SequenceInfo[] valuesSequenceInfos = valuesSequenceBuffer != null ? valuesSequenceBuffer.GetSequenceInfos(false) : null;

                if (valuesSequenceInfos == null || valuesSequenceInfos.ElementAtOrDefault(0).IsEmpty)
                {
                    valuesSequenceBuffer = null;
                }
                else if (isValid)
                {
                    // For the purposes of comparing the data we are appending to the buffer we only need to look as far into it as our current buffer's stride.
                    if (valuesSequenceInfos.Length == 1 && valuesSequenceInfos[0].Stride < valuesLength)
                    {
                        // We can work around this optimization if the underlying interval of the data is the same.
                        var bufferSequenceInfo = result.GetSequenceInfo(false);
                        var valuesSequenceInfo = valuesSequenceInfos[0];
                        if (valuesSequenceInfo.JoinIndices.IsEmpty && (valuesSequenceInfo.Stride == bufferSequenceInfo.Stride)
                            && (valuesSequenceInfo.Interval.Equals(bufferSequenceInfo.Interval)))
                        {
                            valuesLength = bufferSequenceInfo.Stride;
                        }
                    }
                }

                int offset = validationOffset - startIndex;
                for (int i = startIndex; isValid && i < valuesLength; i++)
                {
                    TIndexData value = values[i];
                    TIndexData resultValue = result[i + offset];
                    isValid = Ops.Compare(value, resultValue) == 0;
                }

                return isValid;
            }

            static bool ValidateJoinBuffer(Buffer<TIndexData> current, int size, Buffer<TIndexData> valuesSequenceBuffer)
            {
                if (valuesSequenceBuffer.Size > 1)
                {
                    // an interval-buffer was created and VerifyIntervalBuffer succeeded
                    return true;
                }

                // Looks up the Interval trait that covers only the last old value.
                NamedValueTrait trait = NamedValueTrait.GetNamedTrait(current.Traits, new TraitScope(size - 1, 1), "Interval");

                if (trait == null)
                {
                    // old buffer is not an interval buffer, join buffer is valid
                    return true;
                }

                TOffset interval = trait.Value.AssertType<TOffset>();

                // A two-value sequence from the last old value predicts the next value, which the
                // single appended value must equal.
                using (Buffer<TIndexData> joinBuffer = TryCreateIntervalBuffer(2, current[size - 1], interval))
                {
                    return joinBuffer != null && Ops.Compare(joinBuffer[1], valuesSequenceBuffer[0]) == 0;
                }
            }
        }

        /// <summary>
        /// A null result from either method makes UpdateBuffer fall back to the store.
        /// </summary>
        interface IBufferOperations
        {
            Buffer<TIndexData> TryResizeBuffer(Buffer<TIndexData> current, int size, int newCapacity);

            Buffer<TIndexData> TryUpdateBuffer(Buffer<TIndexData> current, int size, int capacity, IList<TIndexData> values);
        }
    }
}
