using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Instances exist only through GetFrom, so every instance holds a successfully read
    /// identifier.
    /// </summary>
    public class ExampleIdentifierMetadata
    {
        /// <summary>
        /// Gets example identifier from metadata.
        /// This method also checks legacy metadata and converts it if present.
        /// </summary>
        /// <param name="metadata">Metadata.</param>
        /// <returns>Example identifier. Returns null if value is missing or couldn't be parsed.</returns>
        public static ExampleIdentifierMetadata GetFrom(IMetadataDictionary metadata)
        {
            if (metadata == null)
            {
                return null;
            }

            // The current key takes priority; the legacy key is consulted only when the current
            // key is absent.
            if (metadata.TryGetValue(ExampleIdentifierMetadataKeys.ExampleIdentifier, out string exampleIdentifier))
            {
                // A present but unparsable value yields null rather than falling back to legacy
                // metadata.
                return Guid.TryParse(exampleIdentifier, out var parsedIdentifier) ? new ExampleIdentifierMetadata(parsedIdentifier) : null;
            }
            else
            {
                return GetLegacyExampleIdentifierOrDefault(metadata);
            }
        }

        /// <summary>
        /// Gets the legacy example identifier from metadata.
        /// </summary>
        /// <param name="metadata">Metadata.</param>
        /// <returns>Example identifier. Returns null if value is missing or couldn't be converted.</returns>
        private static ExampleIdentifierMetadata GetLegacyExampleIdentifierOrDefault(IMetadataDictionary metadata)
        {
            // Legacy metadata stores a display-info object rather than a string, so no Guid
            // parsing is needed.
            if (!metadata.TryGetValue(PaletteDisplayInfoMetadataKeys.LegacyItemKey, out object legacyExampleIdentifier))
            {
                return null;
            }

            if (legacyExampleIdentifier is ICatalogItemDisplayInfo displayInfo)
            {
                return new ExampleIdentifierMetadata(displayInfo.ExampleIdentifier);
            }
            return null;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="exampleIdentifier">Example identifier</param>
        private ExampleIdentifierMetadata(Guid exampleIdentifier)
        {
            ExampleIdentifier = exampleIdentifier;
        }

        /// <summary>
        /// Gets example identifier.
        /// </summary>
        public Guid ExampleIdentifier { get; }
    }
}
