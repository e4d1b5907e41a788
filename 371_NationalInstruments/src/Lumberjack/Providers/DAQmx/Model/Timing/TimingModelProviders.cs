namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing
{
    /// <summary>
    /// Provides the timing models of a chassis timing owner, one per supported sample rate level.
    /// </summary>
    public interface IChassisTimingModelProvider : ITimingModelProvider
    {
    }

    /// <summary>
    /// Provides the timing models of the top-level timing owner, one per supported sample rate level.
    /// </summary>
    public interface ITopLevelTimingModelProvider : ITimingModelProvider
    {
    }
}
