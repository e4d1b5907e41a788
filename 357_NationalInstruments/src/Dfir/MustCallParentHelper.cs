namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Helper for setting whether a method requires that it
    /// is called by its parent DFIR Root. Auto invoked methods tend to set this to true.
    /// </summary>
    public static class MustCallParentHelper
    {
        /// <summary>
        /// Presence of the token is the flag; it holds no value, so there is no way here to clear
        /// it once set.
        /// </summary>
        private static readonly AttributeDescriptor _mustCallParentAttribute = new AttributeDescriptor("NI.MustCallParent", true);
        private static readonly AttributeDescriptor _alwaysCallsParentAttribute = new AttributeDescriptor("NI.AlwaysCallsParent", true);

        /// <summary>
        /// Returns true if <see cref="SetMustCallParent(DfirRoot)"/> has been called on the root. 
        /// </summary>
        /// <param name="root">The root to query.</param>
        public static bool IsMustCallParentSet(this DfirRoot root)
        {
            // Checks only existence of the token, matching how the setters create it without
            // assigning a value.
            return root.HasNamedBaseAttributeToken(_mustCallParentAttribute);
        }

        /// <summary>
        /// Marks the root as one that must be called by its parent.
        /// </summary>
        /// <param name="root"></param>
        public static void SetMustCallParent(this DfirRoot root)
        {
            // Creating the token is enough to mark the root; calling again is harmless because an
            // existing token is reused.
            root.GetOrCreateNamedSparseAttributeToken<bool>(_mustCallParentAttribute);
        }

        /// <summary>
        /// Returns true if <see cref="SetAlwaysCallsParent(DfirRoot)"/>
        /// has been called on the root. 
        /// </summary>
        /// <param name="root">The root to query.</param>
        public static bool IsAlwaysCallsParentSet(this DfirRoot root)
        {
            return root.HasNamedBaseAttributeToken(_alwaysCallsParentAttribute);
        }

        /// <summary>
        /// Marks the root as one that always calls its parent.
        /// </summary>
        /// <param name="root"></param>
        public static void SetAlwaysCallsParent(this DfirRoot root)
        {
            // Like SetMustCallParent, the mark is the token's existence, and repeat calls leave it
            // unchanged.
            root.GetOrCreateNamedSparseAttributeToken<bool>(_alwaysCallsParentAttribute);
        }
    }
}
