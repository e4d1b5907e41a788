using System;
using System.Collections.Generic;
using NationalInstruments.RemoteNativeTarget.DataTypes;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.SystemModel;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// An interface for establishing and performing protocol communication with a remote target.
    /// </summary>
    internal interface IRemoteNativeTargetClient
    {
        /// <summary>
        /// Gets the target information object.
        /// </summary>
        IRemoteNativeTargetInformation TargetInfo { get; }

        /// <summary>
        /// Gets the raw TCP relative address.
        /// </summary>
        IEnumerable<string> TargetAddresses { get; }

        /// <summary>
        /// Gets the current status of the client.
        /// </summary>
        ClientStatus Status { get; }

        /// <summary>
        /// Fires when the protocol client changes status.
        /// </summary>
        event EventHandler<ProtocolClientStatusChangeEventArgs> StatusChanged;

        /// <summary>
        /// The last protocol error recorded by the client.
        /// </summary>
        ProtocolError CurrentError { get; }

        /// <summary>
        /// Processor type reported by the target.
        /// </summary>
        TargetProcessor PeerProcessor { get; }

        /// <summary>
        /// Operating system reported by the target.
        /// </summary>
        TargetOperatingSystem PeerOperatingSystem { get; }

        /// <summary>
        /// Starts the asynchronous event queue workers and connects to the target device.
        /// </summary>
        void BeginConnection();

        /// <summary>
        /// Disconnects from the remote target, freeing up system resources.
        /// </summary>
        void CloseConnection();

        /// <summary>
        /// Queues the message from the writer to be sent on the current connection.
        /// </summary>
        void SendMessage(IMessageWriter message);
    }
}
