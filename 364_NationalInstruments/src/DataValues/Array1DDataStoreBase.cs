using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Provides a read-only view of vector data backed by an array.
    /// </summary>
    /// <typeparam name="TData">The type of the underlying data values.</typeparam>
    public abstract class Array1DDataStoreBase<TData> : RawDataStore<TData>
    {
        /// <inheritdoc/>
        /// <remarks>Array data cannot be modified.</remarks>
        public override bool IsWritable => false;

        /// <inheritdoc/>
        /// <remarks>Pulling data from a <see cref="BufferPool"/> is disallowed in favor of <see cref="Array"/> data.</remarks>
        public override BufferPool BufferPool => null;

        /// <inheritdoc/>
        /// <exception cref="NotSupportedException">Array data cannot be modified.</exception>
        public override TData this[int index]
        {
            // Reads go straight to the wrapped array, so an index outside 0..Size-1 throws the
            // array's own IndexOutOfRangeException.
            get => GetArray()[index];
            // The setter always throws, matching IsWritable being false; callers must check
            // IsWritable before writing.
            set => throw new NotSupportedException("Array data cannot be modified.");
        }

        /// <inheritdoc/>
        public override void CopyTo(int sourceIndex, RawDataStore<TData> destination, int destinationIndex, int length)
        {
            // When both stores are array-backed, one Array.Copy moves the block; any other
            // destination falls back to the element-by-element base copy.
            var array = destination as Array1DDataStoreBase<TData> ;
            if (array != null)
            {
                // Array.Copy throws if either range runs past its array, so sourceIndex + length
                // must fit in this store and destinationIndex + length in the destination.
                Array.Copy(GetArray(), sourceIndex, array.GetArray(), destinationIndex, length);
            }
            else
            {
                base.CopyTo(sourceIndex, destination, destinationIndex, length);
            }
        }

        /// <inheritdoc/>
        public override int IndexOf(TData item)
        {
            // Returns -1 when the item is absent, as Array.IndexOf does.
            return Array.IndexOf(GetArray(), item);
        }

        /// <inheritdoc/>
        /// <remarks>The array that is returned is still read-only since the underlying data cannot be modified.</remarks>
        public override RawDataStore<TData> Copy()
        {
            // The copy is a fresh array, so later in-place transforms on this store do not reach
            // the returned store.
            var inner = GetArray();
            var size = inner.Length;

            var array = new TData[size];
            Array.Copy(inner, 0, array, 0, size);
            return new Array1DImmutableDataStore<TData>(array);
        }

        /// <inheritdoc/>
        public override RawDataStore<TResult> Transform<TResult>(Func<TData, TResult> transformer)
        {
            // Each transform builds a new array of the same length and wraps it in an immutable
            // store; this store is left unchanged.
            var data = GetArray();
            var result = new TResult[data.Length];
            for (var i = 0; i < data.Length; i++)
            {
                result[i] = transformer(data[i]);
            }

            return new Array1DImmutableDataStore<TResult>(result);
        }

        /// <inheritdoc/>
        public override RawDataStore<TResult> Transform<TResult>(Func<TData, int, TResult> transformer)
        {
            var data = GetArray();
            var result = new TResult[data.Length];
            for (var i = 0; i < data.Length; i++)
            {
                // The second argument is the element's position, so for three elements the
                // transformer sees indices 0, 1 and 2.
                result[i] = transformer(data[i], i);
            }

            return new Array1DImmutableDataStore<TResult>(result);
        }

        /// <inheritdoc/>
        public override RawDataStore<TResult> TryTransform<TResult>(
            TryTransform<TData, TResult> transformer, TResult fallbackResult, IList<int> invalidSamples)
        {
            var data = GetArray();
            var result = new TResult[data.Length];

            // num is the cursor into invalidSamples; GetNextIndexValue advances it and yields the
            // next invalid sample index to skip.
            var num = -1;
            var nextInvalidSampleIndex = invalidSamples.GetNextIndexValue(ref num);

            for (var i = 0; i < data.Length; i++)
            {
                // A sample listed as invalid is never passed to the transformer; it gets
                // fallbackResult directly.
                if (i == nextInvalidSampleIndex || !transformer(this[i], out result[i]))
                {
                    result[i] = fallbackResult;
                    // A sample that was already listed is not inserted again, so invalidSamples
                    // holds each index once.
                    if (i != nextInvalidSampleIndex)
                    {
                        // The new failure is inserted at the cursor position, which keeps
                        // invalidSamples in ascending order as i increases.
                        invalidSamples.Insert(num, i);
                    }

                    // The cursor is re-read after every fallback so the inserted entry is stepped
                    // past and the next listed index is picked up.
                    nextInvalidSampleIndex = invalidSamples.GetNextIndexValue(ref num);
                }
            }

            return new Array1DImmutableDataStore<TResult>(result);
        }

        /// <inheritdoc/>
        public override RawDataStore<TData> TryTransformInPlace(Func<TData, TData> transformer)
        {
            // These overloads write into a copy of the wrapped array and return a new store, since
            // the indexer setter refuses writes.
            var data = (TData[])GetArray().Clone();
            for (var i = 0; i < data.Length; i++)
            {
                data[i] = transformer(data[i]);
            }

            return new Array1DImmutableDataStore<TData>(data);
        }

        /// <inheritdoc/>
        public override RawDataStore<TData> TryTransformInPlace(Func<TData, int, TData> transformer)
        {
            var data = (TData[])GetArray().Clone();
            for (var i = 0; i < data.Length; i++)
            {
                data[i] = transformer(data[i], i);
            }

            return new Array1DImmutableDataStore<TData>(data);
        }

        /// <inheritdoc/>
        protected override TData[] GetUnderlyingArrayForIndexer()
        {
            return GetArray();
        }

        /// <summary>
        /// Gets the underlying array that this data store is wrapping.
        /// </summary>
        /// <returns>The underlying array.</returns>
        protected abstract TData[] GetArray();
    }
}
