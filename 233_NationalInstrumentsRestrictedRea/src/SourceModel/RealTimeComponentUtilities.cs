/*
 * Helpers for running a deployed real-time application and for finding its target's address.
 * LaunchApplicationAndWaitForIdleAsync starts the run, then waits until the master executable
 * reports an idle state, reports an error, or two minutes pass. GetOwningTargetHostname reads the
 * first address of the first target information service the envoy inherits.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.RealTime.SourceModel
{
    internal static class RealTimeComponentUtilities
    {
        /// <summary>
        /// Launches application and returns when it's idle.
        /// </summary>
        /// <param name="executionService">Execution service</param>
        public async static Task LaunchApplicationAndWaitForIdleAsync(IExecutionService executionService)
        {
            Verifier.VerifyArgumentIsNotNull(executionService, nameof(executionService));
            // When nothing is deployed, the method logs the problem and throws before any run is
            // started.
            if (executionService.MasterExecutable == null)
            {
                Log.ReportErrorInternal(2700685949u, LocalizationHelpers.NotLocalized("Tried to run application while it's not deployed."));
                throw new InvalidOperationException(LocalizationHelpers.NotLocalized("Application not deployed."));
            }
            // The handlers are attached before BeginRunAsync, so an idle state or error raised
            // during start-up is not missed. The TrySet calls let only the first outcome count.
            TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
            executionService.MasterExecutable.CurrentSimpleExecutionStateChanged += (sender, e) =>
            {
                if (e.NewExecutionState.IsIdle())
                    tcs.TrySetResult(true);
            };
            executionService.MasterExecutable.ErrorReported += (sender, e) =>
            {
                tcs.TrySetException(new ExecutionException(e.Message));
            };
            await executionService.BeginRunAsync();
            // Races completion against a 120000 ms delay (2*60*1000); if the delay finishes first,
            // a TimeoutException is thrown.
            if (tcs.Task != await Task.WhenAny(new[] { tcs.Task, Task.Delay(RunApplicationTimeoutMilliseconds) }))
                throw new TimeoutException(LocalizationHelpers.NotLocalized("Timeout to launch application."));
            // An error event faults the task, and its ExecutionException is unwrapped from the
            // AggregateException and rethrown.
            if (tcs.Task.IsFaulted)
                AsyncHelpers.UnwrapAndThrowException(tcs.Task.Exception);
        }

        /// <summary>
        /// Get the hostname of the target for start-up by using <see cref="IRemoteNativeTargetInformationService"/>. 
        /// </summary>
        public static string GetOwningTargetHostname(Envoy componentEnvoy)
        {
            // First throws InvalidOperationException if there is no such service or the target has
            // no address.
            return componentEnvoy.QueryInheritedService<IRemoteNativeTargetInformationService>().First().TargetInformation.Addresses.First();
        }
    

        const int RunApplicationTimeoutMilliseconds = 2 * 60 * 1000; // 2 minutes.
    }
}
