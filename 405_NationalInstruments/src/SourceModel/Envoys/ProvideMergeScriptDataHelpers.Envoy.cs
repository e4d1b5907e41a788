using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The merge scripts of an envoy, which its merge script services give (e.g. the script a placeholder control is
    /// replaced with once the envoy it was dropped from is found).
    /// </summary>
    public static partial class ProvideMergeScriptDataHelpers
    {
        /// <summary>Gets the merge scripts of all the merge script services of an envoy.</summary>
        /// <param name="envoy">The envoy, or null (no scripts).</param>
        /// <returns>The scripts.</returns>
        public static IEnumerable<MergeScriptData> GetMergeScriptData(Envoy envoy)
        {
            return envoy == null
                ? Enumerable.Empty<MergeScriptData>()
                : envoy.QueryService<IProvideMergeScriptData>().SelectMany(service => service.MergeScriptData).ToList();
        }

        /// <summary>
        /// Gets the merge script data an envoy gives for one palette entry: the data of the palette the entry's base name
        /// identifies, else data that names no palette (it serves every one); null when the envoy gives none.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="paletteBaseName">The base name of the palette entry (its palette's identifier).</param>
        /// <param name="bindingKeywords">The keywords of the palette entry (the data found is the same for all).</param>
        /// <returns>The data, or null.</returns>
        public static MergeScriptData GetMergeScriptData(this Envoy envoy, string paletteBaseName, IEnumerable<NationalInstruments.Core.BindingKeyword> bindingKeywords)
        {
            var all = GetMergeScriptData(envoy).ToList();
            return all.FirstOrDefault(data => string.Equals(data.PaletteIdentifier, paletteBaseName, System.StringComparison.Ordinal))
                ?? all.FirstOrDefault(data => string.IsNullOrEmpty(data.PaletteIdentifier));
        }

        /// <summary>
        /// Gets the envoy that stands in the project for the file an envoy belongs to: the envoy itself when it stands in
        /// the project, else (for an envoy inside a file's envoy manager) the envoy that references that file, up to the
        /// project; null when the chain breaks.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The envoy to add, or null.</returns>
        public static Envoy RootEnvoyToAdd(this Envoy envoy)
        {
            var current = envoy;
            while (current != null && current.EnvoyManager != null && !(current.EnvoyManager is Project))
            {
                current = current.EnvoyManager.ReferencingEnvoy;
            }
            return current?.EnvoyManager is Project ? current : null;
        }
    }
}
