namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Select the RTSI connector type.    
    /// </summary>    
    internal enum RTSIConnectorType
    {
        /// <summary>
        /// RTSI connector type is not specified.
        /// </summary>
        NotSpecified = -1,

        /// <summary>
        /// There is no RTSI connector type.
        /// </summary>
        None = 0,

        /// <summary>
        /// Standard connector.
        /// </summary>
        Standard = 1,

        /// <summary>
        /// PXI connector.
        /// </summary>
        PXI = 2,
    }
}
