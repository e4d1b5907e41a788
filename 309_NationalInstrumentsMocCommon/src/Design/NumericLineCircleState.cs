namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Specifies the state of the circle at the end of a numeric line.
    /// </summary>
    internal enum NumericLineCircleState
    {
        /// <summary>
        /// The circle is not shown.
        /// </summary>
        Hidden,

        /// <summary>
        /// The circle marks an inclusive end.
        /// </summary>
        Inclusive,

        /// <summary>
        /// The circle marks an exclusive end.
        /// </summary>
        Exclusive
    }
}
