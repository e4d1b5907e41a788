using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.DataValues;

namespace NationalInstruments.Restricted.Core.DataValues
{
    /// <summary>
    /// Describes the operations available on complex number data types.
    /// </summary>
    /// <typeparam name="TComplex">The complex number type.</typeparam>
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1313:ParameterNamesMustBeginWithLowerCaseLetter", Justification = "De-facto standard for complex composition")]
    public struct ComplexNumberDescriptor<TComplex> : IDataTypeDescriptor<TComplex>,
        IOpMultiDimensional<TComplex>,
        IOpComparison<TComplex>,
        IOpFormat<TComplex>,
        IOpConversion<string, TComplex>,
        IOpNumeric<TComplex>,
        IOpAddition<TComplex, TComplex>,
        IOpSubtraction<TComplex, TComplex>,
        IOpConversion<double, TComplex>,
        IOpInfinity<TComplex>,
        IOpSigned<TComplex>,
        IOpScalarMultiplication<TComplex>
        where TComplex : ComplexNumber
    {
        /// <summary>
        /// For a polar compose, the first array passed is the magnitude dimension and the second is
        /// the angle dimension.
        /// </summary>
        private delegate TComplexType[] Compose<TComplexType, TData>(TData[] data0, TData[] data1);
        private delegate void Decompose<TComplexType, TData>(TComplexType[] complexData, out TData[] data0, out TData[] data1);

        /// <summary>
        /// Every complex value splits into two Number dimensions, whatever trait is used.
        /// </summary>
        private static readonly ReadOnlyCollection<Type> _dimensionData = new ReadOnlyCollection<Type>(new [] { typeof(Number), typeof(Number) });

        /// <summary>
        /// Combines two dimensional buffers into one <see cref="Buffer{TData}"/>.
        /// </summary>
        /// <param name="dimensionValues">The collection of buffers for each dimension.</param>
        /// <param name="composeOption">The options for composing the values.</param>
        /// <returns><see cref="Buffer{TData}"/> composed from <paramref name="dimensionValues"/>.</returns>
        public Buffer<TComplex> ComposeValues(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            // Checks that the list is not null and has no null entries. Only entries 0 and 1 are
            // read after this.
            DalneLix.NoNullElements(DalneLix.NotNull(DalneLix.GuardParam(dimensionValues, "dimensionValues")));

            Compose<ComplexNumber, Number> polarCompose = ComplexNumber.ComposeArrayPolar;
            Compose<ComplexNumber, Number> rectangularCompose = ComplexNumber.ComposeArray;
            var buffer0 = dimensionValues[0] as Buffer<Number>;
            var buffer1 = dimensionValues[1] as Buffer<Number>;
            DalneLix.NotNull(DalneLix.GuardValue(buffer0, "buffer0"));
            DalneLix.NotNull(DalneLix.GuardValue(buffer1, "buffer1"));

            // In polar mode dimension 1 is passed first and dimension 0 second; otherwise
            // dimension 0 is real and dimension 1 is imaginary.
            var composedValues = composeOption.Contains(CoordinateSystemTrait.Polar) && polarCompose != null
                ? polarCompose(buffer1.ToArray(), buffer0.ToArray())
                : rectangularCompose(buffer0.ToArray(), buffer1.ToArray());

            // Each element is cast to TComplex, which throws InvalidCastException when TComplex is
            // a derived type and the composer returned plain ComplexNumber objects.
            var arrayOfTComplex = Array.ConvertAll(composedValues, item => (TComplex)item);
            return BufferPool.Default.GetBuffer(arrayOfTComplex, Unit.None);
        }

        /// <summary>
        /// Decompose to <see cref="IList{IBuffer}"/>.
        /// </summary>
        /// <param name="values">The value to decompose.</param>
        /// <param name="decomposeOption">The option for decomposing the value.</param>
        /// <returns>An <see cref="IList{IBuffer}"/>.</returns>
        public IList<IBuffer> DecomposeValues(Buffer<TComplex> values, Trait decomposeOption)
        {
            DalneLix.NotNull(DalneLix.GuardParam(values, "values"));
            
            Number[] buffer0;
            Number[] buffer1;
            var value = values.ToArray();
            Decompose<ComplexNumber, Number> polarDecompose = ComplexNumber.DecomposeArrayPolar;
            Decompose<ComplexNumber, Number> rectangularDecompose = ComplexNumber.DecomposeArray;

            if (polarDecompose != null && decomposeOption.Contains(CoordinateSystemTrait.Polar))
            {
                // The polar outputs are written in the same swapped order as the inputs to
                // ComposeValues, so decompose and compose round-trip.
                polarDecompose(value, out buffer1, out buffer0);
            }
            else
            {
                rectangularDecompose(value, out buffer0, out buffer1);
            }

            var dim0 = BufferPool.Default.GetBuffer(buffer0, Unit.None);
            var dim1 = BufferPool.Default.GetBuffer(buffer1, Unit.None);
            // The order is dimension 0, then dimension 1, which is the order ComposeValues reads.
            return new IBuffer[] { dim0, dim1 };
        }

        /// <summary>
        /// Default value for this data type.
        /// </summary>
        /// <returns><see cref="Zero"/> value.</returns>
        public TComplex GetDefaultValue()
        {
            return Zero;
        }

        /// <summary>
        /// The dimension data types for the specified value.
        /// </summary>
        /// <param name="value">The value whose dimension data types are required.</param>
        /// <param name="decomposeOption">The option for decomposing the value.</param>
        /// <returns>A <see cref="ReadOnlyCollection{Type}"/>.</returns>
        public ReadOnlyCollection<Type> GetDimensionDataTypes(TComplex value, Trait decomposeOption)
        {
            // The value and the trait are ignored because both dimensions are always Number.
            return _dimensionData;
        }

        #region IOpComparison<TComplex>

        /// <summary>
        /// Compares two <see cref="ComplexNumber"/>.
        /// </summary>
        /// <param name="left">left hand side complex number.</param>
        /// <param name="right">right hand side complex number.</param>
        /// <returns>1 if <paramref name="left"/> is greater than <paramref name="right"/>, 0 if <paramref name="left"/>
        /// and <paramref name="right"/> are the same, -1 if <paramref name="left"/> is less than <paramref name="right"/>.</returns>
        public int Compare(TComplex left, TComplex right)
        {
            // A null value sorts before any non-null value, and two nulls are equal.
            if (left == null && right == null)
            {
                return 0;
            }

            if (left == null)
            {
                return -1;
            }

            if (right == null)
            {
                return 1;
            }

            // Ordering is lexicographic: real parts first, with imaginary parts only breaking
            // ties. For example, 1+5i sorts before 2+0i.
            int result = left.Real.CompareTo(right.Real);
            if (result == 0)
            {
                result = left.Imaginary.CompareTo(right.Imaginary);
            }

            return result;
        }

        /// <summary>
        /// Returns true if the real part and the imaginary part are both defined.
        /// </summary>
        /// <param name="value">A complex number.</param>
        /// <returns>True if both real part and imaginary part are defined, false otherwise.</returns>
        public bool IsDefined(TComplex value)
        {
            // A null value is reported as not defined, as is a NaN in either part.
            return value != null &&
                !(value.Real.IsNaN || value.Imaginary.IsNaN);
        }

        /// <summary>
        /// Returns true if the real part or imaginary part is
        /// <see cref="NationalInstruments.DataValues.Number.PositiveInfinity"/> or
        /// <see cref="NationalInstruments.DataValues.Number.NegativeInfinity"/>.
        /// </summary>
        /// <param name="value">A complex number.</param>
        /// <returns>True if either real part or imaginary part is +/- Infinity, false otherwise.</returns>
        public bool IsInfinite(TComplex value)
        {
            // A null value is never infinite, and one infinite part is enough to return true.
            return value != null &&
                (value.Real.IsNegativeInfinity ||
                value.Real.IsPositiveInfinity ||
                value.Imaginary.IsNegativeInfinity ||
                value.Imaginary.IsPositiveInfinity);
        }

        #endregion // IOpComparison<TComplex>

        #region IOpFormat<TComplex>

        /// <summary>
        /// Parses a <see cref="ComplexNumber"/> from a string.
        /// </summary>
        /// <param name="input">A string to convert to a complex number.</param>
        /// <param name="format">A format string which will be ignored.</param>
        /// <param name="formatProvider">An formatter provider specifying current locale/input format.</param>
        /// <returns>The ComplexNumber value from parsing the input.</returns>
        public TComplex Parse(string input, string format, IFormatProvider formatProvider)
        {
            Verifier.VerifyArgumentIsNotNull(input, "input");
            TComplex result;

            // The format argument is passed on but plays no part in the result.
            if (!TryParse(input, format, formatProvider, out result))
            {
                throw new FormatException("Failed to parse as a complex numeric value");
            }

            return result;
        }

        /// <summary>
        /// Gets the format string for round trip perservation of the <see cref="ComplexNumber"/> value type.
        /// </summary>
        /// <value>The round trip format string.</value>
        public string RoundTripFormat
        {
            // "R" is the round-trip format, used so that formatting and parsing back gives the
            // same value.
            get { return "R".NotLocalized(); }
        }

        /// <summary>
        /// Converts a complex number to a string.
        /// </summary>
        /// <param name="value">The complex number to convert.</param>
        /// <param name="format">Any formatting specifiers.</param>
        /// <param name="formatProvider">Any IFormatProvider, such as a CultureInfo.</param>
        /// <returns>A string representation of the full complex number.</returns>
        public string ToString(TComplex value, string format, IFormatProvider formatProvider)
        {
            if (value == null)
            {
                // Formatting null gives an empty string instead of throwing.
                return string.Empty;
            }

            return value.ToString(format, formatProvider);
        }

        /// <summary>
        /// Gets whether parsing a <see cref="ComplexNumber"/> from a string succeeded and outputs the parsed value.
        /// </summary>
        /// <param name="input">A string to convert to a complex number.</param>
        /// <param name="format">A format string which will be ignored.</param>
        /// <param name="formatProvider">An formatter provider specifying current locale/input format.</param>
        /// <param name="result">The ComplexNumber value from parsing the input.</param>
        /// <returns>True if parsing is successful, false otherwise.</returns>
        public bool TryParse(string input, string format, IFormatProvider formatProvider, out TComplex result)
        {
            var value = ComplexNumber.TryParse(input, formatProvider);
            if (value != null)
            {
                // This cast throws if TComplex is a derived type and the parser returned a plain
                // ComplexNumber.
                result = (TComplex)value;
                return true;
            }

            result = default(TComplex);
            return false;
        }

        #endregion // IOpFormat<TComplex>

        #region IOpConversion<string,TComplex>

        /// <summary>
        /// Converts a <see cref="string"/> to a <see cref="ComplexNumber"/>.
        /// </summary>
        /// <param name="value">A string to convert to a complex number.</param>
        /// <param name="result">The parsed <see cref="ComplexNumber"/>.</param>
        /// <returns>True if the string is fully converted, false otherwise.</returns>
        public ConversionResult TryConvert(string value, out TComplex result)
        {
            // A null provider leaves the choice of culture to ComplexNumber.TryParse.
            if (TryParse(value, string.Empty, null, out result))
            {
                return ConversionResult.Valid;
            }

            return ConversionResult.CannotConvert;
        }

        #endregion // IOpConversion<string,TComplex>

        #region IOpNumeric<TComplex>

        /// <summary>
        /// Gets a multiplicative identity of complex numbers.
        /// </summary>
        public TComplex One
        {
            get { return (TComplex)ComplexNumber.One; }
        }

        TComplex NationalInstruments.DataInfrastructure.Descriptors.IOpNumeric<TComplex>.SmallestPositiveValue
        {
            // The real part is the smallest positive double and the imaginary part is zero.
            get { return (TComplex)NationalInstruments.DataValues.ComplexNumber.Create(Number.Create(double.Epsilon), Number.Zero); }
        }

        /// <summary>
        /// Gets an additive identity of complex numbers.
        /// </summary>
        public TComplex Zero
        {
            get { return (TComplex)ComplexNumber.Zero; }
        }

        /// <summary>
        /// Adds two <see cref="ComplexNumber"/>.
        /// </summary>
        /// <param name="value">A complex number.</param>
        /// <param name="offset">A complex number.</param>
        /// <returns>The sum of <paramref name="value"/> and <paramref name="offset"/>.</returns>
        public TComplex Add(TComplex value, TComplex offset)
        {
            return (TComplex)ComplexNumber.Add(value, offset);
        }

        /// <summary>
        /// Finds the difference between two complex numbers.
        /// </summary>
        /// <param name="left">A complex number.</param>
        /// <param name="right">A complex number.</param>
        /// <returns><paramref name="left"/>-<paramref name="right"/>.</returns>
        public TComplex Difference(TComplex left, TComplex right)
        {
            return Subtract(left, right);
        }

        /// <summary>
        /// Subtracts two <see cref="ComplexNumber"/>.
        /// </summary>
        /// <param name="value">A complex number.</param>
        /// <param name="offset">A complex number.</param>
        /// <returns>The difference between <paramref name="value"/> and <paramref name="offset"/>.</returns>
        public TComplex Subtract(TComplex value, TComplex offset)
        {
            return (TComplex)ComplexNumber.Subtract(value, offset);
        }

        /// <summary>
        /// Converts a <see cref="double"/> to a <see cref="ComplexNumber"/>.
        /// </summary>
        /// <param name="value">A double.</param>
        /// <param name="result">The parsed <see cref="ComplexNumber"/>.</param>
        /// <returns>True if the double is fully converted, false otherwise.</returns>
        public ConversionResult TryConvert(double value, out TComplex result)
        {
            // The double becomes the real part, and the conversion always reports Valid.
            result = (TComplex)ComplexNumber.Create((Number)value);

            return ConversionResult.Valid;
        }
        #endregion // IOpNumeric<TComplex>

        #region IOpInfinity<ComplexNumber>

        /// <summary>
        /// Gets the positive infinity number, equal to positive <see cref="NationalInstruments.DataValues.Number.PositiveInfinity"/>.
        /// </summary>
        public TComplex Infinity
        {
            get
            {
                // The cache is static and belongs to each closed generic type. Each type builds
                // its value once, on first access.
                if (_positiveInfinity == null)
                {
                    // Both parts are positive infinity, not only the real part.
                    _positiveInfinity = CreateNewInstance(ComplexNumber.Create(Number.PositiveInfinity, Number.PositiveInfinity));
                }

                return _positiveInfinity;
            }
        }

        private static TComplex _positiveInfinity;

        #endregion

        #region IOpSigned<ComplexNumber>

        /// <summary>
        /// Takes the absolute values of the real and imaginary components.
        /// </summary>
        /// <param name="value">A complex number.</param>
        /// <returns>A complex number with zero or positive real and imaginary components equal to the respective component in <paramref name="value"/>.</returns>
        public TComplex AbsoluteValue(TComplex value)
        {
            // Calling this always throws NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Negates the values of the real and imaginary components.
        /// </summary>
        /// <param name="value">A complex number.</param>
        /// <returns>A complex number with the negated real and imaginary components equal to the respective component in <paramref name="value"/>.</returns>
        public TComplex Negate(TComplex value)
        {
            return CreateNewInstance(ComplexNumber.Negate(value));
        }

        /// <summary>
        /// Gets the negative one which is <see cref="ComplexNumber.Negate"/> of one.
        /// </summary>
        public TComplex NegativeOne
        {
            get
            {
                if (_numberNegativeOne == null)
                {
#pragma warning disable 618
                    // Converts Number.One to a complex value and negates it, giving a complex -1.
                    _numberNegativeOne = CreateNewInstance(ComplexNumber.Negate((ComplexNumber)Number.One));
#pragma warning restore 618
                }

                return _numberNegativeOne;
            }
        }

        private static TComplex _numberNegativeOne;

        /// <summary>
        /// Computes the sign of a complex number.
        /// </summary>
        /// <param name="value">A complex number.</param>
        /// <returns>The sign of <paramref name="value"/>, or 0 if it is zero.</returns>
        public int Sign(TComplex value)
        {
            // Uses the lexicographic Compare, so 0-2i gives a negative sign and null gives -1.
            return Compare(value, Zero);
        }

        #endregion // IOpSigned<ComplexNumber>
        #region IOpScalarMultiplication<ComplexNumber>

        /// <summary>
        /// Multiplies a complex value by a value scalar value.
        /// </summary>
        /// <param name="value">The Complex number value.</param>
        /// <param name="factor">The <see cref="double"/> scalar value.</param>
        /// <returns><paramref name="value"/> * <paramref name="factor"/> in a complex number.</returns>
        public TComplex Multiply(TComplex value, double factor)
        {
            // Scales each part by the same real factor. For example, (1+2i) times 3 gives 3+6i.
            var factorValue = Number.Create(factor);
            // A null value throws here, because Real is read without a check.
            var updatedReal = Number.Multiply(value.Real, factorValue);
            var updatedImaginary = Number.Multiply(value.Imaginary, factorValue);

            return CreateNewInstance(ComplexNumber.Create(updatedReal, updatedImaginary));
        }

        /// <summary>
        /// Attempts to multiple complex by a value scalar value.
        /// </summary>
        /// <param name="value">A complex number.</param>
        /// <param name="factor">A double scalar value.</param>
        /// <param name="product">If the multiplcation succeeds, the result of multiplying
        /// the complexNumber value by the scalar value.  Otherwise, the input value.</param>
        /// <returns>The result of the attempt.</returns>
        public ConversionResult TryMultiply(TComplex value, double factor, out TComplex product)
        {
            // Always reports Valid, so a failure shows up as an exception from Multiply and not as
            // a result code.
            product = Multiply(value, factor);
            return ConversionResult.Valid;
        }

        #endregion // IOpScalarMultiplication<ComplexNumber>

        /// <summary>
        /// Derived complex types are built through a constructor that takes one ComplexNumber; a
        /// type without such a constructor throws at run time.
        /// </summary>
        private static TComplex CreateNewInstance(ComplexNumber value)
        {
            if (typeof(TComplex) == typeof(ComplexNumber))
            {
                return (TComplex)value;
            }
            else
            {
                return (TComplex)Activator.CreateInstance(typeof(TComplex), new object[] { value });
            }
        }
    }
}
