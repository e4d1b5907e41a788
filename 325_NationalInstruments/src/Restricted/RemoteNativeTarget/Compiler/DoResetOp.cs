/*
 * Describes the reset request by its DoResetCommand opcode alone. It carries no data and gets its
 * writer from TrivialOpCodeBasedMessageWriter.
 */
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class DoResetOp : IOpCodeBasedMethodDescription
    {
        #region IOpCodeBasedMethodDescription Members

        public OpCode OpCode
        {
            get { return OpCode.DoResetCommand; }
        }

        public RemoteNativeTargetProtocol.IMessageWriter CreateMessageWriter()
        {
            return TrivialOpCodeBasedMessageWriter.Create(this);
        }

        #endregion
    }
}
