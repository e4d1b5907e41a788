using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Helper class that provides methods for setting and getting the clump ID on a <see cref="Node"/>.
    /// </summary>
    public static class ClumpIdAttributeHelper
    {
        private static readonly AttributeDescriptor _tokenName = new AttributeDescriptor(typeof(ClumpIdAttributeHelper).FullName!, false);

        /// <summary>
        /// Return the clump ID of this node.
        /// </summary>
        public static int GetClumpId(this Node node)
        {
            if (node.DfirRoot is not null)
            {
                // Nodes that were never assigned a clump ID return the token's default value.
                return node.DfirRoot.GetOrCreateNamedAttributeToken<int>(_tokenName).GetAttribute(node);
            }

            // -1 means the node is not attached to a root.
            return -1;
        }

        /// <summary>
        /// Sets the clump ID of this node by providing a unique number.
        /// </summary>
        /// <param name="node">This node.</param>
        /// <param name="clumpId">Unique ID for this clump.</param>
        public static void SetClumpId(this Node node, int clumpId)
        {
            if (node.DfirRoot is not null)
            {
                // Without a root, setting the ID does nothing, and a later get returns -1.
                node.DfirRoot.GetOrCreateNamedAttributeToken<int>(_tokenName).SetAttribute(node, clumpId);
            }
        }
    }
}
