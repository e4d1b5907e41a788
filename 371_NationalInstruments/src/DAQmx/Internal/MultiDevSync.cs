namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies whether multiple devices are synchronized.
    /// </summary>
    internal enum MultiDevSync
    {
        /// <summary>
        /// These are driver codes, not a bool. Converting to or from true/false needs an explicit
        /// mapping.
        /// </summary>
        NotSynchronized = 12541,
        Synchronized = 12542
    }
}
