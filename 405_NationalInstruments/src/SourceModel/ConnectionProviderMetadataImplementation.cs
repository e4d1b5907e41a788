using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The metadata view of the exported connection providers for insert.
    /// </summary>
    public class ConnectionProviderMetadataImplementation : IConnectionProviderForInsertMetadata
    {
        /// <summary>
        /// Reads the metadata of an export.
        /// </summary>
        /// <param name="metadata">The export's metadata.</param>
        public ConnectionProviderMetadataImplementation(IDictionary<string, object> metadata)
        {
            object value;
            SupportedModelDefinitionType = metadata.TryGetValue(nameof(SupportedModelDefinitionType), out value) ? value as string : null;
            NamespaceName = metadata.TryGetValue(nameof(NamespaceName), out value) ? value as string : null;
        }

        /// <inheritdoc />
        public string SupportedModelDefinitionType { get; }

        /// <inheritdoc />
        public string NamespaceName { get; }
    }
}
