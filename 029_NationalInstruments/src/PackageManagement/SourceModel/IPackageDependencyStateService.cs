using System.Threading.Tasks;

namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// Provides services on package dependency state and refresh.
    /// </summary>
    internal interface IPackageDependencyStateService
    {
        /// <summary>
        /// Gets whether the package dependency refresh is in progress.
        /// </summary>
        bool IsUpdatePackageDependencyStatesInProgress { get; }

        /// <summary>
        /// Updates the package dependency states.
        /// </summary>
        /// <returns>The dependency state update task.</returns>
        Task UpdatePackageDependencyStatesAsync();
    }
}
