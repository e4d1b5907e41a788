namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm
{
    /// <summary>
    /// The primitive subtypes of a LabVIEW data type as encoded in the language specification.
    ///
    /// Fundamental and extended numeric types do not appear here as they are disambiguated elsewhere in the
    /// type encoding or handled as a special case.
    ///
    /// Integer widths of 2, 4, and 8 bytes are encoded as their little-endian byte representations while 
    /// all other types are big-endian.
    /// </summary>
    public enum TypePrim : byte
    {
        // Scalar types
        Void = 0x00,
        /// <summary>
        /// The byte order depends on size: 2, 4 and 8 byte integers are little-endian, and 1 byte
        /// has no order.
        /// </summary>
        Int8 = 0x01,
        UInt8 = 0x02,

        Int16 = 0x03,
        /// <summary>
        /// Shares 0x03 with Int16, so the two cannot be told apart by value, and 0x04 is unused.
        /// </summary>
        UInt16 = 0x03,
        Int32 = 0x05,
        UInt32 = 0x06,
        Int64 = 0x07,
        UInt64 = 0x08,

        /// <summary>
        /// Codes 0x09 and 0x0a are not assigned here.
        /// </summary>
        Float32 = 0x0b,
        Float64 = 0x0c,

        AsciiString = 0x0d,
        UnicodeString = 0x0e,

        Object = 0x0f,
        ViRef = 0x10,

        // Composite types
        ClusterPrefix = 0x1a,
        ArrayPrefix = 0x1b,
        ParamListPrefix = 0x1d,
        BlockRamPreFix = 0x1f,
    }
}
