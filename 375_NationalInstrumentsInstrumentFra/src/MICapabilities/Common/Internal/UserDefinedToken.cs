namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// This class defines User Defined Token.
    /// User defined token is a 32-bit value with the fields defined as follows:
    ///   - Bits [31:11] = Reserved
    ///   - Bits [10:5] = SFP Session Identifier (6-bit)
    ///   - Bits [4:3] = SFP Session Priority (2-bit)
    ///   - Bits [2:0] = SFP format (3-bit)
    /// </summary>
    internal class UserDefinedToken
    {
        /// <summary>
        /// The format value in the user-defined token is in range of 0-7 which is 3-bit value, so format mask is 0x7.
        /// </summary>
        private const int FormatFieldMask = 0x7; //// 3-bit value

        /// <summary>
        /// The SFP session priority value in the user-defined token is in range of 0-3 which is 2-bit value, so session priority mask is 0x3.
        /// </summary>
        private const int SessionPriorityFieldMask = 0x3; //// 2-bit value

        /// <summary>
        /// The SFP session identifier value in the user-defined token is in range of 0-63 i.e. 6-bit value, so session identifier mask is 0x3f.
        /// </summary>
        private const int SessionIdentifierFieldMask = 0x3f; //// 6-bit value

        /// <summary>
        /// Format value bit offset in the user-defined token
        /// </summary>
        private const int FormatFieldOffset = 0;

        /// <summary>
        /// SFP session priority bit offset in the user-defined token
        /// </summary>
        private const int SessionPriorityFieldOffset = 3;

        /// <summary>
        /// SFP session identifier bit offset in the user-defined token
        /// </summary>
        private const int SessionIdentifierFieldOffset = 5;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserDefinedToken"/> class.
        /// </summary>
        /// <param name="encodedToken">Encoded 32-bit user defined token value.</param>
        public UserDefinedToken(int encodedToken)
        {
            // Each field is masked at its offset then shifted down, e.g. 0x69 (binary 1101001)
            // gives format 1, priority 1, identifier 3.
            this.Format = ExtractField(encodedToken, FormatFieldMask, FormatFieldOffset);
            this.SessionPriority = (SessionPriority)ExtractField(encodedToken, SessionPriorityFieldMask, SessionPriorityFieldOffset);
            this.SessionIdentifier = ExtractField(encodedToken, SessionIdentifierFieldMask, SessionIdentifierFieldOffset);
            }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="UserDefinedToken"/> class.
        /// </summary>
        /// <param name="format">3-bit value, format version of the user defined token.</param>
        /// <param name="sessionPriority">2-bit value, session priority.</param>
        /// <param name="sessionIdentifier">6-bit value, session identifier.</param>
        public UserDefinedToken(int format, SessionPriority sessionPriority, int sessionIdentifier)
        {
            // Values are stored unmasked, so an identifier above 63 spills into the reserved bits
            // when encoded.
            this.Format = format;
            this.SessionPriority = sessionPriority;
            this.SessionIdentifier = sessionIdentifier;
        }

        /// <summary>
        /// Gets the format.
        /// </summary>
        public int Format { get; }

        /// <summary>
        /// Gets the session priority.
        /// </summary>
        public SessionPriority SessionPriority { get; }

        /// <summary>
        /// Gets the session identifier.
        /// </summary>
        public int SessionIdentifier { get; }

        /// <summary>
        /// Gets the encoded user defined token value.
        /// </summary>
        public int EncodedValue => this.Encode();

        /// <summary>
        /// Returns the string representation of the encoded user defined token.
        /// </summary>
        /// <returns>The string representation of the encoded user defined token.</returns>
        public override string ToString()
        {
            return string.Format("{0:X} {1} {2:X}", this.Format, (int)this.SessionPriority, this.SessionIdentifier);
        }

        /// <summary>
        /// Extract the field from encoded value, using mask and offset.
        /// </summary>
        /// <param name="encodedValue">The encoded value.</param>
        /// <param name="mask">The mask.</param>
        /// <param name="offset">The offset.</param>
        /// <returns>Extracted field.</returns>
        private static int ExtractField(int encodedValue, int mask, int offset)
        {
            // Shifting the mask rather than the value keeps bits from neighbouring fields out of
            // the result.
            return (encodedValue & (mask << offset)) >> offset;
        }

        /// <summary>
        /// Encodes the format, sessionPriority and sessionId to construct a user defined token.
        /// </summary>
        /// <returns>User defined token which is formed of 32-bit value.</returns>
        private int Encode()
        {
            // Format sits at offset 0 and needs no shift; it is not masked, so a value above 7
            // overlaps the priority field.
            int formatValue = this.Format;
            int sessionPriorityValue = (int)this.SessionPriority << SessionPriorityFieldOffset;
            int sessionIdValue = this.SessionIdentifier << SessionIdentifierFieldOffset;

            return formatValue | sessionPriorityValue | sessionIdValue;
        }
    }
}
