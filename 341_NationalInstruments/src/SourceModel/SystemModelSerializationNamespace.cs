namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part): the names under which the code names the namespace the system model core's
    // elements (mappings, instances, kinds, symbols proxies, the mapping manager, channels) are written in; their parser
    // factories read them from SystemModelCoreNamespaceSchema's namespace, so each is that namespace.

    /// <summary>
    /// The XML namespace of the system model core's saved elements.
    /// </summary>
    internal static class SystemModelSerializationNamespace
    {
        /// <summary>The namespace name.</summary>
        public const string NamespaceName = SystemModelCoreNamespaceSchema.ParsableNamespaceName;
    }

    /// <summary>
    /// The XML namespace of the system model's mappings.
    /// </summary>
    internal static class SystemModelNamespace
    {
        /// <summary>The namespace name.</summary>
        public const string Namespace = SystemModelCoreNamespaceSchema.ParsableNamespaceName;
    }

    /// <summary>
    /// XML namespaces of the system model's saved elements (catalog metadata, channels).
    /// </summary>
    internal static class Namespaces
    {
        /// <summary>The system model core namespace.</summary>
        public const string SystemModelCore = SystemModelCoreNamespaceSchema.ParsableNamespaceName;
    }

    /// <summary>
    /// The XML namespace the symbols proxies are written in (their parser factory reads them from the system model core namespace).
    /// </summary>
    internal static class SystemModelSchema
    {
        /// <summary>The namespace name.</summary>
        public const string FullXmlNamespace = SystemModelCoreNamespaceSchema.ParsableNamespaceName;
    }

    /// <summary>
    /// The XML namespace the mapping manager is written in (its parser factory reads it from the system model core namespace).
    /// </summary>
    internal static class SystemModelCoreDescriptors
    {
        /// <summary>The namespace name.</summary>
        public const string PersistNamespace = SystemModelCoreNamespaceSchema.ParsableNamespaceName;
    }
}
