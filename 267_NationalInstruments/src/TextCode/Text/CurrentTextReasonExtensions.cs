namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Extensions for easier usage of <see cref="CurrentTextReason"/>.
    /// </summary>
    public static class CurrentTextReasonExtensions
    {
        /// <summary>
        /// Tells whether or not the specified reason is for a variable name.
        /// </summary>
        /// <param name="reason">The reason.</param>
        /// <returns>True if the reason is for a variable name.</returns>
        public static bool IsForVariableName(this CurrentTextReason reason)
        {
            // Each check is an exact equality against one value, so for any reason at most one of
            // these three returns true.
            return reason == CurrentTextReason.VariableName;
        }

        /// <summary>
        /// Tells whether or not the specified reason is for a semantic.
        /// </summary>
        /// <param name="reason">The reason.</param>
        /// <returns>True if the reason is semantic.</returns>
        public static bool IsSemantic(this CurrentTextReason reason)
        {
            return reason == CurrentTextReason.Semantic;
        }

        /// <summary>
        /// Tells whether or not the specified reason is for a text.
        /// </summary>
        /// <param name="reason">The reason.</param>
        /// <returns>True if the reason is textual.</returns>
        public static bool IsTextual(this CurrentTextReason reason)
        {
            return reason == CurrentTextReason.Textual;
        }
    }
}
