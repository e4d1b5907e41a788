namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the units of a TEDS channel.
    /// </summary>
    internal enum TEDSUnits
    {
        /// <summary>
        /// These two codes are the same as in VoltageUnits and ResistanceUnits.
        /// </summary>
        FromCustomScale = 10065,
        FromTEDS = 12516
    }
}
