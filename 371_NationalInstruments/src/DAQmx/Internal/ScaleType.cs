namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the type of a scale.
    /// </summary>
    internal enum ScaleType
    {
        /// <summary>
        /// Table shares its code with ThrmstrScaleType.Table, and None shares its code with several
        /// other None members.
        /// </summary>
        Linear = 10447,
        MapRanges = 10448,
        Polynomial = 10449,
        Table = 10450,
        None = 10230,
        TwoPointLinear = 15898
    }
}
