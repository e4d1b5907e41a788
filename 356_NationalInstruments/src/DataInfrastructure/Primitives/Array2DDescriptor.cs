/*
 * Describes a two-dimensional array as three buffers: a flat index over all elements, a
 * per-element column index, and the elements flattened row by row. Array2DWrapper presents the
 * array as a read-only collection whose CopyTo writes that row-major order, so the default pool
 * can build the data buffer from it. Compose takes the row count from the distinct values of the
 * first buffer and refills a new array row by row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
    public struct Array2DDescriptor<TData> : IOpMultiSample<TData[,]>
    {
        /// <summary>
        /// Read-only collection view over a 2D array that supports only Count, the size properties
        /// and CopyTo; every mutating, lookup or enumeration member throws NotSupportedException.
        /// </summary>
        private sealed class Array2DWrapper : ICollection<TData>
        {
            private readonly TData[,] m_array;
            private readonly int m_rows;
            private readonly int m_cols;
            private readonly int m_count;

            public Array2DWrapper(TData[,] array)
            {
                m_array = array;
                m_rows = array.GetLength(0);
                m_cols = array.GetLength(1);
                // Element count, e.g. 2 rows by 3 columns gives 6.
                m_count = m_rows * m_cols;
            }

            public int Count
            {
                get { return m_count; }
            }

            /// <summary>
            /// Row count.
            /// </summary>
            public int Rows
            {
                get { return m_rows; }
            }

            /// <summary>
            /// Column count.
            /// </summary>
            public int Columns
            {
                get { return m_cols; }
            }

            public bool IsReadOnly
            {
                get { return true; }
            }

            /// <summary>
            /// Writes all elements in row-major order starting at arrayIndex.
            /// </summary>
            public void CopyTo(TData[] array, int arrayIndex)
            {
                int primitiveByteSize = typeof(TData).GetPrimitiveByteSize();
                if (primitiveByteSize > 0)
                {
                    // Fast path for types reporting a positive primitive size: BlockCopy works in
                    // bytes, so both the start index and the length are scaled. For a 2x3 int
                    // array and arrayIndex 1 that is byte offset 4 and 24 bytes.
                    System.Buffer.BlockCopy(m_array, 0, array, arrayIndex * primitiveByteSize, Count * primitiveByteSize);
                    return;
                }
                // Element-by-element fallback that advances rowStart by Columns for each row; for
                // 2x3 at arrayIndex 0, element [1,0] lands at index 3.
                int row = 0;
                int rowStart = arrayIndex;
                while (row < Rows)
                {
                    for (int col = 0; col < Columns; col++)
                    {
                        int offset = rowStart + col;
                        array[offset] = m_array[row, col];
                    }
                    row++;
                    rowStart += Columns;
                }
            }

            public void Add(TData item)
            {
                throw new NotSupportedException();
            }

            public void Clear()
            {
                throw new NotSupportedException();
            }

            public bool Contains(TData item)
            {
                throw new NotSupportedException();
            }

            public IEnumerator<TData> GetEnumerator()
            {
                throw new NotSupportedException();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public bool Remove(TData item)
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Two int index dimensions followed by the element type, checked by Compose.
        /// </summary>
        private static readonly ReadOnlyCollection<Type> s_knownTypes =
            new Type[]
			{
				typeof(int),
                typeof(int),
				typeof(TData)
			}.ToReadOnlyCollection();

        public TData[,] GetDefaultValue()
        {
            return new TData[0, 0];
        }

        public ReadOnlyCollection<Type> GetDimensionDataTypes(TData[,] value, Trait decomposeOption)
        {
            value.GuardParam("value").NotNull();

            return s_knownTypes;
        }

        public IList<IBuffer> Decompose(TData[,] value, Trait decomposeOption)
        {
            value.GuardParam("value").NotNull();
            Array2DWrapper wrappedValue = new Array2DWrapper(value);
            // Math.Max keeps the last argument at least 1 even when the array has zero columns.
            Buffer<int> indices = SequenceBufferPool.CreateIntervalBuffer(wrappedValue.Count, Unit.None, 0, 1, Math.Max(wrappedValue.Columns, 1));
            indices.Traits.Add(IndexBufferTrait.Instance);

            Buffer<int> primaryIndices;
            // With a single column every element's column index is 0, so a constant buffer of Rows
            // zeros is built directly.
            if (wrappedValue.Columns == 1)
            {
                primaryIndices = SequenceBufferPool.CreateConstantBuffer<int>(wrappedValue.Rows, Unit.None, 0);
            }
            else
            {
                // Otherwise one row of column indices is built once and joined Rows times, e.g.
                // 2x3 gives 3 entries repeated twice for 6; zero columns also takes this path. The
                // template is disposed once Join has returned.
                using (var templateBuffer = SequenceBufferPool.CreateIntervalBuffer(wrappedValue.Columns, Unit.None, 0, 1, 1))
                {
                    primaryIndices = BufferPool.Join<int>(
                        Enumerable.Repeat(templateBuffer, wrappedValue.Rows),
                        Unit.None);
                }
            }
            primaryIndices.Traits.Add(IndexBufferTrait.Instance);
            Buffer<TData> data = BufferPool.Default.GetBuffer(wrappedValue, Unit.None);
            return new IBuffer[] { indices, primaryIndices, data };
        }

        public TData[,] Compose(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            dimensionValues.GuardParam("dimensionValues").NotNull().NoNullElements().BufferTypesAndSizesMatch(s_knownTypes);
            Buffer<int> primaryIndices = dimensionValues[0].AssertType<Buffer<int>>();
            // The number of distinct values in the first buffer is taken as the row count.
            int firstDim = primaryIndices.Distinct().Count();
            // Columns are the total size divided by rows; the zero check avoids division by zero
            // for an empty buffer. Example: size 6 with 2 distinct values gives a 2x3 array.
            int secondDim = firstDim == 0 ? 0 : primaryIndices.Size / firstDim;
            Buffer<TData> data = dimensionValues[2].AssertType<Buffer<TData>>();
            TData[,] result = new TData[firstDim, secondDim];
            for (int i = 0; i < firstDim; i++)
            {
                for (int j = 0; j < secondDim; j++)
                {
                    // Row-major position matching the wrapper's CopyTo: in a 2x3 array,
                    // result[1,0] reads data[3].
                    int index = i * secondDim + j;
                    result[i, j] = data[index];
                }
            }
            return result;
        }

        public override string ToString()
        {
            return GetType().GetDisplayName();
        }
    }
}
