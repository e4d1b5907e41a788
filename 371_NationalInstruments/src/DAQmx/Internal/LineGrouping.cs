namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Whether or not a channel is grouped.
    /// </summary>
    internal enum LineGrouping
    {
        /// <summary>
        /// Each line in the channel becomes its own single-bit virtual channel.
        /// </summary>
        SingleLinePerChannel = 0,

        /// <summary>
        /// Each channel in the task holds multiple lines and each channel uses only one port.
        /// </summary>
        MultipleLinesPerChannel = 1
    }
}
