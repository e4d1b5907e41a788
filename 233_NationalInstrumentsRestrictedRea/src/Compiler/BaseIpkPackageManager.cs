using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.Restricted.RealTime.EventTracing;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Restricted.RealTime.Resources;

namespace NationalInstruments.Restricted.RealTime.Compiler
{
    /// <summary>
    /// Class which knows how to manage systems which know how to install packages and manipulate packages using bash commands
    /// </summary>
    public abstract class BaseIpkPackageManager : NationalInstruments.SourceModel.Envoys.EnvoyService, IRemoteTargetPackageManager
    {
        /// <summary>
        /// Started applications have a timeout of 10 seconds.
        /// If they have not run after 10 seconds there is an immediate error code then.
        /// We allow a timeout of 60 seconds to allow time to generate an error and then spend 10 more seconds to download the candidate log.
        /// Arbitrary : Seems like a good number.
        /// </summary>
        protected const int InstallPackageTimeoutSeconds = 60;

        /// <summary>
        /// Default time to wait until executing a command will return.
        /// Arbitrary : Seems like a good number.
        /// </summary>
        protected const int DefaultBashCommandTimeoutSeconds = 10;

        /// <summary>
        ///Connects to the target and switches to the LvPackageManager profile.
        /// </summary> 
        /// <returns>True if connected, false otherwise</returns>
        protected abstract bool IsConnectedCore();

        /// <summary>
        /// Installs the .ipk file at local path with the specified package name.
        /// </summary>
        /// <param name="packageName">The Name of the package to install.</param>
        /// <param name="localPackageFilePath">The local file where the .ipk file resides.</param>
        protected abstract Task DoInstallAsync(string packageName, string localPackageFilePath);

        /// <summary>
        /// Uninstalls the package with the specified name
        /// </summary>
        /// <param name="packageName">The package name to uninstall</param>
        protected abstract Task DoUninstallAsync(string packageName);

        /// <summary>
        /// Copies the given local file to the RT target.
        /// </summary>
        /// <param name="sourcePath">The local path to the file.</param>
        /// <param name="destinationPath">The destination path on the RT target.</param>
        protected abstract Task CopyFileToTargetCoreAsync(string sourcePath, string destinationPath);

        /// <summary>
        /// Try to connect to a target.
        /// If connected, the connection is kept alive until the package manager service is disposed.
        /// If not connected (e.g. the target is not in the LvPackageManager profile), trying the next time IsConnected is invoked.
        /// </summary>
        protected abstract void TryConnect();

        /// <summary>
        /// Applies a bash command and returns the result.
        /// </summary>
        /// <param name="commandString">The command to apply.</param>
        /// <param name="timeoutSeconds">The time in seconds to wait for a response before timing out and throwing an exception.</param>
        /// <returns>A BashCommandResult.</returns>
        protected abstract Task<BashCommandResult> DoApplyBashCommandAsync(string commandString, int timeoutSeconds);

        /// <summary>
        /// Run the specified package.
        /// </summary>
        /// <param name="packageName">The package name to run.</param>
        /// <returns>A task that completes when the application has been started</returns>
        protected abstract Task DoRunApplicationAsync(string packageName);

        #region IRemoteTargetPackageManager Implementation

