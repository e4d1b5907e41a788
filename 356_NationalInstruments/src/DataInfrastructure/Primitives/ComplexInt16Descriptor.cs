/*
 * Describes the ComplexInt16 type to the data infrastructure by implementing its operation
 * interfaces. It splits buffers of complex values into separate real and imaginary short buffers
 * and joins them back. It also orders, formats and parses values, supplies numeric constants and
 * bounds, adds and subtracts part by part, and converts to and from string, short and double. Most
 * per-component work goes to one shared Int16Descriptor, so each of the two parts follows the
 * rules for a single short (definedness, arithmetic, scalar conversion). The struct has no
 * instance state, and all its fields are static and read-only.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>
    /// Data type descriptor for <see cref="ComplexInt16"/>.
    /// </summary>
    public struct ComplexInt16Descriptor :
        IOpMultiDimensional<ComplexInt16>,
        IOpComparison<ComplexInt16>,
        IOpFormat<ComplexInt16>,
        IOpNumeric<ComplexInt16>,
        IOpBounded<ComplexInt16>,
        IOpAddition<ComplexInt16, ComplexInt16>,
        IOpSubtraction<ComplexInt16, ComplexInt16>,
        IOpConversion<ComplexInt16, string>,
        IOpLosslessConversion<ComplexInt16, ComplexInt16>,
        IOpConversion<ComplexInt16, short>,
        IOpConversion<ComplexInt16, double>,
        IOpConversion<double, ComplexInt16>,
        IOpConversion<short, ComplexInt16>
    {
        /// <summary>
        /// Lists the per-dimension element types in the order DecomposeValues produces its buffers
        /// and ComposeValues expects them: index 0 holds the real part and index 1 the imaginary
        /// part. GetDimensionDataTypes returns this one shared read-only instance, and
        /// ComposeValues uses it as the template for validating its input.
        /// </summary>
        static readonly ReadOnlyCollection<Type> _dimensionDataTypes = new Type[]
        {
            typeof(short),
            typeof(short),
        }.ToReadOnlyCollection();

        /// <summary>
        /// Shared scalar descriptor that the component-wise members delegate to, so each complex
        /// result follows the same rules as the matching short operation.
        /// </summary>
        static readonly Int16Descriptor _int16Descriptor = new Int16Descriptor();

        #region Object apis
        /// <summary>
        /// Returns the display name of the data type as its string representation.
        /// </summary>
        /// <returns>Display name of the data type.</returns>
        public override string ToString()
        {
            // Uses the runtime type's display name rather than any field, so every instance prints
            // the same text.
            return GetType().GetDisplayName();
        }
        #endregion Object apis

        #region Default value
        /// <summary>
        /// Gets the default value of <see cref="ComplexInt16"/> data type.
        /// </summary>
        /// <returns>Default value of <see cref="ComplexInt16"/>.</returns>
        public ComplexInt16 GetDefaultValue()
        {
            // The all-zero struct value, produced without running any constructor.
            return default(ComplexInt16);
        }
        #endregion Default value

        #region IOpMultiDimensional API
        /// <inheritdoc cref="IOpMultiDimensional{TData}.GetDimensionDataTypes(TData, Trait)" />
        public ReadOnlyCollection<Type> GetDimensionDataTypes(ComplexInt16 value, Trait decomposeOption)
        {
            // Ignores both arguments, because every ComplexInt16 splits into the same two short
            // dimensions.
            return _dimensionDataTypes;
        }

        /// <inheritdoc cref="IOpMultiDimensional{TData}.DecomposeValues(Buffer{TData}, Trait)" />
        public IList<IBuffer> DecomposeValues(Buffer<ComplexInt16> values, Trait decomposeOption)
        {
            // Rejects a null buffer before anything is copied.
            values.NotNull(nameof(values));
            short[] real, imaginary;
            // Works on an array copy of the buffer's values, which DecomposeArray then splits into
            // two new short arrays.
            var valueArray = values.ToArray();
            ComplexInt16.DecomposeArray(valueArray, out real, out imaginary);
            // Both parts come from the shared buffer pool with no unit. The returned order, real
            // then imaginary, matches _dimensionDataTypes, and ComposeValues relies on that order.
            var bufferReal = BufferPool.Default.GetBuffer(real, Unit.None);
            var bufferImaginary = BufferPool.Default.GetBuffer(imaginary, Unit.None);
            return new IBuffer[] { bufferReal, bufferImaginary };
        }

        /// <inheritdoc cref="IOpMultiDimensional{TData}.ComposeValues(IList{Buffer}, Trait)" />
        public Buffer<ComplexInt16> ComposeValues(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            // Validate input
            dimensionValues.NotNull(nameof(dimensionValues)).NoNullElements().BufferTypesAndSizesMatch(_dimensionDataTypes);

            // Indexes 0 and 1 are read only after the validation above has checked the list
            // against _dimensionDataTypes. AssertType then yields the typed short buffers.
            var realBuffer = dimensionValues[0].AssertType<Buffer<short>>();
            var imaginaryBuffer = dimensionValues[1].AssertType<Buffer<short>>();

            // Rebuilds one complex value per position by pairing the real array with the imaginary
            // array, which inverts DecomposeValues.
            var result = ComplexInt16.ComposeArray(realBuffer.ToArray(), imaginaryBuffer.ToArray());

            // The result buffer comes from the shared pool with no unit, as in DecomposeValues.
            return BufferPool.Default.GetBuffer(result, Unit.None);
        }
        #endregion IOpMultiDimensional API

        #region IOpComparison API

        /// <inheritdoc cref="IOpComparison{TData}.Compare(TData, TData)" />
        public int Compare(ComplexInt16 left, ComplexInt16 right)
        {
            // Orders values lexicographically: the real parts decide, and the imaginary parts are
            // compared only when the real parts are equal. For example, (1, 9) sorts before (2, 0)
            // because 1 < 2, while (2, -1) sorts before (2, 0) on the imaginary part.
            var result = left.Real.CompareTo(right.Real);
            if (result == 0)
            {
                result = left.Imaginary.CompareTo(right.Imaginary);
            }

            return result;
        }

        #endregion IOpComparison API

        #region IOpFormat API

        /// <inheritdoc cref="IOpFormat{TData}.IsDefined(TData)" />
        public bool IsDefined(ComplexInt16 value)
        {
            // A value counts as defined only when both components are defined by the short rules.
            return _int16Descriptor.IsDefined(value.Real) && _int16Descriptor.IsDefined(value.Imaginary);
        }

        /// <inheritdoc cref="IOpFormat{TData}.IsInfinite(TData)" />
        public bool IsInfinite(ComplexInt16 value)
        {
            // Reports infinite if either component is infinite by the short rules, whereas
            // IsDefined needs both components to pass.
            return _int16Descriptor.IsInfinite(value.Real) ||
                   _int16Descriptor.IsInfinite(value.Imaginary);
        }

        /// <inheritdoc cref="IOpFormat{TData}.RoundTripFormat" />
        public string RoundTripFormat
        {
            // Reuses the scalar short round-trip format string for the complex type.
            get { return _int16Descriptor.RoundTripFormat; }
        }

        /// <inheritdoc cref="IOpFormat{TData}.ToString(TData, string, IFormatProvider)" />
        public string ToString(ComplexInt16 value, string format, IFormatProvider formatProvider)
        {
            // ComplexInt16 does the formatting itself, using the given format and provider.
            return value.ToString(format, formatProvider);
        }

        /// <inheritdoc cref="IOpFormat{TData}.TryParse(string, string, IFormatProvider, out TData)" />
        public bool TryParse(string input, string format, IFormatProvider formatProvider, out ComplexInt16 result)
        {
            // Only the input and the provider are passed on, so the format argument does not reach
            // ComplexInt16.TryParse.
            return ComplexInt16.TryParse(input, formatProvider, out result);
        }

        /// <inheritdoc cref="IOpFormat{TData}.Parse(string, string, IFormatProvider)" />
        public ComplexInt16 Parse(string input, string format, IFormatProvider formatProvider)
        {
            // As in TryParse, the format argument is not passed on, and ComplexInt16.Parse decides
            // what happens on bad input.
            return ComplexInt16.Parse(input, formatProvider);
        }
        #endregion IOpFormat API

        #region IOpNumeric API
        /// <inheritdoc cref="IOpNumeric{TData}.Zero" />
        public ComplexInt16 Zero
        {
            get { return ComplexInt16.Zero; }
        }

        /// <inheritdoc cref="IOpNumeric{TData}.One" />
        public ComplexInt16 One
        {
            // One is the real unit (1 + 0i), built from the scalar One and Zero.
            get { return new ComplexInt16(_int16Descriptor.One, _int16Descriptor.Zero); }
        }

        /// <inheritdoc cref="IOpNumeric{TData}.SmallestPositiveValue" />
        public ComplexInt16 SmallestPositiveValue
        {
            // The smallest positive value lies on the real axis: the scalar smallest positive
            // short as the real part and zero as the imaginary part.
            get { return new ComplexInt16(_int16Descriptor.SmallestPositiveValue, _int16Descriptor.Zero); }
        }
        #endregion IOpNumeric API

        #region IOpBounded API
        /// <inheritdoc cref="IOpBounded{TData}.MaxValue" />
        [SuppressMessage("Microsoft.Maintainability", "CA1508:AvoidDeadConditionalCode", Justification = "Folds on different build constants.")]
        public ComplexInt16 MaxValue
        {
            // Both components take Int16.MaxValue, giving (32767, 32767), which Compare ranks at
            // or above every other value.
            get { return new ComplexInt16(Int16.MaxValue, Int16.MaxValue); }
        }

        /// <inheritdoc cref="IOpBounded{TData}.MinValue" />
        [SuppressMessage("Microsoft.Maintainability", "CA1508:AvoidDeadConditionalCode", Justification = "Folds on different build constants.")]
        public ComplexInt16 MinValue
        {
            // Both components take Int16.MinValue, giving (-32768, -32768), which Compare ranks at
            // or below every other value.
            get { return new ComplexInt16(Int16.MinValue, Int16.MinValue); }
        }
        #endregion IOpBounded API

        #region IOpAddition API
        /// <summary>
        /// Adds a value to a <see cref="ComplexInt16"/>.
        /// </summary>
        /// <param name="value">Data value.</param>
        /// <param name="offset">Additive constant.</param>
        /// <returns>The sum of <paramref name="value"/> and <paramref name="offset"/>.</returns>
        public ComplexInt16 Add(ComplexInt16 value, ComplexInt16 offset)
        {
            // Adds real to real and imaginary to imaginary through the scalar descriptor, so
            // whatever the scalar Add does at the limits of the short range happens in each part
            // on its own. For example, (3, 4) + (1, -2) gives (4, 2).
            return new ComplexInt16(
                _int16Descriptor.Add(value.Real, offset.Real),
                _int16Descriptor.Add(value.Imaginary, offset.Imaginary));
        }

        #endregion IOpAddition API

        #region IOpSubtraction API
        /// <summary>
        /// Subtracts a value from a <see cref="ComplexInt16"/>.
        /// </summary>
        /// <param name="value">Data value.</param>
        /// <param name="offset">Subractive constant.</param>
        /// <returns>The substraction of <paramref name="value"/> and <paramref name="offset"/>.</returns>
        public ComplexInt16 Subtract(ComplexInt16 value, ComplexInt16 offset)
        {
            // Subtracts part by part through the scalar descriptor, so (3, 4) - (1, -2) gives (2,
            // 6).
            return new ComplexInt16(
                _int16Descriptor.Subtract(value.Real, offset.Real),
                _int16Descriptor.Subtract(value.Imaginary, offset.Imaginary));
        }

        /// <summary>
        /// Obtain the difference between two <see cref="ComplexInt16"/> values.
        /// </summary>
        /// <param name="left">Minuend.</param>
        /// <param name="right">Subtrahend.</param>
        /// <returns>The difference between <paramref name="left"/> and <paramref name="right"/></returns>
        public ComplexInt16 Difference(ComplexInt16 left, ComplexInt16 right)
        {
            // Uses the scalar Difference on each part rather than Subtract, so each component
            // follows whatever Difference defines for two shorts.
            return new ComplexInt16(
                _int16Descriptor.Difference(left.Real, right.Real),
                _int16Descriptor.Difference(left.Imaginary, right.Imaginary));
        }

        #endregion IOpSubtraction API

        #region IOpConversion API
        /// <inheritdoc cref="IOpConversion{TValue,TConvert}.TryConvert(TValue, out TConvert)" />
        public ConversionResult TryConvert(ComplexInt16 value, [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Design pattern is based on CLR Try pattern.")] out string result)
        {
            // Formats with a null format and provider, and always reports Lossless.
            result = ToString(value, null, null);
            return ConversionResult.Lossless;
        }

        /// <inheritdoc cref="IOpConversion{TValue,TConvert}.TryConvert(TValue, out TConvert)" />
        public ConversionResult TryConvert(string value, [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Design pattern is based on CLR Try pattern.")] out ComplexInt16 result)
        {
            // Parses with a null format and provider. A failed parse is reported as
            // LossOfIdentity, and result is left as TryParse set it.
            var converted = TryParse(value, null, null, out result);
            if (!converted)
            {
                return ConversionResult.LossOfIdentity;
            }

            return ConversionResult.Lossless;
        }

        /// <inheritdoc cref="IOpConversion{TValue,TConvert}.Convert(TValue)" />
        public ComplexInt16 Convert(ComplexInt16 value)
        {
            // Identity conversion that returns the value unchanged.
            return value;
        }

        /// <inheritdoc cref="IOpLosslessConversion{TValue,TConvert}.TryConvert(TValue, out TConvert)" />
        public ConversionResult TryConvert(ComplexInt16 value, [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Design pattern is based on CLR Try pattern.")] out ComplexInt16 result)
        {
            // Identity conversion that is always Lossless.
            result = value;
            return ConversionResult.Lossless;
        }

        /// <inheritdoc cref="IOpConversion{TValue,TConvert}.TryConvert(TValue, out TConvert)" />
        public ConversionResult TryConvert(ComplexInt16 value, [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Design pattern is based on CLR Try pattern.")] out double result)
        {
            // Converts only the real part through the scalar descriptor. A nonzero imaginary part
            // replaces the scalar's result with LossOfIdentity, though result still holds the real
            // part. For example, (5, 0) gives 5.0 with the scalar's result, while (5, 2) gives 5.0
            // with LossOfIdentity.
            var converted = _int16Descriptor.TryConvert(value.Real, out result);
            return !value.Imaginary.Equals(_int16Descriptor.Zero)
                    ? ConversionResult.LossOfIdentity
                    : converted;
        }

        /// <inheritdoc cref="IOpConversion{TValue,TConvert}.TryConvert(TValue, out TConvert)" />
        public ConversionResult TryConvert(double value, [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Design pattern is based on CLR Try pattern.")] out ComplexInt16 result)
        {
            // The scalar descriptor converts the double to a short and reports how faithful that
            // was. The imaginary part is always zero, so the scalar's result is returned as it is.
            var converted = _int16Descriptor.TryConvert(value, out short resultInt16);
            result = new ComplexInt16(resultInt16, _int16Descriptor.Zero);
            return converted;
        }

        /// <inheritdoc cref="IOpConversion{TValue,TConvert}.TryConvert(TValue, out TConvert)" />
        public ConversionResult TryConvert(ComplexInt16 value, [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Design pattern is based on CLR Try pattern.")] out short result)
        {
            // Keeps only the real part. For example, (7, 0) gives 7 with Lossless, while (7, 1)
            // gives 7 with LossOfIdentity because the imaginary part is dropped.
            result = value.Real;
            return !value.Imaginary.Equals(_int16Descriptor.Zero)
                    ? ConversionResult.LossOfIdentity
                    : ConversionResult.Lossless;
        }

        /// <inheritdoc cref="IOpConversion{TValue,TConvert}.TryConvert(TValue, out TConvert)" />
        public ConversionResult TryConvert(short value, [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Design pattern is based on CLR Try pattern.")] out ComplexInt16 result)
        {
            // Every short maps exactly onto the real axis with a zero imaginary part, so this
            // conversion is always Lossless.
            result = new ComplexInt16(value, _int16Descriptor.Zero);
            return ConversionResult.Lossless;
        }
        #endregion IOpConversion API
    }
}
