using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using NationalInstruments.Internal;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Provides parsing methods used for any type of complex number based off a parsing method of the inner type.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static class ComplexParser
	{
		/// <summary>
		/// Parser delegate used for all of the Try() methods.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public delegate bool TryParse<T>(string input, NumberStyles numberStyle, IFormatProvider provider, out T result);
		
		private struct SignLocator
		{
			private readonly int _index;
			private readonly int _length;

			private SignLocator(int index, int length)
			{
				_index = index;
				_length = length;
			}

			public int Index
			{
				get { return _index; }
			}

			public int Length
			{
				get { return Math.Abs(_length); }
			}

			public bool IsPositive
			{
				get { return _length > 0; }
			}

			public static List<SignLocator> FindSigns(NumberFormatInfo format, string input)
			{
				var signLocators = new List<SignLocator>();
				// Only interior positions are scanned, so a leading sign on the real term and a
				// trailing character are never treated as the separator between the two terms.
				for (int i = 1; i < input.Length - 1; i++)
				{
					// A positive result is the length of a positive sign at i, a negative result
					// is the negated length of a negative sign, and zero means no sign starts
					// there.
					int sign = IndexIsNegativeOfPositiveSign(format, input, i);
					if (sign != 0)
					{
						signLocators.Add(new SignLocator(i, sign));
					}
				}
				return signLocators;
			}
		}

		public const NumberStyles FloatNumberStyle =
			NumberStyles.AllowLeadingWhite |
			NumberStyles.AllowTrailingWhite |
			NumberStyles.AllowLeadingSign |
			NumberStyles.AllowDecimalPoint |
			NumberStyles.AllowThousands |
			NumberStyles.AllowExponent;

		public const NumberStyles IntegerNumberStyle =
			NumberStyles.AllowLeadingWhite |
			NumberStyles.AllowTrailingWhite |
			NumberStyles.AllowLeadingSign |
			NumberStyles.AllowThousands;

		private static readonly KeyValuePair<string, string>[] s_emptyKeyValuePairs = new KeyValuePair<string, string>[0];

		/// <summary>
		/// Retrieves the number format from the format provider.
		/// </summary>
		/// <param name="provider">The format provider to use when parsing using ParseDouble or ParseSingle.</param>
		/// <returns>Retrieves the <see cref="NumberFormatInfo"/> associated with the provided format provider. Uses current culture if not provided.</returns>
		public static NumberFormatInfo GetNumberFormat(IFormatProvider provider)
		{
			return NumberFormatInfo.GetInstance(provider);
		}

		/// <summary>
		/// Parser that handles parsing Double types.
		/// </summary>
		public static readonly TryParse<double> TryParseDouble =
			(string input, NumberStyles numberStyle, IFormatProvider provider, out double result) =>
			{
				// Every candidate split is passed through here, so a result is accepted only when
				// the full text of each term parses.
				bool parsed = double.TryParse(input, numberStyle, provider, out result);
				// Double.TryParse can return 0 for "-0" under this framework, so a leading
				// negative sign on a zero result is applied again to get negative zero.
				if (parsed && result.Equals(0.0))
				{
					// Preserve the sign of a negative zero.
					var numberFormat = GetNumberFormat(provider);
					if (input.TrimStart().StartsWith(numberFormat.NegativeSign, StringComparison.Ordinal))
					{
						result = -result;
					}
				}
				return parsed;
			};

		/// <summary>
		/// Parser that handles Single types.
		/// </summary>
		public static readonly TryParse<float> TryParseSingle =
			(string input, NumberStyles numberStyle, IFormatProvider provider, out float result) =>
			{
				bool parsed = float.TryParse(input, numberStyle, provider, out result);
				if (parsed && result.Equals(0.0f))
				{
					// Preserve the sign of a negative zero.
					var numberFormat = GetNumberFormat(provider);
					if (input.TrimStart().StartsWith(numberFormat.NegativeSign, StringComparison.Ordinal))
					{
						result = -result;
					}
				}
				return parsed;
			};

		/// <summary>
		/// Attempts to parse the input to determine a complex number of the specified type.
		/// </summary>
		/// <typeparam name="T">The type the complex number should be made up of.</typeparam>
		/// <param name="input">String containing a complex number to convert.</param>
		/// <param name="numberStyle">One or more enumeration constants that indicate the permitted format of input.</param>
		/// <param name="provider">The format provider to use when parsing using ParseDouble or ParseSingle.</param>
		/// <param name="tryParse">Method that attempts to parse input using the specified number style and format provider.</param>
		/// <param name="real">When this method returns, contains the decoded number from the input.</param>
		/// <param name="imaginary">When this method returns, contains the decoded number from the input.</param>
		/// <returns><c>true</c> if the string parses into a complex number of the specified type; otherwise, <c>false</c>.</returns>
		public static bool AttemptParse<T>(string input, NumberStyles numberStyle, IFormatProvider provider, TryParse<T> tryParse, out T real, out T imaginary)
		{
			// Null input is treated as empty. Candidate splits come in priority order and the
			// first pair whose terms both parse wins.
			var parts = InternalParser(provider, input ?? string.Empty);
			foreach (var part in parts)
			{
				string realPart = part.Key;
				string imaginaryPart = part.Value;
				if (tryParse(realPart, numberStyle, provider, out real) && tryParse(imaginaryPart, numberStyle, provider, out imaginary))
				{
					return true;
				}
			}
			// Both outputs are reset because a failed attempt may have left either one partly
			// assigned.
			real = imaginary = default(T);
			return false;
		}

		private static bool IsImaginaryUnit(string input, int index)
		{
			char character = index >= 0 && index < input.Length ? input[index] : '\0';
			return character == 'i' || character == 'j';
		}

		private static IEnumerable<KeyValuePair<string, string>> InternalParser(IFormatProvider provider, string input)
		{
			input = input.Trim();
			IEnumerable<KeyValuePair<string, string>> result;
			// The parenthesised form is handled only when the text both opens and closes with a
			// parenthesis; otherwise the terms are found by their signs.
			if (input.StartsWith("(", StringComparison.Ordinal) && input.EndsWith(")", StringComparison.Ordinal))
			{
				// Parenthesized pair separated by the list separator: (real, imaginary)
				string content = input.Substring(1, input.Length - 2);
				string listSeparator = ConversionUtility.GetListSeparator(provider);
				string realStr; string imaginaryStr;
				// A separator that fails to split the content yields no candidates, so
				// AttemptParse returns false.
				result = ConversionUtility.Separate(content, listSeparator, out realStr, out imaginaryStr)
					? new[] { new KeyValuePair<string, string>(realStr, imaginaryStr) }
					: s_emptyKeyValuePairs;
			}
			else
			{
				NumberFormatInfo format = GetNumberFormat(provider);
				List<SignLocator> signLocators = SignLocator.FindSigns(format, input);
				result = signLocators.Count > 0
					? InternalParserWithSignLocators(format, input, signLocators)
					: InternalParserWithoutSignLocators(format, input);
			}
			return result;
		}

		private static IEnumerable<KeyValuePair<string, string>> InternalParserWithSignLocators(NumberFormatInfo format, string input, List<SignLocator> signLocators)
		{
			// A default locator (index 0, length 0, not positive) is appended so that the last
			// real sign still has a right neighbour in the pairwise loop below.
			signLocators.Add(default(SignLocator));
			for (int i = 0; i < signLocators.Count - 1; i++)
			{
				SignLocator left = signLocators[i];
				SignLocator right = signLocators[i + 1];
				string realStr;
				string imaginaryStr;
				// Two signs separated only by whitespace, as in "3 - -4i", are merged into one
				// equivalent sign before splitting.
				if (CanLocateSigns(input, left, right))
				{
					// First combine them into the correct string
					string newInput = BuildLimitedInputAroundSignLocators(format, input, left, right);
					if (SeparateAtSign(newInput, left, out realStr, out imaginaryStr))
					{
						foreach (var item in InternalParserWithRight(format, realStr, imaginaryStr))
						{
							yield return item;
						}
					}
				}
				else if (SeparateAtSign(input, left, out realStr, out imaginaryStr))
				{
					string sign = left.IsPositive ? format.PositiveSign : format.NegativeSign;
					foreach (var item in InternalParserWithRight(format, realStr, sign + imaginaryStr))
					{
						yield return item;
					}

					// A positive sign before a non-digit, as in "3+i4", is also tried with the
					// sign dropped, giving a second candidate.
					if (left.IsPositive && !char.IsDigit(imaginaryStr, 0))
					{
						foreach (var item in InternalParserWithRight(format, realStr, imaginaryStr))
						{
							yield return item;
						}
					}
				}
			}
			// Treating the whole input as a single real or imaginary term is always yielded last,
			// after every split at an interior sign has been tried.
			foreach (var item in InternalParserWithoutSignLocators(format, input))
			{
				yield return item;
			}
		}

		private static string BuildLimitedInputAroundSignLocators(NumberFormatInfo format, string input, SignLocator left, SignLocator right)
		{
			int sign;
			// Two negative signs give a positive sign and a negative followed by a positive gives
			// a negative one; any other pair leaves the input unchanged.
			if (left.IsPositive == right.IsPositive && !right.IsPositive)
			{
				sign = 1;
			}
			else if (left.IsPositive != right.IsPositive && right.IsPositive)
			{
				sign = -1;
			}
			else
			{
				sign = 0;
			}

			string result;
			if (sign == 0)
			{
				result = input;
			}
			else
			{
				string first;
				string last;
				// The right sign is replaced in place, so the left sign's index still points into
				// the rebuilt string when it is split next.
				ConversionUtility.Separate(input, right.Index, right.Length, out first, out last);
				string interop = sign < 0 ? format.NegativeSign : format.PositiveSign;
				result = first + interop + last;
			}
			return result;
		}

		private static bool CanLocateSigns(string input, SignLocator left, SignLocator right)
		{
			// The trailing default locator has index 0, so this comparison rejects it and the pair
			// falls through to splitting at the left sign alone.
			bool canLocateSigns = right.Index > left.Index;
			for (int i = left.Index + left.Length; canLocateSigns && i < right.Index; i++)
			{
				canLocateSigns = char.IsWhiteSpace(input, i);
			}
			return canLocateSigns;
		}

		private static bool SeparateAtSign(string input, SignLocator sign, out string mixedLeft, out string mixedRight)
		{
			bool separate = ConversionUtility.Separate(input, sign.Index, sign.Length, out mixedLeft, out mixedRight);
			mixedLeft = mixedLeft.TrimEnd();
			mixedRight = mixedRight.TrimStart();
			// Both sides must be non-empty after trimming, which rejects a sign that has only
			// whitespace on one side.
			return separate && mixedLeft.Length > 0 && mixedRight.Length > 0;
		}

		private static IEnumerable<KeyValuePair<string, string>> InternalParserWithRight(NumberFormatInfo format, string left, string right)
		{
			// Imaginary unit at the end of the right term
			int last = right.Length - 1;
			if (IsImaginaryUnit(right, last))
			{
				yield return new KeyValuePair<string, string>(left, BuildComplexNumber(right.Substring(0, last), null));
			}

			// Imaginary unit at the end of the left term
			int initial = left.Length - 1;
			if (IsImaginaryUnit(left, initial))
			{
				yield return new KeyValuePair<string, string>(right, BuildComplexNumber(left.Substring(0, initial), null));
			}

			// Imaginary unit at the start of the right term
			string rightValue;
			string rightSign;
			BreakUpPresignedComplex(format, right, out rightValue, out rightSign);
			// A sign straight after the unit, as in "i-3", means the unit stands alone rather than
			// prefixing a magnitude, so no pair is produced here.
			if (IsImaginaryUnit(rightValue, 0) && IndexIsNegativeOfPositiveSign(format, rightValue, 1) == 0)
			{
				string rightMagnitude = rightValue.Substring(1);
				yield return new KeyValuePair<string, string>(left, BuildComplexNumber(rightMagnitude, rightSign));
			}

			// Imaginary unit at the start of the left term
			string leftValue;
			string leftSign;
			BreakUpPresignedComplex(format, left, out leftValue, out leftSign);
			if (IsImaginaryUnit(leftValue, 0) && IndexIsNegativeOfPositiveSign(format, leftValue, 1) == 0)
			{
				string leftMagnitude = leftValue.Substring(1);
				yield return new KeyValuePair<string, string>(right, BuildComplexNumber(leftMagnitude, leftSign));
				// For a "+i" prefix that does not end in a digit, the magnitude is also offered
				// without the sign as an extra candidate.
				if (string.CompareOrdinal(leftSign, format.PositiveSign) == 0 && !char.IsDigit(leftValue, leftValue.Length - 1))
				{
					yield return new KeyValuePair<string, string>(right, leftMagnitude);
				}
			}
		}

		private static IEnumerable<KeyValuePair<string, string>> InternalParserWithoutSignLocators(NumberFormatInfo format, string input)
		{
			// Purely real or purely imaginary input
			foreach (var item in InternalParserWithRight(format, input, "0i"))
			{
				yield return item;
			}
			foreach (var item in InternalParserWithRight(format, "0", input))
			{
				yield return item;
			}
		}

		private static string BuildComplexNumber(string realTerm, string imaginaryTerm)
		{
			// A bare unit, as in "i" or "-i", means magnitude 1, so "-i" becomes "-1".
			if (realTerm.Length == 0)
			{
				realTerm = "1";
			}
			// A null sign concatenates as empty, so an unsigned term is returned unchanged.
			return imaginaryTerm + realTerm;
		}

		private static int IndexIsNegativeOfPositiveSign(NumberFormatInfo format, string input, int index)
		{
			string positiveSign = format.PositiveSign;
			if (string.CompareOrdinal(input, index, positiveSign, 0, positiveSign.Length) == 0)
			{
				return positiveSign.Length;
			}

			string negativeSign = format.NegativeSign;
			if (string.CompareOrdinal(input, index, negativeSign, 0, negativeSign.Length) == 0)
			{
				return -negativeSign.Length;
			}

			return 0;
		}

		private static void BreakUpPresignedComplex(NumberFormatInfo format, string input, out string preparedInput, out string sign)
		{
			sign = input.StartsWith(format.PositiveSign, StringComparison.Ordinal)
				? format.PositiveSign
				: input.StartsWith(format.NegativeSign, StringComparison.Ordinal)
					? format.NegativeSign
					: null;
			preparedInput = sign == null ? input : input.Substring(sign.Length);
		}
	}
}
