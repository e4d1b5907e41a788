using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.SkylineUtilities.TraceLogging
{
    /// <summary>
    /// The logger of one process: it makes the trace loggers that log through it.
    /// </summary>
    public interface IProcessLogger
    {
        ITraceLogger MakeTraceLogger(string name);

        ITraceLogger MakeTraceLogger(string name, ITraceLogger parent);
    }
}
