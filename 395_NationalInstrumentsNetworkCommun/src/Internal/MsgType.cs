using System;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    internal static class MsgType
    {
        public const byte NotAMessage = 0;
        public const byte Dummy = 221; //LogosXT.TestDummyProtocol.LogosXTProtocolTests will send this to test the stream support

        //Auto-connect messages
        //Per-connection messages, not seen by customer service
        public const byte FirstLogosXTMessage = 223;
        /// <summary>
        /// Heartbeat shares its value with FirstLogosXTMessage, so it must remain the first
        /// protocol code.
        /// </summary>
        public const byte Heartbeat = 223;
        public const byte Auth = 224;
        public const byte AuthResponse = 225;
        public const byte Goodbye = 226;

        //Per-socket messages
        public const byte ServiceConnect = 227;
        public const byte ServiceConnectResponse = 228;
        public const byte ServiceDisconnect = 229;
        public const byte ServiceUserChanged = 230;
        /// <summary>
        /// Flow-control notice that the receive buffer fell to its low-water mark; the processor
        /// ignores it. The tree gives it no number: it takes the next free code.
        /// </summary>
        public const byte CbLwmReached = 231;
        public const byte LastLogosXTMessage = 254;
        public const byte Invalid = 255;
    }

    //Let's us pass in multiple modes on outgoing data, customer service wants to be able to set
    //whether data is sent or not depending on flow control, while ACKs always have to go through
    [Flags]
    internal enum SendMode
    {
        Default = 0,  //The transmit buffer on a socket that is flow controlled is only sent by the 
        //holder of the socket when it is ok, a flush on that socket forces a protocol handshake.  The
        //connection heartbeat and ACKs because of this need to bypass this check.
        TransmitImmediately = 0x0001,
        BlockUntilSendCompletes = 0x0002,
        /// <summary>
        /// This is the bitwise OR of TransmitImmediately and BlockUntilSendCompletes. The enum is a
        /// set of flags, so each new value needs its own bit.
        /// </summary>
        TransmitImmediatelyAndBlock = 0x0003,   //flush
        StartFlushTimerIfDataWasNotSent = 0x0004
    }
}
