using System;
using System.Linq;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Used as a notifier to deal with the events from the server in the Run-Time Engine
    /// </summary>
    internal class ExecutionOpCodeBasedMethodBuilder : IOpCodeBasedMethodBuilder
    {
        /// <summary>
        /// Execution operation code base method builder constructor
        /// </summary>
        /// <param name="mediator">Remote execution mediator</param>
        public ExecutionOpCodeBasedMethodBuilder(RemoteExecutionMediator mediator)
        {
            Verifier.VerifyArgumentIsNotNull(mediator, "mediator");
            _mediator = mediator;
        }

        #region IOpCodeBasedMethodBuilder Members
        /// <summary>
        /// Implementation of IMethodBuilder.Unflatten (this method should never be called).
        /// Instead, we use the Unflatten(<see cref="IReadableMessageHeader"/>) method
        /// </summary>
        public Action Unflatten(IMessageDeserializer message)
        {
            // Always throws. Opcode-based messages carry their meaning in the header, so decoding
            // has to go through the header overload.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Message deserializer interface
        /// </summary>
        /// <param name="headerReader">Readable message header interface</param>
        public Action Unflatten(IReadableMessageHeader headerReader)
        {
            // DoResetCommandAck is the only opcode this builder accepts. Any other opcode throws,
            // which keeps other execution replies from being silently treated as a reset ack.
            var opCode = headerReader.OpCode;
            switch (opCode)
            {
                case OpCode.DoResetCommandAck:
                    // The mediator is not called here. It is called only when the caller invokes
                    // the returned action, so decoding and dispatch can run at different times.
                    return () => _mediator.OnDoResetCommandAck();
                default:
                    throw new ArgumentException("unexpected opcode in ExecutionOpCodeBasedMethodBuilder: " + headerReader.OpCode);
            }
        }
        #endregion

        #region Private members
        
        private readonly RemoteExecutionMediator _mediator;
        #endregion
    }
}
