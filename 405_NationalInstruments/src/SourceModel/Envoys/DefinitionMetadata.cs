using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// What the factory of an envoy's definition type says about it: the keywords its definition statically targets.
    /// </summary>
    public sealed class DefinitionMetadata
    {
        private const string StaticTargetedKeywordsKey = "StaticTargetedKeywords";

        private DefinitionMetadata(IEnumerable<BindingKeyword> staticTargetedKeywords)
        {
            StaticTargetedKeywords = staticTargetedKeywords?.ToList();
        }

        /// <summary>Gets the keywords the definition statically targets, or null.</summary>
        public IEnumerable<BindingKeyword> StaticTargetedKeywords { get; }

        /// <summary>
        /// Reads the metadata of a definition factory.
        /// </summary>
        /// <param name="metadata">The factory's export metadata, or null.</param>
        /// <returns>The definition metadata, or null.</returns>
        internal static DefinitionMetadata FromExportMetadata(IDictionary<string, object> metadata)
        {
            if (metadata == null)
            {
                return null;
            }
            var keywords = EnvoyServiceFactories.MetadataStrings(metadata, StaticTargetedKeywordsKey).Select(BindingKeyword.Parse).ToList();
            return new DefinitionMetadata(keywords.Any() ? keywords : null);
        }
    }
}
