namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies an internal or external source.
    /// </summary>
    internal enum SourceSelection
    {
        /// <summary>
        /// External has the smaller code. Neither value is zero.
        /// </summary>
        Internal = 10200,
        External = 10167
    }
}
