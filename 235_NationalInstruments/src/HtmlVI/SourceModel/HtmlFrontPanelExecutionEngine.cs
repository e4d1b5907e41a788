namespace NationalInstruments.HtmlVI.SourceModel
{
    /// <summary>
    /// Designates the execution engine to use.
    /// </summary>
    public enum HtmlFrontPanelExecutionEngine
    {
        /// <summary>
        /// Indicates the native Block Diagram Nodes (BDNs) execution engine.
        /// </summary>
        Native,

        /// <summary>
        /// Indicates the Vireo execution engine.
        /// </summary>
        Vireo
    }
}
