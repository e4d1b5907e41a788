/*
 * Converts a value to a requested type, handling one-dimensional arrays element by element and
 * building complex results part by part. Convert first returns values that need no conversion,
 * then picks an element converter from a map keyed by the source and result types, which
 * CreateConverter fills. CanConvert answers by running Convert and catching the usual conversion
 * exceptions.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments
{
    /// <summary>
    /// Converts values, and arrays element by element, between the numeric, complex and other
    /// convertible types.
    /// </summary>
    public static class DataConverter
    {
        /// <summary>
        /// Keyed by (source type, result type); CreateConverter supplies the function for each
        /// pair.
        /// </summary>
        private static readonly LazyMap<KeyValuePair<Type, Type>, Func<object, object>> ElementConverters =
            new LazyMap<KeyValuePair<Type, Type>, Func<object, object>>(pair => CreateConverter(pair.Key, pair.Value));

        public static TResult Convert<TResult>(object value)
        {
            return (TResult)Convert(value, typeof(TResult));
        }

        /// <summary>
        /// Converts <paramref name="value"/> to <paramref name="resultType"/>. A value of that type
        /// is returned as it is; an array is converted into a new array of the result's element type.
        /// </summary>
        public static object Convert(object value, Type resultType)
        {
            resultType.GuardParam(nameof(resultType)).NotNull();
            // Null and values already of the result type skip the converter map entirely.
            if (value == null || resultType.IsInstanceOfType(value))
            {
                return ConversionUtility.ConvertToType(value, resultType);
            }
            var sourceArray = value as Array;
            // Only rank-1 arrays to rank-1 array types take this path; other arrays fall through
            // to the last line, keyed by the array types themselves.
            if (sourceArray != null && resultType.IsArray && sourceArray.Rank == 1 && resultType.GetArrayRank() == 1)
            {
                Type elementType = resultType.GetElementType();
                // The converter is chosen from the source array's declared element type, not each
                // element's runtime type; for example, double[] {1.5, 2} to ComplexSingle[] gives
                // {1.5+0i, 2+0i}.
                Func<object, object> convert = ElementConverters[new KeyValuePair<Type, Type>(value.GetType().GetElementType(), elementType)];
                Array result = Array.CreateInstance(elementType, sourceArray.Length);
                for (int index = 0; index < sourceArray.Length; index++)
                {
                    result.SetValue(convert(sourceArray.GetValue(index)), index);
                }
                return result;
            }
            return ElementConverters[new KeyValuePair<Type, Type>(value.GetType(), resultType)](value);
        }

        /// <summary>
        /// Determines whether <paramref name="value"/> converts to <paramref name="resultType"/>, by converting it.
        /// </summary>
        /// <summary>Whether the value converts to TResult.</summary>
        public static bool CanConvert<TResult>(object value) => CanConvert(value, typeof(TResult));

        public static bool CanConvert(object value, Type resultType)
        {
            // This check sits outside the try, so a null resultType throws instead of returning
            // false.
            resultType.GuardParam(nameof(resultType)).NotNull();
            try
            {
                // Runs the full conversion and discards it, so checking a large array costs as
                // much as converting it.
                Convert(value, resultType);
                return true;
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException
                || ex is NotSupportedException || ex is ArgumentException)
            {
                // Only these exception types mean "cannot convert"; any other exception propagates
                // to the caller.
                return false;
            }
        }

        /// <summary>
        /// Complex values convert part by part (a real number has a zero imaginary part); any other
        /// value goes through the type's converters and <see cref="IConvertible"/>.
        /// </summary>
        private static Func<object, object> CreateConverter(Type sourceType, Type resultType)
        {
            Func<double, double, object> createComplex = GetComplexFactory(resultType);
            // The complex path applies only to the three complex result types, when the source is
            // complex or IConvertible; for example, the string "1.5" to ComplexDouble gives
            // 1.5+0i, while "abc" throws FormatException.
            if (createComplex != null && (IsComplex(sourceType) || typeof(IConvertible).IsAssignableFrom(sourceType)))
            {
                return value =>
                {
                    double real, imaginary;
                    GetParts(value, out real, out imaginary);
                    return createComplex(real, imaginary);
                };
            }
            // All other pairs, including complex to real, go through ConversionUtility.
            return value => ConversionUtility.ConvertToType(value, resultType);
        }

        private static bool IsComplex(Type type)
        {
            return type == typeof(ComplexDouble) || type == typeof(ComplexSingle) || type == typeof(ComplexInt16);
        }

        private static Func<double, double, object> GetComplexFactory(Type type)
        {
            if (type == typeof(ComplexDouble))
            {
                return (real, imaginary) => new ComplexDouble(real, imaginary);
            }
            if (type == typeof(ComplexSingle))
            {
                return (real, imaginary) => new ComplexSingle((float)real, (float)imaginary);
            }
            if (type == typeof(ComplexInt16))
            {
                // Convert.ToInt16 rounds half to even and throws OverflowException outside the
                // Int16 range; for example, 2.5 becomes 2, 3.5 becomes 4, and 40000 throws.
                return (real, imaginary) => new ComplexInt16(System.Convert.ToInt16(real), System.Convert.ToInt16(imaginary));
            }
            return null;
        }

        private static void GetParts(object value, out double real, out double imaginary)
        {
            if (value is ComplexDouble)
            {
                var complex = (ComplexDouble)value;
                real = complex.Real;
                imaginary = complex.Imaginary;
            }
            else if (value is ComplexSingle)
            {
                var complex = (ComplexSingle)value;
                real = complex.Real;
                imaginary = complex.Imaginary;
            }
            else if (value is ComplexInt16)
            {
                var complex = (ComplexInt16)value;
                real = complex.Real;
                imaginary = complex.Imaginary;
            }
            else
            {
                // Non-complex values are read with the invariant culture and get a zero imaginary
                // part.
                real = System.Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
                imaginary = 0;
            }
        }
    }
}
