using System;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Internal
{
    /// <summary>
    /// A sample store backed by one managed array whose length is fixed. Reference counting is
    /// delegated to the owning pool.
    /// </summary>
    internal sealed class ArrayDataStore<TData> : RawDataStore<TData>
    {
        private readonly ArrayBufferPool m_pool;

        /// <summary>
        /// This is opaque state for the pool's own use; nothing in this class reads it.
        /// </summary>
        internal object Token { get; set; }

        private readonly TData[] m_samples;

        /// <summary>
        /// Constructs the raw data backing store with the given buffer.
        /// </summary>
        /// <param name="bufferPool">The buffer pool.</param>
        /// <param name="samples">The samples to preload the array with.</param>
        public ArrayDataStore(ArrayBufferPool bufferPool, TData[] samples)
        {
            m_pool = bufferPool;
            m_samples = samples;
        }

        #region Properties
        /// <summary>
        /// Gets or sets the value at the given <paramref name="index"/>.
        /// </summary>
        /// <param name="index">The index to get/set the value from.</param>
        /// <returns>The value at the given index.</returns>
        public override TData this[int index]
        {
            get
            {
                return m_samples[index];
            }

            set
            {
                m_samples[index] = value;
            }
        }

        /// <summary>
        /// Gets the number of elements in the array.
        /// </summary>
        public override int Size
        {
            get { return m_samples.Length; }
        }

        /// <summary>
        /// Gets a value indicating whether or not this object is writable.
        /// </summary>
        public override bool IsWritable
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether or not this object is volatile.
        /// </summary>
        public override bool IsVolatile
        {
            get { return false; }
        }

        public override BufferPool BufferPool
        {
            get { return m_pool; }
        }
        #endregion

        /// <summary>
        /// Addrefs the shared sample array that backs the underlying data store.
        /// </summary>
        public override void AddReference()
        {
            // The pool, not this store, tracks the reference count, so the pool passed in must be
            // the one that created this store.
            m_pool.AddReference<TData>(this);
        }

        /// <summary>
        /// Decrements the reference count on the underlying shared data store.
        /// </summary>
        public override void RemoveReference()
        {
            m_pool.RemoveReference<TData>(this);
        }

        /// <summary>
        /// Copies into <paramref name="array"/> from this data store.
        /// </summary>
        /// <param name="sourceIndex">The index to start reading data from.</param>
        /// <param name="array">The destination array.</param>
        /// <param name="destinationIndex">The index to start storing data in the destination array.</param>
        /// <param name="length">The length of data to copy.</param>
        public override void CopyTo(int sourceIndex, TData[] array, int destinationIndex, int length)
        {
            // Array.Copy checks bounds and throws for ranges outside either array.
            Array.Copy(m_samples, sourceIndex, array, destinationIndex, length);
        }

        /// <summary>
        /// Copies into <paramref name="destination"/> from this data store.
        /// </summary>
        /// <param name="sourceIndex">The index to start reading data from this data store.</param>
        /// <param name="destination">The destination data store.</param>
        /// <param name="destinationIndex">The index to start storing data in the destination data store.</param>
        /// <param name="length">The length of data to copy.</param>
        public override void CopyTo(int sourceIndex, RawDataStore<TData> destination, int destinationIndex, int length)
        {
            // When the destination is also array-backed, the copy goes straight between the
            // arrays. Otherwise the base class copy is used.
            var self = destination as ArrayDataStore<TData>;
            if (self != null)
            {
                CopyTo(sourceIndex, self.m_samples, destinationIndex, length);
            }
            else
            {
                base.CopyTo(sourceIndex, destination, destinationIndex, length);
            }
        }

        /// <summary>
        /// Gets the index of <paramref name="item" /> in the internal array.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>The index.</returns>
        public override int IndexOf(TData item)
        {
            // Uses the default equality of the element type and returns -1 when the item is not
            // found.
            return Array.IndexOf(m_samples, item);
        }

        /// <summary>
        /// Returns a copy of this data store.
        /// </summary>
        /// <returns>The cloned data store.</returns>
        public override RawDataStore<TData> Copy()
        {
            int count = m_samples.Length;
            Log.Info(
               "Array Buffer Pool",
               "Cloning {0} data store of size {1:N0}.",
               typeof(TData),
               count);

            // The copy has its own array but shares this store's pool.
            var buffer = new TData[count];
            Array.Copy(m_samples, 0, buffer, 0, count);
            return new ArrayDataStore<TData>(m_pool, buffer);
        }

        /// <summary>
        /// Transforms all the data in this data store using the specified transformer and returns the result.
        /// </summary>
        /// <typeparam name="TResult">The type of data created by the transformer.</typeparam>
        /// <param name="transformer">
        /// The function that creates the output samples given an input sample.
        /// </param>
        /// <returns>The transformed data.</returns>
        public override RawDataStore<TResult> Transform<TResult>(Func<TData, TResult> transformer)
        {
            // NOTE: If the data type of this buffer changed, this would throw.
            var results = m_pool.GetRawDataStore<TResult>(m_samples.Length).AssertType<ArrayDataStore<TResult>>();
            // The result store comes from the pool, so its length must equal this store's length;
            // the loop relies on that.
            for (int index = 0; index < m_samples.Length; index++)
            {
                results.m_samples[index] = transformer(m_samples[index]);
            }

            return results;
        }

        /// <summary>
        /// Transforms all the data in this data store using the specified transformer and returns the result.
        /// </summary>
        /// <typeparam name="TResult">The type of data created by the transformer.</typeparam>
        /// <param name="transformer">The function that creates the output samples given an input sample.</param>
        /// <returns>The transformed data.</returns>
        public override RawDataStore<TResult> Transform<TResult>(Func<TData, int, TResult> transformer)
        {
            // NOTE: If the data type of this buffer changed, this would throw.
            var results = m_pool.GetRawDataStore<TResult>(m_samples.Length).AssertType<ArrayDataStore<TResult>>();
            for (int index = 0; index < m_samples.Length; index++)
            {
                results.m_samples[index] = transformer(m_samples[index], index);
            }

            return results;
        }

        /// <summary>
        /// Transforms all the data using the specified transformer in this data store into
        /// a new store of the given data type.
        /// </summary>
        /// <typeparam name="TResult">The type of data created by the transformer.</typeparam>
        /// <param name="transformer">
        /// The function that creates the output samples given an input sample.
        /// </param>
        /// <param name="fallbackResult">
        /// The fallback result to use for when the transformation isn't possible.
        /// </param>
        /// <param name="invalidSamples">
        /// The output collection of invalid samples.
        /// </param>
        /// <returns>The transformed data.</returns>
        public override RawDataStore<TResult> TryTransform<TResult>(
            TryTransform<TData, TResult> transformer,
            TResult fallbackResult,
            IList<int> invalidSamples)
        {
            // NOTE: If the data type of this buffer changed, this would throw.
            var results = m_pool.GetRawDataStore<TResult>(m_samples.Length).AssertType<ArrayDataStore<TResult>>();
            int invalidSampleIndex = -1;
            // invalidSamples is sorted ascending. invalidIndex tracks the next index that was
            // already known to be invalid, or -1 when there are none left.
            int invalidIndex = invalidSamples.GetNextIndexValue(ref invalidSampleIndex, -1);
            for (int index = 0; index < m_samples.Length; index++)
            {
                // Samples already marked invalid skip the transformer. A failed transform also
                // gets the fallback value.
                if (index == invalidIndex || !transformer(this[index], out results.m_samples[index]))
                {
                    results.m_samples[index] = fallbackResult;
                    if (index != invalidIndex)
                    {
                        // Inserting at the cursor keeps the list sorted, because the new index is
                        // smaller than every entry still ahead of it.
                        invalidSamples.Insert(invalidSampleIndex, index);
                    }

                    // The cursor only advances after a fallback, so every known invalid index is
                    // reached in order.
                    invalidIndex = invalidSamples.GetNextIndexValue(ref invalidSampleIndex, -1);
                }
            }

            return results;
        }

        /// <summary>
        /// Transforms all the data in this data store using the specified transformer in-place.
        /// </summary>
        /// <param name="transformer">The function that creates the output samples given an input sample.</param>
        /// <returns>The transformed data.</returns>
        public override RawDataStore<TData> TryTransformInPlace(Func<TData, TData> transformer)
        {
            // Writes go back into the same array, so every other holder of this store sees the new
            // values.
            for (int index = 0; index < m_samples.Length; index++)
            {
                m_samples[index] = transformer(m_samples[index]);
            }

            return this;
        }

        public override RawDataStore<TData> TryTransformInPlace(
            Func<TData, int, TData> transformer)
        {
            for (int index = 0; index < m_samples.Length; index++)
            {
                m_samples[index] = transformer(m_samples[index], index);
            }

            return this;
        }


        /// <summary>
        /// Exposes the live array itself, not a copy, so writes through it change this store.
        /// </summary>
        protected override TData[] GetUnderlyingArrayForIndexer()
        {
            return m_samples;
        }

        internal void CopyFrom(ICollection<TData> collection)
        {
            // The collection must hold no more items than the array's length, or CopyTo throws.
            collection.CopyTo(m_samples, 0);
        }
    }
}
