using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.PackageManagement.SourceModel;

namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// Represents the package manager user interface application.
    /// </summary>
    public interface IPackageManagerUserInterface
    {
        /// <summary>
        /// Identifies if the package manager user interface is installed.
        /// </summary>
        bool IsInstalled { get; }

        /// <summary>
        /// Version of the installed package manager user interface.
        /// </summary>
        PackageVersion InstalledVersion { get; }

        /// <summary>
        /// Identifies if the package manager user interface supports command mode.
        /// </summary>
        bool CanRunCommandModeApplication { get; }

        /// <summary>
        /// Identifies if the package manager user interface can be launched in interactive-mode.
        /// </summary>
        bool CanShowInteractiveApplication();
        
        /// <summary>
        /// Attempt to find the window handle of a package manager user interface process running in interactive mode.
        /// </summary>
        /// <returns>window handle IntPtr.Zero if no associated process found or window is not visible.</returns>
        IntPtr FindRunningInteractiveApplicationWindow();

        /// <summary>
        /// Launches the package manager user interface in interactive (or gui) mode.
        /// </summary>
        /// <param name="inputParameters">The input parameters to pass to the user interface.</param>
        /// <returns>reference to process if it launched, null if it didn't launch.</returns>
        Process? LaunchApplication(VelleviaGuiInputParameters inputParameters);

        /// <summary>
        /// Launches the package manager user interface in hidden command mode.
        /// </summary>
        /// <param name="inputParameters">The input parameters to pass to the user interface.</param>
        /// <param name="cancellationToken">The cancellation token for asynchronous operation.</param>
        Task<PackageManagerExitedEventArgs> RunApplicationInCommandModeAsync(VelleviaGuiInputParameters inputParameters, CancellationToken cancellationToken);

        /// <summary>
        /// Raised when the package manager user interface starts
        /// </summary>
        /// <summary>
        /// Installs the store items of a store query through the user interface; a failed install is reported with the
        /// texts of the given provider. Called by the system designer's required-software install.
        /// </summary>
        /// <param name="storeQueryResults">The store items to install.</param>
        /// <param name="errorMessageProvider">The texts a failed install shows.</param>
        /// <returns>A task that completes when the install ends.</returns>
        Task InstallStoreItemAsync(StoreQueryResults storeQueryResults, StoreItemInstallErrorMessageProvider errorMessageProvider);

        /// <summary>
        /// Installs the store items of a store query through the user interface. Called by the system designer's add
        /// hardware dialog for the target support of the chosen hardware.
        /// </summary>
        /// <param name="storeQueryResults">The store items to install.</param>
        /// <param name="cancellationToken">The cancellation token for asynchronous operation.</param>
        /// <returns>A task that completes when the install ends.</returns>
        Task InstallStoreItemAsync(StoreQueryResults storeQueryResults, CancellationToken cancellationToken);

        event EventHandler<PackageManagerStartedEventArgs> ApplicationStarted;

        /// <summary>
        /// Raised when the package manager user interface exits
        /// </summary>
        event EventHandler<PackageManagerExitedEventArgs> ApplicationExited;
    }
}
