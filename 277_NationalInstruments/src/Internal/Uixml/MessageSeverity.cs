namespace NationalInstruments.Internal.Uixml
{
    /// <summary>
    /// Specifies the severity of a message that should be shown to user.
    /// </summary>
    public enum MessageSeverity
    {
        /// <summary>
        /// Informational, purely informative message, not a problem.
        /// </summary>
        Information,
        
        /// <summary>
        /// Something warrants at least a moment of the user's attention.
        /// </summary>
        Warning,
        
        /// <summary>
        /// Something that prevents the user from accomplishing his/her intended goal,
        /// and therefore warrants immediate attention.
        /// </summary>
        Error
    }
}
