namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Determines whether to invert the polarity of the LVDT conditioning module.
    /// </summary>
    internal enum InvertPolarity
    {
        /// <summary>
        /// Do not invert the polarity of the conditioning module.
        /// </summary>
        No = 0,

        /// <summary>
        /// Invert the polarity of the conditioning module.
        /// </summary>
        Yes = 1
    }
}
