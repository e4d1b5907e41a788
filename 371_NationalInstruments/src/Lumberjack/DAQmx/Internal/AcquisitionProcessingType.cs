namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    /// <summary>
    /// Defines the acquisition processing type which is applied by the streaming PXI-5105 and PXIe-5105 scope server.
    /// </summary>
    internal enum AcquisitionProcessingType
    {
        /// <summary>
        /// Unscaled separate channels and average.
        /// </summary>
        UnscaledSeperateChannelsAndAverage = 14715,

        /// <summary>
        /// Scaled combine channels and average.
        /// </summary>
        ScaledCombineChannelsAndAverage = 14716,

        /// <summary>
        /// Unscaled separate channels hanning window and average.
        /// </summary>
        UnscaledSeperateChannelsHanningWindowAndAverage = 14717,

        /// <summary>
        /// None.
        /// </summary>
        None = 14718
    }
}
