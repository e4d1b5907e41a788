using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Uses the caller's inline setting to determine define-inline calls
    /// </summary>
    public class VIDefineInlining : NationalInstruments.Dfir.Transforms.IDefineInlining
    {
        /// <summary>
        /// Returns whether the call should be inlined into its caller
        /// </summary>
        public bool ShouldInline(MethodCall caller)
        {
            // Only the call node's own flag decides inlining. No other setting of the caller or
            // callee is consulted.
            return caller.ShouldInlineIntoCaller;
        }
    }
}
