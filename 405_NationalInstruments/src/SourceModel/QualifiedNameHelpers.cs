using System.Linq;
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
        /// Gives a name without the leading empty segment of an absolute name (the inverse of the absolute form); a name
        /// without one comes back as it is (260's web target writes the user-visible names so).
        /// </summary>
        /// <param name="absoluteName">The absolute name.</param>
        /// <returns>The name.</returns>
        public static QualifiedName AbsoluteQualifiedNameToQualifiedName(QualifiedName absoluteName)
        {
            var segments = absoluteName?.Identifiers.ToList() ?? new System.Collections.Generic.List<string>();
            return segments.Count > 0 && segments[0] == string.Empty ? new QualifiedName(segments.Skip(1)) : absoluteName;
        }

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
