/*
 * Text display modes convert strings between their stored form and the form shown for editing.
 * Default passes strings through unchanged in both directions. Escaped turns backslashes, spaces
 * and control characters into backslash escapes in Format and decodes them again in Parse. Parse
 * puts the text in a queue so each helper dequeues only the characters it recognizes and leaves
 * the rest for the main loop. Both modes return null when given null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Defines an object that represents the display mode for text (such as a string control). 
    /// </summary>
    [TypeConverter(typeof(EnumObjectConverter<TextDisplayMode>))]
    public abstract class TextDisplayMode : EnumObject
    {
        /// <summary>
        /// Formats the <paramref name="data"/> for the current format.
        /// </summary>
        /// <param name="data">The data to format.</param>
        public abstract string Format(string data);

        /// <summary>
        /// Parses the <paramref name="data"/> according to the display mode.
        /// </summary>
        /// <param name="data">The data to parse.</param>
        public abstract string Parse(string data);

        /// <summary>
        /// Gets an instance of the default text display mode.
        /// </summary>
        public static TextDisplayMode Default
        {
            get
            {
                // Each mode is one shared instance; the private constructors keep these classes
                // from being created anywhere else.
                return DefaultDataFormatterImpl.Instance;
            }
        }

        /// <summary>
        /// Gets and instance of the escaped text display mode.
        /// </summary>
        public static TextDisplayMode Escaped
        {
            get
            {
                return EscapedCharactersFormatterImpl.Instance;
            }
        }

        /// <inheritdoc/>
        public sealed override Type UnderlyingType
        {
            get
            {
                // Sealed on the base, so every mode reports the abstract TextDisplayMode type
                // rather than its own private class.
                return typeof(TextDisplayMode);
            }
        }

        private sealed class DefaultDataFormatterImpl : TextDisplayMode
        {
            public static readonly DefaultDataFormatterImpl Instance = new DefaultDataFormatterImpl();

            private DefaultDataFormatterImpl()
            {
            }

            public override string Name
            {
                get
                {
                    return "Default";
                }
            }

            public override string Format(string data)
            {
                // Identity in both directions, so Default keeps backslashes and control characters
                // exactly as stored.
                return data;
            }

            public override string Parse(string data)
            {
                return data;
            }
        }

        private sealed class EscapedCharactersFormatterImpl : TextDisplayMode
        {
            public static readonly EscapedCharactersFormatterImpl Instance = new EscapedCharactersFormatterImpl();

            /// <summary>
            /// Only uppercase letters count as hex digits, so "\1a" parses to character 1 followed
            /// by a literal 'a'.
            /// </summary>
            private static readonly Dictionary<char, byte> _hexDigits = new Dictionary<char, byte>
            {
                { '0', 0 },
                { '1', 1 },
                { '2', 2 },
                { '3', 3 },
                { '4', 4 },
                { '5', 5 },
                { '6', 6 },
                { '7', 7 },
                { '8', 8 },
                { '9', 9 },
                { 'A', 10 },
                { 'B', 11 },
                { 'C', 12 },
                { 'D', 13 },
                { 'E', 14 },
                { 'F', 15 },
            };

            /// <summary>
            /// Letters accepted after a backslash in Parse. These are checked before hex digits,
            /// but they are lowercase and so cannot clash: "\b" is a backspace, while "\B" is the
            /// hex value 11.
            /// </summary>
            private static readonly Dictionary<char, char> _specialChars = new Dictionary<char, char>
            {
                { 'b', '\b' },
                { 'f', '\f' },
                { 'n', '\n' },
                { 'r', '\r' },
                { 't', '\t' },
                { 's', ' ' },
                { '\\', '\\' },
            };

            /// <summary>
            /// Inverse of _specialChars, used by Format. A space becomes "\s", so spaces are
            /// visible in escaped text.
            /// </summary>
            private static readonly Dictionary<char, string> _formatChars = new Dictionary<char, string>
            {
                { '\b', "\\b" },
                { '\f', "\\f" },
                { '\n', "\\n" },
                { '\r', "\\r" },
                { '\t', "\\t" },
                { ' ', "\\s" },
                { '\\', "\\\\" },
            };

            private EscapedCharactersFormatterImpl()
            {
            }

            public override string Name
            {
                get
                {
                    return "Escaped";
                }
            }

            public override string Format(string data)
            {
                return FormatEscapedText(data);
            }

            public override string Parse(string data)
            {
                return ParseEscapedText(data);
            }

            private static string FormatEscapedText(string data)
            {
                if (data == null)
                {
                    return null;
                }

                var newText = new StringBuilder();
                foreach (var c in data)
                {
                    string formattedChar;
                    // The table is checked first, so a tab (9) becomes "\t" rather than "\09".
                    if (_formatChars.TryGetValue(c, out formattedChar))
                    {
                        newText.Append(formattedChar);
                    }
                    else if (c < 32 || c == 127)
                    {
                        // Other control characters below 32, and DEL, become a backslash plus
                        // exactly two hex digits: character 1 becomes "\01". Always writing two
                        // digits keeps Format and Parse in step, because character 1 followed by
                        // 'A' is written as "\01A", which parses back as 1 then 'A'. Characters
                        // above 127 are not escaped.
                        newText.AppendFormat(CultureInfo.InvariantCulture, LocalizationHelpers.NotLocalized(@"\{0:X2}"), (byte)c);
                    }
                    else
                    {
                        newText.Append(c);
                    }
                }

                return newText.ToString();
            }

            private static string ParseEscapedText(string text)
            {
                if (text == null)
                {
                    return null;
                }

                // A queue lets the helpers peek, then consume zero, one or two characters after a
                // backslash.
                Queue<char> chars = new Queue<char>(text);
                var fixedText = new StringBuilder();
                while (chars.Count > 0)
                {
                    char c = chars.Dequeue();
                    if (c == '\\')
                    {
                        char outC;
                        // On a false result the backslash is dropped and the next character stays
                        // queued, so "\q" parses to "q".
                        if (HandleEscapeSequence(chars, out outC))
                        {
                            fixedText.Append(outC);
                        }
                    }
                    else
                    {
                        fixedText.Append(c);
                    }
                }

                return fixedText.ToString();
            }

            private static bool HandleEscapeSequence(Queue<char> chars, out char c)
            {
                if (chars.Count == 0)
                {
                    // A backslash at the very end of the text is kept as a literal: "abc\" parses
                    // to "abc\".
                    c = '\\';
                    return true;
                }
                else if (TryParseSpecialChar(chars, out c))
                {
                    return true;
                }
                else
                {
                    byte hexVal;
                    if (TryParseHexValue(chars, out hexVal))
                    {
                        // Two hex digits can reach 0xFF, but only values up to 0x7F become
                        // characters; "\FF" parses to "?".
                        if (hexVal > 0x7F)
                        {
                            c = '?';
                        }
                        else
                        {
                            c = Convert.ToChar(hexVal);
                        }

                        return true;
                    }
                }

                // Invalid escape sequence.
                return false;
            }

            private static bool TryParseHexValue(Queue<char> chars, out byte b)
            {
                b = 0;
                if (chars.Count == 0)
                {
                    return false;
                }

                char c = chars.Peek();
                if (!IsHexDigit(c))
                {
                    return false;
                }

                c = chars.Dequeue();
                // One or two digits are read. "\41" gives 'A', "\7G" gives character 7 then 'G',
                // and "\414" gives 'A' then '4'.
                if (chars.Count == 0 || !IsHexDigit(chars.Peek()))
                {
                    b = HexCharToByte(c);
                    return true;
                }

                char d = chars.Dequeue();
                // The first digit is the high nibble: "\4A" gives (4 << 4) | 10 = 74, which is
                // 'J'.
                b = (byte)((HexCharToByte(c) << 4) | HexCharToByte(d));
                return true;
            }

            private static byte HexCharToByte(char c)
            {
                // The dictionary indexer throws for a non-digit, so callers must check IsHexDigit
                // first.
                return _hexDigits[c];
            }

            private static bool IsHexDigit(char c)
            {
                return _hexDigits.ContainsKey(c);
            }

            private static bool TryParseSpecialChar(Queue<char> chars, out char c)
            {
                c = '\0';
                if (chars.Count == 0)
                {
                    return false;
                }

                // The peek comes before the dequeue so that a character that is not special stays
                // queued for TryParseHexValue.
                if (_specialChars.ContainsKey(chars.Peek()))
                {
                    c = _specialChars[chars.Dequeue()];
                    return true;
                }

                return false;
            }
        }
    }
}
