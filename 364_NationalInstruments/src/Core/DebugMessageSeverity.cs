namespace NationalInstruments.Core
{
    /// <summary>
    /// Severity of a message shown by the debug host.
    /// </summary>
    public enum DebugMessageSeverity
    {
        Info = 0,
        Warning,
        Error,

        /// <summary>A message the host shows whatever its filter (223's C debugger's run-time errors); in-process, no value.</summary>
        AlwaysDisplayed,
    }
}
