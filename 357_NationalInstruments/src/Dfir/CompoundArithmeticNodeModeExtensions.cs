namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Extension methods for <see cref="CompoundArithmeticNodeMode"/>
    /// </summary>
    public static class CompoundArithmeticNodeModeExtensions
    {
        /// <summary>
        /// Converts an <see cref="CompoundArithmeticNodeMode"/> value to the associated static resource id
        /// </summary>
        /// <param name="mode">The value to convert</param>
        /// <returns>The static resource id for this mode</returns>
        public static int ToStaticResourceId(this CompoundArithmeticNodeMode mode)
        {
            // The enum value is used directly as an array index, so the mode order must match the
            // table below; a value outside 0 to 4 throws IndexOutOfRangeException.
            return _resourceIds[(int)mode];
        }

        // Add, Multiply, And, Or, Xor
        static readonly int[] _resourceIds = new[] { 1050, 1052, 1061, 1062, 1063 };
    }
}
