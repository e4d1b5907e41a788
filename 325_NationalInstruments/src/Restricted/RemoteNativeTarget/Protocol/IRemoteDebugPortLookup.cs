using System.Threading.Tasks;
using NationalInstruments.Compiler;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Protocol
{
    /// <summary>
    /// Provides the means for looking up a remote debugging source on a target.
    /// </summary>
    public interface IRemoteDebugPortLookup
    {
        /// <summary>
        /// Queries the target for the port used by the debug service, using the protocol to communicate with the target.
        /// </summary>
        /// <param name="debugServiceName">The name of the debugging service on the target.</param>
        /// <param name="cancellationToken">Cancellation Token for this async operation.</param>
        Task LookupRemoteDebugPortAsync(string debugServiceName, CompileCancellationToken cancellationToken);
    }
}
