/*
 * Stores two per-node boolean flags for a BuildArrayNode as named sparse attributes on the node's
 * DfirRoot instead of as fields on the node: whether its inputs can be concatenated and whether it
 * can build an array. Each setter and getter looks up the same root-wide token by its descriptor.
 * A flag written through an internal setter is therefore read back by the public getter for that
 * same node.
 */
namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Build array extension methods.
    /// </summary>
    public static class BuildArrayHelper
    {
        /// <summary>
        /// Each descriptor name is the BuildArrayNode full type name plus a distinct suffix, so the
        /// two flags get separate tokens within one DfirRoot.
        /// </summary>
        private static readonly AttributeDescriptor _canConcatenateInputsDescriptor = new AttributeDescriptor(typeof(BuildArrayNode).FullName + ".CanConcatenateInputs", false);
        private static readonly AttributeDescriptor _canBuildArrayDescriptor = new AttributeDescriptor(typeof(BuildArrayNode).FullName + ".CanBuildArray", false);

        internal static void SetCanConcatenateInputs(
            this BuildArrayNode buildArrayNode, bool canConcatenateInputs)
        {
            buildArrayNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(_canConcatenateInputsDescriptor)
                .SetAttribute(buildArrayNode, canConcatenateInputs);
        }

        /// <summary>
        /// Indicates the BuildArrayNode's ability to concatenate its inputs during compilation.
        /// </summary>
        public static bool GetCanConcatenateInputs(this BuildArrayNode buildArrayNode)
        {
            // Reading also goes through GetOrCreate, so a get before any set creates the token on
            // the root rather than needing a prior existence check.
            return buildArrayNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(_canConcatenateInputsDescriptor)
                .GetAttribute(buildArrayNode);
        }

        internal static void SetCanBuildArray(
            this BuildArrayNode buildArrayNode, bool canBuildArray)
        {
            buildArrayNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(_canBuildArrayDescriptor)
                .SetAttribute(buildArrayNode, canBuildArray);
        }

        /// <summary>
        /// Indicates the BuildArrayNode's ability to build an array from its inputs during compilation.
        /// </summary>
        public static bool GetCanBuildArray(this BuildArrayNode buildArrayNode)
        {
            return buildArrayNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(_canBuildArrayDescriptor)
                .GetAttribute(buildArrayNode);
        }
    }
}
