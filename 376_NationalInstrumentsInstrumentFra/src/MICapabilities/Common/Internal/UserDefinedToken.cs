/*
 * Packs a format, a SessionPriority and a session identifier into one int and unpacks them again.
 * The format sits in bits 0-2, the priority in bits 3-4 and the identifier in bits 5-10. One
 * constructor decodes a received value, and the other takes the fields for encoding.
 */
using System.Globalization;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    internal class UserDefinedToken
    {
        private const int FormatFieldMask = 0x7;
        private const int SessionPriorityFieldMask = 0x03;
        private const int SessionIdentifierFieldMask = 0x3f;

        private const int FormatFieldOffset = 0;
        private const int SessionPriorityFieldOffset = 3;
        private const int SessionIdentifierFieldOffset = 5;

        public UserDefinedToken(int encodedToken)
        {
            this.Format = ExtractField(encodedToken, FormatFieldMask, FormatFieldOffset);
            this.SessionPriority = (SessionPriority)ExtractField(encodedToken, SessionPriorityFieldMask, SessionPriorityFieldOffset);
            this.SessionIdentifier = ExtractField(encodedToken, SessionIdentifierFieldMask, SessionIdentifierFieldOffset);
        }

        public UserDefinedToken(int format, SessionPriority sessionPriority, int sessionIdentifier)
        {
            this.Format = format;
            this.SessionPriority = sessionPriority;
            this.SessionIdentifier = sessionIdentifier;
        }

        public int Format { get; }

        public SessionPriority SessionPriority { get; }

        public int SessionIdentifier { get; }

        public int EncodedValue
        {
            get { return Encode(); }
        }

        public override string ToString()
        {
            // Format and identifier are shown in hex, and priority as its integer value.
            return string.Format(CultureInfo.CurrentCulture, "{0:X} {1} {2:X}", Format, (int)SessionPriority, SessionIdentifier);
        }

        private static int ExtractField(int encodedValue, int mask, int offset)
        {
            // The mask is shifted into place before the AND, so bits outside the field are
            // ignored; for 113 this gives format 1, priority 2 and identifier 3.
            return (encodedValue & (mask << offset)) >> offset;
        }

        /// <summary>
        /// Fields are not masked here, so an identifier above 63 sets bits beyond bit 10 and
        /// decodes as its low six bits only; for example, 64 reads back as 0.
        /// </summary>
        private int Encode()
        {
            int formatBits = Format << FormatFieldOffset;
            int sessionPriorityBits = ((int)SessionPriority) << SessionPriorityFieldOffset;
            int sessionIdentifierBits = SessionIdentifier << SessionIdentifierFieldOffset;

            return formatBits | sessionPriorityBits | sessionIdentifierBits;
        }
    }
}
