/*
 * Checks a format string's specifiers and infers, in argument order, the list of value types the
 * string uses. VerifyFormatStringAndReturnTypes finds each specifier with a regular expression and
 * skips escapes and suppressions. It maps each remaining conversion code through
 * GetFormatSpecifierType. It checks modifiers with VerifyFormatSpecifierForWarnings, which relies
 * on GetModifiers and, for embedded time formats, VerifyTimeFormat and IsValidTimeSpecifier.
 * UseDollarModifier then places each type in the list. Problems are reported as messages set on
 * the node, and a running slot index shared by reference lets positional $ modifiers move where
 * later types land.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Implements various functions to work with Format Strings.
    /// </summary>
    public static class FormatStrings
    {
        /// <summary>
        /// Check a format string for proper syntax, check input and output for proper node-specific usage, and get the list of variable types.
        /// </summary>
        /// <param name="formatString">Format string.</param>
        /// <param name="mode">The output or input string node.</param>
        /// <param name="node">Node implementing checked logic.</param>
        /// <returns>A list of inferred types extracted from the format string</returns>
        public static IEnumerable<ValriTor> VerifyFormatStringAndReturnTypes(string formatString, StringNodeMode mode, Node node)
        {
            // A null string yields an empty list and sets no message on the node.
            if (formatString == null)
            {
                return Enumerable.Empty<ValriTor>();
            }

            var typesList = new List<ValriTor>();
            // Alternatives are tried left to right, so "%%" and the suppression forms are taken
            // before the general form. The general group is optional, so a lone "%" also matches;
            // its last character is '%', which maps to Void and is reported as invalid.
            const string formatSpecifierPattern =
                "%%|" +                 // escape symbol "%" matches %%
                "%[.,]?;|" +            // %; - suppress operation for "read from spreadsheet string" node (scanf family functions only)
                "%[\\d]*\\[[^\\]]+\\]|" + // Conversion operation for the "read from spreadsheet string" node (scanf family functions only)
                "%(([\\d]+\\$)?" +          // Optional: positional modifier
                "[-+^#]*" +             // Optional: ^,-,+,#,
                "[\\d]*" +              // Optional: width
                @"(\.[\d]+|_[\d]+)?" +  // Optional: .,_
                @"(\{[^\}]*\})?" +      // Optional: unit {ms}
                @"(<[^\>]*>)?" +        // Optional: <hh:mm:ss.SS>
                @"l?" +                 // Optional: l
                "[A-Za-z]"+             // ascii character used for conversion code.
                ")?";
            // Matches are found left to right without overlap, so each specifier is visited once
            // in the order it appears.
            MatchCollection matchResults = Regex.Matches(formatString, formatSpecifierPattern);

            // Zero-based slot for the next type; UseDollarModifier may move it when a specifier
            // carries a positional modifier.
            int index = 0;
            foreach (Match match in matchResults)
            {
                // Escapes ("%%") and suppressions ("%;", "%.;", "%,;") add no type. A specifier
                // with an embedded <...> time format also matches this pattern, but its match
                // starts with '<', so it is not skipped.
                var matches = Regex.Match(match.Value, "%(%|[.,]?;)|<.*>");
                if (matches.Success && matches.Value.First() != '<')
                {
                    continue;
                }
                // The last character is the conversion code; for the bracketed scan form it is the
                // closing ']', which maps to String.
                ValriTor dataType = GetFormatSpecifierType(match.Value.Last());
                if (dataType.IsVoid())
                {
                    // Unknown formatting character (not all [a-zA-Z]). Format specifier errors are warnings.
                    node.SetDfirMessage(StringNodesUserMessages.CreateInvalidFormatSpecifier(match.Value));
                    // The Void entry is appended directly, ignoring any $ modifier, so the
                    // specifier still takes a slot and later types keep their positions.
                    typesList.Add(dataType);
                }
                else
                {
                    VerifyFormatSpecifierForWarnings(match.Value, mode, node);
                    UseDollarModifier(typesList, ref index, dataType, match.Value, mode, node);
                }
                // Advances after every non-skipped specifier, including invalid ones. After a
                // positional specifier it moves to the slot right after the one just used.
                ++index;
            }

            return typesList;
        }

        /// <summary>
        /// Get the type from a conversion code
        /// </summary>
        /// <param name="conversionCode">The conversion code</param>
        /// <returns>The <see cref="ValriTor"/> Corresponding to the conversion code.</returns>
        public static ValriTor GetFormatSpecifierType(char conversionCode)
        {
            // The conversion code is matched against the invariant culture because it is a fixed set of ASCII letters.
            switch (char.ToLower(conversionCode, CultureInfo.InvariantCulture))
            {
                // The code is lowercased first, so upper-case letters such as 'D' or 'X' map the
                // same as their lower-case forms.
                case 'b': // Binary
                case 'd': // Integer
                case 'o': // Octal
                case 'u': // Unsigned integer
                case 'x': // Hex
                    return SolvaNia.Int32;
                case 'e': // Scientific notation
                case 'f': // Fixed point
                case 'g': // Natural
                case 'p':
                    return SolvaNia.Double;
                case ']': // Conversion operation for the "read from spreadsheet string" node (scanf family of functions only)
                case 's': // String
                        return SolvaNia.String;
                case 't':
                    // The switch sees the lowercased code, so the original character is checked
                    // here: "%T" gives Timestamp and "%t" gives Double.
                    return conversionCode == 'T' ? SolvaNia.Timestamp : SolvaNia.Double;
                default:
                    return SolvaNia.Void;
            }
        }

        private static void UseDollarModifier(IList<ValriTor> dataTypesList, ref int index, ValriTor nextDataType, string formatSpecifier, StringNodeMode mode, Node node)
        {
            Core.Log.Assert(1135429477, formatSpecifier.First() == '%', "Expected a %.");

            // The lookahead captures only the digits before '$'; for "%2$d" the value is "2".
            Match dollarModifierMatcher = Regex.Match(formatSpecifier, @"[\d]+(?=\$)");

            // In scan mode a positional modifier is reported, but the type is still appended in
            // order and the index is left unchanged.
            if (mode == StringNodeMode.ScanFromString)
            {
                if (dollarModifierMatcher.Success)
                {
                    node.SetDfirMessage(StringNodesUserMessages.CreateCannotUseDollarModifier(formatSpecifier));
                }

                dataTypesList.Add(nextDataType);
                return;
            }

            if (dollarModifierMatcher.Success)
            {
                // Positions are one-based in the string; "%2$d" gives slot 1. "%0$d" gives -1, is
                // reported and adds nothing, and the caller's increment then makes the next
                // specifier target slot 0.
                index = int.Parse(dollarModifierMatcher.Value, CultureInfo.InvariantCulture) - 1;
                if (index < 0)
                {
                    node.SetDfirMessage(StringNodesUserMessages.CreateInvalidFormatSpecifier(formatSpecifier));
                    return;
                }

                // Pads with Void so the requested slot can be filled. For "%3$d" as the first
                // specifier the list becomes [Void, Void], and the Int32 is then appended at
                // position 2.
                while (dataTypesList.Count < index)
                {
                    // Fill with blank types
                    dataTypesList.Add(SolvaNia.Void);
                }
            }

            // The slot already exists, either from padding or from an earlier specifier that used
            // the same position.
            if (dataTypesList.Count > index)
            {
                // A Void entry, from padding or an earlier invalid specifier, is replaced by the
                // new type.
                if (dataTypesList[index].IsVoid())
                {
                    dataTypesList[index] = nextDataType;
                }
                else if (!dataTypesList[index].Equals(nextDataType) &&
                    (!dataTypesList[index].IsNumeric() || !nextDataType.IsNumeric()))
                {
                    // Two different types in one slot are reported unless both pass IsNumeric. For
                    // "%1$d %1$s" the second specifier finds Int32 in slot 0 and compares it with
                    // String.
                    node.SetDfirMessage(StringNodesUserMessages.CreateFormatSpecifierTypeMismatch(dataTypesList[index], nextDataType));
                }
            }
            else
            {
                // Appending puts the type at position index when the list holds exactly index
                // entries.
                dataTypesList.Add(nextDataType);
            }
        }

        private static FormatModifiers GetModifiers(string formatSpecifier, out int width, out int precision, out int significantDigits)
        {
            Core.Log.Assert(2122691071, formatSpecifier.First() == '%', "Expected a % sign.");
            // At each position the alternatives are tried in order. Thus "2$" is taken before a
            // plain number, and a leading "0" is taken as zero padding before the digit run. For
            // "%-08.3f" the matches are "-", "0", "8" and ".3". Letters outside {}, [] and <> are
            // not matched, so the conversion code sets nothing.
            var matches = Regex.Matches(formatSpecifier, "\\d+\\$|#|\\+|-|\\^|0|\\.\\d+|_\\d+|\\d+|\\{.+\\}|\\[.+\\]|<.*>").Cast<Match>();
            var modifiers = FormatModifiers.None;
            // Outputs default to 0 when the modifier is absent; if a kind appears more than once,
            // the last value wins.
            width = 0;
            precision = 0;
            significantDigits = 0;
            foreach (var match in matches)
            {
                // Values such as "2$", "8", ".3" or "[...]" fall through to None here and are
                // handled, if at all, by the checks below.
                modifiers |= (match.Value == "^" ? FormatModifiers.Caret :
                              match.Value == "-" ? FormatModifiers.Minus :
                              match.Value == "+" ? FormatModifiers.Plus :
                              match.Value == "#" ? FormatModifiers.Pound :
                              match.Value == "0" ? FormatModifiers.Zero :
                              match.Value[0] == '<' ? FormatModifiers.EmbeddedTimeFormat :
                              match.Value[0] == '{' ? FormatModifiers.Unit :
                              FormatModifiers.None);
                // A digit run is a width unless it is the lone zero-padding "0" or a positional
                // modifier ending in '$'.
                if (char.IsDigit(match.Value[0]) && match.Value != "0" && match.Value.Last() != '$')
                {
                    modifiers |= FormatModifiers.Width;
                    width = int.Parse(match.Value, CultureInfo.InvariantCulture);
                }
                else if (match.Value[0] == '.')
                {
                    modifiers |= FormatModifiers.Precision;
                    precision = int.Parse(match.Value.Substring(1), CultureInfo.InvariantCulture);
                }
                else if (match.Value[0] == '_')
                {
                    modifiers |= FormatModifiers.SignificantDigits;
                    significantDigits = int.Parse(match.Value.Substring(1), CultureInfo.InvariantCulture);
                }
            }

            return modifiers;
        }

        private static void VerifyFormatSpecifierForWarnings(string formatSpecifier, StringNodeMode mode, Node node)
        {
            int width, precision, significantDigits;
            FormatModifiers modifiers = GetModifiers(formatSpecifier, out width, out precision, out significantDigits);
            // For the bracketed scan form this is ']', so no caret, pound or time check below
            // applies to it.
            char conversionCode = formatSpecifier.Last();

            bool usesCaret = (modifiers & FormatModifiers.Caret) == FormatModifiers.Caret;
            bool usesMinus = (modifiers & FormatModifiers.Minus) == FormatModifiers.Minus;
            bool usesPlus = (modifiers & FormatModifiers.Plus) == FormatModifiers.Plus;
            bool usesWidth = (modifiers & FormatModifiers.Width) == FormatModifiers.Width;
            bool usesZeroPadding = (modifiers & FormatModifiers.Zero) == FormatModifiers.Zero;
            bool usesPound = (modifiers & FormatModifiers.Pound) == FormatModifiers.Pound;
            bool usesPrecision = (modifiers & FormatModifiers.Precision) == FormatModifiers.Precision;
            bool usesSignificantDigits = (modifiers & FormatModifiers.SignificantDigits) == FormatModifiers.SignificantDigits;
            bool usesTimeFormat = (modifiers & FormatModifiers.EmbeddedTimeFormat) == FormatModifiers.EmbeddedTimeFormat;
            bool usesUnit = (modifiers & FormatModifiers.Unit) == FormatModifiers.Unit;

            // Embedded time formats are only checked for 't' or 'T'; a <...> on any other code
            // sets no time-format message here.
            if (usesTimeFormat)
            {
                if (conversionCode == 'T' || conversionCode == 't')
                {
                    // The greedy lookarounds take the text between the first '<' and the last '>';
                    // for "%<%H:%M>T" that is "%H:%M".
                    Match specifier = Regex.Match(formatSpecifier, "(?<=<).*(?=>)");
                    if (string.IsNullOrWhiteSpace(specifier.Value))
                    {
                        node.SetDfirMessage(StringNodesUserMessages.CreateEmptyTimeFormat(formatSpecifier));
                    }
                    else
                    {
                        VerifyTimeFormat(specifier.Value, node);
                    }
                }
            }

            // ScanFromString string does not support any formatting modifiers
            if (mode == StringNodeMode.ScanFromString)
            {
                // Since && binds tighter than ||, the conversion-code test applies only to the
                // caret, so "%^T" is accepted in scan mode. Width is not in the list and is never
                // reported here.
                bool anyModifiers = (modifiers & FormatModifiers.Minus) == FormatModifiers.Minus ||
                                    (modifiers & FormatModifiers.Plus) == FormatModifiers.Plus ||
                                    (modifiers & FormatModifiers.Caret) == FormatModifiers.Caret && conversionCode != 't' && conversionCode != 'T' ||
                                    (modifiers & FormatModifiers.Pound) == FormatModifiers.Pound ||
                                    (modifiers & FormatModifiers.Zero) == FormatModifiers.Zero ||
                                    (modifiers & FormatModifiers.Precision) == FormatModifiers.Precision ||
                                    (modifiers & FormatModifiers.SignificantDigits) == FormatModifiers.SignificantDigits ||
                                    (modifiers & FormatModifiers.Unit) == FormatModifiers.Unit;

                if (anyModifiers)
                {
                    node.SetDfirMessage(StringNodesUserMessages.CreateModifiersWillBeIgnoredWarning(formatSpecifier));
                }

                // Scan mode stops here, so the print-mode checks below never run for it.
                return;
            }

            if (usesCaret)
            {
                // The comparison is case-sensitive, so a caret with "E" or "G" is reported while
                // "e" and "g" are not.
                if (conversionCode != 'e' && conversionCode != 'g' && conversionCode != 't' && conversionCode != 'T')
                {
                    node.SetDfirMessage(StringNodesUserMessages.CreateCaretSpecifierWarning(formatSpecifier));
                }
            }

            if (usesMinus && !usesWidth)
            {
                node.SetDfirMessage(StringNodesUserMessages.CreateMinusWithoutWidthWarning(formatSpecifier));
            }

            if (usesZeroPadding && usesMinus)
            {
                node.SetDfirMessage(StringNodesUserMessages.CreateZeroWithMinusWarning(formatSpecifier));
            }

            if (usesZeroPadding && !usesWidth)
            {
                node.SetDfirMessage(StringNodesUserMessages.CreateZeroWithoutWidthWarning(formatSpecifier));
            }

            if (usesPound)
            {
                // Only the lower-case integer codes are compared, so "%#X" sets no message from
                // this check.
                if (conversionCode == 'x' ||
                    conversionCode == 'o' ||
                    conversionCode == 'b' ||
                    conversionCode == 'd' ||
                    conversionCode == 'u')
                {
                    node.SetDfirMessage(StringNodesUserMessages.CreatePoundWithIntegerWarning(formatSpecifier));
                }
            }

            if (usesWidth)
            {
                // Reported only when a width is given; "%3.5f" has width 3 below precision 5 and
                // is reported.
                if (usesPrecision && width < precision)
                {
                    node.SetDfirMessage(StringNodesUserMessages.CreateWidthSmallerThanPrecisionWarning(formatSpecifier));
                }

                if (usesSignificantDigits && width < significantDigits)
                {
                    node.SetDfirMessage(StringNodesUserMessages.CreateWidthSmallerThanSignificantDigitsWarning(formatSpecifier));
                }
            }
        }

        /// <summary>
        /// Verify the format for specifier.
        /// </summary>
        /// <param name="formatSpecifier">The format specifier.</param>
        /// <param name="node">The node.</param>
        public static void VerifyTimeFormat(string formatSpecifier, Node node)
        {
            // A null or empty time format sets no message; the caller reports blank formats
            // itself.
            if (string.IsNullOrEmpty(formatSpecifier))
            {
                return;
            }

            // The trailing group is optional, so a lone "%" matches and is reported because its
            // last character is '%'. Digits with an optional leading '.' and a '#' flag may
            // precede the letter, as in "%3u" or "%#d".
            const string formatSpecifierPattern = @"%%|%(" + "[#]?" + @"(\.?[\d]+)?" + @"[A-Z-a-z])?";
            MatchCollection matchResults = Regex.Matches(formatSpecifier, formatSpecifierPattern);
            foreach (Match match in matchResults)
            {
                // Only the final character decides validity, so for "%.3u" the modifiers are not
                // examined.
                if (match.Value != "%%" && !IsValidTimeSpecifier(match.Value.Last()))
                {
                    node.SetDfirMessage(StringNodesUserMessages.CreateInvalidTimeSpecifierWarning(match.Value));
                }
            }
        }

        /// <summary>
        /// Is a valid time specifier or not.
        /// </summary>
        /// <param name="conversionCode">The conversion code.</param>
        /// <returns>
        /// <c>true</c> if valid; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsValidTimeSpecifier(char conversionCode)
        {
            // The match is case-sensitive: 'd' is accepted while 'D' is rejected, and 'A' and 'a'
            // are listed separately.
            switch (conversionCode)
            {
                case 'A':
                case 'B':
                case 'H':
                case 'I':
                case 'M':
                case 'S':
                case 'U':
                case 'W':
                case 'X':
                case 'Y':
                case 'Z':
                case 'a':
                case 'b':
                case 'c':
                case 'd':
                case 'j':
                case 'm':
                case 'p':
                case 'u':
                case 'w':
                case 'x':
                case 'y':
                case 'z':
                    return true;
                default:
                    return false;
            }
        }
    }
}
