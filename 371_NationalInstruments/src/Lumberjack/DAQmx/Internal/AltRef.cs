namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    /// <summary>
    /// NavAltRef
    /// </summary>
    internal enum AltRef
    {
        /// <summary>
        /// MSL
        /// </summary>
        MSL = 16005,

        /// <summary>
        /// HAE
        /// </summary>
        HAE = 16006
    }
}
