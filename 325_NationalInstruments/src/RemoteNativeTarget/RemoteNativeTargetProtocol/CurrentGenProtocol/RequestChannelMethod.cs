/*
 * Describes a RequestChannel message: it keeps the identity and service given at construction and
 * always reports the RequestChannel opcode.
 */
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    internal class RequestChannelMethod : IOpCodeBasedMethodDescription, IMethodDescription
    {
        #region Fields

        /// <summary>
        /// Both values are fixed at construction and handed to each writer.
        /// </summary>
        private readonly string _identity;
        private readonly RemoteObjectServiceId _service;

        #endregion Fields
               
        public RequestChannelMethod(string identity, RemoteObjectServiceId service)
        {
            _identity = identity;
            _service = service;
        }

        public OpCode OpCode
        {
            get { return OpCode.RequestChannel; }
        }

        /// <summary>
        /// Each call returns a new writer built from the stored identity and service.
        /// </summary>
        public IMessageWriter CreateMessageWriter()
        {
            return new RequestChannelMethodWriter(_identity, _service);
        }
    }
}
