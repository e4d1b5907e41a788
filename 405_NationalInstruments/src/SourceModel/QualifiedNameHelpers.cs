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
    }
}
