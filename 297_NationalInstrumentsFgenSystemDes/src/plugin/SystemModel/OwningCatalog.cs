namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemModel
{
    /// <summary>
    /// Written new: the catalog these kinds and catalog items belong to, named by their KindName and XName
    /// declarations; no part declares it. Its namespace is the plug-in's system-model schema namespace.
    /// </summary>
    public static class OwningCatalog
    {
        /// <summary>The XML namespace of the plug-in's system model.</summary>
        public const string Namespace = FgenSystemDesignpluginSystemModelNamespaceSchema.ParsableNamespaceName;
    }
}
