/*
 * Describes an async SetOpenFPWhenSteppedIn method that targets one subVI node by debug index.
 * SetOpenFPWhenSteppedInMethodWriter serializes that index together with a fixed padding word.
 */
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class SetOpenFPWhenSteppedInOp : AbstractAsyncMethodBasedMethodDescription
    {
        public SetOpenFPWhenSteppedInOp(DebugIndex subVINodeIndex)
            : base(MethodId.SetOpenFPWhenSteppedIn)
        {
            // Set only in the constructor, so the writer always sees the index the caller passed
            // in.
            SubVINodeIndex = subVINodeIndex;
        }

        public DebugIndex SubVINodeIndex { get; private set; }

        protected override IMessageWriter CreateMessageWriterCore()
        {
            return new SetOpenFPWhenSteppedInMethodWriter(this);
        }
    }
}
