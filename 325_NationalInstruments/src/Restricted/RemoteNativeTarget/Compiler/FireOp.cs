/*
 * Describes an async Fire method that carries a read-only list of queue element indexes.
 * FireMethodWriter sizes and writes the message from this list.
 */
using System.Collections.Generic;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class FireOp :AbstractAsyncMethodBasedMethodDescription
    {
        public FireOp(IReadOnlyList<int> queueElementIndexes)
            :base(MethodId.Fire)
        {
            // The list is stored as given, so the writer reads its count and items at
            // serialization time.
            QElementIndexes = queueElementIndexes;
        }

        public IReadOnlyList<int> QElementIndexes { get; private set; }

        protected override IMessageWriter CreateMessageWriterCore()
        {
            return new FireMethodWriter(this);
        }
    }
}
