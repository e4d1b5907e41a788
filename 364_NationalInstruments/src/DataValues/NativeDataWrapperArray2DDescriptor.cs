using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Provides a <see cref="IDataTypeDescriptor{TData}"/> implementation for <see cref="NativeDataWrapperArray2D{T}"/>.
    /// </summary>
    [CLSCompliant(false)]
    internal struct NativeDataWrapperArray2DDescriptor<T> : IDataTypeDescriptor<NativeDataWrapperArray2D<T>>, IOpMultiSample<NativeDataWrapperArray2D<T>>
    {
        /// <summary>
        /// Method to get the list of element data types of the dimension, given the object of this data type and decomposition option.
        /// </summary>
        /// <param name="value">The instance of this data type whose properties we use to estimate the list of element data types.</param>
        /// <param name="decomposeOption">The decomposition option that's used to decompose this instance.</param>
        /// <returns>The list of element data types of the dimension after value is decomposed with the given decomposition option.</returns>
        public ReadOnlyCollection<Type> GetDimensionDataTypes(NativeDataWrapperArray2D<T> value, Trait decomposeOption)
        {
            // Row and column integer index types and element type; the same collection is returned for every
            // value.
            return _dimensionDataTypes;
        }

        /// <summary>
        /// Decomposes the specified value into multiple dimensions.
        /// </summary>
        /// <remarks>
        /// A user can pass in a trait to denote the type of Decomposition to perform. This affects the returned dimensions.
        /// </remarks>
        /// <param name="value">The value to decompose.</param>
        /// <param name="decomposeOption">The decomposition option.</param>
        /// <returns>A list of "IBuffers".</returns>
        public IList<IBuffer> Decompose(NativeDataWrapperArray2D<T> value, Trait decomposeOption)
        {
            // The lockable store wraps the value, and its lifetime trait on the data buffer keeps
            // the data alive while the buffer is used.
            var dataStore = new Array2DLockableDataStore<T>(value);
            var dataBuffer = dataStore.CreateBuffer<T>(Unit.None);
            dataBuffer.Traits.Add(dataStore.CachedLifetimeProviderTrait);

            var rows = dataStore.Rows;
            var columns = dataStore.Columns;
            // Both index buffers are built from rows and columns; for 2 x 3 there are six entries,
            // one per data element.
            var rowIndexBuffer = rows.Create2DRowIndexBuffer(columns);
            var columnIndexBuffer = rows.Create2DColumnIndexBuffer(columns);

            // Order matters: row indices, column indices, then data, all the same length in
            // row-major order.
            return new IBuffer[]
            {
                rowIndexBuffer,
                columnIndexBuffer,
                dataBuffer
            };
        }

        /// <summary>
        /// Composes the specified buffers into a type.
        /// </summary>
        /// <remarks>
        /// A user can pass in a trait to denote the type of Composition to perform. This is used to determine how the dimension values are recomposed.
        /// </remarks>
        /// <param name="dimensionValues">The dimension values.</param>
        /// <param name="composeOption">The option we need to know when support for arrays is added to analog waveforms.</param>
        /// <returns></returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public NativeDataWrapperArray2D<T> Compose(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            // Composing and default values are not supported for this type and always throw.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <returns></returns>
        public NativeDataWrapperArray2D<T> GetDefaultValue()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Defines the list of types that are the element data types of the dimension.
        /// </summary>
        private static readonly ReadOnlyCollection<Type> _dimensionDataTypes = new[]
        {
            typeof(int),
            typeof(int),
            typeof(T)
        }.ToReadOnlyCollection();
    }
}
