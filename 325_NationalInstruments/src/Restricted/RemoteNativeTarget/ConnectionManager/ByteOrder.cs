namespace NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager
{
    /// <summary>
    /// Specifies the byte ordering used when reading or writing multi-byte values.
    /// </summary>
    public enum ByteOrder
    {
        /// <summary>
        /// The bytes are used as they are.
        /// </summary>
        Raw = 0,
        /// <summary>
        /// Least significant byte first.
        /// </summary>
        LittleEndian = 1,
        /// <summary>
        /// Most significant byte first.
        /// </summary>
        BigEndian = 2,
        /// <summary>
        /// Network byte order, which is big endian.
        /// </summary>
        Network = BigEndian,
    }
}
