using NationalInstruments.Core;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The name of an envoy relative to a scope (written new, declared in no part of this generation, from the callers in
    /// 259, 390 and 279): its absolute name without the identifiers it shares at its beginning with the scope's absolute
    /// name, the scope being named by the envoy that stands for it (a target's envoy, an envoy manager's referencing envoy).
    /// </summary>
    public static class EnvoyRelativeNameExtensions
    {
        /// <summary>
        /// Gets the name of an envoy relative to a scope.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="scope">The scope.</param>
        /// <returns>The relative name.</returns>
        public static QualifiedName MakeRelativeQualifiedName(this Envoy envoy, IQualifiedScope scope)
        {
            var scopeEnvoy = (scope as IQualifiedScopeService)?.Envoy;
            var scopeName = scopeEnvoy != null ? scopeEnvoy.MakeAbsoluteQualifiedName() : scope.MakeAbsoluteQualifiedName();
            return QualifiedName.MakeRelativeQualifiedName(scopeName, envoy.MakeAbsoluteQualifiedName());
        }
    }
}
