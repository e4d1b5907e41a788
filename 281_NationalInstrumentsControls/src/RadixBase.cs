namespace NationalInstruments.Controls
{
    /// <summary>
    /// Base to use for parsing and displaying numbers
    /// </summary>
    public enum RadixBase
    {
        /// <summary>
        /// No radix: the value is shown without a radix format (a digital plot's group with no group format).
        /// </summary>
        None = 0,

        /// <summary>
        /// The binary numbering system uses terms of binary digits (bits). The binary number system
        /// is a positional numeral system with a base of two.
        /// </summary>
        Binary = 2,

        /// <summary>
        /// The octal numbering system, or oct for short, is the base-8 number system, and uses
        /// the digits 0 to 7.
        /// </summary>
        Octal = 8,
        
        /// <summary>
        /// Decimal is the base-10 number system, and uses the digits 0 to 9.
        /// </summary>
        Decimal = 10,
        
        /// <summary>
        /// Hexadecimal is a positional numeral system which uses a radix (or base) of 16.
        /// To represent these sixteen values, letters A - F are used.
        /// </summary>
        Hexadecimal = 16,
    }
}
