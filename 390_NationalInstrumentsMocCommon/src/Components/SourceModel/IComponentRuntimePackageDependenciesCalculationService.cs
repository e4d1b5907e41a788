using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Provides support for calculating a list of packaging dependencies for all of the runtime dependencies for the given components.
    /// </summary>
    public interface IComponentRuntimePackageDependenciesCalculationService
    {
        /// <summary>
        /// Calculates the list of package dependencies for the given components.
        /// </summary>
        /// <param name="componentEnvoys">The envoys.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The result.</returns>
        Task<PackageDependencyCalculationResult> CalculateRuntimePackageDependenciesAsync(IEnumerable<Envoy> componentEnvoys, CancellationToken cancellationToken);
    }
}
