namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies a window function.
    /// </summary>
    internal enum WindowType
    {
        /// <summary>
        /// Rectangular has the larger code. Neither value is zero.
        /// </summary>
        Rectangular = 10275,
        KaiserBessel = 10074
    }
}
