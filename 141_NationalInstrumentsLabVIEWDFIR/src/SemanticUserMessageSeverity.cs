namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Represents the semantic severity of a user message. 
    /// </summary>
    public enum SemanticUserMessageSeverity
    {
        /// <summary>
        /// Represents an error severity.
        /// </summary>
        Error,

        /// <summary>
        /// Represents a warning
        /// </summary>
        Warning,

        /// <summary>
        /// Represents a information severity.
        /// </summary>
        Information,
    }
}
