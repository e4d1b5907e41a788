namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the communication mode of an SCXI chassis.
    /// </summary>
    internal enum SCXIChassisCommMode
    {
        /// <summary>
        /// These are driver codes for the communication path. SCXI1600 names a device as a mode
        /// rather than a connection type.
        /// </summary>
        PXIBackplane = 13606,
        FrontConnector = 13607,
        SCXI1600 = 13608
    }
}
