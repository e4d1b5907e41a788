using System;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Attribute values for modifying terminals.
    /// </summary>
    [Flags]
    public enum TerminalAttributes
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Bit flags that combine with OR; bits 0x1 and 0x2 are not used, and None (zero) means no
        /// attribute.
        /// </summary>
        Direction = 0x00000004,

        Usage = 0x00000008,

        Hotspot = 0x00000010,

        Wire = 0x00000020,

        DataType = 0x00000040,
    }
}
