using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Helper methods for various <see cref="MethodCall"/> functions.
    /// </summary>
    public static class MethodCallHelper
    {
        /// <summary>
        /// Sets the value of the TerminalAdaptingTypesAlreadySet token for a <see cref="MethodCall"/> 
        /// </summary>
        /// <param name="methodCall"></param>
        /// <param name="terminalAdaptingTypesAlreadySet"></param>
        public static void SetTerminalAdaptingTypesAlreadySet(this MethodCall methodCall,
            bool terminalAdaptingTypesAlreadySet)
        {
            // The token lives on the node's owning root, so the flag is stored per method call but
            // shared storage is created once per root; repeated calls overwrite rather than add.
            methodCall.DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(_terminalAdaptingTypesAlreadySet)
                .SetAttribute(methodCall, terminalAdaptingTypesAlreadySet);
        }

        /// <summary>
        /// Returns true if AdaptingTypes process has already been set
        /// </summary>
        /// <returns></returns>
        public static bool AdaptingTypesAlreadySet(this MethodCall methodCall)
        {
            // A call that was never marked reads back the token's default, so an unset flag is
            // false.
            return methodCall.DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(_terminalAdaptingTypesAlreadySet)
                .GetAttribute(methodCall);
        }

        /// <summary>
        /// Prefixing with the full type name keeps this attribute name from colliding with other
        /// named tokens on the same root.
        /// </summary>
        private static readonly AttributeDescriptor _terminalAdaptingTypesAlreadySet =
            new AttributeDescriptor(typeof(MethodCall).FullName + "TerminalAdaptingTypesAlreadySet", true);
    }
}
