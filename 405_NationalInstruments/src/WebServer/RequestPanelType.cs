namespace NationalInstruments.WebServer
{
    /// <summary>
    /// The kind of panel page a request to the <see cref="EnvoyHttpContentProvider"/> asks for. Written new (declared in
    /// no part) from its callers, the panel response providers.
    /// </summary>
    public enum RequestPanelType
    {
        /// <summary>The panel's page in the editor.</summary>
        Edit,

        /// <summary>The panel's page while it runs.</summary>
        Run
    }
}
