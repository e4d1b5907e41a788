using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Numerics;
using System.Text;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	public partial class RadixValueFormatter
	{
		private sealed partial class RadixFormatter<TData> : IRadixFormatter<TData>
		{
			private static IGenericMaker<Func<INumericConverter>> _numericConverterMaker;

			public string Format(TData value, int radixBase, Alphabet alphabet, ContinuousNumberCompositor compositor, bool? isSigned)
			{
				// The strategies are tried in order, and the first non-null result wins:
				// non-finite special values, then bit patterns, then floating-point Dragon4, then
				// the generic numeric decomposition.
				return
					FormatSpecialValue(value, alphabet.Culture) ??
					FormatBitwise(value, radixBase, alphabet, isSigned) ??
					FormatDragon4(value, radixBase, alphabet, compositor) ??
					FormatNumeric(value, radixBase, alphabet, isSigned);
			}

			public Tuple<TData> AttemptParse(string input, int radixBase, Alphabet alphabet, ContinuousNumberCompositor compositor, out bool overflow)
			{
				overflow = false;
				// Parsing mirrors the formatting order. Overflow is reported only by the final
				// numeric step.
				return
					ParseValueWithDescriptor(input, alphabet.Culture) ??
					ParseBitwise(input, radixBase, alphabet) ??
					ParseDragon4(input, radixBase, alphabet, compositor) ??
					ParseNumeric(input, radixBase, alphabet, out overflow);
			}

			private static string FormatSpecialValue(TData value, IFormatProvider culture)
			{
				IOpComparison<TData> comparer = Default<TData>.Comparer;
				IOpFormat<TData> formatter = Default<TData>.Formatter;

				// Finite values, and types with no comparer, return null so that radix formatting
				// handles them. Only non-finite values such as NaN or infinities are formatted as
				// text here.
				if (IsStandardValue(value, comparer))
				{
					// A standard value falls through to radix formatting.
					return null;
				}
				if (formatter != null)
				{
					// A special value with a well-behaved descriptor.
					string s = formatter.ToString(value, null, culture);
					return s;
				}

				// A special value without a well-behaved descriptor.
				return string.Format(culture, "{0}", value);
			}

			private static string FormatBitwise(TData value, int radixBase, Alphabet alphabet, bool? isSigned)
			{
				IOpConversion<TData, DigitalSample> converter = MathUtility.GetDigitalSampleConverter<TData>();
				if (converter == null)
				{
					// All instances of TData do not supports converting to DigitalSample.
					return null;
				}

				DigitalSample sample;
				if (converter.TryConvert(value, out sample) != ConversionResult.Success)
				{
					// This instance of TData does not supports converting
					// to DigitalSample; let formatting fall through.
					return null;
				}

				return FormatSample(sample, radixBase, alphabet, isSigned);
			}

			private static string FormatDragon4(TData value, int radixBase, Alphabet alphabet, ContinuousNumberCompositor compositor)
			{
				bool isNegative, isOnLowerBoundary;
				BigInteger significand;
				RadixBase sourceBase;
				int exponent;

				// A source base below 2 cannot drive Dragon4, so the value falls through to
				// numeric formatting.
				if (compositor == null ||
					!compositor.TryDecomposeContinuousValue(value, out isNegative, out significand, out sourceBase, out exponent, out isOnLowerBoundary) ||
					(byte)sourceBase < 2)
				{
					return null;
				}

				var formatter = new Dragon4FreeFormatter(alphabet, radixBase, !isNegative);
				Dragon4(formatter, significand, (byte)sourceBase, exponent, isOnLowerBoundary);
				return formatter.GetResult();
			}

			private static string FormatNumeric(TData value, int radixBase, Alphabet alphabet, bool? isSigned)
			{
				// Arithmetic conversion is not provided -- let formatting fall through
				INumericConverter converter = GetNumericConverter();
				if (converter == null)
				{
					return null;
				}

				bool truncated;
				// When Signed is null, signedness comes from whether the type's descriptor is
				// IOpSigned. The truncated output actually reports that the value was negative.
				var result = converter.ToBinary(value, isSigned ?? (Default<TData>.Descriptor is IOpSigned<TData>), out truncated);
				string integralPart = FormatSample(result.Item1, radixBase, alphabet, false);
				// Fraction bits are formatted as a fraction: an empty fraction returns null, so no
				// separator is written.
				string fractionalPart = FormatSampleWithIrregularBase(result.Item2, radixBase, alphabet, true, false, true);
				if (truncated)
				{
					integralPart = alphabet.NegativeSign + integralPart;
				}
				if (!string.IsNullOrEmpty(fractionalPart))
				{
					return integralPart + alphabet.FractionSeparator + fractionalPart;
				}
				return integralPart;
			}

			private static void Dragon4(IDragon4Processor processor, BigInteger significand, int sourceBase, int exponent, bool isBoundaryValue)
			{
				// Fast path: if the value is trivially zero there is no need for
				// each procedure to handle zero. This check does not need to compute
				// an exponent or radix shifting. Call ReceiveDigits directly to
				// signal as such to the formatting procedure.
				if (significand == 0)
				{
					// Zero never reaches the digit loop. A single 0 digit at position 0 is emitted
					// instead.
					processor.ReceiveDigit(0, 0);
					return;
				}

				// Prevent repeated conversions implied by the algorithm.
				var targetBase = (BigInteger)processor.TargetBase;

				// Calculate the divisor and divident of the target radix-multiply
				int shift = Math.Max(exponent, 0);
				int negativeShift = Math.Max(0, -exponent);

				BigInteger residual = ShiftBySourceBase(significand, sourceBase, shift);
				BigInteger scale = ShiftBySourceBase(BigInteger.One, sourceBase, negativeShift);
				BigInteger lowerMask = ShiftBySourceBase(BigInteger.One, sourceBase, shift);
				BigInteger upperMask = lowerMask;
				int k = InitializeDragon4(isBoundaryValue, sourceBase, targetBase, ref residual, ref scale, ref lowerMask, ref upperMask);

				bool underflow, overflow, done;
				int proposedDigit;
				do
				{
					// Decrement the loop index to identify the precision of DataDigit.
					k--;

					// Fused multiple-and-divide (separated to argument-pass DataDigit and Residual).
					BigInteger intermediary = residual * targetBase;
					proposedDigit = (int)(intermediary / scale);
					residual = intermediary % scale;

					// These calculations are legal in the current state.
					lowerMask *= targetBase;
					upperMask *= targetBase;

					// These calulcated scaled values for testing remainder comparisons.
					BigInteger scaledResidual = 2 * residual;
					underflow = scaledResidual < lowerMask;
					// Underflow means the remainder is within the lower gap, and overflow means it
					// is within the upper gap. Either way the digits so far already identify the
					// value uniquely.
					overflow = scaledResidual > 2 * scale - upperMask;

					// Only generate a digit if the routine will not underflow or overflow
					done = underflow | overflow && !processor.ForceDigitGeneration(k);

					if (!done)
					{
						// Pass the coefficient, "the scientific notation precision (k as the signed integral exponent)",
						// and "the just place to place the decimal point (k == 0, decimal point comes next)".
						processor.ReceiveDigit(proposedDigit, k);
					}
				}
				while (!done);

				// Round the last digit up or down; on a tie, round so that the digit becomes even.
				bool roundUp;
				if (underflow != overflow)
				{
					roundUp = overflow;
				}
				else
				{
					int compareResult = BigInteger.Compare(2 * residual, scale);
					// On a tie, an odd digit is rounded up so that the final digit is even.
					roundUp = compareResult == 0 ? proposedDigit % 2 == 1 : compareResult > 0;
				}
				int resultingDigit = roundUp ? proposedDigit + 1 : proposedDigit;
				processor.ReceiveDigit(resultingDigit, k);

				// If digit generation stopped above the units place, pad with zeros down to it.
				if (k > 0)
				{
					// When digit generation stops above the units place, a 0 at k = 0 makes the
					// formatter pad with zeros down to the units.
					processor.ReceiveDigit(0, 0);
				}
			}

			private static BigInteger ShiftBySourceBase(BigInteger value, int sourceBase, int shiftAmount)
			{
				BigInteger sourceBasePower = BigInteger.Pow(sourceBase, shiftAmount);
				return value * sourceBasePower;
			}

			private static int InitializeDragon4(bool isBoundaryValue, int sourceBase, BigInteger radixBase,
				ref BigInteger residual, ref BigInteger scale, ref BigInteger lowerMask, ref BigInteger upperMask)
			{
				// If we are on a lower boundary, scale number towards upper boundary.
				// The fractional parts of the numbers become relatively smaller.
				//
				// [=====O==|======]
				// becomes
				// [=========O==|=========]
				if (isBoundaryValue)
				{
					// On a lower boundary the gap below the value is half the gap above, so
					// everything except the lower mask is scaled by the source base.
					upperMask = ShiftBySourceBase(upperMask, sourceBase, 1);
					residual = ShiftBySourceBase(residual, sourceBase, 1);
					scale = ShiftBySourceBase(scale, sourceBase, 1);
				}

				int outputExponent = 0;

				// Move the starting point up if the residual and scale are too low.
				// The magnitude of the residual relative to the scale becomes smaller.
				//
				// [======O==|========]
				// becomes
				// [=================O==|=============]
				while (residual < CeilingDivision(scale, radixBase))
				{
					outputExponent--;
					residual = residual * radixBase;
					lowerMask = lowerMask * radixBase;
					upperMask = upperMask * radixBase;
				}

				// Move the starting point down if the residual and scale are too high.
				// The magnitude of the residual relative to the scale becomes larger.
				//
				// [=================O==|=============]
				// becomes
				// [====o==============|=======]
				while (2 * residual + upperMask >= 2 * scale)
				{
					scale = scale * radixBase;
					outputExponent++;
				}

				// Return k, the signed integral exponent, for the extent of the algorithm.
				return outputExponent;
			}

			private static BigInteger CeilingDivision(BigInteger numerator, BigInteger denominator)
			{
				// Integer ceiling for positive operands. For example, (10 + 3 - 1) / 3 = 4.
				return (numerator + denominator - 1) / denominator;
			}

			private static string FormatSample(DigitalSample sample, int radixBase, Alphabet alphabet, bool? isSigned)
			{
				if (sample.Count == 0)
				{
					// Radix formatting of "No States"
					return string.Empty;
				}

				// An explicit Signed setting makes the value numeric, which turns on sign handling
				// and stripping of leading zero bits.
				bool isNumeric = isSigned.HasValue || Default<TData>.Descriptor is IOpNumeric<TData>;
				bool isSigned2 = isSigned ?? (isNumeric && Default<TData>.Descriptor is IOpSigned<TData>);

				int bitCount;
				// Powers of two use fixed bit groups per digit. Any other base needs a full
				// integer conversion.
				if (!TryGetBitCount(radixBase, out bitCount))
				{
					// Bases that are not powers of two, such as decimal.
					return FormatSampleWithIrregularBase(sample, radixBase, alphabet, isNumeric, isSigned2, false);
				}
				if (bitCount == 1)
				{
					// Binary is reserved for special cases and does not
					// need a lookup table for conversion.
					return FormatSampleBinary(sample, alphabet, isNumeric, isSigned2);
				}
				// Octadecimal, Hexadecimal, and D32.
				return FormatSampleBitwise(sample, bitCount, alphabet, isNumeric, isSigned2);
			}

			private static string FormatSampleBinary(DigitalSample sample, Alphabet alphabet, bool isNumeric, bool isSigned)
			{
				bool isPositive;
				// GetLastIndex may replace the sample with its two's-complement magnitude and drop
				// the sign bit, so the loop reads the adjusted sample.
				int index = GetLastIndex(ref sample, isNumeric, isSigned, out isPositive);

				var sb = alphabet.CreateStringBuilder(index, isPositive);
				for (int i = index; i >= 0; i--)
				{
					DigitalState state = sample[i];
					char newChar = alphabet.GetBinaryCharacter(state);
					sb.Append(newChar);
				}
				return sb.ToString();
			}

			private static string FormatSampleBitwise(DigitalSample sample, int bitCount, Alphabet alphabet, bool isNumeric, bool isSigned)
			{
				bool isPositive;
				int last = GetLastIndex(ref sample, isNumeric, isSigned, out isPositive);

				// Number of digits, each holding bitCount bits
				int maxLength = (int)Math.Ceiling((last + 1.0) / bitCount);

				int maximumClockValue = 1 << checked(bitCount - 1);
				int clockValue = maximumClockValue;
				// Offset into the first digit so that a short top group is right-aligned. For 10
				// bits in hex, (4 - 10 % 4) % 4 = 2, so the first digit holds 2 bits.
				int byteIndex = checked(bitCount - (last + 1) % bitCount) % bitCount;
				int delta = clockValue >> byteIndex;
				int accumulator = 0;

				var sb = alphabet.CreateStringBuilder(maxLength, isPositive);
				for (int i = last; i >= 0; i--)
				{
					if (accumulator >= 0)
					{
						DigitalState state = sample[i];
						if (state == DigitalState.ForceUp)
						{
							accumulator = checked(accumulator + delta);
						}
						else if (state != DigitalState.ForceDown)
						{
							// An X or Z state anywhere in a group marks the whole digit invalid,
							// and the indexer turns -1 into '?'.
							accumulator = -1;
						}
					}

					// The bit weight halves within a group. When it reaches 1 the group is
					// complete, its digit is written, and the next group starts at full weight.
					if (delta > 1)
					{
						delta >>= 1;
					}
					else
					{
						sb.Append(alphabet[accumulator]);
						accumulator = 0;
						delta = maximumClockValue;
					}
				}
				return sb.ToString();
			}

			private static string FormatSampleWithIrregularBase(DigitalSample sample, int radixBase, Alphabet alphabet, bool isNumeric,
				bool isSigned, bool isFraction)
			{
				bool isPositive;
				int last = GetLastIndex(ref sample, isNumeric, isSigned, out isPositive);
				if (isFraction && last < 0)
				{
					return null;
				}

				BigInteger delta = BigInteger.One;
				BigInteger accumulator = BigInteger.Zero;
				// Bit 0 is the least significant. An invalid state stops accumulation early.
				for (int i = 0; accumulator >= 0 && i <= last; i++)
				{
					DigitalState state = sample[i];
					if (state == DigitalState.ForceUp)
					{
						accumulator += delta;
					}
					else if (state != DigitalState.ForceDown)
					{
						accumulator = -1;
					}
					delta <<= 1;
				}

				string result;
				if (accumulator < 0)
				{
					result = Invalid;
				}
				else if (isFraction)
				{
					var sb = alphabet.CreateStringBuilder(0, true);
					// The fraction value is accumulator / 2^Count. For example, bits 1,1 give 3 /
					// 4 = 0.75.
					var divisor = BigInteger.Pow(2, sample.Count);
					FormatFractionSample(sb, accumulator, divisor, radixBase, alphabet);
					result = sb.ToString();
				}
				else
				{
					// Radix formatting of "Greater than zero"
					var @base = (BigInteger)radixBase;
					var sb = alphabet.CreateStringBuilder(0, true);
					do
					{
						int accu = (int)(accumulator % @base);
						sb.Append(alphabet[accu]);
						accumulator /= @base;
					}
					while (accumulator > 0);

					if (!isPositive)
					{
						// Digits are produced least significant first, so the sign is appended
						// last and lands in front after Reverse.
						sb.Append(alphabet.NegativeSign);
					}

					Reverse(sb);

					result = sb.ToString();
				}
				return result;
			}

			// Calulate the longest real-world significand for a radix float-point string.
			// Given the sample size, worst-case exponent magnitude, and the radix, this
			// calulation estimates the longest string representation of a sample that fits
			// within the area between the lower and upper-bounds. The result will fit within
			// a floating-point double and can be cast to an int.
			private static void FormatFractionSample(StringBuilder sb, BigInteger accumulator, BigInteger divisor, BigInteger radixBase, Alphabet alphabet)
			{
				// m is the digit budget: the number of significant bits converted to target
				// digits, plus 2. For example, accumulator 3 has 2 bits, so m = 2 + floor(2 / log2
				// 10) = 2.
				double psigRange = 1 + Math.Floor(BigInteger.Log(accumulator, 2));
				double m = 2 + Math.Floor(psigRange / BigInteger.Log(radixBase, 2));

				int runExcess = 0;
				int runSpan = 0;
				var scale = BigInteger.One;
				while (sb.Length <= m)
				{
					scale *= radixBase;
					int digit = (int)(accumulator * scale / divisor % radixBase);
					sb.Append(alphabet[digit]);
					if (digit != 0)
					{
						if (runExcess > 0)
						{
							// A non-zero digit after zeros starts a new run.
							runExcess = 0;
							runSpan = 1;
						}
						else
						{
							runSpan++;
						}
					}
					else
					{
						runExcess++;
						if (runSpan == 0)
						{
							// Leading zeros do not count toward the significant digits.
							m++;
						}
					}
				}

				if (sb.Length > m)
				{
					// After hitting the budget, a multi-digit run drops its last, imprecise digit.
					if (sb.Length - runExcess > 1 && runSpan > 1)
					{
						runExcess++;
					}
				}
				char zero = alphabet[0];
				// Trailing zeros are trimmed, but at least one digit is always kept.
				for (; sb.Length - runExcess > 1 && sb[sb.Length - runExcess - 1] == zero; runExcess++)
				{
				}
				sb.Remove(sb.Length - runExcess, runExcess);
			}

			private static Tuple<TData> ParseValueWithDescriptor(string input, CultureInfo culture)
			{
				// Perform standard parsing with descriptor if it is available.
				TData result;
				var parser = Default<TData>.Formatter;
				// A parsed finite value is rejected here so that radix digits get parsed. This
				// path accepts only special values such as NaN.
				if (parser == null || !parser.TryParse(input, null, culture, out result) ||
					IsStandardValue(result, Default<TData>.Comparer))
				{
					// Parser does not exist, parsing failed, or the parsed value is unwanted.
					// Fall through to special-case parsing.
					return null;
				}
				return Tuple.Create(result);
			}

			private static Tuple<TData> ParseBitwise(string input, int radixBase, Alphabet alphabet)
			{
				var descriptor = DataTypeDescriptors.GetConverter<DigitalSample, TData>();
				DigitalSample sample;
				if (descriptor == null || !ParseSample(input, radixBase, alphabet, out sample))
				{
					// This instance of TData does not supports converting
					// from DigitalSample, or DigitalSample could not be parsed;
					// do not attempt conversion.
					return null;
				}

				TData result;
				if (descriptor.TryConvert(sample, out result) != ConversionResult.Success)
				{
					// Conversion failed.
					return null;
				}

				return Tuple.Create(result);
			}

			private static Tuple<TData> ParseDragon4(string input, int radixBase, Alphabet alphabet, ContinuousNumberCompositor compositor)
			{
				if (compositor == null)
				{
					return null;
				}

				int targetSignificandAccuracy;
				RadixBase targetBase;
				compositor.GetComposeParameterRequirements<TData>(out targetBase, out targetSignificandAccuracy);

				TData result;
				bool isNegative;
				BigInteger significand;
				int exponent;

				// Parse and convert significand and exponent to the target base.
				if (!ParseAndConvertBaseDragon4(input, radixBase, alphabet, (byte)targetBase, targetSignificandAccuracy,
				   out isNegative, out significand, out exponent) ||
					!MathUtility.IsSuccess(compositor.TryComposeContinuousValue(isNegative, significand, targetBase, exponent, out result)))
				{
					// This instance of TData does not supports converting
					// to integers, integer parsing failed, radix base is not
					// valid, or a result is unable to compose given the inputs.
					return null;
				}

				return Tuple.Create(result);
			}

			private static Tuple<TData> ParseNumeric(string input, int radixBase, Alphabet alphabet, out bool overflow)
			{
				var converter = GetNumericConverter();
				if (converter == null)
				{
					overflow = false;
					return null;
				}

				// A converter is available for this TData; do the parse
				return converter.FromString(input, radixBase, alphabet, out overflow) ??
					converter.BitwiseIntegerFromString(input, radixBase, alphabet, ref overflow);
			}

			private static bool ParseSample(string input, int radixBase, Alphabet alphabet, out DigitalSample sample)
			{
				bool success;
				List<DigitalState> states;

				// Empty input parses as an empty sample, matching how an empty sample formats as
				// an empty string.
				if (input.Length == 0)
				{
					// Empty string corresponds to an empty sample,
					// as empty results are reversible. Return a
					// DigitalSample, not null.
					states = null;
					success = true;
				}
				else
				{
					int maximumCapacity;
					int bitCount;
					if (!TryGetBitCount(radixBase, out bitCount))
					{
						// Bases that are not powers of two, such as decimal.
						states = new List<DigitalState>();
						maximumCapacity = ParseStatesWithIrregularBase(input, radixBase, alphabet, states);
					}
					else
					{
						// Every valid digit adds exactly bitCount states. A shorter list means a
						// digit was rejected, and the comparison with states.Count below detects
						// that.
						maximumCapacity = bitCount * input.Length;
						states = new List<DigitalState>(maximumCapacity);
						if (radixBase == 2)
						{
							// Binary is reserved for special cases and does not
							// need a lookup table for conversion.
							ParseStatesBinary(input, alphabet, states);
						}
						else
						{
							// Octadecimal, Hexadecimal, and D32.
							ParseStatesBitwise(input, radixBase, alphabet, bitCount, states);
						}
					}

					// Results are acquired in big-endian low-to-high order, reverse to order
					// correctly to generate correct states during acquisition and to then
					// put results into their correct order.
					states.Reverse();

					// Wrap results as a sample.
					success = states.Count == maximumCapacity;
				}

				sample = new DigitalSample(states);
				return success;
			}

			private static void ParseStatesBinary(string input, Alphabet alphabet, List<DigitalState> states)
			{
				DigitalState state;
				for (int i = 0; i < input.Length && alphabet.TryGetBinaryState(input[i], out state); i++)
				{
					states.Add(state);
				}
			}

			private static void ParseStatesBitwise(string input, int radixBase, Alphabet alphabet, int bitCount,
				List<DigitalState> states)
			{
				var converter = MathUtility.GetDigitalSampleConverter<int>();
				foreach (var c in input)
				{
					DigitalSample sample;
					int hexToD32Result = alphabet[c];
					if (converter.TryConvert(hexToD32Result, out sample) != ConversionResult.Success ||
						!IsValidDigit(radixBase, hexToD32Result))
					{
						// Conversion failed.
						break;
					}

					// Repack as a sample.
					for (int bit = bitCount - 1; bit >= 0; bit--)
					{
						states.Add(sample[bit]);
					}
				}
			}

			private static int ParseStatesWithIrregularBase(string input, int radixBase, Alphabet alphabet,
				List<DigitalState> states)
			{
				// Parsing of "Greater than zero" condition
				int lastIndex = int.MaxValue;
				var divisor = (BigInteger)radixBase;
				BigInteger digit = BigInteger.Zero;
				// After an invalid digit, lastIndex becomes -1, which ends the loop and makes the
				// capacity check fail.
				for (int i = 0; lastIndex > 0 && i < input.Length; i++)
				{
					char c = input[i];
					int currentResult = alphabet[c];
					if (IsValidDigit(radixBase, currentResult))
					{
						digit = digit * divisor + currentResult;
					}
					else
					{
						lastIndex = -1;
						digit = BigInteger.Zero;
					}
				}

				// Split the value into binary states.
				var bit = (BigInteger)2;
				// Always emits at least one state, so "0" parses to a single Low.
				do
				{
					BigInteger remainder;
					digit = BigInteger.DivRem(digit, bit, out remainder);
					var state = remainder == BigInteger.Zero ? DigitalState.ForceDown : DigitalState.ForceUp;
					states.Add(state);
				}
				while (digit > BigInteger.Zero);

				// With valid input this equals states.Count, so the success check passes. With
				// invalid input -1 forces it to fail.
				return Math.Min(lastIndex, states.Count);
			}

			private static bool ParseAndConvertBaseDragon4(string input, int radixBase, Alphabet alphabet, int targetRadixBase,
				int minimumSignificandAccuracy,
				out bool isNegative, out BigInteger significand, out int exponent
			)
			{
				// Match negative and positive signs.
				int i;
				if (MatchSubstring(input, alphabet.NegativeSign, 0))
				{
					isNegative = true;
					i = alphabet.NegativeSign.Length;
				}
				else if (MatchSubstring(input, alphabet.PositiveSign, 0))
				{
					isNegative = false;
					i = alphabet.PositiveSign.Length;
				}
				else
				{
					isNegative = false;
					i = 0;
				}

				int fractionSeparatorStart;
				int fractionSeparatorEnd;
				exponent = FindFractionSeparator(input, alphabet, out fractionSeparatorStart, out fractionSeparatorEnd)
					? 1 + fractionSeparatorEnd - input.Length
					: 0;

				significand = BigInteger.Zero;
				BigInteger weight = BigInteger.One;
				bool done = i < input.Length;
				// Digits are read from the right, with weights growing by the base. A digit that
				// is invalid, or is a sign character in the middle, stops the loop and fails the
				// parse.
				for (int digitIndex = input.Length - 1; done && digitIndex >= i; digitIndex--)
				{
					// Skip the fragction separator
					if (digitIndex < fractionSeparatorStart || digitIndex > fractionSeparatorEnd)
					{
						char c = input[digitIndex];
						int digit = alphabet[c];
						significand = significand + digit * weight;
						weight *= radixBase;
						done = IsValidDigit(radixBase, digit);
					}
				}

				// Convert the notation and dynamic range to u.f counter at target radix.
				// Use the radix base of the newly formed variable to signal whether the decimal
				// format is valid and can continue.
				if (done && radixBase != targetRadixBase)
				{
					// To prevent losing precision, oversample by inflating the required precision.
					const double OverSamplingInflationCoefficient = 1.15;
					// For example, a requirement of 53 digits becomes int(53 × 1.15) = 60
					// generated digits.
					int iterations = (int)(minimumSignificandAccuracy * OverSamplingInflationCoefficient);

					// Convert the big float to the new base.
					var dragon4Converter = new Dragon4Converter(targetRadixBase, iterations);
					// The value is treated as a boundary so that the lower gap is narrower, and
					// the converter forces digits up to the requested count.
					Dragon4(dragon4Converter, significand, radixBase, exponent, true);
					var result = dragon4Converter.GetResult();
					significand = result.Item1;
					exponent = result.Item2;
				}
				return done;
			}

			private static bool IsValidDigit(int radixBase, int digit)
			{
				return digit >= 0 && digit < radixBase;
			}

			private static bool IsStandardValue(TData value, IOpComparison<TData> comparer)
			{
				return comparer == null || MathUtility.IsFinite(comparer, value);
			}

			private static void Reverse(StringBuilder sb)
			{
				int half = sb.Length / 2;
				var last = sb.Length - 1;
				for (int i = 0; i < half; i++)
				{
					char c = sb[i];
					sb[i] = sb[last - i];
					sb[last - i] = c;
				}
			}

			private static bool MatchSubstring(string input, string target, int i)
			{
				return string.Compare(input, i, target, 0, target.Length, StringComparison.OrdinalIgnoreCase) == 0;
			}

			private static bool FindFractionSeparator(string input, Alphabet alphabet, out int fractionSeparatorStart,
				out int fractionSeparatorEnd)
			{
				// A missing separator gives IndexOf -1, which as uint is huge, so the start clamps
				// to input.Length. The end is then at or past the last index, so no fraction
				// digits exist.
				fractionSeparatorStart = (int)Math.Min((uint)input.Length, (uint)input.IndexOf(alphabet.FractionSeparator, StringComparison.Ordinal));
				fractionSeparatorEnd = fractionSeparatorStart + alphabet.FractionSeparator.Length - 1;
				return fractionSeparatorStart < input.Length;
			}

			private static bool TryGetBitCount(int radixBase, out int bitCount)
			{
				bitCount = 0;

				// Count the halvings down to one; a base that is not a power
				// of two has no bit count.
				for (int i = radixBase; i > 1; i /= 2)
				{
					bitCount++;
					if (i % 2 != 0)
					{
						bitCount = 1;
						return false;
					}
				}

				return true;
			}

			private static int GetLastIndex(ref DigitalSample sample, bool isNumeric, bool isSigned, out bool isPositive)
			{
				int index = sample.Count - 1;
				// A single bit has no separate sign bit, so it is always treated as unsigned.
				if (isSigned && index > 0)
				{
					// Evaluate the most significant bit and convert negative numbers
					// to two's complement.
					DigitalState isNegativeState = sample[index];
					isPositive = isNegativeState != DigitalState.ForceUp;

					// X and Z sort above High. The sample is left unconverted, and formatting
					// marks the affected digits invalid.
					if (isNegativeState > DigitalState.ForceUp)
					{
						// Return early if X or Z.
						return index;
					}

					if (!isPositive)
					{
						// Convert to two's complement (value is magnitude, not value)
						DigitalState[] result = TwosComplement(sample, ref index);

						// If there was a high coming out, then the value was zero
						if (result == null)
						{
							isPositive = true;
							return index;
						}

						// Two's complemnt applied; wrap the compliment as a sample
						sample = new DigitalSample(result);
					}

					// Drop the sign bit
					index--;
				}
				else
				{
					isPositive = true;
				}
				if (isNumeric)
				{
					// Strip trailing zeros from numbers.
					for (; index > 0 && sample[index] == DigitalState.ForceDown; index--)
					{
					}
				}
				return index;
			}

			/// <summary>
			/// Returns the two's complement of the bits of the sample up to <paramref name="index"/>, or null when the
			/// bits hold no high bit (the value is zero) or a state other than high and low.
			/// </summary>
			private static DigitalState[] TwosComplement(DigitalSample sample, ref int index)
			{
				var bits = new DigitalState[index + 1];
				for (int i = 0; i <= index; i++)
				{
					bits[i] = sample[i];
				}

				bool carry;
				TwosComplement(ref bits, out carry);
				return carry ? null : bits;
			}

			private static void TwosComplement<TList>(ref TList twosComplement, out bool carry)
				where TList : class, IList<DigitalState>
			{
				// Bit 0 is the least significant. Bits up to and including the first High are
				// kept, and every bit after it is flipped.
				carry = true;
				for (int i = 0; twosComplement != null && i < twosComplement.Count; i++)
				{
					switch (twosComplement[i])
					{
						case DigitalState.ForceDown:
							if (!carry)
							{
								twosComplement[i] = DigitalState.ForceUp;
							}
							break;
						case DigitalState.ForceUp:
							if (carry)
							{
								carry = false;
							}
							else
							{
								twosComplement[i] = DigitalState.ForceDown;
							}
							break;
						default:
							// An unknown state has no complement.
							twosComplement = default (TList);
							carry = false;
							break;
					}
				}
			}

			private static INumericConverter GetNumericConverter()
			{
				if (_numericConverterMaker == null)
				{
					// Types with bitwise operations get the converter that can also read
					// two's-complement bit patterns on overflow.
					_numericConverterMaker = GenericMemberUtility.CreateTypeMaker<INumericConverter>(typeof(RadixFormatter<>.BitwiseNumericConverter<>), typeof(RadixFormatter<>.NumericConverter<>));
				}

				// Null means this TData has no arithmetic operations, so the numeric paths
				// decline.
				return _numericConverterMaker.Make(typeof(TData))?.Invoke();
			}

			/// <summary>
			/// An adapter interface specifically for implementation in the Dragon4 algorithm.
			/// </summary>
			private interface IDragon4Processor
			{
				int TargetBase { get; }

				/// <summary>
				/// A hook function for Dragon4 generation to rely back upon.
				/// </summary>
				/// <param name="digit">A digit that has been accepted by the algorithm as formatible.</param>
				/// <param name="k">The signed integral exponent (of scientific notation).</param>
				void ReceiveDigit(int digit, int k);

				/// <summary>
				/// Allows the Dragon4 algorithm to ask whether the current estimation path
				/// (as expoessed by the signed integral exponent, <paramref name="k"/>) is
				/// acceptable to use, or if the magnitude should be extended for a precision
				/// representation.
				/// </summary>
				/// <param name="k">The signed integral exponent.</param>
				bool ForceDigitGeneration(int k);
			}

			private sealed class Dragon4FreeFormatter : IDragon4Processor
			{
				private readonly Alphabet _alphabet;
				private readonly StringBuilder _sb;
				private int? _previousDigitPosition;

				public Dragon4FreeFormatter(Alphabet alphabet, int targetBase, bool isPositive)
				{
					_alphabet = alphabet;
					TargetBase = targetBase;
					_sb = alphabet.CreateStringBuilder(0, isPositive);
				}

				public int TargetBase { get; }

				public string GetResult()
				{
					return _sb.ToString();
				}

				public void ReceiveDigit(int digit, int k)
				{
					if (k < 0)
					{
						if (!_previousDigitPosition.HasValue)
						{
							char zero = _alphabet[0];
							int sigDigits = -k - 1;
							// The first digit is fractional, so "0." and the zeros between it and
							// the first significant digit are written out. For k = -3 this gives
							// "0.00" before the digit.
							_sb.Append(zero);
							_sb.Append(_alphabet.FractionSeparator);
							_sb.Append(zero, sigDigits);
						}
						else if (_previousDigitPosition >= 0)
						{
							_sb.Append(_alphabet.FractionSeparator);
						}
					}

					// A gap in positions writes the digit repeatedly, which fills the skipped zero
					// positions. Dragon4 only ever skips positions with zeros, and the 0 received
					// at k = 0 pads down to the units.
					int zeros = _previousDigitPosition - k ?? 1;
					char c = _alphabet[digit];
					_sb.Append(c, zeros);

					_previousDigitPosition = k;
				}

				public bool ForceDigitGeneration(int k)
				{
					return false;
				}
			}

			private sealed class Dragon4Converter : IDragon4Processor
			{
				private readonly int _requiredDigitCount;
				private int? _previousDigitPosition;
				private int _receivedDigitCount;
				private BigInteger _significand;
				private int _exponent;

				public Dragon4Converter(int targetBase, int requiredDigitCount)
				{
					TargetBase = targetBase;
					_requiredDigitCount = requiredDigitCount;
				}

				public int TargetBase { get; }

				public Pair<BigInteger, int> GetResult()
				{
					return Create.Pair(_significand, _exponent);
				}

				public void ReceiveDigit(int digit, int k)
				{
					if (!_previousDigitPosition.HasValue)
					{
						// This is the first digit, set a zero-pass
						_significand = digit;
						_exponent = k;
						if (digit == 0)
						{
							// A leading zero does not count as a received digit.
							_receivedDigitCount--;
						}
					}
					else if (digit != 0)
					{
						// Submit the digit to correct the sample to the required scale
						int shift = _exponent - k;
						// Zero digits are not multiplied in straight away. The next non-zero digit
						// catches up by shifting over the whole gap at once.
						BigInteger weight = BigInteger.Pow(TargetBase, shift);
						_significand = _significand * weight + digit;
						_exponent -= shift;
					}

					int zeros = _previousDigitPosition - k ?? 1;
					_receivedDigitCount += zeros;
					_previousDigitPosition = k;
				}

				public bool ForceDigitGeneration(int k)
				{
					// Keep generating digits until the required digit count is reached.
					return _receivedDigitCount < _requiredDigitCount;
				}
			}

			private interface INumericConverter
			{
				Pair<DigitalSample, DigitalSample> ToBinary(TData value, bool isSigned, out bool isNegative);

				Tuple<TData> FromString(string input, int radixBase, Alphabet alphabet, out bool overflow);

				Tuple<TData> BitwiseIntegerFromString(string input, int radixBase, Alphabet alphabet, ref bool overflow);
			}

			private class NumericConverter<TOperations> : INumericConverter
				where TOperations : struct,
					IOpComparison<TData>,
					IOpNumeric<TData>, IOpAddition<TData, TData>,
					IOpDivision<TData, TData>, IOpScalarMultiplication<TData>
			{
				protected static readonly TOperations Ops = new TOperations();

				/// <summary>
				/// Converts to the fixed-point binary representation of TData.
				/// </summary>
				/// <param name="value">The value to convert.</param>
				/// <param name="isSigned">Whether the value's type is signed.</param>
				/// <param name="isNegative">True if the value is negative; the result holds its magnitude.</param>
				/// <returns>
				/// Item1: Integral DigitalSample <br/>
				/// Item2: Fractional DigitalSample
				/// </returns>
				public Pair<DigitalSample, DigitalSample> ToBinary(TData value, bool isSigned, out bool isNegative)
				{
					// Values are split into magnitude and sign. Calling AbsoluteValue on an
					// unsigned type would fail the cast, but unsigned values are never negative.
					isNegative = Ops.Compare(value, Ops.Zero) < 0;
					TData magnitude = isNegative
						? ((object)Ops).AssertType<IOpSigned<TData>>().AbsoluteValue(value)
						: value;

					TData one = Ops.One;
					TData two = Ops.Multiply(one, 2);

					// Decompose the integral part, least significant bit first.
					var integral = new List<DigitalState>();
					TData placeValue = one;
					TData nextPlaceValue = two;
					do
					{
						TData remainder = Ops.Remainder(magnitude, nextPlaceValue);
						integral.Add(Ops.Compare(remainder, placeValue) >= 0 ? DigitalState.ForceUp : DigitalState.ForceDown);
						placeValue = nextPlaceValue;

						// Stops once the next place value exceeds the magnitude, or when doubling
						// would overflow the type.
						if (Ops.Compare(nextPlaceValue, magnitude) > 0)
						{
							break;
						}
					}
					while (MathUtility.IsSuccess(Ops.TryMultiply(nextPlaceValue, 2, out nextPlaceValue)));

					// Decompose the fractional part by doubling until no fraction remains.
					var fractional = new List<DigitalState>();
					TData scaled = magnitude;
					// Doubling pulls one fraction bit at a time into the integer part. It stops
					// when no fraction remains, or when doubling would overflow.
					while (Ops.Compare(Ops.Remainder(scaled, one), Ops.Zero) > 0 &&
						MathUtility.IsSuccess(Ops.TryMultiply(scaled, 2, out scaled)))
					{
						fractional.Add(Ops.Compare(Ops.Remainder(scaled, two), one) >= 0 ? DigitalState.ForceUp : DigitalState.ForceDown);
					}

					// Bits were produced most significant first, so they are reversed to put bit 0
					// first, matching the integral sample.
					fractional.Reverse();
					return Create.Pair(new DigitalSample(integral), new DigitalSample(fractional));
				}

				public Tuple<TData> FromString(string input, int radixBase, Alphabet alphabet, out bool overflow)
				{
					TData result = Ops.Zero;
					overflow = false;

					// Match negative and positive signs at the beginning of the parsed string.
					bool? isNegative;
					int i;
					if (MatchSubstring(input, alphabet.NegativeSign, 0))
					{
						isNegative = true;
						i = alphabet.NegativeSign.Length;
					}
					else if (MatchSubstring(input, alphabet.PositiveSign, 0))
					{
						isNegative = false;
						i = alphabet.PositiveSign.Length;
					}
					else
					{
						isNegative = null;
						i = 0; // Default is zero
					}

					int fractionSeparatorPosition, fractionSeparatorEnd;
					FindFractionSeparator(input, alphabet, out fractionSeparatorPosition, out fractionSeparatorEnd);
					bool allZero = true;
					// Input that is empty, or only a sign, fails.
					bool success = i < input.Length;

					// Fractional digits, from the last one back to the separator.
					for (int last = input.Length - 1; success && last > fractionSeparatorEnd; last--)
					{
						char c = input[last];
						int currentResult = alphabet[c];
						allZero &= currentResult == 0;

						TData digitValue;
						ConversionResult digitConversionResult = Ops.TryMultiply(Ops.One, currentResult, out digitValue);
						ConversionResult shiftConversionResult = Ops.TryMultiply(Ops.Add(result, digitValue), 1d / radixBase, out result);
						success = MathUtility.IsSuccess(digitConversionResult) &&
							MathUtility.IsSuccess(shiftConversionResult) &&
							IsValidDigit(radixBase, currentResult) &&
							(allZero || Ops.Compare(result, Ops.Zero) > 0);
					}

					int sign;
					if (success && isNegative == true)
					{
						sign = -1;
						// The sign is applied before the integral digits, so every addition below
						// moves in one direction and wrap-around shows up as a reversed
						// comparison.
						success = MathUtility.IsSuccess(Ops.TryMultiply(result, -1, out result));
					}
					else
					{
						sign = 1;
					}

					// Integral digits, from the separator back to the first digit.
					for (int last = fractionSeparatorPosition - 1; success && last >= i; last--)
					{
						char c = input[last];
						int currentResult = alphabet[c];

						int integralDigitPosition = fractionSeparatorPosition - last - 1;
						TData digitValue;
						var digitConversionResult = Ops.TryMultiply(Ops.One, currentResult * sign, out digitValue);
						var shiftIntegralDigitConversionResult = ShiftIntegralDigit(radixBase, integralDigitPosition, ref digitValue);

						var oldResult = result;
						result = Ops.Add(result, digitValue);

						bool digitIsValid = IsValidDigit(radixBase, currentResult);
						if (digitIsValid)
						{
							int comparison = Ops.Compare(result, oldResult);
							bool shiftOverflow = digitConversionResult == ConversionResult.LossOfRange ||
												 shiftIntegralDigitConversionResult == ConversionResult.LossOfRange;
							// A sum that moves against the sign means the result wrapped around or
							// saturated.
							bool additionOverflow = sign > 0 ? comparison < 0 : comparison > 0;
							overflow = shiftOverflow || additionOverflow;
						}

						success = !overflow && digitIsValid &&
								  MathUtility.IsSuccess(digitConversionResult) &&
								  MathUtility.IsSuccess(shiftIntegralDigitConversionResult);
					}

					return success ? Tuple.Create(result) : null;
				}

				/// <summary>
				/// Shifts a digit value by the specified number of places by multiplying by the base.
				/// </summary>
				/// <param name="radixBase">The radix base.</param>
				/// <param name="integralDigitPlace">The digit place to be shifted to.</param>
				/// <param name="digitValue">Value of the digit to be shifted.</param>
				/// <returns>
				/// The result of the conversion.
				/// </returns>
				/// <remarks>
				/// This method does not ensure precision of TData.
				/// </remarks>
				private static ConversionResult ShiftIntegralDigit(int radixBase, int integralDigitPlace, ref TData digitValue)
				{
					var conversionResult = ConversionResult.Success;
					for (int i = 0; MathUtility.IsSuccess(conversionResult) && i < integralDigitPlace; i++)
					{
						conversionResult = Ops.TryMultiply(digitValue, radixBase, out digitValue);
					}
					return conversionResult;
				}

				public virtual Tuple<TData> BitwiseIntegerFromString(string input, int radixBase, Alphabet alphabet, ref bool overflow)
				{
					return null;
				}
			}

			private class BitwiseNumericConverter<TOperations> : NumericConverter<TOperations>
				where TOperations : struct,
					IOpComparison<TData>,
					IOpNumeric<TData>, IOpAddition<TData, TData>,
					IOpDivision<TData, TData>, IOpScalarMultiplication<TData>,
					IOpSigned<TData>,
					IOpBitwise<TData>
			{
				public override Tuple<TData> BitwiseIntegerFromString(string input, int radixBase, Alphabet alphabet, ref bool overflow)
				{
					// This runs only as a fallback after ordinary parsing overflows, and only for
					// power-of-two bases, where the digits can be read as a raw bit pattern.
					if (!overflow || !MathUtility.IsPowerOfTwo((byte)radixBase))
					{
						// The value is not overflowing, or a radix base power-of-two is not present, bail out
						return null;
					}

					// Match negative and positive signs at the beginning of the parsed string.
					bool isNegative;
					int i;
					if (MatchSubstring(input, alphabet.NegativeSign, 0))
					{
						isNegative = true;
						i = alphabet.NegativeSign.Length;
					}
					else if (MatchSubstring(input, alphabet.PositiveSign, 0))
					{
						isNegative = false;
						i = alphabet.PositiveSign.Length;
					}
					else
					{
						isNegative = false;
						i = 0; // Default is zero
					}

					// Parse the digits as a bit pattern.
					DigitalSample sample;
					// The pattern must be exactly TData's width: the bit below the top must be
					// positive and the top bit must be the sign.
					bool success = ParseSample(input.Substring(i), radixBase, alphabet, out sample) && VerifySignBit(sample.Count);
					var last = sample.Count - 1;

					// A set sign bit means a two's complement value; take its magnitude and flip the sign.
					if (success && sample[sample.Count - 1] == DigitalState.ForceUp)
					{
						sample = new DigitalSample(TwosComplement(sample, ref last));
						isNegative = !isNegative;
					}

					// Accumulate the bits below the sign bit.
					TData normalSign = Ops.One;
					if (isNegative)
					{
						normalSign = Ops.Negate(normalSign);
					}
					TData result = Ops.Zero;
					// The loop stops before last, so the sign bit itself never adds to the
					// magnitude.
					for (int j = 0; success && j < last; j++)
					{
						DigitalState state = sample[j];
						if (state == DigitalState.ForceUp)
						{
							result = Ops.Add(result, normalSign);
						}
						else if (state != DigitalState.ForceDown)
						{
							success = false;
						}

						normalSign = Ops.Multiply(normalSign, 2);
					}
					overflow = !success;
					return !success ? null : Tuple.Create(result);
				}

				private static bool VerifySignBit(int bitCount)
				{
					var indexOfSignBit = bitCount - 1;
					var desiredHighest = indexOfSignBit - 1;
					if (desiredHighest < 0)
					{
						return false;
					}
					TData lambda = Ops.ShiftLeft(Ops.One, desiredHighest),
						nyq = Ops.ShiftLeft(Ops.One, indexOfSignBit);

					// On a signed type, 1 << (width - 1) is negative, so this confirms the parsed
					// bit count matches the type's sign position. For example, 8 bits on sbyte: 1
					// << 6 > 0 and 1 << 7 < 0.
					return Ops.Compare(lambda, Ops.Zero) > 0 && Ops.Compare(nyq, Ops.Zero) < 0;
				}
			}
		}
	}
}
