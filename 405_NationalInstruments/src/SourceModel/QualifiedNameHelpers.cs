using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Names of envoys.
    /// </summary>
    public static class QualifiedNameHelpers
    {
        /// <summary>
        /// Gets the absolute name of an envoy (see <see cref="Envoy.MakeAbsoluteQualifiedName"/>).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The name.</returns>
        public static QualifiedName MakeAbsoluteQualifiedName(Envoy envoy)
        {
            return envoy.MakeAbsoluteQualifiedName();
        }

        /// <summary>
        /// Gets the absolute name of a scope: that of the envoy which stands for it (the root for a project or a scope no
        /// envoy stands for).
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <returns>The name.</returns>
        public static QualifiedName MakeAbsoluteQualifiedName(this NationalInstruments.Linking.IQualifiedScope scope)
        {
            var referencingEnvoy = (scope as EnvoyManager)?.ReferencingEnvoy;
            return referencingEnvoy != null && !(scope is Project)
                ? referencingEnvoy.MakeAbsoluteQualifiedName()
                : new QualifiedName(new[] { string.Empty });
        }
    }
}