        /// <summary>
        /// Gets whether the package manager is currently connected to its target.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                // Every read of IsConnected makes a connection attempt first, so a dropped
                // connection is retried here and the getter can have side effects and be slow.
                TryConnect();
                return IsConnectedCore();
            }
        }

        /// <summary>
        /// Event that is raised when the package manager is connected to a target
        /// </summary>
        public event EventHandler ConnectedToTarget;

        /// <summary>
        /// Event raised when the package manager is not connected to the target
        /// </summary>
        public event EventHandler DisconnectedFromTarget;

        /// <summary>
        /// Raises the event indicating the Package Manager is connected to the target.
        /// </summary>
        protected void OnConnectedToTarget()
        {
            // The null-conditional invoke lets the event be raised safely when nothing has
            // subscribed.
            ConnectedToTarget?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises the event indicating the Package Manager is not connected to the target.
        /// </summary>
        protected void OnDisconnectedFromTarget()
        {
            DisconnectedFromTarget?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Installs an application from an ipk file on the remote host.
        /// </summary>
        /// <param name="packageName">The name of the package to install.</param>
        /// <param name="localPackageFilePath">The local file path where the .ipk file resides.</param>
        public async Task InstallAsync(string packageName, string localPackageFilePath)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(packageName, nameof(packageName));
            Verifier.VerifyArgumentIsNotNullOrEmpty(localPackageFilePath, nameof(localPackageFilePath));

            // The existence and extension checks run locally before any connection check, so a bad
            // path fails without contacting the target. The extension test ignores case, so both
            // "app.ipk" and "APP.IPK" pass.
            if(!LongPathFile.Exists(localPackageFilePath) || LongPath.GetExtension(localPackageFilePath).ToUpperInvariant() != ".IPK")
            {
                throw new ArgumentException($@"The specified file at ""{localPackageFilePath}"" does not exist or doesn't not end with "".ipk"" extension.");
            }

            // Arguments are always validated before the connection check, and the connection check
            // always runs before any command is sent.
            ThrowIfNotConnected();

            try
            {
                await DoInstallAsync(packageName, localPackageFilePath);
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                // Only exceptions that pass the ShouldExceptionBeCaught filter are wrapped, with
                // the original kept as the inner exception. All others propagate unchanged.
                throw new RemoteTargetPackageManagerException($@"Failed to install {packageName} to the target.  Error: ""{e.Message}""", e);
            }
        }

        /// <summary>
        /// Uninstalls a package from a remote target.
        /// </summary>
        /// <param name="packageName">The name of the package to uninstall</param>
        public async Task UninstallAsync(string packageName)
        {
            // This is the only public entry point here that checks for null alone, so an empty
            // name reaches DoUninstallAsync.
            Verifier.VerifyArgumentIsNotNull(packageName, nameof(packageName));

            ThrowIfNotConnected();

            try
            {
                await DoUninstallAsync(packageName);
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                throw new RemoteTargetPackageManagerException($@"Failed to uninstall {packageName} from the target.  Error: ""{e.Message}""", e);
            }
        }

        /// <summary>
        /// Queries the given package name for whether it is installed on the target.
        /// </summary>
        /// <param name="packageName">The name of the package to be queried.</param>
        /// <returns>True if the package is installed on the target, false otherwise.</returns>
        public async Task<bool> IsInstalledAsync(string packageName)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(packageName, nameof(packageName));

            ThrowIfNotConnected();

            // Search using grep to see if packageName is installed. Return 1 if not.
            string queryInstalledOn = "/usr/bin/opkg status " + BashCommandUtilities.QuoteShellArgument(packageName) + " | grep Status:.*installed";

            try
            {
                // In "/usr/bin/opkg status * | grep Status:.*installed" the grep return codes are 
                // 0: Something on the stream of data passed in matched our query
                // 1: Nothing in the stream of data passed in matched our query
                var commandResult = await ApplyBashCommandAsync(queryInstalledOn);
                // The pipeline's exit code is grep's, so any non-zero code reads as "not
                // installed". That includes an opkg failure, because this result is not passed to
                // ThrowIfReturnCodeBad.
                return commandResult.ReturnCode == 0;
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                throw new RemoteTargetPackageManagerException($@"Failed to query if {packageName} is installed on target.  Error: ""{e.Message}""", e);
            }
        }

        /// <summary>
        /// Queries the target for all the installed built applications on the target.
        /// </summary>
        public async Task<IEnumerable<BuiltApplicationPackageInfo>> QueryInstalledApplicationsAsync()
        {
            ThrowIfNotConnected();

            try
            {
                var result = await ApplyBashCommandAsync(BashCommandUtilities.QueryInstalledApplicationsCommand);
                // A missing builtapp directory is not an error. The command's if-guard prints
                // nothing and exits 0, which parses to an empty list.
                ThrowIfReturnCodeBad(result, $"Executing command {BashCommandUtilities.QueryInstalledApplicationsCommand} returned an error.");

                // Startup names are fetched only after the package query has succeeded, and any
                // failure here is wrapped by the same catch.
                var startupApplicationNames = await GetAllStartupApplicationsAsync();
                // ToList forces the lazy parser to run inside the try block. Without it, a
                // malformed-output ArgumentException would reach the caller unwrapped, after this
                // method had returned.
                return
                    BashCommandUtilities.ParseBuiltApplicationPackagesInfo(GetStdoutLines(result.StdOut), startupApplicationNames)
                        .ToList();
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                throw new RemoteTargetPackageManagerException("Failed to query installed start up applications.", e);
            }
        }

        /// <summary>
        /// Queries the target to look up the Built Applications' trigger mode.
        /// </summary>
        /// <param name="packageName">The package name</param>
        public async Task<BuiltApplicationTrigger> LookupTriggerModeForBuiltApplicationAsync(string packageName)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(packageName, nameof(packageName));

            ThrowIfNotConnected();

            try
            {
                var allStartupApplications = await GetAllStartupApplicationsAsync();
                // The match is exact and case-sensitive against init-script names, so a package
                // counts as a startup application only if its script name equals its package name.
                return allStartupApplications.Contains(packageName)
                    ? BuiltApplicationTrigger.Startup
                    : BuiltApplicationTrigger.None;
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                throw new RemoteTargetPackageManagerException($@"Failed to Lookup Trigger Mode for ""{packageName}"".  Error: ""{e.Message}""", e);
            }
        }

        /// <summary>
        /// Queries the target to get all of the package names of start up applications.
        /// Note : The Real-Time boot sequence runs any init scripts in the /etc/rcN.d directory.
        /// http://opkg.utils.linuxtesting.org/category/packaging/
        /// https://community.freescale.com/docs/DOC-93506
        /// </summary>
        private async Task<IEnumerable<string>> GetAllStartupApplicationsAsync()
        {
            // Each output line is a script name with the rcN.d "S" and two-digit priority prefix
            // removed, sorted and de-duplicated. For example, "/etc/rc5.d/S97myapp" becomes
            // "myapp".
            var result = await ApplyBashCommandAsync(BashCommandUtilities.ListInstalledInitScriptsCommand);
            ThrowIfReturnCodeBad(result, $@"Executing command {BashCommandUtilities.ListInstalledInitScriptsCommand} returned an error.");

            // A trailing newline leaves an empty last element; that does no harm to Contains
            // lookups with a non-empty name.
            return GetStdoutLines(result.StdOut);
        }

        /// <summary>
        /// Sets or unsets the specified package name as a startup application on the target.
        /// </summary>
        /// <param name="packageName">The package name to set the trigger mode of.</param>
        /// <param name="trigger">The trigger mode to set.</param>
        public async Task SetBuiltApplicationTriggerAsync(string packageName, BuiltApplicationTrigger trigger)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(packageName, nameof(packageName));

            ThrowIfNotConnected();

            try
            {
                // Any trigger value other than Startup is treated as a request to remove the
                // package from startup.
                if (trigger == BuiltApplicationTrigger.Startup)
                {
                    await SetAsStartupAsync(packageName);
                }
                else
                {
                    await UnsetAsStartupAsync(packageName);
                }
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                throw new RemoteTargetPackageManagerException($@"Failed to set {packageName} start up status.  Error: ""{e.Message}""", e);
            }
        }

        /// <summary>
        /// Sets the specified package name as the startup application on the target.  
        /// </summary>
        /// <param name="packageName">The package name to set as the startup application.</param>
        private async Task SetAsStartupAsync(string packageName)
        {
            // The name is quoted so that spaces or quotes in it stay a single argument to
            // update-rc.d.
            string commandString = string.Format(CultureInfo.InvariantCulture, BashCommandUtilities.EnableServiceCommandTemplate, BashCommandUtilities.QuoteShellArgument(packageName));
            var result = await ApplyBashCommandAsync(commandString);
            ThrowIfReturnCodeBad(result, $@"Failed to set {packageName} as start up application.");
        }

        /// <summary>
        /// Removes the specified package name as the startup application on the target.  
        /// </summary>
        /// <param name="packageName">The package name to set as the startup application.</param>
        private async Task UnsetAsStartupAsync(string packageName)
        {
            // The forced remove on update-rc.d lets the links be removed even while the init
            // script itself is still present.
            string commandString = string.Format(CultureInfo.InvariantCulture, BashCommandUtilities.DisableServiceCommandTemplate, BashCommandUtilities.QuoteShellArgument(packageName));
            var result = await ApplyBashCommandAsync(commandString);
            ThrowIfReturnCodeBad(result, $@"Failed to unset {packageName} as start up application.");
        }

        /// <summary>
        /// Queries the target to see if the application is running on the target.
        /// </summary>
        /// <param name="packageName">The package name.</param>
        public async Task<bool> IsRunningAsync(string packageName)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(packageName, nameof(packageName));

            ThrowIfNotConnected();

            // The whole path is quoted, not only the name. For example, "my app" becomes
            // '/etc/init.d/my app' status, which stays one command word.
            string queryRunning = BashCommandUtilities.QuoteShellArgument("/etc/init.d/" + packageName) + " status";

            try
            {
                // Note: The status return code from running queryRunning is 0 on success and non 0 on failure
                var commandResult = await ApplyBashCommandAsync(queryRunning);
                // Any non-zero status is read as "not running", including when no init script
                // exists for the package.
                return commandResult.ReturnCode == 0;
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                throw new RemoteTargetPackageManagerException($@"Failed to query if {packageName} is running.", e);
            }
        }

        /// <summary>
        /// Copies the given local file to the RT target.
        /// </summary>
        /// <param name="sourcePath">The local path to the file.</param>
        /// <param name="destinationPathOnTarget">The destination path on the RT target.</param>
        public async Task CopyFileToTargetAsync(string sourcePath, string destinationPathOnTarget)
        {
            // Only the source path is validated here; the destination is passed to
            // CopyFileToTargetCoreAsync as given.
            Verifier.VerifyArgumentIsNotNullOrEmpty(sourcePath, nameof(sourcePath));
            
            ThrowIfNotConnected();

            try
            {
                await CopyFileToTargetCoreAsync(sourcePath, destinationPathOnTarget);
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                throw new RemoteTargetPackageManagerException($"Failed to copy {sourcePath} to {destinationPathOnTarget}.", e);
            }
        }

        #endregion

        /// <summary>
        /// Throws an exception if connection is currently closed.
        /// </summary>
        private void ThrowIfNotConnected()
        {
            // Reading IsConnected also makes a reconnect attempt, so every public operation tries
            // to reconnect before it fails.
            if(!IsConnected)
            {
                throw new RemoteTargetPackageManagerException(LocalizedStrings.SaltDisconnectedErrorMessage);
            }
        }

        /// <summary>
        /// Struct for returning the bash command results
        /// </summary>
        protected struct BashCommandResult : IEquatable<BashCommandResult>
        {
            /// <summary>
            /// The output from STDOUT of the executed command
            /// </summary>
            public string StdOut
            {
                get; set;
            }

            /// <summary>
            /// The output from STDERR of the executed command.
            /// </summary>
            public string StdErr
            {
                get; set;
            }

            /// <summary>
            /// The return code of the executed command.
            /// </summary>
            public int ReturnCode
            {
                get; set;
            }

            /// <summary>
            /// Returns if the object is equal to this.
            /// </summary>
            /// <param name="obj">Object to compare.</param>
            public override bool Equals(object obj)
            {
                // The cast and == end in the typed Equals, so boxed and unboxed comparisons agree.
                return obj is BashCommandResult && (BashCommandResult) obj == this;
            }

            /// <summary>
            /// Returns hash code for this object.
            /// </summary>
            public override int GetHashCode()
            {
                return
                    HashCodeHelper.CombineHashCodes(
                        HashCodeHelper.CombineHashCodes(StdOut.GetHashCode(), StdErr.GetHashCode()),
                        ReturnCode.GetHashCode());
            }

            /// <summary>
            /// Is equal operator.
            /// </summary>
            /// <param name="other">Other object to compare</param>
            /// <returns>True if equal, false otherwise.</returns>
            public bool Equals(BashCommandResult other)
            {
                // String == compares by value and ordinally, and two null strings are equal.
                return StdOut == other.StdOut && StdErr == other.StdErr && ReturnCode == other.ReturnCode;
            }

            /// <summary>
            /// Equality operator.
            /// </summary>
            /// <param name="first">Object to compare.</param>
            /// <param name="second">Object to compare.</param>
            /// <returns>True if equal, false otherwise.</returns>
            public static bool operator ==(BashCommandResult first, BashCommandResult second)
            {
                return first.Equals(second);
            }

            /// <summary>
            /// Not equal operator.
            /// </summary>
            /// <param name="first">Object to compare.</param>
            /// <param name="second">Object to compare.</param>
            /// <returns>True if equal, false otherwise.</returns>
            public static bool operator !=(BashCommandResult first, BashCommandResult second)
            {
                return !first.Equals(second);
            }
        }

        /// <summary>
        /// Throws an exception if the return code is non 0.
        /// </summary>
        /// <param name="result">The result to check the return code of.</param>
        /// <param name="message">The message to include in the exception.</param>
        protected void ThrowIfReturnCodeBad(BashCommandResult result, string message)
        {
            // Only exit code 0 counts as success. Stderr goes into the message because stdout is
            // usually empty on failure.
            if(result.ReturnCode != 0)
            {
                throw new RemoteTargetPackageManagerException(string.Format(CultureInfo.InvariantCulture,
                    @"{0} With return code ""{1}"" and stderr ""{2}""", message, result.ReturnCode, result.StdErr));
            }
        }

        /// <summary>
        /// Applies a bash command and logs it.
        /// </summary>
        /// <param name="commandString">The command to apply.</param>
        /// <param name="timeoutSeconds">Optional parameter specifying the timeout for the command.</param>
        protected async Task<BashCommandResult> ApplyBashCommandAsync(string commandString, int timeoutSeconds = DefaultBashCommandTimeoutSeconds)
        {
            // The stop event is logged only when the command returns. If DoApplyBashCommandAsync
            // throws, the start event has no matching stop.
            RealTimeEventSource.Log.ApplyBashCommandStart(commandString);
            // Callers that pass no timeout get 10 seconds. Longer operations such as installs need
            // an explicit value like InstallPackageTimeoutSeconds.
            var result = await DoApplyBashCommandAsync(commandString, timeoutSeconds);
            RealTimeEventSource.Log.ApplyBashCommandStop(result.ReturnCode, result.StdOut, result.StdErr);
            return result;
        }

        /// <summary>
        /// Runs the specified package on the target.
        /// </summary>
        /// <param name="packageName">Name of the package to run</param>
        public async Task RunApplicationAsync(string packageName)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(packageName, nameof(packageName));

            ThrowIfNotConnected();

            try
            {
                await DoRunApplicationAsync(packageName);
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                throw new RemoteTargetPackageManagerException($@"Failed to run package ""{packageName}"".  Error: ""{e.Message}""", e);
            }
        }

        // The remote target's callers name each operation with a cancellation token (IRemoteTargetPackageManager); a
        // cancelled token stops the operation before it is sent, and the operation itself runs as above.
        async Task IRemoteTargetPackageManager.InstallAsync(string packageName, string localPackageFilePath, CompileCancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCanceled();
            await InstallAsync(packageName, localPackageFilePath);
        }

        async Task IRemoteTargetPackageManager.UninstallAsync(string packageName, CompileCancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCanceled();
            await UninstallAsync(packageName);
        }

        async Task<bool> IRemoteTargetPackageManager.IsInstalledAsync(string packageName, CompileCancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCanceled();
            return await IsInstalledAsync(packageName);
        }

        async Task<IEnumerable<BuiltApplicationPackageInfo>> IRemoteTargetPackageManager.QueryInstalledApplicationsAsync(CompileCancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCanceled();
            return await QueryInstalledApplicationsAsync();
        }

        /// <summary>
        /// Running a package restarts the target, which hands back no process id: 0 stands for none.
        /// </summary>
        async Task<int> IRemoteTargetPackageManager.RunApplicationAsync(string packageName, CompileCancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCanceled();
            await RunApplicationAsync(packageName);
            return 0;
        }

        async Task<bool> IRemoteTargetPackageManager.IsRunningAsync(string packageName, CompileCancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCanceled();
            return await IsRunningAsync(packageName);
        }

        async Task<BuiltApplicationTrigger> IRemoteTargetPackageManager.LookupTriggerModeForBuiltApplicationAsync(string packageName, CompileCancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCanceled();
            return await LookupTriggerModeForBuiltApplicationAsync(packageName);
        }

        async Task IRemoteTargetPackageManager.SetBuiltApplicationTriggerAsync(string packageName, BuiltApplicationTrigger trigger, CompileCancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCanceled();
            await SetBuiltApplicationTriggerAsync(packageName, trigger);
        }

        /// <summary>
        /// Split the result from stdout on lines to get a string array
        /// </summary>
        private static string[] GetStdoutLines(string result)
        {
            return BashCommandUtilities.GetStdoutLines(result);
        }
    }
}
