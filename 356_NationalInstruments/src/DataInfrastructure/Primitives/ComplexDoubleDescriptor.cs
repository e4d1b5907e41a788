/*
 * Describes complex values to generic data code: ordering, text round trips, bounds, addition and
 * subtraction, conversion to and from string and double, and splitting a buffer of complex values
 * into two double buffers and joining them back. Per-part questions such as definedness, infinity,
 * one and the round-trip format go to a shared static double descriptor, so complex behavior
 * follows double behavior. DecomposeValues and ComposeValues pick their branch from the same polar
 * trait and both rely on the static two-double DimensionStructure. In the polar branch, each swaps
 * the argument order, so a buffer split and rejoined with the same trait keeps its parts in place.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
	/// <summary> 
    /// See IDataTypeDescriptor&lt;ComplexDouble&gt; for details.
    /// </summary>
	public struct ComplexDoubleDescriptor : IOpMultiDimensional<ComplexDouble>,
		IOpComparison<ComplexDouble>,
		IOpFormat<ComplexDouble>,
		IOpNumeric<ComplexDouble>,
		IOpBounded<ComplexDouble>,
		IOpAddition<ComplexDouble,ComplexDouble>,
		IOpSubtraction<ComplexDouble,ComplexDouble>,
		IOpConversion<ComplexDouble, string>,
		IOpLosslessConversion<ComplexDouble, ComplexDouble>,
		IOpConversion<ComplexDouble, double>,
		IOpConversion<double,ComplexDouble>
	{
		public override string ToString()
		{
			// Returns the display name of the runtime type rather than a fixed string.
			return GetType().GetDisplayName();
		}

        /// <summary>
        /// See IDataTypeDescriptor&lt;ComplexDouble&gt;.GetDefaultValue for details.
        /// </summary>
        public ComplexDouble GetDefaultValue()
        {
            return default(ComplexDouble);
        }

		/// <summary>
        /// See IDataTypeDescriptor&lt;ComplexDouble&gt; for details.
        /// </summary>
		public ReadOnlyCollection<Type> GetDimensionDataTypes(ComplexDouble value, Trait decomposeOption)
		{
            // The same two-double layout is returned for every value and option; neither parameter
            // is read.
            return DimensionStructure;
		}
		
		/// <summary>
        /// See IDataTypeDescriptor&lt;ComplexDouble&gt; for details.
        /// </summary>
		public IList<IBuffer> DecomposeValues(Buffer<ComplexDouble> values, Trait decomposeOption)
		{
            DalneLix.NotNull(DalneLix.GuardParam(values,"values"));
			
			Unit dimensionUnit;
			double[] dim1, dim2;
			// Polar is chosen only when the trait group contains CoordinateSystemTrait.Polar; any
			// other option, including one with no coordinate trait at all, uses the rectangular
			// DecomposeArray split.
			bool decomposePolar = TraitGroup.Contains(decomposeOption, CoordinateSystemTrait.Polar);
			ComplexDouble[] valuesArray = values.ToArray();
            if (decomposePolar)
            {
                dimensionUnit = ScientificUnit.Radian;
                // The outputs are swapped: the second out argument lands in dim1, which is the
                // buffer tagged in radians, and the first lands in dim2. ComposeValues reverses
                // this swap when calling ComposeArrayPolar.
                ComplexDouble.DecomposeArrayPolar(valuesArray, out dim2, out dim1);
            }
            else
            {
                dimensionUnit = Unit.None;
                ComplexDouble.DecomposeArray(valuesArray, out dim1, out dim2);
            }
			// Only the first buffer carries the unit chosen above. The second is always unitless,
			// and in the rectangular case both buffers are unitless.
			Buffer<double> dim1Buffer = BufferPool.Default.GetBuffer(dim1, dimensionUnit);
			Buffer<double> dim2Buffer = BufferPool.Default.GetBuffer(dim2, Unit.None);
			return new IBuffer[] 
            { 
				dim1Buffer,
                dim2Buffer
               
            };
		}

		/// <summary>
        /// See IDataTypeDescriptor&lt;ComplexDouble&gt; for details.
        /// </summary>
		public Buffer<ComplexDouble> ComposeValues(IList<IBuffer> dimensionValues, Trait composeOption)
		{
            // The list and its entries are checked against DimensionStructure here, before indexes
            // 0 and 1 are read below.
            ValidationExtensions.BufferTypesAndSizesMatch(
                DalneLix.NoNullElements(DalneLix.NotNull(DalneLix.GuardParam(dimensionValues,"dimensionValues"))),
                new IList<Type>[] { DimensionStructure });

            Buffer<double> buffer1 = DalneLix.AssertType<Buffer<double>>(dimensionValues[0]);
            Buffer<double> buffer2 = DalneLix.AssertType<Buffer<double>>(dimensionValues[1]);

            // This must mirror the trait test in DecomposeValues. The polar branch passes buffer2
            // first and buffer1 second to undo the swap made there, so the buffer at index 0 is
            // the one that received the second polar output.
            bool composePolar = TraitGroup.Contains(composeOption, CoordinateSystemTrait.Polar);
            ComplexDouble[] composed = composePolar ? 
                ComplexDouble.ComposeArrayPolar(buffer2.ToArray(), buffer1.ToArray()) : 
                ComplexDouble.ComposeArray(buffer1.ToArray(), buffer2.ToArray());

			// The composed buffer carries no unit, whatever units the input buffers had.
			return BufferPool.Default.GetBuffer(composed, Unit.None);
		}

		#region IOpComparison<ComplexDouble> Members

		/// <summary>
        /// Result is &lt; 0 if left &lt; right, 0 if left == right and &gt; 0 if left &gt; right.
        /// </summary>
		public int Compare(ComplexDouble left, ComplexDouble right)
		{
			// Orders lexicographically: real parts first, and imaginary parts only on a tie. For
			// example, (1, 5) sorts before (2, 0) because 1 < 2, while (1, 5) sorts after (1, 3).
			// This is not an ordering by magnitude.
			int result = left.Real.CompareTo(right.Real);
			if (result == 0)
			{
				result = left.Imaginary.CompareTo(right.Imaginary);
			}
			return result;
		}

		#endregion

		#region IOpFormat<ComplexDouble> Members

		/// <summary>
        /// See IDataTypeDescriptor&lt;ComplexDouble&gt; for details.
        /// </summary>
        public bool IsDefined(ComplexDouble value)
		{
			// A value counts as defined only if both parts are defined according to the double
			// descriptor.
			return doubleDescriptor.IsDefined(value.Real) && doubleDescriptor.IsDefined(value.Imaginary);
		}

		/// <summary>
        /// See IDataTypeDescriptor&lt;ComplexDouble&gt; for details.
        /// </summary>
        public bool IsInfinite(ComplexDouble value)
		{
			// A value counts as infinite if either part is infinite, so (∞, 0) and (0, ∞) both
			// qualify.
			return doubleDescriptor.IsInfinite(value.Real) || doubleDescriptor.IsInfinite(value.Imaginary);
		}

		/// <summary>
        /// See IDataTypeDescriptor&lt;ComplexDouble&gt; for details.
        /// </summary>
        public string RoundTripFormat
		{
            get { return doubleDescriptor.RoundTripFormat; }
		}

		/// <summary>
        /// See IDataTypeDescriptor&lt;ComplexDouble&gt; for details.
        /// </summary>
		public string ToString(ComplexDouble value, string format, IFormatProvider formatProvider)
		{
			return value.ToString(format, formatProvider);
		}

		/// <summary>
        /// See IDataTypeDescriptor&lt;ComplexDouble&gt; for details.
        /// </summary>
		public bool TryParse(string input, string format, IFormatProvider formatProvider, out ComplexDouble result)
		{
			// The format argument is ignored; only the input and the provider reach ComplexDouble
			// parsing.
			return ComplexDouble.TryParse(input, formatProvider, out result);
		}

		/// <summary>
        /// See IDataTypeDescriptor&lt;ComplexDouble&gt; for details.
        /// </summary>
		public ComplexDouble Parse(string input, string format, IFormatProvider formatProvider)
		{
			return ComplexDouble.Parse(input, formatProvider);
		}

		#endregion

		#region IOpNumeric<ComplexDouble> Members

		/// <summary>
        /// See IDataTypeDescriptor&lt;ComplexDouble&gt; for details.
        /// </summary>
		public ComplexDouble Zero
		{
			get { return ComplexDouble.Zero; }
		}

		/// <summary>
        /// See IDataTypeDescriptor&lt;ComplexDouble&gt; for details.
        /// </summary>
		public ComplexDouble One
		{
			// One is 1 + 0i, built from the double descriptor's One and Zero.
			get { return new ComplexDouble(doubleDescriptor.One, doubleDescriptor.Zero); }
		}

		/// <summary>
        /// See IDataTypeDescriptor&lt;ComplexDouble&gt; for details.
        /// </summary>
		public ComplexDouble SmallestPositiveValue
		{
			// The smallest positive value has only a real part, the double's smallest positive
			// value, and a zero imaginary part.
			get { return new ComplexDouble(doubleDescriptor.SmallestPositiveValue, doubleDescriptor.Zero); }
		}

		#endregion

		#region IOpBounded<ComplexDouble> Members

		/// <summary>
        /// See IDataTypeDescriptor&lt;ComplexDouble&gt; for details.
        /// </summary>
		public ComplexDouble MaxValue
		{
			// Each bound sets both parts to the same double extreme, so MinValue is the most
			// negative finite double in both the real and imaginary parts.
			get { return new ComplexDouble(double.MaxValue, double.MaxValue); }
		}

		/// <summary>
        /// See IDataTypeDescriptor&lt;ComplexDouble&gt; for details.
        /// </summary>
		public ComplexDouble MinValue
		{
			get { return new ComplexDouble(double.MinValue, double.MinValue); }
		}

		#endregion

		#region IOpAddition<ComplexDouble, ComplexDouble> Members

		/// <summary>
		/// See IOpAddition&lt;ComplexDouble,ComplexDouble&gt; for details.
		/// </summary>
		public ComplexDouble Add(ComplexDouble value, ComplexDouble offset)
		{
			return value + offset;
		}

		#endregion

		#region IOpSubtraction<ComplexDouble, ComplexDouble> Members

		/// <summary>
		/// See IOpSubtraction&lt;ComplexDouble,ComplexDouble&gt; for details.
		/// </summary>
		public ComplexDouble Subtract(ComplexDouble value, ComplexDouble offset)
		{
			return value - offset;
		}

		/// <summary>
		/// See IOpSubtraction&lt;ComplexDouble,ComplexDouble&gt; for details.
		/// </summary>
		public ComplexDouble Difference(ComplexDouble left, ComplexDouble right)
		{
			return left - right;
		}

		#endregion

		#region IOpConversion<ComplexDouble,string> Members

		/// <summary>
		/// See IOpConversion&lt;ComplexDouble,string&gt; for details.
        /// </summary>
        public ConversionResult TryConvert(ComplexDouble value, out string result)
		{
		    // Formats with no format string and no provider, and always reports a lossless
		    // conversion.
		    result = this.ToString(value, null, null);
		    return ConversionResult.Lossless;
        }

		/// <summary>
		/// See IOpConversion&lt;ComplexDouble,string&gt; for details.
		/// </summary>
		public ConversionResult TryConvert(string value, out ComplexDouble result)
		{
			bool parseResult = this.TryParse(value, null, null, out result);
			if (parseResult == false)
			{
				// Input that fails to parse reports LossOfIdentity. The result then holds whatever
				// TryParse left in it.
				return ConversionResult.LossOfIdentity;
			}

			return ConversionResult.Lossless;
		}

		#endregion

		#region IOpLosslessConversion<ComplexDouble, ComplexDouble> Members

        /// <summary>
        /// See IOpLosslessConversion&lt;ComplexDouble,ComplexDouble&gt; for details.
        /// </summary>
		public ComplexDouble Convert(ComplexDouble value)
		{
			return value;
		}

		/// <summary>
		/// See IOpLosslessConversion&lt;ComplexDouble,ComplexDouble&gt; for details.
		/// </summary>
		public ConversionResult TryConvert(ComplexDouble value, out ComplexDouble result)
		{
            result = value;
			return ConversionResult.Lossless;
		}

		#endregion

		#region IOpConversion<ComplexDouble,double> Members

		/// <summary>
		/// See IOpConversion&lt;ComplexDouble,double&gt; for details.
		/// </summary>
		public ConversionResult TryConvert(ComplexDouble value, out double result)
		{
			result = value.Real;
			// Keeps the real part and drops the imaginary part: (3, 4) gives 3 with
			// LossOfIdentity, while (3, 0) gives 3 as Lossless. A NaN imaginary part never equals
			// zero, so it also reports LossOfIdentity.
			return value.Imaginary.Equals(doubleDescriptor.Zero) ? ConversionResult.Lossless : ConversionResult.LossOfIdentity;
		}

		#endregion

		#region IOpConversion<double,ComplexDouble> Members

		/// <summary>
		/// See IOpConversion&lt;double,ComplexDouble&gt; for details.
		/// </summary>
		public ConversionResult TryConvert(double value, out ComplexDouble result)
		{
            // Widening gives a zero imaginary part and is reported lossless for any double,
            // including NaN and infinities.
            result = new ComplexDouble(value, doubleDescriptor.Zero);
			return ConversionResult.Lossless;
		}
	
		#endregion
		/// <summary>
		/// This layout describes the two dimensions produced by DecomposeValues and required by
		/// ComposeValues: two doubles, in that order.
		/// </summary>
		private static readonly ReadOnlyCollection<Type> DimensionStructure
            = new Type[] { typeof(double), typeof(double) }.ToReadOnlyCollection();

        /// <summary>
        /// The per-part members use this shared instance, so definedness, infinity, one, zero and
        /// the round-trip format for complex values match those for double.
        /// </summary>
        private static readonly DoubleDescriptor doubleDescriptor = new DoubleDescriptor();

	}
}
