using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents a two dimensional <see cref="T:TData[,]"/> with two dimensional 
    /// <see cref="T:double[,]"/> as index and <see cref="T:TData[,]"/> as a property.
    /// </summary>
    /// <typeparam name="TData">The type of data array elements</typeparam>
    [CLSCompliant(false)]
    public struct ImmutableArray2DDescriptor<TData> :
        IDataTypeDescriptor<TData[,]>,
        IOpMultiSample<TData[,]>
    {
        /// <summary>
        /// A single 0×0 array is shared by every default value.
        /// </summary>
        private static readonly TData[,] _defaultValue = new TData[0, 0];
        /// <summary>
        /// Order is row index, column index, then value. Compose validates against this list.
        /// </summary>
        private static readonly ReadOnlyCollection<Type> _dimensionDataTypes =
            new[] { typeof(double), typeof(double), typeof(TData) }.ToReadOnlyCollection();

        /// <summary>
        /// Returns an instance of this type.
        /// </summary>
        /// <returns>An instance of this type.</returns>
        public TData[,] GetDefaultValue() => _defaultValue;

        /// <summary>
        /// Returns the data types for the dimension values.
        /// </summary>
        /// <param name="value">The value whose dimension data types are requested.</param>
        /// <param name="decomposeOption">An option to control decomposition of the primary value.</param>
        /// <returns>The return type of the <see cref="IOpMultiSample{T}.Decompose"/> method.</returns>
        public ReadOnlyCollection<Type> GetDimensionDataTypes(TData[,] value, Trait decomposeOption)
        {
            // A null value throws. Otherwise the dimension types are the same for every array.
            DalneLix.NotNull(DalneLix.GuardParam(value, nameof(value)));
            return _dimensionDataTypes;
        }

        /// <summary>
        /// Decomposes a typed value into <see cref="IDataTypeDescriptor{TData}.GetDimensionDataTypes(Trait)"/> array.
        /// </summary>
        /// <param name="value">A value to decompose.</param>
        /// <param name="decomposeOption">An option to control decomposition of the value.</param>
        /// <returns>An array of <see cref="Buffer{T}"/> objects.</returns>
        public IList<IBuffer> Decompose(TData[,] value, Trait decomposeOption)
        {
            DalneLix.NotNull(DalneLix.GuardParam(value, nameof(value)));
            int rowCount = value.GetLength(0); // rowCount = height.
            int columnCount = value.GetLength(1); // columnCount = width.
            // Both index buffers have one entry per element, so their size is rowCount *
            // columnCount.
            var yBuffer = DescriptorUtility.Create2DRowIndexBuffer(rowCount, columnCount);
            var xBuffer = DescriptorUtility.Create2DColumnIndexBuffer(rowCount, columnCount);
            var qBuffer = DescriptorUtility.CreateBufferForImmutableArray(value, Unit.None);

            return new IBuffer[]
            {
                yBuffer,
                xBuffer,
                qBuffer
            };
        }

        /// <summary>
        /// Composes a previously decomposed type.
        /// </summary>
        /// <param name="dimensionValues">The result of a previous <see cref="Decompose"/> call.</param>
        /// <param name="composeOption">An option which controls how the value is composed.</param>
        /// <returns>The composed value.</returns>
        public TData[,] Compose(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            // The count, types and sizes of the buffers are checked before any index is read.
            DalneLix.GuardParam(dimensionValues, nameof(dimensionValues)).NotNull().NoNullElements().BufferTypesAndSizesMatch(_dimensionDataTypes);
            var yBuffer = dimensionValues[0].AssertType<Buffer<double>>();
            var quantityBuffer = dimensionValues[2].AssertType<Buffer<TData>>();

            // The shape comes only from the first buffer and its size. The column index buffer is
            // not read.
            int size = yBuffer.Size;
            int colCount;
            int rowCount;

            // An empty buffer yields a 0×0 array and avoids dividing by zero.
            if (size != 0)
            {
                // The first dimension is the span of the index values plus one. For example, 6
                // entries running from 0 to 2 give 3, and 6 / 3 gives 2. The cast truncates
                // fractional values.
                colCount = (int)(yBuffer[size - 1] - yBuffer[0]) + 1;
                rowCount = size / colCount;
            }
            else
            {
                colCount = rowCount = 0;
            }

            // The result is sized [colCount, rowCount], in that order.
            var grid = new TData[colCount, rowCount];

            int index = 0;
            // Values are read in sequence with the second index varying fastest. Entries beyond
            // colCount * rowCount are ignored.
            for (int col = 0; col < colCount; col++)
            {
                for (int row = 0; row < rowCount; row++)
                {
                    grid[col, row] = quantityBuffer[index];
                    index++;
                }
            }

            return grid;
        }

        /// <summary>
        /// Returns a string representation of this type.
        /// </summary>
        /// <returns>A string representation of this type.</returns>
        public override string ToString() { return GetType().GetDisplayName(); }
    }
}
