/*
 * Writes the payload of a ChangeSignalProbed request as five big-endian 32-bit values, in this
 * order: signal index, signal debug index, probe mode, flag status and probed-object kind.
 */
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class ChangeSignalProbedMethodWriter : IMessageWriter
    {
        private readonly ChangeSignalProbedOp _changeSignalProbed;

        public ChangeSignalProbedMethodWriter(ChangeSignalProbedOp changeSignalProbed)
        {
            _changeSignalProbed = changeSignalProbed;
        }

        public uint MessageLength
        {
            get
            {
                // Five 32-bit fields, one for each WriteSigned32 call in WriteMessage.
                return 5 * SerializationHelpers.TypeSizes.SizeOfInt32;
            }
        }

        public void WriteMessage(IMessageSerializer serializer)
        {
            serializer.WriteSigned32(_changeSignalProbed.SignalIndex.Value, ByteOrder.BigEndian);
            serializer.WriteSigned32(_changeSignalProbed.SignalDebugIndex.Value, ByteOrder.BigEndian);
            serializer.WriteSigned32((int)_changeSignalProbed.Mode, ByteOrder.BigEndian);
            // Set is sent as 0 and Clear as 1.
            serializer.WriteSigned32((_changeSignalProbed.Status == FlagStatus.Set) ? 0 : 1, ByteOrder.BigEndian);
            // Only SignalInputOfPendingNode is sent as 1, so Other and any other enum value become
            // 0.
            serializer.WriteSigned32((_changeSignalProbed.ProbedObject == ChangeSignalProbedOp.ProbedObjectType.SignalInputOfPendingNode) ? 1 : 0, ByteOrder.BigEndian);
        }
    }
}
