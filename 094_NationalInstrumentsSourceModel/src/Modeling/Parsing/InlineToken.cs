using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling.Parsing
{
    /// <summary>
    /// Stores a token.
    /// </summary>
    public struct InlineToken
    {
        /// <summary>
        /// An immutable value. Start and End are character counts from the tokenizer, with End one
        /// past the last character read, so for "a:" the colon has Start 1 and End 2.
        /// </summary>
        private InlineTokenType _tokenType;
        private string _text;
        private int _start;
        private int _end;

        /// <summary>
        /// Creates a MixedInlineToken.
        /// </summary>
        /// <param name="type">Type of the token.</param>
        /// <param name="text">Text contained in the token.</param>
        /// <param name="start">Index where the token was started.</param>
        /// <param name="end">Index where the token was ended.</param>
        public InlineToken(InlineTokenType type, string text, int start, int end)
        {
            _tokenType = type;
            _text = text;
            _start = start;
            _end = end;
        }

        /// <summary>
        /// Gets the token type.
        /// </summary>
        public InlineTokenType TokenType
        {
            get
            {
                return _tokenType;
            }
        }

        /// <summary>
        /// Gets the text in the token.
        /// </summary>
        public string Text
        {
            get
            {
                return _text;
            }
        }

        /// <summary>
        /// Gets the starting point in the string of the token.
        /// </summary>
        public int Start
        {
            get
            {
                return _start;
            }
        }

        /// <summary>
        /// Gets the ending point in the string of the token.
        /// </summary>
        public int End
        {
            get
            {
                return _end;
            }
        }

        /// <summary>
        /// Checks for equality with the specified object.
        /// </summary>
        /// <param name="obj">Object to check for equality with.</param>
        /// <returns>True if the specified object is a MixedInlineToken and has the same values, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            if (obj is InlineToken)
            {
                InlineToken token = (InlineToken)obj;
                // Positions take part in equality, so the same text at different offsets gives
                // unequal tokens.
                return (_tokenType == token._tokenType &&
                        _text == token._text &&
                        _start == token._start &&
                        _end == token._end);
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Gets the hash code of the m_token.
        /// </summary>
        /// <returns>Hash code of the m_token.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Checks if the specified MixedInlineTokens are equal.
        /// </summary>
        /// <param name="lhs">Left hand side of the equals operator.</param>
        /// <param name="rhs">Right hand side of the equals operator.</param>
        /// <returns>True if the specified token are equal, false otherwise.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification="TODO")]
        public static bool operator ==(InlineToken lhs, InlineToken rhs)
        {
            // Both operators defer to Equals, so they compare the same four fields.
            return lhs.Equals(rhs);
        }

        /// <summary>
        /// Checks if the specified MixedInlineTokens are not equal.
        /// </summary>
        /// <param name="lhs">Left hand side of the not equal to operator.</param>
        /// <param name="rhs">Right hand side of the not equal to operator.</param>
        /// <returns>True if the specified token are equal, false otherwise.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification="TODO")]
        public static bool operator !=(InlineToken lhs, InlineToken rhs)
        {
            return !lhs.Equals(rhs);
        }
    }
}
