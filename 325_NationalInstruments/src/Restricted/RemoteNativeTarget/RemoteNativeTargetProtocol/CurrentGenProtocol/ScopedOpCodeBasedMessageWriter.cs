using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    // this class is used to fork the OpCodeBasedMessageWriter logic; the addition of the channel ID/path puts it
    // into no-op territory, whereas prior to this it was in bad-argument land.  This allows for multiple channels
    // on a given server to be multiplexed on top of the OpCode stuff.
    internal class ScopedOpCodeBasedMessageWriter : IOpCodeBasedMessageWriter, IMessageWriter
    {
        public static IMessageWriter Create(IMessageWriter internalWriter, ProtocolMessageDispatcher.GetServerChannelId idMapper)
        {
            return new ScopedOpCodeBasedMessageWriter(internalWriter, idMapper);
        }

        private ScopedOpCodeBasedMessageWriter(IMessageWriter internalWriter, ProtocolMessageDispatcher.GetServerChannelId idMapper)
        {
            _internalWriter = internalWriter;
            _idMapper = idMapper;
        }

        public uint MessageLength
        {
            get
            {
                return _internalWriter.MessageLength;
            }
        }

        public void WriteMessage(IMessageSerializer serializer)
        {
            _internalWriter.WriteMessage(serializer);
        }

        /// <summary>
        /// The channel id is written to the header first. An opcode writer then fills the header
        /// itself; any other writer is serialized into a tail sized exactly by MessageLength.
        /// </summary>
        public void WriteMessageToHeader(IWritableMessageHeader headerWriter)
        {
            // semantics of the three stages of sending the message differ from standard CG code.

            // assign the (optional) path for this call
            headerWriter.ServerChannelId = _idMapper();

            // serialize into the tail, if that is desired
            var opCodeWriter = _internalWriter as IOpCodeBasedMessageWriter;
            if (opCodeWriter != null)
            {
                opCodeWriter.WriteMessageToHeader(headerWriter);
            }
            else
            {
                // not opcode based writer, serialize it directly
                var serializer = headerWriter.AllocateTail(_internalWriter.MessageLength);
                _internalWriter.WriteMessage(serializer);
            }
        }

        private readonly IMessageWriter _internalWriter;
        private readonly ProtocolMessageDispatcher.GetServerChannelId _idMapper;
    }
}
