namespace NationalInstruments.Restricted.VI.SourceModel
{
    /// <summary>
    /// Utility class for an index description for documentation similar to that of an
    /// array.
    /// </summary>
    internal class ArrayDocumentationIndexPair
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="resourceName">Name of the resource used for the index description.</param>
        /// <param name="terminalSubstitution">terminal to substitute into documentation</param>
        internal ArrayDocumentationIndexPair(string resourceName, int terminalSubstitution)
        {
            // TerminalSubstitution is -1 for named indices (col, row, page, vol). Only "dim {0}"
            // entries carry a real number.
            ResourceName = resourceName;
            TerminalSubstitution = terminalSubstitution;
        }

        /// <summary>
        /// The pseudo terminal number to substitute into documentation.
        /// </summary>
        public int TerminalSubstitution { get; set; }

        /// <summary>
        /// Name of the resource used for the index.
        /// </summary>
        public string ResourceName { get; set; }
    }
}
