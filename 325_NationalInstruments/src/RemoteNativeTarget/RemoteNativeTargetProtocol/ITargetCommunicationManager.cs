using System.Threading.Tasks;
using NationalInstruments.RemoteNativeTarget.DataTypes;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Manages the communication with the target. This class is responsible for establishing connections,
    /// negotiating protocol options, pinging the target, discarding connections when errors occur, etc.
    /// </summary>
    public interface ITargetCommunicationManager
    {
        /// <summary>
        /// Attempts to ensure that we have a valid connection, and waits as long
        /// as necessary for that connection attempt to complete.
        /// </summary>
        /// <returns>True if successful.</returns>
        Task<bool> TryEnsureConnectedAsync();

        /// <summary>
        /// Registers a handler that receives the new ClientStatus each time the client status
        /// changes.
        /// </summary>
        void AddStatusChangedHandler(ClientStatusChangedHandler handler);

        /// <summary>
        /// Unregisters a handler that was added through AddStatusChangedHandler, so it no longer
        /// receives status changes.
        /// </summary>
        void RemoveStatusChangedHandler(ClientStatusChangedHandler handler);

        /// <summary>
        /// Gets the current status of the client.
        /// </summary>
        ClientStatus Status { get; }
        /// <summary>
        /// Gets the most recent protocol error that was recorded
        /// </summary>
        ProtocolError CurrentError { get; }

        /// <summary>
        /// Gets the processor type of the target.
        /// </summary>
        TargetProcessor PeerProcessor { get; }
        
        /// <summary>
        /// Gets the operating system of the target.
        /// </summary>
        TargetOperatingSystem PeerOperatingSystem { get; }

        /// <summary>
        /// Ensures that any remote service that's been connected to is explicitly disconnected. Services that have
        /// implicit disconnection cleanups do not necessarily require that explicit calls be made to ensure
        /// disconnected.
        /// </summary>
        /// <returns>A <see cref="Task"/> that can asynchronously wait for the connection to terminate.</returns>
        Task EnsureDisconnectedAsync();
    }
}
