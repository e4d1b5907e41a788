using System.Threading.Tasks;
using NationalInstruments.PackageManagement.Core;

namespace NationalInstruments.Restricted.PackageManagement
{
    /// <summary>
    /// Initializes a package manager core session.
    /// </summary>
    internal interface IVelleviaCoreSessionInitializer
    {
        /// <summary>
        /// Initializes the session using the given api wrapper.
        /// </summary>
        /// <param name="apiWrapper">The wrapper around the package manager core api.</param>
        /// <returns>The initialized package manager.</returns>
        Task<PackageManager> InitializeSessionAsync(PackageManagerCoreApiWrapper apiWrapper);

        /// <summary>
        /// Gets or sets the path to the session configuration file.
        /// </summary>
        string? ConfigurationFilePath { get; set; }
    }
}
