namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies local or remote sensing.
    /// </summary>
    internal enum Sense
    {
        /// <summary>
        /// The codes are consecutive. The default value zero selects neither local nor remote
        /// sensing.
        /// </summary>
        Local = 16095,
        Remote = 16096
    }
}
