namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// The XML namespaces the system designer's symbols are exported under.
    /// </summary>
    public static class SystemDesignerSymbolNamespaces
    {
        /// <summary>The discovery symbols' namespace.</summary>
        public const string Discovery = DiscoveryNamespaceSchema.XmlNamespaceString;
    }
}
