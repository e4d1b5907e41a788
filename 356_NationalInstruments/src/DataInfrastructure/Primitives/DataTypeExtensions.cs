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
        /// Here the first type argument is the complex type and the second is the type of one part,
        /// unlike the order in DecomposeValuesCore and ComposeValuesCore, which bind these
        /// delegates.
        /// </summary>
        private delegate TComplex[] Compose<TComplex, TData>(TData[] data0, TData[] data1);
        private delegate void Decompose<TComplex, TData>(TComplex[] complexData, out TData[] data0, out TData[] data1);
        /// <summary>
        /// Each complex type maps to the element types of its two part buffers. ComposeValuesCore
        /// uses this table to check incoming buffers, so it needs an entry for every complex type
        /// it handles.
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
            return s_dataTypes[typeof(ComplexDouble)];
        }

        /// <see cref="IOpMultiDimensional{TData}.DecomposeValues(Buffer{TData}, Trait)"/>
        public IList<IBuffer> DecomposeValues(Buffer<ComplexDouble> values, Trait decomposeOption)
        {
            // ComplexDouble supports both Cartesian and polar splitting. Which one is used depends
            // on whether the trait contains CoordinateSystemTrait.Polar.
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
            // ComplexInt16 has no polar form, so passing null makes the Cartesian split apply
            // whatever the trait says.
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
        /// Here TData is the complex element type and TComplex is the part type. The result always
        /// has exactly two buffers, each with the same length as values.
        /// </summary>
        private static IList<IBuffer> DecomposeValuesCore<TData, TComplex>(Buffer<TData> values, Trait decomposeOption, Decompose<TData, TComplex> decompose, Decompose<TData, TComplex> decomposePolar)
        {
            values.GuardParam("values").NotNull();

            TComplex[] value1, value2;
            var localValues = values.ToArray();
            // The polar path runs only when a polar delegate exists and the trait asks for polar.
            if (decomposePolar != null && decomposeOption.Contains(CoordinateSystemTrait.Polar))
            {
                // The outputs are stored swapped, so the second output of decomposePolar becomes
                // the first returned buffer. ComposeValuesCore reverses this by passing the
                // buffers back swapped, and both places must change together.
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
            // This checks that there are two buffers whose element types match s_dataTypes and
            // whose sizes agree, before they are indexed and cast below.
            dimensionValues.GuardParam("dimensionValues").NotNull().BufferTypesAndSizesMatch(s_dataTypes[typeof(TData)]);

            var cartesian = dimensionValues[0].AssertType<Buffer<TComplex>>();
            var polar = dimensionValues[1].AssertType<Buffer<TComplex>>();

            // The buffers are passed in the reverse order to mirror the swap in
            // DecomposeValuesCore, so a polar split followed by a polar join rebuilds the original
            // values.
            var value = (composePolar != null && composeOption.Contains(CoordinateSystemTrait.Polar))
                ? composePolar(polar.ToArray(), cartesian.ToArray())
                : compose(cartesian.ToArray(), polar.ToArray());

            return BufferPool.Default.GetBuffer(value, Unit.None);
        }
    }

    /// <summary>
    /// Static class for extended mathematical operations on <see cref="DataType"/>s.
    /// </summary>
    internal static class CommonDescriptorOperations
    {
        /// <summary>Maximum number of digits that can be rounded in a double.</summary>
        public const int DoubleMaximumRoundDigits = 15;

        /// <summary>Calculates the position of the digit that has the greatest place value between the ones to the left of the decimal point.</summary>
        /// <param name="value">The double to find the largest integral digit position for.</param>
        public static int GetLargestIntegralDigitPosition(double value)
        {
            // Math.Sign throws on NaN, so NaN gets sign 0 here, and the special-value check below
            // turns the result into 0.
            int sign = double.IsNaN(value)
                                ? 0
                                : Math.Sign(value);

            // Truncating returns only the integral part of the number (removes all fractional digits)
            double roundedValue = Truncate(Math.Abs(value));

            // The largest digit value can found by taking the log of the rounded value and
            // adding 1. Multiplying this by the sign value will make sure the result indicates 
            // a number that is greater than (positive) one or less than (negative) one.
            double digitPosition = 1.0 + Math.Log10(roundedValue);
            // For 123.4: truncate gives 123, log10 gives about 2.09, adding 1 gives about 3.09,
            // and the result is 3. For -123.4 the result is -3. When |value| is below 1, log10(0)
            // is negative infinity.
            double result = Truncate(sign * digitPosition);

            // Non-finite intermediate results, such as from zero or NaN input, are reported as
            // position 0.
            return result.IsSpecialValue() ? 0 : (int)result;
        }

        /// <summary>Calculates the position of the digit that has the greatest place value between the ones to the right of the decimal point.</summary>
        /// <param name="value">The double to find the largest fractional digit position for.</param>
        public static int GetLargestFractionalDigitPosition(double value)
        {
            double roundedValue = Math.Abs(value);
            
            // Subtracting the truncated value removes the integral part of the number
            double fractionalValue = roundedValue - Truncate(roundedValue);

            // Find the log of the value to get the position the right of the decimal point.  Since logs come out as
            // negative numbers, the largest number is actually the smallest digit value.  Take the absolute value
            // and round up to get the appropriate digit value.
            double digitPosition = Math.Log10(fractionalValue);

            // For 12.05 the fractional part is about 0.05, log10 is about -1.30, and this rounds
            // up to 2, which is the second place after the point. A whole number has fraction 0,
            // which gives an infinite log.
            double result = Math.Ceiling(Math.Abs(digitPosition));

            return result.IsSpecialValue() ? 0 : (int)result;
        }

        /// <summary>
        /// Truncates a double.  This should be called to same the results
        /// of truncating a double are the same at all call sites.
        /// </summary>
        /// <returns>Value that is the truncation of <paramref name="value"/></returns>
        /// <param name="value">Doble to truncate.</param>
        public static double Truncate(double value)
        {
            return Math.Truncate(value);
        }

        /// <summary>
        /// Calculates one double divided by another.
        /// </summary>
        /// <returns>Value that is the quotient of <paramref name="value"/> and <paramref name="operand"/></returns>
        /// <param name="value">Numerator.</param>
        /// <param name="operand">Denominator.</param>
        public static double Ratio(double value, double operand)
        {
            // A zero denominator gives 0 instead of infinity or NaN, so callers never see a
            // special value from this division.
            return operand != 0 ? value / operand : 0;
        }

        /// <summary>
        /// Get a function that creates the collection type from a <see cref="Buffer{T}"/>.
        /// This is determined if the buffer can be assigned to the collection type, if there is a no argument
        /// constructor, or if there is a constructor that takes in a single parameter that accepts the <see cref="Buffer{T}"/>.
        /// </summary>
        /// <returns>A function that creates the collection from a buffer.</returns>
        public static Func<Buffer<TData>, Object> GetCollectionComposer<TData, TCollection>()
        {
            Func<Buffer<TData>, Object> collectionCreator = null;

            // When the buffer already fits the target type, no copy is made and the readable view
            // is returned.
            if (typeof(Buffer<TData>).IsAssignableTo<TCollection>())
            {
                collectionCreator = b => b.GetReadable(); // The only thing to do is to pass the buffer directly.
            }
            else
            {
                // Constructors with more parameters are tried first, so a one-parameter
                // constructor that accepts the buffer wins over a parameterless one.
                var constructors = typeof(TCollection)
                    .GetConstructors()
                    .Select(c => new { Constructor = c, Parameters = c.GetParameters() })
                    .OrderByDescending(c => c.Parameters.Length);

                foreach (var candidate in constructors)
                {
                    // A parameterless constructor is only usable if the collection can be filled
                    // through IList<TData>. Otherwise this candidate is skipped.
                    if (candidate.Parameters.Length == 0 && typeof(TCollection).IsAssignableTo<IList<TData>>())
                    {
                        // Empty constructor should not exist for a collection that is not not assignable to IList<TData>.
                        collectionCreator = b =>
                        {
                            var collection = Activator.CreateInstance(typeof(TCollection)).AssertType<IList<TData>>();
                            collection.AddRange(b);
                            return collection;
                        };
                        break;
                    }
                    else if (candidate.Parameters.Length == 1 && candidate.Parameters[0].ParameterType.IsAssignableFrom(typeof(Buffer<TData>)))
                    {
                        // The buffer can be passed to a constructor whose single parameter accepts it.
                        collectionCreator = b => Activator.CreateInstance(typeof(TCollection), b);
                        break;
                    }
                }
            }

            // This throws when no suitable conversion or constructor was found. The check happens
            // once, when the composer is built, not each time it is invoked.
            DalneLix.GuardCondition(collectionCreator != null, "Could not construct an instance of type '{0}'.", typeof(TCollection));
            return collectionCreator;
        }
    }
}
