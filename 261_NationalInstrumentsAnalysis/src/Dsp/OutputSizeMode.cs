namespace NationalInstruments.Analysis.Dsp
{
    /// <summary>
    /// Specifies the size of the output.
    /// </summary>
    public enum OutputSizeMode
    {
        /// <summary>
        /// Full-size output.
        /// </summary>
        FullSize = 0,

        /// <summary>
        /// Output sized by the X input.
        /// </summary>
        SizeX = 1,

        /// <summary>
        /// Compact output.
        /// </summary>
        Compact = 2
    }
}
