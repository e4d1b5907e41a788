namespace NationalInstruments.PackedData
{
    /// <summary>
    /// The offset of a packed value of any type in a flat buffer (the value of a union field).
    /// </summary>
    public struct PackedDataOffset
    {
        /// <summary>
        /// No value.
        /// </summary>
        public static readonly PackedDataOffset Zero = new PackedDataOffset(0);

        public PackedDataOffset(int value)
        {
            Value = value;
        }

        public int Value { get; }
    }
}
