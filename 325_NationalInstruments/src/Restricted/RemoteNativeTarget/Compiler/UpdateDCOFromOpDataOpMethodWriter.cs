/*
 * Serializes an UpdateDCOFromOpDataOp body: the big-endian DCO index, then the big-endian payload
 * size, then the raw OpData bytes.
 */
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class UpdateDCOFromOpDataOpMethodWriter : IMessageWriter
    {
        readonly UpdateDCOFromOpDataOp _updateDCOFromOpDataMethod;

        public UpdateDCOFromOpDataOpMethodWriter(UpdateDCOFromOpDataOp method)
        {
            Verifier.VerifyArgumentIsNotNull(method, "method");
            _updateDCOFromOpDataMethod = method;
        }

        #region IMessageWriter Members

        public uint MessageLength
        {
            // This is the 8 header bytes plus the payload. For example, an OpDataSize of 16 gives
            // 24. It matches what WriteMessage writes only when OpData holds exactly OpDataSize
            // bytes.
            get { return (uint)(8 + _updateDCOFromOpDataMethod.Data.OpDataSize); }
        }

        public void WriteMessage(IMessageSerializer serializer)
        {
            serializer.WriteSigned32(_updateDCOFromOpDataMethod.Data.DCOIndex.Value, ByteOrder.BigEndian);
            serializer.WriteSigned32(_updateDCOFromOpDataMethod.Data.OpDataSize, ByteOrder.BigEndian);
            serializer.WriteBytes(_updateDCOFromOpDataMethod.Data.OpData);
        }

        #endregion
    }
}
