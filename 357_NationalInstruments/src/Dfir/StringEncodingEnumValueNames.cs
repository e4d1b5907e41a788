using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Enum value names of the String Encoding enum
    /// </summary>
    public static class StringEncodingEnumValueNames
    {
        /// <summary>
        /// UTF-8 value name
        /// </summary>
        public static readonly string UTF8 = "UTF-8";

        /// <summary>
        /// UTF-16 value name
        /// </summary>
        public static readonly string UTF16 = "UTF-16";

        /// <summary>
        /// Extended ASCII value name
        /// </summary>
        public static readonly string ExtendedASCII = "Extended ASCII";
    }
}
