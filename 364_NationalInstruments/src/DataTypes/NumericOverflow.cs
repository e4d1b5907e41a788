namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Enumeration used in DataRecovery methods to determine how to convert an overflow numeric entry.
    /// </summary>
    public enum NumericOverflow
    {
        /// <summary>
        /// Type is wrapped upon overflow.
        /// </summary>
        Wrap = 0,

        /// <summary>
        /// Type is saturated.
        /// </summary>
        Saturate = 1,
    }
}
