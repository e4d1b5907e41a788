using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Writer side of ExampleIdentifierMetadata.GetFrom; the value is stored as a string and parsed
    /// as a Guid when read.
    /// </summary>
    public static class ExampleIdentifierMetadataExtensions
    {
        /// <summary>
        /// Adds metadata for Example Identifier.
        /// </summary>
        /// <param name="builder">Metadata builder.</param>
        /// <param name="exampleIdentifier"><see cref="ExampleIdentifierMetadata.ExampleIdentifier"/>.</param>
        public static void AddExampleIdentifierMetadata(this IMetadataCacheBuilder builder, string exampleIdentifier)
        {
            // The string is not validated here; a non-Guid value is later read back as null.
            builder.AddMetadataValue(ExampleIdentifierMetadataKeys.ExampleIdentifier, exampleIdentifier);
        }
    }
}
