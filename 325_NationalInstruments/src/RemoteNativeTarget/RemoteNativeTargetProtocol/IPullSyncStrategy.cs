using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// The set of strategies under which the development machine can attempt to download and install applications
    /// and (perhaps optionally) replace their state underneath a running application.
    /// </summary>
    public interface IPullSyncStrategy
    {
        /// <summary>
        /// Attempts to perform the full-featured "pull-sync" on the connected target if possible. This attempts to
        /// query the target for the contents of a few specific paths and compares the paths that are permitted to be
        /// deployed from a build of the development machine and maps them onto the target device. If this can be done
        /// then the file transfer begins. Otherwise, the <paramref name="conflictHandler"/> is called to
        /// ask the caller to resolve any issue.
        /// </summary>
        /// <param name="conflictHandler">The callback that is invoked in the event of a conflict.</param>
        /// <param name="cancellationToken">A token indicating whether or not clients still desire the file pull sync
        /// to occur.</param>
        /// <returns>State information about the action that occurred or failed to occur, if any.</returns>
        Task<PullSyncState> TryPullSyncAsync(IConflictHandler conflictHandler, 
            CompileCancellationToken cancellationToken);
    }
}
