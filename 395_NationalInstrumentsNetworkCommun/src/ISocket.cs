using System;
using System.IO;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.NetworkCommunication.LogosXT
{
    public enum SendResult
    {
        Success,
        Timeout,
        FlowControlled
    }

    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "No")]
    public enum SocketAttribute
    {
        HostAddress,
        HostPort,
        PeerAddress,
        PeerPort,
        //The connection can either send heartbeats to test connectivity, or it could wait for the socket
        //to register an error, perhaps via read/write timeouts.  Here is a way to disable heartbeats.
        SendHeartbeats,
        //The default timeout should be 30 seconds, but maybe the user wants to be able to modify that
        //on a socket.
        HeartbeatTimeoutSeconds,
        RequireManualFlush //go slow
    };

    [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags", Justification = "That is the proper name of the argument")]
    public delegate void OnReceiveCallback(byte messageId, byte msgFlags, BinaryReader msg);

    public interface ISocket : IDisposable
    {
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags", Justification = "That is the proper name of the argument")]
        SendResult Send(byte msgId, byte msgFlags, MemoryStream msg,
                              bool blockOnSend, int timeoutMS);
        SocketStatus Status { get; } //the way the user REALLY wants to know if their connection is OK
        object GetAttribute(SocketAttribute requestedAttribute);
        void SetAttribute(SocketAttribute requestedAttribute, object newValue);
        byte ServerProtocolVersion { get; }
        /// <summary>
        /// Returns whether the flush finished within timeoutMS.
        /// </summary>
        bool Flush(int timeoutMS);
    }
}
