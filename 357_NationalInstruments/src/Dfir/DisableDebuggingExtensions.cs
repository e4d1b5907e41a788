namespace NationalInstruments.Dfir
{
    /// <summary>
    /// This class contains extension methods for disable debugging structures.
    /// </summary>
    public static class DisableDebuggingExtensions
    {
        /// <summary>
        /// Specifies whether this diagram allows debugging
        /// </summary>
        /// <param name="diagram"><see cref="Diagram"/> to set whether it allows debugging</param>
        /// <param name="allowDebugging">True if debugging is allowed</param>
        public static void SetIsDebuggingAllowed(this Diagram diagram, bool allowDebugging)
        {
            //Note: This is a little roundabout for saving space and compile time.  Disable debugging
            //really operates under a False positive. Therefore, we only show the attribute when debugging is not allowed.
            //On this diagram.
            diagram.SetAttribute(GetDisableDebuggingAttributeToken(diagram.DfirRoot), !allowDebugging);
        }

        /// <summary>
        /// Specifies whether this diagram allows debugging
        /// </summary>
        /// <param name="diagram"><see cref="Diagram"/> to know if it allows debugging</param>
        public static bool IsDebuggingAllowed(this Diagram diagram)
        {
            // Returns true when the attribute is false, so a diagram whose flag was never set
            // counts as allowing debugging unless the descriptor's default says otherwise.
            return !diagram.GetAttribute(GetDisableDebuggingAttributeToken(diagram.DfirRoot));
        }

        /// <summary>
        /// Both the setter and the getter go through this one named token, so they always read and
        /// write the same flag on the root.
        /// </summary>
        private static AttributeToken<bool> GetDisableDebuggingAttributeToken(DfirRoot root)
        {
            return root.GetOrCreateNamedAttributeToken<bool>(new AttributeDescriptor("DisableDebugging", true));
        }
    }
}
