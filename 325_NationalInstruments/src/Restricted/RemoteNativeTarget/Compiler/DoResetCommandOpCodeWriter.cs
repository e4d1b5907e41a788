/*
 * Writes a reset request made only of the DoResetCommand opcode in the header, with no union data
 * and no body. MessageLength and WriteMessage throw, as in the other opcode-based writers.
 */
using System;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class DoResetCommandOpCodeWriter : IOpCodeBasedMessageWriter
    {
        /// <summary>
        /// Nothing is kept from the argument, so every instance writes an identical header.
        /// </summary>
        public DoResetCommandOpCodeWriter( DoResetOp unused )
        {
        }

        public uint MessageLength
        {
            get { throw new NotImplementedException("OpCode based builders do not know their message length"); }
        }

        public void WriteMessage(IMessageSerializer serializer)
        {
            throw new NotImplementedException("OpCode based builders cannot serialize themselves");
        }

        public void WriteMessageToHeader(IWritableMessageHeader headerWriter)
        {
            headerWriter.OpCode = OpCode.DoResetCommand;
        }
    }
}
