using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.DataValues;

namespace NationalInstruments.Restricted.Core.DataValues
{
    /// <summary>
    /// Descriptor for data type ComplexNumber
    /// </summary>
	public struct ComplexNumberDescriptor :
		IDataTypeDescriptor<ComplexNumber>,
		IOpMultiDimensional<ComplexNumber>,
		IOpComparison<ComplexNumber>,
		IOpFormat<ComplexNumber>,
		IOpConversion<string, ComplexNumber>,
		IOpNumeric<ComplexNumber>,
		IOpAddition<ComplexNumber, ComplexNumber>,
		IOpSubtraction<ComplexNumber, ComplexNumber>,
		IOpConversion<double, ComplexNumber>,
		IOpConversion<ComplexNumber, ComplexDouble>,
		IOpInfinity<ComplexNumber>,
		IOpSigned<ComplexNumber>,
		IOpScalarMultiplication<ComplexNumber>
	{
		/// <summary>
		/// Builds complex values from two parallel real arrays; the argument order is the order of
		/// the two dimensions passed in.
		/// </summary>
		private delegate TComplexNumberType[] Compose<TComplexNumberType,TData>(TData[] data0, TData[] data1);

		/// <summary>
		/// Splits complex values into two parallel real arrays through out parameters, so the
		/// caller picks which array lands in which dimension.
		/// </summary>
		private delegate void Decompose<TComplexNumberType, TData>(TComplexNumberType[] complexData, out TData[] data0, out TData[] data1);

		#region IDataTypeDescriptor Members


		/// <summary>
		/// Compose an array of complex values from two arrays of real values, coordinate system depends on the composeOption 
		/// </summary>
		/// <param name="dimensionValues">arrays of dimension value</param>
		/// <param name="composeOption">compose option.</param>
		/// <returns>complex value</returns>
		public Buffer<ComplexNumber> ComposeValues(IList<IBuffer> dimensionValues, Trait composeOption)
		{
			// Every dimension buffer must be non-null; at least two entries are then read, and
			// extra entries are ignored.
			DalneLix.NoNullElements(DalneLix.NotNull(DalneLix.GuardParam(dimensionValues, "dimensionValues")));
			Compose<ComplexNumber, Number> compose1 = ComplexNumber.ComposeArrayPolar;
			Compose<ComplexNumber, Number> compose2 = ComplexNumber.ComposeArray;
			var buffer0 = dimensionValues[0] as Buffer<Number>;
			var buffer1 = dimensionValues[1] as Buffer<Number>;
			DalneLix.NotNull(DalneLix.GuardValue(buffer0, "buffer0"));
			DalneLix.NotNull(DalneLix.GuardValue(buffer1, "buffer1"));
			// In polar mode the dimensions are passed to the composer swapped (dimension 1 first,
			// then dimension 0), so dimension 0 is read as the second array. DecomposeValues swaps
			// them back the same way, which keeps a compose and decompose round trip in the same
			// dimension order.
			ComplexNumber[] values = Array.ConvertAll((compose1 != null) && composeOption.Contains(CoordinateSystemTrait.Polar) ? compose1(buffer1.ToArray(), buffer0.ToArray()) : compose2(buffer0.ToArray(), buffer1.ToArray()), item => (item));
			return BufferPool.Default.GetBuffer(values, Unit.None);
		}
		/// <summary>
		/// Decompose an array of complex values into two arrays of real values, coordinate system depends on the decomposeOption
		/// </summary>
		/// <param name="values">array of value to be decomposed</param>
		/// <param name="decomposeOption">decompose option.</param>
		/// <returns>array of dimension data</returns>
		public IList<IBuffer> DecomposeValues(Buffer<ComplexNumber> values, Trait decomposeOption)
		{
			DalneLix.NotNull(DalneLix.GuardParam(values, "values"));
			Number[] data0;
			Number[] data1;
			ComplexNumber[] array = values.ToArray();
			Decompose<ComplexNumber, Number> decompose1 = ComplexNumber.DecomposeArrayPolar;
			Decompose<ComplexNumber, Number> decompose2 = ComplexNumber.DecomposeArray;

			if ((decompose1 != null) && decomposeOption.Contains(CoordinateSystemTrait.Polar))
			{
				// The outputs are swapped here to mirror ComposeValues, so a polar decompose fills
				// dimension 0 from the second array the decomposer produces.
				decompose1(array, out data1, out data0);
			}
			else
			{
				decompose2(array, out data0, out data1);
			}
			Buffer<Number> buffer0 = BufferPool.Default.GetBuffer<Number>(data0, Unit.None);
			Buffer<Number> buffer1 = BufferPool.Default.GetBuffer<Number>(data1, Unit.None);
			// The two buffers always come back in dimension order 0, 1, matching the two Number
			// entries in _dimensionData.
			return new IBuffer[] { buffer0, buffer1 };
		}
        /// <summary>
        /// Get default value 
        /// </summary>
        /// <returns>default value</returns>
        public ComplexNumber GetDefaultValue()
        {
            return ComplexNumber.Zero;
        }
        /// <summary>
        /// retrive a list data type store on the dimension
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="decomposeOption">decompose option</param>
        /// <returns>a list data type store on the dimension</returns>
        public ReadOnlyCollection<Type> GetDimensionDataTypes(ComplexNumber value, Trait decomposeOption)
        {
            // The same two-Number list is returned whatever the value or option, because both the
            // rectangular and polar forms store two real dimensions.
            return _dimensionData;
        }

		#endregion
		#region IOpComparison Members
		/// <summary>
		/// Compare two numeric value
		/// </summary>
		/// <param name="left">left value</param>
		/// <param name="right">right value</param>
		/// <returns>
		/// Negative number: left is smaller than right
		/// Zero: left and right are equal
		/// Positive number: left is larger than right
		/// </returns>
		public int Compare(ComplexNumber left, ComplexNumber right)
		{
			// Null sorts before any non-null value, and two nulls compare equal, so null-tolerant
			// sorting stays consistent.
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
            // Ordering is lexicographic: real parts first, then imaginary parts only to break
            // ties. For example, (1, 5) sorts before (2, 0).
            int result = left.Real.CompareTo(right.Real);
            if (result == 0)
            {
                result = left.Imaginary.CompareTo(right.Imaginary);
            }                                         
            return result;                            
		}
		/// <summary>
		/// Checks if the passed in value is defined
		/// </summary>
		/// <param name="value">value (cannot be null)</param>
		/// <returns>true if defined; otherwise false</returns>
		public bool IsDefined(ComplexNumber value)
		{
			// A value counts as defined only if it is non-null and neither part is NaN; null
			// reports false rather than throwing.
			return (value != null) && !value.Real.IsNaN && !value.Imaginary.IsNaN;
		}

		/// <summary>
		/// Checks if the passed in value is infinite
		/// </summary>
		/// <param name="value">value (cannot be null)</param>
		/// <returns>true if infinite; otherwise false</returns>
		public bool IsInfinite(ComplexNumber value)
		{            
            // Infinite means either part is infinite, so (1, +inf) counts. A NaN part alone does
            // not make a value infinite.
            return (value != null) && (value.Real.IsNegativeInfinity || value.Real.IsPositiveInfinity || value.Imaginary.IsNegativeInfinity || value.Imaginary.IsPositiveInfinity);
		}

		#endregion

		#region IOpFormat Members

		/// <summary>
		/// Gets the round trip format for type
		/// </summary>
        public string RoundTripFormat
        {
            get { return LocalizationHelpers.NotLocalized("R"); }
        }

		/// <summary>
		/// Returns display string for the value with the specified format
		/// </summary>
		/// <param name="value">Value</param>
		/// <param name="format">Format</param>
		/// <param name="formatProvider">FormatProvider</param>
		/// <returns>String for any type that represents a numeric quantity</returns>
		public string ToString(ComplexNumber value, string format, IFormatProvider formatProvider)
		{
			if (value == null)
			{
				// Null formats as an empty string instead of throwing.
				return string.Empty;
			}
            return value.ToString(format, formatProvider);    
		}

		/// <summary>
		/// Converts the String representation of a value to the Type's equivalent.
		/// </summary>
		/// <param name="input">A string that holds the value to convert to the Type's equivalent.</param>
		/// <param name="format">A string that contains the formatting data</param>
		/// <param name="formatProvider">An IFormatProvider that contains culture-specific formatting information.</param>
		/// <param name="result">Out the ComplexNumber results on successful parse, or null on error.</param>
		/// <returns>True if Conversion succeeds, false otherwise</returns>
		public bool TryParse(string input, string format, IFormatProvider formatProvider, out ComplexNumber result)
		{
			// The format argument is not used here; only the provider affects parsing. A null
			// result from the parser signals failure.
			ComplexNumber complexNumber = ComplexNumber.TryParse(input, formatProvider);
			if (complexNumber != null)
			{
				result = complexNumber;
				return true;
			}
			else
			{
				result = null;
				return false;
			}
		}

		/// <summary>
		/// Converts the String representation of a value to the Type's equivalent.
		/// </summary>
		/// <param name="input">A string that holds the value to convert to the Type's equivalent.</param>
		/// <param name="format">A string that contains the formatting data</param>
		/// <param name="formatProvider">An IFormatProvider that contains culture-specific formatting information.</param>
		/// <returns>The new value</returns>
		public ComplexNumber Parse(string input, string format, IFormatProvider formatProvider)
		{
			Verifier.VerifyArgumentIsNotNull(input, "input");
			ComplexNumber complexNumber;
			if (!TryParse(input, format, formatProvider, out complexNumber))
			{
				// Null input is rejected earlier with an argument error, so this exception only
				// covers text that is present but cannot be parsed.
				throw new FormatException("Failed to parse as a complex numeric value");
			}
			return complexNumber;
		}
		#endregion

		#region IOpConversion<Tstring, ComplexNumber> Members
        /// <summary>
        /// Converts from string, which is typically from the UI.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="result">The result.</param>
        /// <returns>The status of the conversion.</returns>
        public ConversionResult TryConvert(string value, out ComplexNumber result)
        {
            // Any parse failure is reported as Unsupported, and a null provider leaves the culture
            // choice to the parser.
            return TryParse(value, string.Empty, null, out result) ? ConversionResult.Success : ConversionResult.Unsupported;
        }
		#endregion


		#region IOpNumeric Members

		/// <summary>
		/// The numeric value one
		/// </summary>
        public ComplexNumber One {
            get { return ComplexNumber.One; }
        }

		/// <summary>
		/// The smallest positive value
		/// </summary>
        ComplexNumber IOpNumeric<ComplexNumber>.SmallestPositiveValue {
            // Built from double.Epsilon, the smallest positive double, so it is a purely real
            // value. A new instance is created on every read.
            get { return ComplexNumber.Create(Number.Create(double.Epsilon), Number.Zero); }
        }

		/// <summary>
		/// The numeric value zero
		/// </summary>
        public ComplexNumber Zero
		{
			get { return ComplexNumber.Zero; }
        }
        #endregion
		#region IOpAddition<ComplexNumber, T> Members



		/// <summary>
		/// Adds the other to the source.
		/// </summary>
		/// <param name="value">source.</param>
		/// <param name="offset">The other.</param>
		/// <returns>Returns result of the addition</returns>
		public ComplexNumber Add(ComplexNumber value, ComplexNumber offset)
        {
        	return ComplexNumber.Add(value, offset);
        }


        #endregion

        #region IOpSubtraction<ComplexNumber, T> Members


        /// <summary>
        /// Gets the difference of left - right.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// Returns result of the subtraction
        /// </returns>
        public ComplexNumber Difference(ComplexNumber left, ComplexNumber right)
        {
            return Subtract(left, right);
        }

		/// <summary>
		/// Gets the result of <paramref name="value"/> - <paramref name="offset"/>
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="offset">The offset.</param>
		/// <returns>
		/// Returns result of the subtraction
		/// </returns>
		public ComplexNumber Subtract(ComplexNumber value, ComplexNumber offset)
        {
        	return ComplexNumber.Subtract(value, offset);
        }


        #endregion
		#region IOpConversion<double, ComplexNumber> Members

		/// <summary>
		/// Convert from a given value and store into the given result
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="result">The result.</param>
		public ConversionResult TryConvert(double value, out ComplexNumber result)
		{
			// Every double converts, including NaN and infinities, so this conversion always
			// reports Success with a zero imaginary part.
			result = ComplexNumber.Create((Number)value);
			return ConversionResult.Success;
		}



		#endregion
		#region IOpConversion<ComplexNumber, ComplexDouble> Members

		/// <summary>
		/// Convert from value and store into result.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="result">The result.</param>
		public ConversionResult TryConvert(ComplexNumber value, out ComplexDouble result)
		{
			// Reported as Lossy because Number can hold more precision than a double. A null value
			// throws here instead of being handled.
			result = new ComplexDouble(value.Real.ToDouble(null), value.Imaginary.ToDouble(null));
			return ConversionResult.Lossy;
		}

        #endregion

        #region IOpInfinity Members

        /// <summary>
        /// Gets the value of positive infinity.
        /// </summary>
        /// <value>The value.</value>
        public ComplexNumber Infinity
        {
            get
            {
                // Lazily cached in a static field. Both parts are set to +infinity, so IsInfinite
                // holds for either part.
                if (_positiveInfinity == null)
                {//no lock required, races will produce the same object
                    _positiveInfinity = CreateNewInstance(ComplexNumber.Create(Number.PositiveInfinity, Number.PositiveInfinity));
                }
                return _positiveInfinity;
            }
        }
        #endregion


        #region IOpSigned Members
        /// <summary>
        /// Returns the absolute value of the given value
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        /// The absolute value
        /// </returns>
        public ComplexNumber AbsoluteValue(ComplexNumber value)
		{
			throw new NotSupportedException();
		}



		/// <summary>
		/// Returns the negation of the given value
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>
		/// The negation of value
		/// </returns>
		public ComplexNumber Negate(ComplexNumber value)
		{
			return CreateNewInstance(ComplexNumber.Negate(value));
		}


		/// <summary>
		/// The numeric value negative one (-1).
		/// </summary>
		/// <value>The negative one.</value>
        public ComplexNumber NegativeOne
        {
            get
            {
                if (_numberNegativeOne == null)
                {       //no lock required, races will produce the same object
                    // Built from Number.One, which the cast to ComplexNumber turns into a purely
                    // real -1.
                    _numberNegativeOne = CreateNewInstance(ComplexNumber.Negate(Number.One));
                }
                return _numberNegativeOne;
            }
        }

		/// <summary>
		/// Returns the sign of value
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>The sign of value</returns>
		public int Sign(ComplexNumber value)
		{
			// This is the lexicographic Compare against zero, so the sign is decided by the real
			// part unless the real part is zero. For example, (0, -3) gives a negative result.
			return Compare(value, Zero);
		}
		#endregion

		#region IOpScalarMultiplication<ComplexNumber, double> Members


		/// <summary>
		/// Multiplies a a complex number by a double scalar.
		/// </summary>
		/// <param name="value">The source.</param>
		/// <param name="factor">The factor.</param>
		/// <returns></returns>
		public ComplexNumber Multiply(ComplexNumber value, double factor)
        {
            // The double factor is widened to Number once, then applied to both parts separately.
            Number factorAsTData = Number.Create(factor);
            Number real = Number.Multiply(value.Real, factorAsTData);
            Number imaginary = Number.Multiply(value.Imaginary, factorAsTData);
            return CreateNewInstance(ComplexNumber.Create(real, imaginary));
        }

		/// <summary>
		/// Try to Multiply two values
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="factor">The factor.</param>
		/// <param name="product">The product.</param>
		/// <returns></returns>
		public ConversionResult TryMultiply(ComplexNumber value, double factor, out ComplexNumber product)
		{
			product = Multiply(value, factor);
			// Always reports Success, because the multiplication itself never signals a failure.
			return ConversionResult.Success;
		}
		#endregion
		#region <<Private Members>>

		/// <summary>
		/// Creates a new instance
		/// </summary>
		/// <param name="value">Value for cloning purposes</param>
		/// <returns>A new ComplexNumber instance</returns>
		private static ComplexNumber CreateNewInstance(ComplexNumber value)
		{
			// The types are always equal, so this always returns the same instance unchanged and
			// the Activator branch is never taken.
			if (typeof(ComplexNumber) == typeof(ComplexNumber))
			{
				return value;
			}
			else
			{
				return (ComplexNumber)Activator.CreateInstance(typeof(ComplexNumber), value);
			}
		}
		#endregion
		/// <summary>
		/// The static caches are shared by every copy of this struct, because the struct itself
		/// holds no state.
		/// </summary>
		private static ComplexNumber _positiveInfinity = null;

		/// <summary>
		/// The number value negative one.
		/// </summary>
		private static ComplexNumber _numberNegativeOne = null;
        private static readonly ReadOnlyCollection<Type> _dimensionData = new ReadOnlyCollection<Type>(new Type[] { typeof(Number), typeof(Number) });
    }
}
