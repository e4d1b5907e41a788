using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Extension members to get and set the flag indicating whether a dynamic dispatch method call should reserve a clone.
    /// </summary>
    public static class DynamicDispatchCallShouldReserveCloneTag
    {
        #region Reserve Clone Flag Named Base Attribute

        /// <summary>
        /// Per-graph flag storage; the name must stay the same for HasNamedBaseAttributeToken to
        /// find the stored flags.
        /// </summary>
        private static readonly AttributeDescriptor _reserveClonePerDynamicCallSite = new AttributeDescriptor("NI.CompilerDynamicDispatchCallShouldReserveCloneTag", true);

        /// <summary>
        /// Sets whether the active <see cref="MethodCall"/> should reserve clone.
        /// </summary>
        public static void SetShouldReserveClonePerDynamicCallSite(this MethodCall methodCall)
        {
            // Set only ever stores true; there is no way to clear the flag.
            methodCall.DfirRoot.GetReserveClonePerDynamicCallSiteToken()[methodCall] = true;
        }

        /// <summary>
        /// Gets whether the active <see cref="MethodCall"/> should reserve clone. If it's not assigned, it will return false.
        /// </summary>
        public static bool GetShouldReserveClonePerDynamicCallSite(this MethodCall methodCall)
        {
            var dfirRoot = methodCall.DfirRoot;

            // The Has check comes first so that reading the flag does not create the token; a call
            // with no entry reads false.
            return dfirRoot.HasNamedBaseAttributeToken(_reserveClonePerDynamicCallSite)
                && dfirRoot.GetReserveClonePerDynamicCallSiteToken()[methodCall];
        }

        private static SparseAttributeToken<bool> GetReserveClonePerDynamicCallSiteToken(this DfirRoot dfirRoot)
        {
            return dfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(_reserveClonePerDynamicCallSite);
        }

        #endregion
    }
}
