namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Which elements of a fixed-point value with overflow to unbundle.
    /// </summary>
    internal enum FixedPointWithOverflowElementToUnbundle
    {
        /// <summary>
        /// Value is zero and the default; Both is 2.
        /// </summary>
        Value,
        Overflow,
        Both
    }
}
