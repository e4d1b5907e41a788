namespace NationalInstruments.Logging
{
    /// <summary>The importance of a log message, from the least to the most important.</summary>
    public enum NILogMessageLevel
    {
        Trace = 0,
        Debug = 1,
        Verbose = 2,
        Info = 3,
        Warning = 4,
        Error = 5,
    }
}
