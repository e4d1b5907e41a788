using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// 2D Matrix data store backed by an immutable array.
    /// </summary>
    /// <typeparam name="TData">The underlying data type.</typeparam>
    internal sealed class Array2DImmutableDataStore<TData> : Array2DDataStoreBase<TData>
    {
        /// <summary>
        /// The underlying array.
        /// </summary>
        private readonly TData[,] _array;

        /// <summary>
        /// Initializes a new instance of the <see cref="Array2DImmutableDataStore{TData}"/> class.
        /// </summary>
        /// <param name="samples">The values in the 1D vector.</param>
        public Array2DImmutableDataStore(TData[,] samples)
        {
            // The array is held by reference, so a caller that changes it later also changes this
            // store's contents.
            _array = samples;
        }

        /// <summary>
        /// Gets the number of rows in the table.
        /// </summary>
        public override int Rows => _array.GetLength(0);

        /// <summary>
        /// Gets the number of columns in each row.
        /// </summary>
        public override int Columns => _array.GetLength(1);

        /// <summary>
        /// Gets a value indicating whether the data to which this store refers can be modified in place.
        /// </summary>
        /// <remarks>Since this store is immutable, this will always return false. Writable data store instances
        /// should override this property and return true.</remarks>
        public override bool IsVolatile => false;

        /// <inheritdoc/>
        protected override TData[,] GetArray()
        {
            return _array;
        }

        /// <inheritdoc/>
        public override void AddReference()
        {
            // nothing to do, so don't throw an exception like the base
            // implementation. This doesn't affect the integrity of the data
            // store because it is fully immutable
        }

        /// <inheritdoc/>
        public override void RemoveReference()
        {
            // nothing to do, so don't throw an exception like the base
            // implementation. This doesn't affect the integrity of the data
            // store because it is fully immutable
        }
    }
}
