/*
 * Defines two asynchronous protocol methods that report a status to the target, and the writers
 * that serialize their payloads. Each description class stores one enum value and passes its
 * MethodId to the base class. Its CreateMessageWriterCore override returns a matching writer that
 * keeps a reference to the description and reads Status only when WriteMessage runs. The
 * MessageLength of each writer equals the bytes its WriteMessage emits, at four bytes per
 * big-endian 32-bit value.
 */
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal enum WindowStatus
    {
        Closed,
        Open
    }

    internal enum FrontPanelHeapStatus
    {
        Absent,
        Present
    }

    internal class SetDsWindowStatus : AbstractAsyncMethodBasedMethodDescription
    {
        private readonly WindowStatus _windowStatus;

        public SetDsWindowStatus(WindowStatus open) : base(MethodId.SetDsWindowStatus)
        {
            _windowStatus = open;
        }

        /// <summary>
        /// The writer reads Status later, but the value cannot change in the meantime because the
        /// field is readonly.
        /// </summary>
        protected override IMessageWriter CreateMessageWriterCore()
        {
            return new SetDsWindowStatusMethodWriter(this);
        }

        public WindowStatus Status { get { return _windowStatus; } }
    }

    internal class SetDsFpHeapStatus : AbstractAsyncMethodBasedMethodDescription
    {
        private readonly FrontPanelHeapStatus _frontPanelHeapStatus;

        public SetDsFpHeapStatus(FrontPanelHeapStatus status) : base(MethodId.SetDsFpHeapStatus)
        {
            _frontPanelHeapStatus = status;
        }

        protected override IMessageWriter CreateMessageWriterCore()
        {
            return new SetDsFpHeapStatusMethodWriter(this);
        }

        public FrontPanelHeapStatus Status { get { return _frontPanelHeapStatus; } }
    }

    internal class SetDsWindowStatusMethodWriter : IMessageWriter
    {
        private readonly SetDsWindowStatus _asyncMethod;

        public SetDsWindowStatusMethodWriter(SetDsWindowStatus asyncMethod)
        {
            _asyncMethod = asyncMethod;
        }

        /// <summary>
        /// A single signed 32-bit value takes 4 bytes.
        /// </summary>
        public uint MessageLength { get { return 4; } }

        public void WriteMessage(IMessageSerializer serializer)
        {
            // Open is sent as 1 and Closed as 0, so Open goes out as the bytes 00 00 00 01.
            serializer.WriteSigned32(_asyncMethod.Status == WindowStatus.Open ? 0x1 : 0,ByteOrder.BigEndian);
        }
    }

    internal class SetDsFpHeapStatusMethodWriter : IMessageWriter
    {
        private readonly SetDsFpHeapStatus _asyncMethod;

        public SetDsFpHeapStatusMethodWriter(SetDsFpHeapStatus asyncMethod)
        {
            _asyncMethod = asyncMethod;
        }

        /// <summary>
        /// Three signed 32-bit values at 4 bytes each make 12.
        /// </summary>
        public uint MessageLength { get { return 12; } }

        public void WriteMessage(IMessageSerializer serializer)
        {
            // The first two values come from the same Status. Present writes 1, 1, 0 and Absent
            // writes 0, 0, 0.
            serializer.WriteSigned32(_asyncMethod.Status == FrontPanelHeapStatus.Present ? 0x1 : 0, ByteOrder.BigEndian);

            // whether the heap is present
            serializer.WriteSigned32(_asyncMethod.Status == FrontPanelHeapStatus.Present ? 0x1 : 0, ByteOrder.BigEndian);

            // FP id pair
            serializer.WriteSigned32(0,ByteOrder.BigEndian);
        }
    }

}
