/*
 * Produces messages that carry only an opcode. WriteMessageToHeader copies the method
 * description's opcode into the header, while MessageLength and WriteMessage throw
 * NotImplementedException, so callers must use the header path.
 */
using System;

using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    internal class TrivialOpCodeBasedMessageWriter : IOpCodeBasedMessageWriter, IMessageWriter
    {
        private readonly IOpCodeBasedMethodDescription _method;

        public static IOpCodeBasedMessageWriter Create(IOpCodeBasedMethodDescription method)
        {
            return new TrivialOpCodeBasedMessageWriter(method);
        }
        private TrivialOpCodeBasedMessageWriter(IOpCodeBasedMethodDescription method)
        {
            _method = method;
        }

        #region IOpCodeBasedMessageWriter Members

        public uint MessageLength
        {
            get { throw new NotImplementedException("Op code writers do not know their size"); }
        }

        public void WriteMessage(IMessageSerializer serializer)
        {
            throw new NotImplementedException("op code writers can not write directly to buffer");
        }

        public void WriteMessageToHeader(IWritableMessageHeader headerWriter)
        {
            // Sets only the opcode; the header writer keeps whatever values it already holds in
            // its other fields.
            headerWriter.OpCode = _method.OpCode;
        }

        #endregion
    }
}
