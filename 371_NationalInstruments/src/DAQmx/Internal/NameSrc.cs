namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the source of a name.
    /// </summary>
    internal enum NameSrc
    {
        /// <summary>
        /// These are plain ordinals. The driver reads zero as DAQmx, so a default-initialized field
        /// means DAQmx.
        /// </summary>
        DAQmx = 0,
        SystemAPI = 1
    }
}
