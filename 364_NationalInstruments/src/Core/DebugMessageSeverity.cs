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
    }
}
