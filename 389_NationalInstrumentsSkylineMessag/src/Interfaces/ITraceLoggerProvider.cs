namespace NationalInstruments.Skyline.MessageBus.Interfaces
{
    /// <summary>
    /// Hands out the trace logger to use; it may be null.
    /// </summary>
    public interface ITraceLoggerProvider
    {
        ITraceLogger TraceLogger { get; }
    }
}
