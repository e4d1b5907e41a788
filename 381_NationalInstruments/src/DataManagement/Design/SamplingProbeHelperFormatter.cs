using System.Linq;
using System.Text;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataValues;
using NationalInstruments.DataTypes;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls;

namespace NationalInstruments.DataManagement.Design
{
	//
	// Summary description for SamplingProbeHelperFormatter.
	//
	// This class is meant as an encapsulation of formatting digital samples into
	// strings suitable for display by a sampling probe.
	//
	// The primary targets of this class are fixed point numbers, complex fixed point numbers,
	// clusters, and arbitrary integer values. Integer samples are formatted signed or unsigned
	// based on their data type.
	//
	// All the internal formatting for each data type is factored out into different functions;
	// clusters call these functions for each of their elements.
	//

	/// <summary>Formats digital samples into display strings.</summary>
	internal class SamplingProbeHelperFormatter
	{
	#region Constructor
		// Constructs the formatter with the default format
		public SamplingProbeHelperFormatter()
		{
			_lvFixedPointFormatter = new LVFixedPointFormatter();
		}

		public SamplingProbeHelperFormatter(string format)
		{
			_lvFixedPointFormatter = new LVFixedPointFormatter();
			_lvFixedPointFormatter.Format = format;
		}
	#endregion

		#region Public functions
		// Assumes the dataType is a simple fixed point type
		public string FormatRealFixedPoint(DigitalSample sample, ValuePresenterArgs args, ValriTor dataType)
		{
			// Only the first 64 bits fit; the value is built as a 64-bit pattern before
			// conversion.
			ulong nativeFixPtValue = 0; // Native value to be converted to a fixed point Number
			ulong sampleSpace = 0; // Used for bit manipulations
			int i = 0; // Used for index over left-to-right serial [LSB to MSB] values
			for (; i < sample.Count; i++) // Read all serial-bits in
			{
				sampleSpace = 0; // flush bit-space register
				if (sample[i] == DigitalState.One) // If we're looking at a high-bit, then
				{ // Store the value of that bit's position
					// Bit i of the sample becomes bit i of the value, so sample[0] is the least
					// significant bit.
					sampleSpace = 1ul << i;
					// Apply that position to our native, sample register
					nativeFixPtValue |= sampleSpace;
				}
			}
			
			// After having read the original string (LSB <-> MSB),
			// Perform sign extension on the remaining high-order bits
			for (; dataType.IsSigned() && sampleSpace != 0 && i < 64; i++)// If dataType is signed and the higher order bits are 1's and we aren't near an overflow, then sign-extend
			{
				// sampleSpace still holds the last set bit only when the final sample bit was One,
				// so extension runs only for a negative value; e.g. 4 bits 1011 become
				// 0xFFFFFFFFFFFFFFFB.
				sampleSpace <<= 1; // Shift sample space one left, moves location of high-order bit one order higher
				nativeFixPtValue |= sampleSpace; // Sign extend to bit
			}

			// Run that value through a "fixedPoint" converter
			Number fixedPoint = FixedPoint.GetNumberFromNativeFixedPoint(nativeFixPtValue, dataType);

			// since we're displaying the Fixed Point value as LabVIEW-style text, use the LVFixedPointFormatter to format the results
			return ((ValueFormatter)_lvFixedPointFormatter).Format(fixedPoint, args);
		}


		public string FormatComplexFixedPoint(DigitalSample sample, ValuePresenterArgs args, ValriTor dataType,
											  ValriTor realFxpDataType)
		{
			ulong nativeRealFixPtValue = 0; // real part
			ulong nativeImagFixPtValue = 0; // imaginary part
			ulong sampleSpace = 0; // Used for bit manipulations
			ulong iSampleSpace = 0; // Used for bit manipulations
			// The low half of the bits holds the real part and the high half the imaginary part;
			// with an odd count the last bit is never read.
			int realEnd = sample.Count / 2;
			int i = 0; // Used for index over left-to-right serial [LSB to MSB] values
			for (; i < realEnd; i++) // Read all serial-bits in
			{
				sampleSpace = 0; iSampleSpace = 0; // flush bit-space register
				if (sample[i] == DigitalState.One) // If we're looking at a high-bit, then
				{ // Store the value of that bit's position
					sampleSpace = 1ul << i;
					// Apply that position to our native, sample register
					nativeRealFixPtValue |= sampleSpace;
				}
				if (sample[realEnd + i] == DigitalState.One) // If we're looking at a high-bit, then
				{
					iSampleSpace = 1ul << i;
					nativeImagFixPtValue |= iSampleSpace;
				}
			}

			// After having read the original string (LSB <-> MSB),
            // Perform sign extension on the remaining high-order bits
            for (int j = i; dataType.IsSigned() && sampleSpace != 0 && j <= 64; j++)// If dataType is signed and the higher order bits are 1's and we aren't near an overflow, then sign-extend
			{
				sampleSpace <<= 1; // Shift sample space one left, moves location of high-order bit one order higher
				nativeRealFixPtValue |= sampleSpace; // Sign extend to bit
			}
			for (int j = i; dataType.IsSigned() && iSampleSpace != 0 && j <= 64; j++)// If dataType is signed and the higher order bits are 1's and we aren't near an overflow, then sign-extend
			{
				iSampleSpace <<= 1; // Shift sample space one left, moves location of high-order bit one order higher
				nativeImagFixPtValue |= iSampleSpace; // Sign extend to bit
			}

			// Run that value through a "fixedPoint" converter
			Number realValue = FixedPoint.GetNumberFromNativeFixedPoint(nativeRealFixPtValue, realFxpDataType);
			Number imagValue = FixedPoint.GetNumberFromNativeFixedPoint(nativeImagFixPtValue, realFxpDataType);
			
			// and package the fixed point numbers as complex numbers
			ComplexNumber complexFixedPoint = ComplexNumber.Create(realValue, imagValue);

			// since we're displaying the Complex Fixed Point data as LabVIEW-style fixed point text, use the LVFixedPointFormatter to format the results
			return ((ValueFormatter)_lvFixedPointFormatter).Format(complexFixedPoint, args);
		}


