namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Contains extensions to mark method calls to skip class method access scope checking.
    /// </summary>
    public static class SkipAccessScopeCheckingExtensions
    {
        /// <summary>
        /// One shared descriptor for both frames and method calls. Both kinds of node are marked in
        /// the same bool token.
        /// </summary>
        private static readonly AttributeDescriptor _descriptor = new AttributeDescriptor("NI.Dfir.SkipClassMethodAccessScopeChecking", true);

        internal static void MarkToSkipClassMethodAccessScopeChecking(this Frame frame)
        {
            frame.DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(_descriptor).SetAttribute(frame, true);
        }

        /// <summary>
        /// Marks that the method call should skip access control checking to the methods.
        /// </summary>
        /// <param name="methodCall">The method call to skip access scope check.</param>
        public static void MarkToSkipClassMethodAccessScopeChecking(this MethodCall methodCall)
        {
            methodCall.DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(_descriptor).SetAttribute(methodCall, true);
        }

        /// <summary>
        /// Indicates whether the methodcall and its parents have been marked with to skip class method access scope checking.
        /// </summary>
        /// <param name="methodCall">MethodCall to check if to skip access scope checking.</param>
        /// <returns>Whether the method call should skip access scope checking.</returns>
        public static bool IsMarkedToSkipClassMethodAccessScopeChecking(this MethodCall methodCall)
        {
            // Returns early when nothing in this root was ever marked, so reading does not create
            // the token.
            if (!methodCall.DfirRoot.HasNamedBaseAttributeToken(_descriptor))
            {
                return false;
            }
            var token = methodCall.DfirRoot.GetNamedSparseAttributeToken<bool>(_descriptor);
            if (token.GetAttribute(methodCall))
            {
                return true;
            }
            // A mark on any enclosing Frame, at any depth, also applies to this call. The loop
            // walks ParentNode up to the root, where it becomes null.
            Node node = methodCall.ParentNode;

            while (node != null)
            {
                Frame parent = node as Frame;
                if (parent != null)
                {
                    if (token.GetAttribute(parent))
                    {
                        return true;
                    }
                }
                node = node.ParentNode;
            }
            return false;
        }
    }
}
