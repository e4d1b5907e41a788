/*
 * Flags a MethodCall with a boolean attribute kept on its DfirRoot and later reads that flag back;
 * the flag only shows up when the node is checked against the same root it was marked on.
 */
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Compiler
{
    internal static class MethodCallUnresolvedAtDfirBuildUtilities
    {
        private static readonly AttributeDescriptor TokenName = new AttributeDescriptor($"{nameof(NationalInstruments)}.{nameof(VI)}.{nameof(Compiler)}.{nameof(MethodCallUnresolvedAtDfirBuildUtilities)}", true);

        public static bool IsNodeAnUnresolvedMethodCall(Node node)
        {
            // Nodes that aren't MethodCalls return false without touching any attribute token.
            return node is MethodCall methodCall
                && methodCall.DfirRoot.GetOrCreateNamedAttributeToken<bool>(TokenName).GetAttribute(node);
        }

        public static void MarkMethodCallUnresolvedAtDfirBuild(MethodCall methodCall)
        {
            methodCall.DfirRoot.GetOrCreateNamedAttributeToken<bool>(TokenName).SetAttribute(methodCall, true);
        }
    }
}
