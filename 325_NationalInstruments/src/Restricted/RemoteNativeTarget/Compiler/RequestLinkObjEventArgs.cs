/*
 * Event arguments for a link-object request, carrying the requested definition's identity and the
 * request's sequence number, both fixed at construction.
 */
using System;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class RequestLinkObjEventArgs : EventArgs
    {
        private readonly CompilableDefinitionName _identity;

        /// <summary>
        /// UInt32 is the same type as the uint used by the constructor and the property.
        /// </summary>
        private readonly UInt32 _requestSequenceNumber;

        public RequestLinkObjEventArgs(CompilableDefinitionName identity, uint requestSequenceNumber)
        {
            _identity = identity;
            _requestSequenceNumber = requestSequenceNumber;
        }

        public CompilableDefinitionName Identity
        {
            get { return _identity; }
        }

        public uint RequestSequenceNumber
        {
            get { return _requestSequenceNumber; }
        }
    }
}
