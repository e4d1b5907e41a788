using NationalInstruments.SourceModel;
using System;
using System.Linq;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides the example identifier for a system model symbol.
    /// </summary>
    public class ExampleIdentifierService
    {
        /// <summary>
        /// Gets the Example Identifier for the specified <see cref="ISystemModelContent"/> instance.
        /// This will return an empty guid if the identifier could not be found or parsed.
        /// </summary>
        /// <param name="content">Content to get metadata from.</param>
        /// <returns>Example identifier.</returns>
        public virtual Guid GetExampleIdentifier(ISystemModelContent content)
        {
            var metadata = ExampleIdentifierMetadata.GetFrom(content.GetMetadataFromSymbol());
            // Missing, unparsable or null metadata all collapse to Guid.Empty, so callers cannot
            // tell these cases apart.
            return metadata?.ExampleIdentifier ?? Guid.Empty;
        }
    }
}
