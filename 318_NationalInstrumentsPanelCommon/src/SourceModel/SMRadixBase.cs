namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A radix base value.
    /// </summary>
    public enum SMRadixBase : byte
    {
        /// <summary>
        /// No radix.
        /// </summary>
        None = 0,

        /// <summary>
        /// Binary radix.
        /// </summary>
        Binary = 2,

        /// <summary>
        /// Octal radix.
        /// </summary>
        Octal = 8,

        /// <summary>
        /// Decimal radix.
        /// </summary>
        Decimal = 10,

        /// <summary>
        /// Hexadecimal radix.
        /// </summary>
        Hexadecimal = 16,
    }
}
