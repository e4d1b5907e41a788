using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Dfir
{
    /// <summary>
    /// Provides helper methods for AllocationStrategies.
    /// </summary>
    internal static class SharedCloneAllocationStrategyHelpers
    {
        #region ShouldPreallocate attribute

        /// <summary>
        /// The descriptor is looked up by name on each DfirRoot, so every allocation strategy that
        /// uses these helpers shares one attribute per root.
        /// </summary>
        private static readonly AttributeDescriptor ShouldPreallocateAttributeDescriptor = new AttributeDescriptor("MethodCallShouldPreallocate", true);

        /// <summary>
        /// Gets ShouldPreallocate property attribute.
        /// </summary>
        /// <param name="methodCall">MethodCall on which to get attribute.</param>
        /// <returns>
        /// A bool indicating whether data ports on this MethodCall should be preallocated.
        /// </returns>
        public static bool GetShouldPreallocate(this MethodCall methodCall)
        {
            // Reading never creates the token. A root where nothing was ever marked reports false,
            // without registering the attribute.
            return methodCall.GetAttributeValueIfCreated();
        }

        /// <summary>
        /// Sets the ShouldPreallocate property attribute.
        /// </summary>
        /// <param name="methodCall">MethodCall on which to set attribute.</param>
        public static void SetShouldPreallocate(this MethodCall methodCall)
        {
            // Marking creates the token on the root if needed. There is no way to clear the mark
            // through these helpers.
            methodCall.SetAttribute(methodCall.GetOrCreatePreallocateToken(), true);
        }

        /// <summary>
        /// Retrieves the AttributeToken for the Preallocate attribute descriptor since it's shared across multiple allocation strategies.
        /// This is needed because in the getter we can't rely on an attribute token to exist since a given strategy might not get used and created.
        /// </summary>
        /// <param name="node">The node on which the attribute token is registered.</param>
        /// <returns>The attribute token for the registered ShouldPreallocateAttributeDescriptor.</returns>
        private static SparseAttributeToken<bool> GetOrCreatePreallocateToken(this Node node)
        {
            // Get-or-create lets whichever strategy marks a call first register the token, and
            // later strategies reuse it.
            return node.DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(ShouldPreallocateAttributeDescriptor);
        }

        /// <summary>
        /// Gets the ShouldPreallocate attribute value, or false if its token has not been created.
        /// </summary>
        /// <param name="node">Node to get the attribute from.</param>
        /// <returns>
        /// The ShouldPreallocate attribute value.
        /// </returns>
        private static bool GetAttributeValueIfCreated(this Node node)
        {
            // The token exists only once some call on this root was marked. Without it, no node
            // can have the attribute, so the answer is false.
            if (!node.DfirRoot.HasNamedBaseAttributeToken(ShouldPreallocateAttributeDescriptor))
            {
                return false;
            }

            // Once the token exists, nodes that were never marked read the sparse attribute's
            // default value.
            return node.DfirRoot.GetNamedSparseAttributeToken<bool>(ShouldPreallocateAttributeDescriptor).GetAttribute(node);
        }
        #endregion
    }
}
