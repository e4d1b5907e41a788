using System.Linq;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Helpers over the qualified scope service of envoys.
    /// </summary>
    /// <remarks>Written new (declared in no part): 259, 279, 341, 390 and 133 name it.</remarks>
    public static class QualifiedScopeServiceHelpers
    {
        /// <summary>
        /// Gets whether the envoy opens a scope of its own (a namespace, a library): it holds a qualified scope service.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>True if the envoy is a scope.</returns>
        public static bool IsScopingEnvoy(this Envoy envoy)
        {
            return envoy != null && envoy.QueryService<IQualifiedScopeService>().Any();
        }
    }
}
