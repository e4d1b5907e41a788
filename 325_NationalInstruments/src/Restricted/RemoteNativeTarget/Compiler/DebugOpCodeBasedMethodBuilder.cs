using System;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Turns the debugger's op-code replies (an automatic probe value, the subVI callee info) into deferred actions on
    /// the debug mediator, as the debug async-method builder does for the debug methods. The tails are read now, in the
    /// big-endian order of the protocol's other tails; the actions run later.
    /// </summary>
    internal class DebugOpCodeBasedMethodBuilder : IOpCodeBasedMethodBuilder
    {
        private readonly RemoteDebugMediator _debugMediator;

        public DebugOpCodeBasedMethodBuilder(RemoteDebugMediator debugMediator)
        {
            Verifier.VerifyArgumentIsNotNull(debugMediator, "debugMediator");
            _debugMediator = debugMediator;
        }

        /// <summary>
        /// Op-code messages are read through their header (<see cref="Unflatten(IReadableMessageHeader)"/>).
        /// </summary>
        public Action Unflatten(IMessageDeserializer message)
        {
            throw new NotImplementedException();
        }

        public Action Unflatten(IReadableMessageHeader headerReader)
        {
            var tail = headerReader.GetTailDeserializer();
            switch (headerReader.OpCode)
            {
                case OpCode.AutoProbeVal:
                {
                    // The signal index, the byte count and the flattened value, as the probe-value update method holds them.
                    var signalIndex = new SignalIndex(tail.ReadSigned32(ByteOrder.BigEndian));
                    var byteCount = tail.ReadSigned32(ByteOrder.BigEndian);
                    var value = new SignalValue(signalIndex, tail.ReadBytes(byteCount));
                    return () => _debugMediator.OnAutoProbeVal(value);
                }
                case OpCode.NextGenSubVICalleeInfoAck:
                {
                    // A count, then per call site the caller's node index and the running subVI's id (0: none running there).
                    var count = tail.ReadSigned32(ByteOrder.BigEndian);
                    var infos = new SubVICalleeInfo[Math.Max(count, 0)];
                    for (int i = 0; i < infos.Length; i++)
                    {
                        var callerNodeIndex = new DebugIndex(tail.ReadSigned32(ByteOrder.BigEndian));
                        var subVIId = tail.ReadSigned32(ByteOrder.BigEndian);
                        infos[i] = new SubVICalleeInfo(callerNodeIndex, subVIId != 0 ? new ServerVIIdentifier(subVIId) : (ServerVIIdentifier?)null);
                    }
                    return () => _debugMediator.OnNextGenSubVICalleeInfoAck(infos);
                }
                default:
                    throw new ArgumentException("unexpected opcode in DebugOpCodeBasedMethodBuilder: " + headerReader.OpCode);
            }
        }
    }
}
