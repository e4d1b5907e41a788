using System;
using System.IO;
using System.Diagnostics;

using NationalInstruments.NetworkCommunication.LogosXT.DSC;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    /// <summary>
    /// Provides functionality for sending and processing messages sent using the LogosXT protocol.
    /// </summary>
    internal static class LogosXTMessageProcessor
    {
        // Included in the LogosXTMessage.Flags field
        public const UInt16 HeartbeatContainsParameters = 0x0001;
        // Included in the LogosXTMessage.Flags field
        public const UInt16 HeartbeatParameterAck = 0x0002;

        // Trace tag used for message communication logging
        private const Int32 MessageCommunicationTraceTag = 28;

        #region Send/Receive Methods

        /// <summary>
        /// Sends a header-only AUTH message. The destination is 0 because the peer's handle is not
        /// yet known; the peer learns this connection's ID from the source field.
        /// </summary>
        internal static void SendAuth(Connection connection)
        {
            TraceTags.Log(MessageCommunicationTraceTag, "LogosXTMessageProcessor.SendAuth", "SEND: AUTH src={0}",
               new Object[] { connection.ID });
            MemoryStream buffer = null;

            try
            {
                // allocate a buffer that is large enough for just the header
                buffer = new MemoryStream(LogosXTMessage.DefaultHeaderLen);
                BinaryWriter writer = new BinaryWriter(buffer);

                // No body is attached, so the header announces a body length of 0.
                LogosXTMessage message = new LogosXTMessage(connection.ID, 0, MsgType.Auth, 0);
                message.SerializeHeader(writer);

                // Destroying the buffer while its being used to transmit data
                // will cause TCP to reset the connection

                // Try to send the message immediately so that shutdown won't
                // destroy it.
                connection.Send(buffer, message.HeaderLenAsInt, SendMode.TransmitImmediately);
            }
            finally
            {
                if (buffer != null)
                {
                    buffer.Dispose();
                }
            }
        }

        /// <summary>
        /// The peer's handle comes from the source field of its AUTH message. It is passed on in
        /// the event so the connection can address its reply.
        /// </summary>
        private static void ProcessAuth(Connection connection, LogosXTMessage msg)
        {
            UInt16 peerConnectionHandle = msg.SourceConnectionHandle;
            TraceTags.Log(MessageCommunicationTraceTag, "LogosXTMessageProcessor.ProcessAuth", "RECV: AUTH src={0}", 
               new Object[] { peerConnectionHandle });

            connection.PostEvent("LogosXTMessageProcessor.ProcessAuth", EventTypes.ReceivedAuthMessage, peerConnectionHandle);
        }

        /// <summary>
        /// connectSuccess of 0 means accepted. Any other value is logged only, and the reply goes
        /// out with source handle 0, which ProcessAuthResponse on the peer treats as a refusal.
        /// </summary>
        internal static void SendAuthResponse(Connection connection, Int32 connectSuccess)
        {
            // Stays 0 on failure. Zero is the refusal marker on the wire, so a real connection ID
            // must never be 0.
            UInt16 sourceConnectionHandle = 0;
            if (connectSuccess == 0)
            {
                TraceTags.Log(MessageCommunicationTraceTag, "LogosXTMessageProcessor.SendAuthResponse", "SEND: AUTH_RESPONSE src={0}, dst={1}",
                    connection.ID, connection.PeerID);
               sourceConnectionHandle = connection.ID;
            }
            else
            {
                TraceTags.Log(MessageCommunicationTraceTag, "LogosXTMessageProcessor.SendAuthResponse", "SEND: AUTH_RESPONSE failure=0x{0:X8}", 
                   connectSuccess);
            }
            MemoryStream buffer = null;
            
            try
            {
                // allocate a buffer that is large enough for just the header
                buffer = new MemoryStream(LogosXTMessage.DefaultHeaderLen);
                BinaryWriter writer = new BinaryWriter(buffer);

                LogosXTMessage message = new LogosXTMessage(sourceConnectionHandle, connection.PeerID, MsgType.AuthResponse, 0);
                message.SerializeHeader(writer);

                // Only the 14 header bytes are sent. TransmitImmediately is used so the reply is
                // not left queued behind other traffic.
                connection.Send(buffer, message.HeaderLenAsInt, SendMode.TransmitImmediately);
            }
            finally
            {
                if (buffer != null)
                {
                    buffer.Dispose();
                }
            }
        }
        
        private static void ProcessAuthResponse(Connection connection, LogosXTMessage msg)
        {
            TraceTags.Log(MessageCommunicationTraceTag, "LogosXTMessageProcessor.ProcessAuthResponse", "RECV: AUTH_RESPONSE");

            UInt16 peerConnectionHandle = msg.SourceConnectionHandle;
            // A non-zero source handle is the peer's ID for this connection. Zero is the refusal
            // sent by SendAuthResponse.
            if (peerConnectionHandle != 0)
            {
                connection.PostEvent("LogosXTMessageProcessor.ProcessAuthResponse", EventTypes.ReceivedAuthResponse, 
                    peerConnectionHandle);
            }
            else
            {
                // 0 means the peer did not authorize the connection
                connection.PostEvent("LogosXTMessageProcessor.ProcessAuthResponse", EventTypes.PeerDisconnected);
            }
        }
        
        /// <summary>
        /// Asks the peer to connect the named service to a local socket. The body is the service
        /// name, then socketID, then the client's maximum protocol version, all little-endian.
        /// </summary>
        internal static void SendServiceConnect(Connection connection, ServiceInfo service, UInt16 socketID, Byte clientProtocolVersion)
        {
            TraceTags.Log(MessageCommunicationTraceTag, "LogosXTMessageProcessor.SendServiceConnect", "SEND: SERVICE_CONNECT src={0} dest={1}", 
               connection.ID, connection.PeerID);

            // create the base message
            LogosXTMessage message = new LogosXTMessage(connection.ID, connection.PeerID, MsgType.ServiceConnect, 0);

            // Compute the size of the body
            Int32 bodySize = 
               LittleEndian.SerializationSize(service.FullServiceName) +  // the name of the service to connect to
               LittleEndian.SerializationSize(socketID) +                 // the local socket that requests the connect 
               LittleEndian.SerializationSize(clientProtocolVersion);     // The maximum supported protocol version of the service (by the client)
            // Must be set before SerializeHeader so the header announces the body size. It must
            // equal the bytes written below, or the peer's framing breaks.
            message.BodyLen = (UInt32)bodySize;

            MemoryStream buffer = null;
            try
            {
                // allocate a buffer that is large enough for the header and the body
                buffer = new MemoryStream(message.TotalLenAsInt);
                BinaryWriter writer = new BinaryWriter(buffer);

                // initialize the header
                message.SerializeHeader(writer);

                // add the body

                // service name
                LittleEndian.Serialize(service.FullServiceName, writer);
                // local socket ID
                LittleEndian.Serialize(socketID, writer);
                // maximum supported protocol version of the client
                LittleEndian.Serialize(clientProtocolVersion, writer);

                connection.Send(buffer, message.TotalLenAsInt, SendMode.TransmitImmediately);
            }
            finally
            {
                if (buffer != null)
                {
                    buffer.Dispose();
                }
            }
        }

        /// <summary>
        /// On success nothing is sent from here; the response is left to whoever handles the posted
        /// event. Only a failure is answered directly.
        /// </summary>
        private static void ProcessServiceConnect(Connection connection, LogosXTMessage msg)
        {
            TraceTags.Log(MessageCommunicationTraceTag, "LogosXTMessageProcessor.ProcessServiceConnect", "RECV: SERVICE_CONNECT");

            // Starts as a failure code, so any path that does not reach the assignment to 0
            // reports failure.
            Int32 connectResult = ErrorCodes.InternalError;
            try
            {
                BinaryReader reader        = new BinaryReader(msg.Body);
                ServiceConnectRequestData data   = new ServiceConnectRequestData(reader); 

                connection.PostEvent("LogosXTMessageProcessor.ProcessServiceConnect", EventTypes.ReceivedServiceConnectRequest, data);
                // Reached only after the body parsed and the event was posted.
                connectResult = 0;
            }
            catch (IOException)
            {
                TraceTags.Error("LogosXTMessageProcessor.ProcessServiceConnect", "deserialization failed");
                // A malformed body gets its own code, so the sender can tell bad data from other
                // socket errors.
                connectResult = ErrorCodes.InvalidDataEncoding;
            }
            
            // If the service connect processing failed, respond indicating failure back to the originator of the message.
            // otherwise, don't do anything.
            if (connectResult != 0)
            {
                // Zero socket IDs and version, because the request could not be parsed and no
                // socket is known.
                SendServiceConnectResponse(connection, connectResult, 0, 0, 0);
            }
        }

        /// <summary>
        /// Body layout: connectSuccess (Int32), then peerSocketID, then socketID, then the version
        /// byte, all little-endian. peerSocketID comes first, so the receiver sees its own socket
        /// before ours.
        /// </summary>
        internal static void SendServiceConnectResponse(Connection connection, Int32 connectSuccess, 
            UInt16 socketID, UInt16 peerSocketID, Byte supportedProtocolVersion)
        {
            TraceTags.Log(MessageCommunicationTraceTag, "LogosXTMessageProcessor.SendServiceConnectResponse", "SEND: SERVICE_CONNECT_RESPONSE");

            // Both socket IDs are UInt16, so the size of one is doubled for the pair.
            using (MemoryStream buffer = new MemoryStream(LogosXTMessage.DefaultHeaderLen + LittleEndian.SerializationSize(connectSuccess)
                + (LittleEndian.SerializationSize(socketID) * 2) + LittleEndian.SerializationSize(supportedProtocolVersion)))
            {
                BinaryWriter writer = new BinaryWriter(buffer);

                // source and peer are swapped because
                // we are responding on the same socket originally received
                LogosXTMessage message =
                new LogosXTMessage(
                       connection.ID,
                       connection.PeerID,
                       MsgType.ServiceConnectResponse,
                       0);
                // Must equal the four fields written below, since the peer reads exactly this many
                // body bytes.
                message.BodyLen = (UInt32)(LittleEndian.SerializationSize(connectSuccess) +
                                  LittleEndian.SerializationSize(socketID) +
                                  LittleEndian.SerializationSize(peerSocketID) +
                                  LittleEndian.SerializationSize(supportedProtocolVersion));
                // initialize the header
                try
                {
                    message.SerializeHeader(writer);
                    LittleEndian.Serialize(connectSuccess, writer);
                    // Written in swapped order: the requester's socket comes before the local one.
                    LittleEndian.Serialize(peerSocketID, writer);
                    LittleEndian.Serialize(socketID, writer);
                    LittleEndian.Serialize(supportedProtocolVersion, writer);
                }
                catch (Exception e)
                {
                    TraceTags.Error("LogosXTMessageProcessor.SendServiceConnectResponse", "serialization failed for sockets (peer={0}, local={1}): {2}", peerSocketID, socketID, e);
                    // Rethrown after logging, so a failed serialization never sends a partial
                    // message.
                    throw;
                }

                // Send the response to the peer
                connection.Send(buffer, message.TotalLenAsInt, SendMode.TransmitImmediately);
            }
        }
        
        /// <summary>
        /// A body that fails to parse is logged and dropped. No event is posted and no reply is
        /// sent, so the requester gets no notice.
        /// </summary>
        private static void ProcessServiceConnectResponse(Connection connection, LogosXTMessage msg)
        {
            TraceTags.Log(MessageCommunicationTraceTag, "LogosXTMessageProcessor.ProcessServiceConnectResponse", "RECV: SERVICE_CONNECT_RESPONSE");

            try
            {
                BinaryReader reader             = new BinaryReader(msg.Body);
                ServiceConnectResponseData data = new ServiceConnectResponseData(reader);

                connection.PostEvent("LogosXTMessageProcessor.ProcessServiceConnectResponse", EventTypes.ReceivedServiceConnectResponse, data);
            }
            catch (IOException e)
            {
                TraceTags.Error("LogosXTMessageProcessor.ProcessServiceConnectResponse", "deserialization failed: {0}", e);
            }
        }
        
        /// <summary>
        /// The header handle fields carry socket IDs here, not connection IDs. The receiver posts
        /// the destination as the socket to close.
        /// </summary>
        internal static void SendServiceDisconnect(Connection connection, UInt16 sourceSocketID, UInt16 peerSocketID)
        {
            TraceTags.Log(MessageCommunicationTraceTag, "LogosXTMessageProcessor.SendServiceDisconnect", "SEND: SERVICE_DISCONNECT src={0}, dest={1}" 
               ,sourceSocketID, peerSocketID);
            MemoryStream buffer = null;

            try
            {
                // allocate a buffer that is large enough for just the header
                buffer = new MemoryStream(LogosXTMessage.DefaultHeaderLen);
                BinaryWriter writer = new BinaryWriter(buffer);

                LogosXTMessage message = new LogosXTMessage(sourceSocketID, peerSocketID, MsgType.ServiceDisconnect, 0);
                message.SerializeHeader(writer);

                try
                {
                    // A send failure is swallowed, so a disconnect to a peer that is already gone
                    // does not throw to the caller.
                    connection.Send(buffer, message.HeaderLenAsInt, SendMode.TransmitImmediately);
                }
                catch (LogosXTErrorException e)
                {
                    // ignore the exception, on stream connections, if the remote end
                    // goes away for any reason, we'll receive an exception.  Not a problem
                    // because it just means that the remote connection will be closed anyway.
                    TraceTags.Log(MessageCommunicationTraceTag, "LogosXTMessageProcessor.SendServiceDisconnect", "SEND: SERVICE_DISCONNECT failed: {0}",
                        e);
                }
            }
            finally
            {
                if (buffer != null)
                {
                    buffer.Dispose();
                }
            }
        }
        
        private static void ProcessServiceDisconnect(Connection connection, LogosXTMessage msg)
        {
            TraceTags.Log(MessageCommunicationTraceTag, "LogosXTMessageProcessor.ProcessServiceDisconnect", "RECV: SERVICE_DISCONNECT src={0}, dest={1}",
                msg.SourceConnectionHandle, msg.DestConnectionHandle);

            // The destination handle is the local socket that the sender named as its peer in
            // SendServiceDisconnect.
            connection.PostEvent("LogosXTMessageProcessor.ProcessServiceDisconnect", EventTypes.ReceivedServiceDisconnectRequest, msg.DestConnectionHandle);
        }

        /// <summary>
        /// Header-only keep-alive with flags 0. The receiver reads no body because
        /// HeartbeatContainsParameters is clear.
        /// </summary>
        internal static void SendHeartbeatMessage(Connection connection)
        {
            // This is a version of the message that is sent without a body.  If no protocol-defined settings
            // need to be sent from the sender of the heartbeat to its peer, this version of the function is used.
            TraceTags.Log(MessageCommunicationTraceTag, "LogosXTMessageProcessor.SendHeartbeatMessage", "SEND: MSGTYPE_HEARTBEAT src={0}, dest={1}", 
               connection.ID, connection.PeerID);
            MemoryStream buffer = null;

            try
            {
                // allocate a buffer that is large enough for just the header
                buffer = new MemoryStream(LogosXTMessage.DefaultHeaderLen);
                BinaryWriter writer = new BinaryWriter(buffer);

                LogosXTMessage message = new LogosXTMessage(connection.ID, connection.PeerID, MsgType.Heartbeat, 0);
                message.SerializeHeader(writer);

                connection.Send(buffer, message.HeaderLenAsInt, SendMode.TransmitImmediately);
            }
            finally
            {
                if (buffer != null)
                {
                    buffer.Dispose();
                }
            }
        }

        /// <summary>
        /// Carries the sender's heartbeat settings. Flags are 0x0001, or 0x0003 when isAck is true.
        /// The body is heartbeatSendTimeMSecs then heartbeatAbsenceDetectSecs, little-endian.
        /// </summary>
        internal static void SendHeartbeatMessage(Connection connection, Boolean isAck, UInt32 heartbeatSendTimeMSecs, 
            UInt32 heartbeatAbsenceDetectSecs)
        {
            // This is a version of the message that is sent when a message body is needed.
            TraceTags.Log(MessageCommunicationTraceTag, "LogosXTMessageProcessor.SendHeartbeatMessage(params)", "SEND: MSGTYPE_HEARTBEAT src={0}, dest={1}, isAck={2}, heartbeatSendTimeMSecs={3}, heartbeatAbsenceDetectSecs={4}", 
               connection.ID, connection.PeerID, isAck, heartbeatSendTimeMSecs, heartbeatAbsenceDetectSecs);
            
            // Send this message and indicate that the message body contains needed information             
            UInt16 heartbeatFlags = HeartbeatContainsParameters;
            // The ack bit marks a reply to parameters the peer sent, and is passed to
            // HeartbeatParameterData through the flags.
            if (isAck)
            {
            	heartbeatFlags |= HeartbeatParameterAck;
            }
            LogosXTMessage message = new LogosXTMessage(connection.ID, connection.PeerID, MsgType.Heartbeat, heartbeatFlags);

            // Set the size of the body
            message.BodyLen =   (UInt32)(LittleEndian.SerializationSize(heartbeatSendTimeMSecs) + LittleEndian.SerializationSize(heartbeatAbsenceDetectSecs));
               
            MemoryStream buffer = null;
            try
            {
                // allocate a buffer that is large enough for the header and the body
                buffer = new MemoryStream(message.TotalLenAsInt);
                BinaryWriter writer = new BinaryWriter(buffer);

                // initialize the header
                message.SerializeHeader(writer);
                // initialize the body   
                LittleEndian.Serialize(heartbeatSendTimeMSecs, writer);
                // The order must match HeartbeatParameterData, which reads the send time first.
                LittleEndian.Serialize(heartbeatAbsenceDetectSecs, writer);

                // TransmitImmediately is used because Heartbeat messages are not queued when there is an already transmitting message.
                connection.Send(buffer, message.TotalLenAsInt, SendMode.TransmitImmediately);
            }
            finally
            {
                if (buffer != null)
                {
                    buffer.Dispose();
                }
            }
        }
 
        /// <summary>
        /// The body is read only when the parameters flag is set; otherwise any body is ignored. A
        /// bad body is logged and the state dump still runs.
        /// </summary>
        private static void ProcessHeartbeatMessage(Connection connection, LogosXTMessage msg)
        {
            TraceTags.Log(MessageCommunicationTraceTag, "LogosXTMessageProcessor.ProcessHeartbeatMessage", "RECV: MSGTYPE_HEARTBEAT src={0}, dest={1}", 
               msg.SourceConnectionHandle, msg.DestConnectionHandle);

            // Heartbeat contains parameters sent from the peer?
            if ((msg.Flags & HeartbeatContainsParameters) != 0)
            {
                try
                {
                    BinaryReader reader = new BinaryReader(msg.Body);
                    HeartbeatParameterData data = new HeartbeatParameterData(msg.Flags, reader); 
                    
                    // Update the connection's parameters
                    connection.PostEvent("LogosXTMessageProcessor.ProcessHeartbeatMessage", EventTypes.HeartbeatParametersReceivedFromPeer, data);
                }
                catch (IOException e)
                {
                    TraceTags.Error("LogosXTMessageProcessor.ProcessHeartbeatMessage", "deserialization failed: {0}", e);
                }
            }
            
            // Runs for every heartbeat, with or without parameters.
            connection.DumpState();
        }

        #endregion

        #region Common Message Public Methods

        /// <summary>
        /// The processor that works with the Connection to dispatch received messages or process
        /// low level messages used by LogosXT.
        /// </summary>
        /// <param name="connection">Connection that received the low level LogosXT message.</param>
        /// <param name="msg">The received low level LogosXT message.</param>
        internal static void ProcessMessage(Connection connection, LogosXTMessage msg)
        {
            // Codes in the range between _MessageCodeMIN and _MessageCodeMAX are control messages
            // handled here. Nil is handled separately, and every other code is passed to the
            // connection unchanged.
            if ((msg.Type >= MsgType.FirstLogosXTMessage) &&
               (msg.Type <= MsgType.LastLogosXTMessage))
            {
                switch (msg.Type)
                {
                    case MsgType.Auth:
                        ProcessAuth(connection, msg);
                        break;
                    case MsgType.AuthResponse:
                        ProcessAuthResponse(connection, msg);
                        break;
                    case MsgType.ServiceConnect:
                        ProcessServiceConnect(connection, msg);
                        break;
                    case MsgType.ServiceConnectResponse:
                        ProcessServiceConnectResponse(connection, msg);
                        break;
                    case MsgType.ServiceDisconnect:
                        ProcessServiceDisconnect(connection, msg);
                        break;
                    case MsgType.Heartbeat:
                        ProcessHeartbeatMessage(connection, msg);
                        break;

                    // ignored
                    case MsgType.CbLwmReached:
                        break;

                    default:
                        // A code inside the control range with no case here is logged and dropped.
                        // It is never dispatched to the receiver.
                        TraceTags.Error("LogosXTMessageProcessor.ProcessMessage",
                                        "Error: Unknown message type '{0}' received.  Ignoring message", msg.Type);
                        break;
                }
            }
            else if (MsgType.NotAMessage == msg.Type)
            {
                TraceTags.Log(MessageCommunicationTraceTag, "LogosXTMessageProcessor.ProcessMessage", "RECV: NIL_MESSAGE");
                // ignore - just used for testing
            }
            else
            {
                // just dispatch the message to the receiver of the base connection
                connection.DispatchMessage(msg);
            }
        }
      
        #endregion
    }
}
