using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.PanelCommon.SourceModel
{
    /// <summary>
    /// This provides the ability to make the Menu Definition Envoy discoverable by the
    /// source model system.
    /// </summary>
    internal class MenuDefinitionEnvoyIndexUpdateService : EnvoyIndexUpdateService
    {
        /// <summary>
        /// The keyword is converted to a string once and used as both kind and key.
        /// </summary>
        private static string Keyword { get; } = MenuDefinition.ModelDefinitionTypeEnvoyKeyword.ToString();

        /// <inheritdoc/>
        protected override IEnumerable<KindAndKey> GetEnvoyIndexes(Envoy envoy)
        {
            if (!(envoy.ModelDefinitionType == MenuDefinition.ModelDefinitionTypeEnvoyKeyword))
            {
                return Enumerable.Empty<KindAndKey>();
            }
            return new KindAndKey(Keyword, Keyword).ToEnumerable();
        }

        /// <summary>
        /// Adds an index for a Menu Definition envoy.
        /// </summary>
        public void AddEnvoyIndex(Envoy envoy)
        {
            // Add and remove must use the same kind and key or the index entry is not found for
            // removal.
            AddEnvoyIndex(envoy, Keyword, Keyword);
        }

        /// <summary>
        /// Removes an index for a Menu Definition envoy.
        /// </summary>
        public void RemoveEnvoyIndex(Envoy envoy)
        {
            RemoveEnvoyIndex(envoy, Keyword, Keyword);
        }
    }
}
