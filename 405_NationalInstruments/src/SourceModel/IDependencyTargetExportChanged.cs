using System.Threading.Tasks;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An observer of a dependency target's exports.
    /// </summary>
    public interface IDependencyTargetExportChanged
    {
        /// <summary>
        /// Called when the exports of a target change.
        /// </summary>
        /// <param name="envoy">The target.</param>
        /// <param name="data">What changed.</param>
        /// <returns>The task of the update.</returns>
        Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data);
    }
}
