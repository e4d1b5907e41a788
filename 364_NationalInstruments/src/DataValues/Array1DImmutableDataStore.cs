using System;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// 1D Vector data store backed by an immutable array.
    /// </summary>
    /// <typeparam name="TData">The underlying data type.</typeparam>
    internal sealed class Array1DImmutableDataStore<TData> : Array1DDataStoreBase<TData>
    {
        /// <summary>
        /// The underlying array.
        /// </summary>
        private readonly TData[] _array;

        /// <summary>
        /// Initializes a new instance of the <see cref="Array1DImmutableDataStore{T}"/> class.
        /// </summary>
        /// <param name="array">The values in the 1D vector.</param>
        public Array1DImmutableDataStore(TData[] array)
        {
            // The array is held by reference, so a caller that keeps it and changes it also
            // changes what this store returns.
            _array = array;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Array1DImmutableDataStore{T}"/> class.
        /// </summary>
        /// <param name="samples">The array segment of values in the 1D vector.</param>
        public Array1DImmutableDataStore(ArraySegment<TData> samples)
            : this(GetArray(samples))
        {
        }

        /// <inheritdoc/>
        public override int Size => _array.Length;

        /// <inheritdoc/>
        public override bool IsVolatile => false;

        /// <inheritdoc/>
        protected override TData[] GetArray()
        {
            return _array;
        }

        /// <inheritdoc/>
        public override void AddReference()
        {
            // this data is immutable so no work needs to occur
        }

        /// <inheritdoc/>
        public override void RemoveReference()
        {
            // this data is immutable so no work needs to occur
        }

        /// <summary>
        /// Converts the given segment into an array or just returns the original array if the segment represents all of it.
        /// </summary>
        /// <param name="samples">The given array segment.</param>
        /// <returns>The array that matches the given segment.</returns>
        private static TData[] GetArray(ArraySegment<TData> samples)
        {
            // A default ArraySegment has a null Array; an empty array stands in so the store has
            // Size 0 instead of failing.
            TData[] array = samples.Array ?? new TData[0];
            int offset = samples.Offset;
            int size = samples.Count;

            // A segment that spans the whole array reuses that array without copying; for example
            // offset 0 and count 10 on a 10-element array.
            if (offset == 0 && size == array.Length)
            {
                return array;
            }

            // Otherwise only the segment's range is copied, e.g. offset 2 and count 3 gives a new
            // 3-element array.
            var data = new TData[size];
            Array.Copy(array, offset, data, 0, size);
            return data;
        }
    }
}
