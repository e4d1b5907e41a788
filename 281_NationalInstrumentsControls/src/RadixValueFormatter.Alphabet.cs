/*
 * Wraps the digit alphabet and culture signs used by radix formatting and parsing, mapping digit
 * values to characters and back in a single letter case. The constructor takes the case and
 * letters from the owning RadixValueFormatter and validates them before use. Both indexers extend
 * the alphabet past its last letter by character arithmetic, so a short alphabet still covers
 * bases such as 16. The binary helpers map ForceDown and ForceUp to digits 0 and 1, and map other
 * digital states to their own characters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	public partial class RadixValueFormatter
	{
		/// <remarks>
		/// The alphabet encapsulates the string portion of radix formatting and
		/// assures we deal with all-uppercase or all-lowercase only, because the
		/// mathematical portion needs to deal with declaration of upper or lower.
		/// </remarks>
		private struct Alphabet
		{
			private readonly bool _uppercase;
			private readonly string _letters;
			/// <summary>
			/// Cached because both indexers continue the digit sequence from this character.
			/// </summary>
			private readonly char _lastLetter;

			public Alphabet(RadixValueFormatter formatter, CultureInfo culture)
			{
				Culture = culture;
				_uppercase = formatter.Uppercase;
				_letters = formatter.GetAlphabet(_uppercase, culture);

				string message;
				// Validation runs before _lastLetter is read below, which needs at least one
				// character.
				DalneLix.GuardValue(_letters, "GetAlphabet").Satisfies(IsValidAlphabet(_letters, out message), message);

				_lastLetter = _letters[_letters.Length - 1];
			}

			public CultureInfo Culture { get; }

			private static bool IsValidAlphabet(string letters, out string message)
			{
				if (string.IsNullOrEmpty(letters))
				{
					message = "Alphabet must contain at least one character.";
					return false;
				}

				// The question mark is reserved: the int indexer returns it for negative digit
				// values, so it cannot also be a digit.
				if (letters.Contains(Invalid))
				{
					message = "Alphabet cannot contain question mark character.";
					return false;
				}

				// Ignoring case means "aA" is rejected, since the char indexer folds case and both
				// letters would map to the same digit.
				var characters = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
				for (int i = 0; i < letters.Length; i++)
				{
					string letter = letters.Substring(i, 1);

					if (!characters.Add(letter))
					{
						message = "Alphabet cannot contain duplicate characters.";
						return false;
					}
				}

				message = null;
				return true;
			}

			public char this[int index]
			{
				get
				{
					if (index < 0)
						return Invalid[0];

					if (index < _letters.Length)
						return _letters[index];

					// Example with "0123456789A": index 11 gives 'B', and index 15 gives 'A' + 1 +
					// 4 = 'F'.
					var previousMaxLetter = (char)(_lastLetter + 1);
					var i = index - _letters.Length;
					return (char)(previousMaxLetter + i);
				}
			}

			[SuppressMessage("Microsoft.Design", "CA1043:Use Integral Or String Argument For Indexers",
				Justification =
					"Represents a two-way dictionary of single-character digits.")]
			public int this[char c]
			{
				get
				{
					char newChar;
					// The case of the last letter decides the target case, so input in the other
					// case still maps to the same digit.
					var targetIsUppercase = char.IsUpper(_lastLetter);
					if (char.IsLower(c) & targetIsUppercase)
					{
						newChar = char.ToUpper(c, Culture);
					}
					else if (char.IsUpper(c) && !targetIsUppercase)
					{
						newChar = char.ToLower(c, Culture);
					}
					else
					{
						newChar = c;
					}

					var i = _letters.IndexOf(newChar);
					// Characters past the last letter continue the sequence: with "0123456789A",
					// 'f' becomes 'F', and 'F' - 'A' + 11 - 1 = 15. Anything else not found stays
					// -1, which IsValidDigit rejects for every base.
					if (i < 0 && newChar > (int)_lastLetter)
					{
						i = newChar - _lastLetter + _letters.Length - 1;
					}

					return i;
				}
			}

			public string PositiveSign
			{
				get
				{
					return Culture.NumberFormat.PositiveSign;
				}
			}

			public string NegativeSign
			{
				get
				{
					return Culture.NumberFormat.NegativeSign;
				}
			}

			public string FractionSeparator
			{
				get
				{
					return Culture.NumberFormat.NumberDecimalSeparator;
				}
			}

			public bool TryGetBinaryState(char character, out DigitalState state)
			{
				// The digits 0 and 1 of the alphabet are low and high; other characters are the
				// characters of the other digital states, in either case.
				if (character == this[0])
				{
					state = DigitalState.ForceDown;
					return true;
				}

				if (character == this[1])
				{
					state = DigitalState.ForceUp;
					return true;
				}

				return DigitalStateUtility.TryGetState(character, out state);
			}

			public char GetBinaryCharacter(DigitalState state)
			{
				char targetCharacter;
				switch (state)
				{
					case DigitalState.ForceDown:
						targetCharacter = this[0];
						break;
					case DigitalState.ForceUp:
						targetCharacter = this[1];
						break;
					default:
						DigitalStateUtility.TryGetChar(state, out targetCharacter);
						// States other than high and low take their character from
						// DigitalStateUtility, lowered to match a lowercase alphabet.
						if (!_uppercase)
						{
							targetCharacter = char.ToLower(targetCharacter, Culture);
						}
						break;
				}
				return targetCharacter;
			}

			public StringBuilder CreateStringBuilder(int capacity, bool isPositive)
			{
				// A negative value gets the culture's negative sign up front, with one extra
				// character of capacity for it.
				return isPositive ?
					new StringBuilder(capacity) :
					new StringBuilder(capacity + 1).Append(NegativeSign);
			}
		}
	}
}
