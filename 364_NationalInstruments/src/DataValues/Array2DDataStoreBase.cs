using System;
using System.Collections.Generic;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Provides the base implementation for a RawDataStore backed by a 2D array.
    /// </summary>
    /// <typeparam name="TData">The type of data in the 2D array.</typeparam>
    internal abstract class Array2DDataStoreBase<TData> : RawDataStore<TData>
    {
        /// <inheritdoc/>
        public abstract int Rows { get; }

        /// <inheritdoc/>
        public abstract int Columns { get; }

        /// <inheritdoc cref="RawDataStore{TData}.this" />
        public override TData this[int index]
        {
            get
            {
                // For Columns = 4, flat index 9 maps to row 2, column 1. A store with zero columns
                // throws a DivideByZeroException here.
                var column = index % Columns;
                var row = index / Columns;
                return GetArray()[row, column];
            }

            // Writes are always refused, matching IsWritable being false.
            set { throw new NotSupportedException("Array data cannot be modified."); }
        }

        /// <inheritdoc/>
        public override int Size => Rows * Columns;

        /// <summary>
        /// Indicates if the samples of the data store can be modified.
        /// </summary>
        public override bool IsWritable => false;

        /// <inheritdoc cref="RawDataStore{TData}.BufferPool" />
        public override BufferPool BufferPool => null;

        /// <inheritdoc/>
        public override void CopyTo(int sourceIndex, RawDataStore<TData> destination, int destinationIndex, int length)
        {
            // Array.Copy and Array.IndexOf treat a 2D array as one row-major sequence, so the flat
            // indices match the indexer.
            var target = destination as Array2DDataStoreBase<TData>;
            if (target != null)
            {
                Array.Copy(GetArray(), sourceIndex, target.GetArray(), destinationIndex, length);
            }
            else
            {
                base.CopyTo(sourceIndex, destination, destinationIndex, length);
            }
        }

        /// <inheritdoc/>
        public override int IndexOf(TData item)
        {
            return Array.IndexOf(GetArray(), item);
        }

        /// <inheritdoc/>
        public override RawDataStore<TData> Copy()
        {
            var size = Size;

            // The copy keeps the same shape, so rows and columns are unchanged.
            var array = new TData[Rows, Columns];
            Array.Copy(GetArray(), 0, array, 0, size);
            return new Array2DImmutableDataStore<TData>(array);
        }

        /// <inheritdoc/>
        public override RawDataStore<TResult> Transform<TResult>(Func<TData, TResult> transformer)
        {
            var data = GetArray();
            // Transform flattens the result into a 1D store of Rows * Columns elements in
            // row-major order.
            var result = new TResult[Rows * Columns];

            for (var i = 0; i < Rows; i++)
            {
                var rowOffset = i * Columns;
                for (var j = 0; j < Columns; j++)
                {
                    result[rowOffset + j] = transformer(data[i, j]);
                }
            }

            return new Array1DImmutableDataStore<TResult>(result);
        }

        /// <inheritdoc/>
        public override RawDataStore<TResult> Transform<TResult>(Func<TData, int, TResult> transformer)
        {
            var data = GetArray();
            var result = new TResult[Rows * Columns];

            for (var i = 0; i < Rows; i++)
            {
                var rowOffset = i * Columns;
                for (var j = 0; j < Columns; j++)
                {
                    // The index passed to the transformer is the flat row-major position.
                    result[rowOffset + j] = transformer(data[i, j], rowOffset + j);
                }
            }

            return new Array1DImmutableDataStore<TResult>(result);
        }

        /// <inheritdoc/>
        public override RawDataStore<TData> TryTransformInPlace(Func<TData, TData> transformer)
        {
            // In-place transforms write into the wrapped 2D array and return this store.
            var data = GetArray();
            for (var i = 0; i < Rows; i++)
            {
                for (var j = 0; j < Columns; j++)
                {
                    data[i, j] = transformer(data[i, j]);
                }
            }

            return this;
        }

        /// <inheritdoc/>
        public override RawDataStore<TData> TryTransformInPlace(Func<TData, int, TData> transformer)
        {
            var data = GetArray();
            for (var i = 0; i < Rows; i++)
            {
                for (var j = 0; j < Columns; j++)
                {
                    // As in Transform, the index argument is the flat row-major position.
                    data[i, j] = transformer(data[i, j], (i * Columns) + j);
                }
            }

            return this;
        }

        /// <summary>
        /// Gets the underlying array that this data store is wrapping.
        /// </summary>
        /// <returns>The underlying array.</returns>
        protected abstract TData[,] GetArray();
    }
}
