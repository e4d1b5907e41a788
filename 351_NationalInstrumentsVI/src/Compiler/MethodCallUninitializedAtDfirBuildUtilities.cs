using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// MethodCalls inside of the SyncIO/Emitter need to be uninitialized at DFIR build time
    /// and need to be explicity Initialized in the lvconfig template
    /// This class holds the logic for detecting if a MethodCall is uninitialized.
    /// </summary>
    internal static class MethodCallUninitializedAtDfirBuildUtilities
    {
        /// <summary>
        /// The descriptor is named after this class's full name, so the flag is stored per node in
        /// the node's own root.
        /// </summary>
        private static readonly AttributeDescriptor TokenName = new AttributeDescriptor($"{typeof(MethodCallUninitializedAtDfirBuildUtilities).FullName}", true);

        /// <summary>
        /// Returns true if the node is a MethodCall and an uninitialized method call.
        /// </summary>
        /// <param name="node">The node.</param>
        public static bool IsNodeAnUninitializedMethodCall(Node node)
        {
            // Nodes other than MethodCall always return false without touching the attribute
            // token.
            if (!(node is MethodCall))
                return false;
            return node.DfirRoot.GetOrCreateNamedAttributeToken<bool>(TokenName).GetAttribute(node);
        }

        /// <summary>
        /// Marks a method call as being uninitialized at dfir build.
        /// </summary>
        /// <param name="methodCall">The method call.</param>
        public static void MarkMethodCallUninitializedAtDfirBuild(this MethodCall methodCall)
        {
            methodCall.DfirRoot.GetOrCreateNamedAttributeToken<bool>(TokenName).SetAttribute(methodCall, true);
        }
    }
}
