namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Written new (362's numeric control model asks it; declared nowhere): the bit positions of a fixed-point type.
    /// </summary>
    public static class ValriTorBitPositionExtensions
    {
        /// <summary>
        /// Gets the position of the lowest bit of a fixed-point type: its least significant step is 2 to this power
        /// (a type with 12 bits right of the binary point gives -12).
        /// </summary>
        /// <param name="type">The fixed-point type.</param>
        /// <returns>The position.</returns>
        public static int MinBitPosition(this ValriTor type)
        {
            return -type.GetRight();
        }
    }
}
