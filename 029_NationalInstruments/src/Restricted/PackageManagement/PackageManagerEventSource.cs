/*
 * Traces the package manager wrapper's operations as verbose events through one shared
 * EventSource, Log. Events 1 to 3 mark an operation starting in the wrapper, its engine request
 * running and the wrapper finishing; events 4 to 6 carry an engine request's start, its finish
 * with a result, and its progress messages. The NonEvent helpers take engine objects, skip all
 * work when no listener is enabled, and turn requests and results into strings before writing
 * event 4, 5 or 6.
 */
using System.Diagnostics.Tracing;
using NationalInstruments.PackageManagement.Core;

namespace NationalInstruments.Restricted.PackageManagement
{
    /// <summary>
    /// The trace events of the package manager wrapper: each operation and each engine request it waits for.
    /// </summary>
    [EventSource(Name = "NationalInstruments-PackageManagement")]
    internal sealed class PackageManagerEventSource : EventSource
    {
        public static readonly PackageManagerEventSource Log = new PackageManagerEventSource();

        /// <summary>
        /// Private, so callers write through Log alone.
        /// </summary>
        private PackageManagerEventSource()
        {
        }

        /// <summary>
        /// Each Event id must equal the number the method passes to WriteEvent.
        /// </summary>
        [Event(1, Level = EventLevel.Verbose)]
        public void CoreApiWrapperRequestStarting(string operation) => WriteEvent(1, operation);

        [Event(2, Level = EventLevel.Verbose)]
        public void CoreApiRequestExecuting(string operation) => WriteEvent(2, operation);

        [Event(3, Level = EventLevel.Verbose)]
        public void CoreApiWrapperRequestFinished(string operation) => WriteEvent(3, operation);

        [Event(4, Level = EventLevel.Verbose)]
        public void CoreApiRequestStarting(string operation, string request) => WriteEvent(4, operation, request);

        [Event(5, Level = EventLevel.Verbose)]
        public void CoreApiRequestFinished(string operation, string request, string result) => WriteEvent(5, operation, request, result);

        [Event(6, Level = EventLevel.Verbose)]
        public void CoreApiRequestProgress(string operation, string request, string message) => WriteEvent(6, operation, request, message);

        [NonEvent]
        public void CoreApiWaitForClientLibraryRequestStarting(string operation, ClientLibraryRequest request)
        {
            // Checking first skips the ToString calls when no listener is enabled; a null request
            // is written as a null string.
            if (IsEnabled())
            {
                CoreApiRequestStarting(operation, request?.ToString());
            }
        }

        [NonEvent]
        public void CoreApiWaitForClientLibraryRequestFinished(string operation, ClientLibraryRequest request, NIPkgResult result)
        {
            if (IsEnabled())
            {
                CoreApiRequestFinished(operation, request?.ToString(), result.ToString());
            }
        }

        [NonEvent]
        public void CoreApiRequestCompleted(string operation, NIPkgRequestCompletedEventArgs args)
        {
            if (IsEnabled())
            {
                // Only Request may be null here; args itself is used directly.
                CoreApiRequestFinished(operation, args.Request?.ToString(), args.Result.ToString());
            }
        }

        [NonEvent]
        public void CoreApiRequestMadeProgress(string operation, NIPkgProgressEventArgs args)
        {
            if (IsEnabled())
            {
                CoreApiRequestProgress(operation, args.Request?.ToString(), args.Message);
            }
        }
    }
}
