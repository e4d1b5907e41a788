using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using System.Linq;
using System.Text;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Formats data based on the supplied types for fixed point types
    /// </summary>
    internal class SamplingProbeHelperFormatter
    {
        private LVFixedPointFormatter _lvFixedPointFormatter;
        /// <summary>
        /// Creates a new instance of the <see cref="SamplingProbeHelperFormatter"/> class.
        /// </summary>
        public SamplingProbeHelperFormatter()
        {
            _lvFixedPointFormatter = new LVFixedPointFormatter();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="SamplingProbeHelperFormatter"/> class with the specified format.
        /// </summary>
        /// <param name="format">The format string used when formatting the real and imaginary parts of the complex fixed-point value created by this formatter.</param>
        public SamplingProbeHelperFormatter(string format)
        {
            _lvFixedPointFormatter = new LVFixedPointFormatter();
            _lvFixedPointFormatter.Format = format;
        }

        /// <summary>
        /// Converts the 1D-digitalSample to its equivalent string representation.
        /// </summary>
        /// <param name="sample">One-dimensional digital sample that represents the real fixed-Point data.</param>
        /// <param name="args">The valuePresenter arguments for the formatter.</param>
        /// <param name="dataType">A fixed-point ValriTor type that narrows it to a real fixed-Point data.</param>
        /// <returns>
        /// A string equivalent of a real fixed-point data represented by a 1D-DigitalSample.
        /// </returns>
        public string FormatRealFixedPoint(DigitalSample sample, ValuePresenterArgs args, ValriTor dataType)
        {
            // Bit 0 of the sample is the least significant bit. Only One sets a bit, so any other
            // state counts as 0 here.
            ulong unsignedDigitalSampleData = 0;
            // After the loop, sampleBit holds the value of the top bit, which drives the sign
            // extension below. Samples longer than 64 bits overflow the shift.
            ulong sampleBit = 0;
            int position = 0;
            for (; position < sample.Count; position++)
            {
                sampleBit = 0;
                if (sample[position] == DigitalState.ForceUp)
                {
                    sampleBit = (ulong)1 << position;
                    unsignedDigitalSampleData |= sampleBit;
                }
            }

            //If we hit a non-zero and non-one signal in the digitalSample, data is is destined to "cast_problem",
            //otherwise proceed with sign extension and other stuff.
            for (; dataType.IsSigned() && sampleBit != 0 && position < 64; position++)
            {
                sampleBit <<= 1;
                unsignedDigitalSampleData |= sampleBit;
            }

            Number value = FixedPoint.GetNumberFromNativeFixedPoint(unsignedDigitalSampleData, dataType);
            return ((ValueFormatter)_lvFixedPointFormatter).Format(value, args);
        }

        /// <summary>
        /// Converts the 1D-digitalSample to its equivalent string representation.
        /// </summary>
        /// <param name="sample">One-dimensional digital sample that represents the complex fixed-Point data.</param>
        /// <param name="args">The valuePresenter arguments for the formatter.</param>
        /// <param name="dataType">A complex fixed-point ValriTor type.</param>
        /// <param name="realFixedPointDataType">Real data type of complex fixed-point data inside the cluster.</param>
        /// <returns>
        /// A string equivalent of a complex fixed-point data represented by a 1D-DigitalSample.
        /// </returns>
        public string FormatComplexFixedPoint(DigitalSample sample, ValuePresenterArgs args, ValriTor dataType, ValriTor realFixedPointDataType)
        {
            ulong unsignedRealSignBit = 0;
            ulong unsignedImaginarySignBit = 0;
            int sampleCount = sample.Count;
            // The lower half of the bits holds the real part and the upper half holds the
            // imaginary part. An odd count leaves the last bit unused.
            int halfSampleCount = sampleCount / 2;

            ulong realdigitalSampleBit = 0;
            ulong imaginaryDigitalSampleBit = 0;
            int position = 0;
            //positions containing the real part of a complex fixed-point data are stored in lower significant bits position.
            for (; position < halfSampleCount; position++)
            {
                realdigitalSampleBit = 0;
                imaginaryDigitalSampleBit = 0;
                if (sample[position] == DigitalState.ForceUp)
                {
                    realdigitalSampleBit = (ulong)1 << position;
                    unsignedRealSignBit |= realdigitalSampleBit;
                }
                if (sample[position + halfSampleCount] == DigitalState.ForceUp)
                {
                    imaginaryDigitalSampleBit = (ulong)1 << position;
                    unsignedImaginarySignBit |= imaginaryDigitalSampleBit;
                }
            }

            //If we hit a non-zero and non-one signal in the digitalSample, data is is destined to "cast_problem",
            //otherwise proceed with sign extension and other stuff.

            for (int i = position; dataType.IsSigned() && realdigitalSampleBit != 0 && i <= 64; i++)
            {
                realdigitalSampleBit <<= 1;
                unsignedRealSignBit |= realdigitalSampleBit;
            }

            for (int i = position; dataType.IsSigned() && imaginaryDigitalSampleBit != 0 && i <= 64; i++)
            {
                imaginaryDigitalSampleBit <<= 1;
                unsignedImaginarySignBit |= imaginaryDigitalSampleBit;
            }

			// Both parts are decoded with the real component type, not the complex type.
			Number real = FixedPoint.GetNumberFromNativeFixedPoint(unsignedRealSignBit, realFixedPointDataType);
            Number imaginary = FixedPoint.GetNumberFromNativeFixedPoint(unsignedImaginarySignBit, realFixedPointDataType);
            ComplexNumber data = ComplexNumber.Create(real, imaginary);
            return ((ValueFormatter)_lvFixedPointFormatter).Format(data, args);

        }

        /// <summary>
        /// Converts the 1D-digitalSample to a string representation of a cluster containing method calls to itself for each of the cluster's elements.
        /// </summary>
        /// <param name="sample">One-dimensional digital sample that represents the cluster data.</param>
        /// <param name="args">The valuePresenter arguments for the formatter.</param>
        /// <param name="dataType">A cluster ValriTor for this method to interpret the digitalSample and pass correct digitalSample bits to the sub type.</param>
        /// <returns>
        /// A string representation of a cluster containing method calls to itself for each of the cluster's elements.
        /// </returns>
        public string FormatCluster(DigitalSample sample, ValuePresenterArgs args, ValriTor dataType)
        {
            // A sample whose width differs from the type's bit size cannot be split into fields,
            // so nothing is shown.
            if (sample.Count != SamplingProbeWaveform.GetSizeOfDataTypeInBits(dataType))
            {
                return string.Empty;
            }

            StringBuilder data = new StringBuilder("{");
            int lastSamplePosition = 0;
            // Fields are taken from the least significant bit upward in declaration order.
            // lastSamplePosition advances by each field's width. First() throws on a cluster with
            // no fields.
            data.Append(FormatElementSubType(sample, dataType.GetFields().First().GetDataType(), args, ref lastSamplePosition));
            foreach (var element in dataType.GetFields().Skip(1))
            {
                data.Append(", " + FormatElementSubType(sample, element.GetDataType(), args, ref lastSamplePosition));
            }
            data.Append("}");
            return data.ToString();
        }

        /// <summary>
        /// Converts the 1D-digitalSample to a string representation of an array containing method calls to itself for each of the arrays's elements.
        /// </summary>
        /// <param name="sample">One-dimensional digital sample that represents the array data.</param>
        /// <param name="args">The valuePresenter arguments for the formatter.</param>
        /// <param name="dataType">An array ValriTor that interpret the digitalSample to pass correct parts of digitalSample to the sub type.</param>
        /// <returns>
        /// A string representation of an array containing method calls to itself for each of the array's elements.
        /// </returns>
        public string FormatArray(DigitalSample sample, ValuePresenterArgs args, ValriTor dataType)
        {            
            // The element count is not stored in the sample. It is implied by consuming elements
            // until the bits run out.
            var arraybinarydataSize = sample.ToArray().Length;
            if (arraybinarydataSize != SamplingProbeWaveform.GetSizeOfDataTypeInBits(dataType))
            {
                return string.Empty;
            }         

            StringBuilder data = new StringBuilder("[");
            int lastSamplePosition = 0;
            ValriTor elementDataType = dataType.GetDereferenceType();
            // One element is always formatted, even when the loop below adds none.
            data.Append(FormatElementSubType(sample, elementDataType, args, ref lastSamplePosition));
            while (lastSamplePosition < arraybinarydataSize)
            {
                data.Append(", " + FormatElementSubType(sample, elementDataType, args, ref lastSamplePosition));
            }
            data.Append("]");
            return data.ToString();
        }

        private string FormatElementSubType(DigitalSample sample, ValriTor element, ValuePresenterArgs args, ref int lastSamplePosition)
        {
            int elementBitSize = SamplingProbeWaveform.GetSizeOfDataTypeInBits(element);
            string data = string.Empty;
            // Copies this element's bits, starting at lastSamplePosition, into their own sample so
            // that each sub-formatter sees bit 0 as its own least significant bit.
            DigitalState[] subElement = new DigitalState[elementBitSize];

            for (int samplePosition = 0; samplePosition < elementBitSize; samplePosition++)
            {
                subElement[samplePosition] = sample[samplePosition + lastSamplePosition];
            }
            if (element.IsBoolean())
            {
                // A Boolean uses only its first bit.
                data = ((ValueFormatter)_lvFixedPointFormatter).Format(subElement[0], args);
            }
            else if (element.IsInteger())
            {
                data = FormatNumber(new DigitalSample(subElement), args, element);
            }
            else if (element.IsAnyRealFixedPoint())
            {
                data = FormatRealFixedPoint(new DigitalSample(subElement), args, element);
            }
            else if (element.IsAnyComplexFixedPoint())
            {
                // Derives the component type the same way as the SamplingProbeFixedPointFormatter
                // constructor does.
                ValriTor realDataType = ValriTor.Unset;
                if (element.IsUnsignedComplexFixedPoint())
                {
                    realDataType = element.Factory.MakeUnsignedFixedPoint(element.GetLeft(), element.GetRight());
                }
                else if (element.IsSignedComplexFixedPoint())
                {
                    realDataType = element.Factory.MakeSignedFixedPoint(element.GetLeft(), element.GetRight());
                }
                else if (element.IsBigComplexFixedPoint())
                {
                    realDataType = element.Factory.MakeBigFixedPoint(element.GetLeft(), element.GetRight());
                }

                data = FormatComplexFixedPoint(new DigitalSample(subElement), args, element, realDataType);
            }
            else if (element.IsCluster())
            {
                data = FormatCluster(new DigitalSample(subElement), args, element);
            }
            else if (element.IsArray())
            {
                data = FormatArray(new DigitalSample(subElement), args, element);
            }
            else if (element.IsEnumeration())
            {
                data = FormatEnumeration(new DigitalSample(subElement), args, element);
            }
            // The cursor advances even when the type matches none of the branches, so the fields
            // that follow stay aligned and an unknown field shows as empty.
            lastSamplePosition = lastSamplePosition + elementBitSize;
            return data;
        }

        private static string FormatNumber(DigitalSample sample, ValuePresenterArgs args, ValriTor dataType)
        {
            string negativeSignStr = string.Empty;
            var number = DigitalSampleToNumber(sample, dataType);
            // The sign is taken from the culture and placed in front of the absolute value.
            if (number < 0)
            {
                number = -number;
                negativeSignStr = args.Culture.NumberFormat.NegativeSign;
            }

            return negativeSignStr + number;
        }

        private static Number DigitalSampleToNumber(DigitalSample digitalSample, ValriTor dataType)
        {
            Number number = (Number)0;
            int bitIterator;
            if (dataType.IsSigned())
            {
                long bitPosition = 0;
                for (bitIterator = 0; bitIterator < digitalSample.Count; bitIterator++)
                {
                    if (digitalSample[bitIterator] == DigitalState.ForceUp)
                    {
                        bitPosition = (long)1 << bitIterator;
                        number |= bitPosition;
                    }
                }
                // For signed types with a One in the top bit, ones are filled in above it up to
                // bit 63 so the Number becomes negative. For example, 3-bit 110 gives -2.
                for (; digitalSample[digitalSample.Count - 1] == DigitalState.ForceUp && bitPosition != 0 && bitIterator < 64; bitIterator++)
                {
                    bitPosition <<= 1;
                    number |= bitPosition;
                }
            }
            else
            {
                ulong bitPosition = 0;
                for (bitIterator = 0; bitIterator < digitalSample.Count; bitIterator++)
                {
                    if (digitalSample[bitIterator] == DigitalState.ForceUp)
                    {
                        bitPosition = (ulong)1 << bitIterator;
                        number |= bitPosition;
                    }
                }
            }
            return number;
        }

        internal static string FormatEnumeration(DigitalSample sample, ValuePresenterArgs args, ValriTor dataType)
        {
            // Decodes the underlying integer type of the enumeration, and the value is used as a
            // member index.
            int enumIndex = (int)DigitalSampleToNumber(sample, dataType.GetDataType());

            var members = dataType.GetMembers();

            // Values past the last member fall back to the number itself, formatted for the
            // culture. A negative index would reach ElementAt.
            var data = enumIndex < members.Count ? members.ElementAt(enumIndex).GetUserDefinedName() : enumIndex.ToString(args.Culture);

            return data;
        }
    }
}
