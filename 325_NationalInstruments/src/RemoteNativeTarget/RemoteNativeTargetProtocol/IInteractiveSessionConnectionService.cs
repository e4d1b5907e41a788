using System.Threading.Tasks;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Service that implements establishing a connection on target and keeping it alive.
    /// </summary>
    public interface IInteractiveSessionConnectionService
    {
        /// <summary>
        /// Attempts to connect to the target if not already connected.
        /// </summary>
        /// <returns>ProtocolError.Success, if the connection is available, otherwise,
        /// it returns some other protocol error.</returns>
        Task<ProtocolError> TryEnsureConnectedAsync();
    }
}
