namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    /// <summary>
    /// Specifies how associated resource IDs are interpreted.
    /// </summary>
    internal enum AssociatedResourceIDsInterpretation
    {
        /// <summary>
        /// Associated resource IDs are not interpreted.
        /// </summary>
        None = 15981,

        /// <summary>
        /// Associated resource IDs are interpreted as device names.
        /// </summary>
        DeviceNames = 15982,
    }
}
