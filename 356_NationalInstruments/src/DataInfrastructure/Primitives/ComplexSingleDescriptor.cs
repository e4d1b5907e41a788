/*
 * Describes ComplexSingle to the data infrastructure by implementing its operation interfaces. It
 * splits buffers of complex values into two float buffers and joins them back, either as real and
 * imaginary parts or, when the trait asks for the polar coordinate system, as the two polar
 * components, with the first buffer tagged in radians. It also orders, formats and parses values,
 * supplies numeric constants and bounds, adds and subtracts through the ComplexSingle operators,
 * and converts to and from string, float and double. Definedness, constants and scalar conversions
 * go to one shared SingleDescriptor, and the struct holds no instance state.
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
    /// Data type descriptor for <see cref="ComplexSingle"/>.
    /// </summary>
    public struct ComplexSingleDescriptor :
        IOpMultiDimensional<ComplexSingle>,
        IOpComparison<ComplexSingle>,
        IOpFormat<ComplexSingle>,
        IOpNumeric<ComplexSingle>,
        IOpBounded<ComplexSingle>,
        IOpAddition<ComplexSingle, ComplexSingle>,
        IOpSubtraction<ComplexSingle, ComplexSingle>,
        IOpConversion<ComplexSingle, string>,
        IOpLosslessConversion<ComplexSingle, ComplexSingle>,
        IOpConversion<ComplexSingle, float>,
        IOpConversion<ComplexSingle, double>,
        IOpConversion<double, ComplexSingle>,
        IOpConversion<float, ComplexSingle>
    {
        /// <summary>
        /// Both dimensions are float in either coordinate system, so one shared list answers the
        /// type query and also serves as the validation template in ComposeValues.
        /// </summary>
        static readonly ReadOnlyCollection<Type> _dimensionDataTypes = new Type[]
        {
            typeof(float),
            typeof(float),
        }.ToReadOnlyCollection();

        /// <summary>
        /// Shared scalar descriptor used for per-component checks, constants and scalar
        /// conversions.
        /// </summary>
        static readonly SingleDescriptor _singleDescriptor = new SingleDescriptor();

        #region Object Apis
        /// <summary>
        /// Returns the display name of the data type as its string representation.
        /// </summary>
        /// <returns>Display name of the data type.</returns>
        public override string ToString()
        {
            return GetType().GetDisplayName();
        }
        #endregion Object Apis

        #region Default value
        /// <summary>
        /// Gets the default value of <see cref="ComplexSingle"/> data type.
        /// </summary>
        /// <returns>Default value of <see cref="ComplexSingle"/>.</returns>
        public ComplexSingle GetDefaultValue()
        {
            // The all-zero struct value, produced without running any constructor.
            return default(ComplexSingle);
        }
        #endregion Default value

        #region IOpMultiDimensional API
        /// <inheritdoc cref="IOpMultiDimensional{TData}.GetDimensionDataTypes(TData, Trait)" />
        public ReadOnlyCollection<Type> GetDimensionDataTypes(ComplexSingle value, Trait decomposeOption)
        {
            // Returns the same two float types whatever the value and trait, because the polar
            // choice changes only the buffer contents and units, not the element types.
            return _dimensionDataTypes;
        }

        /// <inheritdoc cref="IOpMultiDimensional{TData}.DecomposeValues(Buffer{TData}, Trait)" />
        public IList<IBuffer> DecomposeValues(Buffer<ComplexSingle> values, Trait decomposeOption)
        {
            // Rejects a null buffer before the values are copied to an array for the split.
            values.NotNull(nameof(values));
            float[] real, imaginary;
            var valueArray = values.ToArray();
            Unit unit;
            // The polar branch is taken only when the trait contains CoordinateSystemTrait.Polar.
            // Any other trait, including one with no coordinate entry, gives the rectangular
            // split.
            if (decomposeOption.Contains(CoordinateSystemTrait.Polar))
            {
                unit = ScientificUnit.Radian;
                // The outputs are assigned crosswise: the first output of DecomposeArrayPolar
                // lands in imaginary (the second buffer), and its second output lands in real (the
                // first buffer, which is the one tagged in radians). ComposeValues passes them
                // back in the same crosswise order.
                ComplexSingle.DecomposeArrayPolar(valueArray, out imaginary, out real);
            }
            else
            {
                unit = Unit.None;
                // Rectangular split, with the real part first and the imaginary part second, both
                // unitless.
                ComplexSingle.DecomposeArray(valueArray, out real, out imaginary);
            }
            // Only the first buffer carries the chosen unit, and the second buffer is always
            // unitless.
            var bufferReal = BufferPool.Default.GetBuffer(real, unit);
            var bufferImaginary = BufferPool.Default.GetBuffer(imaginary, Unit.None);
            return new IBuffer[] { bufferReal, bufferImaginary };
        }

        /// <inheritdoc cref="IOpMultiDimensional{TData}.ComposeValues(IList{Buffer}, Trait)" />
        public Buffer<ComplexSingle> ComposeValues(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            // Validate input
            dimensionValues.NotNull(nameof(dimensionValues)).NoNullElements().BufferTypesAndSizesMatch(_dimensionDataTypes);

            // Indexes 0 and 1 are read only after the validation above has matched the list to two
            // float buffers.
            var realBuffer = dimensionValues[0].AssertType<Buffer<float>>();
            var imaginaryBuffer = dimensionValues[1].AssertType<Buffer<float>>();

            // Polar composition swaps the argument order to undo the crosswise assignment in
            // DecomposeValues, so decomposing and then composing with the same trait restores the
            // components in order. Composing with a different coordinate trait than the one used
            // to decompose reads the same numbers in the other coordinate system.
            var result = composeOption.Contains(CoordinateSystemTrait.Polar) ?
                    ComplexSingle.ComposeArrayPolar(imaginaryBuffer.ToArray(), realBuffer.ToArray()) :
                    ComplexSingle.ComposeArray(realBuffer.ToArray(), imaginaryBuffer.ToArray());

            // The composed buffer is unitless whichever coordinate system was used.
            return BufferPool.Default.GetBuffer(result, Unit.None);
        }
        #endregion IOpMultiDimensional API

        #region IOpComparison API

        /// <inheritdoc cref="IOpComparison{TData}.Compare(TData, TData)" />
        public int Compare(ComplexSingle left, ComplexSingle right)
        {
            // Orders values lexicographically: the real parts decide, and the imaginary parts
            // break a tie. float.CompareTo treats NaN as equal to NaN and smaller than every other
            // value, so values with NaN parts still get a consistent order.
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
        public bool IsDefined(ComplexSingle value)
        {
            // A value is defined only if both float parts are defined by the scalar rules.
            return _singleDescriptor.IsDefined(value.Real) && _singleDescriptor.IsDefined(value.Imaginary);
        }

        /// <inheritdoc cref="IOpFormat{TData}.IsInfinite(TData)" />
        public bool IsInfinite(ComplexSingle value)
        {
            // A value is infinite when either part is infinite, for example (1, +∞).
            return _singleDescriptor.IsInfinite(value.Real) ||
                   _singleDescriptor.IsInfinite(value.Imaginary);
        }

        /// <inheritdoc cref="IOpFormat{TData}.RoundTripFormat" />
        public string RoundTripFormat
        {
            // Reuses the float round-trip format string.
            get { return _singleDescriptor.RoundTripFormat; }
        }

        /// <inheritdoc cref="IOpFormat{TData}.ToString(TData, string, IFormatProvider)" />
        public string ToString(ComplexSingle value, string format, IFormatProvider formatProvider)
        {
            return value.ToString(format, formatProvider);
        }

        /// <inheritdoc cref="IOpFormat{TData}.TryParse(string, string, IFormatProvider, out TData)" />
        public bool TryParse(string input, string format, IFormatProvider formatProvider, out ComplexSingle result)
        {
            // Only the input and the provider are passed on, so the format argument does not reach
            // ComplexSingle.TryParse.
            return ComplexSingle.TryParse(input, formatProvider, out result);
        }

        /// <inheritdoc cref="IOpFormat{TData}.Parse(string, string, IFormatProvider)" />
        public ComplexSingle Parse(string input, string format, IFormatProvider formatProvider)
        {
            // As in TryParse, the format argument is not passed on, and ComplexSingle.Parse
            // decides what happens on bad input.
            return ComplexSingle.Parse(input, formatProvider);
        }
        #endregion IOpFormat API

        #region IOpNumeric API
        /// <inheritdoc cref="IOpNumeric{TData}.Zero" />
        public ComplexSingle Zero
        {
            get { return ComplexSingle.Zero; }
        }

        /// <inheritdoc cref="IOpNumeric{TData}.One" />
        public ComplexSingle One
        {
            // One is 1 + 0i, built from the scalar constants.
            get { return new ComplexSingle(_singleDescriptor.One, _singleDescriptor.Zero); }
        }

        /// <inheritdoc cref="IOpNumeric{TData}.SmallestPositiveValue" />
        public ComplexSingle SmallestPositiveValue
        {
            // The smallest positive value lies on the real axis, with a zero imaginary part.
            get { return new ComplexSingle(_singleDescriptor.SmallestPositiveValue, _singleDescriptor.Zero); }
        }
        #endregion IOpNumeric API

        #region IOpBounded API
        /// <inheritdoc cref="IOpBounded{TData}.MaxValue" />
        [SuppressMessage("Microsoft.Maintainability", "CA1508:AvoidDeadConditionalCode", Justification = "Folds on different build constants.")]
        public ComplexSingle MaxValue
        {
            // Both parts take Single.MaxValue, the largest finite float, not positive infinity.
            get { return new ComplexSingle(Single.MaxValue, Single.MaxValue); }
        }

        /// <inheritdoc cref="IOpBounded{TData}.MinValue" />
        [SuppressMessage("Microsoft.Maintainability", "CA1508:AvoidDeadConditionalCode", Justification = "Folds on different build constants.")]
        public ComplexSingle MinValue
        {
            // Single.MinValue is the most negative finite float, not the smallest positive one,
            // and the result has that value in both parts.
            get { return new ComplexSingle(Single.MinValue, Single.MinValue); }
        }
        #endregion IOpBounded API

        #region IOpAddition API
        /// <summary>
        /// Adds a value to a <see cref="ComplexSingle"/>.
        /// </summary>
        /// <param name="value">Data value.</param>
        /// <param name="offset">Additive constant.</param>
        /// <returns>The sum of <paramref name="value"/> and <paramref name="offset"/>.</returns>
        public ComplexSingle Add(ComplexSingle value, ComplexSingle offset)
        {
            // Uses the ComplexSingle addition operator, whereas ComplexInt16Descriptor adds part
            // by part through its scalar descriptor.
            return value + offset;
        }

        #endregion IOpAddition API

        #region IOpSubtraction API
        /// <summary>
        /// Subtracts a value from a <see cref="ComplexSingle"/>.
        /// </summary>
        /// <param name="value">Data value.</param>
        /// <param name="offset">Subractive constant.</param>
        /// <returns>The substraction of <paramref name="value"/> and <paramref name="offset"/>.</returns>
        public ComplexSingle Subtract(ComplexSingle value, ComplexSingle offset)
        {
            // Delegates to the ComplexSingle subtraction operator.
            return value - offset;
        }

        /// <summary>
        /// Obtain the difference between two <see cref="ComplexSingle"/> values.
        /// </summary>
        /// <param name="left">Minuend.</param>
        /// <param name="right">Subtrahend.</param>
        /// <returns>The difference between <paramref name="left"/> and <paramref name="right"/></returns>
        public ComplexSingle Difference(ComplexSingle left, ComplexSingle right)
        {
            // Difference uses the same operator as Subtract here, so both give identical results:
            // (3, 4) and (1, -2) give (2, 6).
            return left - right;
        }

        #endregion IOpSubtraction API

        #region IOpConversion API
        /// <inheritdoc cref="IOpConversion{TValue,TConvert}.TryConvert(TValue, out TConvert)" />
        public ConversionResult TryConvert(ComplexSingle value, [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Design pattern is based on CLR Try pattern.")] out string result)
        {
            // Formats with a null format and provider, and always reports Lossless.
            result = ToString(value, null, null);
            return ConversionResult.Lossless;
        }

        /// <inheritdoc cref="IOpConversion{TValue,TConvert}.TryConvert(TValue, out TConvert)" />
        public ConversionResult TryConvert(string value, [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Design pattern is based on CLR Try pattern.")] out ComplexSingle result)
        {
            // A failed parse maps to LossOfIdentity, and a successful one to Lossless.
            var converted = TryParse(value, null, null, out result);
            if (!converted)
            {
                return ConversionResult.LossOfIdentity;
            }

            return ConversionResult.Lossless;
        }

        /// <inheritdoc cref="IOpConversion{TValue,TConvert}.Convert(TValue)" />
        public ComplexSingle Convert(ComplexSingle value)
        {
            // Identity conversion that returns the value unchanged.
            return value;
        }

        /// <inheritdoc cref="IOpLosslessConversion{TValue,TConvert}.TryConvert(TValue, out TConvert)" />
        public ConversionResult TryConvert(ComplexSingle value, [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Design pattern is based on CLR Try pattern.")] out ComplexSingle result)
        {
            // Identity conversion that is always Lossless.
            result = value;
            return ConversionResult.Lossless;
        }

        /// <inheritdoc cref="IOpConversion{TValue,TConvert}.TryConvert(TValue, out TConvert)" />
        public ConversionResult TryConvert(ComplexSingle value, [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Design pattern is based on CLR Try pattern.")] out double result)
        {
            // The real part goes through the scalar float-to-double conversion, and a nonzero
            // imaginary part forces LossOfIdentity. An imaginary NaN counts as nonzero because
            // NaN.Equals(0f) is false, while -0f counts as zero because -0f.Equals(0f) is true.
            var converted = _singleDescriptor.TryConvert(value.Real, out result);
            return !value.Imaginary.Equals(_singleDescriptor.Zero)
                    ? ConversionResult.LossOfIdentity
                    : converted;
        }

        /// <inheritdoc cref="IOpConversion{TValue,TConvert}.TryConvert(TValue, out TConvert)" />
        public ConversionResult TryConvert(double value, [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Design pattern is based on CLR Try pattern.")] out ComplexSingle result)
        {
            // The scalar descriptor judges the narrowing from double to float, and its result is
            // returned. The imaginary part is set to zero.
            var converted = _singleDescriptor.TryConvert(value, out float resultSingle);
            result = new ComplexSingle(resultSingle, _singleDescriptor.Zero);
            return converted;
        }

        /// <inheritdoc cref="IOpConversion{TValue,TConvert}.TryConvert(TValue, out TConvert)" />
        public ConversionResult TryConvert(ComplexSingle value, [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Design pattern is based on CLR Try pattern.")] out float result)
        {
            // Drops the imaginary part and reports LossOfIdentity unless that part equals zero.
            result = value.Real;
            return !value.Imaginary.Equals(_singleDescriptor.Zero)
                    ? ConversionResult.LossOfIdentity
                    : ConversionResult.Lossless;
        }

        /// <inheritdoc cref="IOpConversion{TValue,TConvert}.TryConvert(TValue, out TConvert)" />
        public ConversionResult TryConvert(float value, [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Design pattern is based on CLR Try pattern.")] out ComplexSingle result)
        {
            // Every float maps exactly onto the real axis, so this conversion is always Lossless.
            result = new ComplexSingle(value, _singleDescriptor.Zero);
            return ConversionResult.Lossless;
        }
        #endregion IOpConversion API
    }
}
