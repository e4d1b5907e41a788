/*
 * Stores and reads a DecompositionTerminalAssociator for each node as a sparse attribute that
 * belongs to the node's DfirRoot. The associator is boxed in a wrapper struct. The setter creates
 * the named token on demand. The getter returns null when the root has no such token or the node
 * has no stored value, so callers can treat null as meaning no associator.
 */
namespace NationalInstruments.Dfir.Transforms
{
    internal static class DecomposedNodeUtilities
    {
        private static readonly AttributeDescriptor _attributeName = new AttributeDescriptor("TerminalAssociator", true);

        internal static void SetTerminalAssociator(this Node node, DecompositionTerminalAssociator associator)
        {
            // Setting the value again on the same node replaces the earlier wrapper, because the
            // token is shared per root.
            var terminalAssociatorsToken = node.DfirRoot.GetOrCreateNamedSparseAttributeToken<DecompositionTerminalAssociatorWrapper>(_attributeName);
            node.SetAttribute(terminalAssociatorsToken, new DecompositionTerminalAssociatorWrapper(associator));
        }

        internal static DecompositionTerminalAssociator GetTerminalAssociator(this Node node)
        {
            // The token is checked first so that reading never creates it on a root that has not
            // used associators.
            if (node.DfirRoot.HasNamedBaseAttributeToken(_attributeName))
            {
                var terminalAssociatorsToken = node.DfirRoot.GetNamedSparseAttributeToken<DecompositionTerminalAssociatorWrapper>(_attributeName);
                if (node.HasAttributeStorage(terminalAssociatorsToken))
                {
                    // The wrapped reference is returned as stored, and it may itself be null if
                    // null was set.
                    return node.GetAttribute(terminalAssociatorsToken).Associator;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Wrapper struct used to keep attribute tokens happy
    /// </summary>
    public struct DecompositionTerminalAssociatorWrapper
    {
        private readonly DecompositionTerminalAssociator _associator;

        /// <summary>
        /// Constructor for <see cref="DecompositionTerminalAssociatorWrapper"/>.
        /// </summary>
        /// <param name="associator">The <see cref="DecompositionTerminalAssociator"/> to wrap.</param>
        public DecompositionTerminalAssociatorWrapper(DecompositionTerminalAssociator associator)
        {
            _associator = associator;
        }

        /// <summary>
        /// The wrapped <see cref="DecompositionTerminalAssociator"/>.
        /// </summary>
        public DecompositionTerminalAssociator Associator => _associator;
    }
}
