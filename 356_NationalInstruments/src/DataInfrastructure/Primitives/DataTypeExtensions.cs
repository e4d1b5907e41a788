/*
 * Splits buffers of ComplexDouble or ComplexInt16 values into two component buffers, and joins two
 * component buffers back into complex values. The typed interface members forward to the shared
 * helpers DecomposeValuesCore and ComposeValuesCore. Each passes its type's array converters, and
 * ComplexDouble also passes polar converters, which are used when the trait contains
 * CoordinateSystemTrait.Polar. The static s_dataTypes table both reports the component types and
 * checks the inputs before composing.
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
    /// <summary>
    /// The descriptor for the complex types.
    /// </summary>
    public struct ComplexDescriptor : IOpMultiDimensional<ComplexDouble>, IOpMultiDimensional<ComplexInt16>
    {
        /// <summary>
        /// These signatures match the complex types' static array converters: Compose builds one
        /// complex array from two component arrays, and Decompose fills two component arrays from
        /// one complex array.
        /// </summary>
        private delegate TComplex[] Compose<TComplex, TData>(TData[] data0, TData[] data1);
        private delegate void Decompose<TComplex, TData>(TComplex[] complexData, out TData[] data0, out TData[] data1);
        /// <summary>
        /// Maps each complex type to its two component types, listed in buffer order (index 0, then
        /// index 1). The lookups below throw KeyNotFoundException for any type that is not listed.
        /// </summary>
        private static readonly Dictionary<Type, ReadOnlyCollection<Type>> s_dataTypes =
            new Dictionary<Type, ReadOnlyCollection<Type>>()
                {
                    { typeof(ComplexDouble), new[] { typeof(double), typeof(double) }.ToReadOnlyCollection() },
                    { typeof(ComplexInt16), new[] { typeof(short), typeof(short) }.ToReadOnlyCollection() }
                };

        #region IOpMultiDimensional<ComplexDouble> Members

        ComplexDouble IOpMultiDimensional<ComplexDouble>.GetDefaultValue()
        {
            return default(ComplexDouble);
        }

        /// <see cref="IOpMultiDimensional{TData}.GetDimensionDataTypes(TData, Trait)"/>.
        public ReadOnlyCollection<Type> GetDimensionDataTypes(ComplexDouble value, Trait decomposeOption)
        {
            // Depends only on the type, so every call returns the same shared collection whatever
            // the value or trait.
            return s_dataTypes[typeof(ComplexDouble)];
        }

        /// <see cref="IOpMultiDimensional{TData}.DecomposeValues(Buffer{TData}, Trait)"/>
        public IList<IBuffer> DecomposeValues(Buffer<ComplexDouble> values, Trait decomposeOption)
        {
            return DecomposeValuesCore<ComplexDouble, double>(values, decomposeOption, ComplexDouble.DecomposeArray, ComplexDouble.DecomposeArrayPolar);
        }

        Buffer<ComplexDouble> IOpMultiDimensional<ComplexDouble>.ComposeValues(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            return ComposeValuesCore<ComplexDouble, double>(dimensionValues, composeOption, ComplexDouble.ComposeArray, ComplexDouble.ComposeArrayPolar);
        }

        #endregion

        #region IOpMultiDimensional<ComplexInt16> Members

        ComplexInt16 IOpMultiDimensional<ComplexInt16>.GetDefaultValue()
        {
            return default(ComplexInt16);
        }

        /// <see cref="IOpMultiDimensional{TData}.GetDimensionDataTypes(TData, Trait)"/>.
        public ReadOnlyCollection<Type> GetDimensionDataTypes(ComplexInt16 value, Trait decomposeOption)
        {
            return s_dataTypes[typeof(ComplexInt16)];
        }

        /// <see cref="IOpMultiDimensional{TData}.DecomposeValues(Buffer{TData}, Trait)"/>
        public IList<IBuffer> DecomposeValues(Buffer<ComplexInt16> values, Trait decomposeOption)
        {
            // No polar converter is passed, so a Polar trait is ignored and the plain split is
            // always used.
            return DecomposeValuesCore<ComplexInt16, short>(values, decomposeOption, ComplexInt16.DecomposeArray, null);
        }

        Buffer<ComplexInt16> IOpMultiDimensional<ComplexInt16>.ComposeValues(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            return ComposeValuesCore<ComplexInt16, short>(dimensionValues, composeOption, ComplexInt16.ComposeArray, null);
        }

        #endregion

        /// <inheritdoc/>
        public override string ToString()
        {
            return GetType().GetDisplayName();
        }

        /// <summary>
        /// Here TData is the complex type and TComplex is the component type. The input is copied
        /// to an array once and converted, and each half is wrapped in a pool buffer with no unit.
        /// </summary>
        private static IList<IBuffer> DecomposeValuesCore<TData, TComplex>(Buffer<TData> values, Trait decomposeOption, Decompose<TData, TComplex> decompose, Decompose<TData, TComplex> decomposePolar)
        {
            values.GuardParam("values").NotNull();

            TComplex[] value1, value2;
            var localValues = values.ToArray();
            if (decomposePolar != null && decomposeOption.Contains(CoordinateSystemTrait.Polar))
            {
                // The outputs are stored crosswise, so the first polar output lands at index 1.
                // ComposeValuesCore reads index 1 as the first polar input, so a polar decompose
                // followed by a polar compose round-trips.
                decomposePolar(localValues, out value2, out value1);
            }
            else
            {
                decompose(localValues, out value1, out value2);
            }

            var data1 = BufferPool.Default.GetBuffer(value1, Unit.None);
            var data2 = BufferPool.Default.GetBuffer(value2, Unit.None);

            return new IBuffer[] { data1, data2 };
        }

        private static Buffer<TData> ComposeValuesCore<TData, TComplex>(IList<IBuffer> dimensionValues, Trait composeOption, Compose<TData, TComplex> compose, Compose<TData, TComplex> composePolar)
        {
            // The buffers are checked against the two component types from s_dataTypes before
            // index 0 and index 1 are read.
            dimensionValues.GuardParam("dimensionValues").NotNull().BufferTypesAndSizesMatch(s_dataTypes[typeof(TData)]);

            var cartesian = dimensionValues[0].AssertType<Buffer<TComplex>>();
            var polar = dimensionValues[1].AssertType<Buffer<TComplex>>();

            // For example, with the Polar trait on ComplexDouble, composePolar receives index 1
            // then index 0, which is the reverse of the order in the plain compose call.
            var value = (composePolar != null && composeOption.Contains(CoordinateSystemTrait.Polar))
                ? composePolar(polar.ToArray(), cartesian.ToArray())
                : compose(cartesian.ToArray(), polar.ToArray());

            return BufferPool.Default.GetBuffer(value, Unit.None);
        }
    }
}

