namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// The XML namespace of the migration mapping files, under the two names the mapping elements use;
    /// both are the parsable namespace of <see cref="MappingNamespaceSchema"/>.
    /// </summary>
    internal static class Namespaces
    {
        public const string LabviewMigration = MappingNamespaceSchema.ParsableNamespaceName;
    }

    /// <summary>
    /// The migration mapping files' XML namespace (see <see cref="Namespaces"/>).
    /// </summary>
    internal static class MigrationNamespace
    {
        public static class LabVIEWMigration
        {
            public const string NamespaceUri = MappingNamespaceSchema.ParsableNamespaceName;
        }
    }
}
