using System;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Turns incoming execution notifications of a remote VI into deferred actions on its mediator (the
    /// counterpart of <see cref="DebugAsyncMethodBasedMethodBuilder"/> for the execution interface); every
    /// read happens now, while the actions run later. Fields are big-endian signed 32-bit values.
    /// </summary>
    internal class ExecutionAsyncMethodBasedMethodBuilder : BaseAsyncMethodBuilder
    {
        private readonly RemoteExecutionMediator _mediator;

        public ExecutionAsyncMethodBasedMethodBuilder(RemoteExecutionMediator mediator)
        {
            Verifier.VerifyArgumentIsNotNull(mediator, "mediator");
            _mediator = mediator;
        }

        protected override Action UnflattenCore(MethodId methodId, IMessageDeserializer message)
        {
            switch (methodId)
            {
                case MethodId.SetVIExecState:
                {
                    var state = (ExecutionState)message.ReadSigned32(ByteOrder.BigEndian);
                    return () => _mediator.OnSetVIExecState(state);
                }

                case MethodId.UpdateDCOFromExecData:
                {
                    // DCO index, chart info count, data size, update flag, then the raw bytes.
                    var index = new DcoIndex(message.ReadSigned32(ByteOrder.BigEndian));
                    var chartInfoCount = message.ReadSigned32(ByteOrder.BigEndian);
                    var dataSize = message.ReadSigned32(ByteOrder.BigEndian);
                    var update = message.ReadSigned32(ByteOrder.BigEndian) != 0;
                    var data = new RemoteUpdateRawData(index, chartInfoCount, dataSize, update, message.ReadBytes(dataSize));
                    return () => _mediator.OnUpdateDCOFromRemoteData(data);
                }

                case MethodId.ReserveHierarchyAck:
                    return () => _mediator.OnReserveHierarchyAck();

                case MethodId.NGGetTopLevelCallerVIAck:
                {
                    var topLevel = new ServerVIIdentifier(message.ReadSigned32(ByteOrder.BigEndian));
                    return () => _mediator.OnGetRunningTopLevelVIAck(topLevel);
                }

                default:
                    // Its length is unknown, so it can't be skipped.
                    throw new ArgumentException("unsupported async method " + methodId);
            }
        }
    }
}
