namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the modulation type.
    /// </summary>
    internal enum ModulationType
    {
        /// <summary>
        /// None carries the same code as None in ScaleType, TriggerType, SyncMode and
        /// ShuntElementLocation, so a value moved between these enums by casting keeps its meaning.
        /// </summary>
        AM = 14756,
        FM = 14757,
        None = 10230
    }
}
