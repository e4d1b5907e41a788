namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// The XML namespaces of the system model's element libraries, as attribute arguments name them.
    /// </summary>
    public static class SystemModelConstants
    {
        /// <summary>The system model's namespace.</summary>
        public const string NamespaceUri = SystemModelNamespaceSchema.ParsableNamespaceName;

        /// <summary>The system model's namespace (the name the process service builders use).</summary>
        public const string SystemModelXmlNamespace = NamespaceUri;

        /// <summary>The common system model's namespace.</summary>
        public const string CommonNamespaceUri = CommonSystemModelNamespaceSchema.ParsableNamespaceName;

        /// <summary>The system model core's namespace.</summary>
        public const string CoreNamespaceUri = NationalInstruments.SourceModel.SystemModelCoreNamespaceSchema.ParsableNamespaceName;
    }
}
