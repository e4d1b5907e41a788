namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Specifies constants that define how to find the debug item matching a search.
    /// </summary>
    public enum FindDataItemMode
    {
        /// <summary>
        /// Indicates the normal (default) search, for compatibility across VI types.
        /// </summary>
        Default,

        /// <summary>
        /// Search the connector pane.
        /// </summary>
        FindOnConnectorPane,

        /// <summary>
        /// Search the panel.
        /// </summary>
        FindOnPanel,

        /// <summary>
        /// Search the diagram.
        /// </summary>
        FindOnDiagram
    }
}
