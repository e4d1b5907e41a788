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
    }
}
