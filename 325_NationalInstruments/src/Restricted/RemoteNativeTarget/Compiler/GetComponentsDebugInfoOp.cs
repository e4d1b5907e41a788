/*
 * Describes the request identified by the NextGenGetComponentsDebugInfo opcode, whose message
 * writer TrivialOpCodeBasedMessageWriter builds from this description alone.
 */
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
	internal class GetComponentsDebugInfoOp : IOpCodeBasedMethodDescription
	{
		public OpCode OpCode => OpCode.NextGenGetComponentsDebugInfo;

		public IMessageWriter CreateMessageWriter()
		{
			return TrivialOpCodeBasedMessageWriter.Create(this);
		}
	}
}
