namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies how a setting is modified.
    /// </summary>
    internal enum Modifier
    {
        /// <summary>
        /// Each value is a driver code passed through unchanged. The three codes are consecutive,
        /// but nothing relies on that ordering.
        /// </summary>
        NoModification = 10480,
        Auto = 10481,
        AutoLevel = 10482
    }
}
