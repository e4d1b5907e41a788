/*
 * Packs a format number, a session priority and a session identifier into one int and unpacks them
 * again, with bits 0–2 holding the format, bits 3–4 the priority and bits 5–10 the identifier. One
 * constructor decodes an encoded int, the other stores the three fields directly, and EncodedValue
 * re-encodes them on every read.
 */
namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    internal class UserDefinedToken
    {
        const int FormatFieldMask = 0x7; // 1st 3 bits
        const int SessionPriorityFieldMask = 0x3; // 4th & 5th bits
        /// <summary>
        /// Six bits, so only identifiers 0 to 63 survive a round trip.
        /// </summary>
        const int SessionIdentifierFieldMask = 0x3F; // next 6 bits
        const int FormatFieldOffset = 0;
        const int SessionPriorityFieldOffset = 3;
        const int SessionIdentifierFieldOffset = 5;

        public UserDefinedToken(int encodedToken)
        {
            Format = ExtractField(encodedToken, FormatFieldMask, FormatFieldOffset);
            SessionPriority = (SessionPriority)ExtractField(encodedToken, SessionPriorityFieldMask, SessionPriorityFieldOffset);
            SessionIdentifier = ExtractField(encodedToken, SessionIdentifierFieldMask, SessionIdentifierFieldOffset);
        }

        public UserDefinedToken(int format, SessionPriority sessionPriority, int sessionIdentifier)
        {
            Format = format;
            SessionPriority = sessionPriority;
            SessionIdentifier = sessionIdentifier;
        }

        public int Format { get; }
        public SessionPriority SessionPriority { get; }
        public int SessionIdentifier { get; }

        public int EncodedValue
        {
            get
            {
                return Encode();
            }
        }

        public override string ToString()
        {
            // Format and identifier print in hexadecimal and priority in decimal.
            return string.Format("{0:X} {1} {2:X}", Format, (int)SessionPriority, SessionIdentifier);
        }

        private static int ExtractField(int encodedValue, int mask, int offset)
        {
            // For example, 0x29 (binary 101001) decodes to format 1, priority 1 and identifier 1.
            return (encodedValue & (mask << offset)) >> offset;
        }
        private int Encode()
        {
            // Fields are shifted but not masked, so an identifier of 64 lands in bit 11 and
            // decodes back as 0.
            int encodedFormat = Format;
            int encodedSessionPriority = ((int)SessionPriority) << SessionPriorityFieldOffset;
            int encodedSessionIdentifier = SessionIdentifier << SessionIdentifierFieldOffset;
            return (encodedFormat | encodedSessionPriority | encodedSessionIdentifier);
        }
    }
}