		public string FormatCluster(DigitalSample sample, ValuePresenterArgs args, ValriTor dataType)
		{
			// Chew out each subelement in order
			StringBuilder clusterDisplay = new StringBuilder("{");
			// The offset is shared across all fields through the ref parameter.
			int lastSamplePosition = 0;

			// A cluster is assumed to have at least one field; First throws on an empty field
			// list.
			clusterDisplay.Append(FormatClusterSubType(sample, dataType.GetFields().First().GetDataType(), args, ref lastSamplePosition));
			foreach (ValriTor element in dataType.GetFields().Skip(1))
				clusterDisplay.Append(", " + FormatClusterSubType(sample, element.GetDataType(), args, ref lastSamplePosition));
			clusterDisplay.Append("}");

			return clusterDisplay.ToString();
		}
		#endregion

		#region Private functions
		// Used to format cluster subelements
		private string FormatClusterSubType(DigitalSample sample, ValriTor element, ValuePresenterArgs args, ref int lastSamplePosition)
		{
			// Complex elements take twice their scalar width, because both parts are stored one
			// after the other in the sample.
			int bitSizeOfElement = element.IsCluster() ? SamplingProbeWaveform.GetSizeOfClusterInBits(element) : (element.IsComplex() ? (element.GetSizeOfTypeInBits() * 2) : element.GetSizeOfTypeInBits());
			string tempString = string.Empty;

			// Get the bits
			DigitalState[] clusterSubQueue = new DigitalState[bitSizeOfElement];
			// The element's bits are copied from the running offset, so elements must be read in
			// field order.
			for (int i = 0; i < bitSizeOfElement; i++)
				clusterSubQueue[i] = sample[i + lastSamplePosition];

			// Format the bits
			if (element.IsInteger())
				tempString = FormatNumber(new DigitalSample(clusterSubQueue), args, element);
			else if (element.IsAnyRealFixedPoint())
				tempString = FormatRealFixedPoint(new DigitalSample(clusterSubQueue), args, element);
			else if (element.IsAnyComplexFixedPoint())
			{
				// An element that matches none of these kinds keeps Unset as its part type.
				ValriTor tempDataType = ValriTor.Unset;
				if (element.IsUnsignedComplexFixedPoint())
					tempDataType = element.Factory.MakeUnsignedFixedPoint(element.GetLeft(), element.GetRight());
				else if (element.IsSignedComplexFixedPoint())
					tempDataType = element.Factory.MakeSignedFixedPoint(element.GetLeft(), element.GetRight());
				else if (element.IsBigComplexFixedPoint())
					tempDataType = element.Factory.MakeBigFixedPoint(element.GetLeft(), element.GetRight());
				tempString = FormatComplexFixedPoint(new DigitalSample(clusterSubQueue), args, element, tempDataType);
			}
			else if (element.IsCluster())
				tempString = FormatCluster(new DigitalSample(clusterSubQueue), args, element);
			else if (element.IsBoolean())
				tempString = ((ValueFormatter)_lvFixedPointFormatter).Format(clusterSubQueue[0], args);

			// Advancing the offset here lets the next field start right after this one.
			lastSamplePosition += bitSizeOfElement;
			return tempString;
		}

		// Formats bits, signed or unsigned,
		// as an ValriTor Number, returning
		// the resulting string.
		private string FormatNumber(DigitalSample sample, ValuePresenterArgs args, ValriTor dataType)
		{
			Number intPresentation = 0; // Native value for ValriTor number being stringize-ified
			string headerString = string.Empty;
			int i;

			// Signed values use a long register so that a set top bit makes the value negative.
			if (dataType.IsSigned()) // Sign-extend (implicitly) for negative numbers
			{
				// Read the underlying bits
				long sampleSpace = 0;
				for (i = 0; i < sample.Count; i++)
					if (sample[i] == DigitalState.One)
					{
						sampleSpace = 1L << i;
						intPresentation |= sampleSpace;
					}
				
				// Do sign extension: the number is signed like 2's complement
				for (; sample[sample.Count - 1] == DigitalState.One && sampleSpace != 0 && i < 64; i++)
				{
					sampleSpace <<= 1; // Moves the sample space region bar left atop the high order bit
					intPresentation |= sampleSpace; // Sign extend by setting high order bits
				}
			}
			else
			{
				// Read bits, no sign to extend naturally
				ulong sampleSpace = 0;
				for (i = 0; i < sample.Count; i++)
					if (sample[i] == DigitalState.One)
					{
						sampleSpace = 1ul << i;
						intPresentation |= sampleSpace;
					}
			}

			// The sign is printed with the culture's negative sign and the magnitude shown after
			// it, rather than relying on default number formatting.
			if (intPresentation < 0)
			{
				intPresentation = -intPresentation;
				headerString = args.Culture.NumberFormat.NegativeSign; // Decorate with negative symbol
			}
			
			return headerString + intPresentation;
		}
		#endregion

		#region Data members

		// used to format the raw sample data, returning LabVIEW-style, localized string
		private LVFixedPointFormatter _lvFixedPointFormatter;
		#endregion
	}
}
