using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;

namespace NationalInstruments.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Supports manipulating remote target packages.
    /// </summary>
    public interface IRemoteTargetPackageManager
    {
        /// <summary>
        /// Installs a package specified by the local package file path.
        /// </summary>
        /// <param name="packageName">The package name.</param>
        /// <param name="localPackageFilePath">The path to the local package to be installed.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        Task InstallAsync(string packageName, string localPackageFilePath, CompileCancellationToken cancellationToken);

        /// <summary>
        /// Uninstalls the package specified by the package name.
        /// </summary>
        /// <param name="packageName">The package name.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        Task UninstallAsync(string packageName, CompileCancellationToken cancellationToken);

        /// <summary>
        /// Determines whether the package specified by the package name is installed.
        /// </summary>
        /// <param name="packageName">The package name.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        Task<bool> IsInstalledAsync(string packageName, CompileCancellationToken cancellationToken);

        /// <summary>
        /// Lists all of the installed apps on the target.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        Task<IEnumerable<BuiltApplicationPackageInfo>> QueryInstalledApplicationsAsync(CompileCancellationToken cancellationToken);

        /// <summary>
        /// Runs the application.
        /// </summary>
        /// <param name="packageName">The package name.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The process ID of the application.</returns>
        Task<int> RunApplicationAsync(string packageName, CompileCancellationToken cancellationToken);

        /// <summary>
        /// Determines whether the application specified by the package name is currently running.
        /// </summary>
        /// <param name="packageName">The package name.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        Task<bool> IsRunningAsync(string packageName, CompileCancellationToken cancellationToken);

        /// <summary>
        /// Gets the trigger mode for the built application specified by the package name.
        /// </summary>
        /// <param name="packageName">The package name.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        Task<BuiltApplicationTrigger> LookupTriggerModeForBuiltApplicationAsync(string packageName, CompileCancellationToken cancellationToken);

        /// <summary>
        /// Sets the trigger mode for the built application specified by the package name.
        /// </summary>
        /// <param name="packageName">The package name.</param>
        /// <param name="trigger">The trigger mode.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        Task SetBuiltApplicationTriggerAsync(string packageName, BuiltApplicationTrigger trigger, CompileCancellationToken cancellationToken);

        /// <summary>
        /// Gets whether the remote target is currently connected.
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// An event triggered when the remote target connects to the host.
        /// </summary>
        event System.EventHandler ConnectedToTarget;

        /// <summary>
        /// An event triggered when the remote target disconnects from the host.
        /// </summary>
        event System.EventHandler DisconnectedFromTarget;
    }
}
