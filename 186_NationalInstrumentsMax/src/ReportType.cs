namespace NationalInstruments.Max
{
    /// <summary>
    /// The type of report to generate.
    /// </summary>
    public enum ReportType
    {
        /// <summary>
        /// XML file with NI MAX configuration.
        /// </summary>
        Xml,

        /// <summary>
        /// HTML file with NI MAX configuration.
        /// </summary>
        Html,

        /// <summary>
        /// HTML file with NI MAX diagnostic information useful for debugging.
        /// </summary>
        TechnicalSupport
    }
}
