/*
 * Decodes the V2 service connect request and response from a BinaryReader, each constructor
 * pulling its fields in one fixed order through LittleEndian.Deserialize and then exposing them
 * through getter-only properties. Nothing assigns the fields after construction, so each object is
 * a read-only snapshot of one message.
 */
using System;
using System.IO;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    /// <summary>
    /// Represents the service connect request data for V2 of the protocol
    /// </summary>
    internal class ServiceConnectRequestData
    {
        String _serviceName;
        ushort _peerSocketID;
        byte _clientProtocolVersion;

        internal ServiceConnectRequestData(BinaryReader stream)
        {
            // The order of these calls is the wire layout: service name, then peer socket ID, then
            // one version byte, so reordering them misparses everything that follows.
            LittleEndian.Deserialize(out _serviceName, stream);
            LittleEndian.Deserialize(out _peerSocketID, stream);
            LittleEndian.Deserialize(out _clientProtocolVersion, stream);
        }

        internal String ServiceName
        {
            get { return _serviceName; }
        }

        internal ushort PeerSocketID
        {
            get { return _peerSocketID; }
        }

        internal byte ClientProtocolVersion
        {
            get { return _clientProtocolVersion; }
        }

    }

    /// <summary>
    /// Represents the service connect response data for V2 of the protocol
    /// </summary>
    internal class ServiceConnectResponseData
    {
        int _connectSuccess;
        ushort _ourSocketID;
        ushort _peerSocketID;
        byte _supportedProtocolVersion;

        internal ServiceConnectResponseData(BinaryReader stream)
        {
            // The Deserialize overload is chosen by each field's type, so changing a field from
            // int or ushort changes how many bytes are consumed and shifts later fields.
            LittleEndian.Deserialize(out _connectSuccess, stream);
            LittleEndian.Deserialize(out _ourSocketID, stream);
            LittleEndian.Deserialize(out _peerSocketID, stream);
            LittleEndian.Deserialize(out _supportedProtocolVersion, stream);
        }

        internal int ConnectSuccess
        {
            get { return _connectSuccess; }
        }

        internal ushort OurSocketID
        {
            get { return _ourSocketID; }
        }

        internal ushort PeerSocketID
        {
            get { return _peerSocketID; }
        }

        internal byte SupportedProtocolVersion
        {
            get { return _supportedProtocolVersion; }
        }

    }

}
