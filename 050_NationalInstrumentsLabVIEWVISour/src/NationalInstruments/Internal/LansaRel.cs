namespace NationalInstruments.Internal
{
    /// <summary>
    /// Assembly version information
    /// </summary>
    internal class LansaRel
    {
        /// <summary>
        /// The assembly version
        /// </summary>
        public const string Version = "1.0.2.0";
    }
}
