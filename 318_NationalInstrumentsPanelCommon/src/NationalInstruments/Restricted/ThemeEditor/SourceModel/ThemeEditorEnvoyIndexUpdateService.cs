using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.ThemeEditor.SourceModel
{
    /// <summary>
    /// This provides the ability to make the ThemeEditorEnvoy discoverable by the
    /// source model system.
    /// </summary>
    internal class ThemeEditorEnvoyIndexUpdateService : EnvoyIndexUpdateService
    {
        /// <summary>
        /// Kind and key share one value, so lookups by either find theme envoys.
        /// </summary>
        private static KindAndKey KindAndKey { get; } = new KindAndKey("ThemeEnvoy", "ThemeEnvoy");

        /// <inheritdoc/>
        protected override IEnumerable<KindAndKey> GetEnvoyIndexes(Envoy envoy)
        {
            // Only theme editor definitions get an index; all other envoys yield none.
            if (envoy.ModelDefinitionType != "NationalInstruments.ThemeEditor.SourceModel.ThemeEditorDefinition")
            {
                return Enumerable.Empty<KindAndKey>();
            }
            return KindAndKey.ToEnumerable();
        }

        /// <summary>
        /// Adds an index for a theme envoy.
        /// </summary>
        /// <param name="envoy">The theme envoy.</param>
        public void AddEnvoyIndex(Envoy envoy)
        {
            // Adds the same kind and key that GetEnvoyIndexes reports, so manual and automatic
            // indexing agree.
            AddEnvoyIndex(envoy, KindAndKey.Kind, KindAndKey.Key);
        }
    }
}
