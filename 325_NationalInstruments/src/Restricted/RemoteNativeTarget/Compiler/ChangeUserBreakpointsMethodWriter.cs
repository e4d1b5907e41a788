/*
 * Writes the payload of a ChangeUserBreakpoints request, whose length depends on the op. Three
 * 32-bit fields are always present: debug index, mode and status. A signal index follows when the
 * op has one, and a condition string follows only when that signal breakpoint is being set.
 * MessageLength and WriteMessage test the same two predicates, so the declared size always matches
 * the bytes written.
 */
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class ChangeUserBreakpointsMethodWriter : IMessageWriter
    {
        private readonly ChangeUserBreakpointsOp _changeUserBreakpointsOp;

        public ChangeUserBreakpointsMethodWriter(ChangeUserBreakpointsOp changeUserBreakpointsOp)
        {
            _changeUserBreakpointsOp = changeUserBreakpointsOp;
        }

        private uint SignalIndexSize 
        {
            get 
            {
                return SerializationHelpers.TypeSizes.SizeOfInt32;
            }  
        }

        private uint ConditionSize 
        {
            get 
            {
                // One extra Int32 plus the encoded size that GetEncodedStringSize reports for the
                // condition JSON.
                uint size = SerializationHelpers.TypeSizes.SizeOfInt32 + (uint)SerializationHelpers.GetEncodedStringSize(_changeUserBreakpointsOp.ConditionJsonString);
                return size;
            } 
        }

        public uint MessageLength
        {
            get
            {
                // Worked sizes: a node-only op gives 12 bytes; a signal breakpoint being cleared
                // gives 16; a signal breakpoint being set gives 16 plus ConditionSize.
                uint messageSize =
                    // int32 DebugIndex
                    SerializationHelpers.TypeSizes.SizeOfInt32 +
                    // int32 Mode
                    SerializationHelpers.TypeSizes.SizeOfInt32 +
                    // int32 Status
                    SerializationHelpers.TypeSizes.SizeOfInt32;

                if (IsChangingSignalBreakpoint())
                {
                    // int32 SignalIndex
                    messageSize += SignalIndexSize;
                }

                if (IsSettingSignalBreakpoint())
                {
                    // condition string
                    messageSize += ConditionSize;
                }

                return messageSize;
            }
        }

        private bool IsChangingSignalBreakpoint()
        {
            return _changeUserBreakpointsOp.SignalIndex.HasValue;
        }

        private bool IsSettingSignalBreakpoint()
        {
            // Setting implies changing, so a condition is never written without a signal index
            // ahead of it.
            return IsChangingSignalBreakpoint() && _changeUserBreakpointsOp.Status == FlagStatus.Set;
        }

        public void WriteMessage(IMessageSerializer serializer)
        {
            serializer.WriteSigned32(_changeUserBreakpointsOp.DebugIndex.Value, ByteOrder.BigEndian);
            serializer.WriteSigned32((int)_changeUserBreakpointsOp.Mode, ByteOrder.BigEndian);
            // Set goes on the wire as 0 and Clear as 1.
            serializer.WriteSigned32((_changeUserBreakpointsOp.Status == FlagStatus.Set) ? 0 : 1, ByteOrder.BigEndian);

            if (IsChangingSignalBreakpoint())
            {
                // The first Value unwraps the nullable and the second one reads the raw index; the
                // guard above ensures the nullable has a value.
                serializer.WriteSigned32(_changeUserBreakpointsOp.SignalIndex.Value.Value, ByteOrder.BigEndian);
            }

            if (IsSettingSignalBreakpoint())
            {
                serializer.WriteLabVIEWEncodedString(_changeUserBreakpointsOp.ConditionJsonString, ByteOrder.BigEndian);
            }
        }
    }
}
