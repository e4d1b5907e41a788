using NationalInstruments.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Extension methods for <see cref="IRemoteTargetPackageManager"/>
    /// </summary>
    public static class RemoteTargetPackageManagerExtensions
    {
        /// <summary>
        /// Returns true if any application with a <see cref="BuiltApplicationTrigger.Startup"/> trigger is running for the provided targetPackageManager
        /// </summary>
        /// <remarks>
        /// Equivalent to EnumerableHelper.AnyAsync on QueryStartupApplicationsAsync, checking IsRunningAsync for each package.
        /// </remarks>
        public static async Task<bool> HasAnyRunningStartupApplicationsAsync(this IRemoteTargetPackageManager targetPackageManager,
            CompileCancellationToken cancellationToken)
        {
            var startupApplications = await QueryStartupApplicationsAsync(targetPackageManager, cancellationToken);

            // Stops before any IsRunningAsync call when cancellation arrived during the query.
            cancellationToken.ThrowIfCanceled();
            return await EnumerableHelper.AnyAsync(startupApplications, startupApp => targetPackageManager.IsRunningAsync(startupApp.PackageName, cancellationToken));
        }

        /// <summary>
        /// Uninstalls all applications with a <see cref="BuiltApplicationTrigger.Startup"/> trigger
        /// </summary>
        /// <param name="targetPackageManager">This <see cref="IRemoteTargetPackageManager"/>.</param>
        /// <param name="cancellationToken">CompileCancellationToken for token cancellation.</param>
        public static async Task UninstallAllStartupApplicationsAsync(this IRemoteTargetPackageManager targetPackageManager, CompileCancellationToken cancellationToken)
        {
            // ToList evaluates the startup filter once. All uninstalls start together and run
            // concurrently, and a failure in any of them faults the returned task. With no startup
            // applications the task completes at once.
            await Task.WhenAll((await QueryStartupApplicationsAsync(targetPackageManager, cancellationToken))
                .ToList().Select(app => targetPackageManager.UninstallAsync(app.PackageName, cancellationToken)));
        }

        /// <summary>
        /// Returns IRemoteTargetPackageManager.QueryInstalledApplicationsAsync applications with a startup trigger.
        /// </summary>
        public static async Task<IEnumerable<BuiltApplicationPackageInfo>> QueryStartupApplicationsAsync(
            this IRemoteTargetPackageManager targetPackageManager, CompileCancellationToken cancellationToken)
        {
            // Where is deferred, so the filter runs again each time the result is enumerated, over
            // the collection the query returned.
            return (await targetPackageManager.QueryInstalledApplicationsAsync(cancellationToken))
                .Where(packageInfo => packageInfo.Trigger == BuiltApplicationTrigger.Startup);
        }
    }
}
