/*
 * Decodes a heartbeat-parameter message body: two little-endian 32-bit values read in order, the
 * send interval in milliseconds and then the absence-detection time in seconds, plus an
 * acknowledgement flag taken from the HeartbeatParameterAck bit of the message flags.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    internal class HeartbeatParameterData
    {
        UInt32 _heartbeatSendTimeMSecs;
        UInt32 _heartbeatAbsenceDetectSecs;
        bool _isAck;

        /// <summary>
        /// The stream must be positioned at the first value; eight bytes are consumed.
        /// </summary>
        internal HeartbeatParameterData(ushort flags, BinaryReader stream)
        {
#pragma warning disable 56518
            LittleEndian.Deserialize( out _heartbeatSendTimeMSecs, stream );
            LittleEndian.Deserialize(out _heartbeatAbsenceDetectSecs, stream);
#pragma warning restore 56518
            _isAck = (0 != (flags & LogosXTMessageProcessor.HeartbeatParameterAck));
        }

        internal UInt32 HeartbeatSendTimeMSecs { get { return _heartbeatSendTimeMSecs; } }
        internal UInt32 HeartbeatAbsenceDetectSecs { get { return _heartbeatAbsenceDetectSecs; } }
        internal Boolean IsAck { get { return _isAck; } }
    }
}
