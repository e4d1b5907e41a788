namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Extension methods for the reason
    /// of getting the current text of a node
    /// </summary>
    public static class CurrentTextReasonExtensions
    {
        /// <summary>
        /// Determines whether the specified <see cref="CurrentTextReason"/> is for variable name
        /// </summary>
        /// <param name="reason"><see cref="CurrentTextReason"/></param>
        /// <returns>True if reason is for variable name, false otherwise</returns>
        public static bool IsForVariableName(this CurrentTextReason reason)
        { return reason == CurrentTextReason.VariableName; }

        /// <summary>
        /// Determines whether the specified <see cref="CurrentTextReason"/> is semantic
        /// </summary>
        /// <param name="reason"><see cref="CurrentTextReason"/></param>
        /// <returns>True if reason is semantic, false otherwise</returns>
        public static bool IsSemantic(this CurrentTextReason reason)
        { return reason == CurrentTextReason.Semantic; }


        /// <summary>
        /// Determines whether the specified <see cref="CurrentTextReason"/> is textual
        /// </summary>
        /// <param name="reason"><see cref="CurrentTextReason"/></param>
        /// <returns>True if reason is textual, false otherwise</returns>
        public static bool IsTextual(this CurrentTextReason reason)
        { return reason == CurrentTextReason.Textual; }
    }
}
