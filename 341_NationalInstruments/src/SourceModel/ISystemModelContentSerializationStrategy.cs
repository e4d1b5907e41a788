using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Provides information about how system model content should be serialized.
    /// </summary>
    internal interface ISystemModelContentSerializationStrategy
    {
        /// <summary>
        /// Returns whether or not the given content should be persisted given the specified symbols and options.
        /// </summary>
        bool ShouldPersistContent(ISystemModelContent content, IEnumerable<PropertySymbol> persistedSymbols, ElementGenerationOptions options);

        /// <summary>
        /// Recreates the content represented in the envoy.
        /// </summary>
        void RecreateContent(IFacade facade, Envoy envoy, KindInfo kindInfo);
    }
}
