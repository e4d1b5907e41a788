namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The severity of a message reported on an element.
    /// </summary>
    public enum MessageSeverity
    {
        /// <summary>An error.</summary>
        Error,

        /// <summary>A warning.</summary>
        Warning,

        /// <summary>A warning that a terminal is not wired.</summary>
        UnwiredTerminalWarning,

        /// <summary>A warning that shows only when the item is deployed.</summary>
        DeploymentWarning,

        /// <summary>Information only.</summary>
        Information
    }
}
