namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Keeps track of the unique identifier to be associated with a session.
    /// </summary>
    internal class UserDefinedToken
    {
        /// <summary>
        /// Token layout: bits 0-2 format, bits 3-4 priority, bits 5-10 session identifier.
        /// </summary>
        private const int FormatFieldMask = 0x07;
        private const int SessionPriorityFieldMask = 0x3;
        private const int SessionIdentifierFieldMask = 0x3F;

        private const int FormatFieldOffset = 0;
        private const int SessionPriorityFieldOffset = 3;
        private const int SessionIdentifierFieldOffset = 5;

        /// <summary>
        /// Parses the <paramref name="encodedToken"/> and sets format, session type and session identifier for the UserDefinedToken instance.
        /// </summary>
        /// <param name="encodedToken">Encoded Token</param>
        public UserDefinedToken(int encodedToken)
        {
            // Fields outside the masks are discarded, e.g. 0x29 decodes to format 1, priority 1,
            // identifier 1.
            Format = ExtractField(encodedToken, FormatFieldMask, FormatFieldOffset);
            SessionPriority = (SessionPriority)ExtractField(encodedToken, SessionPriorityFieldMask, SessionPriorityFieldOffset);
            SessionIdentifier = ExtractField(encodedToken, SessionIdentifierFieldMask, SessionIdentifierFieldOffset);
        }

        /// <summary>
        /// Creates a new instance with the specified format, session type and session identifier.
        /// </summary>
        public UserDefinedToken(int format, SessionPriority sessionPriority, int sessionIdentifier)
        {
            Format = format;
            SessionPriority = sessionPriority;
            SessionIdentifier = sessionIdentifier;
        }

        /// <summary>
        /// Gets the format value.
        /// </summary>
        public int Format { get; }

        /// <summary>
        /// Gets the session type.
        /// </summary>
        public SessionPriority SessionPriority { get; }

        /// <summary>
        /// Gets the session identifier.
        /// </summary>
        public int SessionIdentifier { get; }

        /// <summary>
        /// Gets the encoded value.
        /// </summary>
        public int EncodedValue => Encode();

        /// <summary>
        /// Returns the syntax need by the driver in the right order with spaces.
        /// </summary>
        /// <returns>Returns the syntax need by the driver in the right order with spaces.</returns>
        public override string ToString()
        {
            return string.Format("{0:X} {1} {2:X}", Format, (int)SessionPriority, SessionIdentifier);
        }

        private static int ExtractField(int encodedValue, int mask, int offset)
        {
            // Masking after shifting isolates the field, e.g. (0x29 & (0x3 << 3)) >> 3 gives 1.
            return (encodedValue & (mask << offset)) >> offset;
        }

        /// <summary>
        /// Values are shifted but not masked, so an identifier above 63 spills into higher bits
        /// that decoding ignores.
        /// </summary>
        private int Encode()
        {
            var formatBits = Format;
            // With format 1, priority 0 and identifier 2 the result is 1 | 0 | 64 = 65.
            var userDefinedTokenBits = ((int)SessionPriority) << SessionPriorityFieldOffset;
            var sessionIdentifierBits = SessionIdentifier << SessionIdentifierFieldOffset;

            return formatBits | userDefinedTokenBits | sessionIdentifierBits;
        }
    }
}
