namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Helper methods related to marking and associated border nodes with the nodes they 'spit' out, so as to aid in decomposition.
    /// </summary>
    public static class BorderNodeDecompositionHelpers
    {
        /// <summary>
        /// The flag is stored as a sparse bool attribute keyed by this name on the root.
        /// </summary>
        private static readonly AttributeDescriptor PartOfDecomposedBorderNodeAttributeDescriptor = 
            new AttributeDescriptor("PartOfDecomposedBorderNode", true);

        /// <summary>
        /// Returns true if the node in question is part of a border node that has been decomposed,
        /// false otherwise.
        /// </summary>
        public static bool IsPartOfDecomposedBorderNode(this Node node)
        {
            return GetAttributeValueIfCreated(node);
        }

        /// <summary>
        /// Marks a node as part of a decomposed border node.
        /// </summary>
        /// <remarks>
        /// This only really has one use. TryAssociateBorderNodeTerminals will not associate nodes marked as
        /// such ArgumentNodes borders on ArraySubscript by marking them as so, we can prevent them from getting
        /// accidentally 'associated' with the array subscript (since they are typically reparented into the ArraySubscript as it
        /// diagram.
        /// </remarks>
        public static void MarkAsPartOfDecomposedBorderNode(Node node)
        {
            SparseAttributeToken<bool> attributeToken = GetOrCreatePartOfDecomposedBorderNodeAttributeToken(node);
            node.SetAttribute(attributeToken, true);
        }

        private static SparseAttributeToken<bool> GetOrCreatePartOfDecomposedBorderNodeAttributeToken(Node node)
        {
            return node.DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(PartOfDecomposedBorderNodeAttributeDescriptor);
        }
        
        private static bool GetAttributeValueIfCreated(Node node)
        {
            // The token is only read if it already exists, so querying never creates the attribute
            // on the root, and an unmarked graph reports false.
            if (node.DfirRoot.HasNamedBaseAttributeToken(PartOfDecomposedBorderNodeAttributeDescriptor))
            {
                return node.DfirRoot.GetNamedSparseAttributeToken<bool>(PartOfDecomposedBorderNodeAttributeDescriptor).GetAttribute(node);
            }

            return false;
        }
    }
}
