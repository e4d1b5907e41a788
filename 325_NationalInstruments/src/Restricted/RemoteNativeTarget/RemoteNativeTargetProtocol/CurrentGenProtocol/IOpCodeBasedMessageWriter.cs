using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using OpCode = NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.OpCode;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    /// <summary>
    /// Defines the <see cref="IMessageWriter"/> that uses the standardized
    /// <see cref="OpCode"/> and <see cref="IWritableMessageHeader"/> defined
    /// by this protocol. The header structure itself is versioned and optionally
    /// fields can be removed, but the <see cref="OpCode"/> is guaranteed
    /// to compile an identical DoubleUint for all future versions of the Frame Header
    /// with the one exception: the MULTI_PART_MESSAGE bit.
    /// </summary>
    internal interface IOpCodeBasedMessageWriter : IMessageWriter
    {
        /// <summary>
        /// Writes the message to the message header.
        /// </summary>
        void WriteMessageToHeader(IWritableMessageHeader headerWriter);
    }
}
