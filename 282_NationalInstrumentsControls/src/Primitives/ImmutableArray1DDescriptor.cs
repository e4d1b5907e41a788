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
    /// Represents a one dimensional <see cref="T:TData[]"/> with one dimensional <see cref="T:double[]"/>
    /// as index and <see cref="T:TData[]"/> as a property.
    /// </summary>
    /// <typeparam name="TData">The type of data array elements</typeparam>
    [CLSCompliant(false)]
    public struct ImmutableArray1DDescriptor<TData> : 
        IDataTypeDescriptor<TData[]>, IOpMultiSample<TData[]>
    {
        /// <summary>
        /// Order is index then value. Compose validates against this list and reads the values at
        /// position 1.
        /// </summary>
        private static readonly ReadOnlyCollection<Type> _dimensionDataTypes = 
            new[] { typeof(double), typeof(TData) }.ToReadOnlyCollection();

        /// <summary>
        /// Returns an instance of this type.
        /// </summary>
        /// <returns>An instance of this type.</returns>
        public TData[] GetDefaultValue() => Default<TData>.EmptyArray;

        /// <summary>
        /// Returns the data types for the dimension values.
        /// </summary>
        /// <param name="value">The value whose dimension data types are requested.</param>
        /// <param name="decomposeOption">An option to control decomposition of the primary value.</param>
        /// <returns>The return type of the <see cref="IOpMultiSample{T}.Decompose"/> method.</returns>
        public ReadOnlyCollection<Type> GetDimensionDataTypes(TData[] value, Trait decomposeOption)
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
        public IList<IBuffer> Decompose(TData[] value, Trait decomposeOption)
        {
            DalneLix.NotNull(DalneLix.GuardParam(value, nameof(value)));
            // One index entry for each array element, so both buffers have value.Length entries.
            var indexBuffer =
                DescriptorUtility.Create1DIndexBuffer(value.Length, 0);
            var quantityBuffer =
                DescriptorUtility.CreateBufferForImmutableArray(value, Unit.None);

            return new IBuffer[]
            {
                indexBuffer,
                quantityBuffer
            };
        }

        /// <summary>
        /// Composes a previously decomposed type.
        /// </summary>
        /// <param name="dimensionValues">The result of a previous <see cref="Decompose"/> call.</param>
        /// <param name="composeOption">An option which controls how the value is composed.</param>
        /// <returns>The composed value.</returns>
        public TData[] Compose(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            // The count, types and sizes of the buffers are checked before any index is read.
            DalneLix.GuardParam(dimensionValues, nameof(dimensionValues)).NotNull().NoNullElements().BufferTypesAndSizesMatch(_dimensionDataTypes);
            // Only the value buffer is used. The index buffer is ignored, so elements keep buffer
            // order.
            return dimensionValues[1].AssertType<Buffer<TData>>().ToArray();
        }

        /// <summary>
        /// Returns a string representation of this type.
        /// </summary>
        /// <returns>A string representation of this type.</returns>
        public override string ToString() { return GetType().GetDisplayName(); }
    }
}
