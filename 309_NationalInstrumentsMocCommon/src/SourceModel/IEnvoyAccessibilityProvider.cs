using System.Threading.Tasks;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Determines whether one envoy can access another.
    /// </summary>
    public interface IEnvoyAccessibilityProvider
    {
        /// <summary>
        /// Checks access using only design-time information.
        /// </summary>
        bool IsStaticallyAccessible(Envoy depender, Envoy dependee);

        /// <summary>
        /// Checks access against the running system, so the answer can differ from the static
        /// check.
        /// </summary>
        Task<bool> IsRuntimeAccessibleAsync(Envoy depender, Envoy dependee);
    }
}
