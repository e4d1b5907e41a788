/*
 * Writes a ClearChartHistory request entirely into the message header and never into a message
 * body. WriteMessageToHeader sets the opcode, then fills the header union with the op's two
 * indices. MessageLength and WriteMessage both throw, so callers must use the header path.
 */
using System;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class ClearChartHistoryOpCodeWriter : IOpCodeBasedMessageWriter
    {
        private readonly ClearChartHistoryOp _method;

        /// <summary>
        /// Constructor for the ClearChartHistory OpCode-based message writer
        /// </summary>
        /// <param name="method">ClearChartHistory that will be written to the message header</param>
        public ClearChartHistoryOpCodeWriter( ClearChartHistoryOp method)
        {
            // Checking here means a null op fails at construction, not later when the header is
            // written.
            Verifier.VerifyArgumentIsNotNull( method, "method" );
            _method = method;
        }

        #region IOpCodeBasedMessageWriter Members

        public uint MessageLength
        {
            // The request has no body, so there is no length to report and any read of this
            // property throws.
            get { throw new NotImplementedException("OpCode based builders do not know their message length"); }
        }

        public void WriteMessage(IMessageSerializer serializer)
        {
            throw new NotImplementedException("OpCode based builders cannot serialize themselves");
        }

        public void WriteMessageToHeader(IWritableMessageHeader headerWriter)
        {
            headerWriter.OpCode = OpCode.ClearChartHistory;
            var unionSerializer = headerWriter.GetUnionSerializer();
            // Order matters: the DcoIndex goes first and DdoIndex second, each as a little-endian
            // 32-bit value. For example, index 5 produces the bytes 05 00 00 00 and then 00 00 00
            // 00.
            unionSerializer.WriteSigned32( _method.DcoIndex.Value, ByteOrder.LittleEndian );
            unionSerializer.WriteSigned32( _method.DdoIndex, ByteOrder.LittleEndian );
        }

        #endregion
    }
}
